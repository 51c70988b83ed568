using System.IO;
using System.Xml;
using System.Collections;
using ConfigFileEditor.StreamAndChannelInfo.Interfaces;

namespace ConfigFileEditor.StreamAndChannelInfo.SAOOB
{
	/// <summary>
	/// Reads the streams, with their channels, from a stream info file.
	/// </summary>
	public class SAOOBStreamReader : IStreamReader
	{
		public SAOOBStreamReader()
		{
		}

		/// <summary>
		/// Reads the streams in file order. A file that does not exist gives an empty list, so a
		/// new file can be started from it.
		/// </summary>
		public ArrayList readStreamInfoFile(string filename)
		{
			ArrayList streams = new ArrayList();
			if (!File.Exists(filename))
			{
				return streams;
			}

			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(filename);

			foreach (XmlElement streamElement in doc.SelectNodes(Constants.STREAM_TAG_XPATH))
			{
				SAOOBStream stream = new SAOOBStream();
				stream.StreamId = streamElement.GetAttribute(Constants.STREAMID_ATTRIBUTE);
				foreach (XmlElement channelElement in streamElement.SelectNodes(Constants.CHANNEL_TAG))
				{
					SAOOBChannel channel = new SAOOBChannel();
					channel.ChannelId = channelElement.GetAttribute(Constants.CHANNELID_ATTRIBUTE);
					stream.Channels.Add(channel);
				}
				streams.Add(stream);
			}
			return streams;
		}
	}
}

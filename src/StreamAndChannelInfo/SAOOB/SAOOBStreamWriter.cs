/*
 * Builds a new XML document with a streams root, one stream element per stream carrying its id,
 * and one channel element per channel, then saves it over the given file. Any failure comes back
 * as false with the exception text in errorMsg instead of being thrown.
 */
using System;
using System.Xml;
using System.Collections;
using ConfigFileEditor.StreamAndChannelInfo.Interfaces;

namespace ConfigFileEditor.StreamAndChannelInfo.SAOOB
{
	/// <summary>
	/// Rewrites a stream info file from a list of streams.
	/// </summary>
	public class SAOOBStreamWriter : IStreamWriter
	{
		public SAOOBStreamWriter()
		{
		}

		public bool writeStreamInfo(ArrayList streams, string filename, out string errorMsg)
		{
			errorMsg = string.Empty;
			try
			{
				XmlDocument doc = new XmlDocument();
				XmlElement rootElement = doc.CreateElement(Constants.STREAMS_ROOT_TAG);
				// Each item must be an SAOOBStream; any other type makes the foreach cast throw,
				// and the catch reports it.
				foreach (SAOOBStream stream in streams)
				{
					XmlElement streamElement = doc.CreateElement(Constants.STREAM_TAG);
					streamElement.SetAttribute(Constants.STREAMID_ATTRIBUTE, stream.StreamId);
					foreach (SAOOBChannel channel in stream.getChannels())
					{
						XmlElement channelElement = doc.CreateElement(Constants.CHANNEL_TAG);
						channelElement.SetAttribute(Constants.CHANNELID_ATTRIBUTE, channel.ChannelId);
						streamElement.AppendChild(channelElement);
					}
					rootElement.AppendChild(streamElement);
				}
				doc.AppendChild(rootElement);
				doc.Save(filename);
			}
			catch (Exception ex)
			{
				errorMsg = ex.ToString();
				return false;
			}
			return true;
		}
	}
}

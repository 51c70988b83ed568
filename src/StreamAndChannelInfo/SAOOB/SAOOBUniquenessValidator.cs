using System.Collections;
using ConfigFileEditor.StreamAndChannelInfo.Interfaces;

namespace ConfigFileEditor.StreamAndChannelInfo.SAOOB
{
	/// <summary>
	/// Validates streams and channels for uniqueness. Stores the ids seen so far in hashtables
	/// until they are cleared.
	/// </summary>
	public class SAOOBUniquenessValidator : IUniquenessValidator
	{
		// stream ids seen so far
		private Hashtable streams = new Hashtable();
		// channel ids seen so far, across all streams
		private Hashtable channels = new Hashtable();

		public SAOOBUniquenessValidator()
		{
		}

		public bool isStreamUnique(IStream s)
		{
			string streamId = ((SAOOBStream)s).StreamId;
			if (streams.ContainsKey(streamId))
			{
				return false;
			}
			streams[streamId] = s;
			return true;
		}

		/// <summary>
		/// Checks the channels against each other and against every channel seen before.
		/// </summary>
		public bool areChannelsUnique(ArrayList channelList)
		{
			foreach (SAOOBChannel channel in channelList)
			{
				if (channels.ContainsKey(channel.ChannelId))
				{
					return false;
				}
				channels[channel.ChannelId] = channel;
			}
			return true;
		}

		public void clearStreamInfo()
		{
			streams.Clear();
		}

		public void clearChannelInfo()
		{
			channels.Clear();
		}
	}
}

/*
 * Contract for checking that a stream or a channel list is unique, with separate methods to clear
 * stream and channel information.
 */
using System.Collections;

namespace ConfigFileEditor.StreamAndChannelInfo.Interfaces
{
	/// <summary>
	/// Summary description for IUniquenessValidator.
	/// </summary>
	public interface IUniquenessValidator
	{
		bool isStreamUnique(IStream s);
		bool areChannelsUnique(ArrayList channelList);
		void clearStreamInfo();
		void clearChannelInfo();
	}
}

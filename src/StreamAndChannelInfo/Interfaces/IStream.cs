/*
 * Contract for a stream: per-character and whole-object input checks, plus reading and adding its
 * channels.
 */
using System.Collections;

namespace ConfigFileEditor.StreamAndChannelInfo.Interfaces
{
	/// <summary>
	/// Summary description for IStream.
	/// </summary>
	public interface IStream
	{
		bool validateInput(string fieldName, char inputChar, out string errorMsg);
		bool validateInput(out string errorMsg);
		ArrayList getChannels();
		void addChannel();
	}
}

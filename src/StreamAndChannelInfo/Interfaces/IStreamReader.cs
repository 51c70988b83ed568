using System.Collections;

namespace ConfigFileEditor.StreamAndChannelInfo.Interfaces
{
	/// <summary>
	/// Summary description for IStreamReader.
	/// </summary>
	public interface IStreamReader
	{
		/// <summary>
		/// Reads a stream information file into a list of streams.
		/// </summary>
		ArrayList readStreamInfoFile(string filename);
	}
}

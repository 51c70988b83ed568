using System.Collections;

namespace ConfigFileEditor.StreamAndChannelInfo.Interfaces
{
	/// <summary>
	/// Summary description for IStreamWriter.
	/// </summary>
	public interface IStreamWriter
	{
		/// <summary>
		/// Returns false with errorMsg set when writing fails.
		/// </summary>
		bool writeStreamInfo(ArrayList streams, string filename,out string errorMsg );
	}
}

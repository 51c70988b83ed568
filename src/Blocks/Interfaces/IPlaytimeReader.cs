using System.Xml;
using System.Collections;

namespace ConfigFileEditor.Blocks.Interfaces
{
	/// <summary>
	/// Summary description for IPlaytimeReader.
	/// </summary>
	public interface IPlaytimeReader
	{
		/// <summary>
		/// Returns the playtimes found under one block element.
		/// </summary>
		ArrayList readPlaytimes(XmlElement block);
	}
}

using System.Xml;

namespace ConfigFileEditor.Blocks.Interfaces
{
	/// <summary>
	/// Summary description for IPlaytime.
	/// </summary>
	public interface IPlaytime
	{
		/// <summary>
		/// Builds this playtime's element inside the given document, which owns it.
		/// </summary>
		XmlElement toXml(XmlDocument doc);
		/// <summary>
		/// Returns false and sets errorMsg when the entry is not acceptable.
		/// </summary>
		bool validate(out string errorMsg);
	}
}

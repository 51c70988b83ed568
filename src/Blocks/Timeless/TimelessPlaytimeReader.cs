using System.Xml;
using System.Collections;

using ConfigFileEditor.Blocks.Interfaces;

namespace ConfigFileEditor.Blocks.Timeless
{
	/// <summary>
	/// Encapsulates an xml element and reads playtimes from it, returning them as
	/// an arraylist.
	/// </summary>
	public class TimelessPlaytimeReader : IPlaytimeReader
	{
		public TimelessPlaytimeReader()
		{
		}

		/// <summary>
		/// Reads playtimes from an xml element.
		/// </summary>
		/// <returns>Arraylist of playtimes.</returns>
		public ArrayList readPlaytimes(XmlElement block)
		{
			// Only elements matched by the playtime XPath under this block are read; a block with
			// none yields an empty list, not null.
			XmlNodeList playtimes = block.SelectNodes(Constants.PLAYTIME_TAG_XPATH);

			ArrayList playtimesList = new ArrayList();

			foreach (XmlElement playtime in playtimes)
			{
				// GetAttribute returns an empty string for a missing attribute, so absent fields
				// become "" rather than the class defaults.
				string duration= playtime.GetAttribute(Constants.PLAYTIME_DURATION_ATTRIBUTE);
				
				string playtimeId = playtime.GetAttribute(Constants.PLAYTIMEID_ATTRIBUTE);

				string offset = playtime.GetAttribute(Constants.PLAYTIME_OFFSET_ATTRIBUTE);

				string eventId = playtime.GetAttribute(Constants.PLAYTIME_EVENT_ATTRIBUTE);
				
				TimelessPlaytime pt = new TimelessPlaytime(playtimeId, duration, offset, eventId);

				playtimesList.Add(pt);
			}

			return playtimesList;
		}
	}
}

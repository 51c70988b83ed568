using System;
using System.Xml;

using ConfigFileEditor.Blocks.Interfaces;

namespace ConfigFileEditor.Blocks
{
	/// <summary>
	/// A plain data class to hold playtime details
	/// </summary>
	public class TimelessPlaytime : IPlaytime
	{
		// playtimeId
		private string playtimeId = string.Empty;

		public string PlaytimeId 
		{
			get
			{
				return playtimeId;
			}
			set
			{
				playtimeId = value;
			}
		}

		private string duration = Constants.PLAYTIME_DURATION;
		[HiddenForDataBinding(true)]
		public string Duration 
		{
			get
			{
				return duration;
			}
			set
			{
				duration = value;
			}
		}

		// eventId
		private string eventId = string.Empty;

		public string EventId 
		{
			get
			{
				return eventId;
			}
			set
			{
				eventId = value;
			}
		}

		// offset
		private string offset = Constants.PLAYTIME_OFFSET;

		[HiddenForDataBinding(true)]
		public string Offset 
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
			}
		}

		//priority
		private string priority = Constants.PLAYTIME_PRIORITY;

		public string Priority 
		{
			get
			{
				return priority;
			}
			set
			{
				priority = value;
			}
		}

		public TimelessPlaytime(string playtimeId, string duration, 
									string offset, string eventId)
		{
			this.playtimeId = playtimeId;
			this.duration = duration;
			this.offset = offset;
			this.eventId = eventId;
		}

		public TimelessPlaytime()
		{
		}

		/// <summary>
		/// Serializes the object into XmlElement to obtain an XML document.
		/// XML is structured for timeless playtime.
		/// </summary>
		/// <param name="doc">XmlDocument to which element belongs</param>
		/// <returns>XmlElement containing serialized data.</returns>
		public XmlElement toXml(XmlDocument doc)
		{
			// Attributes are written from the properties, so a null id or event id set from the
			// grid is written as it stands.
			XmlElement element = doc.CreateElement (Constants.PLAYTIME_TAG);

			element.SetAttribute(Constants.PLAYTIME_DURATION_ATTRIBUTE, Duration);
			element.SetAttribute(Constants.PLAYTIMEID_ATTRIBUTE, PlaytimeId);
			element.SetAttribute(Constants.PLAYTIME_EVENT_ATTRIBUTE, EventId);
			element.SetAttribute(Constants.PLAYTIME_OFFSET_ATTRIBUTE, Offset);
			return element;
		}

		/// <summary>
		/// Validate the playtime details for timeless playtime,ie., since there
		/// is a name change in the private fields (to compare with the 
		/// property mapping for free timead) checks if the playtimeid, eventid are
		/// valid but not null.
		/// </summary>
		/// <param name="errorMsg">Error message that is displayed incase of error.</param>
		/// <returns>True if valid, false otherwise.</returns>
		public bool validate(out string errorMsg)
		{
			errorMsg = string.Empty;

			try
			{
				// Double.Parse throws on a null or non-numeric id, and the catch turns that into
				// the error message, so any exception here means an invalid playtime id.
				Double.Parse(PlaytimeId.Trim());
			}
			catch(Exception)
			{
				errorMsg = Constants.INVALID_PLAYTIMEID;
				return false;
			}

			try
			{
				// Event id gets the same numeric check; playtime id is checked first, so only the
				// first failing field is reported.
				Double.Parse(EventId.Trim());
			}
			catch(Exception)
			{
				errorMsg = Constants.INVALID_EVENTID;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Compares the playtimeid of this timeless playtime against the specified 
		/// object. Returns true if id is the same.
		/// </summary>
		/// <param name="obj">Object to be compared</param>
		/// <returns>True if ids are equal</returns>
		public override bool Equals(System.Object obj)
		{
			// A bare string is matched against the playtime id, which lets getPlaytimePosition
			// pass an id in place of a playtime object.
			if (obj is string)
			{
				return playtimeId.Equals ((string)obj);
			}

			return base.Equals (obj);
		}

		/// <summary>
		/// Returns the unique hashcode for the playtimeid of this playtime.
		/// </summary>
		/// <returns>HashCode of playtime id</returns>
		public override int GetHashCode()
		{
			// Convert.ToInt32 throws when the id is not an integer string, e.g. "2.5" passes
			// validate but fails here.
			return Convert.ToInt32(playtimeId);
		}

	}
}

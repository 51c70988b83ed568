/*
 * Holds one block's id, start and end times, create and update stamps and playtime type name as
 * strings, plus an ArrayList of playtimes. The seven-argument constructor stores values supplied
 * by the caller without changing them. The one-argument constructor builds a fresh block stamped
 * with the current UTC time and holding one default playtime. AllowedTimeZone has no setter, so it
 * keeps "X" unless this class changes the field.
 */
using System;
using System.Collections;
using ConfigFileEditor.Blocks.Interfaces;

namespace ConfigFileEditor.Blocks
{
	/// <summary>
	/// A plain data class that holds the block details.
	/// </summary>
	public class Block
	{
		// blockId of this block
		private string blockId = string.Empty;

		public string BlockId
		{
			get
			{
				return blockId;
			}
			set
			{
				blockId = value;
			}
		}

		// startDateTime of the block
		private string startDateTime;

		public string StartDateTime
		{
			get
			{
				return startDateTime;
			}
			set
			{
				startDateTime = value;
			}
		}

		// endDateTime of the block
		private string endDateTime;

		public string EndDateTime
		{
			get
			{
				return endDateTime;
			}
			set
			{
				endDateTime = value;
			}
		}

		// name of the time zone.
		private string allowedTimeZone = "X";

		[HiddenForDataBinding(true)]
		public string AllowedTimeZone
		{
			get
			{
				return allowedTimeZone;
			}
		}

		// block type
		private string type = Constants.TIMELESS_BOCK_TYPE;

		[HiddenForDataBinding(true)]
		public string Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		// creation date Time
		private string createDatetime = DateTime.UtcNow.ToString();

		public string CreateDateTime
		{
			get
			{
				return createDatetime;
			}
			set
			{
				createDatetime = value;
			}
		}

		// updation date Time
		private string updateDatetime = DateTime.UtcNow.ToString();

		public string UpdateDateTime
		{
			get
			{
				return updateDatetime;
			}
			set
			{
				updateDatetime = value;
			}
		}

		// arraylist of playtimes contained by this block
		private ArrayList playtimes;

		public ArrayList Playtimes
		{
			get
			{
				return playtimes;
			}
			set
			{
				playtimes = value;
			}
		}

		// playtime type contained by reference
		private string playtimeType = null;

		[HiddenForDataBinding(true)]
		public string PlaytimeType
		{
			get
			{
				return playtimeType;
			}
			set
			{
				playtimeType = value;
			}
		}

		/// <summary>
		/// Field initializers run before this body, so the create and update stamps given here
		/// replace the UtcNow defaults, while Type and AllowedTimeZone keep their defaults; the
		/// playtimes list is stored by reference, not copied.
		/// </summary>
		public Block(string blockId, string startdatetime, 
			        string enddatetime, string createdatetime, 
					string updatedatetime, ArrayList playtimes,
					string playtimeType)
		{
			this.blockId = blockId;
			this.startDateTime = startdatetime;
			this.endDateTime = enddatetime;
			this.createDatetime = createdatetime;
			this.updateDatetime = updatedatetime;
			this.playtimes = playtimes;
			this.playtimeType = playtimeType;
		}

		public Block(string playtimeType)
		{
			startDateTime = DateTime.UtcNow.ToString();
			endDateTime = DateTime.UtcNow.ToString();
			playtimes = new ArrayList ();
			this.playtimeType = playtimeType;
			// Must come after the playtimeType assignment, since PlaytimeType reads that field;
			// the name must resolve through Type.GetType to a type with a public parameterless
			// constructor, or the call throws.
			playtimes.Add(Activator.CreateInstance(System.Type.GetType(PlaytimeType)));
		}
	}
}

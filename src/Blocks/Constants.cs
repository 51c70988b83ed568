namespace ConfigFileEditor.Blocks
{
	public class Constants
	{
		public Constants()
		{
		}

		//Default directory for blocks.
		public static string INITIAL_BLOCKS_DIR = @"C:\DalneTia\InFuse\configfiles";
		// extensions for xml.
		public static string BLOCKS_FILE_EXTN = @"xml files (*.xml)|*.xml";
		// label for blocks file selector.
		public static string BLOCKSFILE_SELECTOR_LABEL = @"Select the blocks file";
		// text displayed for browsing.
		public static string BROWSE_TEXT = "..";

		//block contents.
		public static string TIMELESS_BOCK_TYPE = "Timeless";
		/// <summary>
		/// Default values given to the attributes of new playtimes.
		/// </summary>
		public static string PLAYTIME_DURATION = "01:00:00";
		public static string PLAYTIME_OFFSET = "00:00:00";
		public static string PLAYTIME_PRIORITY = "1";

		//block file contents
		public static string BLOCKS_ROOT_TAG = "blocks";
		public static string BLOCK_TAG = "block";
		/// <summary>
		/// Path to block elements, relative to the document root.
		/// </summary>
		public static string BLOCK_TAG_XPATH = "blocks/block";

		//block attributes.
		public static string BLOCKID_ATTRIBUTE = "blockid";
		public static string BLOCK_STARTDATETIME_ATTRIBUTE = "startdatetime";
		public static string BLOCK_ENDDATETIME_ATTRIBUTE = "enddatetime";
		public static string BLOCK_CREATEDATETIME_ATTRIBUTE = "createdatetime";
		public static string BLOCK_UPDATEDATETIME_ATTRIBUTE = "updatedatetime";
		public static string BLOCK_ALLOWEDTIMEZONE_ATTRIBUTE = "allowedtimezone";
		public static string BLOCK_TYPE_ATTRIBUTE = "type";

		//playtimes contents.
		public static string PLAYTIMES_TAG = "playtimes";

		//playtime contents
		public static string PLAYTIME_TAG = "playtime";
		/// <summary>
		/// Path to playtime elements, relative to a block element.
		/// </summary>
		public static string PLAYTIME_TAG_XPATH = "playtimes/playtime";
		public static string PLAYTIME_DURATION_ATTRIBUTE = "duration";
		public static string PLAYTIMEID_ATTRIBUTE = "playtimeid";
		public static string PLAYTIME_OFFSET_ATTRIBUTE = "offset";
		public static string PLAYTIME_EVENT_ATTRIBUTE = "eventid";

		//schedule contents.
		public static string SCHEDULE_TAG = "schedules";
		public static string SCHEDULE_RECURRANCE_TAG = "schedulerecurrence";
		public static string SCHEDULE_RECURRENCE_ATTRIBUTE = "recurrence";
		public static string DEFAULT_RECURRENCE = "01:00:00";

		//Datagrid for blocks.
		//Col no of Block Id's.Search will be performed on this Column.
		public static int BLOCKID_COL_POSITION = 0;
		// Blockid.starttime.endtime are the col nos.
		public static int BLOCKS_NUM_COLS = 3;

		// TableStyle contents.
		public static string BLOCKS_PAGE = string.Empty;
		/// <summary>
		/// Must match the name of the block-to-playtimes relation. The navigate handler compares it
		/// to tell when the playtime list is shown.
		/// </summary>
		public static string PLAYTIME_PAGE = "Playtimes";
		/// <summary>
		/// Characters accepted, besides digits, in the start and end date columns.
		/// </summary>
		public static char[] ALLOWED_DATETIME_CHARS = new char[]{':','/', 'a', 'A','m','M','p','P',' '};
		public static string INVALID_BLOCKID = "Block id is invalid";
		public static string INVALID_STARTTIME = "Block start time is not a valid datetime.";
		public static string INVALID_ENDDATETIME = "Block end time is not a valid datetime.";
		public static string DUPLICATE_BLOCKID = "BlockId already exists. BlockIds need to be unique.";
		public static string BLOCK_TIMES_ERROR = "Block should have End Date time > Start time.";
		public static string INVALID_PLAYTIMEID = "PlaytimeId is invalid";
		public static string DUPLICATE_PLAYTIMEID = "PlaytimeId already exists. PlaytimeIds need to be unique.";
		public static string INVALID_EVENTID = "EventId should be a number.";


		//each column has a mapping name to a corresponding property.
		//Incase the file changes column names they the passed in column name should also change.
		public static string BLOCKID_PROPERTY_MAPPING = "BlockId";
		public static string STARTDATETIME_PROPERTY_MAPPING = "StartDateTime";
		public static string ENDDATETIME_PROPERTY_MAPPING = "EndDateTime";
		public static string PLAYTIMEID_PROPERTY_MAPPING = "PlaytimeId";
		public static string PRIORITY_PROPERTY_MAPPING = "Priority";
		public static string EVENTID_PROPERTY_MAPPING = "EventId";

		//Playtime taype .
		public static string TIMELESS_PLAYTIME_TYPE = "ConfigFileEditor.Blocks.TimelessPlaytime";

	}
}

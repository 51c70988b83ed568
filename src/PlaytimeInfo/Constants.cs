/*
 * Holds the shared names, delimiters, counts and messages that tie the XML file layout, the grid
 * columns and the validation rules together, so the model, the row object and the page all read
 * the same values.
 */
using System.Collections;

namespace ConfigFileEditor.PlaytimeInfo
{
	public class Constants
	{
		public static string PLAYTIMEINFOFILE_SELECTOR_LABEL = "Select the playtimeInfo file";
		public static string PLAYTIMEINFO_TAB_NAME = "Playtime Info";
		public static string INITIAL_PLAYTIMEINFO_DIR = @"C:\JalvemexTV\InFuse\configfiles";
		public static string PLAYTIMEINFO_FILE_EXTN = "xml files (*.xml)|*.xml";
		public static string BROWSE_TEXT = "..";
		public static string PLAYTIMES_LIST = string.Empty;
		/// <summary>
		/// Splits the ids attribute, so one playtime element listing several ids, such as "1,2", is
		/// read as one row per id.
		/// </summary>
		public static char[] PLAYTIMEID_DELIMITER = new char[] {','};
		public static char[] CHANNELID_DELIMITER = new char[] {','};
		public static string PLAYTIMEID_COLUMN_NAME = "PlaytimeId";
		public static string CHANNELID_COLUMN_NAME = "ChannelIds";
		public static string BOXINFO_COLUMN_NAME = "BoxInfo";
		/// <summary>
		/// Used in populateDataGrid both as the divisor for column width and as a pixel allowance,
		/// and must match the three column styles built there.
		/// </summary>
		public static int PLAYTIMEINFOGRID_COLUMN_COUNT = 3;
		public static string PLAYTIME_ROOT_TAG = "playtimes";
		public static string PLAYTIME_TAG = "playtime";
		public static string PLAYTIMEID_ATTRIBUTE = "ids";
		public static string CHANNELID_ATTRIBUTE = "channelIds";
		public static string BOXINFO_ATTRIBUTE = "boxinfo";
		/// <summary>
		/// A DataGrid table style applies to a bound list only when its MappingName equals the
		/// list's type name, which is "ArrayList" for the lists this page binds.
		/// </summary>
		public static string PLAYTIMES_MAPPINGNAME = "ArrayList";
		/// <summary>
		/// Matches only lowercase a to f; the page applies it with IgnoreCase and checks digits
		/// separately, so any hex digit passes.
		/// </summary>
		public static string BOXINFO_ALLOWED_CHAR_REGEX = "[a-f]";
		/// <summary>
		/// These placeholders fill a newly added row; they fail validation, so a new row must be
		/// edited before a save can succeed.
		/// </summary>
		public static string PLAYTIMEID_INITIAL_STRING = "PlaytimeId";
		public static string CHANNELID_INITIAL_STRING = "List of comma separated channelIds";
		public static string BOXINFO_INITIAL_STRING = "BoxInfo flags in hex";
		public static string PLAYTIMEID_INVALID = "PlaytimeId should be a number.";
		/// <summary>
		/// Appended after the offending id, for example "12: Duplicate playtimeId".
		/// </summary>
		public static string DUPLICATE_PLAYIMEID = ": Duplicate playtimeId";
		public static string CHANNELIDLIST_INVALID = "ChannelId List should be a list of comma separated numbers.";
		public static string BOXINFO_INVALID = "BoxInfo should be a hex number.";
	}
}

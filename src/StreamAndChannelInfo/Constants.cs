namespace ConfigFileEditor.StreamAndChannelInfo
{
	/// <summary>
	/// Shared values for the stream and channel tab. The tag and attribute names must match the
	/// file being edited, because the reader and writer both use them.
	/// </summary>
	public class Constants
	{
		public Constants()
		{
		}

		//Default directory for stream info files.
		public static string INITIAL_STREAMINFO_DIR = @"C:\configfiles";
		// extensions for xml.
		public static string STREAMINFO_FILE_EXTN = @"xml files (*.xml)|*.xml";
		// text displayed for browsing.
		public static string BROWSE_TEXT = "..";

		//stream file contents
		public static string STREAMS_ROOT_TAG = "streams";
		public static string STREAM_TAG = "stream";
		/// <summary>
		/// Path to stream elements, relative to the document root.
		/// </summary>
		public static string STREAM_TAG_XPATH = "streams/stream";
		public static string STREAMID_ATTRIBUTE = "streamid";
		public static string CHANNEL_TAG = "channel";
		public static string CHANNELID_ATTRIBUTE = "channelid";

		// TableStyle contents.
		public static string STREAMS_PAGE = string.Empty;
		/// <summary>
		/// Name of the stream's channel-list property. It is left out of the stream columns and is
		/// the name of the stream-to-channels relation.
		/// </summary>
		public static string STREAM_CHANNEL_LIST = "Channels";
		/// <summary>
		/// Positions of the table styles in the order populateDataGrid adds them.
		/// </summary>
		public static int STREAM_TABLE_STYLE_INDEX = 0;
		public static int CHANNEL_TABLE_STYLE_INDEX = 1;
		public static char[] CLASS_SEPARATOR = new char[]{'.'};
		public static string ARRAY_NOTATION = "[]";
		// StreamId and ChannelId are the only columns.
		public static int STREAM_NUM_COLS = 1;
		public static int CHANNEL_NUM_COLS = 1;

		//each column has a mapping name to a corresponding property.
		public static string STREAMID_PROPERTY_MAPPING = "StreamId";
		public static string CHANNELID_PROPERTY_MAPPING = "ChannelId";

		//error messages.
		public static string INVALID_STREAMID = "StreamId should be a number.";
		public static string INVALID_CHANNELID = "ChannelId should be a number.";
		/// <summary>
		/// Ids are whole numbers.
		/// </summary>
		public static string ID_REGEX = "^[0-9]+$";
	}
}

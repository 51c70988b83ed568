/*
 * One grid row: a playtime id with its channel id list and hex box info, all held as strings. The
 * parameterless constructor fills the placeholder texts used for a newly added row.
 */
namespace ConfigFileEditor.PlaytimeInfo
{
	public class PlaytimeInfoObject
	{
		private string playtimeId;
		private string channelIds;
		private string boxinfo;

		public string PlaytimeId
		{
			get { return playtimeId; }
			set { playtimeId = value; }
		}
	
		public string ChannelIds
		{
			get { return channelIds; }
			set { channelIds = value; }
		}

		public string BoxInfo
		{
			get { return boxinfo; }
			set { boxinfo = value; }
		}


		/// <summary>
		/// Fixed text; the page's table style lists only three columns, so it does not show there.
		/// </summary>
		public string UpdateButton
		{
			get { return "Update Row"; }
		}
	
		public PlaytimeInfoObject(string playtimeId, string channelIds, string boxinfo)
		{
			PlaytimeId = playtimeId;
			ChannelIds = channelIds;
			BoxInfo = boxinfo;
		}

		public PlaytimeInfoObject()
		{
			PlaytimeId = Constants.PLAYTIMEID_INITIAL_STRING;
			ChannelIds = Constants.CHANNELID_INITIAL_STRING;
			BoxInfo = Constants.BOXINFO_INITIAL_STRING;
		}
	}
}

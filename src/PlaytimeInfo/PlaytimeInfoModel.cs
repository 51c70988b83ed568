/*
 * Keeps the playtime rows in memory and moves them to and from an XML file: reading flattens each
 * playtime element into one row per id, and writing rebuilds the whole file from the list. Delete,
 * update and position lookup match rows by PlaytimeId string, taking the first match in list
 * order. validatePlaytimeInfo checks the rows in order before a save and stops at the first bad
 * one. The list object is created once in the constructor and afterwards only cleared or changed
 * in place, so a reference obtained from PlaytimeInfoList or readPlaytimeInfoFile keeps showing
 * the current contents.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;

namespace ConfigFileEditor.PlaytimeInfo
{
	public class PlaytimeInfoModel
	{
		private ArrayList playtimeInfoList;
		private string playtimeInfoFilename;

		public PlaytimeInfoModel()
		{
			playtimeInfoList = new ArrayList();
		}

		public ArrayList PlaytimeInfoList
		{
			get { return playtimeInfoList; }
		}

		public string PlaytimeInfoFilename
		{
			get { return playtimeInfoFilename; }
			set { playtimeInfoFilename = value; }
		}

		/// <summary>
		/// If the file does not exist nothing changes: the stored filename stays as it was and the
		/// current list is returned as is.
		/// </summary>
		public ArrayList readPlaytimeInfoFile(string playtimeInfoFilename)
		{
			if(File.Exists(playtimeInfoFilename))
			{
				PlaytimeInfoFilename = playtimeInfoFilename;
				playtimeInfoList.Clear();

				XmlDocument xmlDoc = new XmlDocument();
				// With no resolver, external resources such as a DTD are not fetched while
				// loading.
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(PlaytimeInfoFilename);
				// Searches the whole document, so playtime elements are found at any depth, not
				// only directly under the playtimes root.
				XmlNodeList playtimeList = xmlDoc.GetElementsByTagName(Constants.PLAYTIME_TAG);

				foreach(XmlElement playtime in playtimeList)
				{
					// For example, ids="1,2" with channelIds="5" gives two rows, both with channel
					// ids "5" and the same box info. A missing attribute reads as an empty string,
					// so an element without ids yields one row with an empty id.
					string[] playtimeIds = playtime.GetAttribute(Constants.PLAYTIMEID_ATTRIBUTE).Split(Constants.PLAYTIMEID_DELIMITER);
					string channelIds = playtime.GetAttribute(Constants.CHANNELID_ATTRIBUTE);
					string boxInfo = playtime.GetAttribute(Constants.BOXINFO_ATTRIBUTE);
					foreach(string playtimeId in playtimeIds)
					{
						PlaytimeInfoObject playtimeInfo =  new PlaytimeInfoObject(playtimeId, channelIds, boxInfo);
						playtimeInfoList.Add(playtimeInfo);
					}
				}
			}
			return playtimeInfoList;
		}

		/// <summary>
		/// Removes only the first row with this id; an id with no match does nothing.
		/// </summary>
		public void deletePlaytimeInfo(string playtimeId)
		{
			for(int count = 0; count < PlaytimeInfoList.Count; count++)
			{
				PlaytimeInfoObject playtimeInfo = (PlaytimeInfoObject)PlaytimeInfoList[count];
				if(playtimeInfo.PlaytimeId.Equals(playtimeId))
				{
					PlaytimeInfoList.RemoveAt(count);
					return;
				}
			}
		}

		/// <summary>
		/// Changes channel ids and box info of the first row with this id; the id itself is not
		/// changed, and no match does nothing.
		/// </summary>
		public void updatePlaytimeInfo(string playtimeId, string channelIds, string boxInfo)
		{
			for(int count = 0; count < PlaytimeInfoList.Count; count++)
			{
				PlaytimeInfoObject playtimeInfo = (PlaytimeInfoObject)PlaytimeInfoList[count];
				if(playtimeInfo.PlaytimeId.Equals(playtimeId))
				{
					playtimeInfo.ChannelIds= channelIds;
					playtimeInfo.BoxInfo= boxInfo;
					return;
				}
			}
		}

		public void updateFileFromCurrentList()
		{
			// The old file is deleted before the new document is built, so an exception from here
			// on leaves no file at the path.
			if(File.Exists(PlaytimeInfoFilename))
			{
				File.Delete(PlaytimeInfoFilename);
			}
			XmlDocument xmlDoc = new XmlDocument();
			XmlElement xmlPlaytimesRoot = xmlDoc.CreateElement(Constants.PLAYTIME_ROOT_TAG);
			foreach(PlaytimeInfoObject playtimeInfo in PlaytimeInfoList)
			{
				// Rows with an empty id are left out of the file. Each remaining row becomes its
				// own element with a single id, so rows read from a shared "1,2" element are
				// written back as two elements.
				if(!playtimeInfo.PlaytimeId.Equals(string.Empty))
				{
					XmlElement playtime = xmlDoc.CreateElement(Constants.PLAYTIME_TAG);
					playtime.SetAttribute(Constants.PLAYTIMEID_ATTRIBUTE,playtimeInfo.PlaytimeId);
					playtime.SetAttribute(Constants.CHANNELID_ATTRIBUTE,playtimeInfo.ChannelIds);
					playtime.SetAttribute(Constants.BOXINFO_ATTRIBUTE,playtimeInfo.BoxInfo);
					xmlPlaytimesRoot.AppendChild(playtime);
				}
			}
			xmlDoc.AppendChild(xmlPlaytimesRoot);
			xmlDoc.Save(PlaytimeInfoFilename);
		}

		public void addNewPlaytimeEntry()
		{
			// The new row carries the placeholder strings from Constants.
			PlaytimeInfoList.Add(new PlaytimeInfoObject());
		}

		public bool playtimeInfoExists(int rowIndx, object playtimeInfoObject)
		{
			PlaytimeInfoObject playtimeInfo = (PlaytimeInfoObject)playtimeInfoObject;
			for(int count = 0; count < PlaytimeInfoList.Count; count++)
			{
				PlaytimeInfoObject temp = (PlaytimeInfoObject)PlaytimeInfoList[count];
				if(temp.PlaytimeId.Equals(playtimeInfo.PlaytimeId) && count != rowIndx)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Each row is checked in this order: id parses as a number, id not seen in an earlier row,
		/// channel list matches the pattern, box info parses as hex. The first failure returns its
		/// message.
		/// </summary>
		public bool validatePlaytimeInfo(out string errorMsg)
		{
			errorMsg = string.Empty;
			Hashtable playtimesIdHashTable = new Hashtable();
			for(int count = 0; count < PlaytimeInfoList.Count; count++)
			{
				PlaytimeInfoObject playtimeInfo = (PlaytimeInfoObject)PlaytimeInfoList[count];
				try
				{
					// The parsed value is discarded; the call serves only as a test that throws on
					// text that is not a number.
					Double.Parse(playtimeInfo.PlaytimeId);
				}
				catch(Exception)
				{
					errorMsg = Constants.PLAYTIMEID_INVALID;
					return false;
				}
				if(playtimesIdHashTable.ContainsKey(playtimeInfo.PlaytimeId))
				{
					errorMsg = playtimeInfo.PlaytimeId +   Constants.DUPLICATE_PLAYIMEID;
					return false;
				}
				// Only the keys are ever checked; the stored channel ids are not read back.
				playtimesIdHashTable[playtimeInfo.PlaytimeId] = playtimeInfo.ChannelIds;

				// Digits separated by single commas with nothing else: "12,7" passes, while "12,",
				// "12, 7" and an empty string fail.
				Regex regEx_ChannelIds = new Regex("^([0-9]+[,])*[0-9]+$");
				if(!regEx_ChannelIds.IsMatch(playtimeInfo.ChannelIds))
				{
					errorMsg = Constants.CHANNELIDLIST_INVALID;
					return false;
				}
				try
				{
					// For example "1f" parses to 31; a non-hex or empty string, or a value too
					// large for 64 bits, throws and is caught below.
					Convert.ToInt64(playtimeInfo.BoxInfo, 16);
				}
				catch(Exception)
				{
					errorMsg = Constants.BOXINFO_INVALID;
					return false;
				}

			}
			return true;
		}

		/// <summary>
		/// Returns the list index of the first row with this id, or -1 when none matches.
		/// </summary>
		public int getPlaytimePosition(string playtimeId)
		{
			for(int count = 0; count < PlaytimeInfoList.Count; count++)
			{
				if(((PlaytimeInfoObject)PlaytimeInfoList[count]).PlaytimeId.Equals(playtimeId))
				{
					return count;
				}
			}
			return -1;
		}

		public void clearPlaytimeInfoList()
		{
			playtimeInfoList.Clear();
		}
	}
}

/*
 * Passes the page's requests to a PlaytimeInfoModel, which must be assigned through Model before
 * any other member is used, since nothing here creates one. Deleting and saving both end by
 * rewriting the whole file from the model's in-memory list. A save writes only after
 * validatePlaytimeInfo succeeds, while a delete writes without validating the remaining rows.
 */
using System;
using System.Collections;

namespace ConfigFileEditor.PlaytimeInfo
{
	public class PlaytimeInfoController
	{
		private PlaytimeInfoModel model;

		public PlaytimeInfoModel Model
		{
			get { return model;}
			set { model = value;}
		}

		public ArrayList PlaytimeInfoList
		{
			get { return model.PlaytimeInfoList; }
		}

		public string PlaytimeInfoFilename
		{
			get { return model.PlaytimeInfoFilename; }
			set { model.PlaytimeInfoFilename = value; }
		}

		public PlaytimeInfoController()
		{
		}

		public ArrayList readPlaytimeInfoFile(string playtimeInfoFilename)
		{
			return model.readPlaytimeInfoFile(playtimeInfoFilename);
		}

		/// <summary>
		/// Rows are removed by PlaytimeId, taking the first list entry with that id, not by object
		/// identity. Any exception, including one while writing the file, returns false with the
		/// full exception text; rows removed before the failure stay removed from the list.
		/// </summary>
		public bool deletePlaytimeInfo(ArrayList playtimeInfoObjects, out string errorMsg)
		{
			errorMsg = string.Empty;
			try
			{
				for(int count = 0; count < playtimeInfoObjects.Count; count++)
				{
					PlaytimeInfoObject playtimeInfo = (PlaytimeInfoObject)playtimeInfoObjects[count];
					model.deletePlaytimeInfo(playtimeInfo.PlaytimeId);
				}
				//write the current playtimeInfoList object to the playtimeInfo file.
				model.updateFileFromCurrentList();
			}
			catch(Exception e)
			{
				errorMsg = e.ToString();
				return false;
			}
			return true;
		}

		/// <summary>
		/// On failure errorMsg holds the first validation message and the file is left as it was.
		/// </summary>
		public bool updatePlaytimeInfo(out string errorMsg)
		{
			errorMsg = string.Empty;
			if(model.validatePlaytimeInfo(out errorMsg))
			{
				model.updateFileFromCurrentList();
				return true;
			}
			return false;
		}

		public void addNewPlaytimeEntry()
		{
			model.addNewPlaytimeEntry();
		}

		/// <summary>
		/// rowIndx is a list index; the row at that index is skipped so it is not counted as its
		/// own duplicate.
		/// </summary>
		public bool playtimeInfoExists(int rowIndx, object playtimeInfoObject)
		{
			return model.playtimeInfoExists(rowIndx, playtimeInfoObject);
		}

		public int getPlaytimePosition(string playtimeId)
		{
			return model.getPlaytimePosition(playtimeId);
		}

		public void clearPlaytimeInfoList()
		{
			model.clearPlaytimeInfoList();
		}
	}
}

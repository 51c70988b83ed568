/*
 * Checks the playtime controller against a temporary file whose one playtime element lists ids
 * "1,2", read as two rows that share its channel ids and box info. Each test opens a newly wired
 * form's controller on that file, and saves and deletes are checked by opening it again. A refused
 * save must leave the file's text as it was and return the first error.
 */
using System.Collections;
using System.IO;
using Xunit;
using ConfigFileEditor.PlaytimeInfo;

namespace ConfigFileEditor.Tests
{
	public class PlaytimeInfoTests
	{
		/// <summary>
		/// Each test gets a new instance and so its own file in a new folder, and edits made by one
		/// test are not seen by another.
		/// </summary>
		private string path = Files.write("<playtimes><playtime ids=\"1,2\" channelIds=\"10,11\" boxinfo=\"ff\"/></playtimes>");

		private PlaytimeInfoController open()
		{
			// The filename is set as well as read, because later saves and deletes write back to
			// this file.
			PlaytimeInfoController controller = Assembler.CreateDependencies().PlaytimeInfoPage.Controller;
			controller.PlaytimeInfoFilename = path;
			controller.readPlaytimeInfoFile(path);
			return controller;
		}

		private PlaytimeInfoObject row(PlaytimeInfoController controller, int index)
		{
			return (PlaytimeInfoObject)controller.PlaytimeInfoList[index];
		}

		[Fact]
		public void OpenGivesOneRowPerId()
		{
			PlaytimeInfoController controller = open();
			Assert.Equal(2, controller.PlaytimeInfoList.Count);
			Assert.Equal("1", row(controller, 0).PlaytimeId);
			Assert.Equal("2", row(controller, 1).PlaytimeId);
			Assert.Equal("10,11", row(controller, 1).ChannelIds);
			Assert.Equal("ff", row(controller, 1).BoxInfo);
		}

		[Fact]
		public void AddedRowIsSavedAndReadBack()
		{
			PlaytimeInfoController controller = open();
			controller.addNewPlaytimeEntry();
			row(controller, 2).PlaytimeId = "3";
			row(controller, 2).ChannelIds = "12";
			row(controller, 2).BoxInfo = "A0";
			string errorMsg;
			Assert.True(controller.updatePlaytimeInfo(out errorMsg), errorMsg);

			PlaytimeInfoController reopened = open();
			Assert.Equal(3, reopened.PlaytimeInfoList.Count);
			Assert.Equal("A0", row(reopened, 2).BoxInfo);
		}

		/// <summary>
		/// Adds a third row and fills it unless playtimeId is null, then expects the save to fail
		/// with the file unchanged and returns the error message. With null the row keeps what
		/// addNewPlaytimeEntry gave it.
		/// </summary>
		private string refusal(string playtimeId, string channelIds, string boxInfo)
		{
			PlaytimeInfoController controller = open();
			controller.addNewPlaytimeEntry();
			if (playtimeId != null)
			{
				row(controller, 2).PlaytimeId = playtimeId;
				row(controller, 2).ChannelIds = channelIds;
				row(controller, 2).BoxInfo = boxInfo;
			}
			string before = File.ReadAllText(path);
			string errorMsg;
			Assert.False(controller.updatePlaytimeInfo(out errorMsg));
			Assert.Equal(before, File.ReadAllText(path));
			return errorMsg;
		}

		[Fact]
		public void SaveIsRefusedWithTheFirstError()
		{
			Assert.Equal(Constants.PLAYTIMEID_INVALID, refusal("x", "12", "a0"));
			// The duplicate message starts with the clashing id, here "2".
			Assert.Equal("2" + Constants.DUPLICATE_PLAYIMEID, refusal("2", "12", "a0"));
			Assert.Equal(Constants.CHANNELIDLIST_INVALID, refusal("3", "1,,2", "a0"));
			Assert.Equal(Constants.BOXINFO_INVALID, refusal("3", "12", "fg"));
			// A new row left with its hint text.
			Assert.Equal(Constants.PLAYTIMEID_INVALID, refusal(null, null, null));
		}

		[Fact]
		public void DeleteRewritesTheFileWithoutTheRow()
		{
			PlaytimeInfoController controller = open();
			string errorMsg;
			// Rows to delete are passed as the row objects themselves.
			Assert.True(controller.deletePlaytimeInfo(new ArrayList(new object[] { row(controller, 0) }), out errorMsg), errorMsg);

			PlaytimeInfoController reopened = open();
			Assert.Single(reopened.PlaytimeInfoList);
			Assert.Equal("2", row(reopened, 0).PlaytimeId);
		}

		[Fact]
		public void SearchGivesTheRowIndex()
		{
			PlaytimeInfoController controller = open();
			// Gives the index in PlaytimeInfoList, or -1 for an id not present.
			Assert.Equal(1, controller.getPlaytimePosition("2"));
			Assert.Equal(-1, controller.getPlaytimePosition("9"));
		}
	}
}

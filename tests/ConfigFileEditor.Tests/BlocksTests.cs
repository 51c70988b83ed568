/*
 * Tests the blocks controller end to end against a real XML file. Each test gets a controller from
 * the assembled dependencies, points it at the file written by the field initialiser and reads it.
 * Saves rewrite that file, so calling open() again reads back what was written. xUnit builds a new
 * instance for each test, so the file is written afresh every time.
 */
using System.Collections;
using System.IO;
using Xunit;
using ConfigFileEditor.Blocks;

namespace ConfigFileEditor.Tests
{
	public class BlocksTests
	{
		/// <summary>
		/// Block 1 has a schedule recurrence and playtime 101, and block 2 has playtimes 201 and
		/// 202. So BlocksList index 1 is block 2, and its playtime index 1 is 202.
		/// </summary>
		private string path = Files.write("<blocks>" +
			"<block blockid=\"1\" startdatetime=\"1/1/2026 10:00:00 AM\" enddatetime=\"1/1/2026 11:00:00 AM\" createdatetime=\"1/1/2026\" updatedatetime=\"1/1/2026\">" +
			"<schedules><schedulerecurrence recurrence=\"01:00:00\"/></schedules>" +
			"<playtimes><playtime duration=\"01:00:00\" playtimeid=\"101\" eventid=\"5\" offset=\"00:00:00\"/></playtimes></block>" +
			"<block blockid=\"2\" startdatetime=\"1/2/2026 10:00:00 AM\" enddatetime=\"1/2/2026 11:00:00 AM\" createdatetime=\"1/1/2026\" updatedatetime=\"1/1/2026\">" +
			"<playtimes><playtime duration=\"01:00:00\" playtimeid=\"201\" eventid=\"6\" offset=\"00:00:00\"/>" +
			"<playtime duration=\"01:00:00\" playtimeid=\"202\" eventid=\"7\" offset=\"00:00:00\"/></playtimes></block></blocks>");

		private BlocksController open()
		{
			BlocksController controller = Assembler.CreateDependencies().BlocksPage.Controller;
			// Setting the filename as well as reading the file lets the later saves and deletes
			// write back to path, where the reopened controller finds them.
			controller.BlocksFilename = path;
			controller.readBlocks(path);
			return controller;
		}

		private Block block(BlocksController controller, int index)
		{
			return (Block)controller.BlocksList[index];
		}

		private TimelessPlaytime playtime(Block block, int index)
		{
			return (TimelessPlaytime)block.Playtimes[index];
		}

		[Fact]
		public void OpenReadsBlocksWithTheirPlaytimes()
		{
			BlocksController controller = open();
			Assert.Equal(2, controller.BlocksList.Count);
			Block second = block(controller, 1);
			Assert.Equal("2", second.BlockId);
			Assert.Equal("1/2/2026 10:00:00 AM", second.StartDateTime);
			Assert.Equal("1/2/2026 11:00:00 AM", second.EndDateTime);
			Assert.Equal(2, second.Playtimes.Count);
			Assert.Equal("202", playtime(second, 1).PlaytimeId);
			Assert.Equal("7", playtime(second, 1).EventId);
		}

		[Fact]
		public void AddedBlockIsSavedAndReadBack()
		{
			BlocksController controller = open();
			controller.addNewBlock();
			Block added = block(controller, 2);
			added.BlockId = "3";
			added.StartDateTime = "1/3/2026 10:00:00 AM";
			added.EndDateTime = "1/3/2026 11:00:00 AM";
			playtime(added, 0).PlaytimeId = "301";
			playtime(added, 0).EventId = "8";
			string errorMsg;
			Assert.True(controller.updateBlocks(out errorMsg), errorMsg);

			Block reread = block(open(), 2);
			Assert.Equal("3", reread.BlockId);
			Assert.Equal("301", playtime(reread, 0).PlaytimeId);
			Assert.Equal("8", playtime(reread, 0).EventId);
			// The test never touches block 1's schedule, so finding it in the file shows that a
			// save keeps it.
			Assert.Contains("<schedulerecurrence recurrence=\"01:00:00\" />", File.ReadAllText(path));
		}

		private delegate void Change(Block second);

		/// <summary>
		/// Applies one change to block 2 of a freshly opened controller and returns the message of
		/// the refused save. Each call reopens the file, so earlier changes do not carry over.
		/// </summary>
		private string refusal(Change change)
		{
			BlocksController controller = open();
			change(block(controller, 1));
			string errorMsg;
			Assert.False(controller.updateBlocks(out errorMsg));
			return errorMsg;
		}

		[Fact]
		public void SaveIsRefusedWithTheFirstError()
		{
			Assert.Equal(Constants.DUPLICATE_BLOCKID, refusal(delegate(Block b) { b.BlockId = "1"; }));
			// StartsWith lets the time messages carry more text after the constant, while the
			// other messages must match exactly.
			Assert.StartsWith(Constants.INVALID_STARTTIME, refusal(delegate(Block b) { b.StartDateTime = "1/2/2026 99:00"; }));
			Assert.StartsWith(Constants.INVALID_ENDDATETIME, refusal(delegate(Block b) { b.EndDateTime = "tomorrow"; }));
			// Equal start and end times both parse, so only the ordering rule can refuse this
			// save.
			Assert.Equal(Constants.BLOCK_TIMES_ERROR, refusal(delegate(Block b) { b.EndDateTime = b.StartDateTime; }));
			// Renaming playtime 202 to 201 makes it clash with the other playtime of the same
			// block.
			Assert.Equal(Constants.DUPLICATE_PLAYTIMEID, refusal(delegate(Block b) { playtime(b, 1).PlaytimeId = "201"; }));
			Assert.Equal(Constants.INVALID_PLAYTIMEID, refusal(delegate(Block b) { playtime(b, 1).PlaytimeId = "x"; }));
			Assert.Equal(Constants.INVALID_EVENTID, refusal(delegate(Block b) { playtime(b, 1).EventId = "x"; }));
		}

		[Fact]
		public void NewBlockLeftUnfilledIsReportedNotThrown()
		{
			BlocksController controller = open();
			controller.addNewBlock();
			string errorMsg;
			Assert.False(controller.updateBlocks(out errorMsg));
			Assert.Equal(Constants.INVALID_BLOCKID, errorMsg);

			// Its id and times are filled in, its default playtime is not.
			block(controller, 2).BlockId = "3";
			block(controller, 2).EndDateTime = "1/1/2100";
			// Once the block's own fields are accepted, the first error comes from the default
			// playtime's unfilled id.
			Assert.False(controller.updateBlocks(out errorMsg));
			Assert.Equal(Constants.INVALID_PLAYTIMEID, errorMsg);
		}

		[Fact]
		public void DeleteRewritesTheFileWithoutTheBlock()
		{
			BlocksController controller = open();
			// A new block, its id not yet filled in, is deleted with it.
			controller.addNewBlock();
			controller.deleteBlocks(new ArrayList(new object[] { block(controller, 0), block(controller, 2) }));

			BlocksController reopened = open();
			Assert.Single(reopened.BlocksList);
			Assert.Equal("2", block(reopened, 0).BlockId);
		}

		[Fact]
		public void SearchFindsBlocksAndPlaytimes()
		{
			BlocksController controller = open();
			// An unfilled new block does not stop the search.
			controller.addNewBlock();
			// The unfilled block sits at index 2, after the match, and an unknown id gives -1.
			Assert.Equal(1, controller.getBlockPosition("2"));
			Assert.Equal(-1, controller.getBlockPosition("9"));
			int offset;
			// Playtime 202 is in block 2 at index 1, so both the block position and the offset
			// within its playtimes are 1.
			Assert.Equal(1, controller.getPlaytimePosition("202", out offset));
			Assert.Equal(1, offset);
			Assert.Equal(-1, controller.getPlaytimePosition("999", out offset));
		}
	}
}

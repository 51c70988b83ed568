/*
 * Checks the stream controller against a temporary file with two streams: stream 1 with channels
 * 101 and 102, and stream 2 with channel 201. Each test opens a newly wired controller, and saves
 * and deletes are checked by reading the file again. A refused save reports its reason through
 * errorMsg.
 */
using System.Collections;
using System.IO;
using Xunit;
using ConfigFileEditor.StreamAndChannelInfo;
using ConfigFileEditor.StreamAndChannelInfo.SAOOB;

namespace ConfigFileEditor.Tests
{
	public class StreamTests
	{
		private string path = Files.write("<streams>" +
			"<stream streamid=\"1\"><channel channelid=\"101\"/><channel channelid=\"102\"/></stream>" +
			"<stream streamid=\"2\"><channel channelid=\"201\"/></stream></streams>");

		/// <summary>
		/// The filename is set before reading, and saveStreamInfo writes to StreamInfoFilename, as
		/// the failed-write test shows.
		/// </summary>
		private StreamInfoController open(string filename)
		{
			StreamInfoController controller = Assembler.CreateDependencies().StreamandchannelInfoPage.Controller;
			controller.StreamInfoFilename = filename;
			controller.readStreamInfoFile(filename);
			return controller;
		}

		private SAOOBStream stream(StreamInfoController controller, int index)
		{
			return (SAOOBStream)controller.StreamList[index];
		}

		private SAOOBChannel channel(SAOOBStream stream, int index)
		{
			return (SAOOBChannel)stream.getChannels()[index];
		}

		[Fact]
		public void OpenReadsStreamsWithTheirChannels()
		{
			StreamInfoController controller = open(path);
			Assert.Equal(2, controller.StreamList.Count);
			Assert.Equal("1", stream(controller, 0).StreamId);
			Assert.Equal("102", channel(stream(controller, 0), 1).ChannelId);
			Assert.Equal("201", channel(stream(controller, 1), 0).ChannelId);
		}

		[Fact]
		public void AddedStreamIsSavedToANewFileAndReadBack()
		{
			// The path has no file yet, and opening it gives an empty stream list rather than an
			// error.
			string newFile = Files.newPath();
			StreamInfoController controller = open(newFile);
			Assert.Empty(controller.StreamList);
			string errorMsg;
			for (int i = 0; i < 2; i++)
			{
				// Each added stream comes with one channel, which the loop fills. For i = 0 that
				// gives stream "1" with channel "101", and for i = 1 stream "2" with channel
				// "201".
				Assert.True(controller.addStream(out errorMsg), errorMsg);
				stream(controller, i).StreamId = "" + (i + 1);
				channel(stream(controller, i), 0).ChannelId = "" + (i + 1) + "01";
			}
			Assert.True(controller.saveStreamInfo(out errorMsg), errorMsg);
			// Ids seen by one save do not count against the next.
			Assert.True(controller.saveStreamInfo(out errorMsg), errorMsg);

			StreamInfoController reopened = open(newFile);
			Assert.Equal(2, reopened.StreamList.Count);
			Assert.Equal("201", channel(stream(reopened, 1), 0).ChannelId);
		}

		/// <summary>
		/// Edits stream 2 and its only channel. A stream id of "1" clashes with the first stream,
		/// and a channel id of "102" clashes with that stream's second channel.
		/// </summary>
		private string refusal(string streamId, string channelId)
		{
			StreamInfoController controller = open(path);
			stream(controller, 1).StreamId = streamId;
			channel(stream(controller, 1), 0).ChannelId = channelId;
			string errorMsg;
			Assert.False(controller.saveStreamInfo(out errorMsg));
			return errorMsg;
		}

		[Fact]
		public void SaveIsRefusedWithTheFirstError()
		{
			Assert.Equal("Streams are not unique.", refusal("1", "201"));
			Assert.Equal("Channels are not unique across streams.", refusal("2", "102"));
			Assert.Equal(Constants.INVALID_STREAMID, refusal("2a", "201"));
			Assert.Equal(Constants.INVALID_CHANNELID, refusal("2", ""));
		}

		[Fact]
		public void FailedWriteIsReported()
		{
			StreamInfoController controller = open(path);
			// The new path lies under the data file itself, so its folder cannot be made and the
			// write fails.
			controller.StreamInfoFilename = Path.Combine(path, "missing", "streams.xml");
			string errorMsg;
			Assert.False(controller.saveStreamInfo(out errorMsg));
			Assert.NotEmpty(errorMsg);
		}

		[Fact]
		public void DeleteByRowIndexRewritesTheFile()
		{
			StreamInfoController controller = open(path);
			string errorMsg;
			// deleteStreams takes row indexes, and 0 here is stream 1.
			Assert.True(controller.deleteStreams(new ArrayList(new object[] { 0 }), out errorMsg), errorMsg);

			StreamInfoController reopened = open(path);
			Assert.Single(reopened.StreamList);
			Assert.Equal("2", stream(reopened, 0).StreamId);
		}

		[Fact]
		public void SearchFindsStreamsAndChannels()
		{
			StreamInfoController controller = open(path);
			Assert.Equal(1, controller.getStreamPosition("2"));
			Assert.Equal(-1, controller.getStreamPosition("9"));
			int offset;
			// Channel 102 is found in stream row 0 at channel offset 1.
			Assert.Equal(0, controller.getChannelPosition("102", out offset));
			Assert.Equal(1, offset);
			Assert.Equal(-1, controller.getChannelPosition("999", out offset));
		}

		[Fact]
		public void TypedKeysAreJudgedByTheStreamAndChannelTypes()
		{
			StreamInfoController controller = open(path);
			// The field name picks which stream or channel property judges the key: digits are
			// kept for both id fields and letters are not.
			Assert.True(controller.validateInputStream("StreamId", '5'));
			Assert.False(controller.validateInputStream("StreamId", 'a'));
			Assert.True(controller.validateInputChannel("ChannelId", '5'));
			Assert.False(controller.validateInputChannel("ChannelId", 'x'));
		}
	}
}

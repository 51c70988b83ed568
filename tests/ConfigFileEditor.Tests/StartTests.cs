/*
 * Checks the two ways of building the main form, by hand and from Spring object definitions. Each
 * tab gets a controller that has a model. The Spring-built block and stream models also carry the
 * same type settings as the hand-built ones, and reader, writer and validator objects of the same
 * classes.
 */
using Xunit;
using ConfigFileEditor.Blocks;
using ConfigFileEditor.StreamAndChannelInfo;

namespace ConfigFileEditor.Tests
{
	public class StartTests
	{
		[Fact]
		public void HandWiringGivesEachPageItsControllerAndModel()
		{
			MainForm view = Assembler.CreateDependencies();
			Assert.Equal("Config file Editor Tool", view.Text);
			Assert.NotNull(view.PlaytimeInfoPage.Controller.Model);
			Assert.NotNull(view.BlocksPage.Controller.Model);
			Assert.NotNull(view.StreamandchannelInfoPage.Controller.Model);
		}

		[Fact]
		public void SpringWiringMatchesHandWiring()
		{
			MainForm byHand = Assembler.CreateDependencies();
			MainForm bySpring = Assembler.GetDependenciesFromSpringObjects();

			// The playtime model is only checked for being present.
			Assert.NotNull(bySpring.PlaytimeInfoPage.Controller.Model);

			BlocksModel blocks = bySpring.BlocksPage.Controller.Model;
			BlocksModel blocksByHand = byHand.BlocksPage.Controller.Model;
			// Type settings are compared by value, while collaborators are compared only by their
			// class and not by instance.
			Assert.Equal(blocksByHand.PlaytimeType, blocks.PlaytimeType);
			Assert.Equal(blocksByHand.PlaytimeReader.GetType(), blocks.PlaytimeReader.GetType());
			Assert.Equal(blocksByHand.Validator.GetType(), blocks.Validator.GetType());

			StreamInfoModel streams = bySpring.StreamandchannelInfoPage.Controller.Model;
			StreamInfoModel streamsByHand = byHand.StreamandchannelInfoPage.Controller.Model;
			Assert.Equal(streamsByHand.StreamType, streams.StreamType);
			Assert.Equal(streamsByHand.ChannelType, streams.ChannelType);
			Assert.Equal(streamsByHand.StreamReader.GetType(), streams.StreamReader.GetType());
			Assert.Equal(streamsByHand.StreamWriter.GetType(), streams.StreamWriter.GetType());
			Assert.Equal(streamsByHand.Validator.GetType(), streams.Validator.GetType());
		}
	}
}

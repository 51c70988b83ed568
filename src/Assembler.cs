/*
 * Builds the main form and attaches a controller to each of its three pages: playtime info,
 * blocks, and stream and channel info. GetDependenciesFromSpringObjects takes ready-made
 * controllers from the Spring.NET application context by object name. CreateDependencies instead
 * constructs every controller and model by hand and plugs in the timeless playtime reader and
 * validator and the SAOOB stream reader, writer and validator. Both return the form with all three
 * controllers set.
 */
using Spring.Context;
using Spring.Context.Support;
using Spring.Objects.Factory;
using ConfigFileEditor.PlaytimeInfo;
using ConfigFileEditor.Blocks;
using ConfigFileEditor.StreamAndChannelInfo;
namespace ConfigFileEditor
{
	public class Assembler
	{
		public Assembler()
		{

		}
		/// <summary>
		/// Object names must match definitions in the configured context. A missing name fails in
		/// GetObject and a wrong type fails the cast, so the form is never returned partly wired.
		/// </summary>
		public static MainForm GetDependenciesFromSpringObjects()
		{
			IApplicationContext ctx = ContextRegistry.GetContext();
			MainForm view = new MainForm();
			view.PlaytimeInfoPage.Controller = (PlaytimeInfoController)ctx.GetObject("playtimeInfoController");
			view.BlocksPage.Controller = (BlocksController)ctx.GetObject("blocksController");
			view.StreamandchannelInfoPage.Controller=(StreamInfoController)ctx.GetObject("streamInfoController");
			return view;
		}
		public static MainForm CreateDependencies()
		{
			MainForm view = new MainForm();
			PlaytimeInfoController controller = new PlaytimeInfoController();
			PlaytimeInfoModel model = new PlaytimeInfoModel();
			controller.Model = model;
			view.PlaytimeInfoPage.Controller = controller;
			BlocksController blocksController = new BlocksController();
			BlocksModel blocksModel = new BlocksModel();
			blocksController.Model = blocksModel;
			// Set the type of playtime to be processed
			blocksModel.PlaytimeType = ConfigFileEditor.Blocks.Constants.TIMELESS_PLAYTIME_TYPE;
			ConfigFileEditor.Blocks.Timeless.TimelessPlaytimeReader playtimeReader= new ConfigFileEditor.Blocks.Timeless.TimelessPlaytimeReader();
			ConfigFileEditor.Blocks.Timeless.TimelessPlaytimeUniquenessValidator playtimeValidator= new ConfigFileEditor.Blocks.Timeless.TimelessPlaytimeUniquenessValidator();
			blocksModel.PlaytimeReader = playtimeReader;
			blocksModel.Validator = playtimeValidator;
			view.BlocksPage.Controller=blocksController;

			StreamInfoController streamController = new StreamInfoController();
			StreamInfoModel streamModel = new StreamInfoModel();
			ConfigFileEditor.StreamAndChannelInfo.SAOOB.SAOOBStreamReader reader = new ConfigFileEditor.StreamAndChannelInfo.SAOOB.SAOOBStreamReader();
			ConfigFileEditor.StreamAndChannelInfo.SAOOB.SAOOBStreamWriter writer = new ConfigFileEditor.StreamAndChannelInfo.SAOOB.SAOOBStreamWriter();
			streamModel.StreamReader = reader;
			streamModel.StreamWriter = writer;
			// The model, the controller and the page pass these full type names to Type.GetType to
			// create streams, build typed arrays and derive grid table styles. They must therefore
			// resolve without an assembly name.
			streamModel.StreamType = "ConfigFileEditor.StreamAndChannelInfo.SAOOB.SAOOBStream";
			streamModel.ChannelType = "ConfigFileEditor.StreamAndChannelInfo.SAOOB.SAOOBChannel";
			ConfigFileEditor.StreamAndChannelInfo.Interfaces.IUniquenessValidator validator = new ConfigFileEditor.StreamAndChannelInfo.SAOOB.SAOOBUniquenessValidator();
			streamModel.Validator = validator;
			streamController.Model = streamModel;
			view.StreamandchannelInfoPage.Controller = streamController;
			
			return view;
		}
	}
}

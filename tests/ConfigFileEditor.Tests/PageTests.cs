using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ConfigFileEditor.Blocks;
using ConfigFileEditor.PlaytimeInfo;
using ConfigFileEditor.StreamAndChannelInfo;

namespace ConfigFileEditor.Tests
{
	/// <summary>
	/// Drives the tabs through their own event handlers, as the window does.
	/// </summary>
	public class PageTests : IDisposable
	{
		private MainForm view = Assembler.CreateDependencies();
		private int messagesShown;

		public void Dispose()
		{
			view.Dispose();
		}

		private Control find(Control page, Type type)
		{
			foreach (Control control in page.Controls)
				if (type.IsInstanceOfType(control))
					return control;
			return null;
		}

		private void handle(Control page, string handler, EventArgs e)
		{
			page.GetType().GetMethod(handler, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(page, new object[] { null, e });
		}

		/// <summary>
		/// Types the path in the tab's file box and presses Enter, closing any message shown.
		/// </summary>
		private void open(Control page, string handler, string path)
		{
			find(page, typeof(TextBox)).Text = path;
			Timer closer = new Timer();
			closer.Interval = 100;
			closer.Tick += new EventHandler(closeMessages);
			closer.Start();
			handle(page, handler, new KeyEventArgs(Keys.Enter));
			closer.Stop();
		}

		private void closeMessages(object sender, EventArgs e)
		{
			ArrayList messages = new ArrayList();
			foreach (Form form in Application.OpenForms)
				if (form.Modal)
					messages.Add(form);
			foreach (Form message in messages)
			{
				messagesShown++;
				message.Close();
			}
		}

		[Fact]
		public void BrokenFileOpenedWithEnterIsReported()
		{
			string broken = Files.write("<blocks><block");
			open(view.PlaytimeInfoPage, "PlaytimeInfofileTextBox_KeyDown", broken);
			open(view.BlocksPage, "blocksFileTextBox_KeyDown", broken);
			open(view.StreamandchannelInfoPage, "TransmissionInfoTextBox_KeyDown", broken);
			Assert.Equal(3, messagesShown);
		}

		private delegate void KeyPress(object sender, KeyPressEventArgs e);

		/// <summary>
		/// With 5 rows in the file and 6 added, the added rows are rows 5 to 9 of the first page
		/// and row 0 of the second. Gives whether a digit typed in a row's first column is kept.
		/// </summary>
		private bool typed(Control page, int pageNo, int row, KeyPress filter)
		{
			((PagingControl.PagingControl)find(page, typeof(PagingControl.PagingControl))).goToPage(pageNo);
			((DataGrid)find(page, typeof(DataGrid))).CurrentCell = new DataGridCell(row, 0);
			KeyPressEventArgs key = new KeyPressEventArgs('5');
			filter(new DataGridTextBox(), key);
			return !key.Handled;
		}

		/// <summary>
		/// Opens the file of 5 rows, shows the tab, since its grid takes a current cell only once
		/// shown, clicks Add six times and checks which rows take a typed digit.
		/// </summary>
		private void onlyAddedRowsCanBeTyped(TabPage page, string openHandler, string file, string addHandler, KeyPress filter)
		{
			open(page, openHandler, Files.write(file));
			view.Show();
			((TabControl)page.Parent).SelectedTab = page;
			for (int i = 0; i < 6; i++)
				handle(page, addHandler, EventArgs.Empty);
			Assert.False(typed(page, 0, 4, filter));
			Assert.True(typed(page, 0, 5, filter));
			Assert.True(typed(page, 1, 0, filter));
		}

		[Fact]
		public void OnlyAddedPlaytimesCanBeTyped()
		{
			playtimeInfoPage page = view.PlaytimeInfoPage;
			onlyAddedRowsCanBeTyped(page, "PlaytimeInfofileTextBox_KeyDown", "<playtimes><playtime ids=\"1,2,3,4,5\" channelIds=\"10\" boxinfo=\"ff\"/></playtimes>",
				"addPlaytimeInfoButton_Click", new KeyPress(page.TextBox_KeyPress));
		}

		[Fact]
		public void OnlyAddedBlocksCanBeTyped()
		{
			blocksPage page = view.BlocksPage;
			string blocks = "<blocks>";
			for (int i = 1; i <= 5; i++)
				blocks += "<block blockid=\"" + i + "\" startdatetime=\"1/1/2026\" enddatetime=\"1/2/2026\" createdatetime=\"1/1/2026\" updatedatetime=\"1/1/2026\"/>";
			onlyAddedRowsCanBeTyped(page, "blocksFileTextBox_KeyDown", blocks + "</blocks>",
				"newBlockButton_Click", new KeyPress(page.Blocks_TextBox_KeyPress));
		}

		[Fact]
		public void OnlyAddedStreamsCanBeTyped()
		{
			streamChannelInfoPage page = view.StreamandchannelInfoPage;
			string streams = "<streams>";
			for (int i = 1; i <= 5; i++)
				streams += "<stream streamid=\"" + i + "\"><channel channelid=\"" + i + "01\"/></stream>";
			onlyAddedRowsCanBeTyped(page, "TransmissionInfoTextBox_KeyDown", streams + "</streams>",
				"addStreamButton_Click", new KeyPress(page.Stream_Textbox_KeyPress));
		}
	}
}

/*
 * Lets the user load a TransmissionInfo file, page through its streams in a DataGrid, open a
 * stream's channel list by grid navigation, and add, delete, save and search streams. The full
 * list lives in the model. The PagingControl gets that list as Source and hands back the current
 * page's slice, which the controller turns into an array typed as the stream class for the grid's
 * DataSource. Table styles built by reflection attach key handlers to the columns; these allow
 * typing only in streams added since the last save, as tracked by updatableStreamPage and
 * updatableStreamRow, and pass each character to the class's validateInput. Controller must be set
 * before any event fires.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using PagingControl;
using PagingControl.Interfaces;


namespace ConfigFileEditor.StreamAndChannelInfo
{
	public class streamChannelInfoPage : System.Windows.Forms.TabPage,IPageChangeLisetner
	{
		private System.Windows.Forms.Label transmissionInfoFileLabel;
		private System.Windows.Forms.TextBox TransmissionInfoTextBox;
		private System.Windows.Forms.Button TransmissionInfoButton;
		private System.Windows.Forms.DataGrid streamInfoGrid;
		private System.Windows.Forms.Button searchButton;
		private System.Windows.Forms.Button addStreamButton;
		private System.Windows.Forms.Button deleteStreamButton;
		private System.Windows.Forms.Button saveStreamButton;
		private PagingControl.PagingControl pagingControl;
		private System.Windows.Forms.ToolTip toolTip;
		private StreamInfoController controller = null;
		public StreamInfoController Controller
		{
			get {return controller;}
			set {controller=value;}
		}
		/// <summary>
		/// Currency position of the stream row the grid last navigated from.
		/// Channel_TextBox_KeyPress uses it because a channel cell's own row number is a channel
		/// index.
		/// </summary>
		int positionOfParentItem;
		/// <summary>
		/// Page and row of the first stream added since the last save. A row of -1 means there is
		/// none, which locks every cell, and the page is read only while the row is not -1.
		/// </summary>
		int updatableStreamRow = -1;
		int updatableStreamPage = -2;
		/// <summary>
		/// Row to select, and whether to open its channel list, after a search moves to another
		/// page. PageChanged applies both and resets them to -1.
		/// </summary>
		int selectedStreamIdRow = -1;
		int selectedChannelIdRow = -1;
		
		/// <summary>
		/// Controls are laid out by hand, and the grid, text box and button events are wired here.
		/// Column key handlers are attached later, in populateDataGrid.
		/// </summary>
		public streamChannelInfoPage()
		{
			/* Initialize the controls */
			searchButton = new System.Windows.Forms.Button();
			saveStreamButton = new System.Windows.Forms.Button();
			deleteStreamButton = new System.Windows.Forms.Button();
			addStreamButton = new System.Windows.Forms.Button();
			streamInfoGrid = new System.Windows.Forms.DataGrid();
			TransmissionInfoTextBox = new System.Windows.Forms.TextBox();
			TransmissionInfoButton = new System.Windows.Forms.Button();
			transmissionInfoFileLabel = new System.Windows.Forms.Label();
			pagingControl = new PagingControl.PagingControl();

			this.searchButton.Location = new System.Drawing.Point(72, 445);
			this.searchButton.Name = "searchButton";
			this.searchButton.TabIndex = 9;
			this.searchButton.Text = "Search";
			this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
			// 
			// saveStreamButton
			// 
			this.saveStreamButton.Location = new System.Drawing.Point(369, 445);
			this.saveStreamButton.Name = "saveStreamButton";
			this.saveStreamButton.Size = new System.Drawing.Size(96, 23);
			this.saveStreamButton.TabIndex = 7;
			this.saveStreamButton.Text = "Save Streams";
			this.saveStreamButton.Click += new System.EventHandler(this.saveStreamButton_Click);
			// 
			// deleteStreamButton
			// 
			this.deleteStreamButton.Location = new System.Drawing.Point(223,445);
			this.deleteStreamButton.Name = "deleteStreamButton";
			this.deleteStreamButton.Size = new System.Drawing.Size(145, 23);
			this.deleteStreamButton.TabIndex = 5;
			this.deleteStreamButton.Text = "Delete Selected Stream(s)";
			this.deleteStreamButton.Click += new System.EventHandler(this.DeleteStreamButton_Click);
			// 
			// addStreamButton
			// 
			this.addStreamButton.Location = new System.Drawing.Point(148, 445);
			this.addStreamButton.Name = "addStreamButton";
			this.addStreamButton.TabIndex = 4;
			this.addStreamButton.Text = "Add Stream";
			this.addStreamButton.Click += new System.EventHandler(this.addStreamButton_Click);

			// streamInfoGrid_Navigate compares DataMember with this same constant to decide
			// whether the stream-level buttons are shown.
			this.streamInfoGrid.DataMember = Constants.STREAMS_PAGE;
			this.streamInfoGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.streamInfoGrid.BackgroundColor = System.Drawing.Color.White;
			this.streamInfoGrid.Location = new System.Drawing.Point(16, 48);
			this.streamInfoGrid.Name = "streamInfoGrid";
			this.streamInfoGrid.CaptionText = "Stream and Channel Info";
			this.streamInfoGrid.Size = new System.Drawing.Size(500, 370);
			this.streamInfoGrid.TabIndex = 0;
			streamInfoGrid.Navigate+=new NavigateEventHandler(streamInfoGrid_Navigate);
			// 
			// TransmissionInfoTextBox
			// 
			this.TransmissionInfoTextBox.Location = new System.Drawing.Point(184, 16);
			this.TransmissionInfoTextBox.Name = "TransmissionInfoTextBox";
			this.TransmissionInfoTextBox.Size = new System.Drawing.Size(280, 20);
			this.TransmissionInfoTextBox.TabIndex = 2;
			this.TransmissionInfoTextBox.Text = "";
			this.TransmissionInfoTextBox.KeyDown+=new KeyEventHandler(TransmissionInfoTextBox_KeyDown);
			// 
			// TransmissionInfoButton
			// 
			this.TransmissionInfoButton.Location = new System.Drawing.Point(470, 16);
			this.TransmissionInfoButton.Name = "TransmissionInfoButton";
			this.TransmissionInfoButton.Size = new System.Drawing.Size(32, 20);
			this.TransmissionInfoButton.TabIndex = 1;
			this.TransmissionInfoButton.Text = Constants.BROWSE_TEXT;
			this.TransmissionInfoButton.Click += new System.EventHandler(this.TransmissionInfoButton_Click);
			// 
			// transmissionInfoFileLabel
			// 
			this.transmissionInfoFileLabel.Location = new System.Drawing.Point(16, 16);
			this.transmissionInfoFileLabel.Name = "transmissionInfoFileLabel";
			this.transmissionInfoFileLabel.Size = new System.Drawing.Size(168, 23);
			this.transmissionInfoFileLabel.TabIndex = 0;
			this.transmissionInfoFileLabel.Text = "Select the TransmissionInfo file " ;
			// 
			// pagingControl
			// 
			this.pagingControl.Location = new System.Drawing.Point(5,403);
			this.pagingControl.Name = "pagingControl";
			this.pagingControl.Size = new System.Drawing.Size(515, 48);
			this.pagingControl.TabIndex = 8;
			// This page implements IPageChangeLisetner, and its PageChanged turns a page slice
			// into the grid's DataSource.
			this.pagingControl.ParentControl = this;

			toolTip = new ToolTip();
			toolTip.SetToolTip(streamInfoGrid,"List of Streams.To delete a row select the row.Multiple selections are allowed");
			this.Controls.Add(this.searchButton);
			this.Controls.Add(this.saveStreamButton);
			this.Controls.Add(this.deleteStreamButton);
			this.Controls.Add(this.addStreamButton);
			this.Controls.Add(this.TransmissionInfoTextBox);
			this.Controls.Add(this.TransmissionInfoButton);
			this.Controls.Add(this.transmissionInfoFileLabel);
			this.Controls.Add(this.streamInfoGrid);
			this.Controls.Add(this.pagingControl);
			this.Location = new System.Drawing.Point(4, 22);
			this.Name = "streamandchannelInfoPage";
			this.Size = new System.Drawing.Size(532, 462);
			this.TabIndex = 2;
			this.Text = "Transmission Stream and ChannelInfo";
		}
		#region Grid Navigation
		/// <summary>
		/// Paging and the stream buttons act on the stream list, so they are hidden while channels
		/// are shown. The position taken from the bound array's currency manager is the parent
		/// stream row that channel key presses are checked against.
		/// </summary>
		private void streamInfoGrid_Navigate(object sender,NavigateEventArgs ne)
		{
			setButtonState(((DataGrid)sender).DataMember.Equals(Constants.STREAMS_PAGE));
			CurrencyManager cm = (CurrencyManager)this.streamInfoGrid.BindingContext[this.streamInfoGrid.DataSource];
			positionOfParentItem = cm.Position;
		}
		public void TransmissionInfoTextBox_KeyDown(object sender,KeyEventArgs e)
		{
			// Enter loads the typed path, and on failure only the stack trace is shown.
			if(e.KeyCode == Keys.Enter)
			{
				try
				{
					controller.StreamInfoFilename = TransmissionInfoTextBox.Text;
					readAndSetDataInGrid(TransmissionInfoTextBox.Text);
				}
				catch (Exception ex)
				{
					MessageBox.Show("Error: " + ex.StackTrace);
				}
			}
		}

		#endregion
		#region File
		// Shows file dialog box when Browse Button is
		// clicked to select the Program Stream File
		private void TransmissionInfoButton_Click(object sender, System.EventArgs e)
		{					
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.InitialDirectory =  Constants.INITIAL_STREAMINFO_DIR;
			openFileDialog1.Filter = Constants.STREAMINFO_FILE_EXTN;
			openFileDialog1.RestoreDirectory = true;
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				try
				{
					TransmissionInfoTextBox.Text = openFileDialog1.FileName;
					controller.StreamInfoFilename = openFileDialog1.FileName;
					readAndSetDataInGrid(TransmissionInfoTextBox.Text);
				} 
				catch (Exception ex)
				{
					MessageBox.Show("Error: " + ex.StackTrace);
				}
			}
		}
		#endregion
		#region Button events
		private void saveStreamButton_Click(object sender, System.EventArgs e)
		{
			string errorMsg;
			// A successful save resets updatableStreamRow to -1, which locks every cell until
			// another stream is added.
			if(controller.saveStreamInfo(out errorMsg))
			{
				MessageBox.Show("Saved stream and channel info.");
				updatableStreamRow = -1;
				updatableStreamPage = -1;
			}
			else
				MessageBox.Show(errorMsg);
		}
		private void DeleteStreamButton_Click(object sender, System.EventArgs e)
		{
			ArrayList tobeDeleted = new ArrayList();
			// DataSource holds only the current page, so grid row r maps to list index r +
			// CurrentPage * PageSize. For example, row 2 on page 3 with a page size of 10 is index
			// 32.
			// Before a file is loaded the grid has no rows to delete.
			if(streamInfoGrid.DataSource == null)
				return;
			// DataSource is always an array from getStreamArray, so its length is the number of
			// rows on this page.
			int numRows = ((Array)streamInfoGrid.DataSource).Length;
			for (int row=0; row < numRows; ++row)
			{
				if (streamInfoGrid.IsSelected(row))
				{
					tobeDeleted.Add(row+pagingControl.CurrentPage*pagingControl.PageSize);
				}
			}
			string errorMsg;
			// The model replaced its list with a new instance, so the paging control is given the
			// new list and the grid is refilled from its current slice.
			if(controller.deleteStreams(tobeDeleted,out errorMsg))
			{
				MessageBox.Show("Successfully deleted selected streams");
				pagingControl.Source = controller.StreamList;
				streamInfoGrid.DataSource = controller.getStreamArray(pagingControl.getDataforGrid());
			}
			else
				MessageBox.Show(errorMsg);
		}
		private void addStreamButton_Click(object sender,EventArgs e)
		{
			// A filename is required because saving writes to the controller's StreamInfoFilename.
			if(TransmissionInfoTextBox.Text.Trim().Length==0)
			{
				MessageBox.Show("Specifiy the filename where the stream will be created and saved.");
				return ;
			}
			string errorMsg;
			if(controller.addStream(out errorMsg))
			{
				// Refresh pagingControl and DataGrid to show the new page
				pagingControl.Source = controller.StreamList;
				pagingControl.getDataforGrid();
				pagingControl.goLast();
				// Select the newly added stream row
				streamInfoGrid.Select(pagingControl.getLastRowIndxOnPage()-1);
				// Populate the Grid if it is the first time the stream is added
				CurrencyManager cm = (CurrencyManager)this.streamInfoGrid.BindingContext[controller.StreamList];
				if(cm.List.Count==1)
					populateDataGrid();
			}
			else
			{
				MessageBox.Show(errorMsg);
				return;
			}
			// Only the first addition since a save records its page and row, taken as the last row
			// of the grid's current array, and later streams follow it. If page 2 then shows four
			// streams, the page becomes 2 and the row 3.
			if(updatableStreamRow == -1)
			{
				updatableStreamPage = pagingControl.CurrentPage;
				updatableStreamRow = ((Array)streamInfoGrid.DataSource).Length-1;
			}
		}
		#endregion 
		#region TextBoxEvents
		public void Stream_Textbox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Blocks typing unless a stream has been added since the last save and the cell is at
			// or past that added row. The row is compared only on that row's page, because later
			// pages hold only added streams.
			if(updatableStreamRow == -1 || 
				pagingControl.CurrentPage < updatableStreamPage || 
				(pagingControl.CurrentPage == updatableStreamPage && streamInfoGrid.CurrentCell.RowNumber < updatableStreamRow))
			{
				e.Handled=true;
				return;
			}
			// Once the row is editable, backspace passes without being sent to validateInput.
			if(e.KeyChar==Convert.ToChar(Keys.Back))
				return;
			// The column's MappingName is the property name. STREAM_TABLE_STYLE_INDEX must select
			// the stream style, which populateDataGrid adds before the channel style.
			if(!controller.validateInputStream(streamInfoGrid.TableStyles[Constants.STREAM_TABLE_STYLE_INDEX].GridColumnStyles[streamInfoGrid.CurrentCell.ColumnNumber].MappingName,e.KeyChar))
				e.Handled =true;
		}
		public void Channel_TextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Uses the same lock as for streams, but tests positionOfParentItem, the stream that
			// owns these channels, because CurrentCell.RowNumber here counts channels.
			if(updatableStreamRow == -1 ||
				pagingControl.CurrentPage < updatableStreamPage || 
				(pagingControl.CurrentPage == updatableStreamPage && positionOfParentItem < updatableStreamRow))
			{
				e.Handled=true;
				return;
			}
			if(e.KeyChar==Convert.ToChar(Keys.Back))
				return;
			if(!controller.validateInputChannel(streamInfoGrid.TableStyles[Constants.CHANNEL_TABLE_STYLE_INDEX].GridColumnStyles[streamInfoGrid.CurrentCell.ColumnNumber].MappingName,e.KeyChar))
				e.Handled =true;
		}			
		#endregion
		#region Search
		private void searchButton_Click(object sender, System.EventArgs e)
		{
			SearchStreamForm form=new SearchStreamForm();
			if(form.ShowDialog(this)==DialogResult.OK)
			{
				int channelOffset = -1;
				int streamPos = -1 ;
				// If neither search option is set, streamPos stays -1, and
				// navigateToPageWithStream goes to page 0 and selects row 0.
				if(form.SearchStream)
				{
					streamPos = controller.getStreamPosition(form.SelectedId);
					if(streamPos == -1)
					{
						MessageBox.Show("StreamId " + form.SelectedId + " not found.");
						form.Dispose();
						return ;
					}
				}
				else if(form.SearchChannel)
				{
					streamPos = controller.getChannelPosition(form.SelectedId,out channelOffset);	
					if(streamPos == -1)
					{
						MessageBox.Show("ChannelId " + form.SelectedId + " not found.");
						form.Dispose();
						return ;
					}
				}
				navigateToPageWithStream(streamPos,channelOffset);
			}
			form.Dispose();
		}
		#endregion
		#region Other methods
		#region DataBinding
		// reads the stream and chanel info and populates the grid
		private void readAndSetDataInGrid(string filename)
		{
			// Clearing empties, in place, the list the paging control still holds, and the read
			// then gives the model a new list. Source is set to that list before the current slice
			// is taken.
			controller.clearStreamList();
			controller.readStreamInfoFile(filename);
			pagingControl.Source = controller.StreamList;
			populateDataGrid();
			pagingControl.enableButtons();
			streamInfoGrid.DataSource = controller.getStreamArray(pagingControl.getDataforGrid());			
		}
		private void populateDataGrid()
		{
			DataGridTableStyle streamInfoGridStyle = new DataGridTableStyle();
			streamInfoGridStyle.AlternatingBackColor = Color.LightGray;
			// The style's MappingName is the stream class name after the last CLASS_SEPARATOR plus
			// ARRAY_NOTATION, which must match the array type that getStreamArray binds. Otherwise
			// these column styles and their key handlers are not used.
			string[] types = controller.StreamType.Split(Constants.CLASS_SEPARATOR);
			streamInfoGridStyle.MappingName = types[types.Length-1] + Constants.ARRAY_NOTATION;
			int colWidth;
			/* Add for streams */
			colWidth = ((this.streamInfoGrid.ClientSize.Width - streamInfoGridStyle.RowHeaderWidth - SystemInformation.VerticalScrollBarWidth - Constants.STREAM_NUM_COLS)/Constants.STREAM_NUM_COLS);
			
			string[] streamProps = controller.getProps(Type.GetType(controller.StreamType));
			foreach(string streamProp in streamProps)
			{
				// getProps leaves a null in the channel list property's slot, and this check skips
				// it.
				if(streamProp!=null&&streamProp.Trim().Length >0)
				{
					DataGridTextBoxColumn col = new DataGridTextBoxColumn();
					col.MappingName = streamProp;
					col.HeaderText = streamProp;
					col.Width = colWidth;
					col.TextBox.KeyPress+=new KeyPressEventHandler(Stream_Textbox_KeyPress);
					streamInfoGridStyle.GridColumnStyles.Add(col);
				}
			}
			/* Add for channels Table Style */
			DataGridTableStyle channelListGridStyle = new DataGridTableStyle();
			// The grid matches this against the child list's type name, so it styles the channel
			// list only if that list is an ArrayList.
			channelListGridStyle.MappingName = "ArrayList";
			colWidth = ((this.streamInfoGrid.ClientSize.Width - streamInfoGridStyle.RowHeaderWidth- SystemInformation.VerticalScrollBarWidth-Constants.STREAM_NUM_COLS)/Constants.CHANNEL_NUM_COLS);
			string[] channelProps = controller.getProps(Type.GetType(controller.ChannelType));
			foreach(string channelProp in channelProps)
			{				
				DataGridTextBoxColumn col = new DataGridTextBoxColumn();
				col.MappingName = channelProp;
				col.HeaderText = channelProp;
				col.Width = colWidth;
				col.TextBox.KeyPress+=new KeyPressEventHandler(Channel_TextBox_KeyPress);
				channelListGridStyle.GridColumnStyles.Add(col);

			}
			// Clearing first lets this method run more than once, since the collection rejects a
			// second style with the same MappingName.
			streamInfoGrid.TableStyles.Clear();
			streamInfoGrid.TableStyles.Add(streamInfoGridStyle);
			streamInfoGrid.TableStyles.Add(channelListGridStyle);
		}
		#endregion

		private void setButtonState(bool isVisible)
		{
			addStreamButton.Visible = isVisible;
			deleteStreamButton.Visible = isVisible;
			pagingControl.Visible = isVisible;
			saveStreamButton.Visible = isVisible;
			searchButton.Visible = isVisible;
		}
		private void navigateToPageWithStream(int streamPos,int channelOffset)
		{
			int pageId = 0;
			int streamIdPos = 0;
			// The page is the quotient and the row the remainder, so position 23 with a page size
			// of 10 gives page 2, row 3. Position 0 and the not-found value -1 both give page 0,
			// row 0.
			if(streamPos > 0 )
			{
				pageId = streamPos/pagingControl.PageSize ;
				streamIdPos = streamPos % pagingControl.PageSize;
			}
			else
			{
				pageId=0;
				streamIdPos=0;
			}
			// The selection is stored before goToPage so that PageChanged can apply it once the
			// new slice is bound.
			selectedStreamIdRow = streamIdPos;
			selectedChannelIdRow = channelOffset;
			pagingControl.goToPage(pageId);
		}
		
		#endregion
		#region IPageChangedListener members
		public void PageChanged(ArrayList pageContents)
		{
			streamInfoGrid.DataSource = controller.getStreamArray(pageContents);
			// A stream search selects the row, and a channel search opens that stream's channel
			// list, using only whether the offset is -1, not its value. Resetting both afterwards
			// keeps later page changes from reselecting.
			if(selectedStreamIdRow != -1)
			{
				if(selectedStreamIdRow != -1 && selectedChannelIdRow == -1)
					streamInfoGrid.Select(selectedStreamIdRow);
				if(selectedStreamIdRow != -1 && selectedChannelIdRow != -1)
					streamInfoGrid.NavigateTo(selectedStreamIdRow,Constants.STREAM_CHANNEL_LIST);
				selectedStreamIdRow = -1;
				selectedChannelIdRow = -1;
			}
		}
		#endregion
	}
	
}

namespace ConfigFileEditor.Blocks
{
	using System;
	using System.Collections;
	using System.Drawing;
	using PagingControl.Interfaces;
	using System.Windows.Forms;

	/// <summary>GUI for the Controller.</summary>
	public class blocksPage : TabPage, IPageChangeLisetner
	{
		private System.Windows.Forms.TextBox blocksFileTextBox;
		private System.Windows.Forms.Button blockFileBrowserbutton;
		private System.Windows.Forms.Label blockFileSelctorLabel;
		private System.Windows.Forms.DataGrid blockandPlaytimeDataGrid;
		private System.Windows.Forms.Button newBlockButton;
		private System.Windows.Forms.Button updateBlockButton;
		private System.Windows.Forms.Button deleteButton;
		private PagingControl.PagingControl pagingControl;
		private System.Windows.Forms.Button searchButton;
		private System.Windows.Forms.ToolTip toolTip;
		// position of the block that the selected timeless playtime is mapped to.
		private int positionOfParentItem;

		public BlocksController Controller
		{
			get { return controller; }
			set { controller = value; }
		}
		private BlocksController controller;

		// the row number of the block that is still updatable(not saved to disk).
		private int updatableBlockRow = -1;
		// an updatable row is on a specific page. Hence this is the pageno. of updatablerow in the grid.
		private int updatablePage = -1;

		// position of the block that is selected during a search of a block.
		private int selectedBlockIdRow = -1;
		// offet of the playtime relative to the block row that is selected during a search of any playtime.
		private int selectedPlaytimeIdRow = -1;

		public blocksPage()
		{
			blockFileSelctorLabel = new System.Windows.Forms.Label();
			blockFileSelctorLabel.Location = new System.Drawing.Point(8, 16);
			blockFileSelctorLabel.Name = "blockFileSelctorLabel";
			blockFileSelctorLabel.Size = new System.Drawing.Size(152, 23);
			blockFileSelctorLabel.Text = Constants.BLOCKSFILE_SELECTOR_LABEL;

			blocksFileTextBox = new System.Windows.Forms.TextBox();
			blocksFileTextBox.Location = new System.Drawing.Point(160, 16);
			blocksFileTextBox.Name = "blocksFileTextBox";
			blocksFileTextBox.Size = new System.Drawing.Size(305, 20);
			blocksFileTextBox.TabIndex = 1;
			blocksFileTextBox.Text = string.Empty;
			blocksFileTextBox.KeyDown	+= new System.Windows.Forms.KeyEventHandler(blocksFileTextBox_KeyDown);

			blockFileBrowserbutton = new System.Windows.Forms.Button();
			blockFileBrowserbutton.Location = new System.Drawing.Point(470, 16);
			blockFileBrowserbutton.Name = "blockFileBrowserbutton";
			blockFileBrowserbutton.Size = new System.Drawing.Size(32, 20);
			blockFileBrowserbutton.TabIndex = 2;
			blockFileBrowserbutton.Text = Constants.BROWSE_TEXT;
			blockFileBrowserbutton.Click += new System.EventHandler(this.blockFileBrowserbutton_Click);

			blockandPlaytimeDataGrid = new System.Windows.Forms.DataGrid();
			blockandPlaytimeDataGrid.DataMember = Constants.BLOCKS_PAGE;
			blockandPlaytimeDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			blockandPlaytimeDataGrid.Location = new System.Drawing.Point(16, 48);
			blockandPlaytimeDataGrid.Size = new System.Drawing.Size(500, 370);
			blockandPlaytimeDataGrid.Name = "blockandPlaytimeDataGrid";
			blockandPlaytimeDataGrid.AlternatingBackColor = Color.LightGray;
			blockandPlaytimeDataGrid.BackgroundColor = Color.White;
			blockandPlaytimeDataGrid.TabIndex = 3;
			blockandPlaytimeDataGrid.CaptionText = "Blocks";
			blockandPlaytimeDataGrid.Navigate += new NavigateEventHandler(blockandPlaytimeDataGrid_Navigate);

			searchButton = new Button();
			searchButton.Location = new Point(78, 451);
			searchButton.Name = "searchButton";
			searchButton.TabIndex = 9;
			searchButton.Text = "Search";
			searchButton.Click += new EventHandler(SearchButton_Click);

			newBlockButton = new System.Windows.Forms.Button();
			newBlockButton.Location = new System.Drawing.Point(154, 451);
			newBlockButton.Name = "newBlockButton";
			newBlockButton.Size = new System.Drawing.Size(65, 23);
			newBlockButton.TabIndex = 4;
			newBlockButton.Text = "Add Block";
			newBlockButton.Click += new System.EventHandler(newBlockButton_Click);

			deleteButton = new System.Windows.Forms.Button();
			deleteButton.Location = new System.Drawing.Point(219, 451);
			deleteButton.Name = "deleteButton";
			deleteButton.Size = new System.Drawing.Size(150, 23);
			deleteButton.TabIndex = 5;
			deleteButton.Text = "Delete Selected Block(s)";
			deleteButton.Click += new System.EventHandler(deleteButton_Click);

			updateBlockButton = new System.Windows.Forms.Button();
			updateBlockButton.Location = new System.Drawing.Point(369, 451);
			updateBlockButton.Name = "updateBlockButton";
			updateBlockButton.Size = new System.Drawing.Size(80, 23);
			updateBlockButton.TabIndex = 7;
			updateBlockButton.Text = "Save Blocks";
			updateBlockButton.Click += new System.EventHandler(this.updateBlockButton_Click);

			pagingControl = new PagingControl.PagingControl();
			pagingControl.Location = new Point(5, 403);
			pagingControl.Name = "pagingControl";
			pagingControl.Size = new Size(515, 48);
			pagingControl.TabIndex = 8;
			pagingControl.ParentControl = this;

			toolTip = new System.Windows.Forms.ToolTip();
			toolTip.SetToolTip(blockandPlaytimeDataGrid, "List of Blocks.To delete a row select the row.Multiple selections are allowed");

			this.Controls.Add(this.blockFileSelctorLabel);
			this.Controls.Add(this.blocksFileTextBox);
			this.Controls.Add(this.blockFileBrowserbutton);
			this.Controls.Add(this.blockandPlaytimeDataGrid);
			this.Controls.Add(this.newBlockButton);
			this.Controls.Add(this.pagingControl);
			this.Controls.Add(this.searchButton);
			this.Controls.Add(this.updateBlockButton);
			this.Controls.Add(this.deleteButton);

			this.Location = new System.Drawing.Point(4, 22);
			this.Name = "BlocksPage";
			this.Size = new System.Drawing.Size(896, 462);
			this.TabIndex = 1;
			this.Text = "Blocks";
		}

		// Show/hide the Adding, updating blocks button.
		//Only when block page is selected allow user to add/update blocks.
		private void setButtonState(bool isVisible)
		{
			newBlockButton.Visible = isVisible;
			updateBlockButton.Visible = isVisible;
			deleteButton.Visible = isVisible;
			pagingControl.Visible = isVisible;
			searchButton.Visible = isVisible;
		}

		//Convert ArrayList of blocks to Block array.
		private Block[] getBlocksArray(ArrayList blockList)
		{
			Block[] blocks = new Block[blockList.Count];
			for(int i =0; i<blockList.Count; i++)
			{
				blocks[i] = (Block)blockList[i];
			}
			return blocks;
		}

		//Generate datagrid columns from given column names. Data in block file can vary in terms of columns.
		private void populateGrid()
		{
			DataGridTableStyle myTableStyle = new DataGridTableStyle();
			myTableStyle.AlternatingBackColor = Color.LightGray;
			// The name must match the type of the grid's DataSource, which is always a Block
			// array, or this style is not applied.
			myTableStyle.MappingName = "Block[]";

			// Space left after the row header, the scrollbar and one pixel per column is split
			// evenly. For example, 500 - 35 - 17 - 3 = 445, giving 148 per column.
			int colWidth = blockandPlaytimeDataGrid.ClientSize.Width - myTableStyle.RowHeaderWidth - SystemInformation.VerticalScrollBarWidth - Constants.BLOCKS_NUM_COLS;
			int colWidthForEachColumn = colWidth/Constants.BLOCKS_NUM_COLS;

			string[] propertyNameForBlockColumns = controller.getProps("ConfigFileEditor.Blocks.Block");
			foreach(string propertyName in propertyNameForBlockColumns)
			{
				if(propertyName != null && propertyName.Trim().Length > 0)
				{
					DataGridTextBoxColumn textColumn = new DataGridTextBoxColumn();
					textColumn.MappingName = propertyName;
					textColumn.HeaderText = propertyName;
					textColumn.Width = colWidthForEachColumn;
					textColumn.TextBox.KeyPress += new KeyPressEventHandler(Blocks_TextBox_KeyPress);
					myTableStyle.GridColumnStyles.Add(textColumn);
				}
			}

			DataGridTableStyle playtimePageStyle = new DataGridTableStyle();
			// Applies to the playtime child lists, which are bound as ArrayList.
			playtimePageStyle.MappingName = "ArrayList";

			string[] propertyNameForPlaytimeColumns = controller.getProps(controller.PlaytimeType);
			foreach(string propertyName in propertyNameForPlaytimeColumns)
			{
				if(propertyName != null && propertyName.Trim().Length > 0)
				{
					DataGridTextBoxColumn textColumn = new DataGridTextBoxColumn();
					textColumn.MappingName = propertyName;
					textColumn.HeaderText = propertyName;
					textColumn.Width = colWidthForEachColumn;
					textColumn.TextBox.KeyPress += new KeyPressEventHandler(Playtime_TextBox_KeyPress);
					playtimePageStyle.GridColumnStyles.Add(textColumn);
				}
			}

			// Old styles are cleared first because adding a second style with the same MappingName
			// throws.
			blockandPlaytimeDataGrid.TableStyles.Clear();
			blockandPlaytimeDataGrid.TableStyles.Add(myTableStyle);
			blockandPlaytimeDataGrid.TableStyles.Add(playtimePageStyle);
		}

		public void blockFileBrowserbutton_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog myFileDialog = new OpenFileDialog();
			myFileDialog.InitialDirectory = Constants.INITIAL_BLOCKS_DIR;
			myFileDialog.Filter = Constants.BLOCKS_FILE_EXTN;
			myFileDialog.RestoreDirectory = true;

			if(myFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					this.blocksFileTextBox.Text = myFileDialog.FileName;
					controller.BlocksFilename = myFileDialog.FileName;
					readAndSetDataInGrid(myFileDialog.FileName);
				}
				catch(Exception error)
				{
					MessageBox.Show("Error: Could not read file from disk. Original error: " + error.ToString());
				}
			}
		}

		public void Blocks_TextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Edits are allowed only after a new block was added and not yet saved, and only at or
			// after that block's page and row. Rows before it on its page are read-only; later
			// pages hold only added blocks.
			if ( updatableBlockRow  == -1 || pagingControl.CurrentPage < updatablePage  || 
				(pagingControl.CurrentPage == updatablePage && blockandPlaytimeDataGrid.CurrentCell.RowNumber < updatableBlockRow))
			{
				e.Handled =true;
				return;
			}
			// Backspace is always let through on an editable row so text can be deleted.
			if(e.KeyChar == Convert.ToChar(Keys.Back)) // back button to delete
				return;

			// Column 0 takes digits only. Columns 1 and 2 also take the date characters from
			// Constants. Any other column takes any key.
			switch(blockandPlaytimeDataGrid.CurrentCell.ColumnNumber)
			{
				case 0:
					if(! Char.IsDigit(e.KeyChar))
						e.Handled =true;
					break;
				case 1:
				case 2:
					if(! Char.IsDigit(e.KeyChar) && Array.LastIndexOf(Constants.ALLOWED_DATETIME_CHARS, e.KeyChar) < 0)
						e.Handled =true;
					break;
			}
		}

		public void Playtime_TextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// A playtime edit is allowed only when its parent block is at or after the first
			// unsaved block row. The grid's current row is inside the playtime list, so the parent
			// position saved on navigation is used instead.
			if ( updatableBlockRow  == -1 || pagingControl.CurrentPage < updatablePage  || 
				(pagingControl.CurrentPage == updatablePage && positionOfParentItem < updatableBlockRow))
			{
				e.Handled =true;
				return;
			}
			if(e.KeyChar == Convert.ToChar(Keys.Back)) 
				return;

			if(! Char.IsDigit(e.KeyChar))
				e.Handled =true;
		}

		private void newBlockButton_Click(object sender, System.EventArgs e)
		{
			if(this.blocksFileTextBox.Text.Trim().Length == 0)
			{
				MessageBox.Show("Specifiy the filename where the block will be created and saved.");
				return;
			}

			controller.addNewBlock();
			blockandPlaytimeDataGrid.SelectionBackColor = Color.LightSlateGray;
			pagingControl.Source = controller.BlocksList;
			pagingControl.getDataforGrid();
			pagingControl.goLast();
			// Selects the row before the index the paging control reports as last on the page.
			blockandPlaytimeDataGrid.Select(pagingControl.getLastRowIndxOnPage()-1);

			// The currency manager for the full block list, used only to count blocks.
			CurrencyManager cm = (CurrencyManager)this.blockandPlaytimeDataGrid.BindingContext[controller.BlocksList];

			// this should not be happening ideally, for display purposes.
			//bug fix. DataSource is not populated when a block is added for the first time.
			//Its being repopulated everytime a new block is added. hence any modifications to grid are lost. 
			//to prevent this, repopulate it only when the first block is added
			if (cm.List.Count == 1)
			{
				populateGrid();
			}

			if(updatableBlockRow == -1)
			{
				// This is set only for the first block added since the last save. Later blocks
				// keep the earlier row and page as the editable boundary until a save resets both
				// to -1.
				updatableBlockRow = ((Array)blockandPlaytimeDataGrid.DataSource).Length-1;
				updatablePage = pagingControl.CurrentPage;
			}
		}

		private void updateBlockButton_Click(object sender, System.EventArgs e)
		{
			string error;			
			if(controller.updateBlocks(out error))
			{
				MessageBox.Show("Blocks have been saved");
				// After a save, nothing is editable until another block is added.
				this.updatableBlockRow = -1;
				updatablePage = -1;
			}
			else
				MessageBox.Show(error);
		}	

		private void blockandPlaytimeDataGrid_Navigate(object sender, System.Windows.Forms.NavigateEventArgs e)
		{
			// Buttons are hidden while the playtime list is shown. The parent block position is
			// recorded here for the playtime key filter.
			setButtonState(!((DataGrid)sender).DataMember.Equals(Constants.PLAYTIME_PAGE));
			CurrencyManager cm = (CurrencyManager)this.blockandPlaytimeDataGrid.BindingContext[blockandPlaytimeDataGrid.DataSource];
			positionOfParentItem = cm.Position;
		}

		private void blocksFileTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				try
				{
					controller.BlocksFilename  = this.blocksFileTextBox.Text;
					readAndSetDataInGrid(this.blocksFileTextBox.Text);
				}
				catch(Exception error)
				{
					MessageBox.Show("Error: Could not read file from disk. Original error: " + error.ToString());
				}
			}
		}

		private void deleteButton_Click(object sender, System.EventArgs e)
		{
			ArrayList deletedRows = new ArrayList();
			Array blocksInGrid = (Array)blockandPlaytimeDataGrid.DataSource;
			// Before a file is loaded the grid has no blocks to delete.
			if(blocksInGrid == null)
				return;
			// Only rows on the current page are checked. The DataSource holds just that page's
			// blocks.
			for(int i=0;i<blocksInGrid.Length;i++)
			{
				if(blockandPlaytimeDataGrid.IsSelected(i))
					deletedRows.Add(blocksInGrid.GetValue(i));
			}
			controller.deleteBlocks(deletedRows);
			pagingControl.Source = controller.BlocksList;
			// The current page is rebuilt from the controller's list after deletion.
			blockandPlaytimeDataGrid.DataSource = getBlocksArray(pagingControl.getDataforGrid());
		}

		private void SearchButton_Click(object sender, EventArgs e)
		{
			SearchBlocksForm searchForm = new SearchBlocksForm();
			DialogResult dialogResult = searchForm.ShowDialog(this);
			if (dialogResult == DialogResult.OK)
			{
				int offset = -1;
				int pos = -1;

				// if block is to be searched for, get position of block by asking controller.
				if (searchForm.SearchBlock) 
				{
					// get position of the block , metric : number of Blocks to be passed to get to this block.
					// For ex. if blockPos = 8 , its the 8th block. ie 7 blocks need to be passed to get there.
					pos = controller.getBlockPosition(searchForm.SelectedId);
					if (pos == -1)
					{
						MessageBox.Show("BlockId " + searchForm.SelectedId + " not found.");
						searchForm.Dispose();
						return;
					}
				}
					// if playtime is to be searched for, get position of playtime by asking controller.
				else if (searchForm.SearchPlaytime)
				{
					// get position of the playtime , metric : number of playtimes to be passed to get to this playtime
					// hence offset is needed. this is the offset of the playtime relative to the block that is mapped to it.
					// position and offset , position means in which block is this playtime.
					// offset is exact position of playtime relative to its parent.
					pos = controller.getPlaytimePosition(searchForm.SelectedId, out offset);
					if (pos == -1)
					{
						MessageBox.Show("PlaytimeId " + searchForm.SelectedId + " not found.");
						searchForm.Dispose();
						return;
					}
				}
				navigateToPageWithBlock(pos, offset);
			}
			searchForm.Dispose();
		}

		/// <summary> Callback Function that is called by the pagingcontrol. on a page change.</summary>
		public void PageChanged(ArrayList pageContents)
		{
			// The grid is always bound to a fresh Block array for the page, matching the "Block[]"
			// table style.
			blockandPlaytimeDataGrid.DataSource = getBlocksArray(pageContents);

			// below logic scrolls to the row that is searched for.
			if (selectedBlockIdRow != -1)
			{
				// only block searched for.
				if (selectedBlockIdRow != -1 && selectedPlaytimeIdRow == -1)
				{
					blockandPlaytimeDataGrid.Select(selectedBlockIdRow);
				}
				// block and playtime. ie a blocks playtime searched for.
				if (selectedBlockIdRow != -1 && selectedPlaytimeIdRow != -1)
				{
					// Opens the playtime list of the found block instead of just selecting the
					// block row.
					blockandPlaytimeDataGrid.NavigateTo(selectedBlockIdRow, Constants.PLAYTIME_PAGE);
				}
				// Both are reset so later page changes do not select the searched row again.
				selectedBlockIdRow = -1;
				selectedPlaytimeIdRow = -1;
			}
		}

		//Show a page(viewable chunk of data) that contains a block.
		// blockPos : position of the block from the beginning of the block file.
		// playtimeOffset : offset of the playtime. 
		// one block can have mutiple playtimes. and playtimes are sequential relative to
		// their parent Block. Also blockPos relates to a specific index in arraylist of blocks, but
		// playtimeOffset relates to a set of playtime objects relative to their Block
		// hence blockPos and playtimeOffset are on different basis of calculatin index.
		// ex. n1------>p1->p2->p3
		// n2->n3------>p4->p5
		// positions : n1 = 0 , p1 = 0+0+1 = 1
		// p2 = 0+1+1 = 2
		// p3 = 0+2+1] = 3
		// n2 = 4,n3 = 5 p4 = 6 and so on. 
		// if playtime playtimeOffset = 2 is selected --relative to blocks--> goto n2 and offset 1 playtimes from n1.
		private void navigateToPageWithBlock(int blockPos, int playtimeOffset)
		{
			int pageNo = 0;
			int rowNo = 0;
			// blockPos is position of block. Calculate which page this blocck is in, and
			// that becomes pageno. rowno will be offset relative to that page.
			// we call pagingControl.Goto to go to specific page.
			// and callback to pagechange event is called. That method does the rest.
			// which is to scroll to a specific position in the page.
			if (blockPos > 0)
			{
				// For example, with PageSize 10 and blockPos 23, this gives page 2, row 3. The
				// search only calls this with a position that was found, never -1.
				pageNo = blockPos / pagingControl.PageSize;
				rowNo = blockPos %  pagingControl.PageSize;
			}
			else
			{
				pageNo = 0;
				rowNo = 0;
			}
			// These rows are read by PageChanged, which the paging control calls back from
			// goToPage. They must therefore be set before the call.
			selectedBlockIdRow = rowNo;
			selectedPlaytimeIdRow = playtimeOffset;
			pagingControl.goToPage(pageNo);
		}

		//Read the block data and put them in grid.
		private void readAndSetDataInGrid(string filename)
		{
			controller.clearBlocksList();
			controller.readBlocks(this.blocksFileTextBox.Text);
			pagingControl.Source = controller.BlocksList;
			// Table styles are built before the DataSource is set so the new columns apply as the
			// data binds.
			populateGrid();
			//generate data and then update paging control.
			pagingControl.enableButtons();
			blockandPlaytimeDataGrid.DataSource = getBlocksArray(pagingControl.getDataforGrid());
		}
	}
}

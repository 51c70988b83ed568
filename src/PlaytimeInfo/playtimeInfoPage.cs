/*
 * A tab page that lets a user choose a playtime XML file, shows its rows a page at a time in a
 * DataGrid, and adds, deletes, searches and saves them through a PlaytimeInfoController, which
 * must be set through Controller before the page is used. The PagingControl holds the controller's
 * full list as Source and supplies the rows of one page for the grid; PageChanged binds whatever
 * page contents it receives. Saving takes no data from the grid: it validates and rewrites the
 * controller's list. updatableRowNumber and updatablePage mark where rows added since the last
 * save begin, and key filtering allows id edits only from there on.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using PagingControl;
using PagingControl.Interfaces;
using System.Text.RegularExpressions;

namespace ConfigFileEditor.PlaytimeInfo
{
	public class playtimeInfoPage : TabPage,IPageChangeLisetner
	{
		private System.Windows.Forms.Label playtimeInfoFileSelectorLabel;
		private System.Windows.Forms.TextBox PlaytimeInfofileTextBox;
		private System.Windows.Forms.Button PlaytimeInfoFileSelectorButton;
		private System.Windows.Forms.DataGrid playtimeInfoDataGrid;

		private System.Windows.Forms.Button deleteButton;
		private System.Windows.Forms.Button updateRowButton;
		private System.Windows.Forms.Button addPlaytimeInfoButton;
		private System.Windows.Forms.Button playtimeSearchButton;

		private PagingControl.PagingControl pagingControl; 
		private System.Windows.Forms.ToolTip toolTip;
		private PlaytimeInfoController controller;
		/// <summary>
		/// Row on its page of the first row added since the last save, or -1 when none has been
		/// added; reset to -1 by a successful save.
		/// </summary>
		private int updatableRowNumber = -1;
		/// <summary>
		/// Page holding the row marked by updatableRowNumber, or -1 alongside it.
		/// </summary>
		private int updatablePage = -1;
		/// <summary>
		/// Row to select once a search has moved to another page; PageChanged consumes it and sets
		/// it back to -1.
		/// </summary>
		private int selectedPlaytimeIdRow = -1;

		public playtimeInfoPage()
		{
			playtimeInfoFileSelectorLabel = new System.Windows.Forms.Label();
			PlaytimeInfofileTextBox = new System.Windows.Forms.TextBox();
			PlaytimeInfoFileSelectorButton = new System.Windows.Forms.Button();
			playtimeInfoDataGrid = new System.Windows.Forms.DataGrid();
			deleteButton = new System.Windows.Forms.Button();
			updateRowButton = new System.Windows.Forms.Button();
			addPlaytimeInfoButton = new System.Windows.Forms.Button();
			playtimeSearchButton = new System.Windows.Forms.Button();
			pagingControl = new PagingControl.PagingControl();
			// 
			// playtimeInfoFileSelectorLabel
			// 
			this.playtimeInfoFileSelectorLabel.Location = new System.Drawing.Point(8, 16);
			this.playtimeInfoFileSelectorLabel.Name = "playtimeInfoFileSelectorLabel";
			this.playtimeInfoFileSelectorLabel.Size = new System.Drawing.Size(144, 23);
			this.playtimeInfoFileSelectorLabel.Text = Constants.PLAYTIMEINFOFILE_SELECTOR_LABEL;
			// 
			// PlaytimeInfofileTextBox
			// 
			this.PlaytimeInfofileTextBox.Location = new System.Drawing.Point(160, 16);
			this.PlaytimeInfofileTextBox.Name = "PlaytimeInfofileTextBox";
			this.PlaytimeInfofileTextBox.Size = new System.Drawing.Size(305, 20);
			this.PlaytimeInfofileTextBox.TabIndex = 1;
			this.PlaytimeInfofileTextBox.Text = string.Empty;
			this.PlaytimeInfofileTextBox.KeyDown += new KeyEventHandler(this.PlaytimeInfofileTextBox_KeyDown);
			// 
			// PlaytimeInfoFileSelectorButton
			// 
			this.PlaytimeInfoFileSelectorButton.Location = new System.Drawing.Point(470, 16);
			this.PlaytimeInfoFileSelectorButton.Name = "PlaytimeInfoFileSelectorButton";
			this.PlaytimeInfoFileSelectorButton.Size = new System.Drawing.Size(32, 20);
			this.PlaytimeInfoFileSelectorButton.TabIndex = 2;
			this.PlaytimeInfoFileSelectorButton.Text = Constants.BROWSE_TEXT;
			this.PlaytimeInfoFileSelectorButton.Click += new System.EventHandler(this.PlaytimeInfoButton_Click);
			// 
			// playtimeInfoDataGrid
			// 
			this.playtimeInfoDataGrid.DataMember = Constants.PLAYTIMES_LIST;
			this.playtimeInfoDataGrid.CaptionText = "Playtime Info";
			this.playtimeInfoDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.playtimeInfoDataGrid.BackgroundColor = System.Drawing.Color.White;
			this.playtimeInfoDataGrid.Location = new Point(16, 48);
			this.playtimeInfoDataGrid.Name = "dataGrid";
			this.playtimeInfoDataGrid.Size = new System.Drawing.Size(500, 370);
			this.playtimeInfoDataGrid.TabIndex = 3;
			// 
			// pagingControl
			// 
			this.pagingControl.Location = new System.Drawing.Point(5, 403);
			this.pagingControl.Name = "pagingControl";
			this.pagingControl.Size = new System.Drawing.Size(515, 48);
			this.pagingControl.TabIndex = 8;
			// The page itself is handed to the paging control as its parent; the page implements
			// IPageChangeLisetner through PageChanged.
			pagingControl.ParentControl = this;
			// 
			// playtimeSearchButton
			// 
			this.playtimeSearchButton.Location = new System.Drawing.Point(52, 445);
			this.playtimeSearchButton.Name = "playtimeSearchButton";
			this.playtimeSearchButton.Size = new System.Drawing.Size(96, 23);
			this.playtimeSearchButton.TabIndex = 9;
			this.playtimeSearchButton.Text = "Search Playtime";
			this.playtimeSearchButton.Click += new System.EventHandler(this.playtimeSearchButton_Click);
			// 
			// addPlaytimeInfoButton
			// 
			this.addPlaytimeInfoButton.Location = new System.Drawing.Point(148, 445);
			this.addPlaytimeInfoButton.Name = "addPlaytimeInfoButton";
			this.addPlaytimeInfoButton.TabIndex = 4;
			this.addPlaytimeInfoButton.Text = "Add Playtime";
			this.addPlaytimeInfoButton.Size = new System.Drawing.Size(80, 23);
			this.addPlaytimeInfoButton.Click += new System.EventHandler(this.addPlaytimeInfoButton_Click);
			// 
			// deleteButton
			// 
			this.deleteButton.Location = new System.Drawing.Point(228, 445);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size(152, 23);
			this.deleteButton.TabIndex = 5;
			this.deleteButton.Text = "Delete Selected Playtime(s)";
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// updateRowButton
			// 
			this.updateRowButton.Location = new System.Drawing.Point(380, 445);
			this.updateRowButton.Name = "updateRowButton";
			this.updateRowButton.Size = new System.Drawing.Size(90, 23);
			this.updateRowButton.TabIndex = 7;
			this.updateRowButton.Text = "Save Playtimes";
			this.updateRowButton.Click += new System.EventHandler(this.updateRowButton_Click);
			// 
			// toolTip
			// 
			this.toolTip = new System.Windows.Forms.ToolTip();
			toolTip.SetToolTip(this.playtimeInfoDataGrid,
				"List of playtimeInfos.To delete a row select the row.Multiple selections are allowed");
			// 
			// playtimeInfoPage
			// 
			this.Controls.Add(this.playtimeInfoDataGrid);
			this.Controls.Add(this.playtimeInfoFileSelectorLabel);
			this.Controls.Add(this.PlaytimeInfofileTextBox);
			this.Controls.Add(this.PlaytimeInfoFileSelectorButton);
			this.Controls.Add(this.deleteButton);
			this.Controls.Add(this.updateRowButton);
			this.Controls.Add(this.addPlaytimeInfoButton);
			this.Controls.Add(this.playtimeSearchButton);
			this.Controls.Add(this.pagingControl);
			this.Location = new System.Drawing.Point(4, 22);
			this.Name = "playtimeInfoPage";
			this.Size = new System.Drawing.Size(896, 462);
			this.TabIndex = 0;
			this.Text = Constants.PLAYTIMEINFO_TAB_NAME;
		}

		public PlaytimeInfoController Controller
		{
			get { return controller; }
			set { controller = value; }
		}

		/// <summary>
		/// Enter loads whatever path is typed. A failed load is shown, as for the browse button.
		/// </summary>
		public void PlaytimeInfofileTextBox_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				try
				{
					// The filename is set even when no file exists at the typed path; the list is
					// then cleared and the grid left empty, so a later add and save creates the
					// file at that path.
					controller.PlaytimeInfoFilename = this.PlaytimeInfofileTextBox.Text;
					readAndSetDataInGrid(this.PlaytimeInfofileTextBox.Text);
				}
				catch (Exception exp)
				{
					MessageBox.Show("Error: " + exp.StackTrace);
				}
			}
		}

		public void PlaytimeInfoButton_Click(System.Object sender, System.EventArgs e)
		{
			// The dialog starts in the configured folder and lists only xml files.
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = Constants.INITIAL_PLAYTIMEINFO_DIR ;
			openFileDialog.Filter = Constants.PLAYTIMEINFO_FILE_EXTN;
			openFileDialog.RestoreDirectory = true;
			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
				try 
				{
					this.PlaytimeInfofileTextBox.Text = openFileDialog.FileName;
					controller.PlaytimeInfoFilename = openFileDialog.FileName;
					readAndSetDataInGrid(this.PlaytimeInfofileTextBox.Text);
				}
				catch (Exception exp)
				{
					MessageBox.Show("Error: " + exp.StackTrace);
				}
			}
		}

		private void deleteButton_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// This manager is for the controller's full list, so selected grid rows are mapped
				// to it by page offset. For example, with PageSize 10 on page 2, selected row 3
				// maps to list index 23.
				CurrencyManager currManager = (CurrencyManager)playtimeInfoDataGrid.BindingContext[controller.PlaytimeInfoList];
				ArrayList selectedPlaytimeInfoList = new ArrayList();
				// The grid's DataSource holds only the current page's rows, so this counts rows on
				// this page, not in the whole list.
				int selectionCount =  ((ArrayList)playtimeInfoDataGrid.DataSource).Count;
				for(int count = 0;count < selectionCount; count++)
				{
					if(playtimeInfoDataGrid.IsSelected(count))
						selectedPlaytimeInfoList.Add(currManager.List[count + pagingControl.CurrentPage*pagingControl.PageSize]);
				}
				string errMsg;
				if(controller.deletePlaytimeInfo(selectedPlaytimeInfoList, out errMsg))
				{
					MessageBox.Show("Deleted playtime Info successfully.");
					// Source is assigned again so paging works from the shortened list before the
					// grid is rebound.
					pagingControl.Source = controller.PlaytimeInfoList;
					playtimeInfoDataGrid.DataSource = pagingControl.getDataforGrid();
				}
				else
				{
					MessageBox.Show(errMsg);
				}
			}
			catch(Exception exp)
			{
				MessageBox.Show("Error: " + exp.StackTrace);
			}
		}

		private void updateRowButton_Click(System.Object sender, System.EventArgs e)
		{
			string errorMsg = string.Empty;
			if(controller.updatePlaytimeInfo(out errorMsg))
			{
				MessageBox.Show("Saved all playtime Info.");
				// Clearing both markers makes the id column read-only for every row until another
				// row is added.
				updatableRowNumber = -1;
				updatablePage = -1;
			}
			else
				MessageBox.Show(errorMsg);
		}

		public void TextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Backspace always passes, whatever the column.
			if(e.KeyChar == Convert.ToChar(Keys.Back))
				return;
			DataGridTextBox txtBox = (DataGridTextBox)sender;
			switch(playtimeInfoDataGrid.CurrentCell.ColumnNumber)
			{
				case 0:	//Playtimeid column.
					//Only allow editing of rows added since the last save; later pages hold only those.
					if(updatableRowNumber!=-1 && pagingControl.CurrentPage >= updatablePage && (pagingControl.CurrentPage > updatablePage || playtimeInfoDataGrid.CurrentCell.RowNumber >= updatableRowNumber));
					else
					{
						// For example, with updatablePage 1 and updatableRowNumber 4, rows 4
						// onward on page 1 and every row on later pages accept keys; page 0 and
						// rows 0 to 3 on page 1 come here and the key is dropped.
						e.Handled = true;
						return;
					}
					// Only digits are accepted, so a sign, a decimal point or a comma cannot be
					// typed into an id. A rejected key first writes the text box's current text
					// into the cell, then marks the key handled so the character is dropped.
					if(!Char.IsDigit(e.KeyChar))
					{
						playtimeInfoDataGrid[playtimeInfoDataGrid.CurrentCell.RowNumber, playtimeInfoDataGrid.CurrentCell.ColumnNumber] = txtBox.Text;
						e.Handled = true;
						return;
					}
					break;

				case 1:	//ChannelId column
					// Only digits and the first channel delimiter character are accepted; where
					// the commas fall is checked only by validation at save time.
					if(!Char.IsDigit(e.KeyChar) && e.KeyChar != Constants.CHANNELID_DELIMITER[0])
					{
						playtimeInfoDataGrid[playtimeInfoDataGrid.CurrentCell.RowNumber, playtimeInfoDataGrid.CurrentCell.ColumnNumber] = txtBox.Text;
						e.Handled = true;
						return;
					}
					break;

				case 2: //Boxinfo column                    
					// A non-digit passes only if it matches a to f, in either case because of
					// IgnoreCase; a new Regex is built on every key press in this column.
					Regex regEx_boxInfo = new Regex(Constants.BOXINFO_ALLOWED_CHAR_REGEX,RegexOptions.IgnoreCase);
					if(!Char.IsDigit(e.KeyChar) )
					{
						if(!regEx_boxInfo.IsMatch(e.KeyChar.ToString()))
						{
							playtimeInfoDataGrid[playtimeInfoDataGrid.CurrentCell.RowNumber, playtimeInfoDataGrid.CurrentCell.ColumnNumber] = txtBox.Text;
							e.Handled = true;
						}
					}
					break;

				// Keys in any other column are not filtered.
				default:
					break;
			}
		}

		private void addPlaytimeInfoButton_Click(System.Object sender, System.EventArgs e)
		{
			// Only blank text in the box is refused; whatever the text box holds is not checked
			// against the controller's filename.
			if(PlaytimeInfofileTextBox.Text.Trim().Length == 0)
			{
				MessageBox.Show("Specifiy the filename where the playtimeInfo will be created and saved.");
				return;
			}
			controller.addNewPlaytimeEntry();
			// Source is assigned again so the new row is counted before goLast moves to the last
			// page.
			pagingControl.Source = controller.PlaytimeInfoList;
			pagingControl.getDataforGrid();
			pagingControl.goLast();
			playtimeInfoDataGrid.Select(pagingControl.getLastRowIndxOnPage() - 1);
			
			//File is new and has no values populated
			if(controller.PlaytimeInfoList.Count == 1)
				populateDataGrid();
			// The markers are set only by the first add after a save, so later adds extend the
			// editable range without moving its start.
			if(updatableRowNumber == -1)
			{
				// The new row is the last one on the page shown after goLast, so its index is that
				// page's row count minus one; for example, a last page holding 3 rows gives 2.
				updatableRowNumber = ((ArrayList)playtimeInfoDataGrid.DataSource).Count - 1;
				updatablePage = pagingControl.CurrentPage;
			}
		}

		private void playtimeSearchButton_Click(object sender, System.EventArgs e)
		{
			PlaytimeSearchForm playtimeSearchForm = new PlaytimeSearchForm();
			if(playtimeSearchForm.ShowDialog(this) == DialogResult.OK)
			{
				// Get playtime position
				int indx = controller.getPlaytimePosition(playtimeSearchForm.PlaytimeIdText);
				if(indx == -1)
				{
					MessageBox.Show("PlaytimeId " + playtimeSearchForm.PlaytimeIdText + " not found.");
				}
				else
				{
					// For example, with PageSize 10, index 23 goes to page 2 and row 3, and index 0
					// to page 0 and row 0.
					int page = 0;
					int rowOnPage = 0;
					if(indx > 0)
					{
						page = indx/pagingControl.PageSize;
						rowOnPage = indx%pagingControl.PageSize;
					}
					// This is stored before goToPage so that PageChanged selects this row the next
					// time it binds a page's rows.
					selectedPlaytimeIdRow = rowOnPage;
					pagingControl.goToPage(page);
				}
			}
			// The form is disposed whether the dialog returned OK or not.
			playtimeSearchForm.Dispose();
		}

		private void readAndSetDataInGrid(string filename)
		{
			// Clears the current rows first; readPlaytimeInfoFile clears only when the file
			// exists, so without this a missing file would leave the previous file's rows in the
			// grid.
			controller.clearPlaytimeInfoList();
			controller.readPlaytimeInfoFile(filename);
			pagingControl.Source = controller.PlaytimeInfoList;
			// Column styles are applied before the first page's rows are bound to the grid.
			populateDataGrid();
			pagingControl.enableButtons();
			playtimeInfoDataGrid.DataSource = pagingControl.getDataforGrid();
		}

		private void populateDataGrid()
		{
			// Builds a fresh three-column style each time it runs; every column's text box uses
			// the same key handler, which filters by the current cell's column number.
			DataGridTableStyle tableStyle = new DataGridTableStyle();

			tableStyle.AlternatingBackColor = System.Drawing.Color.LightGray;
			tableStyle.MappingName =  Constants.PLAYTIMES_MAPPINGNAME;

			// For example, if the client width were 500, the row header 35 and the scroll bar 17,
			// each column would get (500 - 35 - 17 - 3) / 3 = 148 pixels after integer division.
			int columnWidth = (playtimeInfoDataGrid.ClientSize.Width - tableStyle.RowHeaderWidth 
				- System.Windows.Forms.SystemInformation.VerticalScrollBarWidth - Constants.PLAYTIMEINFOGRID_COLUMN_COUNT)/Constants.PLAYTIMEINFOGRID_COLUMN_COUNT;

			DataGridTextBoxColumn playtimeIdColStyle = new DataGridTextBoxColumn();
			playtimeIdColStyle.MappingName = Constants.PLAYTIMEID_COLUMN_NAME;
			playtimeIdColStyle.HeaderText = Constants.PLAYTIMEID_COLUMN_NAME;
			playtimeIdColStyle.Width = columnWidth;
			playtimeIdColStyle.TextBox.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
			tableStyle.GridColumnStyles.Add(playtimeIdColStyle);

			DataGridTextBoxColumn channelIdColStyle = new DataGridTextBoxColumn();
			channelIdColStyle.MappingName = Constants.CHANNELID_COLUMN_NAME;
			channelIdColStyle.HeaderText = Constants.CHANNELID_COLUMN_NAME;
			channelIdColStyle.Width = columnWidth;
			channelIdColStyle.TextBox.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
			tableStyle.GridColumnStyles.Add(channelIdColStyle);

			DataGridTextBoxColumn boxInfoStyle = new DataGridTextBoxColumn();
			boxInfoStyle.MappingName = Constants.BOXINFO_COLUMN_NAME;
			boxInfoStyle.HeaderText = Constants.BOXINFO_COLUMN_NAME;
			boxInfoStyle.Width = columnWidth;
			boxInfoStyle.TextBox.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
			tableStyle.GridColumnStyles.Add(boxInfoStyle);

			// DataGrid refuses two table styles with the same MappingName, so the old style must
			// be removed before this one is added.
			playtimeInfoDataGrid.TableStyles.Clear();
			playtimeInfoDataGrid.TableStyles.Add(tableStyle);
		}

		#region IPageChangeLisetner Members

		public void PageChanged(ArrayList pageContents)
		{
			// The grid shows only the rows it is given here; a pending search row is selected only
			// after they are bound.
			playtimeInfoDataGrid.DataSource = pageContents;
			if(selectedPlaytimeIdRow != -1)
			{
				playtimeInfoDataGrid.Select(selectedPlaytimeIdRow);
				selectedPlaytimeIdRow = -1;
			}
		}

		#endregion
	}
}

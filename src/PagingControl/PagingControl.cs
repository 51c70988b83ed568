using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using PagingControl.Interfaces;

namespace PagingControl
{
	/// <summary>
	/// Splits a list into pages of PageSize items, with buttons for the first, previous, next and
	/// last page. The parent control is handed the items of each page shown.
	/// </summary>
	public class PagingControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button firstPageButton;
		private System.Windows.Forms.Button previousPageButton;
		private System.Windows.Forms.Button nextPageButton;
		private System.Windows.Forms.Button lastPageButton;
		private System.Windows.Forms.Label pageLabel;

		private IPageChangeLisetner parentControl;
		private ArrayList source = new ArrayList();
		private int pageSize = 10;
		private int currentPage = 0;

		#region Properties
		public IPageChangeLisetner ParentControl
		{
			get { return parentControl; }
			set { parentControl = value; }
		}

		/// <summary>
		/// The whole list being paged. A newly assigned list is shown from its first page.
		/// </summary>
		public ArrayList Source
		{
			get { return source; }
			set
			{
				source = value;
				currentPage = 0;
			}
		}

		public int PageSize
		{
			get { return pageSize; }
		}

		/// <summary>
		/// Zero-based number of the page shown.
		/// </summary>
		public int CurrentPage
		{
			get { return currentPage; }
		}

		/// <summary>
		/// Number of pages; an empty list still has one, empty, page.
		/// </summary>
		private int PageCount
		{
			get { return Math.Max(1, (source.Count + pageSize - 1) / pageSize); }
		}
		#endregion

		public PagingControl()
		{
			firstPageButton = new System.Windows.Forms.Button();
			previousPageButton = new System.Windows.Forms.Button();
			pageLabel = new System.Windows.Forms.Label();
			nextPageButton = new System.Windows.Forms.Button();
			lastPageButton = new System.Windows.Forms.Button();

			firstPageButton.Location = new Point(150, 18);
			firstPageButton.Size = new Size(40, 23);
			firstPageButton.Text = "<<";
			firstPageButton.Click += new EventHandler(firstPageButton_Click);

			previousPageButton.Location = new Point(192, 18);
			previousPageButton.Size = new Size(40, 23);
			previousPageButton.Text = "<";
			previousPageButton.Click += new EventHandler(previousPageButton_Click);

			pageLabel.Location = new Point(234, 18);
			pageLabel.Size = new Size(90, 23);
			pageLabel.TextAlign = ContentAlignment.MiddleCenter;

			nextPageButton.Location = new Point(326, 18);
			nextPageButton.Size = new Size(40, 23);
			nextPageButton.Text = ">";
			nextPageButton.Click += new EventHandler(nextPageButton_Click);

			lastPageButton.Location = new Point(368, 18);
			lastPageButton.Size = new Size(40, 23);
			lastPageButton.Text = ">>";
			lastPageButton.Click += new EventHandler(lastPageButton_Click);

			this.Controls.Add(firstPageButton);
			this.Controls.Add(previousPageButton);
			this.Controls.Add(pageLabel);
			this.Controls.Add(nextPageButton);
			this.Controls.Add(lastPageButton);
			this.Size = new Size(515, 48);
			// Nothing can be paged until a list is loaded and enableButtons is called.
			setButtonState(false, false);
		}

		#region Paging
		/// <summary>
		/// Returns the items of the current page as a new list. The current page is first kept
		/// within the pages there are, in case the list has shrunk.
		/// </summary>
		public ArrayList getDataforGrid()
		{
			currentPage = Math.Min(currentPage, PageCount - 1);
			int start = currentPage * pageSize;
			// A plain ArrayList, not GetRange's view: the grids match their table styles by the
			// list's type name.
			ArrayList pageContents = new ArrayList(source.GetRange(start, Math.Min(pageSize, source.Count - start)));
			enableButtons();
			return pageContents;
		}

		/// <summary>
		/// Shows the given page, kept within the pages there are, and hands its items to the
		/// parent control.
		/// </summary>
		public void goToPage(int page)
		{
			currentPage = Math.Max(0, Math.Min(page, PageCount - 1));
			parentControl.PageChanged(getDataforGrid());
		}

		public void goLast()
		{
			goToPage(PageCount - 1);
		}

		/// <summary>
		/// Number of rows on the current page.
		/// </summary>
		public int getLastRowIndxOnPage()
		{
			return Math.Min(pageSize, source.Count - currentPage * pageSize);
		}

		/// <summary>
		/// Enables the buttons that lead to another page and shows the page number.
		/// </summary>
		public void enableButtons()
		{
			setButtonState(currentPage > 0, currentPage < PageCount - 1);
			pageLabel.Text = "Page " + (currentPage + 1) + " of " + PageCount;
		}

		private void setButtonState(bool backward, bool forward)
		{
			firstPageButton.Enabled = backward;
			previousPageButton.Enabled = backward;
			nextPageButton.Enabled = forward;
			lastPageButton.Enabled = forward;
		}
		#endregion

		#region Button events
		private void firstPageButton_Click(object sender, EventArgs e)
		{
			goToPage(0);
		}

		private void previousPageButton_Click(object sender, EventArgs e)
		{
			goToPage(currentPage - 1);
		}

		private void nextPageButton_Click(object sender, EventArgs e)
		{
			goToPage(currentPage + 1);
		}

		private void lastPageButton_Click(object sender, EventArgs e)
		{
			goLast();
		}
		#endregion
	}
}

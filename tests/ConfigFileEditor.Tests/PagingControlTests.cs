/*
 * Checks that the paging control splits a list into pages of ten, moves between pages, and copes
 * with an empty or shrunk list. The test class is itself the control's page-change listener, so
 * each page move hands it the new page's items in shown. page() sets ParentControl before Source.
 */
using System.Collections;
using Xunit;
using PagingControl.Interfaces;

namespace ConfigFileEditor.Tests
{
	public class PagingControlTests : IPageChangeLisetner
	{
		/// <summary>
		/// Filled by PageChanged with the items of the page last moved to, and null until the first
		/// move.
		/// </summary>
		private ArrayList shown;
		private PagingControl.PagingControl pagingControl = new PagingControl.PagingControl();

		void IPageChangeLisetner.PageChanged(ArrayList pageContents)
		{
			shown = pageContents;
		}

		private void page(int items)
		{
			ArrayList source = new ArrayList();
			for (int i = 0; i < items; i++)
				source.Add(i);
			pagingControl.ParentControl = this;
			pagingControl.Source = source;
		}

		[Fact]
		public void ListIsSplitIntoPagesOfPageSize()
		{
			// 23 items at ten a page give pages 0 to 9, 10 to 19 and 20 to 22, so goLast lands on
			// page 2 with 3 rows.
			page(23);
			Assert.Equal(new object[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, pagingControl.getDataforGrid().ToArray());
			Assert.Equal(10, pagingControl.getLastRowIndxOnPage());

			pagingControl.goToPage(1);
			Assert.Equal(1, pagingControl.CurrentPage);
			Assert.Equal(10, shown[0]);
			Assert.Equal(10, shown.Count);

			pagingControl.goLast();
			Assert.Equal(2, pagingControl.CurrentPage);
			Assert.Equal(new object[] { 20, 21, 22 }, shown.ToArray());
			// The grids match their table styles by the list's type name.
			Assert.IsType<ArrayList>(shown);
			Assert.Equal(3, pagingControl.getLastRowIndxOnPage());

			// A new list starts again from its first page.
			pagingControl.Source = pagingControl.Source;
			Assert.Equal(0, pagingControl.CurrentPage);
		}

		[Fact]
		public void EmptyListGivesOneEmptyPage()
		{
			page(0);
			Assert.Empty(pagingControl.getDataforGrid());
			pagingControl.goLast();
			Assert.Equal(0, pagingControl.CurrentPage);
			Assert.Equal(0, pagingControl.getLastRowIndxOnPage());
		}

		[Fact]
		public void ShrunkListIsShownFromItsLastPage()
		{
			page(23);
			pagingControl.goLast();
			// Removing 18 of 23 leaves 5 items on one page while CurrentPage was 2, and reading
			// the grid data falls back to page 0.
			pagingControl.Source.RemoveRange(5, 18);
			Assert.Equal(new object[] { 0, 1, 2, 3, 4 }, pagingControl.getDataforGrid().ToArray());
			Assert.Equal(0, pagingControl.CurrentPage);
		}
	}
}

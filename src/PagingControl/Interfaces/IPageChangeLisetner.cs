using System.Collections;

namespace PagingControl.Interfaces
{
	/// <summary>
	/// Implemented by the control that shows the pages; the paging control calls it back with the
	/// items of each page it moves to.
	/// </summary>
	public interface IPageChangeLisetner
	{
		void PageChanged(ArrayList pageContents);
	}
}

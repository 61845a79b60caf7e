using System.Collections.Generic;
using UnityEngine;

namespace IdleSpaceUI {

	/// <summary>
	/// The menu: pressing a bookmark shows its screen and hides the others.
	/// </summary>
	public class BookmarksPanel : MonoBehaviour
	{
		[SerializeField]
		private List<BookmarkTypeDependent> screens;

		public void Init() {
			foreach (BookmarkTypeDependent screen in screens) {
				screen.Init (this);
			}
		}

		public void OnBookmarkPressed (BookmarkType bookmarkType)
		{
			foreach (BookmarkTypeDependent screen in screens) {
				screen.SetPressed (screen.BookmarkType == bookmarkType);
			}
		}
	}

}

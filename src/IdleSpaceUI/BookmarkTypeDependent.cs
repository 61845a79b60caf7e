/*
 * Base for UI pieces tied to one bookmark type set in the Inspector; Init stores the owning panel,
 * and SetPressed shows or hides the object.
 */
using UnityEngine;
using IdleSpaceUI;

namespace IdleSpaceUI {
	
	public class BookmarkTypeDependent : MonoBehaviour
	{
		[SerializeField]
		protected BookmarkType bookmarkType;
		public BookmarkType BookmarkType {
			get {
				return bookmarkType;
			}
		}

		protected BookmarksPanel panel;

		public void Init(BookmarksPanel panel) {
			this.panel = panel;
		}

		/// <summary>
		/// By default a pressed value turns the GameObject on and an unpressed value turns it off.
		/// </summary>
		public virtual void SetPressed (bool value)
		{
			gameObject.SetActive (value);
		}
	}
	
}

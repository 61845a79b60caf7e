/*
 * A screen tied to one bookmark type, which SetPressed shows or hides.
 */
namespace IdleSpaceUI {

	public class BookmarkScreen : BookmarkTypeDependent
	{

	}

}

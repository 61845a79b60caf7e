namespace IdleSpaceUI {

	/// <summary>
	/// The menu's screens.
	/// </summary>
	public enum BookmarkType
	{
		Buildings,
		Upgrades,
		FortuneWheel,
		Reset,
		Shop
	}

}

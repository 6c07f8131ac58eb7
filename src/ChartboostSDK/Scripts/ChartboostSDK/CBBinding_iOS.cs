namespace ChartboostSDK {
	/// <summary>
	/// Level types reported to the SDK.
	/// </summary>
	public enum CBLevelType {
		/// <summary>
		/// Values start at 1, so a zero or default value matches no named level type.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2, 
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5
	}

	/// <summary>
	/// Controls how the status bar is to be treated when a Chartboost ad is shown.
	/// </summary>
	public enum CBStatusBarBehavior {
		/**
		 * Ignore the status bar.
		 */
		Ignore,
		/**
		 * Respect the status bar for buttons only.
		 */
		RespectButtons,
		/**
		 * Always respect the status bar. The Chartboost ad will resize to fit the screen.
		 */
		Respect,
	}
}

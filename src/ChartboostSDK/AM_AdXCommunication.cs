namespace ChartboostSDK
{
	public enum CBClickError
	{
		/// <summary>
		/// Chartboost click error codes, 0–3. The numbers have to match the SDK's own values.
		/// </summary>
		UriInvalid = 0,
		UriUnrecognized = 1,
		AgeGateFailure = 2,
		Internal = 3
	}
	
	public enum CBLevelType
	{
		/// <summary>
		/// Chartboost level types start at 1, so 0 belongs to no member.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,	// High Scores, Reaching New Level
		CURRENT_AREA = 2,			// Main Character Location
		CHARACTER_LEVEL = 3,		// Defeat a Boss, Completing a Quest
		OTHER_SEQUENTIAL = 4,		
		OTHER_NONSEQUENTIAL = 5,
	}

	/// <summary>
	/// CBStatusBarBehavior controls how Chartboost interprets the 
	/// inset room for the Status Bar.
	/// </summary>
	public enum CBStatusBarBehavior
	{
		/// <summary>
		/// Ignore is 0, the default that an unset value gives.
		/// </summary>
		Ignore = 0,			// (Default) Fullscreen take over - a.k.a ignore Inset.
		RespectButtons = 1, // The Close Button is adjusted.
		Respect = 2,		// The entire insert area is respected and excluded from touches.
	}
}

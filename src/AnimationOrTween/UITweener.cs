using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Which direction the animation should play.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The signs carry meaning: -1 plays backward and 1 forward. Negating a value reverses the
		/// direction, except for Toggle at 0.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// What to do when an animation completes.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The values match Direction (1 forward, -1 reverse), so a finished direction compares
		/// straight against these.
		/// </summary>
		DoNotDisable = 0,
		DisableAfterForward = 1,
		DisableAfterReverse = -1,
	}

	/// <summary>
	/// What to do when an animation completes.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Zero means nothing changes when the tween is enabled.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}

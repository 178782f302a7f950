public enum RC_Direction
{
	UP = 0,
	DOWN, 
	LEFT, 
	RIGHT,
}

namespace AnimationOrTween
{
	/// <summary>
	/// Direction-related enum.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Values are signs: multiplying by a speed or amount flips playback for Reverse and yields
		/// zero for Toggle.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Disable events
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Matched against Direction by value, so each disable choice lines up with the direction
		/// that ends the tween.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Play events
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Do not enable the object at all.
		/// </summary>

		DoNothing = 0,
		/// <summary>
		/// Enable the object prior to playing the tween animation.
		/// </summary>

		EnableThenPlay = 1,
		/// <summary>
		/// Ignore checking if the NGUITools.activeSelf and play the tween animation.
		/// </summary>

		IgnoreDisabledState = 2,
	}
}

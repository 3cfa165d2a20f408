namespace AnimationOrTween
{
/// <summary>
/// Action when the playback is triggered and the object the animation belongs to is currently disabled.
/// </summary>

public enum EnableCondition
{
	/// <summary>
	/// Only applies when playback is triggered on a disabled object.
	/// </summary>
	DoNothing = 0,			// Don't do anything at all
	EnableThenPlay = 1,		// Enable the object, then start playback
	/// <summary>
	/// Lets playback proceed as if enabled, with checks repeated afterward.
	/// </summary>
	IgnoreDisabledState = 2,	// Temporarily pretend that the object is enabled, then check things again
}
}

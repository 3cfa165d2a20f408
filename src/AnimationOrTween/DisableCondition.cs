using UnityEngine;

namespace AnimationOrTween
{
/// <summary>
/// Condition under which the animation will disable the target object when it's done playing in a given direction.
/// </summary>

public enum DisableCondition
{
	/// <summary>
	/// Matches the Direction values, so a condition equal to the finished direction disables the
	/// object.
	/// </summary>
	DisableAfterReverse = -1,	// If the playback direction is set to reverse.
	DoNotDisable = 0,			// Never disable the object
	DisableAfterForward = 1,	// If the play direction is set to forward.
}
}

using UnityEngine;

namespace AnimationOrTween
{
/// <summary>
/// Direction that the playback is supposed to take.
/// </summary>

public enum Direction
{
	/// <summary>
	/// The values are signed so the direction can multiply a playback step.
	/// </summary>
	Reverse = -1,	// Animate from end to beginning
	/// <summary>
	/// Toggle picks forward or reverse from the current position.
	/// </summary>
	Toggle = 0,		// Either animate forward if at the start or rewind in reverse (default)
	Forward = 1,	// Animate from beginning to end
}
}

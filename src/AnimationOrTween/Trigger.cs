using UnityEngine;

namespace AnimationOrTween
{
/// <summary>
/// Type of event to listen for.
/// </summary>

public enum Trigger
{
	/// <summary>
	/// Each plain trigger fires on the event alone.
	/// </summary>
	OnClick,		// Send a play command to the specified target upon left-clicking the object
	/// <summary>
	/// The paired forms without True or False follow the boolean passed to the event, playing
	/// forward on true and reverse on false.
	/// </summary>
	OnHover,		// Triggered based on the value passed into OnHover (isOver)
	OnPress,		// Triggered based on the value passed into OnPress (isPressed)
	/// <summary>
	/// The True and False forms fire on only one edge of the event, so they suit one-way playback.
	/// </summary>
	OnHoverTrue,	// Triggered when the mouse hovers over the collider
	OnHoverFalse,	// Triggered when the mouse stops hovering
	OnPressTrue,	// Triggered when the mouse or touch begins pressing the object
	OnPressFalse,	// Triggered when the mouse or touch ends pressing the object
	OnActivate,		// Triggered based on the value passed into OnActivate (isActive) - active or selected
	OnActivateTrue,	// Triggered when the object becomes "active" or "selected"
	OnActivateFalse,	// Triggered when the object is "unselected" or deactivated
	/// <summary>
	/// Fires on the double click event alone, with no boolean to follow.
	/// </summary>
	OnDoubleClick,	// Triggered when the object gets double-clicked
	OnSelect,		// Triggered based on the value passed into OnSelect (isSelected)
	OnSelectTrue,	// Triggered when the object gets selected
	OnSelectFalse,	// Triggered when the object gets deselected
}
}

using UnityEngine;

/// <summary>
/// UI representation of an Inventory storage slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	/// <summary>
	/// Game object containing the UIItemStorage component.
	/// </summary>

	public UIItemStorage storage;

	/// <summary>
	/// Item slot that the component will be monitoring.
	/// </summary>

	public int slot;

	/// <summary>
	/// Get the observed item via the storage component.
	/// </summary>

	override protected InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	/// <summary>
	/// Replace the item via the storage component, or return the given item if there is no storage component.
	/// </summary>

	override protected InvGameItem Replace (InvGameItem item)
	{
		// Without storage the item is handed back unchanged, and observedItem reads null.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}

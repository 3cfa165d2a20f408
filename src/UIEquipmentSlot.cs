using UnityEngine;

/// <summary>
/// UI representation of an Inventory equipment slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// Target equipment component this slot will get the items from.
	/// This is allowed to be null. The UIItemSlot can act as an item wrapper in such case.
	/// </summary>

	public InvEquipment equipment;

	/// <summary>
	/// Slot from which to draw the items.
	/// </summary>

	public InvBaseItem.Slot slot;

	/// <summary>
	/// Get the inventory item the slot should be observing.
	/// A slot needs a "source of data" to know what to draw. This function is that data source.
	/// </summary>

	override protected InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	/// <summary>
	/// Allow to replace one item with another.
	/// </summary>

	override protected InvGameItem Replace (InvGameItem item)
	{
		// Without equipment nothing is stored: the incoming item comes straight back and
		// observedItem stays null.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}

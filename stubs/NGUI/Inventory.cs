// Stand-in for NGUI's inventory example classes, written from their callers (src/EquipItems,
// EquipRandomItem, InvAttachmentPoint, UIEquipmentSlot, UIStorageSlot). Here an InvBaseItem is a
// component on a child of its InvDatabase, so that a view can hold the item list.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InvBaseItem : MonoBehaviour
{
	public enum Slot { None, Weapon, Shield, Body, Shoulder, Bracers, Boots, Trinket }
	public int id16;
	public string itemName = "";
	public Slot slot = Slot.None;
	public int minItemLevel = 1, maxItemLevel = 50;
	/// <summary>The model that an attachment point shows for this item.</summary>
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }
	public readonly int id;
	public readonly InvBaseItem baseItem;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem) { this.id = id; this.baseItem = baseItem; }

	public string name { get { return quality + " " + baseItem.itemName + " (level " + itemLevel + ")"; } }
}

public class InvDatabase : MonoBehaviour
{
	static readonly List<InvDatabase> databases = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static InvDatabase[] list { get { return databases.Where(d => d != null).ToArray(); } }

	void Awake()
	{
		items = GetComponentsInChildren<InvBaseItem>(true).ToList();
		databases.Add(this);
	}

	public static InvBaseItem FindByID(int id)
	{
		return list.SelectMany(d => d.items).FirstOrDefault(i => i.id16 == id);
	}
}

public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }

	/// <summary>Puts the item in the slot, has the slot's attachment points show it, and returns what was there.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem previous = GetItem(slot);
		equipped[slot] = item;
		foreach (InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint>(true))
			if (point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot) { return equipped.TryGetValue(slot, out InvGameItem item) ? item : null; }
}

public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	readonly List<InvGameItem> items = new List<InvGameItem>();

	public InvGameItem GetItem(int slot) { return slot >= 0 && slot < items.Count ? items[slot] : null; }

	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		while (items.Count <= slot) items.Add(null);
		InvGameItem previous = items[slot];
		items[slot] = item;
		return previous;
	}
}

/// <summary>Shows the observed item on its label; a click swaps it with the item in hand.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;
	static InvGameItem held;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick() { held = Replace(held); }

	void Update()
	{
		InvGameItem item = observedItem;
		if (label != null) label.text = item == null ? "" : item.name;
	}
}

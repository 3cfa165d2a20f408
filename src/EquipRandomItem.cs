using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This script allows you to create a random item and equip it with a single click.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// The int range excludes the top, so quality falls in 0..11.
		int maxQuality = 12;
		// Draws only from the first database in the list.
		List<InvBaseItem> items = InvDatabase.list[0].items;

		if (items.Count > 0)
		{
			// Pick a completely random item out of the complete list
			int index = UnityEngine.Random.Range(0, items.Count);
			InvBaseItem item = items[index];

			// The ID used is the item's position in that list.
			InvGameItem ig = new InvGameItem(index, item);

			// Randomly pick an item quality
			ig.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);

			// Randomize the item's level
			ig.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);

			// Equip this item
			equipment.Equip(ig);
		}
	}
}

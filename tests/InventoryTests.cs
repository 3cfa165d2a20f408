/*
 * Runs the inventory example scripts on their own view from the examples folder instead of the
 * game's main view, finding objects through Player.Find without the UI Root prefix. The test
 * checks that the hero starts with a sword in hand, that clicking slots moves the item between the
 * hand, the weapon slot and storage, and that a random equip gives an item whose level lies in its
 * base item's range.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The inventory example scripts, on their example view.</summary>
public class InventoryTests
{
	/// <summary>
	/// The path climbs four folders from the test assembly's output folder to the examples folder.
	/// </summary>
	static readonly string View = Path.Combine(Path.GetDirectoryName(typeof(InventoryTests).Assembly.Location), "../../../../examples/Inventory.view");

	[Fact]
	public void Inventory_EquipsAttachesShowsAndSwapsItems()
	{
		using (var game = new Game(view: View))
		{
			// After startup no EquipItems component is left on the hero, while a single sword
			// model clone already sits under the hand.
			Assert.Null(Player.Find("Inventory/Hero").GetComponent<EquipItems>());
			Assert.Equal("Sword_Model(Clone)", Player.Find("Inventory/Hero/Hand").transform.Cast<Transform>().Single().gameObject.name);
			Assert.Contains("Sword (level ", Player.Find("Inventory/Weapon_Slot/Label").GetComponent<UILabel>().text);
			// Clicking the filled weapon slot empties its label and the hand; clicking storage
			// slot 0 then puts the sword there.
			game.Do("click Inventory/Weapon_Slot");
			Assert.Equal("", Player.Find("Inventory/Weapon_Slot/Label").GetComponent<UILabel>().text);
			Assert.Empty(Player.Find("Inventory/Hero/Hand").transform.Cast<Transform>());
			game.Do("click Inventory/Storage_Slot0");
			Assert.Contains("Sword (level ", Player.Find("Inventory/Storage_Slot0/Label").GetComponent<UILabel>().text);
			game.Do("click Inventory/EquipRandomItem");
			var equipment = Player.Find("Inventory/Hero").GetComponent<InvEquipment>();
			// The random item may be a weapon or a shield, so both slots are checked.
			InvGameItem item = equipment.GetItem(InvBaseItem.Slot.Weapon) ?? equipment.GetItem(InvBaseItem.Slot.Shield);
			Assert.NotNull(item);
			Assert.InRange(item.itemLevel, item.baseItem.minItemLevel, item.baseItem.maxItemLevel);
		}
	}
}

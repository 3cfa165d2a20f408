using UnityEngine;

/// <summary>
/// Sample script showing how items saved directly into MonoBehaviour (or its descendant) can be dynamically equipped.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// List of items to create and equip. The values here could come from anywhere such as XML.
	/// </summary>

	public int[] itemIDs;

	/// <summary>
	/// Create and equip all of the items.
	/// </summary>

	void Start ()
	{
		// Null or empty arrays equip nothing. The component removes itself after Start either way,
		// so this runs once.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			// Adds an InvEquipment if none is present.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// Random.Range with ints excludes the upper bound, so quality falls in 0..11.
			const int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(id);

				if (bi != null)
				{
					InvGameItem item = new InvGameItem(id, bi);

					// Randomly pick an item quality
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);

					// Randomize the item's level
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);

					// Equip this item directly
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// Remove this script as it's no longer needed
		Destroy(this);
	}
}

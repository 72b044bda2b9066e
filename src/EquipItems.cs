/*
 * Looks up each configured item ID in InvDatabase, gives each found item a random quality and
 * level, and equips it on this object's InvEquipment. If that component is missing, it is added
 * first.
 */
using UnityEngine;

/// <summary>
/// Example script that will add equipped items by the specified IDs on start.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equip = GetComponent<InvEquipment>();

			if (equip == null)
			{
				equip = gameObject.AddComponent<InvEquipment>();
			}

			int qualityCount = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(id);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(id, baseItem);
					// Integer Random.Range excludes its upper bound, so the quality is 0 through
					// 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					equip.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		// The script removes itself even when no IDs are set, so this setup runs only once.
		Destroy(this);
	}
}

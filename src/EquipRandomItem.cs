using UnityEngine;

/// <summary>
/// Example script showing how to add a random item to the inventory.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	/// <summary>
	/// Equip a new random item. This function can be called on button click.
	/// </summary>

	void OnClick ()
	{
		if (equipment == null) return;
		// Only the first database list is used.
		var list = InvDatabase.list[0];
		if (list.items.Count == 0) return;

		// Quality is drawn from 0 to 11, the same as EquipItems.
		int qualityCount = 12;

		// Pick a random item from the database
		int index = Random.Range(0, list.items.Count);
		InvBaseItem item = list.items[index];

		// Clone the item and set a random quality and item level
		InvGameItem gi = new InvGameItem(index, item);
		gi.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
		gi.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);

		// Equip the random item
		equipment.Equip(gi);
	}
}

// A plain stand-in of the NGUI example inventory kit, written from how the scripts call it; this
// is not the kit's own code. InvAttachmentPoint, EquipItems and the slot scripts are the game's.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An item as the database describes it.
/// </summary>
[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket }

	public int id16;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	/// <summary>The prefab shown on the attachment point when the item is equipped.</summary>
	public GameObject attachment;
}

/// <summary>
/// One copy of a database item, with its own quality and level.
/// </summary>
[System.Serializable]
public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }

	public int baseItemID;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	InvGameItem () { }
	public InvGameItem (int id, InvBaseItem baseItem) { baseItemID = id; this.baseItem = baseItem; }

	/// <summary>Quality and base name, e.g. "Epic Sword"; null without a base item.</summary>
	public string name { get { return (baseItem != null) ? quality + " " + baseItem.name : null; } }
}

/// <summary>
/// A list of items; every database in the scene is in list.
/// </summary>
public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake () { if (!list.Contains(this)) list.Add(this); }
	void OnDestroy () { list.Remove(this); }

	/// <summary>The first item with that id16 in any database, or null.</summary>
	public static InvBaseItem FindByID (int id)
	{
		foreach (InvDatabase db in list)
			if (db != null && db.items != null)
				foreach (InvBaseItem item in db.items)
					if (item != null && item.id16 == id) return item;
		return null;
	}
}

/// <summary>
/// What a character wears: one item per slot, shown through its attachment points.
/// </summary>
public class InvEquipment : MonoBehaviour
{
	// Indexed by slot.
	InvGameItem[] mItems = new InvGameItem[System.Enum.GetNames(typeof(InvBaseItem.Slot)).Length];

	/// <summary>Puts the item in its own slot; returns the item it displaced.</summary>
	public InvGameItem Equip (InvGameItem item)
	{
		if (item == null || item.baseItem == null) return item;
		return Replace(item.baseItem.slot, item);
	}

	public InvGameItem GetItem (InvBaseItem.Slot slot)
	{
		return mItems[(int)slot];
	}

	/// <summary>
	/// Puts the item (or nothing, for null) in the slot and returns the one that was there. An
	/// item made for another slot, or any item for Slot.None, is refused: it comes back unchanged.
	/// </summary>
	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		InvBaseItem baseItem = (item != null) ? item.baseItem : null;
		if (slot == InvBaseItem.Slot.None || (item != null && (baseItem == null || baseItem.slot != slot))) return item;

		InvGameItem prev = mItems[(int)slot];
		mItems[(int)slot] = item;

		foreach (InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint>())
			if (point.slot == slot) point.Attach((baseItem != null) ? baseItem.attachment : null);
		return prev;
	}
}

/// <summary>
/// A bag with maxItemCount places.
/// </summary>
public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;

	List<InvGameItem> mItems = new List<InvGameItem>();

	public InvGameItem GetItem (int slot)
	{
		return (slot >= 0 && slot < mItems.Count) ? mItems[slot] : null;
	}

	/// <summary>Puts the item in the place and returns the previous one; outside the places the item comes back.</summary>
	public InvGameItem Replace (int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		while (mItems.Count <= slot) mItems.Add(null);
		InvGameItem prev = mItems[slot];
		mItems[slot] = item;
		return prev;
	}
}

/// <summary>
/// A clickable place that shows an item. Clicking swaps the item the pointer holds
/// (mDraggedItem) with the slot's item, so items move from slot to slot by two clicks.
/// </summary>
public abstract class UIItemSlot : MonoBehaviour
{
	/// <summary>The item held by the pointer, if any.</summary>
	public static InvGameItem mDraggedItem;

	public UILabel label;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace (InvGameItem item);

	void OnClick ()
	{
		if (mDraggedItem != null || observedItem != null) mDraggedItem = Replace(mDraggedItem);
	}

	void Update ()
	{
		InvGameItem item = observedItem;
		if (label != null) label.text = (item != null) ? item.name : "";
	}
}

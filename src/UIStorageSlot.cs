using UnityEngine;

/// <summary>
/// Inventory slot specifies what item appears in the icon.
/// You can drag and drop icons between different slots.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot = 0;

	/// <summary>
	/// With no storage bound, the slot shows as empty.
	/// </summary>
	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item) {
		// Without storage the same item comes back, so nothing is stored.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}

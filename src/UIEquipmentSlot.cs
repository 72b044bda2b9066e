using UnityEngine;

/// <summary>
/// Inventory slot specifies what item appears in the icon.
/// You can drag and drop icons between different slots.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// With no equipment bound, the slot shows as empty.
	/// </summary>
	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item) {
		// Without equipment the item is handed back unchanged, so the drop leaves nothing in the
		// slot.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}

using UnityEngine;

/// <summary>
/// Item slot responsible for equipment slot management. Interacts with InvEquipment.
/// Should be attached to the slots of your equipment UI. Items can only be placed on appropriately-labeled slots.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	// Get the observed item -- equipment's slot
	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	/// <summary>
	/// Convenience function that swaps the items and returns the replacement.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no equipment the item comes back unchanged, so the caller keeps it rather than
		// losing it.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}

// Working replacement for NGUI: InvEquipment (inventory example), the items worn in each slot.
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems;

	/// <summary>Puts the item into its slot and returns what was there (the item itself when it cannot be worn).</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvBaseItem baseItem = (item != null) ? item.baseItem : null;
		if (slot == InvBaseItem.Slot.None) return item;
		if (baseItem != null && baseItem.slot != slot) return item;

		if (mItems == null) mItems = new InvGameItem[(int)InvBaseItem.Slot._LastDoNotUse];
		int index = (int)slot - 1;
		InvGameItem prev = mItems[index];
		mItems[index] = item;
		return prev;
	}

	/// <summary>Wears the item in its own slot and returns what was there.</summary>
	public InvGameItem Equip(InvGameItem item)
	{
		if (item == null) return null;
		InvBaseItem baseItem = item.baseItem;
		if (baseItem == null) return item;
		return Replace(baseItem.slot, item);
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		if (slot == InvBaseItem.Slot.None || mItems == null) return null;
		int index = (int)slot - 1;
		return index < mItems.Length ? mItems[index] : null;
	}
}

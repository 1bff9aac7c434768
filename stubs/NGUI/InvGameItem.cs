// Working replacement for NGUI: InvGameItem (inventory example), one item made from a base item, with a quality and a level.
using UnityEngine;

[System.Serializable]
public class InvGameItem
{
	/// <summary>Twelve grades, lowest first.</summary>
	public enum Quality
	{
		Broken,
		Cursed,
		Damaged,
		Worn,
		Sturdy,
		Polished,
		Improved,
		Crafted,
		Superior,
		Enchanted,
		Epic,
		Legendary,
		_LastDoNotUse,
	}

	[SerializeField] int mBaseItemID = 0;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	InvBaseItem mBaseItem;

	public InvBaseItem baseItem
	{
		get
		{
			if (mBaseItem == null) mBaseItem = InvDatabase.FindByID(mBaseItemID);
			return mBaseItem;
		}
	}

	public string name { get { return baseItem != null ? quality.ToString() + " " + baseItem.name : null; } }

	public InvGameItem(int id) { mBaseItemID = id; }
	public InvGameItem(int id, InvBaseItem bi) { mBaseItemID = id; mBaseItem = bi; }
}

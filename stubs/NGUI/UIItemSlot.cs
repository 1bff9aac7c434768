// Working replacement for NGUI: UIItemSlot (inventory example), the base of a slot showing an item; a click picks
// the item up or puts the held one down through the subclass's Replace.
using UnityEngine;

public abstract class UIItemSlot : MonoBehaviour
{
	public UISprite icon;
	public UILabel label;

	/// <summary>The item picked up by a click and not yet put down.</summary>
	static InvGameItem mDraggedItem;

	/// <summary>The item this slot shows.</summary>
	protected abstract InvGameItem observedItem { get; }

	/// <summary>Puts the item into the slot and returns the one it replaces.</summary>
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		if (mDraggedItem != null) mDraggedItem = Replace(mDraggedItem);
		else if (observedItem != null) mDraggedItem = Replace(null);
		UpdateView();
	}

	void Update() { UpdateView(); }

	void UpdateView()
	{
		InvGameItem item = observedItem;
		if (label != null) label.text = (item != null) ? item.name : string.Empty;
		if (icon != null) icon.enabled = item != null;
	}
}

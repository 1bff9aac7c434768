// Working replacement for NGUI: UIPopupList, a choice among items; setting the selection shows it in the text label
// and sends functionName(selection) to the event receiver.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	public delegate void OnSelectionChange(string item);

	public List<string> items = new List<string>();
	public UILabel textLabel;
	public GameObject eventReceiver;
	public string functionName = "OnSelectionChange";
	public OnSelectionChange onSelectionChange;

	[SerializeField] string mSelectedItem;

	public string selection
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			if (textLabel != null) textLabel.text = value;
			if (onSelectionChange != null) onSelectionChange(value);
			GameObject target = eventReceiver != null ? eventReceiver : gameObject;
			if (!string.IsNullOrEmpty(functionName))
				target.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
		}
	}

	void Start()
	{
		if (string.IsNullOrEmpty(mSelectedItem) && items.Count > 0) selection = items[0];
		else if (textLabel != null && mSelectedItem != null) textLabel.text = mSelectedItem;
	}
}

// Working replacement for NGUI: UIInput, a text field shown through its label. Typed text arrives as OnInput(string)
// (UICamera.Notify(go, "OnInput", "...")); a newline submits: functionName(text) is sent to eventReceiver.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public int maxChars = 0;
	public GameObject eventReceiver;
	public string functionName = "OnSubmit";

	[SerializeField] string mDefaultText = string.Empty;
	string mText = string.Empty;
	bool mSelected = false;

	/// <summary>Shown in the label while the field is empty and not selected.</summary>
	public string defaultText
	{
		get { return mDefaultText; }
		set
		{
			mDefaultText = value ?? string.Empty;
			UpdateLabel();
		}
	}

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? string.Empty;
			if (maxChars > 0 && mText.Length > maxChars) mText = mText.Substring(0, maxChars);
			UpdateLabel();
		}
	}

	public bool selected
	{
		get { return mSelected; }
		set
		{
			mSelected = value;
			UpdateLabel();
		}
	}

	/// <summary>Takes text from the on-screen keyboard's side; here there is only the field to update.</summary>
	public void updateKeyboardText(string value)
	{
		text = value;
	}

	void Start()
	{
		if (label == null) label = GetComponentInChildren<UILabel>();
		if (label != null && string.IsNullOrEmpty(mDefaultText)) mDefaultText = label.text;
		UpdateLabel();
	}

	/// <summary>Selected, the field drops a text equal to its default text, so the player types into an empty field.</summary>
	void OnSelect(bool isSelected)
	{
		if (isSelected && mText == mDefaultText) mText = string.Empty;
		selected = isSelected;
	}

	/// <summary>Typed characters: '\b' deletes the last one, '\n' or '\r' submits.</summary>
	void OnInput(string input)
	{
		if (!enabled || string.IsNullOrEmpty(input)) return;
		for (int i = 0; i < input.Length; ++i)
		{
			char c = input[i];
			if (c == '\b')
			{
				if (mText.Length > 0) mText = mText.Substring(0, mText.Length - 1);
			}
			else if (c == '\n' || c == '\r')
			{
				UpdateLabel();
				Submit();
			}
			else if (c >= ' ' && (maxChars <= 0 || mText.Length < maxChars))
			{
				mText += c;
			}
		}
		UpdateLabel();
	}

	/// <summary>Sends functionName with the text to the event receiver (this object when none).</summary>
	public void Submit()
	{
		GameObject target = eventReceiver != null ? eventReceiver : gameObject;
		if (!string.IsNullOrEmpty(functionName))
			target.SendMessage(functionName, mText, SendMessageOptions.DontRequireReceiver);
	}

	void UpdateLabel()
	{
		if (label == null) return;
		if (string.IsNullOrEmpty(mText) && !mSelected) label.text = mDefaultText;
		else label.text = mText;
	}
}

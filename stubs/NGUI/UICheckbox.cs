// Working replacement for NGUI: UICheckbox, a toggle (optionally one of a radio group) that shows its check
// sprite and sends functionName(isChecked) to its event receiver when it changes. A click toggles it.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange(bool state);

	public UISprite checkSprite;
	public bool startsChecked = true;
	/// <summary>Checkboxes under this root form a group of which one is checked.</summary>
	public Transform radioButtonRoot;
	public bool optionCanBeNone = false;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	public OnStateChange onStateChange;

	bool mChecked = true;
	bool mStarted = false;

	public bool isChecked
	{
		get { return mStarted ? mChecked : startsChecked; }
		set
		{
			if (!mStarted) { startsChecked = value; return; }
			if (radioButtonRoot == null || value || optionCanBeNone) Set(value);
		}
	}

	void Start()
	{
		mStarted = true;
		mChecked = !startsChecked;
		Set(startsChecked);
	}

	void OnClick()
	{
		if (enabled) isChecked = !isChecked;
	}

	void Set(bool state)
	{
		if (mChecked == state) return;

		if (radioButtonRoot != null && state)
		{
			UICheckbox[] cbs = radioButtonRoot.GetComponentsInChildren<UICheckbox>(true);
			for (int i = 0; i < cbs.Length; ++i)
			{
				UICheckbox cb = cbs[i];
				if (cb != this && cb.radioButtonRoot == radioButtonRoot)
				{
					if (cb.mStarted) cb.Set(false);
					else cb.startsChecked = false;
				}
			}
		}

		mChecked = state;
		if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
		if (onStateChange != null) onStateChange(state);
		GameObject target = eventReceiver != null ? eventReceiver : gameObject;
		if (!string.IsNullOrEmpty(functionName))
			target.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
	}
}

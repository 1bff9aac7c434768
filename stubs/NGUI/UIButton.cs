// Working replacement for NGUI: UIButton, which tints the button's widget while hovered or pressed.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	/// <summary>Object whose widget is tinted; this object when none.</summary>
	public GameObject tweenTarget;
	public Color hover = new Color(0.6f, 1f, 0.2f, 1f);
	public Color pressed = Color.grey;

	UIWidget mWidget;
	Color mDefault;
	bool mStarted;

	void Start()
	{
		if (mStarted) return;
		mStarted = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		mWidget = tweenTarget.GetComponent<UIWidget>();
		if (mWidget == null) mWidget = tweenTarget.GetComponentInChildren<UIWidget>();
		if (mWidget != null) mDefault = mWidget.color;
	}

	void OnDisable()
	{
		if (mStarted && mWidget != null) mWidget.color = mDefault;
	}

	void OnHover(bool isOver)
	{
		if (!enabled) return;
		Start();
		if (mWidget != null) mWidget.color = isOver ? hover : mDefault;
	}

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		Start();
		if (mWidget != null) mWidget.color = isPressed ? pressed : mDefault;
	}
}

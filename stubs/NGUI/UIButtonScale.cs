// Working replacement for NGUI: UIButtonScale, which scales the button while hovered or pressed.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;

	Vector3 mScale;
	bool mStarted;
	bool mHovered;

	void Start()
	{
		if (mStarted) return;
		mStarted = true;
		if (tweenTarget == null) tweenTarget = transform;
		mScale = tweenTarget.localScale;
	}

	void OnDisable()
	{
		if (!mStarted || tweenTarget == null) return;
		TweenScale tc = tweenTarget.GetComponent<TweenScale>();
		if (tc != null) { tc.scale = mScale; tc.enabled = false; }
	}

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		Start();
		// NGUI sets the started tween's method to UITweener.Method.EaseInOut; this stub does not
		// set the method.
		TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) :
			(mHovered ? Vector3.Scale(mScale, hover) : mScale));
	}

	void OnHover(bool isOver)
	{
		if (!enabled) return;
		Start();
		mHovered = isOver;
		TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale);
	}
}

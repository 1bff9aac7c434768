// Working replacement for NGUI: UIButtonOffset, which shifts the button while hovered or pressed.
using UnityEngine;

public class UIButtonOffset : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 hover = Vector3.zero;
	public Vector3 pressed = new Vector3(2f, -2f, 0f);
	public float duration = 0.2f;

	Vector3 mPos;
	bool mStarted;
	bool mHovered;

	void Start()
	{
		if (mStarted) return;
		mStarted = true;
		if (tweenTarget == null) tweenTarget = transform;
		mPos = tweenTarget.localPosition;
	}

	void OnDisable()
	{
		if (!mStarted || tweenTarget == null) return;
		TweenPosition tc = tweenTarget.GetComponent<TweenPosition>();
		if (tc != null) { tc.position = mPos; tc.enabled = false; }
	}

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		Start();
		// NGUI sets the started tween's method to UITweener.Method.EaseInOut; this stub does not
		// set the method.
		TweenPosition.Begin(tweenTarget.gameObject, duration, isPressed ? mPos + pressed : (mHovered ? mPos + hover : mPos));
	}

	void OnHover(bool isOver)
	{
		if (!enabled) return;
		Start();
		mHovered = isOver;
		TweenPosition.Begin(tweenTarget.gameObject, duration, isOver ? mPos + hover : mPos);
	}
}

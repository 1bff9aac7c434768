// Working replacement for NGUI: UIAnchor, keeps an object at a side or corner of the camera's view.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public enum Side
	{
		BottomLeft,
		Left,
		TopLeft,
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom,
		Center,
	}

	public Camera uiCamera = null;
	public Side side = Side.Center;
	/// <summary>Extra offset as a fraction of the view (0.1 = a tenth of the width or height).</summary>
	public Vector2 relativeOffset = Vector2.zero;

	void Start()
	{
		if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		Update();
	}

	void Update()
	{
		if (uiCamera == null) return;
		float x = 0.5f, y = 0.5f;
		switch (side)
		{
			case Side.BottomLeft: x = 0f; y = 0f; break;
			case Side.Left: x = 0f; y = 0.5f; break;
			case Side.TopLeft: x = 0f; y = 1f; break;
			case Side.Top: x = 0.5f; y = 1f; break;
			case Side.TopRight: x = 1f; y = 1f; break;
			case Side.Right: x = 1f; y = 0.5f; break;
			case Side.BottomRight: x = 1f; y = 0f; break;
			case Side.Bottom: x = 0.5f; y = 0f; break;
		}
		Transform t = transform;
		Vector3 old = t.position;
		Vector3 view = new Vector3(x + relativeOffset.x, y + relativeOffset.y, uiCamera.WorldToViewportPoint(old).z);
		Vector3 pos = uiCamera.ViewportToWorldPoint(view);
		pos.z = old.z;
		if (pos != old) t.position = pos;
	}
}

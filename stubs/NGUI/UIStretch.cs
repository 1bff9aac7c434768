// Working replacement for NGUI: UIStretch, scales an object to a fraction of the camera's view in pixels.
using UnityEngine;

public class UIStretch : MonoBehaviour
{
	public enum Style
	{
		None,
		Horizontal,
		Vertical,
		Both,
		BasedOnHeight,
	}

	public Camera uiCamera = null;
	public Style style = Style.None;
	/// <summary>Size as a fraction of the view (1 = the whole width or height).</summary>
	public Vector2 relativeSize = Vector2.one;

	void Start()
	{
		if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		Update();
	}

	void Update()
	{
		if (style == Style.None) return;
		Rect rect = (uiCamera != null) ? uiCamera.pixelRect : new Rect(0f, 0f, Screen.width, Screen.height);
		float w = rect.width, h = rect.height;
		UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
		if (root != null && h > 0f)
		{
			// The root lays the UI out for its own height, so pixels are scaled to that height.
			float adjust = root.activeHeight / h;
			w *= adjust;
			h *= adjust;
		}
		Transform t = transform;
		Vector3 scale = t.localScale;
		if (style == Style.BasedOnHeight)
		{
			scale.x = relativeSize.x * h;
			scale.y = relativeSize.y * h;
		}
		else
		{
			if (style == Style.Both || style == Style.Horizontal) scale.x = relativeSize.x * w;
			if (style == Style.Both || style == Style.Vertical) scale.y = relativeSize.y * h;
		}
		if (t.localScale != scale) t.localScale = scale;
	}
}

// Working replacement for NGUI: UIDraggablePanel, scrolls a clipped panel's content. Dragging (through
// UIDragPanelContents) moves the panel and shifts its clip range back so the window stays put; on release the
// content is kept within the clip; scroll bars follow the content and move it when they change.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	public enum DragEffect
	{
		None,
		Momentum,
		MomentumAndSpring,
	}

	public delegate void OnDragFinished();

	public bool restrictWithinPanel = true;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	/// <summary>Axes the content moves on (1 = moves, 0 = fixed).</summary>
	public Vector3 scale = new Vector3(1f, 0f, 0f);
	public float momentumAmount = 35f;
	/// <summary>Drag amount (0..1 on each axis) that ResetPosition goes back to.</summary>
	public Vector2 relativePositionOnReset = Vector2.zero;
	/// <summary>Set after the content changed: the content's extent is measured again on the next frame.</summary>
	public bool repositionClipping = false;
	public UIScrollBar horizontalScrollBar;
	public UIScrollBar verticalScrollBar;
	public OnDragFinished onDragFinished;
	/// <summary>True while a touch holds the panel.</summary>
	public bool mPressed = false;

	Transform mTrans;
	UIPanel mPanel;
	Vector3 mMomentum = Vector3.zero;
	bool mIgnoreCallbacks = false;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	Transform cachedTransform
	{
		get { if (mTrans == null) mTrans = transform; return mTrans; }
	}

	/// <summary>Movement of the last drag step, in the panel's parent space.</summary>
	public Vector3 currentMomentum
	{
		get { return mMomentum; }
		set { mMomentum = value; }
	}

	/// <summary>Extent of all the widgets of the panel, in the panel's local space.</summary>
	public Bounds bounds
	{
		get { return NGUIMath.CalculateRelativeWidgetBounds(cachedTransform, cachedTransform); }
	}

	void Start()
	{
		if (horizontalScrollBar != null) horizontalScrollBar.onChange += OnScrollBar;
		if (verticalScrollBar != null) verticalScrollBar.onChange += OnScrollBar;
		UpdateScrollbars(true);
	}

	void LateUpdate()
	{
		if (repositionClipping)
		{
			repositionClipping = false;
			UpdateScrollbars(true);
		}
	}

	// The clip window in the panel's local space, or false when the panel has none.
	bool GetClip(out Vector4 clip)
	{
		clip = Vector4.zero;
		if (panel == null) return false;
		clip = panel.clipRange;
		return clip.z > 0f && clip.w > 0f;
	}

	/// <summary>How far the content must move to sit inside the clip window (top-left when it is smaller).</summary>
	Vector3 CalculateConstrainOffset()
	{
		Vector4 clip;
		if (!GetClip(out clip)) return Vector3.zero;
		Bounds b = bounds;
		Vector3 offset = Vector3.zero;

		float cMinX = clip.x - clip.z * 0.5f, cMaxX = clip.x + clip.z * 0.5f;
		if (b.size.x > clip.z)
		{
			if (b.min.x > cMinX) offset.x = cMinX - b.min.x;
			else if (b.max.x < cMaxX) offset.x = cMaxX - b.max.x;
		}
		else offset.x = cMinX - b.min.x;

		float cMinY = clip.y - clip.w * 0.5f, cMaxY = clip.y + clip.w * 0.5f;
		if (b.size.y > clip.w)
		{
			if (b.max.y < cMaxY) offset.y = cMaxY - b.max.y;
			else if (b.min.y > cMinY) offset.y = cMinY - b.min.y;
		}
		else offset.y = cMaxY - b.max.y;

		if (scale.x == 0f) offset.x = 0f;
		if (scale.y == 0f) offset.y = 0f;
		offset.z = 0f;
		return offset;
	}

	/// <summary>Brings the content back within the clip window: at once, or by a spring. True if it had to move.</summary>
	public bool RestrictWithinBounds(bool instant)
	{
		Vector3 constraint = CalculateConstrainOffset();
		if (constraint.magnitude <= 0.001f) return false;
		if (!instant && dragEffect == DragEffect.MomentumAndSpring)
		{
			SpringPanel.Begin(gameObject, cachedTransform.localPosition + constraint, 13f);
		}
		else
		{
			MoveRelative(constraint);
			mMomentum = Vector3.zero;
		}
		return true;
	}

	/// <summary>Moves the content by the offset (in the parent's space), keeping the clip window where it is.</summary>
	public void MoveRelative(Vector3 relative)
	{
		cachedTransform.localPosition += relative;
		if (panel != null)
		{
			Vector4 cr = panel.clipRange;
			cr.x -= relative.x;
			cr.y -= relative.y;
			panel.clipRange = cr;
		}
		UpdateScrollbars(false);
	}

	/// <summary>A touch went down on (true) or up from (false) the content.</summary>
	public void Press(bool pressed)
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		mPressed = pressed;
		if (pressed)
		{
			mMomentum = Vector3.zero;
			SpringPanel sp = GetComponent<SpringPanel>();
			if (sp != null) sp.enabled = false;
		}
		else
		{
			if (restrictWithinPanel) RestrictWithinBounds(dragEffect == DragEffect.None);
			if (onDragFinished != null) onDragFinished();
		}
	}

	/// <summary>The touch holding the content moved by delta pixels on screen.</summary>
	public void Drag(Vector2 delta)
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		Vector3 offset = new Vector3(delta.x, delta.y, 0f);
		Camera cam = UICamera.currentCamera;
		Transform parent = cachedTransform.parent;
		if (cam != null && parent != null)
		{
			Vector3 w0 = cam.ScreenToWorldPoint(new Vector3(0f, 0f, 0f));
			Vector3 w1 = cam.ScreenToWorldPoint(new Vector3(delta.x, delta.y, 0f));
			offset = parent.InverseTransformPoint(w1) - parent.InverseTransformPoint(w0);
		}
		offset = Vector3.Scale(offset, scale);
		mMomentum = offset;
		MoveRelative(offset);
		if (restrictWithinPanel && dragEffect == DragEffect.None) RestrictWithinBounds(true);
	}

	/// <summary>Puts the content back at relativePositionOnReset.</summary>
	public void ResetPosition()
	{
		SetDragAmount(relativePositionOnReset.x, relativePositionOnReset.y, false);
	}

	/// <summary>Scrolls to a drag amount: 0..1 from the left edge and from the top edge of the content.</summary>
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		Vector4 clip;
		if (!GetClip(out clip)) return;
		Bounds b = bounds;
		Vector3 offset = Vector3.zero;
		if (scale.x != 0f)
		{
			float range = Mathf.Max(0f, b.size.x - clip.z);
			float wantedMin = b.min.x + range * Mathf.Clamp01(x);
			offset.x = (clip.x - clip.z * 0.5f) - wantedMin;
		}
		if (scale.y != 0f)
		{
			float range = Mathf.Max(0f, b.size.y - clip.w);
			float wantedMax = b.max.y - range * Mathf.Clamp01(y);
			offset.y = (clip.y + clip.w * 0.5f) - wantedMax;
		}
		bool ignore = mIgnoreCallbacks;
		mIgnoreCallbacks = true;
		MoveRelative(offset);
		mIgnoreCallbacks = ignore;
		if (updateScrollbars) UpdateScrollbars(false);
	}

	/// <summary>Sets the scroll bars from where the content is within the clip window.</summary>
	public void UpdateScrollbars(bool recalculateBounds)
	{
		if (mIgnoreCallbacks) return;
		Vector4 clip;
		if (!GetClip(out clip)) return;
		if (horizontalScrollBar == null && verticalScrollBar == null) return;
		Bounds b = bounds;
		mIgnoreCallbacks = true;
		if (horizontalScrollBar != null)
		{
			float range = b.size.x - clip.z;
			horizontalScrollBar.barSize = b.size.x > 0f ? Mathf.Clamp01(clip.z / b.size.x) : 1f;
			horizontalScrollBar.scrollValue = range > 0f ? ((clip.x - clip.z * 0.5f) - b.min.x) / range : 0f;
		}
		if (verticalScrollBar != null)
		{
			float range = b.size.y - clip.w;
			verticalScrollBar.barSize = b.size.y > 0f ? Mathf.Clamp01(clip.w / b.size.y) : 1f;
			verticalScrollBar.scrollValue = range > 0f ? (b.max.y - (clip.y + clip.w * 0.5f)) / range : 0f;
		}
		mIgnoreCallbacks = false;
	}

	void OnScrollBar(UIScrollBar sb)
	{
		if (mIgnoreCallbacks) return;
		float x = horizontalScrollBar != null ? horizontalScrollBar.scrollValue : 0f;
		float y = verticalScrollBar != null ? verticalScrollBar.scrollValue : 0f;
		SetDragAmount(x, y, false);
	}
}

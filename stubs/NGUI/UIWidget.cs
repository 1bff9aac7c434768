// Working replacement for NGUI: UIWidget, the base of everything drawn (color, alpha, pivot, depth, size).
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mDepth = 0;

	protected Transform mTrans;
	protected UIPanel mPanel;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; mColor = c; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Transform cachedTransform
	{
		get { if (mTrans == null) mTrans = transform; return mTrans; }
	}

	/// <summary>The panel the widget belongs to: the nearest UIPanel up the hierarchy.</summary>
	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
			return mPanel;
		}
	}

	/// <summary>Size of the widget's geometry before the transform's scale (1x1 for sprites and textures).</summary>
	public virtual Vector2 relativeSize { get { return Vector2.one; } }

	/// <summary>Where the pivot sits inside the widget: x from the left edge, y from the bottom edge (0..1).</summary>
	public Vector2 pivotOffset
	{
		get
		{
			float x = 0.5f, y = 0.5f;
			switch (mPivot)
			{
				case Pivot.TopLeft: x = 0f; y = 1f; break;
				case Pivot.Top: x = 0.5f; y = 1f; break;
				case Pivot.TopRight: x = 1f; y = 1f; break;
				case Pivot.Left: x = 0f; y = 0.5f; break;
				case Pivot.Right: x = 1f; y = 0.5f; break;
				case Pivot.BottomLeft: x = 0f; y = 0f; break;
				case Pivot.Bottom: x = 0.5f; y = 0f; break;
				case Pivot.BottomRight: x = 1f; y = 0f; break;
			}
			return new Vector2(x, y);
		}
	}

	/// <summary>The four corners of the widget in its own transform's space.</summary>
	public Vector3[] localCorners
	{
		get
		{
			Vector2 size = relativeSize;
			Vector2 po = pivotOffset;
			float x0 = -po.x * size.x, x1 = x0 + size.x;
			float y0 = -po.y * size.y, y1 = y0 + size.y;
			return new Vector3[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
		}
	}

	/// <summary>Snaps the widget to whole pixels.</summary>
	public virtual void MakePixelPerfect()
	{
		Transform t = cachedTransform;
		Vector3 pos = t.localPosition;
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		pos.z = Mathf.Round(pos.z);
		t.localPosition = pos;
	}
}

// Working replacement for NGUI: UIScrollBar, a scroll position (0..1) and bar size (0..1); changes are passed to
// onChange (a draggable panel listens there) and its foreground bar is sized and placed to match.
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
	public enum Direction
	{
		Horizontal,
		Vertical,
	}

	public delegate void OnScrollBarChange(UIScrollBar sb);
	public delegate void OnDragFinished();

	public UISprite background;
	public UISprite foreground;
	public Direction direction = Direction.Horizontal;
	public OnScrollBarChange onChange;
	public OnDragFinished onDragFinished;

	[SerializeField] float mScroll = 0f;
	[SerializeField] float mSize = 1f;

	public float scrollValue
	{
		get { return mScroll; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mScroll == val) return;
			mScroll = val;
			UpdateBar();
			if (onChange != null) onChange(this);
		}
	}

	public float barSize
	{
		get { return mSize; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mSize == val) return;
			mSize = val;
			UpdateBar();
			if (onChange != null) onChange(this);
		}
	}

	void Start() { UpdateBar(); }

	/// <summary>Dragging the bar moves the scroll value by the drag over the free length of the background.</summary>
	void OnDrag(Vector2 delta)
	{
		if (!enabled || background == null) return;
		Vector3 bg = background.cachedTransform.localScale;
		float free = ((direction == Direction.Horizontal) ? bg.x : bg.y) * (1f - mSize);
		if (free <= 0f) return;
		scrollValue = mScroll + ((direction == Direction.Horizontal) ? delta.x : -delta.y) / free;
	}

	void OnPress(bool isPressed)
	{
		if (!isPressed && onDragFinished != null) onDragFinished();
	}

	// Foreground length = background length * barSize, placed along the free length by scrollValue.
	void UpdateBar()
	{
		if (background == null || foreground == null) return;
		Transform bt = background.cachedTransform, ft = foreground.cachedTransform;
		Vector3 bs = bt.localScale, fs = ft.localScale, pos = ft.localPosition;
		if (direction == Direction.Horizontal)
		{
			fs.x = bs.x * mSize;
			pos.x = bt.localPosition.x + (bs.x - fs.x) * (mScroll - 0.5f);
		}
		else
		{
			fs.y = bs.y * mSize;
			pos.y = bt.localPosition.y - (bs.y - fs.y) * (mScroll - 0.5f);
		}
		ft.localScale = fs;
		ft.localPosition = pos;
	}
}

// Working replacement for NGUI: UISlider, a 0..1 value shown by its foreground (fill amount or width) that calls
// onValueChange and sends functionName(value) to its event receiver when it changes.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public enum Direction
	{
		Horizontal,
		Vertical,
	}

	public delegate void OnValueChange(float val);

	public Transform foreground;
	public Transform thumb;
	public Direction direction = Direction.Horizontal;
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	public int numberOfSteps = 0;
	public Vector2 fullSize = Vector2.zero;
	public OnValueChange onValueChange;

	[SerializeField] float rawValue = 1f;
	float mStepValue = 1f;
	bool mStarted;

	public float sliderValue
	{
		get { return mStepValue; }
		set { Set(value, false); }
	}

	void Start()
	{
		mStarted = true;
		Set(rawValue, true);
	}

	void Set(float input, bool force)
	{
		float val = Mathf.Clamp01(input);
		rawValue = val;
		if (numberOfSteps > 1) val = Mathf.Round(val * (numberOfSteps - 1)) / (numberOfSteps - 1);
		if (!force && mStepValue == val) return;
		mStepValue = val;

		if (foreground != null)
		{
			UISprite sprite = foreground.GetComponent<UISprite>();
			if (sprite != null && sprite.type == UISprite.Type.Filled)
			{
				sprite.fillAmount = val;
			}
			else
			{
				if (fullSize == Vector2.zero) fullSize = new Vector2(foreground.localScale.x, foreground.localScale.y);
				Vector3 scale = foreground.localScale;
				if (direction == Direction.Horizontal) scale.x = fullSize.x * val;
				else scale.y = fullSize.y * val;
				foreground.localScale = scale;
			}
		}

		if (!mStarted && !force) return;
		if (onValueChange != null) onValueChange(val);
		GameObject target = eventReceiver != null ? eventReceiver : gameObject;
		if (!string.IsNullOrEmpty(functionName))
			target.SendMessage(functionName, val, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Dragging along the slider moves the value by the drag over the foreground's full size.</summary>
	void OnDrag(Vector2 delta)
	{
		if (!enabled) return;
		float size = (direction == Direction.Horizontal) ? fullSize.x : fullSize.y;
		if (size <= 0f) return;
		sliderValue = rawValue + ((direction == Direction.Horizontal) ? delta.x : delta.y) / size;
	}
}

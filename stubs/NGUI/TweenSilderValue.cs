// Working replacement for NGUI: TweenSilderValue (the game's NGUI-side tween of a UISlider's value, name as the game spells it).
using UnityEngine;

public class TweenSilderValue : UITweener
{
	public float from = 0f;
	public float to = 1f;

	public float value
	{
		get { UISlider s = GetComponent<UISlider>(); return s != null ? s.sliderValue : 0f; }
		set { UISlider s = GetComponent<UISlider>(); if (s != null) s.sliderValue = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Mathf.Lerp(from, to, factor);
	}

	/// <summary>Tweens the slider from its value to the given one over the duration.</summary>
	public static TweenSilderValue Begin(GameObject go, float duration, float value)
	{
		TweenSilderValue comp = UITweener.Begin<TweenSilderValue>(go, duration);
		comp.from = comp.value;
		comp.to = value;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}

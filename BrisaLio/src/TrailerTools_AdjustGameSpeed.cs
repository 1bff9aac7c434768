/*
 * Runs the game at double speed while any touch is held and at normal speed otherwise. Every fifth
 * frame it shows G_TrailerBoundAnim's speed-up tip once double speed has lasted over 0.2 seconds,
 * and hides it otherwise.
 */
using UnityEngine;

public class TrailerTools_AdjustGameSpeed : MonoBehaviour
{
	float lastPressTime = 0f;

	void OnPress (bool p)
	{
		if(p)
		{
			if(Time.timeScale != 2f)
			{
				// Only set when switching to double speed, so the 0.2 second delay counts from the
				// start of the hold.
				lastPressTime = Time.time;
				Time.timeScale = 2f;
			}
		}
		else
		{
			if(Time.timeScale != 1f)
			{
				Time.timeScale = 1f;
			}
		}
	}

	/// <summary>
	/// Enabling or disabling the component puts the game back to normal speed.
	/// </summary>
	void OnEnable () { OnPress(false); }
	void OnDisable () { OnPress(false); }

	void Update ()
	{
		if(Input.touchCount > 0)
			OnPress(true);
		else
			OnPress(false);

		if(Time.frameCount % 5 == 0)
		{
			if(Time.timeScale == 2f && Time.time - lastPressTime > 0.2f)
			{
				if(G_TrailerBoundAnim.Instance != null && !G_TrailerBoundAnim.Instance.speedUpTip.activeSelf)
				{
					G_TrailerBoundAnim.Instance.speedUpTip.SetActive(true);
				}
			}
			else
			{
				if(G_TrailerBoundAnim.Instance != null && G_TrailerBoundAnim.Instance.speedUpTip.activeSelf)
				{
					G_TrailerBoundAnim.Instance.speedUpTip.SetActive(false);
				}
			}
		}
	}
}

/*
 * Turns its object by speed degrees about the chosen axis every 0.05 seconds through a
 * self-rescheduling Invoke, and can fade its sprite's alpha back and forth on the same tick.
 */
using UnityEngine;

public class G_RotationAnim : MonoBehaviour
{
	public enum Direction
	{
		XRight,
		XLeft,
		YRight,
		YLeft,
		ZRight,
		ZLeft
	}

	public bool playAlphaAnim;

	public float speed = 0.4f;

	public Direction rotationDirection = Direction.XLeft;

	private int direction = -1;

	private UISprite mySprite;

	private float animRatio;

	private void Start()
	{
		Invoke("rotationAnim", 0.05f);
		if (playAlphaAnim)
		{
			mySprite = GetComponent<UISprite>();
			mySprite.alpha = 1f;
			animRatio = speed / 180f;
		}
	}

	private void rotationAnim()
	{
		switch (rotationDirection)
		{
		case Direction.XRight:
			base.transform.Rotate(new Vector3(0f - speed, 0f, 0f));
			break;
		case Direction.XLeft:
			base.transform.Rotate(new Vector3(speed, 0f, 0f));
			break;
		case Direction.YRight:
			base.transform.Rotate(new Vector3(0f, 0f - speed, 0f));
			break;
		case Direction.YLeft:
			base.transform.Rotate(new Vector3(0f, speed, 0f));
			break;
		case Direction.ZRight:
			base.transform.Rotate(new Vector3(0f, 0f, 0f - speed));
			break;
		case Direction.ZLeft:
			base.transform.Rotate(new Vector3(0f, 0f, speed));
			break;
		}
		if (playAlphaAnim && null != mySprite)
		{
			alphaHandler();
		}
		Invoke("rotationAnim", 0.05f);
	}

	/// <summary>
	/// Alpha moves by speed / 180 per tick and bounces at 0 and 1, starting downward from 1; with
	/// speed 0.4 one full fade takes 450 ticks, about 22.5 seconds.
	/// </summary>
	private void alphaHandler()
	{
		float num = mySprite.alpha + (float)direction * animRatio;
		if (num < 0f)
		{
			num = 0f;
			direction = 1;
		}
		else if (num > 1f)
		{
			num = 1f;
			direction = -1;
		}
		mySprite.alpha = num;
	}
}

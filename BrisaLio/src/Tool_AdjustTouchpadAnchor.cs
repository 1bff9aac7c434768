/*
 * Picks the touch pad anchor offset by screen aspect: 1024x768 (1.33) gets (-0.12, 0.15), and
 * 1920x1080 (1.78) gets (-0.1, 0.19).
 */
using UnityEngine;

public class Tool_AdjustTouchpadAnchor : MonoBehaviour 
{
	UIAnchor _a;

	void Awake()
	{
		_a = GetComponent<UIAnchor>();
	}

	void Start () 
	{
		if( _a )
		{
			if(Screen.width/(float)Screen.height < 1.3666667f)
			{
				_a.relativeOffset = new Vector2(-0.12f, 0.15f);
			}
			else
			{
				_a.relativeOffset = new Vector2(-0.1f, 0.19f);
			}

		}
	}

}

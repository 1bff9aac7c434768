/*
 * Scales this object once at Start from the truncated height/width percentage: 71–75 gives 0.8,
 * 59–70 gives 0.9, anything else 1.
 */
using UnityEngine;

public class C_TalkAutoRange : MonoBehaviour
{
	private void Start()
	{
		var num = (int)((float)Screen.height / (float)Screen.width * 100f);
		if (num > 70 && num <= 75)
		{
			base.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		}
		else if (num > 58 && num <= 70)
		{
			base.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
		}
		else
		{
			base.transform.localScale = Vector3.one;
		}
	}
}

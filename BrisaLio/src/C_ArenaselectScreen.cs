/*
 * Scales this object to the screen shape at start. Height over width is taken as a whole percent:
 * above 70 up to 75 gives 0.75, above 58 up to 70 gives 0.85, anything else gives 1. For example,
 * 1536×2048 gives 75, so the scale is 0.75.
 */
using UnityEngine;

public class C_ArenaselectScreen : MonoBehaviour {
	void Start () {
        int aspectPercent = (int)(Screen.height * 1.0f / Screen.width * 100f);
        if (aspectPercent > 70 && aspectPercent <= 75)
        {
            transform.localScale = new Vector3(0.75f,0.75f,0.75f);
        }
        else if (aspectPercent > 58 && aspectPercent <= 70)
        {
            transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
        }
        else
        {
            transform.localScale = Vector3.one;
        }
    }
}

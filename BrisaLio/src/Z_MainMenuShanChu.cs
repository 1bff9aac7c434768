/*
 * Sets this object's local position once at Start, using the same integer height×100/width bands
 * as the create-player layout. For example, 960×640 gives 66 and selects (-53, -33, 0).
 */
using UnityEngine;

public class Z_MainMenuShanChu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int a = Screen.height * 100 / Screen.width;
		
			if (a > 70 && a <= 75)
			{
				this.transform.localPosition = new Vector3(-58, -58, 0);
			}
			else if (a > 58 && a <= 62)
			{
				this.transform.localPosition = new Vector3(0, -33, 0);
			}
			else if (a > 62 && a <= 66)
			{
				this.transform.localPosition = new Vector3(-53, -33, 0);
			}
			else
			{
				this.transform.localPosition = new Vector3(0, -15, 0);
			}
		
	}

}

/*
 * At start, sets uniform scale 0.8 or 0.9 when the truncated height*100/width lies in 71–75 or
 * 59–66 (1024x768 gives 75), else 1.
 */
using UnityEngine;

public class G_AutoAjustRatio : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int ratio = Screen.height * 100 / Screen.width;
		if(ratio > 70 && ratio <= 75){
			transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		}else if(ratio > 58 && ratio <= 66){
			transform.localScale = new Vector3(0.9f,0.9f,0.9f);
		}else{
			transform.localScale = Vector3.one;
		}
	}

}

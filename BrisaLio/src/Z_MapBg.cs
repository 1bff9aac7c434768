/*
 * SetBgSp shows the first k background sprites, hides the rest and returns k. k runs from 1 to 7
 * and is picked by thresholds on max_x; for example, max_x 2000 gives 3.
 */
using UnityEngine;

public class Z_MapBg : MonoBehaviour {

	public UISprite[] bg_sps;
	// Use this for initialization
	void Start () {
	
	}

	public int SetBgSp(float max_x)
	{
		int k = 1;
		if(max_x < 500f){
			k = 1;
		}else if(max_x < 1470f){
			k = 2;
		}else if(max_x < 2400f){
			k = 3;
		}else if(max_x < 3400f){
			k = 4;
		}else if(max_x < 4400f){
			k = 5;
		}else if(max_x < 5200f){
			k = 6;
		}else{
			k = 7;
		}
		for(int i=0;i<bg_sps.Length;i++)
		{
			if(i<k){
				bg_sps[i].gameObject.SetActive(true);
			}else{
				bg_sps[i].gameObject.SetActive(false);
			}
		}
		return k;
	}
}

/*
 * SetDir flips the tab column. Direction 0 rotates each background by 90 degrees and places the
 * column at x 18; any other value rotates by -90 and uses x 373. wz_sps must be at least as long
 * as bg_sps.
 */
using UnityEngine;

public class Z_Tip_EquipLeftButtons : MonoBehaviour {

	public UISprite[] bg_sps;
	public UISprite[] wz_sps;
	
	
	void Start () {
	
	}
	
	
	public void SetDir (int dir) {  //0左  1右
		
		for (int i = 0; i < bg_sps.Length; i++) {
			if(dir == 0){
				bg_sps[i].transform.localEulerAngles = new Vector3(0,0,90);
				wz_sps[i].transform.localPosition = new Vector3(-8,0,0);				
			}else{
				bg_sps[i].transform.localEulerAngles = new Vector3(0,0,-90);
				wz_sps[i].transform.localPosition = new Vector3(-12,0,0);				
			}
		}
		
		if(dir == 0){
			this.transform.localPosition = new Vector3(18,0,0);			
		}else{
			this.transform.localPosition = new Vector3(373,0,0);			
		}
	
	}
}

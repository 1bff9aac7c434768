/*
 * One tab button. Select swaps the background sprite and shifts the text and completion badge
 * vertically to mark selection. UpdateWancheng shows or hides a badge holding the completed count.
 */
using UnityEngine;

public class Z_ChengJiu_UpBtnsButton : MonoBehaviour {
	public UISprite bg_sp;
	public Transform wz_tran;
	public Transform label_tran;
	private UILabel label;
	
	public GameObject wancheng_go;
	public UISprite wancheng_num_sp;
	public UISprite wancheng_num_jia;
	// Use this for initialization
	void Start () {
	
	}
	
	public void Select(bool isSelect){
		if(label == null){
			label = label_tran.GetComponent<UILabel>();			
		}
		
		if(isSelect){
			bg_sp.spriteName = "com_bg_red01";
			wz_tran.localPosition = new Vector3(0,0,0);
			// The badge is optional; buttons without one just skip the badge step.
			if(wancheng_go != null){
				wancheng_go.transform.localPosition = new Vector3(wancheng_go.transform.localPosition.x,7,wancheng_go.transform.localPosition.z);
			}
		}else{
			bg_sp.spriteName = "com_bg_red02";
			wz_tran.localPosition = new Vector3(0,-1.5f,0);
			if(wancheng_go != null){
				wancheng_go.transform.localPosition = new Vector3(wancheng_go.transform.localPosition.x,3,wancheng_go.transform.localPosition.z);
			}
		}
	}
	
	public void UpdateWancheng(int num){
		if(wancheng_go != null){
			// A count of 0 hides the badge. Counts 1 to 9 use the sprite with that digit. Counts
			// of 10 or more show the 9 sprite with the plus sprite enabled, so 12 displays as 9
			// plus.
			if(num == 0){
				wancheng_go.SetActive(false);
			}else{
				int nn = num ;
				if(nn<10){
					wancheng_num_sp.spriteName = "forge_"+nn;
					wancheng_num_jia.enabled = false;
				}else{
					wancheng_num_sp.spriteName = "forge_9";
					wancheng_num_jia.enabled = true;
				}
				wancheng_go.SetActive(true);
			}
		}
	}
}

/*
 * Styles a button as open or closed by swapping its background sprite and setting wz_tran's local
 * y to -3 when open or -4 when closed.
 */
using UnityEngine;

public class Z_DuiBiFuncBtn : MonoBehaviour {

	public UISprite bg;
	public Transform wz_tran;

	private Transform myTransform;

	// Use this for initialization
	void Start () {
	
	}

	//初始化
	public void Init(bool isOpen){
		myTransform = transform;
		if(isOpen){
			bg.spriteName = "com_bg_red01";
			wz_tran.localPosition = new Vector3(wz_tran.localPosition.x,-3,wz_tran.localPosition.z);
		}else{
			bg.spriteName = "com_bg_red02";
			wz_tran.localPosition = new Vector3(wz_tran.localPosition.x,-4,wz_tran.localPosition.z);
		}
	}
}

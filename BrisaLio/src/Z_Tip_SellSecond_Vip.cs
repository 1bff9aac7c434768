/*
 * Shows a VIP level as digit sprites plus a line of text; Init splits levels of 10 or more into
 * units and tens, so 12 gives vip_2 and vip_1.
 */
using UnityEngine;

public class Z_Tip_SellSecond_Vip : MonoBehaviour {

	public UISprite vip_one;
	public UISprite vip_ten;
	public UILabel label;

	void Start () {
	
	}

	public void Init(int vip_num , string str){

		if(vip_num >= 10){
			int one = vip_num % 10;
			int ten = vip_num / 10;
			vip_one.spriteName = "vip_" + one;
			vip_ten.spriteName = "vip_" + ten;
		}else{
			vip_one.enabled = false;
			vip_ten.spriteName = "vip_" + vip_num;
		}

		label.text = str;
	}
}

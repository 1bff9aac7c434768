/*
 * Shows a labeled level number with one or two digit sprites. Init picks the label text by wz_type
 * and colors the digits: for types 0 and 2 they are red when the player's level is below num and
 * white otherwise, and type 1 is always white.
 */
using UnityEngine;

public class Z_Tip_UseLvNum : MonoBehaviour {

	public UILabel wa_label;
	public UISprite num01_sp;
	public UISprite num02_sp;

	void Start () {
	
	}

	public void SetShow(bool isShow)
	{
		if(isShow)
		{
			this.gameObject.SetActive(true);
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}


	public void Init(int wz_type = 0 , int num = 0)
	{
		string plt_str = string.Empty;

		if(wz_type == 0){

			plt_str = Z_Tools.ui_chars_get("shiyongdengji") + ":  ";

			SetSpColor(num);

		}else if(wz_type == 1){

			plt_str = Z_Tools.ui_chars_get("dengji") + "  ";
			num01_sp.color = Color.white;
			num02_sp.color = Color.white;

		}else if(wz_type == 2){

			plt_str = Z_Tools.ui_chars_get("zhuangbeidengji") + ":  ";

			SetSpColor(num);

		}

		string str = num.ToString();

		wa_label.text = plt_str;

		// Only the first two characters are used, so 123 would show 1 and 2; a single digit goes
		// on num02_sp, num01_sp is hidden and the label shifts right by 20.
		if(str.Length >= 2){
			num01_sp.enabled = true;
			num02_sp.enabled = true;
			num01_sp.spriteName = "tip_lv_" + str.Substring(0 , 1);
			num02_sp.spriteName = "tip_lv_" + str.Substring(1 , 1);

			wa_label.transform.localPosition = new Vector3( 0, wa_label.transform.localPosition.y , wa_label.transform.localPosition.z);
		}else{
			num01_sp.enabled = false;
			num02_sp.enabled = true;
			num02_sp.spriteName = "tip_lv_" + str;

			wa_label.transform.localPosition = new Vector3(20, wa_label.transform.localPosition.y , wa_label.transform.localPosition.z);
		}


	}

	public void SetSpColor(int num)
	{
		int hall_lv = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
		
		if(hall_lv >= num){
			num01_sp.color = Color.white;
			num02_sp.color = Color.white;
		}else{
			num01_sp.color = Color.red;
			num02_sp.color = Color.red;
		}
	}

}

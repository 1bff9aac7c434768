/*
 * Fills a popup with one doushi's shengji and jinjie requirements, set against the player's doushi
 * and douyu counts and arena level. UpdateShengJiTip must run first. It stores the doushi, the
 * counts, the player manager and the jihuo tip, fills every label and sets isCanShengji and
 * isCanJinJie, which gate ShengJiBtn and JinJieBtn. Each button is greyed or whitened to match,
 * and two flashing sprites are shown when their fill bars end at exactly 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class Z_Role_DoushiShengji : MonoBehaviour {

	public UILabel doushi_name;
	public UILabel pk_lv_name;
	public UILabel doushi_num_label;
	public UILabel need_doushi_num_label;
	public UILabel need_douyu_num_label;
	public UILabel need_pk_lv_label;
	public UISprite need_doushi_num_sp;
	public Z_SpShanShuo shanshuo_sp;
	public UISprite doushi_lv_sp;
	public Z_SpShanShuo lv_shanshuo_sp;

	public UISprite pk_doushi_bg;
	public UISprite pk_lv_wz;
	public UISprite pk_num_wz;
	public UILabel[] info_labels;

	public UISprite shengji_bg_sp;
	public UILabel shengji_label;
	public UISprite jinjie_bg_sp;
	public UILabel jinjie_label;

	public GameObject jinjie_betn_go;
	public GameObject dingjie_label_go;

	public Transform doushi_icon_tran;

	static public bool isDouShiSHengji = false;

	Z_Player_Manager player_manager;

	int player_pk_lv;
	int doushi_num;
	int douyu_num;

	bool isCanShengji;
	bool isCanJinJie;
	bool isManJi;
	Z_Player_DouShi current_doushi;
	Z_Role_ChengHaoTip jihuo_tip;

	bool isMan;

	// Use this for initialization
	void Start () {
	
	}

	public void UpdateShengJiTip(Z_Role_ChengHaoTip m_jihuo_tip,Z_Player_DouShi m_Doushi,int dshi_num,int dyu_num,Z_Player_Manager player,bool m_isMan) {
		isMan = m_isMan;
		player_manager = player;
		current_doushi = m_Doushi;
		jihuo_tip = m_jihuo_tip;
		doushi_num = dshi_num;
		douyu_num = dyu_num;

		UpdateInfoLabels();

		int pk_lv = player_manager.getPlayeInfo ().getAreanLv ();
		player_pk_lv = pk_lv;

		string pkLvSpriteName = "douzhe";
		string pkNumSpriteName = "pk_lv_1_0";
		// The arena level picks a tier sprite in bands of five: 1–5, 6–10, and so on up to 26–30.
		// Levels of 31 and above keep the first band's defaults.
		if (pk_lv < 6) {
			pkLvSpriteName = "douzhe";
			pkNumSpriteName = "pk_lv_1_0";
		}else if (pk_lv < 11) {
			pkLvSpriteName = "mingren";
			pkNumSpriteName = "pk_lv_2_0";	
		}else if (pk_lv < 16) {
			pkLvSpriteName= "yinghao";
			pkNumSpriteName = "pk_lv_3_0";
		}else if (pk_lv < 21) {
			pkLvSpriteName = "zhanhun";
			pkNumSpriteName = "pk_lv_4_0";
		}else if (pk_lv < 26) {
			pkLvSpriteName = "bawang";
			pkNumSpriteName = "pk_lv_5_0";
		}else if (pk_lv < 31) {
			pkLvSpriteName = "wushuang";
			pkNumSpriteName = "pk_lv_6_0";
		}

		pk_lv_wz.spriteName = pkLvSpriteName;
		// Position within the band, from 1 to 5. Level 7 gives 2, so "pk_lv_2_02". Level 10 gives
		// 0, which becomes 5, so "pk_lv_2_05".
		int key = pk_lv % 5;
		if ((pk_lv % 5) == 0) {
			key = 5;
		}
		pk_num_wz.spriteName = pkNumSpriteName + key;

		pk_doushi_bg.spriteName = player_manager.getPlayerDoushiManager ().GetDoushiPKBg (current_doushi);
		doushi_name.text = current_doushi.GetDouShiData ().getDoushiname ();
		pk_lv_name.text = Arena_Data_Control.getInstance().getArenadataByLv(pk_lv).getName();
		doushi_num_label.text = doushi_num.ToString();

		// Reset on every call, so values from an earlier doushi don't carry over.
		isCanShengji = false;
		isManJi = false;
		isCanJinJie = false;
		jinjie_betn_go.SetActive (true);
		dingjie_label_go.SetActive (false);

		Doushi next_doushi = current_doushi.GetNextDouShiData ();

		// With no next doushi, both buttons are grey, both bars are full and the manji and dingjie
		// texts are shown. The early return skips the flash toggles at the end, so they keep their
		// last state.
		if (next_doushi == null) {
			SetShengjiGray();
			shengji_label.text = "[a0a0a0]"+Z_Tools.ui_chars_get("manji")+"[-]";
			need_doushi_num_label.text = doushi_num+"/--";
			SetDoushiIcon();
			need_doushi_num_sp.fillAmount = 1;
			SetJinJieGray();
			need_douyu_num_label.text = douyu_num+"/--";
			need_pk_lv_label.text = string.Empty;
			doushi_lv_sp.fillAmount = 1;
			jinjie_betn_go.SetActive (false);
			dingjie_label_go.SetActive (true);
			return;
		}

		// Each requirement string is split into ints, and index 1 is taken as the needed count, so
		// the string needs at least two entries.
		int[] need_doushis = Z_Tools.SplitStringToIntArray (next_doushi.getShengjiitem());
		int[] need_doushis_j = Z_Tools.SplitStringToIntArray (next_doushi.getJinjieitem());
		int need_s_num = need_doushis[1];
		int shenji_pk_lv = next_doushi.getShengjilv();
		need_doushi_num_label.text = doushi_num+"/"+need_s_num.ToString();
		SetDoushiIcon();
		// Owned divided by needed, for example 2 of 4 gives 0.5.
		need_doushi_num_sp.fillAmount = (float)doushi_num/((float)need_s_num);
		// Position in a group of five levels: lv_index 3 gives 0.6, and lv_index 5 or 10 gives a
		// full bar.
		int key1 = current_doushi.lv_index % 5;
		if (key1 == 0) {
			key1 = 5;
		}
		doushi_lv_sp.fillAmount = key1/5f;

		// shengji is allowed only in the JIHUO state, with enough doushi and an arena level of at
		// least the next doushi's shengji level. The MANJI state instead sets isManJi for jinjie.
		// Other states leave the shengji button colour as it was.
		if (current_doushi.state == Z_Player_DouShi.DOUSHI_STATE_JIHUO) {
			if (doushi_num>=need_s_num) {
				if (pk_lv>=shenji_pk_lv) {
					isCanShengji = true;
				}
			}

			if (isCanShengji) {
				SetShengjiWhite();
			}else {
				SetShengjiGray();
			}
		}else if (current_doushi.state == Z_Player_DouShi.DOUSHI_STATE_MANJI) {
			SetShengjiGray();
			shengji_label.text = "[a0a0a0]"+Z_Tools.ui_chars_get("manji")+"[-]";
			need_doushi_num_label.text = doushi_num+"/--";
			SetDoushiIcon();
			need_doushi_num_sp.fillAmount = 1f;
			isManJi = true;
		}

		// The jinjie target is looked up by this doushi's id, apart from the next-level data used
		// above.
		Doushi nextJinJieDoushi = DoushiControl.getInstance().GetJinJieDoushiData(current_doushi.GetDouShiData().getDoushiid());

		if (nextJinJieDoushi == null) {
			SetJinJieGray();
			need_douyu_num_label.text = douyu_num+"/--";
			need_pk_lv_label.text = string.Empty;
			doushi_lv_sp.fillAmount = 1;
			jinjie_betn_go.SetActive (false);
			dingjie_label_go.SetActive (true);
		}else {
			int[] need_doushis_2 = Z_Tools.SplitStringToIntArray (nextJinJieDoushi.getJinjieitem());
			int need_douyu_num = need_doushis_2[1];
			
			int jinjie_pk_lv = nextJinJieDoushi.getJinjielv();
			
			need_douyu_num_label.text = douyu_num+"/"+need_douyu_num.ToString();

			// A jinjie level of 0 is shown by the name of arena level 1 and compared as 1.
			if (jinjie_pk_lv == 0) {
				jinjie_pk_lv = 1;
			}

			need_pk_lv_label.text = Z_Tools.ui_chars_get("xuyaoxxcainengjinjie").Replace("XX",Arena_Data_Control.getInstance().getArenadataByLv(jinjie_pk_lv).getName());

			// For this target id, the label shows "--", but the check below still compares against
			// need_douyu_num.
			if (nextJinJieDoushi.getDoushiid() == 25) {
				need_douyu_num_label.text = douyu_num+"/--";
			}

			// jinjie needs the MANJI state, enough douyu and a high enough arena level. Every
			// other case greys the button.
			if (isManJi) {
				if (douyu_num>=need_douyu_num) {
					if (pk_lv>=jinjie_pk_lv) {
						isCanJinJie = true;
						SetJinJieWhite();
					}else {
						SetJinJieGray();
					}
				}else {
					SetJinJieGray();
				}
			}else {
				SetJinJieGray();
			}
		}

		// The flash follows the final fill, which the branches above may have set to 1.
		if (need_doushi_num_sp.fillAmount == 1) {
			shanshuo_sp.show();
		}else {
			shanshuo_sp.hide();
		}

		if (doushi_lv_sp.fillAmount == 1) {
			lv_shanshuo_sp.show();
		}else {
			lv_shanshuo_sp.hide();
		}
	}


	/// <summary>
	/// Moves the icon 5 units further left for each character past three in the count label.
	/// Example: "12/30" is 5 characters, giving -56 - 10 = -66. It must run after that label's text
	/// is set.
	/// </summary>
	void SetDoushiIcon() {
		int num_len = need_doushi_num_label.text.Length;
		int offset = -56 - (num_len-3)*5;
		doushi_icon_tran.localPosition = new Vector3(offset,doushi_icon_tran.localPosition.y,doushi_icon_tran.localPosition.z);
	}

	void SetShengjiGray() {
		shengji_bg_sp.color = Color.gray;
		// The [a0a0a0]…[-] wrapper is NGUI colour markup that greys the text.
		shengji_label.text = "[a0a0a0]"+Z_Tools.ui_chars_get("shengji")+"[-]";
	}

	void SetShengjiWhite() {
		shengji_bg_sp.color = Color.white;
		shengji_label.text = Z_Tools.ui_chars_get("shengji");
	}

	void SetJinJieGray() {
		jinjie_bg_sp.color = Color.gray;
		jinjie_label.text = "[a0a0a0]"+Z_Tools.ui_chars_get("jinjie")+"[-]";
	}

	void SetJinJieWhite() {
		jinjie_bg_sp.color = Color.white;
		jinjie_label.text = Z_Tools.ui_chars_get("jinjie");
	}

	/// <summary>
	/// Hides every info label, then fills the label at each doushi's index for every doushi not in
	/// the NOJIHUO state. info_labels needs at least as many entries as all_doushi_list.
	/// </summary>
	public void UpdateInfoLabels() {
		for(int i = 0;i<info_labels.Length;i++) {
			info_labels[i].enabled = false;
		}
		for (int i = 0; i<player_manager.getPlayerDoushiManager ().all_doushi_list.Length; i++) {
			Z_Player_DouShi doushi = player_manager.getPlayerDoushiManager ().all_doushi_list[i];
			if (doushi.state != Z_Player_DouShi.DOUSHI_STATE_NOJIHUO) {
				string main_info = doushi.getMainInfo(doushi.lv_index);
				if (!string.IsNullOrEmpty(main_info)) {
					// The last character is cut before splitting. A null or empty string skips the
					// cut.
					main_info = main_info.Remove(main_info.Length - 1);
				}
				int[] lv_info_arr = Z_Tools.SplitStringToIntArray (main_info);
				// Values are read as triples, and the middle one indexes Const.equipchars_text.
				// Each triple overwrites the same label, so only the last one stays visible.
				// Example: 2,5,30 shows entry 5 followed by "+30".
				for (int index = 0; index<lv_info_arr.Length/3; index++) {
					int start = index*3;
					int lv_index = lv_info_arr[start];
					int info_index = lv_info_arr[start + 1];
					string name = Const.equipchars_text[info_index].ToString();
					int level = lv_info_arr[start + 2];
					info_labels[i].text = name + "+" + level;
					info_labels[i].enabled = true;
				}
			}
		}
	}

	void ShengJiBtn() {
		if (isCanShengji) {
			// Sends the request and shows the wait dialog only when UpdateShengJiTip allowed it.
			NetworkManager.getInstants().DoushiShengji (current_doushi);
			C_WaiteControl.ShowDialog();
		}
	}

	void JinJieBtn() {
		if (isCanJinJie) {
			// The next entry in all_doushi_list is the jinjie target, and at the end of the list
			// nothing happens. The jihuo tip is opened with the stored counts, then this popup
			// hides itself.
			int doushi_index = current_doushi.index_in_all_doushi+1;
			if (doushi_index<player_manager.getPlayerDoushiManager().all_doushi_list.Length) {
				Z_Player_DouShi nextJinJieDoushi = player_manager.getPlayerDoushiManager().all_doushi_list[doushi_index];
				jihuo_tip.Init(nextJinJieDoushi,doushi_num,douyu_num,player_pk_lv,player_manager,false);
				jihuo_tip.show();
				hideBtn();
			}
		}
	}

	public void show() {
		gameObject.SetActive (true);
	}

	public void hideBtn() {
		gameObject.SetActive (false);
	}
}

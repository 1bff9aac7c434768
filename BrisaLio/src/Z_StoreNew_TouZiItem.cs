/*
 * Drives one entry of a store page, showing either a purchase panel or a level-reward row
 * depending on the owning Z_StoreNew_TouZi's touzi_type. Init must run first: it stores the owner,
 * the LingJiangData record and the level index, resets the claim state and effects, then either
 * styles the purchase panel or calls UpdateInfo. UpdateInfo works out get_type from the player's
 * level and claim record, and FuncBtn reads that value to pick a tip or call GetTZ. In purchase
 * mode FuncBtn opens a confirmation tip whose callback is BuyTZ, which starts the store purchase
 * for touzi_id.
 */
using UnityEngine;

/// <summary>
/// 投资
/// </summary>
public class Z_StoreNew_TouZiItem : MonoBehaviour {
	//item_go
	public GameObject item_go;
	public UILabel number_label;
	public UILabel need_lv_label;
	public UISprite icon_sp;

	//buy_go
	public GameObject buyl_go;
	public UILabel label01;
	public UILabel label02;
	public UILabel label03;
	public UILabel label04;
	public UILabel label05;
	public Transform rmb_tran;

	public UILabel func_btn_label;
	public UISprite func_btn_wz_sp;
	public UISprite func_btn_bg;

	public int touzi_id;
	public int buy_diamond_num;

	Z_StoreNew_TouZi touzi;
	
	LingJiangData data;
	int need_lv_index;
	int need_lv;
	int diamond_num;


	//Buy
	public UISprite[] touzi_buy_bg;
	public UISprite touzi_buy_icon_bg;
	public UISprite touzi_buy_bei_sp;
	public UISprite touzi_buy_bei_sp_ios;

	public Transform touzi_buy_fanhuan_tran;
	public UISprite[] touzi_buy_fanhuan_num_sps;

	public GameObject[] touzi_buy_eff_gos;

	/// <summary>
	/// Written only by Init, which resets it to 0, and by UpdateInfo; it stays 0 in BUY_TZ mode,
	/// where FuncBtn does not read it.
	/// </summary>
	int get_type;//0 等级不够 1已经达到等级可以领取 2已经领取

	void Start () {
	
	}

	/// <summary>
	/// Both type branches read data, so a record is required despite the null default;
	/// need_lv_index chooses the entry in the record's level and reward lists.
	/// </summary>
	public void Init(Z_StoreNew_TouZi touzi,LingJiangData data = null,int need_lv_index = 0){
		gameObject.SetActive (true);

		this.touzi = touzi;

		this.data = data;
		this.need_lv_index = need_lv_index;
		
		// Reset so that an item shown again does not keep a previous claim state or button style.
		get_type = 0;

		func_btn_bg.color = Color.white;
		func_btn_bg.spriteName = "item_btn_01";

		// Hide every effect so that only the one picked by the describe branch below is visible;
		// indices 0 to 2 are used, so the array needs at least three entries.
		for (int i=0; i<touzi_buy_eff_gos.Length; i++) {
			touzi_buy_eff_gos[i].SetActive(false);
		}

		if (touzi.touzi_type == Z_StoreNew_TouZi.TOUZI_TYPE.BUY_TZ) {
			item_go.SetActive(false);
			buyl_go.SetActive(true);

			// Only element 1 of this parsed list is used, as the return amount, so getItem3 must
			// yield at least two numbers.
			int[] buy_diamond_num_z = Z_Tools.SplitStringToIntArray(data.getItem3());
			
			if(data.getDescribe().Equals("touzi01")){
				for (int i=0; i<touzi_buy_bg.Length; i++) {
					touzi_buy_bg[i].spriteName = "touzi_bg01";
				}
				touzi_buy_icon_bg.spriteName = "touzi_qian01";
				touzi_buy_bei_sp.spriteName = "touzi_bei03";

				touzi_buy_bei_sp.gameObject.SetActive(true);
				touzi_buy_bei_sp_ios.gameObject.SetActive(false);
				// On the "apple_ios" channel the normal multiplier sprite is swapped for its _ios
				// counterpart.
				if(PlayerDevID.getInstants().channelID.Equals("apple_ios")){
					touzi_buy_bei_sp.gameObject.SetActive(false);
					touzi_buy_bei_sp_ios.gameObject.SetActive(true);
					touzi_buy_bei_sp_ios.spriteName = "touzi_bei03_ios";
				}

				touzi_buy_eff_gos[0].SetActive(true);

			}else if(data.getDescribe().Equals("touzi02")){
				for (int i=0; i<touzi_buy_bg.Length; i++) {
					touzi_buy_bg[i].spriteName = "touzi_bg02";
				}
				touzi_buy_icon_bg.spriteName = "touzi_qian02";
				touzi_buy_bei_sp.spriteName = "touzi_bei04";

				touzi_buy_bei_sp.gameObject.SetActive(true);
				touzi_buy_bei_sp_ios.gameObject.SetActive(false);
				if(PlayerDevID.getInstants().channelID.Equals("apple_ios")){
					touzi_buy_bei_sp.gameObject.SetActive(false);
					touzi_buy_bei_sp_ios.gameObject.SetActive(true);
					touzi_buy_bei_sp_ios.spriteName = "touzi_bei04_ios";
				}

				touzi_buy_eff_gos[1].SetActive(true);
			}else{
				for (int i=0; i<touzi_buy_bg.Length; i++) {
					touzi_buy_bg[i].spriteName = "touzi_bg03";
				}
				touzi_buy_icon_bg.spriteName = "touzi_qian03";
				touzi_buy_bei_sp.spriteName = "touzi_bei05";

				touzi_buy_bei_sp.gameObject.SetActive(true);
				touzi_buy_bei_sp_ios.gameObject.SetActive(false);
				if(PlayerDevID.getInstants().channelID.Equals("apple_ios")){
					touzi_buy_bei_sp.gameObject.SetActive(false);
					touzi_buy_bei_sp_ios.gameObject.SetActive(true);
					touzi_buy_bei_sp_ios.spriteName = "touzi_bei05_ios";
				}
				touzi_buy_eff_gos[2].SetActive(true);
			}
			
			// The amount is drawn as one digit sprite per character, e.g. 250 enables sprites
			// "pk_lv_2", "pk_lv_5", "pk_lv_0"; digits beyond the sprite count are dropped.
			string buy_fanhuan_str = buy_diamond_num_z[1].ToString();
			//返还数字
			for (int i = 0; i < touzi_buy_fanhuan_num_sps.Length; i++) {
				//隐藏所有数字
				touzi_buy_fanhuan_num_sps[i].enabled = false;
			}
			for (int i = 0; i < buy_fanhuan_str.Length; i++) {
				//截取字符串
				string number_str = buy_fanhuan_str.Substring(i, 1);
				if(i < touzi_buy_fanhuan_num_sps.Length){
					touzi_buy_fanhuan_num_sps[i].spriteName = "pk_lv_"+number_str;
					touzi_buy_fanhuan_num_sps[i].enabled = true;
				}
			}
			// Shifts the digit group left 8 units per digit, e.g. three digits give x = 50 - 24 =
			// 26, keeping it centred as the amount grows.
			touzi_buy_fanhuan_tran.localPosition = new Vector3(50-(buy_fanhuan_str.Length*8),touzi_buy_fanhuan_tran.localPosition.y,touzi_buy_fanhuan_tran.localPosition.z);

			// The price label uses the public buy_diamond_num field, not the record.
			label02.text = buy_diamond_num + "";
		}else if(touzi.touzi_type == Z_StoreNew_TouZi.TOUZI_TYPE.GET_TZ){
			UpdateInfo();
		}
	}

	/// <summary>
	/// In GET_TZ mode this relies on get_type having been set by UpdateInfo.
	/// </summary>
	void FuncBtn(){
		if (touzi.touzi_type == Z_StoreNew_TouZi.TOUZI_TYPE.BUY_TZ) {
			string content = Z_Tools.ui_chars_get("touzitip01");

			Z_BaseTip01.ShowBaseTip01(BuyTZ,null,content);
		} else if (touzi.touzi_type == Z_StoreNew_TouZi.TOUZI_TYPE.GET_TZ) {
			if(get_type==0){
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dengjibuzuwufalingqu"));
			}else if(get_type == 1){
				GetTZ();
			}else if(get_type == 2){
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("yilingqu"));
			}
		}
	}

	/// <summary>
	/// 购买投资
	/// </summary>
	public void BuyTZ(){
		LocalApi.buyIapFromStore(touzi_id);
	}

	/// <summary>
	/// 领取投资奖励
	/// </summary>
	public void GetTZ(){
		NetworkManager.getInstants().TouZiGet(need_lv_index);
	}

	public void UpdateInfo(){
		// The record's condition list holds one required level per entry, e.g. with need_lv_index
		// 2 the third number is the level.
		int need_lv_n = Z_Tools.SplitStringToIntArray (data.getTiaoJian ())[need_lv_index];

		// Rewards are '#'-separated segments, one per level entry; element 1 of the chosen segment
		// is the amount shown in number_label.
		string get_number_str = data.getItem1().Split('#')[need_lv_index];
		int[] get_number = Z_Tools.SplitStringToIntArray(get_number_str);

		need_lv = need_lv_n;
		diamond_num = get_number[1];

		
		if (Z_Player_Manager.getInstants().getPlayeInfo ().getActorlv () >= need_lv_n) {
			get_type = 1;
		} else {
			get_type =0;
		}

		//判断是否领取过
		string get_touzi_info = Z_Player_Manager.getInstants ().getPlayeInfo ().getTouZiInfo();
		int[] get_touzi_info_array = Z_Tools.SplitStringToIntArray(get_touzi_info);
		// Starts at 1, so the first number of the stored info is never compared; any later entry
		// equal to the required level marks the claim as taken and overrides the level check.
		for (int i = 1; i < get_touzi_info_array.Length; i++) {
			int n = get_touzi_info_array[i];
			if (need_lv_n == n){
				get_type = 2;
			}
		}



		// Colours, texts and sprite scale are reset here before the state branches, since the item
		// may be refreshed in another state.
		need_lv_label.color = Color.white;
		need_lv_label.text = need_lv_n+Z_Tools.ui_chars_get("ji")+" "+Z_Tools.ui_chars_get("lingqu");
		number_label.text = diamond_num+"";
		item_go.SetActive(true);
		buyl_go.SetActive(false);

		func_btn_label.text = Z_Tools.ui_chars_get("lingqu");
		func_btn_wz_sp.spriteName = "wz_lingqu";
		func_btn_wz_sp.transform.localScale = new Vector3(56,24,1);

		if (get_type == 1) {
			func_btn_bg.color = Color.white;
			func_btn_label.color = Color.white;
			func_btn_bg.spriteName = "item_btn_01";
		} else if (get_type == 2) {
			func_btn_label.color = Color.gray;
			func_btn_bg.spriteName = "item_btn_02";
			func_btn_label.text = Z_Tools.ui_chars_get("yilingqu");

			func_btn_wz_sp.spriteName = "wz_yilingqu";
			func_btn_wz_sp.transform.localScale = new Vector3(70,24,1);
		} else {
			func_btn_label.color = Color.gray;
			need_lv_label.color = Color.red;
			func_btn_bg.spriteName = "item_btn_02";
		}


	}
}

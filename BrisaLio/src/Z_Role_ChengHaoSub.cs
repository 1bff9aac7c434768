/*
 * Sets up one title entry. Init caches its inputs, builds the title name and number sprites from
 * the player's arena level, and sets the button's sprite, colour and collider. These follow the
 * entry's state (not activated, activated or maxed) compared with item counts and level
 * requirements. chenghaoBtn later opens the activation or upgrade tip with the values that Init
 * cached.
 */
using UnityEngine;

public class Z_Role_ChengHaoSub : MonoBehaviour {

	public UISprite chenghao_bg_sp;
	public UISprite chenghao_name_sp;

	public UISprite chenghao_num_sp;

	public UISprite chenghao_none;

	public UILabel lv_label;
	public UILabel info_label;
	
	public UISprite chenghao_btn_state;

	BoxCollider chenghao_btn_box;

	//tip
	public Z_Role_ChengHaoTip chenghao_tip;
	public Z_Role_ChengHaoTipShengji chenghao_tip_shengji;
	
	Z_Player_DouShi doushi;
	bool isCanJiHuo;
	bool isCanShengji;
	
	int player_pk_lv;
	int doushi_num;
	int douyu_num;

	Z_Player_Manager player_manager;
	// Use this for initialization
	void Start () {
	
	}
	
	public void Init(Z_Player_DouShi m_Doushi,int dshi_num,int dyu_num,Z_Player_Manager player,bool isOtherInfo)
	{
		player_manager=player;
		doushi=m_Doushi;
		doushi_num=dshi_num;
		douyu_num=dyu_num;
		if(doushi==null)
		{
			return;
		}
		if(chenghao_btn_box==null)
		{
			// The button collider is looked up once on the button's parent and then reused.
			chenghao_btn_box=chenghao_btn_state.transform.parent.GetComponent<BoxCollider>();
		}

		chenghao_btn_box.enabled=true;

		int player_pk_lv=player_manager.getPlayeInfo().getAreanLv();
		this.player_pk_lv=player_pk_lv;

		string pk_name="douzhe";
		string pk_num_sp_name="pk_lv_1_0";
		
		// Arena levels fall into bands of five: below 6, below 11, and so on up to below 31. Level
		// 31 and above keep the first band's names.
		if(player_pk_lv<6)
		{
			pk_name="douzhe";
			pk_num_sp_name="pk_lv_1_0";
		}
		else if(player_pk_lv<11)
		{
			pk_name="mingren";
			pk_num_sp_name="pk_lv_2_0";
		}
		else if(player_pk_lv<16)
		{
			pk_name="yinghao";
			pk_num_sp_name="pk_lv_3_0";
		}
		else if(player_pk_lv<21)
		{
			pk_name="zhanhun";
			pk_num_sp_name="pk_lv_4_0";
		}
		else if(player_pk_lv<26)
		{
			pk_name="bawang";
			pk_num_sp_name="pk_lv_5_0";
		}
		else if(player_pk_lv<31)
		{
			pk_name="wushuang";
			pk_num_sp_name="pk_lv_6_0";
		}

		chenghao_name_sp.spriteName=pk_name;

		// The number suffix runs from 1 to 5: level % 5, with 0 mapped to 5. For example, level 7
		// gives "pk_lv_2_02" and level 10 gives "pk_lv_2_05".
		int num_sp_index=player_pk_lv%5;
		if(num_sp_index==0)
		{
			num_sp_index=5;
		}
		chenghao_num_sp.spriteName=pk_num_sp_name+num_sp_index;

		bool is_jihuo_doushi=player_manager.getPlayerDoushiManager().isJiHuoDouShi();
		// The title sprites show only when the manager reports any activated entry; otherwise the
		// placeholder sprite shows.
		if(is_jihuo_doushi)
		{
			chenghao_name_sp.enabled=true;
			chenghao_num_sp.enabled=true;
			chenghao_none.enabled=false;
		}
		else
		{
			chenghao_name_sp.enabled=false;
			chenghao_num_sp.enabled=false;
			chenghao_none.enabled=true;
		}
		
		Doushi dou_shi_data=doushi.GetDouShiData();
		if(dou_shi_data==null)
		{
			// This logs the missing data and leaves the rest of this entry as it was.
			Z_Tools.DebugLogError("sdfs:"+doushi.lv_index);
			return;
		}
		// Each requirement string is parsed to integers, and element [1] is the required count, so
		// each string needs at least two numbers.
		int[] shengji_item=Z_Tools.SplitStringToIntArray(dou_shi_data.getShengjiitem());
		int[] jinjie_item=Z_Tools.SplitStringToIntArray(dou_shi_data.getJinjieitem());
		int doushi_shengji_num=shengji_item[1];

		int douyu_jinjie_num=jinjie_item[1];


		int doushi_shengji_player_pk_lv=dou_shi_data.getShengjilv();
		int douyu_jinjie_player_pk_lv=dou_shi_data.getJinjielv();




		// Used for the "LV." label of an activated entry; for example, lv_index 7 shows LV.2.
		int chenghao_index=doushi.lv_index%5;

		isCanJiHuo=false;
		isCanShengji=false;
		if(doushi.state==Z_Player_DouShi.DOUSHI_STATE_NOJIHUO)
		{
			// Activation needs both item counts and an arena level at least the advance level.
			// Upgrading needs only the first item count and the upgrade level.
			if(doushi_num>=doushi_shengji_num && douyu_num>=douyu_jinjie_num && player_pk_lv>=douyu_jinjie_player_pk_lv)
			{
				isCanJiHuo=true;
			}
			
			if(isCanJiHuo)
			{
				chenghao_btn_state.enabled=true;
				chenghao_btn_state.color=Color.white;
				chenghao_bg_sp.color=Color.white;
			}
			else
			{
				// When the entry is not ready, the button stays enabled but grey, so tapping it
				// still opens the tip that shows the shortfall.
				chenghao_btn_state.color=Color.gray;
				chenghao_bg_sp.color=Color.gray;
				chenghao_btn_state.enabled=true;
				chenghao_btn_box.enabled=true;
			}


			lv_label.enabled=false;
			info_label.enabled=false;
			chenghao_btn_state.spriteName="chenghao_tuo";
			chenghao_btn_state.transform.localScale=new Vector3(40,40,1);
		}
		else if(doushi.state==Z_Player_DouShi.DOUSHI_STATE_JIHUO)
		{
			if(doushi_num>=doushi_shengji_num && player_pk_lv>=doushi_shengji_player_pk_lv)
			{
				isCanShengji=true;
			}
			
			if(isCanShengji)
			{
				chenghao_btn_state.color=Color.white;
				chenghao_btn_state.enabled=true;
			}
			else
			{
				chenghao_btn_state.color=Color.gray;
				chenghao_btn_state.enabled=true;
				chenghao_btn_box.enabled=true;
			}
			chenghao_bg_sp.color=Color.white;
			lv_label.enabled=true;
			lv_label.text="LV."+chenghao_index;
			info_label.enabled=true;
			chenghao_btn_state.spriteName="chenghao_shengji";
			chenghao_btn_state.transform.localScale=new Vector3(40,40,1);
		}
		else if(doushi.state==Z_Player_DouShi.DOUSHI_STATE_MANJI)
		{
			// A maxed entry turns its collider off, so the button no longer responds.
			chenghao_btn_box.enabled=false;
			lv_label.enabled=true;
			lv_label.text="LV.5";
			info_label.enabled=true;
			chenghao_btn_state.spriteName="chenghao_manji";
			chenghao_btn_state.color=Color.white;
			chenghao_bg_sp.color=Color.white;
			chenghao_btn_state.transform.localScale=new Vector3(80,30,1);
		}
		
		if(doushi.state==Z_Player_DouShi.DOUSHI_STATE_JIHUO
         || doushi.state==Z_Player_DouShi.DOUSHI_STATE_MANJI)
		{
			int doushi_lv_index=doushi.lv_index;
			string main_info=doushi.getMainInfo(doushi_lv_index);
			// The main info holds three numbers: an id, an index into Const.equipchars_text, and
			// an amount. The label becomes name + "+" + amount.
			int[] main_parms=Z_Tools.SplitStringToIntArray(main_info);
			int property_id=main_parms[0];
			int property_name=main_parms[1];
			string wz_name_id=Const.equipchars_text[property_name].ToString();;
			int property_num=main_parms[2];
			info_label.text=wz_name_id+"+"+property_num;
		}
		// The name and number sprites copy the background colour, so greying the background greys
		// them too.
		chenghao_name_sp.color=chenghao_bg_sp.color;
		chenghao_num_sp.color=chenghao_bg_sp.color;


		// For another player, the button is hidden and its collider disabled after all the state
		// logic above.
		if(isOtherInfo)
		{
			chenghao_btn_box.enabled=false;
			chenghao_btn_state.enabled=false;
		}
		else
		{
			
		}
	}

	/// <summary>
	/// Opens the activation tip for a not-yet-activated entry, or the upgrade tip for an activated
	/// one, and hides the other tip. It uses the values cached by the last Init.
	/// </summary>
	void chenghaoBtn()
	{
		if(doushi.state==Z_Player_DouShi.DOUSHI_STATE_NOJIHUO)
		{
			chenghao_tip.Init(doushi,doushi_num,douyu_num,player_pk_lv,player_manager,false);
			chenghao_tip_shengji.hideBtn();
		}
		else if(doushi.state==Z_Player_DouShi.DOUSHI_STATE_JIHUO)
		{
			chenghao_tip_shengji.Init(doushi,doushi_num,douyu_num,player_pk_lv,player_manager);
			chenghao_tip.hideBtn();
		}
		else if(doushi.state==Z_Player_DouShi.DOUSHI_STATE_MANJI)
		{
			
		}
	}
}

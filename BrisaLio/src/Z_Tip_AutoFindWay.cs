/*
 * Drives the one-tap jump button on an item tip. ItemAutoFindWay reads the source field of the
 * item, equipment or soul data for an id and takes a label index and a function index from it. It
 * sets the button text and underline, then uses fixed rules and the player's open-function flags
 * to decide whether the button can be clicked. OnClick later reads the stored function index, npc
 * id and clickable flag. When the button is clickable, it closes open panels through HideAll and
 * opens the matching destination; otherwise it shows a tip. ItemAutoFindWay must run before
 * OnClick so that this state is set.
 */
using UnityEngine;

 /// <summary>
/// 	一键按钮
/// </summary>
public class Z_Tip_AutoFindWay : MonoBehaviour {

	public Transform auto_find_way_tran;										// 一键按钮
	public UILabel item_auto_label;												// 一键按钮名字
	public UISprite bai_line_sp;												// 一键按钮白色线条						
	
	private bool isAutoFindWayCanClick ;											//一键按钮是否可以点击
	
	/// <summary>
	/// Read only by the dungeon branches of OnClick, which do nothing while it is null.
	/// </summary>
	private G_LevelItemDropSearchInfo	levelItemDropSearchInfo;				//物品掉落信息
	
	private int   							AutoFindWay_label_index;			//一键文字前缀
	private int   							AutoFindWay_fun_index;			//一键功能前缀
	private int 								npc_id;							//物品对应的商店Npcid
	private int[] sources;														//读取到的跳转信息
	
	private int basic_id ;														//物品，装备，符石id
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// 	物品寻路方式
	/// </summary>
	/// <param name='m_basic_id'>
	/// 物品，装备，符石id
	/// </param>
	public void  ItemAutoFindWay ( int m_basic_id)
	{
		basic_id = m_basic_id;
		// The button is offered only in city levels. Elsewhere it is hidden and the rest of the
		// setup is skipped.
		if(G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_CITY)
		{
			auto_find_way_tran.gameObject.SetActive(false);
			isAutoFindWayCanClick = false;
			// -1 marks the non-city case. OnClick has an empty branch for it, and because the flag
			// is cleared nothing is opened.
			AutoFindWay_fun_index = -1;
			return ;
		}
		else
		{
			auto_find_way_tran.gameObject.SetActive(true);
		}
		
		// Item type 1 reads equipment data, type 3 reads soul data, and any other type reads
		// general item data. In each case the source string is split into integers.
		int type = Player_ItemInfo.getItemType (basic_id);
		if ( type == 1) {
			Z_Equip_data equipBasicInfo = Z_Equip_data_Control.getInstants ().getEquipDataByID (basic_id);
			sources = Z_Tools.SplitStringToIntArray (equipBasicInfo.getSource ());
		} else if ( type == 3) {	
			hunshuxing_Data hunshuxingInfo = hunshuxing_Data_Control.getInstants ().getHunshuxingDataByID (basic_id);
			sources = Z_Tools.SplitStringToIntArray (hunshuxingInfo.getSource ());
		} else {
			Z_Item_data	 itemDataInfo =  Z_Item_data_Control.getInstants ().getItemDataByID (basic_id);				
			sources = Z_Tools.SplitStringToIntArray (itemDataInfo.getSource ());	

		}
		isAutoFindWayCanClick = false;
		// Only a source of exactly two numbers is used: the first picks the label text and the
		// second the destination. Any other result, including null, hides the button. In that case
		// the function index keeps its earlier value, but the clickable flag stays false.
		if (sources !=null&& sources.Length == 2 ) {					
			AutoFindWay_label_index = sources [0];
			AutoFindWay_fun_index = sources [1];
			// The label index is formatted to two digits, so an index of 3 looks up the key
			// itemautofindway_03.
			string label_text = Z_Tools.ui_chars_get ("itemautofindway_" + AutoFindWay_label_index.ToString ("d2"));	
			item_auto_label.text = label_text;
			// The underline is stretched to the label's text length, and the label is moved to the
			// underline's x so the two stay aligned.
			float xScale = Z_Tools.GetLabelTextLength (item_auto_label);
			bai_line_sp.transform.localScale = new Vector3 (xScale, bai_line_sp.transform.localScale.y, bai_line_sp.transform.localScale.z);
			item_auto_label.transform.localPosition = new Vector3 (bai_line_sp.transform.localPosition.x, item_auto_label.transform.localPosition.y, item_auto_label.transform.localPosition.z);
			
			//副本
			if (AutoFindWay_fun_index == 1 || AutoFindWay_fun_index == 11 || AutoFindWay_fun_index == 12 || AutoFindWay_fun_index == 13 || AutoFindWay_fun_index == 14) {	
				// Dungeon destinations (1 and 11 to 14) are never clickable here, so OnClick
				// always takes their tip branch.
				isAutoFindWayCanClick = false;
				
			} else if (AutoFindWay_fun_index == 2) {
				//商场
				isAutoFindWayCanClick = true;
				
				
			} else if (AutoFindWay_fun_index == 3) {
				//商店
				npc_id = Z_Tools.GetNpcIdByItemBasicID (basic_id);
				// A result of -1 leaves the shop destination unclickable. Any other npc id enables
				// it and is kept for OnClick to path to.
				if(npc_id == -1)
				{
					isAutoFindWayCanClick = false;
				
				}
				else 
				{
					isAutoFindWayCanClick = true;
					
				}
				
				
			} else if (AutoFindWay_fun_index == 4) {
				//炼器
				if(Z_Player_Function.getInstants ().function_open[4] > 0){
					
					// Gated destinations become clickable only when the listed entry of
					// function_open or function_other_open is above zero. Otherwise the flag keeps
					// the false value set before this chain.
					isAutoFindWayCanClick = true;
				}
			} else if (AutoFindWay_fun_index == 5) {
				//竞技
				
				isAutoFindWayCanClick = true;
				
			} else if (AutoFindWay_fun_index == 6) {
				//吊床
				if(Z_Player_Function.getInstants().function_other_open[6] >0)
				{
				isAutoFindWayCanClick = true;
				}
			} else if (AutoFindWay_fun_index == 7) {
				//地域
				if(Z_Player_Function.getInstants().function_other_open[2] >0)
				{
				isAutoFindWayCanClick = true;
				}
				
			}else if (AutoFindWay_fun_index == 20 || AutoFindWay_fun_index == 21) {
				//抽奖
				if(Z_Player_Function.getInstants().function_other_open[0] >0)
				{
				isAutoFindWayCanClick = true;
				}

			} else if (AutoFindWay_fun_index == 22) {
				//冲级豪礼
				isAutoFindWayCanClick = true;
				
			} else if (AutoFindWay_fun_index == 23) {
				//兑换
				isAutoFindWayCanClick = true;
				
			}
			else if (AutoFindWay_fun_index == 24) {
				//擂台赛
				if(Z_Player_Function.getInstants().function_other_open[6]>0)
				{
				isAutoFindWayCanClick = true;
				}
				
			}
			else if (AutoFindWay_fun_index == 25) {
				//封神宝地
				if(Z_Player_Function.getInstants().function_other_open[25]>0)
				{
				isAutoFindWayCanClick = true;
				}
				
			}
			else if (AutoFindWay_fun_index == 26) {
				//远方宝库
				if(Z_Player_Function.getInstants().function_other_open[5]>0)
				{
				isAutoFindWayCanClick = true;
				}
			}
			else if (AutoFindWay_fun_index == 27) {
				//世界Boss
				
				if(Z_Player_Function.getInstants().function_other_open[19]>0)
				{
				isAutoFindWayCanClick = true;
				}
			}
			else if (AutoFindWay_fun_index == 28 || AutoFindWay_fun_index == 29) {
				//符石合成
				
				if(Z_Player_Function.getInstants().function_open[4]>0)
				{
				// Codes 4, 28, 29 and 32 all share the function_open[4] gate. Likewise, 6 and 24
				// share function_other_open[6], and 30 and 31 share function_other_open[17].
				isAutoFindWayCanClick = true;
				}
			}
			else if (AutoFindWay_fun_index == 30) {
				//活跃任务
				
				if(Z_Player_Function.getInstants().function_other_open[17] >0)
				{
				isAutoFindWayCanClick = true;
				}
			}
			else if (AutoFindWay_fun_index == 31) {
				//活跃领奖
				
				if(Z_Player_Function.getInstants().function_other_open[17] >0)
				{
				isAutoFindWayCanClick = true;
				}
			}
			else if (AutoFindWay_fun_index == 32) {
				//分解
				
				if(Z_Player_Function.getInstants().function_open[4] >0)
				{
				isAutoFindWayCanClick = true;
				}
			}
			else if (AutoFindWay_fun_index == 0) {
				// Code 0 stays unclickable. Any code not listed in this chain also stays
				// unclickable, because no branch sets the flag for it.
				isAutoFindWayCanClick = false;
			}
			
			
			
			// Clickable buttons get white text and a visible underline. Unclickable ones lose the
			// underline and turn red, except for code 0, whose text stays white.
			if (isAutoFindWayCanClick) {
				item_auto_label.color = Color.white;
				bai_line_sp.enabled = true;
			}		
			else {
				if (AutoFindWay_fun_index == 0) {
					item_auto_label.color = Color.white;
					
				}
				else {
					item_auto_label.color = Color.red;		
				}	
				
				
				bai_line_sp.enabled = false;
			}
			
			auto_find_way_tran.gameObject.SetActive (true);
				
			
		} else {
			auto_find_way_tran.gameObject.SetActive (false);	
		}	
		
	}
	
	
	//隐藏所有打开的界面
	public void HideAll()
	{
		// When the hall manager is absent, this does nothing, and panels already open stay open.
		if(Z_Hall_MonoManager.Instance !=null)
		{					
			Z_Hall_MonoManager.Instance.hideAllAction();
		}
	}
	/// <summary>
	///游戏道具一键跳转到相应界面
	/// </summary>
	public void OnClick()
	{
		// Dispatches on the function index stored by ItemAutoFindWay. Most branches call HideAll
		// before opening their destination; code 27 opens the world boss without it.
		if (isAutoFindWayCanClick) {
			if (AutoFindWay_fun_index == 1 || AutoFindWay_fun_index == 11 || AutoFindWay_fun_index == 12 || AutoFindWay_fun_index == 13 || AutoFindWay_fun_index == 14) {
				if (levelItemDropSearchInfo != null) {
					// The dungeon jump runs only while the level map is not already shown. It
					// passes the drop's level id to C_AutoFindPath.CheckPosition.
					if (G_LevelManager.instance != null && !G_LevelManager.instance.getIsShowLevelMap ()) {
						int levelIndex = levelItemDropSearchInfo.levelID;
						C_AutoFindPath.CheckPosition (4, levelIndex);
						HideAll ();
					}
				}
				
			} else if (AutoFindWay_fun_index == 2) {//商场
				// While BattleZoneManager's state is 6 the mall is not opened; a tip is shown and
				// open panels are still hidden. Otherwise the mall opens on the REXIAO page, but
				// only when the city and hall managers exist and the store is not already shown.
				if(BattleZoneManager.getInstants().state != 6)
				{
				if (G_CityManager.getInstance () != null && Z_Hall_MonoManager.Instance != null && !Z_StoreNew_Manager.isShow) {	
					HideAll ();
					Const.setGameActorControl(true);
					Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_REXIAO);
					Z_Hall_MonoManager.Instance.ShangCheng();
				}
				}
				else
				{	
				Z_Tip_Manager.getInstants().StartTipLabel (Z_Tools.ui_chars_get("zhandoubunengjinrushangcheng"), 0, false);  
				HideAll();
				}
			} else if (AutoFindWay_fun_index == 3) {      //通过NPC打开商店
				// The npc shop path starts only when no npc shop is already open, using the npc id
				// found by ItemAutoFindWay.
				if (!G_ShopPanelManager.isOpenNPCShop) {
					HideAll ();
					C_AutoFindPath.CheckPosition (9, npc_id);
				}
			} else if (AutoFindWay_fun_index == 4) {
				if (Z_Hall_MonoManager.Instance != null && !C_LianQiMonoManager.isShow) {
					Const.setGameActorControl(true);
					HideAll ();
					Z_Hall_MonoManager.Instance.Hall_Func_Btn04 ();
				}
				
			} else if (AutoFindWay_fun_index == 5) {
				if (Z_Hall_MonoManager.Instance != null ) {
					HideAll ();
					Z_Hall_MonoManager.Instance.ShowJingJi ();
				}
				
			} else if (AutoFindWay_fun_index == 6) {
				if (Z_Hall_MonoManager.Instance != null && !Z_CangBao_UIManager.isShow ) {
					Const.setGameActorControl(true);
					HideAll ();
					Z_Hall_MonoManager.Instance.ShowCangBao ();					
				}
			} else if (AutoFindWay_fun_index == 7) {
				if (Z_Hall_MonoManager.Instance != null ) {
					HideAll ();
					Z_Hall_MonoManager.Instance.ShowDiYu (0);					
				}
			

		
			} else if (AutoFindWay_fun_index == 20 || AutoFindWay_fun_index == 21) {
				if (Z_Hall_MonoManager.Instance != null ) {
					HideAll ();
					Z_Hall_MonoManager.Instance.ShowChouJiang ();					
				}
				
					
			} else if (AutoFindWay_fun_index == 22) {
				HideAll ();
				
				C_SpecialMallManager.getInstance().show(1,null);
			} else if (AutoFindWay_fun_index == 23) {
				HideAll ();
				G_ShopPanelManager.getInstance ().showExchangeEquipPanel (5, 10206);
			} 
			else if (AutoFindWay_fun_index == 24) {
				// Codes 24 and 26 open the same CangBao panel and pick its view by setting
				// show_ui_type to 2 or 1 before ShowCangBao. Code 6 opens it without setting that
				// value.
				Z_CangBao_UIManager.show_ui_type = 2;
				if (Z_Hall_MonoManager.Instance != null ) {
					HideAll ();
					Z_Hall_MonoManager.Instance.ShowCangBao ();	
				}
				
			}
			else if (AutoFindWay_fun_index == 25) {
				if (Z_Hall_MonoManager.Instance != null ) {
					HideAll ();
					Z_Hall_MonoManager.Instance.fengsheng ();	
				}
				
			}
			else if (AutoFindWay_fun_index == 26) {
				Z_CangBao_UIManager.show_ui_type = 1;
				if (Z_Hall_MonoManager.Instance != null ) {
					HideAll ();
					Z_Hall_MonoManager.Instance.ShowCangBao ();	
				}
				
			}
			else if (AutoFindWay_fun_index == 27) {
				if (Z_Hall_MonoManager.Instance != null ) {
					
					Z_Hall_MonoManager.Instance.ShowWorldBoss ();
				}
			}
			else if (AutoFindWay_fun_index == 28) {
				if (Z_Hall_MonoManager.Instance != null ) {
					HideAll ();
					Z_Hall_MonoManager.Instance.showcuihuo();
				}

			}
			else if (AutoFindWay_fun_index == 29) {
				if (Z_Hall_MonoManager.Instance != null ) {
					HideAll ();
					Z_Hall_MonoManager.Instance.showcuihuo();
				}
				
			}
			else if (AutoFindWay_fun_index == 30) {
				if (Z_Hall_MonoManager.Instance != null ) {
					HideAll ();
					Z_Hall_MonoManager.Instance.HuoYueButton();
				}
				
			}
			else if (AutoFindWay_fun_index == 31) {
				if (Z_Hall_MonoManager.Instance != null ) {
					HideAll ();
					Z_Hall_MonoManager.Instance.HuoYueLingJiangButton();
				}
			}	
			else if (AutoFindWay_fun_index == 32) {
				if (Z_Hall_MonoManager.Instance != null ) {
					HideAll ();
					Z_Hall_MonoManager.Instance.showFenJie();
				}
			}						
			else if (AutoFindWay_fun_index == 0) {
				
			}
		} else {
			// For dungeon codes, the tip names the target level in place of [XXX] and the level
			// from getPrveOpenLevelForID in place of [XX].
			if (AutoFindWay_fun_index == 1 || AutoFindWay_fun_index == 11 || AutoFindWay_fun_index == 12 || AutoFindWay_fun_index == 13 || AutoFindWay_fun_index == 14) {
				if(levelItemDropSearchInfo!=null)
				{
					int levelIndex = levelItemDropSearchInfo.levelID;
				
					int prveLevelID = Z_Player_Manager.getInstants().getLevelStateData().getPrveOpenLevelForID(levelIndex);
					
					string tip_word = Z_Tools.ui_chars_get("qianwangdefubenweikaiqixuyaotongguanxxfuben");
					
					string curr_level_name = C_Level_Status_Control.getInstance().GetLevelNameByLevelID(levelIndex);
							
					string prve_level_name = C_Level_Status_Control.getInstance().GetLevelNameByLevelID(prveLevelID);
						
					tip_word = tip_word.Replace("[XXX]",curr_level_name);
						
					tip_word = tip_word.Replace("[XX]",prve_level_name);
					
					Z_Tip_Manager.getInstants().StartTipLabel (tip_word, 0, false);
				}
				
				
			}
			else if (AutoFindWay_fun_index == 2) {
				
			}
			else if (AutoFindWay_fun_index == 3) {
				
			}
			else if (AutoFindWay_fun_index == 4 || AutoFindWay_fun_index == 32) {
				// Gated destinations all show the same generic not-open tip. Codes 2, 3, 0 and -1
				// show nothing.
				Z_Tip_Manager.getInstants().StartTipLabel (Z_Tools.ui_chars_get ("gongnengzanweikaiqi"), 0, false);  
				
				
			}else if (AutoFindWay_fun_index == 5) {
				Z_Tip_Manager.getInstants().StartTipLabel (Z_Tools.ui_chars_get ("gongnengzanweikaiqi"), 0, false);  
				
				
			}else if (AutoFindWay_fun_index == 6) {
				Z_Tip_Manager.getInstants().StartTipLabel (Z_Tools.ui_chars_get ("gongnengzanweikaiqi"), 0, false);  
				
				
			}else if (AutoFindWay_fun_index == 7) {
				Z_Tip_Manager.getInstants().StartTipLabel (Z_Tools.ui_chars_get ("gongnengzanweikaiqi"), 0, false);  
				
				
			}else if(AutoFindWay_fun_index == 20 || AutoFindWay_fun_index == 21)
			{
				Z_Tip_Manager.getInstants().StartTipLabel (Z_Tools.ui_chars_get ("gongnengzanweikaiqi"), 0, false);  
				
			}else if (AutoFindWay_fun_index == 22 ){
				Z_Tip_Manager.getInstants().StartTipLabel (Z_Tools.ui_chars_get ("gongnengzanweikaiqi"), 0, false);
			}else if (AutoFindWay_fun_index == 23) {
				Z_Tip_Manager.getInstants().StartTipLabel (Z_Tools.ui_chars_get ("gongnengzanweikaiqi"), 0, false);  
				
			}else if (AutoFindWay_fun_index == 24) {
				Z_Tip_Manager.getInstants().StartTipLabel (Z_Tools.ui_chars_get ("gongnengzanweikaiqi"), 0, false);  
				
			}
			else if (AutoFindWay_fun_index == 25) {
				Z_Tip_Manager.getInstants().StartTipLabel (Z_Tools.ui_chars_get ("gongnengzanweikaiqi"), 0, false);  
				
			}
			else if (AutoFindWay_fun_index == 26) {
				Z_Tip_Manager.getInstants().StartTipLabel (Z_Tools.ui_chars_get ("gongnengzanweikaiqi"), 0, false);  
					
			}
			else if (AutoFindWay_fun_index == 27) {
				Z_Tip_Manager.getInstants().StartTipLabel (Z_Tools.ui_chars_get ("gongnengzanweikaiqi"), 0, false);  
					
			}
			else if (AutoFindWay_fun_index == 28 || AutoFindWay_fun_index == 29) {
				Z_Tip_Manager.getInstants().StartTipLabel (Z_Tools.ui_chars_get ("gongnengzanweikaiqi"), 0, false);  
					
			}
			else if (AutoFindWay_fun_index == 30 || AutoFindWay_fun_index == 31) {
				Z_Tip_Manager.getInstants().StartTipLabel (Z_Tools.ui_chars_get ("gongnengzanweikaiqi"), 0, false);  
					
			}
			else if (AutoFindWay_fun_index == 0) {
				
				
			}
			else if (AutoFindWay_fun_index == -1) {
			
				
			}
		}
		
	}
	
		
}

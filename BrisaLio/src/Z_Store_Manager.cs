/*
 * Runs the store scene. Start shows a loading overlay, records a daily-activity event, resets the
 * page panel and spawns the role model, then opens either the special-offer tab or the tab preset
 * in Const.STORE_FIRST_PAGE. ChangeItemPage picks an item ID list for the chosen tab and passes it
 * to the page manager and the optional button manager. Update keeps the offer list current, snaps
 * a drifted page panel back, and acts on a jump request set through the static GoToItemByBasicID.
 * Purchase-confirmation opt-outs are kept in player prefs as one semicolon-joined ID string.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System;

public class Z_Store_Manager : MonoBehaviour {

	public static Z_Store_Manager Instants = null;
	/// <summary>
	/// Finds the component on the object named "StorePanel" on first use and caches it; ExitButton
	/// clears the cache so the next store scene looks it up again.
	/// </summary>
	public static Z_Store_Manager getInstants() {
		if( Instants == null ) Instants = GameObject.Find("StorePanel").GetComponent<Z_Store_Manager>();
		return Instants;
	}

	public GameObject player_go;
	private GameObject player_model;
	private Z_MyRole_Controller role_controller;
	
	public Transform PagePos_tran;
	public Z_Store_PageManager store_pageManager;
	public Z_Store_ButtonManager store_button_manager;
	public Z_Store_VipManager store_vip_manager;
	
	private UIDraggablePanel page_draggable_panel;
	private UIDraggablePanel buttons_draggable_panel;
	
	public MeshRenderer weibo_icon;
	private Material weibo_icon_mat;
	private Texture2D tex2d;

	public enum STORE_PAGE_STATE {
		STORE_PAGE_STATE_NONE = -1,
		STORE_PAGE_STATE_TEJIA = 0,
		STORE_PAGE_STATE_DAOJU,
		STORE_PAGE_STATE_BAOHE,
		STORE_PAGE_STATE_CHONGZHI,
		STORE_PAGE_STATE_SHIZHUANG,
	}//STORE_PAGE_STATE
	public STORE_PAGE_STATE store_page_state = STORE_PAGE_STATE.STORE_PAGE_STATE_NONE;
	

	public ArrayList current_page_item_basicID_list = new ArrayList();//当前页展示的道具列表

	public static int gotoItem_BasicID = 0;//跳转面板到指定道具地位
	/// <summary>
	/// Static so GoToItemByBasicID can raise it without an instance; Update polls it and clears it.
	/// </summary>
	public static bool isGoToItem = false;
	public bool isChongzhi = false;

	void Start() {
		G_LevelLoadingManager.getInstance().showLoadingForDuration( 1, null );
		Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_ChaKanShangCheng,1,1);
		
		// NONE means no tab was preset, so Show opens the special-offer tab.
		if( Const.STORE_FIRST_PAGE == STORE_PAGE_STATE.STORE_PAGE_STATE_NONE ) {
			this.Show();
		}
		else {
			this.PanelResetPos();
			this.CreatPlayer();
			this.ChangeItemPage(Const.STORE_FIRST_PAGE,true);
		}
		
		G_GameDataCentre.currentLevelType = Const.LEVEL_TYPE_STORE;

		SL_DataStatistics.enterPage( Z_Tools.getTalkingdataChars("shangcheng"), string.Empty );
		G_MusicManager.playEffectMusic("sys33", true, false, 0, 0);
	}
	
	public void Show() {
		this.PanelResetPos();
		this.CreatPlayer();
		this.ChangeItemPage(STORE_PAGE_STATE.STORE_PAGE_STATE_TEJIA,true);
	}
	
	public static void GoToItemByBasicID( int basic_id ) {
		gotoItem_BasicID = basic_id;
		isGoToItem = true;
	}
	
	#region 换页处理
	/// <summary>
	/// Returns at once when the tab is already showing, so a repeated click does not rebuild the
	/// page. store_page_state starts at NONE, so the first call from Start always runs.
	/// </summary>
	public void ChangeItemPage( STORE_PAGE_STATE page_state, bool isFirstInit=false ) {
		if( store_page_state != page_state ) store_page_state = page_state;
		else return;
		// The VIP page replaces the item page by hiding it or pushing it right (x > 0); this
		// brings the item page back and hides the VIP page.
		if( store_pageManager.gameObject.activeInHierarchy == false || PagePos_tran.localPosition.x > 0 ){
			store_pageManager.gameObject.SetActive(true);
			store_vip_manager.vip_page_tran.gameObject.SetActive(false);
		}
		PagePos_tran.localPosition = Vector3.zero;
		switch(store_page_state) {
			case STORE_PAGE_STATE.STORE_PAGE_STATE_TEJIA:
				// Holds the same list reference as Const; Update compares references to spot when
				// Const has replaced it.
				current_page_item_basicID_list = Const.store_tejia_item_list;
				isChongzhi = false;
				break;
			case STORE_PAGE_STATE.STORE_PAGE_STATE_DAOJU:
				current_page_item_basicID_list = Store_Data_Control.getInstance().GetIDListByWhere1(4);
				isChongzhi = false;
				break;
			case STORE_PAGE_STATE.STORE_PAGE_STATE_BAOHE:
				current_page_item_basicID_list = Store_Data_Control.getInstance().GetIDListByWhere1(3);
				isChongzhi = false;
				break;
			case STORE_PAGE_STATE.STORE_PAGE_STATE_CHONGZHI:
				string channelID = PlayerDevID.getInstants().channelID;
				// The charge tab's list depends on the device channel.
				current_page_item_basicID_list = DemonStore_Data_Control.getInstance().GetIDListByChannel(channelID, "diamond");
				isChongzhi = true;
				break;
			case STORE_PAGE_STATE.STORE_PAGE_STATE_SHIZHUANG:
				current_page_item_basicID_list = Store_Data_Control.getInstance().GetTotalClothesIDList();
				isChongzhi = false;
				break;
			default: break;
		}//switch

		store_pageManager.ChangePage(current_page_item_basicID_list,isFirstInit);
		if( store_button_manager != null ) store_button_manager.ChangeButton(store_page_state,isFirstInit);
		
		PanelResetPos();
	}
	
	public void PanelResetPos() {
		// The draggable panels are fetched once and cached; with no button manager
		// buttons_draggable_panel stays null, so the lookup repeats on each call.
		if( page_draggable_panel == null || buttons_draggable_panel == null ){
			page_draggable_panel = store_pageManager.GetComponent<UIDraggablePanel>();
			if( store_button_manager != null ) buttons_draggable_panel = store_button_manager.GetComponent<UIDraggablePanel>();
		}
		
		UIPanel page_panel = store_pageManager.GetComponent<UIPanel>();
		store_pageManager.transform.localPosition = new Vector3( -50, -55, store_pageManager.transform.localPosition.z );
		page_panel.clipRange = new Vector4(55,-50,page_panel.clipRange.z,page_panel.clipRange.w);
		// A running spring is stopped and a new one started toward the same reset point at
		// strength 13, so a leftover spring cannot pull the panel somewhere else.
		SpringPanel sp = store_pageManager.GetComponent<SpringPanel>();
			if( sp != null ){
				sp.enabled = false;
				Vector3 sp_vec3 = new Vector3( -50, -55, store_pageManager.transform.localPosition.z );
				SpringPanel.Begin(store_pageManager.gameObject, sp_vec3, 13f);
			}
	}
	#endregion
	
	#region 创建商店角色
	public void CreatPlayer() {
		// The name set on the model below is what this check relies on, so the model is built only
		// once per player_go.
		if( player_go.transform.FindChild("MyStoreRoleModel") ) {
			return;
		}
		switch (Const.PLAYER_KIND) {
			case Const.PLAYER_KIND_XSS:
				player_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;
				break;
			case Const.PLAYER_KIND_CK:
				player_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;
				break;
			case Const.PLAYER_KIND_MX:
				player_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;
				break;
			case Const.PLAYER_KIND_WD:
				player_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;
				break;
		}
		role_controller = player_model.AddComponent<Z_MyRole_Controller>();
		player_model.transform.parent = player_go.transform;
		player_model.transform.localPosition = Vector3.zero;
		player_model.transform.localScale = Vector3.one;
		player_model.transform.name = "MyStoreRoleModel";
		Z_Collider_Manager collider_Manager = player_model.GetComponent<Z_Collider_Manager>();
		collider_Manager.isSkillScene = true;
	}
	#endregion
	
	void Update() {
		// Only the stored reference is refreshed; the page itself is not rebuilt here.
		if( (int)store_page_state == (int)STORE_PAGE_STATE.STORE_PAGE_STATE_TEJIA && current_page_item_basicID_list != Const.store_tejia_item_list ) {
			current_page_item_basicID_list = Const.store_tejia_item_list; 
		}
		// A horizontal drift of more than 60 units snaps the page back to its reset position.
		if( Mathf.Abs( store_pageManager.transform.localPosition.x ) > 60 ) {
			PanelResetPos();
		}
		// Jumps go to the item (DAOJU) tab; if that tab is already showing, ChangeItemPage returns
		// early. The flag is cleared either way.
		if( isGoToItem ) {
			ChangeItemPage(STORE_PAGE_STATE.STORE_PAGE_STATE_DAOJU);
			isGoToItem = false;
		}
	}

	#region 微博商店处理
	public void UpdateWeiBoIcon( Texture2D tex2D ) {
	}
	#endregion
	
	#region 购买道具确认按钮
	public bool IsItemAffirm( int basic_id ) {
		string basic_id_str = G_PlayerPrefsHandler.getInstance().getStringValue("Store_Item_Affirm");
		// With nothing stored there are no opt-outs, so confirmation is required (true).
		if( basic_id_str == null ) return true;
		ArrayList str_list = Z_Tools.createIntListFromString(basic_id_str);
		if( str_list.Contains(basic_id) ) return false;
		else return true;
	}
	
	public void SetItemNoAffirm( int basic_id ) {
		string basic_id_str = G_PlayerPrefsHandler.getInstance().getStringValue("Store_Item_Affirm");
		// IDs are appended with ';': storing 12 and then 34 gives "12;34". An ID already present
		// is appended again.
		if( basic_id_str == null ) basic_id_str = basic_id.ToString();
		else basic_id_str = basic_id_str+";"+basic_id;
		G_PlayerPrefsHandler.getInstance().updateStringValue("Store_Item_Affirm",basic_id_str);
	}
	
	public void ClearItemNoAffirm( int basic_id ) {
		G_PlayerPrefsHandler.getInstance().RemoveStoreItemNoAffirm(basic_id);
	}
	#endregion
	
	#region 试穿装备
	public void SetOnClothes( int item_basic_id ) {
		itemObject io = new itemObject();
		Z_Equip_data ed = Z_Equip_data_Control.getInstants().getEquipDataByID(item_basic_id);
		io.Data = ed;
		// Only equipment with part 11 or above is put on the model; the info tip is shown for
		// every ID.
		if( ed.getPart() >= 11 ) {
			role_controller.SetOneEquipClothes( Const.PLAYER_KIND, io, 0 );
		}
		Z_Tip_Manager.getInstants().StartTipPopEquipInfo( 0, item_basic_id.ToString(), G_PanelRoot.instance.promptRoot, false, true );
	}
	
	private void ResetPlayerButton() {
		role_controller.ResetAllMyClothes();
	}
	
	/// <summary>
	/// Clearing the static instance and the preset tab means the next visit starts again on the
	/// offer tab; the scene then returns to the level and district recorded in G_GameDataCentre.
	/// </summary>
	private void ExitButton() {
		Instants = null;
		store_page_state = STORE_PAGE_STATE.STORE_PAGE_STATE_NONE;
		Const.STORE_FIRST_PAGE = STORE_PAGE_STATE.STORE_PAGE_STATE_NONE;
		G_SceneManager.changeScene(G_GameDataCentre.currentLevelID,G_GameDataCentre.currentDistrictID,0);
	}
	#endregion
}

/*
 * Diamond purchase panel, shown as a lazily created singleton. show picks between the regular
 * diamond list and the promotion panel (Z_StoreTuiGuang) using the fight level type, payment,
 * month card, investment and a saved no-remind list, then reparents itself under the given panel.
 * Update refreshes the diamond count each frame and applies refresh requests that other code makes
 * through static flags. onBackBtnClick runs the hide callback and destroys the singleton, so the
 * next getInstance builds a new one.
 */
using UnityEngine;
using System.Collections;
using System;

//购买钻石组件 
public class G_BuyDiamondComponent : MonoBehaviour {
	
	private static G_BuyDiamondComponent instance = null;
	
	public GameObject diamondItemPrefab;	// 物品
	public UIDraggablePanel dragPanel;
	public UILabel playerCurrentDiamond;

	private float itemPosX = 0;
	private Vector3	panelLocalPosition = new Vector3 (0, 0, -1200);
	private float itemPosZ = -5f;
	private float itemFirstPosY = 90;
	private float posYIncrement = -70;
	
	[HideInInspector]
	public Z_Player_basicInfo playerBasicInfo;
	private System.Action m_hideaction;

	public Z_PayComponent_Vip vip_num;
	public GameObject buy_diamond_go;
	public Z_StoreTuiGuang sore_tuiguang;

	/// <summary>
	/// Loads and instantiates the prefab on first use and caches the player info it displays.
	/// </summary>
	public static G_BuyDiamondComponent getInstance(){
		if(null == instance){
			GameObject obj = Instantiate(Z_Tools.LoadResourcesPrefab("UI/BuyDiamondComponent/BuyDiamondComponent")) as GameObject;
			instance = obj.GetComponent<G_BuyDiamondComponent>();
			instance.playerBasicInfo = Z_Player_Manager.getInstants().getPlayeInfo();
		}
		return  instance;
	}
	
	void OnDestroy(){
		// Only clears the cache when the destroyed object is the cached one.
		if(this == instance){
			instance = null;
		}
	}
	
	System.Collections.ArrayList item_list = new System.Collections.ArrayList();
	//panelParent:依赖于panel; hideaction:隐藏后执行的事件
	private int show_type = 0;
	public void show(Transform panelParent, System.Action hideaction = null, bool isForceBuyDiamond = false){
		m_hideaction = hideaction;

		// Rules apply in order, with later ones winning. Fight levels always get the list.
		// Otherwise first payment, no month card or no investment each select the promotion. A
		// saved no-remind entry for this user, and finally isForceBuyDiamond, switch back to the
		// list. If no rule applies, show_type keeps its previous value.
		if(G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT){
			//大场景，强制钻石购买
			show_type = 0;
		}else{
			if(Z_Player_Manager.getInstants().getPlayeInfo().getPayTimes() == 0){
				//第一次充值
				show_type = 1;
			}

			if(C_LiBaoDataManager.getInstants().m_shengyuday == 0){
				//没有购买月卡
				show_type = 1;
			}

			string touzi_str = Z_Player_Manager.getInstants().getPlayeInfo().getTouZiInfo();
			if(string.IsNullOrEmpty(touzi_str)){
				//没有购买投资
				show_type = 1;
			}
			
			string showstr = G_PlayerPrefsHandler.getInstance().getStringValue("StoreTuiGuangTip");
			// The tip key holds user IDs joined by ';', written by
			// Z_StoreTuiGuang.SetItemNoAffirm.
			if(!string.IsNullOrEmpty(showstr) && showstr.Contains(Z_Player_Manager.getInstants().getU_id())){
				//不再提醒
				show_type = 0;
			}
		}

		if(isForceBuyDiamond){
			show_type = 0;
		}

		//正常购买钻石
		if(show_type == 0){
			//大场景死亡后显示复活，否则点击重置后会正常显示
			if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT && Z_Player_Manager.getInstants().actor_control.isDead()) 
			{
				Z_Player_Manager.getInstants().actor_control.actor_control_ui.ShowReborn();
			}

			vip_num.isUpdate = true;

			System.Collections.ArrayList forSaleID = DemonStore_Data_Control.getInstance().GetIDListByChannel(PlayerDevID.getInstants().channelID, "diamond");

			int cur_day_num = forSaleID.Count;
			int order_item = 0;
			item_list.Clear();
			// One row per sale ID for this channel, stacked downward at y = 90 - 70n, so the third
			// item sits at -50.
			for(int i=0; i< cur_day_num ; i++){
				int item_id = (int)forSaleID[i];
				DemonStore_Data data = DemonStore_Data_Control.getInstance().GetDataByID(item_id);
				
				GameObject itemInstance = Instantiate (diamondItemPrefab) as GameObject;
				itemInstance.transform.parent = dragPanel.transform;
				itemInstance.transform.localScale = Vector3.one;
				itemInstance.transform.localPosition = new Vector3 (itemPosX, itemFirstPosY + order_item * posYIncrement, itemPosZ);
				
				G_DiamondItem di = itemInstance.GetComponent<G_DiamondItem> ();
				di.Init(item_id, panelParent, dragPanel, this);

				item_list.Add(di);
				order_item ++;
			}
			
			buy_diamond_go.SetActive(true);
			sore_tuiguang.gameObject.SetActive(false);
		}else if(show_type == 1){
			buy_diamond_go.SetActive(false);
			sore_tuiguang.show();
		}

		// Reparenting and placement happen after either branch, so both views appear under
		// panelParent at z -1200.
		transform.parent = panelParent;
		transform.localPosition = panelLocalPosition;
		transform.localScale = Vector3.one;
		
		LogSender.getInstants().sendLog("click;ChongZhiButton");
	}
	
	//每帧更新一次当前钻石数目
	public static bool isUpdateVipNum = false;
	public static bool isUpdateItemInfoLabel = false;
	void Update(){
		if(playerBasicInfo != null){
			playerCurrentDiamond.text = playerBasicInfo.getActordiamond().ToString();
		}

		// Static flags let other code request a one-time refresh; each flag is cleared after
		// handling.
		if(isUpdateVipNum){
			vip_num.isUpdate = true;
			isUpdateVipNum = false;
		}

		if(isUpdateItemInfoLabel){
			for(int i=0; i<item_list.Count; i++){
				G_DiamondItem DiMondItem = (G_DiamondItem)item_list[i];
				DiMondItem.UpdateInfoLable();
			}
			isUpdateItemInfoLabel = false;
		}
	}


	public static bool g_otherbuyenddiamond=false;
	public void onBackBtnClick() {
		//大场景死亡后显示复活，否则点击重置后会正常显示
		if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT && 
			Z_Player_Manager.getInstants().actor_control.isDead()) 
		{
			Z_Player_Manager.getInstants().actor_control.actor_control_ui.ShowReborn();
		}
		
		if(null != m_hideaction){
			m_hideaction();
		}
		
		// Acts on the cached instance, not necessarily this, and clears it so getInstance
		// recreates the panel.
		instance.gameObject.SetActive(false);
		GameObject.Destroy(instance.gameObject);
		instance = null;
	}
}

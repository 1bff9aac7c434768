/*
 * Shows the auction screen's "my sales" and "my bids" tabs, builds one row per trade from the
 * player's trade info manager, and keeps the row timers and tab count badges current every frame.
 * Other code asks for a rebuild by setting the static refresh type, and the next Update consumes
 * it. InitMyTradeInfoUI destroys the old rows, creates new ones from the prefab, and links each
 * row to its trade record. A short coroutine then lays out the table and resets the scroll panel.
 * UpdateMyTradeInfoUI rewrites only the countdown and action text, so rows show the state captured
 * at the last rebuild.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/**
 * 拍卖－我的拍卖相关管理界面管理脚本 
 */
public class SL_UITradeLine_MyTradeManager : MonoBehaviour {
	
	/// <summary>
	/// Pending rebuild request, either "MySale" or "MyBuy"; Update rebuilds the list for it once
	/// and resets it to null, so repeated sets within one frame cause a single rebuild using the
	/// last value. Any other non-null value clears the rows, rebuilds none and is still consumed.
	/// </summary>
	public static string s_strRefreshType = null;
	
	//商品信息预制对象
	public	GameObject			m_objMyTradeInfoUI;
	//上架预制对象
	public	GameObject			m_objShangJia;
	
	//上架预制管理器（内含上架功能）
	[HideInInspector]
	public	SL_UITradeLine_ShangJiaManager 	m_cShangJiaManager;
	
	//当前UITable中所有的商品对象列表
	[HideInInspector]
	public	List<GameObject>	m_listMyTradeInfoUI;
	//UIable
	public	Transform			m_tranTables;
	
	/////////////Tips部分
	public	Transform					m_transTips;
	[HideInInspector]
	public	SL_UITradeLine_TipsManager	m_cTipsManager;
	
	/////////////显示列表部分
	//列表对象
	[HideInInspector]
	public	UITable						m_tableMyTradeInfo;
	//拖拽层对象
	public	GameObject					m_objDragPanel;
	//买家，卖家，标签
	public	UILabel						m_labelSalerOrBuyer;
	//拖拽层对象管理
	[HideInInspector]
	public	UIDraggablePanel			m_panelDrag;
	//显示区域Panel
	[HideInInspector]
	public	UIPanel						m_panelShowPanel;
	//显示区域Panel的4个坐标
	[HideInInspector]
	public	Vector4						m_v4DragRect;
	//列表对象结束
	
	//我的寄卖按钮选中的时候的背景框
	public	GameObject			m_objMySaleBtnSelected;
	//我的寄卖按钮上的数字
	public	UILabel				m_labelMySaleCount;
	//我的竞拍按钮选中的时候的背景框
	public	GameObject			m_objMyBuyBtnSelected;
	//我的竞拍按钮上的数字
	public	UILabel				m_labelMyBuyCount;
	//============
	public G_NumberTipsPanelManager MySale_number ;
	/// <summary>
	/// Badges on the two tab buttons; UpdateMyTradeInfoUI refreshes them every frame with the sale
	/// and bid list counts.
	/// </summary>
	public G_NumberTipsPanelManager MyBuy_number;
	public UIScrollBar scroll_bar;
	/// <summary>
	/// Parallel arrays indexed by tab (0 = my sales, 1 = my bids): setbg walks m_menuebgs by its
	/// length and indexes the other three arrays with the same index, so all four need at least
	/// that many entries.
	/// </summary>
	public UISprite[] m_menuebgs;
	public UISprite[] m_menuetitles;
	/// <summary>
	/// Base title scale per tab; setbg multiplies x and y by 0.45 for an idle tab and by 0.5 for
	/// the selected one, keeping z.
	/// </summary>
	public Vector3[] m_titlesize;
	public BoxCollider[] m_titlecoliders;
	/**
	 * 初始化
	 */
	void Start () {
		// Caches the components used later; the inspector references must be assigned or these
		// calls throw before the list is ever built.
		m_cShangJiaManager	= m_objShangJia.GetComponent<SL_UITradeLine_ShangJiaManager>();	
		m_cTipsManager		= m_transTips.GetComponent<SL_UITradeLine_TipsManager>();
		m_panelDrag			= m_objDragPanel.GetComponent<UIDraggablePanel>();
		
		m_listMyTradeInfoUI = new List<GameObject>();
		m_tableMyTradeInfo	= m_tranTables.GetComponent<UITable>();
		m_panelShowPanel	= m_objDragPanel.GetComponent<UIPanel>();
		// Saves the panel's starting clip range so RefreshMyTradeInfoUITables can restore it after
		// every rebuild, undoing any scrolling the player did.
		m_v4DragRect		= m_panelShowPanel.clipRange;
	}
	
	/**
	 * 更新
	 */
	void Update () {
		// Rebuild first, then update timers in the same frame, so new rows get their countdown
		// text at once.
		if(s_strRefreshType != null)
		{
			InitMyTradeInfoUI(s_strRefreshType);
			s_strRefreshType = null;	
		}
		
		// Runs every frame, re-evaluating each row's timer from the trade manager's current time.
		UpdateMyTradeInfoUI();
	}
	
	
	/**
	 * 显示整个界面
	 */
	public void ShowWindow ()
	{
		// Activates the window and moves it back into view; CloseWindow parks it far off screen
		// before deactivating.
		gameObject.SetActive(true);
		transform.localPosition = Vector3.zero;
		
		// Picks the opening tab: sales when there are completed sales, otherwise bids when there
		// are completed bids, and sales when neither count is positive.
		if(Const.Trade_Complete_SellNum>0) {
			OnClickMySale();
		} else if(Const.Trade_Complete_BuyNum>0) {
			OnClickMyBuy();
		} else {
			OnClickMySale();
		}
	}
	
	/**
	 * 关闭整个界面
	 */
	public void CloseWindow ()
	{
		// Moves the window far outside the visible area before deactivating it, so it is out of
		// view even while still active.
		transform.localPosition = new Vector3(100000, 100000, 0);
		gameObject.SetActive(false);
	}
	
	/**
	 * 寄卖，按钮响应函数
	 */
	public void OnClickMySale ()
	{
		// Highlights the tab first; the row list itself is rebuilt only when s_strRefreshType is
		// set, not by this call.
		setbg(0);
		Z_Player_Manager.getInstants().getPlayerTradeInfoManager().FindOwnSaleItem();
	}
	
	/**
	 * 竞卖，按钮响应函数
	 */
	public void OnClickMyBuy ()
	{
		setbg(1);
		Z_Player_Manager.getInstants().getPlayerTradeInfoManager().FindOwnBuyItem();
	}
	/// <summary>
	/// Turns every tab to the idle look, then gives the chosen one the selected look. Example: a
	/// title size of (100,40,1) gives idle scale (45,18,1) at y -2 and selected scale (50,20,1) at
	/// y 0. String.Replace swaps every "1" or "2" in the sprite name, so the idle and selected
	/// sprite names must differ only there. The selected tab's collider is disabled, so it can't be
	/// clicked again until another tab is chosen.
	/// </summary>
	public void setbg(int index){
		for (int i = 0; i < m_menuebgs.Length; i++) {
			m_menuebgs[i].spriteName=m_menuebgs[i].spriteName.Replace("1","2");
			m_menuetitles[i].transform.localPosition=new Vector3(0,-2,-4);
			m_menuetitles[i].transform.localScale=new Vector3(m_titlesize[i].x*0.45f,m_titlesize[i].y*0.45f,m_titlesize[i].z);
			m_titlecoliders[i].enabled=true;
		}
		m_menuebgs[index].spriteName=m_menuebgs[index].spriteName.Replace("2","1");
		m_menuetitles[index].transform.localPosition=new Vector3(0,0,-4);
		m_menuetitles[index].transform.localScale=new Vector3(m_titlesize[index].x*0.5f,m_titlesize[index].y*0.5f,m_titlesize[index].z);
		m_titlecoliders[index].enabled=false;
	}
	
	public void OnClickVIP ()
	{
		// Fills the tips manager's static title and content with localized text, then flags it to
		// refresh.
		SL_UITradeLine_TipsManager.s_strShowTitle 	= Z_Tools.ui_chars_get("wenxintishi");
		SL_UITradeLine_TipsManager.s_strShowContent	= Z_Tools.ui_chars_get("cigongnengzanweikaitong");
		SL_UITradeLine_TipsManager.SetBRefresh (true);
	}
	
	/**
	 * 金牌商家响应函数
	 */
	public void OnClickJinPaiShangJia ()
	{
		// The gold-merchant button shares the same notice as the VIP button.
		OnClickVIP();
	}
	
	/**
	 * 初始化拍卖列表中的商品信息
	 * @param strType
	 */
	public void InitMyTradeInfoUI (string strType)
	{
		//清除现有的物品信息
		ClearMyTradeInfoUI();
		
		// Both lists come from the trade info manager, and the rows store references to their
		// entries rather than copies of the values shown.
		List<SL_SaleTradeInfo> listSaleTradeInfo = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_listSaleTradeInfo;
		List<SL_BuyTradeInfo>  listBuyTradeInfo  = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_listBuyTradeInfo;
		
		if(strType.Equals ("MySale"))
		{
			// The name column header reads "buyer" on the sales tab because each sale row shows
			// the buyer's name.
			m_labelSalerOrBuyer.text = Z_Tools.ui_chars_get("buyer");
			foreach (SL_SaleTradeInfo cTradeInfo in listSaleTradeInfo)
			{
				GameObject objTradeGoodsInfoUI 		= Instantiate(m_objMyTradeInfoUI) as GameObject;
				
				SL_UITradeLine_MyTradeGoodsItem cUI = objTradeGoodsInfoUI.GetComponent<SL_UITradeLine_MyTradeGoodsItem>();	
				// Each row is named after its trade ID; the add-listing tile is named "ShangJia"
				// instead.
				objTradeGoodsInfoUI.name = cTradeInfo.getTradeID();
				
				//设置商品到Item 的Parent
				objTradeGoodsInfoUI.transform.parent = m_tranTables;
				
				//设置位置
				objTradeGoodsInfoUI.transform.localPosition = new Vector3 (objTradeGoodsInfoUI.transform.localPosition.x, objTradeGoodsInfoUI.transform.localPosition.y, -1);
				
				//设置尺寸
				objTradeGoodsInfoUI.transform.localScale = Vector3.one;
				
				//管理器
				cUI.m_cMyTradeManager	= this;
				
				//交易信息
				cUI.m_cSaleTradeInfo	= cTradeInfo;
				
				
				//Tips--------------------------
				//ui Tips
				cUI.m_tranUITips 		= m_transTips;
				
				//manager Tips
				cUI.m_cTipsManager	 	= m_cTipsManager;
				
				//物品详细信息--------------------------
				
				//剩余时间
				int nEscapaedTime		= Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_nCurrentTime - cTradeInfo.getTradeTime();
				// Remaining seconds are the duration minus the time elapsed since the trade began.
				// Example: current time 1000, trade time 400 and duration 3600 give 600 elapsed
				// and 3000 left, which ShowTradeInfoTimer shows as 50 minutes.
				int nLeftTime 			= cTradeInfo.getTradeDuration() - nEscapaedTime ;
				
				
				//拍卖状态
				//1:待拍
				//2:竞拍成功(卖:已成交)
				//3:竞拍中
				//-1:竞拍失败(卖:已成交 -1：卖，自己可以下架，已成交 -> 完成交易 -2：卖的状态 -1 超时 ，提前下架 ->完成交易 )
				
				//test物品
				 itemObject 						item 					= 	Z_Player_Manager.getInstants().getPlayerTradeInfoManager().GetTradeItemObjectByPropID(cTradeInfo.getTradeID());
				 // Stays true only for items in the 300000–399999 ID range; it is passed to
				 // setSoulIcon together with the looked-up item, which may be null.
				 Boolean									bIsSouls= false; 			 // 是否灵魂兽

				// States 1 and 3 both show "in auction" with a live countdown and a withdraw
				// action and hide the claim icon; state 1 colours the action green and state 3
				// red. State 2 offers claiming the money, -1 shows the item icon, and -2 shows
				// "withdrawn". Any other state leaves the prefab's texts unchanged.
				if (cTradeInfo.getM_nTradeState() == 1)
				{
					cUI.m_labelStateInfo.text 		= "[00ff00]"+Z_Tools.ui_chars_get("paimaizhong")+"[-]";
					cUI.m_sprLingQuIcon.gameObject.SetActive(false);
					cUI.m_sprLingQuIconbg.gameObject.SetActive(false);
					cUI.m_objLingQuEffect.SetActive(false);
					cUI.m_labelLingQuContext.text 	= "[00ff00]"+Z_Tools.ui_chars_get("xiajia")+"[-]";
					ShowTradeInfoTimer(nLeftTime,cUI.m_labelTimer);
				}
				else if (cTradeInfo.getM_nTradeState() == 2)
				{
					cUI.m_labelStateInfo.text 		= "[ffca3b]"+Z_Tools.ui_chars_get("paimaisuccess")+"[-]";
					cUI.m_labelWaiting.gameObject.SetActive(false);
					cUI.m_sprLingQuIcon.spriteName 	= "qiantongyong";
					cUI.m_labelLingQuContext.text 	= "[ffca3b]"+Z_Tools.ui_chars_get("lingqian")+"[-]";
					cUI.m_labelTimer.text		 	= "[ff0000]"+Z_Tools.ui_chars_get("tradeover")+"[-]";
				}
				else if (cTradeInfo.getM_nTradeState() == 3)
				{
					cUI.m_labelStateInfo.text 		=  "[00ff00]"+Z_Tools.ui_chars_get("paimaizhong")+"[-]";
					cUI.m_sprLingQuIcon.gameObject.SetActive(false);
					cUI.m_sprLingQuIconbg.gameObject.SetActive(false);
					cUI.m_objLingQuEffect.SetActive(false);
					cUI.m_labelLingQuContext.text 	= "[ff0000]"+Z_Tools.ui_chars_get("xiajia")+"[-]";
					ShowTradeInfoTimer(nLeftTime,cUI.m_labelTimer);
				}
				else if (cTradeInfo.getM_nTradeState() == -1)
				{
					cUI.m_labelStateInfo.text 		=  "[918477]"+Z_Tools.ui_chars_get("paimaifailed")+"[-]";
					cUI.m_labelWaiting.gameObject.SetActive(false);
					cUI.m_objLingQuEffect.SetActive(false);
					cUI.m_sprLingQuIcon.spriteName 	=  "wupintongyong";
					cUI.m_labelTimer.text 		 	= "[ff0000]"+Z_Tools.ui_chars_get("tradeover")+"[-]";
				}
				else if (cTradeInfo.getM_nTradeState() == -2)
				{
					cUI.m_labelStateInfo.text 		=  "[918477]"+Z_Tools.ui_chars_get("yixiajia")+"[-]";
					cUI.m_labelWaiting.gameObject.SetActive(false);
					cUI.m_objLingQuEffect.SetActive(false);
					cUI.m_sprLingQuIcon.spriteName 	=  "wupintongyong";
					cUI.m_labelTimer.text 		 	= "[ff0000]"+Z_Tools.ui_chars_get("tradeover")+"[-]";
				}
				
				//判断卖的物品 是装备、道具还是魂兽行

				if (cTradeInfo.getItemID() >=100000 && cTradeInfo.getItemID()<200000){
					Z_Equip_data equipData = Z_Equip_data_Control.getInstants().getEquipDataByID(cTradeInfo.getItemID());
					string resources_info = equipData.getResource();
					
					// The resource string must hold the atlas name and the sprite name separated
					// by ';', because index 1 is read without a length check.
					string[] pic_info = resources_info.Split(';');
										
					cUI.m_sprGoodsIcon.atlas 			= Z_Tools.GetUIAtlasByName (pic_info[0]);
					
					cUI.m_sprGoodsIcon.spriteName 		= pic_info[1];
					
					//强化等级
					cUI.m_labelEnhancedLevel.text 	= "+"+cTradeInfo.getCountOrLevel();
					cUI.m_labelGoodsCount.gameObject.SetActive(false);
					bIsSouls= false;
				}
				else if (cTradeInfo.getItemID() >=300000 && cTradeInfo.getItemID()<400000)
				{
					hunshuxing_Data equipData = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(cTradeInfo.getItemID());
					string resources_info = equipData.getResource1();
					
					string[] pic_info = resources_info.Split(';');
					
					cUI.m_sprGoodsIcon.atlas 	= Z_Tools.GetUIAtlasByName (pic_info[0]);
					
					cUI.m_sprGoodsIcon.spriteName 	= pic_info[1];
					
					//数量
					cUI.m_labelGoodsCount.text 		= "x"+cTradeInfo.getCountOrLevel();
					cUI.m_labelEnhancedLevel.gameObject.SetActive(false);
					bIsSouls= true;
				}
				else if (cTradeInfo.getItemID() >=200000)
				{
					Z_Item_data equipData = Z_Item_data_Control.getInstants().getItemDataByID(cTradeInfo.getItemID());
					string resources_info = equipData.getResource();
					
					string[] pic_info = resources_info.Split(';');
					
					cUI.m_sprGoodsIcon.atlas 		= Z_Tools.GetUIAtlasByName (pic_info[0]);
					
					cUI.m_sprGoodsIcon.spriteName 	= pic_info[1];					
					
					//数量
					cUI.m_labelGoodsCount.text 	    = "x"+cTradeInfo.getCountOrLevel();
					cUI.m_labelEnhancedLevel.gameObject.SetActive(false);
					bIsSouls= false;
				}
				// Called after the ID branches so the soul flag reflects the chosen branch.
				cUI.setSoulIcon(bIsSouls,item);
				//物品的名称
				cUI.m_labelGoodsName.text 		= Const.item_rank_colors[cTradeInfo.getItemRank()]+cTradeInfo.getItemName()+"[-]";;
				
				//物品的等级
				cUI.m_sprGoodsLv.spriteName	    = "itemstate_"+cTradeInfo.getItemRank()+"";
				
				//物品的品级
				cUI.m_labelGoodsLevel.text 		= cTradeInfo.getItemLevel()+"";
				
				//买家名称
				cUI.m_labelSalerName.text		= cTradeInfo.getBuyPlayerName();
				
				// The rank effect is optional on the prefab, so it is initialised only when
				// present.
				if (cUI.item_rank_eff != null) {
					cUI.item_rank_eff.Init (cTradeInfo.getItemID (), 0);
				}
				//价格问题
				if (cTradeInfo.getM_nTradeState() == 1 || cTradeInfo.getM_nTradeState() == 3 
					|| cTradeInfo.getM_nTradeState() == -1 || cTradeInfo.getM_nTradeState() == -2)
				{
					if (cTradeInfo.getTradeType()==1)
					{
						cUI.m_labelPrice.text 		= "[ffca59]"+Z_Tools.ui_chars_get("yikoujia")+":[-][00ff00]"+cTradeInfo.getOncePrice()+"[-]";
					}
					else if (cTradeInfo.getTradeType()==2)
					{
						cUI.m_labelPrice.text		= "[ffca59]"+Z_Tools.ui_chars_get("jingpaijia")+":[-]"+cTradeInfo.getCurMaxAuctionPrice();
					}
					else if (cTradeInfo.getTradeType()==3) 
					{
						cUI.m_labelPrice.text		= "[ffca59]"+Z_Tools.ui_chars_get("yikoujia")+":[-][00ff00]"+cTradeInfo.getOncePrice()+"[-]\n\n[ffca59]"
							+Z_Tools.ui_chars_get("jingpaijia")+":[-]"+cTradeInfo.getCurMaxAuctionPrice();
					}
				}
				else if (cTradeInfo.getM_nTradeState() == 2)
				{
					cUI.m_labelPrice.text			= "[ffca59]"+Z_Tools.ui_chars_get("chengjiaojia")+":[-][00ff00]"+cTradeInfo.getCurMaxAuctionPrice()+"[-]";
				}
				
				// Each row's own tip objects start hidden.
				cUI.m_objTips.SetActive(false);
				cUI.m_objMyBuyShowTips.SetActive(false);
				
				// Only rows added to this list are destroyed by ClearMyTradeInfoUI and updated
				// each frame.
				m_listMyTradeInfoUI.Add(objTradeGoodsInfoUI);
			}
			
			//最后加一个摆件，点击这个摆件可以进行物品的上架 －－增加
			GameObject 						objShangJiaGoodsInfoUI = Instantiate(m_objMyTradeInfoUI) as GameObject;
			SL_UITradeLine_MyTradeGoodsItem cUIShangJia			   = objShangJiaGoodsInfoUI.GetComponent<SL_UITradeLine_MyTradeGoodsItem>();	
			objShangJiaGoodsInfoUI.name = "ShangJia";
			
			//设置商品到Item 的Parent
			objShangJiaGoodsInfoUI.transform.parent = m_tranTables;
			
			//设置位置
			objShangJiaGoodsInfoUI.transform.localPosition = new Vector3 (objShangJiaGoodsInfoUI.transform.localPosition.x, objShangJiaGoodsInfoUI.transform.localPosition.y, -1);
			
			//设置尺寸
			objShangJiaGoodsInfoUI.transform.localScale = Vector3.one;
			
			//管理器
			cUIShangJia.m_cMyTradeManager	  = this;

			cUIShangJia.m_objMyBuyShowTips.SetActive(false);
			cUIShangJia.m_objMyTradeInfoUI.SetActive(false);
			cUIShangJia.m_objLingQuEffect.SetActive(false);
			// Hides the row content so only the add-listing prompt remains.
			cUIShangJia.main_go.SetActive(false);


			
			// Counts listings that are still active (state 1 or 3) to compare with the listing
			// limit.
			int nShangJiaCount	= 0;
			int nShangJiaMaxSize= Z_Player_Manager.getInstants().getPlayerTradeInfoManager().getM_nSaleMaxSize();
			List<SL_SaleTradeInfo> listShangJia = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_listSaleTradeInfo;
			foreach(SL_SaleTradeInfo cInfor in listShangJia)
			{
				if(cInfor.getM_nTradeState() == 1 || cInfor.getM_nTradeState() == 3)
				{
					nShangJiaCount++;
				}
			}
			//上架数量默认为5
			if( nShangJiaMaxSize == 0 )
			{
				// A limit of 0 from the trade manager is treated as 5.
				nShangJiaMaxSize	= 5;
			}
			
			// Example: a limit of 0 becomes 5; with five active listings the add label is disabled
			// and the tip says the maximum is reached, while four active listings keep it enabled.
			if(nShangJiaCount>=nShangJiaMaxSize )
			{
				cUIShangJia.labeladd.enabled = false;
				cUIShangJia.labeltips.text = Z_Tools.ui_chars_get("yidadaoshangjiawupinzuigaoshuliang");
			}
			else {
				cUIShangJia.labeladd.enabled = true;
				cUIShangJia.labeltips.text = Z_Tools.ui_chars_get("dianjitianjiashangjiawupin");
			}
			
			
			m_listMyTradeInfoUI.Add(objShangJiaGoodsInfoUI);
		}
		else if(strType.Equals ("MyBuy"))
		{
			// On the bids tab the column shows the seller's name, so the header reads "saler".
			m_labelSalerOrBuyer.text 				= Z_Tools.ui_chars_get("saler");
			
			//我竞拍的商品
			if(listBuyTradeInfo.Count > 0)
			{
				foreach (SL_BuyTradeInfo cTradeInfo in listBuyTradeInfo)
				{
					GameObject objTradeGoodsInfoUI 		= Instantiate(m_objMyTradeInfoUI) as GameObject;
					
					SL_UITradeLine_MyTradeGoodsItem cUI = objTradeGoodsInfoUI.GetComponent<SL_UITradeLine_MyTradeGoodsItem>();	
					objTradeGoodsInfoUI.name = cTradeInfo.getTradeID();
					
					//设置商品到Item 的Parent
					objTradeGoodsInfoUI.transform.parent = m_tranTables;
					
					//设置位置
					objTradeGoodsInfoUI.transform.localPosition = new Vector3 (objTradeGoodsInfoUI.transform.localPosition.x, objTradeGoodsInfoUI.transform.localPosition.y, -1);
					
					//设置尺寸
					objTradeGoodsInfoUI.transform.localScale = Vector3.one;		
					
					//管理器
					cUI.m_cMyTradeManager	= this;
					
					//交易信息
					cUI.m_cBuyTradeInfo	= cTradeInfo;
					
					//Tips--------------------------
					//ui Tips
					cUI.m_tranUITips 		= m_transTips;
					
					//manager Tips
					cUI.m_cTipsManager	 	= m_cTipsManager;
					
					//物品详细信息--------------------------
					
					//剩余时间
					int nEscapaedTime		= Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_nCurrentTime - cTradeInfo.getTradeTime();
					// Same remaining-time formula as for sales, measured from the bid record's
					// trade time and duration.
					int nLeftTime 			= cTradeInfo.getTradeDuration() - nEscapaedTime ;
					//拍卖状态
					//1:待拍
					//2:竞拍成功(卖:已成交)
					//3:竞拍中
					//-1:竞拍失败(卖:已成交 -1：卖，自己可以下架，已成交 -> 完成交易 -2：卖的状态 -1 超时 ，提前下架 ->完成交易 )
					
					//test物品
					 itemObject 						item 					= 	Z_Player_Manager.getInstants().getPlayerTradeInfoManager().GetTradeItemObjectByPropID(cTradeInfo.getTradeID());
					 Boolean									bIsSouls= false; 			 // 是否灵魂兽
					// When the trade ID finds no item object, the last auction prop ID is tried
					// instead; item may still be null afterward.
					if(item==null){
						item					=	Z_Player_Manager.getInstants().getPlayerTradeInfoManager().GetTradeItemObjectByPropID(cTradeInfo.getM_strLastAuctionPropID());
					}
					// Bid states differ from sale states: 1 is a won bid (claim the item), 2 is
					// still bidding (live countdown, with the whole claim section hidden through
					// the label's parent), and -1 is outbid (claim the money back).
					if (cTradeInfo.getM_nTradeState() == 1)
					{
						cUI.m_labelStateInfo.text 		= "[ffca3b]"+Z_Tools.ui_chars_get("jingpaisuccess")+"[-]";
						cUI.m_labelWaiting.gameObject.SetActive(false);
						cUI.m_sprLingQuIcon.spriteName 	= "wupintongyong";
						cUI.m_labelLingQuContext.text 	= "[ffca3b]"+Z_Tools.ui_chars_get("lingwu")+"[-]";
						cUI.m_labelTimer.text		 	= "[ff0000]"+Z_Tools.ui_chars_get("tradeover")+"[-]";
					}
					else if (cTradeInfo.getM_nTradeState() == 2)
					{
						cUI.m_labelStateInfo.text 		= "[00ff00]"+Z_Tools.ui_chars_get("jingpaizhong")+"[-]";
						cUI.m_sprLingQuIcon.gameObject.SetActive(false);
						cUI.m_sprLingQuIconbg.gameObject.SetActive(false);
						cUI.m_objLingQuEffect.SetActive(false);
						cUI.m_labelLingQuContext.transform.parent.gameObject.SetActive(false);
						ShowTradeInfoTimer(nLeftTime,cUI.m_labelTimer);
					}
					else if (cTradeInfo.getM_nTradeState() == -1)
					{
						cUI.m_labelStateInfo.text 		= "[918477]"+Z_Tools.ui_chars_get("jingpaifailed")+"[-]";
						cUI.m_labelWaiting.gameObject.SetActive(false);
						cUI.m_sprLingQuIcon.spriteName 	= "qiantongyong";
						cUI.m_labelLingQuContext.text 	= "[ffca3b]"+Z_Tools.ui_chars_get("lingqian")+"[-]";
						cUI.m_labelTimer.text 		 	= "[ff0000]"+Z_Tools.ui_chars_get("tradeover")+"[-]";
					}
					
					// Same ID-range table lookup and icon rules as the sales branch.
					if (cTradeInfo.getItemID() >=100000 && cTradeInfo.getItemID()<200000){
						Z_Equip_data equipData1 = Z_Equip_data_Control.getInstants().getEquipDataByID(cTradeInfo.getItemID());
						string resources_info1 = equipData1.getResource();
						
						string[] pic_info1 = resources_info1.Split(';');
						
						cUI.m_sprGoodsIcon.atlas 			= Z_Tools.GetUIAtlasByName (pic_info1[0]);
						
						cUI.m_sprGoodsIcon.spriteName 		= pic_info1[1];
						
						//强化等级
						cUI.m_labelEnhancedLevel.text 	= "+"+cTradeInfo.getCountOrLevel();
						cUI.m_labelGoodsCount.gameObject.SetActive(false);
						bIsSouls= false;
					}
					else if (cTradeInfo.getItemID() >=300000 && cTradeInfo.getItemID()<400000)
					{
						hunshuxing_Data equipData1 = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(cTradeInfo.getItemID());
						string resources_info1 = equipData1.getResource1();
						
						string[] pic_info1 = resources_info1.Split(';');
						
						cUI.m_sprGoodsIcon.atlas 	= Z_Tools.GetUIAtlasByName (pic_info1[0]);
						
						cUI.m_sprGoodsIcon.spriteName 	= pic_info1[1];
						
						//数量
						cUI.m_labelGoodsCount.text 		= "x"+cTradeInfo.getCountOrLevel();
						cUI.m_labelEnhancedLevel.gameObject.SetActive(false);
						bIsSouls= true;
					}
					else if (cTradeInfo.getItemID() >=200000)
					{
						Z_Item_data equipData1 = Z_Item_data_Control.getInstants().getItemDataByID(cTradeInfo.getItemID());
						string resources_info1 = equipData1.getResource();
						
						string[] pic_info1 = resources_info1.Split(';');
						
						cUI.m_sprGoodsIcon.atlas 		= Z_Tools.GetUIAtlasByName (pic_info1[0]);
						
						cUI.m_sprGoodsIcon.spriteName 	= pic_info1[1];					
						
						//数量
						cUI.m_labelGoodsCount.text 	    = "x"+cTradeInfo.getCountOrLevel();
						cUI.m_labelEnhancedLevel.gameObject.SetActive(false);
						bIsSouls= false;
					}
					cUI.setSoulIcon(bIsSouls,item);
					//物品的名称
					cUI.m_labelGoodsName.text 		= Const.item_rank_colors[cTradeInfo.getItemRank()]+cTradeInfo.getItemName()+"[-]";;
					
					//物品的等级
					cUI.m_sprGoodsLv.spriteName	    = "itemstate_"+cTradeInfo.getItemRank()+"";
					
					//物品的品级
					cUI.m_labelGoodsLevel.text 		= cTradeInfo.getItemLevel()+"";
					
					//倒计时
					cUI.m_labelTimer.text 			= cTradeInfo.getTradeDuration()+"";
					
					//卖家名称
					cUI.m_labelSalerName.text		= cTradeInfo.getSalePlayerName();
					
					if (cUI.item_rank_eff != null) {
						cUI.item_rank_eff.Init (cTradeInfo.getItemID (), 0);
					}
					//价格问题
					if (cTradeInfo.getM_nTradeState() == 1)
					{
						cUI.m_labelPrice.text			= "[ffca59]"+Z_Tools.ui_chars_get("chengjiaojia")+":[-][00ff00]"+cTradeInfo.getCurMaxAuctionPrice()+"[-]";
					}
					else if (cTradeInfo.getM_nTradeState() == -1)
					{
						cUI.m_labelPrice.text 		= "[ffca59]"+Z_Tools.ui_chars_get("jingpaijiabeichaoyue")+":[-][00ff00]"+cTradeInfo.getCurMaxAuctionPrice()+"[-]";
					}
					else if (cTradeInfo.getM_nTradeState() == 2)
					{
						if (cTradeInfo.getTradeType()==1)
						{
							cUI.m_labelPrice.text 	= "[ffca59]"+Z_Tools.ui_chars_get("yikoujia")+":[-][00ff00]"+cTradeInfo.getOncePrice()+"[-]";
						}
						else if (cTradeInfo.getTradeType()==2)
						{
							cUI.m_labelPrice.text	= "[ffca59]"+Z_Tools.ui_chars_get("jingpaijia")+":[-]"+cTradeInfo.getCurMaxAuctionPrice();
						}
						else if (cTradeInfo.getTradeType()==3) 
						{
							cUI.m_labelPrice.text	= "[ffca59]"+Z_Tools.ui_chars_get("yikoujia")+":[-][00ff00]"+cTradeInfo.getOncePrice()+"[-]\n\n[ffca59]"
								+Z_Tools.ui_chars_get("jingpaijia")+":[-]"+cTradeInfo.getCurMaxAuctionPrice();
						}
					}
					
					cUI.m_objTips.SetActive(false);
					cUI.m_objMyBuyShowTips.SetActive(false);			
					m_listMyTradeInfoUI.Add(objTradeGoodsInfoUI);
				}
			}
			else
			{
				//添加空白块，空白块处理－－增加
				GameObject 						objShangJiaGoodsInfoUI = Instantiate(m_objMyTradeInfoUI) as GameObject;
				SL_UITradeLine_MyTradeGoodsItem cUIShangJia			   = objShangJiaGoodsInfoUI.GetComponent<SL_UITradeLine_MyTradeGoodsItem>();	
				objShangJiaGoodsInfoUI.name = "ShangJia";
				
				//设置商品到Item 的Parent
				objShangJiaGoodsInfoUI.transform.parent = m_tranTables;
				
				//设置位置
				objShangJiaGoodsInfoUI.transform.localPosition = new Vector3 (objShangJiaGoodsInfoUI.transform.localPosition.x, objShangJiaGoodsInfoUI.transform.localPosition.y, -1);
				
				//设置尺寸
				objShangJiaGoodsInfoUI.transform.localScale = Vector3.one;
				
				//管理器
				cUIShangJia.m_cMyTradeManager	  = this;

				// Unlike the sales tile, this one hides m_objTips rather than m_objMyBuyShowTips.
				cUIShangJia.m_objTips.SetActive(false);
				cUIShangJia.m_objMyTradeInfoUI.SetActive(false);
				cUIShangJia.m_objLingQuEffect.SetActive(false);
				cUIShangJia.main_go.SetActive(false);
				
				m_listMyTradeInfoUI.Add(objShangJiaGoodsInfoUI);
			}
		}
		
		// Layout is deferred to a coroutine instead of being done in the same frame.
		StartCoroutine(RefreshMyTradeInfoUITables());
	}
	
	/**
	 * 刷新UITable － 基于用UITable管理显示列表的显示模式
	 */
	IEnumerator RefreshMyTradeInfoUITables()
	{
		// Waits briefly before Reposition; Object.Destroy takes effect only after the current
		// frame's update loop, so without the wait the rows just cleared would still be children
		// of the table and would take part in the layout.
		yield return new WaitForSeconds (0.01f);
		m_tableMyTradeInfo.Reposition();
		
		yield return new WaitForSeconds (0.01f);
		// Restores the saved clip range and puts the drag panel back at its origin (z -10). Any
		// running SpringPanel gets a zero target so it does not pull the list back to the old
		// scroll position.
		m_panelShowPanel.clipRange								= m_v4DragRect;
		m_objDragPanel.transform.localPosition					= new Vector3(0, 0, -10);
		SpringPanel sp	= m_objDragPanel.GetComponent<SpringPanel>();
		if(sp != null)
		{
			sp.target	= Vector3.zero;
		}
		//拖拽层对象管理
		if(m_listMyTradeInfoUI.Count > 4)
		{
			m_panelDrag.enabled										= true;
		}
		else
		{
			m_panelDrag.enabled										= false;
		}
	}
	
	/**
	 * 更新拍卖列表中的商品信息
	 */
	public void UpdateMyTradeInfoUI ()
	{
		//只需要更新倒计时信息
		foreach (GameObject cObj in m_listMyTradeInfoUI) 
		{
			
			// Runs every frame for every row; rows with neither a sale nor a bid record are left
			// untouched.
			SL_UITradeLine_MyTradeGoodsItem cUI		= cObj.GetComponent<SL_UITradeLine_MyTradeGoodsItem>();
			if(cUI.m_cSaleTradeInfo != null)
			{				
			//剩余时间
			int nEscapaedTime		= Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_nCurrentTime - cUI.m_cSaleTradeInfo.getTradeTime();
			int nLeftTime 			= cUI.m_cSaleTradeInfo.getTradeDuration() - nEscapaedTime ;
			
			//判断自己、剩余时间来设置物品显示状态
			
			//1:待拍
			//2:竞拍成功(卖:已成交)
			//3:竞拍中
			//-1:竞拍失败(卖:已成交 -1：卖，自己可以下架，已成交 -> 完成交易 -2：卖的状态 -1 超时 ，提前下架 ->完成交易 )
			
			if (cUI.m_cSaleTradeInfo.getM_nTradeState() == 1)
			{				
				// An active listing's withdraw action is green when the buyer ID is empty (no
				// bidder yet) and red once someone has bid.
				if(cUI.m_cSaleTradeInfo.getBuyPlayerID().Length == 0)
				{
					//自己没人买
					cUI.m_labelLingQuContext.text	 = "[00ff00]"+Z_Tools.ui_chars_get("xiajia")+"[-]";
				}
				else {
					//自己有人买
					cUI.m_labelLingQuContext.text = "[ff0000]"+Z_Tools.ui_chars_get("xiajia")+"[-]";
				}
				ShowTradeInfoTimer(nLeftTime,cUI.m_labelTimer);
			}
			else if (cUI.m_cSaleTradeInfo.getM_nTradeState() == 2)
			{
					// Only states 1, 2 and 3 run the countdown; -1 and -2 always show "trade
					// over".
					ShowTradeInfoTimer(nLeftTime,cUI.m_labelTimer);
			}
			else if (cUI.m_cSaleTradeInfo.getM_nTradeState() == 3)
			{
				ShowTradeInfoTimer(nLeftTime,cUI.m_labelTimer);
			}
			else if (cUI.m_cSaleTradeInfo.getM_nTradeState() == -1)
			{
				cUI.m_labelTimer.text 		 	= "[ff0000]"+Z_Tools.ui_chars_get("tradeover")+"[-]";
			}
			else if (cUI.m_cSaleTradeInfo.getM_nTradeState() == -2)
			{
				cUI.m_labelTimer.text 		 	= "[ff0000]"+Z_Tools.ui_chars_get("tradeover")+"[-]";
			}
			
			}
			else if(cUI.m_cBuyTradeInfo != null)
			{
			
			//剩余时间
			int nEscapaedTime		= Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_nCurrentTime - cUI.m_cBuyTradeInfo.getTradeTime();
			int nLeftTime 			= cUI.m_cBuyTradeInfo.getTradeDuration() - nEscapaedTime ;
				
			//判断自己、剩余时间来设置物品显示状态
			
			//1:待拍
			//2:竞拍成功(卖:已成交)
			//3:竞拍中
			//-1:竞拍失败(卖:已成交 -1：卖，自己可以下架，已成交 -> 完成交易 -2：卖的状态 -1 超时 ，提前下架 ->完成交易 )
			
			if (cUI.m_cBuyTradeInfo.getM_nTradeState() == 1)
			{
				// A won bid shows "trade over", a running bid keeps counting down, and failed
				// states show "trade over"; other states leave the timer as it is.
				cUI.m_labelTimer.text 		 	= "[ff0000]"+Z_Tools.ui_chars_get("tradeover")+"[-]";
			}
			else if (cUI.m_cBuyTradeInfo.getM_nTradeState() == 2)
			{
				ShowTradeInfoTimer(nLeftTime,cUI.m_labelTimer);
			}
			else if (cUI.m_cBuyTradeInfo.getM_nTradeState() == -1)
			{
				cUI.m_labelTimer.text 		 	= "[ff0000]"+Z_Tools.ui_chars_get("tradeover")+"[-]";
			}
			else if (cUI.m_cBuyTradeInfo.getM_nTradeState() == -2)
			{
				cUI.m_labelTimer.text 		 	= "[ff0000]"+Z_Tools.ui_chars_get("tradeover")+"[-]";
			}
			
			}
		}
		//总和
		if(Const.Trade_Complete_BuyNum >0){
			MyBuy_number.refreshNumber(Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_listBuyTradeInfo.Count,false);
		}else{
			MyBuy_number.refreshNumber(Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_listBuyTradeInfo.Count,false);
		}
		if(Const.Trade_Complete_SellNum >0){
			MySale_number.refreshNumber(Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_listSaleTradeInfo.Count,false);
		}else{
			MySale_number.refreshNumber(Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_listSaleTradeInfo.Count,false);
		}
	}
	
	
	/**
	 * 根据剩余时间缩写时间的显示方式
	 * @param nLeftTime		商品显示时间
	 * @param labelTimer	时间显示的Lable
	 */
	public void ShowTradeInfoTimer (int nLeftTime,UILabel labelTimer  )
	{
		// Formats remaining seconds at the coarsest unit that is non-zero. Example: 7300 gives 2
		// hours (not red), 3000 gives 50 minutes in red, 45 gives "0:45" in red, and 5 gives "0:5"
		// since seconds are not zero-padded. Zero or negative shows the "trade over" text.
		if(nLeftTime > 0)
		{
			//判断剩余时间的显示方式
			int nHour	= nLeftTime/3600;
			
			// Hours are rounded down, so 3599 seconds falls through to minutes (59) and 7199 shows
			// 1 hour.
			if(nHour > 0)
			{
				//大于1小时显示，直接显示小时
				labelTimer.text	= nHour+Z_Tools.ui_chars_get("xiaoshi") ;
			}
			else
			{
				int nMins = nLeftTime/60;
				//小于1小时，　大于１分钟显示，显示分钟
				if(nMins > 0)
				{
					labelTimer.text	= "[ff0000]"+nMins+Z_Tools.ui_chars_get("fenzhong")+"[-]" ;
				}
				else
				{
					//小于1分钟，显示秒钟
					int nSec		= nLeftTime%60;
					// Reached only for 1–59 seconds, so nLeftTime % 60 equals nLeftTime here.
					labelTimer.text	= "[ff0000]0:"+nSec+"[-]" ;
				}
			}
		}
		else
		{
			//时间到了就直接显示 超时了 / 时间到了说明没被卖出去啊改成已过期－－增加
			labelTimer.text 	= "[ff0000]"+Z_Tools.ui_chars_get("tradeover")+"[-]";
		}
		
	}
	
	/**
	 * 清空拍卖列表中的商品信息
	 */
	public void ClearMyTradeInfoUI ()
	{
		// The index is never advanced; each pass removes the first element, so the loop ends once
		// the list is empty. Example: three rows take three passes at index 0.
		for (int i = 0; i < m_listMyTradeInfoUI.Count; ) 
		{
			GameObject cGoodsObj		= m_listMyTradeInfoUI[i];
			m_listMyTradeInfoUI.Remove(cGoodsObj);		
			// The destroy is deferred to the end of the frame, which is why the table layout waits
			// before repositioning.
			GameObject.Destroy(cGoodsObj);
			cGoodsObj					= null;
		}
		// Resets the scroll position so the rebuilt list starts from the top.
		m_panelDrag.ResetPosition();
	}
}

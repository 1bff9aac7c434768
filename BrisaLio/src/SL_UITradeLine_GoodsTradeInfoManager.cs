/*
 * Shows one page of at most ten trade listings, taken from the player trade-info manager, as
 * prefab rows in a scrollable table, together with a page counter and the player's gold. It also
 * handles buy-now, auction and paging clicks. Other code sets the static flags s_bRefresh and
 * s_bGoldRefresh to ask for a rebuild or a gold update, and the next Update consumes them. Update
 * also recomputes every row's remaining-time label each frame. Buy-now goes through a confirmation
 * tip that calls OnClickOncePriceSure, and auction hands the selected listing to the JingPai
 * window.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class SL_UITradeLine_GoodsTradeInfoManager : MonoBehaviour {

	/// <summary>
	/// Update clears the flag before it rebuilds, so a request made during the rebuild is still
	/// picked up on the next frame.
	/// </summary>
	public static bool s_bRefresh;
	public static bool s_bGoldRefresh = false;

	public GameObject m_objUITradeInfo;
	public Transform m_tranTables;

	public UILabel m_labelPage;
	public Transform m_tranDragPanel;
	[HideInInspector]
	public UIDraggablePanel m_cDragPanelManager;
	[HideInInspector]
	public UIPanel m_panelShowPanel;
	/// <summary>
	/// This is the clip range saved in Start; it is restored after every rebuild so the scroll view
	/// returns to its first layout.
	/// </summary>
	[HideInInspector]
	public Vector4 m_v4DragRect;
	/// <summary>
	/// This class only ever clears the selection, here and in the reset methods. The buy and
	/// auction handlers do nothing while it is null.
	/// </summary>
	[HideInInspector]
	public SL_TradeInfo m_cSelectTradeInfo;

	[HideInInspector]
	public UITable m_tableTradeInfo;
	[HideInInspector]
	public List<GameObject> m_listUITradeInfo;

	public GameObject m_objJingPai;
	[HideInInspector]
	public SL_UITradeLine_JingPaiManager m_cJingPaiManager;

	public UISprite m_sprOncePrice;
	public UISprite once_wz_sp;
	public UILabel m_labelOncePrice;
	public UISprite m_sprAuctionPrice;
	public UISprite auction_wz_sp;
	public UILabel m_labelAuctionPrice;

	public GameObject m_objPreBtn;
	public GameObject m_objNextBtn;
	public GameObject m_objShowPage;
	public GameObject m_objpage_bg;

	public UILabel m_labelGold;

	public Transform m_tranTradeTips;
	[HideInInspector]
	public SL_UITradeLine_TipsManager m_cTradeTipsManager;

	void Start()
	{
		m_listUITradeInfo = new List<GameObject>();

		m_tableTradeInfo = m_tranTables.GetComponent<UITable>();
		m_cDragPanelManager = m_tranDragPanel.GetComponent<UIDraggablePanel>();
		m_cJingPaiManager = m_objJingPai.GetComponent<SL_UITradeLine_JingPaiManager>();
		
		m_panelShowPanel = m_tranDragPanel.GetComponent<UIPanel>();

		m_cTradeTipsManager = m_tranTradeTips.GetComponent<SL_UITradeLine_TipsManager>();

		// This must be saved before InitUITradeInfo runs, because the coroutine that method starts
		// writes the saved range back into the panel.
		m_v4DragRect = m_panelShowPanel.clipRange;
		
		InitUITradeInfo();
		UpdateGoldValueInfo();
	}

	void Update()
	{
		if(s_bRefresh)
		{
			s_bRefresh = false;
			InitUITradeInfo();
		}

		if(s_bGoldRefresh)
		{
			s_bGoldRefresh = false;
			UpdateGoldValueInfo();
		}

		UpdateTradeInfoUI();
	}


	/// <summary>
	/// Rebuilds every row from scratch: it destroys the old rows, then instantiates one prefab per
	/// listing, up to ten. It fills the icon, labels and prices, and afterwards starts a coroutine
	/// that lays the table out.
	/// </summary>
	public void InitUITradeInfo()
	{
		List<SL_TradeInfo> cL = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_listFindTradeInfo;
		
		ClearTradeInfoUI();

		int nMax = cL.Count;
		if(nMax > 10)
		{
			nMax = 10;
		}

		for(int i=0; i<nMax; i++)
		{
			SL_TradeInfo cTradeInfo = cL[i];
			
			GameObject o = (GameObject)Instantiate(m_objUITradeInfo);
			SL_UITradeLine_TradeInfoGoodsItem cTradeInfoGoodsItme = o.GetComponent<SL_UITradeLine_TradeInfoGoodsItem>();
			
			o.name = cTradeInfo.getTradeID();
			
			o.transform.parent = m_tranTables;
			o.transform.localPosition = new Vector3(0f, 0f, -1f);
			o.transform.localScale = Vector3.one;
			
			cTradeInfoGoodsItme.m_cGoodsTradeInfoManager = this;
			cTradeInfoGoodsItme.m_cTradeInfo = cTradeInfo;
			
			cTradeInfoGoodsItme.m_objHighlightSelected.SetActive(false);
			
			// The soul-icon flag is set by the ID-range branches below and passed with this object
			// to setSoulIcon.
			itemObject pobj = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().GetTradeItemObjectByPropID(cTradeInfo.getTradeID());
			bool hunshuflag = false;
			// The branches are chosen by item ID. IDs from 100000 to 199999 use equipment data and
			// show "+level". IDs from 300000 to 399999 use hunshuxing data, show a count and set
			// the soul flag. Any other ID of 200000 or more uses item data and shows a count. The
			// 300000 test must come before the 200000 test, or those IDs would fall into the item
			// branch. IDs below 100000 match no branch and keep the prefab's icon and labels.
			if(cTradeInfo.getItemID() >= 100000 && cTradeInfo.getItemID() < 200000)
			{
				Z_Equip_data cEquipData = Z_Equip_data_Control.getInstants().getEquipDataByID(cTradeInfo.getItemID());
				string strResource = cEquipData.getResource();
				// The resource string holds an atlas name and a sprite name separated by ';'. For
				// example, "AtlasA;icon_5" gives atlas "AtlasA" and sprite "icon_5".
				string[] strRes = strResource.Split(';');
				
				cTradeInfoGoodsItme.m_sprGoodsIcon.atlas = Z_Tools.GetUIAtlasByName(strRes[0]);
				cTradeInfoGoodsItme.m_sprGoodsIcon.spriteName = strRes[1];
				
				cTradeInfoGoodsItme.m_labelEnhancedLevel.text = "+" + cTradeInfo.getCountOrLevel().ToString();
				cTradeInfoGoodsItme.m_labelGoodsCount.gameObject.SetActive(false);
				hunshuflag = false;
			}
			else if(cTradeInfo.getItemID() >= 300000 && cTradeInfo.getItemID() < 400000)
			{
				hunshuxing_Data hunshudata = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(cTradeInfo.getItemID());
				string strResource = hunshudata.getResource1();
				string[] strRes = strResource.Split(';');
				
				cTradeInfoGoodsItme.m_sprGoodsIcon.atlas = Z_Tools.GetUIAtlasByName(strRes[0]);
				cTradeInfoGoodsItme.m_sprGoodsIcon.spriteName = strRes[1];
				
				cTradeInfoGoodsItme.m_labelGoodsCount.text = "x" + cTradeInfo.getCountOrLevel().ToString();
				cTradeInfoGoodsItme.m_labelEnhancedLevel.gameObject.SetActive(false);
				hunshuflag = true;
			}
			else if(cTradeInfo.getItemID() >= 200000)
			{
				Z_Item_data cItemData = Z_Item_data_Control.getInstants().getItemDataByID(cTradeInfo.getItemID());
				string strResource = cItemData.getResource();
				string[] strRes = strResource.Split(';');
				
				cTradeInfoGoodsItme.m_sprGoodsIcon.atlas = Z_Tools.GetUIAtlasByName(strRes[0]);
				cTradeInfoGoodsItme.m_sprGoodsIcon.spriteName = strRes[1];
				
				cTradeInfoGoodsItme.m_labelGoodsCount.text = "x" + cTradeInfo.getCountOrLevel().ToString();
				cTradeInfoGoodsItme.m_labelEnhancedLevel.gameObject.SetActive(false);
				hunshuflag = false;
			}
			cTradeInfoGoodsItme.setSoulIcon(hunshuflag,pobj);

			// The item rank indexes Const.item_rank_colors and also names the sprite, so rank 3
			// selects "itemstate_3". "[-]" closes the colour tag.
			cTradeInfoGoodsItme.m_labelGoodsName.text = Const.item_rank_colors[cTradeInfo.getItemRank()] + cTradeInfo.getItemName().ToString()+"[-]";
			cTradeInfoGoodsItme.m_sprGoodsLv.spriteName = "itemstate_" + cTradeInfo.getItemRank().ToString();
			cTradeInfoGoodsItme.m_labelGoodsLevel.text = cTradeInfo.getItemLevel().ToString();
			cTradeInfoGoodsItme.m_labelSalerName.text = cTradeInfo.getSalePlayerName().ToString();

			if(cTradeInfoGoodsItme.item_rank_eff != null)
			{
				cTradeInfoGoodsItme.item_rank_eff.Init(cTradeInfo.getItemID(),0);
			}

			// Remaining seconds are the duration minus the time passed since listing. For example,
			// duration 86400, listed at 1000, now 5000: 4000 have passed and 82400 remain, which
			// shows as 22 hours.
			int nPassTime = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_nCurrentTime - cTradeInfo.getTradeTime();
			int nLeftTime = cTradeInfo.getTradeDuration() - nPassTime;
			int actorgold = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold();
			
			string strOncePriceColor = string.Empty;
			string strAuctionPriceColor = string.Empty;
			
			// The buy-now price is green when the player's gold covers it and red otherwise.
			if(actorgold >= cTradeInfo.getOncePrice())
			{
				strOncePriceColor = "[00ff00]";
			}
			else
			{
				strOncePriceColor = "[ff0000]";
			}
			
			// The auction test uses the current top bid plus 5%, rounded. For example, a bid of
			// 1000 gives (int)(1050 + 0.5) = 1050, so at least 1050 gold is needed for the first
			// colour; below that the price is red.
			if(actorgold >= (int)(cTradeInfo.getCurMaxAuctionPrice() * 1.05f + 0.5f))
			{
				strAuctionPriceColor = "[cec2b7]";
			}
			else
			{
				strAuctionPriceColor = "[ff0000]";
			}
			
			ShowTradeInfoTimer(nLeftTime, cTradeInfoGoodsItme.m_labelTimer);
			
			// Type 1 shows only the buy-now price, type 2 only the auction price, and type 3 shows
			// both, separated by a blank line. Any other type leaves the price label as the prefab
			// set it.
			if(cTradeInfo.getTradeType() == 1)
			{
				cTradeInfoGoodsItme.m_labelPrice.text = "[ffca59]" + Z_Tools.ui_chars_get("yikoujia") + ":[-]" + 
																	strOncePriceColor + cTradeInfo.getOncePrice().ToString() + "[-]";
			}
			else if (cTradeInfo.getTradeType() == 2)
			{
				cTradeInfoGoodsItme.m_labelPrice.text = "[ffca59]" + Z_Tools.ui_chars_get("jingpaijia") + ":[-]" + 
																	strAuctionPriceColor + cTradeInfo.getCurMaxAuctionPrice().ToString() + "[-]";
			}
			else if (cTradeInfo.getTradeType() == 3)
			{
				if(string.IsNullOrEmpty(cTradeInfo.getBuyPlayerName()))
				{
					cTradeInfoGoodsItme.m_labelPrice.text = "[ffca59]" + Z_Tools.ui_chars_get("yikoujia") + ":[-]" + 
																		strOncePriceColor + cTradeInfo.getOncePrice().ToString() + "[-]";
					
					cTradeInfoGoodsItme.m_labelPrice.text += "\n";
					cTradeInfoGoodsItme.m_labelPrice.text += "\n";
					cTradeInfoGoodsItme.m_labelPrice.text += "[ffca59]" + Z_Tools.ui_chars_get("jingpaijia") + ":[-]" + 
																		strAuctionPriceColor + cTradeInfo.getCurMaxAuctionPrice().ToString() + "[-]";
				}
				else
				{
					cTradeInfoGoodsItme.m_labelPrice.text = "[ffca59]" + Z_Tools.ui_chars_get("yikoujia") + ":[-]" + 
																		strOncePriceColor + cTradeInfo.getOncePrice().ToString() + "[-]";
					
					cTradeInfoGoodsItme.m_labelPrice.text += "\n";
					cTradeInfoGoodsItme.m_labelPrice.text += "\n";
					cTradeInfoGoodsItme.m_labelPrice.text += "[ffca59]" + Z_Tools.ui_chars_get("jingpaijia") + ":[-]" + 
																		strAuctionPriceColor + cTradeInfo.getCurMaxAuctionPrice().ToString() + "[-]";
					
					// The current bidder's name is added only when one exists.
					cTradeInfoGoodsItme.m_labelPrice.text += "\n" + "(" + "[38efff]" + cTradeInfo.getBuyPlayerName() + "[-])";
				}
			}

			m_listUITradeInfo.Add(o);
		}

		// The page counter reads current/total, for example "2/5".
		m_labelPage.text = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_nCurrentPage.ToString() + "/" + Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_nTotalPage.ToString();

		
		StartCoroutine(RefreshTradeInfoUITables());
	}

	public void ClearTradeInfoUI()
	{
		// i is never increased: each pass removes the front row, so the loop ends when the list is
		// empty.
		int i = 0;
		while(i<m_listUITradeInfo.Count)
		{
			GameObject o = m_listUITradeInfo[i];
			m_listUITradeInfo.Remove(o);
			DestroyObject(o);
			o = null;
		}

		ResetOnceOrAuctionPriceLabelColor();
		m_cSelectTradeInfo = null;
	}

	/// <summary>
	/// The short waits give the newly parented rows a frame before the table repositions them. The
	/// second wait then resets the scroll panel's clip range and position, and moves any
	/// SpringPanel target to the origin.
	/// </summary>
	private IEnumerator RefreshTradeInfoUITables()
	{
		yield return new WaitForSeconds(0.01f);
		m_tableTradeInfo.Reposition();
		
		yield return new WaitForSeconds(0.01f);
		m_panelShowPanel.clipRange = m_v4DragRect;
		m_tranDragPanel.transform.localPosition = new Vector3(-1.5f, -15f, -2f);
		SpringPanel sp = m_tranDragPanel.GetComponent<SpringPanel>();
		if(sp != null)
		{
			sp.target = Vector3.zero;
		}

		// Dragging is turned on only when there are more than three rows.
		if(m_listUITradeInfo.Count > 3)
		{
			m_cDragPanelManager.enabled = true;
		}
		else
		{
			m_cDragPanelManager.enabled = false;
			SetShowOrHideChangePageUI(false);
		}

		// This check runs last, so it decides whether the paging controls show: only when there is
		// more than one page.
		if(Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_nTotalPage > 1)
		{
			SetShowOrHideChangePageUI(true);
		}
		else
		{
			SetShowOrHideChangePageUI(false);
		}
	}
	
	/// <summary>
	/// This runs every frame from Update, so each timer label counts down against the manager's
	/// m_nCurrentTime.
	/// </summary>
	public void UpdateTradeInfoUI()
	{
		foreach(GameObject o in m_listUITradeInfo)
		{
			SL_UITradeLine_TradeInfoGoodsItem cTradeInfoGoodsItme = o.GetComponent<SL_UITradeLine_TradeInfoGoodsItem>();
			
			int nPassTime = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_nCurrentTime - cTradeInfoGoodsItme.m_cTradeInfo.getTradeTime();
			int nLeftTime = cTradeInfoGoodsItme.m_cTradeInfo.getTradeDuration() - nPassTime;
			
			ShowTradeInfoTimer(nLeftTime, cTradeInfoGoodsItme.m_labelTimer);
		}
	}
	
	public void UpdateGoldValueInfo()
	{
		m_labelGold.text = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold().ToString();
	}

	/// <summary>
	/// Unlike ClearTradeInfoUI, this keeps the rows and only hides each row's highlight, which it
	/// finds by the child name "Sprite_SelectedHighLight". That child must exist in the row prefab,
	/// or FindChild returns null.
	/// </summary>
	public void ResetTradeInfoUI()
	{
		foreach(GameObject o in m_listUITradeInfo)
		{
			GameObject oo = o.transform.FindChild ("Sprite_SelectedHighLight").gameObject;
			oo.SetActive(false);
		}

		ResetOnceOrAuctionPriceLabelColor();
		m_cSelectTradeInfo = null;
	}

	public void SetShowOrHideChangePageUI(bool flag)
	{
		m_objPreBtn.SetActive(flag);
		m_objNextBtn.SetActive(flag);
		m_objShowPage.SetActive(flag);
		m_objpage_bg.SetActive(flag);
	}

	/// <summary>
	/// Remaining seconds are shown in truncated whole units. 7300 shows as 2 hours. 125 shows as 2
	/// minutes in red. 45 shows as 45 seconds in red. Zero or less shows the closed text in red.
	/// </summary>
	public void ShowTradeInfoTimer(int nLeftTime, UILabel labelTimer)
	{
		if(nLeftTime > 0)
		{
			int nHour = nLeftTime / 3600;
			if(nHour > 0)
			{
				labelTimer.text = nHour.ToString() + Z_Tools.ui_chars_get("xiaoshi");
			}
			else
			{
				int nMin = nLeftTime / 60;
				if(nMin > 0)
				{
					labelTimer.text = "[ff0000]" + nMin.ToString() + Z_Tools.ui_chars_get("fenzhong")+"[-]";
				}
				else
				{
					// Here nLeftTime is below 60, so the modulo equals nLeftTime itself.
					int nSec = nLeftTime % 60;
					labelTimer.text = "[ff0000]" + nSec.ToString() + Z_Tools.ui_chars_get("miao")+"[-]";
				}
			}
		}
		else
		{
			labelTimer.text = "[ff0000]" + Z_Tools.ui_chars_get("yiguanbi")+"[-]";
		}
	}

	/// <summary>
	/// Puts both price buttons back to their dim colours: the sprites in grey and the labels in a
	/// brownish tone.
	/// </summary>
	public void ResetOnceOrAuctionPriceLabelColor()
	{
		m_sprOncePrice.color = new Color(0.6f, 0.6f, 0.6f);
		once_wz_sp.color = new Color(0.6f, 0.6f, 0.6f);
		m_labelOncePrice.color = new Color(0.57f, 0.52f,0.47f);
		
		m_sprAuctionPrice.color = new Color(0.6f, 0.6f, 0.6f);
		auction_wz_sp.color = new Color(0.6f, 0.6f, 0.6f);
		m_labelAuctionPrice.color = new Color(0.57f, 0.52f, 0.47f);
	}

	/// <summary>
	/// This is the callback for the confirmation tip. Gold is checked again at confirm time because
	/// it may have changed since the tip opened. A purchase passes arguments 1 and 0 to BuyItem. A
	/// listing that fails the type-1 flag test, while gold is enough and it is not the player's
	/// own, falls through all branches silently.
	/// </summary>
	public void OnClickOncePriceSure()
	{
		if(m_cSelectTradeInfo != null)
		{
			bool flag = (Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() >= m_cSelectTradeInfo.getOncePrice()) ? true : false;
			if(flag && (m_cSelectTradeInfo != null) && !m_cSelectTradeInfo.getSalePlayerID().Equals(Z_Player_Manager.getInstants().getU_id()) && 
			   Z_Tools.IsFlag(m_cSelectTradeInfo.getTradeType(), 1))
			{
				Z_Player_Manager.getInstants().getPlayerTradeInfoManager().BuyItem(m_cSelectTradeInfo, 1, 0);
			}
			else if(!flag)
			{
				// The message reaches the player through the SL_UITradeLineManager tip mailbox on
				// its next Update.
				SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("notenoughgold");
				SL_UITradeLineManager.s_colorTipInfo = Color.red;
			}
			else if((m_cSelectTradeInfo != null) && m_cSelectTradeInfo.getSalePlayerID().Equals(Z_Player_Manager.getInstants().getU_id()))
			{
				SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("notbuyownsale");
				SL_UITradeLineManager.s_colorTipInfo = Color.red;
			}
		}
	}
	
	/// <summary>
	/// Only another player's listing that passes the type-1 flag test opens the confirmation. The
	/// title and content go into the tips manager's statics before ShowTips is called.
	/// </summary>
	private void OnClickOncePrice()
	{
		if((m_cSelectTradeInfo != null) && !m_cSelectTradeInfo.getSalePlayerID().Equals(Z_Player_Manager.getInstants().getU_id()) && 
			Z_Tools.IsFlag(m_cSelectTradeInfo.getTradeType(), 1))
		{
			SL_UITradeLine_TipsManager.s_strShowTitle = Z_Tools.ui_chars_get("wenxintishi");
			SL_UITradeLine_TipsManager.s_strShowContent = Z_Tools.ui_chars_get("areyousureuse") + m_cSelectTradeInfo.getOncePrice().ToString() + Z_Tools.ui_chars_get("tongqian") + Z_Tools.ui_chars_get("paixia") +
				Const.item_rank_colors[m_cSelectTradeInfo.getItemRank()] + m_cSelectTradeInfo.getItemName() + "[-]" + "?";
			m_cTradeTipsManager.ShowTips(OnClickOncePriceSure);
		}
		else if((m_cSelectTradeInfo != null) && m_cSelectTradeInfo.getSalePlayerID().Equals(Z_Player_Manager.getInstants().getU_id()))
		{
			SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("notbuyownsale");
			SL_UITradeLineManager.s_colorTipInfo = Color.red;
		}
	}

	/// <summary>
	/// Bidding is blocked on the player's own sale and on a listing where the player already holds
	/// the top bid. The own-sale message takes precedence because it is tested first.
	/// </summary>
	private void OnClickAuctionPrice()
	{
		if((m_cSelectTradeInfo != null) && !m_cSelectTradeInfo.getSalePlayerID().Equals(Z_Player_Manager.getInstants().getU_id()) && 
			!m_cSelectTradeInfo.getBuyPlayerID().Equals(Z_Player_Manager.getInstants().getU_id()) &&
			Z_Tools.IsFlag(m_cSelectTradeInfo.getTradeType(), 2))
		{
			// The listing is handed over before ShowWindow, so the auction window opens with it
			// already set.
			m_cJingPaiManager.m_cTradeInfo = m_cSelectTradeInfo;
			m_cJingPaiManager.ShowWindow();
		}
		else if((m_cSelectTradeInfo != null) && m_cSelectTradeInfo.getSalePlayerID().Equals(Z_Player_Manager.getInstants().getU_id()))
		{
			SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("notbuyownsale");
			SL_UITradeLineManager.s_colorTipInfo = Color.red;
		}
		else if((m_cSelectTradeInfo != null) && m_cSelectTradeInfo.getBuyPlayerID().Equals(Z_Player_Manager.getInstants().getU_id()))
		{
			SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("notbuyownjingjia");
			SL_UITradeLineManager.s_colorTipInfo = Color.red;
		}
	}

	/// <summary>
	/// The page never drops below 1. The refresh flag is set even when the page did not change.
	/// </summary>
	private void OnClickPrePage()
	{
		SL_Player_TradeInfoManager cTradeInfoManager = Z_Player_Manager.getInstants().getPlayerTradeInfoManager();
		if(cTradeInfoManager.m_nCurrentPage > 1)
		{
			cTradeInfoManager.m_nCurrentPage--;
		}

		SL_UITradeLine_SearchManager.s_bRefresh = true;
	}

	/// <summary>
	/// The page never goes past m_nTotalPage. The search manager is asked to refresh either way.
	/// </summary>
	private void OnClickNextPage()
	{
		SL_Player_TradeInfoManager cTradeInfoManager = Z_Player_Manager.getInstants().getPlayerTradeInfoManager();
		if(cTradeInfoManager.m_nCurrentPage < cTradeInfoManager.m_nTotalPage)
		{
			cTradeInfoManager.m_nCurrentPage++;
		}
		
		SL_UITradeLine_SearchManager.s_bRefresh = true;
	}
}

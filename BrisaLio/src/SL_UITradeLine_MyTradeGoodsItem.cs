/*
 * Drives one slot of the player's own trade list, which shows a sale listing (m_cSaleTradeInfo), a
 * buy order (m_cBuyTradeInfo) or nothing; when both are set, the collect and info handlers act on
 * the sale. Clicking an empty slot opens the listing window through m_cMyTradeManager unless the
 * active listings already reach the trade manager's maximum. The collect button cancels, collects
 * or claims according to the entry's trade state, passing the requests to
 * SL_Player_TradeInfoManager. The info button opens an equipment or item tip, and soul items swap
 * the goods icon for an animated soul icon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ui交易栏_自己出售商品item
/// </summary>
public class SL_UITradeLine_MyTradeGoodsItem : MonoBehaviour 
{	
	/// <summary>
	/// 父管理器
	/// </summary>
	[HideInInspector]
	public SL_UITradeLine_MyTradeManager m_cMyTradeManager = null;
	
	/// <summary>
	/// 交易状态背景
	/// </summary>
	public UISprite m_sprStateBackground;
	
	/// <summary>
	/// 交易状态信息
	/// </summary>
	public UILabel m_labelStateInfo;
	public UILabel m_labelWaiting;
	
	/// <summary>
	/// 领取图标
	/// </summary>
	public UISprite m_sprLingQuIcon;
	public UISprite m_sprLingQuIconbg;
	
	/// <summary>
	/// 领取描述
	/// </summary>
	public UILabel m_labelLingQuContext;

    /// <summary>
    /// 领取未整理
    /// </summary>
    public UISprite sp_lingqu_wz;

	//////////////////////////////////////////////////////////////出售后信息
	
	/// <summary>
	/// 出售物品图标
	/// </summary>
	public UISprite m_sprGoodsIcon;
	public UISprite m_sprGoodsLv;//品质
	
	/// <summary>
	/// 强化等级号
	/// </summary>
	public UILabel m_labelEnhancedLevel;

	/// <summary>
	/// 物品数量
	/// </summary>
	public UILabel m_labelGoodsCount;
	
	/// <summary>
	/// 物品名称
	/// </summary>
	public UILabel m_labelGoodsName;
	
	/// <summary>
	/// 物品等级
	/// </summary>
	public UILabel m_labelGoodsLevel;
	
	/// <summary>
	/// 拍卖剩余时间
	/// </summary>
	public UILabel m_labelTimer;
	
	/// <summary>
	/// 求购玩家名称
	/// </summary>
	public UILabel m_labelSalerName;
	
	/// <summary>
	/// 一口价
	/// </summary>
	public UILabel m_labelPrice;
	
	/// <summary>
	/// 自己出售物品信息
	/// </summary>
	[HideInInspector]
	public SL_SaleTradeInfo m_cSaleTradeInfo = null;

	/// <summary>
	/// Buy order shown by this slot; the handlers consult it only when m_cSaleTradeInfo is null.
	/// </summary>
	[HideInInspector]
	public SL_BuyTradeInfo m_cBuyTradeInfo = null;

	/// <summary>
	/// 价格信息
	/// </summary>
	public GameObject m_objMyTradeInfoUI;
	
	/// <summary>
	/// 提示标志
	/// </summary>
	public GameObject m_objTips;
	
	/// <summary>
	/// 卖方没有玩家的标签
	/// </summary>
	public UILabel labeladd;
	
	/// <summary>
	/// 出售品阶位置提示
	/// </summary>
	public UILabel labeltips;

	
	/// <summary>
	/// tips管理器位置
	/// </summary>
	[HideInInspector]
	public Transform m_tranUITips = null;
	
	/// <summary>
	/// tips管理器
	/// </summary>
	[HideInInspector]
	public SL_UITradeLine_TipsManager m_cTipsManager = null;
	
	/// <summary>
	/// 玩家购买物品ui提示
	/// </summary>
	public GameObject m_objMyBuyShowTips = null;
	
	/// <summary>
	/// 领取物品图标特效
	/// </summary>
	public GameObject m_objLingQuEffect = null;
	
	/// <summary>
	/// 整体主体
	/// </summary>
	public GameObject main_go;
	
	/// <summary>
	/// 装备品阶特效
	/// </summary>
	public Z_ItemRankEff item_rank_eff;
	public GameObject ico_soul_go;
	public UISprite soul_ico;
	public UISprite soul_lv_ico;
	public UISprite soul_kind;
	/// <summary>
	/// Animation component of soul_ico, fetched on the first soul display and kept for later calls.
	/// </summary>
	UISpriteAnimation soul_ico_ani;
	
	void Start () 
	{
		
	}
	public void setSoulIcon(bool isSoul, itemObject io){
		Z_Soul soul = null;
		hunshuxing_Data hunshuxing_1 = null;
		int soul_lv = 0;
		int soul_lv_1 = 1;
		if (io != null && isSoul) {
			hunshuxing_1 = (hunshuxing_Data)io.Data;
			soul = (Z_Soul)io.Item;
			soul_lv = soul.lv;
			soul_lv_1 = hunshuxing_1.getKind1();
			soul_kind.enabled = hunshuxing_1.getKind() > 1;
			if(soul_ico_ani==null){
				soul_ico_ani = soul_ico.GetComponent<UISpriteAnimation>();	
			}
		}
		if (isSoul && io != null) {
			UIAtlas atlas = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
			soul_ico.atlas = atlas;
			string soul_name = "soul_kind_"+ hunshuxing_1.getKind().ToString("d2");
			soul_ico.spriteName = soul_name +"_000";
			soul_ico_ani.namePrefix = soul_name;
			soul_kind.atlas = atlas;
			soul_kind.spriteName = "soul_kind1_"+ hunshuxing_1.getKind1().ToString("d2");
			soul_kind.depth = 5;
			soul_ico.depth = 10;
				// Kind 3 animates at 20 frames per second and every other kind at 10; the sprite
				// prefix uses the two-digit kind, e.g. kind 3 gives soul_kind_03 and first frame
				// soul_kind_03_000.
				if(hunshuxing_1.getKind() == 3){
					soul_ico_ani.framesPerSecond = 20;
				}else{
					soul_ico_ani.framesPerSecond = 10;
				}
			soul_ico.transform.localScale = new Vector3(50f,50f,1);
			soul_kind.enabled = true;
			soul_ico_ani.enabled = true;
			ico_soul_go.SetActive(true);
			m_sprGoodsIcon.enabled = false;
		}else{
			ico_soul_go.SetActive(false);
			m_sprGoodsIcon.enabled = true;
		}
	}
	
	/// <summary>
	/// 记录点击的物品 ，展现上架按钮
	/// </summary>
	private void OnClick()
	{
		// Listings in SALE or WAITTING_FOR_SALE state count as occupied shelves; e.g. with a
		// maximum of 5, four such listings let the listing window open, while five post a red tip
		// instead.
		int nCurSaleCount = 0;
		int nMaxSaleCount = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().getM_nSaleMaxSize();
		List<SL_SaleTradeInfo> list = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().m_listSaleTradeInfo;
		foreach(SL_SaleTradeInfo sell in list){
			if(sell.getM_nTradeState() == (int)SL_TradeState.SL_TS_SALE 
				|| sell.getM_nTradeState() == (int)SL_TradeState.SL_TS_WAITTING_FOR_SALE){
				nCurSaleCount ++;
			}
		}
		// Both branches need an empty slot whose buy tips object is hidden, so clicking a filled
		// slot does nothing here.
		if(null == m_cSaleTradeInfo && null == m_cBuyTradeInfo && !m_objMyBuyShowTips.activeSelf &&
			nCurSaleCount < nMaxSaleCount)//如果是当前没有出售的物品，出现出售界面
		{
			
			//显示上架界面
			m_cMyTradeManager.m_cShangJiaManager.ShowWindow();
		}
		else if(null == m_cSaleTradeInfo && null == m_cBuyTradeInfo && !m_objMyBuyShowTips.activeSelf &&
			nCurSaleCount >= nMaxSaleCount){

			SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("shangjiacountisfull");

			SL_UITradeLineManager.s_colorTipInfo = Color.red;
		}
	}
	
	/// <summary>
	/// 点击领取图标
	/// </summary>
	private void OnClickLingQu()
	{
		SL_Player_TradeInfoManager info_manager =  Z_Player_Manager.getInstants().getPlayerTradeInfoManager();

		if(null != m_cSaleTradeInfo)//我的出售
		{
			switch(m_cSaleTradeInfo.getM_nTradeState())
			{
			case (int)SL_TradeState.SL_TS_SALE:
			case (int)SL_TradeState.SL_TS_WAITTING_FOR_SALE:
			{
				// With no buyer ID recorded, cancelling goes through a confirmation dialog that
				// calls CancelSaleItem with this listing; once a buyer ID exists, only a red tip
				// is posted.
				if(m_cSaleTradeInfo.getBuyPlayerID().Length == 0)
				{
					//显示下架提示
					SL_UITradeLine_TipsManager.s_strShowTitle = Z_Tools.ui_chars_get("wenxintishi");
					SL_UITradeLine_TipsManager.s_strShowContent = Z_Tools.ui_chars_get("quedingxiajia");
				
					m_cTipsManager.ShowTips(info_manager.CancelSaleItem, m_cSaleTradeInfo);
				}
				else
				{
					SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("bunengxiajia");
					SL_UITradeLineManager.s_colorTipInfo = Color.red;
				}
			}
				break;
			// Sold, expired and overdue listings are collected through HandleOwnSaleItem.
			case (int)SL_TradeState.SL_TS_BROUGHTOUT:
			case (int)SL_TradeState.SL_TS_EXPIRE:
			case (int)SL_TradeState.SL_TS_OVERDUE:
			{
                    itemObject item = new itemObject();
                    item.basicID = m_cSaleTradeInfo.getItemID();
                    // Equipment, whose count-or-level field holds its level, needs space for one
                    // entry; other items use that field as the quantity. The package space check
                    // must pass before the sold, expired or overdue listing is collected.
                    if (m_cSaleTradeInfo.getItemID() >= 100000 && m_cSaleTradeInfo.getItemID() < 200000)//装备
                    {
                        item.num = 1;
                    }
                    else
                    {
                        item.num = m_cSaleTradeInfo.getCountOrLevel();
                    }
                    // hasEnoughSpace takes a list of item objects, so the single item is wrapped
                    // in an ArrayList; a failed check only shows a tip label, and the listing is
                    // not collected.
                    ArrayList list = new ArrayList();
                    list.Add(item);
                    bool isHas = Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(list, Z_Player_Manager.getInstants());
                    if (isHas)
                    {
                        info_manager.HandleOwnSaleItem(m_cSaleTradeInfo);
                    }
                    else
                    {
                        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0f,false);
                    }
			}
				break;
			}
		}
		else if(null != m_cBuyTradeInfo)//我的求购
		{
			// Expired, overdue and purchased buy orders are claimed through HandleOwnBuyItem;
			// BROUGHTOUT and any other state do nothing.
			switch(m_cBuyTradeInfo.getM_nTradeState())
			{
			case (int)SL_TradeState.SL_TS_EXPIRE:
			case (int)SL_TradeState.SL_TS_OVERDUE:
			case (int)SL_TradeState.SL_TS_PURCHASE:
			{
                    info_manager.HandleOwnBuyItem(m_cBuyTradeInfo);
			}
				break;
			case (int)SL_TradeState.SL_TS_BROUGHTOUT:
				break;
			}
		}
	}
	
	/// <summary>
	/// 点击查看物品信息
	/// </summary>
	private void OnClickLookGoodsInfo()
	{
		// Uses the same ID ranges as the auction window: equipment and soul entries are looked up
		// by trade ID and plain items by item ID. IDs below 100000 leave nSaleType at 0 and open
		// no tip.
		int nSaleType = 0;
		string id = string .Empty;
		
		if(null != m_cSaleTradeInfo)
		{
			if(m_cSaleTradeInfo.getItemID() >= 100000 && m_cSaleTradeInfo.getItemID() < 200000)//装备
			{
				nSaleType = 1;
				id = m_cSaleTradeInfo.getTradeID();
			}
			else if(m_cSaleTradeInfo.getItemID() >= 300000 && m_cSaleTradeInfo.getItemID() < 400000)//魂兽
			{
				nSaleType = 3;
				id = m_cSaleTradeInfo.getTradeID();
			}
			else if(m_cSaleTradeInfo.getItemID() >= 200000)
			{
				nSaleType = 2;
				id = m_cSaleTradeInfo.getItemID().ToString();
			}
			
			//裝備
			if(1 == nSaleType)
			{
				itemObject io = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().GetTradeItemObjectByPropID(id);
				
				if(null != io)
				{
					Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1, io, false, true);
				}
			}
			//魂兽装备  或者是物品
			else if(2 == nSaleType || 3 == nSaleType)
			{
				itemObject io = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().GetTradeItemObjectByPropID(id);
				
				if(null != io)
				{
					Z_Tip_Manager.getInstants().StartTipUsePopItemInfo(io.basicID.ToString(), null, null, io, id);
					Z_Tip_Manager.getInstants().tippop_item_type = 99;
				}
				else
				{
					// Without a found item object, the generic item tip is opened from the item ID
					// alone.
					Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_cSaleTradeInfo.getItemID().ToString(), (itemObject)null, null);
				}
			}
		}
		else if(null != m_cBuyTradeInfo)
		{
			if(m_cBuyTradeInfo.getItemID() >= 100000 && m_cBuyTradeInfo.getItemID() < 200000)//装备
			{
				nSaleType = 1;
				id = m_cBuyTradeInfo.getTradeID();
			}
			else if(m_cBuyTradeInfo.getItemID() >= 300000 && m_cBuyTradeInfo.getItemID() < 400000)//魂兽
			{
				nSaleType = 3;
				id = m_cBuyTradeInfo.getTradeID();
			}
			else if(m_cBuyTradeInfo.getItemID() >= 200000)
			{
				nSaleType = 2;
				id = m_cBuyTradeInfo.getItemID().ToString();
			}
			
			//装备
			if(1 == nSaleType)
			{
				itemObject io = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().GetTradeItemObjectByPropID(id);
				
				// For a buy order, equipment and soul lookups retry with the last auction prop ID
				// when the trade ID finds nothing; plain items get no retry.
				if(null == io)
				{
					io = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().GetTradeItemObjectByPropID(m_cBuyTradeInfo.getM_strLastAuctionPropID());
				}
				
				if(null != io)
				{
					Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1, io, false, true);
				}
			}
			//魂兽装备
			else if(3 == nSaleType)
			{
				itemObject io = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().GetTradeItemObjectByPropID(id);
				
				if(null == io)
				{
					io = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().GetTradeItemObjectByPropID(m_cBuyTradeInfo.getM_strLastAuctionPropID());
				}
				
				if(null != io)
				{
					Z_Tip_Manager.getInstants().StartTipUsePopItemInfo(io.basicID.ToString(), null, null, io, id);
					Z_Tip_Manager.getInstants().tippop_item_type = 99;
				}
				else
				{
					Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_cBuyTradeInfo.getItemID().ToString(), (itemObject)null, null);
				}
			}
			//物品
			else if(2 == nSaleType)
			{
				itemObject io = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().GetTradeItemObjectByPropID(id);
				
				if(null != io)
				{
					Z_Tip_Manager.getInstants().StartTipUsePopItemInfo(io.basicID.ToString(), null, null, io, id);
					Z_Tip_Manager.getInstants().tippop_item_type = 99;
				}
				else
				{
					Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_cBuyTradeInfo.getItemID().ToString(), (itemObject)null, null);
				}
			}
		}
	}
	
}

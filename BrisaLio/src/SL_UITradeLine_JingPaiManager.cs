/*
 * Fills and handles an auction bid window for the trade entry in m_cTradeInfo, which must be set
 * before ShowWindow because nothing happens while it is null. ShowWindow writes the current
 * highest bid and pre-fills a higher bid. It also picks the icon, rank frame and enhancement
 * digits from the item ID range, and overlays an animated soul icon when the entry's item type is
 * 4. OnClickAuctionPrice checks the typed bid against the player's gold, the minimum raise and the
 * buyout price. It then either sends the bid and closes, or leaves a red message in
 * SL_UITradeLineManager's static tip fields.
 */
using System;
using UnityEngine;

/// <summary>
/// 竞拍界面
/// </summary>
public class SL_UITradeLine_JingPaiManager : MonoBehaviour 
{
	/// <summary>
	/// 物品图标
	/// </summary>
	public UISprite m_sprGoodsItem;
	public UISprite m_sprGoodsItemLv;
	public Transform m_tranEquipQiangHua;

	/// <summary>
	/// 交易信息
	/// </summary>
	[HideInInspector]
	public SL_TradeInfo m_cTradeInfo = null;
	
	/// <summary>
	/// 拍卖价格
	/// </summary>
	public UILabel m_labelCurrentAuctionPrice;

	/// <summary>
	/// 我的竞拍价格
	/// </summary>
	public UIInput m_inputAuctionPrice;
	
	/// <summary>
	/// 装备品阶特效
	/// </summary>
	public Z_ItemRankEff item_rank_eff;
	public GameObject ico_soul_go;
	public UISprite soul_ico;
	public UISprite soul_lv_ico;
	public UISprite soul_kind;
	UISpriteAnimation soul_ico_ani;
	
	void Start () 
	{
		
	}
	/// <summary>
	/// Shows the animated soul icon in place of m_sprGoodsItem only when isSoul is true and io is
	/// not null, casting io.Data and io.Item to hunshuxing_Data and Z_Soul; in any other case it
	/// hides ico_soul_go and re-enables the goods sprite.
	/// </summary>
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
			// Sprite names use the two-digit kind, e.g. kind 3 gives the prefix soul_kind_03 and
			// first frame soul_kind_03_000; kind 3 also animates at 20 frames per second, every
			// other kind at 10.
			string soul_name = "soul_kind_"+ hunshuxing_1.getKind().ToString("d2");
			soul_ico.spriteName = soul_name +"_000";
			soul_ico_ani.namePrefix = soul_name;
			soul_kind.atlas = atlas;
			soul_kind.spriteName = "soul_kind1_"+ hunshuxing_1.getKind1().ToString("d2");
			soul_kind.depth = 5;
			soul_ico.depth = 10;
				
				if(hunshuxing_1.getKind() == 3){
					soul_ico_ani.framesPerSecond = 20;
				}else{
					soul_ico_ani.framesPerSecond = 10;
				}
			soul_ico.transform.localScale = new Vector3(50f,50f,1);
			soul_kind.enabled = true;
			soul_ico_ani.enabled = true;
			ico_soul_go.SetActive(true);
			m_sprGoodsItem.enabled = false;
		}else{
			ico_soul_go.SetActive(false);
			m_sprGoodsItem.enabled = true;
		}
	}
	
	/// <summary>
	/// 显示窗口
	/// </summary>
	public void ShowWindow()
	{
		if(null != m_cTradeInfo)
		{
			//拍卖价格
			m_labelCurrentAuctionPrice.text = m_cTradeInfo.getCurMaxAuctionPrice().ToString();

			//出价价格
			int nAuctionPrice =(int)(m_cTradeInfo.getCurMaxAuctionPrice() * 1.05f + 1);//0.05 + 1保证大于5%

			// The suggested bid adds 1 before truncating while OnClickAuctionPrice's minimum adds
			// 0.5, so the pre-filled value is never below the accepted minimum; with a current
			// maximum of 0 it is 1 against a minimum of 0.
			m_inputAuctionPrice.text = nAuctionPrice.ToString();

			//装备强化等级
            SetQiangHuaLevel(0);

			//装备品阶特效
			if (item_rank_eff != null)
			{
				item_rank_eff.Init(m_cTradeInfo.getItemID(), 0);
			}
			
			// The item ID range picks the lookup table: 100000 to 199999 is equipment, the only
			// case that replaces the zero enhancement level set above with the count-or-level
			// field; 300000 to 399999 uses soul data; any other ID from 200000 up uses item data.
			// IDs below 100000 leave the icon as it was, and each resource string is split on ';'
			// into an atlas name and a sprite name.
			if(m_cTradeInfo.getItemID() >= 100000 && m_cTradeInfo.getItemID() < 200000)
			{			
				Z_Equip_data eq_d = Z_Equip_data_Control.getInstants().getEquipDataByID(m_cTradeInfo.getItemID());
				string resource = eq_d.getResource();
				string[] g = resource.Split(';');
				m_sprGoodsItem.atlas = Z_Tools.GetUIAtlasByName(g[0]);
				m_sprGoodsItem.spriteName = g[1];
				m_sprGoodsItemLv.spriteName = "itemstate_" + eq_d.getRank().ToString();
				SetQiangHuaLevel(m_cTradeInfo.getCountOrLevel());
			}
			else if(m_cTradeInfo.getItemID() >= 300000 && m_cTradeInfo.getItemID() < 400000)
			{
				hunshuxing_Data hd = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(m_cTradeInfo.getItemID());
                string resource = hd.getResource1();
				string[] g = resource.Split(';');
				m_sprGoodsItem.atlas = Z_Tools.GetUIAtlasByName(g[0]);
				m_sprGoodsItem.spriteName = g[1];
				m_sprGoodsItemLv.spriteName = "itemstate_" + hd.getRank().ToString();
			}
			else if(m_cTradeInfo.getItemID() >= 200000)
			{			
				Z_Item_data it_d = Z_Item_data_Control.getInstants().getItemDataByID(m_cTradeInfo.getItemID());
				string resource = it_d.getResource();					
				string[] g = resource.Split(';');
				m_sprGoodsItem.atlas = Z_Tools.GetUIAtlasByName(g[0]);
				m_sprGoodsItem.spriteName = g[1];
				m_sprGoodsItemLv.spriteName = "itemstate_" + it_d.getRank().ToString();
			}
			
			//set soul icon
			itemObject io = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().GetTradeItemObjectByPropID(m_cTradeInfo.getTradeID());
			setSoulIcon(m_cTradeInfo.getItemType() == 4, io);
			this.gameObject.SetActive(true);
			this.transform.localPosition = new Vector3(0f, 0f, -42f);
		}
	}

	/// <summary>
	/// 关闭窗口
	/// </summary>
	public void CloseWindow()
	{
		// Parks the window at 100000, 100000 before deactivating it; ShowWindow restores its
		// position on the next opening.
		this.transform.localPosition = new Vector3(100000f, 100000f, 0f);
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// 点击关闭按钮
	/// </summary>
	private void OnClickClose()
	{
		CloseWindow();
	}
	
	/// <summary>
	/// 查看物品 
	/// </summary>
	private void OnClickLookGoods()
	{
		// Equipment and soul entries are looked up by trade ID and plain items by item ID;
		// nSaleType stays 0 when m_cTradeInfo is null or the ID is below 100000, and then no tip
		// opens.
		int nSaleType = 0;
		string id = string .Empty;
		
		if(null != m_cTradeInfo)
		{
			if(m_cTradeInfo.getItemID() >= 100000 && m_cTradeInfo.getItemID() < 200000)//装备
			{
				nSaleType = 1;
				id = m_cTradeInfo.getTradeID();
			}
			else if(m_cTradeInfo.getItemID() >= 300000 && m_cTradeInfo.getItemID() < 400000)//魂兽
			{
				nSaleType = 3;
				id = m_cTradeInfo.getTradeID();
			}
			else if(m_cTradeInfo.getItemID() >= 200000)//物品
			{
				nSaleType = 2;
				id = m_cTradeInfo.getItemID().ToString();
			}
		}
		
		if(1 == nSaleType)//装备
		{
			itemObject io = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().GetTradeItemObjectByPropID(id);
			if(null != io)
			{
				Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1, io, false, true);
			}
		}
		else if(2 == nSaleType || 3 == nSaleType)//物品
		{
			itemObject io = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().GetTradeItemObjectByPropID(id);
			if(null != io)
			{
				Z_Tip_Manager.getInstants().StartTipUsePopItemInfo(io.basicID.ToString(), null, null, io, id);
				Z_Tip_Manager.getInstants().tippop_item_type = 99;
			}
			else
			{
				Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, id, (itemObject)null, null);
			}
		}
	}
	
	
	/// <summary>
	/// 点击拍卖价格调整
	/// </summary>
	private void OnClickAuctionPrice()
	{		
		// Non-numeric input is replaced with "0" so int.Parse gets digits; a bid of 0 then fails
		// the minimum-raise check whenever the current maximum is at least 1.
		if(!Z_Tools.StringIsAllNumber(m_inputAuctionPrice.text))
		{
			m_inputAuctionPrice.text = "0";
		}
		
		int nInputPrice = int.Parse(m_inputAuctionPrice.text);
		
		bool bIsGoldEnough = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() >= nInputPrice ? true : false;//是否有足够的金币
		
		// A bid is sent only when the player has the gold, a trade entry is set, the bid reaches
		// 105 percent of the current maximum (rounded by adding 0.5 and truncating) and the bid
		// stays below the buyout price, where a buyout of 0 removes that upper bound. BuyItem gets
		// the entry, 2 and the bid, and the window closes at once without waiting for a reply.
		if(bIsGoldEnough && null != m_cTradeInfo && nInputPrice >= (int)(m_cTradeInfo.getCurMaxAuctionPrice() * 1.05f + 0.5f)
		   && (0 == m_cTradeInfo.getOncePrice() || nInputPrice < m_cTradeInfo.getOncePrice()))//如果输入价格大于等于当前最高拍卖价格的百分之105
		{
			//等待服务器确认
			Z_Player_Manager.getInstants().getPlayerTradeInfoManager().BuyItem(m_cTradeInfo, 2, nInputPrice);
			
			CloseWindow();
		}
		else
		{
			// Only the first failing check, in the order gold, minimum raise, buyout, gets a tip;
			// enough gold with a null trade entry posts nothing.
			if(!bIsGoldEnough)
			{
				SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("notenoughgold");
				SL_UITradeLineManager.s_colorTipInfo = Color.red;
			}
			else if(null != m_cTradeInfo)
			{
				if(nInputPrice < (int)(m_cTradeInfo.getCurMaxAuctionPrice() * 1.05f + 0.5f))
				{
					SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("jingpaimorethanpercentfive");
					SL_UITradeLineManager.s_colorTipInfo = Color.red;
				}
				else if(nInputPrice >= m_cTradeInfo.getOncePrice())
				{
					SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("jingpaixiaoyuyikou") + Z_Tools.ui_chars_get("tryoncepricebuy");
					SL_UITradeLineManager.s_colorTipInfo = Color.red;
				}
			}
		}
	}
	
	/// <summary>
	/// 点击输入价格
	/// </summary>
	private void OnInPutAuctionPrice(string strData)
	{
		if(!Z_Tools.StringIsAllNumber(strData))
		{			
			m_inputAuctionPrice.text = string.Empty;
		}
	}
	/// <summary>
	/// Shows the badge only for a positive level. Levels 1 to 9 hide Sprite_Number1, draw the digit
	/// with Sprite_Number2 and move Sprite_Add to x 15; from 10 up tens and units are drawn, e.g.
	/// 12 gives Enhanced_1 and Enhanced_2 with Sprite_Add at the origin.
	/// </summary>
	public void SetQiangHuaLevel(int level)
	{
		bool show = level>0;
		this.m_tranEquipQiangHua.gameObject.SetActive(show);
		Transform tran_add = this.m_tranEquipQiangHua.FindChild("Sprite_Add");
		UISprite u1 = this.m_tranEquipQiangHua.FindChild("Sprite_Number1").GetComponent<UISprite>();
		UISprite u2 = this.m_tranEquipQiangHua.FindChild("Sprite_Number2").GetComponent<UISprite>();
		u1.gameObject.SetActive(true);
		tran_add.transform.localPosition = Vector3.zero;
		if(level>0 && level<10){
			tran_add.localPosition = new Vector3(15,0,0);
			u1.gameObject.SetActive(false);
			u2.spriteName = "Enhanced_" + level.ToString();
		}else if(level >= 10){
			int l1 = level / 10;
			int l2 = level % 10;
			u1.spriteName = "Enhanced_" + l1.ToString();
			u2.spriteName = "Enhanced_" + l2.ToString();
		}
	}
}

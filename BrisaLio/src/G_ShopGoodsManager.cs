/*
 * Fills one shop slot and handles its purchase. init parses exchangeInfo into the cost item ID,
 * cost amount and goods count. It sets the name, rank frame and icon, chooses the cost icon (0 for
 * gold, 1 for diamond, otherwise an item) and calls refresh, which colors the price by whether the
 * player can afford it. BuyButton routes a click to an exchange, a quantity picker or a direct
 * purchase. The route depends on whether the slot is an exchange, whether the shop's
 * StartBuyButton flag is on, and whether the ID falls in the equipment range. A goods ID of 0
 * marks an empty slot, which init hides and the other methods skip.
 */
using UnityEngine;
using System.Collections;

public class G_ShopGoodsManager : MonoBehaviour {
	/// <summary>
    /// 位置物品部分
	/// </summary>
	public GameObject pos_go;

    /// <summary>
    /// 整个身体部分
    /// </summary>
	public GameObject body;
	
	//-------------------位置上的物品   
	public UISprite m_icolv;
	
	public UISprite icon_sprite;

	public UILabel m_basiname;
	
	public UISprite m_soukind1;

	//-------------------下面兑换东西的类型
	
	public UILabel m_buyprice;
	public UISprite m_buyico;
	public UISprite m_texiao;

	public UILabel m_goodNum;       //购买物品的个数

    //购买按钮背景
    public UISprite buy_btn_bg;
    //购买按钮文字
    public UISprite buy_btn_wz;
    public UILabel buy_btn_label;

    //灰色等级不足背景
    public UISprite no_enough_lv_sp;

    //物品ID
	public int goods_basicID ;
	/// <summary>
	/// True when the slot trades items for items. It changes the button caption, and it lets
	/// refresh set isCanExchange once the player holds enough of the cost item.
	/// </summary>
	private bool isExchange;
	[HideInInspector]
    public int useBasicID;
	[HideInInspector]
    public int useNum;
	[HideInInspector]
    public int buyGoodsNum;  //1代表不乘 n代表物品个数
	//是哪个Npc
	private int npc_id;
	//物品品阶特效
	public Z_ItemRankEff item_rank_eff;

    //这个物品是能否兑换
    public bool isCanExchange = false;

	//----这里是图集   系统使用图集
	private string normalBuyIconAtlas = "Atlas_items_1";
	private string goldSpriteName = "icon_gold";
	private string diamondSpriteName = "icon_diamond";

	public void init (bool isExchange,int goods_id, string exchangeInfo ,int npc_id) {

		this.npc_id = npc_id;
		icon_sprite.color = new Color(1,1,1,1);
		this.isExchange = isExchange;
		buy_btn_wz.spriteName = "wz_goumai";
		goods_basicID = goods_id;
		// exchangeInfo must parse to at least three integers: cost item ID, cost amount and goods
		// count. For example, [1, 50, 3] means 50 diamonds for three of the goods.
		ArrayList exchange_info_list = Z_Tools.createIntListFromString(exchangeInfo);
		useBasicID = (int)exchange_info_list[0];
		useNum = (int)exchange_info_list[1];
		buyGoodsNum = (int)exchange_info_list[2];

		no_enough_lv_sp.enabled = false;

		if (item_rank_eff != null)
		{
			item_rank_eff.Init(goods_basicID, 0);
		}
		// Returns before any icon work, so an empty slot keeps its previous sprites, but pos_go
		// and body are hidden.
		if (goods_basicID == 0) {
			pos_go.SetActive(false);
			body.SetActive(false);
			return;
		}

		//如果是装备检查职业
		int itemKind = Player_ItemInfo.getItemType(goods_id);
		if (itemKind == 1) {
			int playerProf = Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
			int equipProf = Z_Equip_data_Control.getInstants().getEquipDataByID(goods_id).getProfession();
			if (playerProf != equipProf && equipProf != 0) {
				no_enough_lv_sp.enabled = false;
			}
		}

		pos_go.SetActive(true);
		body.SetActive(true);

		// The rank is used as an index into the color-prefix table, so every rank GetGoodsRankByID
		// returns must be a valid index there.
		string colorPre = Const.item_rank_colors[Z_Tools.GetGoodsRankByID(goods_basicID)];

		string goodsName = Z_Tools.GetGoodsNameByID(goods_basicID, false);
		// Names of up to six characters show in full. Longer ones are cut to five characters plus
		// "...", so an eight-character name shows its first five characters followed by the dots.
		if(goodsName.Length < 7){
			m_basiname.text = colorPre + goodsName;
		}else{
            m_basiname.text = colorPre + goodsName.Substring(0, 5) + "...";
		}
		m_icolv.spriteName = "itemstate_" + Z_Tools.GetGoodsRankByID(goods_basicID);

		//物品图标
		icon_sprite.gameObject.SetActive(true);
		ArrayList goodsIconInfo = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(goods_basicID));
		icon_sprite.atlas = Z_Tools.GetUIAtlasByName(goodsIconInfo[0].ToString());
		// A missing atlas ends init before the count, cost icon and refresh steps run.
		if(icon_sprite.atlas == null){
			return;
		}
		// Soul items take their sprite name and second rank frame from GetSoulKindByID instead of
		// the resource string.
		if((icon_sprite.atlas).name.Equals("Atlas_soul_1")){
			int soul01 = 1;
			int soul02 = 1;
			Z_Tools.GetSoulKindByID(goods_basicID,out soul01,out soul02);
			icon_sprite.spriteName = soul01+"";
			m_soukind1.spriteName = "itemstate_" + soul02;
			m_soukind1.gameObject.SetActive(true);
		}else{
			icon_sprite.spriteName = goodsIconInfo[1].ToString();
			m_soukind1.gameObject.SetActive(false);
		}

		//只有个数大于1个时才显示物品个数
		if(buyGoodsNum<2){
			m_goodNum.text = "";
		}else{
			m_goodNum.text = "x"+buyGoodsNum;
		}

		//获取消耗物品的图标

		if (useBasicID == 0) {
			m_buyico.atlas = Z_Tools.GetUIAtlasByName(normalBuyIconAtlas);
			m_buyico.spriteName = goldSpriteName;
		}
		else if (useBasicID == 1) {
			m_buyico.atlas = Z_Tools.GetUIAtlasByName(normalBuyIconAtlas);
			m_buyico.spriteName = diamondSpriteName;
		}
		else {
            // Only slots that are exchanges and cost an item get the exchange caption; gold and
            // diamond costs keep the buy caption set at the top of init.
            if (isExchange)
            {
                buy_btn_wz.spriteName = "wz_duihuan";
            }

			ArrayList buyIconInfo = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(useBasicID));
			m_buyico.atlas = Z_Tools.GetUIAtlasByName(buyIconInfo[0].ToString());
			
			if(m_buyico.atlas == null){
				return;
			}
			m_buyico.spriteName = buyIconInfo[1].ToString();
		}

		refresh();
		// The effect tint follows the goods rank. Its parent is then hidden until CheckState shows
		// it.
		m_texiao.color = (Color)Const.item_effect_rank_colors[Z_Tools.GetGoodsRankByID(goods_basicID)];
		(m_texiao.transform.parent).gameObject.SetActive(false);
	}

    /// <summary>
    /// 刷新
    /// </summary>
	public void refresh(){
        if (goods_basicID == 0)
        {
            return;
        }

        // Button colors are reset first, so a previous gray state does not stick once the player
        // has enough of the cost item.
        buy_btn_bg.color = Color.white;
        buy_btn_label.color = Color.white;
        if (useBasicID == 0)
        {
			// A gold or diamond shortfall only turns the price red; the button stays white. Only
			// item costs gray out the button.
			if(useNum > Z_Player_Manager.getInstants().getPlayeInfo().getActorgold()){
				m_buyprice.text = "[ff0000]" + useNum;
			} else {
				m_buyprice.text = useNum.ToString();
			}
        }
        else if (useBasicID == 1)
        {
			if (useNum > Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond())
            {
				m_buyprice.text = "[ff0000]" + useNum;
			} else {
				m_buyprice.text = useNum.ToString();
            }
        } else {
            Z_Player_Manager playerMan = Z_Player_Manager.getInstants();
            int havaNum = playerMan.getPlayer_PackageInfo().getItemNum(useBasicID, playerMan);
            if (useNum > havaNum)
            {
                // Item costs show owned/needed: 3/5 appears in the default color with a grayed
                // button, while 7/5 appears in green.
                m_buyprice.text = havaNum + "/" + useNum;
                buy_btn_bg.color = Color.gray;
                buy_btn_label.color = Color.gray;
            } else {
				m_buyprice.text = "[00ff00]" + havaNum + "/" + useNum;
                if (isExchange)
                {
                    isCanExchange = true;
                }
            }
        }
	}

    /// <summary>
    /// 按钮点击
    /// </summary>
	public void BuyButton(){
        if (goods_basicID == 0)
        {
            return;
        }
        // A click only acts when the icon is visible (alpha above 0) and the ID is positive.
        if (icon_sprite.color.a>0 && goods_basicID > 0)
        {
			if(isExchange){
				// Integer division sends IDs 100000–199999 down the equipment path; for example,
				// 100523 / 100000 = 1.
				if(goods_basicID/100000==1){
					ButEquip(goods_basicID);
				} else {
					BuyItem(goods_basicID,buyGoodsNum);
				}
            }
            else if (G_ShopPanelManager.getInstance().StartBuyButton)
            {
                bool isequip = false;
				if(goods_basicID/100000==1){
					isequip = false;
				} else {
                    //物品的基础数据
	                Z_Item_data itemDataByID = Z_Item_data_Control.getInstants().getItemDataByID(goods_basicID);
	                // Items that stack beyond two open the quantity picker. Equipment-range IDs
	                // and other items go straight to exchangeGoods with buyGoodsNum.
	                if(itemDataByID!=null && itemDataByID.getMax_number()>2) {
						isequip = true;
	                }
				}
                
                if (isequip)
                {
                    Z_BuySelectNumber.ShowShopBuySelectNumber(goods_basicID, useBasicID, useNum);
                } else {
                    G_ShopPanelManager.getInstance().exchangeGoods(npc_id, goods_basicID, useBasicID, useNum, buyGoodsNum);
                }
            }
			else if(goods_basicID/100000==1){
                ButEquip(goods_basicID);
			} else {
				BuyItem(goods_basicID,buyGoodsNum);
			}
        }
	}

    /// <summary>
    /// 显示详细信息
    /// </summary>
	public void ShowItemTip(){
		//此处是点击物品的上的头像的时候弹出的ox
		if(goods_basicID/100000==1){
			// Equipment-range IDs get the equipment tip; everything else gets the item tip along
			// with the bundle count.
			Z_Tip_Manager.getInstants().StartTipPopEquipInfo(5,goods_basicID.ToString(), null, false, true);
		} else {
			Z_Tip_Manager.getInstants().StartBuyNumTipPopItemInfo(goods_basicID.ToString(),buyGoodsNum, null, null);
		}
	}

	/// <summary>
    /// 购买物品.
	/// </summary>
	public void BuyItem (int basic_id, int buy_num) {
        //物品的基础数据
        SNpc_data buy_exchange_api = SNpc_control.getInstants().getSNpcDataByFunctionIdAndBasicId(G_ShopPanelManager.getInstance().currentFunctionID, basic_id);
		// The price is read from the NPC data for the shop's current function ID, separately from
		// the values init parsed.
		ArrayList payData = Z_Tools.createIntListFromString(buy_exchange_api.getValue());
	 	int useBasicID = (int)payData[0];
		int useNum = (int)payData[1];
		// Counts of 1 or less, including zero or negatives, are sent as 1.
		if(buy_num>1){
            G_ShopPanelManager.getInstance().exchangeGoods(npc_id, basic_id, useBasicID, useNum, buy_num);
		} else {
            G_ShopPanelManager.getInstance().exchangeGoods(npc_id, basic_id, useBasicID, useNum, 1);
		}
	}


	/// <summary>
	/// 安装command_id获得相应数据，然后传递过去选择的store_id和物品的信息
	/// </summary>
	/// <param name="buy_basic_id">Buy_basic_id.</param>
	public void ButEquip (int buy_basic_id) {
        // Uses the same price lookup as BuyItem but always buys a single unit.
        SNpc_data buy_exchange_api = SNpc_control.getInstants().getSNpcDataByFunctionIdAndBasicId(G_ShopPanelManager.getInstance().currentFunctionID, buy_basic_id);
		ArrayList payData = Z_Tools.createIntListFromString(buy_exchange_api.getValue());
		int useBasicID = (int)payData[0];
		int useNum = (int)payData[1];
        // After requesting the exchange, fires the guide event for the exchange click.
        G_ShopPanelManager.getInstance().exchangeGoods(npc_id, buy_basic_id, useBasicID, useNum, 1);
        //如果在大厅购买物品成功了，那么需要发送状态更新
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "duihuanclick");
	}

    /// <summary>
    /// 检查基本的状态
    /// </summary>
	public void CheckState () {
        // Empty slots are skipped; otherwise the effect's parent is shown or hidden to match
        // StartBuyButton.
        if (goods_basicID == 0)
        {
            return;
        }
		//为了完成新手引导   换成了切换隐藏的方式
		if(G_ShopPanelManager.getInstance().StartBuyButton){
			(m_texiao.transform.parent).gameObject.SetActive(true);
		}else{
			(m_texiao.transform.parent).gameObject.SetActive(false);
		}
	}
}

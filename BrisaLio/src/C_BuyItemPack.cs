/*
 * Fills one shop entry's widgets from the store record of a goods id and runs its buy, use and tap
 * actions. show must run first. It caches the store record, the purchase limit, the currency type
 * and the per-purchase amount, which Refresh, RefreshXianGou and buybtn read later. Refresh
 * re-checks affordability and the owned count without reading the record again. RefreshXianGou
 * replaces the amount label with remaining and total amounts built from server-supplied lists.
 * buybtn and usebtn check local conditions, then send a request through NetworkManager; usebtn can
 * go through a confirmation whose callback is SecondUse.
 */
using UnityEngine;
using System.Collections;

public class C_BuyItemPack : MonoBehaviour
{
    public UILabel m_name;
    public UISprite m_ico;
    public UISprite m_icolv;
	public UISprite m_soukind1;
    public UILabel m_buyprice;
    public UISprite m_buyico;
    public UILabel m_num;
    public UILabel m_shengnum;
    public UISprite zhekou_sp;
    public UISprite m_usebg;
    public UILabel m_uselabel;
    public Transform m_userbtn;
    public Transform m_buybtn;

    int m_goods_id;
    /// <summary>
    /// Store record cached by show; buybtn splits its function and price strings again, so show
    /// must have run before a buy click.
    /// </summary>
    Store_Data m_item_data;

    /// <summary>
    /// Currency index copied from price field 1; buybtn uses the values 0 and 1 to pick a shortfall
    /// tip.
    /// </summary>
    int m_type;
    /// <summary>
    /// Item amount per purchase, from function field 1; RefreshXianGou multiplies purchase counts
    /// by it.
    /// </summary>
    int m_shownum;
    int m_nowcount; //服务器返现已购次数
    int m_xiangounum;//可购买限制次数

    void Start()
    {

    }

    void Update()
    {

    }
    /// <summary>
    /// Each split string is indexed directly, so the limit, percent, price and function strings
    /// must each hold enough fields or indexing throws.
    /// </summary>
    public void show(int goods_id)
    {
        m_goods_id = goods_id;
        int count = 1;
        int price = 1;
        m_item_data = Store_Data_Control.getInstance().GetDataByItemID(goods_id);

        //限购数量
        string limitStr = m_item_data.getLimit();
        int[] listLimit = Z_Tools.SplitStringToIntArray(limitStr);
        // Limit field 1 is the base limit; field 0 is only compared with 9999 below.
        m_xiangounum = listLimit[1];
        // VIP bonuses are added only when the base limit is positive and limit field 0 isn't 9999;
        // otherwise m_xiangounum keeps the raw value.
        if (m_xiangounum > 0 && listLimit[0] != 9999)
        {
            m_xiangounum += Z_Player_Manager.getInstants().GetVIPManager().getXiangou_num(0);//增加次数
			
				//change by VIP===增加限购数量
			string buyStr=m_item_data.getFunction();
			int[] buyinfo=Z_Tools.SplitStringToIntArray(buyStr);
			int buyID=buyinfo[0];
			// The granted item's effect type picks the extra VIP allowance: type 3 adds
			// getXiuWeiBuyNum, type 4 adds getZhenQiBuyNum, and any other type, or an id with no
			// item data, adds nothing.
			Z_Item_data baseItemData=Z_Item_data_Control.getInstants().getItemDataByID(buyID);
			if(baseItemData!=null)
			{	
				int[] itemEffect=Z_Tools.SplitStringToIntArray(baseItemData.getEffect());
				if(itemEffect[0]==3)
				{   //修为丹
					m_xiangounum+=Z_Player_Manager.getInstants().GetVIPManager().getXiuWeiBuyNum();
				}
				else if(itemEffect[0]==4)
				{   //镇气丹
					m_xiangounum+=Z_Player_Manager.getInstants().GetVIPManager().getZhenQiBuyNum();
				}
			}
			
		}
        //是否打折显示
        int itemid = m_item_data.getItemid();
        bool isDiscout = false;
        // The discount flag is set if the item id is in the special-price list or if percent field
        // 0 equals 2; either way, percent field 1 becomes the price multiplier.
        if (Const.store_tejia_item_list.Contains(itemid))
        {
            isDiscout = true;
        }
        else
        {
            isDiscout = false;
        }
        ArrayList discount = Z_Tools.createFloatListFromString(m_item_data.getPercent());
        float type = (float)discount[0];
        if (type == 2)
        {
            isDiscout = true;
        }
        int[] priceStr = Z_Tools.SplitStringToIntArray(m_item_data.getPrice());

        count = priceStr[1] as int? !=null ? priceStr[1] :count;
        price = priceStr[2] as int? != null ? priceStr[2] : price;

        zhekou_sp.enabled = false;
        if (isDiscout)
        {
            // The discounted price rounds up: base 150 with multiplier 0.85 gives 127.5, shown as
            // 128.
            price = Mathf.CeilToInt(priceStr[2] * (float)discount[1]);
            zhekou_sp.enabled = true;
        }

        string functionStr = m_item_data.getFunction();
        int[] functionInfo = Z_Tools.SplitStringToIntArray(functionStr);
        int itemID = functionInfo[0];
        int itemNum = functionInfo[1];

        // Function field 0 is the granted item id and field 1 the amount per purchase, which fills
        // both m_num and m_shownum.
        m_num.text = itemNum.ToString();
        m_shownum = itemNum;
        m_type = count;//货币类型
        // Currency values 0 to 3 each map to one icon sprite; any other value leaves the previous
        // sprite in place.
        if (count == 0)
        {
            m_buyico.spriteName = "icon_gold";
        }
        else if (count == 1)
        {
            m_buyico.spriteName = "icon_diamond";
        }
        else if (count == 2)
        {
            m_buyico.spriteName = "icon_rmb";
        }
        else if (count == 3)
        {
            m_buyico.spriteName = "icon_Bonds";
        }

        if (!G_ShopPanelManager.CheckCanBuy(m_goods_id))
        {
            // [ff0000] is an NGUI color tag that tints the price red when CheckCanBuy fails;
            // Refresh adds or strips the same tag by string replacement.
            m_buyprice.text = "[ff0000]" + price;
        }
        else
        {
            m_buyprice.text = price.ToString();
        }

        string spriteName = string.Empty;
        UIAtlas uiatlas = null;

        //取得品质
        int rank = Z_Tools.GetGoodsRankByID(goods_id);
        string[] resources = Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(goods_id));
        uiatlas = Z_Tools.GetUIAtlasByName(resources[0]);
        spriteName = resources[1];
        if (null == uiatlas)
        {
            // When no atlas is found, show stops here, so the quality frame, name, owned count and
            // use-button layout keep whatever they showed before.
            return;
        }
        m_ico.atlas = uiatlas;
        m_ico.spriteName = spriteName;
        m_ico.color = Color.white;
		
		
		// Icons from the Atlas_soul_1 atlas get a numeric sprite name and a kind badge from
		// GetSoulKindByID; all other icons hide the badge.
		if(m_ico.atlas.name.Equals("Atlas_soul_1"))
		{
			int iconNum =1;
			int soulSp=1;
			Z_Tools.GetSoulKindByID(goods_id,out iconNum,out soulSp);
			m_ico.spriteName = iconNum.ToString();
			m_soukind1.spriteName="itemstate_"+soulSp;
			m_soukind1.gameObject.SetActive(true);
		}else
		{
			m_soukind1.gameObject.SetActive(false);
		}
        m_icolv.spriteName = "itemstate_" + rank;
        string name = Z_Tools.GetGoodsNameByID(goods_id, true);
        m_name.text = name;

        //是否显示剩余数量
        int shengnum = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(m_goods_id, Z_Player_Manager.getInstants());

        // With a nonzero owned count, the use widgets are white only for ids from 200000 to 299999
        // (id / 100000 == 2); every other case greys them.
        if (shengnum != 0)
        {
            m_shengnum.text = Z_Tools.ui_chars_get("shengyushuliang") + shengnum;
            //添加判断，已填充，未填充
            if (m_goods_id / 100000 == 2)
            {
                m_usebg.color = Color.white;
                m_uselabel.color = Color.white;
            }
            else
            {
                m_usebg.color = Color.gray;
                m_uselabel.color = Color.gray;
            }
        }
        else
        {
            m_shengnum.text = Z_Tools.ui_chars_get("shengyushuliang") + 0;
            m_usebg.color = Color.gray;
            m_uselabel.color = Color.gray;
        }


        //是否显示使用按钮
        Z_Item_data baseItem = Z_Item_data_Control.getInstants().getItemDataByID(m_goods_id);
        // The use button shows only when the goods id has item data with a positive UseEffect. The
        // buy button then moves to y -120; otherwise it goes to y -88.
        if (baseItem != null && baseItem.UseEffect() > 0)
        {
            m_userbtn.gameObject.SetActive(true);
            m_buybtn.localPosition = new Vector3(m_buybtn.localPosition.x, -120, m_buybtn.localPosition.z);
        }
        else
        {
            m_userbtn.gameObject.SetActive(false);
            m_buybtn.localPosition = new Vector3(m_buybtn.localPosition.x, -88, m_buybtn.localPosition.z);
        }

    }

    /// <summary>
    /// Re-evaluates affordability and the owned count after inventory or currency changes, reusing
    /// the price text set by show. The tag is stripped before it is re-added, so repeated failures
    /// keep a single '[ff0000]' prefix instead of stacking them.
    /// </summary>
    public void Refresh()
    {
        if (!G_ShopPanelManager.CheckCanBuy(m_goods_id))
        {
            m_buyprice.text = "[ff0000]" + m_buyprice.text.Replace("[ff0000]", string.Empty);
        }
        else
        {
            m_buyprice.text = m_buyprice.text.Replace("[ff0000]", string.Empty);
        }

        int shengnum = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(m_goods_id, Z_Player_Manager.getInstants());

        if (shengnum != 0)
        {
            m_shengnum.text = Z_Tools.ui_chars_get("shengyushuliang") + shengnum;
            //添加判断，已填充，未填充
            if (m_goods_id / 100000 == 2)
            {
                m_usebg.color = Color.white;
                m_uselabel.color = Color.white;
            }
            else
            {
                m_usebg.color = Color.gray;
                m_uselabel.color = Color.gray;
            }
        }
        else
        {
            m_shengnum.text = Z_Tools.ui_chars_get("shengyushuliang") + 0;
            m_usebg.color = Color.gray;
            m_uselabel.color = Color.gray;
        }

    }

    /// <summary>
    /// Finds this goods id in the parallel server lists, where nowcounts[i] belongs to basids[i],
    /// and writes remaining/total amounts to m_num. Both sides are scaled by the per-purchase
    /// amount: a limit of 5, 2 bought and 10 per purchase gives '30/50'. Nothing happens when the
    /// limit is 0 or the id is absent, and only the first match is used.
    /// </summary>
    public void RefreshXianGou(System.Collections.Generic.List<int> basids, System.Collections.Generic.List<int> nowcounts)
    {
        if (m_xiangounum != 0)
        {
            for (int i = 0; i < basids.Count; i++)
            {
                if (basids[i] == m_goods_id)
                {
                    m_nowcount = nowcounts[i];
					int remaincount=(m_xiangounum-m_nowcount)*m_shownum;
					int shenggoucount = m_shownum*m_xiangounum;
					m_num.text = remaincount+"/"+shenggoucount;
                    break;
                }  
            }
        }
        
    }

    public void buybtn()
    {
        string functionStr = m_item_data.getFunction();
        int[] functionInfo = Z_Tools.SplitStringToIntArray(functionStr);
        int itemID = functionInfo[0];
        int itemNum = functionInfo[1];

        // The price is read again rather than taken from the label. haveprice is the undiscounted
        // price field, sent only for currency 1; for every other currency it is 0.
        int[] priceStr= Z_Tools.SplitStringToIntArray(m_item_data.getPrice());

        int count = priceStr[1];
        int haveprice = priceStr[2];
        if(count!=1)
        {
            haveprice =0;
        }
        // Package space is checked first; when it is short, a tip shows and nothing else runs,
        // even if the player could afford the item.
        if (!Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(m_goods_id, itemNum, Z_Player_Manager.getInstants()))
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), new Color(1, 1, 1, 1), 0);
            return;
        }

        // When the item is affordable, a wait dialog is shown before the request is sent. When it
        // is not, only currencies 0 and 1 give a tip; other currency types give no feedback.
        if (G_ShopPanelManager.CheckCanBuy(m_goods_id))
        {
            C_WaiteControl.ShowDialog();
            NetworkManager.getInstants().updataBuyDiscount("BuyDiscount", m_item_data.getItemid(), m_goods_id, itemNum, haveprice);

        }
        else if (m_type == 0)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughgold"), 0, false);
        }
        else if (m_type == 1)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"), 0, false);
        }




    }

    /// <summary>
    /// Uses one unit of the owned item whose basic id is this goods id, and does nothing if none is
    /// owned. For effect type 3, when GetIsMan is true, or type 4, when UpdateMaiMan is true, it
    /// shows a second-confirmation tip with SecondUse as callback and returns.
    /// </summary>
    public void usebtn()
    {
        itemObject io = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(m_goods_id);
        if (io != null)
        {
            Z_Item_data itemData = io.Data as Z_Item_data;
            System.Collections.ArrayList itemEffect = Z_Tools.createIntListFromString(itemData.getEffect());
            int itemEffectType = (int)itemEffect[0];
            int plusNum = (int)itemEffect[1];
            if (itemEffectType == 3)
            {   //修为丹
                if (Z_Player_Manager.getInstants().getJingjieManager().GetIsMan())
                {
                    Z_Tip_SellSecond.ShowSecondTip(SecondUse, null, Z_Tools.ui_chars_get("jingjiemantip"));
                    return;
                }
            }
            else if (itemEffectType == 4)
            {   //镇气丹
                if (G_PulsePanelManager.UpdateMaiMan())
                {
                    Z_Tip_SellSecond.ShowSecondTip(SecondUse, null, Z_Tools.ui_chars_get("pulseman"));
                    return;
                }
            }
            // The level check comes after the confirmation branch, so SecondUse repeats it for a
            // confirmed use.
            if (itemData.getLevel() > Z_Player_Manager.getInstants().getPlayeInfo().getActorlv())
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dengjibuzushiyong"), 0, false);
                return;
            }

            C_WaiteControl.ShowDialog();
            NetworkManager.getInstants().updataUseItemInfo(io.propID, 1);
        }
    }

    /// <summary>
    /// Confirmation callback from usebtn. It fetches the item again, repeats the level check and
    /// sends a use request for one unit, but shows no wait dialog, unlike usebtn.
    /// </summary>
    public void SecondUse()
    {
        itemObject io = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(m_goods_id);
        if (io != null)
        {
            Z_Item_data itemData = io.Data as Z_Item_data;
            if (itemData.getLevel() > Z_Player_Manager.getInstants().getPlayeInfo().getActorlv())
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dengjibuzushiyong"), 0, false);
                return;
            }

            NetworkManager.getInstants().updataUseItemInfo(io.propID, 1);
        }
    }

    void OnClick()
    {


        // Tapping the entry opens an item info popup for the goods id, using the BUY_SHOP source.
        Z_Tip_Manager.getInstants().StartTipPopItemInfo(ItemSource.BUY_SHOP, m_goods_id.ToString(), (itemObject)null, null);
    }
}

using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// One goods cell of the store page (prefab "Prefabs/UI/StoreNew/StoreNewItem"), filled by
/// Z_StoreNew_Manager.ShowPage. On the top-up page basic_id is a DemonStore id and buying goes to
/// LocalApi.buyIapFromStore; on the other pages it is a Store_Data id and buying sends the
/// "BuyDiscount" request, whose reply grants the goods. The buy states and price rules are those of
/// C_ItemIco: 0 can buy, 1 VIP too low, 2 purchase limit reached, 3 sale time over, 4 sale not yet
/// open.
/// </summary>
public class Z_StoreNew_Item : MonoBehaviour
{
    public C_ItemIco item_ico;
    public UILabel name_label;
    public UILabel des_label;
    public UILabel num_label;
    public UILabel price_label;
    public UISprite price_icon;
    public UILabel vip_label;

    private Z_StoreNew_Manager store_manager;
    private int basic_id;
    private bool isChongzhi;
    private Store_Data item_data;
    private DemonStore_Data chongzhi_data;
    private int item_basic_id;
    private int number;
    private int pitem_id;
    private int need_vip;
    private float item_cost;
    private int limit_day, limit_num;
    private int isCanBuy;
    private bool isaffirm = true;
    private string item_name = string.Empty;
    private string price_item_name = string.Empty;

    public void Init(int m_basic_id, Z_StoreNew_Manager m_store_manager)
    {
        basic_id = m_basic_id;
        store_manager = m_store_manager;
        isChongzhi = store_manager.isChongzhi;
        item_data = null;
        chongzhi_data = null;
        number = 0;
        if (isChongzhi)
        {
            chongzhi_data = DemonStore_Data_Control.getInstance().GetDataByID(basic_id);
            item_ico.setitem(-1);
            item_ico.m_item_ico.atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
            // The icon grade goes by pack size, as in G_DiamondItem.
            int count_diamond = chongzhi_data.getCount();
            if (count_diamond < 100) {
                item_ico.m_item_ico.spriteName = "icon_diamond02";
            } else if (count_diamond < 500) {
                item_ico.m_item_ico.spriteName = "icon_diamond03";
            } else if (count_diamond < 3000) {
                item_ico.m_item_ico.spriteName = "icon_diamond04";
            } else {
                item_ico.m_item_ico.spriteName = "icon_diamond05";
            }
            item_name = chongzhi_data.getName();
            name_label.text = item_name;
            num_label.enabled = false;
        }
        else
        {
            item_data = Store_Data_Control.getInstance().GetDataByID(basic_id);
            // function is "goods id,count per purchase".
            int[] function_ints = Z_Tools.SplitStringToIntArray(item_data.getFunction());
            item_basic_id = function_ints[0];
            number = function_ints[1];
            item_ico.setitem(item_basic_id);
            item_name = Z_Tools.GetGoodsNameByID(item_basic_id, true);
            name_label.text = Const.item_rank_colors[Z_Tools.GetGoodsRankByID(item_basic_id)] + item_name + "[-]";
            num_label.enabled = number > 1;
            num_label.text = number.ToString();
        }
        isaffirm = store_manager.IsItemAffirm(basic_id);
        UpdateAll();
    }

    /// <summary>
    /// 价格，VIP要求更新: price (with the special-offer or percent discount), currency and the VIP
    /// level the goods need; then the description and buy state.
    /// </summary>
    public void UpdateAll()
    {
        need_vip = 0;
        if (isChongzhi)
        {
            price_item_name = string.Empty;
            item_cost = chongzhi_data.getPrice();
            price_icon.spriteName = "store_qianbi";
        }
        else
        {
            // price is "VIP level needed,currency,price"; percent is "type,rate".
            ArrayList price_List = Z_Tools.createIntListFromString(item_data.getPrice());
            ArrayList precent_List = Z_Tools.createFloatListFromString(item_data.getPercent());
            need_vip = (int)price_List[0];
            pitem_id = (int)price_List[1];
            if (pitem_id == 1)
            {
                price_item_name = Z_Tools.ui_chars_get("xuanshi");
                price_icon.spriteName = "icon_diamond";
            }
            else if (pitem_id == (int)ITEM_BASEID.LINGQI)
            {
                price_item_name = string.Empty;
            }
            else
            {
                price_item_name = Z_Tools.GetGoodsNameByID(pitem_id);
                string[] itemRes = Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(pitem_id));
                price_icon.atlas = Z_Tools.GetUIAtlasByName(itemRes[0]);
                price_icon.spriteName = itemRes[1];
            }
            bool isZheKou = Const.store_tejia_item_list.Contains(basic_id) || (float)precent_List[0] > 0;
            if (isZheKou)
            {
                item_cost = (int)price_List[2] * (float)precent_List[1];
            }
            else
            {
                item_cost = (int)price_List[2];
            }
        }
        price_label.text = item_cost.ToString();
        vip_label.enabled = need_vip > 0;
        vip_label.text = "VIP" + need_vip;
        UpdateDesLabel();
    }

    /// <summary>
    /// 限时标签更新: works out the buy state (sale hours, VIP level, purchases left, which change
    /// after each purchase) and writes the description with what is left and why buying is closed.
    /// </summary>
    public void UpdateDesLabel()
    {
        if (isChongzhi)
        {
            isCanBuy = 0;
            // While nothing was paid yet, the first-recharge note is added, as in G_DiamondItem.
            if (Z_Player_Manager.getInstants().getPlayeInfo().getPayTimes() == 0) {
                des_label.text = chongzhi_data.getDiscription() + "[00ff00](" + Z_Tools.ui_chars_get("shouchongshuangbeitipstr").Replace("XX", chongzhi_data.getCount().ToString()) + ")[-]";
            } else {
                des_label.text = chongzhi_data.getDiscription();
            }
            return;
        }
        isCanBuy = 0;
        // Time-limited goods: timelimit is "startHour,endHour"; buying closes an hour before
        // endHour.
        if (item_data.getWhere1() == 1)
        {
            int[] store_time = Z_Tools.SplitStringToIntArray(item_data.getTimelimit());
            int dt_now2 = TimeManager.mainZoneInstance.getDataTime().Hour;
            if (store_time[1] - dt_now2 - 1 <= 0)
            {
                isCanBuy = 3;
            }
            if (dt_now2 < store_time[0])
            {
                isCanBuy = 4;
            }
        }
        if (need_vip > 0 && Z_Player_Manager.getInstants().GetVIPManager().GetVipNum() < need_vip)
        {
            isCanBuy = 1;
        }
        // limit is "days,count"; 9999 days takes no VIP or per-effect bonus.
        ArrayList limitList = Z_Tools.createIntListFromString(item_data.getLimit());
        limit_day = (int)limitList[0];
        limit_num = (int)limitList[1];
        if (limit_day > 0 && limit_num > 0 && limit_day != 9999)
        {
            limit_num += Z_Player_Manager.getInstants().GetVIPManager().getXiangou_num(0);
            Z_Item_data m_item_data = Z_Item_data_Control.getInstants().getItemDataByID(item_basic_id);
            if (m_item_data != null)
            {
                int[] item_info = Z_Tools.SplitStringToIntArray(m_item_data.getEffect());
                if (item_info[0] == (int)ITEM_EFFECT.ADD_XIUWEI)
                {
                    limit_num += Z_Player_Manager.getInstants().GetVIPManager().getXiuWeiBuyNum();
                }
                else if (item_info[0] == (int)ITEM_EFFECT.ADD_ZHENQI)
                {
                    limit_num += Z_Player_Manager.getInstants().GetVIPManager().getZhenQiBuyNum();
                }
            }
        }
        string des = item_data.getOption();
        if (limit_day > 0 && limit_num > 0)
        {
            int buy_num_data = Z_Store_ItemBuyLimit_Control.getInstants().GetBuyNum(item_basic_id);
            if (buy_num_data >= limit_num)
            {
                isCanBuy = 2;
            }
            des += " (" + Math.Max(0, limit_num - buy_num_data) + "/" + limit_num + ")";
        }
        if (isCanBuy == 3)
        {
            des += "\n" + Z_Tools.ui_chars_get("shijiandaowufagoumai");
        }
        else if (isCanBuy == 4)
        {
            des += "\n" + Z_Tools.ui_chars_get("storeshijianmeidaobunengmai");
        }
        des_label.text = des;
    }

    /// <summary>
    /// Fashion (equipment of part 11 and up) is tried on the store's show model; other goods show
    /// their info tip.
    /// </summary>
    private void ClothesButton()
    {
        if (isChongzhi)
        {
            return;
        }
        if (item_basic_id / 100000 == 1)
        {
            Z_Equip_data equip_data = Z_Equip_data_Control.getInstants().getEquipDataByID(item_basic_id);
            if (equip_data != null && equip_data.getPart() >= 11)
            {
                Z_StoreNew_ShowPlayer.ShowStorePlayer(item_basic_id);
                return;
            }
            Z_Tip_Manager.getInstants().StartTipPopEquipInfo(TIP_TYPE.KEYU, item_basic_id.ToString());
            return;
        }
        Z_Tip_Manager.getInstants().StartTipPopItemInfo(TIP_TYPE.KEYU, item_basic_id.ToString());
    }

    /// <summary>
    /// Asks for confirmation (unless turned off for these goods), then buys through OKButton or,
    /// on the top-up page, OKMoneyButton. A closed state goes straight to OKButton, which tells why.
    /// </summary>
    private void BuyButton()
    {
        if (isChongzhi)
        {
            if (isaffirm)
            {
                string affirmstr = Z_Tools.ui_chars_get("storebuyitemaffirm07");
                string uname = item_name;
                if (Z_Player_Manager.getInstants().getPlayeInfo().getPayTimes() == 0) {
                    uname = chongzhi_data.getCount() + "(" + Z_Tools.ui_chars_get("shouchonshuangbeig") + "+" + chongzhi_data.getCount() + ")" + Z_Tools.ui_chars_get("ge") + Z_Tools.ui_chars_get("xuanshi");
                }
                affirmstr = affirmstr.Replace("A", uname).Replace("C", item_cost.ToString());
                C_BuyQueRen.ShowParentBuyQueRen(affirmstr, string.Empty, Z_Tools.ui_chars_get("storebuyitemaffirm04"), Z_Tools.ui_chars_get("storebuyitemaffirm06"), OKMoneyButton, CancleButton, AffirmButton, G_PanelRoot.instance.promptRoot);
            }
            else
            {
                OKMoneyButton();
            }
            return;
        }
        if (isaffirm && isCanBuy == 0)
        {
            string otherAffirm = string.Empty;
            if (limit_day > 0 && limit_num > 0)
            {
                otherAffirm = Z_Tools.ui_chars_get("storebuyitemaffirm01").Replace("XX", price_item_name);
            }
            else
            {
                otherAffirm = Z_Tools.ui_chars_get("storebuyitemaffirm02").Replace("XX", price_item_name);
            }
            // Placeholders: XX currency name, A goods name, B left/limit, C cost.
            otherAffirm = otherAffirm.Replace("A", item_name);
            int buy_num_data = Z_Store_ItemBuyLimit_Control.getInstants().GetBuyNum(item_basic_id);
            if (limit_day > 0 && limit_num > 0)
            {
                otherAffirm = otherAffirm.Replace("B", (limit_num - buy_num_data) + "/" + limit_num);
            }
            otherAffirm = otherAffirm.Replace("C", item_cost.ToString());
            string cancleAffirmString = Z_Tools.ui_chars_get("storebuyitemaffirm06");
            string okString = Z_Tools.ui_chars_get("storebuyitemaffirm04");
            if (pitem_id == 1)
            {
                if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() >= item_cost)
                {
                    C_BuyQueRen.ShowParentBuyQueRen(otherAffirm, string.Empty, okString, cancleAffirmString, OKButton, CancleButton, AffirmButton, G_PanelRoot.instance.promptRoot);
                }
                else
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("xuanshibuzu"));
                }
            }
            else if (pitem_id == (int)ITEM_BASEID.LINGQI)
            {
            }
            else
            {
                int item_num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(pitem_id, Z_Player_Manager.getInstants());
                if (item_num < item_cost)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duihuansuoshiyongdewupianxxbuzu").Replace("XX", price_item_name));
                }
                else if (!Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(item_basic_id, number, Z_Player_Manager.getInstants()))
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), Color.white);
                }
                else
                {
                    C_BuyQueRen.ShowParentBuyQueRen(otherAffirm, string.Empty, okString, cancleAffirmString, OKButton, CancleButton, AffirmButton, G_PanelRoot.instance.promptRoot);
                }
            }
        }
        else
        {
            OKButton();
        }
    }

    /// <summary>
    /// Sends the purchase; the server checks and charges it, and its reply grants the goods.
    /// </summary>
    private void OKButton()
    {
        if (1 == isCanBuy)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("vipdengjibuzu"), Color.white);
        }
        else if (2 == isCanBuy)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("storebuyend03"), Color.white);
        }
        else if (3 == isCanBuy)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("shijiandaowufagoumai"), Color.white);
        }
        else if (4 == isCanBuy)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("storeshijianmeidaobunengmai"), Color.white);
        }
        else if (pitem_id == 1)
        {
            if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < item_cost)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("storebuyend02"), Color.white);
            }
            // Gold bundles (ids 9990 to 9999) need no bag space.
            else if (item_basic_id / 10 != 999 && !Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(item_basic_id, number, Z_Player_Manager.getInstants()))
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), Color.white);
            }
            else
            {
                NetworkManager.getInstants().updataBuyDiscount("BuyDiscount", basic_id, item_basic_id, number, (int)item_cost);
                C_WaiteControl.ShowDialog();
            }
        }
        else if (pitem_id != (int)ITEM_BASEID.LINGQI)
        {
            // Goods paid with other goods: the cost is taken by the server.
            NetworkManager.getInstants().updataBuyDiscount("BuyDiscount", basic_id, item_basic_id, number, 0);
            C_WaiteControl.ShowDialog();
        }
    }

    void OKMoneyButton()
    {
        LocalApi.buyIapFromStore(basic_id);
    }

    /// <summary>
    /// Toggles the "do not ask again" tick for these goods.
    /// </summary>
    private void AffirmButton()
    {
        if (isaffirm)
        {
            store_manager.SetItemNoAffirm(basic_id);
            isaffirm = false;
        }
        else
        {
            store_manager.ClearItemNoAffirm(basic_id);
            isaffirm = true;
        }
    }

    private void CancleButton()
    {
        store_manager.ClearItemNoAffirm(basic_id);
        isaffirm = true;
    }
}

/*
 * Shows an item icon with its rank frame, opens a tip or runs a callback when clicked, and can
 * drive a store purchase for the item. setitem stores the id in m_basid, which every other method
 * reads, so it must run before SetBuyButton or a click. SetBuyButton looks up the store entry and,
 * through UpdateStoreBuyInfo, caches the purchase state: isCanBuy, limits, price, quantity and
 * whether to confirm. BuyButton then either opens a confirmation dialog, whose OK, cancel and
 * toggle callbacks are OKButton, CancleButton and AffirmButton, or calls OKButton directly.
 * OKButton reports the blocking reason or sends the purchase request. The per-item choice to skip
 * confirmation is kept in the "Store_Item_Affirm" preference string.
 */
using UnityEngine;
using System;
using System.Collections;

public class C_ItemIco : MonoBehaviour
{
    /// <summary>
    /// 框
    /// </summary>
    public UISprite m_bg;
    /// <summary>
    /// 绿 蓝 紫 橙 图标
    /// </summary>
    public UISprite m_item_state;
    /// <summary>
    /// 物品图标
    /// </summary>
    public UISprite m_item_ico;
    /// <summary>
    /// Rank effect around the icon; setitem resets it to Init(0) and then re-initialises it for the
    /// chosen case.
    /// </summary>
    public Z_ItemRankEff m_rankeff;
    /// <summary>
    /// 是否显示详情
    /// </summary>
    public bool m_istip;

    /// <summary>
    /// 点击回调
    /// </summary>
    private Action m_onclick_action;


    /// <summary>
    /// -1 空 1铜钱 2绑钻 3经验.. 大于10万为物品
    /// </summary>
    private int m_basid;

    /// <summary>
    /// 购买按钮
    /// </summary>
    public GameObject buy_btn_go;

    /// <summary>
    /// 商城物品数据
    /// </summary>
    private Store_Data s_data;

    /// <summary>
    /// 是否能买物品 0可以购买 1钻石不足 2购买达到上限 3当前时间不能购买 4时间未到不能购买
    /// </summary>
    private int isCanBuy;

    /// <summary>
    /// 不再显示确认框
    /// </summary>
    private bool isaffirm;

    /// <summary>
    /// 限购天数,限购数量
    /// </summary>
    private int limit_day, limit_num;

    /// <summary>
    /// 价格 type :1 道具 2 钻石 other 铜钱价格
    /// </summary>
    private int pitem_id;

    /// <summary>
    /// Set in UpdateStoreBuyInfo when the store item is on the special-offer list or its first
    /// percent field is positive; it decides whether item_cost is discounted.
    /// </summary>
    private bool isZheKou;
    /// <summary>
    /// 价格 
    /// </summary>
    private float item_cost;
    /// <summary>
    /// 物品数量
    /// </summary>
    private int number;
    /// <summary>
    /// 价格类型名字铜钱显示空
    /// </summary>
    private string price_item_name = string.Empty;
    /// <summary>
    /// Resolves the atlas and sprite for an id. -1 blanks the icon, the exp and two currency ids
    /// use fixed sprites from one atlas, and any other id reads its rank and resource string from
    /// game data. The rank frame shows sprite "itemstate_" + rank, for example rank 3 gives
    /// "itemstate_3".
    /// </summary>
    public void setitem(int basid)
    {
        m_basid = basid;
        //默认 无绿边
        m_rankeff.Init(0);
        string res_name = string.Empty;
        UIAtlas atlas = null;
        // EXP keeps this 0, so it shows frame "itemstate_0"; -1 also keeps 0, but its frame is
        // hidden below.
        int rankType = 0;
        //自定义物品图片
        switch (basid)
        {
            //-1 为空 
            case -1:
                atlas = null;
                res_name = string.Empty;
                break;
            //经验
            case (int)ITEM_BASEID.EXP:
                atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
                res_name = "ico_jingyan";
                break;
            //铜钱
            case (int)ITEM_BASEID.TONGQIAN:
                atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
                res_name = "icon_gold";
				rankType = (int)GOOD_RANKTYPE.WHITE;
                break;
            //绑钻
            case (int)ITEM_BASEID.LINGQI:
                atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
                res_name = "icon_diamond";
                //物品底边类型
				rankType = (int)GOOD_RANKTYPE.BLUE;
                // Only this case re-initialises the effect with an explicit rank; the copper case
                // keeps the Init(0) done above.
                m_rankeff.Init(0, rankType);
                break;
            //普通物品
            default:
                //取出背景状态
                rankType = Z_Tools.GetGoodsRankByID(basid);
                // itemRes[0] is the atlas name and itemRes[1] the sprite name; a resource string
                // without both parts makes the indexing throw.
                string[] itemRes = Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(basid));
                atlas = Z_Tools.GetUIAtlasByName(itemRes[0]);
                res_name = itemRes[1];
                // Lets the effect choose its look from the item id itself.
                m_rankeff.Init(basid);
                break;
        }

        //是否显示
        if (null == atlas)
        {
            // The -1 case leaves atlas null, so an empty slot shows no rank frame.
            m_item_state.enabled = false;
        }
        else
        {
            m_item_state.enabled = true;
            m_item_state.spriteName = "itemstate_" + rankType;
        }
        // For -1 this assigns a null atlas and an empty sprite name, which clears the icon.
        m_item_ico.atlas = atlas;
        m_item_ico.spriteName = res_name;
    }
    /// <summary>
    /// The callback is used only when m_istip is false; while m_istip is true, clicks always open a
    /// tip.
    /// </summary>
    public void SetClickAction(Action onclick_action)
    {
        m_onclick_action = onclick_action;
    }
    /// <summary>
    /// Receives the NGUI click message. With m_istip set, the exp and currency ids open the
    /// gold/exp tip, ids 100000 to 199999 open the equipment tip, and all other ids open the
    /// generic item tip.
    /// </summary>
    void OnClick()
    {
        if (m_istip)
        {
            //非物品类型
            if (m_basid == (int)ITEM_BASEID.TONGQIAN || m_basid == (int)ITEM_BASEID.LINGQI || m_basid == (int)ITEM_BASEID.EXP)
            {
                Z_Tip_Manager.getInstants().StartTipPopGoldAndExp(m_basid);
                return;
            }

            //是否装备
            if (m_basid / 100000 == 1)
            {
                Z_Tip_Manager.getInstants().StartTipPopEquipInfo(TIP_TYPE.KEYU, m_basid.ToString());
                return;
            }

            //通用tip
            Z_Tip_Manager.getInstants().StartTipPopItemInfo(TIP_TYPE.KEYU, m_basid.ToString());
        }
        //回调
        else if (null != m_onclick_action)
        {
            m_onclick_action();
        }
    }

    /// <summary>
    /// 设置是否显示购买按钮
    /// </summary>
    /// <param name="isShow"></param>
    public void SetBuyButton(bool isShow)
    {
        // Clears the purchase state from any earlier item first, so a hidden button never leaves
        // stale limits, flags or store data behind.
        s_data = null;
        bool isResult = false;
        isCanBuy = 0;
        isaffirm = false;
        limit_day = 0;
        limit_num = 0;

        if (isShow)
        {
            //是否不能购买的物品
            if (m_basid == (int)ITEM_BASEID.TONGQIAN ||
                m_basid == (int)ITEM_BASEID.LINGQI ||
                m_basid == (int)ITEM_BASEID.EXP)
            {
                isResult = false;
            }
            else
            {
                //是否装备
                if (m_basid / 100000 != 1)
                {
                    // A null result means the item is not sold, which keeps the button hidden.
                    s_data = Store_Data_Control.getInstance().GetDataByItemID(m_basid);
                    if (null != s_data)
                    {
                        isResult = true;

                        // UpdateStoreBuyInfo reads s_data without checking it, so it may only run
                        // after the null check above.
                        this.UpdateStoreBuyInfo();

                    }
                    else
                    {
                        isResult = false;
                    }
                }
            }
        }

        // The button object is optional; without it, this call only resets and caches the state.
        if (null != buy_btn_go)
        {
            if (isResult)
            {
                buy_btn_go.SetActive(true);
            }
            else
            {
                buy_btn_go.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns true, meaning a confirmation should be shown, unless the id appears in the stored
    /// skip list. A null preference string means every item confirms.
    /// </summary>
    public bool IsItemAffirm(int basic_id)
    {
        string otherStr = G_PlayerPrefsHandler.getInstance().getStringValue("Store_Item_Affirm");
        if (otherStr == null)
        {
            return true;
        }
        // ArrayList.Contains boxes basic_id and compares with Equals, so it matches when the list
        // holds int values equal to the id.
        ArrayList itemList = Z_Tools.createIntListFromString(otherStr);
        if (itemList.Contains(basic_id))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    ///A 物资ID B 物资数量  C 花费钻石
    /// </summary>
    private void UpdateStoreBuyInfo()
    {
        // A first "where" field of 1 means the item is sold only inside a daily hour window, given
        // as "start,end" in the time-limit string. With end 22, hours up to 20 give a positive
        // restTime; from hour 21 on the state becomes 3.
        if (s_data.getWhere1() == 1)
        {
            int[] store_time = Z_Tools.SplitStringToIntArray(s_data.getTimelimit());
            int buy_time1 = store_time[0];
            int buy_time2 = store_time[1];
            DateTime dt_now = TimeManager.mainZoneInstance.getDataTime();
            int dt_now2 = dt_now.Hour;
            int restTime = buy_time2 - dt_now2 - 1;
            if (restTime > 0)
            {
                //没到规定时间 暂时可以购买
            }
            else
            {
                //不再规定时间内
                isCanBuy = 3;
            }
            // Runs after the end check, so being before the start hour (for example hour 8 with
            // start 10) overrides state 3 with 4.
            if (dt_now2 < buy_time1)
            {
                //不再购买规定时间内
                isCanBuy = 4;
            }
        }
        //--------------------购买次数Begin
        ArrayList limitList = Z_Tools.createIntListFromString(s_data.getLimit());
        // The limit string holds the number of days first and the purchase count second. Both must
        // be positive for a limit to apply anywhere in this class.
        limit_day = (int)limitList[0];
        limit_num = (int)limitList[1];
        // A day value of 9999 skips the bonuses below, but it still counts as a limit at the cap
        // check further down.
        if (limit_day > 0 && limit_num > 0 && (int)limitList[0] != 9999)
        {

            // The VIP bonus raises the cap, for example 5 base purchases plus 2 gives 7.
            limit_num += Z_Player_Manager.getInstants().GetVIPManager().getXiangou_num(0);

            Z_Item_data m_item_data = Z_Item_data_Control.getInstants().getItemDataByID(m_basid);
            if (m_item_data != null)
            {
                //check xiuwei max enhance num
                int[] item_info = Z_Tools.SplitStringToIntArray(m_item_data.getEffect());
                // The first field of the item's effect string selects which extra VIP purchase
                // bonus, if any, is added.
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
        // Purchases already made for this item; the cap check below compares it with limit_num.
        int buy_num_data = Z_Store_ItemBuyLimit_Control.getInstants().GetBuyNum(m_basid);
        //--------------------购买次数End

        //--------------------玩家钻石Begin
        ArrayList price_List = Z_Tools.createIntListFromString(s_data.getPrice());
        int price_num = (int)price_List[0];
        // The first price field is a required VIP level. A lacking VIP level overwrites any
        // time-window state set above.
        if (price_num > 0)
        {
            //玩家VIP等级

            if (Z_Player_Manager.getInstants().GetVIPManager().GetVipNum() < price_num)
            {
                //Vip不够
                isCanBuy = 1;
            }
        }
        // Runs last, so reaching the cap overrides both the VIP and the time states. For example,
        // a limit of 7 with 7 already bought gives 2.
        if (limit_day > 0 && limit_num > 0 && buy_num_data >= limit_num)
        {
            //不能购买限购
            isCanBuy = 2;
        }
        //--------------------玩家钻石End

        pitem_id = (int)price_List[1];
        // The second price field picks the payment. 1 takes the currency name from the UI strings,
        // the LINGQI id leaves price_item_name unchanged, and any other value is an item id whose
        // name is used.
        if (pitem_id == 1)
        {
            price_item_name = Z_Tools.ui_chars_get("xuanshi");
        }
        else if (pitem_id == (int)ITEM_BASEID.LINGQI)
        {
        }
        else
        {
            price_item_name = Z_Tools.GetGoodsNameByID(pitem_id);
        }

        ArrayList precent_List = Z_Tools.createFloatListFromString(s_data.getPercent());
        price_List = Z_Tools.createIntListFromString(s_data.getPrice());
        float percent_num = (float)precent_List[0];
        // Either a special-offer entry or a positive first percent field turns the discount on.
        if (Const.store_tejia_item_list.Contains(s_data.getItemid()))
        {
            isZheKou = true;
        }
        else
        {
            isZheKou = false;
        }
        if (percent_num > 0)
        {
            isZheKou = true;
        }
        if (isZheKou)
        {
            // The discounted cost is the third price field times the second percent field, for
            // example 100 × 0.8 = 80. Without a discount the third field is used as is.
            item_cost = (int)price_List[2] * (float)precent_List[1];
        }
        else
        {
            item_cost = (int)price_List[2];
        }
        string function_String = s_data.getFunction();
        int[] function_Ints = Z_Tools.SplitStringToIntArray(function_String);
        // The quantity bought per purchase is the second int of the function string; it is used
        // for the bag space check and in the request.
        number = function_Ints[1];
        // Evaluated last, after the state has been fixed; true means BuyButton shows a
        // confirmation first.
        isaffirm = IsItemAffirm(m_basid);

    }

    /// <summary>
    /// A confirmation is built only when confirming is on and nothing blocks the purchase.
    /// Otherwise OKButton runs directly, and it either shows the block reason or buys without
    /// asking. The template placeholders are filled in this order: XX with the price name, A with
    /// the item name, B with the remaining count and C with the cost.
    /// </summary>
    private void BuyButton()
    {
        if (isaffirm && isCanBuy == 0)
        {
            string otherAffirm = string.Empty;
            string m_name;
            m_name = Z_Tools.GetGoodsNameByID(m_basid);
            // Limited items use template 01, which carries the B count; unlimited ones use
            // template 02.
            if (limit_day > 0 && limit_num > 0)
            {
                otherAffirm = Z_Tools.ui_chars_get("storebuyitemaffirm01").Replace("XX", price_item_name);
            }
            else
            {
                otherAffirm = Z_Tools.ui_chars_get("storebuyitemaffirm02").Replace("XX", price_item_name);
            }
            otherAffirm = otherAffirm.Replace("A", m_name);

            //判断是否超过限定值
            int buy_num_data = Z_Store_ItemBuyLimit_Control.getInstants().GetBuyNum(m_basid);
            if (limit_day > 0 && limit_num > 0)
            {
                // For example, a limit of 7 with 3 bought shows "4/7".
                otherAffirm = otherAffirm.Replace("B", (limit_num - buy_num_data) + "/" + limit_num);
            }
            otherAffirm = otherAffirm.Replace("C", item_cost.ToString());

            string cancleAffirmString = Z_Tools.ui_chars_get("storebuyitemaffirm06");
            // Before the dialog opens, this checks that the player can pay and, for item prices,
            // that the bag has room. The dialog's OK runs OKButton, cancel runs CancleButton, and
            // the toggle runs AffirmButton.
            if (pitem_id == 1)
            {
                if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() >= item_cost)
                {
                    string okString = Z_Tools.ui_chars_get("storebuyitemaffirm04");
                    //如果要购买被限制的东西-购买确认框点确认传入缩放比调整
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
                // The count of the price item held in the bag is compared against the float cost.
                int item_num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(pitem_id, Z_Player_Manager.getInstants());
                if (item_num >= item_cost)
                {
                    // Checks room for number units of the bought item, not for a single unit.
                    if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(m_basid, number, Z_Player_Manager.getInstants()))
                    {
                        string okString = Z_Tools.ui_chars_get("storebuyitemaffirm04");
                        C_BuyQueRen.ShowParentBuyQueRen(otherAffirm, string.Empty, okString, cancleAffirmString, OKButton, CancleButton, AffirmButton, G_PanelRoot.instance.promptRoot);
                    }
                    else
                    {
                        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), Color.white);
                    }
                }
                else
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duihuansuoshiyongdewupianxxbuzu").Replace("XX", price_item_name));
                }
            }
        }
        else
        {
            OKButton();
        }
    }

    /// <summary>
    /// Reports the blocking reason for states 1 to 4. Otherwise it checks funds again, because this
    /// method can also run directly from BuyButton without the dialog, and then sends the
    /// BuyDiscount request with the store id, item id, quantity and cost.
    /// </summary>
    private void OKButton()
    {

        if (1 == isCanBuy)
        {
            //Vip等级不足，请升级副VIP等级！
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("vipdengjibuzu"), Color.white);
        }
        else if (2 == isCanBuy)//购买达到上限
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("storebuyend03"), Color.white);

        }
        else if (3 == isCanBuy)//时间到了
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("shijiandaowufagoumai"), Color.white);
        }
        else if (4 == isCanBuy)//时间没到
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("storeshijianmeidaobunengmai"), Color.white);
        }
        else
        {
            if (pitem_id == 1)
            {

                if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() >= item_cost)
                {
                    //如果不是专用物品也不是空格子则return
                    if ((m_basid / 10 != 999 && !Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(m_basid, number, Z_Player_Manager.getInstants())))
                    {
                        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), Color.white);
                        return;
                    }
                    // The cost is cast to int for the request, and the waiting dialog is shown
                    // right after the send.
                    NetworkManager.getInstants().updataBuyDiscount("BuyDiscount", s_data.getItemid(), m_basid, number, (int)item_cost);
                    C_WaiteControl.ShowDialog();
                }
                else
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("storebuyend02"), Color.white);
                }
            }
            else if (pitem_id == (int)ITEM_BASEID.LINGQI)
            {
            }
            else
            {
                //碎片专用物品发包发生错误先把碎片专用物品特殊处理下
                NetworkManager.getInstants().updataBuyDiscount("BuyDiscount", s_data.getItemid(), m_basid, number, 0);
                C_WaiteControl.ShowDialog();
            }
        }
    }

    /// <summary>
    /// Toggles the skip-confirmation choice. When confirming was on, the id is added to the stored
    /// skip list and confirming turns off; when it was off, the id is removed and confirming turns
    /// back on.
    /// </summary>
    private void AffirmButton()
    {
        if (isaffirm)//选中状态
        {
            SetItemNoAffirm(m_basid);
            isaffirm = false;
        }
        else
        {
            ClearItemNoAffirm(m_basid);
            isaffirm = true;
        }
    }

    /// <summary>
    /// 取消按钮
    /// </summary>
    private void CancleButton()
    {
        // Cancelling always restores confirmation for this item.
        ClearItemNoAffirm(m_basid);
        isaffirm = true;
    }

    /// <summary>
    /// Appends the id to the semicolon-separated list, for example "101;205" becomes "101;205;300".
    /// The list is not checked for an existing entry, so a repeated call appends the id again.
    /// </summary>
    public void SetItemNoAffirm(int basic_id)
    {
        string otherStr = G_PlayerPrefsHandler.getInstance().getStringValue("Store_Item_Affirm");
        if (otherStr == null)
        {
            otherStr = basic_id.ToString();
        }
        else
        {
            otherStr = otherStr + (";" + basic_id);
        }
        G_PlayerPrefsHandler.getInstance().updateStringValue("Store_Item_Affirm", otherStr);
    }

    /// <summary>
    /// Removal is left to the preference handler.
    /// </summary>
    public void ClearItemNoAffirm(int basic_id)
    {
        G_PlayerPrefsHandler.getInstance().RemoveStoreItemNoAffirm(basic_id);
    }
}

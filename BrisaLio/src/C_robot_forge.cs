/*
 * Repeats equipment enhancement automatically. AutoStrengthBtn arms 500 attempts. While no reply
 * is awaited, Update calls GetPid every frame. GetPid picks an equipment item, checks its material
 * and enhancement prop, and sends a shop request for whatever is missing. Once all three are
 * present, Update sends RequestEnhanceEquip and waits. Replies arrive through the static fields
 * g_robotrecivestreagth, g_result and g_resulttype, which this class reads and clears. On success,
 * AutoFinishStreagth applies the outcome to the local item and shows a tip. g_buygoods allows only
 * one pending purchase at a time.
 */
using System.Collections;
using UnityEngine;
using System;

public class C_robot_forge : MonoBehaviour {
    /// <summary>
    /// Set after a purchase request is sent, and it blocks further purchases. This class clears it
    /// only when an enhance request goes out.
    /// </summary>
    public static bool g_buygoods = false;

    /// <summary>
    /// Attempts remaining. It drops by one per enhance request sent and is set to 0 when a needed
    /// equipment or material purchase cannot be made, which stops the loop.
    /// </summary>
    private int m_count = 0;

    public static bool g_robotrecivestreagth;
    public static bool g_result; //this is result
    public static int g_resulttype;//失败类型 
    public static int g_enhlevel;
    /// <summary>
    /// True while an enhance reply is pending, so no second request is sent.
    /// </summary>
    private bool m_isrecive = false;
    public C_PackData m_equipdata;//发包制作装备时用到
    public C_PackData m_materildata;//发包制作装备时用到
    public C_PackData m_propdata;//发包制作装备时用到

    // Update is called once per frame
    void Update ()
    {
        if (m_count > 0 && !m_isrecive)
        {
            //发包强化
            string equipid = string.Empty;
            string materilid = string.Empty;
            string propid = "0";
            int cailiaoneedcount = 1;
            int max_wakeup = 1;
            // While GetPid returns false, something is being bought or is missing, and the next
            // frame tries again.
            if (GetPid(out equipid, out materilid, out propid))
            {
                // The material count of 1, the "0" argument and max_wakeup of 1 are fixed here.
                NetworkManager.getInstants().RequestEnhanceEquip(equipid, materilid, propid, cailiaoneedcount, "0", max_wakeup);
                m_count--;
                g_buygoods = false;
                m_isrecive = true;
            }
        }

        // The reply flag is cleared first. A false g_result only ends the wait, and the attempt
        // counted at 452 stays spent.
        if (m_isrecive && g_robotrecivestreagth)
        {
            g_robotrecivestreagth = false;
            if (g_result)
            {
                AutoFinishStreagth();
                m_isrecive = false;
            }
            else
            {
                m_isrecive = false;
            }
        }

       
    }

    public void AutoStrengthBtn()
    {
        // A call made while attempts remain does nothing, so a running loop is never reset.
        if (m_count > 0)
        {
            return;
        }
        m_count = 500;
        m_isrecive = false;
    }

    public bool GetPid(out string equipid, out string materilid, out string propid)
    {
        equipid = string.Empty;
        materilid = string.Empty;
        propid = "0";
        // Below 2000 diamonds this opens the store purchase and returns false. Update repeats the
        // call every frame until the balance reaches 2000 or m_count reaches 0.
        if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < 2000)
        {
            LocalApi.buyIapFromStore(5);
            return false;
        }
        string[] equips = Z_Player_Manager.getInstants().getPlayeInfo().getEquip();

        // Takes the first worn item of getType 1 with EnhancedLevel 8 or lower. Items that have
        // reached level 9 are skipped, which caps the loop.
        for (int index = 0; index < equips.Length; index++)
        {
            if (!equips[index].Equals(string.Empty) && !equips[index].Equals("0"))
            {
                itemObject itemobj = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(equips[index]);
                if (itemobj != null)
                {
                    Z_Equip zequip = itemobj.Item as Z_Equip;
                    Z_Equip_data zdata = itemobj.Data as Z_Equip_data;
                    if(zequip.EnhancedLevel > 8)
                    {
                        continue;
                    }
                    if (zdata.getType() == 1)
                    {
                        equipid = equips[index];
                        break;
                    }
                }

            }
        }

        // The package is searched only if no worn item qualified, using the same level and type
        // rules.
        if (equipid.Equals(string.Empty))
        {
            ArrayList packList;
           
            packList = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(1, Z_Player_Manager.getInstants(),
                new int[2] { -1, -1 });
            for (int index = 0; index < packList.Count; index++)
            {
                itemObject itemobj = packList[index] as itemObject;
                if (itemobj != null && itemobj.basicID != 0)
                {
                    Z_Equip zequip = itemobj.Item as Z_Equip;
                    Z_Equip_data zdata = itemobj.Data as Z_Equip_data;
                    if (zequip.EnhancedLevel > 8)
                    {
                        continue;
                    }
                    if (zdata.getType() == 1)
                    {
                        equipid = itemobj.propID;
                        break;
                    }
                }
                else
                {
                }
            }


        }
        // If no equipment qualifies, one item is bought by player level: under 15 uses GetBuyID10,
        // 15–19 GetBuyID15, 20–29 GetBuyID20, and 30 or more GetBuyID30. If space or the shop
        // check fails, m_count becomes 0.
        if (equipid.Equals(string.Empty))
        {
            if (!g_buygoods)
            {
                int buygoodsid = GetBuyID10();
                if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() < 15)
                {
                    buygoodsid = GetBuyID10();
                }
                else if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() < 20)
                {
                    buygoodsid = GetBuyID15();
                }
                else if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() < 30)
                {
                    buygoodsid = GetBuyID20();
                }
                else
                {
                    buygoodsid = GetBuyID30();
                }
                if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(buygoodsid, 1, Z_Player_Manager.getInstants())
                    && G_ShopPanelManager.CheckCanBuy(buygoodsid))
                {
                    NetworkManager.getInstants().updataShopEvent("BuyGoods", buygoodsid, 1);
                    g_buygoods = true;
                }
                else
                {
                    m_count = 0;
                }
            }
            return false;
        }
        //根据equipid 获取消耗物的
        itemObject itemobj1 = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(equipid);
        m_equipdata = new C_PackData();
        m_equipdata.m_PID = itemobj1.propID;
        m_equipdata.m_itemobj = itemobj1;
        Z_Equip zequip1 = itemobj1.Item as Z_Equip;
        Z_Equip_data zdata1 = (Z_Equip_data)itemobj1.Data;
        // getStep supplies the basic ID of the material this equipment consumes.
        int materilneedid = zdata1.getStep();
        int hasnum = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(materilneedid, 
            Z_Player_Manager.getInstants());
        
        int needcailiao1 = GetCailiaoNum(zdata1, zequip1.EnhancedLevel);
        if (needcailiao1 > hasnum)
        {
            if (!g_buygoods)
            {
                //购买材料分解石
                Store_Data sdn = Store_Data_Control.getInstance().GetDataByItemID(materilneedid);
                string funinfo = sdn.getFunction();
                // The store function string is split into ints, and its second value is the
                // quantity bought. The price list's third value is sent as the discount price only
                // when its second value is 1; otherwise 0 is sent.
                int[] htg = Z_Tools.SplitStringToIntArray(funinfo);
                int goodnum = htg[0];
                int goodcout = htg[1];
                int[] pricess = Z_Tools.SplitStringToIntArray(sdn.getPrice());
                int aa = pricess[1];
                int discountprice = pricess[2];
                if (aa != 1)
                {
                    discountprice = 0;
                }
                if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(materilneedid, goodcout, Z_Player_Manager.getInstants())
                    && G_ShopPanelManager.CheckCanBuy(materilneedid))
                {
                    NetworkManager.getInstants().updataBuyDiscount("BuyDiscount", sdn.getItemid(), materilneedid, goodcout, discountprice);
                    g_buygoods = true;
                }
                else
                {
                    m_count = 0;
                }
            }
            return false;
        }
        //获取材料的itemdata
        itemObject itemobj2 = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(materilneedid);
        if (itemobj2 != null)
        {
            // The material is identified by its basic ID as a string, whereas the equipment uses
            // its propID.
            materilid = materilneedid.ToString();
            m_materildata = new C_PackData();
            m_materildata.m_PID = materilid;
            m_materildata.m_itemobj = itemobj2;
        }


        // Takes the first prop found among basic IDs 620001 to 620005, in that order.
        for (int i = 1; i < 6; i++)
        {
            int strendid = 620000 + i;
            itemObject itemobj = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(strendid);
            if (itemobj != null)
            {
                propid = itemobj.basicID.ToString();
                m_propdata = new C_PackData();
                m_propdata.m_PID = propid;
                m_propdata.m_itemobj = itemobj;
                break;
            }
        }
        // If no prop is held, one 620005 is bought. If that cannot be bought, m_count is left
        // unchanged, so the next frame tries again.
        if (propid.Equals("0"))
        {
            if (!g_buygoods)
            {
                //购买强化猫条
                int buygoodss = 620005;
                if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(buygoodss, 1, Z_Player_Manager.getInstants())
                    && G_ShopPanelManager.CheckCanBuy(buygoodss))
                {
                    NetworkManager.getInstants().updataShopEvent("BuyGoods", buygoodss, 1);
                    g_buygoods = true;
                }
                else
                {
                }
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// Applies the reply to the local copy of the equipment chosen by GetPid. Result 0 adds one
    /// level, 1 keeps it, 2 removes one (clamped at 0), 3 resets to 0, and 4 removes the item and
    /// clears m_equipdata. For high levels a message string is filled with the player name, the
    /// coloured item name and a level. Failures show EnhancedLevel + 1, so a failed try at level 8
    /// shows 9.
    /// </summary>
    public void AutoFinishStreagth()
    {

        Z_Equip zequip1 = m_equipdata.m_itemobj.Item as Z_Equip;
        Z_Equip_data zdata1 = (Z_Equip_data)m_equipdata.m_itemobj.Data;
        if (g_resulttype == 0)
        {
            //强化成功通知
            zequip1.EnhancedLevel++;
            // Reached after the increment, so the message covers new levels of 9 and above.
            if (zequip1.EnhancedLevel > 8)
            {
                string str = Z_Tools.ui_chars_get("xxxwanjiadexxwupinqianghuadaojiachenggong").Replace("[XXX]", "[f0c945]" +
                  Z_Player_Manager.getInstants().getPlayeInfo().getName(true) + "[-]");
                str = str.Replace("[XX]", Const.item_rank_colors[zdata1.getRank()] + zdata1.getName(true) + "[-]");
                str = str.Replace("[X]", "[00ff00]" + zequip1.EnhancedLevel.ToString() + "[-]");
            }
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongxiniqianghuachenggongzhuangbeiyoudedaolezengqiang"), 0, false);
        }
        else if (g_resulttype == 1)
        {
            if (zequip1.EnhancedLevel > 7)
            {
                string str = Z_Tools.ui_chars_get("xxxwanjiadexxwupinqianghuadaojiashibai").Replace("[XXX]", "[f0c945]" +
                 Z_Player_Manager.getInstants().getPlayeInfo().getName(true) + "[-]");
                str = str.Replace("[XX]", Const.item_rank_colors[zdata1.getRank()] + zdata1.getName(true) + "[-]");
                str = str.Replace("[X]", "[ff0000]" + (zequip1.EnhancedLevel + 1).ToString() + "[-]");
            }
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("henyihanqianghuashibaiqingjixunuli"), 0, false);
            //强化失败维持通知
        }
        else if (g_resulttype == 2)
        {
            if (zequip1.EnhancedLevel > 7)
            {
                string str = Z_Tools.ui_chars_get("xxxwanjiadexxwupinqianghuadaojiashibai").Replace("[XXX]", "[f0c945]" +
                    Z_Player_Manager.getInstants().getPlayeInfo().getName(true) + "[-]");
                str = str.Replace("[XX]", Const.item_rank_colors[zdata1.getRank()] + zdata1.getName(true) + "[-]");
                str = str.Replace("[X]", "[ff0000]" + (zequip1.EnhancedLevel + 1).ToString() + "[-]");
            }
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qianghuashibaidangqiandengjijiangdi"), 0, false);
            //强化失败降低通知
            zequip1.EnhancedLevel--;
            if (zequip1.EnhancedLevel < 0)
            {
                zequip1.EnhancedLevel = 0;
            }
           
        }
        else if (g_resulttype == 3)
        {
            if (zequip1.EnhancedLevel > 7)
            {
                string str = Z_Tools.ui_chars_get("xxxwanjiadexxwupinqianghuadaojiashibai").Replace("[XXX]", "[f0c945]" +
                     Z_Player_Manager.getInstants().getPlayeInfo().getName(true) + "[-]");
                str = str.Replace("[XX]", Const.item_rank_colors[zdata1.getRank()] + zdata1.getName(true) + "[-]");
                str = str.Replace("[X]", "[ff0000]" + (zequip1.EnhancedLevel + 1).ToString() + "[-]");
            }
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qianghuashibaiqianghuadengjiguiling"), 0, false);
            zequip1.EnhancedLevel = 0;
        }
        else if (g_resulttype == 4)
        {
            if (zequip1.EnhancedLevel > 7)
            {
                string str = Z_Tools.ui_chars_get("xxxwanjiadexxwupinqianghuadaojiashibai").Replace("[XXX]", "[f0c945]" +
                   Z_Player_Manager.getInstants().getPlayeInfo().getName(true) + "[-]");
                str = str.Replace("[XX]", Const.item_rank_colors[zdata1.getRank()] + zdata1.getName(true) + "[-]");
                str = str.Replace("[X]", "[ff0000]" + (zequip1.EnhancedLevel + 1).ToString() + "[-]");
            }

            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qianghuashibaizhuangbeisuilie").Replace("[XXX]", zdata1.getName(true)), 0, false);
            //强化失败,xx装备损坏
            Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemoveItemFromPackage(m_equipdata.m_PID,
                1, Z_Player_Manager.getInstants());
            m_equipdata = null;
        }
        // Material and prop data are cleared after every outcome; GetPid refills them before the
        // next request.
        m_materildata = null;
        m_propdata = null;
    }

    /// <summary>
    /// Formula: ceil(1 × (1 + (Level − 5) × 0.04) × rank factor × (1 + 0.5 × enhance level)). Ranks
    /// 0–4 map to factors 1, 1.6, 2.3, 3 and 4; any other rank gives 0. Example: rank 2, Level 25,
    /// enhance 3 gives 1.8 × 2.3 × 2.5 = 10.35, which rounds up to 11.
    /// </summary>
    public int GetCailiaoNum(Z_Equip_data zed, int level)
    {
        float baseneed = 1;
        float equiprank = 0;
        if (zed.getRank() == 0)
        {
            equiprank = 1;
        }
        else if (zed.getRank() == 1)
        {
            equiprank = 1.6f;
        }
        else if (zed.getRank() == 2)
        {
            equiprank = 2.3f;
        }
        else if (zed.getRank() == 3)
        {
            equiprank = 3;
        }
        else if (zed.getRank() == 4)
        {
            equiprank = 4;
        }
        float onelevleneed = 0.04f;
        float everylevelneed = 0.5f;
        return (int)Mathf.Ceil(baseneed * (1 + (zed.Level - 5) * onelevleneed) * equiprank * (1 + everylevelneed * level));
    }

    /// <summary>
    /// Starts from a profession ID: 2 gives 102005, 4 gives 103005, and any other value gives
    /// 101005. If none is held, it returns that ID. Otherwise it tries 110005 plus wakeup × 1000
    /// for wakeup 0–6 (for example wakeup 2 gives 112005) and returns the first one not held. If
    /// all are held it returns 110046.
    /// </summary>
    public int GetBuyID10()
    {
        int id = 101005;
        int pro = Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
        if (pro == 1)
        {
            id = 101005;
        }
        else if (pro == 2)
        {
            id = 102005;
        }
        else if (pro == 3)
        {
            id = 101005;
        }
        else if (pro == 4)
        {
            id = 103005;
        }
        int num = 0;
        num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(id, Z_Player_Manager.getInstants());
        if (num == 0)
        {
            return id;
        }
        for (int wakeup = 0; wakeup < 7; wakeup++)
        {
            int id2 = id = 110005 + wakeup * 1000;
            num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(id2, Z_Player_Manager.getInstants());
            if (num == 0)
            {
                return id2;
            }
        }
        return 110046;

    }
    /// <summary>
    /// Same search as GetBuyID10. Profession 2 gives 102010, 4 gives 103010, others 101010, and the
    /// fallback range is 110010 plus wakeup × 1000.
    /// </summary>
    public int GetBuyID15()
    {
        int id =101010;
        int pro = Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
        if (pro == 1)
        {
            id = 101010;
        }
        else if (pro == 2)
        {
            id = 102010;
        }
        else if (pro == 3)
        {
            id = 101010;
        }
        else if (pro == 4)
        {
            id = 103010;
        }
        int num = 0;
        num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(id, Z_Player_Manager.getInstants());
        if (num == 0)
        {
            return id;
        }
        for (int wakeup = 0; wakeup < 7; wakeup++)
        {
            int id2 = id = 110010 + wakeup * 1000;
            num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(id2, Z_Player_Manager.getInstants());
            if (num == 0)
            {
                return id2;
            }
        }
        return 110046;

    }
    /// <summary>
    /// Same search. Profession 2 gives 102018, 4 gives 103018, others 101028, and the fallback
    /// range is 110028 plus wakeup × 1000.
    /// </summary>
    public int GetBuyID20()
    {
        int id = 101028;
        int pro = Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
        if (pro == 1)
        {
            id = 101028;
        }
        else if (pro == 2)
        {
            id = 102018;
        }
        else if (pro == 3)
        {
            id = 101028;
        }
        else if (pro == 4)
        {
            id = 103018;
        }
        int num = 0;
        num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(id, Z_Player_Manager.getInstants());
        if (num == 0)
        {
            return id;
        }
        for (int wakeup = 0; wakeup < 7; wakeup++)
        {
            int id2 = id = 110028 + wakeup * 1000;
            num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(id2, Z_Player_Manager.getInstants());
            if (num == 0)
            {
                return id2;
            }
        }
        return 110046;

    }
    /// <summary>
    /// Same search. Profession 2 gives 102028, 4 gives 103028, others 101046, and the fallback
    /// range is 110046 plus wakeup × 1000. The final fallback equals this range's first ID.
    /// </summary>
    public int GetBuyID30()
    {
        int id = 101046;
        int pro = Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
        if (pro == 1)
        {
            id = 101046;
        }
        else if (pro == 2)
        {
            id = 102028;
        }
        else if (pro == 3)
        {
            id = 101046;
        }
        else if (pro == 4)
        {
            id = 103028;
        }
        int num = 0;
        num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(id, Z_Player_Manager.getInstants());
        if (num == 0)
        {
            return id;
        }
        for (int wakeup = 0; wakeup < 7; wakeup++)
        {
            int id2 = id = 110046 + wakeup * 1000;
            num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(id2, Z_Player_Manager.getInstants());
            if (num == 0)
            {
                return id2;
            }
        }
        return 110046;

    }
}

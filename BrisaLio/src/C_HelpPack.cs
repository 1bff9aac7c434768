/*
 * Fills one entry of the help list from an Assistant record and forwards presses on its button.
 * show picks an icon through GetIco, fills the name, description and star rating, and asks
 * CheckOpen whether the entry's feature is available. Unavailable entries are greyed and show the
 * unlock condition in place of stars. ToFun then either shows a not-yet-available tip, or stores
 * the module ID in C_GameHelper.g_selectid and calls the callback passed to show. The record's
 * module ID drives every per-entry choice in GetIco and CheckOpen.
 */
using UnityEngine;
using System;

public class C_HelpPack : MonoBehaviour
{

    public UILabel open_label;
    public GameObject xing_go;
    public UISprite[] m_xings;
    public UILabel name_label;
    public UISprite m_ico;
    public UISprite item_icon;
    public UISprite equip_icon;
    public UISprite soul_icon;

    public UILabel m_detail;
    public UISprite[] m_funs;
    public UISprite[] m_sps;
    public GameObject jinru_btn_go;

    /// <summary>
    /// Callback supplied by show. C_GameHelper passes its tofun, which reads g_selectid.
    /// </summary>
    private Action m_tofun;
    private Assistant m_data;
    /// <summary>
    /// Result of CheckOpen from the latest show. ToFun refuses to act while this is false.
    /// </summary>
    private bool m_isopen;
    private bool m_isclick;

    /// <summary>
    /// The same component is shown again with other records whenever the list is refreshed. For
    /// that reason the icons, stars, tints, labels and name are set anew on each call.
    /// </summary>
    public void show(Assistant showdata, Action tofun, int index)
    {
        m_data = showdata;
        m_tofun = tofun;

        string ico = string.Empty;
        int icon_type = 0;
        // GetIco sets both the sprite name and the icon type from the module ID.
        GetIco(out ico, out icon_type);

        // All four icon sprites are disabled first, and only the one matching icon_type is
        // re-enabled below. This keeps a leftover icon from an earlier record hidden.
        m_ico.enabled = false;
        item_icon.enabled = false;
        equip_icon.enabled = false;
        soul_icon.enabled = false;
        if (icon_type == 0)
        {
            // The icon's object is activated only when its atlas exists and the atlas name differs
            // from the sprite name. Otherwise the object stays inactive even though the widget is
            // enabled. The three branches below repeat this for the other sprites.
            m_ico.gameObject.SetActive(false);
            if (null != m_ico.atlas && !m_ico.atlas.name.Equals(ico))
            {
                m_ico.spriteName = ico;
                m_ico.gameObject.SetActive(true);
            }
            m_ico.enabled = true;
        }
        else if (icon_type == 1)
        {
            item_icon.gameObject.SetActive(false);
            if (null != item_icon.atlas && !item_icon.atlas.name.Equals(ico))
            {
                item_icon.spriteName = ico;
                item_icon.gameObject.SetActive(true);
            }
            item_icon.enabled = true;
        }
        else if (icon_type == 2)
        {
            equip_icon.gameObject.SetActive(false);
            if (null != equip_icon.atlas && !equip_icon.atlas.name.Equals(ico))
            {
                equip_icon.spriteName = ico;
                equip_icon.gameObject.SetActive(true);
            }
            equip_icon.enabled = true;
        }
        else if (icon_type == 3)
        {
            soul_icon.gameObject.SetActive(false);
            if (null != soul_icon.atlas && !soul_icon.atlas.name.Equals(ico))
            {
                soul_icon.spriteName = ico;
                soul_icon.gameObject.SetActive(true);
            }
            soul_icon.enabled = true;
        }

        name_label.text = showdata.getDescribe2();
        // Modules 9 and 24 get no enter button. C_GameHelper.tofun also does nothing for these
        // IDs.
        if (showdata.getModuleID() == 9 || showdata.getModuleID() == 24)
        {
            jinru_btn_go.SetActive(false);
        }
        else
        {
            jinru_btn_go.SetActive(true);
        }
        m_detail.text = m_data.getDescribe();
        // The profit coefficient is the number of lit stars, and 0 hides the whole star group.
        if (m_data.getProfit_coefficient() == 0)
        {
            xing_go.SetActive(false);
        }
        else
        {
            xing_go.SetActive(true);
        }
        // Indices 0 to 4 are always touched, so m_xings needs at least five sprites and the
        // coefficient must lie in 0..5. For example, 3 lights stars 0..2 and turns off stars 3 and
        // 4.
        for (int i = 0; i < m_data.getProfit_coefficient(); i++)
        {
            m_xings[i].enabled = true;
        }
        for (int i = m_data.getProfit_coefficient(); i < 5; i++)
        {
            m_xings[i].enabled = false;
        }
        string objName = "pack_";
        string open_str = string.Empty;
        // open_str is filled only when CheckOpen returns false. The label starts hidden and is
        // shown only for closed entries.
        m_isopen = CheckOpen(out open_str);
        open_label.enabled = false;
        string temp_open = string.Empty;
        if (!m_isopen)
        {
            if (!string.IsNullOrEmpty(open_str))
            {
                // The unlock text is a split list whose first token picks the wording. With "1",
                // the second token goes before the "jikaiqi" text. With "2", the second token
                // replaces "XX" in the "wanchengtaskkaiqi" text. Fewer than two tokens, or any
                // other first token, leaves the label empty.
                string[] tempopen = Z_Tools.SplitStringToArray(open_str);
                if (tempopen.Length >= 2)
                {
                    if (tempopen[0].Equals("1"))
                    {
                        temp_open = tempopen[1] + Z_Tools.ui_chars_get("jikaiqi");
                    }
                    else if (tempopen[0].Equals("2"))
                    {
                        temp_open = Z_Tools.ui_chars_get("wanchengtaskkaiqi").Replace("XX", tempopen[1]);
                    }
                }
            }

            // Closed entries are greyed, their stars are hidden even when the coefficient is
            // nonzero, and the unlock text is shown.
            for (int i = 0; i < m_sps.Length; i++)
            {
                m_sps[i].color = Color.gray;
            }
            // A 9 is inserted into the name of a closed entry. Index 3 becomes pack_93 when closed
            // and pack_3 when open, replacing the pack3 name given at creation.
            objName = objName + "9" + index;
            xing_go.SetActive(false);
            open_label.enabled = true;
            open_label.text = temp_open;
        }
        else
        {
            for (int i = 0; i < m_sps.Length; i++)
            {
                m_sps[i].color = Color.white;
            }
            objName = objName + string.Empty + index;
        }

        // Open entries get their m_funs sprites tinted white. Closed entries leave the m_funs
        // tints as they were.
        if (m_isopen)
        {
            m_isclick = true;
            if (!m_isclick)
            {
                for (int i = 0; i < m_funs.Length; i++)
                {
                    m_funs[i].color = Color.gray;
                }
            }
            else
            {
                for (int i = 0; i < m_funs.Length; i++)
                {
                    m_funs[i].color = Color.white;
                }
            }
        }

        transform.name = objName;
    }

    /// <summary>
    /// Bound to the entry's button. g_selectid must be written before the callback runs, because
    /// tofun dispatches on that static value.
    /// </summary>
    public void ToFun()
    {
        if (!m_isopen)
        {
            // A closed entry only shows the generic not-yet-available tip and goes no further.
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("cigongnengzanweikaitong"), 0f, false);
            return;
        }
        // Without a callback the press is ignored.
        if (null != m_tofun)
        {
            C_GameHelper.g_selectid = m_data.getModuleID();
            m_tofun();
        }
    }

    /// <summary>
    /// Each gated module tests one flag in function_open or function_other_open, and a zero flag
    /// means the feature is closed. In that case the unlock text comes from FuncControl for the ID
    /// paired with that flag. Modules 8, 9, 15, 17, 20 and 24, and any unlisted ID, count as open.
    /// Several IDs share a check: 3, 4 and 16 all test function_open[4], and 11 and 18 both test
    /// function_other_open[2].
    /// </summary>
    public bool CheckOpen(out string open_str)
    {
        open_str = string.Empty;
        switch (m_data.getModuleID())
        {
            case 1://技能
                if (Z_Player_Function.getInstants().function_open[5] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(1);
                    return false;
                }
                break;
            case 2://装备强化
                if (Z_Player_Function.getInstants().function_other_open[3] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(3);
                    return false;
                }
                break;
            case 3://锻造
                if (Z_Player_Function.getInstants().function_open[4] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(6);
                    return false;
                }
                break;
            case 4://神器
                if (Z_Player_Function.getInstants().function_open[4] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(6);
                    return false;
                }
                break;
            case 5://噬魂兽
                if (Z_Player_Function.getInstants().function_open[3] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(2);
                    return false;
                }
                break;
            case 6://境界
                if (Z_Player_Function.getInstants().function_open[0] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(4);
                    return false;
                }
                break;
            case 7://精脉
                if (Z_Player_Function.getInstants().function_open[1] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(5);
                    return false;
                }
                break;
            case 8://背包
                break;
            case 9://经验
                break;
            case 10://铜币
                if (Z_Player_Function.getInstants().function_other_open[6] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(19);
                    return false;
                }
                break;
            case 11://宣誓
                if (Z_Player_Function.getInstants().function_other_open[2] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(17);
                    return false;
                }
                break;
            case 12://真气
                if (Z_Player_Function.getInstants().function_other_open[19] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(981);
                    return false;
                }
                break;
            case 13://魂玉
                if (Z_Player_Function.getInstants().function_other_open[0] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(988);
                    return false;
                }
                break;
            case 14://活动
                if (Z_Player_Function.getInstants().function_other_open[17] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(986);
                    return false;
                }
                break;
            case 15://兑换
                break;
            case 16://神器
                if (Z_Player_Function.getInstants().function_open[4] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(6);
                    return false;
                }
                break;
            case 17://任务
                break;
            case 18://副本
                if (Z_Player_Function.getInstants().function_other_open[2] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(17);
                    return false;
                }
                break;
            case 19://还任务
                if (Z_Player_Function.getInstants().function_other_open[20] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(984);
                    return false;
                }
                break;
            case 20://商店
                break;
            case 21://乱斗
                if (Z_Player_Function.getInstants().function_other_open[18] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(8);
                    return false;
                }
                break;
            case 22://镜印
                if (Z_Player_Function.getInstants().function_other_open[5] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(985);
                    return false;
                }
                break;
            case 23://商店
                if (Z_Player_Function.getInstants().function_other_open[15] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(990);
                    return false;
                }
                break;
            case 24://精力
                break;
            case 25:
                if (Z_Player_Function.getInstants().function_other_open[8] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(16);
                    return false;
                }
                break;
            case 26:
                if (Z_Player_Function.getInstants().function_other_open[17] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(986);
                    return false;
                }
                break;
            case 27:
                if (Z_Player_Function.getInstants().function_other_open[13] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(10);
                    return false;
                }
                break;
            case 28:
                if (Z_Player_Function.getInstants().function_other_open[24] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(7);
                    return false;
                }
                break;
            case 29:
                if (Z_Player_Function.getInstants().function_other_open[8] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(16);
                    return false;
                }
                break;
            case 30:
                if (Z_Player_Function.getInstants().function_other_open[15] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(990);
                    return false;
                }
                break;
            case 31:
            case 32:
                if (Z_Player_Function.getInstants().function_open[0] == 0)
                {
                    open_str = FuncControl.getInstance().GetFuncOpenStr(4);
                    return false;
                }
                break;
        }
        return true;
    }

    /// <summary>
    /// Outputs a sprite name and a type that selects the sprite to show it: 0 for m_ico, 1 for
    /// item_icon, 2 for equip_icon and 3 for soul_icon. An unlisted ID falls back to an empty name
    /// with type 0.
    /// </summary>
    public void GetIco(out string ico, out int icon_type)
    {
        ico = string.Empty;
        icon_type = 0;
        // Several IDs share a sprite name. For example, 20, 23 and 30 all return the same name
        // with type 0.
        switch (m_data.getModuleID())
        {
            case 1://技能
                ico = "sp_jineng";
                icon_type = 0;
                break;
            case 2://装备强化
                ico = "help_zhuangbeiqianghua_ico";
                icon_type = 0;
                break;
            case 3://锻造
                ico = "sp_jiagong";
                icon_type = 0;
                break;
            case 4://神器
                ico = "sp_jiagong";
                icon_type = 0;
                break;
            case 5://噬魂兽
                ico = "sp_shihun";
                icon_type = 0;
                break;
            case 6://境界
                ico = "sp_jingjie";
                icon_type = 0;
                break;
            case 7://精脉
                ico = "sp_jingmai";
                icon_type = 0;
                break;
            case 8://背包
                ico = "sp_beibao";
                icon_type = 0;
                break;
            case 9://经验
                ico = "610001";
                icon_type = 1;
                break;
            case 10://铜币
                ico = "410001";
                icon_type = 1;
                break;
            case 11://宣誓
                ico = "soul_kind1_00";
                icon_type = 3;
                break;
            case 12://真气
                ico = "910003";
                icon_type = 1;
                break;
            case 13://魂玉
                ico = "210013";
                icon_type = 1;
                break;
            case 14://活动
                ico = "980016";
                icon_type = 1;
                break;
            case 15://兑换
                ico = "930001";
                icon_type = 1;
                break;
            case 16://神器
                ico = "410005";
                icon_type = 1;
                break;
            case 17://任务
                ico = "sp_renwu";
                icon_type = 0;
                break;
            case 18://副本
                ico = "sp_cangbao";
                icon_type = 0;
                break;
            case 19://还任务
                ico = "sp_renwu";
                icon_type = 0;
                break;
            case 20://商店
                ico = "sp_shangdian";
                icon_type = 0;
                break;
            case 21://乱斗
                ico = "help_wangzhefuben_ico";
                icon_type = 0;
                break;
            case 22://镜印
                ico = "sp_jingying";
                icon_type = 0;
                break;
            case 23://商店
                ico = "sp_shangdian";
                icon_type = 0;
                break;
            case 24://精力
                ico = "980011";
                icon_type = 1;
                break;
            case 25:
                ico = "help_wangzhefuben_ico";
                icon_type = 0;
                break;
            case 26:
                ico = "ico_mail_wupin";
                icon_type = 1;
                break;
            case 27:
                ico = "sp_zhenhun";
                icon_type = 0;
                break;
            case 28:
                ico = "980012";
                icon_type = 1;
                break;
            case 29:
                ico = "help_wangzhefuben_ico";
                icon_type = 0;
                break;
            case 30:
                ico = "sp_shangdian";
                icon_type = 0;
                break;
            case 31:
            case 32:
                ico = "sp_bianqiang";
                icon_type = 0;
                break;
        }
    }
}

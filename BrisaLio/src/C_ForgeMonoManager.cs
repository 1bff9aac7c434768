/*
 * Drives a two-tab forge screen in Unity. With m_selectindex 0 the player fills equipment,
 * material and boost slots and sends a strengthen request; with 1 the player places one piece of
 * equipment to resolve and then collects the results. The slots live in static C_PackData fields,
 * and g_clickdata with g_clicktype name the item being dragged and the slot it aims at. The pack
 * panel is handed packdown, packup, packclick and dropother, each C_Forge_Drop is given dropother
 * and dropremove in Start, and every slot change ends in SetDropData, which redraws the icons and
 * then calls SetStreagth. StreagthButon and OkResolv lock the screen through m_enble and m_iswaite
 * and start RefreshRecive, which waits for the static reply flags and runs the animation whose end
 * callback, FinishStreagth, applies g_resulttype and drops the equipment back in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static fields hold the slot contents and the reply to a request, so they are shared by every
/// instance and keep their values while the screen is hidden. Instance fields are the screen's
/// widgets plus its lock and step flags, and Start reads m_drops and m_sui, so both must be
/// assigned by then.
/// </summary>
public class C_ForgeMonoManager : MonoBehaviour
{
    /// <summary>
    /// Outcome code read by FinishStreagth and FenStart: 0 sets the level to g_nowlevel, 1 keeps
    /// it, 2 lowers it by one, 3 resets it to 0, and 4 removes the equipment and its souls. Any
    /// other value changes no level but still refreshes the panels and re-drops the item. It starts
    /// at -1.
    /// </summary>
    public static int g_resulttype = -1;
    /// <summary>
    /// RefreshRecive treats true as the arrival signal and sets it back to false as soon as it sees
    /// it, so each signal is consumed exactly once.
    /// </summary>
    public static bool g_recivestreagth;
    /// <summary>
    /// Read only after g_recivestreagth is seen and reset to false once used; a false value leaves
    /// the screen locked after the wait ends.
    /// </summary>
    public static bool g_result;
    /// <summary>
    /// Enhancement level the pending request was based on. FinishStreagth compares it with the
    /// equipment's current level to drop stale replies, and uses it for the above-7 announcement
    /// threshold.
    /// </summary>
    public static int g_enhlevel = 0;
    /// <summary>
    /// Level reported for a successful attempt; FinishStreagth copies it into the equipment only
    /// when g_resulttype is 0.
    /// </summary>
    public static int g_nowlevel = 0;
    public static string g_equippid = string.Empty;
    /// <summary>
    /// Pack item currently held by the cursor. StreagthButon and FinishStreagth also point it at
    /// the placed equipment so that dropremove or dropother act on it. dropother, dropremove, Hide
    /// and waitsecond clear it.
    /// </summary>
    public static C_PackData g_clickdata;
    /// <summary>
    /// Slot the held item is meant for: 0 equipment, 1 material, 2 boost, 3 resolve equipment, and
    /// -1 once a drop or removal has finished. tipstreagth derives it from the item, while show,
    /// StreagthButon and FinishStreagth set 0 directly.
    /// </summary>
    public static int g_clicktype = -1;
    /// <summary>
    /// Strengthen equipment slot. Material and boost are accepted only while it is set, and
    /// clearing it through dropremove clears them too. In the resolve result step it is reused as
    /// the first result slot.
    /// </summary>
    public static C_PackData g_equipdata;
    /// <summary>
    /// Material slot, holding either the stone stack that matches the equipment's step or a
    /// 63-prefix scroll. In the resolve result step it holds the second result.
    /// </summary>
    public static C_PackData g_materildata;
    /// <summary>
    /// Boost slot, filled by dropother only while the material slot is set.
    /// </summary>
    public static C_PackData g_propdata;
    /// <summary>
    /// Equipment chosen on the resolve tab; both tab buttons and ReciveItem clear it.
    /// </summary>
    public static C_PackData g_fenequipdata;
    /// <summary>
    /// When true, the empty boost slot's highlight is shown. dropremove with g_clicktype 2 toggles
    /// it, and placing equipment, a boost or a material change resets it.
    /// </summary>
    public static bool g_showtexiao = false;
    /// <summary>
    /// Drop targets, each given its array index and the two drop callbacks in Start.
    /// </summary>
    public C_Forge_Drop[] m_drops;
    /// <summary>
    /// Slot highlights by index: 0 equipment, 1 material, 2 boost, 3 resolve equipment. Indexes 0
    /// and 1 also mark filled result slots in the resolve result step. packdown lights one, and
    /// packup turns all of them off.
    /// </summary>
    public UISprite[] m_droptexiaos;
    public UISprite m_equipdi;
    public UISprite m_materdi;
    public UISprite m_propdi;
    public UISprite m_equipico;
    public UISprite m_equiplv;
    public UISprite m_equipiconame;
    public UISprite m_materalico;
    public UISprite m_materallv;
    public UISprite m_materaiconame;
    public UISprite m_propico;
    public UISprite m_proplv;
    public UISprite m_propiconame;
    public UISprite m_fenjieico;
    public UISprite m_fenjielv;
    public UILabel m_equipnum;
    public UILabel m_maternum;
    public UISprite m_streagthbtn_xin;
    public UISprite m_streagthbtn_wai;
    public UISprite m_streagthbtn_zi;
    public GameObject m_defauttexiao;
    public GameObject m_selecttexiao;
    public GameObject m_haveproptexiao;
    public C_Forge_RightManager m_rightmanger;
    public C_Streagth_TeXiao m_streagthtexiao;
    public C_TiSheng m_tisheng;
    public GameObject m_streaobj;
    public GameObject m_resolveobj;
    public C_Resolve_TeXiao m_resolvetexiao;
    public C_ResolveManager m_resolvemanager;
    public UISprite m_buytexiao;
    public GameObject m_helpbtn;
    public GameObject m_streagthhelp;
    public C_ForgeSui m_sui;
    public UILabel m_fenequip_name;

    /// <summary>
    /// Stays -1 until a tab button runs, then is 0 for the strengthen tab and 1 for the resolve
    /// tab; almost every method branches on it.
    /// </summary>
    private int m_selectindex = -1;
    /// <summary>
    /// False while a request is pending. That blocks strengthen drags and removals, tab switches,
    /// Hide and the strengthen button. FinishStreagth, ReciveItem and breakline set it back to
    /// true.
    /// </summary>
    private bool m_enble = true;
    /// <summary>
    /// Set by dropother when a drop is accepted, then read and reset by waitsecond after the
    /// release.
    /// </summary>
    private bool m_dropother;
    /// <summary>
    /// Resolve step: 0 while choosing equipment, and 1 from FenKai on, while results wait in the
    /// equipment and material slots.
    /// </summary>
    private int m_resvlstep;
    /// <summary>
    /// Blocks ResolveButon while true; FenKai sets it back to false.
    /// </summary>
    private bool m_fen = false;
    /// <summary>
    /// True while resolve results are being collected. During that time packclick shows info only,
    /// resolve drops are ignored and ResolveButon does nothing. FenKaiFinish clears it.
    /// </summary>
    private bool m_ling = false;
    /// <summary>
    /// True from sending a request until RefreshRecive sees the reply. It is the loop condition
    /// there and blocks tab switches and ResolveButon.
    /// </summary>
    private bool m_iswaite = false;
    /// <summary>
    /// Reset to 0 whenever a wait starts or ends.
    /// </summary>
    private float m_waitetime = 0;

    /// <summary>
    /// Binds each drop slot to its index and callbacks, and hides m_sui, which FinishStreagth shows
    /// when equipment is destroyed.
    /// </summary>
    void Start()
    {
        for (int i = 0; i < this.m_drops.Length; i++)
        {
            this.m_drops[i].Init(i, dropother, dropremove);
        }
        m_sui.hide();
    }

    /// <summary>
    /// Opens a tip for the clicked pack item. While the screen is locked the tip is for reading
    /// only. Otherwise it carries tipstreagth as its action, so confirming the tip places the item
    /// just as a drag would.
    /// </summary>
    public void packclick()
    {
        // Index 2 is used on the strengthen tab and 3 on the resolve tab; the first assignment is
        // always overwritten.
        int tipindex = 2;
        if (m_selectindex == 0)
            tipindex = 2;
        else
            tipindex = 3;

        // While a strengthen request is pending or resolve results are being collected, a click
        // gives only the plain info tip.
        if (!m_enble || m_ling)
        {
            ///锻造中点击
            if (g_clickdata.m_Type == 1)
            {
                Z_Tip_Manager.getInstants().StartTipPopEquipInfo(1, g_clickdata.m_PID);
            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, g_clickdata.m_itemobj.basicID.ToString());
            }
            return;
        }
        // m_Type 1 is treated as equipment throughout this class; anything else is read through
        // m_itemobj.basicID.
        if (g_clickdata.m_Type == 1)
        {
            //装备
            Z_Tip_Manager.getInstants().StartTipPopEquipInfo_Qianghua(tipindex, g_clickdata.m_PID, tipstreagth);
        }
        else
        {
            //道具
            if (g_equipdata != null)
            {
                // Prefixes 61 and 63 are the material and scroll families, so they get the
                // strengthen-style tip.
                if (g_clickdata.m_itemobj.basicID / 10000 == 61 || g_clickdata.m_itemobj.basicID / 10000 == 63)
                {
                    Z_Tip_Manager.getInstants().StartTipPopItemInfo(6, g_clickdata.m_itemobj.basicID.ToString(), tipstreagth, g_clickdata.m_itemobj);
                }
                else
                {
                    // Items that are neither stones nor scrolls get an action tip only once a
                    // material is in place, the same condition dropother sets for a boost.
                    if (g_materildata != null)
                    {
                        Z_Tip_Manager.getInstants().StartTipPopItemInfo(6, g_clickdata.m_itemobj.basicID.ToString(), tipstreagth, g_clickdata.m_itemobj);
                    }
                    else
                    {
                        Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, g_clickdata.m_itemobj.basicID.ToString());
                    }
                }
            }
            else
            {
                // With no equipment in the slot nothing can be placed yet, so only the plain tip
                // is shown.
                Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, g_clickdata.m_itemobj.basicID.ToString());
            }
        }
    }

    /// <summary>
    /// Action behind the tip: derives g_clicktype from the clicked item and then calls dropother,
    /// as if the item had been dragged. Example: basicID 610001 / 10000 gives 61, so g_clicktype
    /// becomes 1, the material slot. Equipment gives 0 and any other item 2. On the resolve tab the
    /// result is always 3.
    /// </summary>
    public void tipstreagth()
    {
        if (m_selectindex == 0)
        {
            if (g_clickdata.m_Type == 1)
            {
                g_clicktype = 0;
            }
            else
            {
                if (g_clickdata.m_itemobj.basicID / 10000 == 61 || g_clickdata.m_itemobj.basicID / 10000 == 63)
                {
                    g_clicktype = 1;
                }
                else
                {
                    g_clicktype = 2;
                }
            }
        }
        else
        {
            g_clicktype = 3;
        }
        dropother();
    }

    /// <summary>
    /// Runs when the player presses a pack item. It shows the item's icon and level frame on the
    /// cursor and lights the slot that item can go into.
    /// </summary>
    public void packdown()
    {
      ///点击背包
       if(!m_enble)
           return ;
       m_rightmanger.EnableSpringPanel();
        UIAtlas atlas = Z_Tools.GetUIAtlasByName(g_clickdata.m_atlasname);
        // The level frame sprite is named "itemstate_" plus the item level, the same naming
        // SetDropData uses for slot frames.
        C_ItemCursor.Set(atlas, g_clickdata.m_IcoName, "itemstate_" + g_clickdata.m_itemlv);
        if (m_selectindex == 0)
        {
            if (g_clickdata.m_Type == 1)
            {
                // Equipment always lights the equipment slot, whatever its enhancement level.
                m_droptexiaos[0].gameObject.SetActive(true);
            }
            else
            {
                // Highlights the material slot for 610001..610002 and the boost slot for
                // 620001..620004. Other item IDs light no slot.
                for (int i = 1; i < 3; i++)
                {
                    int key = 610000 + i;
                    if (g_clickdata.m_itemobj.basicID == key)
                    {
                        m_droptexiaos[1].gameObject.SetActive(true);
                    }
                }

                for (int i = 1; i < 5; i++)
                {
                    int key = 620000 + i;
                    if (g_clickdata.m_itemobj.basicID == key)
                    {
                        m_droptexiaos[2].gameObject.SetActive(true);
                    }
                }
            }
        }
        else
        {
            // On the resolve tab every held item lights the resolve slot, whatever its type.
            m_droptexiaos[3].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Runs on release. It turns off all highlights and the cursor, then lets waitsecond decide
    /// after a delay whether the held item was used.
    /// </summary>
    public void packup()
    {
        for (int i = 0; i < m_droptexiaos.Length; i++)
        {
            m_droptexiaos[i].gameObject.SetActive(false);
        }
        C_ItemCursor.Clear();


        // Started by name, so waitsecond must keep its name for StartCoroutine to find it.
        this.StartCoroutine("waitsecond");
    }

    IEnumerator  waitsecond()
    {
        yield return new WaitForSeconds(0.2f);
        // Waits 0.2 s so a drop handler fired by the same release can mark m_dropother first. Only
        // a release that hit no slot clears the held item.
        if (m_dropother)
        {
            m_dropother = false;
        }
        else
        {
            g_clickdata = null;
        }
    }

    /// <summary>
    /// Places g_clickdata into the slot named by g_clicktype, checks that slot's rules, then
    /// redraws and releases the item. On the strengthen tab, equipment replaces all slots and fills
    /// the material automatically. Any other item is tested against the placed equipment in a fixed
    /// order: the exact stone for its step, then a boost listed by CheckQiangHuaji, then a
    /// 63-prefix scroll.
    /// </summary>
    public void dropother()
    {
       ///拖到合成框
        if (m_selectindex == 0)
        {
            // A locked screen returns before SetDropData without clearing g_clickdata. m_dropother
            // stays false, so waitsecond clears the held item 0.2 s later.
            if (!m_enble ) 
                return;
            if (g_clicktype == 0&& g_clickdata.m_Type == 1)
            {
                ///装备
                m_dropother = true;
                // Placing equipment clears material and boost, because both depend on the
                // equipment's level and step.
                g_equipdata = g_clickdata;
                g_materildata = null;
                g_propdata = null;
                g_showtexiao = false;
                Z_Equip z_Equip = g_equipdata.m_itemobj.Item as Z_Equip;
                Z_Equip_data z_Equip_item_data = (Z_Equip_data)g_equipdata.m_itemobj.Data;
                // Equipment above +14 is rejected before any material lookup.
                if (z_Equip.EnhancedLevel > 14)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gaizhuangbeiyizhidingji"));
                    g_clickdata = null;
                    return;
                }
                // getStep() is used as the basicID of the stone this equipment consumes, both here
                // and in the comparison further down.
                int step = z_Equip_item_data.getStep();
                int countnum = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(step, Z_Player_Manager.getInstants());
                // Despite its name, level holds a stone count. Example: if the formula asks for 5
                // and the pack holds 3, the scroll fallback below runs.
                int level = C_ForgeMonoManager.GetCailiaoNum(z_Equip_item_data, z_Equip.EnhancedLevel);
                // When stones are short, a fitting scroll is placed automatically. If no scroll
                // fits, only a tip is shown and the material slot stays empty.
                if (level > countnum)
                {
                    ///材料不足
                    C_PackData cp = GetCurrentLevel(z_Equip_item_data.getLevel(), z_Equip.EnhancedLevel);
                    if (cp == null)
                    {
                        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("cailiaobuzuqinghuodezugouwupinzhihouzaijinxingqianghua"));
                    }
                    else
                    {
                        g_materildata = cp;
                    }
                }
                else
                {
                    // With enough stones, the stack is looked up by basicID; if none is found the
                    // material slot is left empty.
                    itemObject readyToSell = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(step);
                    if (readyToSell != null)
                    {
                        // Builds a stand-alone pack entry for the stone stack so the material slot
                        // can show it.
                        PackageBox box = new PackageBox();
                        box.propID = readyToSell.propID;
                        box.boxState = 1;

                        C_PackData cptmp = C_PacksManager.GetPackData(box, Z_Player_Manager.getInstants());
                        g_materildata = cptmp;
                    }
                    else
                    {
                        g_materildata = null;
                    }
                }
                // The buy highlight stays on until a boost is placed or the equipment is removed.
                m_buytexiao.gameObject.SetActive(true);
                g_propdata = null;
            }
            else
            {
                if (g_equipdata != null)
                {
                    Z_Equip z_Equip = (Z_Equip)g_equipdata.m_itemobj.Item;
                    Z_Equip_data z_Equip_item_data = (Z_Equip_data)g_equipdata.m_itemobj.Data;
                    // A stone matching the step is taken only when the whole count is owned;
                    // otherwise the slot keeps its current content.
                    if (g_clickdata.m_itemobj.basicID == z_Equip_item_data.getStep())
                    {
                        int level = C_ForgeMonoManager.GetCailiaoNum(z_Equip_item_data, z_Equip.EnhancedLevel);
                        int countnum = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(g_clickdata.m_itemobj.basicID, Z_Player_Manager.getInstants());
                        if (level > countnum)
                        {
                            ///材料不足
                            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("cailiaobuzuqinghuodezugouwupinzhihouzaijinxingqianghua"));
                        }
                        else
                        {
                            m_dropother = true;
                            g_materildata = g_clickdata;
                            // The guide event is raised only when guide 13 reports finished.
                            if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(13))
                            {
                                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canqianghua");
                            }
                        }
                    }
                    else if (CheckQiangHuaji(z_Equip.EnhancedLevel, g_clickdata.m_itemobj.basicID))
                    {
                        // A boost item needs a material already in place, because the boost slot
                        // depends on the material slot.
                        if (g_materildata == null)
                        {
                            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qingxianfangruqianghuacailiao"));
                        }
                        else
                        {
                            m_dropother = true;
                            g_propdata = g_clickdata;

                            m_buytexiao.gameObject.SetActive(false);
                        }
                    }
                    else if (g_clickdata.m_itemobj.basicID / 10000 == 63)
                    {
                        // The food string is parsed into floats, and only value[0] and value[2]
                        // are used here. Example: with value[0] 10 and value[2] 40, equipment of
                        // level 35 at +6 is accepted, the same equipment at +10 is refused, and
                        // level 45 equipment is refused at any enhancement level.
                        Z_Item_data itemdata = (Z_Item_data)g_clickdata.m_itemobj.Data;
                        string food = itemdata.getFood();
                        float[] value = Z_Tools.SplitStringToFloatArray(food);
                        // A scroll is refused if its level cap (value[2]) is below the equipment
                        // level. It is also refused if its target (value[0]) is not above the
                        // current enhancement level.
                        if (value[2] < z_Equip_item_data.getLevel())
                        {
                            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dengjiguogaoxuanzeduiyingqianghuajuan"));
                        }
                        else if (value[0] <= z_Equip.EnhancedLevel)
                        {
                            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qianghuadengguogaoqinghuanqianghuajuan"));
                        }
                        else
                        {
                            m_dropother = true;
                            g_materildata = g_clickdata;
                        }
                    }
                    else
                    {
                        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qiangfangruzhengqueleixingdewupin"));
                    }
                }
                else
                {
                    // Any non-equipment item dropped while no equipment is in place ends here,
                    // stones and scrolls included.
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qingxianfangruzhuangbei"));
                }
            }
        }
        else
        {
            if (m_ling)
                return;
            // On the resolve tab only equipment aimed at the resolve slot is taken. Other drops
            // are silently ignored, though the redraw and release below still run.
            if (g_clicktype == 3 && g_clickdata.m_Type == 1)
            {
                // The strengthen slots are cleared because the resolve result step reuses
                // g_equipdata and g_materildata for its results.
                g_fenequipdata = g_clickdata;
                g_equipdata = null;
                g_materildata = null;
                g_propdata = null;
            }
        }
        // Runs even after a rejected drop, so the slots are redrawn and the held item is always
        // released.
        SetDropData();
        g_clickdata = null;
        g_clicktype = -1;
    }

    /// <summary>
    /// Takes an item out of the slot named by g_clicktype, then redraws and releases like
    /// dropother. On the strengthen tab, removal follows the slot order: clearing the equipment
    /// clears material and boost, and clearing the material clears the boost.
    /// </summary>
    public void dropremove()
    {
        if (m_selectindex == 0)
        {
            // A locked screen returns before the redraw, leaving g_clickdata and g_clicktype as
            // they were.
            if (!m_enble)
                return;
            if (g_clicktype == 0)
            {
                g_equipdata = null;
                g_materildata = null;
                g_propdata = null;
                g_showtexiao = false;
                m_buytexiao.gameObject.SetActive(false);
            }
            else if (g_clicktype == 1)
            {
                // The buy highlight comes back because the equipment is still in place and needs a
                // material again.
                g_materildata = null;
                g_propdata = null;
                g_showtexiao = false;
                m_buytexiao.gameObject.SetActive(true);
            }
            else if (g_clicktype == 2)
            {
                if (g_propdata == null && g_equipdata != null && g_materildata != null)
                {
                    // Clicking the empty boost slot while equipment and material are set only
                    // toggles its highlight.
                    g_showtexiao = !g_showtexiao;
                    m_rightmanger.ShowPropTeXiao();
                }
                else
                {
                    // Removing the boost turns the buy highlight back on, as placing it had turned
                    // it off.
                    g_propdata = null;
                    m_buytexiao.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            // In step 0 only the chosen equipment can be removed, and the resolve background and
            // button are refreshed directly.
            if (m_resvlstep == 0)
            {
                if (g_clicktype == 3)
                {
                    g_fenequipdata = null;
                    m_resolvemanager.RefreshBg();
                    m_resolvemanager.RefreshBtn();
                }
            }
            else
            {
                // In step 1 each result slot is emptied on its own, and its highlight and pack
                // panel are refreshed.
                if (g_clicktype == 0)
                {
                    if (g_equipdata != null)
                    {
                        m_droptexiaos[0].gameObject.SetActive(false);
                        g_equipdata = null;
                        m_rightmanger.ShowMaterail();
                    }
                }
                else if (g_clicktype== 1)
                {
                    if (g_materildata != null)
                    {
                        m_droptexiaos[1].gameObject.SetActive(false);
                        g_materildata = null;
                        m_rightmanger.ShowOther();
                    }
                }
                // In the resolve result step, once both result slots are emptied the rewards count
                // as collected.
                if (g_equipdata == null && g_materildata == null)
                {
                    ReciveItem();
                }
            }
        }
        SetDropData();
        g_clickdata = null;
        g_clicktype = -1;
    }

    /// <summary>
    /// Redraws all slot widgets from the static slot fields for the current tab and step, then
    /// calls SetStreagth. Callers therefore only change the fields and call this once.
    /// </summary>
    public void SetDropData()
    {
        if (m_selectindex == 0)
        {
            m_tisheng.RefreshTisheng();
            // The slot background sprite swaps between variants "1" and "2" by replacing the digit
            // in its name. This relies on that digit appearing only there.
            m_propdi.spriteName = m_propdi.spriteName.Replace("2", "1");
            if (g_equipdata != null)
            {
                // The count labels are cleared first; on this tab only the material count is
                // written again, and only when a material is set.
                m_equipnum.text = string.Empty;
                m_maternum.text = string.Empty;
                Z_Equip zequip = (Z_Equip)g_equipdata.m_itemobj.Item;
                Z_Equip_data zequipdata = (Z_Equip_data)g_equipdata.m_itemobj.Data;

                m_equipico.gameObject.SetActive(true);
                m_equiplv.gameObject.SetActive(true);
                m_equipiconame.gameObject.SetActive(false);
                UIAtlas atlas = Z_Tools.GetUIAtlasByName(g_equipdata.m_atlasname);
                m_equipico.atlas = atlas;
                m_equipico.spriteName = g_equipdata.m_IcoName;
                m_equiplv.spriteName = "itemstate_" + g_equipdata.m_itemlv;

              
                
                if (g_materildata != null)
                {
                    // A scroll always counts as one unit, whatever the stone formula would give.
                    int materiallevel = C_ForgeMonoManager.GetCailiaoNum(zequipdata, zequip.EnhancedLevel);
                    if (g_materildata.m_itemobj.basicID / 10000 == 63)
                    {
                        materiallevel = 1;
                    }

                    // The right panel receives the units one attempt uses, or 0 when no material
                    // is set. Example: a rank 0 item of Level 5 at +0 gives 1 stone.
                    m_rightmanger.RefreshShow(materiallevel);
                    // Switching to variant "2" marks the boost slot as usable, since a boost needs
                    // a material.
                    m_propdi.spriteName = m_propdi.spriteName.Replace("1", "2");
                    m_maternum.text ="" +materiallevel.ToString();
                    if (m_materdi.gameObject.activeSelf)
                    {
                        m_materdi.gameObject.SetActive(false);
                    }
                    m_materalico.gameObject.SetActive(true);
                    m_materallv.gameObject.SetActive(true);
                    m_materaiconame.gameObject.SetActive(false);
                    m_materalico.spriteName = g_materildata.m_IcoName;
                    m_materallv.spriteName = "itemstate_" + g_materildata.m_itemlv;
                }
                else
                {
                    m_rightmanger.RefreshShow(0);
                    // With no material, the guide frame next to the strengthen button is hidden.
                    Transform shwoguideframe = m_streagthbtn_xin.transform.parent.FindChild("guideframe");
                    if (null != shwoguideframe)
                    {
                        shwoguideframe.gameObject.SetActive(false);
                    }
                    m_materalico.gameObject.SetActive(false);
                    m_materallv.gameObject.SetActive(false);
                    m_materaiconame.gameObject.SetActive(true);

                    // Once equipment is placed, the equipment background is hidden and the
                    // material background shown, pointing the player at the next slot.
                    if (m_equipdi.gameObject.activeSelf)
                    {
                        m_equipdi.gameObject.SetActive(false);
                    }
                    if (!m_materdi.gameObject.activeSelf)
                    {
                        m_materdi.gameObject.SetActive(true);
                    }
                }
                if (g_propdata != null)
                {
                    m_propico.gameObject.SetActive(true);
                    m_proplv.gameObject.SetActive(true);
                    m_propiconame.gameObject.SetActive(false);

                    m_propico.spriteName = g_propdata.m_IcoName;
                    m_proplv.spriteName = "itemstate_" + g_propdata.m_itemlv;
                }
                else
                {
                    m_propico.gameObject.SetActive(false);
                    m_proplv.gameObject.SetActive(false);
                    m_propiconame.gameObject.SetActive(true);
                }
            }
            else
            {
                // Empty state: all icons are hidden, all placeholder names are shown, and only the
                // equipment background is visible.
                Transform shwoguideframe = m_streagthbtn_xin.transform.parent.FindChild("guideframe");
                if (null != shwoguideframe)
                {
                    shwoguideframe.gameObject.SetActive(false);
                }
                m_equipnum.text = string.Empty;
                m_maternum.text = string.Empty;
                m_rightmanger.RefreshShow(0);
                m_equipico.gameObject.SetActive(false);
                m_equiplv.gameObject.SetActive(false);
                m_equipiconame.gameObject.SetActive(true);
                m_materalico.gameObject.SetActive(false);
                m_materallv.gameObject.SetActive(false);
                m_materaiconame.gameObject.SetActive(true);
                m_propico.gameObject.SetActive(false);
                m_proplv.gameObject.SetActive(false);
                m_propiconame.gameObject.SetActive(true);

                if (!m_equipdi.gameObject.activeSelf)
                {
                    m_equipdi.gameObject.SetActive(true);
                }
                if (m_materdi.gameObject.activeSelf)
                {
                    m_materdi.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (m_resvlstep == 0)
            {
                // Resolve step 0 blanks the result slots, while the resolve manager draws the
                // chosen equipment and its background.
                m_equipnum.text = string.Empty;
                m_equipico.gameObject.SetActive(false);
                m_equiplv.gameObject.SetActive(false);
                m_maternum.text = string.Empty;
                m_materalico.gameObject.SetActive(false);
                m_materallv.gameObject.SetActive(false);

                m_resolvemanager.RefreshFenEquip();
                m_resolvemanager.RefreshBg();
                Transform shwoguideframe = m_resolveobj.transform.FindChild("guideframe");
                if (null != shwoguideframe)
                {
                    shwoguideframe.gameObject.SetActive(false);
                }

                if (g_fenequipdata != null)
                {
                    // shownumber marks the entry with this PID in the equipment pack panel.
                    m_rightmanger.m_equippacks.shownumber(g_fenequipdata.m_PID, 1);
                    Z_Equip_data data = g_fenequipdata.m_itemobj.Data as Z_Equip_data;
                    m_fenequip_name.text = data.getName(true);
                    m_fenequip_name.enabled = true;
                }
                else
                {
                    // "111" is passed where no equipment is selected, so no pack entry is marked.
                    m_rightmanger.m_equippacks.shownumber("111", 1);
                    m_fenequip_name.enabled = false;
                }
            }
            else
            {
                // Step 1 shows the results in the equipment and material slots with their m_Number
                // counts.
                if (g_equipdata != null)
                {
                    m_equipnum.text =""+ g_equipdata.m_Number;
                    m_equipico.gameObject.SetActive(true);
                    m_equiplv.gameObject.SetActive(true);
                    UIAtlas atlas = Z_Tools.GetUIAtlasByName(g_equipdata.m_atlasname);
                    m_equipico.atlas = atlas;
                    m_equipico.spriteName = g_equipdata.m_IcoName;
                    m_equiplv.spriteName = "itemstate_" + g_equipdata.m_itemlv;
                }
                else
                {
                    m_equipnum.text = string.Empty;
                    m_equipico.gameObject.SetActive(false);
                    m_equiplv.gameObject.SetActive(false);
                }
                if (g_materildata != null)
                {
                    m_maternum.text =""+ g_materildata.m_Number;
                    m_materalico.gameObject.SetActive(true);
                    m_materallv.gameObject.SetActive(true);
                    m_materalico.spriteName = g_materildata.m_IcoName;
                    m_materallv.spriteName = "itemstate_" + g_materildata.m_itemlv;
                }
                else
                {
                    m_maternum.text = string.Empty;
                    m_materalico.gameObject.SetActive(false);
                    m_materallv.gameObject.SetActive(false);
                }
                if (g_fenequipdata != null)
                {
                    m_rightmanger.m_equippacks.shownumber(g_fenequipdata.m_PID, 1);
                    Z_Equip_data datas = g_fenequipdata.m_itemobj.Data as Z_Equip_data;
                    m_fenequip_name.text = datas.getName(true);
                    m_fenequip_name.enabled = true;
                }
                else
                {
                    m_rightmanger.m_equippacks.shownumber("111", 1);
                    m_fenequip_name.enabled = false;
                }
            }
        }
        SetStreagth();
    }

    /// <summary>
    /// Restyles the strengthen button from the slot state and greys it when gold is short; on the
    /// resolve tab it hands over to m_resolvemanager. No equipment gives wai_01, nei_01 and
    /// qianghua_01, and equipment alone gives wai_02 with nei_01. Equipment with material gives
    /// wai_02, nei_02 and qianghua_02, and adding a boost switches the outer sprite back to wai_01.
    /// </summary>
    public void SetStreagth()
    {
        if (m_selectindex == 0)
        {
            if (g_equipdata != null)
            {
                if (g_materildata != null)
                {
                    m_streagthbtn_zi.spriteName = "wz_qianghua_02";
                    if (g_propdata != null)
                    {
                        m_streagthbtn_wai.spriteName = "forge_streagth_btn_wai_01";
                        m_streagthbtn_xin.spriteName = "forge_streagth_btn_nei_02";
                        // With a boost both highlight objects are on, and the toggle flag is
                        // cleared so a later removal starts unhighlighted.
                        m_haveproptexiao.SetActive(true);
                        m_selecttexiao.SetActive(true);
                        g_showtexiao = false;
                        m_rightmanger.ShowPropTeXiao();
                    }
                    else
                    {
                        m_streagthbtn_wai.spriteName = "forge_streagth_btn_wai_02";
                        m_streagthbtn_xin.spriteName = "forge_streagth_btn_nei_02";
                        // Without a boost, the select highlight follows g_showtexiao, the flag
                        // dropremove toggles.
                        if (g_showtexiao)
                        {
                            m_selecttexiao.SetActive(true);
                        }
                        else
                        {
                            m_selecttexiao.SetActive(false);
                        }
                        m_haveproptexiao.SetActive(false);
                    }
                }
                else
                {
                    m_streagthbtn_wai.spriteName = "forge_streagth_btn_wai_02";
                    m_streagthbtn_xin.spriteName = "forge_streagth_btn_nei_01";
                    m_streagthbtn_zi.spriteName = "wz_qianghua_01";
                    m_haveproptexiao.SetActive(false);
                    m_selecttexiao.SetActive(false);
                }
                // The cost check runs whenever equipment is set, even without material, so the
                // button can grey out before the material is added.
                Z_Equip z_Equip = (Z_Equip)g_equipdata.m_itemobj.Item;
                Z_Equip_data darta = g_equipdata.m_itemobj.Data as Z_Equip_data;
                // Example: equipment at +5 looks up level 6, but with a scroll whose value[0] is
                // 10, level 10 is looked up instead.
                int enhanLVE = z_Equip.EnhancedLevel + 1;
                // A scroll (basicID / 10000 == 63) sets the target level from its first value
                // instead of current level + 1. The gold cost is then looked up at that target
                // level.
                if (g_materildata != null && g_materildata.m_itemobj.basicID / 10000 == 63)
                {
                    Z_Item_data zitem = g_materildata.m_itemobj.Data as Z_Item_data;
                    string food = zitem.getFood();
                    float[] value = Z_Tools.SplitStringToFloatArray(food);
                    enhanLVE = (int)value[0];
                }
                StrengthEn_Data data = StrenthEn_Data_Control.getInstants().GetStrenthByLV(enhanLVE);
                // Gold cost = equipment enhancement base * the per-level coin multiplier,
                // truncated to an int. This matches StreagthButon so the grey button and the
                // refusal agree.
                int needgold = (int)(darta.getQianghua() * data.getTongbixiaohao());
                // At exactly the needed gold the button stays white, matching the strict less-than
                // test in StreagthButon.
                if (Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() < needgold)
                {
                    m_streagthbtn_wai.color = Color.gray;
                    m_streagthbtn_xin.color = Color.gray;
                    m_streagthbtn_zi.color = Color.gray;
                }
                else
                {
                    m_streagthbtn_wai.color = Color.white;
                    m_streagthbtn_xin.color = Color.white;
                    m_streagthbtn_zi.color = Color.white;
                }
            }
            else
            {
                m_streagthbtn_wai.spriteName = "forge_streagth_btn_wai_01";
                m_streagthbtn_xin.spriteName = "forge_streagth_btn_nei_01";
                m_streagthbtn_zi.spriteName = "wz_qianghua_01";
                m_haveproptexiao.SetActive(false);
                m_selecttexiao.SetActive(false);
            }
        }
        else
        {
            // Step 0 restores the resolve button, and step 1 calls WeiLingQu, as FenKai does.
            if (m_resvlstep == 0)
            {
                m_resolvemanager.RefreshBtn();
            }
            else if (m_resvlstep == 1)
            {
                m_resolvemanager.WeiLingQu();
            }
        }
    }

    /// <summary>
    /// Opens the screen. It counts one Forge quest event, resets to the strengthen tab through
    /// StrengthBtn and turns off stale highlights.
    /// </summary>
    public void show()
    {
        Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(QuestPlayType.Forge, QuestPlayComparison.EqualAdd, 1, 0);
        this.gameObject.SetActive(true);
        this.StrengthBtn();
        for (int i = 0; i < this.m_droptexiaos.Length; i++)
        {
            this.m_droptexiaos[i].gameObject.SetActive(false);
        }
        // An item held when the screen opens is dropped straight in as equipment.
        if (g_clickdata != null)
        {
            g_clicktype = 0;
            // If the held item is not equipment and StrengthBtn has emptied the slots, dropother
            // ends at the tip shown when g_equipdata is null.
            this.dropother();
        }
    }

    /// <summary>
    /// Switches to the strengthen tab. It empties every slot, shows the strengthen widgets, hides
    /// the resolve manager and gives the pack panel this tab's callbacks.
    /// </summary>
    public void StrengthBtn()
    {
        C_ItemCursor.Clear();
        // Tab switching is refused while a request is pending. CheckCanQie also clears the
        // strengthen slots.
        if (!CheckCanQie())
            return;
        // Leaving an unclaimed resolve result resets the step and hides its result highlights.
        if (m_resvlstep == 1)
        {
            m_resvlstep = 0;
            m_enble = true;
            m_droptexiaos[0].gameObject.SetActive(false);
            m_droptexiaos[1].gameObject.SetActive(false);
        }
        // m_selectindex is set before RefreshData and SetDropData, so both see the strengthen tab.
        m_selectindex = 0;
        m_helpbtn.SetActive(true);
        m_buytexiao.gameObject.SetActive(false);
        g_fenequipdata = null;
        g_equipdata = null;
        g_materildata = null;
        g_propdata = null;
        g_showtexiao = false;
        m_streaobj.SetActive(true);
        m_streagthbtn_zi.transform.parent.gameObject.SetActive(true);
        m_resolvemanager.hide();

        m_streagthtexiao.Init();
        m_rightmanger.RefreshData(packdown,packup,packclick,dropother,m_selectindex);
        SetDropData();
    }

    /// <summary>
    /// Switches to the resolve tab. The first SetDropData runs while m_selectindex still holds the
    /// old value, so the previous tab's widgets are blanked with the now empty slots before the
    /// switch.
    /// </summary>
    public void ResolveBtn()
    {
        C_ItemCursor.Clear();
        if (!CheckCanQie())
            return;
        g_fenequipdata = null;
        g_equipdata = null;
        g_materildata = null;
        g_propdata = null;
        g_showtexiao = false;
        SetDropData();
        m_buytexiao.gameObject.SetActive(false);
        m_selectindex = 1;
        m_helpbtn.SetActive(false);
        // The placeholder names are hidden because the resolve tab reuses these slots without
        // them.
        m_equipiconame.gameObject.SetActive(false);
        m_materaiconame.gameObject.SetActive(false);
        m_propiconame.gameObject.SetActive(false);

        m_streaobj.SetActive(false);
        m_streagthbtn_zi.transform.parent.gameObject.SetActive(false);
        // FenKai and FenKaiFinish are handed to the resolve manager as the callbacks for its step
        // changes.
        m_resolvemanager.Init(FenKai, FenKaiFinish);
        m_rightmanger.RefreshData(packdown, packup, packclick, dropother, m_selectindex);
        SetDropData();
    }

    /// <summary>
    /// Gate for tab switches: false while a request is pending or the screen is locked. On success
    /// it empties the three strengthen slots but not g_fenequipdata, which both callers clear
    /// themselves.
    /// </summary>
    public bool  CheckCanQie()
    {
        if (m_iswaite)
            return false;
        if (!m_enble)
            return false;
        g_equipdata = null;
        g_materildata = null;
        g_propdata = null;
        return true;
    }

    /// <summary>
    /// Clears both the wait flag and the lock, and leaves the slot fields and widgets as they are.
    /// </summary>
    public void breakline()
    {
        m_iswaite = false;
        m_enble = true;
    }

    /// <summary>
    /// The cursor is cleared even when closing is refused; a locked screen stays open.
    /// </summary>
    public void Hide()
    {
        C_ItemCursor.Clear();
        if (!m_enble)
            return;
        g_clickdata = null;
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sends a strengthen request after checks in this order: unlocked, equipment set, material
    /// set, level at most 14, enough gold. A failed check returns without locking the screen.
    /// </summary>
    public void StreagthButon()
    {
        C_ItemCursor.Clear();
        if (!m_enble)
            return;
        if (g_equipdata == null)
            return;
        if (g_materildata == null)
            return;
        Z_Equip z_Equip = g_equipdata.m_itemobj.Item as Z_Equip;
        // Levels above 14 cannot be enhanced. The equipment is pushed out through dropremove as if
        // it had been dragged off.
        if (z_Equip.EnhancedLevel > 14)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gaizhuangbeiyizhidingji"));
            g_clicktype = 0;
            g_clickdata = g_equipdata;
            dropremove();
            return;
        }
        Z_Equip_data darta = g_equipdata.m_itemobj.Data as Z_Equip_data;
        int enhanLVE = z_Equip.EnhancedLevel + 1;
        if (g_materildata != null && g_materildata.m_itemobj.basicID / 10000 == 63)
        {
            Z_Item_data zitem = g_materildata.m_itemobj.Data as Z_Item_data;
            string food = zitem.getFood();
            float[] value = Z_Tools.SplitStringToFloatArray(food);
            enhanLVE = (int)value[0];
        }
        StrengthEn_Data data = StrenthEn_Data_Control.getInstants().GetStrenthByLV(enhanLVE);
        int needgold = (int)(darta.getQianghua() * data.getTongbixiaohao());
        if (Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() < needgold)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughgold"));
            // After Const.Helper_Time seconds, showhelper closes the screen and moves on to the
            // hall.
            Invoke("showhelper", Const.Helper_Time);
            return;
        }
        // The request carries the equipment PID, the material's basicID and the boost's basicID.
        string equipid = g_equipdata.m_PID;
        string materilid = g_materildata.m_itemobj.basicID.ToString();
        // "0" means no boost item was sent.
        string activeInt = "0";
        if (g_propdata != null)
        {
            activeInt = g_propdata.m_itemobj.basicID.ToString();
        }
        G_MusicManager.playEffectMusic("sys13");
        // The level this request is based on; FinishStreagth drops a reply that no longer matches it.
        g_enhlevel = z_Equip.EnhancedLevel;
        int autocostgold = 1;
        NetworkManager.getInstants().RequestEnhanceEquip(equipid, materilid, activeInt, autocostgold, "0", 1);
        // The wait dialog stays up until RefreshRecive sees the reply.
        C_WaiteControl.ShowDialog();
        m_waitetime = 0;
        m_iswaite = true;
        // The screen is locked until the reply: tab switching, Hide and drag-drop all check
        // m_enble or m_iswaite.
        m_enble = false;
        this.StartCoroutine("RefreshRecive");
    }


    /// <summary>
    /// Invoked after the gold refusal, when the screen is still unlocked, so Hide closes it before
    /// Z_Hall_MonoManager.bianqiang runs with g_selecttype 0.
    /// </summary>
    public void showhelper()
    {
       Hide();
       C_GameHelper.g_selecttype = 0;
       Z_Hall_MonoManager.Instance.bianqiang();
    }

    /// <summary>
    /// Animation callback passed to yidong. It clears the material and boost icons and both
    /// highlights, and hides the equipment icon only for result 4, where the equipment is removed.
    /// </summary>
    public void FenStart()
    {
        if (g_resulttype == 4)
        {
            m_equipico.gameObject.SetActive(false);
            m_equiplv.gameObject.SetActive(false);
        }
        m_maternum.text =string.Empty;
        m_materalico.gameObject.SetActive(false);
        m_materallv.gameObject.SetActive(false);
        m_propico.gameObject.SetActive(false);
        m_proplv.gameObject.SetActive(false);
        m_selecttexiao.SetActive(false);
        m_haveproptexiao.SetActive(false);
    }

    /// <summary>
    /// Animation end callback. It applies g_resulttype to the equipment, updates battle value and
    /// the pack panels, unlocks the screen and, if the equipment still exists, drops it back in so
    /// a material is picked again.
    /// </summary>
    public void FinishStreagth()
    {
        // Runs only while a strengthen request is in flight. A second call after unlocking does
        // nothing.
        if(m_enble)
            return ;

        // Needs g_equipdata set; while a request is pending, drops, removals and tab switches
        // cannot clear it.
        Z_Equip z_Equip = g_equipdata.m_itemobj.Item as Z_Equip;
        Z_Equip_data darta = (Z_Equip_data)g_equipdata.m_itemobj.Data;

        int level = C_ForgeMonoManager.GetCailiaoNum(darta, z_Equip.EnhancedLevel);
        // The server reply may belong to an older request. If the level the request was based on
        // no longer matches, the guide is reset and the result is dropped without touching any
        // state. m_enble then stays false.
        if (z_Equip.EnhancedLevel != g_enhlevel)
        {
            C_NewbieGuideManager.SetBreakLine(2, "17");//预防网络延误导致的指引错误
            return;
        }

        if (g_resulttype == 0)
        {
            // On success the level comes from the server (g_nowlevel) rather than being
            // incremented here, so the client matches the server.
            z_Equip.EnhancedLevel = g_nowlevel;
            // Only attempts above +7 are announced to the whole server. Failure messages show the
            // level that was attempted, which is the current level + 1.
            if (g_enhlevel > 7)
            {
                string messgae = Z_Tools.ui_chars_get("xxxwanjiadexxwupinqianghuadaojiachenggong");
                messgae = messgae.Replace("[XXX]", MessageManager.GetColorSelfName());
                messgae = messgae.Replace("[XX]", darta.getName(true));
                messgae = messgae.Replace("[X]", "[00ff00]" + z_Equip.EnhancedLevel + "[-]");
                MessageManager.getInstants().SendWordMessage(messgae, 3);
            }
            ForgeZouMaDeng(g_equipdata.m_PID);
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongxiniqianghuachenggongzhuangbeiyoudedaolezengqiang"));
        }
        else if (g_resulttype == 1)
        {
            if(g_enhlevel > 7)
            {
                string messgae = Z_Tools.ui_chars_get("xxxwanjiadexxwupinqianghuadaojiashibai");
                messgae = messgae.Replace("[XXX]", MessageManager.GetColorSelfName());
                messgae = messgae.Replace("[XX]", darta.getName(true));
                messgae = messgae.Replace("[X]", "[ff0000]" + (z_Equip.EnhancedLevel + 1) + "[-]");
                MessageManager.getInstants().SendWordMessage(messgae, 3);
            }
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("henyihanqianghuashibaiqingjixunuli"));
        }
        else if (g_resulttype == 2)
        {
            if (g_enhlevel > 7)
            {
                string messgae = Z_Tools.ui_chars_get("xxxwanjiadexxwupinqianghuadaojiashibai");
                messgae = messgae.Replace("[XXX]", MessageManager.GetColorSelfName());
                messgae = messgae.Replace("[XX]", darta.getName(true));
                messgae = messgae.Replace("[X]", "[ff0000]" + (z_Equip.EnhancedLevel + 1) + "[-]");
                MessageManager.getInstants().SendWordMessage(messgae, 3);
            }
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qianghuashibaidangqiandengjijiangdi"));
            // A downgrade never goes below 0.
            z_Equip.EnhancedLevel--;
            if (z_Equip.EnhancedLevel < 0)
            {
                z_Equip.EnhancedLevel = 0;
            }
        }
        else if (g_resulttype == 3)
        {
            if (g_enhlevel > 7)
            {
                string messgae = Z_Tools.ui_chars_get("xxxwanjiadexxwupinqianghuadaojiashibai");
                messgae = messgae.Replace("[XXX]", MessageManager.GetColorSelfName());
                messgae = messgae.Replace("[XX]", darta.getName(true));
                messgae = messgae.Replace("[X]", "[ff0000]" + (z_Equip.EnhancedLevel + 1) + "[-]");
                MessageManager.getInstants().SendWordMessage(messgae, 3);
            }
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qianghuashibaiqianghuadengjiguiling"));
            z_Equip.EnhancedLevel = 0;
        }
        else if (g_resulttype == 4)
        {
            if (g_enhlevel > 7)
            {
                string messgae = Z_Tools.ui_chars_get("xxxwanjiadexxwupinqianghuadaojiashibai");
                messgae = messgae.Replace("[XXX]", MessageManager.GetColorSelfName());
                messgae = messgae.Replace("[XX]", darta.getName(true));
                messgae = messgae.Replace("[X]", "[ff0000]" + (z_Equip.EnhancedLevel + 1) + "[-]");
                MessageManager.getInstants().SendWordMessage(messgae, 3);
            }
            // m_sui is shown with all three slots before they are cleared below.
            m_sui.show(g_equipdata,g_propdata,g_materildata);
            Z_Equip zijie = g_equipdata.m_itemobj.Item as Z_Equip;
            // On destruction, the socketed souls are removed before the equipment itself.
            // Afterwards g_equipdata is null, so the later branch refreshes empty slots instead of
            // re-dropping the item.
            for (int i = 0; i < zijie.GetGroove_Soul_List().Count; i++)
            {
                // Each soul is removed one unit at a time, and GetGroove_Soul_List is read again
                // on every pass.
                Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemoveItemFromPackage(zijie.GetGroove_Soul_List()[i], 1, Z_Player_Manager.getInstants());
            }
            Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemoveItemFromPackage(g_equipdata.m_PID, 1, Z_Player_Manager.getInstants());
            g_equipdata = null;
            m_rightmanger.ShowEquip(m_selectindex);
            m_rightmanger.ShowOther();
        }
        // Battle value is recalculated after every outcome, since the level or the item itself may
        // have changed.
        Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants());
        int value = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().up_score;
        m_rightmanger.ShowMaterail();
        m_rightmanger.ShowProp();
        m_rightmanger.ShowOther();
        // The screen is unlocked before the re-drop below, because dropother and dropremove return
        // early while m_enble is false.
        m_enble = true;
        // Material and boost are cleared as spent. When the item is re-dropped, dropother picks a
        // material again from the pack.
        g_materildata = null;
        g_propdata = null;

        // The player's clothes are re-initialised so the city view reflects the changed equipment.
        G_CityManager.getInstance().player_touch_controller.update_clothes.InitMyClothes(Z_Player_Manager.getInstants(), -1, false);
        if (g_equipdata == null)
        {
            SetDropData();
        }
        else
        {
            // g_clicktype 0 with the equipment as the held item makes dropother or dropremove
            // treat it as a fresh equipment drop.
            g_clicktype = 0;
            g_clickdata = g_equipdata;
            // If the item is still present, it is dropped back into the slot so the player can
            // retry at once. At the cap (above 14) it is removed instead.
            if (z_Equip.EnhancedLevel > 14)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gaizhuangbeiyizhidingji"));
                dropremove();
            }
            else
            {
                dropother();
            }
        }
    }

    /// <summary>
    /// Announces the player's total enhancement across worn equipment. It sums EnhancedLevel over
    /// every worn slot whose id is neither empty nor "0". Example: six worn items at +5 give 30,
    /// which is announced if checkpid is one of them.
    /// </summary>
    public void ForgeZouMaDeng(string checkpid)
    {
        int zongleiji = 0;
        bool isupequip = false;
        string[] equip = Z_Player_Manager.getInstants().getPlayeInfo().getEquip();
        for (int i = 0; i < equip.Length; i++)
        {
            if (!equip[i].Equals(string.Empty) && !equip[i].Equals("0"))
            {
                itemObject itemObj = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(equip[i]);
                if (itemObj != null)
                {
                    Z_Equip zequip = itemObj.Item as Z_Equip;
                    zongleiji = zongleiji + zequip.EnhancedLevel;
                }
                
                // The worn check runs even when the item lookup fails, so such a slot still counts
                // as worn and adds 0 to the total.
                if (equip[i].Equals(checkpid))
                {
                    isupequip = true;
                }
            }
        }

        if (isupequip)
        {
            // Announced only when the enhanced item is worn, and only when the total level across
            // worn gear is an exact multiple of 10 from 20 to 80.
            if (zongleiji == 20 || zongleiji == 30 || zongleiji == 40 || zongleiji == 50
                  || zongleiji == 60 || zongleiji == 70 || zongleiji == 80)
            {
                string messag = Z_Tools.ui_chars_get("gongxixxxquanshenzhuangbeileijiqianghuaxx");
                messag = messag.Replace("[XXX]", MessageManager.GetColorSelfName());
                messag = messag.Replace("[XX]", zongleiji.ToString());
                MessageManager.getInstants().SendWordMessage(messag, 3);
            }
        }

    }


    /// <summary>
    /// Main resolve-tab button. In step 1 it collects the waiting results; otherwise it resolves
    /// the placed equipment, asking for confirmation first when a warning applies.
    /// </summary>
    public void ResolveButon()
    {
        C_ItemCursor.Clear();
        // Does nothing while a request is pending, while m_fen is set, or while results are being
        // collected.
        if(m_iswaite || m_fen || m_ling)
            return ;

        // Step 1 means results are waiting, so the button collects them instead of resolving
        // again.
        if (m_resvlstep == 1)
        {
            m_ling = true;
            ReciveItem();
        }
        else
        {
            // With no equipment placed, the button does nothing.
            if (g_fenequipdata == null)
                return;
            Z_Equip zzequip = (Z_Equip) g_fenequipdata.m_itemobj.Item;
            //根据装备等级和品质不同提示玩家
            string content = string.Empty;
            bool isTip = false;
          
            content = Z_Tools.getDestroyEquipTipStr(1, zzequip.EnhancedLevel, zzequip.aoyi_tao_id, zzequip.Groove_Soul_Array);
        
            // A non-empty warning from getDestroyEquipTipStr requires confirmation before
            // OkResolv.
            if (string.IsNullOrEmpty(content))
            {
                isTip = false;
            }
            else
            {
                isTip = true;
            }

            if (isTip)
            {
                // OkResolv is the confirm action, and nothing runs on cancel.
                Z_BaseTip01.ShowBaseTip01(OkResolv, null, content, null, UIWidget.Pivot.Left);
            }
            else
            {
                OkResolv();
            }
        }
    }

    /// <summary>
    /// Starts the resolve wait with the same lock, wait dialog and RefreshRecive loop used for
    /// strengthening.
    /// </summary>
    public void OkResolv()
    {
        G_MusicManager.playEffectMusic("sys14");
        C_WaiteControl.ShowDialog();
        m_waitetime = 0;
        m_iswaite = true;
        m_enble = false;
        this.StartCoroutine("RefreshRecive");
    }

    /// <summary>
    /// Callback handed to the resolve manager. It lights highlights 0 and 1 only for the result
    /// slots that are filled.
    /// </summary>
    public void FenKai()
    {
        // Marks that results are waiting to be collected. ResolveButon and dropremove branch on
        // this.
        m_resvlstep = 1;
        if (g_materildata != null)
        {
            m_droptexiaos[1].gameObject.SetActive(true);
        }
        if (g_equipdata != null)
        {
            m_droptexiaos[0].gameObject.SetActive(true);
        }

        m_resolvemanager.WeiLingQu();
        m_fen = false;
    }

    /// <summary>
    /// Resets the resolve step and re-initialises the manager with the same callbacks, so the next
    /// resolve starts clean.
    /// </summary>
    public void FenKaiFinish()
    {
        m_ling = false;
        m_resvlstep = 0;
        m_resolvemanager.Init(FenKai,FenKaiFinish);
    }

    /// <summary>
    /// Collects resolve results. It empties every slot, redraws, rebinds the pack panel, plays
    /// huifu with FenKaiFinish as its end callback and unlocks the screen. ResolveButon calls it,
    /// and so does dropremove once both result slots are empty.
    /// </summary>
    public void ReciveItem()
    {
        g_fenequipdata = null;
        g_equipdata = null;
        g_materildata = null;
        g_propdata = null;
        m_droptexiaos[0].gameObject.SetActive(false);
        m_droptexiaos[1].gameObject.SetActive(false);
        SetDropData();
        m_rightmanger.RefreshData(packdown, packup, packclick, dropother, m_selectindex);
        m_resolvetexiao.huifu(FenKaiFinish);
        m_enble = true;
    }

    /// <summary>
    /// Waits for the reply to a strengthen or resolve request and starts the animation. The loop
    /// ends as soon as m_iswaite turns false.
    /// </summary>
    IEnumerator RefreshRecive()
    {
        // Polls every 0.02 s until the network handler sets g_recivestreagth. The flags are reset
        // before the animation starts, so a reply is handled only once.
        while (m_iswaite)
        {
            if (g_recivestreagth)
            {
                C_WaiteControl.HideDialog();
                m_iswaite = false;
                m_waitetime = 0;
                g_recivestreagth = false;
                // On failure m_enble stays false, and only breakline() unlocks the screen again.
                if (g_result)
                {
                    g_result = false;
                    // On success the guide frame next to the button is destroyed, not just hidden,
                    // so later redraws cannot show it again.
                    Transform shwoguideframe = m_streagthbtn_xin.transform.parent.FindChild("guideframe");
                    if (null != shwoguideframe)
                    {
                        Destroy(shwoguideframe.gameObject);
                    }
                    
                    g_showtexiao = false;
                    // FenStart runs mid-animation to clear the slots. FinishStreagth applies the
                    // result when the animation ends.
                    m_streagthtexiao.yidong(FenStart, FinishStreagth);
                }
                else
                {
                    C_NewbieGuideManager.SetBreakLine(2, "17");//预防网络异常导致的指引异常现象
                }
            }
            yield return new WaitForSeconds(0.02f);
        }
    }

    /// <summary>
    /// Returns how many enhancement stones one attempt costs for this equipment at its current
    /// enhancement level. The drag check, the count label and the strengthen button all use it, so
    /// they always agree.
    /// </summary>
    public static int GetCailiaoNum(Z_Equip_data zed, int level)
    {
        float a = 1;
        float b = 0;
        if (zed.getRank() == 0)
        {
            b = 1;
        }
        else if (zed.getRank() == 1)
        {
            b = 1.6f;
        }
        else if (zed.getRank() == 2)
        {
            b = 2.3f;
        }
        else if (zed.getRank() == 3)
        {
            b = 3;
        }
        else if (zed.getRank() == 4)
        {
            b = 4;
        }

        // c adds 4% for each equipment Level above 5 and takes 4% off for each level below it; d
        // adds 50% per enhancement level. Example: rank 4, Level 5, enhancement 14 gives 4 * 8 =
        // 32 stones.
        float c = 0.04f;
        float d = 0.5f;

        // Material count = ceil(a * (1 + (Level - 5) * 0.04) * rankFactor * (1 + 0.5 *
        // enhanceLevel)). Example: rank 1 (factor 1.6), Level 15, enhance 2 gives 1.4 * 1.6 * 2 =
        // 4.48, which rounds up to 5. A rank outside 0..4 leaves the factor at 0, so the result is
        // 0.
        return (int) Mathf.Ceil(a*(1 + (zed.Level - 5)*c)*b*(1 + d*level));
    }

    /// <summary>
    /// 判断
    /// </summary>
    public bool  CheckQiangHuaji(int level, int basid)
    {
        // The strengthen data gives the boost entries allowed at this enhancement level as
        // strings, each parsed into numbers below. An empty list returns false.
        System.Collections.ArrayList leixing = StrenthEn_Data_Control.getInstants().GetQiangHuaJi(level);
        for (int i = 0; i < leixing.Count; i++)
        {
            string tmp = leixing[i] as string;
            System.Collections.ArrayList canshu = Z_Tools.createFloatListFromString(tmp);
            // The first number in each entry is taken as an item basicID. It is compared after an
            // Int32 conversion, so entries that are not whole numbers never match.
            float cailiaoid = (float)canshu[0];
            if (basid == Convert.ToInt32(cailiaoid))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Toggles the strengthen help panel on each click.
    /// </summary>
    public void HelpBtn()
    {
        if (m_streagthhelp.activeSelf)
        {
            m_streagthhelp.SetActive(false);
            return;
        }
        m_streagthhelp.SetActive(true);
    }

    /// <summary>
    /// Fallback used when the player is short on stones. It looks for an enhancement scroll that
    /// can stand in as the material.
    /// </summary>
    public C_PackData GetCurrentLevel(int level , int EnhancedLevel)
    {
        // Example: with scrolls capped at 40 and 60, both targeting +12, level 35 equipment at +8
        // gets the 40 scroll. Among scrolls with the same cap the first in the pack list wins,
        // because the test is strictly greater.
        C_PackData pd = null;
        int MinLevel = 1000;//强化石的最低级数
        List<C_PackData> ps = new List<C_PackData>();
        // Every enchant item in the pack is turned into pack data before any of them is checked.
        List<PackageBox> cp = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEnchantItemList(Z_Player_Manager.getInstants());
        for (int i = 0; i < cp.Count; i++)
        {
            C_PackData cptmp = C_PacksManager.GetPackData(cp[i], Z_Player_Manager.getInstants());
            ps.Add(cptmp);
        }
        for (int i = 0; i < ps.Count; i++)
        {
            Z_Item_data zitem = ps[i].m_itemobj.Data as Z_Item_data;
            string food = zitem.getFood();
            float[] value = Z_Tools.SplitStringToFloatArray(food);

            // Picks the owned scroll with the lowest level cap (value[2]) that still covers the
            // equipment level and targets a level above the current one (value[0]). MinLevel
            // starts at 1000, so any cap below that can win. It returns null when no scroll fits.
            if (value[2] >= level && value[0] > EnhancedLevel && MinLevel > value[2])
            {
                pd = ps[i];
                MinLevel = (int)value[2];
            }
        }

        return pd;

    }
}

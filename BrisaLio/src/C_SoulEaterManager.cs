/*
 * Runs a two-mode item panel. In soul mode (g_isSoulEater true, entered by tunshi) a soul sits in
 * the main slot and other souls are queued as material. In equipment mode (entered by fuhun) an
 * equipment item sits in the main slot and souls are queued for its free grooves, or an embedded
 * soul can be taken out. Items come from the pack manager by drag (packdown/packup, then
 * dropother) or by selection buttons, and most state is shared through static fields. SwallowBtn
 * and queren send requests and show a waiting dialog; Update polls the reply flags, applies the
 * result locally and rebuilds the slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;

/// <summary>
/// Slot numbering used throughout: g_selectindex 1 is the main slot m_showcaos[0]; values 2 to 4
/// are the material slots m_showcaos[1..3], backed by g_disequiplist[0..2].
/// </summary>
public class C_SoulEaterManager : MonoBehaviour {
    /// <summary>
    /// Awake gives each slot its 1-based index and the drop, remove and click callbacks, so element
    /// 0 is the main slot.
    /// </summary>
    public C_ShowCao[] m_showcaos;
    public C_SoulEaterPacksManager m_packmanager;
    public C_XiaohaoshowManager m_xiaohao;
    //吞噬 附魂 框
    public UISprite m_swall_btn_bg;
    /// <summary>
    /// Its spriteName switches between "wz_tunshi" and "wz_fuhun" when the mode changes.
    /// </summary>
    public UISprite m_swall_btn_label;

    //升级特效
    public UISprite m_texiaosprite;
    /// <summary>
    /// bofanganima activates and resets this animation, then hides it again after 0.5 s.
    /// </summary>
    public UISpriteAnimation m_texiaoanimal;

    //帮助面板
    public GameObject m_tushihelp;
    public GameObject m_fuhunhelp;

    public GameObject m_soulobj;
    public GameObject m_equipobj;
    public GameObject m_noequip;

    public GameObject m_chequip;

    public UISprite m_soulbg;

    public GameObject m_fangrubtn;

    /// <summary>
    /// When set, the next Update re-enters the current mode, which empties all slots and re-enables
    /// input.
    /// </summary>
    public static bool g_breakline = false;
    /// <summary>
    /// Only the first tunshi call defers clearing the slots by 0.2 s through xuanze; later calls
    /// clear them at once.
    /// </summary>
    bool m_firshsoul = true;
    /// <summary>
    /// Set by dropother when a drag lands on a slot. waitsecond or mwaitsecond then keeps the drag
    /// data instead of clearing it, and resets the flag.
    /// </summary>
    private bool m_dropother = false;

    public static GameObject g_selectobj;
    /// <summary>
    /// Current pack selection; MouseClick, fangru, xiexia and SwallowBtn act on this item.
    /// </summary>
    public static C_PackData g_selectdata = null;
    /// <summary>
    /// Item being dragged from the pack or about to be placed; dropother reads it and then sets it
    /// to null.
    /// </summary>
    public static C_PackData g_clickdata = null;

    /// <summary>
    /// Item dragged out of a display slot; mpackdown uses it for the cursor icon.
    /// </summary>
    public static C_PackData g_mclickdata = null;

    /// <summary>
    /// Item in the main slot. dropother sets it together with g_ismain, and dropremove clears both
    /// for slot 1.
    /// </summary>
    public static C_PackData g_maindata = null;

    public static UIAtlas g_clickatlas = null;

    /// <summary>
    /// Queued material items for slots 2 to 4, indexed by g_selectindex - 2; a null entry means an
    /// empty slot. ZhiKong resets it to three nulls.
    /// </summary>
    public static List<C_PackData> g_disequiplist = null;

    /// <summary>
    /// Mode index passed to TongJi: 0 after tunshi, 1 after fuhun, -1 before either.
    /// </summary>
    int m_selectindex = -1;

    /// <summary>
    /// True means soul mode and false means equipment mode. tunshi and fuhun return early when
    /// already in their target mode, so callers set the opposite value first to force a switch.
    /// </summary>
    public static bool g_isSoulEater = false;
    public static bool g_ismain = false;

    /// <summary>
    /// Polled and reset by Update. Together with g_result, these report the outcome of a swallow or
    /// embed request and of an unembed request.
    /// </summary>
    public static bool g_recivetushi = false;
    public static bool g_zhaichu = false;

    public static bool g_result = false;
    /// <summary>
    /// Chooses the effect colour and tip in bofanganima and animafinish; 1 applies an embed, other
    /// values apply a soul level change.
    /// </summary>
    public static int g_type = 0;

    /// <summary>
    /// New level and experience for the main soul, written into it by jinxingshihun.
    /// </summary>
    public static int g_lv = 0;
    public static int g_exp = 0;

    /// <summary>
    /// False while a swallow request awaits its reply. This blocks tunshi, fuhun and SwallowBtn
    /// until animafinish or g_breakline sets it back.
    /// </summary>
    public static bool g_allenable = true;

    /// <summary>
    /// Target slot for dropother and dropremove: 1 is the main slot, 2 to 4 are material slots.
    /// </summary>
    public static int g_selectindex = -1;

    public static List<string> g_listCanhun;
    /// <summary>
    /// Resets the shared main and drag data, creates the lists and wires every slot's callbacks
    /// before the panel is shown.
    /// </summary>
    void Awake() {
        g_clickdata = null;
        g_maindata = null;
        g_disequiplist = new List<C_PackData>();
        g_listCanhun = new List<string>();
        for (int i = 0; i < m_showcaos.Length; i++) {
            m_showcaos[i].Init(i + 1, dropother, dropremove, MouseClick);
            // Slot drags report through mpackdown and mpackup, which use g_mclickdata instead of
            // g_clickdata.
            m_showcaos[i].setmove(mpackdown, mpackup);
        }
        g_isSoulEater = true;
    }

    //清除工作
    public void clear() {
        // Clears the static selection and reply state so a reopened panel starts empty;
        // g_disequiplist and g_allenable are left unchanged.
        g_selectdata = null;
        g_maindata = null;
        g_clickdata = null;
        g_selectobj = null;
        g_mclickdata = null;
        g_maindata = null;
        g_isSoulEater = true;
        g_ismain = false;
        g_recivetushi = false;
        g_zhaichu = false;
        g_result = false;
    }

    /// <summary>
    /// Position in the equipment's embedded soul list. CheckIsGrov sets it, and showqueren, queren
    /// and zhai read it.
    /// </summary>
    private int m_select = -1;

    /// <summary>
    /// Opens the panel in soul mode with a fresh pack view.
    /// </summary>
    public void show() {
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("14", "tushiqie");
        g_breakline = false;
        gameObject.SetActive(true);
        // Registers this panel's drag, click and unload handlers with the pack manager so pack
        // events come back here.
        m_packmanager.SetMousefunction(packdown, packup, MouseClick, xiexia, true);
        m_packmanager.RefreshData();
        m_packmanager.RefreshPack();
        // Set to false so the guard in tunshi lets the switch run.
        g_isSoulEater = false;
        tunshi();
    }

    /// <summary>
    /// Opens the panel in equipment mode at the origin, keeping its depth (z).
    /// </summary>
    public void showxiangqian() {
        g_breakline = false;
        Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(10, 1, 1, 0);
        C_CommMainbgManager.SetShow(0, false);
        transform.localPosition = new Vector3(0, 0, transform.localPosition.z);
        m_packmanager.SetMousefunction(packdown, packup, MouseClick, xiexia, true);
        // Set to true so the guard in fuhun lets the switch run.
        g_isSoulEater = true;
        fuhun();
    }

    /// <summary>
    /// Polls the static flags once per frame, so work triggered outside the panel is applied on the
    /// main thread in a fixed order: mode refresh, then unembed reply, then swallow reply.
    /// </summary>
    void Update() {
        if (g_breakline) {
            g_breakline = false;
            g_allenable = true;
            // Flips the flag before calling the mode method so that method's guard passes and the
            // same mode is rebuilt.
            if (g_isSoulEater) {
                g_isSoulEater = false;
                tunshi();
            }
            else {
                g_isSoulEater = true;
                fuhun();
            }
        }

        //摘除返回
        if (g_zhaichu) {
            // Reply to queren's unembed request: the waiting dialog closes, and the local removal
            // in zhai runs only on success.
            C_WaiteControl.HideDialog();
            g_zhaichu = false;
            if (g_result) {
                g_result = false;
                zhai();
            }
            else {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"), 0);
            }
            ChongXinXuanZhong();
            // Shown in both cases, after ChongXinXuanZhong has run.
            m_swall_btn_bg.transform.parent.gameObject.SetActive(true);
        }
        //吞噬返回
        if (g_recivetushi) {
            // Reply to SwallowBtn: on success the effect coroutine applies the result; on failure
            // only the guide is notified.
            C_WaiteControl.HideDialog();
            g_recivetushi = false;
            if (g_result) {
                g_result = false;
                StartCoroutine("bofanganima");
            }
            else {
                C_NewbieGuideManager.SetBreakLine(2, "18");
            }
            ChongXinXuanZhong();
        }
    }

    /// <summary>
    /// Drag start from the pack. Souls use the two kind sprites from their hunshuxing_Data as the
    /// cursor; other items use their icon plus an "itemstate_" frame for their level.
    /// </summary>
    public void packdown() {
        UIAtlas uia = Z_Tools.GetUIAtlasByName(g_clickdata.m_atlasname);
        if (g_clickdata.m_Type == 3) {
            Z_Soul sl = (Z_Soul)g_clickdata.m_itemobj.Item;
            hunshuxing_Data sxing = (hunshuxing_Data)g_clickdata.m_itemobj.Data;
            C_ItemCursor.Set(uia, sxing.getKind(), sxing.getKind1());
        }
        else {
            C_ItemCursor.Set(uia, g_clickdata.m_IcoName, "itemstate_" + g_clickdata.m_itemlv);
        }
        m_packmanager.ResetNumber(true);
    }

    /// <summary>
    /// Drag end: waitsecond waits 0.2 s, then clears g_clickdata unless dropother ran in the
    /// meantime and set m_dropother.
    /// </summary>
    public void packup() {
        C_ItemCursor.Clear();
        StartCoroutine("waitsecond");
    }

    IEnumerator waitsecond() {
        yield return new WaitForSeconds(0.2f);
        if (m_dropother) {
            m_dropother = false;
        }
        else {
            g_clickdata = null;
            m_packmanager.ResetNumber(true);
        }
    }

    /// <summary>
    /// Same as packdown, but for an item dragged out of a display slot.
    /// </summary>
    public void mpackdown() {
        UIAtlas uia = Z_Tools.GetUIAtlasByName(g_mclickdata.m_atlasname);
        if (g_mclickdata.m_Type == 3) {
            Z_Soul sl = (Z_Soul)g_mclickdata.m_itemobj.Item;
            hunshuxing_Data sxing = (hunshuxing_Data)g_mclickdata.m_itemobj.Data;
            C_ItemCursor.Set(uia, sxing.getKind(), sxing.getKind1());
        }
        else {
            C_ItemCursor.Set(uia, g_mclickdata.m_IcoName, "itemstate_" + g_mclickdata.m_itemlv);
        }
        m_packmanager.ResetNumber(true);
    }

    /// <summary>
    /// Same as packup, but clears g_mclickdata through mwaitsecond.
    /// </summary>
    public void mpackup() {
        C_ItemCursor.Clear();
        StartCoroutine("mwaitsecond");
    }

    IEnumerator mwaitsecond() {
        yield return new WaitForSeconds(0.2f);
        if (m_dropother) {
            m_dropother = false;
        }
        else {
            g_mclickdata = null;
            m_packmanager.ResetNumber(true);
        }
    }

    /// <summary>
    /// Places g_clickdata into slot g_selectindex after checking mode-specific rules. Rejections
    /// show a tip and return early, leaving g_clickdata set. Accepted drops set m_dropother, so the
    /// pending drag-end coroutine keeps the data.
    /// </summary>
    public void dropother() {
        // Main slot: any earlier main item and all queued materials are replaced (ZhiKong).
        if (g_selectindex == 1) {
            if (!g_isSoulEater) {
                // Equipment mode accepts only m_Type 1 items as the main item.
                if (g_clickdata.m_Type != 1) {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qingzaixiafangzhuhunweizhifangruzhuangbei"), 0);
                    return;
                }
                m_packmanager.hideequip();
                m_noequip.SetActive(false);
                m_dropother = true;
                ZhiKong();
                g_ismain = true;
                g_maindata = g_clickdata;
                m_showcaos[0].SetData(g_clickdata);

                itemObject item = g_maindata.m_itemobj;
                Z_Equip equip = (Z_Equip)item.Item;
                //读取当前装备的槽数量
                int gCount = equip.Groove_num;
                int dCount = equip.GetGroove_Soul_List().Count;
                // Free grooves = Groove_num minus embedded souls; with no free groove there is
                // nothing to embed, so the swallow button is hidden.
                int kongCount = gCount - dCount;
                if (kongCount == 0) {
                    m_swall_btn_bg.transform.parent.gameObject.SetActive(false);
                }
                else {
                    m_swall_btn_bg.transform.parent.gameObject.SetActive(true);
                }
                int index = 0;

                // Embedded souls fill the last dCount groove slots in list order. Example:
                // Groove_num 3 with 1 embedded gives kongCount 2, so m_showcaos[3] shows the soul
                // and m_showcaos[1] and [2] stay empty.
                for (int i = gCount - dCount; i < gCount; i++) {
                    PackageBox pk = new PackageBox();
                    pk.propID = equip.GetGroove_Soul_List()[index];
                    pk.boxState = 1;
                    C_PackData ss = C_SoulEaterPacksManager.GetPackData(pk);
                    m_showcaos[i + 1].SetData(ss);
                    index++;
                }
                for (int i = 0; i < gCount - dCount; i++) {

                    m_showcaos[i + 1].setkong();
                }
                // Slots past Groove_num are locked; with Groove_num 2, m_showcaos[3] is locked.
                for (int i = gCount; i < 3; i++) {
                    m_showcaos[i + 1].setsuo();
                }

                if (g_selectdata != null) {

                    // Re-runs MouseClick for a non-equipment selection so the buttons match the
                    // new main item. An equipment selection is skipped because MouseClick would
                    // call dropother again.
                    if (g_selectdata.m_Type != 1) {

                        MouseClick();
                    }
                }
            }
            else {
                // Soul mode: a level 15 soul and the item with basicID 300010 are refused as the
                // main soul.
                int lv = (g_clickdata.m_itemobj.Item as Z_Soul).lv;
                if (lv == 15) {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("hundengjiyiman"), 0);
                    return;
                }
                if (g_clickdata.m_itemobj.basicID == 300010) {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("canhunzhinengzuoweicailiaobeitunshi"), 0);
                    return;
                }
                m_dropother = true;
                ZhiKong();
                m_swall_btn_bg.transform.parent.gameObject.SetActive(false);
                g_ismain = true;
                g_maindata = g_clickdata;
                // Shows the cost panel for the new main soul, then refreshes selection-dependent
                // UI and the pack view.
                m_xiaohao.show(g_maindata.m_itemobj);
                m_showcaos[0].SetData(g_clickdata);
                m_soulbg.enabled = false;
                MouseClick();
                m_packmanager.UpdateShow();
            }
            g_clickdata = null;
        }
        else {
            // Material slot: requires a main item, refuses equipment and refuses an item already
            // equipped.
            if (g_maindata == null) {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qingzaixiafangzhuhunweizhifangruzhuhun"), 0);
                return;
            }
            if (g_clickdata.m_Type == 1) {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("ciweizhizhinengfangruhun"), 0);
                return;
            }
            if (C_PacksManager.IsInEquiped(g_clickdata.m_PID)) {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("hunyibeixiangqian"), 0);
                return;
            }

            //如果是符魂
            if (!g_isSoulEater) {
                if (g_clickdata.m_itemobj.basicID == 300010) {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("canhunzhinengzuoweicailiaobeitunshi"), 0);
                    return;
                }
            }

            m_dropother = true;
            // Overwrites whatever was queued in that slot, then redraws every non-empty material
            // slot; empty ones keep their current display.
            g_disequiplist[g_selectindex - 2] = g_clickdata;
            for (int i = 0; i < g_disequiplist.Count; i++) {
                if (g_disequiplist[i] != null)
                    m_showcaos[i + 1].SetData(g_disequiplist[i]);
            }
            MouseClick();
            m_xiaohao.RefreshGold();
            m_swall_btn_bg.transform.parent.gameObject.SetActive(true);
        }
        g_clickdata = null;

        m_packmanager.ResetNumber(true);
    }

    /// <summary>
    /// Empties slot g_selectindex. Slot 1 clears the main item together with all materials; slots 2
    /// to 4 clear only that queued material.
    /// </summary>
    public void dropremove() {
        if (g_selectindex == 1) {
            g_ismain = false;
            g_maindata = null;
            ZhiKong();
            m_swall_btn_bg.transform.parent.gameObject.SetActive(false);
            m_showcaos[0].setkong();
            for (int i = 1; i < m_showcaos.Length; i++) {
                m_showcaos[i].SetNull();
            }

            // With no main item, equipment mode shows the "no equipment" hint and soul mode
            // restores the soul background.
            if (!g_isSoulEater) {
                m_noequip.SetActive(true);
                m_chequip.SetActive(false);
            }
            else {
                m_soulbg.enabled = true;
            }
            m_xiaohao.shownull();
            m_packmanager.UpdateShow();
        }
        else {
            // An already empty material slot is ignored, so MouseClick and the pack refresh below
            // do not run.
            if (g_disequiplist[g_selectindex - 2] == null)
                return;
            g_disequiplist[g_selectindex - 2] = null;
            m_showcaos[g_selectindex - 1].setkong();
            if (g_isSoulEater) {
                m_xiaohao.RefreshGold();
            }
            // Hides the swallow button only when no material slot holds anything.
            bool jixu = false;
            for (int i = 0; i < g_disequiplist.Count; i++) {
                if (g_disequiplist[i] != null) {
                    jixu = true;
                    break;
                }
            }
            if (!jixu)
                m_swall_btn_bg.transform.parent.gameObject.SetActive(false);
        }

        MouseClick();
        m_packmanager.ResetNumber(true);
    }

    //主卡脱下
    public void zhaichu() {
        // Re-places g_clickdata as the main item so the groove layout is rebuilt; the caller must
        // set g_clickdata first, as zhai does.
        m_packmanager.SetRefresh();
        MouseClick();
        g_selectindex = 1;
        dropother();
    }

    /// <summary>
    /// Switches to soul mode. The mode is left unchanged while input is locked (g_allenable false)
    /// or when already in soul mode.
    /// </summary>
    public void tunshi() {
        C_ItemCursor.Clear();
        if (!g_allenable) {
            return;
        }
        if (g_isSoulEater) {
            return;
        }
        // Records the soul page in statistics before the mode changes.
        TongJi(m_selectindex, 0);
        g_isSoulEater = true;
        g_ismain = false;
        g_selectdata = null;
        g_selectobj = null;
        m_selectindex = 0;
        m_xiaohao.hide();
        m_xiaohao.SetFangruZhuhun(false, null);
        m_packmanager.SetRefresh();
        ChongXinXuanZhong();
        m_soulobj.SetActive(true);
        m_equipobj.SetActive(false);
        m_noequip.SetActive(false);
        m_chequip.SetActive(false);
        m_swall_btn_bg.transform.parent.gameObject.SetActive(false);
        m_fangrubtn.SetActive(false);
        // The first switch defers emptying the slots by 0.2 s (xuanze); later switches empty them
        // at once.
        if (m_firshsoul) {
            StartCoroutine("xuanze");
            m_firshsoul = false;
        }
        else {
            g_maindata = null;
            g_ismain = false;
            ZhiKong();
            g_selectindex = 1;
            dropremove();
        }
        m_soulbg.enabled = true;
        m_swall_btn_label.spriteName = "wz_tunshi";
    }

    /// <summary>
    /// Deferred version of the slot reset used by the first tunshi call.
    /// </summary>
    IEnumerator xuanze() {
        yield return new WaitForSeconds(0.2f);
        g_maindata = null;
        g_ismain = false;
        ZhiKong();
        g_selectindex = 1;
        dropremove();
    }

    /// <summary>
    /// Switches to equipment mode with the same guards as tunshi, then empties the main slot and
    /// the material list.
    /// </summary>
    public void fuhun() {
        C_ItemCursor.Clear();
        if (!g_allenable) {
            return;
        }
        if (!g_isSoulEater) {
            return;
        }
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "fuhunqie");
        TongJi(m_selectindex, 1);
        g_isSoulEater = false;
        m_selectindex = 1;
        m_xiaohao.hide();
        g_maindata = null;
        g_ismain = false;
        g_selectindex = 1;
        m_packmanager.SetRefresh();
        ChongXinXuanZhong();
        m_packmanager.UpdateShow();
        m_soulobj.SetActive(false);
        m_equipobj.SetActive(true);
        m_noequip.SetActive(true);
        m_chequip.SetActive(false);
        m_swall_btn_bg.transform.parent.gameObject.SetActive(false);
        m_fangrubtn.SetActive(false);
        // ZhiKong runs before dropremove so the material list holds three empty entries when the
        // slots are cleared.
        ZhiKong();
        dropremove();
        m_swall_btn_label.spriteName = "wz_fuhun";
    }

    /// <summary>
    /// Sends a page-enter statistic: next 0 records the soul page and next 1 the fuhun page. Other
    /// values, such as the -1 from HideBtn, record nothing; current is not read.
    /// </summary>
    public void TongJi(int current, int next) {
        //统计
        if (next == 0) {
            SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("shihun"), Z_Tools.getTalkingdataChars("shihun"));
        }
        else if (next == 1) {
            SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("shihun"), Z_Tools.getTalkingdataChars("fuhun"));
        }
    }

    /// <summary>
    /// Pack manager unload handler: removes g_selectdata from the main slot if it is the main item,
    /// otherwise from the first material slot holding the same PID. Nothing happens without a main
    /// item.
    /// </summary>
    public void xiexia() {
        if (!g_ismain) return;

        if (g_maindata.m_PID.Equals(g_selectdata.m_PID)) {
            g_selectindex = 1;
            dropremove();
        }
        else {
            for (int i = 0; i < g_disequiplist.Count; i++) {
                if (g_disequiplist[i] != null && g_disequiplist[i].m_PID.Equals(g_selectdata.m_PID)) {
                    g_selectindex = i + 2;
                    dropremove();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Put-in button: places g_selectdata into the first suitable slot and then refreshes
    /// selection.
    /// </summary>
    public void fangru() {
        m_packmanager.RefreshPack();
        if (g_ismain) {
            if (g_isSoulEater) {
                // Soul mode uses the first empty material slot. If all three are full, isbreak
                // stays true and the selection replaces the material in slot 4.
                bool isbreak = true;
                for (int i = 0; i < g_disequiplist.Count; i++) {
                    if (g_disequiplist[i] == null) {
                        g_clickdata = g_selectdata;
                        g_selectindex = i + 2;
                        dropother();
                        isbreak = false;
                        break;
                    }
                }
                if (isbreak) {
                    g_clickdata = g_selectdata;
                    g_selectindex = 4;
                    dropother();
                }
            }
            else {
                itemObject item = g_maindata.m_itemobj;
                Z_Equip equip = (Z_Equip)item.Item;
                //读取当前装备的槽数量
                int gCount = equip.Groove_num;
                int dCount = equip.GetGroove_Soul_List().Count;
                int kongCount = gCount - dCount;
                // Equipment mode checks only the first kongCount material entries, which match the
                // free grooves; if none is empty, nothing is placed.
                for (int i = 0; i < kongCount; i++) {
                    if (g_disequiplist[i] == null) {
                        g_clickdata = g_selectdata;
                        g_selectindex = i + 2;
                        dropother();
                        break;
                    }
                }
            }
        }
        else {
            // With no main item, the selection becomes the main item and the cost panel is told it
            // came from this button.
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "fangruclick");
            m_xiaohao.SetFangruZhuhun(true, g_selectdata.m_itemobj);
            g_clickdata = g_selectdata;
            g_selectindex = 1;
            dropother();
        }
        ChongXinXuanZhong();
    }

    /// <summary>
    /// Shows the info popup for the selected item, if any.
    /// </summary>
    public void chakan() {
        if (g_selectdata != null) {
           Z_Tip_Manager.getInstants().StartTipPopEquipInfo(1, g_selectdata.m_PID, null, false, true);
        }
    }

    /// <summary>
    /// Selection handler: an equipment selection goes straight into the main slot, and a soul
    /// selection updates the info panel and the swallow and put-in buttons. Both end by refreshing
    /// slot highlights 0.2 s later.
    /// </summary>
    public void MouseClick() {
        if (g_selectdata == null) {
            m_xiaohao.showselectnull();
        }
        else {
            if (g_selectdata.m_Type == 1) {
                g_selectindex = 1;
                g_clickdata = g_selectdata;
                dropother();
                // While guide 100 is unfinished, the equipment guide steps (100 to 102) are
                // finished early if the equipment has no free groove or the pack manager finds no
                // soul to embed.
                if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(100)) {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "fzselect");
                    itemObject item = g_maindata.m_itemobj;
                    Z_Equip equip = (Z_Equip)item.Item;
                    //读取当前装备的槽数量
                    int gCount = equip.Groove_num;
                    int dCount = equip.GetGroove_Soul_List().Count;
                    if (gCount == dCount) {
                        //装备已满
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(100);
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(101);
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(102);
                        C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                        C_NewbieGuideManager.g_updatehide = true;
                    }
                    else {
                        if (m_packmanager.SelectFuhun()) {
                            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canfh");
                        }
                        else {
                            //没有可装备的
                            Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(100);
                            Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(101);
                            Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(102);
                            C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                            C_NewbieGuideManager.g_updatehide = true;
                        }
                    }
                }
                ChongXinXuanZhong();
            }
            else {
                m_xiaohao.showselect(g_selectdata.m_itemobj, false);
                m_fangrubtn.SetActive(false);
                // Applies only to a soul that is not the main item while a main item exists. An
                // equipped soul cannot be used, and in equipment mode the basicID 300010 item
                // cannot be embedded.
                if (g_ismain && !g_selectdata.m_PID.Equals(g_maindata.m_PID)) {
                    if (C_PacksManager.IsInEquiped(g_selectdata.m_PID)) {
                        m_swall_btn_bg.transform.parent.gameObject.SetActive(false);
                    }
                    else {
                        if (g_isSoulEater || (g_selectdata.m_itemobj.basicID != 300010)) {
                            m_swall_btn_bg.transform.parent.gameObject.SetActive(true);

                            if (g_isSoulEater) {
                                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "fuhunselect");
                            }
                            else {
                                //附魂灵魂器
                                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canfh");
                            }
                        }
                        else {
                            m_swall_btn_bg.transform.parent.gameObject.SetActive(false);
                        }
                    }
                }
                else {
                    // With no main item, soul mode offers the put-in button. When the main item
                    // itself is selected, the swallow button is hidden.
                    if (!g_ismain) {
                        if (g_isSoulEater) {
                            m_fangrubtn.SetActive(true);
                            if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(100)) {
                                if ((!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(107)) && (m_fangrubtn.activeSelf)) {
                                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canfangru");
                                }
                            }
                        }
                    }
                    else {
                        if (g_selectdata.m_PID.Equals(g_maindata.m_PID)) {
                            m_swall_btn_bg.transform.parent.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }

        // Started by name, so it can be stopped or restarted the same way.
        StartCoroutine("waiterefresh");
    }
    //0.2秒后刷新选中
    IEnumerator waiterefresh() {
        // Delay lets the slot and pack data settle before the highlights are redrawn.
        yield return new WaitForSeconds(0.2f);
        m_packmanager.RefreshSelect();
        for (int i = 0; i < m_showcaos.Length; i++) {
            m_showcaos[i].RefreshSelect();
        }
    }

    //吞噬执行按钮
    public void SwallowBtn() {
        // Sends a swallow (soul mode) or embed (equipment mode) request for the main item and the
        // selected material.
        C_ItemCursor.Clear();
        if (!g_allenable) {
            return;
        }
        m_packmanager.RefreshPack();
        //吞噬
        if (g_ismain && g_selectdata != null) {
            // Cost depends on the selected material soul's level. Gold is checked only in soul
            // mode; jinxingshihun deducts it later on success.
            int cost = hunchengzhang_Data_Control.GetCost1(((Z_Soul)g_selectdata.m_itemobj.Item).lv);
            int type_huishou = 1;
            if (g_isSoulEater) {
                if (cost > Z_Player_Manager.getInstants().getPlayeInfo().getActorgold()) {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughgold"), 0);
                    return;
                }
                //统计
                LogSender.getInstants().sendLog("shihun_tunshi;tongqian;" + cost + ".zhuhunmingzi;" + g_maindata.m_itemobj.item_name);
            }
            else {
                LogSender.getInstants().sendLog("shihun_fuhun;zhuangbeiname;" + g_maindata.m_itemobj.item_name + ".hunname;" + g_selectdata.m_itemobj.item_name);
            }
            // The waiting dialog and the input lock stay until Update sees g_recivetushi; on
            // success animafinish unlocks input.
            C_WaiteControl.ShowDialog();
            g_allenable = false;
            // Payload is [1, material PID], addressed by the main item's PID. Only g_selectdata is
            // sent, not the queued list.
            SFSObject inObj = new SFSObject();
            ISFSArray msgarr = new SFSArray();
            msgarr.AddInt(type_huishou);
            msgarr.AddUtfString(g_selectdata.m_PID);
            NetworkManager.getInstants().SwallSoulEaterinfo(g_maindata.m_PID, msgarr);
            G_MusicManager.playEffectMusic("sys15", true);
        }
        else if (g_ismain) {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qingzaiqitahunweifangruhun"), 0);
        }
        else {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qingzaixiafangzhuhunweizhifangruzhuhun"), 0);
        }
    }
    /// <summary>
    /// Applies the confirmed result to local data first, tints the effect by g_type, plays it for
    /// 0.5 s and then finishes.
    /// </summary>
    IEnumerator bofanganima() {
        if (g_type == 1) {
            //装备强化
            jinxingxiangqian();
            m_texiaosprite.color = new Color(1f, 0.7490196f, 0f, 1f);
        }
        else if (g_type == 2) {
            jinxingshihun();
            m_texiaosprite.color = new Color(1f, 0, 0.7490196f, 1.1294118f);
        }
        else {
            jinxingshihun();
            m_texiaosprite.color = new Color(0.45490196f, 1, 0, 1);
        }
        m_texiaoanimal.gameObject.SetActive(true);
        m_texiaoanimal.Reset();
        yield return new WaitForSeconds(0.5f);
        m_texiaoanimal.gameObject.SetActive(false);
        animafinish();
    }

    /// <summary>
    /// Unlocks input, shows the tip for g_type and rebuilds the slots around the updated main item.
    /// </summary>
    public void animafinish() {
        if (g_isSoulEater) {
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "tsclick");
        }
        else {
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "fhclick");
        }
        g_allenable = true;
        if (g_type == 1) {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongxininindezhuangbeiyoudedaolezengqiang"), 0);
        }
        else if (g_type == 2) {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongxinihunjinjiechenggong"), 0);
        }
        else {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongxinihundedaolezengqiang"), 0);
        }

        m_packmanager.SetRefresh();
        ZhiKong();
        g_selectobj = null;
        // A soul that reached level 15 is removed from the main slot, because dropother refuses
        // level 15 souls. Otherwise the main item is placed again so its new state is drawn.
        if (g_maindata.m_Type == 3) {
            int lv = (g_maindata.m_itemobj.Item as Z_Soul).lv;
            if (lv == 15) {
                g_selectindex = 1;
                dropremove();
            }
            else {
                g_clickdata = g_maindata;
                g_selectindex = 1;
                dropother();
            }
        }
        else {
            g_clickdata = g_maindata;
            g_selectindex = 1;
            dropother();
        }
    }

    /// <summary>
    /// Resets the material list to exactly three empty entries, one per material slot; index
    /// lookups with g_selectindex - 2 depend on this length.
    /// </summary>
    public void ZhiKong() {
        g_disequiplist.Clear();
        for (int i = 0; i < 3; i++) {
            g_disequiplist.Add(null);
        }
    }

    /// <summary>
    /// Closes the panel, clears the shared state and allows the package view to open again.
    /// </summary>
    public void HideBtn() {
        C_ItemCursor.Clear();
        clear();
        m_xiaohao.hide();
        gameObject.SetActive(false);
        TongJi(m_selectindex, -1);
        Z_Hall_MonoManager.Instance.isOpenPackage = true;
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "shihunclosed");
    }

    //进行摄魂
    public void jinxingshihun() {
        // Writes the reply's level and experience into the main soul, then charges for and removes
        // the consumed material.
        Z_Soul sl = (Z_Soul)g_maindata.m_itemobj.Item;

        hunshuxing_Data sx = g_maindata.m_itemobj.Data as hunshuxing_Data;
        
        int ol = sl.lv;
        sl.lv = g_lv;
        sl.exp = g_exp;

        // The basicID 300010 material is neither charged for nor removed from the package here.
        if (g_selectdata != null) {
            int cost = hunchengzhang_Data_Control.GetCost1(((Z_Soul)g_selectdata.m_itemobj.Item).lv);
            if (g_selectdata.m_itemobj.basicID != 300010) {
                Z_Player_Manager.getInstants().getPlayeInfo().AddMoney(-cost);
                Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemoveItemFromPackage(g_selectdata.m_PID, 1, Z_Player_Manager.getInstants());
            }
        }
        // A level change to above 8 is broadcast to the world channel; for example 8 to 9 is
        // announced, but 7 to 8 is not. The template's [XXX] takes the player's coloured name and
        // [X] the new level.
        if (ol != g_lv && sl.lv > 8) {
            string str = Z_Tools.ui_chars_get("xxxyuchuxishizhenhunxxxjiax").Replace("[XXX]", MessageManager.GetColorSelfName());
            str = str.Replace("[X]", sl.lv.ToString());
            MessageManager.getInstants().SendWordMessage(str, 3);
        }
        Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0);
        // The soul's attribute data is refreshed only when the level changed.
        if (ol != g_lv) {
            sx.yangchengZoumadeng(g_lv);
        }
        m_xiaohao.showselect(g_maindata.m_itemobj, true);
    }
    //进行镶嵌
    public void jinxingxiangqian() {
        // Adds the selected soul's PID to the equipment's groove list and deletes that soul from
        // the package, then recalculates battle value.
        Z_Equip equip = (Z_Equip)g_maindata.m_itemobj.Item;
        if (g_selectdata != null) {
            equip.AddGroove_Soul(g_selectdata.m_PID);
        }
        if (g_selectdata != null) {
            //删除灵魂器实例
            Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemovePackageItem(g_selectdata.m_PID);
        }
        Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0);
        int power = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().up_score;
    }

    /// <summary>
    /// Toggles the help panel for the current mode.
    /// </summary>
    public void HelpBtn() {
        if (g_isSoulEater) {
            if (m_tushihelp.activeSelf) {
                m_tushihelp.SetActive(false);
            }
            else {
                m_tushihelp.SetActive(true);
            }
        }
        else {
            if (m_fuhunhelp.activeSelf) {
                m_fuhunhelp.SetActive(false);
            }
            else {
                m_fuhunhelp.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Unload button for the main slot: soul mode empties it, while equipment mode opens the
    /// equipment list for a replacement.
    /// </summary>
    public void xiexia0() {
        if (g_isSoulEater) {
            m_xiaohao.SetFangruZhuhun(false, null);
            g_selectindex = 1;
            dropremove();
        }
        else {
            zhuangbei();
        }
        m_packmanager.SetRefresh();
        ChongXinXuanZhong();
    }
    public void xiexia1() {
        // CheckIsGrov takes the material slot number (1 to 3), while dropremove needs
        // g_selectindex (2 to 4). An embedded soul needs a confirmation and a server round trip; a
        // queued one is simply cleared.
        if (CheckIsGrov(1)) {
            showqueren();
        }
        else {
            g_selectindex = 2;
            dropremove();
        }
        m_packmanager.SetRefresh();
        ChongXinXuanZhong();
    }
    public void xiexia2() {
        if (CheckIsGrov(2)) {
            showqueren();
        }
        else {
            g_selectindex = 3;
            dropremove();
        }
        m_packmanager.SetRefresh();
        ChongXinXuanZhong();
    }
    public void xiexia3() {
        if (CheckIsGrov(3)) {
            showqueren();
        }
        else {
            g_selectindex = 4;
            dropremove();
        }
        m_packmanager.SetRefresh();
        ChongXinXuanZhong();
    }

    /// <summary>
    /// Reports whether a material slot shows a soul already embedded in the main equipment; soul
    /// mode and equipment with no embedded souls always give false. Embedded souls occupy slots
    /// after the first kongCount, so index &gt; kongCount returns true. Example: Groove_num 3 with
    /// 2 embedded gives kongCount 1, and index 3 sets m_select to 1, the second embedded soul.
    /// </summary>
    public bool CheckIsGrov(int index) {
        if (g_isSoulEater) {
            return false;
        }
        itemObject item = g_maindata.m_itemobj;
        Z_Equip equip = (Z_Equip)item.Item;
        //读取当前装备的槽数量
        int gCount = equip.Groove_num;
        int dCount = equip.GetGroove_Soul_List().Count;
        int kongCount = gCount - dCount;
        if (dCount > 0) {
            if (kongCount < index) {
                int sindex = 0;
                for (int i = gCount - dCount; i < gCount; i++) {
                    if (i + 1 == index) {
                        m_select = sindex;
                        break;
                    }
                    sindex++;
                }
                return true;
            }
        }
        return false;
    }
    //询问是否可以摘卸此魂
    public void showqueren() {
        // Asks for confirmation before unembedding the soul at m_select, but only if the package
        // can take it back.
        itemObject item = g_maindata.m_itemobj;
        Z_Equip equip = (Z_Equip)item.Item;
        string strid = equip.GetGroove_Soul_List()[m_select];
        itemObject sitem = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(strid);
        if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(sitem.basicID, 1, Z_Player_Manager.getInstants())) {
            C_SouZhaiQueRen.ShowZhaiHun(sitem, queren);
        }
        else {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"), 0);
        }
    }
    /// <summary>
    /// Confirmation callback: sends the unembed request (main PID and groove position) and waits;
    /// Update picks up the reply through g_zhaichu.
    /// </summary>
    public void queren() {
        NetworkManager.getInstants().SwallSoulZhaiXia(g_maindata.m_PID, m_select);
        C_WaiteControl.ShowDialog();
    }

    /// <summary>
    /// Applies a confirmed unembed locally: removes the soul from the groove, returns it to the
    /// package and charges the level-based cost from GetCost2.
    /// </summary>
    public void zhai() {
        itemObject item = g_maindata.m_itemobj;
        Z_Equip equip = (Z_Equip)item.Item;
        string strid = equip.GetGroove_Soul_List()[m_select];
        equip.RemoveGroove_Soul(strid);
        Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(strid);
        itemObject sitem = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(strid);
        Z_Soul soul = (Z_Soul)sitem.Item;
        int cost = hunchengzhang_Data_Control.GetCost2(soul.lv);
        Z_Player_Manager.getInstants().getPlayeInfo().AddMoney(-cost);
        // zhaichu re-places g_clickdata as the main item, so it must point at the equipment before
        // the call.
        g_clickdata = g_maindata;
        zhaichu();
        Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0);
        int power = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().up_score;
    }

    /// <summary>
    /// Opens the equipment list in the pack manager so another main item can be chosen.
    /// </summary>
    public void zhuangbei() {
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("14", "fzshow");
        m_packmanager.showequip();
    }

    public void hideequip() {
        m_packmanager.hideequip();
    }
    
    //重新选中逻辑
    public void ChongXinXuanZhong() {
        // Re-applies the pack manager's selection rules, then sets the buttons for a selected soul
        // and drives the soul-mode guide.
        m_packmanager.SetRefresh();
        m_packmanager.XuanZhongGuiZe();
        //如果选中的为魂
        if (g_selectdata != null && g_selectdata.m_Type == 3) {
            m_xiaohao.showselect(g_selectdata.m_itemobj, false);
            // With a main item, the swallow button is hidden for an equipped soul and shown
            // otherwise. In equipment mode it is shown only while a free groove exists, and this
            // branch never hides it.
            if (g_ismain) {
                if (C_PacksManager.IsInEquiped(g_selectdata.m_PID)) {
                    m_swall_btn_bg.transform.parent.gameObject.SetActive(false);
                }
                else {
                    if (g_isSoulEater) {
                        m_swall_btn_bg.transform.parent.gameObject.SetActive(true);
                    }
                    else {
                        itemObject item = g_maindata.m_itemobj;
                        Z_Equip equip = (Z_Equip)item.Item;
                        //读取当前装备的槽数量
                        if (equip != null) {
                            int gCount = equip.Groove_num;
                            int dCount = equip.GetGroove_Soul_List().Count;
                            int kongCount = gCount - dCount;
                            if (0 < kongCount) {
                                m_swall_btn_bg.transform.parent.gameObject.SetActive(true);
                            }
                        }
                    }
                }
            }
            else {
                // With no main item, a selected soul can be put in as the main soul.
                m_fangrubtn.SetActive(true);
            }
        }
        //摄魂时
        if (g_isSoulEater && g_ismain) {
            // While guide 105 or 107 is unfinished, a selected object advances the guide; without
            // one, steps 105 to 107 are finished.
            if ((!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(105)) || (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(107))) {

                if (null != g_selectobj) {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "haveth");
                }
                else {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(105);
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(106);
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(107);
                    C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                    C_NewbieGuideManager.g_updatehide = true;
                }
            }
        }
    }

    void VitalGasButton() {
        // Opens the special mall with argument 1.
        C_SpecialMallManager.getInstance().show(1);
    }
}

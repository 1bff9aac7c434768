/*
 * Runs the breakdown tab. Up to six equipment items are placed into slots by dragging or clicking
 * them in the right-hand list. ResolveBtn sends the slot contents to the server and locks the
 * panel through m_enable. Update polls the static reply fields g_reciveresovel and g_result, which
 * are filled elsewhere. On result 1 the progress bar fills through an Invoke chain, and
 * FinishFejie then shows the rewards listed in g_basid and g_nums. The static
 * C_ForgeMonoManager.g_clickdata and g_clicktype carry the item being moved and the target slot
 * between the list, the slot widgets and this class.
 */
using System;
using Sfs2X.Entities.Data;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class C_ResolvePanelMonomanager : MonoBehaviour
{
    /// <summary>
    /// One entry per slot, null when empty; Awake fixes the size at six, so m_drops and m_moves
    /// must have at most six entries.
    /// </summary>
    public C_PackData[] m_droppacks;
    public C_Resolve_Drop[] m_drops;

    /// <summary>
    /// Icons that fly from a slot to m_endposition when items are collected; hidden again by Update
    /// on arrival.
    /// </summary>
    public C_Resolve_Drop[] m_moves;

    public C_Resolve_RightManager m_rightmanger;
    public UISprite m_process;
    public UISprite m_btn_bg;
    public GameObject m_fentip;
    public C_LingPack[] m_lingpacks;

    /// <summary>
    /// Set when the breakdown reply arrives, together with g_result, and g_basid and g_nums for the
    /// rewards; Update consumes the flag once.
    /// </summary>
    public static bool g_reciveresovel = false;
    public static int g_result = -1;
    /// <summary>
    /// Reward item ids and their counts, read pairwise by index in FinishFejie, so both lists must
    /// be the same length.
    /// </summary>
    public static List<int> g_basid = new List<int>();
    public static List<int> g_nums = new List<int>();

    /// <summary>
    /// Tells the waitsecond coroutine that g_clickdata has been used or is still needed, so it
    /// clears the flag instead of the click data.
    /// </summary>
    bool m_dropother = false;
    /// <summary>
    /// False from ResolveBtn until Update receives the reply. The window's tab buttons and Hide
    /// read it as a lock.
    /// </summary>
    public bool m_enable = true;
    bool m_finsiresovel = false;

    bool m_iswaite = false;
    float m_waitetime = 0;
    float nowcoutn = 0;

    Vector3[] m_startpositions;
    Vector3 m_endposition = new Vector3(330f, -260f, 0);
    void Awake()
    {
        m_droppacks = new C_PackData[6];
        m_startpositions = new Vector3[6];
        for (int i = 0; i < m_moves.Length; i++)
        {
            // Remembers each fly icon's layout position so ReciveItem can restart it from the same
            // slot.
            m_startpositions[i] = m_moves[i].transform.localPosition;
            m_moves[i].gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (g_reciveresovel)
        {
            // Any reply closes the wait dialog and clears the flag, so one reply is handled once.
            C_WaiteControl.HideDialog();
            m_iswaite = false;
            m_waitetime = 0;
            g_reciveresovel = false;
            if (g_result == 1)
            {
                // Result 1 starts the bar from zero; m_enable is restored only when FinishFejie
                // ends the fill.
                nowcoutn = 0;
                G_MusicManager.playEffectMusic("sys114", true, false, 0, 0);
                showprocess();
            }
            else if (g_result == 2)
            {

                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"));
                m_enable = true;
            }
            else
            {
                // Any result other than 1 or 2 re-enables the panel and raises a guide break line.
                m_enable = true;
                C_NewbieGuideManager.SetBreakLine(2, "15");
            }
        }
        for (int i = 0; i < m_moves.Length; i++)
        {
            // Unity's Vector3 equality is approximate, so a finished position tween counts as
            // arrived even with tiny float error.
            if (m_moves[i].gameObject.activeSelf && m_moves[i].transform.localPosition == m_endposition)
            {
                m_moves[i].gameObject.SetActive(false);
            }
        }
    }
    public void show()
    {
        this.gameObject.SetActive(true);
        m_fentip.SetActive(false);
        // Passes this panel's drag and click handlers to the list; the final 1 is the list's mode
        // value.
        m_rightmanger.RefreshData(packdown, packup, packclick, dropother, 1);
        for (int i = 0; i < m_drops.Length; i++)
        {
            // Each slot is told its index so its click and drop events can report which slot they
            // hit.
            m_drops[i].Init(i, dropother, dropremove);
            m_drops[i].SetData(null);
            m_droppacks[i] = null;
        }
        m_process.fillAmount = 0;
        m_btn_bg.spriteName = "fenjie_btn_02";
    }


    public void hide()
    {
        C_ForgeMonoManager.g_clickdata = null;
        this.gameObject.SetActive(false);
    }
    //单击列表中的某个物品
    public void packclick()
    {
        if (!m_enable)
        {
            return;
        }

        if (CheckResolve())
        {
            Z_Equip itemObj = C_ForgeMonoManager.g_clickdata.m_itemobj.Item as Z_Equip;
            string chstr = string.Empty;
            bool isTip = false;

            //检测分解的道具是否有镶嵌的道具
            chstr = Z_Tools.getDestroyEquipTipStr(1, itemObj.EnhancedLevel, itemObj.aoyi_tao_id, itemObj.Groove_Soul_Array);

            if (string.IsNullOrEmpty(chstr))
            {
                isTip = false;
            }
            else
            {
                isTip = true;
            }
            if (isTip)
            {
                Z_BaseTip01.ShowBaseTip01(tipstreagth, Noqueren, chstr, null, UIWidget.Pivot.Left);
            }
            else
            {
                //关联道具分解提示
                Z_Equip_data data = C_ForgeMonoManager.g_clickdata.m_itemobj.Data as Z_Equip_data;
                // Ranks C and C_Plus are placed without asking; any higher rank opens a
                // confirmation with the item name put in place of [XXX].
                if (data.Rank == (int)E_EquipRank.C || data.Rank == (int)E_EquipRank.C_Plus)
                {
                    tipstreagth();
                }
                else
                {
                    // Set before the dialog opens so the waitsecond coroutine from packup keeps
                    // g_clickdata for the confirm handler.
                    m_dropother = true;
                    string msg = Z_Tools.ui_chars_get("xxxshigaojizhuangbeishifouchaijie");
                    string name = Z_Tools.GetGoodsNameByID(C_ForgeMonoManager.g_clickdata.m_itemobj.basicID, true);
                    msg = msg.Replace("[XXX]", name);

                    C_AffirmManager.ShowAffirm(msg, tipstreagth, Noqueren,
                    string.Empty, string.Empty, true);
                }
            }
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipPopEquipInfo(1, C_ForgeMonoManager.g_clickdata.m_PID);
        }
    }

    public void Noqueren()
    {
        // Cancel drops the selection so nothing is placed later.
        C_ForgeMonoManager.g_clickdata = null;
    }

    public void tipstreagth()
    {
        if (!m_enable)
        {
            return;
        }
        // Picks the first empty slot, e.g. slots 0 to 2 filled gives 3. With all six filled, the
        // index stays at 5 and the item replaces what slot 5 held.
        int index = m_droppacks.Length - 1;
        for (int i = 0; i < m_droppacks.Length; i++)
        {
            if (m_droppacks[i] == null)
            {
                index = i;
                break;
            }
        }
        C_ForgeMonoManager.g_clicktype = index;
        dropother();
    }

    public void packdown()
    {
        m_rightmanger.EnableSpringPanel();
        // Shows the dragged item's icon and level frame on the cursor while the press lasts.
        UIAtlas atlas = Z_Tools.GetUIAtlasByName(C_ForgeMonoManager.g_clickdata.m_atlasname);
        C_ItemCursor.Set(atlas, C_ForgeMonoManager.g_clickdata.m_IcoName, "itemstate_" + C_ForgeMonoManager.g_clickdata.m_itemlv);
    }
    public void packup()
    {
        C_ItemCursor.Clear();
        // Waiting 0.2 s lets a drop or click handler claim g_clickdata before it is cleared.
        StartCoroutine("waitsecond");
    }

    IEnumerator waitsecond()
    {
        yield return new WaitForSeconds(0.2f);
        if (m_dropother)
        {
            m_dropother = false;
        }
        else
        {
            C_ForgeMonoManager.g_clickdata = null;
        }
    }

    #region 装备拖动逻辑

    public void dropother()
    {
        if (!m_enable)
        {
            return;
        }
        if (m_finsiresovel)
        {
            return;
        }
        m_dropother = true;
        // g_clicktype is the target slot index, set by the slot widget or tipstreagth before this
        // runs.
        m_droppacks[C_ForgeMonoManager.g_clicktype] = C_ForgeMonoManager.g_clickdata;
        m_drops[C_ForgeMonoManager.g_clicktype].SetData(C_ForgeMonoManager.g_clickdata);
        List<string> checklist = new List<string>();
        for (int i = 0; i < m_droppacks.Length; i++)
        {
            if (m_droppacks[i] != null)
            {
                checklist.Add(m_droppacks[i].m_PID);
            }
        }
        // The list is rebuilt from every filled slot, so the button is lit whenever at least one
        // item is placed.
        if (checklist.Count > 0)
        {
            m_btn_bg.spriteName = "fenjie_btn_01";
        }
        m_rightmanger.ReFreshNumber(checklist);
        // The selection is consumed, so a later drop without a new drag does nothing.
        C_ForgeMonoManager.g_clickdata = null;
    }
    public void dropremove()
    {
        if (!m_enable)
        {
            return;
        }
        // In the finished state a slot click collects the results instead of emptying that slot.
        if (m_finsiresovel)
        {
            ReciveItem();
        }
        else
        {
            if (m_droppacks[C_ForgeMonoManager.g_clicktype] != null)
            {
                m_droppacks[C_ForgeMonoManager.g_clicktype] = null;
                m_drops[C_ForgeMonoManager.g_clicktype].SetData(null);
                List<string> checklist = new List<string>();
                for (int i = 0; i < m_droppacks.Length; i++)
                {
                    if (m_droppacks[i] != null)
                    {
                        checklist.Add(m_droppacks[i].m_PID);
                    }
                }
                // When the last item is removed the button goes back to its unlit sprite, and any
                // guide frame next to it is hidden.
                if (checklist.Count == 0)
                {
                    m_btn_bg.spriteName = "fenjie_btn_02";
                    var guideframe = m_btn_bg.transform.parent.FindChild("guideframe");
                    if (null != guideframe)
                    {
                        guideframe.gameObject.SetActive(false);
                    }
                }
                m_rightmanger.ReFreshNumber(checklist);

            }
        }

    }

    public bool CheckResolve()
    {
        if (!m_enable)
        {
            return false;
        }

        if (m_finsiresovel)
        {
            return false;
        }
        return true;
    }

    public void ResolveBtn()
    {
        C_ItemCursor.Clear();
        //分解按钮
        if (!m_enable)
        {
            return;
        }
        if (m_finsiresovel)
        {
            ReciveItem();
        }
        else
        {
            // With no item placed the click does nothing and the panel stays enabled.
            List<string> checklist = new List<string>();
            for (int i = 0; i < m_droppacks.Length; i++)
            {
                if (m_droppacks[i] != null)
                {
                    checklist.Add(m_droppacks[i].m_PID);
                }
            }
            if (checklist.Count == 0)
            {
                return;
            }
            // One entry per slot in slot order, with an empty string for gaps, e.g. items in slots
            // 0 and 2 give [pidA, "", pidB, "", "", ""].
            ISFSArray array = new SFSArray();
            for (int i = 0; i < m_droppacks.Length; i++)
            {
                if (m_droppacks[i] != null)
                {
                    array.AddUtfString(m_droppacks[i].m_PID);
                }
                else
                {
                    array.AddUtfString(string.Empty);
                }
            }
            NetworkManager.getInstants().DiscomposeEquip(array);
            C_WaiteControl.ShowDialog();
            m_waitetime = 0;
            m_iswaite = true;
            // Locks the panel until Update receives the server reply.
            m_enable = false;
        }

    }
    #endregion


    public void FinishFejie()
    {
        for (int i = 0; i < m_droppacks.Length; i++)
        {
            if (m_droppacks[i] != null)
            {
                m_drops[i].SetData(null);
                m_droppacks[i] = null;
            }
        }
        m_rightmanger.RefreshData(packdown, packup, packclick, dropother, 1);
        nowcoutn = 0;
        m_process.fillAmount = nowcoutn;
        for (int i = 0; i < m_lingpacks.Length; i++)
        {
            m_lingpacks[i].gameObject.SetActive(false);
        }
        // The reward row's parent is shifted left by item count: one item at x -55, two at -103,
        // three at -150; four or more sit at -150 raised to y 75.
        if (g_basid.Count == 1)
        {
            m_lingpacks[0].transform.parent.localPosition = new Vector3(-55f, 40f, 0);
        }
        else if (g_basid.Count == 2)
        {
            m_lingpacks[0].transform.parent.localPosition = new Vector3(-103f, 40f, 0);
        }
        else if (g_basid.Count == 3)
        {
            m_lingpacks[0].transform.parent.localPosition = new Vector3(-150f, 40f, 0);
        }
        else
        {
            m_lingpacks[0].transform.parent.localPosition = new Vector3(-150f, 75f, 0);
        }
        // Needs at least g_basid.Count reward packs; packs past that count stay hidden from the
        // loop above.
        for (int i = 0; i < g_basid.Count; i++)
        {
            m_lingpacks[i].gameObject.SetActive(true);
            m_lingpacks[i].show(g_basid[i], g_nums[i]);
            m_lingpacks[i].setresolve();

        }
        m_fentip.SetActive(true);
        m_btn_bg.spriteName = "fenjie_btn_02";
        // The panel unlocks here, after the bar has filled, not when the reply arrives.
        m_enable = true;
    }
    public void fenhide()
    {
        m_fentip.SetActive(false);
    }
    public void fenjie()
    {
        nowcoutn = 0;

        for (int i = 0; i < m_droppacks.Length; i++)
        {
            if (m_droppacks[i] != null)
            {
                // Squashes each filled slot's x scale from 1 to 0 over 0.5 s; fanhui, invoked at
                // 0.5 s, restores it.
                Z_Tools.playScaleAnim(m_drops[i].gameObject, 0.5f, new Vector3(1f, 1, 1), new Vector3(0, 1, 1));
            }
        }
        // The progress fill starts one frame later and then reschedules itself.
        Invoke("showprocess", Time.deltaTime);
        Invoke("fanhui", 0.5f);
    }
    public void fanhui()
    {
        for (int i = 0; i < m_droppacks.Length; i++)
        {
            if (m_droppacks[i] != null)
            {
                Z_Tools.playScaleAnim(m_drops[i].gameObject, 0.5f, new Vector3(0, 1, 1), new Vector3(1f, 1, 1));
            }
        }
    }
    public void showprocess()
    {
        // Each step adds the last frame time, so the bar fills in about one second, e.g. about 60
        // steps at 60 fps, then FinishFejie runs once.
        nowcoutn += Time.deltaTime;
        m_process.fillAmount = nowcoutn;
        if (nowcoutn >= 1)
        {
            nowcoutn = 1;
            FinishFejie();
        }
        else
        {
            // Invoke by method name reschedules the next step after one frame's time.
            Invoke("showprocess", Time.deltaTime);
        }
    }
    public void ReciveItem()
    {
        for (int i = 0; i < m_droppacks.Length; i++)
        {
            if (m_droppacks[i] != null)
            {
                m_drops[i].SetData(null);
                m_moves[i].gameObject.SetActive(true);
                m_moves[i].SetData(m_droppacks[i]);
                m_moves[i].transform.localPosition = m_startpositions[i];
                // Each collected item flies for 1 s from its slot's recorded start to
                // m_endposition; Update hides it on arrival.
                Z_Tools.playPositionAnim(m_moves[i].gameObject, 1, m_moves[i].transform.localPosition, m_endposition);
            }
        }
        for (int i = 0; i < m_droppacks.Length; i++)
        {
            m_droppacks[i] = null;
        }
        m_rightmanger.RefreshData(packdown, packup, packclick, dropother, 1);
        // Slots are emptied and the list reloaded before the finished state ends, so new items can
        // be placed.
        m_finsiresovel = false;
    }


}

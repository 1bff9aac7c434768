/*
 * Keeps a pool of ten leaderboard rows under a UITable. The first show creates rows from a prefab,
 * and later calls refill the same ten. Entries fill rows from the top and the rest are blanked as
 * empty slots. Then the selection is cleared, the caller's callback runs and the table is re-laid
 * out. Awake records the starting position and clip range, and the shuaxin coroutine restores them
 * after a re-layout. showselect forwards to every row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class C_Jiange_packs : UnityEngine.MonoBehaviour
{
    public UIDraggablePanel m_dragpanel;
    public UITable m_table;

    private UnityEngine.GameObject m_packprefab;
    private List<UnityEngine.GameObject> m_childs = new List<UnityEngine.GameObject>();

    // 保存最原始的坐标和显示区域
    private UnityEngine.Vector3 m_localposition;
    /// <summary>
    /// The clip range is captured only when a UIPanel is present, but shuaxin reads the UIPanel
    /// without a null check.
    /// </summary>
    private UnityEngine.Vector4 m_cliprange;


    private void Awake()
    {
        m_localposition = this.transform.localPosition;
        UIPanel paneltemp = this.GetComponent("UIPanel") as UIPanel;
        if (null != paneltemp)
        {
            m_cliprange = paneltemp.clipRange;
        }
    }

    private List<C_Jiange_RankInfo> m_showlist = new List<C_Jiange_RankInfo>();
    private List<C_Jiange_pack> m_showpacklist = new List<C_Jiange_pack>();

    /// <summary>
    /// A pool count of exactly 10 means reuse. For example, a first call with 7 entries creates 7
    /// filled rows and 3 empty ones; a later call with 4 entries refills rows 0-3 and blanks rows
    /// 4-9. The pool logic expects at most ten entries per call.
    /// </summary>
    public List<UnityEngine.GameObject> show(List<C_Jiange_RankInfo> showlist, System.Action mouseclick, bool onepage)
    {
        m_showlist.Clear();
        for (int i = 0; i < showlist.Count; i++)
        {
            m_showlist.Add(showlist[i]);
        }
        if (null == m_packprefab)
        {
            // The row prefab is loaded once and kept for later calls.
            m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Pack/jiangeitem");
        }
        // The selection is cleared before the callback runs, so C_JianGe_RankManager.select
        // returns without opening its popup.
        C_JianGe_RankManager.g_select_rankinfo = null;
        //逐个添加
        for (int i = 0; i < m_showlist.Count; i++)
        {
            //创建展示信息
            C_Jiange_RankInfo data_temp = m_showlist[i];
            // 判断pool里面有没有该道具
            if (m_childs.Count == 10)
            {
                m_showpacklist[i].show(data_temp, mouseclick);
                continue;
            }
            UnityEngine.GameObject pack = UnityEngine.Object.Instantiate(m_packprefab, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity) as UnityEngine.GameObject;
            pack.transform.name = "pack" + i;
            pack.transform.parent = this.transform;
            // New rows start far off-screen, until the table reposition moves them into place.
            pack.transform.localPosition = new UnityEngine.Vector3(-10000f, -10000f, 0f);
            pack.transform.localScale = UnityEngine.Vector3.one;
            C_Jiange_pack anjiangePack = pack.GetComponent<C_Jiange_pack>();
            anjiangePack.show(data_temp, mouseclick);
            m_childs.Add(pack);
            m_showpacklist.Add(anjiangePack);
        }
        // Fills the slots left after the entries, so the page always shows ten rows.
        for (int i = showlist.Count; i < 10; i++) // 小于默认容器显示的量
        {
            if (m_childs.Count == 10)
            {
                m_showpacklist[i].showkong(i, mouseclick, onepage);
                continue;
            }
            UnityEngine.GameObject pack = UnityEngine.Object.Instantiate(m_packprefab, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity) as UnityEngine.GameObject;
            pack.transform.name = "pack" + i;
            pack.transform.parent = this.transform;
            pack.transform.localPosition = new UnityEngine.Vector3(-10000f, -10000f, 0f);
            pack.transform.localScale = UnityEngine.Vector3.one;
            C_Jiange_pack anjiangePack = pack.GetComponent<C_Jiange_pack>();
            anjiangePack.showkong(i, mouseclick, onepage);
            m_childs.Add(pack);
            m_showpacklist.Add(anjiangePack);
        }
        // The callback runs once, after every row is filled.
        mouseclick.Invoke();
        // Asks the NGUI table to lay out its children again.
        m_table.repositionNow = true;
        return m_childs;
    }

    public IEnumerator shuaxin()
    {
        yield return new WaitForSeconds(0.1f); //为了保证lockpack刷新完毕
        m_table.repositionNow = true;
        yield return new WaitForSeconds(0.2f);
        // After the table has settled, the clipping is recomputed and the panel's position and
        // clip range are put back to their Awake values.
        m_dragpanel.repositionClipping = true;
        this.transform.localPosition = m_localposition;
        UIPanel paneltemp = this.GetComponent("UIPanel") as UIPanel;
        paneltemp.clipRange = m_cliprange;
    }

    public void showselect()
    {
        for (int i = 0; i < m_showpacklist.Count; i++)
        {
            m_showpacklist[i].showselect();
        }
    }

    public void EnableSpringPanel()
    {
        // Springs the draggable panel back inside its bounds.
        m_dragpanel.RestrictWithinBounds(true);
    }
}

/*
 * Keeps a pooled row of group tabs in sync with the current holy-battle group count and slides the
 * row into place. Tabs are created on demand, reused on later calls, and hidden when there are
 * fewer groups than tabs. setselect forwards the chosen index to every tab.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_ZuPacks : MonoBehaviour
{


    public UIDraggablePanel m_dragpanel;
    public UITable m_table;
    private GameObject m_packprefab;
    private List<C_ZuPack> m_showpacklist = new List<C_ZuPack>();
    /// <summary>
    /// The position recorded in Awake is the rest position that shuaxin springs back to.
    /// </summary>
    private Vector3 m_localposition;
    /// <summary>
    /// When set before a refresh, the row springs to x -984 once instead of to its rest position.
    /// </summary>
    public bool m_ismoveend;


    void Awake()
    {
        m_localposition=this.transform.localPosition;
    }


    /// <summary>
    /// The pool only grows, so for 5 groups after an earlier 8, tabs 0 to 4 are shown and 5 to 7
    /// are hidden.
    /// </summary>
    public void show()
    {
        int groupCount = GL_HolyBattleManager.GetInstance().currentHolyBattle.GetGrops().Count;

        for (int i = 0; i < groupCount; ++i)
        {
            if (i >= m_showpacklist.Count)
            {
                // The tab prefab is loaded once, on the first tab that needs creating.
                if (null == m_packprefab)
                {
                    m_packprefab = Z_Tools.LoadResourcesPrefab("UI/FengSheng/zupack");
                }
                GameObject bao = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
                bao.transform.name = "zupack" + i;
                bao.transform.parent = m_table.transform;
                // New tabs start far off to the right until the table repositions them.
                bao.transform.localPosition = new Vector3(10000, -15, -2);
                bao.transform.localScale = Vector3.one;
                C_ZuPack lb = bao.GetComponent<C_ZuPack>();

                m_showpacklist.Add(lb);

            }
            m_showpacklist[i].show(i);
        }

        for (int i = groupCount; i < m_showpacklist.Count; ++i)
        {
            m_showpacklist[i].hide();
        }

        m_table.repositionNow = true;
        // The spring starts 0.2 seconds later, after the table has had time to lay out the tabs.
        Invoke("shuaxin", 0.2f);
    }


    /// <summary>
    /// Consumes m_ismoveend, so only the first refresh after it is set springs to -984.
    /// </summary>
    public void shuaxin()
    {
        if (m_ismoveend)
        {
            m_ismoveend = false;
            SpringPanel.Begin(this.gameObject, new Vector3(-984, m_localposition.y, m_localposition.z), 13);
        }
        else
            SpringPanel.Begin(this.gameObject, m_localposition, 13);
    }

    public void setselect(int index)
    {
        for (int i = 0; i < m_showpacklist.Count; ++i)
        {
            m_showpacklist[i].setselect(index);
        }
    }

}

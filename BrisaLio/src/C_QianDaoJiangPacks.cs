/*
 * Keeps a pooled list of C_QianDaoJiangPack cells under a UITable. show creates cells from a
 * prefab only when the list is too short, fills the first N cells and hides the rest. It then asks
 * the table to reposition and, 0.2 s later, springs the panel back to its Awake position.
 * GetJiangCount counts the visible cells that are still usable.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_QianDaoJiangPacks : MonoBehaviour {

    public UIDraggablePanel m_dragpanel;
    public UITable m_table;

    private GameObject m_packprefab;
    private Vector3 m_localposition;

    private List<C_QianDaoJiangPack> m_showpacklist = new List<C_QianDaoJiangPack>();


    void Awake()
    {
        // Captured once, so every shuaxin call returns the scroll to this starting position.
        m_localposition = transform.localPosition;
        
    }


    public void show(List<int> qianawardlist, QiandaoData qiandao,int zongcishu)
    {
        string datastring = qiandao.getAward_days();
        // The number of values in the award-days string sets how many cells show, and each value
        // becomes that cell's threshold; qianawardlist needs at least as many entries.
        int[] datas = Z_Tools.SplitStringToIntArray(datastring);
        int showcount = datas.Length;
        for (int i = 0; i < showcount; i++)
        {
            if (i >= m_showpacklist.Count)
            {
                if (null == m_packprefab)
                {
                    m_packprefab = Z_Tools.LoadResourcesPrefab("UI/LingJiang/jiang");
                }
                GameObject obj = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
                obj.transform.name = "pack" + i;
                obj.transform.parent = transform;
                // New cells start far off-screen with a fixed scale until the table lays them out.
                obj.transform.localPosition = new Vector3(-10000f, -10000f, 0f);
                obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                C_QianDaoJiangPack backpack = obj.GetComponent<C_QianDaoJiangPack>();

                m_showpacklist.Add(backpack);
            }
            m_showpacklist[i].show(i,datas[i],qiandao,zongcishu,qianawardlist[i]);
        }
        for (int i = showcount; i < m_showpacklist.Count; i++)
        {
            m_showpacklist[i].hide();
        }

        m_table.repositionNow = true;

        // shuaxin runs 0.2 s later instead of immediately after repositionNow is requested.
        Invoke("shuaxin", 0.2f);
    }

    public void shuaxin()
    {
        SpringPanel.Begin(gameObject, m_localposition, 13f);
    }

    public void setling(int index)
    {
        m_showpacklist[index].setling();
    }

    public int GetJiangCount()
    {
        int c = 0;
        for (int i = 0; i < m_showpacklist.Count; i++)
        {
            if (m_showpacklist[i].gameObject.activeSelf)
            {
                if (m_showpacklist[i].getcanling())
                {
                    c++;
                }
            }
        }
        return c;
    }

    /// <summary>
    /// Returns the first pooled cell even if it is hidden, or null before the first show.
    /// </summary>
    public C_QianDaoJiangPack getonepack()
    {
        if (m_showpacklist.Count == 0)
        {
            return null;
        }
        return m_showpacklist[0];
    }
}

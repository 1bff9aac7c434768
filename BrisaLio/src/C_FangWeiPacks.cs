/*
 * Keeps a pooled list of C_FangWeiPack rows, one per guard record. It creates rows from a lazily
 * loaded prefab only when the list grows, and hides surplus rows instead of destroying them. After
 * filling the rows, show asks the UITable to reposition and, 0.2 seconds later, springs the panel
 * back to the local position captured in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_FangWeiPacks : MonoBehaviour{

    private List<C_FangWeiPack> m_showpacklist = new List<C_FangWeiPack>();

    public UIDraggablePanel m_dragpanel;

    public UITable m_table;

    private GameObject m_packprefab;

    void Awake()
    {
        m_localposition = transform.localPosition;
    }

    public void show()
    {
        List<GuardRecord> guardrecordlist = GuardRecordDataControl.getInstance().getGuardRecordList();

        for (int i = 0; i < guardrecordlist.Count; ++i)
        {
            if (i >= m_showpacklist.Count)
            {
                if (null == m_packprefab)
                {
                    m_packprefab = Z_Tools.LoadResourcesPrefab("UI/LianQiGe/fangweipack");
                }

                GameObject buttonobj = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
                buttonobj.name = "pack" + i;
                buttonobj.transform.parent = this.transform;
                // New rows start at y -10000, out of view, until the table repositions them.
                buttonobj.transform.localPosition = new Vector3(269, -10000, 0);
                buttonobj.transform.localScale = Vector3.one;
                C_FangWeiPack temppack = buttonobj.GetComponent<C_FangWeiPack>();
                m_showpacklist.Add(temppack);
            }
            m_showpacklist[i].show(guardrecordlist[i]);
        }

        for (int i = guardrecordlist.Count; i < m_showpacklist.Count; ++i)
        {
            m_showpacklist[i].hide();
        }


        m_table.repositionNow = true;
        // Invoke finds shuaxin by its name string, so renaming that method silently stops the
        // delayed spring back.
        Invoke("shuaxin", 0.2f);
    }

    private Vector3 m_localposition;
    public void shuaxin()
    {
        SpringPanel.Begin(this.gameObject, m_localposition, 13f);
    }

    public void setling(string lingid)
    {
        for (int i = 0; i < m_showpacklist.Count; ++i)
        {
            m_showpacklist[i].setling(lingid);
        }
    }
}

/*
 * Keeps a pool of row objects under this transform. refreshlist refills the pool, hides leftover
 * rows and starts a coroutine that lays out the table. The coroutine then restores the table
 * position and clip range saved in Awake, which takes the list back to its starting scroll.
 * Selection changes are passed only to rows that are currently shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class C_ServerPacks : MonoBehaviour
{
    public UIDraggablePanel m_dragpanel;
    public UITable m_table;

    private GameObject m_packprefab;
    private List<C_ServerPack> m_packs = new List<C_ServerPack>();
    /// <summary>
    /// Saved once in Awake. gridrefresh restores them after every refresh.
    /// </summary>
    private Vector3 m_oldposition;
    private Vector4 m_oldcliprange;
    private bool m_iswaite;
    private float m_waitetime;

    void Awake()
    {
        m_oldposition = m_table.transform.localPosition;
        UIPanel temppanel = m_table.GetComponent("UIPanel") as UIPanel;
        m_oldcliprange = temppanel.clipRange;
    }

    //显示
    public void show()
    {
    }
    //隐藏
    public void hide()
    {
    }
    //刷新列表
    public void refreshlist(List<Zone> zonelist)
    {
        
        //调整显示项的数量.从C_ServerPack预设体瞬间复制生成gm和其他Widget, 并拖到C_ServerPacks对象下。并放到C_ServerPack列表容器中
            int length = zonelist.Count;
            // Rows are reused by index. With 5 existing rows and 7 zones, rows 0 to 4 are refilled
            // and 2 new ones are created.
            for (int i = 0; i < length; i++)
            {
                if (i >= m_packs.Count)
                {
                    if (null == m_packprefab)
                    {
                        // The prefab is loaded on first need and then cached for later growth.
                        m_packprefab = Z_Tools.LoadResourcesPrefab("UI/MainMenu/serverpack");
                    }
                    GameObject cp = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
                    cp.transform.name = "friend" + i;
                    cp.transform.parent = this.transform;
                    // New rows sit far off-screen until the table repositions them.
                    cp.transform.localPosition = new Vector3(-10000, -10000, 0f);
                    cp.transform.localScale = Vector3.one;
                    C_ServerPack temp = cp.GetComponent<C_ServerPack>();
                    m_packs.Add(temp);
                }

                m_packs[i].show(zonelist[i]);
            }
            //隐藏多余的项目显示 
            for (int i = length; i < m_packs.Count; i++)
            {
                m_packs[i].hide();
            }

            // Started by name, so it runs as a coroutine after refreshlist returns.
            StartCoroutine("gridrefresh");

        
    }
    public IEnumerator gridrefresh()
    {
        // Layout is asked for 0.1 s after the rows are filled. The position and clip range are
        // reset 0.2 s after that, once the repositioning has been requested.
        yield return new WaitForSeconds(0.1f);
        m_table.repositionNow = true;
        yield return new WaitForSeconds(0.2f);
        m_dragpanel.repositionClipping = true;
        m_table.transform.localPosition = m_oldposition;
        
        UIPanel paneltemp = m_table.GetComponent("UIPanel") as UIPanel;
        paneltemp.clipRange = m_oldcliprange;

    }
    //选择项改变 调用所有子项的setselect方法
    public void setselect(Zone selectzone)
    {
        for (int i = 0; i < m_packs.Count; i++)
        {
            // Hidden rows still hold zones from earlier refreshes, so only active rows are
            // updated.
            if (m_packs[i].gameObject.activeSelf)
            {
                m_packs[i].setselect(selectzone);
            }
        }
    }
}

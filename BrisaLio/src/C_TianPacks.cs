/*
 * Lays out one cell per day of the given month from a pool of C_TianPack objects under a UITable,
 * creating cells from a prefab only when needed and hiding any left over. Each cell gets its date,
 * an entry from qiandaos, and the item id, count and badge value at its own position. The table
 * then repositions, and shuaxin springs the panel to a height chosen from the current day.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class C_TianPacks : MonoBehaviour {

    public UIDraggablePanel m_dragpanel;
    public UITable m_table;

    private GameObject m_packprefab;
    private Vector3 m_localposition;
    private float m_addy;

    private List<C_TianPack> m_showpacklist = new List<C_TianPack>();
    

    void Awake()
    {
        m_localposition = transform.localPosition;
    }


    public void show(int year,int month,int day,List<int> qiandaos, List<int> basids, List<int> nums,List<int> vips)
    {
        DateTime start = new DateTime(year, month, 1);
        int starttian = 0;
        // With starttian and remainday at 0, the cell count equals the days in the month (28 to
        // 31), and the walk starts on day 1.
        int alldays = DateTime.DaysInMonth(year, month);
        start = start.AddDays(-starttian);
        int tianshu = starttian + alldays;

        int remainday = 0;
        int showday = tianshu + remainday;

        int index = 0;
        for (int i = 0; i < showday; i++)
        {
            if (i >= m_showpacklist.Count)
            {
                if (null == m_packprefab)
                {
                    m_packprefab = Z_Tools.LoadResourcesPrefab("UI/LingJiang/tian");
                }
                GameObject obj = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
                obj.transform.name = "pack" + i;
                obj.transform.parent = transform;
                obj.transform.localPosition = new Vector3(-10000f, -10000f, 0f);
                obj.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                C_TianPack backpack = obj.GetComponent<C_TianPack>();

                m_showpacklist.Add(backpack);
            }
            // index advances only while the date is in the target month and is held at the last
            // entry of qiandaos, so a shorter list repeats its last value. basids, nums and vips
            // are indexed by i and need one entry per day.
            m_showpacklist[i].show(start.Day, start.Month, day, month, qiandaos[index], basids[i], nums[i],vips[i]);
            if (start.Month == month)
            {
                index++;
                if (index == qiandaos.Count)
                {
                    index--;
                }
            }
            start = start.AddDays(1);
        }
        for (int i = showday; i < m_showpacklist.Count; i++)
        {
            m_showpacklist[i].hide();
        }

        // Days 1 to 15 spring the panel to y 115, and later days to y 180.
        if (day < 16)
        {
            m_addy = 115f;
        }
        else
        {
            m_addy = 180f;
        }

        m_table.repositionNow = true;

        Invoke("shuaxin", 0.2f);
    }

    public void shuaxin()
    {
        SpringPanel.Begin(gameObject,new Vector3(m_localposition.x,m_addy,m_localposition.z), 13f);
    }

    /// <summary>
    /// Every cell is checked, but only the one whose day equals tian changes.
    /// </summary>
    public void setqian(int tian)
    {
        for (int i = 0; i < m_showpacklist.Count; i++)
        {
            m_showpacklist[i].setqian(tian);
        }
    }

}

/*
 * Rebuilds a scrollable team list with at least 12 rows: one filled row per Team, then blank
 * placeholders up to 12. Awake must run before show, because it loads the row prefab and saves the
 * panel's local position and clip range. The shuaxin coroutine restores both after the table is
 * repositioned. m_childs holds every created row and is what show returns, while m_showpack holds
 * only filled rows, which SetBg uses to highlight the row that matches
 * C_MyTeamPanelManager.g_clickteam.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
public class C_TeamPacks : MonoBehaviour {

    public UIDraggablePanel m_dragpanel;
    public UITable m_table;

    GameObject m_packprefab;
    List<GameObject> m_childs = new List<GameObject>();
    Vector3 m_localposition;
    Vector4 m_cliprange;
    List<C_TeamPack> m_showpack = new List<C_TeamPack>();
    void Awake()
    {
        m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Team/teampack_prefab");
        m_localposition = transform.localPosition;
        UIPanel paneltemp = (object)GetComponent("UIPanel") as UIPanel;
        m_cliprange = paneltemp.clipRange;
    }
    public List<GameObject> show(List<Team> showlist,Action mousdown)
    {
        // Old rows are destroyed and both lists cleared, so repeated calls don't pile up rows.
        for(int i = 0; i< m_childs.Count; i++)
        {
            Destroy(m_childs[i]);
        }
        m_childs.Clear();
        m_showpack.Clear();
		for (int i = 0; i < showlist.Count;i++) {

            GameObject clone = (GameObject)Instantiate(m_packprefab, Vector3.zero, Quaternion.identity);
            clone.transform.name = "pack" + i;
            clone.transform.parent = transform;
            // Rows start far out of view at y -10000 until the UITable lays them out in shuaxin.
            clone.transform.localPosition = new Vector3(355, -10000, -2);
            clone.transform.localScale = Vector3.one;
            C_TeamPack clonepack = (object)clone.GetComponent("C_TeamPack") as C_TeamPack;

            clonepack.show(showlist[i],mousdown);
            // The first team becomes the default selection; with an empty list, g_clickteam keeps
            // its earlier value.
            if(i == 0)
            {
                C_MyTeamPanelManager.g_clickteam = showlist[i];
            }
            m_childs.Add(clone);
            m_showpack.Add(clonepack);
		}

        // Pads the list to 12 rows, so 3 teams get 9 placeholders and 12 or more get none.
        // Placeholders go only into m_childs, so SetBg never tints them.
        for(int i = showlist.Count ; i < 12; i ++)
        {
            GameObject clone = (GameObject)Instantiate(m_packprefab, Vector3.zero, Quaternion.identity);
            clone.transform.name = "pack" + i;
            clone.transform.parent = transform;
            clone.transform.localPosition = new Vector3(355, -10000, -2);
            clone.transform.localScale = Vector3.one;
            C_TeamPack clonepack = (object)clone.GetComponent("C_TeamPack") as C_TeamPack;
            clonepack.shownull();
            m_childs.Add(clone);
        }
        StartCoroutine("shuaxin");
        return m_childs;
    }

    public void SetBg()
    {
        for(int i=0; i<m_showpack.Count; i++)
        {
            // Matches rows by m_strTeamName, so g_clickteam must be non-null when this runs.
            if (m_showpack[i].m_data.m_strTeamName.Equals(C_MyTeamPanelManager.g_clickteam.m_strTeamName))
            {
                m_showpack[i].SetBg(1);
            }else
            {
                m_showpack[i].SetBg(3);
            }
        }
    }
    public IEnumerator shuaxin()
    {
        // Waits 0.1 s before repositioning the table, then 0.2 s more before resetting clipping,
        // then puts back the position and clip range that Awake saved.
        yield return new WaitForSeconds(0.1f);
        m_table.repositionNow = true;
        yield return new WaitForSeconds(0.2f);
        m_dragpanel.repositionClipping =  true;
        transform.localPosition = m_localposition;
        UIPanel paneltemp = (object)GetComponent("UIPanel") as UIPanel;
        paneltemp.clipRange = m_cliprange;

    }
}

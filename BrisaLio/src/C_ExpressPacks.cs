/*
 * Builds a scrollable grid of 30 packs from one prefab the first time it is shown, and afterwards
 * only toggles its own visibility. Awake records the parent's local position and clip range. show
 * creates the packs under the parent, hands each one the click callback, and then starts shuaxin.
 * shuaxin lays out the table after short delays and restores the recorded position and clip range.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_ExpressPacks : MonoBehaviour {

    public GameObject m_parent;
    public UIDraggablePanel m_dragpanel;
    public UITable m_table;
    private GameObject m_packprefab;
    private List<string> m_expresslist = new List<string>();
    private bool m_isshow = false;

    private Vector3 m_oldposition;
    private Vector4 m_oldcliprange;

    void Awake()
    {
        // Read in Awake, before any pack exists, so that shuaxin can put the scroll view back
        // where it started; m_parent must carry a UIPanel.
        m_oldposition = m_parent.transform.localPosition;
        UIPanel panel = m_parent.GetComponent("UIPanel") as UIPanel;
        m_oldcliprange = panel.clipRange;
    }

    public void show(System.Action mousedown)
    {
        // Once the packs have been built, a call only flips activity, so the packs are never
        // created twice.
        if (m_isshow)
        {
            if (gameObject.activeSelf == true)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
            }
        }
        else
        {
            gameObject.SetActive(true);

            for (int i = 1; i < 31; i++)
            {
                m_expresslist.Add("\\xl" + i);
            }
            if (null == m_packprefab)
            {
                m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Express/expresspack_prefab");
            }
            for (int i = 0; i < m_expresslist.Count; i++)
            {
                GameObject pack1 = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
                pack1.name = "express" + i.ToString();
                pack1.transform.parent = m_parent.transform;
                // Packs are parked off-screen until shuaxin makes the table reposition them.
                pack1.transform.localPosition = new Vector3(-10000, -10000);
                pack1.transform.localScale = new Vector3(50, 50, 1);
                C_ExpressPack expresspack = pack1.GetComponent("C_ExpressPack") as C_ExpressPack;
                expresspack.show((i+1).ToString(), m_expresslist[i], mousedown);
            }

            StartCoroutine("shuaxin");
            m_isshow = true;
        }
    }

    public IEnumerator shuaxin()
    {
        yield return new WaitForSeconds(0.1f);
        m_table.repositionNow = true;       
        yield return new WaitForSeconds(0.2f);
        m_dragpanel.repositionClipping = true;
        m_parent.transform.localPosition = m_oldposition;
        UIPanel paneltemp = m_parent.GetComponent("UIPanel") as UIPanel;
        paneltemp.clipRange = m_oldcliprange;
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }
}

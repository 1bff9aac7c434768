/*
 * Runs a sliding level picker with two lists. Portal buttons (C_Level_Select_Btn) are built once,
 * and level packs (C_Level_pack) are rebuilt for whichever portal is selected. Selection lives in
 * the statics g_selectid and g_selectfuben. The child buttons write these statics and then call
 * back into SetSelect or packselect, which refresh the highlights. show and hide only set flags,
 * and Update slides the panel between two local positions. OkBtn passes the chosen level name to
 * the caller's callback through C_CreateTeamPanelManager.g_showname.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;


public class C_LevelSelect : MonoBehaviour
{
    /// <summary>
    /// Portal id of the selected button. A value of 0 means nothing is selected, and SetSelect does
    /// nothing.
    /// </summary>
    public static int g_selectid = 0;
    /// <summary>
    /// Level id of the selected pack. A value of 0 makes OkBtn just hide the picker.
    /// </summary>
    public static int g_selectfuben = 0;

    public UIDraggablePanel m_btndragpanel;
    public UITable m_btntable;
    public GameObject m_btnparent;
    public UIDraggablePanel m_putongdragpanel;
    public UITable m_putongtable;
    public GameObject m_putongparent;
    public float m_speed = 0;

    GameObject m_putongpackprefab;
    GameObject m_btnprefab;

    List<C_Level_Select_Btn> m_levelselect = new List<C_Level_Select_Btn>();
    List<GameObject> m_childs = new List<GameObject>();
    List<C_Level_pack> m_packs = new List<C_Level_pack>();
    System.Action m_mouseclick;
    BoxCollider m_boxcolider;
    bool m_isstart;
    bool m_ishsow;
    private Vector3 m_oldposition;
    private Vector3 m_destpostition;
    private Vector3 m_localposition;
    private Vector4 m_cliprange;

    bool m_frist = true;

    /// <summary>
    /// Fixes the hidden position at (0,-450,-5) and the shown position at (0,0,-5). Caches the
    /// level list's start position and clip range so shuaxin can reset the scroll after each
    /// rebuild. The collider stays disabled while the picker is hidden.
    /// </summary>
    void Awake()
    {
        m_oldposition = new Vector3(0, -450f, -5f);
        m_destpostition = new Vector3(0, 0, -5f);
        m_localposition = m_putongparent.transform.localPosition;
        UIPanel paneltemp = (m_putongparent.GetComponent("UIPanel") as UIPanel);
        m_cliprange = paneltemp.clipRange;
        m_boxcolider = this.GetComponent<BoxCollider>();
        m_boxcolider.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (m_isstart)
        {
            if (m_ishsow && m_destpostition != this.transform.localPosition)
            {
                this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, m_destpostition, 
                    Time.deltaTime * m_speed);
            }

            else if (m_ishsow && m_destpostition == this.transform.localPosition)
            {
                m_isstart = false;
            }

            if (!m_ishsow && m_oldposition != this.transform.localPosition)
            {
                this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, m_oldposition, 
                    Time.deltaTime * m_speed);
            }
            else if (!m_ishsow && m_oldposition == this.transform.localPosition)
            {
                m_isstart = false;
            }

        }

    }


    /// <summary>
    /// The portal buttons are built only on the first call. Every call resets g_selectid to the
    /// first portal, so the picker always reopens on that portal before SetSelect rebuilds its
    /// levels.
    /// </summary>
    public void show(System.Action mouseclick)
    {
        m_boxcolider.enabled = true;
        m_mouseclick = mouseclick;

        if (m_frist)
        {
            Firstshow();            
        }

        ArrayList templist1 = G_LevelUIInformationControl.getInstance().getLevelUIInformationList();
        if (templist1.Count > 0)
        {
            G_LevelUIInformation temp = templist1[0] as G_LevelUIInformation;
            g_selectid = temp.getPortalID();
        }

        m_isstart = true;
        m_ishsow = true;

        SetSelect();
    }

    /// <summary>
    /// Each button is parked at (-10000,-10000) until the shuaxinbtn coroutine lets the table lay
    /// it out. The prefab is loaded only when at least one entry exists.
    /// </summary>
    public void Firstshow()
    {
        m_frist = false;
        m_levelselect.Clear();
        //显示副本地区   
        ArrayList templist = G_LevelUIInformationControl.getInstance().getLevelUIInformationList();
        if (null != templist && templist.Count > 0 && null == m_btnprefab)
        {
            m_btnprefab = Z_Tools.LoadResourcesPrefab("UI/Team/level_btn");
        }

        for (int m = 0; m < templist.Count; m++)
        {
            G_LevelUIInformation levelinfo = templist[m] as G_LevelUIInformation;
            if (m == 0)
            {
                g_selectid = levelinfo.getPortalID();
            }
            GameObject levelobj = Instantiate(m_btnprefab, Vector3.zero, Quaternion.identity) as GameObject;
            levelobj.transform.name = "fuben" + m;
            levelobj.transform.parent = m_btnparent.transform;
            levelobj.transform.localPosition = new Vector3(-10000f, -10000f, 0f);
            levelobj.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            C_Level_Select_Btn ctrl = levelobj.GetComponent<C_Level_Select_Btn>();
            ctrl.show(levelinfo.getPortalID(), SetSelect);
            m_levelselect.Add(ctrl);
        }

        StartCoroutine("shuaxinbtn");
    }

    /// <summary>
    /// Highlights the button whose id matches g_selectid, then rebuilds the level packs for that
    /// portal.
    /// </summary>
    public void SetSelect()
    {
        if (g_selectid == 0)
            return;

        for (int n = 0; n < m_levelselect.Count; n++)
        {
            m_levelselect[n].SetSelect(g_selectid);
        }
        showfuben();
    }

    /// <summary>
    /// Destroys the previous packs and then keeps only the open levels that belong to the selected
    /// portal. Ids are matched by their string form and kept in open-level order. For example, open
    /// levels {101,205,307} and portal levels {307,101} give {101,307}. The first kept level
    /// becomes g_selectfuben.
    /// </summary>
    public void showfuben()
    {
        for (int n = 0; n < m_childs.Count; n++)
        {
            Destroy(m_childs[n]);
        }
        m_childs.Clear();
        m_packs.Clear();
        ArrayList templist = Z_Player_Manager.getInstants().getLevelStateData().getAllOpenLevel();
        ArrayList tmeplist2 = G_LevelUIInformationControl.getInstance().getLevelListForPortalID(g_selectid);

        ArrayList templist3 = new ArrayList();

        for (int n = 0; n < templist.Count; n++)
        {
            for (int m = 0; m < tmeplist2.Count; m++)
            {
                if (templist[n].ToString().Equals(tmeplist2[m].ToString()))
                {
                    templist3.Add(templist[n]);
                    break;
                }
            }
        }
        if (templist3.Count > 0 && null == m_putongpackprefab)
        {
            m_putongpackprefab = Z_Tools.LoadResourcesPrefab("UI/Team/level_pack");
        }
        for (int n = 0; n < templist3.Count; n++)
        {
            // This unboxing cast requires the open-level list to hold boxed ints.
            int level_id = (int)templist3[n];
            if (n == 0)
                g_selectfuben = level_id;
            C_Level_Status temp = C_Level_Status_Control.getInstance().getLevelStatusForID(level_id);
            GameObject levelobj = Instantiate(m_putongpackprefab, Vector3.zero, Quaternion.identity) as GameObject;
            levelobj.transform.name = "fuben" + n;
            levelobj.transform.parent = m_putongparent.transform;
            levelobj.transform.localPosition = new Vector3(-10000f, -10000f, 0f);
            levelobj.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            ArrayList templist1 = temp.getLevelIconResource();
            string gonggaoname = C_Level_Status_Control.getInstance().GetLevelNameByLevelID(level_id);
            C_Level_pack levelpack = levelobj.GetComponent<C_Level_pack>();
            levelpack.show(level_id, packselect);
            m_packs.Add(levelpack);
            m_childs.Add(levelobj);
        }
        packselect();
        StartCoroutine("shuaxin");
    }

    public void packselect()
    {
        if (g_selectfuben == 0)
            return;
        for (int n = 0; n < m_packs.Count; n++)
        {
            m_packs[n].SetSelect(g_selectfuben);
        }
    }

    /// <summary>
    /// This method does not hide the picker itself. When a level is chosen, hiding is left to the
    /// callback given to show, as fubenclick does.
    /// </summary>
    public void OkBtn()
    {
        if (g_selectfuben == 0)
        {
            hide();
            return;
        }

        C_Level_Status Levelstatus = C_Level_Status_Control.getInstance().getLevelStatusForID(g_selectfuben);

        if (m_mouseclick != null && Levelstatus!=null)
        {
            C_CreateTeamPanelManager.g_showname = Levelstatus.getLevelName();
            m_mouseclick();
           
        }
    }

    public void CancelBtn()
    {
        hide();
    }

    /// <summary>
    /// Starts the slide back to the hidden position and disables the collider so clicks pass
    /// through again.
    /// </summary>
    public void hide()
    {
        m_isstart = true;
        m_ishsow = false;
        m_boxcolider.enabled = false;
    }

    /// <summary>
    /// This is started by name, so the coroutine's name must stay "shuaxinbtn". The table is
    /// repositioned after 0.1 s and the clipping after another 0.2 s, which gives new children time
    /// to initialise first.
    /// </summary>
    public IEnumerator shuaxinbtn()
    {
        yield return new WaitForSeconds(0.1f);
        m_btntable.repositionNow = true;
        yield return new WaitForSeconds(0.2f);
        m_btndragpanel.repositionClipping = true;
    }

    /// <summary>
    /// After the layout passes, restores the cached position and clip range so that a rebuilt list
    /// starts unscrolled.
    /// </summary>
    public IEnumerator shuaxin()
    {
        yield return new WaitForSeconds(0.1f);
        m_putongtable.repositionNow = true;
        yield return new WaitForSeconds(0.2f);
        m_putongdragpanel.repositionClipping = true;
        m_putongparent.transform.localPosition = m_localposition;
        UIPanel paneltemp = (m_putongparent.GetComponent("UIPanel") as UIPanel);
        paneltemp.clipRange = m_cliprange;
    }
}

/*
 * Builds and refreshes one scrollable grid of pack cells. show destroys the previous cells and
 * instantiates one prefab per data item, plus empty padding cells up to mincount. It attaches a
 * C_Forge_Pack_MouseDown to each filled cell, then starts shuaxin to reposition the grid and
 * restore the panel. m_showlist, m_showpacklist and m_mouselist share indices for filled cells,
 * while m_childs also holds the padding after them. The shownumber overloads pass reservations to
 * each cell and set its click and move gates from the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class C_Forge_Packs : MonoBehaviour 
{
    public UIGrid m_gride;
    public UIDraggablePanel m_dragpanel;
    private GameObject m_packprefab;

    /// <summary>
    /// Holds all cells in build order: filled cells first, then padding.
    /// </summary>
    private List<GameObject> m_childs = new List<GameObject>();
    private List<C_PackData> m_showlist = new List<C_PackData>();
    private List<C_Forge_Pack> m_showpacklist = new List<C_Forge_Pack>();
    private List<C_Forge_Pack_MouseDown> m_mouselist = new List<C_Forge_Pack_MouseDown>();
    /// <summary>
    /// Position and clip range are captured at Awake so that shuaxin can restore the panel after
    /// the grid reflows.
    /// </summary>
    private Vector3 m_localposition;
    private Vector4 m_cliprange;

    void Awake()
    {
        m_localposition = this.transform.localPosition;
        UIPanel _panel = this.GetComponent("UIPanel") as UIPanel;
        m_cliprange = _panel.clipRange;
    }

    public List<GameObject> show(List<C_PackData> showlist, int type, int mincount, Action mousedown, Action mouseup, Action mouseclick, Action dropother)
    {
        // Unity's Destroy takes effect at the end of the frame, so old and new cells can briefly
        // coexist under this transform.
        for (int i = 0; i < m_childs.Count; i++)
        {
            Destroy(m_childs[i]);
        }
        m_childs.Clear();
        m_showpacklist.Clear();
        m_showlist.Clear();
        m_mouselist.Clear();

        for (int i = 0; i < showlist.Count; i++)
        {
            m_showlist.Add(showlist[i]);
        }

        // The prefab is loaded once and then reused by later show calls.
        if (null == m_packprefab)
        {
            m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Pack/forgepack");
        }
        for (int i = 0; i < showlist.Count; i++)
        {
            C_PackData _packdata = showlist[i];
            GameObject _go = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
            _go.transform.name = "pack" + i;
            _go.transform.parent = this.transform;
            // New cells start far away at -10000,-10000; the grid reposition in shuaxin moves them
            // into place.
            _go.transform.localPosition = new Vector3(-10000, -10000, 0);
            _go.transform.localScale = Vector3.one;
            C_Forge_Pack _packmonomanager = _go.GetComponent("C_Forge_Pack") as C_Forge_Pack;
            _packmonomanager.show(_packdata, type);
            C_Forge_Pack_MouseDown _mousedown = _go.AddComponent("C_Forge_Pack_MouseDown") as C_Forge_Pack_MouseDown;
            _mousedown.Init(_packdata, mousedown, mouseup, mouseclick, dropother);
            // Hold-to-drag starts disabled; shownumber enables it for cells that do not match the
            // reserved item.
            _mousedown.SetMove(false);
            m_mouselist.Add(_mousedown);

            m_childs.Add(_go);
            m_showpacklist.Add(_packmonomanager);
        }

        // Padding example: 3 items with mincount 15 add 12 empty cells named pack3 to pack14, none
        // of which gets an input handler.
        for (int i = showlist.Count; i < mincount; i++)
        {
            GameObject _go = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
            _go.transform.name = "pack" + i;
            _go.transform.parent = this.transform;
            _go.transform.localPosition = new Vector3(-10000, -10000, 0);
            _go.transform.localScale = Vector3.one;
            C_Forge_Pack _packmonomanager = _go.GetComponent("C_Forge_Pack") as C_Forge_Pack;
            _packmonomanager.showkong(type);
            m_childs.Add(_go);
        }

        // While guide 12 is showing, its frame is hidden during the rebuild and shown again at the
        // end of shuaxin.
        if (C_NewbieGuideManager.g_showguide != null && C_NewbieGuideManager.g_showguide.m_ID == 12)
        {
            if (null != C_MiddleGuide.g_guideframe)
            {
                C_MiddleGuide.g_guideframe.SetActive(false);
            }
        }

        StartCoroutine("shuaxin");

        return m_childs;
    }

    /// <summary>
    /// Blanks every filled cell whose PID equals equipid and disables its input handler. The list
    /// entries stay in place, so the indices stay aligned.
    /// </summary>
    public void RemoveEquip(string equipid, int type)
    {
        for (int i = 0; i < m_showlist.Count; i++)
        {
            if (m_showlist[i].m_PID.Equals(equipid))
            {
                m_showpacklist[i].showkong(type);
                C_Forge_Pack_MouseDown _mousedown = m_childs[i].GetComponent("C_Forge_Pack_MouseDown") as C_Forge_Pack_MouseDown;
                _mousedown.enabled = false;
                _mousedown.SetClick(false);
            }
        }
    }

    /// <summary>
    /// A matching cell loses dragging and keeps clicks only if it still shows a count; a
    /// non-matching cell regains both. The loop stops at the first cell that reports its item
    /// deleted and returns true, so the caller can rebuild the grid.
    /// </summary>
    public bool shownumber(string pid,int number)
    {
         bool deleteother = false;
        for (int i = 0; i < m_showpacklist.Count; i++)
        {
            bool _deleted = false;
            if (m_showpacklist[i].shownumber(pid,number,out _deleted))
            {
                m_mouselist[i].SetMove(false);
                if (m_showpacklist[i].m_numberlabel.text.Equals(string.Empty))
                {
                    m_mouselist[i].SetClick(false);
                }
                else
                {
                    m_mouselist[i].SetClick(true);
                }
            }
            else
            {
                m_mouselist[i].SetMove(true);
                m_mouselist[i].SetClick(true);
            }
            if (_deleted)
            {
                deleteother = true;
                break;
            }
        }
        return deleteother;
    }

    public bool shownumber(int pid, int number)
    {
        bool deleteother = false;
        for (int i = 0; i < m_showpacklist.Count; i++)
        {
            bool _deleted = false;          
            if (m_showpacklist[i].shownumber(pid, number, out _deleted))
            {
                m_mouselist[i].SetMove(false);
                if (m_showpacklist[i].m_numberlabel.text.Equals(string.Empty))
                {
                    m_mouselist[i].SetClick(false);
                }
                else
                {
                    m_mouselist[i].SetClick(true);
                }
            }
            else
            {
                m_mouselist[i].SetMove(true);
                m_mouselist[i].SetClick(true);
            }
            if (_deleted)
            {
                deleteother = true;
                break;
            }
        }
        return deleteother;
    }

    /// <summary>
    /// Each PID is tried against a cell until one matches. With an empty list, the cell is only
    /// refreshed with an empty PID and is then treated as non-matching.
    /// </summary>
    public bool shownumber(List<string> pids, int number)
    {
        bool deleteother = false;
        for (int i = 0; i < m_showpacklist.Count; i++)
        {
            bool _deleted = false;
            bool _isshow = false;
            if (pids.Count == 0)
            {
                m_showpacklist[i].shownumber(string.Empty, number, out _deleted);
            }
            else
            {

                for (int j = 0; j < pids.Count; j++)
                {
                    _isshow = m_showpacklist[i].shownumber(pids[j], number, out _deleted);
                    if (_isshow)
                    {
                        m_mouselist[i].SetMove(false);
                        if (m_showpacklist[i].m_numberlabel.text.Equals(string.Empty))
                        {
                            m_mouselist[i].SetClick(false);
                        }
                        else
                        {
                            m_mouselist[i].SetClick(true);
                        }
                        break;
                    }
                }
            }
            if (!_isshow)
            {
                m_mouselist[i].SetMove(true);
                m_mouselist[i].SetClick(true);
            }
            if (_deleted)
            {
                deleteother = true;
                break;
            }
        }
        return deleteother;
    }

    /// <summary>
    /// Copies the shared g_showtexiao flag onto the effect object of every filled cell.
    /// </summary>
    public void ShowTeXiao()
    {
        for (int i = 0; i < m_showpacklist.Count; i++)
        {
            if(C_ForgeMonoManager.g_showtexiao)
            {
                m_showpacklist[i].SetTeXiao(true);
            }
            else
            {
                m_showpacklist[i].SetTeXiao(false);
            }
        }
    }

    /// <summary>
    /// Waits 0.1 s before repositioning the grid, then another 0.2 s before restoring clipping,
    /// position and clip range, so the grid has laid out first.
    /// </summary>
    public System.Collections.IEnumerator shuaxin()
    {
        yield return new WaitForSeconds(0.1f);
        m_gride.repositionNow = true;
        yield return new WaitForSeconds(0.2f);
        m_dragpanel.repositionClipping = true;
        transform.localPosition = m_localposition;
        UIPanel paneltemp = this.GetComponent("UIPanel") as UIPanel;
        paneltemp.clipRange = m_cliprange;

        if (C_NewbieGuideManager.g_showguide != null && C_NewbieGuideManager.g_showguide.m_ID == 12)
        {
            if (null != C_MiddleGuide.g_guideframe)
            {
                C_MiddleGuide.g_guideframe.SetActive(true);
            }
        }
    }

    public void EnableSpringPanel()
    {
        m_dragpanel.RestrictWithinBounds(true);
    }
}

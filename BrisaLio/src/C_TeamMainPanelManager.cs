using UnityEngine;
using System;

/// <summary>
/// Tabbed team menu with three tabs: team, nearby users and map. Only the team tab shows
/// C_MyTeamPanelManager, and the other two hide it. The panel is shown by moving it to the origin
/// and hidden by moving it to (10000,10000), keeping its z, and shared background state is set
/// through C_CommMainbgManager.
/// </summary>
public class C_TeamMainPanelManager : MonoBehaviour 
{
    public C_MyTeamPanelManager m_teampanel;
    public UISprite[] m_menuebgs;
    public UILabel[] m_menuetitles;

    public UIButtonMessage[] m_buttonmes;

    private int m_select = 1;
    private System.Action m_mousedown;
    /// <summary>
    /// Points every button's message target at parentobj, so that its clicks are sent to that
    /// object.
    /// </summary>
    public void SetTarg(GameObject parentobj)
    {
        for (int n = 0; n < m_buttonmes.Length; n++)
        {
            m_buttonmes[n].target = parentobj;
        }
    }

    /// <summary>
    /// Stores the callback passed to the team panel and always opens on the team tab.
    /// </summary>
    public void show(System.Action mousedown)
    {
        m_mousedown = mousedown;
        C_CommMainbgManager.SetShow(0, false);
        transform.localPosition = new Vector3(0, 0, transform.localPosition.z);
        TeamBtn();
    }

    public void hide()
    {
        C_CommMainbgManager.SetHide();
        transform.localPosition = new Vector3(10000f, 10000f, transform.localPosition.z);
    }

    public void TeamBtn()
    {
        m_select = 1;
        setbg(0);
        m_teampanel.show(m_mousedown);
    }

    public void NearUserBtn()
    {
        m_select = 2;
        setbg(1);
        m_teampanel.hide();
    }

    public void MapBtn()
    {
        m_select = 3;
        setbg(2);
        m_teampanel.hide();
    }

    /// <summary>
    /// Highlights the selected tab. Every tab's background first has "1" swapped to "2" and gets
    /// the unselected label colour, position and scale. Then the tab at index has "2" swapped back
    /// to "1" and gets the selected style. For example, with index 1, "tab1" stays "tab1" and the
    /// others become "tab2".
    /// </summary>
    public void setbg(int index)
    {
        for (int n = 0; n < m_menuebgs.Length; n++)
        {
            m_menuebgs[n].spriteName =  m_menuebgs[n].spriteName.Replace("1", "2");
            m_menuetitles[n].color = Const.btn_white_label_color;
            m_menuetitles[n].transform.localPosition = Const.btn_hui_label_position;
            m_menuetitles[n].transform.localScale = Const.btn_hui_label_scal;
        }

        m_menuebgs[index].spriteName = m_menuebgs[index].spriteName.Replace("2", "1"); 
        m_menuetitles[index].color = Const.btn_yellow_label_color;
        m_menuetitles[index].transform.localPosition = Const.btn_select_label_position;
        m_menuetitles[index].transform.localScale = Const.btn_select_label_scal;
    }
}

/*
 * Shows one level entry with a name label and a background sprite. A click copies the entry's name
 * into C_CreateTeamPanelManager.g_showname and then invokes the stored callback.
 */
using UnityEngine;
using System;

public class C_Fubenpack : MonoBehaviour
{
    public UILabel m_namelabel;
    public UISprite m_bgsprite;

    private int m_levelid = 1;
    private string m_showname = string.Empty;
    private Action m_mousedown = null;

    /// <summary>
    /// The background uses one sprite when icosource equals "commonLevel" and another sprite for
    /// any other value.
    /// </summary>
    public void show(int levelid, string showname, Action mousedown, string icosource)
    {
        m_levelid = levelid;
        m_mousedown = mousedown;
        m_showname = showname;
        m_namelabel.text = showname;
        if (icosource.Equals("commonLevel"))
            m_bgsprite.spriteName = "putonguanka01";
        else
            m_bgsprite.spriteName = "teshuguanka01";
    }

    /// <summary>
    /// Turns the entry into an empty placeholder. With the callback set to null, OnClick does
    /// nothing.
    /// </summary>
    public void shownull()
    {
        m_levelid = -1;
        m_mousedown = null;
        m_showname = string.Empty;
        m_namelabel.text = string.Empty;
        m_bgsprite.spriteName = "putonguanka02";
    }


    /// <summary>
    /// g_showname is written before the callback runs, so a callback such as fubenclick can read
    /// it.
    /// </summary>
    void OnClick()
    {
        if (m_mousedown != null)
        {
            C_CreateTeamPanelManager.g_showname = m_showname;
            m_mousedown();
        }
    }
}

/*
 * Portal button in the level picker. It is enabled only when the player has at least one open
 * level under its portal. A click stores its id in C_LevelSelect.g_selectid and then calls back so
 * that the picker rebuilds.
 */
using UnityEngine;
using System.Collections;
using System;

public class C_Level_Select_Btn : MonoBehaviour
{
    public UISprite m_bg;
    public UISprite m_ico;
    private int m_id;
    private System.Action m_mouseclick;
    bool m_canclick = false;

    /// <summary>
    /// The icon sprite name is "city_" plus the id. The button stays grey and unclickable unless an
    /// open level matches one of the portal's levels by string form. The method returns on the
    /// first match.
    /// </summary>
    public void show(int id,System.Action mouseclick)
    {
        m_id = id;
        m_mouseclick = mouseclick;
        m_ico.spriteName ="city_"+ m_id;

        ArrayList templist = Z_Player_Manager.getInstants().getLevelStateData().getAllOpenLevel();
        ArrayList tmeplist2 = G_LevelUIInformationControl.getInstance().getLevelListForPortalID(m_id);

        for (int n = 0; n < templist.Count; n++)
        {
            for (int m = 0; m < tmeplist2.Count; m++)
            {
                if (templist[n].ToString().Equals(tmeplist2[m].ToString()))
                {
                    m_canclick = true;
                    m_bg.color = Color.white;
                    m_ico.color = Color.white;
                    return;
                }
            }
        }
        m_bg.color = Color.gray;
        m_ico.color = Color.gray;
    }

    /// <summary>
    /// Swaps every "1" in the background sprite name for "2" when this button is selected, and
    /// reverses the swap otherwise. For example, "bg1" becomes "bg2" for the selected id. Any other
    /// digit in the name is swapped too.
    /// </summary>
    public void SetSelect(int id)
    {
        if (m_id == id)
        {
            m_bg.spriteName =  m_bg.spriteName.Replace("1", "2");
        }
        else
        {
            m_bg.spriteName =  m_bg.spriteName.Replace("2", "1");
        }
    }

    void OnClick()
    {
        if (m_mouseclick != null && m_canclick)
        {
            C_LevelSelect.g_selectid = m_id;
            m_mouseclick();
        }
    }
}

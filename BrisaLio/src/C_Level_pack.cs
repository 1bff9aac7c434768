using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Shows one level entry in the picker: name, icon, a state badge and a quest marker. A click
/// writes C_LevelSelect.g_selectfuben and then calls back so that the selection highlight updates.
/// </summary>
public class C_Level_pack : MonoBehaviour
{
    public UISprite m_ico;
    public UISprite m_state;
    public UISprite m_renwu;
    public UILabel m_name;
    public UISprite m_selectbg;

    private int m_id;
    private System.Action m_mouseclick;

    /// <summary>
    /// Level ids that get their own icon and state sprites. CheckYuangu scans this list.
    /// </summary>
    private int[] m_yuangulist = {
        2090204,
        2090205,
        2090206,
        2090207,
        2090208
                                 };

    /// <summary>
    /// Does nothing if no level status exists for the id. Listed ids get fixed sprites. For other
    /// levels, the icon comes from element 1 of the icon resource list, and the badge comes from
    /// the level type, which hides the badge when the type is not recognised. The quest marker uses
    /// the first task for the level: type 1 gets one sprite, any other type gets a second sprite,
    /// and no task hides the marker.
    /// </summary>
    public void show(int id, System.Action mouseclick)
    {
        this.m_id = id;
        this.m_mouseclick = mouseclick;

        C_Level_Status temp = C_Level_Status_Control.getInstance().getLevelStatusForID(m_id);
        if (temp != null)
        {
            m_name.text = temp.getLevelName();
            m_name.transform.localPosition = new Vector3(0, 0, -100f);

            if (CheckYuangu(m_id))
            {
                m_ico.spriteName = "guanka_03";
                m_state.spriteName = "level_state_03";
            }
            else
            {
                if (temp.getLevelIconResource()[1].ToString().Equals("commonLevel"))
                {
                    m_ico.spriteName = "guanka_01";
                }
                else
                {
                    m_ico.spriteName = "guanka_02";
                }



                G_LevelInformation tempinfo = G_LevelInformationControl.getInstance().getLevelInformationForID(m_id);
                if (tempinfo != null)
                {
                    if (tempinfo.getLevelType().Equals("xianshiguanqia"))
                    {
                        m_state.spriteName = "level_state_02";
                    }
                    else if (tempinfo.getLevelType().Equals("tumoguanqia"))
                    {
                        m_state.spriteName = "level_state_01";
                    }
                    else
                    {
                        m_state.enabled = false;
                    }
                }
            }

            ArrayList templist = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskByLevelID(m_id);
            if (templist.Count == 0)
            {
                m_renwu.enabled = false;
            }
            else
            {
                Z_Task tempquest = templist[0] as Z_Task;
                if (tempquest.type == 1)
                {
                    m_renwu.spriteName = "zhu_ren_wu";
                }
                else
                {
                    m_renwu.spriteName = "zhi_renwu";
                }
            }
        }
    }

    /// <summary>
    /// Only the pack whose id matches shows its selection background.
    /// </summary>
    public void SetSelect(int id)
    {
        if (m_id == id)
        {
            m_selectbg.enabled = true;
        }

        else
        {
            m_selectbg.enabled = false;
        }
    }

    void OnClick()
    {
        if (m_mouseclick != null)
        {
            C_LevelSelect.g_selectfuben = m_id;
            m_mouseclick();
        }
    }

    public bool CheckYuangu(int id)
    {
        for (int n = 0; n < m_yuangulist.Length; n++)
        {
            if (id == m_yuangulist[n])
            {
                return true;
            }
        }
        return false;
    }
}

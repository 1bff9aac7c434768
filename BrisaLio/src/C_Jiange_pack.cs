/*
 * Draws one leaderboard row from a C_Jiange_RankInfo, or blanks it as an empty slot. show stores
 * the data and callback, and showkong clears them. showselect returns early when the row holds no
 * data.
 */
using System;

public class C_Jiange_pack : UnityEngine.MonoBehaviour
{

    public UILabel m_name;
    public UILabel m_ranklabel;
    public UILabel m_jifen;

    public UISprite m_rank_bg;
    public void show(C_Jiange_RankInfo showdata, System.Action mouseclick)
    {
        m_data = showdata;
        m_mouseclick = mouseclick;
        // Ranks 1 to 3 get the medal background "bg_item_no1" to "bg_item_no3"; every other rank
        // hides it.
        if (m_data.m_rank == 1 || m_data.m_rank == 2 || m_data.m_rank == 3) 
        {
            m_rank_bg.enabled = true;
            m_rank_bg.spriteName = "bg_item_no"+ m_data.m_rank;
        }
        else
        {
            m_rank_bg.enabled = false;
        }
        m_ranklabel.enabled = true;
        m_ranklabel.text = m_data.m_rank + string.Empty;
        m_name.enabled = true;
        m_name.text = m_data.m_name;
        m_jifen.enabled = true;
        // Shows the points followed by the localized "jifen" word.
        m_jifen.text = m_data.m_jifen + Z_Tools.ui_chars_get("jifen");
    }

    public void showkong(int count, System.Action mouseclick, bool onepage)
    {
        // Clearing m_data marks the slot as empty for showselect.
        m_data = null;
        m_mouseclick = mouseclick;
        m_name.enabled = false;
        m_ranklabel.enabled = false;
        m_jifen.enabled = false;
        m_rank_bg.enabled = false;
    }


    public void showselect()
    {
        if (null == m_data)
        {
            return;
        }
    }

    private C_Jiange_RankInfo m_data;
    private System.Action m_mouseclick;

}

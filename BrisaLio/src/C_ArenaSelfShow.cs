/*
 * Fills the player's own arena card from the player manager's profile and arena data. It shows the
 * avatar by profession and level, arena points against the next threshold, ranking, win rate, and
 * the arena level derived from points. Values refresh only when show is called.
 */
using UnityEngine;
using System;
public class C_ArenaSelfShow : MonoBehaviour {

    public C_UserTouXiang m_selftouxiang;
    public UISlider m_lvexpslider;
    public UILabel m_lvexplabel;
    public UILabel m_paiminglabel;
    public UILabel m_shenglvlabel; 
    public UILabel m_miaoshulabel;
    public UILabel m_arenalv;
    public void show()
    {
        m_selftouxiang.show(Z_Player_Manager.getInstants().getPlayeInfo().getProfession(), Z_Player_Manager.getInstants().getPlayeInfo().getActorlv());

        m_lvexplabel.text = Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetArenaPoint() + "/" + Arena_Data_Control.getInstance().GetNextPoint(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetArenaPoint()) ;
        // The fill is current points divided by the next threshold from Arena_Data_Control. For
        // example, 150 points with a threshold of 200 gives 0.75.
        m_lvexpslider.sliderValue = Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetArenaPoint() * 1.0f / Arena_Data_Control.getInstance().GetNextPoint(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetArenaPoint())*1.0f;
        m_paiminglabel.text = Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetRankIng() +string.Empty;
        // The localized text carries a [100] placeholder, which is replaced by the win rate
        // followed by a percent sign.
        m_miaoshulabel.text = Z_Tools.ui_chars_get("ningjibailedexiaohuoban").Replace("[100]", Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetWinRate() + "%");
        m_shenglvlabel.text = Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetWinRate() + "%";

        m_arenalv.text = Arena_Data_Control.getInstance().getLv(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetArenaPoint()) + string.Empty;
	}
}

/*
 * Drives the opponent-search panel. show displays the player's own avatar and starts a 60-second
 * countdown while the opponent slot animates. showother stops the countdown and fills in the found
 * opponent's name, profession and level. If the countdown drops below zero first, Update clears
 * the jiange manager's arena info and result and sets its g_xunzhao flag. hide deactivates the
 * panel and stops the timer.
 */
using UnityEngine;

public class C_FindJiangePerson : MonoBehaviour {

    public GameObject m_userobj;
    public GameObject m_xuningobj;
    public UILabel m_name;
    public UILabel m_lv;
    public UISprite m_profession;
    public UILabel m_timelabel;
    public UISprite m_shi;
    public UISprite m_ge;
    public UISprite m_selftouxiang;
    public UILabel m_selflv;
    public UISprite m_ohtertouxiang;
    public UILabel m_otherlv;
    public UISprite m_otherlvbg;
    public UISpriteAnimation m_othertouxianganima;
    public UISprite num_sp;
    private bool m_startdaojishi = false;
    private float m_daojishi = 4;
    private bool m_isstart = false;
    private float m_time = 60;
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (m_isstart)
        {
            // Whole seconds are split into a tens digit and a units digit, each shown as a sprite
            // named with two digits. For example, 37 seconds gives sprites 03 and 07.
            m_timelabel.text = (int)m_time + "s";
            int seconds = (int)m_time;
            int num_shi = seconds / 10;
            int num_ge = seconds % 10;
            m_shi.spriteName = string.Empty + num_shi.ToString("d2") ;
            m_ge.spriteName = string.Empty + num_ge.ToString("d2") ;
            // The digits are drawn before this check, so 0 is displayed on the frame the time
            // first goes negative, and the timeout branch fires on that same frame.
            if (m_time < 0)
            {
                m_time = 0;
                m_isstart = false;
                C_JianGeMonomanager.g_arenainfo = null;
                C_JianGeMonomanager.g_result = false;
                C_JianGeMonomanager.g_xunzhao = true;
            }
            else
            {
                m_time -= Time.deltaTime;
            }
        }
	}
    public void show()
    {
        gameObject.SetActive(true);
        num_sp.enabled = false;
        m_selftouxiang.spriteName = "icon_0" + Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
        m_selflv.text = Z_Player_Manager.getInstants().getPlayeInfo().getName(true) + " " + Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() + Z_Tools.ui_chars_get("ji");
        m_userobj.SetActive(false);
        m_xuningobj.SetActive(true);
        m_time = 60;
        m_isstart = true;
        m_othertouxianganima.enabled = true;
        m_otherlv.text = string.Empty;
        m_otherlvbg.enabled = false;
    }
    public void showother(C_Player_showInfo showinfo)
    {
        stoptime();
        m_userobj.SetActive(true);
        m_xuningobj.SetActive(false);
        m_name.text = showinfo.getM_username(true ) + " " + showinfo.getM_actorlv() + Z_Tools.ui_chars_get("ji");
        m_profession.spriteName = "com_profession_ico_0" + showinfo.getM_profession();
        m_lv.text = showinfo.getM_actorlv() + Z_Tools.ui_chars_get("jikejie").Substring(0, 1);
        m_ohtertouxiang.spriteName = "icon_0" + showinfo.getM_profession();
        m_otherlv.text = showinfo.getM_actorlv() + string.Empty;
        m_otherlvbg.enabled = true;
        m_daojishi = 4;
        m_startdaojishi = true;
    }
    public void hide()
    {
        gameObject.SetActive(false);
        stoptime();
    }
    public void stoptime()
    {
        // Setting the time to zero and clearing m_isstart stops Update before it can reach the
        // timeout branch. As a result, a found opponent or a hide never resets the jiange
        // manager's flags.
        m_time = 0;
        m_isstart = false;
        m_othertouxianganima.enabled = false;
    }
}

/*
 * Fills one row of the team list from a Team, or blanks it as a placeholder, and reports clicks on
 * it. show stores the Team and the callback; OnClick and shenqing then publish that Team through
 * C_MyTeamPanelManager.g_clickteam, and shenqing also sets C_TeamPanelManager.g_enterteam. SetBg
 * tints the background by a code: 1 green, 2 red, anything else white.
 */
using UnityEngine;
using System;
public class C_TeamPack : MonoBehaviour {

    public UISprite m_bgsprite;
	public UILabel m_copynamelabel;
	public UILabel m_lvrangelabel;
	public UILabel m_teamnamelabel;
	public UILabel m_countlabel;
    public UILabel m_autolabel;
	public UISprite m_self;
    public UISprite m_shenqing;

    public UILabel m_wu;
	public UISprite m_select;
	
	public Team m_data;
	Action m_mousedown;
	
	public void show(Team showteam,Action mousedown)
    {
		m_data = showteam;
		m_mousedown = mousedown;

        m_copynamelabel.text = m_data.stageName;

		m_lvrangelabel.text = string.Empty;
        
        m_teamnamelabel.text = m_data.m_showTeamName;

        // When teamNum equals maxNum, for example 4/4, the count is wrapped in red markup.
        if(m_data.teamNum == m_data.maxNum)
        {
            m_countlabel.text = "[ff0000]" + m_data.teamNum + "/" + m_data.maxNum.ToString() + "[-](" + Z_Tools.ui_chars_get("ren") + ")";

        }
        else
        {
            m_countlabel.text = m_data.teamNum + "/" + m_data.maxNum.ToString() + "(" + Z_Tools.ui_chars_get("ren") + ")";

        }

        // Full teams get the red background and no apply button; rows that aren't full keep their
        // current background.
        if (m_data.teamNum == m_data.maxNum)
        {
            SetBg(2);
            m_shenqing.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            m_shenqing.transform.parent.gameObject.SetActive(true);
        }

        // The own-team marker shows only when the player is in a team whose m_strTeamName matches
        // this row's.
        if(ChatManager.getInstance().isInTeam() && m_data.m_strTeamName.Equals(ChatManager.getInstance().m_teamCurrent.m_strTeamName))
        {
            m_self.gameObject.SetActive(true);
        }else
        {
            m_self.gameObject.SetActive(false);
        }
        m_wu.enabled = false;
	}

	/// <summary>
	/// Clearing m_mousedown makes OnClick do nothing on this empty row.
	/// </summary>
	public void shownull() {

        m_data = null;
        m_mousedown = null;

        m_copynamelabel.text = string.Empty;

        m_lvrangelabel.text = string.Empty;;
        
        m_teamnamelabel.text = string.Empty;
        
        m_countlabel.text = string.Empty;


        m_wu.enabled = true;
        m_autolabel.text = string.Empty;
		
        m_self.gameObject.SetActive(false);
        SetBg(3);

        m_shenqing.transform.parent.gameObject.SetActive(false);
	}
    public void SetBg(int type)
    {
        if(type == 1)
        {
            // All three tints share an alpha of 150/255, about 0.59.
            m_bgsprite.color = new Color(Color.green.r, Color.green.g, Color.green.b, 150 / 255.0f);
        }else if(type == 2)
        {
            m_bgsprite.color = new Color(Color.red.r, Color.red.g, Color.red.b, 150 / 255.0f);
        }else
        {
            m_bgsprite.color = new Color(Color.white.r, Color.white.g, Color.white.b, 150 / 255.0f);
        }
    }
	public void OnClick()
	{
        
        // Rows filled by shownull have no callback, so clicking them changes nothing.
        if (m_mousedown != null)
		{
            C_MyTeamPanelManager.g_clickteam = m_data;
			m_mousedown.Invoke();

		}


	}
	
	/// <summary>
	/// Publishes this row's team and sets g_enterteam without running any callback; on a row filled
	/// by shownull, g_clickteam becomes null.
	/// </summary>
	public void shenqing() {
        C_MyTeamPanelManager.g_clickteam = m_data;
        C_TeamPanelManager.g_enterteam = true;
	}
}

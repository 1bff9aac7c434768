/*
 * Shows a pending team message, either a join request (type 1) or an invitation (type 2), with a
 * 60-second countdown, and sends the player's answer to callbacks passed to show. show must run
 * first: it stores the uid, type, team name and the agree and disagree actions, and starts the
 * timer that Update advances. Before a callback runs, OkBtn and CancelBtn copy this message's
 * object, uid, type and team name into static fields of C_TeamPanelManager so the callback can
 * read which message was answered. Update also destroys the message once the uid shows up in the
 * current team's player list.
 */
using UnityEngine;
using System;
public class C_TeamMessage : MonoBehaviour {

	
	public UILabel m_showtextlabel;
	public UILabel m_showlasttime;
	public UILabel m_typelabel;
	public UICheckbox m_check;
	public UISprite m_btnbg;
	public UILabel m_btnlabel;
	Action m_agree;
	Action m_disagree;
	public float m_showtime = 60;
	public string m_uid ;
	private string m_roomid;
	private int m_type;

    private string m_teamname = string.Empty;
	private bool m_isstart = false;
	private float m_waitetime = 0;

	public bool m_zhudong = false;
	void Start () {
	
	}
	
	void Update () {
	
        if(m_isstart)
        {
            // Past 60 seconds the request is declined through CancelBtn, which also destroys the
            // object.
            if(m_waitetime > 60)
            {
                CancelBtn();

            }
            else
            {
                m_waitetime += Time.deltaTime;
                // The cast rounds elapsed time down, so after 12.4 seconds the label reads 60 - 12
                // = 48.
                int timetemp = 60 - (int)m_waitetime;
                m_showlasttime.text = timetemp.ToString();
            }
        }
        // Once the uid is among the current team's players the message is destroyed; for type 1,
        // OnDestroy then runs CancelBtn because hide was not used.
        if (ChatManager.getInstance().m_teamCurrent != null)
        {
            for (int i = 0; i < ChatManager.getInstance().m_teamCurrent.listTeamPlayer.Count;i++)
            {
                C_Player_showInfo info = ChatManager.getInstance().m_teamCurrent.listTeamPlayer[i];
                if (m_uid.Equals(info.getM_uid()))
                {
                    Destroy(gameObject);
                }
            }
        }
	}

    /// <summary>
    /// Builds green-marked text from showlabel plus a localized phrase picked by type; showteamname
    /// is used only for type 2. Resetting m_waitetime restarts the countdown at 60.
    /// </summary>
    public void show(string showlabel,string uid,int type,string teamname, Action agree,Action disagree,string showteamname = "")
    {
        m_showtextlabel.text = "[00ff00]" + showlabel + "[-]";
        m_uid = uid;
        m_type = type;
        m_teamname = teamname;

        if(m_type == 1)
        {
            m_showtextlabel.text += Z_Tools.ui_chars_get("shenqingjiarunideduiwu");//申请加入你的队伍
        }else if(m_type == 2)
        {
            m_showtextlabel.text += Z_Tools.ui_chars_get("yaoqingnijiaruduiwu") + "[00ff00]" + showteamname + "[-]";
            
        }
        m_agree = agree;
        m_disagree = disagree;
        m_waitetime = 0;
        m_isstart = true;
    }
	public void OkBtn()
    {
        // While the checkbox is ticked, agreeing is blocked and the message stays open.
        if(m_check.isChecked)
        {
            return;
        }
		
		if(m_agree != null)
		{
            m_isstart = false;
            // The callbacks take no arguments, so they read the answered message from these
            // statics, which must be set before Invoke.
            C_TeamPanelManager.g_messobj = gameObject;
            C_TeamPanelManager.g_messteammess = this;
            C_TeamPanelManager.g_usieid = m_uid;
            C_TeamPanelManager.g_clicktype = m_type;
            C_TeamPanelManager.g_clickteamname = m_teamname;
            m_agree.Invoke();
		}
        hide();
	}
	public void CancelBtn()
    {
		if(m_disagree != null)
		{
            m_isstart = false;
            C_TeamPanelManager.g_messobj = gameObject;
            C_TeamPanelManager.g_messteammess = this;
            C_TeamPanelManager.g_usieid = m_uid;
            C_TeamPanelManager.g_clicktype = m_type;
            C_TeamPanelManager.g_clickteamname = m_teamname;
            m_disagree.Invoke();
			// With the checkbox ticked, declining also records the uid in Team.disagreeusers.
			if(m_check.isChecked)
            {
                Team.disagreeusers.Add(m_uid);
            }
		}
        hide();
	}


	public void hide() {

		// Marks the destruction as intentional so OnDestroy skips the decline path.
		m_zhudong = true;
		Destroy(this.gameObject);
	}

	public void OnActivate(bool isActive)
	{
		if (isActive) {
			m_btnbg.color = Color.gray;
			m_btnlabel.color = Color.gray;
		} else {
			m_btnbg.color = Color.white;
			m_btnlabel.color = Color.white;
		}
	}
    void OnDestroy()
    {
        // When the object is destroyed without hide, a type 1 join request is declined through
        // CancelBtn, while a type 2 invitation is dropped with no callback.
        if (!m_zhudong)
        {
            if (m_type == 1)
            {
                CancelBtn();
            }
        }
    }
}

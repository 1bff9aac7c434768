/*
 * Drives a small action popup for a team member entry, showing the member's name, level, HP, MP
 * and profession icon beside a stack of buttons chosen by who was picked. show reads the selection
 * from C_TeamPanelManager's static fields. For the local player it builds the info from
 * Z_Player_Manager; for anyone else it uses cached info, or asks NetworkManager and opens the wait
 * dialog. Update polls the static reply flags and shows the result once it arrives. Buttons are
 * laid out top-down in 40-unit steps, and the background is stretched to fit them.
 */
using UnityEngine;

public class C_BtnPanelManager : MonoBehaviour {
	
	public GameObject m_bg;
	public GameObject m_privatebtn;
	public GameObject m_detailbtn;
	public GameObject m_adduserbtn;
	public GameObject m_exitebtn;
    public GameObject m_deletebtn;
    public GameObject m_giveupbtn;

    public UILabel m_namelabel;
    public UILabel m_lvlabel;
    public UILabel m_mplabel;
    public UILabel m_hplabel;
    public UISprite m_touxiang;

	/// <summary>
	/// SetTarg points every entry here at one object, so the popup's button messages go to that
	/// object.
	/// </summary>
	public UIButtonMessage[] m_buttonmes;

    /// <summary>
    /// Reply handshake read by Update. Nothing in this class sets g_reciveuser to true, and Update
    /// clears it after handling a type 1 reply.
    /// </summary>
    public static int g_recivetype = 1;
    public static bool g_reciveuser = false;

	bool m_iswaite = false;
	float m_waitetime = 0;
    /// <summary>
    /// Info delivered with the reply. A null value produces the network error tip instead of
    /// filling the labels.
    /// </summary>
    public static C_Player_showInfo g_resultuser;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
		if(g_reciveuser){
			if(g_recivetype == 1){
				C_WaiteControl.HideDialog();
				m_iswaite = false;
				m_waitetime = 0;
                g_reciveuser = false;
                if (g_resultuser == null)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"), 0);
                }
                else 
                {
                    showuserinfo(g_resultuser);
                }
			}
		}
	}
    public void SetTarg(GameObject parentobj)
    {
        for (int i = 0; i < m_buttonmes.Length; i++)
        {
            m_buttonmes[i].target = parentobj;
        }
    }
	public void show(GameObject showobj){
		gameObject.SetActive(true);
        m_namelabel.text = C_TeamPanelManager.g_username;
		if(C_TeamPanelManager.g_usieid.Equals(Z_Player_Manager.getInstants().getU_id())){
            C_Player_showInfo info = new C_Player_showInfo();
            info.m_username      = Z_Player_Manager.getInstants().getPlayeInfo().getName();
            info.m_uid           = Z_Player_Manager.getInstants().getU_id();
            info.m_profession    = Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
            info.m_actorlv       = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
            info.m_MaxHp         = Z_Player_Manager.getInstants().GetMaxHp();
            info.m_MaxMp         = Z_Player_Manager.getInstants().GetMaxSp();

            showuserinfo(info);
		}else{
            m_namelabel.text = C_TeamPanelManager.g_username;
            // Cached info is looked up by user name. Only on a miss is a network request made,
            // with g_recivetype set to 1 so Update accepts the reply.
            C_Player_showInfo inf = C_Player_showInfoManager.getInstants().GetShowinfo(C_TeamPanelManager.g_username);
            if (inf == null)
            {
                g_recivetype = 1;
                NetworkManager.getInstants().getTheOtherPlayerInfo(C_TeamPanelManager.g_clickid, "simple");
                C_WaiteControl.ShowDialog();
                m_waitetime = 0;
                m_iswaite = true;
            }else{
                showuserinfo(inf);
            }
		}
		// Places the popup 110 units to the right of the clicked entry, at a fixed height of -135.
		transform.localPosition = new Vector3(showobj.transform.localPosition.x + 110, -135, showobj.transform.position.z-10);
		// len counts visible buttons, and each shown button sits at y = 70 - len*40 before len is
		// incremented. Take another member who is not a friend while the local player leads:
		// detail sits at 70, private at 30, add friend at -10, delete at -50 and give up at -90,
		// and len ends at 5.
		int len = 0;
		m_privatebtn.SetActive(false);
        m_detailbtn.SetActive(false);
		m_adduserbtn.SetActive(false);
		m_exitebtn.SetActive(false);
        m_deletebtn.SetActive(false);
        m_giveupbtn.SetActive(false);
		if(C_TeamPanelManager.g_usieid.Equals(Z_Player_Manager.getInstants().getU_id())){
			//显示退出队伍
			m_exitebtn.SetActive(true);
			m_exitebtn.transform.localPosition = new Vector3(0, 70-len*40, -4);
			len++;
            if (ChatManager.getInstance().m_teamCurrent.TeamLeader.Equals(Z_Player_Manager.getInstants().getU_id()))
            {
                
            }
		}else{
			//显示详情
			m_detailbtn.SetActive(true);
            m_detailbtn.transform.localPosition = new Vector3(0, 70 - len * 40, -4);
			len++;

			//显示私聊
			m_privatebtn.SetActive(true);
            m_privatebtn.transform.localPosition = new Vector3(0, 70 - len * 40, -4);
			len++;

			if(Z_Player_Manager.getInstants().getFriendManager().ismyfriend(C_TeamPanelManager.g_usieid)){
                //不显示加好友
			}else{
				//显示加好友
				m_adduserbtn.SetActive(true);
	            m_adduserbtn.transform.localPosition = new Vector3(0, 70 - len * 40, -4);
				len++;
			}
			if(ChatManager.getInstance().m_teamCurrent.TeamLeader.Equals(Z_Player_Manager.getInstants().getU_id())){
				//显示剔除队员和放弃按钮
				m_deletebtn.SetActive(true);
                m_deletebtn.transform.localPosition = new Vector3(0, 70 - len * 40, -4);
				len++;
                m_giveupbtn.SetActive(true);
                m_giveupbtn.transform.localPosition = new Vector3(0, 70 - len * 40, -4);
				len++;
			}else{
				//不显示
			}
		}
		// Background height is 45 + len*40: 85 for the single exit button, 245 for five buttons.
		m_bg.transform.localScale = new Vector3(m_bg.transform.localScale.x, 45+len*40, 1);
	}

    public void showuserinfo(C_Player_showInfo showinfo)
    {
        m_namelabel.text = showinfo.m_username;
        m_lvlabel.text = showinfo.m_actorlv + "";
        m_mplabel.text = showinfo.m_MaxMp + "";
        m_hplabel.text = showinfo.m_MaxHp + "";
        // The avatar sprite name is icon_0 followed by the profession value.
        m_touxiang.spriteName = "icon_0" + showinfo.getM_profession();
    }
	public void hide()
	{
		gameObject.SetActive(false);
	}
}

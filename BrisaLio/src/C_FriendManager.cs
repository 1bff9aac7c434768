/*
 * Runs the friend dialog and its add-friend flow. show and showmail fill the list through
 * m_friendpaks, hide the common background and then open the dialog. PrivateBtn and TeamBtn pass
 * the clicked friend's id and name to the chat and team panels by setting their static fields and
 * flags. An add request goes ApplyBtn, then checkuser, then verifyUID, and a pending lookup sets
 * m_find to block repeats. Update checks the static g_isadd flag each frame, and when it is set it
 * closes the add panel and sends an apply message for g_exiteuserid.
 */
using UnityEngine;
public class C_FriendManager : MonoBehaviour
{
	public static bool g_recivecheckuser = false;
	public static bool g_userexited = false;
    private bool m_find = false;
    public UIInput m_input;
	public static string g_recivetext = string.Empty;
	public static string g_exiteuserid = string.Empty;
	public static string g_adduser = string.Empty;
	public static bool g_isadd = false;
	public GameObject m_addpanel;
	public C_Friendpaks m_friendpaks;
	/// <summary>
	/// Reset when a lookup starts. m_find is cleared when a lookup result arrives or the add panel
	/// is opened again.
	/// </summary>
	private float m_waitetime;
	// Update is called once per frame
	public void Update()
	{
		if (g_isadd)
		{
			// The flag is cleared first so one signal sends one apply message, and clearing m_find
			// lets ApplyBtn start a new lookup.
			g_isadd = false;
			m_find = false;
			userexite();
		}
	}
    public void AddFriend()
    {
        Z_Player_Manager.getInstants().getFriendManager().addFriend(g_recivetext, true, 0, string.Empty);
    }
	public GameObject m_frienddialog;
	public void show()
	{

		m_friendpaks.show();
		tooltiphide();
		
		C_CommMainbgManager.SetShow(0, false);
		m_frienddialog.SetActive(true);
	}
	public void showmail()
	{
		m_friendpaks.showmail();
		tooltiphide();

		C_CommMainbgManager.SetShow(0, false);
		m_frienddialog.SetActive(true);
	}
	public void HideButton()
	{
		tooltiphide();
		C_CommMainbgManager.SetHide();
		m_frienddialog.SetActive(false);
	}
    //私聊
	public void PrivateBtn()
	{
		if (C_Friendpaks.g_clickfriend == null)
		{
			return;
		}
		HideButton();
		
		C_ChatManager.g_userid = C_Friendpaks.g_clickfriend.getU_id();
		C_ChatManager.g_username = C_Friendpaks.g_clickfriend.getName();
		C_ChatManager.g_showprivate = true;
	}
    //组队
	public void TeamBtn()
	{
		if (C_Friendpaks.g_clickfriend == null)
		{
			return;
		}
		C_TeamPanelManager.g_waibuuserid = C_Friendpaks.g_clickfriend.getU_id();
		C_TeamPanelManager.g_waibuusername = C_Friendpaks.g_clickfriend.getName();
		C_TeamPanelManager.g_waibuapply = true;
	}
	public void AddButton()
	{
		tooltiphide();
		m_input.text = string.Empty;
		m_find = false;
		m_addpanel.SetActive(true);
	}
	public void ApplyBtn()
	{
        // While a lookup is waiting for its result, further presses return without touching the
        // input or the tooltip.
        if (m_find == true) return;
        tooltiphide();
		g_adduser = m_input.text;
		// Input made only of whitespace is rejected, but g_adduser keeps the untrimmed text.
		if (g_adduser.Trim().Equals(string.Empty))
		{
			return;
		}
		checkuser();
		
	}
	public void checkuser()
	{
		// Results 1 and 2 only show a tip and leave m_find false, so the user can retry at once;
		// any other value is treated as a pending server lookup.
		int returndata = Z_Player_Manager.getInstants().getFriendManager().verifyUID(g_adduser);
		if (returndata == 1)
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("ninbunengzengjiazijiweizijidehaoyou"), 0f, false);
		}
		else if (returndata == 2)
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("ninsuozengjiadehaoyouyicunzaiyunindehaoyouliebiao"), 0f, false);
		}
		else
		{
            //等待服务器返回
			C_WaiteControl.ShowDialog();
            m_waitetime = 0f;
            m_find = true;

		}
		
	}
	public void ApplyTempBtn()
	{
		// Retries with the stored g_adduser. Unlike ApplyBtn it does not trim and does not check
		// m_find.
		if (g_adduser.Equals(string.Empty))
		{
			return;
		}
		checkuser();
	}
	public void userexite()
	{
		m_input.text = string.Empty;
		m_addpanel.SetActive(false);
		
		Z_Player_Manager.getInstants().getFriendManager().sendFriendApplyMessage(g_exiteuserid);
	}
	public void AddHideBtn()
	{
		tooltiphide();

		m_addpanel.SetActive(false);
	}
	public void DiClickBtn()
	{
		tooltiphide();
	}

	public void tooltiphide()
	{
		C_UITooltip.ShowText(null);
	}
}

/*
 * Runs a panel for choosing a chat recipient by name, taken from typing, an auto-selected user or
 * a pick in the user list panel. SearchBtn first resolves the name against the local friend list.
 * Otherwise the RefreshTime coroutine waits on flags in C_AddFriendMonoManager that other code
 * sets. On success, userexite passes the id and name to C_SendMessageManager and closes the panel.
 */
using UnityEngine;
using System.Collections;

public class C_SelectPanelManager : MonoBehaviour
{
    public UIInput m_nameinput;

    public C_ChatUserPanelManager m_chatuserpanelmanager;
    public C_SendMessageManager m_sendmessagemanager;

    /// <summary>
    /// Acts as a toggle: calling it while open hides the panel. On opening, the name box is
    /// prefilled only when an auto user id is set.
    /// </summary>
    public void show()
    {
        if (gameObject.activeSelf)
            gameObject.SetActive(false);
        else
        {
            gameObject.SetActive(true);
            m_chatuserpanelmanager.hide();
            if (!C_SendMessageManager.g_autouserid.Equals(string.Empty))
            {
                m_nameinput.text = C_SendMessageManager.g_autousername;
            }
            else
                m_nameinput.text = string.Empty;
        }
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The user list calls mouseclick when a player is picked.
    /// </summary>
    public void UserBtn()
    {
        m_chatuserpanelmanager.showuser(mouseclick);
    }

    public void AlliaBtn()
    {

    }

    private string m_selectusername;
    public void SearchBtn()
    {
        m_selectusername = m_nameinput.text;
        if (m_selectusername.Trim().Equals(string.Empty))
        {
            return;
        }
		// Marks this panel as the one waiting; RefreshTime only acts while the status is still 3.
		C_AddFriendMonoManager.g_checkstatus=3;

        // Status 1 shows a tip and stops. Status 2 means the name belongs to a friend whose id is
        // found locally. Any other value starts the wait.
        int exitestatus = Z_Player_Manager.getInstants().getFriendManager().verifyUID(m_selectusername);
        if (exitestatus == 1)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("ninbunengzengjiazijiweizijidehaoyou"), 0, false);
        }
        else if (exitestatus == 2)
        {
            C_AddFriendMonoManager.g_exiteuserid = Z_Player_Manager.getInstants().getFriendManager().GetFriendByName(m_selectusername).getU_id();
            userexite();
        }
        else
        {
            C_WaiteControl.ShowDialog();
            m_waitetime = 0;
            m_iswaite = true;
            // Started by name, so the method must stay named RefreshTime.
            StartCoroutine("RefreshTime");//启动定时
        }
    }

    bool m_iswaite;//是否等待
    float m_waitetime;//等待时间
    /// <summary>
    /// Polls every 0.02 seconds until a reply flag appears while the status is 3. The reply flags
    /// are cleared after use, so the next search starts fresh.
    /// </summary>
    private IEnumerator RefreshTime()
    {
        while (m_iswaite)
        {
            if (C_AddFriendMonoManager.g_checkstatus == 3 && C_AddFriendMonoManager.g_recivecheckuser)
            {
                C_WaiteControl.HideDialog();
                m_iswaite = false;
                m_waitetime = 0;
                C_AddFriendMonoManager.g_recivecheckuser = false;
                if (C_AddFriendMonoManager.g_userexited)
                {
                    C_AddFriendMonoManager.g_userexited = false;
                    userexite();
                }
                else
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("juesebucunzai"), 0, false);
                }
            }
            yield return new WaitForSeconds(0.02f);

        }
    }

    ///在聊天中找到该人
    public void userexite()
    {
        // g_exiteuserid is set by SearchBtn only in the friend case; in the waiting case it holds
        // whatever C_AddFriendMonoManager stored.
        m_sendmessagemanager.SetUser(C_AddFriendMonoManager.g_exiteuserid, m_selectusername);
        hide();
    }

    ///点击了弹出框中的玩家
    public void mouseclick()
    {
        // Reads the picked player from the shared C_ShowSimpUserPaks.g_clickdata.
        m_nameinput.text = C_ShowSimpUserPaks.g_clickdata.getName();
        m_chatuserpanelmanager.hide();
    }
}

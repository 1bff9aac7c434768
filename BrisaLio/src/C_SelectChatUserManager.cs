/*
 * Shows a popup for a chat user: the name in its profession color and four action buttons switched
 * on or off by friendship, team state and the GM flag. Every button is toggled the same way: a
 * digit swap in its sprite name, a white or gray label, and its collider enabled or disabled.
 */
using UnityEngine;

public class C_SelectChatUserManager : MonoBehaviour
{
    public UILabel m_name;

    public UISprite m_aplybg;
    public UISprite m_aplylabel;
    public BoxCollider m_aplybgcollider;

    public UISprite m_teambg;
    public UISprite m_teamlabel;
    public BoxCollider m_teambgcollider;

    public UISprite m_qiecuobg;
    public UISprite m_qiecuolabel;
    public BoxCollider m_qiecuocolider;

    public UISprite m_jubaobg;
    public UISprite m_jubaolabel;
    public BoxCollider m_jubaocolider;


    /// <summary>
    /// userprofession must index C_OneChatshow.m_professions. Sets the shared
    /// C_AddFriendMonoManager.g_checkstatus to 4, a value other than the 3 that
    /// C_SelectPanelManager's lookup waits for.
    /// </summary>
    public void show(string username, string userid, int userprofession, int gm)
    {
        gameObject.SetActive(true);
        m_name.text = C_OneChatshow.m_professions[userprofession] + username;
		C_AddFriendMonoManager.g_checkstatus=4;
        if (Z_Player_Manager.getInstants().getFriendManager().ismyfriend(userid))
        {
            // Replace swaps every "1" in the sprite name, so "btn_1" becomes "btn_3" for the
            // disabled look; the reverse swap restores it.
            m_aplybg.spriteName = m_aplybg.spriteName.Replace("1", "3");
            m_aplylabel.color = Color.gray;
            m_aplybgcollider.enabled = false;
        }
        else
        {
            m_aplybg.spriteName = m_aplybg.spriteName.Replace("3", "1");
            m_aplylabel.color = Color.white;
            m_aplybgcollider.enabled = true;
        }

        // The team button works only for non-GM users, and only when the local player has no team
        // or leads it.
        if (gm != 1 && (!ChatManager.getInstance().isInTeam() || ChatManager.getInstance().m_teamCurrent.TeamLeader.Equals(Z_Player_Manager.getInstants().getU_id())))
        {
            m_teambg.spriteName = m_teambg.spriteName.Replace("3", "1");
            m_teamlabel.color = Color.white;
            m_teambgcollider.enabled = true;
        }
        else
        {
            m_teambg.spriteName = m_teambg.spriteName.Replace("1", "3");
            m_teamlabel.color = Color.gray;
            m_teambgcollider.enabled = false;
        }

        // GM users get the qiecuo and jubao buttons disabled.
        if (gm == 1)
        {
            m_qiecuobg.spriteName = m_qiecuobg.spriteName.Replace("1", "3");
            m_qiecuolabel.color = Color.gray;
            m_qiecuocolider.enabled = false;
        }
        else
        {
            m_qiecuobg.spriteName = m_qiecuobg.spriteName.Replace("3", "1");
            m_qiecuolabel.color = Color.white;
            m_qiecuocolider.enabled = true;
        }

        if (gm == 1)
        {
            m_jubaobg.spriteName = m_jubaobg.spriteName.Replace("1", "3");
            m_jubaolabel.color = Color.gray;
            m_jubaocolider.enabled = false;
        }
        else
        {
            m_jubaobg.spriteName = m_jubaobg.spriteName.Replace("3", "1");
            m_jubaolabel.color = Color.white;
            m_jubaocolider.enabled = true;
        }
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }
}

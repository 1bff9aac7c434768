/*
 * Shows the team tab. When the player is not in a team it shows the team list; when the player is
 * in a team it shows the player's own team, with the leader in slot 0 and the other members in
 * slots 1 and up. Other code requests refreshes by setting the static g_* flags, and Update
 * consumes each flag once. Clicking a member runs oneselect, which places and enables the action
 * buttons for the member named in C_TeamPanelManager.g_usieid. Team-list requests to ChatManager
 * are rate-limited: 10 s for automatic requests and 5 s for the refresh button.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class C_MyTeamPanelManager : MonoBehaviour
{
    public C_TeamPacks m_teampaks;
    public GameObject m_exitbtn;
    public C_TeamUser[] m_teamusers;
    public GameObject[] m_konguser;
    public GameObject m_myteamobj;
    public GameObject m_teamlistobj;
    public GameObject[] m_btns;
    public Transform m_yaobtn;

    private System.Action m_mousedown;

    public static bool g_refreshuserstatus = false;

    public static bool g_refreshmyteam = false;

    public static bool g_refresh = false;

    public static bool g_refreshplayer = false;

    public static Team g_clickteam;

    public static int g_status = 0;

    public static string g_selectname = string.Empty;

    /// <summary>
    /// Time of the last automatic team-list request. A value of 0 means none has been sent yet.
    /// autoRefreshLimitTime sets the minimum gap in seconds between requests.
    /// </summary>
    private float prveAutoRefreshTime;
    private float autoRefreshLimitTime = 10f;

    private float prveBtnRefreshTime;
    private float btnRefreshLimitTime = 5f;

    void Start()
    {
    }

    /// <summary>
    /// Each flag is cleared before its handler runs, so one request causes one refresh.
    /// g_refreshmyteam and g_refreshplayer both lead to showmyteam.
    /// </summary>
    void Update()
    {
        if (g_refresh)
        {
            g_refresh = false;
            RefreshPack();
        }

        if (g_refreshmyteam)
        {
            g_refreshmyteam = false;
            showmyteam();
        }
        if (g_refreshuserstatus)
        {
            g_refreshuserstatus = false;
            showuserstatus();
        }

        if (g_refreshplayer)
        {
            g_refreshplayer = false;
            showmyteam();
        }

        // g_status 1 hides the team list. g_status 2 shows it again only while the player is not in a
        // team. Both values are reset after use.
        if (g_status == 1)
        {
            g_status = 0;
            m_teamlistobj.SetActive(false);
        }
        else if (g_status == 2)
        {
            g_status = 0;
            if (!ChatManager.getInstance().isInTeam())
            {
                m_teamlistobj.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Member slots call oneselect whatever callback is passed in. Setting g_refresh makes the next
    /// Update rebuild the team list through RefreshPack.
    /// </summary>
    public void show(System.Action mousedown)
    {
        gameObject.SetActive(true);
        m_mousedown = oneselect;
        g_status = 0;
        showmyteam();

        if (this.prveAutoRefreshTime == 0 || Time.time - this.prveAutoRefreshTime > this.autoRefreshLimitTime)
        {
            this.prveAutoRefreshTime = Time.time;
            ChatManager.getInstance().requsetToTeam();
        }

        isShowTeam = true;
        g_refresh = true;
    }

    public void hide()
    {
        isShowTeam = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Empties every slot first, then fills them from the current team. The exit button moves to x
    /// = -200 + slot × 180 for the local player's slot, so slot 0 gives -200 and slot 2 gives 160.
    /// Members other than the local player who have no m_tempbattle data are fetched in one
    /// request. The method ends by clicking slot 0, which selects the leader.
    /// </summary>
    public void showmyteam()
    {
        if (!ChatManager.getInstance().isInTeam())
        {
            m_myteamobj.SetActive(false);
            m_teamlistobj.SetActive(true);
        }

        else
        {
            m_myteamobj.SetActive(true);
            m_teamlistobj.SetActive(false);
            Team temp = ChatManager.getInstance().m_teamCurrent;

            for (int n = 0; n < m_teamusers.Length; n++)
            {
                m_teamusers[n].gameObject.SetActive(false);
            }

            for (int n = 0; n < m_konguser.Length; n++)
            {
                m_konguser[n].SetActive(false);
            }

            List<string> idList = new List<string>();
            List<C_Player_showInfo> tempplist = temp.listTeamPlayer;
            // The next free non-leader slot. After the loop it holds 1 plus the number of
            // non-leaders, which is the member count when the leader is in the list.
            int nextSlot = 1;

            for (int n = 0; n < tempplist.Count; n++)
            {
                C_Player_showInfo tempplay = temp.listTeamPlayer[n];
                if (temp.TeamLeader.Equals(tempplay.getM_uid()))
                {
                    m_teamusers[0].c_player_info = tempplay;
                    m_teamusers[0].show(tempplay.getM_username(true), tempplay.getM_uid(), tempplay.getM_profession(), tempplay.getM_actorlv(),
                        tempplay.inBattleZone, m_mousedown,true, tempplay.total_score);
                    m_konguser[0].SetActive(false);
                    if (Z_Player_Manager.getInstants().getU_id().Equals(tempplay.getM_uid()))
                        m_exitbtn.transform.localPosition = new Vector3(-200, m_exitbtn.transform.localPosition.y, m_exitbtn.transform.localPosition.z);
                }
                else
                {
                    m_teamusers[nextSlot].c_player_info = tempplay;
                    m_teamusers[nextSlot].show(tempplay.getM_username(true), tempplay.getM_uid(), tempplay.getM_profession(), tempplay.getM_actorlv(),
                        tempplay.inBattleZone, m_mousedown, false, tempplay.total_score);
                    m_konguser[nextSlot].SetActive(false);
                    if (Z_Player_Manager.getInstants().getU_id().Equals(tempplay.getM_uid()))
                        m_exitbtn.transform.localPosition = new Vector3(-200 + nextSlot * 180, m_exitbtn.transform.localPosition.y, m_exitbtn.transform.localPosition.z);
                    nextSlot++;
                }

                if (tempplay.m_tempbattle == null
                    && !Z_Player_Manager.getInstants().getU_id().Equals(tempplay.getM_uid()))
                {
                    idList.Add(tempplay.getM_uid());
                }
            }

            if (idList.Count != 0)
            {
                NetworkManager.getInstants().getTheOthersPlayerInfo(idList);
            }

            // Shows placeholders for the open slots. For example, maxNum 4 with 3 members shows
            // only placeholder 3.
            for (int n = nextSlot; n < temp.maxNum; n++)
            {
                m_konguser[n].SetActive(true);
            }

            m_yaobtn.gameObject.SetActive(false);
            switch (nextSlot)
            {
                case 1:
                    m_yaobtn.transform.localPosition = new Vector3(-90f, 85, 1f);
                    break;
                case 2:
                    m_yaobtn.transform.localPosition = new Vector3(100, 85, 0);
                    break;
                case 3:
                    m_yaobtn.transform.localPosition = new Vector3(285, 85, 0);
                    break;
                case 4:
                    m_yaobtn.gameObject.SetActive(false);
                    break;
            }
            m_teamusers[0].OnClick();
        }
    }

    /// <summary>
    /// Assigns slots the same way showmyteam does, so each status lands on the right slot. A member
    /// missing from C_TeamStatusData's parallel id and status arrays gets status 0.
    /// </summary>
    public void showuserstatus()
    {
        if (ChatManager.getInstance().isInTeam())
        {
            Team temp = ChatManager.getInstance().m_teamCurrent;
            List<C_Player_showInfo> tempplist = temp.listTeamPlayer;
            int nextSlot = 1;
            for (int n = 0; n < tempplist.Count; n++)
            {
                C_Player_showInfo tempplay = temp.listTeamPlayer[n];
                int ss = 0;

                for (int m = 0; m < C_TeamStatusData.getInstants().m_userids.Length; m++)
                {
                    if (object.Equals(C_TeamStatusData.getInstants().m_userids[m], tempplay.getM_uid()))
                    {
                        ss = C_TeamStatusData.getInstants().m_userstatus[m];
                        break;
                    }
                }

                if (temp.TeamLeader.Equals(tempplay.getM_uid()))
                {
                    m_teamusers[0].refreshstatus(ss);
                }
                else
                {
                    m_teamusers[nextSlot].refreshstatus(ss);
                    nextSlot++;
                }
            }
        }
    }

    /// <summary>
    /// Runs only while the list is visible. The selected team is cleared before the list is
    /// rebuilt, and teamclick then refreshes the backgrounds.
    /// </summary>
    public void RefreshPack()
    {
        if (!m_teamlistobj.activeSelf)
            return;
        List<Team> temp = ChatManager.getInstance().getTeamList();
        g_clickteam = null;
        m_teampaks.show(temp, teamclick);
        teamclick();
    }

    public static bool isShowTeam = false;

    public void teamclick()
    {
        m_teampaks.SetBg();
    }

    /// <summary>
    /// g_selectname "1" to "4" moves the button group to the chosen slot's column, and any other
    /// value leaves it where it is. When the selected id is the local player, all four buttons are
    /// hidden. Otherwise button 3 is shown, button 0 is shown only if that member is not a friend,
    /// and buttons 1 and 2 are shown only if the local player leads the team.
    /// </summary>
    public void oneselect()
    {

        switch (g_selectname)
        {

            case "1":
                m_btns[0].transform.parent.localPosition = new Vector3(-370f, 115f, -1f);
                m_btns[3].transform.localPosition = new Vector3(85f, 330f, -2f);
                break;
            case "2":
                m_btns[0].transform.parent.localPosition = new Vector3(-185f, 115f, -1f);
                m_btns[3].transform.localPosition = new Vector3(90f, 330f, -2f);
                break;
            case "3":
                m_btns[0].transform.parent.localPosition = new Vector3(0f, 115f, -1f);
                m_btns[3].transform.localPosition = new Vector3(100f, 330f, -2f);
                break;
            case "4":
                m_btns[0].transform.parent.localPosition = new Vector3(185f, 115f, -1f);
                m_btns[3].transform.localPosition = new Vector3(105f, 330f, -2f);
                break;
        }

        Team temp = ChatManager.getInstance().m_teamCurrent;
        List<C_Player_showInfo> tempplist = temp.listTeamPlayer;
        for (int n = 0; n < tempplist.Count; n++)
        {
            m_teamusers[n].SetSelect();
        }

        if (C_TeamPanelManager.g_usieid.Equals(Z_Player_Manager.getInstants().getU_id()))
        {
            m_btns[0].SetActive(false);
            m_btns[1].SetActive(false);
            m_btns[2].SetActive(false);
            m_btns[3].SetActive(false);
        }
        else
        {
            m_btns[3].SetActive(true);
            if (Z_Player_Manager.getInstants().getFriendManager().ismyfriend(C_TeamPanelManager.g_usieid))
            {
                m_btns[0].SetActive(false);
            }
            else
            {
                m_btns[0].SetActive(true);
            }
            if (ChatManager.getInstance().m_teamCurrent.TeamLeader.Equals(Z_Player_Manager.getInstants().getU_id()))
            {
                m_btns[1].SetActive(true);
                m_btns[2].SetActive(true);
            }
            else
            {
                m_btns[1].SetActive(false);
                m_btns[2].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Allows a manual request only when more than 5 s have passed since the last one. For example,
    /// presses at 12 s and 15 s give a 3 s gap, so the second press only shows a tip.
    /// </summary>
    public void RefreshBtn()
    {
        if (this.prveBtnRefreshTime == 0
            || Time.time - this.prveBtnRefreshTime > this.btnRefreshLimitTime)
        {
            this.prveBtnRefreshTime = Time.time;
            ChatManager.getInstance().requsetToTeam();
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("nincaozuoguoyupinfanqingshaohouzaishi"), 0, false);
        }
    }
}

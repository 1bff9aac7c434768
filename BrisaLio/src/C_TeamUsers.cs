/*
 * Keeps a row of clickable team member slots in sync with the current team. show stores the click
 * callback, brings the row on screen and raises g_refresh. Update then rebuilds the slots on its
 * next frame. g_refreshuserstatus works the same way to trigger a refresh of the status icons.
 * hide parks the row far off-screen instead of deactivating it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class C_TeamUsers : MonoBehaviour {
	public static bool g_refreshuserstatus = false;
	public static bool g_refresh;
	public C_TeamUser[] m_teamusers;
	public UIAnchor[] m_anchors;
	private Action m_mousedown;
	// Use this for initialization
	void Start () {
		// The anchors must use the MainUI camera to place the row.
		Camera camera= GameObject.Find("MainUI/Camera").camera;  
		for (int i=0;i<m_anchors.Length;i++){
			m_anchors[i].uiCamera = camera;  
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The flag is cleared before rebuilding, so one raise gives exactly one rebuild.
		if (g_refresh) {
			g_refresh = false;
			if (ChatManager.getInstance().isInTeam() && ChatManager.getInstance().m_teamCurrent.state != EM_Team_State.EM_TEAM_POP_JOINED) {
				Team team = ChatManager.getInstance().m_teamCurrent;
				for (int i=0;i<m_teamusers.Length;i++){
					m_teamusers[i].gameObject.SetActive(false);
				}
				List<C_Player_showInfo> listplayer = team.listTeamPlayer;
				// The leader goes in slot 0 and the others fill slots from 1 in list order,
				// matching showuserstatus.
				int pos = 1;
				for (int i=0;i<listplayer.Count;i++){
					C_Player_showInfo p = team.listTeamPlayer[i];
					if (team.TeamLeader.Equals(p.getM_uid())) {
						// Passing the stored callback is what makes these slots respond to clicks.
						m_teamusers[0].show(p.getM_username(true),p.getM_uid(),p.getM_profession(),p.getM_actorlv(),p.inBattleZone,m_mousedown,true,p.total_score);
					}else {
						m_teamusers[pos].show(p.getM_username(true),p.getM_uid(),p.getM_profession(),p.getM_actorlv(),p.inBattleZone,m_mousedown,false, p.total_score);
						pos++;
					}
				}
			}
		}
		
		if (g_refreshuserstatus) {
			g_refreshuserstatus = false;
			showuserstatus();
		}
		
	}
	
	public void show(Action mousdown)
	{
		m_mousedown = mousdown;
		transform.localPosition = new Vector3(0f,0f,transform.localPosition.z);
		for (int i=0;i<m_anchors.Length;i++){
			m_anchors[i].enabled = true;
		}
		// The rebuild happens in Update rather than here.
		g_refresh = true;
	}
	/// <summary>
	/// 办好显示对战状态信息。
	/// </summary>
	public void showuserstatus()
	{
		if (ChatManager.getInstance().isInTeam() && ChatManager.getInstance().m_teamCurrent.state != EM_Team_State.EM_TEAM_POP_JOINED) {
			Team team = ChatManager.getInstance().m_teamCurrent;
			List<C_Player_showInfo> listplayer = team.listTeamPlayer;
			int pos = 1;
			for (int i=0;i<listplayer.Count;i++){
				C_Player_showInfo p = team.listTeamPlayer[i];
				int userstatus = 0;
				// A player missing from m_userids keeps status 0, which hides the icon.
				for (int j=0;j<C_TeamStatusData.getInstants().m_userids.Length;j++){
					if (object.Equals(C_TeamStatusData.getInstants().m_userids[j], p.getM_uid())) {
						userstatus = C_TeamStatusData.getInstants().m_userstatus[j];
						break;
					}
				}
				if (team.TeamLeader.Equals(p.getM_uid())) {
					m_teamusers[0].refreshstatus(userstatus);
				}else {
					m_teamusers[pos].refreshstatus(userstatus);
					pos++;
				}
			}
		}
	}
	
	public void hide()
	{
		// The anchors are switched off first so they stop placing the row while it is parked at
		// 10000, 10000.
		for (int i=0;i<m_anchors.Length;i++){
			m_anchors[i].enabled = false;
		}
		transform.localPosition = new Vector3(10000f,10000f,transform.localPosition.z);
	}
	
}

/*
 * Drives the team's dungeon-entry confirmation. The leader sees every member's ready status, and
 * each other member gets a yes/no prompt that names the leader, the level and the difficulty.
 * Other code raises the public static flags, and Update acts on each one once and then clears it.
 * A shared countdown in C_TeamStatusData runs while either panel is open. At zero the leader panel
 * closes and a member's prompt declines by itself. showusers and showuserstatus fill slots in the
 * same order, so each status icon lines up with its member.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class C_TeamStatusManager : MonoBehaviour {
	
	public GameObject m_leaderstatusobj;
	public static string g_exitusername = string.Empty;
	/// <summary>
	/// These flags are set from outside and cleared by Update after it acts on them, so each raise
	/// triggers one refresh.
	/// </summary>
	public static bool g_refreshuserstatus;
	public static bool g_reciveexit;
	public static bool g_leadercancel;
	public static bool g_reciveend;
	
	public UILabel[] m_stime;
	
	public GameObject m_userobj;
	public UILabel m_showlbel;
	
	public GameObject m_btn;
	
	public C_TeamUser[] m_teamusers;
	
	public UIAnchor[] m_anchors;
	
	/// <summary>
	/// 是否是城市界面。
	/// </summary>
	public bool m_iscity = false;
		
	// Use this for initialization
	void Start () 
	{
		Camera camera= GameObject.Find("Camera").camera;  
		for (int i=0;i<m_anchors.Length;i++){
			m_anchors[i].uiCamera = camera;  
		}
		
		// A wait time still pending on load marks the panel for setup, so Update builds it on its
		// first frame.
		if (ChatManager.getInstance().isInTeam() && C_TeamStatusData.getInstants().m_waitetime>0) {
			C_TeamStatusData.getInstants().m_issetwaite = true;
		}
		
	}//Start () end...
		
	void Update () 
	{
		if (ChatManager.getInstance()!=null) {
			if (ChatManager.getInstance().isInTeam() && C_TeamStatusData.getInstants().m_issetwaite) {
				//设置位置.
								
				if (ChatManager.getInstance().m_teamCurrent.teamNum == 2) {
					// The button moves 70 units right for each extra member: 2 members put it at x
					// 180, 3 at 250 and 4 at 320. Other team sizes leave it where it is.
					m_btn.transform.localPosition = new Vector3(180f,-135f,0f);
				}else if (ChatManager.getInstance().m_teamCurrent.teamNum == 3){
					m_btn.transform.localPosition = new Vector3(250,-135f,0f);
				}else if (ChatManager.getInstance().m_teamCurrent.teamNum == 4){
					m_btn.transform.localPosition = new Vector3(320,-135f,0f);
				}
				
				
				// Comparing the leader id with the local player's id chooses between the leader
				// view and the member prompt.
				if (ChatManager.getInstance().m_teamCurrent.TeamLeader.Equals(Z_Player_Manager.getInstants().getU_id())) {
					m_leaderstatusobj.SetActive(true);
					showusers();
					showuserstatus();
				}else {
					G_MusicManager.playEffectMusic("sys34",true,false,0,0);
					showuserqueren();
				}
				
				// Clearing the flag means the panels are built only once per wait request.
				C_TeamStatusData.getInstants().m_issetwaite = false;
			}
		}
			
		
		
		if (m_leaderstatusobj.activeSelf || m_userobj.activeSelf) {
			// The countdown only runs while one of the two panels is visible.
			if (C_TeamStatusData.getInstants().m_waitetime>0) {
				C_TeamStatusData.getInstants().m_waitetime -= Time.deltaTime;
				if (C_TeamStatusData.getInstants().m_waitetime<=0) {
					C_TeamStatusData.getInstants().m_waitetime = 0;
					if (ChatManager.getInstance().m_teamCurrent.TeamLeader.Equals(Z_Player_Manager.getInstants().getU_id())) {
						m_leaderstatusobj.SetActive(false);
					}else {
						// A member who lets the time run out is treated as declining.
						CancelBtn();
					}
				}else {
					for (int i=0;i<m_stime.Length;i++){
						// The cast truncates, so 4.7 seconds left shows as "(4", then the seconds
						// text, then ")".
						m_stime[i].text = "(" + (int)C_TeamStatusData.getInstants().m_waitetime + Z_Tools.ui_chars_get("miao") + ")";
					}
				}
			}
			
		}
		
		//刷新队伍状态.
		if (g_refreshuserstatus) {
			g_refreshuserstatus = false;
			showuserstatus();
		}
		
		//是否有队长撤销了。
		if (g_leadercancel) {
			g_leadercancel = false;
			if (m_userobj.activeSelf) {
				m_userobj.SetActive(false);
			}
		}
		
		//是否有队友退出了队伍.
		if (g_reciveexit) {
			g_reciveexit = false;
			if (m_leaderstatusobj.activeSelf) {
				//队长刷新位置显示.
				showusers();
				showuserstatus();
			}
		}
		
		if (g_reciveend) {
			g_reciveend = false;
			querenenter();
		}
		
	}//Update () end...
	
	/// <summary>
	/// 办好显示队伍信息。
	/// </summary>
	public void showusers()
	{
		// Nothing is drawn while the team is in the EM_TEAM_POP_JOINED state.
		if (ChatManager.getInstance().isInTeam() && ChatManager.getInstance().m_teamCurrent.state != EM_Team_State.EM_TEAM_POP_JOINED) {
			Team team = ChatManager.getInstance().m_teamCurrent;
			for (int i=0;i<m_teamusers.Length;i++){
				m_teamusers[i].gameObject.SetActive(false);
			}
			List<C_Player_showInfo> listplayer = team.listTeamPlayer;
			// The leader always takes slot 0, and everyone else fills slots from 1 in list order.
			// For example, a list A, L, B with leader L puts A in slot 1, L in slot 0 and B in
			// slot 2. m_teamusers therefore needs one slot per member.
			int pos = 1;
			for (int i=0;i<listplayer.Count;i++){
				C_Player_showInfo p = team.listTeamPlayer[i];
				if (team.TeamLeader.Equals(p.getM_uid())) {
					// The null click callback means C_TeamUser.OnClick ignores clicks on these
					// slots.
					m_teamusers[0].show(p.getM_username(true),p.getM_uid(),p.getM_profession(),p.getM_actorlv(),p.inBattleZone,null,true,p.total_score);
				}else {
					m_teamusers[pos].show(p.getM_username(true),p.getM_uid(),p.getM_profession(),p.getM_actorlv(),p.inBattleZone,null,false,p.total_score);
					pos++;
				}
			}
		}
	}
	
	public void showuserqueren()
	{
		//是否正在返回.
		if (m_btn.activeSelf) {
			m_btn.SetActive(false);
		}
		
		// Starting at zero scale lets the scale animation below grow the prompt in from nothing.
		m_userobj.transform.localScale = Vector3.zero;
		m_userobj.SetActive(true);
		
		string words = Z_Tools.ui_chars_get("duizhangxuanzefubenshifoujinru");
		
		Team team = ChatManager.getInstance().m_teamCurrent;
		List<C_Player_showInfo> listplayer = team.listTeamPlayer;
		string teamname = string.Empty;
		// Finds the leader's display name for the [XXX] placeholder. The name stays empty if the
		// leader is not in the list.
		for (int i=0;i<listplayer.Count;i++){
			C_Player_showInfo p = team.listTeamPlayer[i];
			if (team.TeamLeader.Equals(p.getM_uid())) {
				teamname = p.getM_username(true);
				break;
			}
		}
		
		words = words.Replace("[XXX]",teamname);
		
		string levelname = string.Empty;
		// Difficulties 1 to 4 each pick a text key. Any other value leaves the brackets after the
		// level name empty.
		if (C_TeamStatusData.getInstants().m_selectlevenandu == 1) {
			levelname = Z_Tools.ui_chars_get("nanduputong");
		}else if (C_TeamStatusData.getInstants().m_selectlevenandu == 2) {
			levelname = Z_Tools.ui_chars_get("nandukunnan");
		}else if (C_TeamStatusData.getInstants().m_selectlevenandu == 3) {
			levelname = Z_Tools.ui_chars_get("nandujingying");
		}else if (C_TeamStatusData.getInstants().m_selectlevenandu == 4) {
			levelname = Z_Tools.ui_chars_get("nandulingzhu");	
		}
		string level_name = C_Level_Status_Control.getInstance().GetLevelNameByLevelID(C_TeamStatusData.getInstants().m_selectleveID)+"("+levelname+")";
		
		words = words.Replace("[XX]",level_name);
		m_showlbel.text = words;
		
		// Over 0.5 seconds the prompt slides to x 0, y 0 at its current depth while it grows to
		// full size.
		Z_Tools.playPositionAnim(m_userobj, 0.5f, m_userobj.transform.localPosition, new Vector3(0f,0f, m_userobj.transform.localPosition.z), 0);
        Z_Tools.playScaleAnim(m_userobj, 0.5f, Vector3.zero, Vector3.one, 0);
	}
	
	/// <summary>
	/// 办好显示对战状态信息。
	/// </summary>
	public void showuserstatus()
	{
		if (ChatManager.getInstance()!=null &&ChatManager.getInstance().isInTeam() && ChatManager.getInstance().m_teamCurrent.state != EM_Team_State.EM_TEAM_POP_JOINED) {
			Team team = ChatManager.getInstance().m_teamCurrent;
			List<C_Player_showInfo> listplayer = team.listTeamPlayer;
			int pos = 1;
			for (int i=0;i<listplayer.Count;i++){
				C_Player_showInfo p = team.listTeamPlayer[i];
				int userstatus = 0;
				// m_userids and m_userstatus are parallel arrays. A player with no matching id
				// keeps status 0, which hides that player's icon.
				for (int j=0;j<C_TeamStatusData.getInstants().m_userids.Length;j++){
					if (object.Equals(C_TeamStatusData.getInstants().m_userids[j], p.getM_uid())) {
						userstatus = C_TeamStatusData.getInstants().m_userstatus[j];
						break;
					}
				}
				// The slot order matches showusers, so each status lands on its member's own slot.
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
		// Snapping the prompt to the button's world position and then reading its local position
		// gives the button's spot in local space. That spot becomes the end point of the
		// animation.
		m_userobj.transform.position = m_btn.transform.position;
		Vector3 v3temp = m_userobj.transform.localPosition;
		m_userobj.transform.localPosition = Vector3.zero;
	
		// The prompt then flies from the centre back to the button while shrinking to nothing.
		Z_Tools.playPositionAnim(m_userobj,0.5f, m_userobj.transform.localPosition, v3temp, 0);
        Z_Tools.playScaleAnim(m_userobj, 0.5f, Vector3.one, Vector3.zero, 0);
		// The return button only comes back on the city screen.
		if (m_iscity) {
			m_btn.SetActive(true);	
		}
	}
	
	public void querenenter()
	{
		m_leaderstatusobj.SetActive(false);
		string words = Z_Tools.ui_chars_get("xxweizhunbeijuxushifoujinru");
		string quxiaousername = string.Empty;
		// Each declined name is followed by the separator text.
		for (int i=0;i<C_TeamStatusData.getInstants().m_quxiaouser.Count;i++){
			quxiaousername = quxiaousername + C_TeamStatusData.getInstants().m_quxiaouser[i] + Z_Tools.ui_chars_get("dunhao");
		}
		
		// Dropping the last character removes the trailing separator.
		quxiaousername = quxiaousername.Substring(0,quxiaousername.Length-1);
		words = words.Replace("[XXX]",quxiaousername);
		// The leader can either go in without those members (jinru) or cancel for the whole team
		// (quxiao).
		C_AffirmManager.ShowAffirm(words,jinru,quxiao,string.Empty,string.Empty,true);
	}
	
	#region 玩家点击事件
	public void OkBtn()
	{
		// The server is only told while the player is still in a team, but the prompt and button
		// close either way.
		if (ChatManager.getInstance().isInTeam()) {
			ChatManager.getInstance().AgreeEnter();
		}
		m_userobj.SetActive(false);
		m_btn.SetActive(false);	
	}
	
	public void CancelBtn()
	{
		if (ChatManager.getInstance().isInTeam()) {
			ChatManager.getInstance().DisAgreeEnter();
			
		}
		m_userobj.SetActive(false);
		m_btn.SetActive(false);	
	}
	
	#endregion
	
	#region 队长选项(自己进入,自己取消)
	public void jinru()
	{
		
		//删掉不够等级的。
		for (int i=0;i<C_TeamStatusData.getInstants().m_quxiaouser.Count;i++){
			ChatManager.getInstance().m_teamCurrent.removePlayerInfobyName(C_TeamStatusData.getInstants().m_quxiaouser[i]);
		}
		// Entry uses the level, district and difficulty stored in G_GameDataCentre, not the ids
		// held in C_TeamStatusData.
		ChatManager.getInstance().enterbattal(G_GameDataCentre.willEnterLevelID,
		                                      G_GameDataCentre.willEnterDistrictID,
		                                      G_GameDataCentre.currentDifficulty
		                                      );
	}
	
	public void quxiao()
	{
		if (ChatManager.getInstance().isInTeam()) {
	        ChatManager.getInstance().leaderdisagree();
		}
		// Resets the shared status data after the team has been told.
		C_TeamStatusData.getInstants().cleardata();
	}
	#endregion
	
}

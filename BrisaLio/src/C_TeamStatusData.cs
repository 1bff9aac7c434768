/*
 * Holds the shared state of a team's level-entry ready check: the chosen level and difficulty, up
 * to four member ids with their statuses, and a 30-second wait. enterlevel fills it, cleardata
 * resets it and raises refresh flags on three UI managers. Access goes through a lazily created
 * singleton.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_TeamStatusData
{
	// 0 hides the icon, 1 is waiting, 2 is declined and 3 is ready (C_TeamUser.refreshstatus).
	public enum USERSTATUS { waite = 1 }

	public bool m_isshowstatus;
	public float m_waitetime;
	public bool m_issetwaite;
	public int m_selectleveID;
	public int m_selectlevenandu;
	/// <summary>
	/// Four slots, indexed by member position up to teamNum in enterlevel.
	/// </summary>
	public string[] m_userids=new string[4];
	//0 清除 ， 1等待 ,2 确认,3 准备出发
	public int[] m_userstatus =new int[4];
	
	public List<string> m_quxiaouser=new List<string>();
	
	public static C_TeamStatusData Instants=null;
	public static C_TeamStatusData getInstants () {
		if (Instants==null) {
			Instants = new C_TeamStatusData();
		}
		return Instants;	
	}
	
	public void enterlevel(int levelid,int nandu){
		m_waitetime=30;
		m_selectleveID=levelid;
		m_selectlevenandu=nandu;
		m_issetwaite=true;
		m_quxiaouser.Clear();
		
		// 在队伍中且队伍不处于等待状态时，记录队员并将队长设为准备出发
		if(ChatManager.getInstance().isInTeam() && ChatManager.getInstance().m_teamCurrent.state!=1){
			// The leader gets 3 and every other member gets 1; slots beyond teamNum keep their old
			// values.
			int status=1;
			for(int i=0;i<ChatManager.getInstance().m_teamCurrent.teamNum;i++){
				C_Player_showInfo showin=ChatManager.getInstance().m_teamCurrent.listTeamPlayer[i];
				m_userids[i]=showin.getM_uid();
				if(ChatManager.getInstance().m_teamCurrent.TeamLeader.Equals(showin.getM_uid())){
					m_userstatus[i]=3;
				}else{
					m_userstatus[i]=status;
				}
			}
		}
		
		
		m_isshowstatus=true;
	}
	
	
	public void cleardata(){
		m_waitetime=0;
		m_selectleveID=0;
		m_selectlevenandu=0;
		m_issetwaite=false;
		m_isshowstatus=false;
		for(int i=0;i<m_userstatus.Length;i++){
			m_userids[i]=string.Empty;
			m_userstatus[i]=0;
		}
		C_TeamStatusManager.g_refreshuserstatus=true;
		C_TeamUsers.g_refreshuserstatus=true;
		C_MyTeamPanelManager.g_refreshuserstatus=true;
	}
}

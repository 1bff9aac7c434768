/*
 * Maintains ChatManager.m_fastTeam, a team of at most four copied from the current team or made
 * from the local player alone, and adds or removes members by uid. Each add or remove keeps
 * teamNum in step with listTeamPlayer, skipping duplicates and unknown uids, and then calls
 * refreshTeamUI, whose body is empty. createFastTeam must run first, because the other methods
 * read m_fastTeam without a null check.
 */
using System;
using System.Collections.Generic;

public class G_FastTeamHandler {
    
    /// <summary>
    /// Reset to 0 by createFastTeam and not read in this class.
    /// </summary>
    public static float serverTime = 0;

    public static void createFastTeam() {
        ChatManager chatManager = ChatManager.getInstance();
        // An existing Team object is reused and its fields reset rather than replaced.
        if ( chatManager.m_fastTeam == null ) {
            chatManager.m_fastTeam = new Team();
        }
        chatManager.m_fastTeam.m_strTeamName = string.Empty;
        chatManager.m_fastTeam.teamType = 0;
        chatManager.m_fastTeam.stageName = string.Empty;
        chatManager.m_fastTeam.maxNum = 4;
        chatManager.m_fastTeam.TeamLeader = Z_Player_Manager.getInstants().getU_id();
        chatManager.m_fastTeam.m_showTeamName = string.Empty;
        chatManager.m_fastTeam.state = Team.TEAM_STATE_INCITY;
        // teamNum is not set here, so it keeps the value the Team already had; the add and remove
        // methods adjust it from there.
        chatManager.m_fastTeam.listTeamPlayer.Clear();

        // With a current team, its leader and member objects are copied in, so both lists share
        // the same C_Player_showInfo instances. Without one, the team holds only a snapshot of the
        // local player.
        if ( chatManager.m_teamCurrent != null ) {
            chatManager.m_fastTeam.TeamLeader = chatManager.m_teamCurrent.TeamLeader;
            List<C_Player_showInfo> players = chatManager.m_teamCurrent.listTeamPlayer;
            for ( int i = 0; i < players.Count; i++ ) {
                chatManager.m_fastTeam.listTeamPlayer.Add(players[i]);
            }
        }
        else {
            chatManager.m_fastTeam.listTeamPlayer.Add(createFromPlayerManager(Z_Player_Manager.getInstants()));
        }
        serverTime = 0;
        refreshTeamUI();
    }
    
    public static void addTeamPlayer( List<C_Player_showInfo> addList ) {
        List<C_Player_showInfo> team = ChatManager.getInstance().m_fastTeam.listTeamPlayer;
		// The duplicate check runs against the list as it grows, so two entries with the same uid
		// in addList add one member and raise teamNum by 1.
		for ( int i = 0; i < addList.Count; i ++ ) {
			C_Player_showInfo player = addList[i];
            bool flag = true;
            for ( int j = 0; j < team.Count; j ++ ) {
                if ( player.getM_uid().Equals(team[j].getM_uid()) ) {
                    flag = false;
                    break;
                }                
            }
            if ( flag ) {
                team.Add(player);
                ChatManager.getInstance().m_fastTeam.teamNum ++;
            }
        }
        refreshTeamUI();
    }
    
    public static void addTeamPlayer( C_Player_showInfo playerShowInfo ) {
        List<C_Player_showInfo> team = ChatManager.getInstance().m_fastTeam.listTeamPlayer;
        bool flag = true;
        for ( int j = 0; j < team.Count; j ++ ) {
            if ( playerShowInfo.getM_uid().Equals(team[j].getM_uid()) ) {
                flag = false;
                break;
            }                
        }
        if ( flag ) {
            team.Add(playerShowInfo);
            ChatManager.getInstance().m_fastTeam.teamNum ++;
        }
        refreshTeamUI();
    }
    
    public static void removeTeamPlayer( C_Player_showInfo playerShowInfo) {
        // Delegates to the uid overload, which removes the first match only.
        removeTeamPlayer(playerShowInfo.getM_uid());
	}
    
    public static void removeTeamPlayer( string uid ) {
	    List<C_Player_showInfo> team = ChatManager.getInstance().m_fastTeam.listTeamPlayer;
		// Only the first member with a matching uid is removed; an unknown uid changes nothing,
		// but the UI refresh still runs.
		for ( int i = 0; i < team.Count; i ++ ) {
            C_Player_showInfo temp = team[i];
            if ( uid.Equals(temp.getM_uid()) ) {
                team.RemoveAt(i);
                ChatManager.getInstance().m_fastTeam.teamNum --;
                break;
            }
        }
        refreshTeamUI();
	}
    
    public static void removeTeamPlayer( List<C_Player_showInfo> removeList ) {
        // Converted to uids so the removal matches by id rather than by object reference.
        List<string> uids = new List<string>();
        for ( int i = 0; i < removeList.Count; i ++ ) {
            uids.Add(removeList[i].getM_uid());
        }
        removeTeamPlayer(uids);
    }
    
    public static void removeTeamPlayer( List<string> removeUidList ) {
	    List<C_Player_showInfo> team = ChatManager.getInstance().m_fastTeam.listTeamPlayer;
        for ( int i = 0; i < removeUidList.Count; i ++ ) {
            string uid = removeUidList[i];
            // Each uid removes at most one member, and the break also keeps j valid after RemoveAt
            // shifts the list.
            for ( int j = 0; j < team.Count; j ++ ) {
                if ( uid.Equals(team[j].getM_uid()) ) {
                    team.RemoveAt(j);
                    ChatManager.getInstance().m_fastTeam.teamNum --;
                    break;
                }
            }
        }                    
        refreshTeamUI();
    }

    
    private static void refreshTeamUI() {
    }
    
    /// <summary>
    /// Builds a C_Player_showInfo snapshot of the given player; jingjie level and arena exp are
    /// always 0.
    /// </summary>
    public static C_Player_showInfo createFromPlayerManager( Z_Player_Manager playerManager  ) {
        C_Player_showInfo m_tiaoZhanSerInfo = new C_Player_showInfo();
		m_tiaoZhanSerInfo.setM_username(playerManager.getPlayeInfo().getName(true));
		m_tiaoZhanSerInfo.setM_uid(playerManager.getU_id());
		m_tiaoZhanSerInfo.setM_actorlv(playerManager.getPlayeInfo().getActorlv());
		m_tiaoZhanSerInfo.setM_profession(playerManager.getPlayeInfo().getProfession());	
		m_tiaoZhanSerInfo.setM_CurHP(playerManager.GetCurrentHp());
		m_tiaoZhanSerInfo.setM_MaxHp(playerManager.GetMaxHp());
		m_tiaoZhanSerInfo.setM_CurMP(playerManager.GetCurrentSp());
		m_tiaoZhanSerInfo.setM_MaxMp(playerManager.GetMaxSp());
		m_tiaoZhanSerInfo.setTotal_score(playerManager.getPlayer_fight_battleValue().total_score);
		m_tiaoZhanSerInfo.setVipLevel(playerManager.getPlayeInfo().getVipLevel());	
		m_tiaoZhanSerInfo.setJingjie_lv(0);
		m_tiaoZhanSerInfo.setSex(playerManager.getPlayeInfo().getSex());            	
		m_tiaoZhanSerInfo.setArenaExp(0);            

		for(int i = 0 ;i < playerManager.getPlayeInfo().getEquip().Length ; i ++ )
        {
			// Each equipment slot is copied, and slots that are null, "0" or empty add nothing to
			// the item list.
			m_tiaoZhanSerInfo.getM_equipList()[i] = playerManager.getPlayeInfo().getEquip()[i];
			
			if(m_tiaoZhanSerInfo.getM_equipList()[i] == null 
            || m_tiaoZhanSerInfo.getM_equipList()[i].Equals("0")
            || m_tiaoZhanSerInfo.getM_equipList()[i].Equals(string.Empty))
            {
				continue;
			}
			string m_propID = playerManager.getPlayeInfo().getEquip()[i];
				
			itemObject m_item_gou = playerManager.getPlayer_ItemInfo().GetItemObjectByPropID(m_propID);
				
			if(m_item_gou == null)
            {
				continue;
			}
			// The cast throws InvalidCastException if the found item is not a Z_Equip.
			Z_Equip m_Z_Equip = (Z_Equip)m_item_gou.Item;	
							
			// The item list receives each groove soul lookup result as returned and then the
			// equipment itself. For example, an equipment with two souls adds soul1, soul2 and
			// then the equipment.
			for(int j = 0 ; j < m_Z_Equip.Groove_Soul_Array.Count ; j ++ )
            {
                itemObject m_item_soul = playerManager.getPlayer_ItemInfo().GetItemObjectByPropID(m_Z_Equip.Groove_Soul_Array[j]);
                m_tiaoZhanSerInfo.getItemList().Add(m_item_soul);
			}
			
			m_tiaoZhanSerInfo.getItemList().Add(m_item_gou);
		}
        return m_tiaoZhanSerInfo;
    }
}

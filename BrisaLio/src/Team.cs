/*
 * Holds a team's header fields and member list, filled either from a SmartFox array in a fixed
 * field order or from an existing list, and tracks each member's battle-zone flag and loading
 * progress by uid. A member is replaced by its cached PlayerShowInfo copy when one exists, and
 * every loaded member is also added to the temporary friend list. teamNum is set to the member
 * count on load and lowered on removal. The static disagreeusers list is shared by all teams.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Team {
    
    public const int TEAM_STATE_WAIT_CREATE = 1;
    public const int TEAM_STATE_INCITY = 2;
    public const int TEAM_STATE_INBATTLE = 3;
    
    public int state;
    public ChatManager m_chatManager;
    public string m_showTeamName;
    public string m_strTeamName;
    public int teamType;
    public string TeamLeader;
    public int maxNum;
    public int teamNum;
    public string stageName;
    public List<C_Player_showInfo> listTeamPlayer = new List<C_Player_showInfo>();
    
    /// <summary>
    /// Static, so it is shared by every Team; CheckIsDisagree does a linear exact match on it.
    /// </summary>
    public static List<string> disagreeusers = new List<string>();

    public static bool CheckIsDisagree(string userid)
    {
        for (int i = 0; i < disagreeusers.Count; i++)
        {
            if (userid.Equals(disagreeusers[i]))
            {
                return true;
            }
        }

        return false;
    }
    
    
	/// <summary>
	/// Reads seven values in this fixed order starting at index and returns the index after the
	/// last; for example, index 0 returns 7, so the caller can read the next block from there.
	/// </summary>
	public int getTeamInfo( ISFSArray sfsa, int index ){
		m_strTeamName = sfsa.GetUtfString(index ++);
		m_showTeamName = sfsa.GetUtfString(index ++);
		maxNum = sfsa.GetInt(index ++);
		stageName = sfsa.GetUtfString(index ++);
		teamType = sfsa.GetInt(index ++);
		TeamLeader = sfsa.GetUtfString(index ++);
		teamNum = sfsa.GetInt(index ++);
        return index;
	}

	public int getTeamPlayer(ISFSArray sfsa, int index){
	    listTeamPlayer.Clear(); 
		// A member count comes first, then each member's fields, with info.getData returning the
		// next index.
		int playerCount = sfsa.GetInt(index ++);
		for ( int i = 0; i < playerCount; i ++ ) {
			C_Player_showInfo info = new C_Player_showInfo();		
			index = info.getData(sfsa, index );
			// The cached object is preferred when present, but the parsed info still drives the
			// index and is the one added to the friend list.
			PlayerShowInfo  showInfo = PlayerShowInfo.getPlayerShowInfo( info.getM_uid());	
			if(showInfo != null){
				listTeamPlayer.Add ( showInfo.getcPlayerShowInfo() );		
			}else{
				listTeamPlayer.Add ( info );
			}			
			Z_Player_Manager.getInstants().getFriendManager().addTmpFriendList(info, 2);			
		}
		// teamNum is the count read from the array.
		teamNum = playerCount;
        return index;
	}
    
    public void getTeamPlayer( List<C_Player_showInfo> psi ) {
		listTeamPlayer.Clear();
        for ( int i = 0; i < psi.Count; i ++ ) {
            PlayerShowInfo  showInfo = PlayerShowInfo.getPlayerShowInfo( psi[i].getM_uid());	
            if( showInfo != null ){
                listTeamPlayer.Add ( showInfo.getcPlayerShowInfo() );		
            }
            else{
                listTeamPlayer.Add ( psi[i] );
            }		
            Z_Player_Manager.getInstants().getFriendManager().addTmpFriendList(psi[i], 2);			
        }
		teamNum = psi.Count;
    }
    
    public void playerJoinBattle( string u_id ) {
        foreach ( C_Player_showInfo temp in listTeamPlayer ) {
            // An empty u_id marks every member as in the battle zone.
            if ( temp.getM_uid().Equals(u_id) || u_id.Equals(string.Empty) ) {
                temp.inBattleZone = 1;
            }
        }
    }
    
    public void playerLeftBattle( string u_id ) {
        foreach ( C_Player_showInfo temp in listTeamPlayer ) {
            if ( temp.getM_uid().Equals(u_id) ) {
                // Leaving sets joinProgress to 4 and clears the battle-zone flag.
                temp.joinProgress = 4;
                temp.inBattleZone = 0;
                break;
            }
        }
    }
    
    public void playerEnterWayPoint( string u_id ) {
        foreach ( C_Player_showInfo temp in listTeamPlayer ) {

        }
    }
    
    public void updataLoadingProgress( int loadProgress, string u_id ) {
        foreach ( C_Player_showInfo temp in listTeamPlayer ) {
            if ( temp.getM_uid().Equals(u_id) ) {
                temp.joinProgress = loadProgress;
                // A progress of 2 or more marks the member as in the battle zone; lower values
                // leave the flag as it was.
                if ( temp.joinProgress >= 2 ) {
                    temp.inBattleZone = 1;
                }
                break;
            }
        }
    }
    
    public void refreshPlayerInfo( ISFSObject dt ) {
        string u_id = dt.GetUtfString("u_id");
        C_Player_showInfo temp = getPlayerShowInfoByID(u_id);
        if ( temp != null ) {
            ISFSArray sfsa = dt.GetSFSArray("showInfo");
            // The member's fields are overwritten in place from "showInfo" starting at index 0; an
            // unknown uid is ignored.
            temp.getData(sfsa, 0);
        }
    }
    
    public void refreshPlayerInfo( TeamManager team ) {
        Debug.LogError("refreshPlayerInfo!!!");
        List<TeamPlayer> tpList = team.getPlayerList();
        foreach ( TeamPlayer tp in tpList ) {
            Z_Player_Manager playerManager = tp.getPlayerManager();
            foreach ( C_Player_showInfo temp in listTeamPlayer ) {
                if ( temp.getM_uid().Equals(playerManager.getU_id()) ) {
                    Debug.LogError(temp.getM_uid() + " refresh lv:" + playerManager.getPlayeInfo().getActorlv());
                    // Only the level is copied from the player manager.
                    temp.m_actorlv = playerManager.getPlayeInfo().getActorlv();
                }
            }
        }
    }
    
    public void refreshPlayerInfo( C_Player_showInfo player ) {
        Z_Player_Manager playerManager = player.getPlayerManager();
        foreach ( C_Player_showInfo temp in listTeamPlayer ) {
            if ( temp.getM_uid().Equals(playerManager.getU_id()) ) {
                temp.m_actorlv = playerManager.getPlayeInfo().getActorlv();
            }
        }
    }
    
    public void removePlayerInfobyName(string name)
    {
        C_Player_showInfo info = null ;
        foreach ( C_Player_showInfo temp in listTeamPlayer ) {
	        // Matches on getM_username(true) and removes only the first match.
	        if ( temp.getM_username(true ).Equals(name) ) {
                info = temp;
                break;
            }
        }
        if ( info != null ) {
            listTeamPlayer.Remove(info);
            teamNum--;
        }

    }
    
    public void removePlayerInfo( string u_id ) {
        C_Player_showInfo info = getPlayerShowInfoByID(u_id);
        if ( info != null ) {
            listTeamPlayer.Remove(info);
            teamNum --;
        }
    }
    
    public string getUserNameByID( string u_id ) {
        string playerName = string.Empty;
        C_Player_showInfo temp = getPlayerShowInfoByID(u_id);
        if ( temp != null ) {
            playerName = temp.getM_username(true);
        }
        return playerName;
    }
    
    public C_Player_showInfo getPlayerShowInfoByID( string u_id ) {
        foreach ( C_Player_showInfo temp in listTeamPlayer ) {
            if ( temp.getM_uid().Equals(u_id) ) {
                return temp;
            }
        }
        return null;
    }
    
    /// <summary>
    /// Returns true unless some member other than the local player has inBattleZone 1. For example,
    /// if the local player is in battle and one other member has 0, the result is true.
    /// </summary>
    public bool checkCanToFight() {
        bool flag = true;
        foreach ( C_Player_showInfo temp in listTeamPlayer ) {
            if ( temp.inBattleZone == 1 ) {
                if ( temp.getM_uid().Equals(Z_Player_Manager.getInstants().getU_id()) ) {
                    continue;
                }
                else {
                    flag = false;
                    break;
                }
            }
        }
        return flag;
    }
    
    public bool isHavePlayerByUid( string uid ) {
        foreach ( C_Player_showInfo temp in listTeamPlayer ) {
            if ( temp.getM_uid().Equals(uid) ) {
                return true;
            }
        }
        return false;
    }
}

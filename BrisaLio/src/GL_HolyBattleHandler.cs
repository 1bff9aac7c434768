/*
 * Routes holy battle server messages, chosen by the integer RequestType, to handlers that copy the
 * payload into client state and refresh the matching UI. Battle state goes to the shared
 * GL_HolyBattleManager. An info message builds currentHolyBattle, and the later ready and
 * player-update messages read or change it, so they depend on an info message having arrived
 * first. Timing values go to the local player's arena info. Match and settlement data go to global
 * managers before a battle is joined or the result panel is shown. Several UI refreshes run only
 * when the current level type is the city.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class GL_HolyBattleHandler
{
    /// <summary>
    /// Created lazily on the first GetInstance call and reused after that.
    /// </summary>
    private static GL_HolyBattleHandler s_Manager = null;

    public GL_HolyBattleHandler()
    {
    }

    public static GL_HolyBattleHandler GetInstance()
    {
        if (s_Manager == null)
        {
            s_Manager = new GL_HolyBattleHandler();
        }
        return s_Manager;
    }

    public void HandleSystem(ISFSObject dt)
    {
        // Codes 0x40002, 0x40006, 0x40007 and any unlisted code are accepted without any action.
        switch (dt.GetInt("RequestType"))
        {
            case 0x40001:
                {
                    this.HandleHolyBattleInfo(dt);
                    break;
                }
            case 0x40002:
                {
                    break;
                }
            case 0x40004:
                {
                    this.HandlematchSuccess(dt);
                    break;
                }
            case 0x40005:
                {
                    this.HandleHolyBatlleSettle(dt);
                    break;
                }
            case 0x40006:
                {
                    break;
                }
            case 0x40007:
                {
                    break;
                }
            case 0x40008:
                {
                    this.HandleHolyBattleTime(dt);
                    break;
                }
            case 0x40009:
                {
                    this.HandleHolyBattleZhunbei(dt);
                    break;
                }
            case 0x4000a:
                {
                    this.HandlePlayerUpdate(dt);
                    break;
                }
            case 0x4000b:
                {
                    this.HandleHolyBatlleDiaoxiang(dt);
                    break;
                }
            default:
                {
                    break;
                }
        }
    }

    private void HandleHolyBatlleDiaoxiang(ISFSObject dt)
    {
        int periodindex = dt.GetInt("periodIndex");
        ISFSArray matchposinfo = dt.GetSFSArray("Data");
        // The stored show info is cleared before the null check, so a message without a Data array
        // leaves it empty.
        GL_HolyBattleManager.GetInstance().GetPlayerShowinfo().Clear();
        if (matchposinfo == null)
        {
            return;
        }
        C_Player_showInfo[] showinfos = new C_Player_showInfo[4];
        int index = 0;
        // Data is a flat array: a count, then for each entry an int key followed by the fields
        // C_Player_showInfo.getData reads; getData returns the index just past them.
        int count = matchposinfo.GetInt(index++);
        for (int i = 0; i < count; i++)
        {
            int key = matchposinfo.GetInt(index++);
            C_Player_showInfo info = new C_Player_showInfo();
            index = info.getData(matchposinfo, index);
            // The manager moves a repeated key up to the next free one, so every entry is kept
            // there.
            GL_HolyBattleManager.GetInstance().AddPlayerShowinfo(key, info);
            // Key k fills slot k-1 of the four slots; if that slot is taken and k is below 4, it
            // goes to slot k instead. Keys 2 then 2 fill slots 1 and 2, while a second key 4 does
            // not reach the array.
            if (showinfos[key - 1] == null)
            {
                showinfos[key - 1] = info;
            }
            else if (key < showinfos.Length)
            {
                showinfos[key] = info;
            }
        }
        // Passes the four slots, with nulls for unfilled ones, only when a city manager exists.
        if (G_CityManager.getInstance() != null)
        {
            G_CityManager.getInstance().UpdateFengShengPlayer(showinfos);
        }
    }

    private void HandleHolyBattleInfo(ISFSObject dt)
    {
        int result = dt.GetInt("result");
        // A result of -1 only closes the waiting dialog; the current battle and the panel are left
        // as they were.
        if (result == -1)
        {
            C_WaiteControl.HideDialog();
        }
        else
        {
            // The new battle is stored on the manager before it is filled, because
            // GL_HolyBattleMatch.GetData resolves attack and defend UIDs through
            // currentHolyBattle. Players are read before the battle data, so any match record read
            // that way can find them.
            GL_HolyBattleManager.GetInstance().currentHolyBattle = new GL_HolyBattle();
            ISFSArray playerlist = dt.GetSFSArray("holyBattlePlayer");
            GL_HolyBattleManager.GetInstance().currentHolyBattle.GetDataMap(playerlist, 0);
            ISFSArray sfsarray = dt.GetSFSArray("HolyBattle");
            GL_HolyBattleManager.GetInstance().currentHolyBattle.GetData(sfsarray, 0);
            int groupid = dt.GetInt("groupID");
            int index = dt.GetInt("periodIndex");
            // The player's arena type follows the battle type from the data just read.
            Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_arenatype = GL_HolyBattleManager.GetInstance().currentHolyBattle.GetBattleType();
            GL_HolyBattleManager.GetInstance().currentHolyBattle.SetGroupId(groupid);
            C_FengShengPanelManager.getInstance().show();
            C_WaiteControl.HideDialog();
        }
    }

    private void HandleHolyBatlleSettle(ISFSObject dt)
    {
        int stage = dt.GetInt("stage");
        string winUid = dt.GetUtfString("winUid");
        string winName = dt.GetUtfString("winName");
        int winJob = dt.GetInt("winJob");
        int winScore = dt.GetInt("winScore");
        int winLevel = dt.GetInt("winPlayerActorlv");
        string failUid = dt.GetUtfString("failUid");
        string failName = dt.GetUtfString("failName");
        int failJob = dt.GetInt("failJob");
        int failScore = dt.GetInt("failScore");
        int failLevel = dt.GetInt("failPlayerActorlv");
        // The winner is appended to each parallel list before the loser, so index 0 holds the
        // winner (m_wins true) and index 1 the loser.
        C_SettleAccountData.getInstants().ClearData();
        C_SettleAccountData.getInstants().m_uid.Add(winUid);
        C_SettleAccountData.getInstants().m_names.Add(winName);
        C_SettleAccountData.getInstants().m_levels.Add(winLevel);
        C_SettleAccountData.getInstants().m_professions.Add(winJob);
        C_SettleAccountData.getInstants().m_points.Add(winScore);
        C_SettleAccountData.getInstants().m_wins.Add(true);
        C_SettleAccountData.getInstants().m_uid.Add(failUid);
        C_SettleAccountData.getInstants().m_names.Add(failName);
        C_SettleAccountData.getInstants().m_levels.Add(failLevel);
        C_SettleAccountData.getInstants().m_professions.Add(failJob);
        C_SettleAccountData.getInstants().m_points.Add(failScore);
        C_SettleAccountData.getInstants().m_wins.Add(false);
        C_SettleAccountData.getInstants().m_type = 1;
        C_SettleAccountData.getInstants().m_stage = stage;
        C_FengShengPanelManager.g_isfengsheng = true;
        C_FengShengJieSuan.getInstance().show();
    }

    private void HandlematchSuccess(ISFSObject dt)
    {
        // Opponent data goes into the global g_arenainfo, which also becomes the second member of
        // the PK team built below.
        C_JianGeMonomanager.g_arenainfo = new C_Player_showInfo();
        C_JianGeMonomanager.g_arenainfo.m_uid = dt.GetUtfString("enemyUid");
        C_JianGeMonomanager.g_arenainfo.m_username = dt.GetUtfString("enemyName");
        C_JianGeMonomanager.g_arenainfo.m_profession = dt.GetInt("enemyJob");
        C_JianGeMonomanager.g_arenainfo.m_actorlv = dt.GetInt("enemyLevel");
        C_JianGeMonomanager.g_arenainfo.ArenaExp = dt.GetInt("enemyTitle");
        C_JianGeMonomanager.g_arenainfo.total_score = dt.GetInt("enemyTotal_score");
        C_JianGeMonomanager.g_result = true;
        C_JianGeMonomanager.g_xunzhao = true;
        string roomName = dt.GetUtfString("roomId");
        int lvelID = dt.GetInt("lvelID");
        int districtID = dt.GetInt("districtID");
        int team_id = dt.GetInt("team_id");
        // A fresh two-player team named by roomId replaces the previous one, listing the local
        // player first and the opponent second.
        ChatManager.getInstance().m_pkZone = new Team();
        ChatManager.getInstance().m_pkZone.m_strTeamName = roomName;
        List<C_Player_showInfo> playerinfo = new List<C_Player_showInfo>();
        C_Player_showInfo item = new C_Player_showInfo
        {
            m_uid = Z_Player_Manager.getInstants().getU_id(),
            m_username = Z_Player_Manager.getInstants().getPlayeInfo().getName(true),
            m_profession = Z_Player_Manager.getInstants().getPlayeInfo().getProfession(),
            m_actorlv = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv(),
            ArenaExp = Z_Player_Manager.getInstants().getPlayeInfo().getArenaPoint(),
            total_score = Z_Player_Manager.getInstants().getPlayeInfo().getTotalScore()
        };
        playerinfo.Add(item);
        playerinfo.Add(C_JianGeMonomanager.g_arenainfo);
        ChatManager.getInstance().m_pkZone.getTeamPlayer(playerinfo);
        ChatManager.getInstance().m_pkZone.teamNum = 2;
        if (ChatManager.getInstance().isInTeam())
        {
            ChatManager.getInstance().someoneLeave(0);
        }
        BattleZoneManager.getInstants().playerJoinBattle(3, lvelID, districtID, roomName, G_GameDataCentre.currentDifficulty, 0x12, team_id);
    }

    private void HandlePlayerUpdate(ISFSObject dt)
    {
        int groupid = dt.GetInt("groupID");
        int matchPosition = dt.GetInt("matchPosition");
        // Needs currentHolyBattle from an earlier info message; the match is found by group id and
        // match position.
        GL_HolyBattleMatch match = GL_HolyBattleManager.GetInstance().currentHolyBattle.FindHolyBattleMatcByID(groupid, matchPosition);
        // Member updates are optional. Each is parsed into a fresh member that replaces the stored
        // one with the same UID. This happens before the match is re-read, so the match's UID
        // lookups can return the new objects.
        if (dt.ContainsKey("attackMember"))
        {
            ISFSArray attackArray = dt.GetSFSArray("attackMember");
            GL_HolyBattleMember holybattleMember = new GL_HolyBattleMember();
            holybattleMember.GetData(attackArray, 0);
            GL_HolyBattleManager.GetInstance().currentHolyBattle.ReplaceHolyBattleMemberByUID(holybattleMember);
        }
        if (dt.ContainsKey("defendMember"))
        {
            ISFSArray defendArray = dt.GetSFSArray("defendMember");
            GL_HolyBattleMember defendMember = new GL_HolyBattleMember();
            defendMember.GetData(defendArray, 0);
            GL_HolyBattleManager.GetInstance().currentHolyBattle.ReplaceHolyBattleMemberByUID(defendMember);
        }
        ISFSArray matchArray = dt.GetSFSArray("match");
        match.GetData(matchArray, 0);
        if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY)
        {
            C_FengShengPanelManager.getInstance().m_fsjinjiemanager.refreshduizhanpack(groupid, matchPosition, match);
        }
    }

    private void HandleHolyBattleTime(ISFSObject dt)
    {
        int result = dt.GetInt("result");
        int isJoin = dt.GetInt("isJoin");
        int stage = dt.GetInt("stage");
        long shengyuTime = dt.GetLong("shengyuTime");
        long zongTime = dt.GetLong("zongTime");
        int changci = dt.GetInt("changci");
        // A zongTime of -1 is kept as it is; other values are divided by 1000, so 90000 becomes
        // 90.
        if (zongTime == -1L)
        {
            Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_zongtime = zongTime;
        }
        else
        {
            Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_zongtime = zongTime / 1000L;
        }
        Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_changci = changci;
        Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result = result;
        Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_isjoin = isJoin;
        Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_stage = stage;
        // shengyuTime is divided in every case; integer division turns -1 into 0.
        Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_shengyutime = shengyuTime / 1000L;
        // The hall indicator is switched off for -1 and on for 1 to 3. For 0 it is switched on
        // only when the divided remaining time is below 0x708 (1800). A result of 4 or any other
        // value leaves it unchanged. Example: shengyuTime 1500000 becomes 1500, so result 0 turns
        // it on.
        if (result == -1)
        {
            // The hall manager may be absent, so each branch checks it for null first.
            if (null != Z_Hall_MonoManager.Instance)
            {
                Z_Hall_MonoManager.Instance.SetFengShengHuo(false);
            }
        }
        else if (result == 0)
        {
            if ((Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_shengyutime < 0x708L) && (null != Z_Hall_MonoManager.Instance))
            {
                Z_Hall_MonoManager.Instance.SetFengShengHuo(true);
            }
        }
        else if (result == 1)
        {
            if (null != Z_Hall_MonoManager.Instance)
            {
                Z_Hall_MonoManager.Instance.SetFengShengHuo(true);
            }
        }
        else if (result == 2)
        {
            if (null != Z_Hall_MonoManager.Instance)
            {
                Z_Hall_MonoManager.Instance.SetFengShengHuo(true);
            }
        }
        else if (result == 3)
        {
            if (null != Z_Hall_MonoManager.Instance)
            {
                Z_Hall_MonoManager.Instance.SetFengShengHuo(true);
            }
        }
        else if (result == 4)
        {
        }
        if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY)
        {
            C_FengShengPanelManager.getInstance().refreshtime();
        }
    }

    private void HandleHolyBattleZhunbei(ISFSObject dt)
    {
        int result = dt.GetInt("result");
        // A result of 0 also resets the group id to 0 and marks the local player not ready.
        // Results 1 and 2 both mark it ready, and any other result leaves the status alone. The
        // button refresh and the dialog close run in every case.
        if (result == 0)
        {
            GL_HolyBattleManager.GetInstance().currentHolyBattle.SetGroupId(0);
            GL_HolyBattleManager.GetInstance().currentHolyBattle.SetUserStatus(Z_Player_Manager.getInstants().getU_id(), GL_HolyBattleMember.MemberType.NO_READY);
        }
        else if (result == 1)
        {
            GL_HolyBattleManager.GetInstance().currentHolyBattle.SetUserStatus(Z_Player_Manager.getInstants().getU_id(), GL_HolyBattleMember.MemberType.YES_READY);
        }
        else if (result == 2)
        {
            GL_HolyBattleManager.GetInstance().currentHolyBattle.SetUserStatus(Z_Player_Manager.getInstants().getU_id(), GL_HolyBattleMember.MemberType.YES_READY);
        }
        C_FengShengPanelManager.getInstance().m_fsjinjiemanager.refreshbtn();
        C_WaiteControl.HideDialog();
    }
}

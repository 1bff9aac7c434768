/*
 * Fills the teammate panels in persons with the other actors in the battle, skipping the local
 * player by user id. Update acts only while the static isUpdateTeamHp flag is set and no level is
 * loading, and clears the flag afterwards, so each refresh must set it again. During PvE resource
 * loading it fills panels from the world's player list and team info; in every other state it
 * fills them from the actor list.
 */
using System.Collections;
using UnityEngine;
using System;

// 快速组队的多人血条，显示队伍中其他玩家的头像，等级，血量，蓝量
public class Z_FightUI_Team : MonoBehaviour
{
    public Z_FightUI_Team_Hp[] persons;
    ArrayList players_list = null;
    ArrayList apc_list = null;
    ArrayList enemy_list = null;
    /// <summary>
    /// Because this flag is static, setting it anywhere requests a refresh from every instance.
    /// Start sets it so that the first frame without loading fills the panels.
    /// </summary>
    public static bool isUpdateTeamHp = false;
    private int player_count = 0;
    private bool isInit = false;
    /// <summary>
    /// Slot cursor: Update resets it to 0 before each pass, and the fill methods move it forward
    /// per panel used, so panels follow list order.
    /// </summary>
    int index = 0;
    private bool isInitApc = false;
    private bool isInitEnemy = false;

    void Start()
    {
        isUpdateTeamHp = true;
    }


    public void InitTeam()
    {
        // Acts only in PvE mode. It hides every panel and runs only while isInit is false.
        if (BattleZoneManager.getInstants().isServerMode ==(int)BattleMode.MODE_PVE)
        {
            foreach (var item in persons)
            {
                item.gameObject.SetActive(false);
            }
            isUpdateTeamHp = true;
            isInit = true;
        }
    }


    public void InitApcPlayer()
    {
        // Acts only in room-list mode. Because of isInitApc, it is reached only on the first
        // UpdateApcPlayerHp call.
        if (BattleZoneManager.getInstants().isServerMode == (int)BattleMode.MODE_ROOMLIST)
        {
            foreach (var item in persons)
            {
                item.gameObject.SetActive(false);
            }
            isUpdateTeamHp = true;
            isInit = true;
        }
    }


    public void InitApcEnemy()
    {
        if (BattleZoneManager.getInstants().isServerMode == (int)BattleMode.MODE_ROOMLIST)
        {
            foreach (var item in persons)
            {
                item.gameObject.SetActive(false);
            }
            isUpdateTeamHp = true;
            isInit = true;
        }
    }

    void Update()
    {
        if (null == BattleZoneManager.getInstants())
        {
            return;
        }
        index = 0;
        if (isUpdateTeamHp && !G_LevelLoadingManager.isLoading)
        {
            if (BattleZoneManager.getInstants().isServerMode == (int)BattleMode.MODE_PVE && BattleZoneManager.getInstants().state == (int)BattleState.eBattleStartLoadRes)
            {
                if (!isInit)
                {
                    InitTeam();
                }
                UpdateTeamHp();
            }
            else
            {
                // Leaving the PvE loading path resets isInit, so the next PvE refresh hides all
                // panels again before filling.
                isInit = false;
                UpdateApcPlayerHp();
                UpdateApcEnemyHp();
            }
            isUpdateTeamHp = false;
        }
    }


    /// <summary>
    /// 设置机器人队员名字等级 按钮 信息
    /// </summary>
    public void UpdateApcPlayerHp()
    {
        if (!isInitApc)
        {
            InitApcPlayer();
            isInitApc = true;
        }

        if (apc_list == null)
        {
            // The actor list is fetched once and kept by reference; later refreshes read the same
            // list.
            apc_list = RENLETEC_WorldManager.getInstance().ActorList;
        }

        if (apc_list != null && !G_LevelLoadingManager.isLoading)
        {
            foreach (var item in apc_list)
            {
                RENLETEC_ActorControl temp_player_actormanager = (RENLETEC_ActorControl)item;
                Z_Player_Manager temp_player = temp_player_actormanager.getPlayerManager();
                if (temp_player != null && !temp_player.getU_id().Equals(Z_Player_Manager.getInstants().getU_id()))
                {
                    persons[index].ResetAPCPlayerHp(temp_player_actormanager);
                    persons[index].gameObject.SetActive(true);
                    index++;
                }
            }
        }
       
    }

    public void UpdateApcEnemyHp()
    {

    }

    public void UpdateTeamHp()
    {
        if (players_list == null)
        {
            // The player list is also fetched once and kept; player_count records its size at that
            // point.
            players_list = RENLETEC_WorldManager.getInstance().GetPlayerList();
            player_count = players_list.Count;
        }

        if (players_list != null)
        {
            if (players_list.Count != player_count)
            {
                player_count = players_list.Count;
                isUpdateTeamHp = true;
            }

            if (isUpdateTeamHp)
            {
                // 如果是炼妖炉战斗则是对面玩家队伍
                Team team;
                // In the transhipment substate the fast team supplies player info; otherwise the
                // current team does. With no team, the refresh returns without touching any panel.
                if (BattleZoneManager.getInstants().subState == (int)BattleSubState.eBattleStartLoadResOfTranshipment)
                {
                    team = ChatManager.getInstance().m_fastTeam;
                }
                else
                {
                    team = ChatManager.getInstance().m_teamCurrent;
                }
                if (team == null)
                {
                    return;
                }
                foreach (var item in players_list)
                {
                    RENLETEC_ActorControl temp_player_actormanager = (RENLETEC_ActorControl)item;
                    if (!temp_player_actormanager.getPlayerManager().getU_id().Equals(Z_Player_Manager.getInstants().getU_id()))
                    {
                        C_Player_showInfo temp_player_showInfo = team.getPlayerShowInfoByID(temp_player_actormanager.getPlayerManager().getU_id());
                        persons[index].ResetHp(temp_player_actormanager, temp_player_showInfo);
                        persons[index].gameObject.SetActive(true);
                        index++;
                    }
                }
            }
        }
    }
}

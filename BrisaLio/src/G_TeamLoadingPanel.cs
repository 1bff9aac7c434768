/*
 * Four-slot team loading screen. init resets every slot and picks the fast team in the mini
 * loading substate, or the current team otherwise. The leader fills slot 1 and the other members
 * fill slots 2 to 4 in list order, each slot keyed by uid for progress and disconnect routing,
 * with icon offsets chosen by profession. animEndHandler releases pending disconnect markers and
 * notifies the manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class G_TeamLoadingPanel : MonoBehaviour
{
    /// <summary>
    /// Maps each uid to its G_PlayerStateManager slot; each uid appears at most once.
    /// </summary>
    Hashtable loadingTable = new Hashtable();

    public UnityEngine.Animator teamAnimator;

    public UISprite playerIcon1;
    public G_PlayerStateManager playerState1;

    public UISprite playerIcon2;
    public G_PlayerStateManager playerState2;

    public UISprite playerIcon3;
    public G_PlayerStateManager playerState3;

    public UISprite playerIcon4;
    public G_PlayerStateManager playerState4;

    /// <summary>
    /// Icon offsets per profession; any other profession uses otherPosition.
    /// </summary>
    Vector3 ckPosition = new Vector3(15.0f, 6.0f, 0.0f);
    Vector3 xssPosition = new Vector3(-37.0f, 6.0f, 0.0f);
    Vector3 mxPosition = new Vector3(-22.0f, 6.0f, 0.0f);
    Vector3 otherPosition = new Vector3(-20.0f, 6.0f, 0.0f);

    public void init()
    {
        playerState1.reset();
        playerState2.reset();
        playerState3.reset();
        playerState4.reset();

        Team t;

        if (BattleZoneManager.getInstants().subState == BattleZone_Manage.SUBSTATE_LOADING_MINI)
        {
            t = ChatManager.getInstance().m_fastTeam;
        }
        else
        {
            t = ChatManager.getInstance().m_teamCurrent;
        }

        // Without a team, all four slots stay blank.
        if (t == null)
        {
            return;
        }
        string leaderUid = t.TeamLeader;
        List<C_Player_showInfo> list = t.listTeamPlayer;
        int i = 0;
        foreach (C_Player_showInfo v in list)
        {
            string tempUid = v.getM_uid();

            // Updates the local player's entry with the current total score before it is
            // displayed.
            if (Z_Player_Manager.getInstants().getU_id() == tempUid)
            {
                v.setTotal_score(Z_Player_Manager.getInstants().getPlayeInfo().getTotalScore());
            }

            // Skips a repeated uid so Add does not throw and each player gets only one slot.
            if(loadingTable.ContainsKey(tempUid))
            {
                continue;
            }
            Vector3 tempVector3 = otherPosition;
            if (v.getM_profession() == ENUM_TYPE.TYPE_CK)
            {
                tempVector3 = ckPosition;
            }
            else if (v.getM_profession() == ENUM_TYPE.TYPE_DISPENSER)
            {
                tempVector3 = xssPosition;
            }
            else if (v.getM_profession() == ENUM_TYPE.TYPE_MX)
            {
                tempVector3 = mxPosition;
            }

            if (leaderUid.Equals(tempUid))
            {
                loadingTable.Add(tempUid, playerState1);

                playerIcon1.spriteName = G_LevelLoadingManager.getSpriteNameForType(v.getM_profession());
                // The leave flag is set only outside the first district and when the member is
                // marked as not in the battle zone; the greying waits for the intro to end.
                playerState1.init(v.getM_username(true),
                    v.getTotal_score(),
                    0,
                    playerIcon1, ((G_GameDataCentre.isFirstDistrict == false) && v.inBattleZone == ENUM_STATUS.STATUS_BATTLE_NO));

                playerIcon1.transform.localPosition = tempVector3;
            }
            else
            {
                // i counts non-leader members only; a fourth non-leader (i = 3) matches no case
                // and gets no slot.
                switch (i)
                {
                    case 0:
                        loadingTable.Add(tempUid, playerState2);
                        playerIcon2.spriteName = G_LevelLoadingManager.getSpriteNameForType(v.getM_profession());
                        playerState2.init(v.getM_username(true),
                            v.getTotal_score(),
                            0,
                            playerIcon2, ((G_GameDataCentre.isFirstDistrict == false) && v.inBattleZone == ENUM_STATUS.STATUS_BATTLE_NO));
                        playerIcon2.transform.localPosition = tempVector3;
                        break;
                    case 1:
                        loadingTable.Add(tempUid, playerState3);
                        playerIcon3.spriteName = G_LevelLoadingManager.getSpriteNameForType(v.getM_profession());
                        playerState3.init(v.getM_username(true),
                            v.getTotal_score(),
                            0,
                            playerIcon3, ((G_GameDataCentre.isFirstDistrict == false) && v.inBattleZone == ENUM_STATUS.STATUS_BATTLE_NO));
                        playerIcon3.transform.localPosition = tempVector3;
                        break;
                    case 2:
                        loadingTable.Add(tempUid, playerState4);
                        playerIcon4.spriteName = G_LevelLoadingManager.getSpriteNameForType(v.getM_profession());
                        playerState4.init(v.getM_username(true),
                            v.getTotal_score(),
                            0,
                            playerIcon4, ((G_GameDataCentre.isFirstDistrict == false) && v.inBattleZone == ENUM_STATUS.STATUS_BATTLE_NO));
                        playerIcon4.transform.localPosition = tempVector3;
                        break;
                }
                i++;
            }
        }
    }

    /// <summary>
    /// Unknown uids are ignored.
    /// </summary>
    public void setProgressForUID(string uid, float progress)
    {
        if (loadingTable.ContainsKey(uid))
        {
            (loadingTable[uid] as G_PlayerStateManager).setProgress(progress);
        }
    }

    public void addProgressForUID(string uid, float progress)
    {
        if (loadingTable.ContainsKey(uid))
        {
            (loadingTable[uid] as G_PlayerStateManager).addProgress(progress);
        }
    }

    public void playerLostConnection(string uid)
    {
        if (loadingTable.ContainsKey(uid))
        {
            (loadingTable[uid] as G_PlayerStateManager).lostConnection();
        }
    }

    public void showAnim(float delay)
    {
        Invoke("showAnimHandler", delay);
    }

    void showAnimHandler()
    {
        teamAnimator.enabled = true;
    }

    /// <summary>
    /// Every slot is told that the intro has ended, so disconnect markers recorded earlier appear
    /// now; then the manager's wait-anim callback runs.
    /// </summary>
    public void animEndHandler()
    {
        playerState1.animFinish();
        playerState2.animFinish();
        playerState3.animFinish();
        playerState4.animFinish();

        G_LevelLoadingManager.getInstance().showAnimFinishHandler();
    }
}

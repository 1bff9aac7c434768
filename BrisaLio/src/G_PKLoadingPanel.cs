/*
 * Two-player PK loading screen. init reads the players from the PK zone, puts the local player on
 * the left and the others on the right, and maps each uid to a G_PlayerLoadingPanel so the manager
 * can route progress by uid. showAnim enables the animator after a delay, and animEndHandler tells
 * the manager that the intro is over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class G_PKLoadingPanel : MonoBehaviour
{
    /// <summary>
    /// Maps each uid to the left or right G_PlayerLoadingPanel; Hashtable.Add throws on a repeated
    /// uid.
    /// </summary>
    Hashtable loadingTable = new Hashtable();

    private float leftPlayerIconHidePosX;
    private float rightPlayerIconHidePosX;

    private float leftPlayerIconShowPosX;
    private float rightPlayerIconShowPosX;

    public UnityEngine.Animator pkAnimator;

    public UISprite leftPlayerIcon;
    public UISprite rightPlayerIcon;

    public UILabel leftPlayerName;
    public UILabel rightPlayerName;
    
    public G_Number leftPlayerFight;
    public G_Number rightPlayerFight;

    public G_PlayerLoadingPanel leftPlayerLoading;
    public G_PlayerLoadingPanel rightPlayerLoading;

    void Start()
    {
    }

    /// <summary>
    /// Every player other than the local one maps to the right side, so with more than one opponent
    /// the last one's name and score are what remain shown. Both bars start at 0.
    /// </summary>
    public void init()
    {
        string uid = Z_Player_Manager.getInstants().getU_id() ;

        List<C_Player_showInfo> list = ChatManager.getInstance().m_pkZone.listTeamPlayer;
        int i = 0;
        foreach (C_Player_showInfo v in list)
        {
            string tempUid = v.getM_uid();
            if (uid.Equals(tempUid))
            {
                loadingTable.Add(tempUid, leftPlayerLoading);

                leftPlayerName.text = v.getM_username(true);
                leftPlayerFight.refreshShow(v.getTotal_score());

                leftPlayerIcon.spriteName = G_LevelLoadingManager.getSpriteNameForType(v.getM_profession());
            }
            else
            {
                loadingTable.Add(tempUid, rightPlayerLoading);

                rightPlayerName.text = v.getM_username(true);
                rightPlayerFight.refreshShow(v.getTotal_score());
                rightPlayerIcon.spriteName = G_LevelLoadingManager.getSpriteNameForType(v.getM_profession());
            }
        }

        leftPlayerLoading.setProgress(0.0f);
        rightPlayerLoading.setProgress(0.0f);
    }

    /// <summary>
    /// Unknown uids are ignored.
    /// </summary>
    public void setProgressForUID(string uid, float progress)
    {
        if (loadingTable.ContainsKey(uid))
        {
            (loadingTable[uid] as G_PlayerLoadingPanel).setProgress(progress);
        }
    }

    public void addProgressForUID(string uid, float progress)
    {
        if (loadingTable.ContainsKey(uid))
        {
            (loadingTable[uid] as G_PlayerLoadingPanel).addProgress(progress);
        }
    }

    public void showAnim(float delayTime)
    {
        Invoke("showAnimHandler", delayTime);
    }

    void showAnimHandler()
    {
        pkAnimator.enabled = true;
    }

    /// <summary>
    /// Runs the manager's wait-anim callback.
    /// </summary>
    public void animEndHandler()
    {
        G_LevelLoadingManager.getInstance().showAnimFinishHandler();
    }
}

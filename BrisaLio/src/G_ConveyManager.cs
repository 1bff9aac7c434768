/*
 * Drives one portal in the scene. setPortalBaseInfo places it and marks quest portals. Each Update
 * then decides, by level type and auto-pathfinding state, whether to test players against the
 * bounding box and fire the portal, or to open a confirmation prompt. Entry tests keep Out, In and
 * Stay states, so the portal fires on the frame of entry and keeps firing while the player stays
 * only during auto-pathfinding. Firing branches on the portal type into level loading, a
 * countdown, the level map or a popup, reading and setting flags shared through G_GameDataCentre.
 * showMainBody and hideMainBody switch the portal between active and dormant; while dormant only
 * reminder tips run.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
using System.Collections.Generic;

public class G_ConveyManager : MonoBehaviour
{
	//传送门到主角的最小距离
	public float min_dis=80;
    private float count_time = 0;
    /// <summary>
    /// Its world bounds, scaled by 100, are the area tested against players' local x and z
    /// positions.
    /// </summary>
    public BoxCollider boudCollider;
    public GameObject mainBody;
	public Transform playerTarget;
    public GameObject hasTask;//魔神任务
    /// <summary>
    /// When false, Update only waits and then checks reminder tips; showMainBody and hideMainBody
    /// set it.
    /// </summary>
    [HideInInspector]
    public bool isShow = true;
    [HideInInspector]
    public G_PortalBaseInfo portalBaseInfo;
    /// <summary>
    /// setPortalBaseInfo sets this to 100 when this portal is in the current quest's task scene
    /// list, and to 0 otherwise.
    /// </summary>
    [HideInInspector]
    public int priorityIncrement = 0;

    private BoxCollider myCollider;

    /// <summary>
    /// Scratch bounds shared by checkPlayerIn and playerAtCollider; each of them recomputes these
    /// before use.
    /// </summary>
    Vector3 minPox;
    Vector3 maxPox;
    enum State { Out, In, Stay }
    /// <summary>
    /// Entry state for firing the portal; promState tracks the confirmation prompt separately. Both
    /// start at Out, the enum's first value.
    /// </summary>
    State state;
    State promState;

    /// <summary>
    /// Gates checkShowTips.
    /// </summary>
    private bool isNeedShowTips = false;
    /// <summary>
    /// Keeps the tip to once per visit; it is cleared when the player leaves the box.
    /// </summary>
    private bool isAlreadyShowTips = false;

    private Z_Player_Model_TouchController player_touch_controller;
    public GameObject targetPlayer;
    private void Awake()
    {
        // myCollider may be absent, which is why showMainBody and hideMainBody check it for null.
        // mainBody must be assigned, because its child "body" is looked up here.
        myCollider = GetComponent<BoxCollider>();
        frameNum = 0;
        body = mainBody.transform.FindChild("body");
    }

    public void setPortalBaseInfo(G_PortalBaseInfo portalBaseInfo)
    {
        this.portalBaseInfo = portalBaseInfo;
        // Any reminder text other than "0" turns tips on.
        isNeedShowTips = !portalBaseInfo.getReminderText().Equals("0");
        this.transform.localPosition = portalBaseInfo.getPosition();
        if (null != hasTask)
        {
            hasTask.SetActive(false);
        }
        priorityIncrement = 0;
        // Quest task portals are looked up only in fight levels; elsewhere the marker stays hidden
        // and the increment stays 0.
        if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT)
        {
            List<G_PortalBaseInfo> list = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskScene(G_GameDataCentre.currentLevelID, G_GameDataCentre.currentDifficulty);
            for (int i = 0; i < list.Count; i++)
            {
                G_PortalBaseInfo pos_info = list[i];
                if (pos_info.getID() == portalBaseInfo.getID())
                {
                    // The first matching ID raises the priority and shows the task marker, and the
                    // loop stops there.
                    priorityIncrement = 100;
                    if (null != hasTask)
                    {
                        hasTask.SetActive(true);
                    }
                    break;
                }
            }
        }



    }

	/// <summary>
	/// 检测玩家是否在传送门到主角附近
	/// </summary>
	/// <returns><c>true</c>, if player move in was checked, <c>false</c> otherwise.</returns>
	/// <param name="playerTransform">Player transform.</param>
	public bool checkPlayerMoveIn(Transform playerTransform)
	{	
		bool ret = false;
		//转换成XZ坐标值判断
		Vector3 m_pos = new Vector3 (transform.localPosition.x,0f,transform.localPosition.z);
		
		// Only the portal's y is zeroed; the player's local y is kept, so the player's height
		// still adds to the distance.
		float dis = Vector3.Distance (playerTransform.localPosition, m_pos);
		
		// With the default min_dis of 80, a player 60 units away fires the portal at once and gets
		// true; a player 100 units away gets false.
		if (dis < min_dis) {
			ret = true;
			trigerPortal ();
		}
		return ret;
	}

    /// <summary>
    /// Handles a click on the portal, but only in city levels with the body visible. If the player
    /// is already within min_dis, checkPlayerMoveIn fires the portal itself; otherwise the touch
    /// controller walks the player to it.
    /// </summary>
    private void OnClick()
    {
		if(G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY && mainBody.activeInHierarchy)
        {
			if( null == player_touch_controller)
            {
				// Fetched once and reused on later clicks.
				player_touch_controller = G_GameDataCentre.mainPlayer.GetComponent<Z_Player_Model_TouchController>();
            }

			if(!checkPlayerMoveIn(player_touch_controller.transform))
            {
                player_touch_controller.Touch_moveTOPortal(this);
			}
			
		}
    }

    /// <summary>
    /// Shows the reminder tip once each time the player enters the box, and re-arms when the player
    /// leaves. Update calls this only while the portal is hidden.
    /// </summary>
    private void checkShowTips()
    {

        if (playerAtCollider())
        {
            if (!isAlreadyShowTips)
            {
                isAlreadyShowTips = true;
                Z_Tip_Manager.getInstants().StartTipLabel(portalBaseInfo.getReminderText(), 0f, false);
            }
        }
        else
        {
            isAlreadyShowTips = false;
        }
    }


	/// <summary>
	/// Seconds gathered toward the next visibility check in PlayerOutOffZoneLogic.
	/// </summary>
	private float detectTimePass;
	public Transform body;
	/// <summary>
	/// About every half second, hides the portal's body when the main player is more than 2000
	/// local units away and shows it again when the player is closer. The whole check is skipped
	/// when Const.Effect_Level_Scene is 3.
	/// </summary>
	public void PlayerOutOffZoneLogic()
	{
		if (Const.Effect_Level_Scene == 3)
			return;

		detectTimePass += Time.deltaTime;
		if (detectTimePass > 0.5f)
		{
			
			// Returning here does not reset detectTimePass, so the check is retried every frame
			// until the player and body are valid again.
			if (G_GameDataCentre.mainPlayer == null||G_GameDataCentre.mainPlayer.transform == null||(body == null)||(body.gameObject == null)) // 主角死亡的时候该传送点会走到这来
			{
				return;
			}

			if (body != null)
			{
				float dis= Vector3.Distance(G_GameDataCentre.mainPlayer.transform.localPosition, this.transform.localPosition);

				// Active state is changed only when it differs from the wanted one.
				if (dis > 2000)
				{
					if (body.gameObject.activeInHierarchy)
						body.gameObject.SetActive(false);
				}
				else
				{
					if (!body.gameObject.activeInHierarchy)
						body.gameObject.SetActive(true);
				}
			}

			detectTimePass = 0;
		}
	}
    /// <summary>
    /// Counts hidden frames. It is reset only in Awake, so after the first five hidden frames,
    /// later hidden periods go straight to the tip check.
    /// </summary>
    int frameNum = 0;
    private void Update()
    {
		// A hidden portal skips its first five Update calls and after that only checks reminder
		// tips; no firing, prompts or visibility checks run.
		if(!isShow)
		{
			if (frameNum < 5)
			{
				frameNum++;
				return;
			}
            else
            {
                if (isNeedShowTips)
                {
                    checkShowTips();
                }
                return;
            }
			
		}

        // Nothing runs until setPortalBaseInfo has been called.
        if (portalBaseInfo != null)
        {
            // Fight levels always use checkPlayerIn; city levels choose by auto-pathfinding and
            // team role.
            if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT)
            {
                checkPlayerIn();
            }
            else
            {
                //如果是自动寻路 全部执行自动传送

                if (G_GameDataCentre.g_isautofindpath && !G_GameDataCentre.g_stopfindpath)
                {
                    G_LevelManager.instance.hidePromUI(0);
                    // During auto-pathfinding only the portal that is the path's target can fire,
                    // and the prompt is hidden every frame.
                    if (G_GameDataCentre.g_portalbaseinfo != null && portalBaseInfo.getID() == G_GameDataCentre.g_portalbaseinfo.getID())
                        checkPlayerIn();
                }
                else
                {
                    // Team members who are not the leader get no prompt at all.
                    if (G_SceneManager.isTeam() && !G_SceneManager.isHeader())
                    {
                        G_LevelManager.instance.hidePromUI(0);
                    }
                    else
                    {
                        checkProm();
                    }

                }
            }

			// Runs only while the portal is shown and set up.
			PlayerOutOffZoneLogic();
        }
    }
    /// <summary>
    /// Fires the portal through the Out, In, Stay sequence. Out to In fires once, In to Stay waits
    /// a frame, and Stay fires every frame only during auto-pathfinding. Leaving from In or Stay
    /// returns to Out and calls playerLeavePortal.
    /// </summary>
    private void checkPlayerIn()
    {
        // Box corners are scaled by 100 to compare with local positions; only x and z are tested,
        // and a point must be strictly inside.
        minPox = boudCollider.bounds.min * 100f;
        maxPox = boudCollider.bounds.max * 100f;
        if (G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_FIGHT)
        {
            if (playerAtCollider())
            {
                switch (state)
                {
                    case State.Out:
                        trigerPortal();
                        state = State.In;
                        break;
                    case State.In:
                        state = State.Stay;
                        break;
                    case State.Stay:
                        //autowork
                        if (G_GameDataCentre.g_isautofindpath)
                        {
                            trigerPortal();
                        }
                        break;
                }
            }
            else
            {
                if (state != State.Out)
                {
                    state = State.Out;
                    playerLeavePortal();
                }
            }
        }
        else
        {

            // In fight levels the whole party counts, not just the main player.
            ArrayList v_list = RENLETEC_WorldManager.getInstance().GetPlayerList();
            int count = v_list.Count;

            //已经死亡的玩家不应该计入在内
            if (count > 0)
            {
                // With an empty player list the state is left as it is: nothing fires and nothing
                // resets.
                int amount = 0;
                int deadPlayerAmount = 0;
                for (int i = 0; i < count; i++)
                {
                    RENLETEC_ActorControl v_control = (RENLETEC_ActorControl)v_list[i];

                    // Null entries add to count but to neither amount nor deadPlayerAmount.
                    if (null != v_control)
                    {
                        //检测这个玩家是否已经死亡
                        if (v_control.isDead())
                        {
                            deadPlayerAmount ++;
                        }
                        else
                        {
                            Vector3 v_pos = v_control.myTransform.localPosition;

                            if (v_pos.x > minPox.x && v_pos.x < maxPox.x && v_pos.z > minPox.z && v_pos.z < maxPox.z)
                            {
                                amount++;
                            }
                        }
                    }
                }

                if (amount > 0)
				{
					// The box needs at least half of all listed players, dead ones included and
					// rounded up, or else every living player. With 4 players, (4+1)/2 = 2 inside
					// is enough. With 5 players of whom 3 are dead, 3 can never be reached, but
					// the 2 living players inside meet the second test.
					if (amount >= (count + 1) / 2 || (amount == count-deadPlayerAmount))
                    {

                        switch (state)
                        {
                            case State.Out:
                                trigerPortal();
                                state = State.In;
                                break;
                            case State.In:
                                state = State.Stay;
                                break;
                            case State.Stay:
                                //autowork
                                if (G_GameDataCentre.g_isautofindpath)
                                {
                                    trigerPortal();
                                }
                                break;
                        }

                        // Returning here skips the reset below while the condition holds.
                        return;
                    }
                }

                // Reached when no living player is inside, or too few are; the state drops back to
                // Out.
                if (state != State.Out)
                {
                    state = State.Out;
                    playerLeavePortal();
                }
             }
        }
    }

    
    //检测玩家是否在传送门范围内
    private bool playerAtCollider()
    {
        // Also stores the main player in targetPlayer, which checkProm later reads when it clears
        // isFightToCity.
        targetPlayer = G_GameDataCentre.mainPlayer;

        if (null == targetPlayer)
        {
            return false;
        }

        Vector3 pos = targetPlayer.transform.localPosition;
        minPox = boudCollider.bounds.min * 100f;
        maxPox = boudCollider.bounds.max * 100f;
        // Edges are exclusive: a player exactly on the box boundary counts as outside.
        return pos.x > minPox.x && pos.x < maxPox.x && pos.z > minPox.z && pos.z < maxPox.z;
    }

    /// <summary>
    /// Drives the confirmation prompt in city levels, tracked by promState apart from state. The
    /// prompt opens on entry, and type 110 portals retry on each Stay frame while the level map is
    /// not shown.
    /// </summary>
    private void checkProm()
    {

        if (playerAtCollider())
        {
            switch (promState)
            {
                case State.Out:
                    promState = State.In;
                    // While isFightToCity is set, entering only advances promState and opens no
                    // prompt.
                    if (G_GameDataCentre.isFightToCity) 
                        return;
                    switch (portalBaseInfo.getType())
                    {
                        case 0:
                            //自动寻路传送门自动寻路时候不打开
                            if (!G_GameDataCentre.g_isautofindpath)
                            {
                                // Prompt 1 calls toLevel when confirmed.
                                G_LevelManager.instance.openPromUI(1, toLevel);
                            }
                            break;
                        case 110:
							if (!G_GameDataCentre.g_isautofindpath && !G_LevelManager.instance.getIsShowLevelMap()) {
								
								// Prompt 0 calls openMap when confirmed.
								G_LevelManager.instance.openPromUI (0,openMap);
								
							}
                            break;

                    }
                    break;
                case State.In:
                    promState = State.Stay;
                    break;
                case State.Stay:
                    if (!G_GameDataCentre.isFightToCity  )
					{
						
						switch (portalBaseInfo.getType()) {
						case 110:
							if (!G_GameDataCentre.g_isautofindpath && !G_LevelManager.instance.getIsShowLevelMap()) {
								G_LevelManager.instance.openPromUI(0,openMap);
							}
							
							break;
							
						} 	
					}
                    break;
            }
        }
        else
        {
            // The prompt is hidden only if this portal had moved past Out.
            if (promState == State.Stay || promState == State.In)
            {
                G_LevelManager.instance.hidePromUI(0);
            }
            promState = State.Out;
            // Leaving the portal recorded as showLevelMapPortalId clears isFightToCity, so prompts
            // open again on the next entry.
            if (G_GameDataCentre.isFightToCity)
            {
                if (null != targetPlayer && portalBaseInfo.getID() == G_GameDataCentre.showLevelMapPortalId)
                {
                    G_GameDataCentre.isFightToCity = false;
                }
            }
        }
    }

    /// <summary>
    /// Acts on entry by portal type. Type 0 goes through toLevel, 110 opens the level map, and
    /// 99998 opens or directly runs the showFututa popup. Types 2 and 3, and any other type, do
    /// nothing.
    /// </summary>
    private void trigerPortal()
    {

        switch (portalBaseInfo.getType())
        {
            case 0:
                {
                    toLevel();
                }
                break;
            case 110:
                {
                    // Only the team leader may open the map. A member on auto-pathfinding has it
                    // stopped and sees a tip instead.
                    if (G_SceneManager.isTeam() && !G_SceneManager.isHeader())
                    {
                        if (G_GameDataCentre.g_isautofindpath)
                        {
                            G_GameDataCentre.g_stopfindpath = true;//停止自动寻路
							G_GameDataCentre.g_change = true;//更换UI

							//组队进入公共秘境时队长不在此秘境内小队成员自动进图面板
							Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("zuduimoshizhiyouduizhangnengdakaifubenditu"), 0f, false);
                        }
                        
                        return;
                    }

                    openMap();
                }
                break;

            case 2:
                break;
            case 3:
                break;
            case 99998:
                // Outside auto-pathfinding the player confirms through prompt 4; during
                // auto-pathfinding, showFututa runs directly, and only for the matching g_showid.
                if (!G_GameDataCentre.g_isautofindpath)
                {
                    //打开弹框
                    G_LevelManager.instance.openPromUI(4, showFututa);
                }else if(G_GameDataCentre.g_showid==2800000 || G_GameDataCentre.g_showid == 2800000 || G_GameDataCentre.g_showid == 2800000){
                    G_GameDataCentre.g_change = true;
                    showFututa();
                }
                break;
        }

    }


    /** 玩家离开出传送门 */
    private void playerLeavePortal()
    {
        // Only fight levels have a portal countdown to hide.
        if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT)
        {
            G_FightManager.getInstance().hidePortalCountDown();
        }
    }
    /** 玩家真的传送门 */
    private void playerEnterPortal()
    {
        // Countdown callback in server mode: reports the connected portal's level, district and ID
        // for entry.
        if (G_GameDataCentre.isFututa && null != G_FututaUIManager.instance)
        {
            G_FututaUIManager.instance.cancelCountDown();
        }

        G_PortalBaseInfo pdInfo = G_PortalBaseInfoControl.getInstance().getPortalBaseInfoForID(portalBaseInfo.getConnectPortalID());
        BattleZoneManager.getInstants().playerEnterWayPint(pdInfo.getLevelID(), pdInfo.getDistrictID(),
                                                                pdInfo.getID(), G_GameDataCentre.currentDifficulty);
    }

   
    /** 确定进入传送门 */
    private void executePortal()
    {
        // Countdown callback outside server mode: enters the connected portal for this player
        // alone, then pauses the game world.
        if (G_GameDataCentre.isFututa && null != G_FututaUIManager.instance)
        {
            G_FututaUIManager.instance.cancelCountDown();
        }
        G_PortalBaseInfo pdInfo = G_PortalBaseInfoControl.getInstance().getPortalBaseInfoForID(portalBaseInfo.getConnectPortalID());
        G_LevelManager.instance.hidePromUI(0);
        G_MusicManager.playEffectMusic("sys11", true, false, 0, 0);
        BattleZoneManager.getInstants().singerPlayerEnterWayPoint(PlayerDevID.getInstants().u_id, pdInfo.getLevelID(), pdInfo.getDistrictID(), pdInfo.getID(), G_GameDataCentre.currentDifficulty);
		RENLETEC_WorldManager.getInstance().setGamePause (true);
    }
    private void toLevel()
    {
        // The connected portal decides the route; if there is none, nothing happens.
        G_PortalBaseInfo pdInfo = G_PortalBaseInfoControl.getInstance().getPortalBaseInfoForID(portalBaseInfo.getConnectPortalID());
        if (pdInfo != null)
        {
            // Integer division by 1000000: 1002003 gives 1 and loads the level directly, while
            // 2001001 gives 2 and starts a countdown instead.
            bool isCityToLevel = (pdInfo.getLevelID() / 1000000) == 1;

            if (isCityToLevel)
            {
                G_LevelManager.instance.hidePromUI(0);
                G_MusicManager.playEffectMusic("sys11", true, false, 0, 0);
                G_SceneManager.loadLevel(pdInfo.getLevelID(), pdInfo.getDistrictID(), pdInfo.getID());
            }
            else
            {
                if (BattleZoneManager.getInstants().isServerMode == 1)
                {
                    // A countdown that is already running is not restarted.
                    if (null == G_PortalCountDownManager.instance
                        || !G_PortalCountDownManager.instance.getIsCountDown())
                    {
                        G_FightManager.getInstance().showPortalCountDown(playerEnterPortal);
                    }
                }
                else
                {
                    G_FightManager.getInstance().showPortalCountDown(executePortal);
                }
            }
        }
    }


    //每打开关卡地图
    private void openMap()
    {

		// Sends a level open check and records this portal as prveLevelPortalID. It then hides the
		// prompt and shows the level map for this portal.
		if (G_GameDataCentre.g_isautofindpath) {
			
			G_GameDataCentre.g_change = true;
		}

        NetworkManager.getInstants().sendLevelOpenCheckRequest();
        G_GameDataCentre.prveLevelPortalID = portalBaseInfo.getID();
        count_time += Time.deltaTime;
        if (count_time > 0f)
        {
            count_time = 0f;
            G_LevelManager.instance.hidePromUI(0);
            G_LevelManager.instance.showLevelMap(portalBaseInfo.getID());
        }
    }

    //去地狱
    private void showFututa()
    {
        // Does nothing if the hall manager instance is absent.
        if (null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ShowDiYu(0);
        }
    }


    public bool isThisPortal(int portalID)
    {
        // Requires setPortalBaseInfo to have been called first.
        return portalID == portalBaseInfo.getID();
    }
    /// <summary>
    /// Makes the portal active again by turning on its body, isShow and collider. In fight levels
    /// it also raises a guide event and, in Fututa mode, starts a countdown that ends in
    /// executePortal.
    /// </summary>
    public void showMainBody()
    {
        mainBody.SetActive(true);
        isShow = true;
        if (null != myCollider)
        {
            myCollider.enabled = true;
        }

        if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT)
        {
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canchuansong");

            if (G_GameDataCentre.isFututa)
            {
                G_FututaUIManager.instance.showCountDown(executePortal);
            }
        }
    }
    /// <summary>
    /// Hides the portal and disables its collider; Update then only handles reminder tips.
    /// </summary>
    public void hideMainBody()
    {
        mainBody.SetActive(false);
        isShow = false;
        if (null != myCollider)
        {
            myCollider.enabled = false;
        }
    }
}

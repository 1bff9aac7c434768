/*
 * Runs the base-data loading scene after login, advancing one step per frame in Update. Pending
 * scene switches to "Fight" or "Level" are handled first, after a short delay with an asset unload
 * and GC. Next comes a connection timeout check, and then a fast path for a first-stage player
 * that jumps straight into the tutorial level. Otherwise initGame walks a small step machine that
 * requests user data and waits for the PlayerInfo reply. When that is done and chat is ready, one
 * block picks the starting level, fires the post-login requests and loads the level. It also
 * begins the asset download.
 */
using UnityEngine;
using System;

public class G_BaseDataLoading : MonoBehaviour
{
    /// <summary>
    /// Step 0 means user data has not been requested, step 1 means waiting for the PlayerInfo
    /// reply, and step 2 means base data is loaded.
    /// </summary>
    private int currentLoadStep = 0;
    private int levelID ;
    private int districtID ;

    public G_LevelLoadingManager levelLoadingManager;
    /// <summary>
    /// One-shot guard, so the tutorial jump or the game entry runs only once per scene.
    /// </summary>
    private bool isLoadLevel = false;
    private bool isFinishStart = false;
    //加载场景等待
    private float wait_time = 0f;
    //是否做过了 GC
    private bool hasGc = false;

    //连接超时
    private bool isConnection = true;
    private long startTime;
    /// <summary>
    /// DateTime ticks are 100 ns, so 600,000,000 ticks is a 60-second timeout measured from Start.
    /// </summary>
    private long totalTime = 600000000;
    // Use this for initialization
	void Start () 
    {
        // isFinishStart stays false until Start ends, so Update does nothing before the fields are
        // set.
        isFinishStart = false;

        G_GameDataCentre.isLoadBaseData = true;

        levelLoadingManager.showLoading();

        G_GameDataCentre.currentLoadStartValue = G_GameDataCentre.loadBaseDataProgress;
        G_GameDataCentre.isUseLocalPos = true;

        startTime = DateTime.Now.Ticks;

        wait_time = 0f;
        hasGc = false;

		isFinishStart = true;
	}

    void OnDestroy()
    {
        G_GameDataCentre.isLoadBaseData = false;
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (!isFinishStart)
        {
            return;
        }

        if (Const.LoadName.Equals("Fight") || Const.LoadName.Equals("Level"))
        {
            // wait_time counts from the first frame that sees the pending name. Past 0.1 s, unused
            // assets are freed and a GC runs once (hasGc). Past 0.2 s, the scene loads and
            // LoadName is cleared so this branch stops.
            wait_time += Time.deltaTime;

            if (wait_time > 0.2f)
            {
                Application.LoadLevel(Const.LoadName);
                Const.LoadName = string.Empty;
            }
            else if (wait_time > 0.1f && hasGc == false)
            {
                Resources.UnloadUnusedAssets();
                System.GC.Collect();

                hasGc = true;
            }

            return;
        }

        connectionCheck();
        // After a timeout, isConnection never turns true again, so every later frame logs and
        // returns here.
        if(!isConnection)
        {
            Debug.LogError("连接超时connectionCheck ~Time out!!");
            return;
        }

        if (!isLoadLevel && PlayerDevID.getInstants().fristStage == true)
        {
            isLoadLevel = true;
            int sceneID = ClientConst.getInstants().getTeachLevelID();
            int districtID = ClientConst.getInstants().getTeachDistrictID();


            //默认难度为普通模式
            G_GameDataCentre.currentDifficulty = 1;
            G_GameDataCentre.setTeachLevel(true);

            // A random value of 1, 2 or 3 maps to sex 1, 2 or 4. Any other value keeps the default
            // of 1.
            int rn = Z_Tools.getRandomA_B(1, 3);
            int sex = 1;
            if (rn == 1)
            {
                sex = 1;
            }
            else if (rn == 2)
            {
                sex = 2;
            }
            else if (rn == 3)
            {
                sex = 4;
            }

            Const.PLAYER_KIND = sex;

            C_CreatePlayerManager.g_selectindex = sex;
            C_CreatePlayerManager.g_first = true;

            Z_Player_Manager.Instants = Z_Tools.GetNewPlayerManager(sex);
            G_SceneManager.changeScene(sceneID, districtID, 0);
            return;
        }

        initGame();

        // getLoadProgress returns only 0 or 1, so the bar jumps from 0 to the full
        // loadBaseDataProgress share once step 2 is reached.
        int progress = (int)(getLoadProgress() * 100);
        levelLoadingManager.setProgressForUID(string.Empty,progress * G_GameDataCentre.loadBaseDataProgress / 100f);

        if (progress >= 100 && ChatManager.getInstance().state == 1)
        {
            // isLoadLevel makes this entry block run once, and it is skipped while
            // G_GameDataCentre.isCheckFinish is set.
            if (!isLoadLevel && !G_GameDataCentre.isCheckFinish)
            {
                isLoadLevel = true;

                C_BGMusic_Control.ChangeMusic();
                Caching.CleanCache();

                if (G_HeadPortraitManager.instance != null)
                {
                    G_HeadPortraitManager.instance.init();
                }

				NetworkManager.getInstants ().sendPlayerFriendInfo ("getFriendList" ,"",0,true,null,0,string.Empty,0,0);
                GuildMessageSender.Instance().guildPanelInfo(0);
                // The default city is the target unless the tutorial checks below redirect to the
                // tutorial level.
                levelID = G_GameDataCentre.defaultCityID;
                districtID = G_GameDataCentre.defaultCityDistrictID;

                // The tutorial level is chosen only when all of these hold: isskipyindao is not
                // "1", the actor type is not 1, directEnterCity is "0", the tutorial task is
                // unfinished, and that task is missing or not in the Prefinish state.
                if (FileManager.getConfigInfoForKey("isskipyindao") != "1" && Z_Player_Manager.getInstants().getPlayeInfo().getActor_type() != 1)
                {
                    if (FileManager.getConfigInfoForKey("directEnterCity") == "0")
                    {
                        Z_Player_Manager.getInstants().getPlayer_QuestInfo().detectedTask(Z_Player_Manager.getInstants());
                        if (!Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID(ClientConst.getInstants().getTeachTaskID()))
                        {
                            Z_Task tmpTask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskByID(ClientConst.getInstants().getTeachTaskID());
                            if (tmpTask == null || tmpTask.m_TaskState == (int)TaskStateType.Guide || tmpTask.m_TaskState != (int)TaskStateType.Prefinish)
                            {
                                levelID = ClientConst.getInstants().getTeachLevelID();
                                districtID = ClientConst.getInstants().getTeachDistrictID();

                                //默认难度为普通模式
                                G_GameDataCentre.currentDifficulty = 1;
                                G_GameDataCentre.setTeachLevel(true);
                            }
                        }
                    }
                }

                if (PlayerDevID.getInstants().passOnDay)
                {
                    G_PlayerPrefsHandler.getInstance().ClearStoreItemAffirm();
                    G_PlayerPrefsHandler.getInstance().ClearZhenqiBuyAffirm();
                }

                NetworkManager.getInstants().PlayerMail("getPlayerMail", null, null, null, null, null, false);
                NetworkManager.getInstants().getChengjiu();
                ServerOpenAwardHandler.getInfo();

                int downloadSceneID = ClientConst.getInstants().getDownloadLevelID();
                int downloadDistrictID = ClientConst.getInstants().getDownloadDistrictID();
                // Dividing by 1,000,000 and getting 1 selects IDs from 1,000,000 to 1,999,999. If
                // zip downloads remain and the target is beyond the download level, the player is
                // sent to the download level instead, and needChangeDefaultCity is set.
                if (levelID / 1000000 == 1 && G_AssetManager.getInstance().getZipDownloadCount() > 0 && levelID > downloadSceneID)
                {
                    levelID = downloadSceneID;
                    districtID = downloadDistrictID;
                    G_GameDataCentre.needChangeDefaultCity = true;
                }

                NetworkManager.getInstants().getBuyLimitItems();

                if (!PlayerDevID.getInstants().channelID.Equals("debug"))
                {
                    if(Z_Tools.createPlayer)
                    {
                        Z_Tools.createPlayer = false;
                        EventHandle.instance.onCreatRole();
                    }
                    EventHandle.instance.onEnterGame();
                }
                SL_DataStatistics.SendPlayerData(Z_Player_Manager.getInstants().getU_id()
                                                   , Z_Player_Manager.getInstants().getPlayeInfo().getName(true)
                                                   , Z_Player_Manager.getInstants().getPlayeInfo().getActorlv()
                                                   , Z_Player_Manager.getInstants().getPlayeInfo().getProfession()
                                                   , PlayerDevID.getInstants().zone.getId()
                                                   , Z_Player_Manager.getInstants().getPlayeInfo().getRealTotalRMB());

                G_GameDataCentre.inGame = true;
                G_GameDataCentre.needInitStartGameInfo = true;
                G_SceneManager.loadLevel(levelID, districtID, 0);

                // If resources are still queued for download, the asset state is set to 3.
                // Otherwise the zip download starts now.
                if(ResourceManager.getInstants().waitDownLoadResList.Count>0)
                {
                    G_AssetManager.getInstance().setAssetState(3);
                }
                else
                {
                     G_AssetManager.getInstance().startDownloadZip();
                }

                LocalApi.getInstants().setUserPushInfo();
            }
        }
	}

    public float getLoadProgress()
    {
        float progress = 0f;
        switch (currentLoadStep)
        {
            case 0:
                progress = 0;
                break;
            case 1:
                progress = 0.0f;
                break;
            case 2:
                progress = 1;
                break;
        }

       

        return progress;
    }

    public void initGame()
    {
        int state = SConnectionGUI.connectState;
        // Nothing advances until bit 1 of the connection state is set.
        if ((state & 1) != 0)
        {
            if (currentLoadStep == 0)
            {
                Z_Scene_AtHome_Manager.getInstants().init();
                NetworkManager.getInstants().getUserInfo(PlayerDevID.getInstants().u_id, "getData.ALL", 0);
                
                currentLoadStep = 1;
            }
            else if (currentLoadStep == 1)
            {
                // Step 1 polls each frame until the last server message is "PlayerInfo", then
                // starts chat and moves to step 2.
                if (NetworkManager.getInstants().getAServerMessage == "PlayerInfo")
                {
                    ChatManager.getInstance().start();
                    LogSender.getInstants().sendLog("requestLoginSuccess");
                    currentLoadStep = 2;
                }
            }
        }
    }

    private void connectionCheck()
    {
        if (isConnection)
        {
            long nowTime = System.DateTime.Now.Ticks;
            // On timeout the loading view hides after 2 s and a break-line state is set. This
            // happens only once because isConnection goes false.
            if ((nowTime - startTime) > totalTime)
            {
                isConnection = false;
                levelLoadingManager.hideLoading(2f);
                C_NewbieGuideManager.SetBreakLine(1, "31");
            }
        }
    }
}

/*
 * Runs a city scene: it registers itself as the shared level-manager instance, loads the scene,
 * NPCs, portals and the main player in sequence, then hands input to the player once entry
 * finishes. Start reports the entry to the server and awaits loadHandler. loadHandler schedules
 * the enter animation and the finish chain by name through Invoke: showEnterAnimHandler, then
 * loadFinish, then changeGameActorHandler. changeGameActorHandler sets
 * G_GameDataCentre.isCompleteEnterScene, and only after that does Update run the base update and
 * turn screen touches into raycasts that move the player. Most state lives in G_GameDataCentre
 * statics shared with other managers. Dialog and ranking-model helpers reuse or create objects
 * parented under this manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class G_CityManager : G_LevelManager
{
    //-----------------------------------------player touch--------------------
    public Z_Player_Model_TouchController player_touch_controller;

    /// <summary>
    /// Set by NPCOnClick and ShopOnClick to the NPC most recently clicked.
    /// </summary>
    [HideInInspector]
    public Z_Npc_Manager player_click_npc_manager;

    private static int playcgcount = 0;
    /// <summary>
    /// 获取城市管理器
    /// </summary>
    /// <returns>城市管理器</returns>
    public static G_CityManager getInstance()
    {
        // instance is the base-class field that Awake assigns; the `as` cast gives null when the
        // current instance is some other G_LevelManager subclass.
        return instance as G_CityManager;
    }

    void Awake()
    {
        // Unity runs Awake before any Start in the scene, so getInstance already returns this
        // object when Start and loadHandler begin.
        instance = this;
        G_GameDataCentre.sceneManager = gameObject;
        Const.SetEffectLevel();
    }

    public Camera MainCamera_camera;

    public void ShowMainCamera(bool isShow)
    {
        // The null check lets scenes with no camera assigned skip the call.
        if (MainCamera_camera != null)
            MainCamera_camera.enabled = isShow;
    }

    public Transform CommMainbgPanel_tran;
    /// <summary>
    /// 执行中枢
    /// </summary>
    void Update()
    {
        //设置当前是否可以操作角色
        if (getIsShowLevelMap())
        {
            // Update runs every frame, so control is switched off again on each frame the level
            // map is shown. Anything that turns it back on is overridden until the map closes.
            Const.setGameActorControl(false);
        }
        // Until changeGameActorHandler sets this flag, neither the base update nor touch handling
        // runs.
        if (G_GameDataCentre.isCompleteEnterScene)
        {
            //执行父类更新函数
            UpdateBase();
            // The flag is read after the map check above, so clearing it earlier in this frame
            // already blocks the click.
            if (Const.GameActorControl)
                CheckClick();
        }
        if (CommMainbgPanel_tran != null)
        {
            // The comparison is exact, so a panel moving through other x values does not block
            // input until it sits at 0.
            if (CommMainbgPanel_tran.localPosition.x == 0)  //全屏界面界面显示不能拖动屏幕
            {
                Const.setGameActorControl(false);
            }
        }
    }
    /// <summary>
    /// Cached ray reused by CheckClick on each frame that has a touch.
    /// </summary>
    private Ray ray;

    /// <summary>
    /// Last touch target in the player's local units, written by TouchLogic.
    /// </summary>
    private Vector3 pointToPlayerPosition = Vector3.zero;
    /// <summary>
    /// 加载场景中的对象 -> 协程
    /// </summary>
    /// <returns>迭代变量</returns>
    IEnumerator Start()
    {
        // Skills are restored once after a teach level, and the flag is cleared so later city
        // loads skip this.
        if (G_GameDataCentre.IsTeachLevel())
        {
            Z_Skill_Manager.RecoverSkill();
            G_GameDataCentre.setTeachLevel(false);
        }
        // 当终点城市加载时向服务器上报进入情况
        T_IncidentManager.getInstance().changeDistrict();
        NetworkManager.getInstants().sendEnterLevelNumRequest();
        G_GameDataCentre.executeLeaveFight = false;
        // Because Start returns IEnumerator, Unity runs it as a coroutine, so the whole load
        // sequence runs across frames.
        yield return StartCoroutine(loadHandler());
    }
    private Vector3 touch_end_pos = Vector3.zero;

    public override IEnumerator loadHandler()
    {
        // The player's uid is the key that every progress update in this load is reported under.
        string uid = Z_Player_Manager.getInstants().getU_id();

        G_LevelLoadingManager.getInstance().showLoading();

        // Scales the rest of the bar that is still unfilled. For example, with
        // currentLoadStartValue 20, progressRate is 0.8, so the scene step adds 0.8*65 = 52.
        float progressRate = (100 - G_GameDataCentre.currentLoadStartValue) / 100.0f;

        initBaseData();
        // With start value 20 and rate 0.8, this reports 20 + 4 = 24.
        G_LevelLoadingManager.getInstance().addProgressForUID(uid, G_GameDataCentre.currentLoadStartValue +
            progressRate * 5);

        // The steps are awaited one after another, so NPCs and portals are created only after the
        // scene objects exist.
        yield return StartCoroutine(loadSceneHandler(uid, progressRate * 65, true));
        yield return StartCoroutine(loadNpcHandler(uid, progressRate * 15));
        yield return StartCoroutine(loadPortalHandler(uid, progressRate * 15));

        // Finds the first direct child named MAP_* or prefab_mc*, moves it to the scene root,
        // marks it static and combines it. The break stops after that one child.
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform tr = transform.GetChild(i);
            if (tr.name.StartsWith("MAP_") || tr.name.StartsWith("prefab_mc"))
            {
                tr.parent = null;

                Transform[] arrtransform = tr.GetComponentsInChildren<Transform>();

                if (!arrtransform[i].gameObject.isStatic)
                {
                    arrtransform[i].gameObject.isStatic = true;
                }

                // StaticBatchingUtility.Combine merges the meshes under this root for static
                // batching, so those meshes can no longer be moved one by one afterwards.
                StaticBatchingUtility.Combine(tr.gameObject);
                break;
            }
        }
        // The player is loaded after the map, so the positioning and camera setup in loadPlayer
        // run with the scene in place.
        yield return StartCoroutine(loadPlayer());
        G_LevelLoadingManager.getInstance().addProgressForUID(uid, progressRate * 50);
        initOtherData();

        // When entering through a portal with the level map shown, the animation, the finish
        // handler and enterAnimHandler are delayed by 0.95 s, 1.0 s and 2.0 s. Otherwise the
        // animation plays at once and the handler follows after 0.05 s.
        if (G_GameDataCentre.needShowLevelMap && G_GameDataCentre.showLevelMapPortalId != -1)  //切换场景时显示传送门信息
        {
            showLevelMap(G_GameDataCentre.showLevelMapPortalId);

            // Invoke calls methods by string, so renaming showEnterAnim, showEnterAnimHandler or
            // enterAnimHandler stops these calls from finding their targets.
            Invoke("showEnterAnim", 0.95f);
            Invoke("showEnterAnimHandler", 1.0f);
            Invoke("enterAnimHandler", 2.0f);
        }
        else
        {
            showEnterAnim();
            // On the first district, UI 8 is opened right away with the arguments 0 and false.
            if (G_GameDataCentre.isFirstDistrict)           
                openUI(8, 0f, false);
            Invoke("showEnterAnimHandler", 0.05f);
        }

        G_MusicManager.isCanPlayEffect = true;

        G_GameDataCentre.startTime = Time.time;

        // The background music name is looked up from the district ID turned into a string.
        G_MusicManager.playBgMusic(Z_Tools.getMusicName("" + G_GameDataCentre.currentDistrictID));
        // Cleared so that the next load starts its progress from 0 unless a caller sets a start
        // value again.
        G_GameDataCentre.currentLoadStartValue = 0;
        NetworkManager.getInstants().joinMainCityRoom(G_GameDataCentre.currentLevelID, G_GameDataCentre.currentDistrictID);

        // Delayed by 2 s and called by name, like the other Invoke calls.
        Invoke("UnloadUnusedAssets", 2f);

    }

    /// <summary>
    /// 重载游戏数据
    /// </summary>
    public void reloadData()
    {
        // Starts the reload as a coroutine so the caller does not wait for it.
        StartCoroutine(reloadDataHandler());
    }
    /// <summary>
    /// Reloads only the player and the data after it, then rejoins the room and gives control back.
    /// The scene, NPCs and portals stay as they are.
    /// </summary>
    public IEnumerator reloadDataHandler()
    {
        yield return StartCoroutine(loadPlayer());
        initOtherData();
        NetworkManager.getInstants().joinMainCityRoom(G_GameDataCentre.currentLevelID, G_GameDataCentre.currentDistrictID);
        Const.setGameActorControl(true);
    }
    /// <summary>
    /// Hands loadFinish to the loading manager as a callback. That callback waits another 1.5 s
    /// before changeGameActorHandler runs.
    /// </summary>
    public void showEnterAnimHandler()
    {
        //  通知加载流程比当快加入了多快执行完相关流程
        G_LevelLoadingManager.getInstance().loadFinishByClient(loadFinish);
    }
    public void loadFinish()
    {
        Invoke("changeGameActorHandler", 1.5f);
    }
    /// <summary>
    /// Last step of the entry chain: setting isCompleteEnterScene opens the gate in Update.
    /// </summary>
    public void changeGameActorHandler()
    {
        G_GameDataCentre.needShowLevelMap = false;
        G_GameDataCentre.isCompleteEnterScene = true;
        G_SceneManager.zhenHunLevelOpenCheck(); //进场景后判断是否显示"镇魂"开启剧情
        //处理好友加入逻辑
        for (int i = G_GameDataCentre.needAddFiendList.Count - 1; i > -1; i--)
        {
            // The loop walks from the end, so Remove inside it only shifts entries that were
            // already visited.
            Friend friend = G_GameDataCentre.needAddFiendList[i];
            if (Z_Player_Manager.getInstants().getFriendManager().ismyfriend(friend.getU_id()))			//如果已经是朋友
            {
                G_GameDataCentre.needAddFiendList.Remove(friend);
            }
        }
        // The quick-add panel opens only if someone not yet a friend remains in the list.
        if (G_GameDataCentre.needAddFiendList.Count > 0)
        {
            G_FastAddFriendManager.getInstance().show();
        }

        // A one-time login statistic: the flag is cleared before sending, so later scene entries
        // skip it.
        if (G_GameDataCentre.needInitStartGameInfo)
        {
            G_GameDataCentre.needInitStartGameInfo = false;
            Dictionary<string, string> tmp = new Dictionary<string, string>();
            tmp.Add(Z_Tools.getTalkingdataChars("qidongjindu"), Z_Tools.getTalkingdataChars("jinruyouxijiemian"));
            SL_DataStatistics.SendGameDataWhenLoginIN(Z_Tools.getTalkingdataChars("qidongyouxi"), tmp);
        }
        if (G_GameDataCentre.GetNeedLoadAsset()) G_AssetManager.getInstance().showDownLoadUI();
    }

    /// <summary>
    /// 加载主角
    /// </summary>
    /// <returns>迭代变量</returns>
    public IEnumerator loadPlayer()
    {
        // A new player is built on the first district or when none exists. Otherwise the existing
        // player object is kept and set up again.
        if (G_GameDataCentre.isFirstDistrict || (null == G_GameDataCentre.mainPlayer)) 
        {
            G_GameDataCentre.mainPlayer = null;
            //创建主角
            switch (Const.PLAYER_KIND)
            {
                case PlayerEnum.Female:
                    G_GameDataCentre.mainPlayer = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;
                    break;
                case PlayerEnum.Man:
                    G_GameDataCentre.mainPlayer = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;
                    break;
                case PlayerEnum.Male:
                    G_GameDataCentre.mainPlayer = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;
                    break;
                case PlayerEnum.Monk:
                    G_GameDataCentre.mainPlayer = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;
                    break;
                default:
                    break;
            }
        }
        // The camera follows the same object as the main player.
        G_GameDataCentre.cameraPlayer = G_GameDataCentre.mainPlayer;

        G_GameDataCentre.mainPlayer.name = "player";

        // The player is parented to this manager, so the local position, scale and rotation below
        // are in the manager's space.
        G_GameDataCentre.mainPlayer.transform.parent = transform;

        Z_Player_Model_Nav nav = G_GameDataCentre.mainPlayer.GetComponent<Z_Player_Model_Nav>();

        if (null == nav)
        {
            nav = G_GameDataCentre.mainPlayer.AddComponent<Z_Player_Model_Nav>();
        }

        if (nav != null)
        {
            // Places the player with nav.GetRandomPos, given the stored city position and 260.
            G_GameDataCentre.mainPlayer.transform.localPosition = nav.GetRandomPos(G_GameDataCentre.getPlayerPositionAtCity(), 260);
        }       

        G_GameDataCentre.mainPlayer.transform.localScale = Vector3.one;

        G_GameDataCentre.mainPlayer.transform.localEulerAngles = Vector3.zero;

        // The camera is set up after the player is placed, so it starts at the player's new local
        // position.
        G_CameraController.instance.initCamera(G_GameDataCentre.mainPlayer.transform.localPosition, 0);

        //init碰撞管理
        Z_Collider_Manager colliderManager = G_GameDataCentre.mainPlayer.GetComponent<Z_Collider_Manager>();

        if (null == colliderManager)
        {
            colliderManager = G_GameDataCentre.mainPlayer.AddComponent<Z_Collider_Manager>();
        }

        // Registers the player's collider manager in both the actor list and the teammate list
        // kept in G_GameDataCentre.
        G_GameDataCentre.actorList.Add(colliderManager);

        G_GameDataCentre.teammateList.Add(colliderManager);

        // CheckClick, TouchLogic, NPCOnClick and ShopOnClick use this field with no null check, so
        // loadPlayer must run before any input reaches them.
        player_touch_controller = G_GameDataCentre.mainPlayer.GetComponent<Z_Player_Model_TouchController>();
        if (player_touch_controller == null)
        {
            player_touch_controller = G_GameDataCentre.mainPlayer.AddComponent<Z_Player_Model_TouchController>();
        }
        // The body never yields, so callers that yield on this coroutine resume as soon as it
        // returns.
        yield break;
    }

    /// <summary>
    /// 增加小怪ID列表
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="progress"></param>
    /// <returns></returns>
    public IEnumerator loadAPCHandler(string uid, float progress)
    {
        // Splits progress evenly over all common and elite entries. For example, progress 15 with
        // 2 common and 1 elite adds 5 per entry. Each entry reports its share whether it spawns,
        // is skipped or fails, so the full amount is always added.
        float progressPerEnemy = 0;
        IEnumerator iter = null;
        G_LevelMonsterInfo levelMonsterInfo = G_LevelMonsterInfoControl.getInstance().getLevelMonsterInfoForID(G_GameDataCentre.currentLevelID,
            G_GameDataCentre.currentDistrictID, 1);
        // When no monster info exists, the error is logged and the full progress is reported at
        // once.
        if (levelMonsterInfo == null)
        {
            Z_Tools.DebugLogError("small animal list is empty G_GameDataCentre.currentLevelID:" + G_GameDataCentre.currentLevelID + " G_GameDataCentre.currentDistrictID:" + G_GameDataCentre.currentDistrictID);
            G_LevelLoadingManager.getInstance().addProgressForUID(uid, progress);
        }
        else
        {
            System.Collections.ArrayList eliteMonsterIDList = levelMonsterInfo.getEliteMonsterID();
            System.Collections.ArrayList elitePositionList = levelMonsterInfo.getLocalPosition();

            System.Collections.ArrayList commonMonsterIDList = levelMonsterInfo.getCommonMonsterID();
            System.Collections.ArrayList commonNumList = levelMonsterInfo.getNumber();
            System.Collections.ArrayList commonBundList = levelMonsterInfo.getBundOfPosition();

            int count_elite = 0;
            int count_common = 0;
            int count_total = 0;
            if (null != eliteMonsterIDList)
            {
                count_elite = eliteMonsterIDList.Count;
            }

            if (null != commonMonsterIDList)
            {
                count_common = commonMonsterIDList.Count;
            }
            count_total = count_elite + count_common;

            if (count_total == 0)
            {
                G_LevelLoadingManager.getInstance().addProgressForUID(uid, progress);
            }
            else
            {
                progressPerEnemy = progress / count_total;
                //该数量组存放所有的小怪数量
                for (int j = 0; j < count_common; j++)
                {
                    // IDs are parsed from the ArrayList's text; a value that is not numeric throws
                    // FormatException.
                    int id = int.Parse(commonMonsterIDList[j].ToString());
                    Monster_Info_Data monsterInfoData = Monster_Info_Data_control.getInstants().GetDataByID(id);
                    if (monsterInfoData == null)
                    {
                        G_LevelLoadingManager.getInstance().addProgressForUID(uid, progressPerEnemy);
                        continue;
                    }
                    iter = G_CreateEnemyTools.getInstance().getEnemyPrefab(monsterInfoData);

                    // Drains the enumerator on this frame. Current after the loop is the last
                    // value it yielded, and that value is used as the prefab.
                    while (iter.MoveNext()) { }

                    GameObject prefab = iter.Current as GameObject;
                    if (null != prefab)
                    {
                        // commonNumList and commonBundList share indexes with commonMonsterIDList.
                        // Entry j spawns num copies, each at a random point drawn from its bund
                        // area.
                        int num = int.Parse(commonNumList[j].ToString());
                        System.Collections.ArrayList bund = commonBundList[j] as System.Collections.ArrayList;

                        //创建小怪
                        for (int i = 0; i < num; i++)
                        {
                            G_CreateEnemyTools.getInstance().createAPCHandler(prefab, monsterInfoData, Z_Tools.randomPositionFromRect(bund));
                        }
                    }
                    else
                    {
                        Z_Tools.DebugLogError("(-_-)!!! add by tester get enemy prefab is null enemyID:" + id);
                    }
                    G_LevelLoadingManager.getInstance().addProgressForUID(uid, progressPerEnemy);
                }



                //创建Boss
                for (int i = 0; i < count_elite; i++)
                {
                    int id = int.Parse(eliteMonsterIDList[i].ToString());

                    if (id == 0)
                    {
                        //ID为0将不再创建怪物
                        G_LevelLoadingManager.getInstance().addProgressForUID(uid, progressPerEnemy);
                        continue;
                    }

                    Monster_Info_Data monsterInfoData = Monster_Info_Data_control.getInstants().GetDataByID(id);
                    if (monsterInfoData == null)
                    {
                        G_LevelLoadingManager.getInstance().addProgressForUID(uid, progressPerEnemy);
                        continue;
                    }
                    iter = G_CreateEnemyTools.getInstance().getEnemyPrefab(monsterInfoData);

                    while (iter.MoveNext()) { }

                    GameObject prefab = iter.Current as GameObject;
                    if (null != prefab)
                    {
                        // An elite uses the fixed position stored at the same index in
                        // elitePositionList.
                        G_CreateEnemyTools.getInstance().createAPCHandler(prefab, monsterInfoData, elitePositionList[i] as System.Collections.ArrayList);
                    }
                    else
                    {
                        Z_Tools.DebugLogError("(-_-)!!! add by tester get enemy prefab is null enemyID:" + id);
                    }
                    G_LevelLoadingManager.getInstance().addProgressForUID(uid, progressPerEnemy);
                }
            }
        }
        yield break;
    }

    void CheckClick()
    {
        // Touches are handled only while Const.TouchTagStr is "CanTouchArea".
        if (!Const.TouchTagStr.Equals("CanTouchArea")) return;
        Vector3 mouse = Vector3.zero;

        // Only the first touch counts, and it is read on every frame it is held, so the move
        // target updates while the finger drags.
        if (Input.touchCount > 0)
        {
            mouse = Input.GetTouch(0).position;
            ray = Camera.main.ScreenPointToRay(mouse);
            TouchLogic(ray);
        }
    }
    //点击检测后产生的消息
    void TouchLogic(Ray ray)
    {
        RaycastHit hit;

        // The nearest collider along the ray decides the result; if it is not tagged CanTouchArea,
        // the touch does nothing even when such an area lies behind it.
        if (Physics.Raycast(ray, out hit))
        {
            if (!hit.transform.tag.Equals("CanTouchArea")) return;
            // The world hit point is scaled by 100, so a hit at (1.2, 0.5, 3) becomes (120, 50,
            // 300).
            pointToPlayerPosition = new Vector3(hit.point.x * 100, hit.point.y * 100, hit.point.z * 100);

            // Targets above G_GameDataCentre.getUpBorder() are clamped before the move.
            if (pointToPlayerPosition.y > G_GameDataCentre.getUpBorder())
            {
                pointToPlayerPosition = new Vector3(pointToPlayerPosition.x, G_GameDataCentre.getUpBorder(), G_GameDataCentre.getUpBorder());
            }

            player_touch_controller.Touch_moveTOPostion(pointToPlayerPosition);
        }
    }

    public Z_Player_Model_TouchController NPCOnClick(Z_Npc_Manager npc_manager)
    {
        //npc点击逻辑
        player_click_npc_manager = npc_manager;

        // Within range, the NPC event fires at once; out of range, the player first walks to the
        // NPC.
        if (player_click_npc_manager.CheckInMyArea(player_touch_controller.transform))
        {
            // When auto-pathing of type 2 was already heading to this same NPC, arrival is flagged
            // through g_change and control is given back.
            if (G_GameDataCentre.g_isautofindpath
                && G_GameDataCentre.g_findpathtype == 2 //类型是点击NPC
                && G_GameDataCentre.g_pathnpc.npc.npc_data.NpcID == player_click_npc_manager.npc.npc_data.NpcID)
            {
                G_GameDataCentre.g_change = true;
                Const.setGameActorControl(true);
            }
            // Calls NpcEventDetected with the arguments 1 and 0.
            player_click_npc_manager.NpcEventDetected(1, 0);
        }
        else
        {
            player_touch_controller.Touch_moveTONpc(npc_manager);
        }
        // Returns the controller so the caller can follow the player's walk.
        return player_touch_controller;
    }
    public Z_Player_Model_TouchController ShopOnClick(Z_Npc_Manager npc_manager)
    {
        //npc点击逻辑
        player_click_npc_manager = npc_manager;

        // Shops never get the range check: the player is always sent to walk to the shop NPC.
        player_touch_controller.Touch_moveTOShop(npc_manager);
        return player_touch_controller;
    }

    public int checkClickZone()
    {
        // Gives 1 for every call.
        return 1;
    }

    /// <summary>
    /// /对话实例化
    /// </summary>
    /// <param name="dialogsList">对话列表</param>
    /// <param name="talker_type">对话者类型</param>
    /// <param name="talker">对话者对象实例</param>
    public void Talk_Start(System.Collections.ArrayList dialogsList, int talker_type, Object talker)
    {
        // No dialog opens while the level map is shown.
        if (G_LevelManager.instance.getIsShowLevelMap())
        {
            return;
        }
        // 剧情过场中是不允许NPC对话的
        if (Z_TaskCompleteManager.getInstants().m_isStartComplete)
        {
            return;
        }

        // FindChild looks only at direct children of TalkManager. Renaming the new object to
        // "Talk" and parenting it there lets later calls find and reuse it, so a single dialog
        // object is kept.
        Transform talk_tran = TalkManager.transform.FindChild("Talk");
        GameObject talk = null;
        if (!talk_tran)
        {
            talk = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/Talk")) as GameObject;
        }
        else
        {
            talk = talk_tran.gameObject;
        }
        talk.SetActive(true);
        talk.transform.parent = TalkManager.transform;
        talk.transform.name = "Talk";
        talk.transform.localPosition = Vector3.zero;
        talk.transform.localScale = Vector3.one;
        // The prefab must carry Z_TalkManager, because the next line uses it with no null check.
        Z_TalkManager talkControl = talk.GetComponent<Z_TalkManager>();
        talkControl.initDialogs(dialogsList, talker_type, talker);
    }

    /// <summary>
    /// 任务接取对话实例化
    /// </summary>
    /// <param name="dialogsList">对话列表</param>
    /// <param name="talker_type">对话者类型</param>
    /// <param name="talker">对话者对象实例</param>
    public void Talk_Task_Start(System.Collections.ArrayList dialogsList, int talker_type, Object talker, Z_Task showtask, int quicknpcid = 0)
    {
        // Same checks and Talk object reuse as Talk_Start; only the final call differs.
        if (G_LevelManager.instance.getIsShowLevelMap())
        {
            return;
        }
        // 剧情过场中是不允许NPC对话的
        if (Z_TaskCompleteManager.getInstants().m_isStartComplete)
        {
            return;
        }

        Transform talk_tran = TalkManager.transform.FindChild("Talk");
        GameObject talk = null;
        if (!talk_tran)
        {
            talk = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/Talk")) as GameObject;
        }
        else
        {
            talk = talk_tran.gameObject;
        }
        talk.SetActive(true);
        talk.transform.parent = TalkManager.transform;
        talk.transform.name = "Talk";
        talk.transform.localPosition = Vector3.zero;
        talk.transform.localScale = Vector3.one;
        Z_TalkManager talkControl = talk.GetComponent<Z_TalkManager>();
        // Passes the task and quicknpcid (default 0) on to the task dialog setup.
        talkControl.initTaskDialogs(dialogsList, talker_type, talker, showtask, quicknpcid);
    }


    /// <summary>
    /// debug改变对象激活状态
    /// </summary>
    /// <param name="type"></param>
    /// <param name="active"></param>
    public void debugChangeActive(int type, bool active)
    {
        // type selects the group to toggle: 1 teammates, 2 NPCs, 3 enemies, 4 portals, 5 scene
        // objects, 6 other players' info through the network manager. Any other value does
        // nothing.
        int count = 0;
        switch (type)
        {
            case 1:

                count = G_GameDataCentre.teammateList.Count;

                for (int i = 0; i < count; i++)
                {
                    Z_Collider_Manager cm = G_GameDataCentre.teammateList[i];
                    cm.gameObject.SetActive(active);
                }

                break;
            case 2:
                count = G_GameDataCentre.npcList.Count;

                for (int i = 0; i < count; i++)
                {
                    Z_Npc_Manager nm = G_GameDataCentre.npcList[i];

                    nm.gameObject.SetActive(active);
                }

                break;
            case 3:

                count = G_GameDataCentre.enemyList.Count;
                for (int i = 0; i < count; i++)
                {
                    Z_Collider_Manager monster = G_GameDataCentre.enemyList[i];

                    // Among the lists here, only enemy entries are null-checked before toggling.
                    if (monster != null)
                    {
                        monster.gameObject.SetActive(active);
                    }
                }

                break;
            case 4:

                count = G_GameDataCentre.portalList.Count;
                for (int i = 0; i < count; i++)
                {
                    GameObject portal = G_GameDataCentre.portalList[i];
                    portal.SetActive(active);
                }
                break;
            case 5:
                count = G_GameDataCentre.sceneList.Count;
                for (int i = 0; i < count; i++)
                {
                    GameObject screen = G_GameDataCentre.sceneList[i];
                    screen.SetActive(active);
                }
                break;
            case 6:
                NetworkManager.getInstants().changePlayerShowInfo(active);
                break;
            default:
                break;

        }



    }

    /// <summary>
    /// Four fixed local positions, rebuilt on each UpdateFengShengPlayer call and indexed by rank
    /// slot in CreatOtherPlayer.
    /// </summary>
    private Vector3[] fengsheng_pos_list;
    /// <summary>
    /// Cached after the first successful GameObject.Find, so the lookup is not repeated.
    /// </summary>
    private GameObject ditai_eff_go = null;
    public C_Player_showInfo[] fengsheng_paihang_show_info;
    /// <summary>
    /// Each of these four holds the last model created for that profession; every new call
    /// overwrites it.
    /// </summary>
    private GameObject ck_model;
    private GameObject xss_model;
    private GameObject mx_model;
    private GameObject wd_model;
    private Z_OtherRole_Controller otherRole_controller;

    /// <summary>
    /// 通过界面UI，添加一些城镇人物
    /// </summary>
    public void UpdateFengShengPlayer(C_Player_showInfo[] show_info_arr)
    {
        // Keeps the latest array so other code can read the current ranking info.
        fengsheng_paihang_show_info = show_info_arr;

        //去除之前的模型-方便重新排序
        for (int i = 0; i < transform.childCount; i++)
        {
            // Models from earlier calls are picked out by the name suffix that CreatOtherPlayer
            // gives them. They are only deactivated, not destroyed.
            Transform tr = transform.GetChild(i);
            if (tr.name.Contains("_model323505"))
            {
                tr.gameObject.SetActive(false);
            }
        }
        fengsheng_pos_list = new Vector3[4];
        fengsheng_pos_list[0] = new Vector3(3590, 133, 4525);
        fengsheng_pos_list[1] = new Vector3(3353, 91, 4715);
        fengsheng_pos_list[2] = new Vector3(3839, 80, 4715);
        fengsheng_pos_list[3] = new Vector3(4100, 82, 4715);
        //创建新的模型
        for (int i = 0; i < show_info_arr.Length; i++)
        {
            C_Player_showInfo p_info = show_info_arr[i];
            // The loop stops after index 2, so at most the first three entries get models.
            if (i > 2)
                break;
            // A null entry leaves its slot empty, and later entries keep their own index and
            // position.
            if (p_info != null)
            {
                Z_Player_Manager p_manager = p_info.getPlayerManager();

                CreatOtherPlayer(p_manager, i);
            }
        }

        if (ditai_eff_go == null)
        {
            // Looked up by its hierarchy path under the named map object.
            ditai_eff_go = GameObject.Find("MAP_zhucheng_dizuo/paibangtexiao 2");
        }
        if (ditai_eff_go != null)
        {
            // The effect is turned on for any non-empty array, even when every entry in it is
            // null.
            if (show_info_arr.Length > 0 )
                ditai_eff_go.SetActive(true);
            else
                ditai_eff_go.SetActive(false);
        }
    }


    public void CreatOtherPlayer(Z_Player_Manager m_other_player, int index)
    {
        GameObject model_go = null;
        if (m_other_player != null)
        {
            // The model is chosen by profession. An unknown profession leaves model_go null, and
            // nothing is created.
            switch (m_other_player.getPlayeInfo().getProfession())
            {
                case Const.PLAYER_KIND_XSS:
                    xss_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;
                    model_go = xss_model;
                    model_go.transform.name = "other_xss_model323505";
                    break;
                case Const.PLAYER_KIND_CK:
                    ck_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;
                    model_go = ck_model;
                    model_go.transform.name = "other_ck_model323505";
                    break;
                case Const.PLAYER_KIND_MX:
                    mx_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;
                    model_go = mx_model;
                    model_go.transform.name = "other_mx_model323505";
                    break;
                case Const.PLAYER_KIND_WD:
                    wd_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;
                    model_go = wd_model;
                    model_go.transform.name = "other_wd_model323505";
                    break;
                default:
                    break;
            }

            if (model_go != null)
            {
                model_go.SetActive(true);
                otherRole_controller = model_go.GetComponent<Z_OtherRole_Controller>();
                if (otherRole_controller == null)
                {
                    otherRole_controller = model_go.AddComponent<Z_OtherRole_Controller>();
                }
                model_go.transform.parent = transform;

                // index selects one of the four fengsheng_pos_list slots, so it must be 0 to 3.
                model_go.transform.localPosition = fengsheng_pos_list[index];

                model_go.transform.localScale =  new Vector3(1.5f, 1.5f, 1.5f);
				// The player prefabs must carry Z_Collider_Manager, because cm is used with no
				// null check.
				Z_Collider_Manager cm = model_go.GetComponent<Z_Collider_Manager>();
				cm.isSkillScene = true;
            
                otherRole_controller.InitOtherInfo(m_other_player, true, true);
                // Clicking the model's body collider shows that player's info, using the uid and
                // name set here.
                cm.BodyCollider_team.isClickToInfo = true;
                cm.BodyCollider_team.p_uid = m_other_player.getU_id();
                cm.BodyCollider_team.p_name = m_other_player.getPlayeInfo().getName(true);
            }
        }
    }
}

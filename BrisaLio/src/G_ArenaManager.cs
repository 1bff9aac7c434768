/// <summary>
/// Loads an arena scene, then turns touches and NPC or shop clicks into player movement and opens
/// dialogs. Start runs loadHandler, which reports loading progress while it loads the scene, NPCs
/// and portals, static-batches the first "MAP_" child, then spawns or reuses the player and starts
/// music and the room join. Entry finishes in a chain: showEnterAnimHandler after 0.05s, loadFinish
/// as the loading manager's callback, then changeGameActorHandler 1.5s later. Only after that chain
/// sets isCompleteEnterScene does Update run UpdateBase and touch checks. Both dialog methods reuse
/// or create one "Talk" child under TalkManager.
/// </summary>
public class G_ArenaManager : G_LevelManager {
    [UnityEngine.HideInInspector]
    public Z_Player_Model_TouchController player_touch_controller;
    [UnityEngine.HideInInspector]
    public Z_Npc_Manager player_click_npc_manager;
    /// <summary>
    /// Reused for each frame's touch ray in CheckClick.
    /// </summary>
    private UnityEngine.Ray ray;
    /// <summary>
    /// Last touched point, scaled by 100 and clamped, sent to the touch controller.
    /// </summary>
    private UnityEngine.Vector3 pointToPlayerPosition = UnityEngine.Vector3.zero;
    private UnityEngine.Vector3 touch_end_pos = UnityEngine.Vector3.zero;

    /// <summary>
    /// The as cast returns null if the shared instance is a different G_LevelManager subclass.
    /// </summary>
    public static G_ArenaManager getInstance() {
        return instance as G_ArenaManager;
    }

    /// <summary>
    /// Awake runs before every Start, so other components' Start can already find this manager and
    /// sceneManager.
    /// </summary>
    void Awake() {
        instance = this;
        G_GameDataCentre.sceneManager = gameObject;
    }

    void Start() {
        G_GameDataCentre.executeLeaveFight = false;
        StartCoroutine(loadHandler());
    }

    /// <summary>
    /// Until changeGameActorHandler sets isCompleteEnterScene, neither the base update nor touch
    /// handling runs.
    /// </summary>
    void Update() {
        if(G_GameDataCentre.isCompleteEnterScene) {
            UpdateBase();

            if (Const.GameActorControl){
                CheckClick();
            }
        }
    }

    public override System.Collections.IEnumerator loadHandler() {
        // The uid keys every progress report; each step passes its own weight, such as 65 for the
        // scene.
        string uid = Z_Player_Manager.getInstants().getU_id();

        G_LevelLoadingManager.getInstance().showLoading();

        initBaseData();

        G_LevelLoadingManager.getInstance().addProgressForUID(uid, 5.0f);

        yield return StartCoroutine(loadSceneHandler(uid, 65.0f, false));

        // load npc
        yield return StartCoroutine(loadNpcHandler(uid, 15.0f));

        // load portal
        yield return StartCoroutine(loadPortalHandler(uid, 15.0f));

        // combine mesh
        for (int i = 0; i < transform.childCount; i++) {
            UnityEngine.Transform tr = transform.GetChild(i);
            if (tr.name.StartsWith("MAP_")) {
                tr.parent = null;
                UnityEngine.Transform[] trs = tr.GetComponentsInChildren<UnityEngine.Transform>();
                for (int j = 0; j < trs.Length; j++) {
                    if (!trs[j].gameObject.isStatic) {
                        trs[j].gameObject.isStatic = true;
                    }
                }
                UnityEngine.StaticBatchingUtility.Combine(tr.gameObject);
                break;
            }
        }

        // load player
        yield return StartCoroutine(loadPlayer());

        G_LevelLoadingManager.getInstance().addProgressForUID(uid, 5.0f);

        // camera enter animation
        showEnterAnim();

        if (G_GameDataCentre.isFirstDistrict) {
            openUI(8, 0.0f, false);
        }

        // Invoke calls by method name, so renaming showEnterAnimHandler silently stops the entry
        // chain.
        Invoke("showEnterAnimHandler", 0.05f);

        G_MusicManager.isCanPlayEffect = true;

        // for statistics
        G_GameDataCentre.startTime = UnityEngine.Time.time;

        // music
        G_MusicManager.playBgMusic(Z_Tools.getMusicName(G_GameDataCentre.currentDistrictID + ""));

        // join room
        NetworkManager.getInstants().joinMainCityRoom(G_GameDataCentre.currentLevelID, G_GameDataCentre.currentDistrictID);

        // mesh combine
        Z_Tools.combineMesh();

        // release assets
        Invoke("UnloadUnusedAssets", 2.0f);
    }

    public void showEnterAnimHandler() {
        // loadFinish runs only when the loading manager calls it back.
        G_LevelLoadingManager.getInstance().loadFinishByClient(loadFinish);
    }

    public void loadFinish() {
        // Actor control stays off for 1.5s and changeGameActorHandler turns it back on.
        Const.setGameActorControl(false);
        Invoke("changeGameActorHandler", 1.5f);
    }

    public void changeGameActorHandler() {
        G_GameDataCentre.needShowLevelMap = false;
        G_GameDataCentre.isCompleteEnterScene = true;
        Const.setGameActorControl(true);
    }

    /// <summary>
    /// 出生点的人物
    /// </summary>
    public System.Collections.IEnumerator loadPlayer() {
        #region player
        // An existing mainPlayer is reused unless this is the first district. If PLAYER_KIND
        // matches none of the four cases, mainPlayer stays null for the steps below.
        if(G_GameDataCentre.isFirstDistrict || null == G_GameDataCentre.mainPlayer) {
            G_GameDataCentre.mainPlayer = null;
            switch(Const.PLAYER_KIND) {
            case Const.PLAYER_KIND_XSS:
                G_GameDataCentre.mainPlayer = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as UnityEngine.GameObject;
                G_GameDataCentre.mainPlayer.transform.parent = transform;
                break;
            case Const.PLAYER_KIND_CK:
                G_GameDataCentre.mainPlayer = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as UnityEngine.GameObject;
                G_GameDataCentre.mainPlayer.transform.parent = transform;
                break;
            case Const.PLAYER_KIND_WD:
                G_GameDataCentre.mainPlayer = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as UnityEngine.GameObject;
                G_GameDataCentre.mainPlayer.transform.parent = transform;
                break;
            case Const.PLAYER_KIND_MX:
                G_GameDataCentre.mainPlayer = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as UnityEngine.GameObject;
                G_GameDataCentre.mainPlayer.transform.parent = transform;
                break;
            }

            // Yielding a plain object makes the coroutine resume on the next frame.
            yield return G_GameDataCentre.mainPlayer;
        }

        G_GameDataCentre.cameraPlayer = G_GameDataCentre.mainPlayer;

        G_GameDataCentre.mainPlayer.name = "player";
        // Scale and rotation are reset because a reused player may still carry values from an
        // earlier scene.
        G_GameDataCentre.mainPlayer.transform.localPosition = G_GameDataCentre.getPlayerPositionAtArena();
        G_GameDataCentre.mainPlayer.transform.localScale = UnityEngine.Vector3.one;
        G_GameDataCentre.mainPlayer.transform.localEulerAngles = UnityEngine.Vector3.zero;
        G_CameraController.instance.initCamera(G_GameDataCentre.mainPlayer.transform.localPosition, 0);

        // collider
        Z_Collider_Manager colliderManager = G_GameDataCentre.mainPlayer.GetComponent<Z_Collider_Manager>();
        if(null == colliderManager)
            colliderManager = G_GameDataCentre.mainPlayer.AddComponent<Z_Collider_Manager>();
        G_GameDataCentre.actorList.Add(colliderManager);
        G_GameDataCentre.teammateList.Add(colliderManager);

        NetworkTransformSender nts = G_GameDataCentre.mainPlayer.GetComponent<NetworkTransformSender>();
        if(null == nts)
            G_GameDataCentre.mainPlayer.AddComponent("NetworkTransformSender");

        G_GameDataCentre.mainPlayer.SendMessage("StartSendTransform");

        // CheckClick, TouchLogic, NPCOnClick and ShopOnClick all use this cached controller.
        player_touch_controller = G_GameDataCentre.mainPlayer.GetComponent<Z_Player_Model_TouchController>();
        if(player_touch_controller == null) {
            player_touch_controller = G_GameDataCentre.mainPlayer.AddComponent<Z_Player_Model_TouchController>();
        }
        #endregion
    }

    private void CheckClick() {
        // Touch input is ignored unless TouchTagStr is currently "CanTouchArea".
        if (!Const.TouchTagStr.Equals("CanTouchArea")) {
            return;
        }
        if (scene_athome_manager.Scene_State == 0 && player_touch_controller.player_manager.playerState == 0 && checkClickZone() == 0) {

        }
        UnityEngine.Vector3 pos = UnityEngine.Vector3.zero;
        // Only the first touch is read, and mouse input is not checked here.
        if (UnityEngine.Input.touchCount > 0) {
            pos = UnityEngine.Input.GetTouch(0).position;
            ray = UnityEngine.Camera.main.ScreenPointToRay(pos);
            TouchLogic(ray);
        }
    }

    private void TouchLogic(UnityEngine.Ray ray) {
        UnityEngine.RaycastHit hit;
        if (UnityEngine.Physics.Raycast(ray, out hit)) {
            // Hits on objects without the "CanTouchArea" tag are ignored.
            if (!hit.transform.tag.Equals("CanTouchArea")) {
                return;
            }
            // The hit point is scaled by 100, so a hit at (1.2, 0.5, -3) becomes (120, 50, -300).
            pointToPlayerPosition = new UnityEngine.Vector3(hit.point.x * 100, hit.point.y * 100, hit.point.z * 100);

            // With an up border of 400, a point at y = 450 gets y = 400, and z is also set to the
            // border value.
            if (pointToPlayerPosition.y > G_GameDataCentre.getUpBorder()) {
                pointToPlayerPosition = new UnityEngine.Vector3(pointToPlayerPosition.x, G_GameDataCentre.getUpBorder(), G_GameDataCentre.getUpBorder());
            }

            player_touch_controller.Touch_moveTOPostion(pointToPlayerPosition);
        }
    }

    /// <summary>
    /// 点击npc 进行点击事件检测 (实际功能)
    /// </summary>
    public Z_Player_Model_TouchController NPCOnClick(Z_Npc_Manager npc_manager) {
        // The clicked NPC is stored even when the player must walk to it first.
        player_click_npc_manager = npc_manager;
        // Inside the NPC's area the event fires at once; otherwise the player walks toward the
        // NPC.
        if(player_click_npc_manager.CheckInMyArea(player_touch_controller.transform)) {
            // If auto-pathing of type 2 is heading for this same NPC ID, g_change is set and actor
            // control is restored.
            if(G_GameDataCentre.g_isautofindpath && G_GameDataCentre.g_findpathtype == 2 && G_GameDataCentre.g_pathnpc.npc.npc_data.NpcID == player_click_npc_manager.npc.npc_data.NpcID) {
                G_GameDataCentre.g_change = true;
                Const.setGameActorControl(true);
            }
            player_click_npc_manager.NpcEventDetected(1, 0);
        } else {
            player_touch_controller.Touch_moveTONpc(npc_manager);
        }
        return player_touch_controller;
    }

    public Z_Player_Model_TouchController ShopOnClick(Z_Npc_Manager npc_manager) {
        player_click_npc_manager = npc_manager;
        // Unlike NPCOnClick, there is no area check: the player always moves toward the shop.
        player_touch_controller.Touch_moveTOShop(npc_manager);
        return player_touch_controller;
    }

    /// <summary>
    /// 移动时 进入相应区域 做检测
    /// </summary>
    public int checkClickZone() {
        return 1;
    }

    #region 对话
    public void Talk_Start(System.Collections.ArrayList dialogsList, int talker_type, UnityEngine.Object talker) {
        // No dialog opens while the level map is shown.
        if(G_LevelManager.instance.getIsShowLevelMap()) {
            return;
        }

        // At most one "Talk" object is kept and reused; Unity's bool conversion treats a missing
        // child as false.
        UnityEngine.Transform oldTalk = TalkManager.transform.FindChild("Talk");
        UnityEngine.GameObject obj = null;
        if(!oldTalk) {
            obj = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/Talk")) as UnityEngine.GameObject;
        } else {
            obj = oldTalk.gameObject;
        }
        // A reused Talk may be inactive. Renaming it keeps the next FindChild able to find it.
        obj.SetActive(true);
        obj.transform.parent = TalkManager.transform;
        obj.transform.name = "Talk";
        obj.transform.localPosition = UnityEngine.Vector3.zero;
        obj.transform.localScale = UnityEngine.Vector3.one;

        Z_TalkManager talk = obj.GetComponent<Z_TalkManager>();

        talk.initDialogs(dialogsList, talker_type, talker);
    }

    public void Talk_Task_Start(System.Collections.ArrayList dialogsList, int talker_type, UnityEngine.Object talker, Z_Task showtask, int quicknpcid = 0) {
        // Same reuse steps as Talk_Start, but the task and quicknpcid (default 0) go to
        // initTaskDialogs.
        if (G_LevelManager.instance.getIsShowLevelMap()) {
            return;
        }

        UnityEngine.Transform oldTalk = TalkManager.transform.FindChild("Talk");
        UnityEngine.GameObject obj = null;
        if (!oldTalk) {
            obj = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/Talk")) as UnityEngine.GameObject;
        } else {
            obj = oldTalk.gameObject;
        }
        obj.SetActive(true);
        obj.transform.parent = TalkManager.transform;
        obj.transform.name = "Talk";
        obj.transform.localPosition = UnityEngine.Vector3.zero;
        obj.transform.localScale = UnityEngine.Vector3.one;

        Z_TalkManager talk = obj.GetComponent<Z_TalkManager>();

        talk.initTaskDialogs(dialogsList, talker_type, talker, showtask, quicknpcid);
    }

    #endregion

}

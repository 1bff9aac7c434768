/*
 * Runs one game level scene. Coroutines load the district's scene prefabs, NPCs and portals, and
 * each reports its share of progress under one uid to G_LevelLoadingManager. NPC create and delete
 * requests are only queued by changeNpcState and take effect when UpdateBase next runs. openUI and
 * closeUI both end in the openUIHandler coroutine, which builds result panels after a yield. On
 * victory it raises a wait flag that UpdateBase polls until settlement data has arrived, then
 * shows the settlement panel once. The class also builds the level-map UI for one zhang of a
 * portal and runs trailer sequences: it hides actors, fades a mask sprite and restores everything
 * from the trailer's onFinish callback through delayed Invoke calls. Most state lives in static
 * G_GameDataCentre lists and tables shared with other managers.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 逻辑行为管理
/// </summary>
public class G_LevelManager : MonoBehaviour
{
    /// <summary>
    /// Shown only while G_GameDataCentre.isPermitShowTimer is true; showTimer passes it the time in
    /// hundredths, truncated to an int.
    /// </summary>
    public G_TimeNumber timeNumber;
    /// <summary>
    /// Updated only while G_GameDataCentre.isPermitShowStatistics is true; hideStatistics clears
    /// that permission as well as hiding the display.
    /// </summary>
    public G_StatisticsNumber statisticsNumber;
    /// <summary>
    /// showEnterAnim moves this sprite to z -5000, and enterAnimHandler deactivates it 3 seconds
    /// later.
    /// </summary>
    public GameObject enterAnimSprite;                                  //进场时candle光效
    /// <summary>
    /// Fading mask for trailers: startTrailer fades it in, startTrailerAnim, onFinish and
    /// showDialog fade it out, SetTrailerAnimSpriteAlpha sets its alpha directly and
    /// TrailerTurnToBlack clones it.
    /// </summary>
    public GameObject trailerAnimSprite;                                //剧情时的遮罩
    /// <summary>
    /// Placed at z -150 and faded by showTrailerFadeIn and showTrailerFadeOut.
    /// </summary>
    public GameObject trailerDialogAnimSprite;
    /// <summary>
    /// The three walk animations are switched on by openUI for UI ids 12, 9 and 13 and switched off
    /// by openUIHandler for the same ids. Both settlement paths also switch them off, and every one
    /// of those paths null-checks them first.
    /// </summary>
    public GameObject fightGoAnimLeft;                                  //界面挑战时候的向左走的动画
    public GameObject fightGoAnimRight;                                 //界面挑战时候的向右走的动画
    public GameObject fightGoAnimUp;                                    //界面挑战时候的向上走的动画
    /// <summary>
    /// hideRWTip checks for null, so this field may be left unassigned.
    /// </summary>
    public GameObject RWTip_go;                                         //社区内任务提示    

    /// <summary>
    /// Initialised with the duration argument when openUI receives UI id 21.
    /// </summary>
    public GL_UIWenziTips wenziTips;

    /// <summary>
    /// Chooses the scene prefab source in loadSceneHandler. When false, prefabs come from Resources
    /// under LocalPrefabs/. When true, they come from .assetbundle files under G_AssetManager's
    /// scene root.
    /// </summary>
    private static bool isCreateAssetBundle = false;                       //是否创建bundle
    /// <summary>
    /// OnDestroy clears this only when the destroyed object is the one stored. loadSceneHandler
    /// parents scene prefabs to instance.transform, not to this.transform, so instance must be set
    /// before that coroutine runs.
    /// </summary>
    public static G_LevelManager instance              = null;
    public static Vector3        hidePosition          = new Vector3(-100000, -100000, -100000);
    
    /// <summary>
    /// Guards showLevelMapHandler against running twice. SFSB01GoToZhang sets it to false just
    /// before starting that coroutine, so the guard only stops coroutines started by other callers.
    /// </summary>
    private bool                               isShowLevelMap                = false;                       //是否显示大地图
    /// <summary>
    /// Set by showLevelInfo to block a second panel. It is cleared by hideLevelInfo, or straight
    /// away when the panel prefab cannot be created.
    /// </summary>
    private bool                               isShowLevelInfo               = false;                       //是否显示关卡信息界面
    /// <summary>
    /// Holds at most one promotion panel. openPromUI creates it only while this is null, and
    /// hidePromUI nulls it before hiding.
    /// </summary>
    private G_PromUIManager                    promUI                        = null;
    /// <summary>
    /// Maps level ID to the info panel of its icon on the open level map, and is cleared when the
    /// map opens and closes. Hashtable.Add throws on a duplicate key, so the level IDs shown for
    /// one zhang must be distinct.
    /// </summary>
    private Hashtable                          levelIconTable                = new Hashtable();
    /// <summary>
    /// Set by startTrailer, may gain an "_mx" suffix in startTrailerAnim, and is passed to the
    /// guide event in endTrailerAnim.
    /// </summary>
    private string                             tempTrailerName               = string.Empty;                //主线剧情dump切换剧情时，tempTrailerName清的很迟，挑字幕时通过这个全局变量来判断是否是主线剧情
    /// <summary>
    /// Set by openUIHandler for UI id 0 outside the teach level. UpdateBase then calls
    /// showVectoryWait each time it runs, until that method or acceptZhenHunSettleAccounts clears
    /// the flag.
    /// </summary>
    private bool                               isCheckShowVectoryWait        = false;                       //是否应该显示等待服务器数据返回的UI
    /// <summary>
    /// Nothing in this class sets it back to false, so vectoryHandler is reached through
    /// showVectoryWait at most once per manager instance.
    /// </summary>
    private bool                               showSettleAccountPanel        = false;                       //是否显示一次结算界面
    /// <summary>
    /// Filled by initBaseData; initOtherData reads taskInSceneList from it, so initBaseData has to
    /// run first.
    /// </summary>
    public Z_Scene_AtHome_Manager              scene_athome_manager;                                        //加载场景管理
    public GameObject                          TalkManager;
    /// <summary>
    /// Written by SFSB01GoToZhang; showLevelMap reads it right after that call to decide whether
    /// actor control must be restored.
    /// </summary>
    public bool                                isCanOpenSFSB01               = false;
    /// <summary>
    /// Set to each scene prefab instantiated while BattleZoneManager is in its INITIAL state, so
    /// with several prefabs the last one is kept.
    /// </summary>
    public GameObject                          scene_go;
    /// <summary>
    /// Chest panel created under the map's powerPanel on the first map showing; hideLevelMap clears
    /// the reference.
    /// </summary>
    private Transform                          AwardPanel_tran;
    private int                                tempIncidentID;
    /// <summary>
    /// Copied from the finished trailer's isClearBlackOnEnd. It decides whether the mask fades out,
    /// whether stopTrailerHandler calls showUI, and whether a stored interruptUI is replayed.
    /// </summary>
    private bool                               tempClearBlackScreen;
    private Vector3                            tempPlayerPosition            = Vector3.zero;

    /// <summary>
    /// Looks up the portal's zhangname list; even entries are zhangjie IDs and odd entries are the
    /// names used by showLevelMapHandler. A negative zhang_num is treated as 0, so zhang_num 1
    /// reads the ID at index 2. ID 1 starts out open, but if ZhangjieYugaoData exists for the ID,
    /// its unlock rule decides the result.
    /// </summary>
    public bool isZhangOpen(int zhang_num, int portalID)
    {
        bool isZhangOpen = false;
        G_LevelUIInformation levelUIInformation = G_LevelUIInformationControl.getInstance().getLevelUIInformationForID(portalID);
        string[] zhangnameList = Z_Tools.SplitStringToArray(levelUIInformation.getZhangname());
        int temp = 0;
        if (zhang_num < 0)
        {
            temp = 0;
            zhang_num = 0;
        }
        else
        {
            temp = zhang_num;
        }
        // int.Parse throws if the entry is not numeric, and the index throws if the portal lists
        // fewer zhangs than zhang_num.
        int zhangjieID = int.Parse(zhangnameList[temp * 2]);

        if (zhangjieID == 1)
        {
            isZhangOpen = true;
        }

        ZhangjieYugaoData zhangjieYugaoData = ZhangjieYugaoDataControl.getInstance().getDataByID(zhangjieID);
        if (zhangjieYugaoData != null)
        {
            // The unlock value is read as [type, argument]. For example, [1, 20] with actor level
            // 18 gives false, and with level 20 gives true. Any other type keeps the earlier
            // result: true for ID 1, false otherwise.
            int[] tempNumberList = Z_Tools.SplitStringToIntArray(zhangjieYugaoData.getUnlock());
            int unlockType = tempNumberList[0];
            int unlockArgument = tempNumberList[1];
            if (unlockType == 1)//角色等级
            {
                if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() >= unlockArgument)
                {
                    isZhangOpen = true;
                }
                else
                {
                    isZhangOpen = false;
                }
            }
            else if (unlockType == 2)//任务状态
            {
                // Type 2 opens the zhang only when the quest with ID unlockArgument is finished.
                bool taskIsFinish = Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID(unlockArgument);
                isZhangOpen = taskIsFinish;
            }
            else if (unlockType == 3)//装备评分
            {
                if (Z_Player_Manager.getInstants().getPlayeInfo().getTotalScore() >= unlockArgument)
                {
                    isZhangOpen = true;
                }
                else
                {
                    isZhangOpen = false;
                }
            }
        }

        return isZhangOpen;
    }

    /// <summary>
    /// 前往章节
    /// </summary>
    /// <param name="zhang"></param>
    /// <param name="portalID"></param>
    public void SFSB01GoToZhang(int zhang_num, int portalID)
    {
        // Entry point that opens the level map at a zhang of a portal, or shows the preview for a
        // locked zhang. It resets isShowLevelMap so the map coroutine's re-entry guard passes. It
        // also sets isCanOpenSFSB01, which showLevelMap reads right after this call returns.
        this.isShowLevelMap = false;
        bool isZhangOpen = true;
        isCanOpenSFSB01 = false;
        isZhangOpen = this.isZhangOpen(zhang_num, portalID);

        // With G_SceneManager.isOpenAllLevel set, every zhang is treated as open whatever the
        // unlock rules say.
        if (G_SceneManager.isOpenAllLevel)
        {
            isZhangOpen = true;
        }
        if (isZhangOpen)
        {
            // GetOpenZhangNum returns -1 when no zhang qualifies, so the map then opens at the
            // first zhang.
            if (zhang_num < 0)
            {
                zhang_num = 0;
            }
                    //显示大地图
                    isCanOpenSFSB01 = true;
                    StartCoroutine(showLevelMapHandler(zhang_num, portalID));
        }
        else
        {
            isCanOpenSFSB01 = false;
            
            // Recomputes the same zhangjie ID that isZhangOpen checked, using the same clamping,
            // so the preview matches the locked zhang.
            G_LevelUIInformation levelUIInformation = G_LevelUIInformationControl.getInstance().getLevelUIInformationForID(portalID);
            string[] zhangnameList = Z_Tools.SplitStringToArray(levelUIInformation.getZhangname());
            int temp = 0;
            if (zhang_num < 0)
            {
                temp = 0;
                zhang_num = 0;
            }
            else
            {
                temp = zhang_num;
            }
            int zhangjieID = int.Parse(zhangnameList[temp * 2]);
            Z_NewZhang_UIManager.ShowNewZhang(zhangjieID);
        }
    }

    /// <summary>
    /// Applies the NPC changes that changeNpcState queued, deletions first and then creations. An
    /// NPC queued for both in one pass is therefore destroyed and rebuilt from its data. After that
    /// it polls the victory-wait flag.
    /// </summary>
    public void UpdateBase()
    {
        int i = 0;
        int count = G_GameDataCentre.deleteNpcList.Count;
        if (count > 0)
        {
            count = G_GameDataCentre.npcList.Count;
            i = count - 1;
            // Walks npcList backwards so that removing an entry does not shift the entries still
            // to be visited. Every NPC whose ID is queued is removed, including several sharing
            // one ID.
            for (; i > -1; --i)
            {
                Z_Npc_Manager z_npc_manager = G_GameDataCentre.npcList[i];
                if (G_GameDataCentre.deleteNpcList.Contains(z_npc_manager.npc.npc_data.NpcID))
                {
                    G_GameDataCentre.npcList.Remove(z_npc_manager);
                    GameObject.Destroy(z_npc_manager.gameObject);
                }
            }
            G_GameDataCentre.deleteNpcList.Clear();
        }

        // createNpcList and deleteNpcList are cleared once handled, so each queued id is
        // handled only once.
        count = G_GameDataCentre.createNpcList.Count;
        i = 0; 
        for (; i < count; i++)
        {
            // Queued IDs are cast back to int. IDs with no NPC data are skipped without a message
            // but are still dropped when the queue is cleared.
            Z_Npc temp_npc = new Z_Npc();
            temp_npc.npc_data = Z_Npc_control.getInstants().getNpcDataForID((int)G_GameDataCentre.createNpcList[i]);
            if (temp_npc.npc_data != null)
            {
                createNpcHandler(temp_npc);
            }
        }
        G_GameDataCentre.createNpcList.Clear();

        // Keeps calling showVectoryWait while the flag is set; that method does nothing until
        // G_GameDataCentre.isWaitSettleAccountsInfo turns false.
        if (this.isCheckShowVectoryWait)
        {
            this.showVectoryWait();
        }
    }

    /// <summary>
    /// isSinglePlayer is reset whenever any G_LevelManager is destroyed, even one that is not the
    /// stored instance.
    /// </summary>
    public void OnDestroy()
    {
        if (this == instance)
        {
            instance = null;
        }

        G_GameDataCentre.isSinglePlayer = false;
    }

    void OnApplicationQuit()
    {
        // The player position is saved on quit only when the current map type is IS_CITY and a
        // main player exists; it is the localPosition, not the world position.
        if (G_GameDataCentre.currentLevelType == (int)BattleZoneManager.MapType.IS_CITY && null != G_GameDataCentre.mainPlayer)
        {
            G_PlayerPrefsHandler.getInstance().updatePlayerPos(G_GameDataCentre.mainPlayer.transform.localPosition);
        }
    }

    /// <summary>
    /// 显示进入的动画
    /// </summary>
    public void showEnterAnim()
    {
        // The sprite is moved in front at z -5000 even in the teach level, where no fade plays.
        enterAnimSprite.transform.localPosition = new Vector3(0, 0, -5000);
        if (G_GameDataCentre.IsTeachLevel())
        {
            //新手关不显示进入动画
        }
        else
        {
            // Whether or not the fade ran, the Invoke below deactivates the sprite after 3
            // seconds.
            Z_Tools.playAlphaAnim(enterAnimSprite, 3f, 1f, 0.01f, 5);
        }
        Invoke("enterAnimHandler", 3f);
    }

    public void enterAnimHandler()
    {
        // Called through Invoke by method name, so renaming this method makes that delayed call do
        // nothing.
        enterAnimSprite.gameObject.SetActive(false);
    }

    //弱联网
    public virtual IEnumerator loadHandler()
    {
        // Loads scene prefabs with the full 100 progress points and keeps them active.
        yield return loadSceneHandler(Z_Player_Manager.getInstants().getU_id(), 100f, true);
    }

    public GameObject[] temp_fight_scene_gameObject;
    /// <summary>
    /// 显示临时副本场景
    /// </summary>
    /// <param name="index"> index =-1 表示隐藏临时场景</param>
    public void ShowTempFightScene(int index)
    {
        // Activates only the object at index and deactivates all others, so -1 or any index
        // outside the array hides every temporary scene.
        for (int i = 0; i < temp_fight_scene_gameObject.Length; ++i)
        {
            if (i == index)
            {
                temp_fight_scene_gameObject[i].SetActive(true);
            }
            else
            {
                temp_fight_scene_gameObject[i].SetActive(false);
            }
        }

    }

    //加载场景中需要的prefab
    public IEnumerator loadSceneHandler(string uid, float progress,bool isNeedScenePrefab = true)
    {
        // Splits progress 70/30 between bundle loading and instancing. With progress 100, 2
        // picture resources and 3 prefab resources, each bundle step is worth 70/5 = 14 and each
        // instance 30/3 = 10. Each instantiated prefab adds 24, for 72 in total, because picture
        // resources only widen the divisor here.
        float loadBundle = progress * 7f / 10f;
        float progressPerbundle = 0f;
        float createInstance = progress * 3f / 10f;
        float progressPerInstance = 0f;
        //读取大地图的配置表，
        ArrayList districtList = getDistrictList();
        G_DistrictBaseInfo districtBaseInfo = null;
        
        // A level without districts gets its whole share of progress at once.
        if (districtList == null || districtList.Count == 0)
        {
            G_LevelLoadingManager.getInstance().addProgressForUID(uid, progress);
        }
        else
        {
            int count = districtList.Count;
            // On a mismatch the loop resets districtBaseInfo to null, so after the loop null means
            // the current district was not found; in that case no progress is added at all.
            for (int i = 0; i < count; i++)
            {
                districtBaseInfo = districtList[i] as G_DistrictBaseInfo;
                if (G_GameDataCentre.currentDistrictID == districtBaseInfo.getID())
                {
                    break;
                }
                else
                {
                    districtBaseInfo = null;
                }
            }
            
       
            // setDistrictInfo runs before any prefab loads: it sets the movement and camera
            // borders, creates the district's incidents and preloads the monster prefabs they use.
            if (districtBaseInfo != null)
            {
                //设置允许移动的大地图的大小和视抱的范围
                setDistrictInfo(districtBaseInfo);
                ArrayList bundleList = new ArrayList();//bundle列表
                ArrayList pictureResourceList = Z_Tools.createIntListFromString(districtBaseInfo.getPictureResourceName());//资源id列表
                ArrayList prefabResourceList = Z_Tools.createIntListFromString(districtBaseInfo.getPrefabResourceName());//资源id列表
                int countForPicture = pictureResourceList.Count;
                int countForPrefab = prefabResourceList.Count;
                progressPerbundle = loadBundle / (countForPicture + countForPrefab);
                // With zero prefab resources the loop below does not run, so no progress is added
                // for this district.
                progressPerInstance = createInstance / countForPrefab;
                
                AssetBundle bundle = null;
                int count2 = countForPrefab;
                //加载prefabs
                for (int i = 0; i < count2; i++)
                {
                    //从客户端的配置表SceneResourceList中通过此id，获取到prefab名字
                    Debug.Log("(int)prefabResourceList[i]:" + (int)prefabResourceList[i] + " countForPrefab:" + countForPrefab + " i:" + i);
                    ResourceList tempResource = ResourceListControl.GetInstance().getResourceListForID((int)prefabResourceList[i]);
                    Debug.Log("tempResource:" + tempResource.getID() + "  :" + (int)prefabResourceList[i] + " name:" + tempResource.getName());
                    //加载场景时，先把场景碰撞信息清掉，通过prefab名字获取碰撞信息表。
                    TeamManager.getInstants().sceneCoillderInfo = null;
                    // Each prefab replaces the collider info, so when a district lists several
                    // prefabs the file of the last one stays active.
                    SceneCoillderInfo sci = SceneCoillderInfoManager.getInstants().loadScene(tempResource.getName() + ".txt");
                    TeamManager.getInstants().sceneCoillderInfo = sci;

                    string path = string.Empty;
                    // A resource with LevelDownload equal to 1 is read from the downloaded scene
                    // root instead of the packaged one.
                    bool isDownload = (1 == tempResource.getLevelDownload());

                    if (isCreateAssetBundle)
                    {
                        if (Application.platform == RuntimePlatform.Android)
                        {
                            path = G_AssetManager.getSceneRoot(false, isDownload) + "Prefab/" + tempResource.getName() + ".assetbundle";
                            bundle = AssetBundle.CreateFromFile(path);
                            // Yielding the bundle object pauses the coroutine until a later frame.
                            // Android and the other platforms build the same path here.
                            yield return bundle;
                        }
                        else
                        {
                            path = G_AssetManager.getSceneRoot(false, isDownload) + "Prefab/" + tempResource.getName() + ".assetbundle";
                            bundle = AssetBundle.CreateFromFile(path);
                            yield return bundle;
                        }
                    }

                    GameObject temp_go = null;
                    if (!isCreateAssetBundle)
                    {
                        temp_go = Z_Tools.LoadResources("LocalPrefabs/" + tempResource.getName());
                        // Both loading paths add the prefab to G_GameDataCentre.prefabAssetList;
                        // on the Resources path this happens even when the load returned null.
                        G_GameDataCentre.prefabAssetList.Add(temp_go);
                    }
                    else
                    {
                        if (null == bundle)
                        {
                            Z_Tools.DebugLogError("(-_-)!!! add by msmith load bundle is null path :" + path, null);
                        }
                        else
                        {
                            bundleList.Add(bundle);
                            G_GameDataCentre.prefabAssetList.Add(bundle.mainAsset as GameObject);
                            temp_go = (bundle.mainAsset as GameObject);
                        }
                    }

                    if (temp_go != null)
                    {
                        GameObject tempObj = Instantiate(temp_go) as GameObject;

                        // Every prefab of the district uses the same offset: the first three
                        // integers of PrefabOffset become local x, y and z.
                        int[] start_pos_list = Z_Tools.SplitStringToIntArray(districtBaseInfo.getPrefabOffset());//读取的偏向值
                        tempObj.transform.parent = instance.transform;
                        Vector3 start_pos_v3 = new Vector3(start_pos_list[0], start_pos_list[1], start_pos_list[2]);
                        tempObj.transform.localPosition = start_pos_v3;
                        tempObj.transform.localScale = Vector3.one;
                        if (BattleZoneManager.getInstants().state == BattleZoneManager.BattleZoneState.INITIAL)
                        {
                            this.scene_go = tempObj;
                        }
                        // Scene prefabs also go into portalList, so changePortalState searches
                        // them; objects without a G_ConveyManager are skipped there.
                        G_GameDataCentre.instanceList.Add(tempObj);
                        G_GameDataCentre.portalList.Add(tempObj);
                        G_LevelLoadingManager.getInstance().addProgressForUID(uid, progressPerInstance + progressPerbundle);
                        // With isNeedScenePrefab false the prefab is still instantiated, listed
                        // and counted for progress, but left inactive.
                        if (!isNeedScenePrefab)
                        {
                            tempObj.SetActive(false);
                        }
                    }
                }

                // Unload(false) frees each bundle's own data but keeps assets already loaded from
                // it, so the objects instantiated above survive.
                for (int i = bundleList.Count - 1; i > -1; i--)
                {
                    AssetBundle temp = bundleList[i] as AssetBundle;
                    bundleList[i] = null;
                    temp.Unload(false);
                }
            }
        }

        // The view field is reset only after all prefabs are placed. The yield at the end makes
        // the caller resume on the next frame.
        if (BulletCurtain.getInstance() != null)
        {
            BulletCurtain.getInstance().ResetViewField();
        }
        //是否在读取场景资源完成后把非当前场景资源卸了呢
        Resources.UnloadUnusedAssets();
        yield return 1;
    }

    //读取npc
    public virtual IEnumerator loadNpcHandler(string uid, float progress)
    {
        // Each NPC is worth progress/count; for example, 40 progress with 8 NPCs adds 5 per NPC.
        // An entry that is not Z_Npc_data still adds its share, and an empty list adds the whole
        // amount at once.
        float progressPerPortal = 0f;
        ArrayList npcList = Z_Npc_control.getInstants().getNPCListForID(G_GameDataCentre.currentLevelID, G_GameDataCentre.currentDistrictID);

        int count = npcList.Count;
        if (count == 0)
        {
            G_LevelLoadingManager.getInstance().addProgressForUID(uid, progress);
        }
        else
        {
            progressPerPortal = progress / count;
        }

        for (int i = 0; i < count; i++)
        {
            Z_Npc npc = new Z_Npc();
            npc.npc_data = npcList[i] as Z_Npc_data;
            if (npc.npc_data != null)
            {
                createNpcHandler(npc);
            }
            G_LevelLoadingManager.getInstance().addProgressForUID(uid, progressPerPortal);
        }
        yield break;
    }

    //创建single npc
    public virtual void createNpcHandler(Z_Npc npc)
    {
        // The NPC is initialised before its prefab is loaded from Actor/NPC/ by Npc_graphic. If
        // the prefab is missing, the method logs and returns without adding to npcList, so
        // changeNpcState and UpdateBase can never find that NPC.
        npc.init();
        GameObject npc_prefab = Z_Tools.LoadResourcesPrefab("Actor/NPC/" + npc.npc_data.Npc_graphic);
        if (npc_prefab == null)
        {
            Debug.LogError("npc_prefab is null  npc_id:" + npc.npc_data.NpcID + "  " + npc.npc_data.Npc_graphic);
            return;
        }
        GameObject npcObj = Instantiate(npc_prefab) as GameObject;
        G_GameDataCentre.instanceList.Add(npcObj);
        npcObj.transform.parent = transform;
        npcObj.transform.localScale = Vector3.one;
        // With graphic "npc_a" and ID 12 the object is named "npc_a_ID_12".
        npcObj.transform.name = npc.npc_data.Npc_graphic + "_ID_" + npc.npc_data.NpcID;
        Vector2 pos2D = npc.npc_data.getPosition();
        // The 2D position from the data maps to local x and z, with height 0.
        npcObj.transform.localPosition = new Vector3(pos2D.x, 0, pos2D.y);
        // The NPC prefab must carry a Z_Npc_Manager, since its npc field is assigned without a
        // null check.
        Z_Npc_Manager z_npc_manager = npcObj.GetComponent<Z_Npc_Manager>();
        z_npc_manager.npc = npc;
        G_GameDataCentre.npcList.Add(z_npc_manager);
    }

    //创建传送门
    public IEnumerator loadPortalHandler(string uid, float progress)
    {
        // Instantiates every portal of the current level and district under this manager. The
        // first pass checks whether showLevelMapPortalId belongs to this district; if it does not,
        // the first SHUTTLE-type portal takes its place. Each portal, placed or not, adds
        // progress/count.
        float progressPerPortal = 0f;
        ArrayList portalList = G_PortalBaseInfoControl.getInstance().getPortalBaseInfoForID(G_GameDataCentre.currentLevelID, G_GameDataCentre.currentDistrictID);
        if (portalList == null || portalList.Count == 0)
        {
            G_LevelLoadingManager.getInstance().addProgressForUID(uid, progress);
        }
        else
        {
            int count = portalList.Count;
            if (count == 0)
            {
                G_LevelLoadingManager.getInstance().addProgressForUID(uid, progress);
            }
            else
            {
                progressPerPortal = progress / count;
            }

            bool showPortalIdExist = false;
            for (int i = 0; i < count; i++)
            {
                G_PortalBaseInfo portalInfo = portalList[i] as G_PortalBaseInfo;
                if (portalInfo.getID() == G_GameDataCentre.showLevelMapPortalId)
                {
                    showPortalIdExist = true;
                    break;
                }
            }
            for (int i = 0; i < count; i++)
            {
                G_PortalBaseInfo portalInfo = portalList[i] as G_PortalBaseInfo;
                if (showPortalIdExist == false)
                {
                    if (portalInfo.getType() == (int)PortalManager.PortalType.SHUTTLE)
                    {
                        G_GameDataCentre.showLevelMapPortalId = portalInfo.getID();
                        showPortalIdExist = true;
                    }
                }
                // Portal prefabs are cached in prefabTable by resource name, a table that
                // showLevelMapHandler also uses for "SFSB_01". A missing resource is cached as
                // null, so later portals with that name skip the load and go straight to the null
                // branch below.
                GameObject prefab = null;
				//加速读取，避免重复加速，公用prefab
                if (G_GameDataCentre.prefabTable.ContainsKey(portalInfo.getResourceName()))
                {
                    prefab = G_GameDataCentre.prefabTable[portalInfo.getResourceName()] as GameObject;
                }
                else
                {
                    prefab = Resources.Load("Prefabs/Portal/" + portalInfo.getResourceName()) as GameObject;
                    G_GameDataCentre.prefabAssetList.Add(prefab);
                    G_GameDataCentre.prefabTable.Add(portalInfo.getResourceName(), prefab);
                }
                if (null == prefab)
                {
                    G_LevelLoadingManager.getInstance().addProgressForUID(uid, progressPerPortal);
                    continue;
                }
                GameObject portalObj = Instantiate(prefab) as GameObject;
                portalObj.transform.parent = transform;
                portalObj.transform.localScale = Vector3.one;
                // Only the Y rotation comes from the data; position stays at the prefab's own
                // local position.
                portalObj.transform.localRotation = Quaternion.Euler(new Vector3(0, portalInfo.getAngle(), 0));
                G_GameDataCentre.instanceList.Add(portalObj);
                G_GameDataCentre.portalList.Add(portalObj);
                //配置传送门的基本信息
                G_ConveyManager conveyManager = portalObj.GetComponent<G_ConveyManager>();
                // Initial state 1 shows the portal body and 2 hides it; any other value leaves the
                // prefab as authored.
                if (null != conveyManager)
                {
                    conveyManager.setPortalBaseInfo(portalInfo);
                    if (portalInfo.getInitialState() == 1)
                    {
                        conveyManager.showMainBody();
                    }
                    else if (portalInfo.getInitialState() == 2)
                    {
                        conveyManager.hideMainBody();
                    }
                }
                G_SceneManager.initShader(portalObj.transform);
                G_LevelLoadingManager.getInstance().addProgressForUID(uid, progressPerPortal);

            }
        }
        yield break;
    }

    /// <summary>
    /// Reads the district's movement borders, camera borders and start position into
    /// G_GameDataCentre and the camera controller. It then creates the district's incidents for the
    /// current difficulty and preloads the monster prefabs they spawn.
    /// </summary>
    public void setDistrictInfo(G_DistrictBaseInfo districtBaseInfo)
    {
        //大地图移动范围
        ArrayList roadSizeList = Z_Tools.createFloatListFromString(districtBaseInfo.getRoadSize());
        // RoadSize must have exactly 4 values: min X, min Z, max X, max Z. Any other count leaves
        // the previous district's borders in place.
        int count = roadSizeList.Count;
        if (count == 4)
        {
            G_GameDataCentre.districtBorderMinX = float.Parse(roadSizeList[0].ToString());
            G_GameDataCentre.districtBorderMinZ = float.Parse(roadSizeList[1].ToString());
            G_GameDataCentre.districtBorderMaxX = float.Parse(roadSizeList[2].ToString());
            G_GameDataCentre.districtBorderMaxZ = float.Parse(roadSizeList[3].ToString());

            G_GameDataCentre.tempDistrictLeftBorder = G_GameDataCentre.districtBorderMinX;
            G_GameDataCentre.tempDistrictRightBorder = G_GameDataCentre.districtBorderMaxX;   
        }


        //视抱移动范围
        ArrayList cameraSizeList = Z_Tools.createFloatListFromString(districtBaseInfo.getCameraSize());
        // CameraSize needs at least 4 values, in the same order as RoadSize, and an optional fifth
        // value for max Y. The camera start position is read only inside this branch.
        count = cameraSizeList.Count;
        if (count >= 4)
        {
            G_GameDataCentre.cameraBorderMinX = float.Parse(cameraSizeList[0].ToString());
            G_GameDataCentre.cameraBorderMinZ = float.Parse(cameraSizeList[1].ToString());
            G_GameDataCentre.cameraBorderMaxX = float.Parse(cameraSizeList[2].ToString());
            G_GameDataCentre.cameraBorderMaxZ = float.Parse(cameraSizeList[3].ToString());

            if (count > 4)
            {
                G_GameDataCentre.cameraBorderMaxY = float.Parse(cameraSizeList[4].ToString());
            }
            //相机初始位置
            ArrayList tempCameraList = Z_Tools.createFloatListFromString(districtBaseInfo.getCameraStartPosition());
            // CameraStartPosition holds x, y, z and an angle. Three more values give a change
            // direction; without them the angle 30 and direction (10.84, 0, 0) are used and the
            // listed angle is ignored.
            Vector3 tempInitialCameraPos = new Vector3((float)tempCameraList[0], (float)tempCameraList[1], (float)tempCameraList[2]);
            float cameraOrChange_angle = (float)tempCameraList[3];
            if (tempCameraList.Count > 4)
            {
                Vector3 tempChangeDirection = new Vector3((float)tempCameraList[4], (float)tempCameraList[5], (float)tempCameraList[6]);
                G_CameraController.instance.setBordersInfo(G_GameDataCentre.cameraBorderMinX, G_GameDataCentre.cameraBorderMinZ, G_GameDataCentre.cameraBorderMaxX, G_GameDataCentre.cameraBorderMaxZ, tempInitialCameraPos, cameraOrChange_angle, tempChangeDirection);
            }
            else
            {
                G_CameraController.instance.setBordersInfo(G_GameDataCentre.cameraBorderMinX, G_GameDataCentre.cameraBorderMinZ, G_GameDataCentre.cameraBorderMaxX, G_GameDataCentre.cameraBorderMaxZ, tempInitialCameraPos, 30f, new UnityEngine.Vector3(10.84f,0,0));
            }
        }
        //如果存在特效事件，则提前创建，
        ArrayList tempEventIDs = Z_Tools.createStringListFromString(districtBaseInfo.getEventID());//事件id
        // Difficulties 2, 3 and 4 replace the base event list with EventID2, EventID3 or EventID4;
        // any other difficulty keeps the base list.
        switch (G_GameDataCentre.currentDifficulty)
        {
            case 2:
                tempEventIDs = Z_Tools.createStringListFromString(districtBaseInfo.getEventID2());
                break;
            case 3:
                tempEventIDs = Z_Tools.createStringListFromString(districtBaseInfo.getEventID3());
                break;
            case 4:
                tempEventIDs = Z_Tools.createStringListFromString(districtBaseInfo.getEventID4());
                break;
        }
        List<Monster_Info_Data> monsters = new List<Monster_Info_Data>();
        count = tempEventIDs.Count;
        // A list whose first entry is "0" means the district has no events.
        if (count > 0 && !"0".Equals(tempEventIDs[0].ToString()))
        {
            for (int i = 0; i < count; i++)
            {
                G_Incident tempIncident = T_IncidentManager.getInstance().addIncident(int.Parse((string)tempEventIDs[i]), null, null);
                if (tempIncident != null)
                {                    
                    for (int j = 0; j < tempIncident.IncidentFunctionList.Count; j++)
                    {
                        T_incidentFunction func = tempIncident.IncidentFunctionList[j] as T_incidentFunction;
                        // For function code 1090 the parameters start with an enemy count,
                        // followed by groups of six values that each begin with a monster ID. With
                        // a count of 2, the IDs are read at indexes 1 and 7.
                        if (func.getFunction() == 1090)
                        {
                            string[] parameterTmp = func.getParameter();
                            int index_temp = 0;
                            int enemynum = int.Parse(parameterTmp[index_temp++]);
                            for (int k = 0; k < enemynum; k++)
                            {
                                int monster_id = int.Parse(parameterTmp[index_temp]);
                                if(monster_id != 0){                                 
                                    // ID 0 is skipped. Contains keeps each data object once; a
                                    // failed lookup can add null once, and the loop below skips
                                    // it.
                                    Monster_Info_Data info = Monster_Info_Data_control.getInstants().GetDataByID(monster_id);
                                    if(!monsters.Contains(info)){
                                        monsters.Add(info);
                                    }
                                }
                                index_temp += 6;
                            }
                        }
                    }
                }
            }
        }

        //相应模型加载部分
        for (int i = 0; i < monsters.Count; i++)
        {
            // Monsters whose resource name is already in prefabTable are not requested again from
            // G_CreateEnemyTools.
            if (monsters[i] == null)
            {
                continue;
            }
            string resourceStr = monsters[i].getResource_name();
            string animName = monsters[i].getRelated_animation();

            if (!G_GameDataCentre.prefabTable.ContainsKey(resourceStr))
            {
                GameObject prefab =  G_CreateEnemyTools.getInstance().getEnemyPrefabSyn(animName, resourceStr);
            }
        }

       
    }

    /// <summary>
    /// 获取区域列表
    /// </summary>
    /// <returns></returns>
    public ArrayList getDistrictList()
    {
        // Returns null, not an empty list, when the level has no districts; callers check both
        // cases. District IDs with no base info are dropped, so the result can also be empty but
        // non-null.
        ArrayList districtList = null;
        ArrayList tempList = G_LevelDistrictInfoControl.getInstance().getDistrictListForLevelID(G_GameDataCentre.currentLevelID);
        if (tempList == null || tempList.Count == 0)
        {

        }
        else
        {
            districtList = new ArrayList();
            int count = tempList.Count;
            for (int i = 0; i < count; i++)
            {
                G_DistrictBaseInfo districtBaseInfo = G_DistrictBaseInfoControl.getInstance().getDistrictBaseInfoForID(int.Parse(tempList[i].ToString()));
                if (districtBaseInfo != null)
                {
                    districtList.Add(districtBaseInfo);
                }
            }
        }
        return districtList;
    }





    //初始化其它数据
    public virtual void initBaseData()
    {
        // Must run before initOtherData, which reads taskInSceneList from this manager.
        scene_athome_manager = Z_Scene_AtHome_Manager.getInstants();
        scene_athome_manager.init();

    }



    public void UnloadUnusedAssets()
    {
        Resources.UnloadUnusedAssets();
    }


	/// <summary>
	/// Builds the scene's task list once, then attaches tasks to the NPCs that give, progress or
	/// complete them. Finished tasks are left out.
	/// </summary>
	public virtual void initOtherData()
    {
        //初始化任务信息
        Z_Task_Control task_control = Z_Task_Control.getInstants();
        // The list is filled only while empty, so repeated calls do not add duplicates. A task the
        // player already holds is reused; any other task gets a fresh Z_Task built from its data.
        if (scene_athome_manager.taskInSceneList.Count == 0)
        {
            //设置客户端task列表
            ArrayList task_data_list = task_control.getTaskList();
            foreach (Z_Task_Data one_task_data in task_data_list)
            {
                Z_Task one_task = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskByID(one_task_data.ID);
                if (one_task == null)
                {
                    one_task = new Z_Task();
                    one_task.task_data = one_task_data;
                    one_task.init();
                }
                scene_athome_manager.taskInSceneList.Add(one_task);
            }
        }


        //更新npc任务信息
        Z_Task_Control task_control_list = Z_Task_Control.getInstants();
        ArrayList task_data_list_n = task_control_list.getTaskList();
        foreach (Z_Task_Data one_task_data in task_data_list_n)
        {
            // Any sort field equal to 9 makes the task NPC-related. The parameter checks below
            // then compare each NPC ID with every parameter until one matches.
            if (one_task_data.Obtain_sort == 9
                || one_task_data.Process_sort01 == 9
                || one_task_data.Process_sort02 == 9
                || one_task_data.Process_sort03 == 9
                || one_task_data.Complete_sort == 9)
            {
                foreach (Z_Npc_Manager npc_temp in G_GameDataCentre.npcList)
                {
                    // The Process_sort_par strings are parsed for each NPC, so for such tasks they
                    // must all be numeric, for example "0", or int.Parse throws as soon as one is
                    // reached.
                    if (one_task_data.Obtain_sort_par == npc_temp.npc.npc_data.NpcID
                       || int.Parse(one_task_data.Process_sort_par01) == npc_temp.npc.npc_data.NpcID
                       || int.Parse(one_task_data.Process_sort_par02) == npc_temp.npc.npc_data.NpcID
                       || int.Parse(one_task_data.Process_sort_par03) == npc_temp.npc.npc_data.NpcID
                       || one_task_data.Complete_par == npc_temp.npc.npc_data.NpcID
                       )
                    {
                        if (!Z_Scene_AtHome_Manager.getInstants().CheckFinishTask(one_task_data.ID))
                        {

                            npc_temp.insertTask(one_task_data.ID);
                        }
                    }
                }
            }


            // Obtain sort 20 links the task to another task: the NPC that completes that earlier
            // task, found through Obtain_sort_par, is given this one.
            if (one_task_data.Obtain_sort == 20)
            {
                Z_Task pre_task = Z_Scene_AtHome_Manager.getInstants().GetTaskById(one_task_data.Obtain_sort_par);
                if (pre_task != null)
                {
                    int complete_par = pre_task.task_data.getComplete_par();
                    foreach (Z_Npc_Manager npc_temp in G_GameDataCentre.npcList)
                    {
                        if (complete_par == npc_temp.npc.npc_data.NpcID)
                        {
                            if (!Z_Scene_AtHome_Manager.getInstants().CheckFinishTask(one_task_data.ID))
                            {
                                npc_temp.insertTask(one_task_data.ID);
                            }
                        }
                    }
                }
            }
        }

        Const.HALL_LEFT_RW_UPDATE = true; // 此句话转移至此，否则在初始化地图的时侯，刷新的任务NPC UI还是战前的任面容，设置左边任务，必须在NPC 对应的任务属性的ui显示之前
        Z_Player_QuestInfo.RefreshNpcTask() ; // 进行图片的刷新 

    }


    /// <summary>
    /// Written by openUI and read by openUIHandler for UI ids 7 and 99 after its yield, so a second
    /// openUI call in between changes the value the first panel receives.
    /// </summary>
    private bool isLittleGame = false;
    /// <summary>
    /// Two-phase handler for event UI ids. The switch below makes immediate changes, such as stage
    /// reporting, AI stops or walk animations. openUIHandler then builds the matching panel after a
    /// yield. Ids not listed fall through to openUIHandler unchanged.
    /// </summary>
    public virtual void openUI(int UIID, float duration, bool m_isLittleGame = false)
    {
        // In an escort level, a negative duration forces the escort result to failure before any
        // other handling.
        if (Const.LEVEL_STATUS_TYPE_HUSONG == G_GameDataCentre.currentStatusLevelType && 0 > duration)
        {
            // 本地护送，主角死亡副本升级得到的结算成功失败修正为失败
            GL_HuSong_Manger.GetInstance().m_bChengGong = false;
        }

        isLittleGame = m_isLittleGame;
        Debug.Log("~~~2事件中的 openui调用ID：" + UIID);
        switch (UIID)
        {
            // Outside the teach level, id 0 gathers the client statistics for the finished stage,
            // reports them, sends the finish info unless the level is in the KuangDong range, and
            // marks that settlement data is awaited. Both paths then run fightEndHandler(true).
            case 0:
                if (!G_GameDataCentre.IsTeachLevel())
                {
    
                    C_NewbieGuideManager.g_hideall = true;

                    Z_Collider_Manager my_actor = G_GameDataCentre.mainPlayer.GetComponent<Z_Collider_Manager>();

                    // Elapsed time is truncated to whole seconds; 83.7 seconds since startTime
                    // gives 83.
                    float finishT = Time.time - G_GameDataCentre.startTime;
                    int finishTime = (int)finishT;

                    ArrayList player_buffList = Z_Player_Manager.getInstants().getTempInfoList();
                    // Scans the temporary buffs. A TEMP_INITIATIVE buff stores its stack count in
                    // player_du_ceng_num, and a buff with kind2 25 sets player_hunluan to 1.
                    foreach (RENLETEC_Buff one_buff in player_buffList)
                    {
                        if (one_buff.data.getKind2() == (int)RENLETEC_SkillManager.BUFF_ATTRIBUTES.TEMP_INITIATIVE)
                        {
                            G_GameDataCentre.player_du_ceng_num = one_buff.ceng;
                        }
                        else if (one_buff.data.getKind2() == 25)
                        {
                            G_GameDataCentre.player_hunluan = 1;
                        }
                    }
                    /*客户端成就*/
                    //没有穿装备时
                    bool player_equip_empty = true;
                    // An equipment slot counts as filled when its string is longer than 3
                    // characters; player_no_equip is set only when no slot qualifies.
                    for (int e = 0; e < Z_Player_Manager.getInstants().getPlayeInfo().equip.Length; e++)
                    {
                        string one_equip_string = Z_Player_Manager.getInstants().getPlayeInfo().equip[e];
                        if (one_equip_string != null && one_equip_string.Length > 3)
                        {
                            player_equip_empty = false;
                        }
                    }
                      if(player_equip_empty){
                            G_GameDataCentre.player_no_equip = 1;
                      }

                    BattleZoneManager.getInstants().playerFinishStage(Z_Player_Manager.getInstants().actor_control.colliderBox.count_my_hitted_num, my_actor.count_my_max_combo, my_actor.count_attack_num, my_actor.count_my_combo_rate, finishTime);
					//捡装备活动的时候不进行结算
                    if (G_GameDataCentre.currentLevelID >= Const.KuangDong_ID[0] && G_GameDataCentre.currentLevelID <= Const.KuangDong_ID[1])
                    {

                    }
                    else
                    {
                        //发送玩家完成stage信息
                        BattleZoneManager.getInstants().sendPlayerClientInfoCount(Z_Player_Manager.getInstants().getU_id());
                    }


                    // Makes showVectoryWait hold back the settlement panel until
                    // acceptSettleAccountsInfo clears this flag.
                    G_GameDataCentre.isWaitSettleAccountsInfo = true;
                }
                // In the teach level no stats are sent; the fight ends as a victory and
                // leaveFight(false) follows.
                fightEndHandler(true);
                if(G_GameDataCentre.IsTeachLevel())
                {
                    G_SceneManager.leaveFight (false);
                }
                break;
            // Id 1 stops the player's AI, changes enemy and APC AI state, turns AI control off and
            // ends the fight without the victory world event.
            case 1:
                Z_Player_Manager.getInstants().SetAI(false); // 跨地图跳转需暂停玩家ap操作
                G_GameDataCentre.changeEnemyAndApcAIState(true);
                Const.SetAiControl(false);
                fightEndHandler(false);
                break;
			// Ids 6 and 19 end the fight as a victory here; their result panels are built in
			// openUIHandler.
			case 6:
			case 19:
				fightEndHandler(true);
				break;
			case 4:
                break;
            case 5:
                break;
            // Walk animations are turned on here; openUIHandler deactivates the same object for
            // the same id, so the arrow stays visible only until that coroutine resumes.
            case 9:
                if (null != fightGoAnimRight)
                {
                    fightGoAnimRight.SetActive(true);
                }
                break;
            case 12:
                if (null != fightGoAnimLeft)
                {
                    fightGoAnimLeft.SetActive(true);
                }
                break;
            case 13:
                if (null != fightGoAnimUp)
                {
                    fightGoAnimUp.SetActive(true);
                }
                break;
            case 11:
                break;
            case 10:
                break;
            case 14:
                break;
            case 16:
                Z_BossZhan.StartZhan();
                break;
            case 17:
                break;
            // Id 21 passes duration to the text tips instead of using it as a panel delay.
            case 21:
                wenziTips.init(duration);
                break; 
            default:
                break;
        }

        StartCoroutine(openUIHandler(UIID, duration));
    }

    /// <summary>
    /// Shared by openUI and closeUI. It yields once, then creates or hides UI for the id. Every
    /// result panel is parented to uiRoot at z -400 unless noted.
    /// </summary>
    public IEnumerator openUIHandler(int uiid, float duration = 0)
    {
        yield return duration;

        GameObject UIItem;
        switch (uiid)
        {
            // Outside the teach level, id 0 hides the boss HP bar if one exists and starts the
            // wait that UpdateBase polls.
            case 0:
                if (!G_GameDataCentre.IsTeachLevel())
                {
					//战斗胜利了 隐藏Boss横框血条
					GameObject bossHPGo = GameObject.Find("monster_boss_hp");
					if(null != bossHPGo)
					{
						Z_HpLogic hp_logic = bossHPGo.GetComponent<Z_HpLogic>();
						hp_logic.hide();
					}
					
					// 等待服务器数据返回
					isCheckShowVectoryWait = true;
                }
                break;


            // Ids 1, 6, 19, 7 and 18 instantiate the same Fight_Result prefab and differ only in
            // the result type and flags passed to Init.
            case 1:
                UIItem = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Fight/Fight_Result")) as GameObject;
                if (null != UIItem)
                {
                    UIItem.transform.parent = G_PanelRoot.instance.uiRoot;
                    UIItem.transform.localPosition = new Vector3(0, 0, -400);
                }
                Z_FightUI_Result result_fail = UIItem.GetComponent<Z_FightUI_Result>();
                result_fail.Init(Z_FightUI_Result.FIGHYUI_RESULT.RESULT_LOSE_FIGHT,false);
                break;

            case 6:
                UIItem = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Fight/Fight_Result")) as GameObject;
                if (null != UIItem)
                {
                    UIItem.transform.parent = G_PanelRoot.instance.uiRoot;
                    UIItem.transform.localPosition = new Vector3(0, 0, -400);
                }
                Z_FightUI_Result result_v02 = UIItem.GetComponent<Z_FightUI_Result>();
                result_v02.Init(Z_FightUI_Result.FIGHYUI_RESULT.RESULT_WIN_FIGHT,false);
                break;
			
			case 19:
                UIItem = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Fight/Fight_Result")) as GameObject;
                if (null != UIItem)
                {
                    UIItem.transform.parent = G_PanelRoot.instance.uiRoot;
                    UIItem.transform.localPosition = new Vector3(0, 0, -400);
                }
                Z_FightUI_Result result_v03 = UIItem.GetComponent<Z_FightUI_Result>();
                result_v03.Init(Z_FightUI_Result.FIGHYUI_RESULT.RESULT_TIAOZHAN_SUC,false);
                break;
			
			case 7:
                UIItem = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Fight/Fight_Result")) as GameObject;
                if (null != UIItem)
                {
                    UIItem.transform.parent = G_PanelRoot.instance.uiRoot;
                    UIItem.transform.localPosition = new Vector3(0, 0, -400);
                }
                Z_FightUI_Result result_pk_fail = UIItem.GetComponent<Z_FightUI_Result>();
                result_pk_fail.Init(Z_FightUI_Result.FIGHYUI_RESULT.RESULT_START_FIGHT,isLittleGame);
                break;
            // Id 99 uses the Fight_Zhunbei prefab but initialises it as a Z_FightUI_Result with
            // the activity result type.
            case 99:
                UIItem = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Fight/Fight_Zhunbei")) as GameObject;
                if (null != UIItem)
                {
                    UIItem.transform.parent = G_PanelRoot.instance.uiRoot;
                    UIItem.transform.localPosition = new Vector3(0, 0, -400);
                }
                Z_FightUI_Result result_huodong = UIItem.GetComponent<Z_FightUI_Result>();
                result_huodong.Init(Z_FightUI_Result.FIGHYUI_RESULT.RESULT_HUODONG_FUBEN, isLittleGame);
                break;

            // Ids 4 and 5 both disable actor control and hide the game UI.
            case 4:
				Const.setGameActorControl(false);
				G_GameDataCentre.hideUI();
                break;
            case 5:
				Const.setGameActorControl(false);
                G_GameDataCentre.hideUI();
				break;
            case 8:
                // Shows the level name animation with the stored levelName under uiRoot.
                GameObject levelName = Instantiate(Resources.Load("Prefabs/UI/LevelName/levelName")) as GameObject;
                G_LevelNameAnim nameAnim = levelName.GetComponent<G_LevelNameAnim>();
                nameAnim.showAnim(G_GameDataCentre.levelName, G_PanelRoot.instance.uiRoot);
                break;
			case 9:
				if (null != fightGoAnimRight)fightGoAnimRight.SetActive(false);
				break;
			case 12:
				if (null != fightGoAnimLeft)fightGoAnimLeft.SetActive(false);
				break;
			case 13:
				if (null != fightGoAnimUp)fightGoAnimUp.SetActive(false);
				break;
            // Id 14 checks the sweep flag, stops AI and shows the mini-game settlement: show(1) in
            // the KuangDong level range and show(0) in the LongXue range. Only then does it report
            // stage stats, and only when the actor control and its collider manager exist.
            case 14:
                SetSaodang();
                Const.SetAiControl(false);
                if (G_GameDataCentre.currentLevelID >= Const.KuangDong_ID[0] && G_GameDataCentre.currentLevelID <= Const.KuangDong_ID[1])
                {
                    //捡装备小游戏胜利
                    Z_MiniGameSettleAccount.getInstance().show(1);
                }
                else if (G_GameDataCentre.currentLevelID >= Const.LongXue_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1])
                {
                    //炼雪小游戏胜利
                    Z_MiniGameSettleAccount.getInstance().show(0);
                }

                float finishTime = Time.time - G_GameDataCentre.startTime;
                int finishT = (int)finishTime;
                if (Z_Player_Manager.getInstants().actor_control != null && null != Z_Player_Manager.getInstants().actor_control.collider_manager)
                {
                    BattleZoneManager.getInstants().playerFinishStage(Z_Player_Manager.getInstants().actor_control.colliderBox.count_my_hitted_num, Z_Player_Manager.getInstants().actor_control.collider_manager.count_my_max_combo, Z_Player_Manager.getInstants().actor_control.collider_manager.count_attack_num, Z_Player_Manager.getInstants().actor_control.collider_manager.count_my_combo_rate, finishT);
                }
                break;
            // Id 15 does the same work as id 14 but reports stage stats before stopping AI and
            // showing the mini-game settlement.
            case 15:
                SetSaodang();
                float finishMinTime = Time.time - G_GameDataCentre.startTime;
                int finishMinT = (int)finishMinTime;
                if (Z_Player_Manager.getInstants().actor_control != null && null != Z_Player_Manager.getInstants().actor_control.collider_manager)
                {
                    BattleZoneManager.getInstants().playerFinishStage(Z_Player_Manager.getInstants().actor_control.colliderBox.count_my_hitted_num, Z_Player_Manager.getInstants().actor_control.collider_manager.count_my_max_combo, Z_Player_Manager.getInstants().actor_control.collider_manager.count_attack_num, Z_Player_Manager.getInstants().actor_control.collider_manager.count_my_combo_rate, finishMinT);
                }

                Const.SetAiControl(false);
                if (G_GameDataCentre.currentLevelID >= Const.KuangDong_ID[0] && G_GameDataCentre.currentLevelID <= Const.KuangDong_ID[1])
                {
                    //捡装备小游戏失败
                    Z_MiniGameSettleAccount.getInstance().show(1);
                }
                else if (G_GameDataCentre.currentLevelID >= Const.LongXue_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1])
                {
                    //炼雪小游戏失败
                    Z_MiniGameSettleAccount.getInstance().show(0);
                }
                break;
            case 16:
                break;
            case 17:
                // The escort settlement panel goes under promptRoot's parent, and its anchor is
                // bound to the tip camera.
                GameObject panel = Instantiate(Z_Tools.LoadResourcesPrefab("UI/SettleAccounts/SettleAccounts_HuSong")) as GameObject;
                panel.transform.parent = G_PanelRoot.instance.promptRoot.parent;
                panel.GetComponent<GL_HuSongUI_SettleAccounts>().cameraAnchor.useCamera = G_PanelRoot.instance.tipCamera;
                panel.transform.localPosition = Vector3.zero;
                break;
            case 18:
                UIItem = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Fight/Fight_Result")) as GameObject;
                if (null != UIItem)
                {
                    UIItem.transform.parent = G_PanelRoot.instance.uiRoot;
                    // Raised by a seventh of the screen height using integer division; 1080 pixels
                    // gives 154.
                    UIItem.transform.localPosition = new Vector3(0, Camera.main.pixelHeight / 7, -400);
                }
                Z_FightUI_Result r_husong = UIItem.GetComponent<Z_FightUI_Result>();
                r_husong.isHuSong = true;
                r_husong.Init(Z_FightUI_Result.FIGHYUI_RESULT.RESULT_START_FIGHT,false);
                break;
            default:
                break;
        }
        yield return null;
    }



    /// <summary>
    /// Only in the LongXue level range, and only when the level has not been swept yet. Levelsweep
    /// must hold two parts, "enemyID;count", split on ';'. For example, "700;3" with dead enemies
    /// [700, 12, 700, 700] counts 3, which is at least 3, so the sweep flag is set.
    /// </summary>
    private void SetSaodang()
    {
        if (G_GameDataCentre.currentLevelID >= Const.LongXue_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1])
        {
            //如果没有扫荡过
            Boolean hasSaodang = Z_Player_Manager.getInstants().getPlayeInfo().GetSaodang(G_GameDataCentre.currentLevelID);
            if (!hasSaodang)
            {
                //如果配置里有该配置, 检查是否达到击杀数
                C_Level_Status status = C_Level_Status_Control.getInstance().getLevelStatusForID(G_GameDataCentre.currentLevelID);
                string[] zhadanID = status.getLevelsweep().Split (new char[] {';'});
                if (zhadanID.Length == 2) {						
						int killcount = 0;
						for (int i = 0; i < G_GameDataCentre.deadEnemyList.Count; ++i) {
							if (int.Parse (zhadanID [0]) == G_GameDataCentre.deadEnemyList [i]) {
								killcount++;
							}
						}

						//大于设定数量就设置扫荡标记
						if (int.Parse (zhadanID [1]) <= killcount) {
							// Any other number of parts in levelsweep leaves the flag unchanged.
							Z_Player_Manager.getInstants().getPlayeInfo().SetSaodang (G_GameDataCentre.currentLevelID);
						}
				}
            }
        }
    }

    /// <summary>
    /// Each yield returns an object, so the coroutine resumes a frame later after loading and again
    /// after instantiating.
    /// </summary>
    public IEnumerator miniGameFailureHandler()
    {
        GameObject prefab = Resources.Load("Prefabs/UI/SettleAccounts/miniGameFailure") as GameObject;
        yield return prefab;
        GameObject obj = Instantiate(prefab) as GameObject;
        yield return obj;
        if (null != obj)
        {
            obj.transform.parent = G_PanelRoot.instance.promptRoot;
            obj.transform.localPosition = new Vector3(0, 0, -400);
            G_MiniGameFailurePanel miniGameFailure = obj.GetComponent<G_MiniGameFailurePanel>();
            miniGameFailure.showMiniGameFailureAnim();
        }
    }

    /// <summary>
    /// Loads the same miniGameFailure prefab as the failure handler and differs only in playing the
    /// success animation.
    /// </summary>
    public IEnumerator miniGameSuccessHandler()
    {
        GameObject prefab = Resources.Load("Prefabs/UI/SettleAccounts/miniGameFailure") as GameObject;
        yield return prefab;
        GameObject obj = Instantiate(prefab) as GameObject;
        yield return obj;
        if (null != obj)
        {
            obj.transform.parent = G_PanelRoot.instance.promptRoot;
            obj.transform.localPosition = new Vector3(0, 0, -400);
            G_MiniGameFailurePanel miniGameFailure = obj.GetComponent<G_MiniGameFailurePanel>();
            miniGameFailure.showMiniGameSuccessAnim();
        }
    }

    /// <summary>
    /// Sends activity events as three parallel lists, where index i of each list describes one
    /// event. For difficulty 3, server mode 1 and not ZhenHun, the IDs are [1008, 1011, 1016], each
    /// with value 0 and action type 1. Two world events follow: 11 with the evaluation and 12 with
    /// the player's hit count.
    /// </summary>
    private void settleAccountTaskHandler(int evaluate, bool isZhenHun)
    {
        List<int> idList = new List<int>();
        List<int> numList = new List<int>();
        List<int> actionTypeList = new List<int>();

        idList.Add(1008);
        numList.Add(0);
        actionTypeList.Add(1);//累加

        // Difficulties other than 2, 3 and 4 add no difficulty-specific ID.
        if (G_GameDataCentre.currentDifficulty == 2)
        {
            idList.Add(1009);
            numList.Add(0);
            actionTypeList.Add(1);//累加
        }
        else if (G_GameDataCentre.currentDifficulty == 3)
        {
            idList.Add(1011);
            numList.Add(0);
            actionTypeList.Add(1);//累加
        }
        else if (G_GameDataCentre.currentDifficulty == 4)
        {
            idList.Add(1012);
            numList.Add(0);
            actionTypeList.Add(1);//累加
        }

        if (BattleZoneManager.getInstants().isServerMode == 1)
        {
            idList.Add(1016);
            numList.Add(0);
            actionTypeList.Add(1);//累加
        }

        if (isZhenHun)
        {
            idList.Add(1010);
            numList.Add(0);
            actionTypeList.Add(1);//累加
        }

        Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedMulitEvent(idList, numList, actionTypeList);
        Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(11, G_GameDataCentre.currentLevelID, evaluate, G_GameDataCentre.currentDifficulty);
        Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(12, G_GameDataCentre.currentLevelID, Z_Player_Manager.getInstants().actor_control.colliderBox.count_my_hitted_num, G_GameDataCentre.currentDifficulty);
    } 

    /// <summary>
    /// A true result reports settlement tasks with the server's evaluation, hides the fight map and
    /// sends a log line. In every case the wait flag is cleared, which lets showVectoryWait show
    /// the panel the next time UpdateBase runs.
    /// </summary>
    public void acceptSettleAccountsInfo(bool result)
    {
        if (result)
        {
            settleAccountTaskHandler(G_SettleAccountsInfoControl.getInstance().getSettleAccountsInfo().getEvaluate(), false);

            int tempPeopleNum = 1;
            if (G_SceneManager.isTeam())
            {
                tempPeopleNum = ChatManager.getInstance().m_teamCurrent.listTeamPlayer.Count;
            }

            Z_FightUI_MapManager.isHideFightMap = true;

            LogSender.getInstants().sendLog("selectBouns;" + G_GameDataCentre.levelName);
        }
        else
        {
            
        }
        G_GameDataCentre.isWaitSettleAccountsInfo = false;
    }

    /// <summary>
    /// Clears the victory-wait check, so the regular settlement panel from showVectoryWait is not
    /// shown for this fight. Settlement tasks are then reported with evaluation 8 and the ZhenHun
    /// flag.
    /// </summary>
    public void acceptZhenHunSettleAccounts(int awardExp, int awardGold, int awardZhenQi)
    {
        isCheckShowVectoryWait = false;
        G_GameDataCentre.hideUI();
        G_PanelRoot.instance.uiRoot.localPosition = Const.COMMON_HIDE_POSITION;
		Const.setGameActorControl(false);
        if (null != fightGoAnimRight)fightGoAnimRight.SetActive(false);
		if (null != fightGoAnimLeft)fightGoAnimLeft.SetActive(false);
		if (null != fightGoAnimUp)fightGoAnimUp.SetActive(false);
        settleAccountTaskHandler(8, true);
        G_ZhenHunBalance.getInstance().show(awardExp, awardGold, awardZhenQi);
    }

    /// <summary>
    /// Three gates must all pass: settlement data is no longer awaited, the check flag is still
    /// set, and the panel has not been shown before. Only then are the UI and walk animations
    /// hidden and vectoryHandler run.
    /// </summary>
    public void showVectoryWait()
    {
        if (!G_GameDataCentre.isWaitSettleAccountsInfo)
        {
            if (isCheckShowVectoryWait)
            {
                isCheckShowVectoryWait = false;
                if (!showSettleAccountPanel)
                {
                    showSettleAccountPanel = true;
                    G_GameDataCentre.hideUI();
                    G_PanelRoot.instance.uiRoot.localPosition = Const.COMMON_HIDE_POSITION;
                    Const.setGameActorControl(false);
					if (null != fightGoAnimRight)fightGoAnimRight.SetActive(false);
					if (null != fightGoAnimLeft)fightGoAnimLeft.SetActive(false);
					if (null != fightGoAnimUp)fightGoAnimUp.SetActive(false);
                    vectoryHandler();
                }
            }
        }
    }

    /// <summary>
    /// The panel is parented to uiRoot's parent at z -600 and registered as
    /// G_SettleAccountsManager.instance, but left inactive until vectoryHandler activates it.
    /// </summary>
    public void InitSettleAccouts()
    {
            GameObject prefab = Resources.Load("Prefabs/UI/SettleAccounts/SettleAccounts") as GameObject;


            GameObject obj = Instantiate(prefab) as GameObject;
            obj.transform.parent = G_PanelRoot.instance.uiRoot.parent;
            obj.transform.localPosition = new Vector3(0, 0, -600);
            G_SettleAccountsManager.instance = obj.GetComponent<G_SettleAccountsManager>();
            obj.SetActive(false);
    }

    /// <summary>
    /// Creates the settlement manager on first use, then activates it, plays its animation, turns
    /// off fight UI AI control and cancels the statistics animation.
    /// </summary>
    public void vectoryHandler()
    {
    
        //停止包括怪物在内的角色逻辑
        Const.SetAiControl(false);
    
        if (null == G_SettleAccountsManager.instance)
        {
            InitSettleAccouts();
        }
        if (null != G_SettleAccountsManager.instance)
        {
            G_SettleAccountsManager.instance.gameObject.SetActive(true);
            G_SettleAccountsManager.instance.showSettleAccountsAnim();
    
            if(Z_FightUI_Manager.instance){
                Z_FightUI_Manager.instance.SetAiControl(false);
            }
            cancelStatisticsAnim();
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="UIID"></param>
    /// <param name="duration"></param>
    public virtual void closeUI(int UIID, float duration)
    {
        // Closing runs the same openUIHandler as opening, so closing ids 9, 12 and 13 deactivates
        // their walk animations.
        StartCoroutine(openUIHandler(UIID, duration));
    }

    /// <summary>
    /// 界面关闭效果
    /// </summary>
    /// <param name="uiid"></param>
    /// <param name="duration"></param>
    public virtual void closeUIHandler(int uiid, float duration)
    {
    }


    /// <summary>
    /// Clears all incidents, temporary skill info, partner and employment data whatever the
    /// outcome. Voice is closed outside the teach level, and only a victory sends world event 4 for
    /// the current level and difficulty.
    /// </summary>
    public void fightEndHandler(bool isVector)
    {
        T_IncidentManager.getInstance().clearAll();
        Z_Player_Manager.getInstants().ClearTempInfoList();//复活时清除本次战斗中的秘技

        //清除合作伙伴列表
        TeamManager.getInstants().apcpmList.Clear();
        G_GameDataCentre.employPlayerUidList.Clear();
        G_GameDataCentre.employGoldNum = 0;
        G_GameDataCentre.employDiamondNum = 0;

        if (!G_GameDataCentre.IsTeachLevel())
        {
            C_VoiceBtn.g_closevoice = true;
        }

        if (isVector)
        {
            Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(4, G_GameDataCentre.currentLevelID, 1, G_GameDataCentre.currentDifficulty);
        }
    }

    /// <summary>
    /// 设置社区内任务的状态
    /// </summary>
    public void hideRWTip()
    {
        if (RWTip_go != null)
        {
            RWTip_go.SetActive(false);
        }
    }

    /// <summary>
    /// 显示时间
    /// </summary>
    /// <param name="time"></param>
    public virtual void showTimer(float time)
    {
        // The time is passed in hundredths, truncated; 12.345 seconds gives 1234.
        if (G_GameDataCentre.isPermitShowTimer)
        {
            timeNumber.showTime((int)(time * 100));
        }
    }

    /// <summary>
    /// 隐藏时间
    /// </summary>
    public virtual void hideTimer()
    {
        // Clearing the permission makes later showTimer calls do nothing until something else sets
        // it true again.
        G_GameDataCentre.isPermitShowTimer = false;
        timeNumber.hide();
    }

    /// <summary>
    /// 设置timer为0
    /// </summary>
    public virtual void setTimerShowZero()
    {
        timeNumber.setShowZero();
    }

    /// <summary>
    /// 显示击杀信息
    /// </summary>
    /// <param name="num"></param>
    /// <param name="total"></param>
    public virtual void showStatistics(int num, int total)
    {
        if (G_GameDataCentre.isPermitShowStatistics)
        {
            statisticsNumber.showStatistics(num, total);
        }
    }


    /// <summary>
    /// 隐藏统计信息
    /// </summary>
    public virtual void hideStatistics()
    {
        // Clearing the permission makes later showStatistics calls do nothing until something else
        // sets it true again.
        G_GameDataCentre.isPermitShowStatistics = false;
        statisticsNumber.hide();
    }


    public virtual void cancelStatisticsAnim()
    {
        statisticsNumber.cancelAnim();
    }

    /// <summary>
    /// 显示提升账户
    /// </summary>
    public virtual void openPromUI(int type, Action backCall)
    {
        // While a panel exists, further calls are ignored, including their callback and type.
        if (null == promUI)
        {
            GameObject tempObj = Instantiate(Resources.Load("Prefabs/UI/promUI/promUI")) as GameObject;
            tempObj.transform.parent = G_PanelRoot.instance.uiRoot;
			tempObj.transform.localPosition = new UnityEngine.Vector3(0f,8f,50f);
            promUI = tempObj.GetComponent<G_PromUIManager>();
            promUI.init(backCall, type);
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public virtual void hidePromUI(int type)
    {
        if (null != promUI)
        {
            // The field is cleared before hide runs, so an openPromUI call made during or after
            // hide creates a new panel.
            G_PromUIManager promUITemp = promUI;
            promUI = null;
            promUITemp.hide();
        }
    }

    /// <summary>
    /// 改变穿梭门的状态
    /// </summary>
    /// <param name="id"></param>
    /// <param name="isShow"></param>
    public virtual void changePortalState(int id, bool isShow)
    {

        //通过id

        int count = G_GameDataCentre.portalList.Count;
        // Finds the first object in portalList whose G_ConveyManager has this portal ID; the scene
        // prefabs in the same list have no convey manager and are skipped.
        G_ConveyManager conveyManager = null;
        for (int i = 0; i < count; i++)
        {
            conveyManager = G_GameDataCentre.portalList[i].GetComponent<G_ConveyManager>();
            if (null != conveyManager && id == conveyManager.portalBaseInfo.getID())
            {
                break;
            }
            else
            {
                conveyManager = null;
            }
        }
        if (null != conveyManager)
        {
            // Showing a portal in the Fututa mode also clears special states, may restore health,
            // and always calls changeFututaLayer, even when no output data matches the district.
            if (isShow)
            {
                conveyManager.showMainBody();
                /*富贵塔更换内容*/
                if (G_GameDataCentre.isFututa)
                {                    
                    //清除状态 
                    Z_Player_Manager.getInstants().actor_control.buffManager.ClearAllSpecialState(); //谋反时也有清除
                    
                    //找更新层数的关系
                    Fututa_OutPut_Data targetOutPutData = Fututa_OutPut_Data_Control.getInstance().getdataByFinishID(G_GameDataCentre.currentDistrictID);
                    if (targetOutPutData != null)
                    {
                        // Restores 100 percent of max HP and SP. A max HP of 5000 adds 5000, shown
                        // through HPLogic and then added to the battle values, with world event 13
                        // sent for the matched output ID.
                        int recoverPercent = 100;
                        float rate = recoverPercent / 100f;
                        float hp = Z_Player_Manager.getInstants().actor_control.battleInfo.battleValue.getActormax_hp() * rate;
                        float sp = Z_Player_Manager.getInstants().actor_control.battleInfo.battleValue.getActormax_sp() * rate;
                        
                        Z_Player_Manager.getInstants().actor_control.actor_control_ui.HPLogic(null, hp, 5, -Z_Player_Manager.getInstants().actor_control.direction, -1, false);
                        Z_Player_Manager.getInstants().actor_control.battleInfo.battleValue.AddCurrentHp(hp, 2, null, true, Z_Player_Manager.getInstants().actor_control, null);
                        
                        Z_Player_Manager.getInstants().actor_control.actor_control_ui.HPLogic(null, sp, 6, -Z_Player_Manager.getInstants().actor_control.direction, -1, false);
                        Z_Player_Manager.getInstants().actor_control.battleInfo.battleValue.AddCurrentSp(sp, null, true);

                        Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(13, targetOutPutData.getId(), 1, 0);//猎魔者，生命恢复区地图穿梭术
                    }
                    //关闭开启装备技能（0726新增需求）
                    BattleZoneManager.getInstants().changeFututaLayer();                    
                }
                /*富贵塔更换内容 end*/
            }
            else
            {
                conveyManager.hideMainBody();
            }
        }
    }

    /// <summary>
    /// 改变npc的状态
    /// </summary>
    /// <param name="id"></param>
    /// <param name="argument">1：显示npc，2：删除npc，3：创建npc，其他：隐藏npc</param>
    public virtual void changeNpcState(int id, int argument)
    {
        //请求创建npc
        if (argument == 3)
        {
            // Creation and deletion are only queued here; UpdateBase carries them out the next
            // time it runs. Argument 1 shows and any other value hides the first NPC with the ID.
            G_GameDataCentre.createNpcList.Add(id);
        }//请求删除
        else if (argument == 2)
        {
            G_GameDataCentre.deleteNpcList.Add(id);
        }
        //请求改变显示状态
        else
        {
            int count = G_GameDataCentre.npcList.Count;
            Z_Npc_Manager z_npc_manager = null;
            //查询出id对应的npc
            for (int i = 0; i < count; i++)
            {
                z_npc_manager = G_GameDataCentre.npcList[i];
                if (id == z_npc_manager.npc.npc_data.NpcID)
                {
                    break;
                }
                else
                {
                    z_npc_manager = null;
                }
            }

            if (null != z_npc_manager)
            {
                // Only the first NPC with this ID in npcList is shown or hidden; an unknown ID is
                // ignored.
                z_npc_manager.gameObject.SetActive(argument == 1);
            }
        }
    }

    /// <summary>
    /// 显示最后胜利的特效
    /// </summary>
    public void showFullScreenEffect(int type)
    {
        // Only type 0 has an effect; the victory effect is placed under this manager at the
        // position given by getLastPosition.
        switch (type)
        {
            case 0:
                GameObject fullEffectObj = Instantiate(Resources.Load("Prefabs/UI/SettleAccounts/vectoryEffect")) as GameObject;
                if (null != fullEffectObj)
                {
                    fullEffectObj.transform.parent = this.transform;
                    fullEffectObj.GetComponent<G_VectoryEffect>().showAnim(getLastPosition());
                }
                break;
            default:
                break;
        }
    }

    public Transform getLastPosition()
    {
        // Falls back to the main player. The target enemy is bossBasicID, or the last entry in
        // deadEnemyList when bossBasicID is 0. With bossBasicID 0 and dead enemies [5, 9], it
        // searches for enemy 9.
        Transform objTran = G_GameDataCentre.mainPlayer.transform;
        int countTmp = G_GameDataCentre.bossBasicID;
        if (G_GameDataCentre.bossBasicID == 0 && G_GameDataCentre.deadEnemyList.Count != 0)
        {
            countTmp = G_GameDataCentre.deadEnemyList[G_GameDataCentre.deadEnemyList.Count - 1];
        }


        // enemyList is searched from the end, so the most recently added matching enemy wins.
        int count = G_GameDataCentre.enemyList.Count;
        for (int i = count - 1; i > -1; i--)
        {
            Z_Collider_Manager tmp = G_GameDataCentre.enemyList[i];
            if (tmp != null && countTmp == (tmp.obj as Z_Enemy_MonoManager).enemy_id)
            {
                objTran = tmp.transform;
                break;
            }
        }

        return objTran;
    }

    /// <summary>
    /// 杀死场景中全部的敌人
    /// </summary>
    public void seckillAllEnemy(bool dontDrop = false, int monsterID = 0)
    {
        // Walks ActorList from the end. Only actors of type 1 are killed, and only those whose
        // spirit type string starts with "1"; a non-zero monsterID also limits the kill to that
        // enemy ID. dontDrop is set before SetActorDead.
        ArrayList list = RENLETEC_WorldManager.getInstance().ActorList;
        int count = list.Count;
        for (int i = count - 1; i > -1; i--)
        {
            RENLETEC_ActorControl actor = (RENLETEC_ActorControl)list[i];
            if (actor.ActorType == 1)
            {
                if (monsterID != 0 && monsterID != actor.enemy_id)
                    continue;

                string enemy_type = actor.enemy_InfoData.getSpirit_type();
                if (enemy_type.StartsWith("1"))
                {
                    actor.dontDrop = dontDrop;
                    actor.SetActorDead(-1, actor);
                }
            }
        }
    }

    /// <summary>
    /// 显示大地图
    /// </summary>
    public virtual void showLevelMap(int portalID)
    {

        // Does nothing while a talk is showing. Otherwise actor control is disabled before the map
        // opens and restored at once if the map did not open; hideLevelMap restores it later when
        // the map did open.
        if (Z_TalkManager.g_talkshow)
            return;

        G_GameDataCentre.showLevelMapPortalId = portalID;
        //挂机停止。
        Const.setGameActorControl(false);


        // GetOpenZhangNum can return -1; SFSB01GoToZhang treats that as the first zhang.
        SFSB01GoToZhang(GetOpenZhangNum(portalID), portalID);

        if (!isCanOpenSFSB01)
        {
            Const.setGameActorControl(true);
        }

    }

    public bool getIsShowLevelMap()
    {
        // True from when showLevelMapHandler starts building the map until hideLevelMap runs.
        return isShowLevelMap;

    }

    public virtual IEnumerator showLevelMapHandler(int zhang, int portalID)
    {
        // The re-entry guard; hideLevelMap is registered with the hall so that its hide action
        // closes this map.
        if (isShowLevelMap == true)
            yield break;
        Z_Hall_MonoManager.Instance.AddHideActionToList(hideLevelMap);

        isShowLevelMap = true;
        levelIconTable.Clear();
        // Waits one frame after clearing the icon table before reading level data.
        yield return 0;
        G_LevelUIInformation uiInfo = G_LevelUIInformationControl.getInstance().getLevelUIInformationForID(portalID);
		ArrayList nextCityLevels = G_LevelUIInformationControl.getInstance().getNextCityLevels(portalID);

        GameObject prefab = null;
        // The map prefab is cached in prefabTable under "SFSB_01". An existing SFSB_01 under
        // uiRoot's parent is reused instead of instantiated.
        if (G_GameDataCentre.prefabTable.ContainsKey("SFSB_01"))
        {
            prefab = G_GameDataCentre.prefabTable["SFSB_01"] as GameObject;
        }
        else
        {
            prefab = Resources.Load("Prefabs/LevelMapBg/SFSB_01") as GameObject;
            G_GameDataCentre.prefabAssetList.Add(prefab);
            G_GameDataCentre.prefabTable.Add("SFSB_01", prefab);
        }
        if (null != prefab)
        {
            //打开地图音效
            G_MusicManager.playEffectMusic("sys11",false,false,0,0);
            Transform bg_tran = G_PanelRoot.instance.uiRoot.parent.FindChild("SFSB_01");
            if (bg_tran == null)
            {
                GameObject bg = Instantiate(prefab) as GameObject;
                bg_tran = bg.transform;
            }
            bg_tran.name = "SFSB_01";
            // The map root joins levelMapInstance at most once. hideLevelMap deactivates every
            // listed object before the list is cleared, so the reused root starts hidden.
            if (!G_GameDataCentre.levelMapInstance.Contains(bg_tran.gameObject))
            {
                G_GameDataCentre.levelMapInstance.Add(bg_tran.gameObject);
            }
            bg_tran.parent = G_PanelRoot.instance.uiRoot.parent;
            bg_tran.localPosition = new Vector3(0, 0, -120);

            G_CityManager.getInstance().ShowMainCamera(false);
            G_LevelMapManager levelMapManager = bg_tran.GetComponent<G_LevelMapManager>();
			//图片shader机制更替
            G_SceneManager.initShader(bg_tran);
            // Counts the level evaluations equal to 7 or 8 across the shown levels; the total is
            // passed to the chest panel.
            int jiaShangNum = 0;
            G_BaoXiangPanelManager baoXiangManager = null;

            //加载宝箱
            GameObject prefabAwardPanel = Resources.Load("Prefabs/UI/SelecFightSceneBigmap/baoXiangPanel") as GameObject;
            // The chest panel is created only when none is cached, under the map's powerPanel at
            // (0, -195, -100).
            if (AwardPanel_tran == null)
            {
                GameObject temp = Instantiate(prefabAwardPanel) as GameObject;
                AwardPanel_tran = temp.transform;
                temp.transform.parent = levelMapManager.powerPanel;
                temp.transform.localPosition = new Vector3(0, -195, -100);
            }
            baoXiangManager = AwardPanel_tran.GetComponent<G_BaoXiangPanelManager>();


            GameObject prefabIconCommon = Resources.Load("Prefabs/UI/SelecFightSceneBigmap/LevelCommon") as GameObject;
            GameObject prefabIconBoss = Resources.Load("Prefabs/UI/SelecFightSceneBigmap/LevelBoss") as GameObject;
            GameObject prefabIconZhenHun = Resources.Load("Prefabs/UI/SelecFightSceneBigmap/LevelZhenHun") as GameObject;
            GameObject prefabPoint = Resources.Load("Prefabs/UI/SelecFightSceneBigmap/roadLine") as GameObject;

            // posXMin starts at 1000 and posXMax at 0. posXForTask and posXMaxOpen use 0 to mean
            // not found, so an icon exactly at x 0 counts as none.
            float posXMin = 1000f;
            float posXMax = 0f;
            float posXForTask = 0;
            float posXMaxOpen = 0;

            // All existing icons are deactivated first; only the icons of the chosen zhang are
            // switched back on below.
            for (int i = 0; i < levelMapManager.bodyItem.childCount; ++i)
            {
                levelMapManager.bodyItem.GetChild(i).gameObject.SetActive(false);
            }




            // Each entry of the resource path list is the number of levels in one zhang, counted
            // in order through the level ID list. The zhang name comes from zhangname index
            // zhang*2+1 before any path-finding change below.
            ArrayList level_total_ids = uiInfo.getLevelID();
            int start_level_index = 0;
            int level_num = 10;
            int[] zhangjie_list = Z_Tools.SplitStringToIntArray(uiInfo.getResourcePathStr());
            string[] zhangjie_name_list = Z_Tools.SplitStringToArray(uiInfo.getZhangname());
            string zhangjie_name = zhangjie_name_list[zhang * 2 + 1];

            //寻路找到开启的章节
            if (C_AutoFindPath.GetCurrentfindlevel() > 0)
            {
                // With counts [5, 6, 4] and the searched level at index 7, the running sums 5 and
                // 11 place it in zhang 1. A level not in the list gives -1 from IndexOf, and zhang
                // stays unchanged.
                int select_level_id = C_AutoFindPath.GetCurrentfindlevel();
                int select_level_index = level_total_ids.IndexOf(select_level_id.ToString());
                int select_zhang_num = 0;
                int temp_count = 0;
                for (int j = 0; j < zhangjie_list.Length; j++)
                {
                    int last_temp_count = temp_count;
                    temp_count += zhangjie_list[j];
                    if (last_temp_count <= select_level_index && select_level_index < temp_count)
                    {
                        zhang = j;
                    }
                }
            }


            // The start index is the sum of the counts of the earlier zhangs; with counts [5, 6,
            // 4] and zhang 2, the icons cover indexes 11 to 14.
            for (int j = 0; j < zhangjie_list.Length; j++)
            {
                if (j < zhang)
                {
                    start_level_index += zhangjie_list[j];
                }
            }
            level_num = zhangjie_list[zhang];



			G_LevelIconHandler select_level_icon = null;
            // The loop also stops when the level list is shorter than the counts promise.
            for (int i = start_level_index; i < start_level_index + level_num; ++i)
            {
                if (i >= level_total_ids.Count)
                {
                    break;
                }
                int tempLevelID = int.Parse(level_total_ids[i].ToString());
                //任务副本不显示
                if (tempLevelID == 2000001)
                {
                    // Level ID 2000001 never gets an icon.
                    continue;
                }
                //获取关卡信息,名称本地,其他信息在G_LevelStateData中获取
                G_LevelInformation infor = G_LevelInformationControl.getInstance().getLevelInformationForID(tempLevelID);
                G_LevelStateData levelState = Z_Player_Manager.getInstants().getLevelStateData().getLevelStateDataForID(tempLevelID);

                C_Level_Status levelStatus = C_Level_Status_Control.getInstance().getLevelStatusForID(tempLevelID, 1);
                if (levelStatus == null)
                {
                    Debug.LogError("LevelID:" + tempLevelID);
                }
                
                //地图图标
                Transform temp_level_tran = levelMapManager.bodyItem.FindChild("LevelCommond" + i);
                // Icons are reused by the name "LevelCommond" plus the list index. A new icon uses
                // the common, boss or remaining prefab, chosen by the second entry of the level's
                // icon resource.
                if (temp_level_tran == null)
                {
                    GameObject temp = null;
                    if("commonLevel".Equals(levelStatus.getLevelIconResource()[1].ToString()))
                    {
                        temp = Instantiate(prefabIconCommon) as GameObject;
                    }
                    else if("BossLevel".Equals(levelStatus.getLevelIconResource()[1].ToString()))
                    {
                        temp = Instantiate(prefabIconBoss) as GameObject;
                    }
                    else{
                        temp = Instantiate(prefabIconZhenHun) as GameObject;
                    }
                     temp_level_tran = temp.transform;
                   
                }
                temp_level_tran.gameObject.SetActive(true);
                temp_level_tran.parent = levelMapManager.bodyItem;
                temp_level_tran.name = "LevelCommond" + i;
                temp_level_tran.localScale = Vector3.one;
                // An icon is the task target when it matches the current path-finding level, or
                // when it is the first icon showing a task icon.
                bool isTask = G_GameDataCentre.g_curentfindlevel == tempLevelID;
				G_LevelIconHandler levelIcon = temp_level_tran.GetComponent<G_LevelIconHandler>();
				float tempPosX = levelIcon.init(infor, prefabPoint, levelMapManager.bodyItem, levelState, levelStatus);
                G_GameDataCentre.levelMapInstance.Add(temp_level_tran.gameObject);
                levelIconTable.Add(tempLevelID, levelIcon.infoPanel);

                if (tempPosX < posXMin)
                {
                    posXMin = tempPosX;
                }
                if (tempPosX > posXMax)
                {
                    posXMax = tempPosX;
                }
                //当有寻路或者护送时滑到该关卡的位置
                if (!isTask && levelIcon.isShowTaskIcon)
                {
					// Each icon with a task icon that is not already the target replaces the
					// selection, so the last one gets the prompt animation.
					select_level_icon = levelIcon;
                    isTask = true;
                }
                // While the fast-team UI is showing, every icon writes its position here, so the
                // last icon's x is used.
                if (isTask || G_GameDataCentre.isShowFastTeamUI)
                {
                    posXForTask = tempPosX;
                }

                //刚完成的关卡
                if (levelState.getLevelState() >= 3 && tempPosX > posXMaxOpen)
                {
                    // Keeps the rightmost icon whose level state is 3 or higher.
                    posXMaxOpen = tempPosX;
                }
				//初始化关卡的评星
				foreach (int tempEvaluate in levelState.getLevelEvaluate()) {
					if (tempEvaluate == 8 || tempEvaluate == 7) {
						jiaShangNum++;
					}
				}
            }

			if (select_level_icon != null) {
				select_level_icon.promptAnim.SetActive (true);
			}

            levelMapManager.InitZhangJie (zhang,portalID,zhangjie_list.Length,zhangjie_name,zhangjie_name_list);
            levelMapManager.InitMapBg(posXMax);

            // The scroll clip centres on the task icon if one was found, otherwise on the
            // rightmost cleared level; if neither was found, the clip is left unchanged.
            if (posXForTask != 0)
            {
               
                levelMapManager.resetClip(posXMin, posXMax, posXForTask);
            }
            else if (posXMaxOpen != 0)
            {
                levelMapManager.resetClip(posXMin, posXMax, posXMaxOpen);
            }
            if (baoXiangManager != null)
            {
                string[] evaluate_list = uiInfo.getEvaluateTrophy().Split(new char[] { '#' });
                // A zhang beyond the trophy list falls back to 0, and that changed zhang is also
                // used for the decoration lookup below.
                if (zhang >= evaluate_list.Length)
                {
                    zhang = 0;
                }
                baoXiangManager.show(portalID, zhang,jiaShangNum, evaluate_list[zhang]);
            }

            string[] zhuangshi_list = uiInfo.getZhuangshi().Split(new char[] { '#' });
            string zhuangshi_str = zhuangshi_list[zhang];
            ShowZhuangShi(levelMapManager,zhuangshi_str);
        }
    }

    /// <summary>
    /// Returns the zhang that holds the last level with state 3 or higher. With counts [5, 6, 4]
    /// and the last cleared index 7, the running sum first exceeds 7 at 11, giving zhang 1. It
    /// returns -1 when nothing is cleared, when the index lies beyond all counts, or when the found
    /// zhang is locked.
    /// </summary>
    public int GetOpenZhangNum(int portalID)
    {
        int openZhang = -1;
        
        G_LevelUIInformation uiInfo = G_LevelUIInformationControl.getInstance().getLevelUIInformationForID(portalID);
        ArrayList level_total_ids = uiInfo.getLevelID();
        int tempCount = -1;
        //获取最新开启的章
        for (int tempIndex = 0; tempIndex < level_total_ids.Count; ++tempIndex)
        {
            int tempLevelID = int.Parse(level_total_ids[tempIndex].ToString());
            //获取关卡信息,名称本地,其他信息在G_LevelStateData中获取
            G_LevelStateData levelState = Z_Player_Manager.getInstants().getLevelStateData().getLevelStateDataForID(tempLevelID);
            if (levelState != null && levelState.getLevelState() >= 3)
            {
                tempCount = tempIndex;
            }
        }
        if (tempCount >= 0)
        {
            int[] zhangjie_list = Z_Tools.SplitStringToIntArray(uiInfo.getResourcePathStr());
            int tempIndexNum = 0;
            for (int tempIndex = 0; tempIndex < zhangjie_list.Length; tempIndex++)
            {
                tempIndexNum += zhangjie_list[tempIndex];

                if(tempIndexNum > tempCount )
                {
                    openZhang = tempIndex;
                    break;
                }
            }
        }
        
        // isZhangOpen treats -1 as zhang 0, and here a closed or open result for -1 both end in
        // -1.
        if (!isZhangOpen(openZhang, portalID))
        {
            openZhang = -1;
        }
        
        return openZhang;
    }



    //显示装饰
    public void ShowZhuangShi(G_LevelMapManager levelMapManager , string zhuangshi_str)
    {
        // Decorations are described in groups of four integers: ID, x, y and scale in percent. For
        // example, [3, 120, -40, 150] puts decoration 3 at (120, -40, 0) with scale 1.5. The list
        // length must be a multiple of 4.
        GameObject zhuangShiMob = Resources.Load("Prefabs/UI/SelecFightSceneBigmap/LevelZhuangShi") as GameObject;

        int[] zhuangshi_list = Z_Tools.SplitStringToIntArray(zhuangshi_str);
        //关闭当前装饰控件。
        for (int i = 0; i < levelMapManager.zhuangshi_tran.childCount; ++i)
        {
            levelMapManager.zhuangshi_tran.GetChild(i).gameObject.SetActive(false);
        }

        
        // All old decorations were deactivated above. They are reused by the name "zhuangshi" plus
        // the array index, so the names step by four: zhuangshi0, zhuangshi4 and so on.
        for (int i = 0; i < zhuangshi_list.Length; i += 4)
        {
            int zhuangshiID = zhuangshi_list[i];
            int pos_x = zhuangshi_list[i + 1];
            int pos_y = zhuangshi_list[i + 2];
            int pos_z = 0;
            float scale = zhuangshi_list[i + 3] / 100f;


            Transform temp_level_tran = levelMapManager.zhuangshi_tran.FindChild("zhuangshi" + i);
            if (temp_level_tran == null)
            {
                
                GameObject temp = Instantiate(zhuangShiMob) as GameObject;
                temp_level_tran = temp.transform;
            }
            temp_level_tran.gameObject.SetActive(true);
            temp_level_tran.parent = levelMapManager.zhuangshi_tran;
            temp_level_tran.name = "zhuangshi" + i;
            temp_level_tran.localPosition = new Vector3(pos_x, pos_y, pos_z);
            temp_level_tran.localScale = new Vector3(scale, scale, scale);

            Z_LevelZhuangShi zhuangShiManager = temp_level_tran.GetComponent<Z_LevelZhuangShi>();
            zhuangShiManager.Init(zhuangshiID);
            
        }
    }


    /// <summary>
    /// Undoes showLevelMapHandler: it unregisters the hide action, restores the main camera and
    /// deactivates every listed map object so it can be reused before the list is cleared. It then
    /// drops the chest panel reference and hands actor control back.
    /// </summary>
    public virtual void hideLevelMap()
    {
        Z_Hall_MonoManager.Instance.ClearHideActionList(hideLevelMap);
        
        G_CityManager.getInstance().ShowMainCamera(true);

        levelIconTable.Clear();

        for (int i = 0, length = G_GameDataCentre.levelMapInstance.Count; i < length; i++)
        {
            GameObject temp = G_GameDataCentre.levelMapInstance[i];

            //先把大地图隐藏，方便下次使用
            temp.SetActive(false);
        }
        AwardPanel_tran = null;
        G_GameDataCentre.clearLevelMapInstance();
        isShowLevelMap = false;
        Const.setGameActorControl(true);
    }

    /// <summary>
    /// Returns null while the map is hidden or when the level has no icon on the current zhang.
    /// </summary>
    public GameObject getLevelIconInMapForID(int levelID)
    {
        if (isShowLevelMap && levelIconTable.ContainsKey(levelID))
        {
            return levelIconTable[levelID] as GameObject;
        }
        return null;
    }



    /// <summary>
    /// 显示关卡信息
    /// </summary>
    public virtual void showLevelInfo(int levelID, Vector3 clickPos)
    {
        // The panel is created once, stored in G_GameDataCentre at scale 0.9 and reused. If the
        // prefab cannot be loaded, the guard flag is reset so a later call can try again.
        if (isShowLevelInfo)
        {
            return;
        }
        isShowLevelInfo = true;

        if (null == G_GameDataCentre.levelInfoPanel)
        {
            GameObject prefab = Resources.Load("Prefabs/UI/LevelInfoPanel/LevelInfoPanel") as GameObject;
            if (null != prefab)
            {
                G_GameDataCentre.levelInfoPanel = Instantiate(prefab) as GameObject;
                G_GameDataCentre.levelInfoPanel.transform.parent = G_PanelRoot.instance.uiRoot;
                G_GameDataCentre.levelInfoPanel.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            }
        }

        if (null == G_GameDataCentre.levelInfoPanel)
        {
            isShowLevelInfo = false;
        }
        else
        {
            // Reports the level-click guide event before the panel shows the level at the click
            // position.
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "guankaclick");
            //展示关卡信息
            G_LevelInfoPanelManager manager = G_GameDataCentre.levelInfoPanel.GetComponent<G_LevelInfoPanelManager>();
            manager.show(levelID , clickPos);
        }
    }

    /// <summary>
    /// 隐藏关卡信息
    /// </summary>
    public virtual void hideLevelInfo()
    {
        // Always clears the guard flag, even when no panel exists.
        if (null != G_GameDataCentre.levelInfoPanel)
        {
            G_LevelInfoPanelManager manager = G_GameDataCentre.levelInfoPanel.GetComponent<G_LevelInfoPanelManager>();
            manager.hide();
        }
        isShowLevelInfo = false;
    }

    /// <summary>
    /// 设置场景中的角色是否显示
    /// </summary>
    /// <param name="_active"></param>
    private void SetMonsterActives(bool _active)
    {
        // Entries that are not RENLETEC_ActorControl, or that have no transform, are skipped.
        ArrayList list = RENLETEC_WorldManager.getInstance().ActorList;

        for (int i = 0; i < list.Count; ++i)
        {
            RENLETEC_ActorControl actor = list[i] as RENLETEC_ActorControl;
            if (actor != null && actor.myTransform != null)
            {
                actor.myTransform.gameObject.SetActive(_active);
            }

        }
    }

    public string GetTempTrailerName()
    {
        return tempTrailerName;
    }

    /// <summary>
    /// 启动剧情画面,特殊处理trailer的ui层次
    /// </summary>
    public virtual void startTrailer(string trailerName)
    {
        // Prepares the scene for a trailer. It keeps the fight UI but hides the monster HP bar,
        // expires bullets, hides all actors and UI extras, switches the UI state machine to
        // Trailer and fades the mask in. After 0.1 seconds it starts the trailer itself.
        if (Z_FightUI_Manager.instance != null)
        {
            Z_FightUI_Manager.instance.gameObject.SetActive(true);
            Z_FightUI_Manager.instance.monster_hp_go.SetActive(false);
        }



        int count = RENLETEC_WorldManager.getInstance().BullutList.Count;
        for (int i = 0; i < count; i++)
        {
            RENLETEC_BulletControl bullet = RENLETEC_WorldManager.getInstance().BullutList[i] as RENLETEC_BulletControl;
            if (bullet != null)
            {
                // Bullets fired by the player, actor type 0, expire unless they are AOYI bullets;
                // every other bullet expires, including ones without an owner.
                if (bullet.father_actor_basic != null&&bullet.father_actor_basic.ActorType == 0)
                {
                    //玩家的宝宝
                    if (bullet.bullet_type != RENLETEC_BulletControl.BULLET_TYPE.BULLET_AOYI)
                    //奥义的时候，也需要播放特效
                    {
                        bullet.currentState = RENLETEC_BulletControl.BULLET_STATE.BULLET_STATE_OUTDATE;
                    }
                }
                else
                {
                    //敌人的宝宝
                    bullet.currentState = RENLETEC_BulletControl.BULLET_STATE.BULLET_STATE_OUTDATE;
                }
            }
        }


        //隐藏其他的角色
        for (int i = 0; i < RENLETEC_WorldManager.getInstance ().ActorList.Count; ++i) {
			// Actors hidden here are shown again from the trailer's onFinish callback and by
			// ShowPlayer.
			if (RENLETEC_WorldManager.getInstance ().ActorList [i] != null) {
				RENLETEC_ActorBasic tempActor = RENLETEC_WorldManager.getInstance ().ActorList[i] as RENLETEC_ActorBasic;
				if (tempActor.myGameObject != null) {
					tempActor.myGameObject.SetActive (false);
				}
			}
		}
		//隐藏UI
		if (fightGoAnimRight.activeSelf) {
			fightGoAnimRight.SetActive(false);
		}

        //隐藏招募看板娘
        C_ZouMaDengMonoManager zhaomu = GameObject.FindObjectOfType<C_ZouMaDengMonoManager>();
        // The recruit board is both deactivated and scaled to zero.
        if (zhaomu != null)
        {
            zhaomu.gameObject.SetActive(false);
            zhaomu.transform.localScale =Vector3.zero;
        }

        //战斗中有了新的特效UI,这里一起切换一下显示的层级状态
        if (UI.UIFSM_TrailerLevel.Instance == null) {
            // The trailer UI state machine is created on demand so SetUIState always has an
            // instance.
            GameObject tmp = new GameObject("trailer ui fsm created by jdoe");
            tmp.AddComponent<UI.UIFSM_TrailerLevel>();
        }
        UI.UIFSM_TrailerLevel.SetUIState(UI.UIFSM_TrailerLevel.Enum_State.Trailer);

        // The mask moves in front at z -5000 and fades to full alpha over 0.3 seconds, covering
        // the 0.1-second gap before startTrailerAnim.
        trailerAnimSprite.transform.localPosition = new Vector3(0, 0, -5000);
        trailerAnimSprite.gameObject.SetActive(true);
        TweenAlpha.Begin(trailerAnimSprite, 0.3f, 1);
        tempTrailerName = trailerName;
        G_GameDataCentre.Trailer_Data.IsControlingTrailer = true;
        Invoke("startTrailerAnim", 0.1f);
    }

    /// <summary>
    /// Destroys any previous trailer object, creates the new one and hooks its finish callback
    /// before Begin. Once it has begun, the method hides the player, shows the trailer bounds and
    /// fades the mask out.
    /// </summary>
    private void startTrailerAnim()
    {
        if (null != G_GameDataCentre.Trailer_Data.go_trailer)
        {
            GameObject obj = G_GameDataCentre.Trailer_Data.go_trailer;
            G_GameDataCentre.Trailer_Data.go_trailer = null;
            GameObject.Destroy(obj);
        }

        // The suffix changes tempTrailerName itself, so the guide event in endTrailerAnim receives
        // "cg00_4_mx".
        if (tempTrailerName.Equals("cg00_4") && Z_Player_Manager.getInstants().actor_control.ActorKind == 4)
        {
            tempTrailerName += "_mx";
        }

        G_GameDataCentre.Trailer_Data.go_trailer = GalvaTraManager.CreateTrailer(tempTrailerName);
        GalvaTraManager galvatra = G_GameDataCentre.Trailer_Data.go_trailer.GetComponent<GalvaTraManager>();
        // AI control is read once at the start. GuaOKBtn is then called now and again in onFinish,
        // both times only if AI control was on at this moment.
        bool isAIControl = Const.isAiControl;
        if (isAIControl)
        {
            Z_FightUI_Manager.instance.GuaOKBtn();
        }
        // The finish callback clears the dialog and restores the UI and actors. It then schedules
        // endTrailerAnim after 0.02 seconds and ShowPlayer after 0.09 seconds, so camera and UI
        // reset run before the final visibility pass.
        galvatra.onFinish += delegate()
        {
            // 防止卡死在剧情对话状态下
            G_TrailerDialogManager.getInstance().trailerSkip();
            //剧情完成后对话框的清除
            if (G_GameDataCentre.Trailer_Data.t2 != null)
            {
                G_GameDataCentre.Trailer_Data.t2.Hide();
            }
            // Recorded before the delayed calls run, because endTrailerAnim and stopTrailerHandler
            // read it.
            tempClearBlackScreen = galvatra.isClearBlackOnEnd;
            if (tempClearBlackScreen)
            {
                TweenAlpha tween = TweenAlpha.Begin(trailerAnimSprite, 0.11f, 0);
            }
            
            //剧情结束的战斗场景协同调用
            if (Z_FightUI_Manager.instance != null)
            {
                Z_FightUI_Manager.instance.gameObject.SetActive (true);
                Z_FightUI_Manager.instance.monster_hp_go.SetActive (true);
            }
            //显示角色
            for (int i = 0; i < RENLETEC_WorldManager.getInstance ().ActorList.Count; ++i) {
                if (RENLETEC_WorldManager.getInstance ().ActorList [i] != null) {
                    RENLETEC_ActorBasic tempActor = RENLETEC_WorldManager.getInstance ().ActorList[i] as RENLETEC_ActorBasic;
                    if (tempActor.myGameObject != null) {
                        tempActor.myGameObject.SetActive (true);
                    }
                }
            }
            if (isAIControl)
            {
                Z_FightUI_Manager.instance.GuaOKBtn();
            }
            Invoke("endTrailerAnim", 0.02f);
            Invoke("ShowPlayer", 0.09f);
            
        };
        galvatra.Begin();

		// The player is hidden after Begin and shown again by the finish callback's loop over
		// ActorList.
		RENLETEC_WorldManager.getInstance().playerSelf.myGameObject.SetActive(false);

		G_TrailerBoundAnim.showTrailerBounder(tempTrailerName, true);
        // The curve keeps the tween factor at 0 for the first half, so the mask holds its alpha
        // for about 1 second and then fades to 0 over the next second.
        TweenAlpha tween2 = TweenAlpha.Begin(trailerAnimSprite, 2, 0);
        tween2.animationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5F, 0), new Keyframe(1, 1));
    }

    /// <summary>
    /// Only has an effect in the teach level. It marks task 100000 with state 2 on the server and
    /// locally, finishes guide 1 and opens UI id 0 after that.
    /// </summary>
    internal void EndLevel_trailer()
    {
        if (!G_GameDataCentre.IsTeachLevel())
        {
            return;
        }
        G_GameDataCentre.Trailer_Data.IsControlingTrailer = false;
        Z_Task teachTask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskByID(100000);
        if (teachTask == null)
        {
            teachTask = Z_Scene_AtHome_Manager.getInstants().GetTaskById(100000);
        }
        NetworkManager.getInstants().checkTaskInfo("updataTaskState", 100000, new int[] { 2 });
        Z_Player_Manager.getInstants().getPlayer_QuestInfo().SaveSetState(teachTask, 2);
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(1);
        if (instance != null)
        {
            // openUI runs while the teach flag is still set, so it takes the teach path: no stats
            // are sent, the fight ends and leaveFight(false) runs.
            instance.openUI(0, 2f, false);
        }
        // The teach flag is cleared only after openUI, which is why the check is repeated here.
        if (G_GameDataCentre.IsTeachLevel())
        {
            Z_Skill_Manager.RecoverSkill();
            G_GameDataCentre.setTeachLevel(false);
        }
    }

    /// <summary>
    /// 敌人退场镜头放过才会被调用
    /// </summary>
    void ShowPlayer ()
	{
		// Runs after endTrailerAnim. It switches the UI state machine back to NormalBattle only
		// when no newbie object is active.
		if (Z_FightUI_Manager.instance != null) {
			Z_FightUI_Manager.instance.gameObject.SetActive (true);
		}
        SetMonsterActives (true);
        G_GameDataCentre.Trailer_Data.IsControlingTrailer = false;

        if (null == G_GameDataCentre.Trailer_Data.Newbie_GO)
        {
            UI.UIFSM_TrailerLevel.SetUIState(UI.UIFSM_TrailerLevel.Enum_State.NormalBattle);
        }
	}

    /// <summary>
    /// Restores the camera to follow the main player, removes the trailer, sends the guide event
    /// with the trailer name and re-centres the camera.
    /// </summary>
    private void endTrailerAnim()
    {
        G_GameDataCentre.cameraPlayer = G_GameDataCentre.mainPlayer;
        G_TrailerBoundAnim.hideTrailerBounder();
        stopTrailerHandler();

        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("11", tempTrailerName);

        G_CameraController.instance.initCamera(G_GameDataCentre.mainPlayer.transform.localPosition, 0);
        
        if (tempClearBlackScreen)
        {
            // An interrupted UI id is replayed only when the trailer cleared the black screen. The
            // stored id is reset to -1 before the coroutine starts so it runs once.
            if (G_GameDataCentre.interruptUI != -1)
            {
                int temp = G_GameDataCentre.interruptUI;
                G_GameDataCentre.interruptUI = -1;
                StartCoroutine(openUIHandler(temp, 0));
            }
        }
        
    }

    public void SetTrailerAnimSpriteAlpha(float a)
    {
        // A running TweenAlpha is disabled first, so it cannot overwrite the alpha set here; 1.4
        // is clamped to 1.
        TweenAlpha tween = trailerAnimSprite.GetComponent<TweenAlpha>();
        if (tween != null)
        {
            tween.enabled = false;
        }
        //限制0-1之前
        a = Mathf.Clamp01(a);
        Color color = trailerAnimSprite.GetComponent<UISprite>().color;
        color.a = a;
        trailerAnimSprite.GetComponent<UISprite>().color = color;
    }

    private void endTrailerAnimHandler()
    {
        if (tempClearBlackScreen)
        {
            trailerAnimSprite.gameObject.SetActive(false);
        }
    }




    /// <summary>
    /// 停止trailer
    /// </summary>
    public void stopTrailerHandler()
    {
        // Destroys the trailer object, clears trailer resources, returns the camera to the player
        // and puts the UI roots back in view. The full game UI is shown again only when the
        // trailer cleared the black screen.
        if (null != G_GameDataCentre.Trailer_Data.go_trailer)
        {
            GameObject obj = G_GameDataCentre.Trailer_Data.go_trailer;
            G_GameDataCentre.Trailer_Data.go_trailer = null;
            GameObject.Destroy(obj);
        }

        RENLETEC_WorldManager.getInstance().clearTrailerRes();


        G_CameraController.instance.tracePlalyer();
        G_GameDataCentre.Trailer_Data.IsControlingTrailer = false;

        G_PanelRoot.instance.uiRoot.localPosition = Const.COMMON_SHOW_POSITION;
        Vector3 temp = G_PanelRoot.instance.promptRoot.localPosition;
        G_PanelRoot.instance.promptRoot.gameObject.SetActive(true);
        if (tempClearBlackScreen)
        {
            G_GameDataCentre.showUI();
        }

        // Tells the incident tools the trailer has ended.
        G_IncidentTools.getInstance().trailerFinish = true;
    }

    /// <summary>
    /// 设置一个淡入，以字符串显示的视频字幕片
    /// </summary>
    public void showTrailerFadeIn() {
        // Both fades place the caption sprite at z -150 and activate it before the alpha animation
        // starts.
        trailerDialogAnimSprite.transform.localPosition = new Vector3(0, 0, -150);
        trailerDialogAnimSprite.SetActive (true);
        Z_Tools.playAlphaAnim(trailerDialogAnimSprite, 1f, 0.01f, 1f, 0);
    }

    /// <summary>
    /// 淡出视频字幕
    /// </summary>
    public void showTrailerFadeOut() {
        trailerDialogAnimSprite.transform.localPosition = new Vector3(0, 0, -150);
        trailerDialogAnimSprite.SetActive (true);
		Z_Tools.playAlphaAnim(trailerDialogAnimSprite, 1f, 1f, 0.01f, 0);
	}

    public void showTrailerWaverAnime()
    {

    }

    /// <summary>
    /// The clone copies the mask's parent and local transform and fades to full alpha over 0.3
    /// seconds. It is not stored anywhere in this class, so later changes to trailerAnimSprite do
    /// not affect it.
    /// </summary>
    public void TrailerTurnToBlack()
    {
        if (trailerAnimSprite != null)
        {
            GameObject tempT = Instantiate(trailerAnimSprite) as GameObject;
            tempT.transform.parent = trailerAnimSprite.transform.parent;
            tempT.transform.localPosition = trailerAnimSprite.transform.localPosition;
            tempT.transform.localRotation = trailerAnimSprite.transform.localRotation;
            tempT.transform.localScale = trailerAnimSprite.transform.localScale;
            TweenAlpha tween = TweenAlpha.Begin(tempT, 0.3f, 1);
        }
    }


    /// <summary>
    /// 播放剧情画面
    /// </summary>
    /// <param name="dialogStr"></param>
    /// <param name="backCall"></param>
    public virtual void showDialog(string dialogStr, Action backCall)
    {
        // Fades the trailer mask out over 0.5 seconds before the dialog opens.
        TweenAlpha.Begin(trailerAnimSprite, 0.5f, 0);
        //再打开对话框
        G_TrailerDialogManager.getInstance().showDialog(dialogStr, backCall);
    }


    /// <summary>
    /// Unlike the two-argument overload, this one leaves the mask alpha unchanged.
    /// </summary>
    public virtual void showDialog(string dialogStr, RENLETEC_ActorBasic actor, GameObject headCamera, bool isplayer, Action backCall, bool isShowContunue = true)
    {
        //再打开对话框
        G_TrailerDialogManager.getInstance().showDialog(dialogStr, actor, headCamera, isplayer, backCall, isShowContunue);

    }


    /// <summary>
    /// Passes the dialog ID and callback to the trailer bounds scroll animation.
    /// </summary>
    public void showScrollText (string dialogID,Action backCall)
    {
		G_TrailerBoundAnim.showScrollAnim(dialogID,backCall);
	}

    /// <summary>
    /// 显示戏结束,2D动画结束才会调用这个地方的.
    /// </summary>
    public virtual void showDialogFinish()
    {
        // Ends the current trailer dialog through the dialog manager.
        G_TrailerDialogManager.getInstance().dialogEnd();
    }

}

/*
 * Turns data-driven incident records, each an integer ID plus an array of parameter strings, into
 * game actions and checks whether their trigger conditions hold. checkIncidentTrigger reads a
 * condition ID and its parameters and reports whether an incident may fire. IncidentHandler runs
 * one action by parsing its parameters by position and calling the level, camera, timer, network,
 * quest and actor managers. incidentProcess then tells the caller whether to move on to the next
 * action or wait. Several actions set a public Finish flag false that incidentProcess reads back,
 * so for each action the handler has to run before its process check. In the handler and the
 * trigger check, exceptions are caught and logged with the incident ID rather than passed on.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 触发型事件处理工具类(事件处理、事件条件检查)
/// </summary>
public class G_IncidentTools
{
    /// <summary>
    /// Created lazily and never reset, so the flags and initSpeeds carry over across levels.
    /// </summary>
    private static G_IncidentTools instance = null;

    /// <summary>
    /// These Finish flags hold the incident queue through incidentProcess; each action that sets
    /// one false relies on another component to set it back true.
    /// </summary>
    public bool trailerFinish = true;              // 巡场对话播放(false=没播完)
    /// <summary>
    /// Set false only by the create-enemy action, and only in server modes other than 1 and 3;
    /// incidentProcess reads it only in server mode 0.
    /// </summary>
    public bool createEnemyFinish = true;          // 创建企图(false=创建中)
    /// <summary>
    /// Nothing in this class sets this flag false; the statistics action sets it true straight
    /// after its synchronous call.
    /// </summary>
    public bool statisticsFinish = true;           // 创建统计UI(false=创建中)
    /// <summary>
    /// Set false by the slow-camera action; nothing in this class sets it back to true.
    /// </summary>
    public bool slowMotionFinish = true;           // 慢镜头播放(false=慢镜头效果存在)
    /// <summary>
    /// Callback signature taking one string; in this class it carries the movie name given to the
    /// CG action.
    /// </summary>
    public delegate void OnString(string p);
    /// <summary>
    /// Invoked synchronously from the CG action with the movie name; when no delegate is attached,
    /// the call is skipped.
    /// </summary>
    public OnString onFinishCG;                    //播放CG后， 执行delegate
    /// <summary>
    /// Each actor's base speed is captured by its first speed change and is never restored.
    /// </summary>
    private Dictionary<RENLETEC_ActorControl, float> initSpeeds = new Dictionary<RENLETEC_ActorControl, float>();

    /// <summary>
    /// The constructor is public and empty, so an object created directly has its own Finish flags
    /// and speed table, separate from the shared instance.
    /// </summary>
    public G_IncidentTools()
    {
    }

    /// <summary>
    /// Creates the shared instance on the first call and returns that same object on every later
    /// call; the null check and the assignment are not locked.
    /// </summary>
    public static G_IncidentTools getInstance()
    {
        if (instance == null)
        {
            instance = new G_IncidentTools();
        }
        return instance;
    }

    //事件处理器
    public void IncidentHandler(T_incidentFunction tif, int incidentID, RENLETEC_ActorControl belong_actor)
    {
        // Every action runs inside one catch, so a bad parameter or a missing object stops only
        // the current action, which is logged with its incident ID.
        try
        {
            // Selects the switch case below; an ID that has no case matches nothing, and the
            // handler returns without any effect.
            int function = tif.getFunction();
            // Each case reads this array by fixed position; a missing index throws
            // IndexOutOfRangeException and a non-numeric entry throws FormatException, and both
            // end in the catch below.
            string[] parameter = tif.getParameter();
            G_Timer tempTimer = null;

            int i = 0;
            int iLength = 0;
            Z_Collider_Manager tempCollider = null;
            List<Z_Collider_Manager> enemyList = G_GameDataCentre.enemyList;
            RENLETEC_ActorControl renletec_enemy = null;
            // Fetched once per call and shared by every case that looks up actors by enemy ID, so
            // actors added during this call are not seen.
            System.Collections.ArrayList renletec_enemyList = RENLETEC_WorldManager.getInstance().GetEnemyList();

            switch (function)
            {
                // Parameters are a task ID and then the new state, both parsed as ints; parameter
                // 0 is parsed again for each lookup and each call that follows.
                case G_IncidentConst.FUNCTION_MISSION_STATE:
                    //设置任务状态
                    Z_Task tempTask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskByID(int.Parse(parameter[0]));
                    // Falls back to the home-scene task list when the player's quest info has no
                    // such task.
                    if (tempTask == null)
                    {
                        //如果没有就获取一下当前的所有任务
                        tempTask = Z_Scene_AtHome_Manager.getInstants().GetTaskById(int.Parse(parameter[0]));
                    }
                    // The network update and the local save run only when one of the two sources
                    // found the task; otherwise neither happens.
                    if (tempTask != null)
                    {
                        //是任务需要进行发送一下任务状态的变化
                        NetworkManager.getInstants().checkTaskInfo("updataTaskState", int.Parse(parameter[0]), new int[] { int.Parse(parameter[1])});

                        // Saves the parsed state against the task object that was found, whether
                        // it came from the player's quest info or from the home-scene list.
                        Z_Player_Manager.getInstants().getPlayer_QuestInfo().SaveSetState(tempTask, int.Parse(parameter[1]));
                    }
                    else
                    {
                        // This path logs and does not throw, so the catch and its remote log are
                        // not reached when the task is missing.
                        Debug.LogError("没有获取到这个任务task id:" + parameter[0]);
                    }
                    break;
                // Parameters are an enemy ID and a visibility flag; every actor with that ID in
                // the list is changed, not only the first.
                case G_IncidentConst.FUNCTION_SPRITE_ACTIVE_STATE:
                    //显示隐藏场景里的精灵
                    iLength = renletec_enemyList.Count;
                    for (i = 0; i < iLength; i++)
                    {
                        renletec_enemy = (RENLETEC_ActorControl)renletec_enemyList[i];
                        // Parameter 0 is parsed anew for each actor, so with an empty enemy list
                        // nothing is parsed and a bad ID cannot throw.
                        if (renletec_enemy.enemy_InfoData.getID() == int.Parse(parameter[0]))
                        {
                            // Any value other than 1 in parameter 1 hides the actor.
                            renletec_enemy.SetActive(1 == int.Parse(parameter[1]));
                        }
                    }
                    break;
                // Parameters are an enemy ID, an add-or-clear flag, and two ints that form the
                // state pair, passed together in one ArrayList.
                case G_IncidentConst.FUNCTION_SPRITE_STATE:
                    //设置场景里的精灵状态
                    int tempSpriteId = int.Parse(parameter[0]);
                    int resume = int.Parse(parameter[1]);
                    // Built once before the loop, so every matching actor receives this same
                    // ArrayList object.
                    ArrayList state = new ArrayList();
                    state.Add(int.Parse(parameter[2]));
                    state.Add(int.Parse(parameter[3]));
                    iLength = renletec_enemyList.Count;
                    for (i = 0; i < iLength; i++)
                    {
                        renletec_enemy = (RENLETEC_ActorControl)renletec_enemyList[i];
                        if (renletec_enemy.enemy_InfoData.getID() == tempSpriteId)
                        {
                            if (resume == 1)
                            {
                                // A value of 1 in parameter 1 adds the state pair; any other value
                                // clears it.
                                renletec_enemy.AddSameTeamStateInfo(string.Empty, state);
                            }
                            else
                            {
                                // Clearing passes the same pair, so parameters 2 and 3 have to be
                                // present and numeric even when the action only clears; they are
                                // parsed before the loop.
                                renletec_enemy.ClearTempStateInfo(state);
                            }
                        }
                    }
                    break;
                case G_IncidentConst.FUNCTION_OPEN_UI:
                    // In server mode 0, UI 0 may be handed to the encounter check; when that check
                    // accepts it the UI is not opened.
                    if ("0" == parameter[0] && BattleZoneManager.getInstants().isServerMode == 0)
                    {
                        // Teaching levels and non-normal level types always open the UI.
                        if (!G_GameDataCentre.IsTeachLevel() && Const.LEVEL_STATUS_TYPE_PUTONG == G_GameDataCentre.currentStatusLevelType &&
                        GL_ZaoyuzhanManager.GetInstance().JianCeZaoYuZhan(parameter))
                        {
                            break;
                        }
                    }
                    // Reached when the check above does not accept UI 0, and also for every other
                    // UI ID or server mode.
                    Debug.Log("~~~1事件中的 openui调用ID：" + parameter[0]);
                    //UI显示出来
                    if (parameter.Length > 1)
                    {
                        // The optional second parameter is parsed as a float and passed as the
                        // second openUI argument; when it is absent, 0 is passed.
                        G_LevelManager.instance.openUI(int.Parse(parameter[0]), float.Parse(parameter[1]));
                    }
                    else
                    {
                        G_LevelManager.instance.openUI(int.Parse(parameter[0]), 0);
                    }
                    break;
                // Same layout as opening: a UI ID, then an optional float that defaults to 0.
                case G_IncidentConst.FUNCTION_CLOSE_UI:
                    //UI消失
                    if (parameter.Length > 1)
                    {
                        G_LevelManager.instance.closeUI(int.Parse(parameter[0]), float.Parse(parameter[1]));
                    }
                    else
                    {
                        G_LevelManager.instance.closeUI(int.Parse(parameter[0]), 0);
                    }
                    break;
                // Parameters are a timer ID, a float, two flags that are true only for exactly 1,
                // and an optional fifth int.
                case G_IncidentConst.FUNCTION_CREATE_TIMER:
                    //创建定时器
                    if (parameter.Length == 5)
                    {
                        // The fifth parameter is optional and defaults to 0 when it is absent.
                        G_TimerControl.getInstance().addTimer(int.Parse(parameter[0]), float.Parse(parameter[1]), (1 == int.Parse(parameter[2])), (1 == int.Parse(parameter[3])), int.Parse(parameter[4]));
                    }
                    else
                    {
                        // Every length other than 5, including 6 or more, takes this branch and
                        // ignores any extra entries; fewer than 4 parameters throws on parameter
                        // 3.
                        G_TimerControl.getInstance().addTimer(int.Parse(parameter[0]), float.Parse(parameter[1]), (1 == int.Parse(parameter[2])), (1 == int.Parse(parameter[3])), 0);
                    }
                    break;
                case G_IncidentConst.FUNCTION_DESTROY_TIMER:
                    //删除定时器
                    tempTimer = G_TimerControl.getInstance().getTimerForID(int.Parse(parameter[0]));
                    // A missing timer is ignored here without an exception, unlike pause, continue
                    // and reset below.
                    if (tempTimer != null)
                    {
                        tempTimer.destroy();
                    }
                    break;
                case G_IncidentConst.FUNCTION_PUASE_TIMER:
                    //暂停定时器
                    tempTimer = G_TimerControl.getInstance().getTimerForID(int.Parse(parameter[0]));
                    // Unlike destroy, these timer calls do not check for null; a missing timer
                    // throws and is logged.
                    tempTimer.pause((1 == int.Parse(parameter[1])));
                    break;
                case G_IncidentConst.FUNCTION_RESTART_TIMER:
                    //继续暂停定时器
                    tempTimer = G_TimerControl.getInstance().getTimerForID(int.Parse(parameter[0]));
                    // Parameter 1 is a flag that is true only for exactly 1, read the same way as
                    // for pause.
                    tempTimer.continueTimer((1 == int.Parse(parameter[1])));
                    break;
                case G_IncidentConst.FUNCTION_RESET_TIMER:
                    //重置定时器
                    tempTimer = G_TimerControl.getInstance().getTimerForID(int.Parse(parameter[0]));
                    // Reads only parameter 0, because clear takes no flag.
                    tempTimer.clear();
                    break;
                case G_IncidentConst.FUNCTION_USED_AI:
                    //启动精灵AI
                    iLength = renletec_enemyList.Count;
                    for (i = 0; i < iLength; i++)
                    {
                        renletec_enemy = (RENLETEC_ActorControl)renletec_enemyList[i];
                        if (renletec_enemy.enemy_InfoData.getID() == int.Parse(parameter[0]))
                        {
                        }
                    }
                    break;
                case G_IncidentConst.FUNCTION_STOP_AI:
                    //停止精灵AI
                    iLength = renletec_enemyList.Count;
                    for (i = 0; i < iLength; i++)
                    {
                        renletec_enemy = (RENLETEC_ActorControl)renletec_enemyList[i];
                        if (renletec_enemy.enemy_InfoData.getID() == int.Parse(parameter[0]))
                        {
                        }
                    }
                    break;
                case G_IncidentConst.FUNCTION_STOP_ALL_AI:
                    iLength = renletec_enemyList.Count;
                    for (i = 0; i < iLength; i++)
                    {
                        renletec_enemy = (RENLETEC_ActorControl)renletec_enemyList[i];
                    }
                    break;
                // Parameters are three ints and a flag that is true only for exactly 1, passed in
                // order to addStatistics.
                case G_IncidentConst.FUNCTION_STATISTICS:
                    //开启统计数量UI击杀类型小怪数量
                    G_StatisticsControl.getInstance().addStatistics(int.Parse(parameter[0]), int.Parse(parameter[1]), int.Parse(parameter[2]), (1 == int.Parse(parameter[3])));
                    // Set to true at once because addStatistics is synchronous, so incidentProcess
                    // never waits on this action.
                    statisticsFinish = true;
                    break;
                // Parameter 0 is parsed as a float and passed as the first startSlowMotion
                // argument; 0.01 and 1 are fixed second and third arguments.
                case G_IncidentConst.FUNCTION_SLOW_CAMERA:
                    //设置慢镜头
                    G_CameraController.instance.startSlowMotion(float.Parse(parameter[0]), 0.01f, 1f);
                    // Stays false until the camera side sets it back to true; until then
                    // incidentProcess holds the queue.
                    slowMotionFinish = false;
                    break;
                // Any value other than SUB_FUNCTION_FOLLOW_PLAYER, including one that is not
                // expected, takes the untrace branch.
                case G_IncidentConst.FUNCTION_CAMERA_FOLLOW_PLAYER:
                    //设置相机跟随或取消跟随
                    if (int.Parse(parameter[0]) == G_IncidentConst.SUB_FUNCTION_FOLLOW_PLAYER)
                    {
                        G_CameraController.instance.tracePlalyer();
                    }
                    else
                    {
                        G_CameraController.instance.unTrace();
                    }
                    break;
                // This case and the two after it skip quietly when no camera controller exists;
                // most other camera cases throw into the catch instead.
                case G_IncidentConst.FUNCTION_CAMERA_SPEED_SETTING:
                    //设置相机移动速度
                    if (null != G_CameraController.instance)
                    {
                        //添加速度  不把速度加到一个固定的位置上去
                        G_CameraController.instance.setCameraSpeed(float.Parse(parameter[0]), float.Parse(parameter[1]));
                    }
                    break;
                case G_IncidentConst.FUNCTION_CAMERA_START_LIMIT_MOVE://开启镜头跟随
                    if (null != G_CameraController.instance)
                    {
                        G_CameraController.instance.resumeCamera();
                    }
                    break;
                case G_IncidentConst.FUNCTION_CAMERA_STOP_LIMIT_MOVE://关闭镜头跟随
                    if (null != G_CameraController.instance)
                    {
                        G_CameraController.instance.pauseCamera();
                    }
                    break;
                // Parameter 0 selects the portal, and the state passed is true only when parameter
                // 1 is exactly 1.
                case G_IncidentConst.FUNCTION_CHANGE_PORTAL_STATE:
                    //改变场景里门的打开关闭状态
                    G_LevelManager.instance.changePortalState(int.Parse(parameter[0]), int.Parse(parameter[1]) == 1);
                    break;
                case G_IncidentConst.FUNCTION_CREATE_ENEMY:
                    //生成企图
                    if (BattleZoneManager.getInstants().isServerMode != 1 && BattleZoneManager.getInstants().isServerMode != 3) 
                    {
                        createEnemyFinish = false;
                        // The wave counter rises before creation starts, so it counts requests and
                        // not finished spawns.
                        G_GameDataCentre.createEnemyWaveAtDistrict++;
                        // The whole parameter array is passed on unparsed, so its layout is
                        // decided by startCreateEnemy and not checked here.
                        G_CreateEnemyTools.getInstance().startCreateEnemy(parameter);
                    }
                    break;
                // Needs six int parameters in this order: enemy ID, uid, get type, drop point,
                // drop type and drop index; all are parsed before the message is built, so a bad
                // value sends nothing.
                case G_IncidentConst.FUNCTION_ENEMY_DROP:
                    int enemyId = int.Parse(parameter[0]);
                    int uid = int.Parse(parameter[1]);
                    int getType = int.Parse(parameter[2]);
                    int dropPoint = int.Parse(parameter[3]);
                    int dropType = int.Parse(parameter[4]);
                    int dropIndex = int.Parse(parameter[5]);
                    // Current ticks are sent as a per-request string value.
                    BattleZoneManager.getInstants().ItemDropMessageSpecial("getSpecialDrop", Z_Player_Manager.getInstants().getU_id(), uid.ToString(), System.DateTime.Now.Ticks.ToString(), enemyId, getType, dropPoint, dropType, dropIndex, "enemydrop", 1);
                    break;
                // Runs only in server mode 0; in every other mode the action is accepted and does
                // nothing.
                case G_IncidentConst.FUNCTION_CHANGE_NPC_STATE:
                    //改变NPC种类
                    if (BattleZoneManager.getInstants().isServerMode == 0)
                    {
                        G_LevelManager.instance.changeNpcState(int.Parse(parameter[0]), int.Parse(parameter[1]));
                    }
                    break;
                case G_IncidentConst.FUNCTION_CREATE_EFFECT:
                    //开启剧情全屏特效
                    G_LevelManager.instance.showFullScreenEffect(int.Parse(parameter[0]));
                    break;
                // Runs only in server mode 0; this case and the next differ only in the first
                // seckillAllEnemy argument, false here and true there.
                case G_IncidentConst.FUNCTION_SECKILL_ENEMY:
                    //将所有企图秒杀并掉落
                    if (BattleZoneManager.getInstants().isServerMode == 0)
                    {
                        // An empty parameter array is allowed here and takes the branch that
                        // passes 0.
                        if (0 < parameter.Length)
                        {
                            // An absent parameter is passed as 0.
                            G_LevelManager.instance.seckillAllEnemy(false, int.Parse(parameter[0]));
                        }
                        else
                        {
                            G_LevelManager.instance.seckillAllEnemy(false, 0);
                        }
                    }
                    break;
                case G_IncidentConst.FUNCTION_SECKILL_ENEMY_NODROP:
                    //将所有企图秒杀不掉落
                    if (BattleZoneManager.getInstants().isServerMode == 0)
                    {
                        if (0 < parameter.Length)
                        {
                            G_LevelManager.instance.seckillAllEnemy(true, int.Parse(parameter[0]));
                        }
                        else
                        {
                            G_LevelManager.instance.seckillAllEnemy(true, 0);
                        }
                    }
                    break;
                case G_IncidentConst.FUNCTION_FUTUTA_COUNT_DOWN:
                    //设置副本使用道具倒计时
                    break;
                // Parameters are six floats: position x, y and z, then rotation x, y and z.
                case G_IncidentConst.FUNCTION_SET_CAMERA_TRANSFORM:
                    //设置相机位置和旋转角度
                    Vector3 pos = new Vector3(float.Parse(parameter[0]), float.Parse(parameter[1]), float.Parse(parameter[2]));
                    Vector3 rot = new Vector3(float.Parse(parameter[3]), float.Parse(parameter[4]), float.Parse(parameter[5]));
                    // Note the argument order: current local position, then rotation, then target
                    // position.
                    G_CameraController.instance.setCameraPositionAndRotation(G_GameDataCentre.cameraPlayer.transform.localPosition, rot, pos);
                    break;
                // Takes no parameters, so any entries are ignored.
                case G_IncidentConst.FUNCTION_RESET_CAMERA_TRANSFORM:
                    G_CameraController.instance.resetCameraPositionAndRotation();
                    //恢复相机状态
                    break;
                // Two floats, passed in order to the data centre.
                case G_IncidentConst.FUNCTION_SET_DISTRICT_BORDER:
                    //设置屏幕判定线
                    G_GameDataCentre.incidentSetDistrictBorder(float.Parse(parameter[0]), float.Parse(parameter[1]));
                    break;
                // Parameter 0 and parameter 1 are floats, and the owning actor, which may be null,
                // is passed along.
                case G_IncidentConst.FUNCTION_SET_DYNAMIC_BORDER:
                    //设置动态判定线 （没有regulate 参数时调用）
                    if (parameter.Length == 2)
                    {
                        G_CameraController.instance.OpenDynamicBorder(float.Parse(parameter[0]), float.Parse(parameter[1]), belong_actor);
                    }
                    //(有regulate 参数时调用)
                    else if (parameter.Length == 3)
                    {
                        // The optional third value turns the regulate flag on when it is nonzero;
                        // other parameter lengths do nothing.
                        G_CameraController.instance.OpenDynamicBorder(float.Parse(parameter[0]), float.Parse(parameter[1]), belong_actor, float.Parse(parameter[2]) == 0 ? false : true);
                    }
                    break;
                // Two floats, passed in order, like the district border case.
                case G_IncidentConst.FUNCTION_SET_PLAYER_BORDER:
                    //设置主角色判定线
                    G_GameDataCentre.incidentSetPlayerBorder(float.Parse(parameter[0]), float.Parse(parameter[1]));
                    break;
                // Reads no parameters.
                case G_IncidentConst.FUNCTION_SET_PLAYER_DEAD:
                    RENLETEC_WorldManager.getInstance().setPlayerDeadByTime();
                    break;
                // One parameter passes null as the second argument; two parameters pass parameter
                // 1 as an unparsed string; any other length does nothing.
                case G_IncidentConst.FUNCTION_HUSONG_MACHE_MOVE:
                    //护送马车移动
                    if (parameter.Length == 1)
                    {
                        GL_HuSong_Manger.GetInstance().SetMaCheIncident(int.Parse(parameter[0]), null);
                    }
                    else if (parameter.Length == 2)
                    {
                        GL_HuSong_Manger.GetInstance().SetMaCheIncident(int.Parse(parameter[0]), parameter[1]);
                    }
                    break;
                case G_IncidentConst.FUNCTION_CHANGE_ENEMY_SPEED:
                    // Returns before the catch can matter; with no owning actor nothing changes.
                    if(belong_actor==null)  return;
                    //企图速度改变
                    float initSpeed;               //初始速度 护送用
                    // Only an actor's first speed change records its current speed, so later
                    // factors scale that first value and do not compound: after a factor of 2
                    // turns 4 into 8, a factor of 3 gives 12, not 24.
                    if (!initSpeeds.TryGetValue(belong_actor, out initSpeed))
                    {
                        initSpeed = belong_actor.getMoveSpeed();
                        // The table is keyed by actor object, holds on to each actor it has seen,
                        // and is never cleared in this class.
                        initSpeeds[belong_actor] = initSpeed;
                    }

                    // Example: a base speed of 4 with parameter 2 gives 8; the factor is parsed as
                    // an int, so a fractional factor fails to parse.
                    belong_actor.setMoveSpeed(initSpeed*int.Parse(parameter[0]));

                    // Animation speed scales by base animation speed times the factor.
                    belong_actor.animaControll.setAnimSpeed(belong_actor.animaControll.baseAnimSpeed * int.Parse(parameter[0]));
                    
                    break;
                // Parameter 0 is the movie name; the movie plays on a black background, stops on
                // input and is scaled to fit its aspect ratio.
                case G_IncidentConst.FUNCTION_PLAYCG:
                    string cgName = parameter[0];
                    // The trailer sprite is hidden and onFinishCG is called right after this call
                    // returns.
                    Handheld.PlayFullScreenMovie(cgName, Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);
                    // Each link in the chain is null-checked, so a missing level manager or sprite
                    // only skips the hide step.
                    if (G_LevelManager.instance != null && G_LevelManager.instance.trailerAnimSprite != null && G_LevelManager.instance.trailerAnimSprite.activeSelf)
                    {
                        G_LevelManager.instance.trailerAnimSprite.SetActive(false);
                    }
                    if (onFinishCG != null)
                    {
                        // Called with the same name that was passed to the movie call.
                        onFinishCG(cgName);
                    }
                    break;
                // Parameter 0 is a Resources path; the created object is not kept in any variable
                // here.
                case G_IncidentConst.FUNCTION_CREATE_BY_PATH:
                    string resPath = parameter[0];
                    // A null from Resources.Load throws here and is logged.
                    GameObject.Instantiate(Resources.Load(resPath));
                    break;
                // Starts only in city levels, or in fight levels when the server mode is 0; in
                // other cases trailerFinish keeps its earlier value, and incidentProcess does not
                // wait unless that value was already false.
                case G_IncidentConst.FUNCTION_TRAILER:
                    if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY || (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT && BattleZoneManager.getInstants().isServerMode == 0))
                    {
                        G_LevelManager.instance.startTrailer(parameter[0]);
                        // Set after startTrailer returns; nothing in this class sets it back to
                        // true.
                        trailerFinish = false;
                    }
                    break;
            }
        }
        catch (Exception ee)
        {
            // Both loggers get the message, the stack trace and the incident ID; the method then
            // returns normally, so the caller cannot tell that the action failed.
            LogSender.getInstants().sendLogError("Excption", "G_IncidentTools: "+ee.Message+" >>> "+ee.StackTrace + " >>>> incidentID:" + incidentID);
            Z_Tools.DebugLogError("incidentID:" + incidentID + "error:" + ee.Message + ">>>" + ee.StackTrace);
        }
    }
    /// <summary>
    /// 返回true的时候下一步继续，返回false的时候等待
    /// </summary>
    /// <param name="tif"></param>
    /// <param name="incidentID"></param>
    /// <returns></returns>
    public bool incidentProcess(T_incidentFunction tif, int incidentID)
    {
        // Actions without a wait state pass at once.
        bool back = true;
        // Reads the same action ID that IncidentHandler switched on; only five action types can
        // return false, and every other ID returns true.
        int function = tif.getFunction();
        switch (function)
        {
            case G_IncidentConst.FUNCTION_STATISTICS:
                // Reads true whenever the handler has already run this action, because the handler
                // sets the flag true itself.
                back = this.statisticsFinish;
                break;
            case G_IncidentConst.FUNCTION_SLOW_CAMERA:
                // Stays false from the moment the slow-camera action runs until some other code
                // resets the flag.
                back = this.slowMotionFinish;
                break;
            case G_IncidentConst.FUNCTION_CREATE_ENEMY:
                // Only server mode 0 waits on enemy creation, which matches the modes where
                // creation starts.
                if (BattleZoneManager.getInstants().isServerMode == 0)
                {
                    // In any other server mode this case returns true, even when the handler set
                    // the flag false.
                    back = this.createEnemyFinish;
                }
                break;
            case G_IncidentConst.FUNCTION_TRAILER:
                // Reads false only after startTrailer ran in the handler and the flag has not yet
                // been reset elsewhere.
                back = this.trailerFinish;
                break;
            // This method has no catch, so an exception from the camera lookup reaches the caller.
            case G_IncidentConst.FUNCTION_SET_DYNAMIC_BORDER:
                // The queue waits on whatever GetOpenDynamicBorder returns.
                back = G_CameraController.instance.GetOpenDynamicBorder();
                break;
        }
        return back;
    }

    /// <summary>
    /// 事件条件检查
    /// </summary>
    /// <param name="condition">条件ID</param>
    /// <param name="parameters">条件参数(可能有多个参数)</param>
    /// <returns>是否满足</returns>
    public bool checkIncidentTrigger(int condition, string[] parameters, Z_Collider_Manager belong, int incidentID,RENLETEC_ActorControl belong_actor)
    {
        // An exception or an unknown condition leaves this false.
        bool isFullFill = false;
        try
        {
            G_Timer tempTimer = null;
            Z_Collider_Manager tempCollider = null;
            RENLETEC_ActorControl actor = null;

            bool resultWorkIfFalse = true;
            int i = 0;
            int k = 0;
            int iLength = 0;
            int count = 0;
            // For each GREATER/LESS pair below, both bounds are inclusive, so a value equal to the
            // threshold satisfies both conditions of the pair.
            switch (condition)
            {
                case G_IncidentConst.CONDITION_TYPE_TIMER_GREATER:
                    //一个定时器的时间大于等于(秒数)
                    tempTimer = G_TimerControl.getInstance().getTimerForID(int.Parse(parameters[0]));
                    // Example: a threshold of 5 passes once getTime reaches 5 and for any later
                    // time; a missing timer fails.
                    if (tempTimer != null && int.Parse(parameters[1]) <= tempTimer.getTime())
                    {
                        isFullFill = true;
                    }
                    break; ;
                case G_IncidentConst.CONDITION_TYPE_TIMER_LESS:
                    //一个定时器(为0表示时间到)
                    tempTimer = G_TimerControl.getInstance().getTimerForID(int.Parse(parameters[0]));
                    if(tempTimer!=null)
                    {
                        // A single parameter passes for any existing timer. Otherwise a value of 0
                        // with a finished timer passes at once, and the general at-or-below test
                        // follows.
                        if (parameters.Length == 1 || (int.Parse(parameters[1]) == 0 && tempTimer.isFinish))
                        {
                            isFullFill = true;
                            break;
                        }
                    }
                    // This reads parameters[1], so with one parameter and no timer the access
                    // throws and the result is false.
                    if (tempTimer != null && int.Parse(parameters[1]) >= tempTimer.getTime())
                    {
                        // Example: with parameters id and 3, the condition passes while getTime is
                        // 3 or less.
                        isFullFill = true;
                    }
                    break;
                // Parameter 0 is passed as an unparsed prop ID string and parameter 1 is the
                // count; the count is compared with num on the returned item object.
                case G_IncidentConst.CONDITION_TYPE_HAVE_ITEM_GREATER:
                    //拥有道具大于等于
                    if (int.Parse(parameters[1]) <= Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(parameters[0]).num)
                    {
                        isFullFill = true;
                    }
                    break;
                case G_IncidentConst.CONDITION_TYPE_HAVE_ITEM_LESS:
                    //拥有道具小于等于
                    if (int.Parse(parameters[1]) >= Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(parameters[0]).num)
                    {
                        isFullFill = true;
                    }
                    break;
                // Equipment counts come from GetNumByPropid and not from an item object's num, but
                // they are compared the same way as items.
                case G_IncidentConst.CONDITION_TYPE_HAVE_EQUIP_GREATER:
                    //拥有装备大于等于
                    if (int.Parse(parameters[1]) <= Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetNumByPropid(parameters[0]))
                    {
                        isFullFill = true;
                    }
                    break;
                case G_IncidentConst.CONDITION_TYPE_HAVE_EQUIP_LESS:
                    //拥有装备小于等于
                    if (int.Parse(parameters[1]) >= Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetNumByPropid(parameters[0]))
                    {
                        isFullFill = true;
                    }
                    break;
                case G_IncidentConst.CONDITION_TYPE_BELONG_STATE:
                    //触发此事件的精灵处于某个状态（状态见G_StateConst）
                    if (belong_actor != null && Z_Tools.IsZStateSameRENLETECState(int.Parse(parameters[0]), belong_actor))
                    {
                        isFullFill = true;
                    }
                    break;
                case G_IncidentConst.CONDITION_TYPE_PLAYER_STATE:
                    //主角/所有角色处于某个状态
                    isFullFill = checkPlayerState(parameters);
                    break;
                case G_IncidentConst.CONDITION_TYPE_SPRITE_STATE:
                    //某个精灵处于某个状态
                    int count1 = 1;
                    // Parameter 1 is not read in this case; parameter 2 is the required count,
                    // used only when exactly three parameters are given.
                    if (parameters.Length == 3)
                    {
                        count1 = int.Parse(parameters[2]);
                    }
                    int currentCount = 0;
                    iLength = RENLETEC_WorldManager.getInstance().DeadActorInfoList.Count;
                    // Counts dead-actor records, not live states; sprite ID 0 matches every
                    // record. The default count is 1, or parameter 2 when three parameters are
                    // given.
                    for (k = iLength - 1; k > -1; k--)
                    {
                        RENLETEC_ActorDeadInfo deadInfo = (RENLETEC_ActorDeadInfo)RENLETEC_WorldManager.getInstance().DeadActorInfoList[k];
                        int spriteId = int.Parse(parameters[0]);
                        if (spriteId == 0 || deadInfo.data.getID() == spriteId)
                        {
                            currentCount++;
                        }
                    }
                    // Example: with parameters 7, any value, 2, two dead records for enemy 7 give
                    // a count of 2 and pass; a required count of 0 or less passes even with no
                    // records.
                    if (currentCount >= count1)
                    {
                        isFullFill = true;
                    }
                        break;
                case G_IncidentConst.CONDITION_TYPE_BELONG_START_DEAD:
                    //自己死了
                    if (belong_actor != null && belong_actor.isDead())
                    {
                        isFullFill = true;
                    }
                    break;
                // Delegates to checkAllBossDead, which scans the live enemy list and returns false
                // at the first living enemy of the checked types.
                case G_IncidentConst.CONDITION_TYPE_ALL_BOSS_DEAD:
                    isFullFill = checkAllBossDead();
                    break;
                case G_IncidentConst.CONDITION_TYPE_BELONG_HP:
                    //自己hp
                    int belongHP = int.Parse(parameters[0]);
                    int belongHPQuantity = int.Parse(parameters[1]);
                    // Parameter 2 chooses the comparison mode; all three parameters are parsed
                    // before the owner is checked, so a short array fails even when there is no
                    // owner.
                    int bigOrLess = int.Parse(parameters[2]);
                    // A null or dead owner leaves the result false.
                    if (belong_actor != null && !belong_actor.isDead())
                    {
                        // Integer percent, so 99.9% becomes 99. The division runs before the
                        // max-HP zero check.
                        int olderHp = (int)(belong_actor.battleInfo.battleValue.Current_hp * 100 / belong_actor.battleInfo.battleValue.getActormax_hp());
                        if (belong_actor.battleInfo.battleValue.getActormax_hp() == 0)
                        {
                            isFullFill = false;
                        }
                        else
                        {
                            
                            // Example: 45 of 100 HP gives 45; with a threshold of 50, mode 0 fails
                            // and any other mode passes.
                            if (bigOrLess == 0)
                            {
                                
                                // Mode 0 is strictly above the threshold, and other modes are at
                                // or below it.
                                isFullFill = olderHp > belongHPQuantity;
                            }
                            else
                            {
                                isFullFill = olderHp <= belongHPQuantity;
                            }
                        }
                    }
                    break;
                // Four floats describe the rectangle, tested against the owner's local position;
                // how they are read is decided by checkPointAtRect.
                case G_IncidentConst.CONDITION_TYPE_BELONG_AT_ARER:
                    //触发此事件的精灵处于某个判定区内
                    if (belong_actor != null && Z_Tools.checkPointAtRect(belong_actor.myTransform.localPosition, float.Parse(parameters[0]), float.Parse(parameters[1]), float.Parse(parameters[2]), float.Parse(parameters[3])))
                    {
                        isFullFill = true;
                    }
                    break;
                case G_IncidentConst.CONDITION_TYPE_PLAYER_AT_ARER:
                    //主角/所有角色处于某个判定区内
                    isFullFill = checkPlayerPosition(parameters);
                    break;
                case G_IncidentConst.CONDITION_TYPE_SPRITE_AT_ARER:
                    //某个精灵处于某个判定区内
                    isFullFill = checkSpritePosition(parameters);
                    break;
                // Passes when the getEnemyNum count for type parameter 0 reaches parameter 1; the
                // next case uses the same count with the comparison reversed, so a count equal to
                // parameter 1 satisfies both.
                case G_IncidentConst.CONDITION_TYPE_SPRITE_CREATER_NUMBER:
                    count = G_LevelCommonMethod.getEnemyNum(RENLETEC_WorldManager.getInstance().GetEnemyList(), int.Parse(parameters[0]), true);
                    if (int.Parse(parameters[1]) <= count)
                    {
                        isFullFill = true;
                    }
                    break;
                case G_IncidentConst.CONDITION_TYPE_SPRITE_LESS_NUMBER:
                    //存活的某个种类的精灵少于N个
                    count = G_LevelCommonMethod.getEnemyNum(RENLETEC_WorldManager.getInstance().GetEnemyList(), int.Parse(parameters[0]), true);
                    if (int.Parse(parameters[1]) >= count)
                    {
                        isFullFill = true;
                    }
                    break;
                // Same call as the two cases above, but with false as the third argument; what
                // that flag selects is decided by getEnemyNum.
                case G_IncidentConst.CONDITION_TYPE_ENEMY_LESS_NUMBER:
                    //存活的企图精灵少于N个
                    count = G_LevelCommonMethod.getEnemyNum(RENLETEC_WorldManager.getInstance().GetEnemyList(), int.Parse(parameters[0]), false);
                    if (int.Parse(parameters[1]) >= count)
                    {
                        isFullFill = true;
                    }
                    break;
                case G_IncidentConst.CONDITION_TYPE_MISSION_STATE:
                    //某个任务处于某个状态
                    isFullFill = checkMissionState(parameters);
                    break;
                case G_IncidentConst.CONDITION_TYPE_INCIDENT_STATE:
                    //某个事件处于某个状态(注意:事件是循环反复执行!)
                    G_Incident incident = T_IncidentManager.getInstance().getFinishIncidentForID(int.Parse(parameters[0]));

                    // The finished incident and the active incident with this ID are both checked,
                    // and a matching state in either one is enough.
                    if (incident != null)
                    {
                        if (incident.checkState(int.Parse(parameters[1])))
                        {
                            isFullFill = true;
                        }
                    }
                    // This second lookup can only set the result true and never clears a true
                    // result from the first.
                    incident = T_IncidentManager.getInstance().getIncidentForID(int.Parse(parameters[0]));
                    if (incident != null)
                    {
                        if (incident.checkState(int.Parse(parameters[1])))
                        {
                            isFullFill = true;
                        }
                    }
                    break;
                case G_IncidentConst.CONDITION_TYPE_PLAYER_ATTRIBUTE:
                    //某个角色的属性处于某个条件（条件沿用事件条件的定义）
                    break;
                case G_IncidentConst.CONDITION_TYPE_ENEMY_ATTRIBUTE:
                    //某个企图的属性处于某个条件（条件沿用事件条件的定义）
                    int spriteID = int.Parse(parameters[0]);
                    int whichAttribute = int.Parse(parameters[1]);
                    int comValue = int.Parse(parameters[2]);
                    int bigOrLesss = int.Parse(parameters[3]);
                    System.Collections.ArrayList tempActorlist = RENLETEC_WorldManager.getInstance().GetEnemyList();
                    iLength = tempActorlist.Count;
                    // Only the last matching enemy in the list is tested, because of the break.
                    // When none matches, the result is false.
                    for (i = iLength - 1; i > -1; i--)
                    {
                        actor = (RENLETEC_ActorControl)tempActorlist[i];
                        if (actor.enemy_InfoData.getID() == spriteID)
                        {
                            // Uses getMaxHp for the percentage but checks max HP through
                            // battleValue, so a zero value can throw first.
                            int playerInfoValue = (int)(actor.getMyHp() * 100 / actor.getMaxHp());
                            if (actor.battleInfo.battleValue.getActormax_hp() == 0)
                            {
                                isFullFill = false;
                            }
                            else
                            {
                                // Example: 30 of 120 HP gives 25; with a comValue of 25, mode 0
                                // fails and any other mode passes.
                                if (bigOrLesss == 0)
                                {
                                    isFullFill = playerInfoValue > comValue;
                                }
                                else
                                {
                                    isFullFill = playerInfoValue <= comValue;
                                }
                            }
                            
                            break;
                        }
                    }
                    break;
                // Only three-parameter arrays are checked, and other lengths leave the result
                // false; the third getEnemyNum argument is true only when parameter 0 is 0.
                case G_IncidentConst.CONDITION_TYPE_ENEMY_NUM_LESS:
                    //【新】企图死亡次数
                    if (parameters.Length == 3)
                    {
                        count = G_LevelCommonMethod.getEnemyNum(G_GameDataCentre.enemyList, int.Parse(parameters[1]), (0 == int.Parse(parameters[0])), false, true);
                        if (int.Parse(parameters[2]) >= count)
                        {
                            isFullFill = true;
                        }
                    }
                    break;
                case G_IncidentConst.CONDITION_TYPE_ENEMY_NUM_LESS_VANISH:
                    //【新】企图消失次数（过图片消失）
                    if (parameters.Length == 3)
                    {
                        // Differs from the death-count case above only in the last getEnemyNum
                        // argument, false here instead of true.
                        count = G_LevelCommonMethod.getEnemyNum(G_GameDataCentre.enemyList, int.Parse(parameters[1]), (0 == int.Parse(parameters[0])), false, false);
                        if (int.Parse(parameters[2]) >= count)
                        {
                            isFullFill = true;
                        }
                    }
                    break;
                // Parameter 0 is not read in this case or the next; only parameter 1 is compared
                // with the level's kill count.
                case G_IncidentConst.CONDITION_TYPE_STATISTICS_NUM_GREATER:
                    //杀死小怪总数大于
                    if (int.Parse(parameters[1]) <= G_GameDataCentre.killEnemyNumForLevel)
                    {
                        isFullFill = true;
                    }
                    break;
                case G_IncidentConst.CONDITION_TYPE_STATISTICS_NUM_LESS:
                    //杀死小怪总数小于
                    if (int.Parse(parameters[1]) >= G_GameDataCentre.killEnemyNumForLevel)
                    {
                        isFullFill = true;
                    }
                    break;
                // The second argument is true only when parameter 1 is 0; the result is whatever
                // checkLevelState returns.
                case G_IncidentConst.CONDITION_TYPE_LEVEL_STATE:
                    isFullFill = Z_Player_Manager.getInstants().getLevelStateData().checkLevelState(int.Parse(parameters[0]), int.Parse(parameters[1]) == 0 ? true : false);

                    break;
                // Passes when the player's level is at or above parameter 0; a level equal to it
                // passes.
                case G_IncidentConst.CONDITION_TYPE_PLAYER_LV:
                    //角色级别
                    if (int.Parse(parameters[0]) <= Z_Player_Manager.getInstants().getPlayeInfo().getActorlv())
                    {
                        isFullFill = true;
                    }
                    break;
                case G_IncidentConst.CONDITION_TYPE_PLAYER_REBORN:
                    // Consumes the flag on read, so a second incident checking it in the same
                    // frame gets false.
                    if (G_GameDataCentre.playerReBorn)
                    {
                        G_GameDataCentre.playerReBorn = false;
                        // Returns straight from inside the try and skips the shared return at the
                        // end.
                        return true;
                    }
                    else
                        return false;
            }
        }
        catch (Exception ee)
        {
            // Logged the same way as in the handler; the method then returns the value held when
            // the exception was thrown, which is false unless a case had already set it.
            LogSender.getInstants().sendLogError("Excption", "G_IncidentTools: "  + "id=" + incidentID + " error:" + ee.Message + " >>> " + ee.StackTrace + " >>>  incidentID:" + incidentID);
            Z_Tools.DebugLogError("incidentID:" + incidentID + "error:" + ee.Message + ">>>" + ee.StackTrace);
        }
        return isFullFill;
    }

    private bool checkPlayerState(string[] parameters)
    {
        bool back = false;
        Z_Collider_Manager tempCollider = null;
        // Read before the mode is parsed, so when no main actor exists the check fails in every
        // mode and parameter 0 is never parsed.
        RENLETEC_ActorControl player = Z_Player_Manager.getInstants().actor_control;
        bool resultWorkIfFalse = true;
        if (player != null)
        {
            // Mode 1 tests only the main actor. Mode 0 also requires every actor in the player
            // list to match, and other modes return false.
            if (int.Parse(parameters[0]) == 1)
            {
                //主角色
                player = Z_Player_Manager.getInstants().actor_control;
                if (Z_Tools.IsZStateSameRENLETECState(int.Parse(parameters[1]), player))
                {
                    back = true;
                }
            }
            else if (int.Parse(parameters[0]) == 0)
            {
                //所有的角色
                player = Z_Player_Manager.getInstants().actor_control;
                // In mode 0 the main actor is tested first and then each entry of the player list;
                // the scan stops at the first actor whose state does not match.
                resultWorkIfFalse = resultWorkIfFalse && (Z_Tools.IsZStateSameRENLETECState(int.Parse(parameters[1]), player));
                if (resultWorkIfFalse)
                {
                    ArrayList pLayerList = RENLETEC_WorldManager.getInstance().GetPlayerList();
                    for (int i = 0; i < pLayerList.Count; i++)
                    {
                        player = (RENLETEC_ActorControl)pLayerList[i];
                        resultWorkIfFalse = resultWorkIfFalse && Z_Tools.IsZStateSameRENLETECState(int.Parse(parameters[1]), player);
                        if (!resultWorkIfFalse) break;
                    }
                    // An empty player list still passes in mode 0 when the main actor alone
                    // matches.
                    if (resultWorkIfFalse)
                    {
                        back = true;
                    }
                }
            }
        }
        return back;
    }

    private bool checkPlayerPosition(string[] parameters)
    {
        // Mode 0 needs every player in the rectangle; otherwise one player is enough. An empty
        // list returns true in mode 0.
        bool flag = (0 == int.Parse(parameters[0]));
        ArrayList pLayerList = RENLETEC_WorldManager.getInstance().GetPlayerList();
        for (int i = 0; i < pLayerList.Count; i++)
        {
            // Entries are cast straight to RENLETEC_ActorControl, so the player list has to hold
            // only that type.
            RENLETEC_ActorControl player = (RENLETEC_ActorControl)pLayerList[i];
            // A player with no transform, or in control mode 6, fails the whole check in either
            // mode.
            if (player.myTransform == null)
            {
                return false;
            }
            if (player.controlMode == 6)
            {
                return false;
            }
            // The four rectangle floats are parsed again for every player, so with an empty list
            // they are never parsed.
            bool tempFlag = Z_Tools.checkPointAtRect(player.myTransform.localPosition, float.Parse(parameters[1]), float.Parse(parameters[2]), float.Parse(parameters[3]), float.Parse(parameters[4]));
            if (flag)
            {
                if (!tempFlag)
                {
                    return false;
                }
            }
            else
            {
                if (tempFlag)
                {
                    return true;
                }
            }
        }
        // Example: in mode 1, two players both outside the rectangle return false; in mode 0, two
        // players both inside return true.
        return flag;
    }

    private bool checkSpritePosition(string[] parameters)
    {
        bool back = false;
        RENLETEC_ActorBasic actor = null;
        int count = 0;
        int match = 0;
        // Parameters are an enemy ID, a required count, and then four rectangle floats.
        int spriteID = int.Parse(parameters[0]);
        int spriteNumber = int.Parse(parameters[1]);
        count = RENLETEC_WorldManager.getInstance().GetEnemyList().Count;
        ArrayList enemyList = RENLETEC_WorldManager.getInstance().GetEnemyList();
        for (int i = count - 1; i > -1; i--)
        {
            // Scans from the end of the list; the direction does not change the count.
            actor = enemyList[i] as RENLETEC_ActorBasic;
            // Counts matching enemies in the rectangle and passes when the count is at least
            // parameter 1.
            if (actor.enemy_InfoData.getID() == spriteID && Z_Tools.checkPointAtRect(actor.myTransform.localPosition, float.Parse(parameters[2]), float.Parse(parameters[3]), float.Parse(parameters[4]), float.Parse(parameters[5])))
            {
                // The rectangle floats are parsed only for actors whose ID matches, because of the
                // short-circuit AND above.
                match++;
            }
        }
        // Example: a required count of 2 passes with two or more matching enemies inside the
        // rectangle; a required count of 0 passes with none.
        if (spriteNumber <= match)
        {
            back = true;
        }
        return back;
    }

    private bool checkMissionState(string[] parameters) 
    {
        bool back = false;
        bool resultWorkIfFalse = true;
        int count = 0;
        int difficulty = int.Parse(parameters[0]);
        // Difficulty 0 matches any difficulty. The remaining parameters are pairs of task ID and
        // state, all of which must match.
        if (difficulty == 0 || G_GameDataCentre.currentDifficulty == difficulty) {
            // With only the difficulty parameter there are no pairs to check, so the check passes.
            count = parameters.Length;
            //state
            int i = 1;
            // Each pass reads two entries, a task ID and then its expected state; parameters 0,
            // 12, 3 compare the state of task 12 with 3.
            while (i < count)
            {
                // A trailing task ID with no state makes the next read go past the end of the
                // array; the exception reaches the caller's catch, and the condition is not met.
                int missionState = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskStateByID(int.Parse(parameters[i++]));
                resultWorkIfFalse = resultWorkIfFalse && (missionState == (int.Parse(parameters[i++])));
                if (!resultWorkIfFalse) 
                {
                    break;
                }
            }
            // With only the difficulty parameter the loop never runs, and the check passes as long
            // as the difficulty matched.
            if (count != 0 && resultWorkIfFalse) 
            {
                back = true;
            }
        }

        return back;
    }

    /// <summary>
    /// 检查是否所有BOSS都已经死亡
    /// </summary>
    /// <returns></returns>
    private bool checkAllBossDead()
    {
        // Starts true, so an empty enemy list, or one with no enemies of the checked types, counts
        // as all dead.
        bool isFullFill = true;
        ArrayList enemyList = RENLETEC_WorldManager.getInstance().GetEnemyList();
        int iLength = enemyList.Count;
        for (int k = iLength - 1; k > -1; k--)
        {
            RENLETEC_ActorControl enemy = (RENLETEC_ActorControl)enemyList[k];
            // Null entries in the list are skipped and do not affect the result.
            if (enemy != null)
            {
                // The type string is read only for entries that are not null; the prefix test
                // below decides whether the entry counts.
                string spiritType = enemy.enemy_InfoData.getSpirit_type();
                // Checks only the string prefix, and enemies of other types are ignored.
                if (spiritType.StartsWith("103") || spiritType.StartsWith("104") || spiritType.StartsWith("105"))
                {
                    if (!enemy.isDead())
                    {
                        // The first living enemy of a matching type ends the scan; the enemies not
                        // yet visited are not examined.
                        isFullFill = false;
                        break;
                    }
                }
            }
        }
        // Reads the live enemy list only, so enemies that are no longer in it are not counted.
        return isFullFill;
    }
}

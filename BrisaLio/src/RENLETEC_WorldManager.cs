/*
 * Keeps one shared registry for a battle: actors, bullets, collider and attack boxes, dead-actor
 * records, a server event bitmask and a double-drop flag. An actor is built in three steps:
 * createGameobject instantiates a prefab, createAnimator binds its controller, and createActor
 * wraps it in a control object picked by level type and control mode. createActor then registers
 * it through addActorToList, which also rebuilds the cached player and enemy lists. CreatBullet
 * derives a bullet's size, speed and damage inputs from the bullet table and the firing actor's
 * battle values. updataLogic is the per-tick driver: it updates actors and level managers only
 * while state is STATE_BATTLE, but it updates bullets and the creation manager in every state.
 * createNetworkPlayerActor builds or reuses actors from server SFS objects, and clearAllRes
 * empties every list and shared reference between battles.
 */
using UnityEngine;
using System.Collections;
using System;
using Sfs2X.Entities.Data;

public class RENLETEC_WorldManager
{
    /// <summary>
    /// Values for the public state field; setGamePause switches between STATE_BATTLE and
    /// STATE_PAUSE, and updataLogic runs actor and level logic only in STATE_BATTLE.
    /// </summary>
    public const int STATE_BATTLE = 0;
    public const int STATE_PAUSE = 1;
    public const int STATE_FINISH = 2;

    /// <summary>
    /// Bitmask pushed by the server; bit n is read back through getSeverEventOnOff(n).
    /// </summary>
    private int serverEvent = 0;
    /// <summary>
    /// Written by setDounbleDrop and read through getDrobleDrop; nothing else in this class uses
    /// it.
    /// </summary>
    private bool doubleDropItem= false;
    public int state = STATE_BATTLE;

    /// <summary>
    /// Master list of actors; enemy_list and player_list are filtered views of it that must be
    /// rebuilt after every change.
    /// </summary>
    private ArrayList _actorList = new ArrayList();
    /// <summary>
    /// Filled by CreatBullet; updataLogic removes entries whose currentState is 520.
    /// </summary>
    private ArrayList _bullutList = new ArrayList();
    /// <summary>
    /// Boxes added with type 1 through addCoillderInfoBox; each box is held at most once.
    /// </summary>
    private ArrayList _attackBoxList = new ArrayList();
    /// <summary>
    /// Boxes added with type 0 through addCoillderInfoBox; each box is held at most once.
    /// </summary>
    private ArrayList _colliderBoxList = new ArrayList();
    /// <summary>
    /// Only emptied here, by clearAllRes; this class never adds to it.
    /// </summary>
    private ArrayList _deadActorInfoList = new ArrayList();
    private Transform actor_parent_tran = null;

    /// <summary>
    /// Lazy caches: null marks them stale, and GetEnemyList or GetPlayerList refills them from
    /// ActorList on the next call.
    /// </summary>
    public ArrayList enemy_list = null;
    public ArrayList player_list = null;
    public RENLETEC_ActorBasic playerSelf;
    /// <summary>
    /// Counter for locally made pids; CreatBullet and createPid return its value as a decimal
    /// string and then increment it, so both draw from one sequence 0, 1, 2 and so on.
    /// </summary>
    public int pidList = 0;
    private static RENLETEC_WorldManager Instance = null;

    /// <summary>
    /// Creates the shared instance on the first call and returns that same object on every later
    /// call.
    /// </summary>
    public static RENLETEC_WorldManager getInstance()
    {
        if (Instance == null)
        {
            Instance = new RENLETEC_WorldManager();
        }
        return Instance;
    }
    /// <summary>
    /// 获取 服务器推送 活动状态
    /// </summary>
    public bool getSeverEventOnOff(int index)
    {
        // Tests one bit of the mask: with serverEvent 5 (binary 101), index 0 and 2 give true and
        // index 1 gives false. C# masks an int shift count to five bits, so only index 0 to 31
        // reach distinct bits.
        return ((getServerEvent() & (1 << index)) == 0) ? false : true;
    }
    public int getServerEvent()
    {
        return serverEvent;
    }
    public void setServerEvent(int serverEvent)
    {
        // Besides storing the mask, sets two static flags on hall classes to true on every call,
        // even when the mask is unchanged.
        this.serverEvent = serverEvent;
        Z_Hall_MeiRiAdd.isUpdate = true;
        Z_Hall_MonoManager.isUpdateJingJiXianShiGo = true;
    }
    public void setDounbleDrop(bool on)
    {
        doubleDropItem = on;
    }
    public bool getDrobleDrop()
    {
        return doubleDropItem;
    }
    public ArrayList ActorList
    {
        get
        {
            return this._actorList;
        }
        // Replacing the list does not reset enemy_list or player_list, so those caches keep the
        // old actors until add, remove or a manual null resets them.
        set
        {
            this._actorList = value;
        }
    }
    public ArrayList GetEnemyList()
    {
        // Builds the list only while it is null; after that the same list is returned, so actors
        // put into ActorList directly are missed until the cache is nulled.
        if (enemy_list == null)
        {
            enemy_list = new ArrayList();
            for (int i = 0; i < ActorList.Count; i++)
            {
                // Every element must be a RENLETEC_ActorBasic, or the cast throws
                // InvalidCastException.
                RENLETEC_ActorBasic actor = (RENLETEC_ActorBasic)ActorList[i];
                // ActorType 1 is what counts as an enemy here; setEnemyDown reads this list and
                // checks the same value again.
                if (actor.ActorType == 1)
                {
                    enemy_list.Add(actor);
                }
            }
        }
        return enemy_list;
    }
    public ArrayList GetPlayerList()
    {
        if (player_list == null)
        {
            player_list = new ArrayList();
            for (int i = 0; i < ActorList.Count; i++)
            {
                RENLETEC_ActorBasic actor = (RENLETEC_ActorBasic)ActorList[i];
                // Only ActorType 0 lands here, while updataLogic and finishAiPkMode count both
                // types 0 and 5 when tallying surviving players.
                if (actor.ActorType == 0)
                {
                    player_list.Add(actor);
                }
            }
        }
        return player_list;
    }
    public ArrayList BullutList
    {
        get
        {
            return this._bullutList;
        }
        set
        {
            this._bullutList = value;
        }
    }
    public ArrayList AttackBoxList
    {
        get
        {
            return this._attackBoxList;
        }
        set
        {
            this._attackBoxList = value;
        }
    }
    public ArrayList ColliderBoxList
    {
        get
        {
            return this._colliderBoxList;
        }
        set
        {
            this._colliderBoxList = value;
        }
    }
    public ArrayList DeadActorInfoList
    {
        get
        {
            return this._deadActorInfoList;
        }
        set
        {
            this._deadActorInfoList = value;
        }
    }
    /// <summary>
    /// 暂停推图游戏
    /// </summary>
    /// <param name="on"></param>
    public void setGamePause(bool on)
    {
        // A false argument returns to STATE_BATTLE from any state, including STATE_FINISH.
        if (on)
        {
            state = STATE_PAUSE;
        }
        else
        {
            state = STATE_BATTLE;
        }
    }

    public void addActorToList(RENLETEC_ActorControl actor)
    {
        // There is no duplicate check, so adding the same actor twice lists it twice.
        ActorList.Add(actor);

        // Nulls both caches and rebuilds them at once so they match ActorList before the method
        // returns.
        player_list = null;
        enemy_list = null;

        GetPlayerList();
        GetEnemyList();
    }
    /// <summary>
    /// 移除角色
    /// </summary>
    /// <param name="actor"></param>
    public void removeActorFormList(RENLETEC_ActorControl actor)
    {
        // The actor's boxes are cleared before it leaves the list; colliderBox must not be null.
        actor.colliderBox.clearAttackBox();
        actor.colliderBox.clearColliderBox();
        // ArrayList.Remove drops only the first match and does nothing if the actor is absent.
        ActorList.Remove(actor);

        player_list = null;
        enemy_list = null;

        GetPlayerList();
        GetEnemyList();
    }
    /// <summary>
    /// 清除资源
    /// </summary>
    public void clearAllRes()
    {
        // The caches are emptied in place, not nulled, so GetPlayerList and GetEnemyList keep
        // returning empty lists until addActorToList or removeActorFormList nulls them.
        ActorList.Clear();
        if (player_list != null)
        {
            player_list.Clear();
        }
        if (enemy_list != null)
        {
            enemy_list.Clear();
        }
        DeadActorInfoList.Clear();
        BullutList.Clear();
        ColliderBoxList.Clear();
        AttackBoxList.Clear();

        // Clears references to the last battle's actor and UI in other managers and static fields.
        playerSelf = null;
        G_GameDataCentre.cameraPlayer = null;
        Z_Player_Manager.getInstants().actor_control = null;
        Z_FightUI_Manager.instance = null;
        HighlightingEffect.isRenderImage_list.Clear();
        GL_PaoKu_Manager.GetInstance().Clear();
        GL_ZaoyuzhanManager.GetInstance().Clear();
        // Resets the shared kill counter to zero for the next battle.
        G_GameDataCentre.kuangdong_killshizhu_count = 0;
    }
    /// <summary>
    /// 清除预告片数据
    /// </summary>
    public void clearTrailerRes()
    {
        // Removes trailer actors and those in controlMode 6; i-- steps back so the element that
        // shifts into slot i is checked next instead of skipped.
        for (int i = 0; i < ActorList.Count; i++)
        {
            RENLETEC_ActorControl actor = ActorList[i] as RENLETEC_ActorControl;
            // createActor sets trailer for controlMode 6, so both tests usually select the same
            // actors.
            if (actor.trailer || actor.controlMode == 6)
            {
                ActorList.Remove(actor);
                i--;
            }
        }
    }
    public void stopReciveTransfrom()
    {
        // Does nothing when isServerMode is 0; otherwise every actor in the list is cast to
        // RENLETEC_NetWorkActor, as createActor builds for modes 3, 4 and 5 outside paoku levels.
        if (BattleZoneManager.getInstants().isServerMode != 0)
        {
            for (int i = 0; i < ActorList.Count; i++)
            {
                RENLETEC_ActorControl actor = ActorList[i] as RENLETEC_ActorControl;
                (actor as RENLETEC_NetWorkActor).transofomInterp.StopReceiving();
            }
        }
    }
    public void startReciveTransfrom()
    {
        // Counterpart of stopReciveTransfrom, resuming transform reception for each actor under
        // the same isServerMode condition.
        if (BattleZoneManager.getInstants().isServerMode != 0)
        {
            for (int i = 0; i < ActorList.Count; i++)
            {
                RENLETEC_ActorControl actor = ActorList[i] as RENLETEC_ActorControl;
                (actor as RENLETEC_NetWorkActor).transofomInterp.StartReceiving();
            }
        }
    }
    public void addCoillderInfoBox(RENLETEC_ColliderBox attackbox, int type)
    {
        // Type 0 targets ColliderBoxList and type 1 AttackBoxList; any other type is ignored, and
        // the Contains check keeps each box in a list once.
        if (type == 0)
        {
            if (!ColliderBoxList.Contains(attackbox))
            {
                ColliderBoxList.Add(attackbox);
            }
        }
        else if (type == 1)
        {
            if (!AttackBoxList.Contains(attackbox))
            {
                AttackBoxList.Add(attackbox);
            }
        }
    }
    public void removeAttackBox(RENLETEC_ColliderBox attackbox, int type)
    {
        // Uses the same type mapping as addCoillderInfoBox; other type values change nothing.
        if (type == 0)
        {
            if (ColliderBoxList.Contains(attackbox))
            {
                ColliderBoxList.Remove(attackbox);
            }
        }
        else if (type == 1)
        {
            if (AttackBoxList.Contains(attackbox))
            {
                AttackBoxList.Remove(attackbox);
            }
        }
    }

    public void setPauseAiOnOff(bool on)
    {
        for (int i = 0; i < ActorList.Count; i++)
        {
            RENLETEC_ActorControl actor = ActorList[i] as RENLETEC_ActorControl;
            // Only actors in controlMode 2 or 5 are paused or resumed, and each of those needs an
            // Aicontrol.
            if (actor.controlMode == 2 || actor.controlMode == 5)
            {
                actor.Aicontrol.setPauseAI(on);
            }
        }
    }
    public void clearAiTarget()
    {
        for (int i = 0; i < ActorList.Count; i++)
        {
            RENLETEC_ActorControl actor = ActorList[i] as RENLETEC_ActorControl;
            if (actor.controlMode == 2 || actor.controlMode == 5)
            {
                // ActorType 0, 3 and 5 reset map info through changeMapClareInfo; any other
                // AI-driven type just drops its target.
                if (actor.ActorType == 3 || actor.ActorType == 0 || actor.ActorType == 5)
                {
                    actor.Aicontrol.changeMapClareInfo();
                }
                else
                {
                    actor.Aicontrol.SetMyTarget(null);
                }
            }
        }
    }
    public void setPlayerDeadByTime()
    {
        // The guard matters because clearAllRes sets Z_FightUI_Manager.instance to null.
        if (Z_FightUI_Manager.instance != null)
        {
            Z_FightUI_Manager.instance.ShowTimeOver();
        }
    }
    public void SetPlayerDead(int dead_type = 0)
    {
        // Hits every ActorType 0 actor with no isDead check; dead_type is assigned after
        // SetActorDead has run.
        for (int i = 0; i < ActorList.Count; i++)
        {
            RENLETEC_ActorControl actor = ActorList[i] as RENLETEC_ActorControl;
            if (actor.ActorType == 0)
            {
                actor.SetActorDead();
                actor.dead_type = dead_type;
            }
        }
    }
    public void setEnemyDown()
    {
        // Reads the cached enemy list, so the result depends on that cache being rebuilt after the
        // last actor change.
        ArrayList enemyList = GetEnemyList();
        for (int i = 0; i < enemyList.Count; i++)
        {
            RENLETEC_ActorControl actor = enemyList[i] as RENLETEC_ActorControl;
            // Skips dead enemies and those in special state 268435456; each remaining one gets
            // hurtStart(1) and forced move 1114 along its own direction.
            if (actor.ActorType == 1 && !actor.isDead() && !actor.buffManager.isSpecialState(268435456L))
            {
                actor.Aicontrol.hurtStart(1);
                actor.my_force_manager.setForceMove(1114, actor.direction, 0);
            }
        }
    }
    public int getApcCount()
    {
        // Counts ActorType 3 actors with a full scan of ActorList; an empty list gives 0.
        int i = 0;
        for (int j = 0; j < ActorList.Count; j++)
        {
            RENLETEC_ActorControl actor = ActorList[j] as RENLETEC_ActorControl;
            if (actor.ActorType == 3)
            {
                i++;
            }
        }
        return i;
    }
    /// <summary>
    /// Wraps an already instantiated GameObject in a control object and registers it. It returns
    /// null for any Type except 0, 1, 3 and 5, yet it binds the animator and looks up the collider
    /// child first, so the prefab needs a child named collider with a BoxCollider.
    /// </summary>
    public RENLETEC_ActorControl createActor(GameObject prefab_go, int m_type, int m_kind, string stateName, int teamid, string pid, int controlMode, RuntimeAnimatorController runtime_anim = null, int dir = 0)
    {
        RENLETEC_ActorControl actor_control = null;
        GameObject go = prefab_go;
        // Strips the "(Clone)" suffix that Instantiate adds, so createAnimator matches class names
        // against the prefab name.
        string _actorName = prefab_go.name.Replace("(Clone)", string.Empty);
        int Type = 0;
        int Kind = 0;

        Type = m_type;
        Kind = m_kind;
        Animator _animaControll = createAnimator(_actorName, go.transform, runtime_anim);
        Transform boxTransform = go.transform.FindChild("collider");
        BoxCollider boxCollider = boxTransform.GetComponent<BoxCollider>();
        if (Type == 0 || Type == 1 || Type == 3 || Type == 5)
        {
            // Paoku levels take priority: modes 3, 4 and 5 yield a network actor only outside
            // paoku levels, and everything else keeps the base control.
            RENLETEC_ActorControl _normalActorControl = new RENLETEC_ActorControl(); ;
            if (G_GameDataCentre.currentStatusLevelType == Const.LEVEL_STATUS_TYPE_PAOKU)
            {
                _normalActorControl = new GL_PaoKuControl();
            }
            else if (controlMode == 4 || controlMode == 3 || controlMode == 5)
            {
                _normalActorControl = new RENLETEC_NetWorkActor();
            }

            RENLETEC_ColliderBox boxInfo = new RENLETEC_ColliderBox();
            // Box centre in the parent's local space: the collider child's local position plus the
            // BoxCollider centre, which is not scaled.
            boxInfo.position = boxTransform.localPosition + boxCollider.center;
            // Each axis of the BoxCollider size is scaled by the child's local scale: size (1,2,1)
            // on a child scaled (2,1,3) gives (2,2,3).
            Vector3 size = new Vector3(boxTransform.localScale.x * boxCollider.size.x, boxTransform.localScale.y * boxCollider.size.y, boxTransform.localScale.z * boxCollider.size.z);

            // The Z_Collider_Info on the collider child must exist; it is pointed back at this
            // control and its pid.
            Z_Collider_Info colliderInfo = boxTransform.GetComponent<Z_Collider_Info>();
            colliderInfo.actor_basic = _normalActorControl;
            colliderInfo.pid = pid;
            boxInfo.size = size;
            boxInfo.setVisable(true);

            _normalActorControl.myGameObject = go;
            _normalActorControl.animaControll.animator = _animaControll;
            // AlwaysAnimate keeps the Animator updating even when its renderers are off screen.
            _normalActorControl.animaControll.animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            _normalActorControl.actorName = _actorName;
            _normalActorControl.myTransform = go.transform;
            _normalActorControl.controlMode = controlMode;
            _normalActorControl.team_id = teamid;
            _normalActorControl.p_id = pid;
            _normalActorControl.direction = dir;
            _normalActorControl.ActorKind = Kind;
            _normalActorControl.ActorType = Type;
            _normalActorControl.initInfo(boxInfo);
            // Modes 4 and 1 in local play (isServerMode 0) with subState 5 halve the box depth, so
            // a z size of 4 becomes 2.
            if (controlMode == 4 || controlMode == 1)
            {
                if (BattleZoneManager.getInstants().isServerMode == 0)
                {
                    if (BattleZoneManager.getInstants().subState == 5)
                    {
                        boxInfo.size.z = boxInfo.size.z / 2;
                    }
                }

            }
            // The starting state is entered only after every field and the box have been set.
            _normalActorControl.changeState(stateName);
            if (controlMode == 4 || controlMode == 1)
            {
                // Modes 4 and 1 make this actor playerSelf, main player and camera target; a
                // second such actor overwrites the first.
                playerSelf = _normalActorControl;
                colliderInfo.isSelf = true;

                G_GameDataCentre.mainPlayer = _normalActorControl.myGameObject;
                G_GameDataCentre.cameraPlayer = _normalActorControl.myGameObject;
            }
            // Modes 3, 4 and 5 were created as RENLETEC_NetWorkActor above, so the cast holds unless
            // the paoku branch replaced it.
            if (controlMode == 4)
            {
                (_normalActorControl as RENLETEC_NetWorkActor).initNetworkActor();
            }
            else if (controlMode == 3)
            {
                (_normalActorControl as RENLETEC_NetWorkActor).initNetworkActor();
            }
            else if (controlMode == 5)
            {
                (_normalActorControl as RENLETEC_NetWorkActor).initNetworkActor();
            }
            else if (controlMode == 6)
            {
                // Mode 6 actors are flagged as trailers, which updataLogic updates only while a
                // trailer plays and clearTrailerRes removes.
                _normalActorControl.trailer = true;
            }


            // Registering also rebuilds the player and enemy caches.
            addActorToList(_normalActorControl);
            actor_control = _normalActorControl;
        }
        return actor_control;
    }
    public RENLETEC_ActorBasic createActor(RENLETEC_ActorCreateSetting setting)
    {
        RENLETEC_ActorControl actor_control = null;
        return actor_control;
    }
    public GameObject createGameobject(String name, int kind)
    {
        // Loads the prefab for one of the four player kinds, instantiates it under the actor
        // parent, and resets its local scale to one and its local position to zero.
        GameObject prefab_go = null;
        switch (kind)
        {
            case Const.PLAYER_KIND_XSS:
                prefab_go = Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi");
                break;
            case Const.PLAYER_KIND_CK:
                prefab_go = Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang");
                break;
            case Const.PLAYER_KIND_WD:
                prefab_go = Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao");
                break;
            case Const.PLAYER_KIND_MX:
                prefab_go = Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia");
                break;
            default:
                break;
        }
        prefab_go = UnityEngine.Object.Instantiate(prefab_go) as GameObject;
        // The parent is set before scale and position so both values are local to the actor
        // parent; a null parent leaves the object at the scene root.
        prefab_go.transform.parent = getActorTranParent();
        prefab_go.transform.localScale = Vector3.one;
        prefab_go.transform.localPosition = Vector3.zero;
        return prefab_go;
    }
    /// <summary>
    /// Instantiates a monster prefab; only with monsterInfoData does it register the object and its
    /// Z_Collider_Manager in G_GameDataCentre and place it under the scene manager. Without it, the
    /// copy is returned unparented.
    /// </summary>
    public GameObject createGameobject(String pID, GameObject prefab, Monster_Info_Data monsterInfoData = null, Vector3 pos = default(Vector3))
    {
        GameObject go = null;

        go = UnityEngine.Object.Instantiate(prefab) as GameObject;
        if (null == go)
        {
            Debug.LogError("instantiate faile" + UnityEngine.StackTraceUtility.ExtractStackTrace());
        }
        else if (monsterInfoData != null)
        {

            G_GameDataCentre.instanceList.Add(go);

            Z_Collider_Manager clliderManager = go.GetComponent<Z_Collider_Manager>();
            if (null == clliderManager)
            {
                Debug.LogError("enemy clliderManager is null" + UnityEngine.StackTraceUtility.ExtractStackTrace());
            }
            else
            {
                G_GameDataCentre.enemyList.Add(clliderManager);
                G_GameDataCentre.actorList.Add(clliderManager);
            }
            // Uses the cached sceneManager first, then searches the scene by name; if neither is
            // found, the object stays at the root.
            if (G_GameDataCentre.sceneManager != null)
            {
                go.transform.parent = G_GameDataCentre.sceneManager.transform;
            }
            else
            {
                GameObject gameObject = GameObject.Find("sceneManager");

                if (gameObject != null)
                {
                    go.transform.parent = gameObject.transform;
                }
            }


            go.transform.localScale = Vector3.one;

            // Forces the height to 0 before the position is used.
            pos.y = 0;
            // If the monster ID's decimal text occurs anywhere inside this comma-separated
            // literal, pos is used as given; otherwise it is passed through
            // TeamManager.telportToPosition.
            if (("1100006,2001003,2000403,291001,291002,291003,291004").Contains(monsterInfoData.getID().ToString()))
            {
                go.transform.localPosition = pos;

            }
            else
            {
                go.transform.localPosition = TeamManager.getInstants().telportToPosition(pos, pos);
            }
        }
        return go;
    }

    public Transform getActorTranParent()
    {
        // Returns the fight manager's transform when there is one, otherwise a scene object named
        // Actor, or null if that is missing too.
        if (G_FightManager.getInstance() == null)
        {
            GameObject tranGo = GameObject.Find("Actor");
            if (tranGo)
            {
                return tranGo.transform;
            }
            return null;
        }
        else
        {
            return G_FightManager.getInstance().transform;
        }
    }
    /// <summary>
    /// An explicit runtime_anim wins; otherwise the controller is loaded by a class name found in
    /// the actor name, and a name matching none keeps the Animator's current controller. Returns
    /// the Animator on the MainBone child, or null if that child is missing.
    /// </summary>
    private Animator createAnimator(String name, Transform transform, RuntimeAnimatorController runtime_anim)
    {
        Transform bodyTransform = transform.FindChild("MainBone");
        RuntimeAnimatorController anim_controll = null;

        if (runtime_anim != null)
        {
            anim_controll = runtime_anim;
        }
        else if (name.Contains("Chikuang"))
        {
            anim_controll = Resources.Load("Prefabs/Actor/AnimatorController_new/ChikuangController") as RuntimeAnimatorController;
        }
        else if (name.Contains("Xingshushi"))
        {
            anim_controll = Resources.Load("Prefabs/Actor/AnimatorController_new/Xingshushi01Controller") as RuntimeAnimatorController;
        }
        else if (name.Contains("Moxia"))
        {
            anim_controll = Resources.Load("Prefabs/Actor/AnimatorController_new/MoxiaController") as RuntimeAnimatorController;
        }

        if (bodyTransform != null)
        {
            Animator a = bodyTransform.GetComponent<Animator>();
            if (anim_controll != null)
            {
                a.runtimeAnimatorController = anim_controll;
            }

            // Logs when MainBone has no Animator and returns that null.
            if (a == null)
            {
                Debug.LogError("Body_Animator == null");
            }
            return a;
        }
        return null;
    }


    //创建子弹 1 
    public RENLETEC_BulletControl CreatBullet(int bullet_id, int current_skill_lv, RENLETEC_ActorBasic actor_basic, bool isSkillScene,
     ArrayList current_skill_main_s1s2, bool netWorkSend = false, string pid = "", Z_Skill_Main skill_main = null)
    {
        // With a nonzero isServerMode, only calls that set netWorkSend create a bullet; other
        // calls return null.
        if (!netWorkSend && BattleZoneManager.getInstants().isServerMode != 0)
        {
            return null;
        }
        // Returns null when the table has no row; that row drives the resource, parent, size,
        // speed and damage below.
        Z_Skill_bullet_data_Info bullet_info = Z_Skill_bullet_data_control.getInstants().GetDataByID(bullet_id);
        if (bullet_info == null)
        {
            Debug.Log("bullet_id:" + bullet_id);
            return null;
        }
        if (bullet_id == 0)
        {
            return null;
        }
        // The resource path is Effect/Bullet/bullet plus the effect number: effect 200024 gives
        // Effect/Bullet/bullet200024.
        string bullet_res_name = "bullet" + bullet_info.getBulleteffect();
        string p_name = bullet_info.getParent_res();
        GameObject bullet_go = T_ResCache.getPlayerSkillResInstants().getRes("Effect/Bullet/" + bullet_res_name);

        if (bullet_go == null)
        {
            Debug.LogError("bullet_res_name:" + bullet_res_name);
            return null;
        }
        GameObject bullet_manager_go = null;
        if (bullet_manager_go == null)
        {
            bullet_manager_go = GameObject.Find("BulletManager");
        }
        if (bullet_manager_go != null && actor_basic != null)
        {
            // Move types 99999 and 99997 attach the bullet to the actor itself. Otherwise a parent
            // name of none puts it under BulletManager, and any other name picks that bone under
            // MainBone. If BulletManager or the actor is missing, the parent is left unchanged.
            if (bullet_info.getBulletmove1() == 99999 || bullet_info.getBulletmove1() == 99997)
            {
                bullet_go.transform.parent = actor_basic.myTransform;

            }
            else
            {
                if (p_name.Equals("none"))
                {
                    bullet_go.transform.parent = bullet_manager_go.transform;
                }
                else
                {
                    // Mode 6 actors are reached through myGameObject.transform, the others through
                    // myTransform.
                    if (actor_basic.controlMode == 6)
                    {
                        bullet_go.transform.parent = actor_basic.myGameObject.transform.FindChild("MainBone").FindChild(p_name);
                    }
                    else
                    {
                        bullet_go.transform.parent = actor_basic.myTransform.FindChild("MainBone").FindChild(p_name);
                    }

                }
            }

        }
        Z_Bullet_MonoManager bulletManager = bullet_go.GetComponent<Z_Bullet_MonoManager>();

        if (bulletManager != null)
        {

            // The instance's own manager is turned off; the bullet is then updated each tick
            // through BullutList in updataLogic.
            bulletManager.enabled = false;
        }
        RENLETEC_BulletControl bullet_control = new RENLETEC_BulletControl();

        // The size string must hold at least six integers: three for the box size, then three that
        // are divided by 100 for speed. For example, 50,40,30,250,0,0 gives size (50,40,30) and
        // speed (2.5,0,0).
        ArrayList eff_size = Z_Tools.createIntListFromString(bullet_info.getBulletsize());
        Vector3 posValue = new Vector3((int)eff_size[0], (int)eff_size[1], (int)eff_size[2]);
        Vector3 moveValue = new Vector3((int)eff_size[3] / 100.0f, (int)eff_size[4] / 100.0f, (int)eff_size[5] / 100.0f);
        Vector3 size = Vector3.zero;

        size = new Vector3(posValue.x, posValue.y, posValue.z);
        if (isSkillScene)
        {
            // Only in skill scenes do these two effects widen the box by 300 on x.
            if (bullet_info.getBulleteffect() == 200024 || bullet_info.getBulleteffect() == 200025)
            {
                //测试
                size = new Vector3(size.x + 300.0f, size.y, size.z);
            }
        }
        Vector3 speedSize = new Vector3(moveValue.x, moveValue.y, moveValue.z);
        // The damage string supplies the base attack first and then a random addend.
        ArrayList bulle_damage = Z_Tools.createIntListFromString(bullet_info.getDamage());
        int base_at = (int)bulle_damage[0];
        int rand_ac = (int)bulle_damage[1];
        // In isServerMode 3, the random addend of these nine bullet IDs is divided by 3 with
        // integer division, so 100 becomes 33.
        if (BattleZoneManager.getInstants().isServerMode == 3)
        {
            if (bullet_info.getID() == 880023 || bullet_info.getID() == 880033 || bullet_info.getID() == 880043 || bullet_info.getID() == 880022 || bullet_info.getID() == 880032 || bullet_info.getID() == 880042 || bullet_info.getID() == 880021 || bullet_info.getID() == 880031 || bullet_info.getID() == 880041)
            {
                rand_ac = rand_ac / 3;
            }
        }
        // A non-null skill_main replaces the coefficients with ones parsed from its damage string;
        // the empty-list return below tests the caller's list either way.
        ArrayList s1s2 = current_skill_main_s1s2;
        if (skill_main != null)
        {
            s1s2 = Z_Tools.createFloatListFromString(skill_main.data.getDamag());
        }
        if (current_skill_main_s1s2.Count == 0)
        {
            return null;
        }
        // The first coefficient scales the base attack and the result is divided by 10000: base
        // 2000 with coefficient 5000 gives 10,000,000 and then s of 1000. The second coefficient
        // plus the random addend gives sc_; list elements must be boxed floats for these casts.
        float attack_force = base_at * (float)s1s2[0];
        float s = attack_force / 10000.0f;
        float sc_ = (float)s1s2[1] + rand_ac;
        // Every stat read below comes from the firing actor's battle values, so a missing actor or
        // missing values return null here.
        if (actor_basic == null || actor_basic.battleInfo == null || actor_basic.battleInfo.battleValue == null)
        {
            return null;
        }
        float attack = actor_basic.battleInfo.battleValue.CalculateSkillDamage(s, sc_);
        float nu = actor_basic.battleInfo.battleValue.getNu();
        float wsdef = actor_basic.battleInfo.battleValue.getWsdef();
        float turedamage = actor_basic.battleInfo.battleValue.getTuredamage();
        float defdamage = actor_basic.battleInfo.battleValue.getDefdamage();
        // Crit rate is multiplied by 100 and one Const factor, while crit damage is multiplied
        // only by another.
        float crt = actor_basic.battleInfo.battleValue.getCrt() * 100 * Const.fight_damage_xishu01;
        float crt1 = actor_basic.battleInfo.battleValue.getCrt1() * Const.fight_damage_xishu02;
        float hit = actor_basic.battleInfo.battleValue.getHit();
        float level = actor_basic.GetActorLV();
        bullet_control.myTransform = bullet_go.transform;
        bullet_control.myGameObject = bullet_go.gameObject;
        bullet_control.battleInfo.battleValue.xishu_a = actor_basic.battleInfo.battleValue.xishu_a;
        bullet_control.battleInfo.battleValue.xishu_b = actor_basic.battleInfo.battleValue.xishu_b;
        // The bullet starts at the actor's local position and takes the actor's facing direction
        // and team.
        bullet_control.InitInfo(actor_basic, actor_basic.direction, bullet_info, actor_basic.myTransform.localPosition, size, speedSize, actor_basic.team_id, attack, nu, wsdef, turedamage, defdamage, crt, crt1, hit, level, null, current_skill_lv, isSkillScene);
        // Stores the derived s and sc_, not the raw coefficients.
        bullet_control.current_skill_main_s1s2.Clear();
        bullet_control.current_skill_main_s1s2.Add(s);
        bullet_control.current_skill_main_s1s2.Add(sc_);
        bullet_control.actorName = bullet_go.transform.name;
        // Networked bullets keep the server's pid so getBulletByPid can match them; local bullets
        // take the next value of the shared counter.
        if (netWorkSend)
        {
            bullet_control.p_id = pid;

        }
        else
        {
            bullet_control.p_id = "" + pidList++;
        }
        BullutList.Add(bullet_control);
        return bullet_control;
    }
    public RENLETEC_ActorControl getActorByPid(String pid)
    {
        // Linear search that returns the first actor with an equal pid, or null; every listed
        // actor needs a non-null p_id.
        for (int i = 0; i < ActorList.Count; i++)
        {
            RENLETEC_ActorControl actor = ActorList[i] as RENLETEC_ActorControl;
            if (actor.p_id.Equals(pid))
            {
                return actor;
            }
        }
        return null;
    }
    public RENLETEC_BulletControl getBulletByPid(String pid)
    {
        // Same linear search over bullets; the first match wins and no match gives null.
        for (int i = 0; i < BullutList.Count; i++)
        {
            RENLETEC_BulletControl nbc = BullutList[i] as RENLETEC_BulletControl;
            if (nbc.p_id.Equals(pid))
            {
                return nbc;
            }
        }
        return null;
    }
    //更新
    public void updataLogic()
    {
        if (state == STATE_BATTLE)
        {
            int player_alive = 0;
            bool selfDead = false;
            for (int i = 0; i < ActorList.Count; i++)
            {

                RENLETEC_ActorControl actor = ActorList[i] as RENLETEC_ActorControl;
                // While a trailer plays, only trailer actors are updated, and no actor is
                // destroyed.
                if (G_GameDataCentre.Trailer_Data.IsPlaying)
                {
                    if (actor.trailer)
                    {
                        actor.updataTrailerLogic();
                    }
                }
                else
                {
                    // Actors in state 520 are destroyed and removed from ActorList while the loop
                    // runs.
                    if (actor.currentState == 520)
                    {
                        UpdateDestory(actor);
                    }
                    else if (actor.ActorType == 0 || actor.ActorType == 1 || actor.ActorType == 3 || actor.ActorType == 5)
                    {
                        // Dispatch order: network modes 3, 4 and 5 first, then paoku levels, then
                        // the base update; each cast must match the class that createActor built.
                        if (actor.controlMode == 4)
                        {
                            (actor as RENLETEC_NetWorkActor).updataLogic();
                        }
                        else if (actor.controlMode == 3)
                        {
                            (actor as RENLETEC_NetWorkActor).updataLogic();
                        }
                        else if (actor.controlMode == 5)
                        {
                            (actor as RENLETEC_NetWorkActor).updataLogic();
                        }
                        else if (Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType)
                        {
                            (actor as GL_PaoKuControl).updataLogic();
                        }
                        else
                        {
                            
                            actor.updataLogic();
                        }
                        
                        if (actor.ActorType == 0 || actor.ActorType == 5)
                        {
                            if (!actor.isDead())
                            {
                                player_alive++;
                            }
                            else
                            {
                                if (actor.isSelf())
                                {
                                    selfDead = true;
                                }
                            }
                        }

                    }
                    else
                    {
                        actor.updataLogic();
                    }
                }

            }
            if (BattleZoneManager.getInstants() != null)
            {
                // Shared physics runs only in local play, when isServerMode is 0.
                if (BattleZoneManager.getInstants().isServerMode == 0)
                {
                    PhysicsBasic.updataLogic();
                }
            }
            // Only the manager that matches the current level type is updated.
            if (Const.LEVEL_STATUS_TYPE_PUTONG == G_GameDataCentre.currentStatusLevelType)
            {
                GL_ZaoyuzhanManager.GetInstance().Update();
            }
            if (Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType)
            {
                GL_PaoKu_Manager.GetInstance().Update();
            }
            if (Const.LEVEL_STATUS_TYPE_HUSONG == G_GameDataCentre.currentStatusLevelType)
            {
                GL_HuSong_Manger.GetInstance().Update();
            }
        }

        // Bullets are updated in every state, including pause; those in state 520 are dropped from
        // the list.
        for (int i = 0; i < BullutList.Count; i++)
        {
            RENLETEC_BulletControl bullet = BullutList[i] as RENLETEC_BulletControl;
            if (bullet.currentState == 520)
            {
                BullutList.Remove(bullet);
            }
            else
            {
                bullet.updataLogic();
            }
        }

        if (BattleZoneManager.getInstants() != null)
        {
            // The camera's Update1 is called from here only while the zone manager's state is 6.
            if (BattleZoneManager.getInstants().state == 6 && G_CameraController.instance != null)
            {
                G_CameraController.instance.Update1();
            }
        }
        // CreateManager is updated on every call, whatever the state.
        CreateManager.getInstance().updataLogic();

    }
    public void finishAiPkMode()
    {
        if (BattleZoneManager.getInstants() != null)
        {
            if (BattleZoneManager.getInstants().isServerMode == 0)
            {
                // Acts only in local play with subState 15, 16 or 17, once a single player is left
                // alive among ActorType 0 and 5 actors.
                if (BattleZoneManager.getInstants().subState == 16 || BattleZoneManager.getInstants().subState == 17 || BattleZoneManager.getInstants().subState == 15)
                {
                    int player_alive = 0;
                    bool selfDead = false; ;
                    for (int i = 0; i < ActorList.Count; i++)
                    {

                        RENLETEC_ActorControl actor = ActorList[i] as RENLETEC_ActorControl;
                        if (actor.ActorType == 0 || actor.ActorType == 5)
                        {
                            if (!actor.isDead())
                            {
                                player_alive++;
                            }
                            else
                            {
                                if (actor.isSelf())
                                {
                                    selfDead = true;
                                }
                            }
                        }
                    }
                    if (BattleZoneManager.getInstants() != null && BattleZoneManager.getInstants().isServerMode == 0)
                    {
                        if (BattleZoneManager.getInstants().subState == 16)
                        {
                            // With one survivor in subState 16, the PK timer and AI are paused,
                            // and g_showresult makes the result report happen only once.
                            if (player_alive == 1)
                            {
                                Const.PK_TIME_PAUSE = true;
                                setPauseAiOnOff(true);

                                if (!C_LianQiGeManager.g_showresult)
                                {
                                    C_LianQiGeManager.g_showresult = true;
                                    // When getislueduo is true, grab_win is 2 if the local player
                                    // survived and 1 if it died. In the other branch, survival
                                    // gives 1 and death gives 2. A death also sets
                                    // isShowGameHelper.
                                    if (C_LianQiGeManager.getislueduo())
                                    {
                                        int grab_win = 1;
                                        if (!selfDead)
                                        {
                                            grab_win = 2;
                                        }
                                        else
                                        {
                                            Z_Hall_MonoManager.isShowGameHelper = true;
                                        }
                                        BattleZoneManager.getInstants().updateGrapResult(C_LianQiGeManager.getguardID(), grab_win);
                                    }
                                    else
                                    {
                                        int grab_win = 2;
                                        if (!selfDead)
                                        {
                                            grab_win = 1;
                                        }
                                        else
                                        {
                                            grab_win = 2;
                                            Z_Hall_MonoManager.isShowGameHelper = true;
                                        }
                                        BattleZoneManager.getInstants().grabBack(C_LianQiGeManager.getguardID(), grab_win);
                                    }
                                }
                            }
                        }
                        else if (BattleZoneManager.getInstants().subState == 15)
                        {
                            if (player_alive == 1)
                            {
                                setPauseAiOnOff(true);
                                // Only a local win is reported here, and the first uid from the
                                // split opponent string is stored as the winner.
                                if (!selfDead)
                                {
                                    LuandouInfo.getInstance().setEndPK(1);
                                    string[] ruid = Z_Tools.SplitStringToArray(Z_Luandou.getInstants().getOtherFightPlayerUID());

                                    Z_Hall_MonoManager.luandou_pk_win_player_uid = ruid[0];
                                }
                            }
                        }
                        else if (BattleZoneManager.getInstants().subState == 17)
                        {
                            if (player_alive == 1)
                            {
                                setPauseAiOnOff(true);
                                // win is 0 when the local player survived and 1 when it died, and
                                // it is sent with the endMatch call.
                                int win = 0;
                                if (selfDead)
                                {
                                    win = 1;
                                }
                                ChatManager.getInstance().playerAreanSystem("endMatch", "", 8, win, C_JianGeMonomanager.g_arenainfo.getM_uid(), Z_Player_Manager.getInstants().getU_id(), null);
                            }
                        }
                    }
                }
            }
        }
    }

    public void UpdateDestory(RENLETEC_ActorControl nac)
    {
        // Removes the actor before destroying its object; an actor whose GameObject is already
        // null stays in ActorList.
        if (nac.myGameObject != null)
        {
            removeActorFormList(nac);
            GameObject.Destroy(nac.myGameObject);
        }
    }
    public string createPid()
    {
        // Shares pidList with locally created bullets, so both draw from one sequence.
        return "" + pidList++;
    }

    public RENLETEC_ActorBasic createNetworkPlayerActor(ISFSObject arg1)
    {
        // Reads the actor's fields from the SFS object. A new actor is created when none has this
        // p_id; otherwise the existing one gets a fresh GameObject, animator and UI.
        String actor_name = arg1.GetUtfString("name");
        string stateName = arg1.GetUtfString("stateName");
        int controlMode = arg1.GetInt("controlMode");
        NetworkTransform transform = new NetworkTransform();
        ISFSArray sfsTransform = arg1.GetSFSArray("transform");
        transform.formSFSArray(sfsTransform, 0);
        int team_id = arg1.GetInt("team_id");
        string p_id = arg1.GetUtfString("p_id");
        int ActorKind = arg1.GetInt("ActorKind");
        int ActorType = arg1.GetInt("ActorType");
        int direction = arg1.GetInt("direction");
        // The lookup uses the received p_id before any world boss override is applied.
        RENLETEC_ActorControl actor = RENLETEC_WorldManager.getInstance().getActorByPid(p_id);
        // World boss levels force controlMode 2 and the boss spawn position, and they use the
        // local player's team when playerSelf exists.
        if (G_GameDataCentre.currentStatusLevelType.Equals(Const.LEVEL_STATUS_TYPE_WORLDBOSS))
        {
            controlMode = 2;
            transform.position = WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.bossSpawnPos;
            if (playerSelf != null)
            {
                team_id = playerSelf.team_id;
            }
        }
        if (actor == null)
        {
            Debug.Log("name:" + actor_name + " transform:" + transform);
            // The prefab is chosen by ActorKind, not by actor_name.
            GameObject go = RENLETEC_WorldManager.getInstance().createGameobject("", ActorKind);
            actor = RENLETEC_WorldManager.getInstance().createActor(go, ActorType, ActorKind, stateName, team_id, p_id, controlMode,null, direction);
            Z_Player_Manager playerSelfInfo = Z_Player_Manager.getInstants();
            // For another player's actor, player info is parsed from playerData when present;
            // otherwise the local player's manager is passed.
            if (!p_id.Equals(Z_Player_Manager.getInstants().getU_id()))
            {
                if (arg1.ContainsKey("playerData"))
                {
                    ISFSObject data = arg1.GetSFSObject("playerData");
                    playerSelfInfo = ServerSendList.HandlePlayerInfo(data, false);
                }
            }
            actor.InitPlayerControl(playerSelfInfo);
        }
        else
        {
            Debug.Log("name != null:" + actor_name + " transform:" + transform);
            GameObject go = RENLETEC_WorldManager.getInstance().createGameobject("", ActorKind);
            // The animator is chosen from actor_name, while the prefab came from ActorKind.
            Animator _animaControll = RENLETEC_WorldManager.getInstance().createAnimator(actor_name, go.transform, null);
            actor.myGameObject = go;
            actor.setTransform(go.transform);
            // The state resets to stand1 whatever stateName was received.
            actor.changeState("stand1");
            actor.animaControll.animator = _animaControll;
            actor.animaControll.animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            actor.actor_control_ui = new RENLETEC_ActorControlUI();
            actor.actor_control_ui.InitCommon(actor);
            actor.actor_control_ui.InitPlayer();
            // isSelf decides whether the rebuilt actor becomes playerSelf, main player and camera
            // target.
            if (actor.isSelf())
            {
                RENLETEC_WorldManager.getInstance().playerSelf = actor;
                G_GameDataCentre.mainPlayer = actor.myGameObject;
                G_GameDataCentre.mainPlayer.transform.parent = getActorTranParent();
                G_GameDataCentre.cameraPlayer = actor.myGameObject;
            }
        }
        //BossBattle - update list from manager
        if (G_GameDataCentre.currentStatusLevelType.Equals(Const.LEVEL_STATUS_TYPE_WORLDBOSS))
            if (WorldBossBattleManager.Instance != null)
                if (WorldBossBattleManager.Instance.NetFakePlayerMag != null)
                {
                    // There is no duplicate check, so repeated calls for one pid add the actor
                    // again.
                    WorldBossBattleManager.Instance.NetFakePlayerMag.actorList.Add(actor);
                }
        // Applied last, so it replaces the zero position set by createGameobject and carries any
        // world boss override.
        actor.myTransform.localPosition = transform.position;
        return actor;
    }
}

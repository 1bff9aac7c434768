/*
 * Runs the client side of a world-boss fight, driven by SmartFox (`Sfs2X`) messages that arrive as
 * `ISFSObject`s. The lazily created `WorldBossBattleManager` singleton spawns the buff,
 * fake-player, reborn and net-fake-player helper components and the boss UI in `Init`. It then
 * creates the boss once the stored creation data allows it and routes each server message through
 * `HandleMethod` to boss HP sync, buff queuing, rank updates, revival and end-of-battle
 * settlement. In the other direction, it batches the local player's damage to the boss and reports
 * large HP changes to the server. `WorldBoss_PlayerRebornManager` uses static data filled from the
 * server to restore death state, count deaths, and look up revival wait times and costs.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Xml.Serialization;
using System.Collections;
using Sfs2X.Entities.Data;
using UnityEngine;
using WorldBoss;

/// <summary>
/// Singleton coordinator for one world-boss battle. Reach it through `GetOrCreateInstance` to build
/// it, or through `Instance`, which stays null until it is built and again after `Clear`.
/// </summary>
public class WorldBossBattleManager
{
    /// <summary>
    /// Shared static instance; `Clear` sets it back to null so the next `GetOrCreateInstance`
    /// starts from empty state.
    /// </summary>
    static WorldBossBattleManager instance;
    WorldBossFakePlayerManager fakePlayerManager;
    WorldBoss.WorldBossBuffManager buffManager;
    WorldBoss.WorldBoss_PlayerRebornManager playerRebornManager;
    WorldBoss.UI_Fight_WorldBoss worldBossUI;
    WorldBoss.WorldBoss_RebornNetFakePlayerManager netFakePlayerManager;
    /// <summary>
    /// Created lazily by `CurBossData`; `ClearData` destroys the boss object it points to and drops
    /// it.
    /// </summary>
    WorldBossBattleManager.BossData _bossData = null;
    /// <summary>
    /// Last boss HP received in a battle sync message; only `syncBossInfoInBattle` writes it.
    /// </summary>
    long curBossHP;
    /// <summary>
    /// Holds the spawned boss: its world pid, its actor controller and its GameObject. A non-null
    /// `bossGo` is what counts as "boss created".
    /// </summary>
    public class BossData
    {
        public string pid;
        public RENLETEC_ActorControl bossActorControl;
        public GameObject bossGo;
        /// <summary>
        /// The pid is taken from the world manager when the holder is built, so the same pid is
        /// used for both the GameObject and the actor in `CreateBossAndInitWorldBoss`.
        /// </summary>
        public BossData()
        {
            pid = RENLETEC_WorldManager.getInstance().createPid();
        }
    }
    public WorldBossBattleManager()
    {
    }
    /// <summary>
    /// Creates and initialises the manager only when the current level is the world-boss type.
    /// Whatever the level, the attack pad and move joystick are switched back on.
    /// </summary>
    public static void CheckWhenEnterFightScene()
    {
        if (G_GameDataCentre.currentStatusLevelType.Equals(Const.LEVEL_STATUS_TYPE_WORLDBOSS))
        {
            GetOrCreateInstance.Init();
        }
        if (!Const.InputBtns.IsShowAttackTouchPad)
        {
            Const.InputBtns.IsShowAttackTouchPad = true;
        }
        if (!Const.InputBtns.IsShowMoveJoystick)
        {
            Const.InputBtns.IsShowMoveJoystick = true;
        }
    }
    /// <summary>
    /// Tears down the singleton. Each helper present is cleared and its reference dropped, then the
    /// boss object and creation data are released through `ClearData`, and finally the instance
    /// itself is dropped. Calling it with no instance does nothing.
    /// </summary>
    public static void Clear()
    {
        if (instance == null)
        {
            return;
        }
        var mag = instance;
        if (mag.fakePlayerManager!=null)
        {
            mag.fakePlayerManager.Clear();
            mag.fakePlayerManager = null;
        }
        if (mag.buffManager!=null)
        {
            mag.buffManager.Clear();
            mag.buffManager = null;
        }
        if (mag.playerRebornManager!=null)
        {
            mag.playerRebornManager.Clear();
            mag.playerRebornManager = null;
        }
        if (mag.NetFakePlayerMag!=null)
        {
            mag.NetFakePlayerMag.Clear();
            mag.netFakePlayerManager = null;
        }
        mag.ClearData();
        instance = null;
    }
 
    static public WorldBossBattleManager Instance
    {
        get { return instance; }
    }
    /// <summary>
    /// Builds the instance on first access. Unlike `Instance`, it never returns null.
    /// </summary>
    static public WorldBossBattleManager GetOrCreateInstance
    {
        get
        {
            if (instance == null)
            {
                instance = new WorldBossBattleManager();
            }
            return instance;
        }
    }
    public WorldBoss.WorldBossBuffManager BuffManager
    {
        get { return buffManager; }
    }
    public WorldBoss.WorldBoss_PlayerRebornManager PlayerRebornMag
    {
        get { return playerRebornManager; }
    }
    /// <summary>
    /// Builds the boss UI on first access if `Init` has not already done so.
    /// </summary>
    public WorldBoss.UI_Fight_WorldBoss WorldBossUI
    {
        get
        {
            if (worldBossUI == null)
            {
                worldBossUI = WorldBoss.UI_Fight_WorldBoss.CreateWorldBossUI();
            }
            return worldBossUI;
        }
    }
    public WorldBoss.WorldBoss_RebornNetFakePlayerManager NetFakePlayerMag
    {
        get { return netFakePlayerManager; }
    }
    /// <summary>
    /// Each helper is built only if its reference is still null, so calling `Init` again does not
    /// duplicate components. It also hides the fight UI's task button if that UI is present and
    /// raises a quest world event.
    /// </summary>
    public void Init()
    {
        if (buffManager == null)
        {
            GameObject bufferLive = new GameObject("BUFFManager");
            buffManager = bufferLive.AddComponent<WorldBoss.WorldBossBuffManager>();
            if (WorldBoss.WorldBossBuffManager.data_forInit == null)
            {
                WorldBoss.WorldBossBuffManager.data_forInit = new Data_ForWorldBuffManagerInit();
            }
            // The room name is copied into the buff manager's static init data before
            // `buffManager.Init()` runs, so `Init` can see it.
            WorldBoss.WorldBossBuffManager.data_forInit.roomname =  Data_forCreateBoss.roomname;
            buffManager.Init();
        }
        if (fakePlayerManager == null)
        {
            GameObject gofakeManager = new GameObject("FakePlayerManager");
            fakePlayerManager = gofakeManager.AddComponent<WorldBossFakePlayerManager>();
            fakePlayerManager.BeginStartCreate();

        }
        if (playerRebornManager == null)
        {
            GameObject goRebornManager = new GameObject("RebornManager");
            this.playerRebornManager = goRebornManager.AddComponent<WorldBoss.WorldBoss_PlayerRebornManager>();
            playerRebornManager.Init();
        }
        if (worldBossUI == null)
        {
            worldBossUI = WorldBoss.UI_Fight_WorldBoss.CreateWorldBossUI();
        }
        if (netFakePlayerManager == null)
        {
            GameObject goNetFakeManager = new GameObject("NetFakePlayerManager");
            this.netFakePlayerManager = goNetFakeManager.AddComponent<WorldBoss.WorldBoss_RebornNetFakePlayerManager>();
        }
        //隐藏任务按钮
        GameObject taskbtn = GameObject.Find("/MainUI/Camera/Anchor/FightUI");
        // The task button is hidden only when both the FightUI object and its `Z_FightUI_Manager`
        // component are found; otherwise this step is skipped quietly.
        if (taskbtn != null)
        {
            Z_FightUI_Manager managerR = taskbtn.GetComponent<Z_FightUI_Manager>();
            if (managerR != null)
            {
                managerR.task_btn_go.SetActive(false);
            }
        }
        Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 11, 1, 0);
    }

    /// <summary>
    /// Lazily creates the boss holder, which also allocates its pid. Reading this property never
    /// returns null.
    /// </summary>
    public WorldBossBattleManager.BossData CurBossData
    {
        get
        {
            if (_bossData == null)
            {
                _bossData = new WorldBossBattleManager.BossData();
            }
            return _bossData;
        }
    }
    WorldBossBattleData_forCreateBoss _data_forCreateBOss;
    /// <summary>
    /// Parameters for spawning the boss: id, HP, spawn position, buff and attribute object. The
    /// getter creates a default instance when none exists, and `ClearData` resets it to null so
    /// stale values are not reused in the next battle.
    /// </summary>
    public WorldBossBattleData_forCreateBoss Data_forCreateBoss
    {
        get
        {
            if (_data_forCreateBOss == null)
            {
                _data_forCreateBOss = new WorldBossBattleData_forCreateBoss();
            }
            return _data_forCreateBOss;
        }
        set
        {
            _data_forCreateBOss = value;
        }
    }
    /// <summary>
    /// True once a boss GameObject exists. Unity's overloaded null check also treats a destroyed
    /// object as not created.
    /// </summary>
    bool isCreated
    {
        get
        {
            return CurBossData.bossGo != null;
        }
    }

    /// <summary>
    /// Spawns the boss from `Data_forCreateBoss`, at most once while `isCreated` is false. A stored
    /// HP of zero or below hides the boss UI and spawns nothing. A missing monster config or prefab
    /// logs an error and returns.
    /// </summary>
    public void CreateBossAndInitWorldBoss()
    {

        long bosshp = this.Data_forCreateBoss.bosshp;
        if (bosshp <= 0)
        {
            WorldBossUI.gameObject.SetActive(false);
            return;
        }
        Vector3 postv3 = GetOrCreateInstance.Data_forCreateBoss.bossSpawnPos;
        int monsterid = GetOrCreateInstance.Data_forCreateBoss.bossid;
        Monster_Info_Data monsterdata = Monster_Info_Data_control.getInstants().GetDataByID(monsterid);
        if (monsterdata == null)
        {
            Debug.LogError("没有获取到想要产生的怪");
            return;
        }
        // The prefab enumerator is drained synchronously on this frame, and its final `Current` is
        // taken as the prefab. No coroutine is started.
        IEnumerator enume = null;
        enume = G_CreateEnemyTools.getInstance().getEnemyPrefab(monsterdata);
        while (enume.MoveNext())
            ;
        GameObject ResMonsterObj = enume.Current as GameObject;
        if (null == ResMonsterObj)
        {
            Debug.LogError("没有获取到需要的prefab");
            return;
        }
        // The buff is applied first and `SyncBossAttribute` runs after it, so the server HP, max
        // HP and attributes are the values left on the boss. The boss info panel is then pointed
        // at the new actor's enemy id.
        if (!isCreated)
        {
            CurBossData.bossGo = RENLETEC_WorldManager.getInstance().createGameobject(CurBossData.pid, ResMonsterObj, monsterdata, postv3);
            int monsterCamp = monsterdata.getInitial_camp();
            CurBossData.bossActorControl = RENLETEC_WorldManager.getInstance().createActor(CurBossData.bossGo, 1, monsterdata.getenemy_kind(), "stand1", monsterCamp, CurBossData.pid, 2, G_GameDataCentre.animationAssetList[monsterdata.getRelated_animation()] as RuntimeAnimatorController, 0);
            CurBossData.bossActorControl.initEnemyControl(monsterdata);
            Debug.Log("给boss添加buff,buffid:" + Data_forCreateBoss.buffid + " bufflv:" + Data_forCreateBoss.bufflv);
            CurBossData.bossActorControl.buffManager.recivebuf(null, Data_forCreateBoss.buffid, Data_forCreateBoss.bufflv, 1f, false);
            //数据恢复在buff之后,bosshp,buffid,bufflv都存在这里面，
            SyncBossAttribute();
            WorldBossUI.GetBossInfoManager().UpdateBossInfoByID(_bossData.bossActorControl.enemy_id);
        }
    }

    /// <summary>
    /// boss data and rank update while in battle
    /// </summary>
    /// <param name="dt"></param>
    private void syncBossInfoInBattle(ISFSObject dt)//boss data combine here
    {
        // While no boss exists, a sync message is only used as a trigger to spawn it, once the
        // boss info has arrived and the boss id is positive. That message's HP values are not
        // applied; HP updates take effect from the next message after creation.
        if (!isCreated)
        {
            if (GetOrCreateInstance.Data_forCreateBoss.canCreateBoss)
            {
                if (GetOrCreateInstance.Data_forCreateBoss.hasReveiveBossInfo)
                {
                    if (Data_forCreateBoss.bossid > 0)
                    {
                        CreateBossAndInitWorldBoss();
                    }
                }
            }
            return;
        }
        // Current and max HP go to both the boss actor and the HP bar, keeping the two in step.
        long curHP = dt.GetLong("bosshp");
        long maxHP = dt.GetLong("bossmaxhp");
        curBossHP = curHP;
        CurBossData.bossActorControl.setMyHp(curHP);
        CurBossData.bossActorControl.setMyMaxHp(maxHP);
        WorldBossUI.GetBossInfoManager().UpdateHP(curHP, maxHP);
    }


    /// <summary>
    /// Forwards the rank payload to the boss UI. The `WorldBossUI` getter builds the UI if needed,
    /// so the null check normally passes.
    /// </summary>
    private void RankListUpdate(ISFSObject dt)
    {
        if (WorldBossUI != null)
            WorldBossUI.UpdateRankList(dt);
    }
    /// <summary>
    /// Applies the stored creation data to an already spawned boss: HP and max HP, then every
    /// battle attribute copied from `bossAttSFSObj`. The HP bar is refreshed with the actor's
    /// resulting max HP. It does nothing before the boss exists.
    /// </summary>
    internal void SyncBossAttribute()
    {
        if (isCreated == false)
        {
            return;
        }
        var sfsin = Data_forCreateBoss.bossAttSFSObj;
        long freshHP = Data_forCreateBoss.bosshp;
        CurBossData.bossActorControl.setMyHp(freshHP);
        long maxHP = Data_forCreateBoss.bossmaxhp;
        CurBossData.bossActorControl.setMyMaxHp(maxHP);
        if (Data_forCreateBoss.bossmaxhp != 0)
        {
            CurBossData.bossActorControl.setMyMaxHp(Data_forCreateBoss.bossmaxhp);
        }
        CurBossData.bossActorControl.battleInfo.battleValue.SetAttributeFromSFSCopy(sfsin);
        if (WorldBossUI != null && WorldBossUI.GetBossInfoManager() != null)
        {
            WorldBossUI.GetBossInfoManager().UpdateHP(freshHP, CurBossData.bossActorControl.getMaxHp());
        }
    }

    /// <summary>
    /// Destroys the boss GameObject if it is still alive, then drops both the boss holder and the
    /// creation data. The next access to either property creates fresh defaults, including a new
    /// pid.
    /// </summary>
    public void ClearData()
    {
        if (_bossData != null && _bossData.bossGo)
        {
            GameObject.Destroy(_bossData.bossGo);
        }
        _bossData = null;
        _data_forCreateBOss = null;
    }
    /// <summary>
    /// Looks up the departing player's actor by the pid in the message; an unknown pid is ignored.
    /// Its AI is paused and its state set to 520, the same value
    /// `WorldBoss_RebornNetFakePlayerManager.Update` checks to drop actors from its revival list.
    /// </summary>
    internal void RemoveOtherPlayer(ISFSObject di)
    {
        string pid = di.GetUtfString("pid");
        RENLETEC_ActorControl actor = RENLETEC_WorldManager.getInstance().getActorByPid(pid);
        if (actor == null)
        {
            return;
        }
        actor.Aicontrol.setPauseAI(true);
        actor.currentState = 520;
    }

    /// <summary>
    /// Entry point for world-boss server messages. Two independent keys are checked: `methodname`
    /// (only "removeplayer") and `method` (every other action). Both switches run, so a single
    /// message could trigger one action from each. Unknown values are ignored.
    /// </summary>
    internal void HandleMethod(ISFSObject dt)
    {
        string name = dt.GetUtfString("methodname");
        string method = dt.GetUtfString("method");
        switch (name)
        {
            case "removeplayer":
                RemoveOtherPlayer(dt);
                break;
            default:
                break;
        }
        // "reborncb" depends on `PlayerRebornMag` having been created by `Init`. "updatedeadinfo"
        // writes the reborn manager's static data, so it works even before that component exists.
        switch (method)
        {
            case "addbuff":
                AddBuff(dt);
                break;
            case "sycnbuff":
                SycnBuff(dt);
                break;
            case "handleReciveWorldBossEndInfo":
                handleReciveWorldBossEndInfo(dt);
                break;
            case "syncBossInfoInBattle":
                syncBossInfoInBattle(dt);
                break;
            case "ranklist":
                RankListUpdate(dt);
                break;
            case "reborncb":
                PlayerRebornMag.RebornCallBack(dt.GetUtfString("result"),dt);
                break;
            case "updatedeadinfo":
                WorldBoss.WorldBoss_PlayerRebornManager.Data_forInit.UpdateInfo(dt);
                break;
            case "createboss":
                s2c_createboss(dt);
                break;
            
            default:
                break;
        }
    }

    /// <summary>
    /// Server permission to spawn the boss. Spawning also requires the boss info to have arrived
    /// and a positive boss id. Because `canCreateBoss` always returns true, the outer test reduces
    /// to the boss not existing yet.
    /// </summary>
    private void s2c_createboss(ISFSObject dt)
    {
       bool cancreate  = dt.GetBool("cancreate");
        if (cancreate)
        {
            if (Data_forCreateBoss.canCreateBoss == false || isCreated == false)
            {
                if (GetOrCreateInstance.Data_forCreateBoss.canCreateBoss)
                {
                    if (GetOrCreateInstance.Data_forCreateBoss.hasReveiveBossInfo)
                    {
                        if (Data_forCreateBoss.bossid > 0)
                        {
                            CreateBossAndInitWorldBoss();
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Closes the battle. It hides the boss and buff UI, builds a `Data_WorldBossResult` from the
    /// message (rank, boss death, damage, time, player count, last attacker), adds the awarded
    /// items to the package, parses currency and item rewards from the reward list, and passes
    /// everything with the rank list to the settlement window.
    /// </summary>
    private void handleReciveWorldBossEndInfo(ISFSObject dt)
    {
        WorldBossUI.gameObject.SetActive(false);
        BuffManager.HideBuffUI();
        int rank = dt.GetInt("myrank");
        bool isBoosDead = dt.GetBool("isBossDie");

        Data_WorldBossResult reusltData = new Data_WorldBossResult();
        reusltData.isBossDead = isBoosDead;

        reusltData.rank = rank;

        reusltData.dam = dt.GetLong("dam");
        // Seconds are split into minutes and seconds with no zero padding. For example, 125
        // becomes "2:5".
        reusltData.challengeTime = (dt.GetInt("challengeTime") / 60) + ":" + (dt.GetInt("challengeTime") % 60);
        reusltData.totalPlayer = dt.GetInt("totalplayer");
        reusltData.lastAtkName = dt.GetUtfString("lastAtkName");
        Debug.Log("是的，我收到了世界boss结果信息，我的排名是：" + (rank) + " boss现在已经：" + (isBoosDead ? "死亡了" : "还没有死亡"));
        ISFSArray goodsBaglist = dt.GetSFSArray("addedItem");
        //获得到的物品加入物品列表
        int index = 0;
        // The `addedItem` array starts with the item count. Each `itemObject.GetData` reads one
        // item from the running index and returns the index where the next item begins.
        int lengthByte = goodsBaglist.GetInt(index++);//获得物品条数
        for (int i = 0; i < lengthByte; i++)
        {
            itemObject _itemObject = new itemObject();
            index = _itemObject.GetData(goodsBaglist, index);
            Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(_itemObject, Z_Player_Manager.getInstants(), true);
        }
		
        // The reward manager is refilled from `worldBossReward` starting at index 0. The item
        // string, currency string and any non-empty last-attack string of each entry are then
        // copied out for parsing.
        ISFSArray isf_worldbossRewardlist = dt.GetSFSArray("worldBossReward");
        PlayerWorldBossRewardManager.Instance.getData(isf_worldbossRewardlist, 0);
        string[] worldbossrewardItem = new string[PlayerWorldBossRewardManager.Instance.getWorldBossRewardList().Count];
        string[] worldbossrewardCurr = new string[PlayerWorldBossRewardManager.Instance.getWorldBossRewardList().Count];
        List<string> worldbosslastAtkItem = new List<string>();
        for (int i = 0; i < worldbossrewardItem.Length; i++)
        {
            worldbossrewardItem[i] = PlayerWorldBossRewardManager.Instance.getWorldBossRewardList()[i].getReward_item();
            worldbossrewardCurr[i] = PlayerWorldBossRewardManager.Instance.getWorldBossRewardList()[i].getReward_currency();
            if (string.IsNullOrEmpty(PlayerWorldBossRewardManager.Instance.getWorldBossRewardList()[i].getReward_lastAtk()) == false)
            {
                worldbosslastAtkItem.Add(PlayerWorldBossRewardManager.Instance.getWorldBossRewardList()[i].getReward_lastAtk());
            }
        }

        // Currency strings are `code;amount` pairs separated by ';'. Code "1" adds to gold, code
        // "3" adds to exp, and code "2" and any other code are skipped. For example, "1;100;3;50"
        // adds 100 gold and 50 exp.
        for (int i = 0; i < worldbossrewardCurr.Length; i++)
        {
            string[] strarr = worldbossrewardCurr[i].Split(';');
            for (int j = 0; j < strarr.Length; j = j + 2)
            {
                switch (strarr[j])
                {
                    case "1":
                        reusltData.gold_reward_base += int.Parse(strarr[1 + j]);
                        break;
                    case "2":
                        break;
                    case "3":
                        reusltData.exp_reward_base += int.Parse(strarr[1 + j]);
                        break;
                    default:
                        break;
                }
            }
        }

        // Item strings are `id;count` pairs. For example, "501;2;502;1" gives two `RewardItem`s.
        // Empty strings are skipped.
        List<Data_WorldBossResult.RewardItem> itemReward = new List<Data_WorldBossResult.RewardItem>();
        for (int i = 0; i < worldbossrewardItem.Length; i++)
        {
            if (string.IsNullOrEmpty(worldbossrewardItem[i]))
            {
                continue;
            }
            string[] strarr = worldbossrewardItem[i].Split(';');
            for (int j = 0; j < strarr.Length; j = j + 2)
            {
                Data_WorldBossResult.RewardItem item = new Data_WorldBossResult.RewardItem();
                item.id = int.Parse(strarr[j]);
                item.num = int.Parse(strarr[j + 1]);
                itemReward.Add(item);

            }
        }
        // Last-attack rewards are parsed the same way, from every reward entry that has a
        // non-empty last-attack string.
        List<Data_WorldBossResult.RewardItem> lastAtkItem = new List<Data_WorldBossResult.RewardItem>();
        if (worldbosslastAtkItem.Count != 0)
        {
            for (int i = 0; i < worldbosslastAtkItem.Count; i++)
            {
                string[] strarr = worldbosslastAtkItem[i].Split(';');
                for (int j = 0; j < strarr.Length; j = j + 2)
                {
                    Data_WorldBossResult.RewardItem item = new Data_WorldBossResult.RewardItem();
                    item.id = int.Parse(strarr[j]);
                    item.num = int.Parse(strarr[j + 1]);
                    lastAtkItem.Add(item);
                }
            }
        }

        reusltData.rewardItem_Array = itemReward.ToArray();
        reusltData.lastAtkReward = lastAtkItem.ToArray();
        UI_Window_SettleAccount_WorldBoss.Instance.UpdateResult(reusltData, dt.GetSFSObject("ranklist"));
    }
    /// <summary>
    /// Queues one buff from the message's "buff" object. The buff is not applied here; it is added
    /// to the buff manager's static unapplied list.
    /// </summary>
    private void AddBuff(ISFSObject dt)
    {
        if (WorldBossBuffManager.data_forInit == null)
        {
            WorldBossBuffManager.data_forInit = new Data_ForWorldBuffManagerInit();
        }
        Data_SyncWorldbossBUFF buffData = new Data_SyncWorldbossBUFF(dt.GetSFSObject("buff"));
        AddBuffToUnappliedBuffList(buffData);
    }
    /// <summary>
    /// 同步BUFF
    /// </summary>
    /// <param name="dt"></param>
    private void SycnBuff(ISFSObject dt)
    {
        {
            // Reads the buff count, then objects keyed "buff0" up to "buff(n-1)", queueing each as
            // unapplied. A count of zero queues nothing.
            int length = dt.GetInt("buffcount");
            Data_SyncWorldbossBUFF buffData = null;
            for (int i = 0; i < length; i++)
            {
                buffData = new Data_SyncWorldbossBUFF(dt.GetSFSObject("buff" + i));
                AddBuffToUnappliedBuffList(buffData);
            }
        }
    }

    /// <summary>
    /// Creates the buff manager's static init data when missing, so buffs that arrive before the
    /// buff manager exists are still kept. New buffs are always appended, and nothing is
    /// de-duplicated here.
    /// </summary>
    private void AddBuffToUnappliedBuffList(Data_SyncWorldbossBUFF buffdata)
    {
        if (WorldBoss.WorldBossBuffManager.data_forInit == null)
        {
            WorldBoss.WorldBossBuffManager.data_forInit = new WorldBoss.Data_ForWorldBuffManagerInit();
        }
        List<Data_SyncWorldbossBUFF> buffList = WorldBoss.WorldBossBuffManager.data_forInit.buffDataList_unApplied;
        buffList.Add(buffdata);
    }

    /// <summary>
    /// Handles the reply to a buff purchase. Result 1 sets the diamond total from the server.
    /// Results 2 and 3 show tip panels. The waiting dialog is hidden whatever the result.
    /// </summary>
    internal void HandleWorldBossHandler(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");

        if ("buyWorldBossBuffer".Equals(method))
        {

            int result = dt.GetInt("result");
            if (result == 1)
            {
                int gold = dt.GetInt("diamond_num");
                int addGold = dt.GetInt("add_diamond");
                Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(gold);
            }
            else if (result == 2)
            {
                UI_General_TipPanel tippanel = UI_General_TipPanel.CreatePanel();
                tippanel.UpdateTip(null, null, Z_Tools.ui_chars_get("storebuyitemaffirm03").Replace("XX", Z_Tools.ui_chars_get("xuanshi")), null, null);
            }
            else if (result == 3)
            {
                UI_General_TipPanel tippanel = UI_General_TipPanel.CreatePanel();
                tippanel.UpdateTip(null, null, Z_Tools.ui_chars_get("nosuchabuff"), null, null);
            }
            C_WaiteControl.HideDialog();
        }
    }


    /// <summary>
    /// Damage dealt by the local player to the boss that has not been sent to the server yet.
    /// </summary>
    float playerdamBuffer;
    /// <summary>
    /// 玩家伤害值累计， 达到一定伤害时, 同步一次伤害值
    /// </summary>
    /// <param name="add_num"></param>
    internal void syncPlayerDam(float add_num)
    {
        // The absolute value is used because boss damage arrives as a negative HP change. A full
        // batch of 490000 is sent as soon as the buffer passes that amount. Below it, the whole
        // buffer is sent at most once per unscaled second. For example, a buffer of 500000 sends
        // 490000 and keeps 10000.
        add_num = Mathf.Abs(add_num);
        playerdamBuffer += add_num;
        int num = 490000;
        if (playerdamBuffer > num)
        {
            syncPlayerDam2S(num);
        }
        else
        {
            if (nextSendTime < Time.unscaledTime)
            {
                syncPlayerDam2S(playerdamBuffer);
            }
        }
    }

    /// <summary>
    /// Unscaled time after which a partial damage batch may be sent. `syncPlayerDam2S` pushes it
    /// one second forward on each send.
    /// </summary>
    float nextSendTime;
    
    /// <summary>
    /// Subtracts the sent amount from the buffer before sending, so any remainder carries over to
    /// later batches.
    /// </summary>
    void syncPlayerDam2S(float dam)
    {
        playerdamBuffer -= dam;
        nextSendTime = Time.unscaledTime + 1;
        BattleZoneManager.getInstants().c2s_WorldBoss_playerallocDam(dam);
    }
    /// <summary>
    /// Returns true when a negative HP change hits a boss in a world-boss level, and false
    /// otherwise. Only hits whose source is the local player, either directly or through a bullet's
    /// father actor, are added to the batched damage report. Damage from anyone else still returns
    /// true.
    /// </summary>
    internal bool CheckReduceHP_ForBoss(float add_num, RENLETEC_ActorBasic selfActor, RENLETEC_ActorBasic attActor)
    {
        if (!G_GameDataCentre.currentStatusLevelType.Equals(Const.LEVEL_STATUS_TYPE_WORLDBOSS))
        {
            return false;
        }
        if (add_num >= 0)
        {
            return false;
        }
        var selfControl = (RENLETEC_ActorControl)selfActor;
        bool isBoss = selfControl.enemy_isBoss;
        if (!isBoss)
        {
            return false;
        }
        bool isSelf = selfControl.isSelf();

        bool isfromSelf = false;
        // Actors of type 2 are treated as bullets, and the hit is credited to the actor that fired
        // them.
        if (attActor.ActorType == 2)
        {
            var bullet = attActor as RENLETEC_BulletControl;
            var atkActor = (RENLETEC_ActorControl)bullet.father_actor_basic;
            if (atkActor != null && atkActor.isSelf())
            {
                isfromSelf = true;
            }

        }
        else
        {
            var atkActor = attActor as RENLETEC_ActorControl;
            if (atkActor != null && atkActor.isSelf())
            {
                isfromSelf = true;
            }
        }
        if (isfromSelf == false)
        {
            return true;
        }
        Instance.syncPlayerDam(add_num);

        return true;
    }

    /// <summary>
    /// Reports the local player's HP to the server only in a world-boss level, and only when HP
    /// differs from the stored `lastHP` by more than 10% of max HP. For example, with max 1000 and
    /// lastHP 800, an HP of 690 (a change of 110) is reported, while 750 is not.
    /// </summary>
    internal void sycnPlayerHP(RENLETEC_ActorBasic selfActor, float curHp)
    {
        if (!G_GameDataCentre.currentStatusLevelType.Equals(Const.LEVEL_STATUS_TYPE_WORLDBOSS))
        {
            return ;
        }
        if (selfActor.isSelf() == false)
            return;
        float lastHP = Instance.PlayerRebornMag.Data.lastHP;
        if (Mathf.Abs(lastHP - curHp) > 0.1f*selfActor.getMaxHp())
        {
           Instance.PlayerRebornMag.SycnPlayerHP((int)selfActor.getMyHp());
        }
    }

}
/// <summary>
/// Boss spawn parameters filled from server messages and read by `CreateBossAndInitWorldBoss` and
/// `SyncBossAttribute`.
/// </summary>
public class WorldBossBattleData_forCreateBoss
{
    public bool hasReveiveBossInfo = false;
    public string roomname;
    public int bossid;
    public System.Int64 bosshp;
    public int buffid;
    public int bufflv;
    public System.Int64 bossmaxhp;
    public Vector3 bossSpawnPos;
    public ISFSObject bossAttSFSObj;
    /// <summary>
    /// The boss counts as dead only when the stored HP is exactly zero.
    /// </summary>
    public bool IsBossDead
    {
        get { return bosshp == 0; }
    }
    /// <summary>
    /// Always true in this code, so it never blocks spawning.
    /// </summary>
    public bool canCreateBoss
    {
        get { return true; }
    }
    public string buyBuffData;
}
namespace WorldBoss
{
    /// <summary>
    /// 玩家复活类，
    /// 负责复活读秒
    /// </summary>
    public class WorldBoss_PlayerRebornManager : MonoBehaviour
    {
        /// <summary>
        /// Static so death and revival data set by "updatedeadinfo" survive without this component
        /// existing. `Clear` resets it to null.
        /// </summary>
        static Data_ForRebornManagerInit data_forInit;
        private UI.UI_RebornPanel rebornpanel;
        /// <summary>
        /// Tables parsed from the ';'-separated config strings on first use and then cached for the
        /// component's lifetime.
        /// </summary>
        private WorldBoss_PlayerRebornManager.Data_WaitCost[] waitData;
        private Date_DeadCost[] deadCostData;      
        /// <summary>
        /// Lazily creates default data, so callers never see null through this property.
        /// </summary>
        public static Data_ForRebornManagerInit Data_forInit
        {
            get
            {
                if (data_forInit == null)
                {
                    data_forInit = new Data_ForRebornManagerInit();
                }
                return data_forInit;
            }
        }

        public Data_ForRebornManagerInit Data
        {
            get { return Data_forInit; }
        }

        internal void Init()
        {
            GameObject camera = GameObject.Find("/MainUI/Camera");
        }
        /// <summary>
        /// Shows the revival panel with the next wait time and the current cost, passing `Reborn`
        /// and `AskReborn` as its callbacks. A real death records the incremented death count with
        /// the server time and reports it. A death forced by `Update` (`tempDead`) skips that
        /// report once and clears the flag, so it is not counted twice.
        /// </summary>
        public void OnDead()
        {
            if (rebornpanel == null)
            {
                rebornpanel = UI.UI_RebornPanel.CreatePanel();
            }
            rebornpanel.Show();
            rebornpanel.UpdateUI("     花费玄石可立即复活 等待足够时间可免费复活", WorldBossBattleManager.Instance.PlayerRebornMag.GetNextRebornWait(),
                Reborn, AskReborn, null, GetCurRebornCost());
            Const.setGameActorControl(false);
            Const.GameActorControl = true;
            if (data_forInit.tempDead == false)
            {
                DateTime now = Z_Tools.secondToDataTime(true, TimeManager.mainZoneInstance.getServerTime());
                OnDeadCallBack(Data_forInit.deadCount + 1, now);
                
                BattleZoneManager.Instants.c2s_Worldboss_Dead();
            }
            else
            {
                data_forInit.tempDead = false;
            }
        }

        /// <summary>
        /// Runs its check once per `UpdateInfo`, and only after the local player exists. If the
        /// last death is later than the last revival, deaths exist, and the wait has not passed by
        /// the sync time, the player is killed again as a temporary death. Otherwise the stored HP
        /// is restored, or the current HP is recorded when none was stored.
        /// </summary>
        void Update()
        {
           
            if (data_forInit==null || data_forInit.isCheckedDeath)
            {
                return;
            }
            if (RENLETEC_WorldManager.getInstance()==null ||RENLETEC_WorldManager.getInstance().playerSelf ==null)
            {
                return;
            }
            // Set before the check so it runs only once, even if killing the player starts further
            // updates.
            data_forInit.isCheckedDeath = true;
            //最后复活时间决定了，玩家是否死亡
            int deltaTime = (int)(data_forInit.lastRebornTime - data_forInit.lastDeadTime).TotalSeconds;
            if (deltaTime < 0 && Data.deadCount > 0)
            {
                int passTime = (int)(data_forInit.sycnTime - data_forInit.lastDeadTime).TotalSeconds;
                if (passTime < GetNextRebornWait())
                {
                    data_forInit.tempDead = true;
                    ((RENLETEC_ActorControl)RENLETEC_WorldManager.getInstance().playerSelf).SetActorDead(-1, null);
                }
            }
            else if (data_forInit.lastHP != 0)
            {
                ((RENLETEC_ActorControl)RENLETEC_WorldManager.getInstance().playerSelf).setMyHp(Data.lastHP);
            }
            else
            {
                data_forInit.lastHP = ((RENLETEC_ActorControl)RENLETEC_WorldManager.getInstance().playerSelf).getMyHp();
            }
        }

        /// <summary>
        /// Hides the panel, gives control back unless the AI is driving, revives the player and
        /// re-adds the buffs.
        /// </summary>
        private void Reborn()
        {
            rebornpanel.Hide();
            if (!Const.isAiControl)
            {
                Const.setGameActorControl(true);
            }
            ((RENLETEC_ActorControl)RENLETEC_WorldManager.getInstance().playerSelf).reborn();
            WorldBossBattleManager.Instance.BuffManager.ReAddBuff();
            Const.GameActorControl = true;


        }

        public void OnDeadCallBack(int deadcount, DateTime lastdeadtime)
        {
            Data_forInit.deadCount = deadcount;
            Data_forInit.lastDeadTime = lastdeadtime;
        }

        public void AskReborn()
        {
            BattleZoneManager.Instants.c2s_Worldboss_askForReborn();
        }
        /// <summary>
        /// Returns the wait for the next death (current count + 1), taken from `deadWaitData`
        /// pairs. With the default pairs (1,0),(2,10),(3,20),(3,30), a count of 1 gives 10. A count
        /// with no matching entry gets the last pair's wait, 30.
        /// </summary>
        public int GetNextRebornWait()
        {
            if (waitData == null)
            {
                string[] arrLen = Data_forInit.deadWaitData.Split(';');
                waitData = new WorldBoss_PlayerRebornManager.Data_WaitCost[arrLen.Length / 2];
                int index = 0;
                for (int i = 0; i < arrLen.Length; i = i + 2)
                {
                    this.waitData[index] = new WorldBoss_PlayerRebornManager.Data_WaitCost();
                    waitData[index].deadCount = int.Parse(arrLen[i]);
                    waitData[index].wait = int.Parse(arrLen[i + 1]);
                    index++;
                }
            }
            for (int i = 0; i < waitData.Length; i++)
            {
                if (waitData[i] != null && waitData[i].deadCount == (Data_forInit.deadCount + 1))
                {
                    return waitData[i].wait;

                }
            }
            return waitData[waitData.Length - 1].wait;
        }
        /// <summary>
        /// Same lookup as `GetNextRebornWait`, but matches the current death count. With the
        /// defaults, a count of 2 gives 10.
        /// </summary>
        public int GetCurRebornWait()
        {
            if (waitData == null)
            {
                string[] arrLen = Data_forInit.deadWaitData.Split(';');
                waitData = new WorldBoss_PlayerRebornManager.Data_WaitCost[arrLen.Length / 2];
                int index = 0;
                for (int i = 0; i < arrLen.Length; i = i + 2)
                {
                    this.waitData[index] = new WorldBoss_PlayerRebornManager.Data_WaitCost();
                    waitData[index].deadCount = int.Parse(arrLen[i]);
                    waitData[index].wait = int.Parse(arrLen[i + 1]);
                    index++;
                }
            }
            for (int i = 0; i < waitData.Length; i++)
            {
                if (waitData[i] != null && waitData[i].deadCount == (Data_forInit.deadCount))
                {
                    return waitData[i].wait;

                }
            }
            return waitData[waitData.Length - 1].wait;
        }
       

        /// <summary>
        /// Looks up the revival cost for the current death count in `deadSpendNumData` pairs. With
        /// no match it uses the last pair. With the default "1;20", every count costs 20.
        /// </summary>
        public int GetCurRebornCost()
        {
            if (deadCostData == null)
            {
                string[] deadCosts = data_forInit.deadSpendNumData.Split(';');
                deadCostData = new Date_DeadCost[deadCosts.Length / 2];
                int index = 0;
                for (int i = 0; i < deadCosts.Length; i = i + 2)
                {
                    this.deadCostData[index] = new Date_DeadCost();
                    deadCostData[index].deadCount = int.Parse(deadCosts[i]);
                    deadCostData[index].rebornCost = int.Parse(deadCosts[i + 1]);
                    index++;
                }
            }
            for (int i = 0; i < deadCostData.Length; i++)
            {
                if (data_forInit.deadCount == deadCostData[i].deadCount)
                {
                    return deadCostData[i].rebornCost;

                }
            }
            return deadCostData[deadCostData.Length-1].rebornCost;
        }

           /// <summary>
           /// On "suc", the player is revived and the server's cost is taken off the diamond total.
           /// On "ne", an insufficient-diamond tip is shown. Any other result is ignored.
           /// </summary>
           public void RebornCallBack(string result, ISFSObject dt)
        {
            if (result == "suc")
            {
                Reborn();
                int cost = dt.GetInt("cost");
                Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(-cost);
            }
            else if (result == "ne")
            {
                UI_General_TipPanel tippanel = UI_General_TipPanel.CreatePanel();
                tippanel.UpdateTip(null, "您的玄石不足，复活失败", null, null);
            }
        }

        /// <summary>
        /// Drops the static death data, so the next battle starts from defaults until the server
        /// sends new info.
        /// </summary>
        internal void Clear()
        {
            data_forInit = null;
        }

        public void SycnPlayerHP(int hp)
        {
            BattleZoneManager.getInstants().c2s_WorldBoss_sycnPlayerHP( hp);
        }

        public class Data_WaitCost
        {
            public int deadCount;
            public int wait;
        }
        public class Date_DeadCost
        {
            public int deadCount;
            public int rebornCost; 
        }
    }

    /// <summary>
    /// Death and revival state received from the server, plus the revival wait and cost tables as
    /// `deadCount;value` strings separated by ';'.
    /// </summary>
    public class Data_ForRebornManagerInit
    {     
        public string deadSpendNumData = ("1;20");
        public string deadWaitData = "1;0;2;10;3;20;3;30";
        public DateTime lastRebornTime;
        public DateTime lastDeadTime;
        public int deadCount;
        public float lastHP;
        public int timeleft;
        public DateTime sycnTime;
        /// <summary>
        /// Starts true so `Update` does nothing until `UpdateInfo` has supplied server data.
        /// </summary>
        public bool isCheckedDeath = true;
        public bool tempDead;
        /// <summary>
        /// Replaces the tables, death count and last HP from the message. It builds three
        /// `DateTime`s from six-int arrays (year, month, day, hour, minute, second) and re-arms the
        /// one-time death check in `WorldBoss_PlayerRebornManager.Update`.
        /// </summary>
        internal void UpdateInfo(ISFSObject infoObj)
        {
            this.deadSpendNumData = infoObj.GetUtfString("deadSpendNumData");
            this.deadWaitData = infoObj.GetUtfString("deadWaitData");
            this.deadCount = infoObj.GetInt("deadcount");
            int[] timeArr = new int[6];
            timeArr = infoObj.GetIntArray("lastrb");
            this.lastHP = infoObj.GetInt("lasthp");
            this.lastRebornTime = new DateTime(timeArr[0], timeArr[1], timeArr[2], timeArr[3], timeArr[4], timeArr[5]);
            timeArr = infoObj.GetIntArray("lastd");
            this.lastDeadTime = new DateTime(timeArr[0], timeArr[1], timeArr[2], timeArr[3], timeArr[4], timeArr[5]);
            timeArr = infoObj.GetIntArray("sycnTime");
            this.sycnTime = new DateTime(timeArr[0], timeArr[1], timeArr[2], timeArr[3], timeArr[4], timeArr[5]);
            this.isCheckedDeath = false;
        }
    }

    /// <summary>
    /// Revives dead actors in `actorList` on a randomised timer. Actors marked with state 520 by
    /// `RemoveOtherPlayer` are removed from the list.
    /// </summary>
    public class WorldBoss_RebornNetFakePlayerManager : MonoBehaviour
    {
        public const int REBORN_TIME = 5;
       public const int REBORN_RANGETIME = 2;

        /// <summary>
        /// The list stays empty until other code adds actors to it, and `Clear` empties it.
        /// </summary>
        public List<RENLETEC_ActorControl> actorList = new List<RENLETEC_ActorControl>();
        float lastTime;
        void Update()
        {
            // `lastTime` is set to now plus a random offset between -2 and 2 seconds, so full
            // passes run about 3 to 7 seconds apart.
            if (Time.time - lastTime < REBORN_TIME)
            {
                return;
            }
            for (int i = 0; i < actorList.Count; i++)
            {
                // A null entry or an entry in state 520 is removed, and the frame ends before the
                // timer is reset. This removes one stale entry per frame until the list is clean.
                if (actorList[i] == null)
                {
                    actorList.RemoveAt(i);
                    return;
                }
                if (actorList[i].currentState == 520)
                {
                    actorList.RemoveAt(i);
                    return;
                }
                // At most one dead actor is revived per pass.
                if (actorList[i].isDead())
                {
                    actorList[i].reborn();
                    break;
                }
            }
            lastTime = Time.time + UnityEngine.Random.Range((float)-REBORN_RANGETIME, (float)REBORN_RANGETIME);
            
        }
        
        public void Clear()
        {
            actorList.Clear();
        }
    }



}

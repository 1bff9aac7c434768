/*
 * Holds the local player's client-side data in one lazily created shared instance. HP, SP, clothes
 * and equipment go to the live actor's battle values outside city and arena levels, and to the
 * stored fight battle value inside them. Init creates most sub-managers, which callers reach
 * through getter and setter pairs; the open award, TanBao and VIP managers are made on first
 * access. AddTempStateInfo rolls resistance and applies entry effects. UpdateTempStateInfo ticks
 * timed states, runs exit effects, removes expired entries, recalculates battle values and applies
 * periodic HP or SP changes. The Clear methods zero a state's time so that the next update removes
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
 * 客户端玩家自身数据管理器，全局唯一
 */

public class Z_Player_Manager
{
    // playerState values named by their number (Const.PLAYER_STATE_*: 5 attack, 6 hit, 17 pick up).
    public const int PLAYER_STATE_0_STAND = 0;
    public const int PLAYER_STATE_1_MOVE = 1;
    public const int PLAYER_STATE_4_MOVEINSTANT = 4;
    public const int PLAYER_STATE_5_ATTACK = 5;
    public const int PLAYER_STATE_6_HIT = 6;
    public const int PLAYER_STATE_11_FALL_GROUND = 11;
    public const int PLAYER_STATE_17_PICK = 17;

    //控制角色
    public RENLETEC_ActorControl actor_control;

    //是否AI状态
    public bool isAI = false;

    //是否pk模式
    public bool isAPC = false;

    public bool isAPCDead = false;


    //移动速度
    public float moveSpeed = 0;


    /// <summary>
    /// Read when a kind-41 state expires: at 79 the expiry leaves the flag and state alone.
    /// </summary>
    public int playerState;
    public int playerState_Flag;   //当前状态

    public int direction;            //当前朝向

    public int playerSpecialState;         //当前特殊状态

    public Z_Skill_Main current_skill_main;            //当前正在释放的技能

    /// <summary>
    /// Used for state changes, animation, colour and labels by the temp state methods. Init does
    /// not set it, so it must be assigned before AddTempStateInfo, UpdateTempStateInfo or
    /// ClearSpecial run.
    /// </summary>
    public Z_Player_Model_PressController press_controller;

    private Z_Player_basicInfo playeInfo;
    private Z_Player_QuestInfo Player_QuestInfo;
    private Player_PackageInfo player_packageInfo;
    private Z_Jingjie_Manager jingjie_manager;
    private Player_ItemInfo player_itemInfo;
    private Player_BattleValue_Manager player_fight_battleValue;
    private Player_BattleValue_Manager player_temp_battleValue;
    private G_AcupointDynamicDataControl gAcupointDynamicDataControl;
    private FriendManager friendManager;
    private PlayerMailManager playermail_manager;
    private Z_Player_SceneInfo player_scene_info;
    private C_Player_GuideInfo Player_GuideInfo;
    private C_Player_GuideFunctionInfo Player_GuideFunctionInfo;
    private C_Player_ArenaInfo Player_ArenaInfo;
    private C_Player_JiangeInfo Player_JiangeInfo;
    private C_Player_GuildInfo player_guild;
    private Player_Activiybouns_Manager player_Activiybouns_Manager;

    public bool isUpdateGuild;
    public bool isUpdateFightBattleValue;
    public bool isUpdateMyStateIcon;
    /// <summary>
    /// Animation speed put back when a kind-30 state expires or death has started; while kind 30 is
    /// active and death has not started, the speed is held at 0.
    /// </summary>
    public float temp_state_noani_speed;

    private Transfer data;

    private string u_id = String.Empty;

    public int base_move_speed = 400;

    /// <summary>
    /// Timed states owned by this manager, each a Z_Temp_StateInfo. An entry stays listed until
    /// UpdateTempStateInfo finds its time at or below 0.1.
    /// </summary>
    ArrayList temp_info_list = new ArrayList();   //临时状态

    /// <summary>
    /// Scratch list of entries found expired during one UpdateTempStateInfo pass. Removal waits
    /// until after the loop because removing from temp_info_list inside its foreach would throw.
    /// </summary>
    ArrayList temp_cut_info = new ArrayList();   //临时状态


    //临时的装备itemobject
    private List<itemObject> m_listTmpEquipItemObject = null;

    /// <summary>
    /// Creates only the temporary equip list and the trade and state-diagram managers. Every
    /// manager that Init sets stays null until Init runs, so getters such as
    /// getPlayer_fight_battleValue return null before it.
    /// </summary>
    public Z_Player_Manager()
    {
        m_listTmpEquipItemObject = new List<itemObject>();
        m_cTradeInfoManager = new SL_Player_TradeInfoManager();
        m_cStateDiagramAllInfoManager = new SL_StateDiagramAllInfoManager();

    }

    public static Z_Player_Manager Instants = null;

    /// <summary>
    /// Created on first call and kept. The check is not synchronized, and because Instants is
    /// public, assigning it directly replaces the shared instance.
    /// </summary>
    public static Z_Player_Manager getInstants()

    {
        if (Instants == null)
        {
            Instants = new Z_Player_Manager();
        }

        return Instants;
    }


    /// <summary>
    /// 是否AI
    /// </summary>
    public void SetAI(bool is_ai)
    {
        isAI = is_ai;
        // The flag is stored even without an actor; only an actor_control already attached
        // receives setAi, so an actor attached later is not updated by this call.
        if (actor_control != null)
        {
            actor_control.setAi(is_ai);
        }
    }


    /// <summary>
    /// 设置移动速度
    /// </summary>
    public void setMoveSpeed(float speed)
    {
        moveSpeed = speed;
    }

    /// <summary>
    /// 获取移动速度
    /// </summary>
    public float getMoveSpeed()
    {
        return moveSpeed;
    }

    //清除特殊状态
    public void ClearPlayerSpecialState()
    {
        playerSpecialState = 0;
    }

    public void AddTmpEquipItemObject(itemObject io)
    {
        // Appends without a duplicate check, so the lookups below return the first matching entry.
        m_listTmpEquipItemObject.Add(io);
    }

    public List<itemObject> GetTmpEquipItemObject()
    {
        return m_listTmpEquipItemObject;
    }

    public itemObject GetTmpEquipItemObjectByBasicID(int nBasicID)
    {
        foreach (itemObject io in m_listTmpEquipItemObject)
        {
            if (io.basicID == nBasicID)
            {
                return io;
            }
        }
        return null;
    }


    public itemObject GetTmpEquipItemObjectPropID(String nPropID)
    {
        foreach (itemObject io in m_listTmpEquipItemObject)
        {
            // Equals is called on each stored propID, so an entry with a null propID throws when
            // reached; a null argument simply matches nothing.
            if (io.propID.Equals(nPropID))
            {
                return io;
            }
        }
        return null;
    }


    public string getU_id()
    {
        return u_id;
    }

    public void setU_id(string u_id)
    {
        this.u_id = u_id;
    }

    //玩家管理器，初始化各个参数
    public void Init()
    {
        // Replaces each listed manager with a fresh one, so calling Init again drops the quest,
        // package, item and battle value data held before. The ChengJiu and force move managers
        // are not set here.
        setPlayer_QuestInfo(new Z_Player_QuestInfo());
        setPlayer_PackageInfo(new Player_PackageInfo());
        setPlayer_ItemInfo(new Player_ItemInfo());
        setJingjieManager(new Z_Jingjie_Manager());
        setPlayerinfoCount(new Z_PlayerInfoCount());
        setPlayeInfo(new Z_Player_basicInfo(this));
        setFriendManager(new FriendManager());

        setGAcupointDynamicDataControl(new G_AcupointDynamicDataControl());

        setPlayer_mail_manager(new PlayerMailManager());
        setPlayer_SceneInfo(new Z_Player_SceneInfo());

        setPlayer_fight_battleValue(new Player_BattleValue_Manager());//战斗中角色战斗值
        setPlayer_temp_battleValue(new Player_BattleValue_Manager());//非战斗中角色战斗值

        setUseSkill(new Z_Player_UseSkill());
        setSkillManager(new Z_Skill_Manager());

        setPlayer_GuideInfo(new C_Player_GuideInfo());
        setPlayer_GuideFunctionInfo(new C_Player_GuideFunctionInfo());

        setPlayer_ArenaInfo(new C_Player_ArenaInfo());
        setPlayer_JiangeInfo(new C_Player_JiangeInfo());
        setPlayerDoushiManager(new Z_Player_DouShiManager());

        setplayerguild(new C_Player_GuildInfo());

        m_cLevelStateData = new G_LevelStateDataControl();

        player_Activiybouns_Manager = new Player_Activiybouns_Manager();

        SetChengHaoManager(new Z_ChengHaoManager());
        // If actor_control is still null at this point, only the flag changes.
        SetAI(false);

    }


    playerServerOpenAwardManager openAward_manager;
    // 奖励领取管理
    public playerServerOpenAwardManager GetOpenAwardManager()
    {
        // Lazy, unlike the managers Init sets. SetOpenAwardManager can replace it, and setting it
        // to null makes the next get create a new one.
        if (openAward_manager == null)
        {
            openAward_manager = new playerServerOpenAwardManager();
        }

        return openAward_manager;
    }

    public void SetOpenAwardManager(playerServerOpenAwardManager manager)
    {
        openAward_manager = manager;
    }

    Z_ChengHaoManager chenghao_manager;
    // 称号管理器
    public Z_ChengHaoManager GetChengHaoManager()
    {
        return chenghao_manager;
    }

    public void SetChengHaoManager(Z_ChengHaoManager ch_manager)
    {
        chenghao_manager = ch_manager;
    }

    Z_Player_TanBaoManager tanBao_manager;
    //! 探宝管理器
    public Z_Player_TanBaoManager GetTanBaoManager()
    {
        // Also lazy, with no setter, so the first instance is kept for the life of this manager.
        if (tanBao_manager == null)
        {
            tanBao_manager = new Z_Player_TanBaoManager();
        }
        return tanBao_manager;
    }




    Z_Player_VIPManager vip_manager;
    //! VIP管理器
    public Z_Player_VIPManager GetVIPManager()
    {
        if (vip_manager == null)
        {
            vip_manager = new Z_Player_VIPManager();
        }
        return vip_manager;
    }

    private Z_Player_ChengJiuManager player_chengjiu_manager;


    public Z_Player_ChengJiuManager getPlayerChengJiuManager()
    {
        return player_chengjiu_manager;
    }

    public void setPlayerChengJiuManager(Z_Player_ChengJiuManager player_chengjiu_manager)
    {
        this.player_chengjiu_manager = player_chengjiu_manager;
    }

    private Z_Player_DouShiManager player_doushi_manager;

    public Z_Player_DouShiManager getPlayerDoushiManager()
    {
        return player_doushi_manager;
    }

    public void setPlayerDoushiManager(Z_Player_DouShiManager player_doushi_manager)
    {
        this.player_doushi_manager = player_doushi_manager;
    }

    private Z_PlayerInfoCount playerinfoCount;//玩家信息统计

    public Z_PlayerInfoCount getPlayerinfoCount()
    {
        return playerinfoCount;
    }

    public void setPlayerinfoCount(Z_PlayerInfoCount playerinfoCount)
    {
        this.playerinfoCount = playerinfoCount;
    }

    public Player_Activiybouns_Manager getPlayer_Activiybouns_Manager()
    {
        return player_Activiybouns_Manager;
    }

    public void setPlayer_Activiybouns_Manager(Player_Activiybouns_Manager player_Activiybouns_Manager)
    {
        this.player_Activiybouns_Manager = player_Activiybouns_Manager;
    }

    //! = 强制移动管理器
    T_ForceMove_Manager force_manager;
    /// <summary>
    /// Not assigned by Init. UpdateTempStateInfo calls it for kind-30 states, so setForceManager
    /// must run before such a state is active or expires.
    /// </summary>
    public T_ForceMove_Manager getForceManager()
    {
        return force_manager;
    }
    public void setForceManager(T_ForceMove_Manager m_force_manager)
    {
        force_manager = m_force_manager;
    }

    Z_Player_UseSkill use_skill;
    public Z_Player_UseSkill getUseSkill()
    {
        return use_skill;
    }
    public void setUseSkill(Z_Player_UseSkill m_use_skill)
    {
        use_skill = m_use_skill;
    }

    Z_Skill_Manager skill_manager;
    public Z_Skill_Manager getSkillManager()
    {
        return skill_manager;
    }
    public void setSkillManager(Z_Skill_Manager m_skill_manager)
    {
        skill_manager = m_skill_manager;
    }


    public FriendManager getFriendManager()
    {
        return friendManager;
    }

    public void setFriendManager(FriendManager friendManager)
    {
        this.friendManager = friendManager;
    }

    public G_AcupointDynamicDataControl getGAcupointDynamicDataControl()
    {
        return gAcupointDynamicDataControl;
    }

    public void setGAcupointDynamicDataControl(G_AcupointDynamicDataControl gaddc)
    {
        gAcupointDynamicDataControl = gaddc;
    }

    public Player_BattleValue_Manager getPlayer_temp_battleValue()
    {
        return player_temp_battleValue;
    }

    public void setPlayer_temp_battleValue(Player_BattleValue_Manager player_battleValue)
    {
        player_temp_battleValue = player_battleValue;
    }

    public Player_BattleValue_Manager getPlayer_fight_battleValue()
    {
        return player_fight_battleValue;
    }

    public void setPlayer_fight_battleValue(Player_BattleValue_Manager player_battleValue)
    {
        player_fight_battleValue = player_battleValue;
    }

    public Player_ItemInfo getPlayer_ItemInfo()
    {
        return player_itemInfo;
    }

    public ArrayList GetClothesList()
    {
        // Outside city and arena levels the list comes from the live actor and is null when no
        // actor is attached. In city or arena it comes from the stored fight battle value.
        if (G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_CITY && G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_ARENA)
        {
            if (actor_control == null)
            {
                return null;
            }
            return actor_control.battleInfo.battleValue.Clothes_list;
        }
        else
        {
            return getPlayer_fight_battleValue().Clothes_list;
        }
    }

    public ArrayList GetEquipList()
    {
        // Same level split as GetClothesList, applied to equipment.
        if (G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_CITY && G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_ARENA)
        {
            if (actor_control == null)
            {
                return null;
            }
            return actor_control.battleInfo.battleValue.Equips_list;
        }
        else
        {
            return getPlayer_fight_battleValue().Equips_list;
        }
    }

    public float GetMaxHp()
    {
        // Returns 0 when no actor is attached outside city or arena. UpdateTempStateInfo uses this
        // value as the base for percentage ticks, so those ticks then come to 0.
        if (G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_CITY && G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_ARENA)
        {
            if (actor_control == null)
            {
                return 0;
            }
            return actor_control.getMaxHp();
        }
        else
        {
            return getPlayer_fight_battleValue().getActormax_hp();
        }
    }

    public float GetMaxSp()
    {
        if (G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_CITY && G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_ARENA)
        {
            if (actor_control == null)
            {
                return 0;
            }
            return actor_control.getMaxMp();
        }
        else
        {
            return getPlayer_fight_battleValue().getActormax_sp();
        }
    }

    public void SetCurrentHp(int num)
    {
        // Outside city and arena this writes to the actor without a null check, so actor_control
        // must be set there.
        if (G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_CITY && G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_ARENA)
        {
            actor_control.battleInfo.battleValue.Current_hp = num;
        }
        else
        {
            getPlayer_fight_battleValue().current_hp = num;
        }
    }

    public void SetCurrentSp(int num)
    {
        if (G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_CITY && G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_ARENA)
        {
            actor_control.battleInfo.battleValue.Current_sp = num;
        }
        else
        {
            getPlayer_fight_battleValue().current_sp = num;
        }
    }

    public void AddCurrentHp(float add_hp, int add_hp_type, bool is_NeedEffect)
    {
        // add_hp_type is passed only on the actor path. In city or arena the amount is truncated
        // to int, so 12.9 becomes 12.
        if (G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_CITY && G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_ARENA)
        {
            actor_control.battleInfo.battleValue.AddCurrentHp(add_hp, add_hp_type, this, is_NeedEffect);
        }
        else
        {
            getPlayer_fight_battleValue().AddCurrentHp((int)add_hp, this, is_NeedEffect);
        }
    }

    public void AddCurrentSp(float add_sp, bool is_NeedEffect)
    {
        if (G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_CITY && G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_ARENA)
        {
            actor_control.battleInfo.battleValue.AddCurrentSp(add_sp, this, is_NeedEffect);
        }
        else
        {
            getPlayer_fight_battleValue().AddCurrentSp((int)add_sp, this, is_NeedEffect);
        }
    }

    public float GetCurrentHp()
    {
        // When no actor is attached outside city or arena this returns 1 rather than 0, as
        // GetCurrentSp does.
        if (G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_CITY && G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_ARENA)
        {
            if (actor_control != null)
            {
                return actor_control.getMyHp();
            }
        }
        else
        {
            return getPlayer_fight_battleValue().current_hp;
        }

        return 1;
    }

    public float GetCurrentSp()
    {
        if (G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_CITY && G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_ARENA)
        {
            if (actor_control != null)
            {
                return actor_control.getMyMp();
            }
        }
        else
        {
            return getPlayer_fight_battleValue().current_sp;
        }

        return 1;
    }


    public Z_Player_basicInfo getPlayeInfo()
    {
        return playeInfo;
    }

    public void setPlayeInfo(Z_Player_basicInfo playeInfo)
    {
        this.playeInfo = playeInfo;
    }

    public Z_Player_QuestInfo getPlayer_QuestInfo()
    {
        return Player_QuestInfo;
    }

    public void setPlayer_QuestInfo(Z_Player_QuestInfo player_QuestInfo)
    {
        Player_QuestInfo = player_QuestInfo;
    }

    public C_Player_GuideInfo getPlayer_GuideInfo()
    {
        return Player_GuideInfo;
    }

    public void setPlayer_GuideInfo(C_Player_GuideInfo player_guideinfo)
    {
        Player_GuideInfo = player_guideinfo;
    }

    public C_Player_GuideFunctionInfo getPlayer_GuideFunctionInfo()
    {
        return Player_GuideFunctionInfo;
    }

    public void setPlayer_GuideFunctionInfo(C_Player_GuideFunctionInfo player_guideinfo)
    {
        Player_GuideFunctionInfo = player_guideinfo;
    }

    public C_Player_ArenaInfo getPlayer_ArenaInfo()
    {
        return Player_ArenaInfo;
    }

    public void setPlayer_ArenaInfo(C_Player_ArenaInfo player_arenainfo)
    {
        Player_ArenaInfo = player_arenainfo;
    }


    public C_Player_JiangeInfo getPlayer_JiangeInfo()
    {
        return Player_JiangeInfo;
    }

    public void setPlayer_JiangeInfo(C_Player_JiangeInfo player_jiangeinfo)
    {
        Player_JiangeInfo = player_jiangeinfo;
    }

    public Player_PackageInfo getPlayer_PackageInfo()
    {
        return player_packageInfo;
    }

    public void setPlayer_PackageInfo(Player_PackageInfo player_packageInfo)
    {
        this.player_packageInfo = player_packageInfo;
    }

    public void setPlayer_ItemInfo(Player_ItemInfo player_itemInfo)
    {
        this.player_itemInfo = player_itemInfo;
    }

    public Z_Jingjie_Manager getJingjieManager()
    {
        return jingjie_manager;
    }

    public void setJingjieManager(Z_Jingjie_Manager jingjiemanager)
    {
        jingjie_manager = jingjiemanager;
    }


    public void playerTaskUpdata()
    {
        if (getPlayer_QuestInfo() == null)
        {
            return;
        }

        // Passes the shared instance from getInstants, not this, to detectedTask; the two differ
        // only when this manager was constructed separately.
        getPlayer_QuestInfo().detectedTask(getInstants());
    }

    public PlayerMailManager getPlayer_mail_manager()
    {
        return playermail_manager;
    }

    public void setPlayer_mail_manager(PlayerMailManager player_mail_manager)
    {
        this.playermail_manager = player_mail_manager;
    }

    public Z_Player_SceneInfo getPlayer_SceneInfo()
    {
        return player_scene_info;
    }

    public void setPlayer_SceneInfo(Z_Player_SceneInfo player_scene_info)
    {
        this.player_scene_info = player_scene_info;
    }

    private G_LevelStateDataControl m_cLevelStateData;

    public G_LevelStateDataControl getLevelStateData()
    {
        return m_cLevelStateData;
    }

    public void setLevelStateData(G_LevelStateDataControl m_cLevelStateData)
    {
        this.m_cLevelStateData = m_cLevelStateData;
    }

    private SL_Player_TradeInfoManager m_cTradeInfoManager;

    public SL_Player_TradeInfoManager getPlayerTradeInfoManager()
    {
        return m_cTradeInfoManager;
    }

    public void setPlayerTradeInfoManager(SL_Player_TradeInfoManager m_cTradeInfoManager)
    {
        this.m_cTradeInfoManager = m_cTradeInfoManager;
    }

    // The workshop's synthesis (GongFang): its requests and the PlayerStateDiagram replies.
    private SL_StateDiagramAllInfoManager m_cStateDiagramAllInfoManager;

    public SL_StateDiagramAllInfoManager getStateDiagramAllInfoManager()
    {
        return m_cStateDiagramAllInfoManager;
    }

    public void setplayerguild(C_Player_GuildInfo guild)
    {
        player_guild = guild;
    }

    public C_Player_GuildInfo getplayerguild()
    {
        return player_guild;
    }

    public ArrayList getTempInfoList()
    {
        // Returns the actor's buff list when an actor is attached, otherwise temp_info_list. The
        // add, update and clear methods here always work on temp_info_list, so a caller may see a
        // different list from the one those methods change.
        if (actor_control != null)
        {
            return actor_control.buffManager.buffList;
        }
        return temp_info_list;
    }

    public bool isHaveThisStateInTempInfoList(int kind2)
    {
        // Searches temp_info_list only. It returns true on the first entry of the kind, including
        // one whose time is zeroed but not yet removed.
        foreach (Z_Temp_StateInfo temp in temp_info_list)
        {
            if (temp.data.getKind2() == kind2)
            {
                return true;
            }
        }
        return false;
    }

    public void StandClear8Ti()
    {
        // While any kind-29 entry is listed, the flag is left alone; otherwise the flag that kinds
        // 29, 41, 48 and 49 set is cleared. An expired kind-29 entry with zeroed time still blocks
        // the clear until UpdateTempStateInfo removes it.
        if (temp_info_list != null)
        {
            foreach (Z_Temp_StateInfo temp in temp_info_list)
            {
                if (temp.data.getKind2() == 29)
                {
                    return;
                }
            }
        }
        getPlayer_fight_battleValue().ClearSpecialState(268435456L);
    }

    /// <summary>
    /// 添加当前状态信息
    /// </summary>
    public void AddTempState(string add_pid, int state_id)
    {
        Z_State_data_info data = Z_State_data_control.getInstants().GetDataByID(state_id);

        // Uses the level stored with the state's data and discards the result, so a resisted state
        // fails silently.
        AddTempStateInfo(add_pid, state_id, data.getLv());
    }

    /// <summary>
    /// Returns false only when the resistance roll rejects the state; otherwise it refreshes a
    /// matching entry or appends a new one and returns true. The entry effects below run before the
    /// duplicate search, so refreshing a kind-24 state replays its state change and stun animation.
    /// </summary>
    public bool AddTempStateInfo(string add_pid, int id, int lv, float attacker_damage = 0, float m_time = 0, float m_attrubuit = 0)
    {
        Z_Temp_StateInfo temp_info = new Z_Temp_StateInfo();
        temp_info.Init(add_pid, id, lv, m_time, m_attrubuit, attacker_damage, getPlayer_fight_battleValue().getMdef());//创建一个临时信息

        if (IsCanAddStateInfo(temp_info))
        {
            // Marks a change on the press controller's collider manager whenever the roll passes,
            // even when only an existing entry is refreshed.
            press_controller.collider_manager.my_temp_info_change = true;
            //处理一些自身无法恢复的状态
            if (temp_info.data.getKind2() == 24)
            {
                // Kind 24 enters player state 76; the flag its expiry clears is not set in this
                // method.
                press_controller.ChangePlayerState(76, 0, string.Empty);
                press_controller.animator_controller.PlayAni("stun");
            }
            else if (temp_info.data.getKind2() == 28)
            {
                getPlayer_fight_battleValue().SetSpecialState(134217728L);
            }
            else if (temp_info.data.getKind2() == 29)
            {
                getPlayer_fight_battleValue().SetSpecialState(268435456L);
            }
            else if (temp_info.data.getKind2() == 41)
            {
                press_controller.ChangePlayerState(78, 0, string.Empty);
                press_controller.collider_manager.SetMyColor(Const.Color_8Ti, temp_info.time);
            }
            else if (temp_info.data.getKind2() == 48)//变身
            {
                press_controller.collider_manager.BianShen(getPlayeInfo().getProfession());
                getPlayer_fight_battleValue().SetSpecialState(268435456L);
            }
            else if (temp_info.data.getKind2() == 49)
            {
                press_controller.ChangePlayerSpecialState(1);
                getPlayer_fight_battleValue().SetSpecialState(268435456L);
                press_controller.ChangePlayerState(0, 0, string.Empty);
            }
            //查找一下，是否已经存在了
            bool is_have = false;
            for (int i = 0; i < temp_info_list.Count; i++)
            {

                Z_Temp_StateInfo checkInfo = (Z_Temp_StateInfo)temp_info_list[i];

                // A match needs the same id plus either the same source ID or data with exist 0.
                // The same id from another source with exist non-zero falls through and is
                // appended as a separate entry.
                if (checkInfo.id == temp_info.id)
                {
                    if (checkInfo.Add_Pid.Equals(temp_info.Add_Pid) || checkInfo.data.getExist() == 0)//相同施加者
                    {
                        // Kinds 1 and 2 gain a stack through AddCeng. Each match has its time
                        // reset to the new entry's time, not extended, and the new object is
                        // dropped.
                        if (checkInfo.data.getKind2() == 1 || checkInfo.data.getKind2() == 2)
                        {
                            checkInfo.AddCeng();
                        }

                        checkInfo.time = temp_info.time;

                        // A refresh does not raise isUpdateFightBattleValue, so no battle value
                        // recalculation follows it.
                        is_have = true;
                        Const.UpdateSelfStateIcon = true;
                        isUpdateMyStateIcon = true;
                        return true;
                    }
                }
            }

            if (!is_have)
            {
                temp_info_list.Add(temp_info);
                // Labelled kinds are 1, 2, 8, 9, 11 to 13, 16 to 26, 30 and 39 to 48. For example,
                // 20 falls in 16 to 26 and is labelled, while 28 and 49 are not.
                if (temp_info.data.getKind2() == 1 ||
                    temp_info.data.getKind2() == 2 ||
                    temp_info.data.getKind2() == 8 ||
                    temp_info.data.getKind2() == 9 ||
                    temp_info.data.getKind2() == 11 ||
                    temp_info.data.getKind2() == 12 ||
                    temp_info.data.getKind2() == 13 ||
                    (temp_info.data.getKind2() >= 16 && temp_info.data.getKind2() <= 26) ||
                    temp_info.data.getKind2() == 30 ||
                    (temp_info.data.getKind2() >= 39 && temp_info.data.getKind2() <= 48))
                {
                    if (!press_controller.isSkillScene)
                    {
                        // The label has the form StateName;<name>;<kind>, so a kind-1 state gives
                        // StateName;<name>;1. No label is set in skill scenes.
                        press_controller.collider_manager.SetMyActorLabel("StateName;" + temp_info.data.getStatename() + ";" + temp_info.data.getKind2());
                    }
                }
                Const.UpdateSelfStateIcon = true;
                Const.UpdateTeamStateIcon = true;
                isUpdateFightBattleValue = true;
                isUpdateMyStateIcon = true;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 按状态位清除对应类型的临时状态
    /// </summary>
    public void ClearClientState(long state)
    {
        // Only kinds 1 to 41 are tested. For example, state 4 has bit 1<<2 set, so kind-3 entries
        // are zeroed. Zeroing instead of removing keeps the list intact during iteration and lets
        // the next update run the kind's exit steps.
        foreach (Z_Temp_StateInfo temp in temp_info_list)
        {
            int kind2 = temp.data.getKind2();
            //状态位为 int 移位结果，类型 32 以上循环回低位
            if (kind2 >= 1 && kind2 <= 41 && (state & (1 << (kind2 - 1))) != 0)
            {
                temp.time = 0;
            }
        }
    }

    /// <summary>
    /// 清除制定key状态
    /// </summary>
    public void ClearTempStateInfoByID(int id)
    {
        // Zeroes every entry with this id, whichever player applied it; removal and exit steps
        // follow on the next UpdateTempStateInfo.
        foreach (Z_Temp_StateInfo temp in temp_info_list)
        {
            if (temp.id == id)
            {
                temp.time = 0;
            }
        }
    }

    public void ClearTempStateGeDang()
    {
        // Ends kind-41 states; their expiry restores state 0 only if playerState is not 79 at
        // update time.
        foreach (Z_Temp_StateInfo temp in temp_info_list)
        {
            if (temp.data.getKind2() == 41)
            {
                temp.time = 0;
            }
        }
    }

    public void ClearTempInfoList()
    {
        // Entries stay listed with zero time, so each one's exit steps still run on the next
        // update.
        foreach (Z_Temp_StateInfo temp in temp_info_list)
        {
            temp.time = 0;
        }
    }
    public void ClearGoodTempInfoList()
    {
        // Kinds 15 and below count as good and those above 15 as bad, so kind 15 is cleared here
        // and kind 16 by ClearBadTempInfoList.
        ArrayList goods = new ArrayList();

        foreach (Z_Temp_StateInfo temp in temp_info_list)
        {
            if (temp.data.getKind2() <= 15)
            {
                goods.Add(temp);
            }
        }

        foreach (Z_Temp_StateInfo temp in goods)
        {
            temp.time = 0;
        }
    }
    public void ClearBadTempInfoList()
    {
        ArrayList goods = new ArrayList();

        foreach (Z_Temp_StateInfo temp in temp_info_list)
        {
            if (temp.data.getKind2() > 15)
            {
                goods.Add(temp);
            }
        }

        foreach (Z_Temp_StateInfo temp in goods)
        {
            temp.time = 0;
        }
    }

    /// <summary>
    /// 清楚所有临时状态
    /// </summary>
    public void ClearAllInfo()
    {
        // Zeroing and then clearing at once means UpdateTempStateInfo never sees these entries, so
        // their exit steps, such as clearing flags or releasing the kind-30 move lock, do not run.
        ClearTempInfoList();
        temp_info_list.Clear();
        // Also drops the fight battle value's link to another player's manager and resets its
        // first-init flag for that HP.
        getPlayer_fight_battleValue().other_player_manager = null;
        getPlayer_fight_battleValue().isFirstInitOtherHp = false;
    }

    /// <summary>
    /// 是否可以添加临时状态
    /// </summary>
    public bool IsCanAddStateInfo(Z_Temp_StateInfo temp_info)
    {
        // Server modes 1 and 3 accept every state without a roll.
        if (BattleZoneManager.getInstants().isServerMode == 1 ||
            BattleZoneManager.getInstants().isServerMode == 3)
        {
            return true;
        }

        // One roll serves whichever resist applies, and a state is rejected when that resist is
        // strictly greater than the roll. With Dsdk 30, a kind-24 state is rejected on a roll of
        // 25 and accepted on 30.
        int temp_rand = (int)Z_Tools.getRandomATOB(0, 100);

        // Kinds 20, 24 and 30 test Dsdk; kinds 1, 2 and 19 test Jydk; kinds 16, 17, 18, 23 and 25
        // test Fmdk. Every other kind is accepted.
        if (temp_info.data.getKind2() == 24 ||
            temp_info.data.getKind2() == 30 ||
            temp_info.data.getKind2() == 20)

        {
            if (getPlayer_fight_battleValue().getDsdk() > temp_rand)
            {
                return false;
            }
        }
        else if (temp_info.data.getKind2() == 2 ||
                temp_info.data.getKind2() == 1 ||
                temp_info.data.getKind2() == 19)
        {
            if (getPlayer_fight_battleValue().getJydk() > temp_rand)
            {
                return false;
            }
        }
        else if (temp_info.data.getKind2() == 18 ||
                temp_info.data.getKind2() == 17 ||
                temp_info.data.getKind2() == 16 ||
                temp_info.data.getKind2() == 25 ||
                temp_info.data.getKind2() == 23)
        {
            if (getPlayer_fight_battleValue().getFmdk() > temp_rand)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 更新当前临时信息
    /// </summary>
    public void UpdateTempStateInfo(Z_Collider_Manager collider_manager)
    {
        // Reset at the start of each pass, so it holds only this pass's expired entries.
        if (temp_cut_info.Count > 0)
        {
            temp_cut_info.Clear();
        }

        if (temp_info_list.Count <= 0)
        {
            // With no timed states listed, the special state is set to 0 through ClearSpecial on
            // every update.
            ClearSpecial();
        }
        else
        {
            foreach (Z_Temp_StateInfo tempstate in temp_info_list)
            {
                // Time is advanced before the expiry test, so a time zeroed by a Clear method is
                // caught on this same pass.
                tempstate.UpdateTime();

                // Any time at or below 0.1 counts as expired, so a remaining 0.08 ends now.
                if (tempstate.time <= 0.1f)
                {
                    //有临时状态清除
                    press_controller.collider_manager.my_temp_info_change = true;
                    if (tempstate.data.getKind2() == 24)
                    {
                        getPlayer_fight_battleValue().ClearSpecialState(8388608L);
                        press_controller.ChangePlayerState(0, 0, string.Empty);
                    }
                    else if (tempstate.data.getKind2() == 28)
                    {
                        getPlayer_fight_battleValue().ClearSpecialState(134217728L);
                    }
                    else if (tempstate.data.getKind2() == 29)
                    {
                        getPlayer_fight_battleValue().ClearSpecialState(268435456L);
                    }
                    else if (tempstate.data.getKind2() == 30)
                    {
                        // Kind 30 undoes its freeze: it restores the stored animation speed,
                        // releases the force move lock and returns to state 0.
                        press_controller.animator_controller.SetPlayerAnimSpeed(temp_state_noani_speed);
                        getForceManager().setLockedMove(false);
                        press_controller.ChangePlayerState(0, 0, string.Empty);
                    }
                    else if (tempstate.data.getKind2() == 41)
                    {
                        if (playerState != 79)
                        {
                            getPlayer_fight_battleValue().ClearSpecialState(268435456L);
                            press_controller.ChangePlayerState(0, 0, string.Empty);
                        }
                    }
                    else if (tempstate.data.getKind2() == 48)
                    {
                        getPlayer_fight_battleValue().ClearSpecialState(268435456L);
                    }
                    else if (tempstate.data.getKind2() == 49)
                    {
                        press_controller.ChangePlayerSpecialState(0);
                        getPlayer_fight_battleValue().ClearSpecialState(268435456L);
                        press_controller.ChangePlayerState(0, 0, string.Empty);
                    }

                    temp_cut_info.Add(tempstate);
                }
            }
        }

        //需要清除状态信息
        foreach (Z_Temp_StateInfo delete in temp_cut_info)
        {
            // Removal runs after the scan, and each removal raises the recalculation and icon
            // flags.
            temp_info_list.Remove(delete);
            isUpdateFightBattleValue = true;
            isUpdateMyStateIcon = true;
        }

        //检查是是否需要重新计算BattleValue
        if (isUpdateFightBattleValue)
        {
            // This recalculation also covers the flag raised by AddTempStateInfo for new entries,
            // and it runs at most once per update.
            Const.UpdateSelfStateIcon = true;
            Const.UpdateTeamStateIcon = true;
            getPlayer_fight_battleValue().CalculateBattleValue(this, 1);
            isUpdateFightBattleValue = false;
        }

        //将需要持续增加魔法以及血量的人进行处理
        foreach (Z_Temp_StateInfo temp in temp_info_list)
        {
            // This loop runs after removal, so flags for kinds still listed are set again on each
            // update. If one kind-29 entry expired and cleared the shared flag while another
            // kind-29 or kind-41 entry remains, the flag is restored here. Kinds 1 to 5 set flags
            // 1, 2, 4, 8 and 16.
            if (temp.data.getKind2() == 1)
            {
                getPlayer_fight_battleValue().SetSpecialState(1L);

                // A tick fires once rate_time reaches the data's rate. Subtracting the rate keeps
                // the remainder, and at most one tick fires per update: with rate 1.0 and
                // rate_time 2.3, one tick leaves 1.3 and the next update fires again.
                if (temp.rate_time >= temp.data.getRate())
                {
                    temp.rate_time -= temp.data.getRate();
                    int add_hp = 0;
                    // Types 0 and 2 use the value as a flat amount; any other type treats it as a
                    // fraction of max HP. Type 1 with value 0.05 and max HP 2000 gives -100; with
                    // 0.0512 it gives -102.4, truncated to -102.
                    if (temp.GetAddAttrubuitType() == 0 || temp.GetAddAttrubuitType() == 2)
                    {
                        add_hp = (int)-(temp.GetAddAttrubuit());
                    }
                    else
                    {
                        add_hp = (int)-(GetMaxHp() * temp.GetAddAttrubuit());
                    }

                    // Kinds 1 to 3 pass a negative amount with -direction to the collider manager
                    // given as argument, not to press_controller's; only the code 2, 3 or 4
                    // differs between them.
                    collider_manager.HPLogic(add_hp, 2, -direction);
                }
            }
            else if (temp.data.getKind2() == 2)
            {
                getPlayer_fight_battleValue().SetSpecialState(2L);

                if (temp.rate_time >= temp.data.getRate())
                {
                    temp.rate_time -= temp.data.getRate();
                    int add_hp = 0;
                    if (temp.GetAddAttrubuitType() == 0 || temp.GetAddAttrubuitType() == 2)
                    {
                        add_hp = (int)-(temp.GetAddAttrubuit());
                    }
                    else
                    {

                        add_hp = (int)-(GetMaxHp() * temp.GetAddAttrubuit());
                    }

                    collider_manager.HPLogic(add_hp, 3, -direction);
                }
            }
            else if (temp.data.getKind2() == 3)
            {
                getPlayer_fight_battleValue().SetSpecialState(4L);

                if (temp.rate_time >= temp.data.getRate())
                {
                    temp.rate_time -= temp.data.getRate();
                    int add_hp = 0;
                    if (temp.GetAddAttrubuitType() == 0 || temp.GetAddAttrubuitType() == 2)
                    {
                        add_hp = (int)-(temp.GetAddAttrubuit());
                    }
                    else
                    {

                        add_hp = (int)-(GetMaxHp() * temp.GetAddAttrubuit());
                    }

                    collider_manager.HPLogic(add_hp, 4, -direction);
                }
            }
            else if (temp.data.getKind2() == 4)
            {
                getPlayer_fight_battleValue().SetSpecialState(8L);

                if (temp.rate_time >= temp.data.getRate())
                {
                    temp.rate_time -= temp.data.getRate();
                    int add_hp = 0;
                    if (temp.GetAddAttrubuitType() == 0 || temp.GetAddAttrubuitType() == 2)
                    {
                        // Kind 4 uses the positive amount and the unnegated direction, with code
                        // 5.
                        add_hp = (int)(temp.GetAddAttrubuit());
                    }
                    else
                    {
                        add_hp = (int)(GetMaxHp() * temp.GetAddAttrubuit());
                    }

                    collider_manager.HPLogic(add_hp, 5, direction);
                }
            }
            else if (temp.data.getKind2() == 5)
            {
                getPlayer_fight_battleValue().SetSpecialState(16L);

                if (temp.rate_time >= temp.data.getRate())
                {
                    temp.rate_time -= temp.data.getRate();
                    int add_sp = 0;
                    if (temp.GetAddAttrubuitType() == 0 || temp.GetAddAttrubuitType() == 2)
                    {
                        add_sp = (int)(temp.GetAddAttrubuit());
                    }
                    else
                    {
                        // Kind 5 scales by max SP but is still sent through HPLogic, with code 6.
                        add_sp = (int)(GetMaxSp() * temp.GetAddAttrubuit());
                    }

                    collider_manager.HPLogic(add_sp, 6, direction);
                }
            }
            else if (temp.data.getKind2() == 28)
            {
                getPlayer_fight_battleValue().SetSpecialState(134217728L);
            }
            else if (temp.data.getKind2() == 29 || temp.data.getKind2() == 41)
            {
                getPlayer_fight_battleValue().SetSpecialState(268435456L);
            }
            else if (temp.data.getKind2() == 30)
            {
                // While a kind-30 state lasts and death has not started, movement stays locked and
                // animation frozen on every update. Once isStartDead is set, both are released.
                if (!collider_manager.isStartDead)
                {
                    getForceManager().setLockedMove(true);
                    press_controller.animator_controller.SetPlayerAnimSpeed(0);
                }
                else
                {
                    getForceManager().setLockedMove(false);
                    press_controller.animator_controller.SetPlayerAnimSpeed(temp_state_noani_speed);
                }
            }
            else if (temp.data.getKind2() == 37)
            {
                int add_hp = 0;
                if (temp.GetAddAttrubuitType() == 0 || temp.GetAddAttrubuitType() == 2)
                {
                    add_hp = (int)(temp.GetAddAttrubuit());
                }
                else
                {
                    // Kind 37 scales by max HP and subtracts from it. It runs on every update
                    // with no rate check.
                    add_hp = (int)(GetMaxHp() * temp.GetAddAttrubuit());
                }

                // The amount is truncated before it is subtracted, so type 1 with value 0.1 and
                // max HP 1234 lowers max HP by 123 on this update.
                getPlayer_fight_battleValue().AddMaxHp(-add_hp);
            }
        }
    }

    public void ClearSpecial()
    {
        // Needs press_controller; UpdateTempStateInfo calls this on every update while the list is
        // empty.
        press_controller.ChangePlayerSpecialState(0);
    }

    public void GetEquipTaoNum(itemObject io)
    {
    }

    /// <summary>
    /// 根据套装id获得当前穿戴的数量
    /// </summary>
    public int GetTaoNumByTaoID(int target_tao_id)
    {
        //~ 统计当前装备的套装数量
        if (getPlayer_ItemInfo() == null)
        {
            return 0;
        }

        // Only item info is null-checked, so basic info must be set. Empty slots and prop IDs that
        // item info cannot resolve are skipped.
        String[] player_equip = getPlayeInfo().getEquip();

        ArrayList player_equip_list = new ArrayList();
        for (int i = 0; i < player_equip.Length; i++)
        {
            if (!string.IsNullOrEmpty(player_equip[i]))
            {
                itemObject tempEquip = getPlayer_ItemInfo().GetItemObjectByPropID(player_equip[i]);
                if (tempEquip == null)
                {
                    continue;
                }
                // Each resolved piece must hold a Z_Equip or the cast throws. Its init runs with
                // the star and enchant values as a side effect of counting.
                Z_Equip z_equip = (Z_Equip)tempEquip.Item;
                z_equip.init(tempEquip.nStar, tempEquip.nEnchantRate, null);
                player_equip_list.Add(tempEquip);
            }
        }

        int fit_num = 0;
        for (int i = 0; i < player_equip_list.Count; i++)
        {
            itemObject io = (itemObject)player_equip_list[i];
            Z_Equip_data zed = (Z_Equip_data)io.Data;
            int player_tao = 0;
            // Int32.Parse throws FormatException on a non-numeric tao id. Pieces with tao ids 5, 5
            // and 7 and a target of 5 give 2.
            player_tao = Int32.Parse(zed.getTaoid());

            //匹配相同ＩＤ
            if (player_tao == target_tao_id)
            {
                fit_num++;
            }
        }
        return fit_num;
    }




    /// <summary>
    /// 设置当前使用技能
    /// </summary>
    public bool SetCurrentUseSkill(int index, int skill_id)
    {
        // Returns false without writing when the index is not below current_can_use_skill_num; a
        // count of 4 rejects index 4. Only that upper bound is checked, so the index must also be
        // a valid position in current_use_skill_ids.
        if (index < use_skill.current_can_use_skill_num)
        {
            use_skill.current_use_skill_ids[index] = skill_id;
            return true;
        }
        return false;
    }

    public void ClearCurrentUseSkill(int index)
    {
        // Writes 0 with no range check, so the index must be valid for current_use_skill_ids.
        use_skill.current_use_skill_ids[index] = 0;
    }


    public void saveToDB()
    {
    }

    public void loadFormDB()
    {
    }
}

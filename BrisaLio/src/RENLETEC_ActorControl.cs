/// <summary>
/// Runs one battle actor (a player, an AI enemy or a trailer-driven object): it sets the actor up
/// from monster or player data, drives a per-frame state machine keyed on the numeric currentState
/// and on animation completion, and handles hits, death, revival and arena results. Both set-up
/// paths call InitCommon first, which creates the collider manager, UI and tao helpers that every
/// later step reads. Each frame, updataLogic fills controlCommand from input or AI, then
/// stateUpdata consumes it, and float time, UI, tao timers, cooldowns, buffs, movement and PK
/// checks follow in a fixed order. Hits enter through reciveCollider, which chains hitEffect,
/// damage from battleValue, force moves, colliderChangestateMode and a hit pause. SetActorDead sets
/// HP to 0 and starts the 500 death states that stateUpdata walks through 510, 515 and 520, while
/// saveData and getData share one fixed field order for network sync.
/// </summary>
public class RENLETEC_ActorControl : RENLETEC_ActorBasic
{
    public bool isActive;

    public bool isLeave;

    /// <summary>
    /// Found by InitCommon on this transform, then any child, then the first child. setTransform
    /// re-reads it from the new transform only. hitEffect takes the hit tint colour from it.
    /// </summary>
    public Z_Collider_Manager collider_manager;

    /// <summary>
    /// Created in InitCommon. updataLogic advances its timers every frame, and hitEffect runs its
    /// hit logic when this actor is self.
    /// </summary>
    public RENLETEC_ActorControl_TaoInfo tao_info;

    /// <summary>
    /// Read from the AI model variable DeadAnim. In SetActorDead only the exact text "true" makes a
    /// grounded death play DeadOnGround instead of a knock-back.
    /// </summary>
    public string DeadAnim = string.Empty;

    /// <summary>
    /// Comes from the AI model variable "halo" and is turned into an empty string when that
    /// variable is missing.
    /// </summary>
    public string Halo = string.Empty;

    public bool StayOutSide;

    /// <summary>
    /// Raw AI-model text. It only feeds isLockDirection and is normalized to an empty string when
    /// missing.
    /// </summary>
    public string LockDirection = string.Empty;

    public bool isLockDirection;

    public string halo;

    /// <summary>
    /// Parsed from the monster's sprite type text in initEnemyControl. A non-numeric value throws
    /// there.
    /// </summary>
    public int enemy_sprite_type;

    /// <summary>
    /// Set when the sprite type divided by 10 is 103, 104 or 105. SetActorDead uses it to count
    /// boss kills and play the boss kill sound.
    /// </summary>
    public bool enemy_isBoss;

    public int enemy_id;

    /// <summary>
    /// Seconds spent above y = 0, kept by updataFloat. reciveCollider compares it with 7.
    /// </summary>
    public float floatTime;

    /// <summary>
    /// Set for sprite types 2010 to 2019 or exactly 202, and for the special drop in SetActorDead.
    /// It changes the 500, 510 and 515 death handling in stateUpdata.
    /// </summary>
    public bool isNoForceMoveMonster;

    /// <summary>
    /// Filled from the AI model's DeadCall variable. It is set to null before parsing, so it stays
    /// null when there is no DeadCall or the probability roll fails.
    /// </summary>
    public string DeadCallEnemyID = string.Empty;

    public string GetUpBullet = string.Empty;

    /// <summary>
    /// A skill command seen during attack state 20. It is held here until the attack reaches its
    /// cancel frame, then copied back into controlCommand and cleared.
    /// </summary>
    public int nextSkillCommand;

    /// <summary>
    /// Seconds since the last recorded combo step. stateUpdata adds deltaTime each frame and resets
    /// it to 0 when a step is recorded. The start value 99 is already past the 0.5 s window.
    /// </summary>
    public float lastAttackTime = 99.0f;

    /// <summary>
    /// Name of the attack state that the next attack press continues with. stateUpdata clears it
    /// once lastAttackTime passes 0.5 s.
    /// </summary>
    public string lastAttackName = string.Empty;

    /// <summary>
    /// Most recent attack collider that reached this actor. It is stored before hitEffect runs.
    /// </summary>
    private RENLETEC_ColliderBox last_attack_box;

    /// <summary>
    /// Direction of the attacker on the last damaging hit. A zero-damage popup reuses whatever
    /// value was stored before.
    /// </summary>
    private int hit_direction;

    /// <summary>
    /// When true, SetActorDead skips drops, kill counters, quest and activity events and the
    /// dead-actor record for an enemy in server mode 0. The enemy id is still added to
    /// deadEnemyList.
    /// </summary>
    public bool dontDrop;

    /// <summary>
    /// reborn resets this to 0.
    /// </summary>
    public int dead_type;

    /// <summary>
    /// Target text from the AI model variable "target". A missing value becomes an empty string.
    /// </summary>
    public string targetType = string.Empty;

    public bool isCutHp = true;

    /// <summary>
    /// When false, reciveCollider returns before any check, effect or damage.
    /// </summary>
    public bool canBeHit = true;

    /// <summary>
    /// Written on every canbeChangeSkill call, so it reflects only the last slot checked.
    /// </summary>
    public int canbt_change_skill_type;

    /// <summary>
    /// Arena result, set through PK_State. The three success values are handled alike everywhere in
    /// this class.
    /// </summary>
    public RENLETEC_ActorControl.PK_STATE pk_state;

    /// <summary>
    /// Set by PlayPKFailAnimCol. Nothing in this class clears it.
    /// </summary>
    public bool isPKFail;

    /// <summary>
    /// Latched true by UpdatePKState once a result has settled. Nothing in this class resets it, so
    /// it latches once per actor.
    /// </summary>
    private bool isPKResult;

    /// <summary>
    /// Countdown in seconds that UpdatePKState runs in server mode 3. PK_State restarts it at 2.
    /// </summary>
    private float result_time = 2.0f;

    /// <summary>
    /// Victory effect instance. UpdatePKSucAnim creates it once and reuses it on later success
    /// requests.
    /// </summary>
    private UnityEngine.Transform arena_suc_eff_tran;

    private bool isPKSucEnd;

    private bool isPKFailEnd;

    private bool isPKEnd;

    /// <summary>
    /// One-shot request flag. The play methods set it, and UpdatePKSucAnim consumes it on the next
    /// frame in server mode 0 or 3.
    /// </summary>
    private bool isStartPlayPKAnim;

    /// <summary>
    /// Set to 1.6 by both play methods. The success branch of UpdatePKSucAnim subtracts deltaTime
    /// from it.
    /// </summary>
    private float StartPlayPKAnim_time = 0f;

    /// <summary>
    /// Shared set-up for players and enemies. Both init paths call it first so that the collider
    /// manager, UI and tao helpers exist before AI, skills or battle values are touched.
    /// </summary>
    public void InitCommon()
    {
        this.collider_manager = myTransform.GetComponent<Z_Collider_Manager>();
        // The search widens in steps: components on this transform, then any descendant, then the
        // first child directly.
        if (this.collider_manager == null && myTransform != null)
        {
            this.collider_manager = myTransform.GetComponentInChildren<Z_Collider_Manager>();
            if (this.collider_manager == null)
            {
                this.collider_manager = myTransform.GetChild(0).GetComponent<Z_Collider_Manager>();
            }
        }

        if (this.collider_manager != null)
        {
            // Init_RENLETEC gives the manager a reference back to this actor.
            this.collider_manager.Init_RENLETEC(this);
        }

        // The UI is created here. setTransform later points it at a new transform.
        this.actor_control_ui = new RENLETEC_ActorControlUI();
        this.actor_control_ui.InitCommon(this);
        this.tao_info = new RENLETEC_ActorControl_TaoInfo();
        this.tao_info.Init(this);
        // current_skill_main_s1s2 is reset to the pair [100, 0]. The same list is passed to
        // CreatBullet for tao bullets and for the death bullet.
        this.current_skill_main_s1s2.Clear();
        this.current_skill_main_s1s2.Add(100.0f);
        this.current_skill_main_s1s2.Add(0.0f);
    }

    /// <summary>
    /// Creates a new AI controller each call. For enemies enemy_InfoData must already be set,
    /// because InitEnemy reads its model id, and for players the player manager must be set first.
    /// </summary>
    public void initAiControl()
    {
        this.Aicontrol = new RENLETEC.RENLETEC_AIControl();
        // ActorKind below 9 is treated as a player profession. Anything else loads AI by monster
        // model id.
        if (this.ActorKind < 9)
        {
            this.Aicontrol.initPlayer(this.ActorKind, this);
        }
        else
        {
            this.Aicontrol.InitEnemy(this.enemy_InfoData.getModel_ID(), this, string.Empty);
        }
    }

    /// <summary>
    /// Rebinds this actor, its force manager and its UI to another transform. It then re-inits the
    /// collider manager found on that transform itself, without the child search that InitCommon
    /// does.
    /// </summary>
    public void setTransform(UnityEngine.Transform trans)
    {
        this.myTransform = trans;
        this.my_force_manager.myTransform = trans;
        this.actor_control_ui.myTransform = trans;
        this.collider_manager = this.myTransform.GetComponent<Z_Collider_Manager>();
        this.collider_manager.Init_RENLETEC(this);
        // A child named "collider" gets this actor and the isSelf result, so hits on that collider
        // can be traced back to this actor.
        UnityEngine.Transform t = this.myTransform.FindChild("collider");
        if (t != null)
        {
            Z_Collider_Info collider_info = t.GetComponent<Z_Collider_Info>();
            collider_info.actor_basic = this;
            collider_info.isSelf = this.isSelf();
        }
    }

    /// <summary>
    /// Order matters: InitCommon creates the helpers, enemy_InfoData must be set before
    /// initAiControl reads it, and battle values must exist before the initial special state and
    /// skills are set up.
    /// </summary>
    public void initEnemyControl(Monster_Info_Data monsterInfoData)
    {
        this.InitCommon();
        this.enemy_InfoData = monsterInfoData;
        this.initAiControl();
        this.actor_control_ui.InitEnemy();
        // Throws if the sprite type is not numeric. A missing attribute is only logged, and the
        // next line then dereferences it.
        this.enemy_sprite_type = int.Parse(this.enemy_InfoData.getSpirit_type());
        this.enemy_id = this.enemy_InfoData.getID();
        // Attribute data gives the level and values used by initEnemyBattleValue.
        this.enemy_attData = Monster_Attribute_Data_control.getInstants().GetDataByID(this.enemy_InfoData.getAttribute_ID());
        if (this.enemy_attData == null)
        {
            UnityEngine.Debug.LogError("没有找到对应的Monster attribute , attribute id:" + this.enemy_InfoData.getAttribute_ID());
        }

        // The monster's initial camp becomes this actor's team.
        this.team_id = this.enemy_InfoData.getInitial_camp();
        this.battleInfo.initEnemyBattleValue(this.enemy_attData.getLevel(), this, this.enemy_attData);
        // AI-model variables are read only when a model was loaded. Otherwise the string fields
        // keep their initial empty values and DeadCallEnemyID keeps its empty default.
        if (this.Aicontrol != null && this.Aicontrol.AImodel != null)
        {
            this.DeadAnim = this.Aicontrol.AImodel.getVariable("DeadAnim");
            this.Halo = this.Aicontrol.AImodel.getVariable("halo");
            this.LockDirection = this.Aicontrol.AImodel.getVariable("LockDirection");
            this.targetType = this.Aicontrol.AImodel.getVariable("target");
            if (string.IsNullOrEmpty(this.targetType))
            {
                this.targetType = string.Empty;
            }

            // The test is case-sensitive except for the first letter: only "True" or "true" lock
            // the direction, so "TRUE" does not.
            if (this.LockDirection != null)
            {
                if (this.LockDirection.Equals("True") || this.LockDirection.Equals("true"))
                {
                    this.isLockDirection = true;
                }
            }

            this.DeadCallEnemyID = null;
            string deadCallStr = this.Aicontrol.AImodel.getVariable("DeadCall");
            // DeadCall is either one enemy id, or "p,id" which spawns id with probability p (0-1).
            if (deadCallStr != null)
            {
                string[] v_array = deadCallStr.Split(',');
                // For example, "0.3,2001" splits into two fields, so 2001 is stored only when
                // getRandomATOB(0, 1) returns less than 0.3. A single field such as "2001" is
                // stored as it is.
                if (v_array.Length == 1)
                {
                    this.DeadCallEnemyID = this.Aicontrol.AImodel.getVariable("DeadCall");
                }
                else if (v_array.Length > 1)
                {
                    // float.Parse throws when the first field is not a number.
                    float probability = float.Parse(v_array[0]);
                    if (Z_Tools.getRandomATOB(0.0f, 1.0f) < probability)
                    {
                        this.DeadCallEnemyID = v_array[1];
                    }
                }
            }

            string temp = this.Aicontrol.AImodel.getVariable("StayOutside");
            this.GetUpBullet = this.Aicontrol.AImodel.getVariable("GetUpBullet");
            if (temp == null)
            {
                temp = string.Empty;
            }

            // Missing variables become empty strings, so later Equals calls on these fields do not
            // throw.
            if (this.LockDirection == null)
            {
                this.LockDirection = string.Empty;
            }

            if (this.GetUpBullet == null)
            {
                this.GetUpBullet = string.Empty;
            }

            if (this.Halo == null)
            {
                this.Halo = string.Empty;
            }
        }

        // The checks run in order, so the exact types 1011 to 1013 and the 102x group match before
        // the boss groups. For example, 1035 / 10 = 103 makes a boss, and 2015 / 10 = 201 makes a
        // no-force-move monster.
        int spriec_type = int.Parse(this.enemy_InfoData.getSpirit_type());
        if (spriec_type == 1011)
        {
        }
        else if (spriec_type == 1012)
        {
        }
        else if (spriec_type == 1013)
        {
        }
        else if (spriec_type / 10 == 102)
        {
        }
        else if (spriec_type / 10 == 103 || spriec_type / 10 == 104 || spriec_type / 10 == 105)
        {
            this.enemy_isBoss = true;

            // Monster id 1100005 is marked as a boss, but the boss-coming banner is not shown for
            // it.
            if (this.enemy_InfoData.getID() != 1100005)
            {
                Z_FightUI_BossComing.Show(0);
            }
        }
        else if (spriec_type / 10 == 201 || spriec_type == 202)
        {
            // Integer division groups types 2010 to 2019 here, and type 202 is matched by its
            // whole value.
            this.isNoForceMoveMonster = true;
        }

        this.UpdateEnemy8Ti();
        this.skillMain.InitEnemy(this.enemy_InfoData.enemy_kind);
        // Skill resources are not loaded in the teaching level.
        if (!G_GameDataCentre.IsTeachLevel())
        {
            this.skillMain.InitEnemySkillRes();
        }
    }

    /// <summary>
    /// Writes position, name, state name, command, team, p_id, kind and type, in that order.
    /// getData must read the same order.
    /// </summary>
    public void saveData(Sfs2X.Entities.Data.SFSArray sfsa)
    {
        NetworkTransform netTrans = new NetworkTransform();
        // Only the local position is sent, and getData writes it back to localPosition.
        netTrans.position = myTransform.localPosition;
        netTrans.toSFSArray(sfsa);

        sfsa.AddUtfString(this.actorName);
        sfsa.AddUtfString(this.currentStateName);
        // Command 4 is sent as 3. The field order must match getData exactly.
        if (this.controlCommand == 4)
        {
            sfsa.AddInt(3);
        }
        else
        {
            sfsa.AddInt(this.controlCommand);
        }
        
        sfsa.AddInt(this.team_id);
        sfsa.AddUtfString(this.p_id);
        sfsa.AddInt(this.ActorKind);
        sfsa.AddInt(this.ActorType);
    }

    /// <summary>
    /// Reads the fields in the same order saveData writes them and returns the next index.
    /// </summary>
    public int getData(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        NetworkTransform netTrans = new NetworkTransform();
        // formSFSArray reads the transform fields starting at index and returns the index that
        // follows them.
        index = netTrans.formSFSArray(sfsa, index);
        myTransform.localPosition = netTrans.position;
        actorName = sfsa.GetUtfString(index++);
        currentStateName = sfsa.GetUtfString(index++);
        // A sender in command 4 arrives here as 3, so command 4 is never restored from the
        // network.
        controlCommand = sfsa.GetInt(index++);
        team_id = sfsa.GetInt(index++);
        p_id = sfsa.GetUtfString(index++);
        ActorKind = sfsa.GetInt(index++);
        ActorType = sfsa.GetInt(index++);
        
        return index;
    }

    /// <summary>
    /// Sets up a player actor. The player manager must be set right after InitCommon, because AI
    /// init, skill set-up, battle values and the tao bullets all read it.
    /// </summary>
    public void InitPlayerControl(Z_Player_Manager pm, int profession = -1)
    {
        this.InitCommon();
        this.setPlayerManager(pm);
        // Only the default profession (-1) registers this as the manager's own actor. A positive
        // profession sets up skills for that profession.
        if (profession == -1)
        {
            this.getPlayerManager().actor_control = this;
        }

        this.initAiControl();

        if (profession > 0)
        {
            // A positive profession argument overrides the profession stored in the player info. A
            // value of 0 or below uses the stored one.
            this.getPlayerManager().getSkillManager().Init(profession);
        }
        else
        {
            this.getPlayerManager().getSkillManager().Init(this.getPlayerManager().getPlayeInfo().getProfession());
        }

        this.getPlayerManager().getSkillManager().InitPlayerSkillRes();
        // skillMain points to the manager's skill manager object, so later skill calls go through
        // it.
        this.skillMain = this.getPlayerManager().getSkillManager();
        // Battle values are built from the player's actor level.
        this.battleInfo.initPlayerBattleValue(this.getPlayerManager().getPlayeInfo().getActorlv(), this, this.getPlayerManager());
        // This runs after initPlayerBattleValue because the tao bullets read equip_tao_info from
        // the battle values.
        this.InitStartTaoBulletBuff();
        this.actor_control_ui.InitPlayer();
    }

    public void InitStartTaoBulletBuff()
    {
        // Skipped in PAOKU levels. It fires one aoyi bullet for each type-10 tao entry of the
        // equipped set.
        if (Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType)
        {
            return;
        }

        if (this.battleInfo != null && this.battleInfo.battleValue != null && this.battleInfo.battleValue.basicValue != null && this.battleInfo.battleValue.basicValue.equip_tao_info != null)
        {
            // s1s2 is reset to [100, 0] before the bullets are created, the same pair InitCommon
            // sets.
            this.current_skill_main_s1s2.Clear();
            this.current_skill_main_s1s2.Add(100.0f);
            this.current_skill_main_s1s2.Add(0.0f);
            Z_Equip_TaoInfo equip_tao_info = this.battleInfo.battleValue.basicValue.equip_tao_info;
            if (equip_tao_info != null)
            {
                System.Collections.ArrayList temp = equip_tao_info.GetTaoInfosByType(10, false);
                int mm = temp.Count;
                if (mm > 0)
                {
                    for (int m = 0; m < mm; m++)
                    {
                        TaoInfo temp_taoInfo = (TaoInfo)temp[m];
                        // getValue1 of each tao entry is cast to int and used as the bullet id.
                        int asw_id = (int)temp_taoInfo.getValue1();
                        RENLETEC_BulletControl temp_bullet = RENLETEC_WorldManager.getInstance().CreatBullet(asw_id, 1, this, false, this.current_skill_main_s1s2, false, string.Empty);
                        if (temp_bullet != null)
                        {
                            // Each bullet that is created is marked as an aoyi bullet. A null
                            // result from CreatBullet is skipped.
                            temp_bullet.bullet_type = RENLETEC_BulletControl.BULLET_TYPE.BULLET_AOYI;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Per-frame update for trailer-driven actors. It runs trailerStateUpdate instead of
    /// stateUpdata and skips input, AI, UI, tao, cooldown, PK and HP work.
    /// </summary>
    public void updataTrailerLogic()
    {
        this.trailerStateUpdate();
        // The base update runs after the trailer state step and before buffs.
        base.updataLogic();
        if (this.buffManager != null)
        {
            this.buffManager.updataBuff();
        }
    }

    /// <summary>
    /// Per-frame driver. The order matters: input or AI sets controlCommand first, stateUpdata
    /// consumes it, and float time, UI, tao timers, cooldowns, buffs, movement and PK checks
    /// follow.
    /// </summary>
    public virtual void updataLogic()
    {
        if (this.myTransform == null)
        {
            return;
        }

        // When a trailer-controlled object is gone, its trailer resources are released and the
        // update stops.
        if (this.myGameObject == null && this.controlMode == 6)
        {
            UnityEngine.Debug.LogWarning("这里有trailer控制的gameobject消失，我会在这里清理trailer资源");
            RENLETEC_WorldManager.getInstance().clearTrailerRes();
            return;
        }

        // An inactive object skips everything here, including the base update.
        if (!myGameObject.activeSelf)
        {
            return;
        }

        base.updataLogic();
        // In PAOKU levels only the base update runs.
        if (Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType)
        {
            return;
        }

        // Mode 1 reads the local controller, and modes 2 and 5 run AI. Other modes keep the
        // current controlCommand and go straight to the shared steps below.
        if (this.controlMode == 1)
        {
            this.controlCommand = RENLETEC_GameController.getInstance().convertToCommand();
            this.animaChangeDetected();
        }
        else if (controlMode == 2 || controlMode == 5)
        {
            // AI runs only while the actor is alive and Const.GameActorControl is on.
            if (this.Aicontrol != null && !this.isDead() && Const.GameActorControl)
            {
                // A paused world skips the rest of the update for AI actors only.
                if (Const.Pause_Game_World > 0)
                {
                    return;
                }

                this.Aicontrol.UpdateAI();
            }
        }

        this.stateUpdata();
        this.updataFloat();
        if (actor_control_ui != null)
        {
            this.actor_control_ui.UpdateLogic();
        }

        if (tao_info != null)
        {
            this.tao_info.UpdateTaoInfoTime();
        }

        this.UpdateSkillCD();
        if (ActorType == 1)
        {
            this.UdpateEnemy();
        }

        if (this.buffManager != null)
        {
            this.buffManager.updataBuff();
        }

        // States 10 and 111 move by the current command every frame.
        if (currentState == 10 || currentState == 111)
        {
            this.move(this.controlCommand);
        }

        // PK checks run every frame after the state update. Their work is gated on server mode
        // inside each method.
        this.UpdatePKState();
        this.UpdatePKSucAnim();

        // HP and SP are synced only for actors that have a player manager.
        if (this.getPlayerManager() != null)
        {
            if (this.battleInfo != null && this.battleInfo.battleValue != null)
            {
                this.battleInfo.battleValue.UpdateHpSp(this.getPlayerManager());
            }
        }
    }

    public void UdpateEnemy()
    {
    }

    /// <summary>
    /// Applies the monster's initial special state. Values 1 and 3 give the same state, 6 and
    /// others give none, and nothing is applied when dead.
    /// </summary>
    public void UpdateEnemy8Ti()
    {
        // Without monster data nothing is applied.
        if (this.enemy_InfoData != null)
        {
            if (this.enemy_InfoData.getInitial_state() == 1)
            {
                if (!this.isDead())
                {
                    this.buffManager.SetSpecialState(268435456L);
                }
            }
            else if (this.enemy_InfoData.getInitial_state() == 2)
            {
                if (!this.isDead())
                {
                    this.buffManager.SetSpecialState(134217728L);
                }
            }
            else if (this.enemy_InfoData.getInitial_state() == 3)
            {
                if (!this.isDead())
                {
                    this.buffManager.SetSpecialState(268435456L);
                }
            }
            else if (this.enemy_InfoData.getInitial_state() == 4)
            {
                if (!this.isDead())
                {
                    this.buffManager.SetSpecialState(524288L);
                }
            }
            else if (this.enemy_InfoData.getInitial_state() == 5)
            {
                if (!this.isDead())
                {
                    this.buffManager.SetSpecialState(262144L);
                }
            }
            else if (this.enemy_InfoData.getInitial_state() == 7)
            {
                if (!this.isDead())
                {
                    this.buffManager.SetSpecialState(1048576L);
                }
            }
        }
    }

    /// <summary>
    /// Cooldowns tick only for the self actor that has a player manager. This method does not
    /// advance any other actor's cooldowns.
    /// </summary>
    public void UpdateSkillCD()
    {
        if (this.getPlayerManager() != null)
        {
            if (this.isSelf())
            {
                this.getPlayerManager().getUseSkill().UpdateAllUseSkillCD(false);
            }
        }
    }

    /// <summary>
    /// Maps input bits to state changes. 1744828416 is the mask of skill bits, 1024 is attack, and
    /// 15 is the direction bits.
    /// </summary>
    public void animaChangeDetected()
    {
        // From stand (0) or walk (10), skill input wins over attack, and attack wins over
        // movement, because the checks are an else-if chain.
        if (this.currentState == 0 || this.currentState == 10)
        {
            if ((this.controlCommand & 1744828416) != 0)
            {
                this.changePlayerSkill();
            }
            else if ((this.controlCommand & 1024) != 0)
            {
                if (this.currentState != 20)
                {
                    // An attack within 0.5 s of the last one continues its combo step.
                    if (!string.IsNullOrEmpty(this.lastAttackName) && this.lastAttackTime < 0.5f)
                    {
                        // For example, if attack is released at the walk frame of attack01, its
                        // nextName is recorded, and pressing attack 0.3 s later starts that state
                        // instead of attack01.
                        this.changeState(this.lastAttackName);
                    }
                    else
                    {
                        this.changeState("attack01");
                    }
                }
            }
            else if ((this.controlCommand & 15) != 0)
            {
                // Movement starts walk only from stand. An actor already in walk keeps walking.
                if (this.currentState == 0)
                {
                    this.changeState("walk");
                }
            }
        }
        else if (this.currentState == 100 || this.currentState == 20)
        {
            // In skill state 100 or attack state 20, skill input is taken only after flag 16 is
            // set. The state-100 branch of stateUpdata sets that flag.
            if ((this.controlCommand & 1744828416) != 0)
            {
                if ((this.stateFlag & 16) != 0)
                {
                    this.changePlayerSkill();
                }
            }
            else if ((this.controlCommand & 15) != 0)
            {
                // Walking out needs flag 8, which stateUpdata sets in state 20 once the walk frame
                // is reached with attack released.
                if (this.currentState == 20 && (this.stateFlag & 8) != 0)
                {
                    this.changeState("walk");
                }
            }
        }
        else if (this.currentState == 110)
        {
            // In state 110, movement or a skill cancels buff kind 2 id 41 before leaving the
            // state.
            if ((this.controlCommand & 15) != 0)
            {
                this.buffManager.clearbufByKind2(41);
                this.changeState("walk");
            }
            else if ((this.controlCommand & 1744828416) != 0)
            {
                this.buffManager.clearbufByKind2(41);
                this.changeState("stand1");
            }
        }
    }

    /// <summary>
    /// A trailer-only copy of the state machine without damage side effects. Its 510 "Lying" case
    /// does nothing, so trailers stay lying.
    /// </summary>
    public void trailerStateUpdate()
    {
        // In the trailer copy, attacks and skills just return to stand1 when their animation ends,
        // with no combo chaining.
        if (this.currentState == 20)
        {
            if (this.animaControll.isAnimationPlayOver())
            {
                this.changeState("stand1");
            }
        }
        else if (this.currentState == 100)
        {
            if (this.animaControll.isAnimationPlayOver())
            {
                this.changeState("stand1");
            }
        }
        else if (this.currentState == 200)
        {
            // This is the same air-state logic as state 200 in stateUpdata.
            int jumpState = this.my_force_manager.getJumpState();
            string jumpStateName = this.updataJumpState(jumpState);

            if (!string.IsNullOrEmpty(jumpStateName))
            {
                // Moving from one aerial name to another waits for the current animation to
                // finish. Moving from any other name happens at once.
                if (this.currentStateName.Equals("AerialUp")
                    || this.currentStateName.Equals("AerialDown")
                    || this.currentStateName.Equals("AerialUpHit")
                    || this.currentStateName.Equals("AerialDownHit"))
                {
                    if (jumpStateName.Equals("AerialUp")
                        || jumpStateName.Equals("AerialDown")
                        || jumpStateName.Equals("AerialUpHit")
                        || jumpStateName.Equals("AerialDownHit"))
                    {
                        if (this.animaControll.isAnimationPlayOver())
                        {
                            this.changeState(jumpStateName);
                        }
                    }
                    else
                    {
                        this.changeState(jumpStateName);
                    }
                }
                else
                {
                    this.changeState(jumpStateName);
                }
            }
            else
            {
                if (this.currentStateName.Equals("beDown"))
                {
                    if (this.animaControll.isAnimationPlayOver())
                    {
                        this.changeState("Lying");
                    }
                }
                else if (jumpState == 0 && this.StateContinueTime > 0.1f)
                {
                    // After 0.1 s in the state on the ground, an actor that was already grounded
                    // last frame returns to stand1, and one that was still airborne plays beDown.
                    if (this.lastJumpState == 0)
                    {
                        if (this.animaControll.isAnimationPlayOver())
                        {
                            this.changeState("stand1");
                        }
                    }
                    else if (this.lastJumpState > 0)
                    {
                        if (this.animaControll.isAnimationPlayOver())
                        {
                            this.changeState("beDown");
                        }
                    }
                }
            }

            // lastJumpState is stored every frame so the landing check can compare with the
            // previous frame.
            this.lastJumpState = jumpState;
        }
        else if (this.currentState == 210)
        {
            // The get-up chain beDown, Lying, GetUp, stand1 starts only after lyingTime in the
            // state. lyingTime is set by the last hit in reciveCollider.
            if (this.StateContinueTime > this.lyingTime)
            {
                if (this.currentStateName.Equals("beDown"))
                {
                    if (this.animaControll.isAnimationPlayOver())
                    {
                        this.changeState("Lying");
                    }
                }
                else if (this.currentStateName.Equals("Lying"))
                {
                    if (this.animaControll.isAnimationPlayOver())
                    {
                        this.changeState("GetUp");
                    }
                }
                else if (this.currentStateName.Equals("GetUp"))
                {
                    if (this.animaControll.isAnimationPlayOver())
                    {
                        this.changeState("stand1");
                    }
                }
                else
                {
                    if (this.animaControll.isAnimationPlayOver())
                    {
                        this.changeState("GetUp");
                    }
                }
            }
        }
        else if (this.currentState == 500)
        {
            // During the death fall the state number stays 500 while the name changes.
            int jumpState = this.my_force_manager.getJumpState();
            string jumpStateName = this.updataJumpState(jumpState);

            if (!string.IsNullOrEmpty(jumpStateName))
            {
                if (this.currentStateName.Equals("AerialUp")
                    || this.currentStateName.Equals("AerialDown")
                    || this.currentStateName.Equals("AerialUpHit")
                    || this.currentStateName.Equals("AerialDownHit"))
                {
                    if (jumpStateName.Equals("AerialUp") || jumpStateName.Equals("AerialDown") || jumpStateName.Equals("AerialUpHit") || jumpStateName.Equals("AerialDownHit"))
                    {
                        if (this.animaControll.isAnimationPlayOver())
                        {
                            this.changeState(jumpStateName, 500);
                        }
                    }
                    else
                    {
                        this.changeState(jumpStateName, 500);
                    }
                }
                else
                {
                    this.changeState(jumpStateName, 500);
                }
            }
            else
            {
                if (this.currentStateName.Equals("beDown"))
                {
                    if (this.animaControll.isAnimationPlayOver())
                    {
                        this.changeState("Lying", 510);
                        // Returning here skips the lastJumpState store at the end of this branch.
                        return;
                    }
                }
                else if (this.currentStateName.Equals("DeadOnGround"))
                {
                    if (this.animaControll.isAnimationPlayOver())
                    {
                        this.changeState("Lying", 510);
                        return;
                    }
                }
                else if (jumpState == 0 && this.StateContinueTime > 0.1f)
                {
                    if (this.lastJumpState == 0)
                    {
                        // An actor that was grounded from the start of the fall moves to Lying
                        // only once it is dead.
                        if (this.animaControll.isAnimationPlayOver() && this.isDead())
                        {
                            this.changeState("Lying", 510);
                            return;
                        }
                    }
                    else if (this.lastJumpState > 0)
                    {
                        if (this.animaControll.isAnimationPlayOver())
                        {
                            this.changeState("beDown", 500);
                        }
                    }
                }
            }

            this.lastJumpState = jumpState;
        }
        else if (this.currentState == 510)
        {
            // In 510, beDown still finishes into Lying, and no trailer step follows Lying.
            if (this.currentStateName.Equals("beDown"))
            {
                if (this.animaControll.isAnimationPlayOver())
                {
                    this.changeState("Lying");
                }
            }
            else if (this.currentStateName.Equals("Lying"))
            {
                if (this.animaControll.isAnimationPlayOver())
                {
                }
            }
        }
    }

    /// <summary>
    /// Main per-frame state machine. Each branch checks the numeric state and usually whether the
    /// animation has finished, then changes state. The combo timer at the end runs every frame
    /// whatever the state.
    /// </summary>
    public void stateUpdata()
    {
        // Attack state 20: chaining, returning to stand1 and cancel windows.
        if (this.currentState == 20)
        {
            if (this.animaControll.isAnimationPlayOver())
            {
                // nextName names the following combo step. An attack with no next step always
                // returns to stand1 when its animation ends.
                if (this.currentActorStateData != null && !string.IsNullOrEmpty(this.currentActorStateData.nextName))
                {
                    if ((this.controlCommand & 1024) != 0)
                    {
                        // Chaining on a held attack happens only in server mode 0. In other modes
                        // a held attack at the end of the animation leaves the state unchanged
                        // this frame.
                        if (BattleZoneManager.getInstants().isServerMode == 0)
                        {
                            // Holding bit 4 while facing 0 turns the actor to 1, and bit 8 while
                            // facing 1 turns it to 0. The next combo step then faces the held
                            // direction.
                            if ((this.controlCommand & 4) == 4 && this.direction == 0)
                            {
                                this.direction = 1;
                            }
                            else if ((this.controlCommand & 8) == 8 && this.direction == 1)
                            {
                                this.direction = 0;
                            }

                            this.changeState(this.currentActorStateData.nextName);
                        }
                    }
                    else
                    {
                        if (this.currentActorStateData != null)
                        {
                            // Releasing attack at the end records nextName for the 0.5 s window,
                            // so animaChangeDetected can resume the combo.
                            lastAttackTime = 0.0f;
                            lastAttackName = this.currentActorStateData.nextName;
                        }

                        this.changeState("stand1");
                    }
                }
                else
                {
                    // Here nextName is null or empty, so the recorded name cannot resume a combo
                    // and the next attack starts at attack01.
                    if (this.currentActorStateData != null)
                    {
                        lastAttackTime = 0.0f;
                        lastAttackName = this.currentActorStateData.nextName;
                    }

                    this.changeState("stand1");
                }
            }
            else if ((this.stateFlag & 4) != 0)
            {
                // Once flag 4 is set, the next step starts before the animation ends, on any frame
                // where attack is still held in server mode 0.
                if (this.currentActorStateData != null && !string.IsNullOrEmpty(this.currentActorStateData.nextName))
                {
                    if (BattleZoneManager.getInstants().isServerMode == 0)
                    {
                        if ((this.controlCommand & 1024) != 0)
                        {
                            if ((this.controlCommand & 4) == 4 && this.direction == 0)
                            {
                                this.direction = 1;
                            }
                            else if ((this.controlCommand & 8) == 8 && this.direction == 1)
                            {
                                this.direction = 0;
                            }

                            this.changeState(this.currentActorStateData.nextName);
                        }
                    }
                }
            }
            else
            {
                // Skill input during an attack is buffered and fired once the frame reaches
                // AttackCanbeChangeTONextFrame. A held attack sets flag 4 to chain into the next
                // attack.
                if ((this.controlCommand & 1744828416) != 0)
                {
                    this.nextSkillCommand = this.controlCommand;
                }

                // A frame threshold of 0 or below turns this check off.
                if (this.AttackCanbeChangeTONextFrame > 0 && this.animaControll.currentFrame >= this.AttackCanbeChangeTONextFrame)
                {
                    if ((this.nextSkillCommand & 1744828416) != 0)
                    {
                        this.controlCommand = this.nextSkillCommand;
                        this.nextSkillCommand = 0;
                        this.changePlayerSkill();
                    }
                    else if ((this.controlCommand & 1024) != 0)
                    {
                        this.stateFlag |= 4;
                    }
                }

                // From AttackCanbeChangeTOWlakFrame on, releasing attack sets flag 8, which allows
                // walking out, and records the combo step for the 0.5 s window.
                if (this.AttackCanbeChangeTOWlakFrame > 0 && this.animaControll.currentFrame >= this.AttackCanbeChangeTOWlakFrame)
                {
                    if ((this.nextSkillCommand & 1744828416) != 0)
                    {
                        this.controlCommand = this.nextSkillCommand;
                        this.nextSkillCommand = 0;
                        this.changePlayerSkill();
                    }
                    else if ((this.controlCommand & 1024) == 0)
                    {
                        this.stateFlag |= 8;
                        this.lastAttackTime = 0.0f;
                        this.lastAttackName = this.currentActorStateData.nextName;
                    }
                }
            }
        }
        else if (this.currentState == 100)
        {
            // The time guard keeps a skill from ending on the frame it was entered.
            if (this.animaControll.isAnimationPlayOver() && this.StateContinueTime > 0.01f)
            {
                if (this.currentActorStateData != null && !string.IsNullOrEmpty(this.currentActorStateData.nextName))
                {
                    // The skill chain continues only while a skill bit is held, except that
                    // skill02 for kind 1 and skill99 for kind 4 always chain.
                    if ((this.controlCommand & 1744828416) != 0 || (this.currentStateName.Equals("skill02") && this.ActorKind == 1) || (this.currentStateName.Equals("skill99") && this.ActorKind == 4))
                    {
                        this.changeState(this.currentActorStateData.nextName);
                    }
                    else
                    {
                        this.changeState("stand1");
                    }
                }
                else
                {
                    this.changeState("stand1");
                }
            }
            else
            {
                // A skill can be cancelled into another from frame 3, and that threshold is set on
                // the first frame of the state. A threshold of 0 allows it right away.
                if (this.StateContinueTime == 0)
                {
                    this.AttackCanbeChangeTONextFrame = 3;
                }

                // For example, with the threshold 3, frames 0 to 2 leave flag 16 clear and frame 3
                // onward allows a cancel into another skill.
                if (this.AttackCanbeChangeTONextFrame > 0 && this.animaControll.currentFrame >= this.AttackCanbeChangeTONextFrame)
                {
                    this.stateFlag |= 16;
                }
                else if (this.AttackCanbeChangeTONextFrame == 0)
                {
                    this.stateFlag |= 16;
                }
            }
        }
        else if (this.currentState == 10 || this.currentState == 0)
        {
            // Walk with no command returns to stand1.
            if (this.currentState == 10 && this.controlCommand == 0)
            {
                this.changeState("stand1");
            }

            // Standing or walking above y = 0.001 switches to the jump state 200.
            if (this.myTransform.localPosition.y > 0.001f)
            {
                int jumpState = this.my_force_manager.getJumpState();
                string jumpStateName = this.updataJumpState(jumpState);

                if (!string.IsNullOrEmpty(jumpStateName))
                {
                    this.changeState(jumpStateName, 200);
                }
            }
        }
        else if (this.currentState == 220)
        {
            // States 220 and 230 end only at exactly world y = 0 and once their special state is
            // gone.
            if (this.myTransform.position.y == 0 && !this.buffManager.isSpecialState(536870912L))
            {
                this.changeState("stand1");
            }
        }
        else if (this.currentState == 230)
        {
            if (this.myTransform.position.y == 0 && !this.buffManager.isSpecialState(8388608L))
            {
                this.changeState("stand1");
            }
        }
        else if (this.currentState == 200)
        {
            // Air state 200 picks the aerial name from the force manager's jump state.
            int jumpState = this.my_force_manager.getJumpState();
            string jumpStateName = this.updataJumpState(jumpState);

            if (!string.IsNullOrEmpty(jumpStateName))
            {
                if (this.currentStateName.Equals("AerialUp")
                    || this.currentStateName.Equals("AerialDown")
                    || this.currentStateName.Equals("AerialUpHit")
                    || this.currentStateName.Equals("AerialDownHit"))
                {
                    if (jumpStateName.Equals("AerialUp")
                        || jumpStateName.Equals("AerialDown")
                        || jumpStateName.Equals("AerialUpHit")
                        || jumpStateName.Equals("AerialDownHit"))
                    {
                        if (this.animaControll.isAnimationPlayOver())
                        {
                            this.changeState(jumpStateName);
                        }
                    }
                    else
                    {
                        this.changeState(jumpStateName);
                    }
                }
                else
                {
                    this.changeState(jumpStateName);
                }
            }
            else
            {
                // A beDown that finishes inside state 200 moves to Lying by name only and keeps
                // state 200.
                if (this.currentStateName.Equals("beDown"))
                {
                    if (this.animaControll.isAnimationPlayOver())
                    {
                        this.changeState("Lying");
                    }
                }
                else if (jumpState == 0 && this.StateContinueTime > 0.1f)
                {
                    if (this.lastJumpState == 0)
                    {
                        if (this.animaControll.isAnimationPlayOver())
                        {
                            this.changeState("stand1");
                        }
                    }
                    else if (this.lastJumpState > 0)
                    {
                        if (this.animaControll.isAnimationPlayOver())
                        {
                            this.changeState("beDown");
                        }
                    }
                }
            }

            // Stored every frame for the landing test on the next frame.
            this.lastJumpState = jumpState;
        }
        else if (this.currentState == 500)
        {
            // A monster with isNoForceMoveMonster skips the fall and goes straight to 510 once its
            // death animation ends.
            if (this.ActorType == 1 && this.isNoForceMoveMonster)
            {
                // The death animation must finish before the move to 510.
                if (this.animaControll.isAnimationPlayOver())
                {
                    this.changeState(string.Empty, 510);
                    return;
                }
            }

            // Other actors follow the same aerial logic as state 200, but each change keeps state
            // 500.
            int jumpState = this.my_force_manager.getJumpState();
            string jumpStateName = this.updataJumpState(jumpState);

            if (!string.IsNullOrEmpty(jumpStateName))
            {
                if (currentStateName.Equals("AerialUp")
                    || currentStateName.Equals("AerialDown")
                    || currentStateName.Equals("AerialUpHit")
                    || currentStateName.Equals("AerialDownHit"))
                {
                    if (jumpStateName.Equals("AerialUp")
                        || jumpStateName.Equals("AerialDown")
                        || jumpStateName.Equals("AerialUpHit")
                        || jumpStateName.Equals("AerialDownHit"))
                    {
                        if (this.animaControll.isAnimationPlayOver())
                        {
                            this.changeState(jumpStateName, 500);
                        }
                    }
                    else
                    {
                        this.changeState(jumpStateName, 500);
                    }
                }
                else
                {
                    this.changeState(jumpStateName, 500);
                }
            }
            else
            {
                if (currentStateName.Equals("beDown"))
                {
                    if (this.animaControll.isAnimationPlayOver())
                    {
                        this.changeState("Lying", 510);
                        return;
                    }
                }
                else if (this.currentStateName.Equals("DeadOnGround"))
                {
                    if (this.animaControll.isAnimationPlayOver())
                    {
                        this.changeState("Lying", 510);
                        return;
                    }
                }
                else if (jumpState == 0 && this.StateContinueTime > 0.1f)
                {
                    if (this.lastJumpState == 0)
                    {
                        // A death that started on the ground moves to Lying only after its
                        // animation ends and only while the actor is dead.
                        if (this.animaControll.isAnimationPlayOver() && this.isDead())
                        {
                            this.changeState("Lying", 510);
                            return;
                        }
                    }
                    else if (this.lastJumpState > 0)
                    {
                        if (this.animaControll.isAnimationPlayOver())
                        {
                            this.changeState("beDown", 500);
                        }
                    }
                }
            }

            this.lastJumpState = jumpState;
        }
        else if (this.currentState == 210)
        {
            // Get-up chain from lying state 210, gated by lyingTime.
            if (this.StateContinueTime > this.lyingTime)
            {
                if (this.currentStateName.Equals("beDown"))
                {
                    if (this.animaControll.isAnimationPlayOver())
                    {
                        this.changeState("Lying");
                    }
                }
                else if (this.currentStateName.Equals("Lying"))
                {
                    if (this.animaControll.isAnimationPlayOver())
                    {
                        this.changeState("GetUp");
                    }
                }
                else if (this.currentStateName.Equals("GetUp"))
                {
                    if (this.animaControll.isAnimationPlayOver())
                    {
                        this.changeState("stand1");
                        // Getting up clears buff 29 at level 1, the buff added by hits after 7 s
                        // in the air, and adds buff 28 at level 1.
                        this.buffManager.clearbufByIDAndLv(29, 1);
                        this.buffManager.recivebuf(null, 28, 1);
                        if (this.controlMode == 2 || this.controlMode == 5)
                        {
                            // AI actors are told that their hurt sequence has ended.
                            this.Aicontrol.hurtEnd();
                        }
                    }
                }
                else
                {
                    if (this.animaControll.isAnimationPlayOver())
                    {
                        this.changeState("GetUp");
                    }
                }
            }
        }
        else if (this.currentState == 510)
        {
            if (this.currentStateName.Equals("beDown"))
            {
                if (this.animaControll.isAnimationPlayOver())
                {
                    this.changeState("Lying");
                }
            }
            else if (this.isNoForceMoveMonster || (this.currentStateName.Equals("Lying") && this.animaControll.isAnimationPlayOver()))
            {
                // A no-force-move monster enters here at once. Others wait until Lying has
                // finished.
                if (this.ActorType != 1)
                {
                    this.changeState(string.Empty, 525);
                    return;
                }

                // Sprite type 2013 also skips the corpse phase.
                if (this.enemy_InfoData.getSpirit_type().Equals("2013"))
                {
                    this.changeState(string.Empty, 525);
                    return;
                }
                // Other enemies clear their special states and enter 515, the corpse phase, with
                // name and shadow hidden.
                this.buffManager.ClearAllSpecialState();
                this.changeState(string.Empty, 515);
                this.actor_control_ui.HideNameAndShadow();
            }
        }
        else if (this.currentState == 515)
        {
            // A monster with isNoForceMoveMonster only flashes. Others show the death effect once
            // after 0.3 s, dissolve, and reach 520 after 2.9 s.
            if (this.isNoForceMoveMonster)
            {
                this.actor_control_ui.UpdateDeadFlash();
            }
            else if (this.StateContinueTime > 0.3f)
            {
                // isShowDeadEff makes the effect play only once, although this branch runs every
                // frame after 0.3 s.
                if (!this.actor_control_ui.isShowDeadEff)
                {
                    this.actor_control_ui.ShowDeathEffect();
                    this.actor_control_ui.isShowDeadEff = true;
                }

                // For example, the dissolve runs every frame from 0.3 s on, and at 2.9 s state 520
                // is set.
                this.CorpseDissolve();

                if (this.StateContinueTime > 2.9f)
                {
                    this.changeState(string.Empty, 520);
                }
            }
        }
        else if (this.currentState == 540)
        {
            // State 540 returns to stand1 when its animation ends.
            if (this.animaControll.isAnimationPlayOver())
            {
                this.changeState("stand1");
            }
        }
        else if (this.currentState == 112)
        {
            // Shake state 112 returns to the state it came from once shaking stops, or to stand1
            // if it came from 112 itself. The animation and AI are then resumed.
            if (!this.actor_control_ui.isShakeBody)
            {
                // Returning to lastState 112 would re-enter the shake state, so stand1 is used
                // instead.
                if (this.lastState == 112)
                {
                    this.changeState("stand1");
                }
                else
                {
                    this.changeState(string.Empty, this.lastState);
                }

                // This resumes the animation pause that the shake branch of reciveCollider set,
                // and unpauses the AI.
                this.animaControll.setAnimResum(0);
                this.Aicontrol.setPauseAI(false);
            }
        }
        else if (this.currentState == 113)
        {
            // The teleport ends once hideTime has passed in state 113.
            if (this.StateContinueTime > this.hideTime)
            {
                endTeleport(this.teleportPoint);
            }
        }

        // A combo continues only if attack is pressed again within 0.5 s. After that,
        // lastAttackName is cleared and the next attack starts at attack01.
        this.lastAttackTime += UnityEngine.Time.deltaTime;
        if (this.lastAttackTime > 0.5f)
        {
            this.lastAttackName = string.Empty;
        }
    }

    /// <summary>
    /// Applies one hit from attackBox to this actor. The steps run in order: early exits,
    /// special-state flags, hit effect, damage, force move, state change, then the hit pause. An
    /// actor in states 113, 510, 515, 520, 525 or 540 is never hit. In state 210 it is hit only
    /// when bit 1 of the attacker's stateFlag is set.
    /// </summary>
    public virtual void reciveCollider(RENLETEC_ColliderBox hitterBox, RENLETEC_ColliderBox attackBox)
    {
        if (!this.canBeHit)
        {
            return;
        }

        // A hidden actor ignores hits.
        if (this.myGameObject != null && this.myGameObject.activeInHierarchy == false)
        {
            return;
        }

        // Both this actor and the attacker need a live transform and game object.
        if (myTransform == null || myGameObject == null || attackBox.actor_basic.myTransform == null || attackBox.actor_basic.myGameObject == null)
        {
            return;
        }

        if (this.currentState == 113)
        {
            return;
        }

        if (this.currentState == 510 || this.currentState == 515 || this.currentState == 520 || this.currentState == 525 || this.currentState == 540)
        {
            return;
        }

        if (this.currentState == 210 && (attackBox.actor_basic.stateFlag & 1) == 0)
        {
            return;
        }

        // After 7 or more seconds in the air, every further hit adds buff 29 at level 1. The GetUp
        // branch of stateUpdata clears that same buff.
        if (this.floatTime >= 7)
        {
            this.buffManager.recivebuf(attackBox.actor_basic, 29, 1);
        }

        // A bullet counts how many targets it has hit.
        if (attackBox.actor_basic.ActorType == 2)
        {
            ((RENLETEC_BulletControl)attackBox.actor_basic).attack_enemy_Time++;
        }

        // choose_command_zero suppresses the knock-back move and the hit-animation change. isStone
        // makes the hit buffs get applied with the stone flag.
        bool choose_command_zero = false;
        bool isStone = false;
        bool isNoAnimChangeInFloating = false;
        bool isSharking = false;
        // With special state 262144, the actor keeps its own motion only when the attacker (or the
        // owner of a bullet attacker) is in state 20.
        if (this.buffManager.isSpecialState(262144L))
        {
            if (attackBox.actor_basic.ActorType == 2)
            {
                if (((RENLETEC_BulletControl)attackBox.actor_basic).father_actor_basic.currentState == 20)
                {
                    choose_command_zero = true;
                }
            }
            else if (attackBox.actor_basic.currentState == 20)
            {
                choose_command_zero = true;
            }
        }

        // Special states 268435456 and 1048576 both set the stone flags.
        if (this.buffManager.isSpecialState(268435456L))
        {
            choose_command_zero = true;
            isStone = true;
        }

        if (this.buffManager.isSpecialState(1048576L))
        {
            choose_command_zero = true;
            isStone = true;
        }

        // Special state 134217728 ignores the hit entirely. The check comes after the stone checks
        // and before any damage, effect or counter.
        if (this.buffManager.isSpecialState(134217728L))
        {
            return;
        }

        // A hit more than 0.1 s into state 230 forces the state to 0 and clears kind-2 buff 24.
        // Because of this, the later state-230 checks in this method no longer match.
        if (this.currentState == 230 && this.StateContinueTime > 0.1f)
        {
            this.currentState = 0;
            this.buffManager.clearbufByKind2(24);
        }

        // State 111 keeps its own motion when hit.
        if (this.currentState == 111)
        {
            choose_command_zero = true;
        }

        // hitEffect runs before the bullet_no_attack_damage exit, so buffs and the tint are still
        // applied by bullets that deal no damage. The state-220 check comes after it, which means
        // a 220 actor still gets the hit effect without the stone flag.
        this.last_attack_box = attackBox;
        this.hitEffect(hitterBox, attackBox, isStone, choose_command_zero);
        if (this.currentState == 220)
        {
            choose_command_zero = true;
        }

        if (this.currentState == 230)
        {
            isNoAnimChangeInFloating = true;
        }

        if (attackBox.actor_basic.bullet_no_attack_damage)
        {
            return;
        }

        // Defaults stand for no move, animation 0 and no pause extension until the attacker type
        // fills them in.
        string stateName = null;
        int force_move = 0;
        int animID = 0;
        int float_move_id = 0;
        float delay_lastTime = 0.0f;
        int my_hit_anim_type = 0;

        // For a bullet, the hit animation type is the third comma field of getMonstereffect, and
        // this throws if that field is missing. delay_lastTime is the bullet's remaining life.
        if (attackBox.actor_basic.ActorType == 2)
        {
            Z_Skill_bullet_data_Info bulletDataInfo = attackBox.actor_basic.colliderBox.bulletDataInfo;
            force_move = bulletDataInfo.getMonstermove();
            float_move_id = bulletDataInfo.getGoal();
            string[] eff_array = Z_Tools.SplitStringToArray(bulletDataInfo.getMonstereffect());
            my_hit_anim_type = int.Parse(eff_array[2]);
            animID = RENLETEC_Common.getHitAnimID(my_hit_anim_type);
            stateName = RENLETEC_Common.getStateID(animID, this.actorName);
            delay_lastTime = ((RENLETEC_BulletControl)attackBox.actor_basic).live_time - ((RENLETEC_BulletControl)attackBox.actor_basic).aliveTime;
        }
        else
        {
            // For a non-bullet attacker, the ground move comes from beHitInfoAct when it exists,
            // and the floating move from beHitInfoActOnFloating.
            Z_Skill_Act beHitInfoAct = attackBox.actor_basic.colliderBox.beHitInfoAct;
            if (beHitInfoAct != null)
            {
                force_move = RENLETEC_Common.getHitMoveID(beHitInfoAct);
            }

            float_move_id = RENLETEC_Common.getHitMoveID(attackBox.actor_basic.colliderBox.beHitInfoActOnFloating);
            my_hit_anim_type = attackBox.actor_basic.colliderBox.hit_anim_type;
            animID = RENLETEC_Common.getHitAnimID(my_hit_anim_type);
            // The animation id and this actor's name pick the hit state name.
            stateName = RENLETEC_Common.getStateID(animID, this.actorName);
        }

        // Type 97 on the ground shakes the body in place and does not play a hit animation or
        // move.
        if (my_hit_anim_type == 97)
        {
            if (this.myTransform.localPosition.y == 0)
            {
                isSharking = true;
            }
        }

        // A result of zero or less still shows a 0 popup, but it does not count the hit, play a
        // sound or change HP. In that case use_item_result stays 0.
        float real_damage_value = this.battleInfo.battleValue.CalculateCutHp(attackBox.actor_basic, new RENLETEC_ColliderSendInfo());
        int use_item_result = 0;
        if (real_damage_value <= 0)
        {
            if (this.actor_control_ui != null && attackBox != null)
            {
                this.actor_control_ui.CutHp(attackBox.actor_basic, 0, attackBox.actor_basic.isCrt_damage, this.hit_direction, attackBox.actor_basic.colliderBox.getSpecialHitTx(), 0, this.isSelf());
            }
        }
        else
        {
            // Only damaging hits raise this actor's hit counter.
            this.colliderBox.count_my_hitted_num++;
            if (this.isSelf())
            {
                Z_FightUI_RWTipInfo.isUpdateTaskLabel = true;
                // Inside the LongXue level range, the counter is copied into game data.
                if (G_GameDataCentre.currentLevelID >= Const.LongXue_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1])
                {
                    G_GameDataCentre.longxue_hitted_num = this.colliderBox.count_my_hitted_num;
                }
            }

            if (this.enemy_InfoData != null)
            {
                // Enemy kinds 901 and 902 cannot die from a hit: HP is raised to damage + 1, so 1
                // HP always remains. For example, HP 50 and damage 80 give HP 81, which becomes 1
                // after the hit.
                if (this.enemy_InfoData.getenemy_kind() == 902 || this.enemy_InfoData.getenemy_kind() == 901)
                {
                    if (this.battleInfo.battleValue.Current_hp - real_damage_value <= 0)
                    {
                        this.battleInfo.battleValue.Current_hp = real_damage_value + 1;
                    }
                }
            }

            // In the teaching level, self HP is reset to 2000000 whenever the hit would leave
            // 2000000 or less.
            if (G_GameDataCentre.IsTeachLevel() && this.isSelf())
            {
                if (this.battleInfo.battleValue.Current_hp - real_damage_value <= 2000000)
                {
                    this.battleInfo.battleValue.Current_hp = 2000000;
                }
            }

            if (isSharking)
            {
                this.actor_control_ui.SetShakeBody(1);
            }

            // hit_direction is updated only on damaging hits, before the popup that uses it.
            this.hit_direction = attackBox.actor_basic.direction;
            if (this.actor_control_ui != null && attackBox != null)
            {
                this.actor_control_ui.CutHp(attackBox.actor_basic, real_damage_value, attackBox.actor_basic.isCrt_damage, this.hit_direction, attackBox.actor_basic.colliderBox.getSpecialHitTx(), 0, this.isSelf());
            }

            G_MusicManager.playEffectMusic(attackBox.actor_basic.colliderBox.enemy_hit_sound_id, this.isSelf(), false, this.ActorType, 1);
            // The attacker's collider is told which actor it hit and how much damage it dealt.
            attackBox.actor_basic.colliderBox.HitSomeBody(this, real_damage_value);
            // AddCurrentHp returns 1 in some case that skips the counter, the knock-back and the
            // hit state below. That return value is the only gate for them.
            use_item_result = this.battleInfo.battleValue.AddCurrentHp(-real_damage_value, 11, null, false, this, attackBox.actor_basic);
        }

        // Special state 256 turns a hit into the "fanji" counter state and clears kind-2 buff 41.
        if (use_item_result != 1)
        {
            if (this.buffManager.isSpecialState(256L))
            {
                this.changeState("fanji");
                this.buffManager.clearbufByKind2(41);
            }
        }

        // goes to float move.
        if (!choose_command_zero && real_damage_value > 0 && !isSharking)
        {
            // A dead actor gets no hit-pause extension from the bullet's remaining life.
            if (this.isDead())
            {
                delay_lastTime = 0.0f;
            }

            // In the air, the floating move id is used. If it is 0, the ground move is used
            // instead, and only when use_item_result != 1.
            if (this.myTransform.localPosition.y > 0)
            {
                if (float_move_id == 0)
                {
                    if (use_item_result != 1)
                    {
                        float_move_id = force_move;
                        this.my_force_manager.setForceMove(float_move_id, attackBox.actor_basic.direction,
                            0,
                            false,
                            attackBox.actor_basic.p_id,
                            false,
                            attackBox.actor_basic.myTransform.localPosition,
                            this.myTransform.localPosition,
                            attackBox.Realposition,
                            2, attackBox.actor_basic);
                    }
                }
                else
                {
                    this.my_force_manager.setForceMove(float_move_id, attackBox.actor_basic.direction,
                            0,
                            false,
                            attackBox.actor_basic.p_id,
                            false,
                            attackBox.actor_basic.myTransform.localPosition,
                            this.myTransform.localPosition,
                            attackBox.Realposition, 2, attackBox.actor_basic);
                }
            }
            else
            {
                if (use_item_result != 1)
                {
                    this.my_force_manager.setForceMove(force_move, attackBox.actor_basic.direction,
                        0,
                        false,
                        attackBox.actor_basic.p_id,
                        false,
                        attackBox.actor_basic.myTransform.localPosition,
                        this.myTransform.localPosition,
                        attackBox.Realposition, 2, attackBox.actor_basic);
                }
            }

            // lyingTime from this hit controls how long state 210 waits before the get-up chain.
            this.lyingTime = attackBox.actor_basic.colliderBox.lyingTime;
            // Move kind 9 extends the attacker's pause value by the bullet's remaining life,
            // scaled by 300. For example, 0.5 s left gives SetTempSpa2(150).
            if (delay_lastTime > 0f && this.my_force_manager.move_data.getMovekind() == 9)
            {
                attackBox.actor_basic.colliderBox.SetTempSpa2((int)(delay_lastTime * 300));
            }
        }

        // The hit animation applies only to a living actor whose HP change did not return 1.
        if (use_item_result != 1 && this.isDead() == false)
        {
            // The hit counts as a ground hit only at y == 0 while not moving upward. An actor that
            // is in the air or rising gets the aerial hit state instead.
            bool controlCommand0Lastframe = true;
            if (this.myTransform.localPosition.y > 0)
            {
                controlCommand0Lastframe = false;
            }
            else
            {
                if (this.myTransform.localPosition.y == 0)
                {
                    if (this.my_force_manager.tmpMoveSpeedVector3.y > 0)
                    {
                        controlCommand0Lastframe = false;
                    }
                }
            }

            // Special state 1048576 sets choose_command_zero like stone does, but it still allows
            // the hit animation here. The original value is restored afterwards so the hit-pause
            // check below still sees it set.
            bool choose_com_is_zero2 = choose_command_zero;
            if (buffManager.isSpecialState(1048576L))
            {
                choose_command_zero = false;
            }

            // Hit animation type 99 never changes the state.
            if (!choose_command_zero && !isNoAnimChangeInFloating && !isSharking && my_hit_anim_type != 99)
            {
                this.colliderChangestateMode(stateName, animID, real_damage_value, controlCommand0Lastframe);
            }
            else if (isSharking)
            {
                // AI actors shake through hurtStart. Other actors enter 112, stop their force, and
                // pause the animation until stateUpdata resumes it.
                if (this.controlMode == 2 || this.controlMode == 5)
                {
                    this.Aicontrol.hurtStart(10, "doudong");
                }
                else
                {
                    this.changeState(string.Empty, 112);
                    this.my_force_manager.ClearForce();
                    this.animaControll.setAnimPause(9999);
                }
            }

            if (buffManager.isSpecialState(1048576L))
            {
                choose_command_zero = choose_com_is_zero2;
            }
        }

        // A grounded hit pauses the animation for a time derived from spa. In the air, every move
        // kind except 1 gets a fixed pause with parameters (0, 0, 3).
        if (this.myTransform.localPosition.y == 0 && !choose_command_zero && !isNoAnimChangeInFloating)
        {
            // colliderDelayAnim turns the spa values into the pause length.
            this.colliderDelayAnim(attackBox);
        }
        else if (this.myTransform.localPosition.y > 0 && !choose_command_zero && !isNoAnimChangeInFloating && this.my_force_manager.move_data != null)
        {
            // Move kind 1 keeps its animation running in the air.
            if (this.my_force_manager.move_data.getMovekind() != 1)
            {
                this.animaControll.setAnimResum(0);
                this.animaControll.setAnimPauseWithPara(0, 0, 3);
            }
        }
    }

    /// <summary>
    /// Pause seconds = (attacker temp_spa2 - own spa1) / 300, clamped at 0. For example, (450 -
    /// 150) / 300 = 1 s. A positive enemy_delay_time replaces this value.
    /// </summary>
    public void colliderDelayAnim(RENLETEC_ColliderBox attack_box)
    {
        float colliderSpPauseTime = (attack_box.actor_basic.colliderBox.temp_spa2 - this.battleInfo.battleValue.getSpa1()) / 300f;
        if (attack_box.actor_basic.colliderBox.enemy_delay_time > 0)
        {
            // For example, an enemy_delay_time of 0.2 gives a 0.2 s pause even when the spa
            // formula gives more.
            colliderSpPauseTime = attack_box.actor_basic.colliderBox.enemy_delay_time;
        }

        if (colliderSpPauseTime <= 0)
        {
            colliderSpPauseTime = 0;
        }

        // The animation is resumed first and then paused again with the new length.
        this.animaControll.setAnimResum(0);
        this.animaControll.setAnimPauseWithPara(colliderSpPauseTime, 0, 1);
    }

    /// <summary>
    /// Picks the hit state: "AerialUpHit" while lying (state 210), the given state on the ground,
    /// and otherwise the jump-derived aerial name, falling back to "AerialUp". AI modes 2 and 5 go
    /// through hurtStart instead of changeState. Zero damage changes nothing.
    /// </summary>
    public void colliderChangestateMode(string statename, int animID, float cuthp, bool islandAttack)
    {
        // A damage of exactly 0 leaves the state unchanged.
        if (cuthp != 0)
        {
            if (this.currentState == 210)
            {
                string jumpStateName = "AerialUpHit";

                if (this.controlMode == 2 || this.controlMode == 5)
                {
                    this.Aicontrol.hurtStart(10, jumpStateName);
                }
                else
                {
                    if (!string.IsNullOrEmpty(jumpStateName))
                    {
                        this.changeState(jumpStateName);
                    }
                }
            }
            else if (islandAttack)
            {
                if (this.controlMode == 2 || this.controlMode == 5)
                {
                    this.Aicontrol.hurtStart(animID, statename);
                }
                else
                {
                    // If changeState refuses the state, the method simply returns.
                    if (!this.changeState(statename))
                    {
                        return;
                    }
                }
            }
            else
            {
                int jumpState = this.my_force_manager.getJumpState();
                string jumpStateName = this.updataJumpState(jumpState, true);

                if (string.IsNullOrEmpty(jumpStateName))
                {
                    jumpStateName = "AerialUp";
                }

                if (this.controlMode == 2 || this.controlMode == 5)
                {
                    this.Aicontrol.hurtStart(10, jumpStateName);
                }
                else
                {
                    if (!string.IsNullOrEmpty(jumpStateName))
                    {
                        this.changeState(jumpStateName);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns 1 when the actor died on the ground and a death state or move was started, and 0
    /// otherwise. An actor that is already dead is left unchanged and returns 0.
    /// </summary>
    public int SetActorDead(int add_hp_type = -1, RENLETEC_ActorBasic attack_actor_con = null)
    {
        int autoRebornResult = 0;
        if (!this.isDead())
        {
            // In the world-boss level, the reborn manager is told when self dies.
            if (G_GameDataCentre.currentStatusLevelType.Equals(Const.LEVEL_STATUS_TYPE_WORLDBOSS)
                && RENLETEC_WorldManager.getInstance().playerSelf == this)
            {
                WorldBossBattleManager.Instance.PlayerRebornMag.OnDead();
            }

            // Drops, kill counters and dead-actor records are produced only in server mode 0.
            // Server mode 1 only updates quest and activity events.
            if (BattleZoneManager.getInstants().isServerMode == 0)
            {
                if (this.ActorType == 1 && this.enemy_InfoData != null)
                {
                    if (this.enemy_isBoss)
                    {
                        // add_hp_type 12 increments kill_boss_by_du.
                        if (add_hp_type == 12)
                        {
                            G_GameDataCentre.kill_boss_by_du++;
                        }

                        if (attack_actor_con != null)
                        {
                            // A kill by an APC, or by a bullet whose owner is an APC, increments
                            // kill_boss_by_guyong.
                            if (attack_actor_con.isApc())
                            {
                                G_GameDataCentre.kill_boss_by_guyong++;
                            }
                            else if (attack_actor_con.ActorType == 2)
                            {
                                RENLETEC_BulletControl bullet_con = attack_actor_con as RENLETEC_BulletControl;
                                if (bullet_con != null && bullet_con.father_actor_basic != null)
                                {
                                    if (bullet_con.father_actor_basic.isApc())
                                    {
                                        G_GameDataCentre.kill_boss_by_guyong++;
                                    }
                                }
                            }
                        }

                        if (!G_GameDataCentre.IsTeachLevel())
                        {
                            G_MusicManager.playEffectMusic("monsterkill01", true);
                        }
                    }

                    int enemy_id = this.enemy_InfoData.getID();
                    if (!dontDrop)
                    {
                        // In the level range KuangDong_ID, sprite types 202 or types containing
                        // "201" use the special drop message. They are also marked
                        // isNoForceMoveMonster, so the death sequence skips the corpse-dissolve
                        // timing.
                        if (G_GameDataCentre.currentLevelID >= Const.KuangDong_ID[0] && G_GameDataCentre.currentLevelID <= Const.KuangDong_ID[1])
                        {
                            if (this.enemy_InfoData.getSpirit_type().Equals("202") || this.enemy_InfoData.getSpirit_type().Contains("201"))
                            {
                                // The message carries the kill position x and z, cast to int, and
                                // the current kuangdong_killshizhu_count.
                                BattleZoneManager.getInstants().ItemDropMessageSpecial("getSpecialDrop", Z_Player_Manager.getInstants().getU_id(), string.Empty + this.enemy_InfoData.getID(), System.DateTime.Now.Ticks.ToString(), 1, (int)(myTransform.localPosition.x), (int)(myTransform.localPosition.z), 700, 700, "kuangdong", G_GameDataCentre.kuangdong_killshizhu_count);
                                // Kind 115 raises the count after the message is sent, so the
                                // message carries the count from before this kill.
                                if (this.enemy_InfoData.enemy_kind == 115)
                                {
                                    G_GameDataCentre.kuangdong_killshizhu_count++;
                                    G_GameDataCentre.kuangdong_zhuzi_num = G_GameDataCentre.kuangdong_killshizhu_count;
                                }

                                this.isNoForceMoveMonster = true;
                            }
                        }
                        else
                        {
                            BattleZoneManager.getInstants().ItemDropMessage("killmonster", Z_Player_Manager.getInstants().getU_id(), enemy_id.ToString(), this.p_id);
                        }

                        // Sprite types starting with "2" do not count toward killEnemyNumForLevel.
                        if (!this.enemy_InfoData.spirit_type.StartsWith("2"))
                        {
                            G_GameDataCentre.killEnemyNumForLevel++;
                        }

                        Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(5, enemy_id, 1, G_GameDataCentre.currentLevelID);
                        Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_JiShaGuaiWu, 0, 1);
                        RENLETEC_ActorDeadInfo deadInfo = new RENLETEC_ActorDeadInfo();
                        deadInfo.Init(this);
                        RENLETEC_WorldManager.getInstance().DeadActorInfoList.Add(deadInfo);
                    }

                    // deadEnemyList records every enemy death in mode 0, also when dontDrop is
                    // set.
                    G_GameDataCentre.deadEnemyList.Add(enemy_id);
                }
            }
            else
            {
                if (BattleZoneManager.getInstants().isServerMode == 1)
                {
                    if (this.ActorType == 1)
                    {
                        int enemy_id = this.enemy_InfoData.getID();
                        if (this.enemy_InfoData != null)
                        {
                            Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(5, enemy_id, 1, G_GameDataCentre.currentLevelID);
                            Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_JiShaGuaiWu, 0, 1);
                        }
                    }
                }
            }

            if (this.isSelf())
            {
                UnityEngine.Debug.Log("self dead0");
                if (G_GameDataCentre.isFututa)
                {
                    G_FututaUIManager.instance.isPause = true;
                }

                if (BattleZoneManager.getInstants().isServerMode == 0)
                {
                    // Self death pauses timers in mode 0. reborn and RefreshInfo resume them.
                    G_TimerControl.getInstance().pauseAll();
                }

                // Server mode 3 skips the reborn UI. When the reborn button is already showing,
                // isCanRebornUI is turned off so the block runs only once per death.
                if (BattleZoneManager.getInstants().isServerMode != 3)
                {
                    if (this.actor_control_ui.isShowRebornBtn)
                    {
                        this.actor_control_ui.isCanRebornUI = false;
                    }

                    if (this.actor_control_ui.isCanRebornUI)
                    {
                        UnityEngine.Debug.Log("self dead1");
                        // subState 16 pauses the PK timer, 15 calls setEndPK(0) and pauses AI, and
                        // 17 only marks the button. These three skip ShowReborn.
                        if (BattleZoneManager.getInstants().subState == 16)
                        {
                            Const.PK_TIME_PAUSE = true;
                            this.actor_control_ui.isShowRebornBtn = true;
                            this.actor_control_ui.isCanRebornUI = false;
                        }
                        else if (BattleZoneManager.getInstants().subState == 15)
                        {
                            LuandouInfo.getInstance().setEndPK(0);
                            RENLETEC_WorldManager.getInstance().setPauseAiOnOff(true);
                            this.actor_control_ui.isShowRebornBtn = true;
                            this.actor_control_ui.isCanRebornUI = false;
                        }
                        else if (BattleZoneManager.getInstants().subState == 17)
                        {
                            this.actor_control_ui.isShowRebornBtn = true;
                            this.actor_control_ui.isCanRebornUI = false;
                        }
                        else if (G_GameDataCentre.isFututa)
                        {
                            this.actor_control_ui.RebornCancel();
                        }
                        else if (!GL_ZaoyuzhanManager.GetInstance().m_bZaoyuzhan)
                        {
                            this.actor_control_ui.ShowReborn();
                        }

                        // The dead message and the log are sent on every path through this block,
                        // whichever UI branch ran.
                        BattleZoneManager.getInstants().sendPlayerDeadInfo(this.p_id);
                        LogSender.getInstants().sendLog("playerDead;" + G_GameDataCentre.levelName);
                    }
                }

                if (this.isSelf())
                {
                    Z_Hall_MonoManager.isShowGameHelper = true;
                    int played_time = 1;
                    // In PVP the death sound is played three times.
                    if (BattleZoneManager.getInstants().isPvpMode())
                    {
                        played_time = 3;
                    }

                    for (int i = 0; i < played_time; i++)
                    {
                        if (this.ActorKind == 1)
                        {
                            G_MusicManager.playEffectMusic("liveman01", true);
                        }
                        else if (this.ActorKind == 2)
                        {
                            G_MusicManager.playEffectMusic("liveman03", true);
                        }
                        else if (this.ActorKind == 4)
                        {
                            G_MusicManager.playEffectMusic("liveman02", true);
                        }
                    }
                }
            }

            // Only non-enemy actors clear their bullets when they die.
            if (this.ActorType != 1)
            {
                this.ClearMyBullet();
            }

            bool hundiaoluo = false;
            if (this.ActorType == 1)
            {
                // A getHundiaoluo value of 1 forces the ground death animation.
                int HP_DIAOLUO = this.enemy_InfoData.getHundiaoluo();
                if (HP_DIAOLUO == 1)
                {
                    hundiaoluo = true;
                }
            }

            // Both branches set HP to 0. It is set before the death state is chosen, so isDead()
            // is already true for the state machine.
            if (add_hp_type == -1)
            {
                this.setMyHp(0);
            }
            else
            {
                this.setMyHp(0);
            }
            
            if (this.myTransform != null)
            {
                if (this.myTransform.localPosition.y == 0)
                {
                    // On the ground: a DeadAnim of "true", hundiaoluo, or sprite type 2013 plays
                    // DeadOnGround. Otherwise a death knock-back is used: move 9997 without an
                    // attacker, or 9999 away from the attacker.
                    if ((this.DeadAnim != null && this.DeadAnim.Equals("true")) || hundiaoluo)
                    {
                        this.changeState("DeadOnGround", 500);
                    }
                    else if (this.ActorType == 1 && this.enemy_InfoData.getSpirit_type().Equals("2013"))
                    {
                        this.changeState("DeadOnGround", 500);
                    }
                    else
                    {
                        // 9997 uses this actor's own direction, p_id and position for both points.
                        // 9999 uses the attacker's direction, p_id and position.
                        int deadtype = 9997;
                        if (attack_actor_con == null)
                        {
                            this.my_force_manager.setForceMove(deadtype, this.direction, 0, false,
                            this.p_id,
                            false,
                            this.myTransform.localPosition,
                            this.myTransform.localPosition, this);
                        }
                        else
                        {
                            deadtype = 9999;
                            this.my_force_manager.setForceMove(deadtype, attack_actor_con.direction, 0, false,
                            attack_actor_con.p_id,
                            false,
                            attack_actor_con.myTransform.localPosition,
                            this.myTransform.localPosition, attack_actor_con);
                        }

                        // The knock-back death starts in AerialUp so the 500 branch of stateUpdata
                        // can follow the arc.
                        this.changeState("AerialUp", 500);
                        this.buffManager.ClearAllSpecialState();
                    }

                    // Set for every ground death, whichever animation branch ran.
                    autoRebornResult = 1;
                }
            }

            // An actor that dies in the air enters state 500 with no name, and the fall then
            // continues through the 500 handling.
            if (autoRebornResult == 0 && this.myTransform != null)
            {
                if (this.myTransform.localPosition.y > 0)
                {
                    this.changeState(string.Empty, 500);
                }
            }

            if (this.enemy_InfoData != null)
            {
                Z_FightUI_RWTipInfo.isUpdateTaskLabel = true;
                // A nonzero initial defense type is used as a bullet id that is fired on death.
                if (this.enemy_InfoData.getInitial_defense_type() != 0)
                {
                    int asw_id = this.enemy_InfoData.getInitial_defense_type();
                    RENLETEC_BulletControl bullet_con = RENLETEC_WorldManager.getInstance().CreatBullet(asw_id, 1, this, false, this.current_skill_main_s1s2, false, string.Empty);
                }

                // A sound of "no" plays nothing.
                if (!this.enemy_InfoData.getSound().Equals("no"))
                {
                    G_MusicManager.playEffectMusic(this.enemy_InfoData.getSound(), this.isSelf(), false, this.ActorType, 1);
                }
            }

            // AI PK mode is finished on every death.
            RENLETEC_WorldManager.getInstance().finishAiPkMode();
        }

        return autoRebornResult;
    }

    /// <summary>
    /// Moves this actor's damage-free bullets into state 510. Bullets that deal damage are left
    /// alive.
    /// </summary>
    public void ClearMyBullet()
    {
        System.Collections.ArrayList temp_bullet_list = RENLETEC_WorldManager.getInstance().BullutList;
        for (int i = 0; i < temp_bullet_list.Count; i++)
        {
            RENLETEC_BulletControl a_bullet = (RENLETEC_BulletControl)temp_bullet_list[i];
            if (a_bullet != null && a_bullet.father_actor_basic != null)
            {
                // The owner is compared with this actor using Equals.
                if (a_bullet.father_actor_basic.Equals(this))
                {
                    if (a_bullet.bullet_no_attack_damage)
                    {
                        // The state is written directly, without changeState.
                        a_bullet.currentState = 510;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies the tao logic for self, the hit tint, and each hit buff from the attacker's
    /// collider. It returns 1 if any buff was applied.
    /// </summary>
    public int hitEffect(RENLETEC_ColliderBox hitterBox, RENLETEC_ColliderBox attackBox, bool isStone, bool is8Ti)
    {
        int returnvalue = 0;

        if (isSelf())
        {
            //随机加辙效果在被攻击方挂载
            this.tao_info.HittedByEnemyTaoLogic(this.getPlayerManager(), null, true);
        }

        System.Collections.ArrayList temp_buff_list = attackBox.actor_basic.colliderBox.hit_buff_act_list;
        // The tint is skipped for damage-free bullets, but their buffs below still apply.
        if (!attackBox.actor_basic.bullet_no_attack_damage)
        {
            // 受击效果
            if (this.collider_manager == null)
            {
                UnityEngine.Debug.LogError("collider_manager == null");
            }
            else
            {
                if (this.actor_control_ui != null)
                {
                    // The collider manager's hit colour is applied with 0.3 passed as the second
                    // argument.
                    this.actor_control_ui.SetMyColor(this.collider_manager.hit_color, 0.3f);
                }
            }
        }

        if (temp_buff_list == null)
        {
            return returnvalue;
        }
        for (int i = 0; i < temp_buff_list.Count; i++)
        {
            Z_Skill_Act skill_Act = (Z_Skill_Act)temp_buff_list[i];
            // Each act's parameters are [mode, skill id, chance %]. The buff applies when chance
            // >= Random.Range(0, 100), so a chance of 99 or more always applies it. Mode 0 skips
            // the act, mode 1 buffs the hit target, and mode 2 always buffs the attacker.
            int rand_type_probability = (int)skill_Act.frame_params_list[0];
            int skill_id = (int)skill_Act.frame_params_list[1];
            int chance = (int)skill_Act.frame_params_list[2];
            int rand_result = UnityEngine.Random.Range(0, 100);
            bool use_buff = false;
            // For example, a chance of 30 applies for rolls 0 to 30, which is 31 of the 100
            // possible values.
            if (chance >= rand_result)
            {
                use_buff = true;
            }
            else
            {
                use_buff = false;
            }

            if (rand_type_probability == 0)
            {
                continue;
            }
            else if (rand_type_probability == 1)
            {
                if (use_buff)
                {
                    // The hit target is hitterBox's actor. The attacker is the buff source, and
                    // the stone flag is passed through.
                    hitterBox.actor_basic.buffManager.recivebuf(attackBox.actor_basic, skill_id, skill_Act.current_skill_lv, 1.0f, isStone);
                    returnvalue = 1;
                }
            }
            else if (rand_type_probability == 2)
            {
                System.Collections.ArrayList start_params = new System.Collections.ArrayList();
                start_params.Add(skill_id);
                start_params.Add(skill_Act.current_skill_lv);
                // Mode 2 never passes the stone flag.
                attackBox.actor_basic.buffManager.recivebuf(attackBox.actor_basic, skill_id, skill_Act.current_skill_lv, 1.0f, false);
                returnvalue = 1;
            }
        }

        return returnvalue;
    }

    /// <summary>
    /// Returns true when the skill in slot skillIndex is off cooldown and affordable.
    /// canbt_change_skill_type is set to 0 for ok, 1 for on cooldown, or 2 for not enough SP.
    /// Control mode 6 and the teaching level always return true. A slot that is not found returns
    /// false.
    /// </summary>
    public bool canbeChangeSkill(int skillIndex, bool showTips = true)
    {
        this.canbt_change_skill_type = 0;
        if (this.controlMode == 6 || G_GameDataCentre.IsTeachLevel())
        {
            return true;
        }

        // Every slot is scanned in order, and empty slots are skipped.
        for (int i = 0; i < this.getPlayerManager().getUseSkill().use_skill_list.Length; ++i)
        {
            Z_Skill_Main skill_main = this.getPlayerManager().getUseSkill().use_skill_list[i];
            if (skill_main == null)
            {
                continue;
            }
            int skill_index = skill_main.data.getActeditor() % 1000;
            int skill_lv = skill_main.GetCurrentLV();
            // A skill matches when getActeditor() % 1000 equals skillIndex + 100. For example,
            // 1103 matches slot 3.
            if (skill_index == skillIndex + 100)
            {
                if (skill_main != null)
                {
                    if (skill_main.current_cd > 0)
                    {
                        this.canbt_change_skill_type = 1;
                        return false;
                    }

                    // Skill_cost_list holds [cost type, cost value].
                    int type = (int)skill_main.Skill_cost_list[0];
                    int cost_value = (int)skill_main.Skill_cost_list[1];

                    // tupo
                    int cut_sp_value = Tupo_Data_Control.getInstance().getCutSPNumByID(this.getPlayerManager().getPlayeInfo().getZhuanzhi_num());
                    if (cut_sp_value > 0)
                    {
                        // The tupo cut is a percentage off the SP cost using integer math. For
                        // example, 45 * (100 - 20) / 100 = 36.
                        cost_value = (cost_value * (100 - cut_sp_value)) / 100;
                        if (cost_value <= 0)
                        {
                            cost_value = 0;
                        }
                    }

                    // Only cost type 1 is checked against SP. Equal SP is enough here, while
                    // hasenoughSp needs strictly more.
                    if (type == 1 && this.getPlayerManager().GetCurrentSp() < cost_value)
                    {
                         this.canbt_change_skill_type = 2;
                        if (showTips)
                        {
                            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("spbuzu"), 0, false);
                        }

                        return false;
                    }

                    return true;
                }
                else
                {
                    break;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Maps one command bit to one skill state, and only the lowest matching bit in this order is
    /// used. Skill 1 is accepted only for self.
    /// </summary>
    public void changePlayerSkill()
    {
        // Bits are tested from 2048 upward. For example, with 4096 and 8192 both set only skill02
        // is tried, and if its check fails skill03 is not tried.
        if (this.isSelf() && (this.controlCommand & 2048) != 0)
        {
            Z_Skill_Main normal1 = this.getPlayerManager().getUseSkill().use_skill_list[0];
            if (this.canbeChangeSkill(1))
            {
                this.changeState("skill01");
            }
        }
        else if ((this.controlCommand & 4096) != 0)
        {
            if (this.canbeChangeSkill(2))
            {
                this.changeState("skill02");
            }
        }
        else if ((this.controlCommand & 8192) != 0)
        {
            if (this.canbeChangeSkill(3))
            {
                this.changeState("skill03");
            }
        }
        else if ((this.controlCommand & 16384) != 0)
        {
            if (this.canbeChangeSkill(4))
            {
                this.changeState("skill04");
            }
        }
        else if ((this.controlCommand & 32768) != 0)
        {
            if (this.canbeChangeSkill(5))
            {
                this.changeState("skill05");
            }
        }
        else if ((this.controlCommand & 65536) != 0)
        {
            if (this.canbeChangeSkill(6))
            {
                this.changeState("skill06");
            }
        }
        else if ((this.controlCommand & 131072) != 0)
        {
            if (this.canbeChangeSkill(7))
            {
                this.changeState("skill07");
            }
        }
        else if ((this.controlCommand & 262144) != 0)
        {
            if (this.canbeChangeSkill(8))
            {
                this.changeState("skill08");
            }
        }
        else if ((this.controlCommand & 524288) != 0)
        {
            if (this.canbeChangeSkill(9))
            {
                this.changeState("skill09");
            }
        }
        else if ((this.controlCommand & 1048576) != 0)
        {
            if (this.canbeChangeSkill(10))
            {
                this.changeState("skill10");
            }
        }
        else if ((this.controlCommand & 2097152) != 0)
        {
            if (this.canbeChangeSkill(11))
            {
                this.changeState("skill11");
            }
        }
        else if ((this.controlCommand & 4194304) != 0)
        {
            if (this.canbeChangeSkill(12))
            {
                this.changeState("skill12");
            }
        }
        else if ((this.controlCommand & 8388608) != 0)
        {
            if (this.canbeChangeSkill(13))
            {
                this.changeState("skill13");
            }
        }
        else if ((this.controlCommand & 16777216) != 0)
        {
            if (this.canbeChangeSkill(14))
            {
                this.changeState("skill14");
            }
        }
        else if ((this.controlCommand & 33554432) != 0)
        {
            if (this.canbeChangeSkill(15))
            {
                this.changeState("skill15");
            }
        }
        else if ((this.controlCommand & 67108864) != 0)
        {
            if (this.canbeChangeSkill(16))
            {
                this.changeState("skill16");
            }
        }
        else if ((this.controlCommand & 536870912) != 0)
        {     
            // Slots 98 and 99 match acteditor remainders 198 and 199 in canbeChangeSkill.
            if (this.canbeChangeSkill(98))
            {
                this.changeState("skill98");
            }
        }
        else if ((this.controlCommand & 1073741824) != 0)
        {
            if (this.canbeChangeSkill(99))
            {
                this.changeState("skill99");
            }
        }
    }

    /// <summary>
    /// temp_list holds pairs (skill id, level), so an odd count reads past the end.
    /// </summary>
    public void AddSameTeamStateInfo(string add_pid, System.Collections.ArrayList temp_list)
    {
        // Each pair adds a buff with this actor as its own source.
        if (temp_list != null)
        {
            for (int i = 0; i < temp_list.Count; i += 2)
            {
                int skill_id = (int)temp_list[i];
                int skill_lv = (int)temp_list[i + 1];
                this.buffManager.recivebuf(this, skill_id, skill_lv, 1.0f, false);
            }
        }
    }

    /// <summary>
    /// Removes buffs given as (skill id, level) pairs, the same layout that AddSameTeamStateInfo
    /// reads.
    /// </summary>
    public void ClearTempStateInfo(System.Collections.ArrayList temp_list)
    {
        if (temp_list != null)
        {
            for (int i = 0; i < temp_list.Count; i += 2)
            {
                int skill_id = (int)temp_list[i];
                int skill_lv = (int)temp_list[i + 1];
                this.buffManager.clearbufByIDAndLv(skill_id, skill_lv);
            }
        }
    }

    /// <summary>
    /// Refills HP and SP, clears special states and cooldowns, and puts a player back on the ground
    /// (y = 0) in stand1. Actors with ActorKind 0 are skipped.
    /// </summary>
    public void RefreshInfo()
    {
        if (this.ActorKind > 0)
        {
            // The joystick axes are reset so no held input carries over.
            Const.Normal_JoyStick_x = 0;
            Const.Normal_JoyStick_y = 0;
            getPlayerManager().SetCurrentHp((int)getPlayerManager().GetMaxHp());
            getPlayerManager().SetCurrentSp((int)getPlayerManager().GetMaxSp());
            // Special states are cleared on the player manager's fight battle value.
            getPlayerManager().getPlayer_fight_battleValue().ClearAllSpecialState();
            // These flags make the player manager refresh its battle value and state icons.
            getPlayerManager().isUpdateFightBattleValue = true;
            getPlayerManager().isUpdateMyStateIcon = true;
            if (myTransform != null)
            {
                myTransform.localPosition = new UnityEngine.Vector3(myTransform.localPosition.x, 0, myTransform.localPosition.z);
            }

            getPlayerManager().getSkillManager().ClearAllSkillCD();
            this.changeState("stand1");
            if (BattleZoneManager.getInstants().isServerMode == 0)
            {
                // Start-of-fight tao bullets fire again only in server mode 0.
                this.InitStartTaoBulletBuff();
            }

            // Resumes the timers paused by a self death.
            G_TimerControl.getInstance().continueAll();
        }
    }

    public void setMyMp(float v)
    {
        this.battleInfo.battleValue.Current_sp = v;
    }

    public void setMyMaxMp(float v)
    {
        // In the teaching level, actors with ActorKind below 10 get max SP 1000000 whatever v is.
        if (G_GameDataCentre.IsTeachLevel())
        {
            if (this.ActorKind < 10)
            {
                v = 1000000;
            }
        }

        this.battleInfo.battleValue.setActormax_sp(v);
    }

    public void setMyHp(float v)
    {
        this.battleInfo.battleValue.Current_hp = v;
    }

    public void setMyMaxHp(float v)
    {
        // In the teaching level, actors with ActorKind below 10 get max HP 10000000 whatever v is.
        if (G_GameDataCentre.IsTeachLevel())
        {
            if (this.ActorKind < 10)
            {
                v = 10000000;
            }
        }

        this.battleInfo.battleValue.setActormax_hp(v);
    }

    /// <summary>
    /// Revives at full HP and MP and adds buff 281. Timers resume only in server mode 0. In the
    /// world-boss level, self also gets the full RefreshInfo.
    /// </summary>
    public void reborn()
    {
        if (BattleZoneManager.getInstants().isServerMode == 0)
        {
            G_TimerControl.getInstance().continueAll();
        }

        // Special states are cleared before HP and MP are refilled.
        this.buffManager.ClearAllSpecialState();
        this.setMyHp(this.getMaxHp());
        this.setMyMp(this.getMaxMp());
        this.changeState("reborn");
        this.buffManager.recivebuf(null, 281, 1, 0f);
        this.dead_type = 0;
        // The global reborn flag is set for any actor that revives.
        G_GameDataCentre.playerReBorn = true;
        if (this.isSelf())
        {
            if (G_GameDataCentre.isFututa)
            {
                G_FututaUIManager.instance.isPause = false;
            }

            // Only self revivals are counted.
            G_GameDataCentre.player_reborn_num++;
        }

        if (G_GameDataCentre.currentStatusLevelType.Equals(Const.LEVEL_STATUS_TYPE_WORLDBOSS) && this.isSelf())
        {
            // RefreshInfo also changes the state to stand1, which replaces the reborn state set
            // above.
            this.RefreshInfo();
        }
    }

    /// <summary>
    /// Only self can use items. true means the request was passed to the item manager.
    /// </summary>
    public bool useItem(int type)
    {
        if (this.isSelf())
        {
            Z_FightUI_Manager.instance.equip_item_manager.UseItem(type);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns true only for SP-type cost (type 1) when MP is strictly greater than the discounted
    /// cost, so equal MP returns false.
    /// </summary>
    public bool hasenoughSp(Z_Skill_Main skill)
    {
        int type = (int)skill.Skill_cost_list[0];
        int cost_value = (int)skill.Skill_cost_list[1];

        // tupo
        int cut_sp_value = Tupo_Data_Control.getInstance().getCutSPNumByID(this.getPlayerManager().getPlayeInfo().getZhuanzhi_num());
        if (cut_sp_value > 0)
        {
            cost_value = (cost_value * (100 - cut_sp_value)) / 100;
            if (cost_value <= 0)
            {
                cost_value = 0;
            }
        }

        if (skill != null)
        {
            if (type == 1)
            {
                // For example, a cost of 45 with a 20% cut needs MP above 36.
                return this.getMyMp() > cost_value;
            }
        }

        return false;
    }

    public bool isCanUseItem(int itemType)
    {
        return Z_FightUI_Manager.instance.equip_item_manager.isCanUseItem(itemType);
    }

    public Z_Skill_Main[] getSkillMainList()
    {
        return this.getPlayerManager().getUseSkill().use_skill_list;
    }

    #region Arena
    /// <summary>
    /// Arena result values. SUC_XIAN, SUC and SUC_WAN are all treated as success.
    /// </summary>
    public enum PK_STATE : int
    {
        PK_NONE = 0,
        PK_DOING = 1,
        PK_SUC_XIAN = 2,
        PK_SUC = 3,
        PK_SUC_WAN = 4,
        PK_FAIL = 5,
    }

    /// <summary>
    /// Sets the arena result and restarts the 2 s result timer. Success and failure each start
    /// their own animation request.
    /// </summary>
    public void PK_State(PK_STATE state)
    {
        this.pk_state = state;
        result_time = 2f;
        if (pk_state == PK_STATE.PK_SUC || pk_state == PK_STATE.PK_SUC_WAN || pk_state == PK_STATE.PK_SUC_XIAN)
        {
            PlayPKSucAnimCol();
        }
        else if (pk_state == PK_STATE.PK_FAIL)
        {
            PlayPKFailAnimCol();
        }

        // The UI is hidden on every result, including PK_NONE and PK_DOING.
        G_GameDataCentre.hideUI();
    }

    /// <summary>
    /// In server mode 3, for self only, isPKResult is latched once the 2 s timer has run out and
    /// the actor is on the ground.
    /// </summary>
    public void UpdatePKState()
    {
        if (BattleZoneManager.getInstants().isServerMode == 3)
        {
            result_time -= UnityEngine.Time.deltaTime;
            // Only the local player's actor latches a result.
            if (result_time <= 0 && !isPKResult && p_id.Equals(Z_Player_Manager.getInstants().getU_id()))
            {
                if (pk_state == PK_STATE.PK_SUC || pk_state == PK_STATE.PK_SUC_WAN || pk_state == PK_STATE.PK_SUC_XIAN)
                {
                    if (myTransform.localPosition.y <= 0)
                    {
                        isPKResult = true;
                    }
                }
                else if (pk_state == PK_STATE.PK_FAIL)
                {
                    if (myTransform.localPosition.y <= 0)
                    {
                        isPKResult = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 播放PK成功动作
    /// </summary>
    public void PlayPKSucAnimCol()
    {
        PlayPKSucAnim();
    }

    /// <summary>
    /// 播放PK失败动作
    /// </summary>
    public void PlayPKFailAnimCol()
    {
        isPKFail = true;
        PlayPKFailAnim();
    }

    public void PlayPKSucAnim()
    {
        isStartPlayPKAnim = true;
        StartPlayPKAnim_time = 1.6f;
        isPKEnd = true;
        isPKFailEnd = false;
    }

    public void PlayPKFailAnim()
    {
        isStartPlayPKAnim = true;
        StartPlayPKAnim_time = 1.6f;
        isPKEnd = true;
        isPKFailEnd = true;
    }

    /// <summary>
    /// Runs one time per request, because isStartPlayPKAnim is cleared at the end. Failure kills
    /// the actor with type -1. Success disables actor control, plays "shengli01", and attaches the
    /// profession's victory effect to the actor.
    /// </summary>
    public void UpdatePKSucAnim()
    {
        // Runs only in server modes 0 and 3.
        if (BattleZoneManager.getInstants().isServerMode == 3 || BattleZoneManager.getInstants().isServerMode == 0)
        {
            if (isStartPlayPKAnim)
            {
                if (isPKFailEnd)
                {
                    // Failure calls SetActorDead(-1) with no attacker, so the death uses
                    // knock-back move 9997 when the actor is on the ground.
                    this.SetActorDead(-1);
                }
                else
                {
                    StartPlayPKAnim_time -= UnityEngine.Time.deltaTime;
                    // Actor control is turned off before the win animation plays.
                    Const.setGameActorControl(false);
                    buffManager.ClearAllSpecialState();
                    this.changeState("shengli01");

                    if (this.arena_suc_eff_tran == null)
                    {
                        string res_url = string.Empty;
                        if (getPlayerManager().getPlayeInfo().getProfession() == Const.PLAYER_KIND_CK)
                        {
                            res_url = "CK_shengli";
                        }
                        else if (getPlayerManager().getPlayeInfo().getProfession() == Const.PLAYER_KIND_XSS)
                        {
                            res_url = "XSS_shengli";
                        }
                        else if (getPlayerManager().getPlayeInfo().getProfession() == Const.PLAYER_KIND_MX)
                        {
                            res_url = "MX_shengli";
                        }

                        UnityEngine.GameObject hook_suc_obj = UnityEngine.MonoBehaviour.Instantiate(Z_Tools.LoadResourcesPrefab("Effect/Arena/" + res_url)) as UnityEngine.GameObject;
                        this.arena_suc_eff_tran = hook_suc_obj.transform;
                        if (actor_control_ui.up_name != null)
                        {
                            actor_control_ui.up_name.HideName();
                        }
                    }
                    // change position.
                    if (this.arena_suc_eff_tran != null)
                    {
                        // The effect is parented to the actor at local zero and copies the actor's
                        // scale and rotation. This runs on each success request.
                        this.arena_suc_eff_tran.parent = myTransform;
                        this.arena_suc_eff_tran.localPosition = UnityEngine.Vector3.zero;
                        this.arena_suc_eff_tran.localScale = myTransform.localScale;
                        this.arena_suc_eff_tran.localEulerAngles = myTransform.localEulerAngles;
                    }

                    isPKSucEnd = true;
                    isStartPlayPKAnim = false;
                }

                // Cleared on both paths, so a failure request also runs only once.
                isStartPlayPKAnim = false;
            }
        }
    }

    #endregion

    /// <summary>
    /// Ai打开或关闭
    /// </summary>
    /// <param name="on">On.</param>
    public void setAi(bool on)
    {
        // Turning AI on maps modes 3 and 4 to 5, and 1 to 2. Turning it off maps 2 to 1, and 5 to
        // 4 for the local player or 3 for others. Other modes stay as they are.
        if (on)
        {
            if (this.controlMode == 4 || this.controlMode == 3)
            {
                this.controlMode = 5;
            }
            else if (this.controlMode == 1)
            {
                this.controlMode = 2;
            }
        }
        else
        {
            if (this.controlMode == 5)
            {
                if (Z_Player_Manager.getInstants().getU_id().Equals(this.p_id))
                {
                    this.controlMode = 4;
                }
                else
                {
                    this.controlMode = 3;
                }
            }
            else if (this.controlMode == 2)
            {
                this.controlMode = 1;
            }
        }
    }

    /// <summary>
    /// Accumulates time spent above ground. It resets to 0 on landing, which feeds the 7 s air-hit
    /// rule in reciveCollider.
    /// </summary>
    public void updataFloat()
    {
        // For example, 7 s of frames above y = 0 reach the air-hit threshold, and one grounded
        // frame resets the count.
        if (this.myTransform.localPosition.y > 0)
        {
            this.floatTime += UnityEngine.Time.deltaTime;
        }
        else
        {
            this.floatTime = 0;
        }
    }

    /// <summary>
    /// Adds or reuses a dissolve component on each skinned mesh and re-inits it. It is called every
    /// frame in state 515.
    /// </summary>
    private void CorpseDissolve()
    {
        var meshRenderers =
        myTransform.GetComponentsInChildren<UnityEngine.SkinnedMeshRenderer>();

        UnityEngine.Transform MainBone = myTransform.FindChild("MainBone");
        foreach (UnityEngine.SkinnedMeshRenderer i in meshRenderers)
        {
            // The component is found and added by its type name.
            GL_CorpseDissolve b = i.gameObject.GetComponent("GL_CorpseDissolve") as GL_CorpseDissolve;
            if (null == b)
            {
                b = i.gameObject.AddComponent("GL_CorpseDissolve") as GL_CorpseDissolve;
            }
            // Init is called on every call, also for components that are reused.
            b.Init(i);
        }
    }
}

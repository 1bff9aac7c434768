/*
 * Runs one fighter's side of the fight: its own hit test, the damage hand-off and the hit effects.
 * Awake and Init find the body and attack boxes and the owning script, and Update pulls hp, sp and
 * facing from that owner every frame. While an attack box is shown, Update tests it each frame
 * against the body box of every actor in G_GameDataCentre.actorList. Each hit asks the hurter's
 * owner for the damage, pushes the hp change back through HPLogic, applies the carried moves and
 * states, and sends the hit in online battles. The remaining methods switch model parts, colours
 * and labels on and off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The collider and hit rules of one fighter (player, enemy or bullet): its body and attack boxes,
/// its team, its hp and sp as the fight shows them, what its current attack carries to the one it
/// hits (hit animation, physic moves, hit pause, states to add), and the small effects shown on the
/// model (colour, shadow, wings, set and weapon effects, labels).
/// </summary>
public class Z_Collider_Manager : MonoBehaviour
{
    /// <summary>
    /// Who owns this collider. Player is 0: the local player's model always carries it, online or
    /// not; the other clients' players in an online battle are BattleClientPlayer.
    /// </summary>
    public enum Collider_Obj_Type
    {
        /// <summary>
        /// FindOwner gives every player model this type. Init then changes it to BattleClientPlayer
        /// when the battle is online and the player id belongs to someone else, so ReceiveHit can
        /// tell ColliderLogic that the player is remote.
        /// </summary>
        Collider_Obj_Type_Player = 0,
        Collider_Obj_Type_Enemy = 1,
        Collider_Obj_Type_Bullet = 2,
        Collider_Obj_Type_BattleSelfPlayer = 3,
        Collider_Obj_Type_BattleClientPlayer = 4,
    }

    /// <summary>
    /// The short effect played on the fighter itself (see Z_Fight_OtherEffect).
    /// </summary>
    public enum SELF_OTHER_EFFECT
    {
        hit = 0,
        ADDHP = 1,
        ADDSP = 2,
    }

    //---------------- 身体 / 攻击碰撞 ----------------
    public Z_Collider_Info BodyCollider_team;           //身体碰撞
    /// <summary>
    /// Every box in this array is shown, moved and hidden together. FindMyParts fills it from the
    /// child Z_Collider_Info objects that are not body boxes when the prefab leaves it empty.
    /// </summary>
    public Z_Collider_Info[] AttackCollider_team;       //攻击碰撞（普通攻击、技能）
    public GameObject shadow_go;                        //影子
    public Transform MainBone_tran;                     //MainBone 骨骼
    public Transform myTransform;

    //---------------- 所属 ----------------
    public object obj;                                  //Z_Player_Model_PressController / Z_Enemy_MonoManager / Z_Bullet_MonoManager / RENLETEC_ActorControl
    /// <summary>
    /// Stays Player when the object has no bullet, enemy or player script; FindOwner changes it
    /// only when it finds one.
    /// </summary>
    public Collider_Obj_Type obj_type = Collider_Obj_Type.Collider_Obj_Type_Player;
    public Z_Player_Model_PressController player_PressController;
    public RENLETEC_ActorControl renletec_actor;
    public int team_id;
    public string p_id = string.Empty;
    public string my_name = string.Empty;
    public int my_lv;
    /// <summary>
    /// Rebuilt by SetEffectTeam whenever the team is set. It holds every group from 0 to 9 except
    /// this fighter's own group.
    /// </summary>
    public List<int> effectTeam_list = new List<int>();  //我的攻击能打到的队伍（队伍id / 100）
    public bool isSkillScene;                           //展示场景（UI中的模型），不参与战斗
    public bool trailer;                                //剧情中的角色
    public bool isActive;                               //怪物已激活
    public bool isEnemyShowActiveEff = true;            //怪物激活时显示激活特效
    public bool isAPC;

    //---------------- 血、气 ----------------
    public float my_hp;
    public float max_hp;
    public float my_sp;
    public float max_sp;
    public int my_direction;                            //0 右  1 左
    public bool isStartDead;                            //血量归零，开始死亡
    public bool isDead;                                 //已死亡（落地）
    public bool my_temp_info_change;                    //临时状态有变化，需要刷新状态特效

    //---------------- 当前攻击带给被击者的信息 ----------------
    public float s1 = 0;                                //技能伤害倍数
    public float s2 = 0;                                //技能附加暴击
    public Z_Moving physic_moving;                      //击退
    public Z_Moving jump_physic_moving;                 //击飞
    public int hit_anim_type;                           //被击动作
    public int special_hit_tx;                          //命中表现
    public int temp_spa2;                               //打击硬直
    public int vibration_num;                           //震动
    public float enemy_delay_time;                      //被击者顿帧时间
    public float enemy_lying_time;                      //被击者倒地时间
    public string enemy_hit_sound_id = string.Empty;    //被击音效
    /// <summary>
    /// These lists are read in pairs. The setters append rather than replace, so the matching Clear
    /// call has to come first or the states of an earlier attack are carried again.
    /// </summary>
    public ArrayList temp_add_info_id_list = new ArrayList();         //命中时给敌人加的状态：id, lv, id, lv ...
    public ArrayList temp_add_same_team_info_list = new ArrayList();  //命中时给队友加的状态：id, lv ...
    public bool bullet_no_attack_damage;                //子弹不产生伤害或击飞
    public bool isHitSomeBody;                          //本次攻击打中了人
    public bool isHitSomeBodyStay;                      //打中后的顿帧还没处理
    /// <summary>
    /// Cleared whenever the attack boxes are shown or hidden, so one attack hits each body at most
    /// once while a new attack can hit it again.
    /// </summary>
    private List<Z_Collider_Manager> hit_list = new List<Z_Collider_Manager>();  //本次攻击已经打中的

    //---------------- 统计 ----------------
    // A RENLETEC actor's fight counts these in its own collider info (RENLETEC_ColliderInfo_manager: its hits, combos
    // and the hits it took), so they are read and counted there; the other fighters keep them here.
    private RENLETEC_ColliderInfo_manager own_counts = new RENLETEC_ColliderInfo_manager();
    /// <summary>
    /// A RENLETEC actor's counts live in its colliderBox. The properties below therefore read and
    /// write the actor's numbers, which makes increments here show up there.
    /// </summary>
    RENLETEC_ColliderInfo_manager Counts { get { return renletec_actor != null ? renletec_actor.colliderBox : own_counts; } }
    public int count_attack_num { get { return Counts.count_attack_num; } set { Counts.count_attack_num = value; } }          //攻击次数（子弹发射）
    public int count_hit_num { get { return Counts.count_hit_num; } set { Counts.count_hit_num = value; } }                   //打中次数
    public int count_my_hitted_num { get { return Counts.count_my_hitted_num; } set { Counts.count_my_hitted_num = value; } } //被打中次数
    public int count_my_max_combo { get { return Counts.count_my_max_combo; } set { Counts.count_my_max_combo = value; } }    //最大连击
    public int count_my_combo_rate { get { return Counts.count_my_combo_rate; } set { Counts.count_my_combo_rate = value; } } //连击中的攻击次数
    /// <summary>
    /// Hits in a row. Update resets it to 0 once combo_time runs out, and each new hit raises it
    /// and refills combo_time.
    /// </summary>
    private int current_combo;
    private float combo_time;
    /// <summary>
    /// Example: hits at 0 s, 1 s and 2.5 s give a combo of 3. The next hit at 5 s finds the combo
    /// reset at 4.5 s, so it counts as 1.
    /// </summary>
    public const float COMBO_KEEP_TIME = 2f;

    //---------------- 目标血条 ----------------
    private Z_Collider_Manager target_collider_manager;
    /// <summary>
    /// The damage of the last hit, 0 when that hit did no damage. A bullet also writes it to its
    /// shooter, so the shooter's target bar follows the bullet's hits.
    /// </summary>
    public float target_cut_hp;

    //---------------- 子弹 ----------------
    public int my_bullet_count;
    public Vector3 bullet_pos;
    /// <summary>
    /// A bullet's shooter. CheckAttack never tests the bullet against this fighter, and the
    /// bullet's hits are credited to the shooter's p_id.
    /// </summary>
    public Z_Collider_Manager my_father_collider_manager;
    public List<Z_Bullet_MonoManager> Bullet_Effect_List = new List<Z_Bullet_MonoManager>();

    //---------------- 倒地 ----------------
    public float my_lying_time = -1;
    public int my_lying_hit;

    //---------------- 网络位置 ----------------
    public Vector3 myTransformServer;
    public Vector3 myTransformServerFixed;
    public int myTransformServerFixedFrame = 20000;
    public bool missCoillderTransoform;
    public float missCoillderContinueTime;

    //---------------- 拾取 ----------------
    public bool isCanPickUp;
    public bool isPickUp;

    //---------------- 颜色 ----------------
    public Color my_color = Color.white;
    public Color my_base_color = Color.white;
    public Color hit_color = Color.red;
    /// <summary>
    /// Seconds left on a temporary tint. When it reaches 0, Update puts the base colour back.
    /// </summary>
    private float color_time;

    //---------------- 模型上的特效（在预制体上拖好） ----------------
    public GameObject actor_label_prefab;               //Z_FightUI_ActorLabel
    public GameObject other_effect_prefab;              //Z_Fight_OtherEffect
    public GameObject pop_talk_go;                      //对话泡泡（子物体带 UILabel）
    public GameObject vip_guanghuan_go;                 //VIP 光环（子物体以 VIP 等级命名）
    public GameObject[] chibang_list;                   //翅膀，按序号
    public GameObject[] taozhuang_eff_list;             //套装特效，按序号
    public GameObject[] weapon_eff_list;                //武器强化特效，按职业排，子物体以强化等级命名
    public GameObject[] jj_go_list;                     //境界标记，以编号命名
    public GameObject[] bianshen_list;                  //变身模型，按职业
    public GameObject yanchen_eff;                      //落地烟尘
    public GameObject death_eff;                        //死亡特效
    public GameObject deadth_special_eff;               //特殊怪（1033）的死亡特效
    public GameObject attack03_eff;                     //第三段普攻特效
    public GameObject gedang_eff;                       //格挡特效
    public GameObject paoku_jian_go;                    //跑酷箭头
    public bool jj_scale_100;                           //UI中的境界标记保持 100 倍大小

    /// <summary>
    /// A value above 0 counts down in Update and shows the body box when it runs out. A value of -1
    /// means no show is pending.
    /// </summary>
    private float body_show_delay = -1;
    private float pop_talk_time;
    /// <summary>
    /// The full body box scale. It is kept so that ShowBodyCollider can undo the shrink that
    /// SetBodyColliderDown makes.
    /// </summary>
    private Vector3 body_size;
    private bool isBodyDown;
    private float shake_time;
    private int shake_type;
    /// <summary>
    /// The MainBone position before the shake, which UpdateShake restores when the shake ends.
    /// </summary>
    private Vector3 shake_pos;

    void Awake()
    {
        // The parts come first, so the owner scripts, the boxes and body_size are known before
        // Init runs.
        FindMyParts();
        FindOwner();
    }

    /// <summary>
    /// The owner is the fighter script on the same object: a bullet, an enemy or a player.
    /// </summary>
    void FindOwner()
    {
        // When one object carries more than one owner script, the bullet wins, then the enemy,
        // then the player.
        Z_Bullet_MonoManager bullet = GetComponent<Z_Bullet_MonoManager>();
        Z_Enemy_MonoManager enemy = GetComponent<Z_Enemy_MonoManager>();
        Z_Player_Model_PressController player = GetComponent<Z_Player_Model_PressController>();
        if (bullet != null)
        {
            obj = bullet;
            obj_type = Collider_Obj_Type.Collider_Obj_Type_Bullet;
        }
        else if (enemy != null)
        {
            obj = enemy;
            obj_type = Collider_Obj_Type.Collider_Obj_Type_Enemy;
        }
        else if (player != null)
        {
            obj = player;
            player_PressController = player;
            obj_type = Collider_Obj_Type.Collider_Obj_Type_Player;
        }
    }

    void FindMyParts()
    {
        // Each part is searched for only when it is not yet set, so this runs again from Init and
        // Init_RENLETEC without overwriting prefab values.
        if (myTransform == null)
        {
            myTransform = transform;
        }
        if (MainBone_tran == null)
        {
            MainBone_tran = myTransform.FindChild("MainBone");
        }
        if (shadow_go == null)
        {
            Transform shadow_tran = myTransform.FindChild("shadow");
            if (shadow_tran != null)
            {
                shadow_go = shadow_tran.gameObject;
            }
        }
        // Inactive children are included. The first body-kind box found becomes the body, and
        // every other kind is taken as an attack box.
        if (BodyCollider_team == null || AttackCollider_team == null || AttackCollider_team.Length == 0)
        {
            List<Z_Collider_Info> attack_list = new List<Z_Collider_Info>();
            foreach (Z_Collider_Info info in myTransform.GetComponentsInChildren<Z_Collider_Info>(true))
            {
                if (info.Collider_kind == Z_Collider_Info.Collider_Kind.Collider_Kind_Body)
                {
                    if (BodyCollider_team == null)
                    {
                        BodyCollider_team = info;
                    }
                }
                else
                {
                    attack_list.Add(info);
                }
            }
            if (AttackCollider_team == null || AttackCollider_team.Length == 0)
            {
                AttackCollider_team = attack_list.ToArray();
            }
        }
        if (BodyCollider_team != null)
        {
            // Taken when the body is not shrunk, so it holds the full standing size.
            body_size = BodyCollider_team.transform.localScale;
        }
    }

    /// <summary>
    /// 初始化：队伍、玩家id、是否展示场景。所属由同一物体上的脚本决定。
    /// </summary>
    public void Init(int m_team_id, string m_p_id, bool m_isSkillScene)
    {
        // Runs the part search again so that Init works whether or not Awake has already run.
        FindMyParts();
        team_id = m_team_id;
        p_id = m_p_id;
        isSkillScene = m_isSkillScene;
        isStartDead = false;
        isDead = false;
        SetEffectTeam();

        // Done after the death flags are reset. The remote-player check below needs
        // player_PressController, which only FindOwner sets.
        FindOwner();
        // In an online battle the other clients' players are driven from the network.
        if (player_PressController != null
            && BattleZoneManager.getInstants().isServerMode != BattleZoneManager.BATTLE_ZONE_TYPE_SINGLEPLAY
            && !p_id.Equals(string.Empty) && !p_id.Equals(Z_Player_Manager.getInstants().getU_id()))
        {
            // The remote check needs a non-empty p_id that differs from the local user id, and the
            // battle must not be in single-play mode.
            obj_type = Collider_Obj_Type.Collider_Obj_Type_BattleClientPlayer;
        }

        Z_Collider_Info.Collider_Kind body_kind = Z_Collider_Info.Collider_Kind.Collider_Kind_Body;
        if (BodyCollider_team != null)
        {
            BodyCollider_team.init(team_id, p_id, body_kind, this);
        }
        if (AttackCollider_team != null)
        {
            foreach (Z_Collider_Info info in AttackCollider_team)
            {
                info.init(team_id, p_id, info.Collider_kind, this);
                // Each attack box starts hidden, so CheckAttack does nothing until
                // ShowAttackCollider opens one.
                info.gameObject.SetActive(false);
            }
        }
        // Fills hp, sp, name and level from the owner right away instead of waiting for the next
        // Update.
        RefreshInfo();
    }

    /// <summary>
    /// RENLETEC 的角色：所属、队伍和名字都取自角色。
    /// </summary>
    public void Init_RENLETEC(RENLETEC_ActorControl actor)
    {
        // FindOwner is not called here. obj becomes the actor, so ReceiveHit, which knows only
        // player, enemy and bullet owners, returns -1 for these fighters.
        FindMyParts();
        renletec_actor = actor;
        obj = actor;
        p_id = actor.p_id;
        team_id = actor.team_id;
        trailer = actor.trailer;
        SetEffectTeam();
        RefreshInfo();
    }

    /// <summary>
    /// Every team group other than my own is hit by my attacks (team id / 100 is the group).
    /// </summary>
    void SetEffectTeam()
    {
        effectTeam_list.Clear();
        // Example: team_id 205 gives group 2, so the list becomes 0, 1 and 3 to 9. Integer
        // division makes 200 to 299 one group.
        for (int group = 0; group < 10; group++)
        {
            if (group != team_id / 100)
            {
                effectTeam_list.Add(group);
            }
        }
    }

    public string getPID()
    {
        return p_id;
    }

    /// <summary>
    /// A player model's manager comes first, then a RENLETEC actor's. It is null for enemies and
    /// bullets.
    /// </summary>
    Z_Player_Manager GetPlayerManager()
    {
        if (player_PressController != null)
        {
            return player_PressController.player_manager;
        }
        if (renletec_actor != null)
        {
            return renletec_actor.getPlayerManager();
        }
        return null;
    }

    Z_Enemy_Manager GetEnemyManager()
    {
        Z_Enemy_MonoManager enemy = obj as Z_Enemy_MonoManager;
        return enemy != null ? enemy.enemy_manager : null;
    }

    /// <summary>
    /// The force mover of the owner (players and enemies); null for bullets and RENLETEC actors.
    /// </summary>
    public T_ForceMove_Manager my_force_manager
    {
        get
        {
            if (player_PressController != null && player_PressController.player_manager != null)
            {
                return player_PressController.player_manager.getForceManager();
            }
            Z_Enemy_Manager enemy_manager = GetEnemyManager();
            if (enemy_manager != null)
            {
                return enemy_manager.getForceManager();
            }
            return null;
        }
    }

    /// <summary>
    /// 刷新血、气、名字、等级、朝向（从所属取）
    /// </summary>
    public void RefreshInfo()
    {
        // Runs every frame from Update as well as from HPLogic. Any hp set here without
        // WriteBackHpSp is overwritten on the next frame by the owner's value.
        if (renletec_actor != null)
        {
            my_hp = renletec_actor.getMyHp();
            max_hp = renletec_actor.getMaxHp();
            my_sp = renletec_actor.getMyMp();
            max_sp = renletec_actor.getMaxMp();
            my_direction = renletec_actor.direction;
            if (renletec_actor.actorName != null)
            {
                my_name = renletec_actor.actorName;
            }
            Z_Player_Manager actor_player = renletec_actor.getPlayerManager();
            if (actor_player != null && actor_player.getPlayeInfo() != null)
            {
                my_lv = actor_player.getPlayeInfo().getActorlv();
            }
            return;
        }
        Z_Player_Manager player_manager = GetPlayerManager();
        if (player_manager != null && player_manager.getPlayer_fight_battleValue() != null)
        {
            Player_BattleValue_Manager bv = player_manager.getPlayer_fight_battleValue();
            my_hp = bv.current_hp;
            max_hp = bv.getActormax_hp();
            my_sp = bv.current_sp;
            max_sp = bv.getActormax_sp();
            my_direction = player_manager.direction;
            if (player_manager.getPlayeInfo() != null)
            {
                my_name = player_manager.getPlayeInfo().getName();
                my_lv = player_manager.getPlayeInfo().getActorlv();
            }
            isAPC = player_manager.isAPC;
            return;
        }
        Z_Enemy_Manager enemy_manager = GetEnemyManager();
        if (enemy_manager != null && enemy_manager.getBattleValue() != null)
        {
            Z_Enemy_BattleValue_Manager ebv = enemy_manager.getBattleValue();
            my_hp = ebv.current_hp;
            max_hp = ebv.getActormax_hp();
            my_sp = ebv.current_sp;
            max_sp = ebv.getActormax_sp();
            my_direction = enemy_manager.direction;
            if (enemy_manager.info_data != null)
            {
                my_name = enemy_manager.info_data.getName();
            }
            return;
        }
        Z_Bullet_MonoManager bullet = obj as Z_Bullet_MonoManager;
        if (bullet != null && bullet.manager != null)
        {
            my_hp = bullet.manager.CurrentHp;
            // A bullet has no stored maximum, so max_hp grows to the highest hp seen. This lets
            // HPLogic clamp and lets the death check below see max_hp > 0.
            if (my_hp > max_hp)
            {
                max_hp = my_hp;
            }
            my_direction = bullet.manager.direction;
        }
    }

    /// <summary>
    /// Writes hp and sp back to the owner's battle values.
    /// </summary>
    void WriteBackHpSp()
    {
        Z_Player_Manager player_manager = GetPlayerManager();
        // A RENLETEC actor is skipped even when it has a player manager. Its hp and sp are not
        // written back here.
        if (renletec_actor == null && player_manager != null && player_manager.getPlayer_fight_battleValue() != null)
        {
            player_manager.getPlayer_fight_battleValue().current_hp = my_hp;
            player_manager.getPlayer_fight_battleValue().current_sp = my_sp;
            return;
        }
        Z_Enemy_Manager enemy_manager = GetEnemyManager();
        if (enemy_manager != null && enemy_manager.getBattleValue() != null)
        {
            enemy_manager.getBattleValue().current_hp = my_hp;
            enemy_manager.getBattleValue().current_sp = my_sp;
            return;
        }
        Z_Bullet_MonoManager bullet = obj as Z_Bullet_MonoManager;
        if (bullet != null && bullet.manager != null)
        {
            bullet.manager.CurrentHp = my_hp;
        }
    }

    /// <summary>
    /// 血量变化。kind: 1 受击伤害, 2-4 持续伤害, 5 回血, 6 回气。dir 为飘字方向。
    /// </summary>
    public void HPLogic(float num, int kind, int dir, int special_tx = -1, bool isCrt = false)
    {
        // A fighter that is already on the ground dead takes no change. One that has only started
        // dying can still be healed, which Update then treats as a rebirth.
        if (isDead)
        {
            return;
        }
        // Refreshing first makes the clamp work from the owner's current hp and max.
        RefreshInfo();
        if (kind == 6)
        {
            // Kind 6 changes only sp and never starts death. A negative amount is clamped at 0
            // without any label.
            my_sp = Mathf.Clamp(my_sp + num, 0, max_sp);
            WriteBackHpSp();
            if (num > 0)
            {
                SetSelfOtherEffect(SELF_OTHER_EFFECT.ADDSP);
                SetMyActorLabel("addsp;+" + (int)num);
            }
            return;
        }
        // Example: my_hp 100, max 500, num -150 gives 0, and num +600 gives 500. The write-back
        // keeps the next RefreshInfo from undoing the change.
        my_hp = Mathf.Clamp(my_hp + num, 0, max_hp);
        WriteBackHpSp();
        if (num > 0)
        {
            SetSelfOtherEffect(SELF_OTHER_EFFECT.ADDHP);
            SetMyActorLabel("addhp;+" + (int)num);
        }
        else if (num < 0)
        {
            SetSelfOtherEffect(SELF_OTHER_EFFECT.hit);
            SetMyActorLabel((isCrt ? "crt;" : "cuthp;") + (int)num);
            // A long tint (such as the 8Ti colour) is not cut short by the hit flash.
            if (color_time <= 0.3f)
            {
                SetMyColor(hit_color, 0.3f);
            }
        }
        // The max_hp > 0 test stops a fighter whose values are not loaded, with max 0, from dying
        // on its first hit. Hiding the body box stops any further hits.
        if (my_hp <= 0 && max_hp > 0)
        {
            isStartDead = true;
            HideBodyCollider();
        }
    }

    void Update()
    {
        if (myTransform == null)
        {
            return;
        }
        // Pulled every frame, so hp, sp and facing follow whatever the owner's managers hold,
        // including network updates.
        RefreshInfo();

        if (color_time > 0)
        {
            color_time -= Time.deltaTime;
            if (color_time <= 0)
            {
                UpdateMyColor();
            }
        }
        if (body_show_delay > 0)
        {
            body_show_delay -= Time.deltaTime;
            if (body_show_delay <= 0)
            {
                ShowBodyCollider();
            }
        }
        if (pop_talk_time > 0)
        {
            pop_talk_time -= Time.deltaTime;
            if (pop_talk_time <= 0 && pop_talk_go != null)
            {
                pop_talk_go.SetActive(false);
            }
        }
        // The combo timer runs even when the fighter is not attacking, so a pause longer than
        // COMBO_KEEP_TIME ends the combo.
        if (combo_time > 0)
        {
            combo_time -= Time.deltaTime;
            if (combo_time <= 0)
            {
                current_combo = 0;
            }
        }
        UpdateShake();
        if (my_temp_info_change)
        {
            my_temp_info_change = false;
            UpdateMyColor();
        }

        // Death starts at zero hp and is complete once the body is on the ground; hp given back
        // (reborn) ends it.
        if (isStartDead && my_hp > 0)
        {
            isStartDead = false;
            isDead = false;
            StartToShowBodyCollider();
        }
        // Death is complete once the fighter's local y is at or below 0, that is, when it is back
        // on the ground.
        if (isStartDead && !isDead && myTransform.localPosition.y <= 0)
        {
            isDead = true;
        }

        // Showcase models, trailer actors, dying fighters and RENLETEC actors never run their own
        // hit test here.
        if (isSkillScene || trailer || isStartDead || renletec_actor != null)
        {
            return;
        }
        if (IsShowAttackCollider())
        {
            CheckAttack();
        }
    }

    //======================== 碰撞检测 ========================

    /// <summary>
    /// Box of a collider in the fighters' shared local space: the owner position plus the box
    /// centre, the child's own offset mirrored when the owner is turned.
    /// </summary>
    static void GetBox(Z_Collider_Info info, Z_Collider_Manager owner, out Vector3 center, out Vector3 size)
    {
        // The box values come from the Z_Collider_Info itself. Only the mirroring and the owner
        // offset are added here.
        info.CalculateBox();
        Vector3 local = info.attack_box_pos;
        if (info.my_angle.y > 150)
        {
            // A y angle above 150 counts as turned round. Example: a child at local x 0.5 shifts
            // the box 1 to the left, mirroring the offset to the other side.
            local.x -= 2 * info.transform.localPosition.x;
        }
        center = owner.myTransform.localPosition + local;
        size = info.attack_box_size;
    }

    static bool IsOverlap(Vector3 c1, Vector3 s1, Vector3 c2, Vector3 s2)
    {
        // An axis-aligned box test in which touching counts. Example: centres 0 and 1.5 on x with
        // widths 1 and 2 give 1.5 * 2 = 3 <= 3, so the boxes overlap.
        return Mathf.Abs(c1.x - c2.x) * 2 <= s1.x + s2.x
            && Mathf.Abs(c1.y - c2.y) * 2 <= s1.y + s2.y
            && Mathf.Abs(c1.z - c2.z) * 2 <= s1.z + s2.z;
    }

    void CheckAttack()
    {
        // A copy is iterated because a hit can lead to actors being added to or removed from the
        // shared list.
        List<Z_Collider_Manager> actors = new List<Z_Collider_Manager>(G_GameDataCentre.actorList);
        foreach (Z_Collider_Info attack_info in AttackCollider_team)
        {
            if (attack_info == null || !attack_info.gameObject.activeSelf)
            {
                continue;
            }
            Vector3 a_center, a_size;
            GetBox(attack_info, this, out a_center, out a_size);
            foreach (Z_Collider_Manager hurter in actors)
            {
                // A fighter never hits itself, and a bullet never hits its own shooter.
                if (hurter == null || hurter == this || hurter == my_father_collider_manager || hurter.myTransform == null)
                {
                    continue;
                }
                // Dying, dead and showcase fighters are skipped, and so is anyone this attack has
                // already hit.
                if (hurter.isStartDead || hurter.isDead || hurter.isSkillScene || hit_list.Contains(hurter))
                {
                    continue;
                }
                // A hidden body box, for example while the fighter is dead or waiting on the show
                // delay, cannot be hit.
                if (hurter.BodyCollider_team == null || !hurter.BodyCollider_team.gameObject.activeSelf)
                {
                    continue;
                }
                if (!attack_info.IsInMyEffectTeam(hurter.team_id))
                {
                    continue;
                }
                Vector3 b_center, b_size;
                GetBox(hurter.BodyCollider_team, hurter, out b_center, out b_size);
                if (IsOverlap(a_center, a_size, b_center, b_size))
                {
                    HitSomeBody(attack_info, hurter);
                }
            }
        }
    }

    /// <summary>
    /// One attack box touched one body: the hurter works out the damage, then takes it, the
    /// states the attack carries, the hit effects, and the hit is sent in online battles.
    /// </summary>
    void HitSomeBody(Z_Collider_Info attacker_info, Z_Collider_Manager hurter)
    {
        // The hurter is recorded before asking for damage, so a refused hit is not tried again on
        // later frames of the same attack.
        hit_list.Add(hurter);
        ArrayList random_list = new ArrayList();
        float damage = hurter.ReceiveHit(attacker_info, random_list);
        // A negative value means the hurter refused the hit. No counts, effects or message follow,
        // but the hurter stays in hit_list.
        if (damage < 0)
        {
            return;
        }
        isHitSomeBody = true;
        isHitSomeBodyStay = true;
        // A hit counts even with 0 damage, so combos and hit counts include blocked or no-damage
        // hits.
        count_hit_num++;
        current_combo++;
        combo_time = COMBO_KEEP_TIME;
        count_my_combo_rate++;
        if (current_combo > count_my_max_combo)
        {
            count_my_max_combo = current_combo;
        }
        hurter.count_my_hitted_num++;

        bool isBullet = obj_type == Collider_Obj_Type.Collider_Obj_Type_Bullet;
        // Hits made by a bullet are credited to its shooter's id when the shooter is known.
        // Otherwise the bullet's own p_id is used.
        string atk_pid = isBullet && my_father_collider_manager != null ? my_father_collider_manager.p_id : p_id;
        float cut_hp = 0;
        if (damage > 0 && !bullet_no_attack_damage)
        {
            cut_hp = damage;
            // 1 when the attacker stands to the right of the hurter, else 0. HPLogic takes it as
            // the label direction.
            int hit_dir = myTransform.localPosition.x > hurter.myTransform.localPosition.x ? 1 : 0;
            hurter.HPLogic(-damage, 1, hit_dir, special_hit_tx, false);

            // The attack's move (a knock up before a push) moves the one hit the way the attacker
            // faces, and its lying time keeps him down.
            T_ForceMove_Manager force = hurter.my_force_manager;
            Z_Moving move = jump_physic_moving != null ? jump_physic_moving : physic_moving;
            // No move is started when the damage has just started the hurter's death.
            if (force != null && move != null && move.data != null && !hurter.isStartDead)
            {
                force.setForceMove(move.data.getMoveid(), my_direction, 0,
                    hurter.obj_type == Collider_Obj_Type.Collider_Obj_Type_Bullet, atk_pid, isBullet,
                    myTransform.localPosition, hurter.myTransform.localPosition);
            }
            // A positive lying time replaces the hurter's own. A value of 0 leaves it as it was.
            if (enemy_lying_time > 0)
            {
                hurter.my_lying_time = enemy_lying_time;
            }
        }
        // Set after every accepted hit, including 0-damage ones, so the target bar follows the
        // last body touched.
        target_collider_manager = hurter;
        target_cut_hp = cut_hp;
        // For a bullet, the shooter's target is updated too, so the shooter shows the bullet's
        // target and damage.
        if (my_father_collider_manager != null)
        {
            my_father_collider_manager.target_collider_manager = hurter;
            my_father_collider_manager.target_cut_hp = cut_hp;
        }

        // States carried by the attack, as id and level pairs.
        for (int i = 0; i + 1 < temp_add_info_id_list.Count; i += 2)
        {
            // Example: a list of 101, 2, 205, 1 adds state 101 at level 2, then state 205 at level
            // 1. A trailing odd entry is ignored.
            hurter.AddStateInfo(p_id, (int)temp_add_info_id_list[i], (int)temp_add_info_id_list[i + 1]);
        }
        for (int i = 0; i + 1 < temp_add_same_team_info_list.Count; i += 2)
        {
            // Each pair goes to every living actor in the attacker's team group. This includes the
            // attacker itself when it is in actorList, and is not limited to the one that was hit.
            foreach (Z_Collider_Manager mate in G_GameDataCentre.actorList)
            {
                if (mate != null && mate.team_id / 100 == team_id / 100 && !mate.isStartDead)
                {
                    mate.AddStateInfo(p_id, (int)temp_add_same_team_info_list[i], (int)temp_add_same_team_info_list[i + 1]);
                }
            }
        }
        if (!string.IsNullOrEmpty(enemy_hit_sound_id))
        {
            G_MusicManager.playEffectMusic(enemy_hit_sound_id, true, false, 0, 0);
        }
        if (vibration_num > 0 && G_CameraController.instance != null)
        {
            G_CameraController.instance.StartVirbationCamera(vibration_num, 1);
        }

        // Outside single play the hit is reported with the random values ReceiveHit collected, the
        // damage and, for bullets, the bullet's own id as the last argument.
        if (BattleZoneManager.getInstants().isServerMode != BattleZoneManager.BATTLE_ZONE_TYPE_SINGLEPLAY)
        {
            Z_ServerSendCollider ss_collider = new Z_ServerSendCollider(this, hurter, attacker_info);
            BattleZoneManager.getInstants().playerSendColliderInfo(hurter.p_id, atk_pid, attacker_info, ss_collider,
                random_list, cut_hp, isBullet, 0, isBullet ? p_id : string.Empty);
        }
    }

    /// <summary>
    /// The hurter's own damage rules, by owner. A negative result means the hit is refused (dead).
    /// </summary>
    float ReceiveHit(Z_Collider_Info attacker_info, ArrayList random_list)
    {
        // The owner types are tried in the order player, enemy, bullet. A player also tells
        // ColliderLogic whether it is a remote client player.
        Z_Player_Model_PressController player = obj as Z_Player_Model_PressController;
        if (player != null)
        {
            return player.ColliderLogic(attacker_info, obj_type == Collider_Obj_Type.Collider_Obj_Type_BattleClientPlayer, random_list, null);
        }
        Z_Enemy_MonoManager enemy = obj as Z_Enemy_MonoManager;
        if (enemy != null)
        {
            return enemy.ColliderLogic(attacker_info, random_list, null);
        }
        Z_Bullet_MonoManager bullet = obj as Z_Bullet_MonoManager;
        if (bullet != null)
        {
            return bullet.ColliderLogic(attacker_info, random_list, null);
        }
        // Any other owner, such as a RENLETEC actor, refuses every hit.
        return -1;
    }

    void AddStateInfo(string add_pid, int state_id, int lv)
    {
        // A RENLETEC actor is skipped even when it has a player manager, so states go only to
        // player models and enemies.
        Z_Player_Manager player_manager = GetPlayerManager();
        if (renletec_actor == null && player_manager != null)
        {
            player_manager.AddTempStateInfo(add_pid, state_id, lv);
            return;
        }
        Z_Enemy_Manager enemy_manager = GetEnemyManager();
        if (enemy_manager != null)
        {
            enemy_manager.AddTempStateInfo(add_pid, state_id, lv);
        }
    }

    /// <summary>
    /// 给自己加一个队伍状态（例如浮空保护 29）
    /// </summary>
    public void AddTeamStateInfo(int state_id)
    {
        Z_Player_Manager player_manager = GetPlayerManager();
        if (renletec_actor == null && player_manager != null)
        {
            player_manager.AddTempState(p_id, state_id);
            return;
        }
        Z_Enemy_Manager enemy_manager = GetEnemyManager();
        if (enemy_manager != null)
        {
            enemy_manager.AddTempState(p_id, state_id);
        }
    }

    /// <summary>
    /// 套装效果（类型 4）：攻击时按几率给敌人加状态
    /// </summary>
    public void AttackEnemyToAddDebuff(Z_Player_Manager player_manager)
    {
        if (player_manager == null || player_manager.getPlayer_fight_battleValue() == null
            || player_manager.getPlayer_fight_battleValue().equip_tao_info == null)
        {
            return;
        }
        // Only set effects of type 4 are rolled. Each one is rolled separately, so several can
        // fire on the same attack.
        ArrayList tao_list = player_manager.getPlayer_fight_battleValue().equip_tao_info.GetTaoInfosByType(4);
        for (int i = 0; i < tao_list.Count; i++)
        {
            TaoInfo tao = (TaoInfo)tao_list[i];
            int roll = (int)Z_Tools.getRandomATOB(0f, 100f);
            // value1 is a fraction of 100. Example: 0.25 gives 25, so a truncated roll of 0 to 24
            // fires. A firing effect restarts its cooldown and appends its state id and level to
            // the list carried by the next hits.
            if (tao.getValue1() * 100f > roll && tao.tao_cd <= 0f)
            {
                tao.tao_cd = tao.max_tao_cd;
                temp_add_info_id_list.Add((int)tao.getValue2());
                temp_add_info_id_list.Add((int)tao.getValue3());
            }
        }
    }

    public long getMySpecialState()
    {
        Z_Player_Manager player_manager = GetPlayerManager();
        if (renletec_actor == null && player_manager != null && player_manager.getPlayer_fight_battleValue() != null)
        {
            return player_manager.getPlayer_fight_battleValue().special_state;
        }
        Z_Enemy_Manager enemy_manager = GetEnemyManager();
        if (enemy_manager != null && enemy_manager.getBattleValue() != null)
        {
            return enemy_manager.getBattleValue().special_state;
        }
        return 0;
    }

    public Z_Collider_Manager GetTargetColliderManager()
    {
        // A target that has died or lost its transform is forgotten, so callers get null instead
        // of a dead fighter.
        if (target_collider_manager != null && (target_collider_manager.isDead || target_collider_manager.myTransform == null))
        {
            target_collider_manager = null;
        }
        return target_collider_manager;
    }

    //======================== 攻击碰撞 ========================

    public void ShowAttackCollider(Vector3 pos, Vector3 size, Z_Collider_Info.Collider_Kind kind)
    {
        // A new attack starts with an empty hit list, so it can hit bodies the previous attack
        // already hit.
        hit_list.Clear();
        if (AttackCollider_team == null)
        {
            return;
        }
        foreach (Z_Collider_Info info in AttackCollider_team)
        {
            info.Collider_kind = kind;
            // Bullet boxes keep the position and scale set on their prefab. Only the kind changes.
            if (obj_type != Collider_Obj_Type.Collider_Obj_Type_Bullet)
            {
                info.transform.localPosition = pos;
                info.transform.localScale = size;
            }
            info.gameObject.SetActive(true);
        }
    }

    public void SetAttackColliderType(Z_Collider_Info.Collider_Kind kind)
    {
        if (AttackCollider_team == null)
        {
            return;
        }
        foreach (Z_Collider_Info info in AttackCollider_team)
        {
            info.Collider_kind = kind;
        }
    }

    public bool IsShowAttackCollider()
    {
        if (AttackCollider_team == null)
        {
            return false;
        }
        foreach (Z_Collider_Info info in AttackCollider_team)
        {
            if (info != null && info.gameObject.activeSelf)
            {
                return true;
            }
        }
        return false;
    }

    public void HideAllAttackCollider()
    {
        // Clearing here also resets the hit list whenever the attack ends.
        hit_list.Clear();
        if (AttackCollider_team == null)
        {
            return;
        }
        foreach (Z_Collider_Info info in AttackCollider_team)
        {
            if (info != null)
            {
                info.gameObject.SetActive(false);
            }
        }
    }

    public bool IsHit()
    {
        return isHitSomeBody;
    }

    public void SetS1S2(float m_s1, float m_s2)
    {
        s1 = m_s1;
        s2 = m_s2;
    }

    public void SetPhysicState(Z_Moving moving)
    {
        physic_moving = moving;
    }

    public void ClearPhysicState()
    {
        physic_moving = null;
    }

    public void SetJumpPhysicState(Z_Moving moving)
    {
        jump_physic_moving = moving;
    }

    public void ClearJumpPhysicState()
    {
        jump_physic_moving = null;
    }

    public void SetHitAnimType(int type)
    {
        hit_anim_type = type;
    }

    public void SetSpecialHitTx(int tx)
    {
        special_hit_tx = tx;
    }

    public void SetTempSpa2(int spa2)
    {
        temp_spa2 = spa2;
    }

    public void ClearTempSpa2()
    {
        temp_spa2 = 0;
    }

    public void SetVibrationNum(int num)
    {
        vibration_num = num;
    }

    public void ClearVibrationNum()
    {
        vibration_num = 0;
    }

    public void SetEnemyDelayTime(float time)
    {
        enemy_delay_time = time;
    }

    public void SetEnemyLyingTime(float time)
    {
        enemy_lying_time = time;
    }

    public void SetEnemyHitSoundID(string sound_id)
    {
        enemy_hit_sound_id = sound_id;
    }

    public void SetTempAddStateList(ArrayList list)
    {
        // Appends, so a second call without ClearTempAddStateList carries both lists.
        temp_add_info_id_list.AddRange(list);
    }

    public void ClearTempAddStateList()
    {
        temp_add_info_id_list.Clear();
    }

    public void SetTempAddSameTeamStateList(ArrayList list)
    {
        temp_add_same_team_info_list.AddRange(list);
    }

    public void ClearTempAddSameTeamStateList()
    {
        temp_add_same_team_info_list.Clear();
    }

    //======================== 身体碰撞 ========================

    public void ShowBodyCollider()
    {
        // Cancels a pending delayed show, because the body is being shown now.
        body_show_delay = -1;
        if (BodyCollider_team != null)
        {
            // A shrunk body is set back to its full size before it becomes hittable again.
            if (isBodyDown)
            {
                BodyCollider_team.transform.localScale = body_size;
                isBodyDown = false;
            }
            BodyCollider_team.gameObject.SetActive(true);
        }
    }

    public void HideBodyCollider()
    {
        body_show_delay = -1;
        if (BodyCollider_team != null)
        {
            BodyCollider_team.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The body comes back a moment later (getting up is not yet hittable).
    /// </summary>
    public void StartToShowBodyCollider()
    {
        if (isStartDead)
        {
            return;
        }
        if (BodyCollider_team != null && BodyCollider_team.gameObject.activeSelf && !isBodyDown)
        {
            return;
        }
        // A countdown that is already running is not restarted, so repeated calls within 0.2 s
        // still show the body 0.2 s after the first call.
        if (body_show_delay <= 0)
        {
            body_show_delay = 0.2f;
        }
    }

    /// <summary>
    /// Lying on the ground: the body box keeps a third of its height.
    /// </summary>
    public void SetBodyColliderDown()
    {
        if (BodyCollider_team != null && !isBodyDown)
        {
            // The size is captured just before shrinking. Example: a scale of 1, 3, 1 becomes 1,
            // 1, 1. The isBodyDown guard stops a second call from shrinking it to a ninth.
            body_size = BodyCollider_team.transform.localScale;
            BodyCollider_team.transform.localScale = new Vector3(body_size.x, body_size.y / 3f, body_size.z);
            isBodyDown = true;
        }
    }

    public void ShowAllMyBody()
    {
        SetBodyVisible(true);
    }

    public void HideAllMyBody()
    {
        SetBodyVisible(false);
    }

    void SetBodyVisible(bool visible)
    {
        if (MainBone_tran != null)
        {
            MainBone_tran.gameObject.SetActive(visible);
        }
        if (shadow_go != null)
        {
            shadow_go.SetActive(visible);
        }
    }

    public void SetMyShadow(bool show)
    {
        if (shadow_go != null)
        {
            shadow_go.SetActive(show);
        }
    }

    //======================== 颜色 ========================

    /// <summary>
    /// Tints every renderer of the model for time seconds, then the colour goes back to the base.
    /// </summary>
    public void SetMyColor(Color color, float time)
    {
        my_color = color;
        color_time = time;
        ApplyColor(color);
    }

    public void UpdateMyColor()
    {
        color_time = 0;
        my_color = my_base_color;
        ApplyColor(my_base_color);
    }

    void ApplyColor(Color color)
    {
        // Setting a colour through material gives each renderer its own material copy. Inactive
        // children are tinted too.
        foreach (SkinnedMeshRenderer r in GetComponentsInChildren<SkinnedMeshRenderer>(true))
        {
            r.material.color = color;
        }
    }

    public void ClearTempStateEff()
    {
        UpdateMyColor();
        my_temp_info_change = false;
    }

    public void ClearAllMySpecialState()
    {
        Z_Player_Manager player_manager = GetPlayerManager();
        if (renletec_actor == null && player_manager != null)
        {
            player_manager.ClearPlayerSpecialState();
        }
        // Clears the death flags for every owner type, even where the player's special states are
        // not cleared.
        isStartDead = false;
        isDead = false;
    }

    //======================== 受击表现 ========================

    public void SetShakeBody(int type)
    {
        if (MainBone_tran == null)
        {
            return;
        }
        // The rest position is captured only when no shake is running, so a new shake during an
        // old one does not take a displaced position as its rest.
        if (shake_time <= 0)
        {
            shake_pos = MainBone_tran.localPosition;
        }
        shake_type = type;
        shake_time = 0.2f;
    }

    void UpdateShake()
    {
        if (shake_time <= 0 || MainBone_tran == null)
        {
            return;
        }
        shake_time -= Time.deltaTime;
        if (shake_time <= 0)
        {
            MainBone_tran.localPosition = shake_pos;
            return;
        }
        // Type 0 shakes side to side, type 1 shakes up and down.
        float offset = (Mathf.Sin(shake_time * 100f) > 0 ? 1f : -1f) * 0.05f;
        // The offset flips between +0.05 and -0.05 as sin(shake_time * 100) changes sign, about
        // every 0.03 s over the 0.2 s shake.
        if (shake_type == 0)
        {
            MainBone_tran.localPosition = shake_pos + new Vector3(offset, 0, 0);
        }
        else
        {
            MainBone_tran.localPosition = shake_pos + new Vector3(0, offset, 0);
        }
    }

    public void SetSelfOtherEffect(SELF_OTHER_EFFECT type)
    {
        if (other_effect_prefab == null)
        {
            return;
        }
        // A new effect object is made on every call and parented to the fighter, so it follows the
        // fighter's movement.
        GameObject go = (GameObject)Instantiate(other_effect_prefab);
        go.transform.parent = myTransform;
        go.transform.localPosition = Vector3.zero;
        // Setting the local scale again makes the child take the prefab's scale instead of keeping
        // the world scale it had before parenting.
        go.transform.localScale = other_effect_prefab.transform.localScale;
        Z_Fight_OtherEffect eff = go.GetComponent<Z_Fight_OtherEffect>();
        if (eff != null)
        {
            eff.Init(type);
        }
    }

    /// <summary>
    /// A floating label over the fighter; str is "kind;text[;state]" as Z_FightUI_ActorLabel reads it.
    /// </summary>
    public void SetMyActorLabel(string str)
    {
        if (actor_label_prefab == null || isSkillScene)
        {
            return;
        }
        GameObject go = (GameObject)Instantiate(actor_label_prefab);
        go.transform.parent = myTransform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = actor_label_prefab.transform.localScale;
        Z_FightUI_ActorLabel label = go.GetComponent<Z_FightUI_ActorLabel>();
        if (label != null)
        {
            label.Init(str, myTransform);
        }
    }

    public void SetPopTalk(string text, float time, int font_size)
    {
        if (pop_talk_go == null)
        {
            return;
        }
        UILabel label = pop_talk_go.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = text;
            label.fontSize = font_size;
        }
        pop_talk_go.SetActive(true);
        // Update counts this down and hides the bubble when it runs out. A new call restarts the
        // time.
        pop_talk_time = time;
    }

    static void SetGo(GameObject go, bool active)
    {
        if (go != null)
        {
            go.SetActive(active);
        }
    }

    public void ShowYanChen()
    {
        PlayOnce(yanchen_eff);
    }

    public void ShowDeathEffect()
    {
        PlayOnce(death_eff);
    }

    public void ShowDeadthEffect()
    {
        PlayOnce(deadth_special_eff);
    }

    static void PlayOnce(GameObject go)
    {
        if (go != null)
        {
            // Turning the object off and then on restarts its effect even while it is still
            // playing.
            go.SetActive(false);
            go.SetActive(true);
        }
    }

    public void HideAttack03Eff()
    {
        SetGo(attack03_eff, false);
    }

    public void IsHaveGangDangEff()
    {
        SetGo(gedang_eff, true);
    }

    public void ClearGeDangEff()
    {
        SetGo(gedang_eff, false);
    }

    public void ShowPaoKuJian()
    {
        SetGo(paoku_jian_go, true);
    }

    /// <summary>
    /// 清掉自己所有子弹的特效和声音（胜利时）
    /// </summary>
    public void ClearAllBulletEffAndound()
    {
        foreach (Z_Bullet_MonoManager bullet in new List<Z_Bullet_MonoManager>(Bullet_Effect_List))
        {
            if (bullet != null)
            {
                // The bullets are taken out of actorList as well, so no CheckAttack still tests
                // them after they are destroyed.
                G_GameDataCentre.actorList.Remove(bullet.collider_manager);
                Destroy(bullet.gameObject);
            }
        }
        Bullet_Effect_List.Clear();
        HideAllAttackCollider();
    }

    public void ClearAITarget()
    {
        if (renletec_actor != null && renletec_actor.Aicontrol != null)
        {
            renletec_actor.Aicontrol.SetMyTarget(null);
        }
    }

    //======================== 外观特效 ========================

    public void ShowVipGuangHuan(int vip_lv)
    {
        if (vip_guanghuan_go == null)
        {
            return;
        }
        bool any = false;
        foreach (Transform child in vip_guanghuan_go.transform)
        {
            // The child named by the level is shown. Example: VIP 5 shows the child "5". When no
            // child matches, the whole halo is hidden.
            bool show = child.name.Equals(vip_lv.ToString());
            child.gameObject.SetActive(show);
            any |= show;
        }
        vip_guanghuan_go.SetActive(any);
    }

    public void HideVipGuangHuan()
    {
        SetGo(vip_guanghuan_go, false);
    }

    static void ShowOnly(GameObject[] list, int index)
    {
        if (list == null)
        {
            return;
        }
        // Only the entry at index is shown. An index of -1, or any index out of range, hides them
        // all.
        for (int i = 0; i < list.Length; i++)
        {
            SetGo(list[i], i == index);
        }
    }

    public void ShowChiBang(int index)
    {
        ShowOnly(chibang_list, index);
    }

    public void HideChiBang()
    {
        ShowOnly(chibang_list, -1);
    }

    public void ShowTaoZhuangEff(int index)
    {
        ShowOnly(taozhuang_eff_list, index);
    }

    public void HideTaoZhuangEff()
    {
        ShowOnly(taozhuang_eff_list, -1);
    }

    /// <summary>
    /// The weapon effect of a profession (1-based) at a strengthening level; the level children
    /// are named by number and the highest one not above the level is shown.
    /// </summary>
    public void SetMyWeaponEffect(int profession, int level)
    {
        // Every profession's effect is hidden first, so at most one profession's effect is left
        // visible.
        HideMyWeaponEffect();
        if (weapon_eff_list == null || profession < 1 || profession > weapon_eff_list.Length || weapon_eff_list[profession - 1] == null)
        {
            return;
        }
        GameObject root = weapon_eff_list[profession - 1];
        Transform best = null;
        int best_lv = -1;
        foreach (Transform child in root.transform)
        {
            int child_lv;
            // Example: children "1", "5" and "10" with level 7 show "5". Level 0 matches none, and
            // children whose names are not numbers are never chosen.
            if (int.TryParse(child.name, out child_lv) && child_lv <= level && child_lv > best_lv)
            {
                best = child;
                best_lv = child_lv;
            }
        }
        foreach (Transform child in root.transform)
        {
            child.gameObject.SetActive(child == best);
        }
        // The root stays hidden when no child fits the level.
        root.SetActive(best != null);
    }

    public void HideMyWeaponEffect()
    {
        ShowOnly(weapon_eff_list, -1);
    }

    public void BianShen(int profession)
    {
        // Example: profession 2 shows bianshen_list[1] and hides the normal model's MainBone. A
        // profession outside the list shows no form and turns MainBone back on.
        ShowOnly(bianshen_list, profession - 1);
        if (MainBone_tran != null)
        {
            MainBone_tran.gameObject.SetActive(bianshen_list == null || profession < 1 || profession > bianshen_list.Length);
        }
    }

    public void ShowJJGo(string jj_name, Color color)
    {
        if (jj_go_list == null)
        {
            return;
        }
        // Only entries with a matching name are turned on and tinted. Others that are already
        // showing stay as they are, so hideAllJJGo has to come first to show just one.
        foreach (GameObject go in jj_go_list)
        {
            if (go != null && go.name.Equals(jj_name))
            {
                go.SetActive(true);
                if (jj_scale_100)
                {
                    go.transform.localScale = new Vector3(100, 100, 100);
                }
                foreach (Renderer r in go.GetComponentsInChildren<Renderer>(true))
                {
                    r.material.color = color;
                }
            }
        }
    }

    public void hideAllJJGo()
    {
        ShowOnly(jj_go_list, -1);
    }
}

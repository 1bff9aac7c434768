/*
 * Holds a bullet's combat numbers and timers, and decides when the bullet ends.
 * Z_Bullet_MonoManager.Init creates it and calls Init, which copies the attacker's stats and
 * parses the skill bullet data strings into lifetime, pierce count, kind, range, movement,
 * collider timing and state-buff rolls, pushing parts of that into the bullet's
 * Z_Collider_Manager. While bullet_state is 1, the MonoBehaviour calls UpdateManager every frame
 * to count down the lifetime, check hits against the pierce limit, pick a chase target when
 * flagged and pulse the attack collider. A bullet_state of 20 tells the MonoBehaviour to finish
 * the bullet.
 */
using UnityEngine;

public class Z_Bullet_Manager
{
    Z_Bullet_MonoManager mono_manager;
    public T_ForceMove_Manager force_manager;
    public Z_Skill_bullet_data_Info data;
    //击中后生成一个锁定目标
    public Transform target_tran;
    //攻击者相关数值　结算用
    public float attack_damage;
    /// <summary>
    /// These attacker values are copied once in Init and read by other bullets' ColliderLogic when
    /// this bullet is the attacker.
    /// </summary>
    public float attack_nu;
    public float attack_wsdef;
    public float attack_turedamage;
    public float attack_defdamage;
    /// <summary>
    /// attack_crt is compared directly against a 0 to 100 roll in ColliderLogic, and attack_crt1 is
    /// the extra damage fraction on a critical hit.
    /// </summary>
    public float attack_crt;
    public float attack_crt1;
    public float attack_hit;
    public float attack_lv;
    /// <summary>
    /// 1 means active and 20 means ending. Init sets 1 as its last step. UpdateLiveTime,
    /// UpdateHitCount and Z_Bullet_MonoManager.Update set 20, and the MonoBehaviour only moves and
    /// updates the bullet at 1.
    /// </summary>
    public int bullet_state;
    public float CurrentHp;
    public Z_Skill_Manager skill_manager;
    public Z_Moving moving;
    public Z_Moving monster_moving;
    public Z_Moving monster_jump_moving;
    //子弹强制死亡的第一帧表现
    public bool isDead_OncePlay;
    //子弹持续时间
    public float live_time;
    //子弹穿透力
    public int hit_count;

    //血条逻辑　为0表示扣　为1打另外的血
    float hp_type;
    //为0表示扣　为1表示加
    float hp_num;

    /// <summary>
    /// The third value of the bullet state string. In Z_Bullet_MonoManager.UpdateDirection, 0 faces
    /// the bullet by mirroring scale X and 1 faces it by rotating Y to 180.
    /// </summary>
    public float direction_type;
    /// <summary>
    /// The first value of the bullet kind. 2 chases targets one after another, 3 starts at
    /// my_target's ground position, 4 flies with a random fixed velocity, and kinds 1, 3 and 4 move
    /// only when the data has no parent resource.
    /// </summary>
    public float kind;
    /// <summary>
    /// The second value of the bullet kind, used as the search radius when a kind 2 bullet looks
    /// for its next target.
    /// </summary>
    public float range;
    /// <summary>
    /// 0 faces right and 1 faces left (mirrored X). Init forces 0 when the move value is 99999, and
    /// kind 2 movement rewrites it whenever the target lies on the other side.
    /// </summary>
    public int direction;
    public float bullet_height;
    /// <summary>
    /// Collider pulse timing from the pinlv string: start delay and period in seconds (the data
    /// holds milliseconds), plus the pulse count, where a negative count keeps the collider in one
    /// fixed state.
    /// </summary>
    public float attack_c_stime;
    public float attack_c_pertime;
    public float attack_c_count;
    public int current_skill_lv;

    /// <summary>
    /// The per-second velocity of a kind 4 bullet, rolled once in Init and added to the position
    /// every frame by Z_Bullet_MonoManager.Update.
    /// </summary>
    public Vector3 random_speed_kind4;

    /// <summary>
    /// Every actor a kind 2 bullet has already targeted, so UpdateMyTarget never picks the same
    /// actor twice.
    /// </summary>
    public System.Collections.ArrayList target_list = new System.Collections.ArrayList();
    public bool isNormalBullet;
    /// <summary>
    /// Set through InitMyTarget. Init reads it for kind 3 placement, so InitMyTarget must run
    /// before Init for that placement to happen.
    /// </summary>
    public Z_Collider_Manager my_target;
    public bool isCrt_damage;
    /// <summary>
    /// count_c_time counts down to the next pulse toggle and count_c_count counts finished pulses,
    /// both read in UpdateAttackCollider.
    /// </summary>
    float count_c_time;
    float count_c_count;

    //击中敌人个数
    int count_hit_enemy;
    //更新我的目标
    bool isUpdateMyTarget;


    /// <summary>
    /// Must run after the collider manager's own Init, because it writes physics states, temp state
    /// lists and flags into mono_manager.collider_manager. The parsing steps index their lists
    /// without checking length, so each data string needs the number of values read from it.
    /// </summary>
    public void Init(Z_Bullet_MonoManager m_mono_manager, int m_direction, Z_Skill_bullet_data_Info m_data,
                     float attacker_damage, float attacker_nu, float attacker_wsdef, float attacker_truedamage, float attacker_defdamage, float attacker_crt, float attacker_crt1, float attacker_hit, float attacker_lv, Z_Skill_Manager m_skillmanager, int m_current_skill_lv
        )
    {
        mono_manager = m_mono_manager;
        current_skill_lv = m_current_skill_lv;
        force_manager = new T_ForceMove_Manager(mono_manager.myTransform, null);
        // With the move value 99999 the bullet always faces right, whatever direction the caller
        // passed.
        if (m_data.getBulletmove1() == 99999)
        {
            direction = 0;
        }
        else
        {
            direction = m_direction;
        }
        data = m_data;
        // A null data is replaced by an empty info object so that the getters below still have
        // something to read.
        if (data == null)
        {
            data = new Z_Skill_bullet_data_Info();
        }

        // Trail bullets keep only their transform helper, direction and data, with no stats,
        // timers or collider setup.
        if (mono_manager.isTrailBullet)
        {
            return;
        }
        attack_damage = attacker_damage;
        attack_nu = attacker_nu;
        attack_wsdef = attacker_wsdef;
        attack_turedamage = attacker_truedamage;
        attack_defdamage = attacker_defdamage;
        attack_crt = attacker_crt;
        attack_crt1 = attacker_crt1;
        attack_hit = attacker_hit;
        attack_lv = attacker_lv;

        skill_manager = m_skillmanager;

        // A lifetime of -1 becomes 99999 seconds, so the bullet does not time out in practice.
        // Otherwise milliseconds become seconds: 1500 gives 1.5.
        if (data.getBulletlive() == -1)
        {
            isDead_OncePlay = true;
            live_time = 99999f;
        }
        else
        {
            isDead_OncePlay = false;
            live_time = data.getBulletlive() / 1000f;
        }
        // The pierce count. UpdateHitCount ends the bullet once the collider manager's hit count
        // reaches this number.
        hit_count = data.getBullettouch();

        // The bullet state string gives hp_type, then hp_num and an optional direction_type. An
        // hp_type of 2 makes ColliderLogic return 0 for every hit.
        System.Collections.ArrayList form_temp_list = Z_Tools.createIntListFromString(data.getBulletstate());
        hp_type = (int)form_temp_list[0];
        hp_num = (int)form_temp_list[1];
        if (form_temp_list.Count == 3)
        {
            direction_type = (int)form_temp_list[2];
        }


        // The kind number is turned into a string and parsed into a list. Its second value serves
        // both as the target range and, for kind 4, as the first velocity bound.
        form_temp_list = Z_Tools.createIntListFromString(data.getBulletkind().ToString());
        kind = (int)form_temp_list[0];
        range = (int)form_temp_list[1];

        moving = new Z_Moving(data.getBulletmove1());
        monster_moving = new Z_Moving(data.getMonstermove());
        monster_jump_moving = new Z_Moving(data.getGoal());

        // The damage string is read as: [0] hp share, [1] attack share, [2] a value copied to
        // temp_spa2 on the collider manager.
        System.Collections.ArrayList damage_temp_list = Z_Tools.createIntListFromString(data.getDamage());
        mono_manager.collider_manager.SetPhysicState(monster_moving);
        mono_manager.collider_manager.SetJumpPhysicState(monster_jump_moving);

        int bp_hp = (int)damage_temp_list[0];
        int bp_attack = (int)damage_temp_list[1];
        //服务器端用来给获得随机数用的模式下面要大于１　3同理
        if (BattleZoneManager.getInstants().isServerMode == 3)
        {
            if (data.getID() == 880023 || data.getID() == 880033 || data.getID() == 880043 || data.getID() == 880022 || data.getID() == 880032 || data.getID() == 880042 || data.getID() == 880021 || data.getID() == 880031 || data.getID() == 880041)
            {
                bp_attack /= 3;
            }
        }

        // Only the exact pair 100 and 0 marks a normal attack. Z_Bullet_MonoManager then gives the
        // collider the Attack kind, and every other pair gets the Skill kind.
        if (bp_hp == 100 && bp_attack == 0)
        {
            isNormalBullet = true;
        }
        else
        {
            isNormalBullet = false;
        }

        mono_manager.collider_manager.temp_spa2 = (int)damage_temp_list[2];

        SetTempStateInfo(data.getBulletdebuff());

        SetTempSameTeamStateInfo(data.getBulletaibuff());

        // Kind 2 only raises a flag here, and the first UpdateManager call does the actual target
        // search.
        if (kind == 2)
        {
            ChangeMyTarget();
        }
        else if (kind == 3)
        {
            if (my_target != null)
            {
                if (my_target.myTransform != null)
                {
                    // Kind 3 drops onto the target's X and Z at height 0.
                    // Z_Bullet_MonoManager.Init then adds its random spread and height to this
                    // position.
                    mono_manager.myTransform.localPosition = new Vector3(my_target.myTransform.localPosition.x, 0, my_target.myTransform.localPosition.z);
                }
            }
        }
        else if (kind == 4)
        {
            // For kind 4 the bullet kind string holds min and max pairs for X, Y and Z speed at
            // indices 1 to 6.
            float speed_1x = (int)form_temp_list[1];
            float speed_1y = (int)form_temp_list[2];
            float speed_2x = (int)form_temp_list[3];
            float speed_2y = (int)form_temp_list[4];
            float speed_3x = (int)form_temp_list[5];
            float speed_3y = (int)form_temp_list[6];

            // Mode 0 picks a float uniformly between each min and max. The other modes use integer
            // Range(0,100) divided by 100 as the multiplier, so with min 10 and max 20 a roll of 50
            // gives 10+10*0.5=15, a point between them. A left-facing bullet (direction 1)
            // mirrors X.
            if (BattleZoneManager.getInstants().isServerMode == 0)
            {
                float final_x = UnityEngine.Random.Range(speed_1x, speed_1y);
                float final_y = UnityEngine.Random.Range(speed_2x, speed_2y);
                float final_z = UnityEngine.Random.Range(speed_3x, speed_3y);
                if (direction == 0)
                {
                    random_speed_kind4 = new Vector3(final_x, final_y, final_z);
                }
                else
                {
                    random_speed_kind4 = new Vector3(-final_x, final_y, final_z);
                }
            }
            else
            {
                // Range(0,100) with integer arguments returns 0 to 99, so the multiplier stays
                // below 1 and the max itself is never reached.
                float final_x = speed_1x + (speed_1y - speed_1x) * (UnityEngine.Random.Range(0, 100) / 100f);
                float final_y = speed_2x + (speed_2y - speed_2x) * (UnityEngine.Random.Range(0, 100) / 100f);
                float final_z = speed_3x + (speed_3y - speed_3x) * (UnityEngine.Random.Range(0, 100) / 100f);
                if (direction == 0)
                {
                    random_speed_kind4 = new Vector3(final_x, final_y, final_z);
                }
                else
                {
                    random_speed_kind4 = new Vector3(-final_x, final_y, final_z);
                }
            }
        }


        // Only the second size value, the bullet height, is kept here. Z_Bullet_MonoManager.Init
        // reads the seventh value as the random spawn spread.
        System.Collections.ArrayList size_temp_list = Z_Tools.createIntListFromString(data.getBulletsize());
        bullet_height = (int)size_temp_list[1];

        System.Collections.ArrayList attack_c_temp_list = Z_Tools.createIntListFromString(data.getPinlv());
        attack_c_stime = (int)attack_c_temp_list[0] / 1000f;
        attack_c_pertime = (int)attack_c_temp_list[1] / 1000f;
        attack_c_count = (int)attack_c_temp_list[2];

        // All three timing values at zero means the bullet has no pulsing collider. The
        // MonoBehaviour then registers it in the shooter's Bullet_Effect_List and switches its
        // attack collider objects off.
        if (attack_c_count == 0 && attack_c_pertime == 0 && attack_c_stime == 0)
        {
            mono_manager.isHaveCollider = false;
            mono_manager.HideAttackC();
        }
        else
        {
            mono_manager.isHaveCollider = true;
            mono_manager.HideAttackC();
            mono_manager.ShowAttackSC();
        }
        // Starting the countdown at one full period keeps the collider on for that period before
        // the first pulse ends.
        count_c_time = attack_c_pertime;
        count_c_count = 0;

        string[] bullet_name = Z_Tools.SplitStringToArray(data.getBulletname());
        // A second token "noattack" in the bullet name flips the pulse logic so the collider is
        // shown at each pulse, rerolls temp states on each show, and keeps the bullet in
        // actorList.
        if (bullet_name.Length > 1)
        {
            string bullet_two_params = bullet_name[1];
            if (bullet_two_params.Equals("noattack"))
            {
                mono_manager.collider_manager.bullet_no_attack_damage = true;
            }
        }


        bullet_state = 1;
    }

    /// <summary>
    /// With no argument, picks the first actor in actorList that has a transform, is not a bullet,
    /// is alive with HP above 0, and belongs to one of the shooter's effect teams. If nothing
    /// matches, the previous my_target is kept and returned.
    /// </summary>
    public Z_Collider_Manager InitMyTarget(Z_Collider_Manager m_my_target = null)
    {
        if (m_my_target != null)
        {
            my_target = m_my_target;
        }
        else
        {
            foreach (Z_Collider_Manager temp_collider_manager in G_GameDataCentre.actorList)
            {
                if (temp_collider_manager.myTransform == null) continue;
                if (temp_collider_manager.obj_type == Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_Bullet) continue;
                if (temp_collider_manager.isDead || temp_collider_manager.isStartDead || temp_collider_manager.my_hp <= 0)
                {
                    continue;
                }
                if (IsInMyEffectTeam(temp_collider_manager.team_id))
                {
                    my_target = temp_collider_manager;
                    break;
                }
            }
        }
        return my_target;
    }

    /// <summary>
    /// Team ids carry the team in their hundreds, so 205 is team 2 and matches an effectTeam_list
    /// entry of 2.
    /// </summary>
    bool IsInMyEffectTeam(int m_team_id)
    {
        foreach (int team_id in mono_manager.father_collider_manager.effectTeam_list)
        {
            if (team_id == (m_team_id / 100))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Rerolls both buff lists from the data strings. ShowAttackC calls this on each pulse of a
    /// noattack bullet, so each pulse can apply a different set of states.
    /// </summary>
    public void ResetAllTempState()
    {
        if (data != null)
        {
            SetTempStateInfo(data.getBulletdebuff());
            SetTempSameTeamStateInfo(data.getBulletaibuff());
        }
    }
    /// <summary>
    /// The debuff string is read as pairs of state id and percent. The roll is 0 to 99 and passes
    /// when it is at or below the percent, so 30 passes on 31 of 100 rolls and 100 always passes.
    /// Each kept state is sent as the pair id and current skill level.
    /// </summary>
    public void SetTempStateInfo(string bullet_debuff_states)
    {
        System.Collections.ArrayList bullet_debuff_list = Z_Tools.createIntListFromString(bullet_debuff_states);
        // With fewer than two values the previous list is still cleared, so the bullet carries no
        // debuffs.
        if (bullet_debuff_list.Count < 2)
        {
            mono_manager.collider_manager.ClearTempAddStateList();
            return;
        }
        System.Collections.ArrayList target_state_list = new System.Collections.ArrayList();
        for (int i = 0; i < bullet_debuff_list.Count; i += 2)
        {
            int random_value = UnityEngine.Random.Range(0, 100);
            int target_state_id = (int)bullet_debuff_list[i];
            int target_state_percent = (int)bullet_debuff_list[i + 1];
            if (random_value <= target_state_percent)
            {
                target_state_list.Add(target_state_id);
                target_state_list.Add(current_skill_lv);
            }
        }
        mono_manager.collider_manager.ClearTempAddStateList();
        mono_manager.collider_manager.SetTempAddStateList(target_state_list);
    }

    /// <summary>
    /// Works like SetTempStateInfo but fills the same-team list. On fewer than two values it
    /// returns without clearing, so any earlier same-team list stays in place.
    /// </summary>
    public void SetTempSameTeamStateInfo(string bullet_aibuff_states)
    {
        System.Collections.ArrayList bullet_aibuff_list = Z_Tools.createIntListFromString(bullet_aibuff_states);
        if (bullet_aibuff_list.Count < 2)
        {
            return;
        }
        System.Collections.ArrayList target_state_list = new System.Collections.ArrayList();
        for (int i = 0; i < bullet_aibuff_list.Count; i += 2)
        {
            int random_value = UnityEngine.Random.Range(0, 100);
            int target_state_id = (int)bullet_aibuff_list[i];
            int target_state_percent = (int)bullet_aibuff_list[i + 1];
            if (random_value <= target_state_percent)
            {
                target_state_list.Add(target_state_id);
                target_state_list.Add(current_skill_lv);
            }
        }
        mono_manager.collider_manager.ClearTempAddSameTeamStateList();

        mono_manager.collider_manager.SetTempAddSameTeamStateList(target_state_list);
    }

    /// <summary>
    /// Only sets a flag, and the search runs in the next UpdateManager. Z_Bullet_MonoManager.move
    /// calls this when the bullet comes within 10 units of its current target.
    /// </summary>
    public void ChangeMyTarget()
    {
        isUpdateMyTarget = true;
    }
    public Z_Skill_Manager getSkillManager()
    {
        return skill_manager;
    }

    /// <summary>
    /// Appends rolls to random_list in a fixed order (the crit roll first, then attacker-specific
    /// entries) so that server_random_list can replay them. server_random_list[0] replaces the
    /// local crit roll. The returned value is this bullet's own attack_damage whenever the attacker
    /// is a player or a bullet, and 0 for other attackers.
    /// </summary>
    public float ColliderLogic(Z_Collider_Info attacker_info, System.Collections.ArrayList random_list, System.Collections.ArrayList server_random_list)
    {
        // hp_type 2 returns before any roll is added to random_list.
        if (hp_type == 2) return 0;
        float final_damage = 0;
        bool isHurt = false;
        float damage_plus = 0;
        Z_Collider_Info.Collider_Kind attacker_collider_kind = attacker_info.Collider_kind;

        isCrt_damage = false;

        float random_melee = 0;
        float random_remote = 0;
        if (server_random_list == null)
        {
            random_remote = Z_Tools.getRandomATOB(0, 100);
        }
        else
        {
            random_remote = (float)server_random_list[0];
        }
        random_list.Add(random_remote);
        float attacker_attack = 0;
        float attacker_nu = 0;
        float attacker_wsdef = 0;
        float attacker_truedamage = 0;
        float attacker_defdamage = 0;

        Z_Collider_Manager attacker_collider_manager = attacker_info.getColliderManager();

        // For players the crit roll is compared with crit times 100 times
        // Const.fight_damage_xishu01 on the 0 to 100 scale, and the bonus is crit damage times
        // Const.fight_damage_xishu02.
        if (attacker_collider_manager.obj_type == Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_Player)
        {
            Z_Player_Model_PressController player = ((Z_Player_Model_PressController)attacker_collider_manager.obj);
            if (attacker_collider_kind == Z_Collider_Info.Collider_Kind.Collider_Kind_Attack)
            {
                attacker_attack = player.player_manager.getPlayer_fight_battleValue().CalculateNormalDamage(random_list, server_random_list);
            }
            else if (attacker_collider_kind == Z_Collider_Info.Collider_Kind.Collider_Kind_Skill)
            {
                float skill_attack_factor = 100.0f;
                float skill_crt = 100.0f;

                attacker_attack = player.player_manager.getPlayer_fight_battleValue().CalculateSkillDamage(skill_attack_factor, skill_crt, random_list, server_random_list);
            }
            attacker_nu = player.player_manager.getPlayer_fight_battleValue().getNu();
            attacker_wsdef = player.player_manager.getPlayer_fight_battleValue().getWsdef();
            attacker_truedamage = player.player_manager.getPlayer_fight_battleValue().getTuredamage();
            attacker_defdamage = player.player_manager.getPlayer_fight_battleValue().getDefdamage();
            if (random_remote < player.player_manager.getPlayer_fight_battleValue().getCrt() * 100f * Const.fight_damage_xishu01)
            {
                isCrt_damage = true;
                damage_plus = player.player_manager.getPlayer_fight_battleValue().getCrt1() * Const.fight_damage_xishu02;
                attacker_attack = attacker_attack * (1 + damage_plus);
            }
            random_list.Add(random_melee);
            isHurt = true;
        }
        else if (attacker_collider_manager.obj_type == Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_Bullet)
        {
            Z_Bullet_MonoManager temp_bullet_manager = (Z_Bullet_MonoManager)attacker_collider_manager.obj;
            if (server_random_list != null)
            {
                float temp_float1 = (float)server_random_list[1];
            }
            random_list.Add((float)0);
            attacker_attack = temp_bullet_manager.manager.attack_damage;
            attacker_nu = temp_bullet_manager.manager.attack_nu;
            attacker_wsdef = temp_bullet_manager.manager.attack_wsdef;
            attacker_truedamage = temp_bullet_manager.manager.attack_turedamage;
            attacker_defdamage = temp_bullet_manager.manager.attack_defdamage;

            if (random_remote < temp_bullet_manager.manager.attack_crt)
            {
                isCrt_damage = true;
                damage_plus = temp_bullet_manager.manager.attack_crt1;
                attacker_attack = attacker_attack * (1 + damage_plus);
            }
            random_list.Add((float)0);
            isHurt = true;
        }

        //受击逻辑在Body里　此处无需处理

        if (isHurt)
        {
            // The hit result uses attack_damage. The attacker values above only decide
            // isCrt_damage and the contents of random_list.
            final_damage = attack_damage;
        }
        return final_damage;
    }


    /// <summary>
    /// The order matters: lifetime and pierce limit may set state 20 first, then target selection
    /// and the collider pulse run in the same frame.
    /// </summary>
    public void UpdateManager()
    {
        UpdateLiveTime();
        UpdateHitCount();
        UpdateMyTarget();
        UpdateAttackCollider();
    }

    /// <summary>
    /// With a non-negative count, after the start delay the collider stays in its base state
    /// (shown, or hidden for noattack) and flips for one frame each time count_c_time runs out,
    /// counting a pulse. Example with delay 0.2, period 0.5 and count 2: shown from 0.2 s, hidden
    /// at about 0.7 s and 1.2 s, then updates stop and the last state remains. A negative count
    /// pins the collider permanently.
    /// </summary>
    void UpdateAttackCollider()
    {
        if (mono_manager.collider_manager.bullet_no_attack_damage)
        {
            if (attack_c_count < 0)
            {
                mono_manager.HideAttackC();
            }
            else
            {
                if (count_c_count < attack_c_count)
                {
                    attack_c_stime -= Time.deltaTime;
                    if (attack_c_stime <= 0)
                    {
                        if (count_c_time <= 0)
                        {
                            count_c_count++;
                            mono_manager.ShowAttackC();
                            count_c_time = attack_c_pertime;
                        }
                        else
                        {
                            mono_manager.HideAttackC();
                        }
                        // The decrement also runs on the frame of a reset, so each period is
                        // shortened by one frame's time.
                        count_c_time -= Time.deltaTime;
                    }
                }
            }
        }
        else
        {
            if (attack_c_count < 0)
            {
                mono_manager.ShowAttackC();
            }
            else
            {
                if (count_c_count < attack_c_count)
                {
                    attack_c_stime -= Time.deltaTime;
                    if (attack_c_stime <= 0)
                    {
                        if (count_c_time <= 0)
                        {
                            count_c_count++;
                            mono_manager.HideAttackC();
                            count_c_time = attack_c_pertime;
                        }
                        else
                        {
                            mono_manager.ShowAttackC();
                        }
                        count_c_time -= Time.deltaTime;
                    }
                }
            }
        }

    }
    /// <summary>
    /// Once live_time reaches 0 the bullet enters state 20. The value is not clamped and keeps
    /// falling on later calls.
    /// </summary>
    void UpdateLiveTime()
    {
        //超死亡时间了
        live_time -= Time.deltaTime;
        if (live_time <= 0)
        {
            bullet_state = 20;
        }
    }
    void UpdateHitCount()
    {
        // With hit_count 3 the third counted hit sets state 20 and hides the attack collider in
        // the same frame.
        if (mono_manager.collider_manager != null)
        {
            if (mono_manager.collider_manager.count_hit_num >= hit_count)
            {
                mono_manager.HideAttackC();
                bullet_state = 20;
            }
        }
    }

    /// <summary>
    /// Takes the first actor within range that is not in target_list, faces toward it and records
    /// it. The flag is cleared even when nothing qualifies, and target_tran then keeps the old
    /// target.
    /// </summary>
    void UpdateMyTarget()
    {
        if (isUpdateMyTarget)
        {
            foreach (Z_Collider_Manager temp_collider_manager in G_GameDataCentre.actorList)
            {
                float range_temp = Vector3.Distance(mono_manager.myTransform.localPosition, temp_collider_manager.myTransform.localPosition);
                if (range_temp <= this.range)
                {
                    bool isHave = target_list.Contains(temp_collider_manager);
                    if (!isHave)
                    {
                        target_tran = temp_collider_manager.myTransform;
                        //朝向设定
                        if (mono_manager.myTransform.localPosition.x > target_tran.localPosition.x)
                        {
                            direction = 1;
                        }
                        else
                        {
                            direction = 0;
                        }
                        target_list.Add(temp_collider_manager);
                        isUpdateMyTarget = false;
                        break;
                    }
                }
            }
            isUpdateMyTarget = false;
        }
    }
}

/*
 * Holds the per-enemy logic state behind a Z_Enemy_MonoManager. Init loads monster data by id and
 * then builds base info, battle values, skill and force-move helpers in that order, since speeds
 * depend on what was loaded before them. ColliderLogic turns a hit into damage and reacts by
 * turning, choosing a hit animation and delaying it. move and setMoveEndPos steer the enemy toward
 * a dispersed, border-clamped target through TeamManager. Timed states live in temp_info_list:
 * AddTempStateInfo adds or refreshes them, and UpdateManager advances awake time, then counts them
 * down, removes expired ones and applies their periodic effects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Z_Enemy_Manager
{
    /// <summary>
    /// True only when BattleZoneManager reports server mode 1; in that case setMoveEndPos stores
    /// targets without border clamping.
    /// </summary>
    public bool isServer = false;       //目前暂时这样记录主机id
    public Transform myTransform;
    public Z_Enemy_MonoManager mono_manager;
    private Vector3 Move_End_Pos;       //攻击主体的移动目标位置
    /// <summary>
    /// Scaled once in Init by the base info speed factor; move multiplies it again by the
    /// battle-value speed each frame.
    /// </summary>
    public float base_move_speed = Const.ENEMY_BASE_SPEED;                    //基于这个移动速度去计算当前移动速度
    public int enemyState;              //状态
    public int count_hit_num;
    /// <summary>
    /// Accumulates frame time on each UpdateManager call.
    /// </summary>
    public float awake_time;
    public Monster_Info_Data info_data;

    public Z_Skill_Main current_skill_main;
    public float moveSpeed;
    public int team;
    public int direction;   //1left 0right
    Z_Enemy_BaseInfo base_info;
    Z_Enemy_BattleValue_Manager battle_value;
    Z_Skill_Manager skill_manager;
    T_ForceMove_Manager force_manager;
    /// <summary>
    /// UpdateManager resets it and then increments it, so it reads 1 after every call.
    /// </summary>
    int tick = 0;
    /// <summary>
    /// When true, hits from attack colliders still deal damage but skip every reaction in
    /// ColliderLogic.
    /// </summary>
    public bool isLittle8ti = false;
    /// <summary>
    /// Active Z_Temp_StateInfo entries. The clear methods only zero their time; UpdateTempStateInfo
    /// does the removal, because an ArrayList cannot be changed inside its own foreach.
    /// </summary>
    ArrayList temp_info_list = new ArrayList();

    public int current_hit_anim_type;
    /// <summary>
    /// Scratch list of expired entries, emptied at the start of each UpdateTempStateInfo and used
    /// to remove them after the loop.
    /// </summary>
    ArrayList temp_cut_info = new ArrayList();
    /// <summary>
    /// Cache of the last Z_State_data_info looked up by AddTempState, reused while the same state
    /// id is added again.
    /// </summary>
    Z_State_data_info temp_data;

    /// <summary>
    /// Set when the state list changes; UpdateTempStateInfo then recalculates battle values once
    /// and clears it.
    /// </summary>
    public bool isUpdateFightBattleValue = false;
    /// <summary>
    /// Animation speed restored when a kind2 30 state ends or the enemy starts dying; nothing in
    /// this class assigns it.
    /// </summary>
    public float temp_state_noani_speed;

    public void Init(int enemy_id, Z_Enemy_MonoManager m_mono_manager, string type)
    {


        //改为模块
        int serverMode = 0;
        // Only mode 1 counts as server here, while IsCanAddStateInfo treats both modes 1 and 3 as
        // accepting every state.
        serverMode = BattleZoneManager.getInstants().isServerMode;
        if (serverMode == 1)
        {
            isServer = true;
        }
        else
        {
            isServer = false;
        }

        mono_manager = m_mono_manager;
        myTransform = mono_manager.transform;
        info_data = Monster_Info_Data_control.getInstants().GetDataByID(enemy_id);
        // A missing record is logged and replaced by a default Monster_Info_Data, so the rest of
        // Init still runs on default values.
        if (info_data == null)
        {
            Z_Tools.DebugLogError("no monster inf data");
            info_data = new Monster_Info_Data();
        }

        SetDirection(1);
        base_info = new Z_Enemy_BaseInfo();
        base_info.Init(info_data.attribute_ID, myTransform);
        // Must follow base_info.Init, since the factor comes from its data; e.g. a base of 100
        // with factor 1.2 gives 120.
        base_move_speed = base_move_speed * base_info.data.getSpeed1();

        battle_value = new Z_Enemy_BattleValue_Manager();
        battle_value.Init(enemy_id, this);
        // moveSpeed starts as the scaled base times the battle-value speed; move recomputes it
        // every frame.
        moveSpeed = base_move_speed * battle_value.getSpeed1();

        skill_manager = new Z_Skill_Manager();
        int kind1 = info_data.getenemy_kind();
        skill_manager.InitEnemy(kind1);

        // The force manager needs the mono manager's collider manager, so mono_manager must
        // already be assigned here.
        setForceManager(new T_ForceMove_Manager(myTransform, mono_manager.collider_manager));

        // Monsters whose initial state is 2 raise the collider's my_temp_info_change flag, the
        // same flag raised whenever timed states change.
        if (info_data.getInitial_state() == 2)
        {
            mono_manager.collider_manager.my_temp_info_change = true;
        }

        //体型
        InitBodySize();
    }
    /// <summary>
    /// Multiplies the current scale, so enemy_size 150 turns scale 1 into 1.5; calling it again
    /// would compound this to 2.25.
    /// </summary>
    public void InitBodySize()
    {
        float enemySize = info_data.getEnemy_size() / 100f;
        myTransform.localScale = new Vector3(myTransform.localScale.x * enemySize, myTransform.localScale.y * enemySize, myTransform.localScale.z * enemySize);
    }

    public void setMoveSpeed(float speed)
    {
        moveSpeed = speed;
    }
    public T_ForceMove_Manager getForceManager()
    {
        return force_manager;
    }
    public void setForceManager(T_ForceMove_Manager m_force_manager)
    {
        force_manager = m_force_manager;
    }
    public Z_Skill_Manager getSkillManager()
    {
        return skill_manager;
    }
    public void setSkillManager(Z_Skill_Manager m_skill_manager)
    {
        skill_manager = m_skill_manager;
    }
    public Z_Enemy_BaseInfo getBaseInfo()
    {
        return base_info;
    }

    public Z_Enemy_BattleValue_Manager getBattleValue()
    {
        return battle_value;
    }

    public void SetEnemyState(int state)
    {
        enemyState = state;

        // State 57 is stored in enemyState but not sent to the animator.
        if (state != 57)
            mono_manager.SetAnimState(enemyState);
    }

    public void SetDirection(int m_direction, bool isTurn = false)
    {
        direction = m_direction;
    }

    public void UpdateManager()
    {
        if (tick > 0)
            tick = 0;
        tick++;

        // Awake time advances before timed states are updated.
        UpdateAwakeTime();
        UpdateTempStateInfo();
    }
    public void UpdateAwakeTime()
    {
        awake_time += Time.deltaTime;
    }

    /// <summary>
    /// Returns the damage from battle_value unchanged. Every reaction below runs only when that
    /// damage is positive, and each early return skips all the reactions after it.
    /// </summary>
    public float ColliderLogic(Z_Collider_Info attacker_info, ArrayList random_list, ArrayList server_random_list)
    {
        float damage = 0;
        damage = battle_value.ColliderLogic(attacker_info, random_list, server_random_list);

        //没死啊，赶紧打起来吧，
        if (damage > 0)
        {
            count_hit_num++;
            // In states 78 or 79 the enemy turns to the attacker and plays 79 instead of the
            // normal hit reaction.
            if (enemyState == 78 || enemyState == 79)
            {
                // An attacker at larger x gives direction 0, otherwise 1, matching the right/left
                // meaning of the direction field.
                if (attacker_info.getColliderManager().myTransform.localPosition.x > myTransform.localPosition.x)
                {
                    SetDirection(0, true);
                }
                else
                {
                    SetDirection(1, true);
                }

                mono_manager.SetAnimState(79);
                return damage;
            }

            // A set 268435456 bit in special_state also suppresses turning, hit animation and
            // delay.
            if ((getBattleValue().special_state & 268435456L) != 0
                || info_data.getInitial_state() == 1//如果是那种教授状态，不管对方动啥你都纹丝不动
                )
            {
                return damage;
            }

            if (isLittle8ti && attacker_info.Collider_kind == Z_Collider_Info.Collider_Kind.Collider_Kind_Attack)
            {
                return damage;
            }

            // Turns toward the attacker only when both listed special_state bits are clear, the
            // ColliderAutoturn string is exactly "true", and direction is not locked.
            if (attacker_info.getColliderManager().myTransform != null
                && (getBattleValue().special_state & 536870912L) == 0
                && (getBattleValue().special_state & 8388608L) == 0
                && mono_manager.ColliderAutoturn != null && mono_manager.ColliderAutoturn.Equals("true") && !mono_manager.isLockDirection
                )
            {
                if (attacker_info.getColliderManager().myTransform.localPosition.x > myTransform.localPosition.x)
                {
                    SetDirection(0, true);
                }
                else
                {
                    SetDirection(1, true);
                }
            }

            // The hit type comes from the attacker's collider. 99 skips animation and delay; 98 is
            // replaced by a random type between 2 and 4 from Z_Tools.getRandomA_B; 97 shakes the
            // body and uses the fixed delay further down.
            current_hit_anim_type = attacker_info.getColliderManager().hit_anim_type;
            if (current_hit_anim_type == 99)
            {
                return damage;
            }
            else if (current_hit_anim_type == 98)
            {
                current_hit_anim_type = Z_Tools.getRandomA_B(2, 4);
            }
            else if (current_hit_anim_type == 97)
            {
                mono_manager.collider_manager.SetShakeBody(1);
            }

            // When hit, jump state 3 becomes 2 and jump state 5 becomes 9; other jump states are
            // left alone.
            if (getForceManager().getJumpState() == 3)
            {
                getForceManager().setJumpState(2);
            }
            else if (getForceManager().getJumpState() == 5)
            {
                getForceManager().setJumpState(9);
            }

            // Delay grows with the attacker's temp_spa2 over this enemy's spa1. E.g. 600 against
            // 300 with enemy_delay_time 0.1 gives 300/300 + 0.1 = 1.1. A negative result is
            // clamped to 0.
            float delay = (attacker_info.getColliderManager().temp_spa2 - getBattleValue().getSpa1()) / 300f + attacker_info.getColliderManager().enemy_delay_time;
            if (delay < 0)
            {
                delay = 0;
            }
            // Type 97 ignores that computed delay and instead pauses both animation and forced
            // movement for 0.3.
            if (current_hit_anim_type == 97)
            {
                mono_manager.animator_controller.isDelayAnim = true;
                mono_manager.animator_controller.SetDelayAnim(0.3f);
                mono_manager.enemy_manager.force_manager.PauseForce(0.3f);
            }
            else
            {
                mono_manager.animator_controller.SetDelayAnim(delay);
            }
        }
        return damage;
    }

    /// <summary>
    /// Advances one frame toward Move_End_Pos. Does nothing while the 4194304 special_state bit is
    /// set or while the animator is in a delayed hit reaction.
    /// </summary>
    public void move()
    {
        if ((getBattleValue().special_state & 4194304L) != 0)
            return;
        if (mono_manager.animator_controller.isDelayAnim)
            return;
        Vector3 myPos = myTransform.localPosition;
        Vector3 endPos = getMoveEndPos();

        // A non-positive speed factor falls back to the plain base speed instead of scaling it.
        if (battle_value.getSpeed1() <= 0)
        {
            moveSpeed = base_move_speed;
        }
        else
        {
            moveSpeed = base_move_speed * battle_value.getSpeed1();
        }

        Vector2 oneVector = new Vector2(myTransform.localPosition.x, myTransform.localPosition.z);
        Vector2 endVector = new Vector2(endPos.x, endPos.z);
        // Distance is measured in the XZ plane only.
        float dis = Vector2.Distance(oneVector, endVector);

        // Snaps to the target when this frame's step would reach it. At speed 200 and deltaTime
        // 0.02 the step is 4, so any distance up to 4 ends the move.
        if (dis <= moveSpeed * Time.deltaTime)
        {
            moveToPosition(endPos);
        }
        else
        {
            positionAddTo((endPos - myPos).normalized * moveSpeed * Time.deltaTime);
        }


        // When Autoturn is "true", direction is left unchanged here. Otherwise the enemy faces the
        // x side of its target, and an equal x keeps the current direction.
        if (mono_manager != null && !mono_manager.isLockDirection)
        {
            if (mono_manager.Autoturn != null && mono_manager.Autoturn.Equals("true"))
            {

            }
            else if (endPos.x < myPos.x)
            {
                SetDirection(1, true);
            }
            else if (endPos.x > myPos.x)
            {
                SetDirection(0, true);
            }
        }
    }


    /// <summary>
    /// Both movers hand the new position to TeamManager together with StayOutSide instead of
    /// assigning it directly, so whatever TeamManager applies holds for every move.
    /// </summary>
    public void positionAddTo(Vector3 addVc3)
    {

        myTransform.localPosition = TeamManager.getInstants().moveToPosition(myTransform.localPosition, addVc3, mono_manager.StayOutSide);
    }
    public void moveToPosition(Vector3 pos)
    {
        myTransform.localPosition = TeamManager.getInstants().telportToPosition(pos, myTransform.localPosition, mono_manager.StayOutSide);
    }
    /// <summary>
    /// Disperses the point first. On a server it is stored as is; elsewhere z is clamped to the
    /// up/down borders and x to the left/right borders from G_GameDataCentre.
    /// </summary>
    public void setMoveEndPos(Vector3 pos, string pid)
    {
        pos = disperseMonster(pos, pid);
        if (isServer)
        {
            Move_End_Pos = pos;
        }
        else
        {
            // Each clamp rebuilds the vector with y set to 0, so y is zeroed only when a border is
            // hit. The z and x clamps can both apply, e.g. a point beyond both the upper and right
            // borders ends at that corner.
            if (pos.z >= G_GameDataCentre.getUpBorder())
            {
                pos = new Vector3(pos.x, 0f, G_GameDataCentre.getUpBorder());
            }
            if (pos.z <= G_GameDataCentre.getDownBorder())
            {
                pos = new Vector3(pos.x, 0f, G_GameDataCentre.getDownBorder());
            }
            if (pos.x <= G_GameDataCentre.getLeftBorder())
            {
                pos = new Vector3(G_GameDataCentre.getLeftBorder(), 0f, pos.z);
            }
            if (pos.x >= G_GameDataCentre.getRightBorder())
            {
                pos = new Vector3(G_GameDataCentre.getRightBorder(), 0f, pos.z);
            }
            Move_End_Pos = pos;
        }
    }
    /// <summary>
    /// Compares the point with every enemy in G_GameDataCentre.enemyList except the one with the
    /// given pid. If the point lies inside that enemy's unit box, it is moved next to that enemy.
    /// Later enemies are checked against the already moved point, so one call can move it more than
    /// once.
    /// </summary>
    public Vector3 disperseMonster(Vector3 pos, string pid)
    {
        UnityEngine.Debug.LogError("这个方法如果还执行的话，我智能还原代码");
        List<Z_Collider_Manager> boss_list = G_GameDataCentre.enemyList;
        foreach (Z_Collider_Manager tmp in boss_list)
        {
            Vector3 size = UnityEngine.Vector3.one;//目前所有的敌人大小都一样
            if (!tmp.getPID().Equals(pid) && isInScope(pos, tmp.myTransform.localPosition, size.x, size.z))
            {
                // With size 1 the offset is getRandomATOB(2, 4) minus 2, so the point lands
                // between 0 and 2 units on the positive x and z side of that enemy.
                pos.x = tmp.myTransform.localPosition.x + (Z_Tools.getRandomATOB(size.x * 2, size.x * 4) - size.x * 2);
                pos.z = tmp.myTransform.localPosition.z + (Z_Tools.getRandomATOB(size.z * 2, size.z * 4) - size.z * 2);
            }
        }
        return pos;
    }
    /// <summary>
    /// Strict comparisons make an open box of half-widths x and z around a; with x = 1, a b.x
    /// exactly 1 away counts as outside.
    /// </summary>
    public bool isInScope(Vector3 a, Vector3 b, float x, float z)
    {

        if (a.x + x > b.x
            && a.x - x < b.x
            && a.z + z > b.z
            && a.z - z < b.z
            )
        {
            return true;
        }
        return false;
    }

    public Vector3 getMoveEndPos()
    {
        return Move_End_Pos;
    }
    /// <summary>
    /// Counts as arrived within 20 units in the XZ plane, a much looser test than the per-frame
    /// snap in move.
    /// </summary>
    public bool IsMoveEnd()
    {
        Vector2 oneVector = new Vector2(myTransform.localPosition.x, myTransform.localPosition.z);
        Vector2 endVector = new Vector2(getMoveEndPos().x, getMoveEndPos().z);
        float dis = Vector2.Distance(oneVector, endVector);
        if (dis <= 20)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Writes the position directly, bypassing TeamManager and any border handling.
    /// </summary>
    public void SetPos(Vector3 pos)
    {
        myTransform.localPosition = pos;
    }


    #region 增益减益类型的技能
    public ArrayList getTempInfoList()
    {
        return temp_info_list;
    }
    public bool isHaveThisStateInTempInfoList(int kind2)
    {
        foreach (Z_Temp_StateInfo tmp in temp_info_list)
        {
            if (tmp.data.getKind2() == kind2)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Expiring an entry by zeroing its time lets the next UpdateTempStateInfo run the normal
    /// end-of-state cleanup and removal for it.
    /// </summary>
    public void ClearTempInfoList()
    {
        foreach (Z_Temp_StateInfo tmp in temp_info_list)
        {
            tmp.time = 0;
        }
    }
    /// <summary>
    /// Splits on kind2: 15 or below here, above 15 in ClearBadTempInfoList.
    /// </summary>
    public void ClearGoodTempInfoList()
    {
        ArrayList clear_list = new ArrayList();
        foreach (Z_Temp_StateInfo tmp in temp_info_list)
        {
            if (tmp.data.getKind2() <= 15)
            {
                clear_list.Add(tmp);
            }
        }
        foreach (Z_Temp_StateInfo tmp in clear_list)
        {
            tmp.time = 0;
        }
    }
    public void ClearBadTempInfoList()
    {
        ArrayList clear_list = new ArrayList();
        foreach (Z_Temp_StateInfo tmp in temp_info_list)
        {
            if (tmp.data.getKind2() > 15)
            {
                clear_list.Add(tmp);
            }
        }
        foreach (Z_Temp_StateInfo tmp in clear_list)
        {
            tmp.time = 0;
        }
    }
    /// <summary>
    /// Ends only kind2 41 entries, leaving all others running.
    /// </summary>
    public void ClearTempStateGeDang()
    {
        foreach (Z_Temp_StateInfo tmp in temp_info_list)
        {
            if (tmp.data.getKind2() == 41)
            {
                tmp.time = 0;
            }
        }
    }
    /// <summary>
    /// Looks up state data only when the id differs from the cached one, then adds the state at
    /// that data's level.
    /// </summary>
    public void AddTempState(string add_pid, int state_id)
    {
        if (temp_data == null || temp_data.getStateid() != state_id)
        {
            temp_data = Z_State_data_control.getInstants().GetDataByID(state_id);
        }
        AddTempStateInfo(add_pid, state_id, temp_data.getLv());
    }
    public bool AddTempStateInfo(string add_pid, int id, int lv, float attacker_damage = 0, float m_time = 0, float m_attrubuit = 0)
    {
        // Monsters whose spirit_type starts with "2" accept no timed state at all.
        if (info_data.spirit_type.StartsWith("2"))
        {
            return false;
        }
        Z_Temp_StateInfo temp_info = new Z_Temp_StateInfo();
        // The entry is built with this enemy's Mdef before the acceptance roll decides whether it
        // is kept.
        temp_info.Init(add_pid, id, lv, m_time, m_attrubuit, attacker_damage, getBattleValue().getMdef());

        if (IsCanAddStateInfo(temp_info))
        {
            UnityEngine.Debug.LogError("如果这个方法还执行的话，我可能得还原代码");
            // Immediate reactions by kind2 run before the duplicate check below, so they happen
            // even when an existing entry is only refreshed.
            mono_manager.collider_manager.my_temp_info_change = true;
            if (temp_info.data.getKind2() == 24)
            {
                mono_manager.animator_controller.PlayAni("stun");
                mono_manager.SetAnimState(76);
            }
            else if (temp_info.data.getKind2() == 25
                || temp_info.data.getKind2() == 27
                )
            {

            }
            else if (temp_info.data.getKind2() == 28)
            {
                // Kind2 28 zeroes every entry with kind2 above 15, which ends them on the next
                // update.
                ClearBadTempInfoList();
            }
            else if (temp_info.data.getKind2() == 29)
            {
                getBattleValue().SetSpecialState(268435456L);
            }
            else if (temp_info.data.getKind2() == 41)
            {
                mono_manager.collider_manager.SetMyColor(Const.Color_8Ti, temp_info.time);
                mono_manager.SetAnimState(78);
            }
            // An entry with the same id is refreshed rather than duplicated when it came from the
            // same adder pid or its data's exist value is 0. Kinds 1 and 2 also gain a layer
            // through AddCeng. Otherwise an entry from another adder is appended alongside the old
            // one.
            foreach (Z_Temp_StateInfo tmp in temp_info_list)
            {
                if (tmp.id == temp_info.id)
                {
                    if (tmp.Add_Pid.Equals(temp_info.Add_Pid) || tmp.data.getExist() == 0)
                    {
                        if (tmp.data.getKind2() == 1 || tmp.data.getKind2() == 2)
                        {
                            tmp.AddCeng();
                        }

                        tmp.time = temp_info.time;
                        return true;
                    }
                }
            }
            // Only these kinds show a label, sent as "StateName;<name>;<kind2>".
            if (
                temp_info.data.getKind2() == 1
                || temp_info.data.getKind2() == 2
                || temp_info.data.getKind2() == 8
                || temp_info.data.getKind2() == 9
                || temp_info.data.getKind2() == 11
                || temp_info.data.getKind2() == 12
                || temp_info.data.getKind2() == 13
                || (temp_info.data.getKind2() >= 16 && temp_info.data.getKind2() <= 26)
                || temp_info.data.getKind2() == 30
                || (temp_info.data.getKind2() >= 39 && temp_info.data.getKind2() <= 48)
                )
            {
                mono_manager.collider_manager.SetMyActorLabel("StateName;" + temp_info.data.getStatename() + ";" + temp_info.data.getKind2());
            }

            temp_info_list.Add(temp_info);
            // Marks battle values for recalculation on the next update.
            isUpdateFightBattleValue = true;
            return true;
        }
        return false;
    }
    public void ClearTempStateInfoByID(int id)
    {
        foreach (Z_Temp_StateInfo temp_info in temp_info_list)
        {
            if (temp_info.id == id)
            {
                temp_info.time = 0;
            }
        }
    }
    /// <summary>
    /// Server modes 1 and 3 accept every state. Otherwise a roll from 0 to 100 is checked against
    /// one resistance: kinds 24, 30 and 20 use Dsdk, kinds 1, 2 and 19 use Jydk, kinds 16, 17, 18,
    /// 23 and 25 use Fmdk. Any other kind is accepted without a roll check.
    /// </summary>
    public bool IsCanAddStateInfo(Z_Temp_StateInfo temp_info)
    {
        if (BattleZoneManager.getInstants().isServerMode == 1
            || BattleZoneManager.getInstants().isServerMode == 3
            )
        {
            return true;
        }


        int rate = (int)Z_Tools.getRandomATOB(0, 100);//触发率
        if (temp_info.data.getKind2() == 24
            || temp_info.data.getKind2() == 30
            || temp_info.data.getKind2() == 20)
        {
            // The state is rejected when the resistance exceeds the roll: a resistance of 30
            // blocks a roll of 25 but not a roll of 40.
            if (getBattleValue().getDsdk() > rate)
            {
                return false;
            }
        }
        else if (temp_info.data.getKind2() == 2 || temp_info.data.getKind2() == 1 || temp_info.data.getKind2() == 19)
        {
            if (getBattleValue().getJydk() > rate)
            {
                return false;
            }
        }
        else if (temp_info.data.getKind2() == 18
            || temp_info.data.getKind2() == 17
            || temp_info.data.getKind2() == 16
            || temp_info.data.getKind2() == 25
            || temp_info.data.getKind2() == 23)
        {
            if (getBattleValue().getFmdk() > rate)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Clears the 268435456 bit unless a kind2 29 entry is still listed, since such an entry sets
    /// that bit again on every update.
    /// </summary>
    public void StandClear8Ti()
    {
        foreach (Z_Temp_StateInfo tmp in temp_info_list)
        {
            if (tmp.data.getKind2() == 29)
            {
                return;
            }
        }
        getBattleValue().ClearSpecialState(268435456L);
    }
    /// <summary>
    /// Works in three passes. First it ticks every entry and collects those at 0.1 or less, running
    /// their kind-specific cleanup. Then it removes the collected entries after the loop. Finally
    /// it recalculates battle values once if anything changed and applies the effects of each
    /// remaining entry.
    /// </summary>
    public void UpdateTempStateInfo()
    {
        if (temp_cut_info.Count > 0)
        {
            temp_cut_info.Clear();
        }
        foreach (Z_Temp_StateInfo tmp in temp_info_list)
        {
            tmp.UpdateTime();
            if (tmp.time <= 0.1f)//单机的计算有点不太准确，比如4秒发一次，第十次结束的一瞬间，消不掉，一直卡在0.01167的时间，为了计算回血所以干脆增长一轮攻击速度
            {
                mono_manager.collider_manager.my_temp_info_change = true;
                if (tmp.data.getKind2() == 24)//无法移动僵直
                {
                    // Clears the 8388608 bit and the movement lock, then returns to animation
                    // state 0.
                    getBattleValue().ClearSpecialState(8388608L);


                    getForceManager().setLockedMove(false);

                    UnityEngine.Debug.LogError("如果这个方法还执行的话，我可能得还原代码");
                    mono_manager.SetAnimState(0);

                }
                else if (tmp.data.getKind2() == 25)
                {
                    UnityEngine.Debug.LogError("如果这个方法还执行的话，我可能得还原代码");
                }
                else if (tmp.data.getKind2() == 27)
                {

                }
                else if (tmp.data.getKind2() == 28)
                {
                    getBattleValue().ClearSpecialState(134217728L);
                }
                else if (tmp.data.getKind2() == 29)
                {
                    getBattleValue().ClearSpecialState(268435456L);
                }
                else if (tmp.data.getKind2() == 30)
                {
                    mono_manager.animator_controller.SetAnimSpeed(temp_state_noani_speed);

                    getForceManager().setLockedMove(false);

                    UnityEngine.Debug.LogError("如果这个方法还执行的话，我可能得还原代码");
                    mono_manager.SetAnimState(0);
                }
                else if (tmp.data.getKind2() == 41 && enemyState != 79)
                {
                    getBattleValue().ClearSpecialState(268435456L);
                    mono_manager.SetAnimState(0);

                }
               
                // Every expired entry is collected, whatever its kind.
                temp_cut_info.Add(tmp);
            }
        }
        // Removal happens here, outside the loop above, since an ArrayList cannot change during
        // its own foreach.
        foreach (Z_Temp_StateInfo tmp in temp_cut_info)
        {
            temp_info_list.Remove(tmp);
            isUpdateFightBattleValue = true;
        }
        if (isUpdateFightBattleValue)
        {
            // Recalculated before the effects pass, so the effects below read updated values.
            battle_value.CalculateBattleValue(this);
            isUpdateFightBattleValue = false;
        }

        //调整数值
        foreach (Z_Temp_StateInfo tmp in temp_info_list)
        {
            // Kinds 1 to 4 set special_state bits 1, 2, 4 and 8 and fire once per getRate()
            // period. Subtracting the period, rather than zeroing it, keeps any leftover time.
            if (tmp.data.getKind2() == 1)
            {
                battle_value.SetSpecialState(1L);
                if (tmp.rate_time >= tmp.data.getRate())
                {
                    tmp.rate_time -= tmp.data.getRate();
                    int hurt = 0;
                    // Attribute types 0 and 2 give a flat amount; any other type is a fraction of
                    // max HP, e.g. 0.05 of 2000 makes hurt -100.
                    if (tmp.GetAddAttrubuitType() == 0 || tmp.GetAddAttrubuitType() == 2)
                    {
                        hurt = (int)(-tmp.GetAddAttrubuit());
                    }
                    else
                    {
                        hurt = (int)(-battle_value.getActormax_hp() * tmp.GetAddAttrubuit());
                    }
                    // Negative amounts damage through HPLogic: kinds 1, 2 and 3 pass codes 2, 3
                    // and 4, while kind 4 heals with a positive amount and code 5.
                    mono_manager.collider_manager.HPLogic(hurt, 2, -direction, -1, false);
                }
            }
            else if (tmp.data.getKind2() == 2)
            {
                battle_value.SetSpecialState(2L);
                if (tmp.rate_time >= tmp.data.getRate())
                {
                    tmp.rate_time -= tmp.data.getRate();
                    int hurt = 0;
                    if (tmp.GetAddAttrubuitType() == 0 || tmp.GetAddAttrubuitType() == 2)
                    {
                        hurt = (int)(-tmp.GetAddAttrubuit());
                    }
                    else
                    {
                        hurt = (int)(-battle_value.getActormax_hp() * tmp.GetAddAttrubuit());
                    }
                    mono_manager.collider_manager.HPLogic(hurt, 3, -direction, -1, false);
                }
            }
            else if (tmp.data.getKind2() == 3)
            {
                battle_value.SetSpecialState(4L);
                if (tmp.rate_time >= tmp.data.getRate())
                {
                    tmp.rate_time -= tmp.data.getRate();
                    int hurt = 0;
                    if (tmp.GetAddAttrubuitType() == 0 || tmp.GetAddAttrubuitType() == 2)
                    {
                        hurt = (int)(-tmp.GetAddAttrubuit());
                    }
                    else
                    {
                        hurt = (int)(-battle_value.getActormax_hp() * tmp.GetAddAttrubuit());
                    }
                    mono_manager.collider_manager.HPLogic(hurt, 4, -direction, -1, false);
                }
            }
            else if (tmp.data.getKind2() == 4)
            {
                battle_value.SetSpecialState(8L);
                if (tmp.rate_time >= tmp.data.getRate())
                {
                    tmp.rate_time -= tmp.data.getRate();
                    int rec = 0;
                    if (tmp.GetAddAttrubuitType() == 0 || tmp.GetAddAttrubuitType() == 2)
                    {
                        rec = (int)tmp.GetAddAttrubuit();
                    }
                    else
                    {
                        rec = (int)(battle_value.getActormax_hp() * tmp.GetAddAttrubuit());
                    }
                    mono_manager.collider_manager.HPLogic(rec, 5, -direction, -1, false);
                }
            }
            else if (tmp.data.getKind2() == 5)
            {
                battle_value.SetSpecialState(16L);
            }
            else if (tmp.data.getKind2() == 24)
            {

            }
            else if (tmp.data.getKind2() == 28)
            {
                getBattleValue().SetSpecialState(134217728L);
            }
            else if (tmp.data.getKind2() == 29)
            {
                getBattleValue().SetSpecialState(268435456L);
            }
            else if (tmp.data.getKind2() == 30)
            {
                // Kind2 30 freezes animation and movement while the enemy is alive, and releases
                // both once the collider starts dying.
                if (!mono_manager.collider_manager.isStartDead)
                {
                    getForceManager().setLockedMove(true);
                    mono_manager.animator_controller.SetAnimSpeed(0.0f);//不让动画动
                }
                else
                {
                    getForceManager().setLockedMove(false);

                    mono_manager.animator_controller.SetAnimSpeed(temp_state_noani_speed);
                }
            }
            else if (tmp.data.getKind2() == 37)
            {
                // Kind2 37 lowers max HP by its amount on every update, with no rate period gating
                // it.
                int add_value = 0;
                if (tmp.GetAddAttrubuitType() == 0 || tmp.GetAddAttrubuitType() == 2)
                {
                    add_value = (int)tmp.GetAddAttrubuit();
                }
                else
                {
                    add_value = (int)(battle_value.getActormax_hp() * tmp.GetAddAttrubuit());
                }
                battle_value.AddMaxHp(-add_value);
            }
        }
    }


    #endregion




}

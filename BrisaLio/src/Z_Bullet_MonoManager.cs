/*
 * Drives a bullet GameObject through spawning, per-frame movement, facing and release. Init places
 * and scales the object, registers its Z_Collider_Manager under an id built from the shooter's
 * p_id, creates a Z_Bullet_Manager for the numbers and, outside skill scenes, adds the collider to
 * G_GameDataCentre.actorList. Update works only while the manager's bullet_state is 1, moving the
 * object according to the manager's kind, then in state 20 waits out the destroy timer and passes
 * the object to T_ResCache. Trail bullets, made from data with ID 0, get position, scale and
 * facing only, and Update skips them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Z_Collider_Manager))]
public class Z_Bullet_MonoManager : MonoBehaviour
{
    public Z_Bullet_Manager manager;
    public Z_Collider_Manager collider_manager;
    public Z_Collider_Manager father_collider_manager;

    public Transform myTransform;

    public Transform offset_pos;

    Transform sprite_tran;
    Transform dead_tran;

    UISpriteAnimation sprite_ani;


    /// <summary>
    /// Set to true at the end of Init and not read in this class.
    /// </summary>
    bool isSpriteTranPos100 = false;

    public bool isHaveDeadEffect = false;

    int dead_count = 0;

    /// <summary>
    /// Recomputed every frame in state 20. When true, the particles are cleared and the object is
    /// handed to the resource cache.
    /// </summary>
    bool isRealDead;

    public bool isFatherClient;

    bool isSkillScene;
    float Skill_offset_y;

    //是否是子弹生出来的尾巴类型　有别于子弹本身
    public bool isTrailBullet;

    public int myDirection;

    public bool isHaveCollider = true;

    Transform attack_tran;

    public ParticleSystem[] pss;

    /// <summary>
    /// Stores each particle system's original maxParticles the first time it is reduced, so
    /// repeated EffectLevelSet calls halve from that value and not from an already halved one.
    /// </summary>
    Dictionary<ParticleSystem, int> pss_base_max_particles = new Dictionary<ParticleSystem, int>();

    string my_pid;

    bool is_border;

    /// <summary>
    /// sprite_ani is assigned only here. If Init runs before Start, the null check in Init skips
    /// sprite_ani.Reset.
    /// </summary>
    void Start()
    {
        collider_manager = transform.GetComponent<Z_Collider_Manager>();
        sprite_tran = transform.FindChild("Pos/sprite");
        if (myTransform == null)
        {
            myTransform = transform;
        }

        dead_tran = myTransform.FindChild("Pos/dead");
        if (dead_tran)
        {
            dead_tran.gameObject.SetActive(false);
        }

        if (sprite_tran)
        {
            sprite_ani = transform.FindChild("Pos/sprite").GetComponent<UISpriteAnimation>();
        }

        attack_tran = transform.FindChild("Pos/attack_collider");
        if (attack_tran)
        {
            // In the teach level the attack collider is twice as deep along Z.
            if (G_GameDataCentre.IsTeachLevel())
            {
                attack_tran.localScale = new Vector3(attack_tran.localScale.x, attack_tran.localScale.y, attack_tran.localScale.z * 2);
            }
        }
    }

    /// <summary>
    /// The shooter's count_attack_num is raised even for trail bullets. Non-trail bullets also
    /// advance the shooter's my_bullet_count, which makes each new id unique.
    /// </summary>
    public void Init(Z_Collider_Manager m_father_collider_manager, int direction, Z_Skill_bullet_data_Info m_data, Vector3 start_pos, Vector3 m_offset_pos, Vector3 start_size, int m_team, float attacke_damage, float attacker_nu, float attacker_wsdef, float attacker_truedamage, float attacker_defdamage, float attacker_crt, float attacker_crt1, float attacker_hit, float attacker_lv, Z_Skill_Manager skillmanager, int current_skill_lv = 1, bool m_isSkillScene = false)
    {
        myTransform = transform;
        father_collider_manager = m_father_collider_manager;
        father_collider_manager.count_attack_num++;

        myTransform.localPosition = start_pos;
        myTransform.localEulerAngles = Vector3.zero;
        myTransform.localScale = start_size;

        if (offset_pos == null)
        {
            offset_pos = transform.FindChild("Pos");
        }
        offset_pos.localPosition = m_offset_pos;

        // Data ID 0 marks a trail bullet. It only faces the given direction and returns before any
        // collider, manager or actorList setup.
        if (m_data.getID() == 0)
        {
            UpdateDirection(direction);
            isTrailBullet = true;
            return;
        }

        // For example, p_id "p1", data ID 5 and bullet count 7 give "p1_bullet_5_0007".
        my_pid = father_collider_manager.p_id + "_bullet_" + m_data.getID() + "_" + father_collider_manager.my_bullet_count.ToString("d4");

        //有子弹会重复id,导致将原有的子弹误删
        ArrayList temp_list = new ArrayList();
        foreach (Z_Collider_Manager temp_collider_manager in G_GameDataCentre.actorList)
        {
            // The match drops the last four characters, the counter, so it finds every bullet of
            // this shooter and data ID. Only those already in state 20 are removed from actorList,
            // and live ones stay. Any match is assumed to hold a Z_Bullet_MonoManager in obj.
            if (temp_collider_manager.p_id.Contains(my_pid.Substring(0, my_pid.Length - 4)))
            {
                Z_Bullet_MonoManager temp_bullet_manager = (Z_Bullet_MonoManager)temp_collider_manager.obj;
                if (temp_bullet_manager.manager.bullet_state == 20)
                {
                    temp_list.Add(temp_collider_manager);
                }
            }
        }
        foreach (Z_Collider_Manager temp_collider_manager in temp_list)
        {
            G_GameDataCentre.actorList.Remove(temp_collider_manager);
        }

        collider_manager = transform.GetComponent<Z_Collider_Manager>();
        collider_manager.Init(m_team, my_pid, false);

        if (collider_manager.BodyCollider_team)
        {
            collider_manager.BodyCollider_team.gameObject.SetActive(false);
        }
        collider_manager.bullet_pos = m_offset_pos;

        // The collider manager must be initialised before this, because the manager's Init writes
        // physics states, buff lists and flags into it.
        manager = new Z_Bullet_Manager();

        manager.Init(this, direction, m_data, attacke_damage, attacker_nu, attacker_wsdef, attacker_truedamage, attacker_defdamage, attacker_crt, attacker_crt1, attacker_hit, attacker_lv, skillmanager, current_skill_lv);


        myDirection = direction;


        collider_manager.obj = this;

        father_collider_manager.my_bullet_count++;
        collider_manager.my_father_collider_manager = father_collider_manager;

        if (manager.monster_moving != null)
        {
            collider_manager.SetPhysicState(manager.monster_moving);
        }
        if (manager.monster_jump_moving != null)
        {
            collider_manager.SetJumpPhysicState(manager.monster_jump_moving);
        }


        // A dead effect makes Update switch the sprite animation to the "dead_" frames during
        // state 20.
        if (m_data.getDeadeffect() > 0)
        {
            isHaveDeadEffect = true;
            dead_count = 0;
        }
        else
        {
            isHaveDeadEffect = false;
        }

        isRealDead = false;


        // The monster effect string is read as: sound id, hit effect id and hit animation type.
        // int.Parse throws when the second or third token is not a number.
        string[] temp_string_list = Z_Tools.SplitStringToArray(m_data.getMonstereffect());

        string hit_sound_id = temp_string_list[0].ToString();
        int hit_tx_id = int.Parse(temp_string_list[1]);
        int hit_tx_size = int.Parse(temp_string_list[2]);

        collider_manager.SetEnemyHitSoundID(hit_sound_id);
        collider_manager.SetSpecialHitTx(hit_tx_id);
        collider_manager.SetHitAnimType(hit_tx_size);

        // isHaveCollider was set by the manager's Init from the pulse timing. Without a pulsing
        // collider, the bullet is registered in the shooter's Bullet_Effect_List (unless it is
        // noattack) and all of its attack collider objects are switched off.
        if (isHaveCollider)
        {

        }
        else
        {
            if (!father_collider_manager.Bullet_Effect_List.Contains(this) && !collider_manager.bullet_no_attack_damage)
            {
                father_collider_manager.Bullet_Effect_List.Add(this);
            }
            foreach (Z_Collider_Info temp_collider_info in collider_manager.AttackCollider_team)
            {
                if (temp_collider_info.gameObject != null)
                {
                    temp_collider_info.gameObject.SetActive(false);
                }
            }
        }

        if (manager.isNormalBullet)
        {
            collider_manager.SetAttackColliderType(Z_Collider_Info.Collider_Kind.Collider_Kind_Attack);
        }
        else
        {
            collider_manager.SetAttackColliderType(Z_Collider_Info.Collider_Kind.Collider_Kind_Skill);
        }

        isSkillScene = m_isSkillScene;
        // The height moves from the child offset to the root. An offset y of 50 with size y 2 puts
        // the root at y 100, and the child goes back to y 0.
        if (offset_pos.localPosition.y != 0)
        {
            offset_pos.localPosition = new Vector3(offset_pos.localPosition.x, 0, offset_pos.localPosition.z);
        }

        float offset_y = m_offset_pos.y * start_size.y;

        System.Collections.ArrayList temp_random_list = Z_Tools.createIntListFromString(manager.data.getBulletsize());
        int target_random_bullet_pos = (int)temp_random_list[6];
        // Integer Range excludes its max, so a spread of 5 gives offsets from -5 to 4. Outside
        // skill scenes X gets final_random_x twice, once here and once below, while Z takes the Y
        // roll.
        int final_random_x = UnityEngine.Random.Range(-target_random_bullet_pos, target_random_bullet_pos);
        int final_random_y = UnityEngine.Random.Range(-target_random_bullet_pos, target_random_bullet_pos);
        myTransform.localPosition = new Vector3(myTransform.localPosition.x + final_random_x, myTransform.localPosition.y + final_random_y, myTransform.localPosition.z + final_random_y);

        // In both branches Y is replaced by the scaled height, so the random Y roll only affects
        // Z.
        if (isSkillScene)
        {
            myTransform.localPosition = new Vector3(myTransform.localPosition.x, offset_y, myTransform.localPosition.z);
        }
        else
        {
            myTransform.localPosition = new Vector3(myTransform.localPosition.x + final_random_x, offset_y, myTransform.localPosition.z);
        }

        manager.force_manager.setForceMove(m_data.getBulletmove1(), direction, offset_y, true);

        if (!isSkillScene)
        {
            Z_Bullet_ServerInfo server_bullet_info = new Z_Bullet_ServerInfo(this, father_collider_manager, direction, m_data, start_pos, m_offset_pos, start_size, m_team, attacke_damage, attacker_nu, attacker_wsdef, attacker_truedamage, attacker_defdamage, attacker_crt, attacker_crt1, attacker_hit, attacker_lv);

            // In server modes 1 and 3, bullets from a battle client player are marked
            // isFatherClient and have their attack colliders switched off. Bullets from enemies
            // keep the current flag, and bullets from other shooters get false.
            if (BattleZoneManager.getInstants().isServerMode == 1 || BattleZoneManager.getInstants().isServerMode == 3)
            {
                if (father_collider_manager.obj_type != Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_BattleClientPlayer && father_collider_manager.obj_type != Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_Enemy)
                {
                    isFatherClient = false;
                }
                else
                {
                    if (father_collider_manager.obj_type == Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_BattleClientPlayer)
                    {
                        isFatherClient = true;
                        HideAttackSC();
                    }
                }
            }

            G_GameDataCentre.actorList.Add(collider_manager);
        }

        // Bullets with a parent resource, or with the move value 99999, sit at their parent's
        // origin. Update also does not move them for kinds 1, 3 and 4.
        if (!manager.data.getParent_res().Equals("none") || manager.data.getBulletmove1() == 99999)
        {
            myTransform.localPosition = Vector3.zero;
        }

        UpdateDirection();
        if (sprite_ani != null)
        {
            sprite_ani.Reset();
        }

        pss = gameObject.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < pss.Length; i++)
        {
            pss[i].Play();
        }

        // This runs after the particles start, so at the lowest effect level the "jl" systems
        // begin with half their particle cap and the "sq" systems are switched off.
        EffectLevelSet();

        if (gameObject != null)
        {
            gameObject.SetActive(true);
        }

        isSpriteTranPos100 = true;

    }


    public void EffectLevelSet()
    {
        if (myTransform != null)
        {
            if (pss != null)
            {
                if (Const.Effect_Level_Particle == 0)
                {
                    for (int i = 0; i < pss.Length; i++)
                    {
                        ParticleSystem temp_pss = pss[i];
                        if (temp_pss.name.StartsWith("jl"))
                        {
                            if (!pss_base_max_particles.ContainsKey(temp_pss))
                            {
                                pss_base_max_particles[temp_pss] = temp_pss.maxParticles;
                            }
                            // Integer division: an original cap of 51 gives 25.
                            int rate = pss_base_max_particles[temp_pss] / 2;
                            temp_pss.maxParticles = rate;
                        }
                        else if (temp_pss.name.StartsWith("sq"))
                        {
                            if (temp_pss.gameObject != null)
                            {
                                temp_pss.gameObject.SetActive(false);
                            }
                        }
                    }
                }
            }
        }
    }

    public void ShowAttackC()
    {
        // The collider kind follows the normal-bullet test from the damage string. For noattack
        // bullets each show also rerolls the buff lists.
        if (manager.isNormalBullet)
        {
            collider_manager.ShowAttackCollider(Vector3.zero, Vector3.one, Z_Collider_Info.Collider_Kind.Collider_Kind_Attack);
        }
        else
        {
            collider_manager.ShowAttackCollider(Vector3.zero, Vector3.one, Z_Collider_Info.Collider_Kind.Collider_Kind_Skill);
        }

        if (collider_manager.bullet_no_attack_damage)
        {
            manager.ResetAllTempState();
        }
    }
    public void HideAttackC()
    {
        collider_manager.HideAllAttackCollider();
    }

    public void ShowAttackSC()
    {
        for (int i = 0; i < collider_manager.AttackCollider_team.Length; i++)
        {
            collider_manager.AttackCollider_team[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the active attack colliders first, then deactivates every attack collider object,
    /// which ShowAttackSC reactivates.
    /// </summary>
    public void HideAttackSC()
    {
        HideAttackC();
        for (int i = 0; i < collider_manager.AttackCollider_team.Length; i++)
        {
            collider_manager.AttackCollider_team[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns 0 until Init has created the manager, for example on trail bullets.
    /// </summary>
    public float ColliderLogic(Z_Collider_Info attacker_info, System.Collections.ArrayList random_list, System.Collections.ArrayList server_random_list)
    {
        float final_damage = 0;
        if (manager != null)
        {
            final_damage = manager.ColliderLogic(attacker_info, random_list, server_random_list);
        }
        return final_damage;
    }

    void Update()
    {
        if (isTrailBullet)
        {
            return;
        }

        // A bullet with no parent is destroyed, but the rest of this frame still runs, since
        // Destroy takes effect later.
        if (transform.parent == null)
        {
            Destroy(gameObject);
        }

        if (manager != null)
        {
            if (manager.bullet_state == 1)
            {
                manager.UpdateManager();

                // Kind 1 and 3 positions come from the force manager but are written back only in
                // skill scenes. Kind 4 adds its fixed velocity every frame. Kind 2 chases targets.
                if (manager.kind == 1 || manager.kind == 3 || manager.kind == 4)
                {
                    if (manager.data.getParent_res().Equals("none"))
                    {
                        if (manager.kind == 4)
                        {
                            //出位置范围和时间了
                            if (myTransform.localPosition.y <= 0)
                            {
                                dead_tran.gameObject.SetActive(true);
                                sprite_tran.gameObject.SetActive(false);
                                manager.bullet_state = 20;
                                wait_time_to_destory = 1f;
                                myTransform.localPosition = new Vector3(myTransform.localPosition.x, 0, myTransform.localPosition.z);
                                return;
                            }
                            myTransform.localPosition += manager.random_speed_kind4 * Time.deltaTime;
                        }
                        else
                        {
                            Vector3 position = manager.force_manager.updataForceMove();
                            if (isSkillScene == true)
                            {
                                myTransform.localPosition = position;
                            }
                        }
                    }
                }
                else if (manager.kind == 2)
                {
                    move();
                }
                UpdateDirection();
                UpdateActorListBullet();
                // A bullet ends as soon as its shooter is dead.
                if (father_collider_manager != null)
                {
                    if (father_collider_manager.isDead)
                    {
                        manager.bullet_state = 20;
                    }
                }
            }
            else if (manager.bullet_state == 20)
            {
                // dead_count counts frames in state 20. The timer check below reassigns isRealDead
                // on every frame, so release depends only on wait_time_to_destory.
                if (isHaveDeadEffect)
                {
                    dead_count++;
                    if (sprite_ani != null)
                    {
                        sprite_ani.namePrefix = "dead_";
                        sprite_ani.loop = false;
                    }

                    if (dead_count > 3)
                    {
                        isRealDead = true;
                    }
                }
                else
                {
                    isRealDead = true;
                }

                // Unless the kind 4 ground hit set the timer to 1 second, it is already at 0 or
                // below, and the bullet is released on its first frame in state 20.
                wait_time_to_destory -= Time.deltaTime;
                if (wait_time_to_destory <= 0)
                {
                    isRealDead = true;
                }
                else
                {
                    isRealDead = false;
                }

                if (isRealDead)
                {
                    ClearParticleSystem();
                    T_ResCache.getPlayerSkillResInstants().clearRes(this.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Noattack bullets are added back to actorList whenever they are missing from it, for example
    /// after the duplicate-id purge in another bullet's Init.
    /// </summary>
    public void UpdateActorListBullet()
    {
        if (this.collider_manager != null)
        {
            if (this.collider_manager.bullet_no_attack_damage)
            {
                if (!G_GameDataCentre.actorList.Contains(this.collider_manager))
                {
                    G_GameDataCentre.actorList.Add(this.collider_manager);
                }
            }
        }
    }

    public void ClearParticleSystem()
    {
        for (int i = 0; i < pss.Length; i++)
        {
            pss[i].Clear();
        }
    }


    void UpdateAttackCollider()
    {

    }

    /// <summary>
    /// -1 means to use the manager's direction and direction_type. Direction 1 flips scale X
    /// negative, or rotates Y to 180 when direction_type is 1, and direction 0 undoes either one. A
    /// direction_type outside 0 and 1 leaves the transform unchanged.
    /// </summary>
    void UpdateDirection(int trail_direction = -1)
    {
        if (trail_direction != -1)
        {
            if (trail_direction == 1)
            {
                myTransform.localScale = new Vector3(-1 * Mathf.Abs(myTransform.localScale.x),
                    myTransform.localScale.y,
                    myTransform.localScale.z);
            }
            else if (trail_direction == 0)
            {
                myTransform.localScale = new Vector3(Mathf.Abs(myTransform.localScale.x),
                    myTransform.localScale.y,
                    myTransform.localScale.z);
            }
        
        }
        else
        {
            if (manager.direction == 1)
            {
                if (manager.direction_type == 0)
                {
                    myTransform.localScale = new Vector3(-1 * Mathf.Abs(myTransform.localScale.x),
                        myTransform.localScale.y,
                        myTransform.localScale.z);
                }
                else if (manager.direction_type == 1)
                {
                    myTransform.localEulerAngles = new Vector3(myTransform.localEulerAngles.x,
                        180,
                        myTransform.localEulerAngles.z);
                }
            }
            else if (manager.direction == 0)
            {
                if (manager.direction_type == 0)
                {
                    myTransform.localScale = new Vector3(Mathf.Abs(myTransform.localScale.x),
                        myTransform.localScale.y,
                        myTransform.localScale.z);
                }
                else if (manager.direction_type == 1)
                {
                    myTransform.localEulerAngles = new Vector3(myTransform.localEulerAngles.x,
                        0,
                        myTransform.localEulerAngles.z);
                }
            }
        }
    }

    void OnDestroy()
    {
        if (father_collider_manager != null)
        {
            if (father_collider_manager.Bullet_Effect_List.Contains(this))
            {
                father_collider_manager.Bullet_Effect_List.Remove(this);
            }
        }
    }

    /// <summary>
    /// Moves 1000 units per second toward target_tran and faces it. Within 10 units it asks the
    /// manager for the next target not yet visited. If none is in range, target_tran keeps the last
    /// one and the bullet stays on it.
    /// </summary>
    void move()
    {
        if (manager.target_tran != null && manager.kind == 2 && myTransform != null)
        {
            float speed = 1000f;
            myTransform.localPosition = Vector3.MoveTowards(myTransform.localPosition, manager.target_tran.localPosition, speed * Time.deltaTime);

            //朝向设定
            if (myTransform.localPosition.x > manager.target_tran.localPosition.x)
            {
                manager.direction = 1;
            }
            else
            {
                manager.direction = 0;
            }

            float range = Vector3.Distance(myTransform.localPosition, manager.target_tran.localPosition);
            if (range <= 10)
            {
                manager.ChangeMyTarget();
            }
        }
    }

    /// <summary>
    /// Counts down only in state 20. It is set only when a kind 4 bullet lands, and is otherwise
    /// left at its default of 0.
    /// </summary>
    float wait_time_to_destory;
}

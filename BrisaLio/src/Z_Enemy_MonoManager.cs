/*
 * Runs one enemy's behaviour each frame in a Unity scene. Init links the sibling animation,
 * collider and effect components to a new Z_Enemy_Manager, reads the string settings held in
 * public fields and fires any halo bullet. Each Update moves the manager forward, runs the death
 * blink and removal, keeps the animator's clip in step with enemy_manager.enemyState, then writes
 * the force manager's position, blended toward the server position, and flips the facing.
 * SetAnimation maps clip names to state codes, and SetAnimState applies each state's side effects.
 * An attack state loads a skill whose acts SkillLogic starts and ends by animation frame, through
 * StartSkillAct and EndSkillAct, and CreatBullet turns skill values into bullet damage. Update
 * relies on fields that only Init sets, so Init must run first.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Unity adds these two components when this one is attached, so Init's GetComponent calls for them
/// find an instance; Z_Collider_Manager is fetched the same way but is not required.
/// </summary>
[RequireComponent (typeof(Z_Enemy_Model_AnimController))]
[RequireComponent(typeof(Z_SelfEff_Controller))]
public class Z_Enemy_MonoManager : MonoBehaviour {
	
	/// <summary>
	/// Set by Init and passed on to Z_Enemy_Manager.Init.
	/// </summary>
	[HideInInspector]
	public int enemy_id;
	
	/// <summary>
	/// Fetched and initialised in Init; SetAnimState fetches it again if it is null.
	/// </summary>
	[HideInInspector]
	public Z_Enemy_Model_AnimController animator_controller = null;
	/// <summary>
	/// Created fresh in each Init call; it holds enemyState, direction, move speed and battle
	/// values for this enemy.
	/// </summary>
	[HideInInspector]
	public  Z_Enemy_Manager enemy_manager = null;
	
	[HideInInspector]
	public Z_Collider_Manager collider_manager;
	
	public Z_SelfEff_Controller selfeff_controller;
	
	/// <summary>
	/// Filled from the enemy kind in Init.
	/// </summary>
	private int effect_id = 0;
	
	private float moveSpeed;
	
	/// <summary>
	/// Cached in Init; every position, scale and rotation read or write in this class goes through
	/// it.
	/// </summary>
	private Transform myTransform;
	
	/// <summary>
	/// Set by UpdateEnemyState once a dead or Lying clip passes 90% while flash_count is still 0;
	/// UpdateDead then runs the blink-and-destroy sequence.
	/// </summary>
	public bool start_flash = false;
	
	/// <summary>
	/// Counts 0.2-second blink ticks after death; once it goes above 5 the enemy is removed from
	/// the global lists and destroyed.
	/// </summary>
	private int flash_count = 0;
	
	private Vector3 dead_pos;
	
	/// <summary>
	/// The child named "MainBone": moved far off to hide the model during the death blink, and
	/// searched for named attach points in CreatBullet.
	/// </summary>
	private Transform MainBone_tran;
	
	/// <summary>
	/// Identity string handed to the collider manager and to the temp-state calls.
	/// </summary>
	public string p_id;
	/// <summary>
	/// Set to 0.5 seconds on entering any hit state, then counted down each frame in
	/// UpdateEnemyState.
	/// </summary>
	public float hit_time;
	
	public string ani_str;

    /// <summary>
    /// The value "apctype" makes the collider active at once and turns off its active effect in
    /// Init, and enables the OnClick log.
    /// </summary>
    public string apc_type;
	
	/// <summary>
	/// Only the exact text "true" lets SetAnimation pick the backward walk when the move target
	/// lies behind the facing.
	/// </summary>
	public string Autoturn = string.Empty;
	
	public string ColliderAutoturn = string.Empty;
	
	public string DeadAnim = string.Empty;

	/// <summary>
	/// When not empty it is parsed as a bullet id with int.Parse, which throws on non-numeric text.
	/// </summary>
	public string Halo = string.Empty;
	
	/// <summary>
	/// "right" sets direction 0 and "left" sets direction 1; any other text keeps the manager's
	/// default.
	/// </summary>
	public string StartDirection = string.Empty;
	
	/// <summary>
	/// "true" sets isLockDirection, which stops Update from calling TurnDirection.
	/// </summary>
	public string LockDirection = string.Empty;
	
	/// <summary>
	/// Numeric enemy id spawned once at this enemy's position when it is destroyed, and only while
	/// the battle zone's server mode is 0.
	/// </summary>
	public string DeadCallEnemyID = string.Empty;
	
	/// <summary>
	/// Split into ints as [bullet id, chance out of 100]; UpdateAnim reads both entries, so it
	/// needs at least two.
	/// </summary>
	public string GetUpBullet = string.Empty;
	
	private int halo_bullet_id;

    /// <summary>
    /// The animator state name checked against the playing clip: "hit.hitNN" for hits,
    /// "AttackStates." plus the name for most attacks, otherwise the raw name given to
    /// SetAnimation.
    /// </summary>
    private String namehash_str;

    /// <summary>
    /// Set when SetAnimation plays "dead"; UpdateDead then does not force the Lying clip.
    /// </summary>
    private bool is_dead_ani = false;

    /// <summary>
    /// Latch that turns true once the animator is seen playing the current state's clip.
    /// SetAnimState clears it, so end-of-clip checks don't fire on the clip that was playing
    /// before.
    /// </summary>
    private bool play_current_state_ani = false;

    public bool updateForce = false;
	
	private bool startHitFly = false;	
	/// <summary>
	/// Seconds spent in the force manager's jump state; Update resets it to 0 when not jumping.
	/// </summary>
	public float flyTime = 0;
	
	/// <summary>
	/// Time gathered since the last blink tick; it wraps back to 0 at 0.2 seconds.
	/// </summary>
	private float flash_count_time= 0;
	
	private float my_dead_z;
	
	private bool isShowDeathEff = false;
	
	/// <summary>
	/// Becomes true on the first death blink tick; Init resets it.
	/// </summary>
	public bool isPlayEndDeadAni = false;
	
	/// <summary>
	/// Guard that lets DeadCallEnemy spawn only once.
	/// </summary>
	private bool isDeadCallEnemy = false;
	
	/// <summary>
	/// Seconds the current attack clip has played; SkillLogic resets it when the clip ends.
	/// </summary>
	public float count_skill_time = 0;
	
	/// <summary>
	/// Records that skill action 7 set the 268435456 flag, so entering a walk or stand state clears
	/// that flag.
	/// </summary>
	private bool isSkill8Ti = false;

	/// <summary>
	/// Looked up by the name "BulletManager" on first use in CreatBullet and then cached.
	/// </summary>
	private GameObject bullet_manager;
	
	/// <summary>
	/// Copy of the manager's move end position, refreshed in UpdateDirection.
	/// </summary>
	public Vector3 end_move;
	
	public bool StayOutSide = false;
	
	public bool isLockDirection = false;
	
	public string halo;
	
	public Z_Collider_Manager Target_ColliderManager;

	#region skill_main_way
	/// <summary>
	/// Two ints, [s1 base, s2 base], read at indexes 0 and 1 by StartSkillAct and CreatBullet. The
	/// s1 base is multiplied by a per-act or per-bullet value and divided by 10000; the s2 base is
	/// added to a flat value.
	/// </summary>
	private ArrayList current_skill_main_s1s2=new ArrayList();
	#endregion

	void Start() {
	
	}
		/// <summary>
		/// The order matters: myTransform is cached first, the animation controller is initialised
		/// before its Body_Animator gets the controller, and enemy_manager exists before direction,
		/// info_data and the collider are used. A team_id of 0 keeps the configured initial camp.
		/// </summary>
		public void Init(RuntimeAnimatorController run_time_controler, int m_enemy_id, string pid,string type,int team_id = 0) {
		p_id = pid;
		
		myTransform = transform;
		apc_type = type;
		enemy_id = m_enemy_id;
		
		
		animator_controller = myTransform.GetComponent<Z_Enemy_Model_AnimController>();
		animator_controller.Init();
		animator_controller.Body_Animator.runtimeAnimatorController = run_time_controler;
		collider_manager = myTransform.GetComponent<Z_Collider_Manager>();
		
		selfeff_controller = transform.GetComponent<Z_SelfEff_Controller>();
		
		MainBone_tran = myTransform.FindChild ("MainBone");
		
		// Passes this component so the manager can call back into it.
		enemy_manager = new Z_Enemy_Manager ();
		enemy_manager.Init(m_enemy_id, myTransform.GetComponent<Z_Enemy_MonoManager>(),type);
		
		
		string stayOutSideStr = string.Empty;
		Debug.LogError("如果这个方法还执行的话，我可能得还原代码");
		
		if(stayOutSideStr.Equals("true"))
		{
			StayOutSide = true;
		}
		else
		{
			StayOutSide = false;		
		}
		
		// Direction is set before TurnDirection so the first flip matches the configured start
		// side.
		if(StartDirection.Equals("right"))
		{
			enemy_manager.SetDirection(0,true);
		}
		else if(StartDirection.Equals("left"))
		{
			enemy_manager.SetDirection(1,true);			
		}

		if(LockDirection.Equals("true"))
		{
			isLockDirection = true;
		}
		else
		{
			isLockDirection = false;		
		}

		// Runs once even when the direction is locked, so the initial facing is always applied.
		TurnDirection();
		
		effect_id = enemy_manager.info_data.getenemy_kind();
		if (apc_type != null && apc_type.Equals ("apctype")) {
			collider_manager.isEnemyShowActiveEff = false;
			
			collider_manager.isActive = true;
		}
		// For example, team_id 2 replaces the configured camp, while the default 0 keeps it.
		int team_id2 = enemy_manager.info_data.getInitial_camp();
		if (team_id != 0) {
			team_id2 = team_id;
		}
		collider_manager.Init(team_id2, p_id, false);
		
		
		// Runs after collider_manager.Init because the halo attaches under the collider's shadow
		// object.
		InitEffect();
		
		
		// Must come after the s1s2 list is otherwise empty: InitHaloBullet appends [100, 0], which
		// CreatBullet reads as indexes 0 and 1.
		InitHaloBullet();
		isPlayEndDeadAni = false;
	}
	/// <summary>
	/// With s1 base 100, a bullet damage base of 10000 gives s1 = 100 × 10000 / 10000 = 100, and s2
	/// equals the bullet's flat damage.
	/// </summary>
	public void InitHaloBullet()
	{
		if(!string.IsNullOrEmpty(this.Halo))
		{
			current_skill_main_s1s2.Add(100);
			current_skill_main_s1s2.Add(0);
			
			halo_bullet_id = int.Parse(this.Halo);

			CreatBullet(halo_bullet_id,1);
		}
	}
	
	public void OnClick()
	{
		if(apc_type!=null&&apc_type.Equals("apctype"))
		{
			Z_Tools.DebugLog(transform.name+" is onclick");
			Debug.LogError("如果这个方法还执行的话，我可能得还原代码");
		}
	}
	
	/// <summary>
	/// Groups the spirit type by integer division by 10: 1033 / 10 = 103 picks "guanghuan_01", 1021
	/// / 10 = 102 picks "guanghuan_02", and any other group leaves the name empty. int.Parse throws
	/// on non-numeric text.
	/// </summary>
	public void InitEffect() {
		int type = int.Parse (enemy_manager.info_data.getSpirit_type());
		String effstr = string.Empty;
		
		if(type/10 == 101)
		{
			effstr = string.Empty;
		}
		else if(type/10 == 102)
		{
			effstr = "guanghuan_02";
		}
		else if(type/10 == 103)
		{
			effstr = "guanghuan_01";
			
		}

		GameObject handle = Z_Tools.LoadResourcesPrefab("Effect/Enemy/"+effstr);

		// The effect is skipped if the prefab fails to load or the collider has no shadow object;
		// otherwise it is placed 10 units above the shadow at unit scale.
		if(handle != null && collider_manager.shadow_go != null)
		{
			GameObject go = UnityEngine.Object.Instantiate(handle) as GameObject;
			go.transform.parent = collider_manager.shadow_go.transform;
			go.transform.localPosition = new Vector3(0,10,0);
			go.transform.localScale = Vector3.one;
		}

	}
	
	/// <summary>
	/// Maps a clip name to a state code and sets namehash_str to the name the animator will report.
	/// "zuo" and "stand2" play their clips directly and return without a state change. An unknown
	/// name logs an error and falls back to state 0.
	/// </summary>
	public void SetAnimation(string m_ani_str)
	{
		int new_state = -1;
		
		this.ani_str=m_ani_str;
		namehash_str = ani_str;
	
		
		if (ani_str.Equals("stand1")) {
			new_state = G_Player_animator_state.ENEMY_STAND_STATE;
		} else if (ani_str.Equals ("walk")) {
			if(Autoturn!=null&&Autoturn.Equals ("true"))
			{
				// Forward walk when the target is ahead of the facing: direction 1 with x above
				// the end point, or direction 0 with x below it. For example, x = 50, end x = 100
				// and direction 1 gives the backward walk.
				if(myTransform.localPosition.x > enemy_manager.getMoveEndPos().x&&enemy_manager.direction == 1)
				{
					new_state = G_Player_animator_state.ENEMY_WALK_STATE;
				}else if(myTransform.localPosition.x < enemy_manager.getMoveEndPos().x && enemy_manager.direction == 0)
				{
					new_state = G_Player_animator_state.ENEMY_WALK_STATE;
				}
				else
				{
					new_state = G_Player_animator_state.ENEMY_WALK_STATE_BACK;
				}
			}
			else
			{
				new_state = G_Player_animator_state.ENEMY_WALK_STATE;
			}	
		}else if (ani_str.Equals ("walk02")) {
			new_state = G_Player_animator_state.ENEMY_WALK_STATE02;
		} else if (ani_str.Equals ("stun")) {
			new_state = G_Player_animator_state.ENEMY_PLAYER_STATE_SPECIAL_8TI;
		} else if(ani_str.Equals("dead")) {
			
			// Set before the clip plays so UpdateDead does not replace it with Lying.
			is_dead_ani = true;
			
			animator_controller.PlayAni ("dead");
			
			
			new_state = G_Player_animator_state.ENEMY_DEAD;
		} else if (ani_str.Equals ("hit1")) {
			new_state = G_Player_animator_state.ENEMY_HIT_STATE;
			namehash_str = "hit.hit01";
		} else if (ani_str.Equals ("hit2")) {
			new_state = G_Player_animator_state.ENEMY_HIT_STATE_02;
			namehash_str = "hit.hit02";
		} else if (ani_str.Equals ("hit3")) {
			new_state = G_Player_animator_state.ENEMY_HIT_STATE_03;
			namehash_str = "hit.hit03";
		} else if (ani_str.Equals ("hit4")) {
			new_state = G_Player_animator_state.ENEMY_HIT_STATE_04;
			namehash_str = "hit.hit04";
		} else if (ani_str.Equals ("AerialUp")) {
			new_state = G_Player_animator_state.ENEMY_AERIAL_UP_STATE;
		} else if (ani_str.Equals ("AerialUpHit")) {
			new_state = G_Player_animator_state.ENEMY_AERIAL_UP_HIT_STATE;
		} else if (ani_str.Equals ("AerialDown")) {
			new_state = G_Player_animator_state.ENEMY_AERIAL_DOWN_STATE;
		} else if (ani_str.Equals ("AerialDownHit")) {
			new_state = G_Player_animator_state.ENEMY_AERIAL_DOWN_HIT_STATE;
		} else if (ani_str.Equals ("beDown")) {
			new_state = G_Player_animator_state.ENEMY_BE_DOWN;
		} else if (ani_str.Equals ("attack01")) {
			new_state = G_Player_animator_state.ENEMY_ATTACK_STATE_01;
			namehash_str = "AttackStates."+ani_str;
		} else if (ani_str.Equals ("attack02")) {
			new_state = G_Player_animator_state.ENEMY_ATTACK_STATE_02;
			namehash_str = "AttackStates."+ani_str;
		} else if (ani_str.Equals ("attack03")) {
			new_state = G_Player_animator_state.ENEMY_ATTACK_STATE_03;
			namehash_str = "AttackStates."+ani_str;
		} else if (ani_str.Equals ("attack04")) {
			new_state = G_Player_animator_state.ENEMY_ATTACK_STATE_04;
			namehash_str = "AttackStates."+ani_str;
		} else if (ani_str.Equals ("attack05")) {
			new_state = G_Player_animator_state.ENEMY_ATTACK_STATE_05;
			namehash_str = "AttackStates."+ani_str;
		} else if (ani_str.Equals ("attack06")) {
			// attack06 leaves namehash_str as "attack06", without the AttackStates prefix, so the
			// play checks look for that name.
			new_state = G_Player_animator_state.ENEMY_ATTACK_STATE_06;
		} else if (ani_str.Equals ("attack07")) {
			new_state = G_Player_animator_state.ENEMY_ATTACK_STATE_07;
			namehash_str = "AttackStates."+ani_str;
		} else if (ani_str.Equals ("attack08")) {
			new_state = G_Player_animator_state.ENEMY_ATTACK_STATE_08;
			namehash_str = "AttackStates."+ani_str;
		} else if (ani_str.Equals ("attack09")) {
			new_state = G_Player_animator_state.ENEMY_ATTACK_STATE_09;
			namehash_str = "AttackStates."+ani_str;
		} else if (ani_str.Equals ("attack10")) {
			new_state = G_Player_animator_state.ENEMY_ATTACK_STATE_10;
			namehash_str = "AttackStates."+ani_str;
		} else if(ani_str.Equals("zuo"))
		{
			animator_controller.PlayAni(ani_str);
			return;
		}else if(ani_str.Equals("stand2"))
		{
			animator_controller.PlayAni("stand02");
			return;
		}
		
		// Unknown names fall through here with new_state still -1.
		if(new_state<0)
		{
			Z_Tools.DebugLogError("this enemy hasn't this animation:"+ani_str);
			new_state =0;
		}
		
			
		this.SetAnimState(new_state);
	}
	
	/// <summary>
	/// Returns early only when both the manager and the animator already hold the state. Otherwise
	/// it re-applies the state's side effects, resets the clip speed to 1 and clears the play
	/// latch.
	/// </summary>
	public void SetAnimState(int enemy_state) {
		if(enemy_manager.enemyState == enemy_state && animator_controller.bodyAnim_state == enemy_state)
		{
			return ;
		}
		
		
		if(animator_controller == null)
		{
			animator_controller = myTransform.GetComponent<Z_Enemy_Model_AnimController> ();
		}

		enemy_manager.enemyState = enemy_state;
		animator_controller.SetAnimState(enemy_manager.enemyState);
		
		animator_controller.SetCurrentAniSpeed(1.0f);
		play_current_state_ani =false;
		
		
		
		// Leaving the GEDANG state clears its temporary state.
		if(enemy_manager.enemyState != G_Player_animator_state.ENEMY_PLAYER_STATE_SPECIAL_GEDANG)
		{
			enemy_manager.ClearTempStateGeDang();
		}
		switch(enemy_manager.enemyState) {
			case G_Player_animator_state.ENEMY_WALK_STATE:
			case G_Player_animator_state.ENEMY_WALK_STATE02:
			case G_Player_animator_state.ENEMY_WALK_STATE_BACK:
			case G_Player_animator_state.ENEMY_STAND_STATE:
				// While the 8388608 flag is set, any walk or stand request is redirected into the
				// 8TI state by a recursive call.
				if((enemy_manager.getBattleValue().special_state&8388608L)!=0)
				{
					this.SetAnimState(G_Player_animator_state.ENEMY_PLAYER_STATE_SPECIAL_8TI);
					return ;
				}
				// Entering a walk or stand state shows the body collider and clears the pending
				// temp states, Spa2, physics and vibration values that skill acts left on the
				// collider.
				collider_manager.StartToShowBodyCollider();
				
				collider_manager.ClearTempAddStateList();
				collider_manager.ClearTempAddSameTeamStateList();
				collider_manager.ClearTempSpa2();
				collider_manager.ClearPhysicState();
				collider_manager.ClearVibrationNum();
				Debug.LogError("如果这个方法还执行的话，我可能得还原代码");

				enemy_manager.StandClear8Ti();
				
				// Removes the flag that skill action 7 set with index 1.
				if(isSkill8Ti)
				{
					enemy_manager.getBattleValue().ClearSpecialState(268435456L);
					isSkill8Ti = false;
					
				}
				// Walk clips play at moveSpeed / 100, capped at 2: moveSpeed 150 gives 1.5, and
				// 300 gives 2.
				if(enemy_manager.enemyState!=G_Player_animator_state.ENEMY_STAND_STATE)
				{
					float speed = enemy_manager.moveSpeed/100.0f;
					if(speed>2)
					{
						speed = 2;
					}
					animator_controller.SetCurrentAniSpeed(speed);
				}
				break;
			case G_Player_animator_state.ENEMY_HIT_STATE:
			case G_Player_animator_state.ENEMY_HIT_STATE_02:
			case G_Player_animator_state.ENEMY_HIT_STATE_03:
			case G_Player_animator_state.ENEMY_HIT_STATE_04:
			case G_Player_animator_state.ENEMY_HIT_BUZHAO:
				hit_time = .5f;
				break;
			case G_Player_animator_state.ENEMY_PLAYER_STATE_SPECIAL_GEDANG:
				animator_controller.SetRape(1);
				
				break;
			case G_Player_animator_state.ENEMY_BE_DOWN:
				collider_manager.ShowYanChen();

				break;
			case G_Player_animator_state.ENEMY_PLAYER_LIE:
				
				animator_controller.Body_Animator.Play("Lying");
				
				break;
			case G_Player_animator_state.ENEMY_ATTACK_STATE_01:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_02:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_03:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_04:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_05:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_06:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_07:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_08:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_09:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_10:
			case G_Player_animator_state.ENEMY_PLAYER_STATE_SPECIAL_FANJI:
				// The 8388608 flag redirects to 8TI; the 536870912 flag returns before the skill
				// is loaded, so current_skill_main keeps its previous value.
				if((enemy_manager.getBattleValue().special_state&8388608L)!=0)
				{
					this.SetAnimState(G_Player_animator_state.ENEMY_PLAYER_STATE_SPECIAL_8TI);
					return ;
				}
				if( (enemy_manager.getBattleValue().special_state&536870912L)!=0 || (enemy_manager.getBattleValue().special_state&8388608L)!=0)
				{
					return ;
				}

				if(enemy_manager.enemyState == G_Player_animator_state.ENEMY_PLAYER_STATE_SPECIAL_FANJI)
				{
					animator_controller.SetRape(1);
					namehash_str = "AttackStates.fanji";
				}
				collider_manager.SetEnemyHitSoundID("fightmon02");
				
				// Loads the skill bound to this attack state and parses its damage string into the
				// s1s2 list.
				enemy_manager.current_skill_main = enemy_manager.getSkillManager().PlayerGetSkillIDByState(enemy_manager.enemyState);
				if(enemy_manager.current_skill_main!=null)
				{
					current_skill_main_s1s2 = Z_Tools.createIntListFromString(enemy_manager.current_skill_main.data.getDamag());
				}
				if(enemy_manager.current_skill_main!=null)
				{
					// Ends every act so any collider, speed, body-hide or flag effect left over is
					// undone before the skill manager resets its skills.
					foreach (Z_Skill_Act act in enemy_manager.current_skill_main.GetSkillActList())
					{
				
						EndSkillAct(act);
						collider_manager.isHitSomeBody = false;
					}
				}
				enemy_manager.getSkillManager().ResetAllSkillMain();
				Debug.LogError("如果这个方法还执行的话，我可能得还原代码");
				break;
			case G_Player_animator_state.ENEMY_DEAD:
				
			
				// Passes the collider's dead flag on to the animation controller.
				animator_controller.SetIsDead(collider_manager.isDead);
			
				break;

		}
	}

	/// <summary>
	/// Skips the frame while the world is paused, before scene entry completes, or while the
	/// collider is inactive. The order of steps is manager update, death handling, animation
	/// reconcile, then position and facing.
	/// </summary>
	void Update() {
		if(Const.Pause_Game_World>0)
		{
			return;
		}
		if(!G_GameDataCentre.isCompleteEnterScene)
		{
			return ;
		}
		if(collider_manager!= null) {
			if(!collider_manager.isActive)
			{
				return ;
			}
		}
		UpdateDirection();
		
		
		// A trailer collider, or an enemy already in the dead state, skips manager movement and
		// the initial-state flag refresh.
		if(collider_manager!= null && !collider_manager.trailer) {
			if(enemy_manager != null)
			{
				if(enemy_manager.enemyState != G_Player_animator_state.ENEMY_DEAD)
				{
					enemy_manager.UpdateManager();
					
					
					UpdateEnemy8Ti();
				}
			}	
			
		}
		
		UpdateDead();
		
		UpdateAnim();
		
		// When flyTime exceeds the protect time, team state 29 is added and flyTime drops to
		// -neSec/2. With neSec 3 it triggers after 3 s, drops to -1 (integer division), and
		// triggers again about 4 s later.
		if(enemy_manager.getForceManager() != null) {
			if (enemy_manager.getForceManager().getJumpState()>0)
			{
				flyTime = flyTime+Time.deltaTime;
				int neSec = ClientConst.getInstants().getFukong_protect_time();
				if (flyTime >neSec) {
					collider_manager.AddTeamStateInfo(29);
					flyTime = -neSec/2;
				}
			}else{
				flyTime = 0;
			}
			Vector3 force_move = enemy_manager.getForceManager().updataForceMove();
			// flag is a bit set: bit 1 corrects x and bit 2 corrects z. 7 means the server offset
			// exceeds 300 on x or z and the offset is applied at once. 1 means following move
			// data, which gives 0 when lying on the ground. 3 means any state other than standing.
			int flag = 0;
			if(collider_manager.myTransformServerFixed.x > 300 || collider_manager.myTransformServerFixed.z > 300)
			{
				flag = 7;
			}
			else if (collider_manager.my_force_manager.state == 1) {
				if(collider_manager.my_force_manager.currentMoveID >=0 && collider_manager.my_force_manager.move_data != null)
				{
					if(enemy_manager.enemyState == G_Player_animator_state.ENEMY_PLAYER_LIE)
					{
						if(myTransform.localPosition.y == 0)
						{
							//轨迹结束，当前状态为倒地
							flag = 0;
						}else{
							flag = 1;
						}
					}else {
						flag = 1;
					}					
				}
			} else if (enemy_manager.enemyState != G_Player_animator_state.ENEMY_STAND_STATE) {
				flag = 3;
			}

			if (flag > 0) {
				if(flag == 7)
				{
					// Applies the whole offset once; the counter value 20000 stops further
					// corrections until something resets it.
					if (collider_manager.myTransformServerFixedFrame < 20000) {
						force_move = force_move + collider_manager.myTransformServerFixed;
						collider_manager.myTransformServerFixedFrame = 20000;
					} 
				} else {
					// Below 10 frames, each flagged axis moves a tenth of the offset per frame,
					// snapping to the server value once within one step. An x offset of 50 adds 5
					// per frame. Reaching the server position ends the correction.
					collider_manager.myTransformServerFixedFrame += 1;
					if (collider_manager.myTransformServerFixedFrame < 10) {
						
						Vector3 deta = collider_manager.myTransformServerFixed / 10;
						if ((flag & 1) != 0) {
							if (Mathf.Abs(force_move.x - collider_manager.myTransformServer.x) < Mathf.Abs(deta.x)) {
								force_move.x = collider_manager.myTransformServer.x;
							} else {
								force_move.x += deta.x;
							}
						}
						if ((flag & 2) != 0) {
							if (Mathf.Abs(force_move.z - collider_manager.myTransformServer.z) < Mathf.Abs(deta.z)) {
								force_move.z = collider_manager.myTransformServer.z;
							} else {
								force_move.z += deta.z;
							}
						}
						if (force_move == collider_manager.myTransformServer) {
							collider_manager.myTransformServerFixedFrame = 20000;
						}
						
					} else if (collider_manager.myTransformServerFixedFrame > 20000) {
						// Caps the counter at 20000.
						collider_manager.myTransformServerFixedFrame = 20000;
					}
				}
			}
			// The force manager's result, plus any server correction, is the enemy's position each
			// frame.
			myTransform.localPosition = force_move;
			
			
		}
		if(!isLockDirection)
		{
			TurnDirection();
		}
	}
	

	/// <summary>
	/// Each live frame, initial state 1 re-sets the 268435456 flag and initial state 2 re-sets the
	/// 134217728 flag, unless the enemy has started dying.
	/// </summary>
	public void UpdateEnemy8Ti()
	{
		if(enemy_manager.info_data.getInitial_state() == 1)
		{
			if(!collider_manager.isStartDead)
			{
				enemy_manager.getBattleValue().SetSpecialState(268435456L);
			}
		}else if(enemy_manager.info_data.getInitial_state() == 2)
		{
			if(!collider_manager.isStartDead)
			{
				enemy_manager.getBattleValue().SetSpecialState(134217728L);
			}
			
		}
	}
	
	/// <summary>
	/// Runs when the state or the collider says the enemy is dead. It forces the dead state, plays
	/// Lying if no death clip is set, and pins y to 0. Once start_flash is set it blinks the model
	/// every 0.2 s and destroys the object after the count passes 5.
	/// </summary>
	private void UpdateDead() {
		
		if((enemy_manager.enemyState == G_Player_animator_state.ENEMY_DEAD)
			|| collider_manager.isDead)
		{	
			if(enemy_manager.enemyState != G_Player_animator_state.ENEMY_DEAD)
			{
				SetAnimState(G_Player_animator_state.ENEMY_DEAD);
			}
			// Without an explicit dead clip, Lying is forced unless a dead, Lying or beDown clip
			// is already playing.
			if(!is_dead_ani)
			{
				if (!animator_controller.IsPlayAnimByState(G_Player_animator_state.ENEMY_DEAD,"dead")
					&& !animator_controller.IsPlayAnimByState(G_Player_animator_state.ENEMY_DEAD,"Lying"))
				{
					if(!animator_controller.IsPlayAnimByAniName("beDown"))
					{
						animator_controller.PlayAni("Lying");
					}
				}
			}
			
			// Clears any hit-pause on the animator so the death clips run at full pace.
			animator_controller.isDelayAnim = false;
			animator_controller.isDelayAnimForce = false;
			
			myTransform.localPosition = new Vector3(myTransform.localPosition.x,0,myTransform.localPosition.z);

			if(start_flash)
			{
				// Keeps a long lying time and replays Lying, so the body stays down while
				// blinking.
				if (animator_controller.IsPlayAnimByAniName("Lying"))
				{
					collider_manager.my_lying_time = 100;
					animator_controller.SetLyingTime(collider_manager.my_lying_time);
					
					animator_controller.Body_Animator.Play("Lying");
				}
				if (animator_controller.IsPlayAnimByAniName("Lying")
					|| animator_controller.IsPlayAnimByAniName("dead"))
				{
					// The death effect shows only on the first blink frame, before any time has
					// built up.
					if(flash_count == 0 && flash_count_time==0)
					{
					
						collider_manager.ShowDeathEffect();
					}
					
					if(enemy_manager.info_data.getSpirit_type().Equals("1033"))
					{
						collider_manager.ShowDeadthEffect();
					}
					flash_count_time += Time.deltaTime;
					// Ticks come at 0.2, 0.4, 0.6 s and so on; the model hides at even counts (2
					// and 4) by moving MainBone far away.
					if(flash_count_time >= 0.2f)
					{
						flash_count ++;
				
						flash_count_time=0;
						
						isPlayEndDeadAni = true;
					}
					if(flash_count%2 == 0 && flash_count > 0 )
					{
						MainBone_tran.localPosition = new Vector3(100000,100000,0);
				
					}else {
						MainBone_tran.localPosition = new Vector3(0,0,0);
					}
					
					// The sixth tick, about 1.2 s after the blink starts, spawns any follow-up
					// enemy, removes this one from both global lists and destroys it.
					if(flash_count > 5)
					{
						DeadCallEnemy();
						G_GameDataCentre.enemyList.Remove(collider_manager);
						G_GameDataCentre.actorList.Remove(collider_manager);
						Destroy(gameObject);
					}
				}	
			}
		}
	}
	
	public void DeadCallEnemy()
	{
		// int.Parse throws if the id is not numeric; the guard flag is set first, so a spawn is
		// attempted only once.
		if(!string.IsNullOrEmpty(DeadCallEnemyID) && !isDeadCallEnemy && BattleZoneManager.getInstants().isServerMode==0 )
		{
			isDeadCallEnemy = true;
			int call_enemy_id = int.Parse(DeadCallEnemyID);
			
			G_CreateEnemyTools.getInstance().createEnemyHandler(call_enemy_id,1,myTransform.localPosition);
		}
	}
	
	/// <summary>
	/// Sets the latch when the state's clip plays, then reacts to the Lying, beDown, GetUp and
	/// fanji clips when not dead. It then passes the height to the animator and runs the per-state
	/// logic.
	/// </summary>
	private void UpdateAnim() {

		if(animator_controller.IsPlayAnimByState(enemy_manager.enemyState,namehash_str)) {
			play_current_state_ani = true;
		}
		
		if(enemy_manager.enemyState!= G_Player_animator_state.ENEMY_DEAD)
		{
			
			// A Lying clip moves the manager into the lie state and lowers the body collider.
			if(animator_controller.IsPlayAnimByAniName("Lying"))
			{
				SetAnimState(G_Player_animator_state.ENEMY_PLAYER_LIE);
				
				collider_manager.SetBodyColliderDown();
				
				
				
			}else if(animator_controller.IsPlayAnimByAniName("beDown"))
			{
				collider_manager.SetBodyColliderDown();
					
			}else if (animator_controller.IsPlayAnimByAniName("GetUp"))
			{
				// Adds temp state 291 and clears the jump state while GetUp plays.
				enemy_manager.AddTempState(p_id,291);
				enemy_manager.getForceManager().clearJumpState();

					
				if(!String.IsNullOrEmpty(this.GetUpBullet))				
				{
				
					int[] Numbers = Z_Tools.SplitStringToIntArray(this.GetUpBullet);
					
					int bullet_id = Numbers[0];
					int bullet_is_go = Numbers[1];
					// The roll repeats on every frame GetUp plays. The bullet fires when the
					// chance is at least Random.Range(0,100), which returns 0 to 99, so a chance
					// of 100 always fires and 0 fires about one roll in 100.
					int random = UnityEngine.Random.Range(0,100);
							
					if(bullet_is_go>=random)
					{
						current_skill_main_s1s2 = new ArrayList();
						current_skill_main_s1s2.Add(100);
						current_skill_main_s1s2.Add(0);	
							
						CreatBullet(bullet_id,1);
					}
				}
				
				// Past 90% of GetUp the enemy returns to stand and plays stand01.
				if(animator_controller.anim_time > 0.9f)
				{				
					Debug.LogError("如果这个方法还执行的话，我可能得还原代码");
					SetAnimState(G_Player_animator_state.ENEMY_STAND_STATE);
					animator_controller.PlayAni("stand01");
					
					
				}
			}else if(enemy_manager.enemyState == G_Player_animator_state.ENEMY_BE_DOWN
				&& !animator_controller.IsPlayAnimByAniName("beDown"))
			{
				// The down state returns to stand once beDown has finished and anim_time exceeds
				// 1.5.
				if(animator_controller.anim_time > 1.5f)
				{
					Debug.LogError("如果这个方法还执行的话，我可能得还原代码");
					SetAnimState(G_Player_animator_state.ENEMY_STAND_STATE);
				}	
			}else if(animator_controller.IsPlayAnimByAniName("fanji") && animator_controller.anim_time > 0.9f )
			{
				Debug.LogError("如果这个方法还执行的话，我可能得还原代码");
			}
		}
		 	
		
		// Passes the current height to the animator each frame.
		animator_controller.SetHeight(enemy_manager.myTransform.localPosition.y);
	

		
		UpdateEnemyState();
	}
	
	/// <summary>
	/// Per-frame logic for the current state, then shows the body collider whenever a stand or walk
	/// clip is playing on layer 0 or 1.
	/// </summary>
	private void UpdateEnemyState() {

		switch(enemy_manager.enemyState) {
			case G_Player_animator_state.ENEMY_STAND_STATE:
		
				animator_controller.SetRape(0);
				collider_manager.HideAllAttackCollider();
				collider_manager.ShowAllMyBody();
				break;
			case G_Player_animator_state.ENEMY_WALK_STATE:
			case G_Player_animator_state.ENEMY_WALK_STATE02:
			case G_Player_animator_state.ENEMY_WALK_STATE_BACK:
				
				// Movement waits until a walk clip is actually playing.
				if(animator_controller.IsPlayAnimByAniName("walk01") || animator_controller.IsPlayAnimByAniName("walk02")||animator_controller.IsPlayAnimByAniName("walkback")) {	
					collider_manager.StartToShowBodyCollider();
				}else {
					return;
				}
				// Any of the 536870912, 4194304 or 8388608 flags stops the walk or attack logic
				// for this frame.
				if( (enemy_manager.getBattleValue().special_state&536870912L)!=0 || (enemy_manager.getBattleValue().special_state&4194304L)!=0 || (enemy_manager.getBattleValue().special_state&8388608L)!=0)
				{
					return ;
				}
				enemy_manager.move();
				
				animator_controller.SetRape(0);
				
				collider_manager.HideAllAttackCollider();
				
				break;
			case G_Player_animator_state.ENEMY_ATTACK_STATE_01:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_02:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_03:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_04:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_05:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_06:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_07:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_08:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_09:
			case G_Player_animator_state.ENEMY_ATTACK_STATE_10:
			case G_Player_animator_state.ENEMY_PLAYER_STATE_SPECIAL_FANJI:
				if( (enemy_manager.getBattleValue().special_state&536870912L)!=0 || (enemy_manager.getBattleValue().special_state&4194304L)!=0 || (enemy_manager.getBattleValue().special_state&8388608L)!=0)
				{
					return ;
				}
				SkillLogic();
				break;
			case G_Player_animator_state.ENEMY_HIT_STATE:
			case G_Player_animator_state.ENEMY_HIT_STATE_02:
			case G_Player_animator_state.ENEMY_HIT_STATE_03:
			case G_Player_animator_state.ENEMY_HIT_STATE_04:
			case G_Player_animator_state.ENEMY_HIT_BUZHAO:
				
				if((enemy_manager.getBattleValue().special_state&8388608L)!=0)
				{
					SetAnimState(G_Player_animator_state.ENEMY_PLAYER_STATE_SPECIAL_8TI);
					return ;
				}
				if (animator_controller.IsPlayAnimByAniName (namehash_str) ) {
				play_current_state_ani = true;
				}

				if (play_current_state_ani) {
					// Once the hit clip has been seen, returning to another clip within the first
					// 10 frames sends the enemy back to stand. From frame 3 on, the animator is
					// marked for delay.
					if(!animator_controller.IsPlayAnimByState(enemy_manager.enemyState,namehash_str) && animator_controller.currentAnimationFrame<10)
					{
						SetAnimState(G_Player_animator_state.ENEMY_STAND_STATE);
					}
					if(animator_controller.currentAnimationFrame >= 3)
					{
						animator_controller.isDelayAnim = true;				
					}
			
				
				}
				
				// Counts down the 0.5 s set by SetAnimState.
				hit_time -= Time.deltaTime;
				if(hit_time <= 0) {
					Debug.LogError("如果这个方法还执行的话，我可能得还原代码");
				}
				
				collider_manager.HideAllAttackCollider();
				
				break;
			case G_Player_animator_state.ENEMY_DEAD:
				// Past 90% of the dead or Lying clip, the blink starts if it has not already
				// begun.
				if(animator_controller.IsPlayAnimByAniName("dead") || animator_controller.IsPlayAnimByAniName ("Lying")) {
					if(animator_controller.anim_time >= 0.9f) {
						if(flash_count == 0)
						{
							start_flash = true;
						}
					}
				}
				
				animator_controller.isDelayAnim = false;
				animator_controller.isDelayAnimForce = false;
				
				break;
			case G_Player_animator_state.ENEMY_PLAYER_LIE:
				// Leaves the lie state for stand when Lying stops playing, unless death has
				// started.
				if(!animator_controller.IsPlayAnimByAniName ("Lying") && !collider_manager.isStartDead) {
					SetAnimState(G_Player_animator_state.ENEMY_STAND_STATE);
				}
				break;

		}
		
		if(animator_controller.IsPlayAnimByState(0,"stand01") || animator_controller.IsPlayAnimByState(1,"stand02")
			|| animator_controller.IsPlayAnimByState(1,"walk01") || animator_controller.IsPlayAnimByState(1,"walk02")
			|| animator_controller.IsPlayAnimByState(1,"walkback"))
		{
			collider_manager.StartToShowBodyCollider();
		}
	}
	
	/// <summary>
	/// Runs each frame of an attack. When the clip changes or passes 95%, it returns to stand
	/// (unless the clip loops) and ends all acts. Otherwise each act not yet active is started once
	/// its start frame is reached, and an active act is ended after its end frame. For example,
	/// frame_id_list [5, 12] starts at frame 5 and ends at frame 13.
	/// </summary>
	public void SkillLogic() {
		int frame = animator_controller.currentAnimationFrame;

		if(enemy_manager.current_skill_main == null) {
			Z_Tools.DebugLogError(transform.name+" enemy_manager.current_skill_main is null enemy_state:"+enemy_manager.enemyState);
			return ;
		}
		if(play_current_state_ani) {
			if(!animator_controller.IsPlayAnimByAniName(namehash_str) || animator_controller.anim_time > 0.95f) {

				count_skill_time=0;
				
				if(!animator_controller.currentStateInfo.loop) {
					
					SetAnimState(G_Player_animator_state.ENEMY_STAND_STATE);
				}

				foreach(Z_Skill_Act act in enemy_manager.current_skill_main.GetSkillActList()) {
				
					EndSkillAct(act);
					collider_manager.isHitSomeBody = false;
				}
				enemy_manager.getSkillManager().ResetAllSkillMain();
				
				return ;
			}else {
				count_skill_time+=Time.deltaTime;
				foreach(Z_Skill_Act act in enemy_manager.current_skill_main.GetSkillActList()) {
				
					// StartSkillAct is called again every frame until it sets isAct, so actions 1,
					// 3, 7, 9 (type 3), 11 and 17 can run over several frames.
					if(!act.isAct && frame >= (int)act.frame_id_list[0]) {
						StartSkillAct(act,frame,enemy_manager.current_skill_main.GetCurrentLV());
					}
					if(act.isAct && !act.isEnd && frame > (int)act.frame_id_list[1]) {
						EndSkillAct(act);
					}
				
				}
			}	
		}
		
		// Sets the latch once the animator enters the state's clip, so the end check only starts
		// after that.
		if(animator_controller.IsPlayAnimByState(enemy_manager.enemyState,namehash_str)) {
			animator_controller.SetRape(0);
			play_current_state_ani = true;
		}
	}
	
	
	/// <summary>
	/// Acts on each action code of the act, reading its parameters as ints. Most codes set isAct at
	/// once; some keep running until the end frame, a hit or the hit-count limit is reached.
	/// </summary>
	public void StartSkillAct(Z_Skill_Act act,int current_frame,int current_skill_lv) 
	{
		foreach(int frame_action in act.frame_action_list) {
			if(frame_action == 1) {
				// Action 1 shows hit boxes: a shown box is hidden after collider_pertime. The act
				// is done once collider_max_count boxes have been shown and the box is hidden, or
				// once the end frame passes.
				if(collider_manager.IsShowAttackCollider()&&!animator_controller.isDelayAnimForce){
					act.collider_time+= Time.deltaTime;
					if(act.collider_time >= act.collider_pertime)
					{
						act.collider_time =0;
						collider_manager.HideAllAttackCollider();
						if(act.collider_count >= act.collider_max_count)
						{
							act.collider_count = 0;
							act.isAct = true;
							return ;
						}
					}
				}
				
				if(current_frame >= (int)act.frame_id_list[1])
				{
					collider_manager.HideAllAttackCollider();
					if(act.collider_count >= act.collider_max_count)
					{
						act.collider_count = 0;
						act.isAct = true;
						return;
					}
				}
				
				// A new box appears at each show frame reached while no box is shown and the timer
				// is 0. Its position comes from params 4–6 and its size from params 7–9.
				foreach(int show_frame in act.GetColliderShowFrameList()) {
					if(current_frame >= show_frame && !collider_manager.IsShowAttackCollider() && act.collider_time == 0) {
					
						collider_manager.isHitSomeBody=false;
						
						act.collider_count ++;
						
						act.collider_time = 0;
					
						float collider_x = (int)act.frame_params_list[4];
						float collider_y = (int)act.frame_params_list[5];
						float collider_z = (int)act.frame_params_list[6];
						float collider_width = (int)act.frame_params_list[7];
						float collider_height = (int)act.frame_params_list[8];
						float collider_width2 = (int)act.frame_params_list[9];
						
						Vector3 collider_pos = new Vector3(collider_x,collider_y,collider_z);
						Vector3 collider_size = new Vector3(collider_width,collider_height,collider_width2);

						// s1 = s1 base × param 0 / 10000, and s2 = s2 base + param 1. With s1s2
						// [100, 20], param 0 = 15000 and param 1 = 5, s1 = 150 and s2 = 25.
						int ben_s1 = (int)(current_skill_main_s1s2[0]) * (int)act.frame_params_list[0];
						float s1 = ben_s1 / 10000.0f;

						float s2 = (int)(current_skill_main_s1s2[1])+(int)act.frame_params_list[1];
						
						collider_manager.SetS1S2(s1,s2);
						
						collider_manager.ShowAttackCollider(collider_pos,collider_size,Z_Collider_Info.Collider_Kind.Collider_Kind_Skill);
						
					}
				}
				
			}else if(frame_action == 2) {
				
				act.isAct = true;
				
				
				int state = (int)act.frame_params_list[0];
				int stateid = (int)act.frame_params_list[1];
				int stateidpercent = (int)act.frame_params_list[2];
				
				// Action 2 applies state id param 1 when its chance param 2 is at least
				// Random.Range(0,100). Target param 0 picks who gets it: 0 is this enemy, 1 is
				// whoever is hit, 2 is the same team plus this enemy.
				int ranNum = UnityEngine.Random.Range(0,100);
				bool isHitState = false;
				if(stateidpercent >= ranNum){
					isHitState = true;
					
				}else {
					isHitState = false;
				}
				
				if(isHitState) {
					if(state == 0) {
						enemy_manager.AddTempStateInfo(p_id,stateid,current_skill_lv,0,0,0);
						
					}else if(state == 1) {
						
						ArrayList list = new ArrayList();
						list.Add(stateid);
						list.Add(current_skill_lv);
						collider_manager.SetTempAddStateList(list);
					}else if(state == 2)
					{
						ArrayList list = new ArrayList();
						list.Add(stateid);
						list.Add(current_skill_lv);
						collider_manager.SetTempAddSameTeamStateList(list);
						
						enemy_manager.AddTempStateInfo(p_id,stateid,current_skill_lv,0,0,0);
					}
				}
			}else if(frame_action == 3) {
				// Action 3 sets the physics state and hit animation type on the collider each
				// frame, and finishes only once the collider reports a hit.
				int physics_id = (int)act.frame_params_list[0];
				int is_aerial_state = (int)act.frame_params_list[1];
				
				Z_Moving mover = new Z_Moving(physics_id);
				collider_manager.SetPhysicState(mover);
				
				collider_manager.SetHitAnimType(is_aerial_state);
				
				if(collider_manager.IsHit()) {
					
					act.isAct = true;
				}
			}else if(frame_action == 4) {
				act.isAct = true;
				int state = (int)act.frame_params_list[0];
				
				collider_manager.SetTempSpa2(state);
			}else if(frame_action == 5) {
				
				act.isAct = true;
				int vibrationNum = (int)act.frame_params_list[0];
				
				collider_manager.SetVibrationNum(vibrationNum);
				
			}else if(frame_action == 6) {
				
				
				// Action 6 starts force move param 0 in the current facing.
				int forcemovedata = (int)act.frame_params_list[0];
				
				enemy_manager.getForceManager().setForceMove(forcemovedata,enemy_manager.direction,0,false,string.Empty,false);
				
				act.isAct = true;
			}else if(frame_action == 7) {
				int p_index = (int)act.frame_params_list[0];
				
				
				
				// Action 7 sets the 134217728 flag (index 0) or the 268435456 flag (index 1,
				// skipped once dying) each frame until the end frame; EndSkillAct clears both.
				if(p_index == 0)
				{
					enemy_manager.getBattleValue().SetSpecialState(134217728L);
					
					
				}else if(p_index == 1)
				{
					
					if(!collider_manager.isStartDead)
					{
					enemy_manager.getBattleValue().SetSpecialState(268435456L);
					
					
					isSkill8Ti = true;
					}else {
						act.isAct = true;
					}
				}
				if(current_frame >= (int)act.frame_id_list[1])
				{
					act.isAct = true;
				}
			}else if(frame_action == 8) {
				int create_id = (int)act.frame_params_list[0];
				// A second parameter replaces the bullet id when direction is not 0. Only the
				// three listed ids create a bullet; others just finish the act.
				if(act.frame_params_list.Count> 1) {
					if(enemy_manager.direction != 0) {
						create_id = (int)act.frame_params_list[1];	
					}
				}
				
				if (create_id == 900001 || create_id == 900163||create_id == 900161) {
					CreatBullet(create_id,current_skill_lv);
				}
				
				act.isAct = true;
				
			}else if(frame_action == 9) {
				
				int type = (int)act.frame_params_list[0];
				float delay = (int)act.frame_params_list[1];
				int animspeedformove = (int)act.frame_params_list[2];				
				float losetime = (int)act.frame_params_list[3];
				float delaytime = (int)act.frame_params_list[4];
				
				
				
				
				// Action 9 times are in milliseconds. Type 1 delays the animation once. Type 3
				// sets the collider delay and, on a stay-hit, pauses the clip and the force for
				// delay/1000 s; clearing the stay flag limits the pause to once per hit.
				if(type == 1) {
				
					animator_controller.SetDelayAnim(delay/1000);
					act.isAct = true;
				}else if(type == 2) {
					
						act.isAct = true;
					
				}else if(type == 3) {
					collider_manager.SetEnemyDelayTime(losetime/1000);
					
					if(collider_manager.isHitSomeBodyStay&&collider_manager.isHitSomeBody)
					{
						
						animator_controller.SetDelayAnimForce(delay/1000,animspeedformove);
						enemy_manager.getForceManager().PauseForce(delay/1000);
						collider_manager.isHitSomeBodyStay = false;
					}
					
					if(current_frame >= (int)act.frame_id_list[1])
					{
						act.isAct = true;
					}
				}
				
				
			}else if(frame_action == 11) {
				
				int state = (int)act.frame_params_list[0];
				float times = (int)act.frame_params_list[1];
				
				float speed_per = 0;
				
				// Values up to 1000 are percent changes; larger ones become -times/1000 percent.
				// times 50 gives speed 1.5, and times 2000 gives 1 − 2/100 = 0.98. States other
				// than 0 and 1 give speed 1.
				if(times/1000>1)
				{
					speed_per = (-times/1000);
				}else{
					speed_per = times;
				}
				float speed = 1;
				if(state == 0)
				{
					speed = 1*(1+speed_per/100);
				}else if(state == 1)
				{
					speed = 1*(1+speed_per/100);
				}
				animator_controller.SetCurrentAniSpeed(speed);
				if(current_frame >= (int)act.frame_id_list[1])
				{
					act.isAct = true;
				}
			}else if(frame_action == 12) {
				act.isAct = true;
				
			}else if(frame_action == 13) {
				// Action 13 hides the body until EndSkillAct shows it again.
				collider_manager.HideAllMyBody();
				act.isAct = true;
			}
			else if(frame_action == 14) {
				// Action 14 shakes the camera at once (type 0), or waits until the collider
				// reports a hit (type 1).
				int type = (int)act.frame_params_list[0];
				int Eff_Cycle = (int)act.frame_params_list[1];
				int Eff_Range = (int)act.frame_params_list[2];
				if(type == 0)
				{
					G_CameraController.instance.StartVirbationCamera(Eff_Cycle,Eff_Range);
					
					act.isAct = true;
				}else if(type == 1)
				{
					if(collider_manager.IsHit())
					{
						G_CameraController.instance.StartVirbationCamera(Eff_Cycle,Eff_Range);
						act.isAct = true;
					}
				}
			}
			else if(frame_action == 15) {
				
				act.isAct = true;
			}
			else if(frame_action == 16) {
				G_CameraController.instance.startSlowMotion(2.0f,0.01f,1.0f);
				act.isAct = true;
			}
			else if(frame_action == 17) {
				int kind = (int)act.frame_params_list[0];
				
				collider_manager.SetSpecialHitTx(kind);
				
				if(collider_manager.IsHit()) {
					act.isAct = true;
				}
			}
			else if(frame_action == 18) {
				int physics_id = (int)act.frame_params_list[0];
				
				Z_Moving mover = new Z_Moving(physics_id);
				
				collider_manager.SetJumpPhysicState(mover);
				
				act.isAct = true;
			}
			else if(frame_action == 19) {
				// Action 19 passes the act's raw parameter text as the hit sound id.
				collider_manager.SetEnemyHitSoundID(act.data.getFrame_params());
				act.isAct = true;
			}
			else if (frame_action == 20) {
				
				// Action 20 reads strength, then time and speed in milliseconds, each converted to
				// seconds.
				float strength = (int)act.frame_params_list [0];
				float time = (int)act.frame_params_list [1]/ 1000f;
				float range_speed = (int)act.frame_params_list [2]/ 1000f;
				float reduce_speed = (int)act.frame_params_list [2]/ 1000f;
				G_CameraController.instance.blowUpCamera(strength, time, range_speed, reduce_speed);

				act.isAct = true;
			}else if (frame_action == 21) {
				
				// Action 21 sets the lying time in seconds from milliseconds; EndSkillAct resets
				// it to 0.
				float time = (int)act.frame_params_list [0]/ 1000f;
				collider_manager.SetEnemyLyingTime(time);
				
				act.isAct = true;
			}else if (frame_action == 22) {
				
				
				string into_player = act.data.getFrame_params ();
				
				Vector3 zuobiao = myTransform.localPosition;
				
				float range= 200;
				float x;
				float z;
				
				// Appends a 200 × 200 area centred on the enemy to the spawn parameters. At x 500
				// and z 300 the area starts at 400 and 200.
				x = myTransform.localPosition.x - (range/2);
				z = myTransform.localPosition.z - (range/2);
				
					into_player = into_player + ";" + x + ";" + z + ";" +range + ";" 
						+ range;
				
				
				string[] temp_task_open = Z_Tools.SplitStringToArray (into_player);
			
				G_CreateEnemyTools.getInstance().startCreateEnemy(temp_task_open);
				
				act.isAct = true;
			}else if (frame_action == 25) {
				// Action 25 deactivates the whole enemy object.
				gameObject.SetActive(false);
				
				act.isAct = true;
			}
			
		}
	}
	
	/// <summary>
	/// Marks the act both active and ended so SkillLogic skips it, then undoes the lasting effects
	/// of actions 1, 7, 11, 13, 17, 18 and 21. The other codes need no cleanup.
	/// </summary>
	public void EndSkillAct(Z_Skill_Act act) {
		
		
		act.isAct = true;
		act.isEnd = true;
		foreach(int frame_action in act.frame_action_list) {
			if(frame_action == 1) {
				
				collider_manager.HideAllAttackCollider();
			}else if(frame_action == 2) {
				continue;
			}else if(frame_action == 3) {
				continue;
			}else if(frame_action == 4) {
				continue;
			}else if(frame_action == 5) {
				continue;
			}else if(frame_action == 6) {
				continue;
			}else if(frame_action == 7) {
				
				// Clears both flags action 7 can set and asks the manager to refresh its fight
				// values.
				enemy_manager.getBattleValue().ClearSpecialState(268435456L);
			    enemy_manager.getBattleValue().ClearSpecialState(134217728L);
				
				enemy_manager.isUpdateFightBattleValue = true;
				
			}else if(frame_action == 8) {
				continue;
				
			}else if(frame_action == 9) {
				
				continue;
				
			}else if(frame_action == 10) {
				continue;
				
			}else if(frame_action == 11) {
				animator_controller.SetCurrentAniSpeed(1.0f);
				
			}else if(frame_action == 12) {
				continue;
			}else if(frame_action == 13) {
				
				collider_manager.ShowAllMyBody();
				
			}
			else if(frame_action == 14) {
				
				continue;
			}
			else if(frame_action == 15) {
				continue;
			}
			else if(frame_action == 16) {
				continue;
			}else if(frame_action == 17) {
				collider_manager.SetSpecialHitTx(0);
			}
			else if(frame_action == 18) {
				collider_manager.ClearJumpPhysicState();
			}else if(frame_action == 21) {
				collider_manager.SetEnemyLyingTime(0);
			}
		}
	}
	
	/// <summary>
	/// Looks up the bullet data (a missing id logs and returns), takes an instance from the
	/// resource cache, parents it, and computes its start offset and damage. It then passes these
	/// with this enemy's battle stats to the bullet's own manager.
	/// </summary>
	public void CreatBullet(int bullet_id,int current_skill_lv)
	{
		Z_Skill_bullet_data_Info dataInfo = Z_Skill_bullet_data_control.getInstants ().GetDataByID (bullet_id);
		
		if(dataInfo == null) {
			Z_Tools.DebugLogError("bullet_id not exist!:"+bullet_id);
			return ;
		}
		
		String effname = "bullet"+dataInfo.getBulleteffect();
		String way = dataInfo.getParent_res();
		
		GameObject bullet_object = T_ResCache.getPlayerSkillResInstants().getRes("Effect/Bullet/"+effname);
		
		
		
		if(bullet_manager == null) {
			bullet_manager = GameObject.Find("BulletManager");
		}
		
		// The bullet's parent is set only when "BulletManager" exists. Move value 99999 follows
		// this enemy, "none" uses the bullet manager, and any other name is a child of MainBone.
		if(bullet_manager != null) {
			if(dataInfo.getBulletmove1() == 99999) {
				bullet_object.transform.parent = myTransform;
			}else if (way.Equals("none")) {
				bullet_object.transform.parent = bullet_manager.transform;
			} else {
				bullet_object.transform.parent = MainBone_tran.FindChild(way);
			}
		}
		
		Z_Bullet_MonoManager bullet_manager_scripts = bullet_object.GetComponent <Z_Bullet_MonoManager> ();
		
		// Six ints: the first three are the start offset, and the last three divided by 100 are
		// the collider values. [0, 50, 0, 150, 200, 100] gives (0, 50, 0) and (1.5, 2, 1).
		ArrayList start_zuobiao_list = Z_Tools.createIntListFromString(dataInfo.getBulletsize());
		Vector3 start_zuobiao = new Vector3((int)start_zuobiao_list[0],(int)start_zuobiao_list[1],(int)start_zuobiao_list[2]);
		Vector3 star_collider_zuobiao = new Vector3((int)start_zuobiao_list[3]/100f,(int)start_zuobiao_list[4]/100f,(int)start_zuobiao_list[5]/100f);
		
		
		Vector3 start_zb = new Vector3();
		
		if(enemy_manager.direction == 1) {
			start_zb = new Vector3(start_zuobiao.x,start_zuobiao.y,start_zuobiao.z);	
			
		}else {
			start_zb = new Vector3(start_zuobiao.x,start_zuobiao.y,start_zuobiao.z);	
		
		}
		Vector3 end_collider_zb = new Vector3(star_collider_zuobiao.x,star_collider_zuobiao.y,star_collider_zuobiao.z);	
		
		ArrayList damage_list = Z_Tools.createIntListFromString(dataInfo.getDamage());
		int damage_bence = (int)damage_list[0];
		int damage_fujia = (int)damage_list[1];
		
		// In server mode 3 the listed bullet ids have their flat damage cut to a third by integer
		// division: 10 becomes 3.
		if(BattleZoneManager.getInstants().isServerMode ==3) {
			if(dataInfo.getID() == 880023 || dataInfo.getID() == 880033 || dataInfo.getID() == 880043
				|| dataInfo.getID() == 880022 || dataInfo.getID() == 880032 || dataInfo.getID() == 880042
				|| dataInfo.getID() == 880021 || dataInfo.getID() == 880031 || dataInfo.getID() == 880041) {
				damage_fujia = damage_fujia/3;
			}
		}
		
		// Same rule as skill hit boxes: s1 = s1 base × damage base / 10000, and s2 = s2 base +
		// flat damage.
		int benz1 = (int)(current_skill_main_s1s2[0]) * damage_bence;
		

		float s1 = benz1 / 10000.0f;
		
		float s2 =(int)(current_skill_main_s1s2[1])+ damage_fujia;
		
		float damage = enemy_manager.getBattleValue().CalculateSkillDamage(s1,s2);
		
		float atk = enemy_manager.getBattleValue().getNu();
		float wsdef = enemy_manager.getBattleValue().getWsdef();
		
		float tuered = enemy_manager.getBattleValue().getTuredamage();
		float defdamage = enemy_manager.getBattleValue().getDefdamage();
		// Crit values are scaled by the fight constants before they reach the bullet.
		float crt = enemy_manager.getBattleValue().getCrt()*100 * Const.fight_damage_xishu01;
		float crt1 = enemy_manager.getBattleValue().getCrt1()*Const.fight_damage_xishu02;
		float hit = enemy_manager.getBattleValue().getHit();
		
		float player_lv = this.enemy_manager.getBaseInfo().getActorlv();

		bullet_manager_scripts.Init (collider_manager,
		                             enemy_manager.direction,
		                             dataInfo,
		                             this.myTransform.localPosition,
		                             start_zb,
		                             end_collider_zb,
		                             collider_manager.team_id,
		                             damage,atk,wsdef,tuered,defdamage,crt,crt1,hit,player_lv,
									enemy_manager.getSkillManager(),
		                             current_skill_lv,
		                             false);
		// Sets s1 and s2 on the bullet's collider after Init.
		bullet_manager_scripts.collider_manager.SetS1S2(s1,s2);
	}
	
	/// <summary>
	/// Skips the update when any of the three blocking flags is set; otherwise it copies the
	/// manager's move end position.
	/// </summary>
	private void UpdateDirection() 
	{
		
		
		if(enemy_manager == null)
		{
			return;
		}
		if((enemy_manager.getBattleValue().special_state&536870912L)!=0 || (enemy_manager.getBattleValue().special_state&4194304L)!=0 || (enemy_manager.getBattleValue().special_state&8388608L)!=0)
		{
			return ;
		}
		
		end_move = enemy_manager.getMoveEndPos();
		
		Debug.LogError("如果这个方法还执行的话，我可能得还原代码");
	}
	/// <summary>
	/// Direction 1 makes all scale axes negative and rotates y and z by 180; direction 0 restores
	/// positive scale and zero rotation. The z-scale sign check makes repeat calls do nothing.
	/// </summary>
	public void TurnDirection() 
	{
		if(enemy_manager.direction == 1) {
			
			if(myTransform.localScale.z > 0) 
			{
				myTransform.localScale =new Vector3(-1*Mathf.Abs(myTransform.localScale.x),-1*Mathf.Abs(myTransform.localScale.y),-1*Mathf.Abs(myTransform.localScale.z));
				
				myTransform.localEulerAngles=new Vector3(myTransform.localEulerAngles.x,180,180);
			}
		}else if(enemy_manager.direction == 0) {
			if(myTransform.localScale.z < 0) {
				
				myTransform.localScale =new Vector3(Mathf.Abs(myTransform.localScale.x),Mathf.Abs(myTransform.localScale.y),Mathf.Abs(myTransform.localScale.z));
				
				myTransform.localEulerAngles=new Vector3(myTransform.localEulerAngles.x,0,0);
			}
		}
	}
	

	/// <summary>
	/// Returns -1 for a dead enemy, 1 without damage for attackers marked bullet_no_attack_damage,
	/// and 0 without a manager. Otherwise it returns the manager's hit result. Enemy kinds 902 and
	/// 901 shake the body or the camera first.
	/// </summary>
	public float ColliderLogic(Z_Collider_Info attacker_info,ArrayList random_list,ArrayList server_random_list) {
		
		float hit_result = 0;
		if(enemy_manager != null) {
			
			
			if(enemy_manager.enemyState == G_Player_animator_state.ENEMY_DEAD)
			{
				return -1;
			}
			
			if(this.enemy_manager.info_data.getenemy_kind() == 902)
			{
				collider_manager.SetShakeBody(0);
				
			} else if(this.enemy_manager.info_data.getenemy_kind() == 901)
			
			{
				G_CameraController.instance.StartVirbationCamera(1,1);
			}
			
			
			if(attacker_info.getColliderManager().bullet_no_attack_damage)
			{
				return 1;
			}
			
			
			hit_result = enemy_manager.ColliderLogic(attacker_info, random_list, server_random_list);
			
			return hit_result;
		}
		
		return hit_result;
	}
}

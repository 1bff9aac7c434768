/*
 * Runs one fighter's per-frame control: it turns joystick, keyboard and gamepad input into key
 * bits, turns those bits into player states, and drives the animator and the collider manager from
 * those states. Update calls playerUpdate_Press for input, then UpdatePlayerState, which branches
 * on player_manager.playerState. ChangePlayerState is the one place a state is switched; it resets
 * per-state flags and sets the animator. Skill and normal-attack moves are lists of frame-timed
 * actions that StartSkillAct opens and EndSkillAct undoes. Those actions set flags
 * (isCanChangeAttack, isCanChangeDir, isSkill8Ti) that the combo, input and stand-reset code read
 * back. Start dereferences player_manager and player_keymanager, which init assigns, so init has
 * to run before Unity calls Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// RequireComponent makes Unity add these four components alongside this one; Start then fetches
/// them with GetComponent. Z_Collider_Manager and DaoGuangController are fetched too but are not
/// listed here, and dao_guang_controller is null-checked where it is used.
/// </summary>
[RequireComponent(typeof(Z_Player_Model_AnimController))]
[RequireComponent(typeof(Z_UpdateClothes))]
[RequireComponent(typeof(Z_SelfEff_Controller))]
[RequireComponent(typeof(Z_Player_ShowEff))]
public class Z_Player_Model_PressController : MonoBehaviour
{
	public Z_Player_Manager player_manager;
	public Z_Player_KeyManager player_keymanager;
	public Z_Player_Model_AnimController animator_controller;
	public Z_Collider_Manager collider_manager;
	public Z_UpdateClothes update_clothes;
	public Z_SelfEff_Controller selfeff_controller;
	public DaoGuangController dao_guang_controller;

	/// <summary>
	/// Combo step that is passed as the animator substate in state 5. NormalAttackLogic sets it
	/// from the attack clip that is playing, and skills, taking damage and a key-A release of at
	/// least normal_attack_delaytime put it back to 0.
	/// </summary>
	private int normal_attack_index;
	/// <summary>
	/// Hit animation variant, taken from the attacker's hit_anim_type in ColliderLogic and turned
	/// into the clip name "hit.hitNN" by ChangePlayerState.
	/// </summary>
	public int current_hit_index;

	public Transform myTransform;
	public Z_FightUI_Manager fight_manager;
	private Z_Player_ShowEff jingjie_eff;
	private Transform MainBone_tran;
	private CapsuleCollider capsile_collider;
	
	/// <summary>
	/// One-slot buffer for a skill pressed while busy. SkillOnClick stores the newest slot index
	/// and zeroes the timer; UpdatePlayerState replays it if the player reaches stand or move
	/// within temp_skill_pressed_Maxtime (0.5 s), and otherwise drops it.
	/// </summary>
	private float temp_skill_pressed_time;
	private List<int> temp_skill_pressed = new List<int>();
	private float temp_skill_pressed_Maxtime = 0.5f;

	public bool isSkillScene;										  
	/// <summary>
	/// Cleared on every state change and set once the new state's clip is seen playing. The hit,
	/// attack and skill logic skip their per-frame work until then, so they never act on the clip
	/// of the previous state.
	/// </summary>
	public bool play_current_state_ani;
	private bool isSelf;
	/// <summary>
	/// Handle of a looping walk sound, -1 when none. ChangePlayerState cancels it on any change to
	/// a state other than 1.
	/// </summary>
	private int walk_sound_index = -1;
	/// <summary>
	/// State held before the latest ChangePlayerState. The hit case reads it so that a hit during
	/// air or lying states keeps the current animation.
	/// </summary>
	private int ex_player_state;
	private bool isCanSendStand;
	/// <summary>
	/// Direction and key bits captured at the last skill click or attack press; frame action 6
	/// passes it to setForceMoveWithKey.
	/// </summary>
	private int click_skill_keystate = 0;
						
	#region PK
	/// <summary>
	/// End-of-arena state. PlayPKSucAnim and PlayPKFailAnim start a 1.6 s countdown in
	/// StartPlayPKAnim_time, isPKEnd freezes ChangePlayerState, and isPKSucEnd keeps a victory clip
	/// playing from UpdatePlayerState.
	/// </summary>
	private Transform arena_suc_eff_tran;
	private bool isPKSucEnd;
	private bool isPKFailEnd;
	private bool isPKEnd;
	private bool isStartPlayPKAnim;
	private float StartPlayPKAnim_time;
	#endregion

	#region FlyState
	/// <summary>
	/// Airborne timer. While the force manager reports a jump state, flyTime grows. Each time it
	/// passes the protect time from ClientConst, team state 29 is added and the timer restarts at
	/// minus half that time.
	/// </summary>
	private bool startHitFly;
	private float flyTime;
	#endregion	
	
	#region Title
	private bool isColseAIbefore;
	private Transform name_tran;
	private Transform name_sex_tran;
	private Transform pk_tran;
	private UILabel gonghui_label;
	private UILabel name_label;
	private UISprite name_sex_sp;
	private UISprite pk_lv_wz;
	private UISprite pk_bg;
	private UISprite pk_num_wz;
	/// <summary>
	/// Name-plate colour and refresh flag. UpdateMyName redraws the plate when either this flag or
	/// Const.isUpdateMyName is set, then clears both.
	/// </summary>
	private Color my_name_color = Color.white;
	private float count_name_time = 0f;
	private int count_name_index = 0;
	private bool isUpdateMyName;
	
	private Transform vip_tran;
	private UISprite vip_sp;
	
	private Transform self_eff_down;
	private ParticleSystem[] self_eff_down_ps;
	private Transform self_eff_up;
	private ParticleSystem[] self_eff_up_ps;
	
	private Transform eff_sj_tran;
	private Transform eff_reborn_tran;
	private Transform eff_sj_wz_tran;
	private Transform eff_rw_wz_tran;
	private Transform Spotlight_tran; //聚光灯特效
	#endregion

	#region Attack
	private int normal_attack_maxnum = 4;
	/// <summary>
	/// If key A had been up for at least this many seconds before the press, PlayerStandUpdata
	/// restarts the combo at index 0.
	/// </summary>
	private float normal_attack_delaytime = 1f;
	private int attack01_count;
	private int attack02_count;
	private int attack03_count;
	private int attack04_count;
	private int attack05_count;
	private int attack06_count;

	/// <summary>
	/// Seconds since the last NormalAttackPress or NormalAttackRelease. The directional cancel in
	/// NormalAttackLogic needs it to exceed one frame's deltaTime.
	/// </summary>
	private float count_normal_time;
	/// <summary>
	/// Skill data for the combo step now playing. NormalAttackLogic swaps it when the id modulo
	/// 10000 no longer matches the step and runs its acts by frame.
	/// </summary>
	private Z_Skill_Main attack_skill_main;
	/// <summary>
	/// Latched attack press, set on the rising edge in NormalAttackPress and consumed when
	/// NormalAttackLogic chains to the next step.
	/// </summary>
	public bool isNormalPressed;
	/// <summary>
	/// Combo and cancel window. Frame action 26 opens it when isNeedAct26 is true; EndSkillAct and
	/// the stand/move reset close it. While it is open, NormalAttackLogic chains early and
	/// SkillOnClick accepts a skill.
	/// </summary>
	public bool isCanChangeAttack;
	/// <summary>
	/// Seconds the current skill clip has run. SkillLogic ends the skill once the clip stops
	/// matching the state, but only after at least one frame has passed.
	/// </summary>
	public float count_skill_time;
	
	/// <summary>
	/// Records that frame action 7 type 1 set BUFF_SPECIAL_STATE_268435456, so that the stand/move
	/// reset or the skill end can clear that state again.
	/// </summary>
	private bool isSkill8Ti = false;
	public bool isHitNoNeedAct26 = false;
	public bool isHitChangeAttack = false;
	#endregion

	#region Skill
	public GameObject bullet_manager;
	private float temp_time = 1f;
	private float count_normal_stick;
	/// <summary>
	/// Flick flags from the normal-attack stick. A drag past the dead zone sets one, and releasing
	/// the stick within 0.5 s fires skill slot 0 (up) or slot 1 (down).
	/// </summary>
	private bool click_normal_up;
	private bool click_normal_down;
	private Vector3 ora_scale = Vector3.one;
	/// <summary>
	/// Seconds since the last attack or skill input; each of those inputs zeroes it. Past
	/// can_move_total_time (0.3 s), UpdatePlayerState calls move with isClient false, which waits
	/// for a walk clip; before that, movement applies at once.
	/// </summary>
	public float is_can_move_control;
	private float can_move_total_time = 0.3f;
	private bool isAimod = false;
	/// <summary>
	/// Facing chosen with a left/right key during a skill state: right gives 0 and left gives 1.
	/// The next skill start in ChangePlayerState applies it as direction and resets it.
	/// </summary>
	private int isSkill_Press_direction = 0;
	/// <summary>
	/// Normal-attack stick position this frame; playerUpdate_Press compares it with the previous y
	/// to detect a drag.
	/// </summary>
	private float normal_touchKey_x = 0f;
	private float normal_touchKey_y = 0f;
	private ArrayList normal_touchKey_exys = new ArrayList();
	private float drag_normal_time;
	/// <summary>
	/// Held state of the normal-attack stick. While it is true, playerUpdate_Press presses key 16
	/// every frame.
	/// </summary>
	public bool normal_attack_press;
	private int count_normal_pressLogic;
	private string normal_anim_str = string.Empty;
	/// <summary>
	/// Cleared by frame action 28 and restored by its end or by the stand/move reset. It blocks
	/// turning during the last 10% of an attack clip.
	/// </summary>
	public bool isCanChangeDir =  true;
	/// <summary>
	/// Two ints, [attack factor, crit add]. The reset puts in [100, 0], and a skill state loads
	/// them from the skill's damage string. StartSkillAct and CreatBullet read only the first two
	/// entries.
	/// </summary>
	private ArrayList current_skill_main_s1s2 = new ArrayList();
	/// <summary>
	/// Gates frame action 26. ChangePlayerState sets it true on attack and skill starts.
	/// </summary>
	public bool isNeedAct26 = true;
	private ArrayList end_skill_next_index = new ArrayList();//连杀

	public ArrayList skill_scene_bullet_list = new ArrayList();
	#endregion Skill	
	
	#region Reborn
	/// <summary>
	/// Throttle for the "not enough SP" tip. Each blocked click subtracts that frame's deltaTime,
	/// and the tip shows and the value resets to 0.5 once it reaches 0.
	/// </summary>
	private float cd_tip_time = 0.5f;
	/// <summary>
	/// show_cool_time and cool_down_index throttle the cooldown label in SkillCoolDown; a
	/// successful cast of the same slot resets cool_down_index to -1.
	/// </summary>
	private float show_cool_time = 0f;
	private int cool_down_index = -1;
	/// <summary>
	/// Diamond cost of the next reborn, set in ShowReborn as the base price doubled once per
	/// aliveTime, and checked by RebornOK and AIReborn.
	/// </summary>
	private int diamond_price;
	/// <summary>
	/// isShowRebornBtn becomes true once the dialog is cancelled. isCanRebornUI becomes false once
	/// the dialog has been shown or cancelled, so the dead state opens it only once.
	/// </summary>
	public bool isShowRebornBtn;
	public int aliveTime;
	public bool isCanRebornUI = true;

	#endregion Reborn
	
	#region Ani
	private string namehash_str;
	private bool is_dead_ani;
	public string ani_str;
	/// <summary>
	/// Seconds since SetAnimation last ran; Update adds to it every unpaused frame.
	/// </summary>
	private float ai_change_time;
	#endregion

	#region Network
	/// <summary>
	/// When true, setMoveEndPos keeps the target as given instead of clamping it to the level
	/// borders.
	/// </summary>
	public bool isServer;
	private Vector3 Move_End_Pos;
	/// <summary>
	/// Velocity toward Move_End_Pos, computed once in setMoveEndPos and applied each frame by the
	/// AI path of move.
	/// </summary>
	private Vector3 Current_moveSpeed;
	const float sin45 = 0.7071f;
	#endregion

	void Start()
	{
		// Caches the transform; bullets, movement and effects read myTransform instead of calling
		// transform again.
		myTransform = transform;
		capsile_collider = myTransform.GetComponent<CapsuleCollider>();
		if (capsile_collider != null) {
			capsile_collider.enabled = true;
		}
		// Bone root under which CreatBullet looks up the bone named by a bullet's parent_res.
		MainBone_tran = myTransform.FindChild("MainBone");

		// Zeroes the shared stick globals and the attack latch, so the first frames of this
		// fighter read no input.
		Const.JoyStick_x = 0;
		Const.JoyStick_y = 0;
		Const.Normal_JoyStick_x = 0;
		Const.Normal_JoyStick_y = 0;
		Const.Count_Normal_Stick = 0;
		NormalAttackRelease();
		
		//初始化按键
		player_keymanager.keyInit();
		//初始化碰撞模型
		collider_manager = transform.GetComponent<Z_Collider_Manager>();
		// The collider manager is initialised only in server modes 0 and 2.
		if (BattleZoneManager.getInstants().isServerMode == 0 || BattleZoneManager.getInstants().isServerMode == 2)
		{
			collider_manager.Init(101, player_manager.getU_id(), isSkillScene);
		}
		//动画控制器
		animator_controller = transform.GetComponent<Z_Player_Model_AnimController>();
		// The animator controller must be initialised before the clothes and effects, which later
		// play through it.
		animator_controller.Init(player_manager);
		//自身特效
		selfeff_controller = transform.GetComponent<Z_SelfEff_Controller>();
		//刀光特效
		dao_guang_controller = transform.GetComponent<DaoGuangController>();
		//时装套装特效
		update_clothes = transform.GetComponent<Z_UpdateClothes>();
		// Clothes are set up from player_manager, then every equipped outfit is applied.
		update_clothes.InitMyClothes(player_manager);
		update_clothes.SetAllMyEquipClothes();
		//进阶特效
		jingjie_eff = transform.GetComponent<Z_Player_ShowEff>();
		jingjie_eff.Init(player_manager, collider_manager);

		// Base speed is 500 times the info speed, and current speed is that base times the battle
		// speed. For example, 1.2 and 1.1 give base 600 and speed 660; both casts truncate.
		player_manager.base_move_speed = (int)(500f*(player_manager.getPlayeInfo().getSpeed1()));
		player_manager.setMoveSpeed((int)(player_manager.base_move_speed * (player_manager.getPlayer_fight_battleValue().getSpeed1())));

		// Refreshes the collider manager once the battle values and speeds above are set.
		collider_manager.RefreshInfo();
		// Hands input control to the actor; death, PK end and the victory clip switch it off
		// again.
		Const.setGameActorControl(true);
		ora_scale = myTransform.localScale;

		RuntimeAnimatorController animcontroller = null;
		// Each of the three professions loads its own animator controller; any other profession
		// keeps the controller already on the Body_Animator.
		if(player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_CK)
		{
			animcontroller = Resources.Load("Prefabs/Actor/AnimatorController/ChikuangController") as RuntimeAnimatorController;
		}
		else if(player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_XSS)
		{
			animcontroller = Resources.Load("Prefabs/Actor/AnimatorController/Xingshushi01Controller") as RuntimeAnimatorController;
		}
		else if(player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_MX)
		{
			animcontroller = Resources.Load("Prefabs/Actor/AnimatorController/MoxiaController") as RuntimeAnimatorController;
		}
		//fight ui
		if (fight_manager == null)
		{
			// Looks up the fight UI by object name when none is assigned; it stays null if the
			// scene has no "FightUI" object.
			GameObject fight_obj = GameObject.Find("FightUI");
			if (fight_obj != null && fight_manager == null)
			{
				fight_manager = fight_obj.GetComponent<Z_FightUI_Manager>();
			}
		}

		if (animcontroller != null)
		{
			animator_controller.Body_Animator.runtimeAnimatorController = animcontroller;
		}
		// Starts on the stand clip. Const.isStopAllAi = 0 lets AI run again, after ShowReborn may
		// have set it to 1.
		animator_controller.Body_Animator.Play("stand01");
		Const.isStopAllAi = 0;
	}

	public void InitStartTaoBulletBuff()//在开始战斗时调用，生成玩家换装之后具有的战斗开始时释放的Buff
	{
		if(this.isSkillScene) return;
		// Pushes the neutral pair [100, 0] that CreatBullet reads as attack factor and crit add.
		// Each type-10 set bonus then fires the bullet whose id is its value1, at level 1.
		this.current_skill_main_s1s2.Add(100);
		this.current_skill_main_s1s2.Add(0);
		Z_Equip_TaoInfo tao_info = this.player_manager.getPlayer_fight_battleValue().equip_tao_info;
		if (tao_info != null)
		{
			ArrayList use_taoinfos = tao_info.GetTaoInfosByType(10,false);
			int use_taoinfos_count = use_taoinfos.Count;
			if (use_taoinfos_count > 0)
			{
				for (int i=0; i<use_taoinfos_count; i++)
				{
					TaoInfo temp_tao_taoinfo = (TaoInfo)use_taoinfos[i];
					int effectid = (int)temp_tao_taoinfo.getValue1();
					this.CreatBullet(effectid,1);
				}
			}
		}
	}
	/// <summary>
	/// Fires bullet 100173 at level 1 with the same neutral pair.
	/// </summary>
	public void CreateGetUpBullet(){//再生的时候设置模型的无敌时间
		this.current_skill_main_s1s2.Add(100);
		this.current_skill_main_s1s2.Add(0);
		this.CreatBullet(100173,1);
	}
	public void PetComeBack(){

	}
	/// <summary>
	/// Returns the cached fight UI, finding it by name on first use; returns null when no "FightUI"
	/// object exists.
	/// </summary>
	public Z_FightUI_Manager GetFightUIManager(){
		if (fight_manager == null)
		{
			GameObject fight_obj = GameObject.Find("FightUI");
			if (fight_obj != null && fight_manager == null)
			{
				fight_manager = fight_obj.GetComponent<Z_FightUI_Manager>();
			}
		}
		return this.fight_manager;
	}


	//初始化
	public void init(Z_Player_Manager playerManager, bool m_isSkillScene = false)
	{
		// Makes the manager and this controller refer to each other. The battle values need the
		// collider manager before CalculateValue runs.
		player_manager = playerManager;
		player_manager.press_controller = this;
		//图片反转
		player_manager.direction = 0;

		// init can run before Start, so the collider manager is fetched here if it is still unset.
		if (collider_manager == null)
		{
			collider_manager = transform.GetComponent<Z_Collider_Manager>();
		}
		player_manager.getPlayer_fight_battleValue().setColliderManager(collider_manager);
		player_manager.getPlayer_fight_battleValue().CalculateValue(player_manager);

		// Skills are loaded for the profession; the two update flags make the battle values and
		// state icons refresh.
		player_manager.getSkillManager().Init(player_manager.getPlayeInfo().getProfession());
		
		player_manager.isUpdateFightBattleValue = true;
		player_manager.isUpdateMyStateIcon = true;

		// A new force manager moves this transform. Update copies its position into myTransform
		// every battle frame.
		player_manager.setForceManager(new T_ForceMove_Manager(transform, collider_manager));

		// Input starts with a fresh key manager, which Start initialises again.
		player_keymanager = new Z_Player_KeyManager();
		player_keymanager.keyInit();

		// Skill-scene mode turns off direction, name plate, flight and reborn handling in Update
		// and UpdatePlayerState.
		isSkillScene = m_isSkillScene;
		isCanRebornUI = true;
	}

	//玩家State状态修改
	public void ChangePlayerState(int state, int flag = 0, string actionName = "", int server_send_normal_index = -1)
	{
		//不重复播动画
		if(player_manager.playerState == state && flag == player_manager.playerState_Flag) return;
		
		// Returns with no effect when the state and flag are unchanged, which is why a
		// normal-attack chain passes the combo index as the flag: each step is then a new pair. It
		// also returns when there is no animator, during a victory clip, and after PK end.
		if (animator_controller == null)
		{
			return;
		}

		// 胜利的时候不动
		if (animator_controller != null)
		{
			if (animator_controller.IsPlayAnimByAniName("shengli01")
			    || animator_controller.IsPlayAnimByAniName("shengli02")
			    || isPKEnd)
			{
				return;
			}					
		}
		

		// Records the previous state, then sets the state and flag. Animation speed goes back to 1
		// and the animator gets the state with substate 0 before any case changes it.
		ex_player_state = player_manager.playerState;
		player_manager.playerState = state;
		player_manager.playerState_Flag = flag;
		animator_controller.SetCurrentAniSpeed(1f);
		
		animator_controller.SetPlayerAnimState(state, 0);

		play_current_state_ani = false;

		//主角移动音效
		if (walk_sound_index >= 0 && state != 1)
		{
			// Stops the walk loop on entering any state other than move (1).
			G_MusicManager.cancleLoop(walk_sound_index);
			walk_sound_index = -1;
		}
		if (this.player_manager != null) {
			// With BUFF_SPECIAL_STATE_8388608 set, the call recurses into state 76. The switch
			// below then sees 76, which has no case, so for example a call for state 5 does none
			// of its attack setup.
			if (player_manager.playerState != 76 && (player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_8388608) != 0)
			{
				ChangePlayerState(76,0,string.Empty,-1);
			}
		}

		// The switch reads playerState rather than state, so the recursion above can replace the
		// case that runs.
		switch (player_manager.playerState)
		{
			case 0: 
			case 1: 
			case 4: //移动1和攻击发生瞬移的时候
				// Stand (0), move (1) and instant move (4) share one reset. Only 1 and 4 drop the
				// pending skill facing.
				if (player_manager.playerState == 1 || player_manager.playerState == 4)
				{
					isSkill_Press_direction = 0;
				}
				else
				{

				}

				startHitFly = false;
				isCanChangeAttack = false;
				isHitChangeAttack = false;
				isHitNoNeedAct26 = false;
				isCanChangeDir = true;
				attack_skill_main = null;
				// Hides attack colliders and clears jump and move physics, hit effects, the temp
				// spa2 value, queued buffs and guard effects, so that nothing from an interrupted
				// move stays active.
				collider_manager.HideAllAttackCollider();
				collider_manager.ClearJumpPhysicState();
				collider_manager.SetSpecialHitTx(0);
				collider_manager.ClearPhysicState();
				collider_manager.ClearTempSpa2();
				collider_manager.ClearTempAddStateList();
				collider_manager.ClearTempAddSameTeamStateList();
				collider_manager.ClearGeDangEff();
				collider_manager.HideAttack03Eff();
				//某些技能站立时抬头
				player_manager.StandClear8Ti();

				// Clears the state that frame action 7 set, if this controller set it.
				if (isSkill8Ti)
				{
					player_manager.getPlayer_fight_battleValue().ClearSpecialState(Z_Buff_Type.BUFF_SPECIAL_STATE_268435456);
					isSkill8Ti = false;
				}

				selfeff_controller.EndEffs();
				animator_controller.SetRape(0);
				
				// In server mode 1, the body that dying hid is shown again.
				if (BattleZoneManager.getInstants().isServerMode == 1)
				{
					collider_manager.ShowAllMyBody();
				}
				break;
			case 5://触发当前攻击
				isNormalPressed = false;
				isCanChangeAttack = false;
				isHitChangeAttack = false;
				isHitNoNeedAct26 = false;
				isCanChangeDir = true;
				isNeedAct26 = true;
				// Local path: the animator substate is normal_attack_index. Server path: the flag
				// carries the index.
				if (server_send_normal_index < 0)
				{
					animator_controller.SetPlayerAnimState(state, normal_attack_index);
					
				}
				else
				{
					// The server index can be lower than the local step. Every act of all six
					// normal moves is therefore ended without clearing special states, and every
					// normal move is reset before attack_skill_main is chosen.
					player_keymanager.press_up_time_count_key_a = 0;

					normal_attack_index = flag;
					animator_controller.SetPlayerAnimState(state, normal_attack_index);
					
					
					//服务器下发的技能招数小于当前播放招数，需要做下级招数重置逻辑
					for(int i=1;i<7;i++)
					{
						// Z_Skill_Main for normal move i; its acts are closed one by one.
						Z_Skill_Main tempskillmain = player_manager.getSkillManager().GetPlayerNormalAttBySubState(i);

						foreach (Z_Skill_Act skillact in tempskillmain.GetSkillActList())
						{	
							EndSkillAct(skillact,false);
						    collider_manager.isHitSomeBody = false;
						}
						
					}
					player_manager.getSkillManager().ResetAllNormalMain();

					// Substate n plays normal move n + 1, hence the +1. For example, index 2
					// selects move 3.
					attack_skill_main = player_manager.getSkillManager().GetPlayerNormalAttBySubState(normal_attack_index + 1);
				}

				// Each attack start applies the on-attack debuffs and resets every skill. s1s2
				// goes back to [100, 0], so a normal attack never uses a skill's damage pair.
				collider_manager.AttackEnemyToAddDebuff(player_manager);
				collider_manager.ClearGeDangEff();
				if (player_manager.isAI)
				{
					setAiToDirctionMonster();
				}

				player_manager.getSkillManager().ResetAllSkillMain();
				current_skill_main_s1s2.Clear();
				current_skill_main_s1s2.Add(100);
				current_skill_main_s1s2.Add(0);
				attack01_count = 0;
				break;
			case 6:
				// With BUFF_SPECIAL_STATE_268435456 set, this returns before a hit clip is chosen;
				// playerState has already become 6.
				if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_268435456) != 0)
				{
					return;
				}

				animator_controller.SetPlayerAnimState(state, current_hit_index);
				// If the previous state was an air or lying state, or a fall, get-up or lying clip
				// is playing, the hit clip is not started, so the fall sequence is not cut off.
				if (ex_player_state == 11 
					|| ex_player_state == 9 
					|| ex_player_state == 10
					|| ex_player_state == 77
					|| ex_player_state == 80
				    || animator_controller.IsPlayAnimByAniName("beDown")
				    || animator_controller.IsPlayAnimByAniName("GetUp")
				    || animator_controller.IsPlayAnimByAniName("Lying")
				    || animator_controller.IsPlayAnimByAniName("LyingHit"))
				{
					//不切换受击动画
				}
				else
				{
					// Clip name is "hit.hit" plus the hit index as two digits; index 3 gives
					// "hit.hit03".
					animator_controller.PlayAni("hit.hit" + current_hit_index.ToString("d2"));
				}
				//如果处于收招状态被打怪需打断
				collider_manager.HideAllAttackCollider();
				
				break;
			case 7:
				// Dying cancels any animation delay that hit-stop or a hit set.
				animator_controller.isDelayAnim = false;
				animator_controller.isDelayAnimForce = false;

				// An APC that enters the dead state is marked dead on its manager.
				if (player_manager.isAPC)
				{
					player_manager.isAPCDead = true;
				}

				if (BattleZoneManager.getInstants().isServerMode == 1)
				{
					collider_manager.HideAllMyBody();
				}
				break;
			case 77://倒地起身
				// The lying clip plays directly; UpdatePlayerState switches to stand once stand01
				// is seen.
				animator_controller.PlayAni("Lying");
				break;
			case 78://格挡
				// Guard state only calls SetRape(1); UpdatePlayerState runs the guard logic.
				animator_controller.SetRape(1);
				break;
			case 8://复活待机时间
				break;
			case 9://浮空上升动作
			case 10://浮空下降动作
			case 11://击飞倒地动作
			case 12://后跳
			case 13://被后跳
				// Air, fall and back-jump states hide attack colliders and end self effects.
				collider_manager.HideAllAttackCollider();
				selfeff_controller.EndEffs();
				break;
			case 79:
			case 101:
			case 102:
			case 103:
			case 104:
			case 105:
			case 106:
			case 107:
			case 108:
			case 109:
			case 110:
			case 111:
			case 112:
			case 113:
			case 114:
			case 115:
			case 116:
			case 117:
			case 118:
			case 119:
			case 120:
			case 198:
			case 199:
				// Skill states: the attack latch is released before anything else.
				NormalAttackRelease();
			    // State 79 is the counter after a guard. It drops team state 256 and plays
			    // "fanji".
			    if(player_manager.playerState == 79 ){
			    	player_manager.ClearClientState(Z_Buff_Type.TEAM_BUFF_STATE_256);
			    	animator_controller.SetRape(1);
			    	animator_controller.PlayAni("fanji");
			    }
				if(collider_manager.obj_type == Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_BattleClientPlayer){
					animator_controller.SetRape(1);
				}
				// The skill's acts were opened by the previous skill in current_skill_main. They
				// are ended without clearing special states before the new skill replaces it.
				normal_attack_index = 0;//使用招式之后，普通攻击的招数要归零
				if (player_manager.current_skill_main != null)
				{
					foreach (Z_Skill_Act skillact in player_manager.current_skill_main.GetSkillActList())
					{
						EndSkillAct(skillact,false);
						collider_manager.isHitSomeBody = false;
					}
				}

				//重置所有技能
				isNeedAct26 = true;
				// Every skill is reset, then the skill bound to this state becomes
				// current_skill_main.
				player_manager.getSkillManager().ResetAllSkillMain();

				player_manager.current_skill_main = player_manager.getSkillManager().PlayerGetSkillIDByState(player_manager.playerState);
				if (player_manager.current_skill_main != null)
				{
					// Loads the skill's [attack factor, crit add] from its damage string, as a
					// list of ints.
					current_skill_main_s1s2 = Z_Tools.createIntListFromString(player_manager.current_skill_main.data.getDamag());
				}
				//客户端怪物招数释放的时候转向
				if (player_manager.isAI)
				{
					setAiToDirctionMonster();
				}
				// Turns to the facing chosen during the previous skill, then clears it.
				if (isSkill_Press_direction != 0)
				{
					player_manager.direction = isSkill_Press_direction;
					isSkill_Press_direction = 0;
				}
				// Skills also apply on-attack debuffs at start.
				collider_manager.AttackEnemyToAddDebuff(player_manager);
				break;
		}

	}

	//玩家特殊动作动画播放
	public void ChangePlayerSpecialState(int special_state)
	{
		// Ignores a repeat of the current special state. Otherwise it stores the state, resets
		// animation speed and passes it to the animator; special state 1 also sets SetRape(1).
		if (player_manager.playerSpecialState == special_state)
		{
			return;
		}

		player_manager.playerSpecialState = special_state;
		animator_controller.SetCurrentAniSpeed(1f);
		animator_controller.SetPlayerSpecialState(special_state);
		if (player_manager.playerSpecialState == 1)
		{
			animator_controller.SetRape(1);
		}
	}
	/**
	 * 竞技场当前获胜方主机（服务器）向玩家广播胜利
	 * */
	public void PlayPKSucAnim()
	{
		// Win start: the 1.6 s countdown runs in UpdatePKSucAnim before the victory clip.
		isStartPlayPKAnim = true;
		StartPlayPKAnim_time = 1.6f;

		// While isPKEnd is true, ChangePlayerState returns at once, so every later state change in
		// this component has no effect.
		isPKEnd = true;
		isPKFailEnd = false;
	}

	/**
	 * 竞技场当前获胜方主机（服务器）向玩家广播失败
	 * */
	public void PlayPKFailAnim()
	{
		// Loss start: same countdown flags, with isPKFailEnd steering UpdatePKSucAnim to the death
		// branch.
		isStartPlayPKAnim = true;
		StartPlayPKAnim_time = 1.6f;
		isPKEnd = true;
		isPKFailEnd = true;
	}

	/**
	 * 胜利动作逻辑(非服务器)
	 * */
	public void UpdatePKSucAnim()
	{
		// Runs only after PlayPKSucAnim or PlayPKFailAnim.
		if (isStartPlayPKAnim)
		{
                       
			// Loss: the dead clip is forced while hp is still above 0, and state 7 is requested
			// each frame until it holds.
			if (isPKFailEnd)
			{
				if (player_manager.getPlayer_fight_battleValue().current_hp > 0 &&
				    !animator_controller.IsPlayAnimByAniName("dead"))
				{
					animator_controller.PlayAni("dead");
				}

				if (player_manager.playerState != 7)
				{
					ChangePlayerState(7,0,string.Empty,-1);
				}
			}
			else
			{
				// Win: control stays off while 1.6 s count down; when they run out, specials,
				// bullets and sounds are cleared and shengli01 plays.
				StartPlayPKAnim_time -= Time.deltaTime;
				Const.setGameActorControl(false);
				if (StartPlayPKAnim_time <= 0f)
				{
					player_manager.ClearPlayerSpecialState();
					collider_manager.ClearAllBulletEffAndound();
					animator_controller.PlayAni("shengli01");

					// The profession's victory effect is instantiated on first use and reused
					// after that; for the XSS profession the name plate is also raised by 30.
					if (arena_suc_eff_tran == null)
					{
					    string arena_pre_r = string.Empty;
						if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_CK)
						{
							arena_pre_r = "CK_shengli";
						}
						else if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_XSS)
						{
							arena_pre_r = "XSS_shengli";
						    name_tran.localPosition = new Vector3(name_tran.localPosition.x, name_tran.localPosition.y + 30f ,name_tran.localPosition.z);
						}
						else if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_MX)
						{
							arena_pre_r = "MX_shengli";
						}

						GameObject temp_manager = (GameObject)Instantiate(Z_Tools.LoadResourcesPrefab("Effect/Arena/" + arena_pre_r)); 
						arena_suc_eff_tran = temp_manager.transform;
					}
					
					// The effect is attached at the character's origin with its scale and
					// rotation, so it mirrors with the facing.
					if (arena_suc_eff_tran != null)
					{
						arena_suc_eff_tran.parent = myTransform;
						arena_suc_eff_tran.localPosition = Vector3.zero;
						arena_suc_eff_tran.localScale = myTransform.localScale;
						arena_suc_eff_tran.localEulerAngles = myTransform.localEulerAngles;
					}

					isPKSucEnd = true;
					isStartPlayPKAnim = false;
				}
				else
				{
					// Before the countdown ends, stand is requested every frame.
					ChangePlayerState(0,0,string.Empty,-1);
					
				}

			}

		}
	}

	


            void Update()
	{
		// While the world is paused only input is read, so skill presses still register during
		// tutorial pauses; state, movement and UI do not update.
		if (Const.Pause_Game_World > 0)
		{
			playerUpdate_Press();				
			return;
		}
		// Counts up every unpaused frame; SetAnimation resets it.
		ai_change_time += Time.deltaTime;

		if (player_manager.isAI && collider_manager != null && !collider_manager.trailer)
		{
			Debug.LogError("如果这个方法还执行的话，我可能得还原代码");

		}
		else
		{
			isColseAIbefore = true;
		}

		// Nothing runs until the force manager is bound to a transform.
		if (player_manager.getForceManager().myTransform == null)
		{
			return;
		}

		// && binds tighter than ||, so the test reads (control on and a collider manager that is
		// not a trailer) or skill scene or APC.
		if (Const.GameActorControl && collider_manager != null && !collider_manager.trailer ||
		    isSkillScene || player_manager.isAPC)
		{
			playerUpdate_Press();
			UpdatePlayerState();
			
			if (isSkillScene == false)
			{
				//外界作用力
				if (player_manager.getForceManager().getJumpState() > 0)
				{
					// Any jump state starts the airborne timer.
					startHitFly = true;
				}

				if (startHitFly)
				{
					flyTime += Time.deltaTime;
					// Past the protect time, team state 29 is added and the timer restarts at
					// -ffpt / 2, using integer division. With ffpt 3, flyTime becomes -1, so the
					// next trigger comes 4 s later.
					int ffpt = ClientConst.getInstants().getFukong_protect_time();
					if (flyTime > ffpt)
					{
						collider_manager.AddTeamStateInfo(Z_Buff_Type.TEAM_BUFF_STATE_29);
						flyTime = -ffpt / 2;
					}
				}
				else
				{
				  	flyTime = 0;
				}

				// Outside skill scenes the force manager owns the position: knockback, jumps and
				// moves come back from updataForceMove.
				myTransform.localPosition = player_manager.getForceManager().updataForceMove();
			}
			else
			{
				// Skill scenes pin the character to the origin and cancel any jump.
				player_manager.getForceManager().setJumpState(0);
				myTransform.localPosition = Vector3.zero;
			}
            
			// Ticks temporary states each frame, and skill cooldowns for non-APC fighters.
			player_manager.UpdateTempStateInfo(collider_manager);
			if (collider_manager.isAPC == false)
			{
				player_manager.getUseSkill().UpdateAllUseSkillCD(isSkillScene);
			}
			
			
		}
		else if(collider_manager != null && collider_manager.isStartDead == false && collider_manager.obj_type != Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_BattleClientPlayer)//本机的角色在服务器主机的玩家状态，收到异常控制后，需要回归到站立状态。
		{
			// Control was lost while alive and not as a battle client player. The shared sticks,
			// keys and attack latch are cleared and the fighter is put back to stand with no
			// special state.
			Const.Normal_JoyStick_x = 0;
			Const.Normal_JoyStick_y = 0;
			Const.JoyStick_x = 0;
			Const.JoyStick_y = 0;
			NormalAttackRelease();
			player_keymanager.keyInit();
			ChangePlayerState(0,0,string.Empty,-1);
			ChangePlayerSpecialState(0);
		}

		if ( Z_Player_Manager.getInstants()!=null)
		{
		  	//当以上逻辑被关闭的时候，任务依然有效
		  	Z_Player_Manager.getInstants().playerTaskUpdata();	
		}

		// Facing, level-up effects, name plate and PK end are skipped in skill scenes.
		if (!isSkillScene)
		{
			UpdateDirection();

			UpdateLevelUpAni();

			UpdateMyName();

			UpdatePKSucAnim();
		}

		//摄像机跟随玩家
		if (G_CameraController.instance != null && G_GameDataCentre.cameraPlayer != null && G_GameDataCentre.cameraPlayer.Equals(this.gameObject))
		{
			// Only the fighter the camera follows drives the camera update.
			G_CameraController.instance.Update1();
		}
	}

	/**
	 * 玩家头顶，公会，title，等级，pk
	 * */
	public void UpdateMyName()
	{
		// The first call looks up the name-plate nodes. The main player and every fighter in
		// server mode 3 also get the shadow and arrow markers.
		if (name_tran == null)
		{
			name_tran = transform.FindChild("Name");
			name_tran.gameObject.SetActive(true);
			
			gonghui_label = name_tran.FindChild("gonghui_label").GetComponent<UILabel>();
			
			name_sex_tran = name_tran.FindChild("name_sex");
			name_label = name_tran.FindChild("name_sex/name_label").GetComponent<UILabel>();
			name_sex_sp = name_tran.FindChild("name_sex/sex/sex_sp").GetComponent<UISprite>();
			
			// isSelf is true only for the main player; other fighters in mode 3 get the markers
			// with isSelf false.
			if (player_manager.Equals(Z_Player_Manager.getInstants()) || BattleZoneManager.getInstants().isServerMode == 3)
			{
				self_eff_down = name_tran.FindChild("shadow/CJ_juesetishi_shadow");
				self_eff_up = name_tran.FindChild("Jiantou");

				self_eff_down.gameObject.SetActive(true);
				self_eff_up.gameObject.SetActive(true);

				self_eff_down_ps = self_eff_down.GetComponentsInChildren<ParticleSystem>();
				self_eff_up_ps = self_eff_up.GetComponentsInChildren<ParticleSystem>();

				if (player_manager.Equals(Z_Player_Manager.getInstants()))
				{
					isSelf = true;
				}
				
			}
			// Sex icon is "sex_" plus the sex value as two digits.
			name_sex_sp.spriteName = "sex_" + player_manager.getPlayeInfo().getSex().ToString("d2");
			
			pk_tran = name_tran.FindChild("pk");
			pk_num_wz = name_tran.FindChild("pk/pk_scale/pk_num").GetComponent<UISprite>();
			pk_lv_wz = name_tran.FindChild("pk/pk_scale/pk_lv").GetComponent<UISprite>();
			pk_bg = name_tran.FindChild("pk/pk_scale/pk_bg").GetComponent<UISprite>();

			vip_tran = name_tran.FindChild("vip");
			vip_sp = name_tran.FindChild("vip/scale/vip_bg").GetComponent<UISprite>();

			// The main player's name is cyan, (42, 241, 244) / 255; every other name is white. The
			// pet colour follows the same value.
			if (player_manager.Equals(Z_Player_Manager.getInstants()))
			{
				my_name_color = new Color(42.0f/255.0f,241.0f/255.0f,244.0f/255.0f);
			}
			else
			{
				my_name_color = Color.white;
			}
			
			name_label.color = my_name_color;
			isUpdateMyName = true;

			name_sex_tran.gameObject.SetActive(true);

			pk_tran.gameObject.SetActive(true);
		}
		
		
		// Redraws when the local flag is set or when the global flag asks every plate to redraw.
		if (isUpdateMyName || Const.isUpdateMyName)
		{
			jingjie_eff.UpdateMyPetColor(my_name_color);
			
			int temp_isshow_vip = 0;
			name_label.text = player_manager.getPlayeInfo().getName();
			
			// Arena level maps to a rank sprite in bands of five: below 6, below 11 and so on up
			// to below 31. Level 31 and above keep the first band's names.
			int temp_pk_lv = player_manager.getPlayeInfo().getAreanLv();
			string pk_lv_name = "douzhe";
			string pk_num_name = "pk_lv_1_0";
			if (temp_pk_lv < 6)
			{
				pk_lv_name = "douzhe";
				pk_num_name = "pk_lv_1_0";
				
			}
			else if (temp_pk_lv < 11)
			{
				pk_lv_name = "mingren";
				pk_num_name = "pk_lv_2_0";
			}
			else if (temp_pk_lv < 16)
			{
				pk_lv_name = "yinghao";
				pk_num_name = "pk_lv_3_0";
			}
			else if (temp_pk_lv < 21)
			{
				pk_lv_name = "zhanhun";
				pk_num_name = "pk_lv_4_0";
			}
			else if (temp_pk_lv < 26)
			{
				pk_lv_name = "bawang";
				pk_num_name = "pk_lv_5_0";
			}
			else if (temp_pk_lv < 31)
			{
				pk_lv_name = "wushuang";
				pk_num_name = "pk_lv_6_0";
			}
			
			pk_lv_wz.spriteName = pk_lv_name;
			// The pk node is hidden on every redraw, though its sprites are still set.
			pk_tran.gameObject.SetActive(false);
			
			// The digit is the level modulo 5, with 0 mapped to 5. Level 7 gives "pk_lv_2_0" +
			// "2", and level 10 gives "pk_lv_2_05".
			int temp_number = temp_pk_lv % 5;
			if (temp_number == 0)
			{
				temp_number = 5;
			}
			pk_num_wz.spriteName = pk_num_name + temp_number;
			
			// VIP badge "vip_NN" for levels above 0, placed at a height chosen by profession.
			int temp_vip_num = player_manager.GetVIPManager().GetVipNum();
			if (temp_vip_num > 0)
			{
				vip_tran.gameObject.SetActive(true);
				vip_sp.spriteName = "vip_" + temp_vip_num.ToString("d2");

				if (temp_isshow_vip == 1)
				{
					if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_CK)
					{
						vip_tran.localPosition = new Vector3(vip_tran.localPosition.x,265,vip_tran.localPosition.z);
						
					}
					else if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_XSS)
					{
						vip_tran.localPosition = new Vector3(vip_tran.localPosition.x, 280, vip_tran.localPosition.z);
					}
					else if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_MX)
					{
						vip_tran.localPosition = new Vector3(vip_tran.localPosition.x,263,vip_tran.localPosition.z);
					}
				}
				else
				{
					if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_CK)
					{
						vip_tran.localPosition = new Vector3(vip_tran.localPosition.x,235,vip_tran.localPosition.z);
						
					}
					else if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_XSS)
					{
						vip_tran.localPosition = new Vector3(vip_tran.localPosition.x, 250, vip_tran.localPosition.z);
					}
					else if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_MX)
					{
						vip_tran.localPosition = new Vector3(vip_tran.localPosition.x,233,vip_tran.localPosition.z);
					}
				}
				
				// Counts the shown badge so the arrow marker below sits above it: 236 with no
				// badge, 274 with one.
				temp_isshow_vip ++;
			}
			else
			{
				vip_tran.gameObject.SetActive(false);
			}
			
			if (self_eff_up != null)
			{
				// Markers show in server modes 1 and 3 and whenever APCs exist, otherwise they are
				// hidden.
				if (BattleZoneManager.getInstants().isServerMode == 1 || RENLETEC_WorldManager.getInstance().getApcCount() > 0 || BattleZoneManager.getInstants().isServerMode == 3)
				{
					self_eff_down.gameObject.SetActive(true);
					self_eff_up.gameObject.SetActive(true);

					// Particle colour is orange by default. In mode 3 it is blue for the main
					// player and red for everyone else. ConvertColor takes 0–255 channels.
					Color temp_self_eff_color = Z_Tools.ConvertColor(new Vector4(255,139,21,255));

					if (BattleZoneManager.getInstants().isServerMode == 3)
					{
						if (isSelf)
						{
							temp_self_eff_color = Z_Tools.ConvertColor(new Vector4(0,115,255,255));
						}
						else
						{
							temp_self_eff_color = Z_Tools.ConvertColor(new Vector4(255,55,0,255));
						}
						
					}

					foreach (ParticleSystem temps in self_eff_down_ps)
				    {
						temps.startColor = temp_self_eff_color;
					}	

					foreach (ParticleSystem temps in self_eff_up_ps)
					{
						temps.startColor = temp_self_eff_color;
					}	
				}
				else
				{
				    self_eff_down.gameObject.SetActive(false);
					self_eff_up.gameObject.SetActive(false);
				}
							
	
				if (temp_isshow_vip == 0)
				{
					self_eff_up.localPosition = new Vector3(self_eff_up.localPosition.x, 236, self_eff_up.localPosition.z);
				}
				else if (temp_isshow_vip == 1)
				{
					self_eff_up.localPosition = new Vector3(self_eff_up.localPosition.x, 274, self_eff_up.localPosition.z);
				}
				else if (temp_isshow_vip == 2)
				{
					self_eff_up.localPosition = new Vector3(self_eff_up.localPosition.x, 300, self_eff_up.localPosition.z);
				}
			}	
			
			// Clears both flags so the redraw runs once per request.
			Const.isUpdateMyName = false;
			isUpdateMyName = false;
		}
	}

	/**
	 * 玩家升级进阶动画控制
	 * */
	public void UpdateLevelUpAni()
	{
		// Runs once per trigger: the reborn, level-up and task flags are all cleared at the end.
		if (player_manager.getPlayeInfo().is_showEff_sj 
		    || player_manager.getPlayeInfo().is_showEff_reborn || Const.isShowEff_RW)
		{
			// Reborn takes precedence over level-up. Each effect is instantiated on first use and
			// then reused, placed at the collider transform's local position.
			if (player_manager.getPlayeInfo().is_showEff_reborn)
			{
				if (eff_reborn_tran == null)
				{
					GameObject temp_manager = (GameObject)Instantiate(Z_Tools.LoadResourcesPrefab("Effect/SJ/Eff_Reborn")); 
					eff_reborn_tran = temp_manager.transform;
				}
				eff_reborn_tran.name = "Eff_Reborn";
				eff_reborn_tran.parent = myTransform;
				eff_reborn_tran.localPosition = new Vector3(collider_manager.myTransform.localPosition.x, 
				                                        collider_manager.myTransform.localPosition.y,
				                                        collider_manager.myTransform.localPosition.z);
				eff_reborn_tran.localScale = Vector3.one;
				eff_reborn_tran.localEulerAngles = Vector3.zero;

				Z_Eff_SJ temp_ani = eff_reborn_tran.GetComponent<Z_Eff_SJ>();
				temp_ani.ResetAni(player_manager.getPlayeInfo().is_showEff_sj, Const.isShowEff_RW, player_manager.getPlayeInfo().is_showEff_reborn);
			}
			else
			{
				if (eff_sj_tran == null)
				{
					GameObject temp_manager = (GameObject)Instantiate(Z_Tools.LoadResourcesPrefab("Effect/SJ/Eff_SJ")); 
					eff_sj_tran = temp_manager.transform;
				}
				eff_sj_tran.name = "Eff_SJ";
				eff_sj_tran.parent = myTransform;
				eff_sj_tran.localPosition = new Vector3(collider_manager.myTransform.localPosition.x, 
				                                        collider_manager.myTransform.localPosition.y,
				                                        collider_manager.myTransform.localPosition.z);
				eff_sj_tran.localScale = Vector3.one;
				eff_sj_tran.localEulerAngles = Vector3.zero;
				
				Z_Eff_SJ temp_ani = eff_sj_tran.GetComponent<Z_Eff_SJ>();
				temp_ani.ResetAni(player_manager.getPlayeInfo().is_showEff_sj, Const.isShowEff_RW, player_manager.getPlayeInfo().is_showEff_reborn);
				
				// Level-up text shows the stored score bonus, which is then zeroed so a later
				// level-up does not show it again.
				if (player_manager.getPlayeInfo().is_showEff_sj_wz)
				{
					//显示 经验加成 等文字
					if (eff_sj_wz_tran == null)
					{
						GameObject temp_sj = (GameObject)Instantiate(Z_Tools.LoadResourcesPrefab("UI/Tip/Tip_lv_up")); 
						eff_sj_wz_tran = temp_sj.transform;
					}
					eff_sj_wz_tran.localPosition = new Vector3(collider_manager.myTransform.localPosition.x, 
					                                           collider_manager.myTransform.localPosition.y,
					                                           collider_manager.myTransform.localPosition.z - 100);
					eff_sj_wz_tran.localEulerAngles = Vector3.zero;
					
					Z_Tip_LvUpWz temp_tip1 = eff_sj_wz_tran.GetComponent<Z_Tip_LvUpWz>();
					temp_tip1.Show(player_manager.getPlayeInfo().up_score);

					player_manager.getPlayeInfo().up_score = 0;
				}
				else if (Const.isShowEff_RW)
				{
					// Task-complete text uses its own tip prefab with a score of 0.
					if (eff_rw_wz_tran == null)
					{
						GameObject temp_rw = (GameObject)Instantiate(Z_Tools.LoadResourcesPrefab("UI/Tip/Tip_rw_up")); 
						eff_rw_wz_tran = temp_rw.transform;
					}
					eff_rw_wz_tran.localPosition = new Vector3(collider_manager.myTransform.localPosition.x, 
					                                           collider_manager.myTransform.localPosition.y,
					                                           collider_manager.myTransform.localPosition.z - 100);

					eff_rw_wz_tran.localEulerAngles = Vector3.zero;

					Z_Tip_LvUpWz temp_tip2 = eff_rw_wz_tran.GetComponent<Z_Tip_LvUpWz>();
					temp_tip2.Show(0);
				}
			}

			player_manager.getPlayeInfo().is_showEff_reborn = false;
			player_manager.getPlayeInfo().is_showEff_sj = false;
			Const.isShowEff_RW = false;
		}
	}

	/**
	 * 更新玩家的状态（移动，待机）
	 * */
	public void UpdatePlayerState(bool m_isSelf = true)
	{
		// isSelf follows the argument, except that the main player always stays self.
		if (isSelf != m_isSelf)
		{
			isSelf = m_isSelf;
			if (player_manager.Equals(Z_Player_Manager.getInstants()))
			{
				isSelf = true;
			}
		}
		
		// After a PK win, control stays off and shengli02 starts whenever no victory clip is
		// playing. While either victory clip plays, the rest of the update is skipped.
		if (isPKSucEnd)
		{
			Const.setGameActorControl(false);

			if (!animator_controller.IsPlayAnimByAniName("shengli01")
			    && !animator_controller.IsPlayAnimByAniName("shengli02"))
			{
				animator_controller.PlayAni("shengli02");
			}
		}

		if (animator_controller.IsPlayAnimByAniName("shengli01") || animator_controller.IsPlayAnimByAniName("shengli02"))
		{
			return;
		}

		

		//动画状态机
		animator_controller.SetHeight(player_manager.getForceManager().myTransform.localPosition.y);
		//状态切换
		if (player_manager.getForceManager().getJumpState() > 0 && isSkillScene == false)
		{
			//上升
			if (player_manager.getForceManager().getJumpState() == 3)
			{
				// Jump states 3, 5 and 6 map to air-up (9), air-down (10) and fall (11). Landing
				// clears the jump state, so the fall is entered only once.
				ChangePlayerState(9,0,string.Empty,-1);
			}
			//下降
			else if (player_manager.getForceManager().getJumpState() == 5)
			{
				ChangePlayerState(10,0,string.Empty,-1);
			}
			//到达地面
			else if (player_manager.getForceManager().getJumpState() == 6)
			{
				ChangePlayerState(11,0,string.Empty,-1);
				player_manager.getForceManager().clearJumpState();
			}

			// These three move ids show the body collider again and then hide it.
			if (player_manager.getForceManager().currentMoveID == 8886 || player_manager.getForceManager().currentMoveID == 8887 || player_manager.getForceManager().currentMoveID == 8888)
			{
				collider_manager.StartToShowBodyCollider();
				collider_manager.HideBodyCollider();
			}
		}

		

		// Replays the buffered skill on the first stand or move frame within 0.5 s, then returns
		// so the replay's state change stands for this frame. An older entry is dropped.
		temp_skill_pressed_time += Time.deltaTime;
		//技能按键缓冲
		if (player_manager.playerState == Z_Player_Manager.PLAYER_STATE_0_STAND
		    || player_manager.playerState == Z_Player_Manager.PLAYER_STATE_1_MOVE)
		{
			if (temp_skill_pressed_time < temp_skill_pressed_Maxtime)
			{
				if (temp_skill_pressed.Count > 0)
				{
					SkillOnClick(temp_skill_pressed[0]);
					temp_skill_pressed_time = temp_skill_pressed_Maxtime;
					temp_skill_pressed.Clear();
					return;
				}
				
			}
			else
			{
				temp_skill_pressed.Clear();
			}
		}

		
		
		// Stand and move: the body collider is shown once stand01 or walk01 plays.
		if (player_manager.playerState == Z_Player_Manager.PLAYER_STATE_0_STAND
		    || player_manager.playerState == Z_Player_Manager.PLAYER_STATE_1_MOVE)
		{
			//PrefabPool与update差一帧问题
			if (animator_controller.IsPlayAnimByAniName("stand01")
			    || animator_controller.IsPlayAnimByAniName("walk01") )
			{
				collider_manager.StartToShowBodyCollider();
				collider_manager.ClearGeDangEff();
			}
			
			// 15 is the four direction bits 1, 2, 4 and 8 that playerUpdate_Press presses. An AI
			// walks while its walk clip or special state 1 plays.
			if (m_isSelf && (player_keymanager.isKeyPressed(15)
				|| (player_manager.isAI && (animator_controller.IsPlayAnimByAniName("walk01")
				                            || player_manager.playerSpecialState == 1))))
			{
				// BUFF_SPECIAL_STATE_536870912 blocks movement.
				if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_536870912) != 0)
				{
					return;
				}
				
				// After 0.3 s without attack or skill input, movement waits for a walk clip;
				// sooner than that, isClient true moves at once.
				if (isSelf && is_can_move_control > can_move_total_time)
				{
					playerMoveControlUpdata();
					move(player_manager.playerState_Flag, false);
				}
				else
				{
					playerMoveControlUpdata();
					move(player_manager.playerState_Flag, true);	
				}
				
			}
			else if (m_isSelf == false && player_manager.playerState == Z_Player_Manager.PLAYER_STATE_1_MOVE
			         || (player_manager.isAI && animator_controller.IsPlayAnimByAniName("walk01")))
			{
				// Remote copies keep moving while their state is move.
				if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_536870912) != 0)
				{
					return;
				}

				if (isSelf && is_can_move_control > can_move_total_time)
				{
					playerMoveControlUpdata();
					move(player_manager.playerState_Flag, false);
				}
				else
				{
					playerMoveControlUpdata();
					move(player_manager.playerState_Flag,true);	
				}
			}
			else
			{
				// With no direction held and no recent attack or skill input, the local player
				// drops back to stand.
				if (isSelf && is_can_move_control > can_move_total_time)
				{
					ChangePlayerState(Z_Player_Manager.PLAYER_STATE_0_STAND,0,string.Empty,-1);
				}
			}
			
			if (dao_guang_controller != null)
			{
				dao_guang_controller.HideTrail();
			}

			// With no trail shown, the pressed skill or attack bit is turned into a state.
			PlayerStandUpdata();
		}
		else if (player_manager.playerState == Z_Player_Manager.PLAYER_STATE_4_MOVEINSTANT)
		{

		}
		else if (player_manager.playerState == Z_Player_Manager.PLAYER_STATE_5_ATTACK)
		{
			// Attack state runs the combo logic each frame.
			NormalAttackLogic();	
		}
		else if (player_manager.playerState == Z_Player_Manager.PLAYER_STATE_17_PICK)
		{
			// Pick-up lasts one update and then returns to stand.
			ChangePlayerState(0,0,string.Empty,-1);
		}
		else if (player_manager.playerState == Z_Player_Manager.PLAYER_STATE_6_HIT)
		{
			// Once the hit clip has been seen and it stops, stand plays unless the character is
			// lying. From frame 3 animation delay is on, after 80% of the clip the animator goes
			// to stand, death switches to 7, and a visible stand01 ends the state.
			if (play_current_state_ani)
			{	
				if (!animator_controller.IsPlayAnim(Z_Player_Manager.PLAYER_STATE_6_HIT, animator_controller.Body_Animator.GetInteger("substate")))
				{
					//如果落地时识别角色为落地悬停状态，不切换状态。
					if(!animator_controller.IsPlayAnimByAniName("Lying"))
					{
						animator_controller.SetPlayerAnimState(Z_Player_Manager.PLAYER_STATE_0_STAND,0);
						animator_controller.PlayAni("stand01");
					}
					
				}
				
				
				if (animator_controller.currentAnimationFrame >= 3)
				{
					animator_controller.isDelayAnim=true;
				}
				
				if (animator_controller.anim_time > 0.8f)
				{
					animator_controller.SetPlayerAnimState(Z_Player_Manager.PLAYER_STATE_0_STAND,0);
				}
				
				if (collider_manager.isDead)
				{
					ChangePlayerState(7,0,string.Empty,-1);
				}
			    
			    if (animator_controller.IsPlayAnimByAniName("stand01"))
			    {
				  	ChangePlayerState(0,0,string.Empty,-1);
			    }
				
			}

			// Marks the hit clip as seen, so the block above runs from the next frame.
			if (animator_controller.IsPlayAnim(Z_Player_Manager.PLAYER_STATE_6_HIT, animator_controller.Body_Animator.GetInteger("substate")))
			{
				play_current_state_ani = true;
			}

			
		}
		else if (player_manager.playerState == 101 
		    	|| player_manager.playerState == 102 
		    	|| player_manager.playerState == 103 
		    	|| player_manager.playerState == 104 
		    	|| player_manager.playerState == 105 
		    	|| player_manager.playerState == 106 
		    	|| player_manager.playerState == 107
		    	|| player_manager.playerState == 108
		    	|| player_manager.playerState == 109
		    	|| player_manager.playerState == 110
		    	|| player_manager.playerState == 111
		    	|| player_manager.playerState == 112
		    	|| player_manager.playerState == 113
		    	|| player_manager.playerState == 114
		    	|| player_manager.playerState == 115
		    	|| player_manager.playerState == 116
		    	|| player_manager.playerState == 117
		    	|| player_manager.playerState == 118
		    	|| player_manager.playerState == 119
		    	|| player_manager.playerState == 120
			   	|| player_manager.playerState == 198
			   	|| player_manager.playerState == 199
				|| player_manager.playerState == 79
		    )
		{
			// Skill states still read pressed skill bits, so a skill can chain through
			// isCanChangeAttack, then run the skill's frame actions.
			PlayerStandUpdata();
			SkillLogic();
		}
		else if (player_manager.playerState == Z_Player_Manager.PLAYER_STATE_11_FALL_GROUND)
		{
			// The fall ends once the animator reaches stand01; the body collider is hidden at that
			// point.
			if (animator_controller.currentStateInfo.IsName("stand01"))
			{
				//不显示模型
				collider_manager.HideBodyCollider();
				ChangePlayerState(0,0,string.Empty,-1);
			}
		}
		else if (player_manager.playerState == 7)
		{
		    // Dead: the dead clip is forced unless lying or dead already plays.
		    if (!animator_controller.IsPlayAnimByAniName("Lying")
				&& !animator_controller.IsPlayAnimByAniName("dead"))
		    {
			   animator_controller.PlayAni("dead");
		    }

			if (animator_controller.IsPlayAnimByAniName("Lying") || animator_controller.IsPlayAnimByAniName("dead")) //死亡动作有受打断情况
			{
				//死亡动作播放时禁止控制
				if (isSelf && BattleZoneManager.getInstants().isServerMode == 0
					&& !player_manager.isAPC)
				{
					// The local player loses control during the death clip in server mode 0,
					// unless it is an APC.
					Const.setGameActorControl(false);
				}
			}
			


			//死亡模式的处理
			if (collider_manager.obj_type == Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_BattleSelfPlayer || collider_manager.obj_type == Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_Player )
			{
				// Players outside mode 3 and outside isFututa get the reborn dialog once: a cancel
				// sets isShowRebornBtn, and ShowReborn clears isCanRebornUI.
				if (BattleZoneManager.getInstants().isServerMode != 3 && G_GameDataCentre.isFututa == false)
				{
					if (isShowRebornBtn)
					{
						isCanRebornUI = false;
					}
					
					if (isCanRebornUI && player_manager.isAPC == false)
					{
						ShowReborn();
					}
					
				}
			}
				
			
		}
		else if (player_manager.playerState == 77)
		{
			// Lying (77) and get-up (80) both end when stand01 plays.
			if (animator_controller.IsPlayAnimByAniName("stand01"))
			{
				ChangePlayerState(0,0,string.Empty,-1);
			}
		}
		else if (player_manager.playerState == 78)
		{
			// While the guard clip plays, the guard effect is kept, and any key press clears the
			// temporary guard state.
			if (animator_controller.IsPlayAnimByAniName("gedang"))
			{
				collider_manager.IsHaveGangDangEff();

				if (player_keymanager.isAnyKeyPressed())
				{
					player_manager.ClearTempStateGeDang();
				}

				animator_controller.SetRape(0);
			}
			
		}
		else if (player_manager.playerState == 80)
		{
			if (animator_controller.IsPlayAnimByAniName("stand01"))
			{
				ChangePlayerState(0,0,string.Empty,-1);
			}
		}

		// Clip-driven overrides run after the state branches: a lying clip outside death forces
		// state 77.
		if (player_manager.playerState != 7
		    && animator_controller.IsPlayAnimByAniName("Lying"))
		{
			ChangePlayerState(77,0,string.Empty,-1);
		}
		else if (animator_controller.IsPlayAnimByAniName("GetUp"))
		{
			// Get-up switches to stand after 90% of its clip and to state 80 before that. It adds
			// temporary state 291 to the player's own id unless BUFF_SPECIAL_STATE_268435456 is
			// set; in that case the facing and special updates below are skipped this frame.
			if (animator_controller.anim_time > 0.9f)
			{
				ChangePlayerState(0,0,string.Empty,-1);
			}
			else
			{
				ChangePlayerState(80,0,string.Empty,-1);
			}
		
		    if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_268435456) != 0)
		    {
			    return;
		    }

			player_manager.AddTempState(player_manager.getU_id(),Z_Buff_Type.BUFF_SPECIAL_STATE_291);//起身无敌
		}
		else if (animator_controller.IsPlayAnimByAniName("gedang")
		         && player_manager.playerState != 79 && !isSkillScene)
		{
			// A guard clip outside the counter state and outside skill scenes holds only while
			// temp state 41 exists, otherwise the fighter returns to stand.
			if(player_manager.isHaveThisStateInTempInfoList(Z_Buff_Type.BUFF_SPECIAL_STATE_41)){
				collider_manager.IsHaveGangDangEff();
			}else{
				ChangePlayerState(0,0,string.Empty,-1);
			}
		}

		UpdateDirection();

		UpdatePlayerSpecialState();
	}

	
	/**
	 * 玩家特殊动作的更新（玩家与怪物转圈战斗中）
	 * */
	public void UpdatePlayerSpecialState()
	{
		//转圈战斗
		if (player_manager.playerSpecialState == 1)
		{
			// During special state 1, SetRape is 0 while zhuanquan plays and 1 otherwise.
			if (animator_controller.IsPlayAnimByAniName("zhuanquan"))
			{
				animator_controller.SetRape(0);
			}
			else
			{
				animator_controller.SetRape(1);
			}
		}
	}

	/**
	 * 角色方向变换控制
	 * */
	public void UpdateDirection()
	{
		// Special state 1 and skill scenes force facing right (0).
		if (player_manager.playerSpecialState == 1)
		{
			player_manager.direction = 0;
		}
		if (isSkillScene)
		{
			player_manager.direction = 0;
		}

		// Facing left (1) uses negative scale on all axes plus 180° about y and z. Unity scales
		// first, then rotates z then y, so (x, y, z) becomes (-x, -y, -z), then (x, y, -z), then
		// (-x, y, z): a mirror along x only.
		if (player_manager.direction == 1)
		{
			if (name_tran != null)
			{
				//方向控制
				name_tran.localScale = new Vector3(-1f*Mathf.Abs(name_tran.localScale.x), name_tran.localScale.y, name_tran.localScale.z);
			}

			// The name plate's x scale is flipped too so it mirrors with the body; the spotlight
			// is turned to match.
			transform.localScale = new Vector3(-1f*Mathf.Abs(transform.localScale.x), 
			                                   -1f*Mathf.Abs(transform.localScale.y), 
			                                   -1f*Mathf.Abs(transform.localScale.z));

			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,
			                                         180f, 180f);

			if (Spotlight_tran != null)
			{
				Spotlight_tran.localEulerAngles = new Vector3(270, 0, 0);
			}
		}
		else if (player_manager.direction == 0)
		{
			if (name_tran != null)
			{
				//方向控制
				name_tran.localScale = new Vector3(Mathf.Abs(name_tran.localScale.x), name_tran.localScale.y, name_tran.localScale.z);
			}

			// Facing right (0) restores positive scale and zero y and z rotation.
			transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), 
			                                   Mathf.Abs(transform.localScale.y), 
			                                   Mathf.Abs(transform.localScale.z));

			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,
			                                         0, 0);

			if (Spotlight_tran != null)
			{
				Spotlight_tran.localEulerAngles = new Vector3(90, 0, 0);
			}
		}
	}

	/**
	 * 当前技能是否结束（玩家选择点击和连点器共用）
	 * */
	public bool IsSkillEnd()
	{
		// A skill counts as ended only in stand. Move or any other state returns false.
		if (player_manager.playerState == Z_Player_Manager.PLAYER_STATE_0_STAND)
		{
			return true;
		}
		
		return false;
	}
	/**
	 * 是否有足够sp释放技能
	 * */
	public bool isHaveSPneed(){

		// Skill_cost_list holds [needs SP flag, cost]. The transfer level gives a percent cut:
		// cost 50 with cut 20 becomes 50 * 80 / 100 = 40, using integer math and floored at 0.
		int state = (int)player_manager.current_skill_main.Skill_cost_list[0];
		int spCost = (int)player_manager.current_skill_main.Skill_cost_list[1];
		//当前转职升级对技能技力消耗的减少
		int cutRate = Tupo_Data_Control.getInstance().getCutSPNumByID(this.player_manager.getPlayeInfo().getZhuanzhi_num());
		if(cutRate > 0){
			spCost = spCost * (100-cutRate)/100;
			if (spCost <= 0)
			{
				spCost = 0;	
			}
		}
		// Fails only when the flag is 1 and current SP is below the cut cost.
		if (state == 1 && player_manager.GetCurrentSp() < spCost)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Same SP test as isHaveSPneed, for a given skill instead of current_skill_main.
	/// </summary>
	public bool isHaveSPneedBySkillMain(Z_Skill_Main skill){
		
		int state = (int)skill.Skill_cost_list[0];
		int spCost = (int)skill.Skill_cost_list[1];
		//当前转职升级对技能技力消耗的减少
		int cutRate = Tupo_Data_Control.getInstance().getCutSPNumByID(this.player_manager.getPlayeInfo().getZhuanzhi_num());
		if(cutRate > 0){
			spCost = spCost * (100-cutRate)/100;
			if (spCost <= 0)
			{
				spCost = 0;	
			}
		}
		if (state == 1 && player_manager.GetCurrentSp() < spCost)
		{
			return false;
		}
		
		return true;

	}


	/**
	 *  普通攻击逻辑分支
	 * */
	public void NormalAttackLogic()
	{
		// Special states 2097152 and 8388608, special state 1, hit and skill states all stop the
		// combo logic.
		if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_2097152) != 0)
		{
			return;
		}
		if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_8388608) != 0)
		{
			return;
		}

		if (player_manager.playerSpecialState == 1)
		{

			return;
		}

		if (player_manager.playerState == Z_Player_Manager.PLAYER_STATE_6_HIT
			|| player_manager.playerState >= 101) //播放技能动作时，不进行连击检测判性
		{
			return;
		}
		
		// Read from the animator before the per-clip checks.
		int current_frame = 0;
		current_frame = animator_controller.currentAnimationFrame;

		//战斗中角色进行第一次点击攻击，触发新手引导（进攻一次）
		C_NewbieGuideManager.gongjijinxing();

		// Each attack clip sets the index the next step is launched with, and loads that move's
		// data when the id modulo 10000 differs.
		if (animator_controller.IsPlayAnimByAniName("AttackStates.attack01"))
		{
			normal_attack_index = 1;
			current_frame = animator_controller.currentAnimationFrame;
			if (attack_skill_main == null || attack_skill_main.GetID()%10000 != 1)
			{
				attack_skill_main = player_manager.getSkillManager().GetPlayerNormalAttBySubState(1);
				attack_skill_main.ResetAllSkillAct();
			}
			
			normal_anim_str = "AttackStates.attack01";
			// The next step is allowed once isCanChangeAttack is open or 80% of the clip has
			// played, and only if the press was latched or A is held.
			if (isCanChangeAttack || animator_controller.anim_time > 0.8f)
			{
				if (isNormalPressed || player_keymanager.isKeyPressed(16))
				{
					isNormalPressed = false;
					ChangePlayerState(Z_Player_Manager.PLAYER_STATE_5_ATTACK,normal_attack_index,string.Empty,-1);
				}
			}
		}

		else if (animator_controller.IsPlayAnimByAniName("AttackStates.attack02"))
		{
			normal_attack_index = 2;
			current_frame = animator_controller.currentAnimationFrame;
			if (attack_skill_main == null || attack_skill_main.GetID()%10000 != 2)
			{
				attack_skill_main = player_manager.getSkillManager().GetPlayerNormalAttBySubState(2);
				attack_skill_main.ResetAllSkillAct();
			}
			normal_anim_str = "AttackStates.attack02";
			if (isCanChangeAttack || animator_controller.anim_time > 0.8f)
			{
				if (isNormalPressed || player_keymanager.isKeyPressed(16))
				{
					isNormalPressed = false;
					ChangePlayerState(Z_Player_Manager.PLAYER_STATE_5_ATTACK,normal_attack_index,string.Empty,-1);
				}
			}
		}

		else if (animator_controller.IsPlayAnimByAniName("AttackStates.attack03"))
		{
			normal_attack_index = 3;
			current_frame = animator_controller.currentAnimationFrame;
			if (attack_skill_main == null || attack_skill_main.GetID()%10000 != 3)
			{
				attack_skill_main = player_manager.getSkillManager().GetPlayerNormalAttBySubState(3);
				attack_skill_main.ResetAllSkillAct();
			}
			
			normal_anim_str = "AttackStates.attack03";
			if (isCanChangeAttack || animator_controller.anim_time > 0.8f)
			{
				if (isNormalPressed || player_keymanager.isKeyPressed(16))
				{
					isNormalPressed = false;
					ChangePlayerState(Z_Player_Manager.PLAYER_STATE_5_ATTACK,normal_attack_index,string.Empty,-1);
				}
			}
		}

		else if (animator_controller.IsPlayAnimByAniName("AttackStates.attack04"))
		{
			normal_attack_index = 4;
			current_frame = animator_controller.currentAnimationFrame;
			if (attack_skill_main == null || attack_skill_main.GetID()%10000 != 4)
			{
				attack_skill_main = player_manager.getSkillManager().GetPlayerNormalAttBySubState(4);
				attack_skill_main.ResetAllSkillAct();
			}
			normal_anim_str = "AttackStates.attack04";
			if (isCanChangeAttack || animator_controller.anim_time > 0.8f)
			{
				if (isNormalPressed || player_keymanager.isKeyPressed(16))
				{
					isNormalPressed = false;
					ChangePlayerState(Z_Player_Manager.PLAYER_STATE_5_ATTACK,normal_attack_index,string.Empty,-1);
				}
			}
		}

		else if (animator_controller.IsPlayAnimByAniName("AttackStates.attack05"))
		{
			normal_attack_index = 5;
			// The XSS profession has five steps: after attack05 the index is 0 and the combo
			// restarts. Other professions restart after attack06.
			if (player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_XSS)
			{
				normal_attack_index = 0;
			}
			current_frame = animator_controller.currentAnimationFrame;
			if (attack_skill_main == null || attack_skill_main.GetID()%10000 != 5)
			{
				attack_skill_main = player_manager.getSkillManager().GetPlayerNormalAttBySubState(5);
				attack_skill_main.ResetAllSkillAct();
			}
			
			normal_anim_str = "AttackStates.attack05";
			if (isCanChangeAttack || animator_controller.anim_time > 0.8f)
			{
				if (isNormalPressed || player_keymanager.isKeyPressed(16))
				{
					isNormalPressed = false;
					ChangePlayerState(Z_Player_Manager.PLAYER_STATE_5_ATTACK,normal_attack_index,string.Empty,-1);
				}
			}
		}

		else if (animator_controller.IsPlayAnimByAniName("AttackStates.attack06"))
		{
			normal_attack_index = 0;
			current_frame = animator_controller.currentAnimationFrame;
			if (attack_skill_main == null || attack_skill_main.GetID()%10000 != 6)
			{
				attack_skill_main = player_manager.getSkillManager().GetPlayerNormalAttBySubState(6);
				attack_skill_main.ResetAllSkillAct();
			}
			normal_anim_str = "AttackStates.attack06";
			if (isCanChangeAttack || animator_controller.anim_time > 0.8f)
			{
				if (isNormalPressed || player_keymanager.isKeyPressed(16))
				{
					isNormalPressed = false;
					ChangePlayerState(Z_Player_Manager.PLAYER_STATE_5_ATTACK,normal_attack_index,string.Empty,-1);
				}
			}
		}


		// The per-frame part waits until the state's first pass has run.
		if (play_current_state_ani)
		{
			//连击点击
			if (animator_controller.IsPlayAnimByAniName(normal_anim_str)
			    && count_normal_time > Time.deltaTime)
			{
				// && binds tighter than ||. The test reads (a direction key during the open
				// window) or more than 90% of the clip played, and it also needs count_normal_time
				// above one frame.
				if ((player_keymanager.isKeyPressed(1) || player_keymanager.isKeyPressed(2)
				     || player_keymanager.isKeyPressed(4) 
				     || player_keymanager.isKeyPressed(8))
				    && isCanChangeAttack || animator_controller.anim_time > 0.9f)
				{
					// Ends every act of moves 1 to 4 and clears their hit marks. A local fighter
					// still holding A only replays stand01, without a state change.
					for (int i=1;i<5;i++)
					{
						Z_Skill_Main tempskillmain = player_manager.getSkillManager().GetPlayerNormalAttBySubState(i);
						
						foreach (Z_Skill_Act skillact in tempskillmain.GetSkillActList())
						{
							EndSkillAct(skillact,true);
							collider_manager.isHitSomeBody = false;

						}
					}

					if (collider_manager.obj_type != Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_BattleClientPlayer && !player_keymanager.isKeyPressed(16))
					{
						ChangePlayerState(Z_Player_Manager.PLAYER_STATE_0_STAND,0,string.Empty,-1);
					}
					animator_controller.PlayAni("stand01");
					return;
				}
			}
				
			// Ends the attack when A is up and has been released for more than 2 s, or the clip is
			// past 90%.
			count_normal_time += Time.deltaTime;

			//A键点击连击
			if (collider_manager.obj_type != Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_BattleClientPlayer)
			{
				if (player_keymanager.isKeyPressed(16) == false 
				    && (player_keymanager.press_up_time_count_key_a > 2f
				    || animator_controller.anim_time > 0.9f))
				{
					ChangePlayerState(Z_Player_Manager.PLAYER_STATE_0_STAND,0,string.Empty,-1);
				}
			}
		
			// Opens each act from its first frame up to 5 frames past its last, so a skipped frame
			// still triggers it. An opened act is ended once the frame passes its last frame.
			if (attack_skill_main != null)
			{
			    foreach (Z_Skill_Act skillact in attack_skill_main.GetSkillActList())
			    {
				    //处理逻辑
				    if (skillact.isAct == false && current_frame >= (int)skillact.frame_id_list[0]
				        && current_frame <= (int)skillact.frame_id_list[1] + 5)
				    {
					    StartSkillAct(skillact,current_frame,attack_skill_main.GetCurrentLV());
				    }
	
				    //结束普通攻击
				    if (skillact.isAct == true && skillact.isEnd == false 
				        && current_frame > (int)skillact.frame_id_list[1])
				    {
						EndSkillAct(skillact,true);
 					}
			    }
			}

		}
		// Set here so the next call runs the per-frame part.
		play_current_state_ani = true;
	}

	/**
	 * 技能逻辑
	 * */
	public void SkillLogic()
	{

		// Special states 1048576 and 8388608 freeze skill logic.
		if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_1048576) != 0)
		{
			return;
		}
		if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_8388608) != 0)
		{
			return;
		}
		
		// When the state's clip is first seen, SetRape is 0 and the per-frame part starts.
		if (animator_controller.IsPlayAnim(player_manager.playerState, 0))
		{
			animator_controller.SetRape(0);
			play_current_state_ani = true;
		}

		int current_frame = 0;
		// A skill in progress keeps the movement timer at 0, so movement right after a skill does
		// not wait for a walk clip.
		is_can_move_control = 0;

		if (play_current_state_ani)
		{
			normal_attack_index = 0;
			attack_skill_main = null;

			// Normal-attack data is dropped, since a skill uses current_skill_main.
			if (player_manager.current_skill_main == null)
			{
				Z_Tools.DebugLogError("current_skill_main is null", null);
				return;
			}



			current_frame = animator_controller.currentAnimationFrame;
			// When the clip no longer matches the state and at least a frame has passed, the skill
			// ends. Its acts are closed with special-state clearing, any state that frame action 7
			// set is cleared, and all skills are reset.
			if (animator_controller.IsPlayAnim(player_manager.playerState, 0) == false 
			    && count_skill_time > Time.deltaTime)
			{
				count_skill_time = 0;
				ChangePlayerState(Z_Player_Manager.PLAYER_STATE_0_STAND,0,string.Empty,-1);
				foreach (Z_Skill_Act skillact in player_manager.current_skill_main.GetSkillActList())
				{
					EndSkillAct(skillact,true);
					collider_manager.isHitSomeBody = false;
				}

				if (isSkill8Ti)
				{
					player_manager.getPlayer_fight_battleValue().ClearSpecialState(Z_Buff_Type.BUFF_SPECIAL_STATE_268435456);
					isSkill8Ti = false;
				}

				player_manager.getSkillManager().ResetAllSkillMain();
				
				return;
			}




			count_skill_time += Time.deltaTime;



			// Acts run in list order each frame.
			foreach (Z_Skill_Act skillact in player_manager.current_skill_main.GetSkillActList())
			{
				
				bool isExcuteClause = true;
				int playerZhuanzhiLv = player_manager.getPlayeInfo().getZhuanzhi_num();
				// An act with need_zhuanzhi_num 999 runs at any transfer level; any other value
				// runs only at exactly that level.
				if(skillact.need_zhuanzhi_num == 999 || skillact.need_zhuanzhi_num == playerZhuanzhiLv){
					isExcuteClause = true;
				}else{
					isExcuteClause = false;
				}

				if(isExcuteClause){
					// Unlike normal attacks there is no late-start margin. An act opens at its
					// first frame and ends at its last, inclusive.
					if (skillact.isAct == false && current_frame >= (int)skillact.frame_id_list[0])
					{
						StartSkillAct(skillact,current_frame,player_manager.current_skill_main.GetCurrentLV());
					}
					if (skillact.isAct == true && skillact.isEnd == false && current_frame >= (int)skillact.frame_id_list[1])
					{
						EndSkillAct(skillact,true);
					}
				}
			}
		}
	}

	/**
	 * 单个技能动作开始
	 * */
	public void StartSkillAct(Z_Skill_Act act, int current_frame, int current_skill_lv)
	{
	  
		// Runs every frame while the act is open (isAct false). Each code in frame_action_list is
		// a behaviour reading its own positions in frame_params_list; most codes close the act at
		// once by setting isAct.
		foreach (int frame_id in act.frame_action_list)
		{
			//碰撞1
			if (frame_id == 1)
			{
				// Code 1, attack box: while a box is shown and no forced delay runs, collider_time
				// grows. At collider_pertime the box hides and collider_time goes back to 0, and
				// after collider_max_count boxes the act closes.
				if (collider_manager.IsShowAttackCollider() && animator_controller.isDelayAnimForce == false)
				{
					act.collider_time += Time.deltaTime;
					
					if (act.collider_time >= act.collider_pertime)
					{
						act.collider_time = 0;
						
						collider_manager.HideAllAttackCollider();
						
						if (act.collider_count >= act.collider_max_count)
						{
							act.collider_count = 0;
							act.isAct = true;
							return;
						}
					}
				}
				
				// At or past the act's last frame the box hides; if every box was used, the count
				// resets and the act closes.
				if (current_frame >= (int)act.frame_id_list[1])
				{
					collider_manager.HideAllAttackCollider();
					
					if (act.collider_count >= act.collider_max_count)
					{
						act.collider_count = 0;
						act.isAct = true;
						return;
					}
				}
				
				
				// A box appears on each listed frame when none is shown and collider_time is 0.
				// collider_time only grows while a box shows and resets when it hides, so each
				// listed frame gets one box.
				foreach (int frame_id_Part in act.GetColliderShowFrameList())
				{
					if (current_frame >= frame_id_Part
					    
					    && collider_manager.IsShowAttackCollider() == false && act.collider_time == 0)
					{
						collider_manager.isHitSomeBody = false;
						act.collider_count ++;
						act.collider_time = 0;
						
						
						// Teach levels double the box's third size value.
						int guideIsTeachLevel = 1;
						
						if (G_GameDataCentre.IsTeachLevel())
						{
							guideIsTeachLevel = 2;
						}
						
						// Params 4–9 give the box centre (distance, height, z) and its size.
						float distance = (int)act.frame_params_list[4];
						float height = (int)act.frame_params_list[5];
						float center_z = (int)act.frame_params_list[6];
						float scale_z = (int)act.frame_params_list[7];
						float scale_y = (int)act.frame_params_list[8];
						float scaleXZ = (int)act.frame_params_list[9]*guideIsTeachLevel;
						
						Vector3 post = new Vector3(distance,height,center_z);
						Vector3 sca = new Vector3(scale_z,scale_y,scaleXZ);
						
						// An act id below 10 modulo 1000000 is a plain attack box. Any other act
						// is a skill box with its own damage pair.
						if (act.data.getActid()%1000000 < 10)
						{
							collider_manager.ShowAttackCollider(post, sca, Z_Collider_Info.Collider_Kind.Collider_Kind_Attack);
						}
						else
						{
							// Attack = s1s2[0] * param 0 / 10000 and crit = s1s2[1] + param 1.
							// With [100, 0] and params 120 and 5, that gives 1.2 and 5.
							int line_atk = (int)current_skill_main_s1s2[0] * (int)act.frame_params_list[0];
							float atk = line_atk/10000f;
							float crt = (int)current_skill_main_s1s2[1] + (int)act.frame_params_list[1];
							collider_manager.SetS1S2(atk, crt);
							collider_manager.ShowAttackCollider(post, sca, Z_Collider_Info.Collider_Kind.Collider_Kind_Skill);
						}
						
						
					}
				}
			}

			//Buff类型招式逻辑
			if (frame_id == 2)
			{
				// Code 2, buff: param 0 picks the target, param 1 the state, param 2 the percent
				// chance. The act closes on its first frame.
				act.isAct = true;

				int target_type = (int)act.frame_params_list[0];
                int buff_state = (int)act.frame_params_list[1];
				int probability = (int)act.frame_params_list[2];

				//随机计算
				int random = UnityEngine.Random.Range(0, 100);
				bool isSetState = false;
				// Random.Range(0, 100) gives 0–99, so a chance p passes for p + 1 of the 100
				// values: 30 gives 31%, and 0 still passes 1 time in 100.
				if (probability >= random)
				{
					isSetState = true;
				}
				else
				{
					isSetState = false;
				}

				// Target 0 is self, with no chance roll. Target 1 queues the state for enemies
				// that get hit, if the roll passes. Target 2 queues it for the same team and also
				// applies it to self, with no roll.
				if (target_type == 0)
				{
					player_manager.AddTempStateInfo(player_manager.getU_id(),buff_state, current_skill_lv);
				}
				else if (target_type == 1)
				{
					if (isSetState)
					{
						ArrayList temp_list = new ArrayList();
						temp_list.Add(buff_state);
						temp_list.Add(current_skill_lv);
						collider_manager.SetTempAddStateList(temp_list);
					}
				}
				else if (target_type == 2)
				{
					ArrayList temp_list = new ArrayList();
					temp_list.Add(buff_state);
					temp_list.Add(current_skill_lv);
					collider_manager.SetTempAddSameTeamStateList(temp_list);
					player_manager.AddTempStateInfo(player_manager.getU_id(),buff_state, current_skill_lv);
				}
                
			}

		    //位移控制
			if (frame_id == 3)
			{
				// Code 3, movement: sets the collider's move physics and hit animation type each
				// frame until a hit registers, then closes.
				int move_id = (int)act.frame_params_list[0];
				int hit_anim_1 = (int)act.frame_params_list[1];
				Z_Moving temp_move = new Z_Moving(move_id);
				
				collider_manager.SetPhysicState(temp_move);		

				collider_manager.SetHitAnimType(hit_anim_1);
				
				if (collider_manager.IsHit())
				{
					act.isAct =true;
					
				}
			}

			//设置打击价差数值
			if (frame_id == 4)
			{
				act.isAct =true;
				
				int temp_spa2 = (int)act.frame_params_list[0];
				
				collider_manager.SetTempSpa2(temp_spa2);
				
			}

			//震动数值
			if (frame_id == 5)
			{
				act.isAct =true;
				
				int temp_vib = (int)act.frame_params_list[0];
				
				collider_manager.SetVibrationNum(temp_vib);
				
			}
			
			if (frame_id == 6)
			{
				// Code 6: force-moves using the key state captured at the click and the current
				// facing.
				int temp_key_state = (int)act.frame_params_list[0];
				player_manager.getForceManager().setForceMoveWithKey(temp_key_state, player_manager.direction, 0,
				                                                     false, string.Empty, false, click_skill_keystate);
				
				act.isAct = true;
			}
			
			if (frame_id == 7)
			{
				// Code 7, special state: type 0 sets 134217728, and type 1 sets 268435456 and
				// records isSkill8Ti unless dying. It stays open until the last frame, so the
				// state is set again each frame.
				int temp_special_tx = (int)act.frame_params_list[0];
				
				if (temp_special_tx == 0)
				{
					player_manager.getPlayer_fight_battleValue().SetSpecialState(Z_Buff_Type.BUFF_SPECIAL_STATE_134217728);
				}
				else if (temp_special_tx == 1)
				{
					if (collider_manager.isStartDead == false)
					{
						player_manager.getPlayer_fight_battleValue().SetSpecialState(Z_Buff_Type.BUFF_SPECIAL_STATE_268435456);

						isSkill8Ti = true;
					}
					else
					{
						act.isAct = true;
					}
				}
				
				if (current_frame >= (int)act.frame_id_list[1])
				{
					act.isAct = true;
				}
				
			}

			//发射子弹
			if (frame_id == 8)
			{
				act.isAct = true;
					
				// Code 8, bullet: param 0 is the bullet id. When a second id exists it is used
				// while facing left.
				int effectid1 = (int)act.frame_params_list[0];
				if(act.frame_params_list.Count >1){
					if(player_manager.direction != 0){
							effectid1 = (int)act.frame_params_list[1];					
					}					
				}
				CreatBullet(effectid1, current_skill_lv);
			}

			if (frame_id == 9)
			{
				
				// Code 9, timing, all times in ms: type 1 delays own animation, type 2 does
				// nothing.
				int timer_type = (int)act.frame_params_list[0];
				float hitFrame = (int)act.frame_params_list[1];
				int hitAniType = (int)act.frame_params_list[2];
                float enemyHitFrame = (int)act.frame_params_list[3];
			    float goBackTime= (int)act.frame_params_list[4];

				if (timer_type == 1)
				{

					animator_controller.SetDelayAnim(hitFrame/1000f);
					animator_controller.isDelayAnim = true;

					act.isAct = true;
				}
				else if (timer_type == 2)
				{
					act.isAct = true;
				}
				else if (timer_type==3)
				{
					// Type 3 sets the enemy delay every frame. On the first frame a hit lands it
					// also freezes own animation and force for hitFrame ms, and it stays open to
					// the last frame.
					collider_manager.SetEnemyDelayTime(enemyHitFrame/1000f);
                    
					if(collider_manager.isHitSomeBodyStay && collider_manager.isHitSomeBody == true){
						animator_controller.SetDelayAnimForce(hitFrame/1000f,hitAniType);
						player_manager.getForceManager().PauseForce(hitFrame/1000f);
						collider_manager.isHitSomeBodyStay = false;
					}
					if(current_frame >= (int)(act.frame_id_list[1])){
					   	act.isAct = true;
					}
				}
			}

			if (frame_id == 11)
			{
				// Code 11, animation speed: param 0 picks speed2 or speed3 and param 1 is a
				// percent change.
				int type = (int)act.frame_params_list[0];
				float value = (int)act.frame_params_list[1];
				
				float value_c = 0;
				// Above 1000 the value counts down: 1030 gives -(1030) % 1000 = -30, a factor of
				// 0.7, while 50 gives 1.5. The rate is set every frame until the last frame.
				if ((value/1000f) > 1)
				{
					value_c = (-value%1000);
				}
				else
				{
					value_c = value;
				}

				float speedTest = 1;
				
				if (type == 0)
				{
					speedTest = player_manager.getPlayer_fight_battleValue().getSpeed2()*(1f + value_c/100f);
				}
				else if (type == 1)
				{
					speedTest = player_manager.getPlayer_fight_battleValue().getSpeed3()*(1 + value_c/100f);
				}
				
				animator_controller.SetCurrentAniSpeed(speedTest);
				if (current_frame >= (int)act.frame_id_list[1])
				{
					act.isAct = true;
				}
				
			}

			if (frame_id == 12)
			{
				continue;
			}

			//技能结束释放自身隐藏模型
			if (frame_id == 13)
			{
				// Code 13 hides the body; EndSkillAct shows it again.
				collider_manager.HideAllMyBody();
				
				act.isAct = true;
			}

			if (frame_id == 14)
			{
				// Code 14, camera shake: skipped in skill scenes. Type 0 shakes at once, type 1
				// waits for a hit.
				if (isSkillScene)
				{
					act.isAct = true;
				}
				else
				{
				    int type = (int)act.frame_params_list[0];
				    int amp = (int)act.frame_params_list[1];
				    int duration = (int)act.frame_params_list[2];

				    if (type == 0)
				    {
				    	G_CameraController.instance.StartVirbationCamera(amp,duration);
					    act.isAct = true;
				    }
				    else if (type == 1)
				    {
					    if (collider_manager.IsHit())
					    {
					    	G_CameraController.instance.StartVirbationCamera(amp,duration);
						    act.isAct = true;
					    }
				    }
				}				
			}

			if (frame_id == 15)
			{
				act.isAct =true;
			}

			//慢动作
			if (frame_id == 16)
			{
				// Code 16, slow motion: only outside skill scenes and in server mode 0.
				if (isSkillScene || BattleZoneManager.getInstants().isServerMode != 0)
				{
					act.isAct = true;
				}
				else
				{
				    int temp_time = (int)act.frame_params_list[0];
				    int temp_scale = (int)act.frame_params_list[1];

					// Duration is in ms and scale in percent: params 500 and 30 give 0.5 s at 0.3.
					float m_temp_time = temp_time/1000f;
					float m_temp_scale = temp_scale/100f;
				    G_CameraController.instance.startSlowMotion(m_temp_time,m_temp_scale,1f);
				    
				    act.isAct = true;
				}	
			}

			//设置命中表现
			if (frame_id == 17)
			{
				// Code 17 sets the special hit effect every frame until a hit registers.
				int temp_special_con = (int)act.frame_params_list[0];
				collider_manager.SetSpecialHitTx(temp_special_con);
				
				if (collider_manager.IsHit())
				{
					act.isAct =true;
				}
			}
            //跳
			if (frame_id == 18)
			{
				// Code 18 starts a jump move; code 19 gives enemies a hit sound id.
				int m_idid = (int)act.frame_params_list[0];
				Z_Moving temp_move = new Z_Moving(m_idid);
				collider_manager.SetJumpPhysicState(temp_move);
				
				act.isAct =true;
			}

			//设置怪球打击特效
			if (frame_id == 19)
			{
				string temp_str = act.data.getFrame_params();
				
				collider_manager.SetEnemyHitSoundID(temp_str);//播怪的音效
				
				act.isAct =true;
			}

			//头膨胀
			if (frame_id == 20)
			{
				// Code 20, camera blow-up: param 0 is divided by 100 and the others are
				// milliseconds.
				float m_para1 = (int)act.frame_params_list[0];
				float m_para2 = (int)act.frame_params_list[1];
				float m_hold_time = (int)act.frame_params_list[2];
				float m_back_time = (int)act.frame_params_list[3];
				G_CameraController.instance.blowUpCamera(m_para1/100f, m_para2/1000f , m_hold_time/1000f, m_back_time/1000f);
				act.isAct =true;
			}
			
            //击倒瞬间，倒地时间
			if (frame_id == 21)
			{
				// Code 21: enemy lying time in ms; EndSkillAct resets it to 0.
				float m_lying_time = (int)act.frame_params_list[0]/1000f;
				
				collider_manager.SetEnemyLyingTime(m_lying_time);
				
				act.isAct =true;
			}
            
            //固化方法创建镜像
            if(frame_id == 22){
				// Code 22 passes the split parameter string to the enemy creator.
				string target2Create = act.data.getFrame_params();
                string[] inputArray = Z_Tools.SplitStringToArray(target2Create);
                G_CreateEnemyTools.getInstance().startCreateEnemy(inputArray);
				act.isAct =true;
            }

			//技能冷却与技力消耗
			if (frame_id == 23)
			{
				// Code 23, cost: only the fighter itself pays, and only when the cooldown is not
				// already running. The cooldown starts and SP drops by the cost after the
				// transfer-level cut.
				if (player_manager.current_skill_main.current_cd <= 0 && isSelf)
				{
					player_manager.current_skill_main.SetCurrentCD(player_manager.getPlayeInfo().getZhuanzhi_num());
					int isSPneed = (int)player_manager.current_skill_main.Skill_cost_list[0];
					int spCost = (int)player_manager.current_skill_main.Skill_cost_list[1];
					
					int cutRate = Tupo_Data_Control.getInstance().getCutSPNumByID(player_manager.getPlayeInfo().getZhuanzhi_num());
					if(cutRate > 0){
						spCost = spCost * (100-cutRate)/100;
						if (spCost <= 0)
						{
							spCost = 0;	
						}
					}

					if (isSPneed == 1)
					{
						player_manager.getPlayer_fight_battleValue().AddCurrentSp(-spCost, player_manager, false, null);
					}
				}
				
				act.isAct = true;
			}
			
			if (frame_id == 26)
			{
				// Code 26 opens the combo window when isNeedAct26 allows; code 27 param 0 or 1
				// sets one of the two hit-chain flags.
				if(isNeedAct26){
					isCanChangeAttack = true;
				}
				act.isAct = true;
			}
			
			if (frame_id == 27)//基础技可连击判性
			{
				int attackType = (int)act.frame_params_list[0];
				if (attackType == 0)
				{
					isHitChangeAttack = true;
				}
				else if (attackType == 1)
				{
					isHitNoNeedAct26 = true;
				}
				act.isAct = true;
			}
			
			if (frame_id == 28)
			{
				// Code 28 blocks turning until the act ends.
				isCanChangeDir = false;
				act.isAct = true;
			}
		}
	}

	/**
	 * 单个技能动作结束
	 * */
	public void EndSkillAct(Z_Skill_Act act, bool isClearState = true)
	{
		// Closes the act and undoes whatever each of its codes left on the collider, animator or
		// flags. Codes with nothing to undo are skipped.
		act.isAct = true;
		act.isEnd = true;
		foreach (int frame_id in act.frame_action_list)
		{
			//碰撞1
			if (frame_id == 1)
			{
				act.collider_time = 0;
			}
			
			//Buff类型技能
			if (frame_id == 2)
			{
				continue;
			}
			
			//位移1
			if (frame_id == 3)
			{
				collider_manager.ClearPhysicState();
			}

			//打击价差数值
			if (frame_id == 4)
			{
				collider_manager.ClearTempSpa2();
			}

			//震动数值
			if (frame_id == 5)
			{
				collider_manager.ClearVibrationNum();
			}

			if (frame_id == 6)
			{
				continue;
			}

			if (frame_id == 7)
			{
				// Special states from code 7 are cleared only when isClearState is true. Callers
				// that end a previous move's acts before a new one pass false.
				if (isClearState)
				{
				    player_manager.getPlayer_fight_battleValue().ClearSpecialState(Z_Buff_Type.BUFF_SPECIAL_STATE_268435456);
				    player_manager.getPlayer_fight_battleValue().ClearSpecialState(Z_Buff_Type.BUFF_SPECIAL_STATE_134217728);
					player_manager.isUpdateFightBattleValue = true;
				    player_manager.isUpdateMyStateIcon=true;
				}
			}
			
			if (frame_id == 8)
			{
				continue;
			}

			if (frame_id == 9)
			{
				continue;
			}
			
			if (frame_id == 10)
			{
				continue;
			}
			if (frame_id == 11)
			{
				animator_controller.SetCurrentAniSpeed(1);
			}

			if (frame_id == 12)
			{
				continue;
			}

			if (frame_id == 13)
			{
				collider_manager.ShowAllMyBody();
			}

			if (frame_id == 14)
			{
				continue;
			}

			if (frame_id == 15)
			{
				continue;
				
			}

			if (frame_id == 16)
			{
				continue;
			}

			if (frame_id == 17)
			{
				collider_manager.SetSpecialHitTx(0);
			}

			if (frame_id == 18)
			{
				collider_manager.ClearJumpPhysicState();
			}

			if (frame_id == 21)
			{
				collider_manager.SetEnemyLyingTime(0);
			}

			if (frame_id == 26)
			{
				isCanChangeAttack = false;
			}
			
			if (frame_id == 27)
			{
				isHitChangeAttack = false;
				isHitNoNeedAct26 = false;
			}
			
			if (frame_id == 28)
			{
				isCanChangeDir = true;
			}

			if (frame_id == 29)
			{
				collider_manager.HideAttack03Eff();
			}

		}
	}

	/**
	 *  子弹创建规则
	 *  全屏扫雷子弹
	 *  普通子弹
	 *  召唤物子弹
	 *  个人子弹
	 * */
	public void CreatBullet(int bullet_id, int current_skill_lv)
	{
		// Loads the bullet's data, takes an instance of its effect prefab from the skill resource
		// cache and attaches it.
		Z_Skill_bullet_data_Info bullet = Z_Skill_bullet_data_control.getInstants().GetDataByID(bullet_id);
		
		string bullets_pre = "bullet" + bullet.getBulleteffect();
		string create_parent = bullet.getParent_res();
		
		GameObject bullet_create_obj = null;
		bullet_create_obj = T_ResCache.getPlayerSkillResInstants().
										getRes("Effect/Bullet/" + bullets_pre);
		
		// BulletManager is looked up by name once and cached in bullet_manager; without it the
		// bullet keeps no parent.
		if (bullet_manager == null)
		{
			bullet_manager = GameObject.Find("BulletManager");
		}
		 //全屏子弹特殊逻辑
		if (bullet_manager != null) 
		{
			// bulletmove1 99999 parents the bullet to the character. Parent "none" uses
			// BulletManager, and any other name is a bone under MainBone.
			if (bullet.getBulletmove1() == 99999 )
			{
				bullet_create_obj.transform.parent = this.myTransform;
			}
			else if (create_parent.Equals("none"))
			{
				bullet_create_obj.transform.parent = bullet_manager.transform;
			}
			else
			{
				bullet_create_obj.transform.parent = MainBone_tran.FindChild(create_parent);
			}
		}
		
		Z_Bullet_MonoManager bullet_m = bullet_create_obj.GetComponent<Z_Bullet_MonoManager>();
		
		// Bullet size string holds six ints: offset x, y, z, then angles in hundredths.
		// "0,50,0,0,0,9000" gives offset (0, 50, 0) and angle z 90.
		ArrayList bullet_size = Z_Tools.createIntListFromString(bullet.getBulletsize());
		Vector3 bullet_sizes = new Vector3((int)bullet_size[0], (int)bullet_size[1], (int)bullet_size[2]);
		Vector3 bullet_xyz = new Vector3((int)bullet_size[3] / 100.0f, (int)bullet_size[4] / 100.0f, (int)bullet_size[5] / 100.0f);
		
		Vector3 add_position = Vector3.zero;
		//子弹创建位置变化
	
		if (player_manager.direction == 1)
		{
			add_position = new Vector3(bullet_sizes.x, bullet_sizes.y, bullet_sizes.z);
		}
		else
		{
			add_position = new Vector3(bullet_sizes.x, bullet_sizes.y, bullet_sizes.z);
		}
		// In skill scenes, effects 200024 and 200025 start 300 further along x.
		if (isSkillScene)
		{			
			if (bullet.getBulleteffect() == 200024 ||
			    bullet.getBulleteffect() == 200025)
			{
				add_position = new Vector3(add_position.x + 300, add_position.y , add_position.z);
			}
		}
		
		Vector3 angle = new Vector3(bullet_xyz.x,bullet_xyz.y,bullet_xyz.z);
        
 		// Damage string is [power, crit add]. In server mode 3 the listed bullet ids get a third
 		// of the crit add, with integer division.
 		ArrayList damage = Z_Tools.createIntListFromString(bullet.getDamage());
		int dam_total_power = (int)damage[0];
	    int dam_add = (int)damage[1];
		

		if (BattleZoneManager.getInstants().isServerMode == 3)
		{
			if (bullet.getID() == 880023 ||
				bullet.getID() == 880033 ||
				bullet.getID() == 880043 ||
				bullet.getID() == 880022 ||
				bullet.getID() == 880032 ||
				bullet.getID() == 880042 ||
				bullet.getID() == 880021 ||
				bullet.getID() == 880031 ||
				bullet.getID() == 880041)
			{
				dam_add = dam_add/3;
			}
		}
		//acc*atk 整数除  10000找回小数 
		int line_atk = (int)current_skill_main_s1s2[0] * dam_total_power;
		// Attack = s1s2[0] * power / 10000: with 100 and 250, 25000 / 10000 = 2.5.
		float atk = line_atk/10000f;
		float crt = (int)current_skill_main_s1s2[1] + dam_add;
		
		float s1s2damage = player_manager.getPlayer_fight_battleValue().CalculateSkillDamage(atk,crt,new ArrayList(),null);
        
		float nu = player_manager.getPlayer_fight_battleValue().getNu();
		float wsdef = player_manager.getPlayer_fight_battleValue().getWsdef();
		float tuedef = player_manager.getPlayer_fight_battleValue().getTuredamage();
		float defDamage = player_manager.getPlayer_fight_battleValue().getDefdamage();
		// Crit is scaled by 100 and fight_damage_xishu01, crit1 by fight_damage_xishu02. The
		// bullet gets a copy of the shooter's stats at spawn.
		float ori_crt = player_manager.getPlayer_fight_battleValue().getCrt()*100;
		ori_crt = ori_crt * Const.fight_damage_xishu01;

		float ori_crt1 = player_manager.getPlayer_fight_battleValue().getCrt1()* Const.fight_damage_xishu02;

		float ori_hit = player_manager.getPlayer_fight_battleValue().getHit();
		float temp_actor_lv = player_manager.getPlayeInfo().getActorlv();
		// The bullet starts at the character's local position plus the offset, on the shooter's
		// team.
		bullet_m.Init(collider_manager, player_manager.direction, 
		              bullet,
		              this.myTransform.localPosition, add_position, angle, 
		              collider_manager.team_id, s1s2damage, 
		              nu, wsdef,
		              tuedef,
		              defDamage,
		              ori_crt,
					  ori_crt1,
		              ori_hit,
		              temp_actor_lv,
		              player_manager.getSkillManager(),
		              current_skill_lv,
		              isSkillScene);
		// The bullet's own collider gets the same pair; the component is enabled only after Init.
		bullet_m.collider_manager.SetS1S2(atk, crt);
		((Behaviour)bullet_m).enabled = true;
	}

	/**
	 * 移动（是否同步客户端）
	 * */
	public void move(int directionFlag, bool isClient)
	{
		// Non-client moves wait for a walk, stand_to_walk or zhuanquan clip.
		if (isClient == false)
		{
			if (animator_controller.IsPlayAnimByAniName("walk01") == false
			    && animator_controller.IsPlayAnimByAniName("stand_to_walk") == false
			    && animator_controller.IsPlayAnimByAniName("walk02") == false
			    && animator_controller.IsPlayAnimByAniName("zhuanquan") == false)
			{
				return;
			}
		}

		// Move kind 9 in the force manager blocks walking.
		if (player_manager.getForceManager().move_data != null 
		    && player_manager.getForceManager().move_data.getMovekind() == 9)
		{
			return;
		}

		// Special state 1 walks at 70% speed.
		float time = 1f;
		if (player_manager.playerSpecialState == 1)
		{
			time = 0.7f;
		}
		
		// AI: steps toward Move_End_Pos on x and z separately and faces the x direction of travel.
		if (player_manager.isAI)
		{
			Vector3 temp_vc3 = myTransform.localPosition;
			Vector3 temp_end = getMoveEndPos();
			
			float x_move_s = Current_moveSpeed.x*Time.deltaTime*time;
			float z_move_s = Current_moveSpeed.z*Time.deltaTime*time;
			
			if (x_move_s < 0)
			{
				player_manager.direction = 1;
			}
			else if (x_move_s > 0)
			{
				player_manager.direction = 0;
			}
			
			
			
			bool is_end  = false;
			// When the rest of an axis is shorter than a step, it snaps to the target. At 600 per
			// second and dt 0.02 the step is 12, so 8 remaining snaps.
			if (Mathf.Abs(temp_end.x - temp_vc3.x) < Mathf.Abs(x_move_s))
			{
				is_end = true;
				temp_vc3.x = temp_end.x;
			}
			else
			{
				if (temp_vc3.x != temp_end.x)
				{
					temp_vc3.x += x_move_s;	
				}	
			}
			
			if (Mathf.Abs(temp_end.z - temp_vc3.z) < Mathf.Abs(z_move_s))
			{
				is_end = true;
				temp_vc3.z = temp_end.z;
			}
			else
			{
				if (temp_vc3.z != temp_end.z)
				{
					temp_vc3.z += z_move_s;	
				}	
			}

			is_can_move_control = 0;
			myTransform.localPosition = temp_vc3;
			
			// Within 20 units of the target the AI stops and stands.
			float between_distance = Vector3.Distance(myTransform.localPosition, temp_end);
			if (between_distance < 20)
			{
				ChangePlayerState(0,0,string.Empty,-1);
			}
		}
		else
		{


			//触摸屏控制人物方向
			if ((directionFlag & 16) != 0)
			{
				// Player: bit 16 faces left and bit 32 faces right. The flags from
				// playerMoveControlUpdata, 20 and 40, contain them.
				player_manager.direction = 1;
														
			}
			else if ((directionFlag & 32) != 0)
			{
				player_manager.direction = 0;
				
			}

			//移动速度
			if (player_manager.getPlayer_fight_battleValue().getSpeed1() <= 0)
			{
				// Speed is the base times the battle speed, truncated, then times the 0.7 special
				// factor.
				player_manager.setMoveSpeed(player_manager.base_move_speed * time);
			}
			else
			{
				player_manager.setMoveSpeed((int)(player_manager.base_move_speed*player_manager.getPlayer_fight_battleValue().getSpeed1()) * time);		
			}
			
			

			// Velocity comes from the flag's low four bits and is scaled by the frame time before
			// being handed to TeamManager.
			Vector3 position = calculatePlayerTouchMoveSpeed(directionFlag, player_manager.getMoveSpeed());
		 	positionAddTo(position*Time.deltaTime,isClient);
			
		    //新手引导
		    C_NewbieGuideManager.yidongjinxing();
		    	
		}
	}
	/**
	 * 获取人物移动的速度
	 */
    public Vector3 calculatePlayerTouchMoveSpeed(Vector3 movePosition, float speed){
    	// Velocity of length speed pointing from the current local position toward the target in x
    	// and z; y is ignored. A target 300 along x and 400 along z gives 0.6 * speed and 0.8 *
    	// speed.
    	Vector3 moveSpeedInfo = base.transform.localPosition;
		moveSpeedInfo = movePosition - moveSpeedInfo;
		float angle = Mathf.Atan2(moveSpeedInfo.z, moveSpeedInfo.x);    
		float moveX = speed * Mathf.Cos(angle);
		float moveZ = speed * Mathf.Sin (angle) * 1f;

		return new Vector3(moveX,0,moveZ);
    }

	/**
	 * 人物速度
	 * */
	public Vector3 calculatePlayerTouchMoveSpeed(int dir, float speed)
	{
		// Only the low four bits count: 1 is +z, 2 is -z, 4 is -x and 8 is +x, with diagonals 5,
		// 6, 9 and 10. Any other mix, 0, 3 or 12, gives no movement.
		dir &= 0xF;
		float moveX = 0;
		float moveZ = 0;

		if (dir == 4)
		{
			moveX = -speed;
		}
		else if (dir == 8)
		{
			moveX = speed;
		}
		else if (dir == 1)
		{
			moveZ = speed;
		}
		else if (dir == 2)
		{
			moveZ = -speed;
		}
		else if (dir == 9)
		{
			// sin45 here is 0.7071, so a diagonal moves 600 × 0.7071 ≈ 424 on each axis, as fast
			// as straight movement.
			moveZ = speed * sin45;
			moveX = speed * sin45;
		}
		else if (dir == 10)
		{
			moveZ = -speed * sin45;
			moveX = speed * sin45;
		}
		else if (dir == 5)
		{
			moveZ = speed * sin45;
			moveX = -speed * sin45;
		}
		else if (dir == 6)
		{
			moveZ = -speed * sin45;
			moveX = -speed * sin45;
		}

		moveZ *= 1;
		return new Vector3(moveX,0,moveZ);
	}

	/**
	 * 矫正坐标（非客户端）
	 * */
	public void seNetworkPosition(Vector3 position, bool missCoillder)
	{
		//服务器判定丢包就直接用服务器的碰撞数据
		if (missCoillder == false)
		{
			// A report that is not marked as a missed collision clears the missed flag only after
			// it has lasted over 0.2 s; a report that is marked restarts the flag and its timer.
			if (collider_manager.missCoillderContinueTime > 0.2)
			{
				collider_manager.missCoillderTransoform = false;
			}
			
		}
		else
		{
			collider_manager.missCoillderTransoform = missCoillder;
			collider_manager.missCoillderContinueTime = 0;
		}
		
		// Stores the server position and its offset from the local one.
		collider_manager.myTransformServer = position;
		collider_manager.myTransformServerFixed = position - myTransform.localPosition;
		// Offset is measured as |dx| + |dz|: above 350 the fighter snaps to the server position,
		// above 5 smoothing restarts from frame 0, and otherwise the offset is dropped. (200, 0,
		// 200) gives 400, so it snaps.
		if (Mathf.Abs(collider_manager.myTransformServerFixed.x) + Mathf.Abs(collider_manager.myTransformServerFixed.z) > 350)
		{
			myTransform.localPosition = position;
			collider_manager.myTransformServerFixed = Vector3.zero;
		}
		else if (Mathf.Abs(collider_manager.myTransformServerFixed.x) + Mathf.Abs(collider_manager.myTransformServerFixed.z) > 5)
		{
			collider_manager.myTransformServerFixedFrame = 0;
		}
		else
		{
			collider_manager.myTransformServerFixed = Vector3.zero;
		}
		
	}

	/**
	 * 玩家移动（客户端玩法）
	 * */
	public void positionAddTo(Vector3 addVc3,bool isclient){
          
		// TeamManager.moveToPosition takes the current local position and the frame's offset and
		// returns the position to use.
		transform.localPosition = TeamManager.getInstants().moveToPosition(transform.localPosition,addVc3,false);
	}

	/***
	 * 玩家控制输入
	 * */
	public void playerUpdate_Press()
	{
		// Human input: the move stick is cut into eight 45° sectors centred on the axes, each
		// pressing one or two direction bits.
		if(player_manager.isAI==false){
			float c_StickX = Const.JoyStick_x;
			float c_StickY= Const.JoyStick_y;
			float angle_jt = 0;
			if(c_StickX != 0 || c_StickY != 0){
				angle_jt =Mathf.Atan2(c_StickY,c_StickX)/Mathf.PI*180;

				// atan2 gives degrees in -180..180, so the left sector goes up to 180.5 to include
				// a stick held straight left. Angles exactly on a sector edge such as 22.5 press
				// nothing.
				if(angle_jt > -(22.5F) && angle_jt < (22.5F)){
				    //右
					player_keymanager.keyPressed(8);
				}else if(angle_jt > (22.5F) && angle_jt < (67.5F)){	
				    //右上
					player_keymanager.keyPressed(8);
					player_keymanager.keyPressed(1);
				}else if(angle_jt > (67.5F) && angle_jt < (112.5F)){
				    //上
					player_keymanager.keyPressed(1);
					
				}else if(angle_jt > (112.5F) && angle_jt < (157.5F)){
				    //左上
					player_keymanager.keyPressed(4);
					player_keymanager.keyPressed(1);
				}else if((angle_jt > (157.5F) && angle_jt <(180.5F)) || (angle_jt > -180f && angle_jt < -1.0f*(157.5F))){	
				    //左
					player_keymanager.keyPressed(4);
				}else if(angle_jt >-1.0f*(157.5F) && angle_jt < -1.0f*(112.5F)){
				    //左下
					player_keymanager.keyPressed(4);
					player_keymanager.keyPressed(2);
				}else if(angle_jt >-1.0f*(112.5F) &&angle_jt < -1.0f*(67.5F)){
				   
				    //下
					player_keymanager.keyPressed(2);
				}else if(angle_jt > -(67.5F) && angle_jt < (-22.5F)){
				    //右下
					player_keymanager.keyPressed(8);
					player_keymanager.keyPressed(2);
				}
			}
			

			//攻击收招时按方向转身
			if (player_keymanager != null &&
			    player_keymanager.isCurrenKeyPressed(4))
			{ 
			    // Past 90% of an attack clip, with turning allowed, a left or right key flips
			    // facing. BUFF_SPECIAL_STATE_16777216 swaps the sides.
			    if(player_manager.playerState == Z_Player_Manager.PLAYER_STATE_5_ATTACK && animator_controller.anim_time > 0.9f && isCanChangeDir)
				{
					if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_16777216) != 0)
					{
						//左翻 
						player_manager.direction = 0;
					}
					else
					{
						//右翻
						player_manager.direction = 1;
					}
					
				}
			}
			else if (player_keymanager != null &&
			         player_keymanager.isCurrenKeyPressed(8))
			{

				if(player_manager.playerState == Z_Player_Manager.PLAYER_STATE_5_ATTACK && animator_controller.anim_time > 0.9f  && isCanChangeDir)
				{
					if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_16777216) != 0)
					{
						//左翻
						player_manager.direction = 1;
					}
					else
					{
						//右翻
						player_manager.direction = 0;
					}

				}
			}
			
			
			//玩家数据遥感控制
			is_can_move_control += Time.deltaTime;
			//MOVE
			//左
			if (Input.GetKey(KeyCode.A) || IOSControllerManager.IOSC_LEFT)
			{

				// Keyboard and gamepad add the same direction bits; left/right also turn during
				// attack recovery, and these do not check isCanChangeDir.
				player_keymanager.keyPressed(4);

				if (player_manager.playerState == Z_Player_Manager.PLAYER_STATE_5_ATTACK && animator_controller.anim_time > 0.9f)
				{
					if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_16777216) != 0)
					{
						//左翻 
						player_manager.direction = 0;
					}
					else
					{
						//右翻
						player_manager.direction = 1;
					}
				}				
			}
			//右
			else if (Input.GetKey(KeyCode.D) || IOSControllerManager.IOSC_RIGHT)
			{
				player_keymanager.keyPressed(8);

				if (player_manager.playerState == Z_Player_Manager.PLAYER_STATE_5_ATTACK && animator_controller.anim_time > 0.9f)
				{
					if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_16777216) != 0)
					{
						//左翻
						player_manager.direction = 1;
					}
					else
					{
						//右翻
						player_manager.direction = 0;
					}
				}
			}
			//下
			if (Input.GetKey(KeyCode.S) || IOSControllerManager.IOSC_DOWN)
			{
				player_keymanager.keyPressed(2);
			}
			//上
			else if (Input.GetKey(KeyCode.W) || IOSControllerManager.IOSC_UP)
			{
				player_keymanager.keyPressed(1);
			}
			
			// In skill states left or right picks the facing for the next skill.
			if (player_manager.playerState >= 101)
			{
				if (player_keymanager.isCurrenKeyPressed(8))
				{
					isSkill_Press_direction = 0;
				}
				else if (player_keymanager.isCurrenKeyPressed(4))
				{
					isSkill_Press_direction = 1;
				}
			}

			// Keeps this frame's key bits for skill force moves.
			click_skill_keystate = player_keymanager.currentKeyState;
		 

			//NORMAL_ATTACK_DRAG
			float last_normal_touchKey_y = normal_touchKey_y;

			normal_touchKey_x = Const.Normal_JoyStick_x;
			normal_touchKey_y = Const.Normal_JoyStick_y;

			//是否是滑动
			bool is_drag = false;

			// A drag is a nonzero y whose magnitude grows over the previous frame.
			if ((last_normal_touchKey_y != 0f)
			    && (normal_touchKey_y != 0f)
			    &&( Mathf.Abs(normal_touchKey_y) > Mathf.Abs(last_normal_touchKey_y)) )
			{
				is_drag = true;
			}
			
			//Normal Press
			if (normal_touchKey_y != 0f && Const.Count_Normal_Stick > 0.5f && !normal_attack_press)
			{
				// Holding the attack stick over 0.5 s counts as a press.
				NormalAttackPress();	            

			}
			
			// A drag beyond the dead zone releases the attack and marks an up or down flick.
			float Normal_JoyStick_DeadZone = Const.Normal_JoyStick_DeadZone;
            
			//滑动侦测普通攻击
			if (is_drag && normal_touchKey_y >= Normal_JoyStick_DeadZone)
			{
				normal_touchKey_exys.Clear();

				NormalAttackRelease();
				
				click_normal_up = true;
				
				is_drag = false;
			}
			else if (is_drag && normal_touchKey_y <=-Normal_JoyStick_DeadZone)
			{
				normal_touchKey_exys.Clear();

				NormalAttackRelease();
				
				click_normal_down = true;
				
				is_drag = false;
			}
			
			// A flick expires after 0.5 s without release.
			if (click_normal_up || click_normal_down)
			{
				drag_normal_time += Time.deltaTime;
				
				if (drag_normal_time >= 0.5f)
				{
					click_normal_up = false;
					click_normal_down = false;
					drag_normal_time = 0f;
					
				}
			}

			//释放普通攻击
			if (normal_touchKey_x == 0f && normal_touchKey_y == 0f)
			{
				// On release of the attack stick: a held attack ends if the hold count is already
				// 0, a live flick fires skill 0 or 1, and otherwise a touch over 0.05 s counts as
				// a tap press.
				if (normal_attack_press && Const.Count_Normal_Stick == 0f)
				{
					NormalAttackRelease();
					normal_touchKey_exys.Clear();
				}
				if (click_normal_up)
				{
					SkillOnClick(0);
					click_normal_up = false;
				}
				else if (click_normal_down)
				{
					SkillOnClick(1);
					click_normal_down = false;
				}
				else if (Const.Count_Normal_Stick > 0.05f)
				{
					NormalAttackPress();
				}
				
				drag_normal_time = 0f;
				
				
				// The hold count is zeroed after every release.
				Const.Count_Normal_Stick = 0;
			}
			//NORMAL_ATTACK_DRAG

			//Normal_A
			if (normal_attack_press || Input.GetKey(KeyCode.J) || IOSControllerManager.IOSC_X_DOWN)
			{
				// While attacking, the time A spent up is saved to Press_Up_Time_KEY_A before the
				// count is zeroed. Only the first held frame carries the real gap: after 1.2 s up,
				// 1.2 ≥ 1 restarts the combo.
				is_can_move_control = 0;
				
				player_keymanager.Press_Up_Time_KEY_A = player_keymanager.press_up_time_count_key_a;
				player_keymanager.press_up_time_count_key_a = 0;
				player_keymanager.keyPressed(16);
			}
			
			//Skill
			if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.F1) || IOSControllerManager.IOSC_L1_DOWN_WITH_A)
			{
				// Skill keys Y/F1 through M/F11 map to slots 0–10. Gamepad A, B, Y and R1 map to
				// slots 2–5 on page 0 and 6–9 on page 1; L1 maps to slot 0, R1 to 1, and L1 with
				// R1 together to 10.
				is_can_move_control = 0;
				
				SkillOnClick(0);	
				IOSControllerManager.IOSC_L1_DOWN_WITH_A = false;
			}
			
			if (Input.GetKeyDown(KeyCode.H) || Input.GetKeyDown(KeyCode.F2) || IOSControllerManager.IOSC_R1_DOWN_WITH_A)
			{
				is_can_move_control = 0;
				
				SkillOnClick(1);
				IOSControllerManager.IOSC_R1_DOWN_WITH_A = false;
			}
			
			if (Input.GetKeyDown(KeyCode.U) || Input.GetKeyDown(KeyCode.F3) || 
			    IOSControllerManager.skill_page_index == 0 && IOSControllerManager.IOSC_A_DOWN)
			{
				is_can_move_control = 0;
				
				SkillOnClick(2);
				IOSControllerManager.IOSC_A_DOWN = false;
			}
			

			if (Input.GetKeyDown(KeyCode.I) || Input.GetKeyDown(KeyCode.F4) || 
			    IOSControllerManager.skill_page_index == 0 &&IOSControllerManager.IOSC_B_DOWN)
			{
				is_can_move_control = 0;
				
				SkillOnClick(3);
				IOSControllerManager.IOSC_B_DOWN = false;
			}
			
			if (Input.GetKeyDown(KeyCode.O) || Input.GetKeyDown(KeyCode.F5) || 
			    IOSControllerManager.skill_page_index == 0 &&IOSControllerManager.IOSC_Y_DOWN)
			{
				is_can_move_control = 0;
				
				SkillOnClick(4);
				IOSControllerManager.IOSC_Y_DOWN = false;
			}

			if (Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.F6) || 
			    IOSControllerManager.skill_page_index == 0 &&IOSControllerManager.IOSC_R1_ONLY_DOWN_UP)
			{
				is_can_move_control = 0;
				
				SkillOnClick(5);
			}

			if (Input.GetKeyDown(KeyCode.K) || Input.GetKeyDown(KeyCode.F7) || 
			    IOSControllerManager.skill_page_index == 1 &&IOSControllerManager.IOSC_A_DOWN)
			{
				is_can_move_control = 0;
				
				SkillOnClick(6);
				IOSControllerManager.IOSC_A_DOWN = false;
			}
			
			
			
			if (Input.GetKeyDown(KeyCode.L) || Input.GetKeyDown(KeyCode.F8) ||
			    IOSControllerManager.skill_page_index == 1 &&IOSControllerManager.IOSC_B_DOWN)
			{
				is_can_move_control = 0;
				
				SkillOnClick(7);
				IOSControllerManager.IOSC_B_DOWN = false;
			}
			
			if (Input.GetKeyDown(KeyCode.B) || Input.GetKeyDown(KeyCode.F9) || 
			    IOSControllerManager.skill_page_index == 1 &&IOSControllerManager.IOSC_Y_DOWN)
			{
				is_can_move_control = 0;
				
				SkillOnClick(8);
				IOSControllerManager.IOSC_Y_DOWN = false;

			}
			
			if (Input.GetKeyDown(KeyCode.N) || Input.GetKeyDown(KeyCode.F10) ||
			    IOSControllerManager.skill_page_index == 1 &&IOSControllerManager.IOSC_R1_ONLY_DOWN_UP)
			{							
				is_can_move_control = 0;
				
				SkillOnClick(9);
				IOSControllerManager.IOSC_R1_ONLY_DOWN_UP = false;
			}
			
			// L1 with R1 together casts slot 10 and clears both flags.
			if (Input.GetKeyDown(KeyCode.M) || Input.GetKeyDown(KeyCode.F11) || IOSControllerManager.IOSC_L1_ONLY_DOWN_UP && IOSControllerManager.IOSC_R1_ONLY_DOWN_UP)
			{
				is_can_move_control = 0;
				
				SkillOnClick(10);
				IOSControllerManager.IOSC_L1_ONLY_DOWN_UP = false;
				IOSControllerManager.IOSC_R1_ONLY_DOWN_UP = false;
			}
			
		}
		else
		{//机器人玩家控制
			
			// AI only needs the attack latch: SetAnimation's normalAttackDown sets it.
			if (normal_attack_press)
			{
				is_can_move_control = 0;
				
				player_keymanager.Press_Up_Time_KEY_A = player_keymanager.press_up_time_count_key_a;
				player_keymanager.press_up_time_count_key_a = 0;
				player_keymanager.keyPressed(16);
			}
		}

		if (player_keymanager != null)
		{
			// Copies this frame's bits to controlKeyState, then zeroes currentKeyState, so a bit
			// lasts only for the frame it was pressed in. The A release timer ticks here.
			player_keymanager.controlKeyState = player_keymanager.currentKeyState;
			player_keymanager.press_up_time_count_key_a += Time.deltaTime;
			player_keymanager.currentKeyState = 0;
		}
		
		

	}

	/**
	 *  普通攻击开关开
	 * */
	public void NormalAttackPress()
	{
		// Stores the key bits and restarts the attack timer. The latch and isNormalPressed change
		// only when no press is already held.
		click_skill_keystate = player_keymanager.currentKeyState;
		
		count_normal_time = 0;
		
		
		if (normal_attack_press == false)
		{
			isNormalPressed = true;
			normal_attack_press = true;
		}
	}
	/**
	 *  普通攻击开关关
	 * */
	public void NormalAttackRelease()
	{
		// Also cancels a pending pick-up.
		collider_manager.isPickUp = false;
		count_normal_time = 0;
		normal_attack_press = false;
		
		isNormalPressed = false;
	}


	/**
	 *  技能连锁
	 * */
	public Z_Skill_Main SkillOnClick(int index)
	{

		// No skill during a hit.
		if (player_manager.playerState == Z_Player_Manager.PLAYER_STATE_6_HIT)
		{
			return null;
		}
		
		// In the teach level, while the new-skill guide is not finished, only slot 10 works.
		if (G_GameDataCentre.IsTeachLevel() && Z_FightUI_Manager.is1100005Create
		    && index != 10 //不是当前拿到的技能
		    && Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(4) == false)
		{
			return null;
		}
		//新手引导教学关卡中的技能禁用
		if(G_GameDataCentre.currentLevelID == 2000201 && Const.Pause_Game_World > 0 && Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(114) == false){
			// In level 2000201, paused, with guide 114 not finished, only slot 1 works; it turns
			// off normal-attack cooldown and sets the pause to 2.
			if(index != 1){
				return null;
			}else{
                Const.isNormalDownCD = false;
				Const.SetPauseGameWorld(2);
			}
		}

		// A skill click discards the attack stick hold.
		Const.Count_Normal_Stick = 0;
		
		// Outside stand and move the slot is buffered for up to 0.5 s instead of cast.
		if (player_manager.playerState != Z_Player_Manager.PLAYER_STATE_0_STAND && player_manager.playerState != Z_Player_Manager.PLAYER_STATE_1_MOVE)
		{
			if (temp_skill_pressed.Count > 0)
			{
				temp_skill_pressed[0] = index;
			}
			else
			{
				temp_skill_pressed.Add(index);
			}
			
			temp_skill_pressed_time = 0;
		    return null;
		}

		if (player_manager.playerSpecialState == 1)
		{
			return null;
		}

		if (isCanChangeAttack || (index <= 1 && player_manager.playerState < 101)
		    || player_manager.playerState == Z_Player_Manager.PLAYER_STATE_0_STAND
		    || player_manager.playerState == Z_Player_Manager.PLAYER_STATE_1_MOVE
		    || player_manager.playerState == 78
		    || animator_controller.IsPlayAnimByAniName("stand01"))
		{
			// An empty slot (id 0 or less) returns null.
			if (player_manager.getUseSkill().current_use_skill_ids[index] > 0)
			{
				player_manager.current_skill_main = player_manager.getSkillManager().GetSkillMainByID(player_manager.getUseSkill().current_use_skill_ids[index]);
				// A running cooldown shows the throttled cooldown tip; during a pause the cooldown
				// is zeroed instead.
				if (player_manager.current_skill_main.current_cd > 0 && Const.Pause_Game_World == 0)
				{
					SkillCoolDown(index);
					return null;

				}
				if (Const.Pause_Game_World > 0)
				{
					player_manager.current_skill_main.current_cd = 0;
				}

				// Same SP rule as isHaveSPneed; a shortfall shows a tip at most about every 0.5 s
				// of blocked clicks.
				int isSPneed = (int)player_manager.current_skill_main.Skill_cost_list[0];
				int spCost = (int)player_manager.current_skill_main.Skill_cost_list[1];
				
				//当前转职升级对技能技力消耗的减少
				int cutRate = Tupo_Data_Control.getInstance().getCutSPNumByID(player_manager.getPlayeInfo().getZhuanzhi_num());
				if(cutRate > 0){
					spCost = spCost * (100-cutRate)/100;
					if (spCost <= 0)
					{
						spCost = 0;	
					}
				}

				if (isSPneed == 1 && player_manager.GetCurrentSp() < spCost)
				{
					cd_tip_time -= Time.deltaTime;
					if (cd_tip_time <= 0)
					{
						Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("spbuzu"), 0f, false);
						cd_tip_time = 0.5f;
					}
					
					return null;
				}

				if (cool_down_index == index)
				{
					cool_down_index = -1;
				}
				
				// Casting zeroes the movement timer and sets SetRape(1) for forced skills, force01
				// skills in states up to 102, and any cast from stand or move.
				is_can_move_control = 0;
				if(player_manager.current_skill_main != null){
			      	if((player_manager.current_skill_main.forced == 1 && player_manager.current_skill_main.force01 == 1)){
						animator_controller.SetRape(1);
					}
					if((player_manager.current_skill_main.force01 == 1 && player_manager.playerState <= 102)){
						animator_controller.SetRape(1);
					}
			   }
				if (player_manager.playerState == Z_Player_Manager.PLAYER_STATE_0_STAND || player_manager.playerState == Z_Player_Manager.PLAYER_STATE_1_MOVE){
					animator_controller.SetRape(1);
				}
				if (index == 0 && Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(113) == false) //  技能1的引导
				{
					Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12","jichu1click");
				}
				 
				if (index == 1 && Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(114) == false)  //  技能2的引导
				{
					Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12","jichu2click");
				}
				
				
			}
			else
			{
				return null;
			}

			// Records the keys for skill force moves and advances the skill guides.
			click_skill_keystate = player_keymanager.currentKeyState;
			if (C_NewbieGuideManager.g_showguide != null)
			{
				if (C_NewbieGuideManager.g_showguide.m_ID == 3)
				{
					Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("3","jineng");
				}
			}
			
			// Slot i presses bit 512 << i: slot 3 gives 4096, slot 10 gives 524288.
			if (index == 0)
			{
				player_keymanager.keyPressed(512);
						
			}
			else if (index == 1)
			{
				player_keymanager.keyPressed(1024);
			}
			else if (index == 2)
			{
				player_keymanager.keyPressed(2048);
			}
			else if (index == 3)
			{
				player_keymanager.keyPressed(4096);
			}
			else if (index == 4)
			{
				player_keymanager.keyPressed(8192);
			}
			else if (index == 5)
			{
				player_keymanager.keyPressed(16384);
			}
			else if (index == 6)
			{
				player_keymanager.keyPressed(32768);
			}
			else if (index == 7)
			{
				player_keymanager.keyPressed(65536);
			}
			else if (index == 8)
			{
				player_keymanager.keyPressed(131072);
			}
			else if (index == 9)
			{
				player_keymanager.keyPressed(262144);
			}
			else if (index == 10)
			{
				player_keymanager.keyPressed(524288);
			}

			// While paused, the bit is copied to controlKeyState at once so PlayerStandUpdata can
			// see it.
			if (Const.Pause_Game_World > 0 && player_keymanager != null)
			{
				player_keymanager.controlKeyState = player_keymanager.currentKeyState;
			}

			// Turns the pressed bit into the skill state within the same call and returns the
			// chosen skill.
			PlayerStandUpdata();

			return player_manager.current_skill_main;
			
		}
		
		return null;
	}

	/**
	 *  技能未满足cd 
	 * */
	public void SkillCoolDown(int index)
	{

		// Slots 0 and 1 show the cooldown label at most once per 0.5 s of repeated calls; other
		// slots and slot changes show it on every call. The timer only grows on calls.
		show_cool_time += Time.deltaTime;
		if (cool_down_index != index || index > 1)
		{
			cool_down_index = index;
		}
		else
		{
			if (show_cool_time > 0.5f)
			{

			}
			else
			{
				return;
			}
		}

		show_cool_time = 0;
		
		if(collider_manager!=null){
			collider_manager.SetMyActorLabel("skillcd;" + Z_Tools.ui_chars_get("jinenglengquezhong"));
		}
		
	}
	
	//状态切换
	public void PlayerStandUpdata()
	{
		// Battle client players get states from outside, never from keys.
		if (collider_manager.obj_type == Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_BattleClientPlayer)
		{
			return;
		}
		// Bits are checked from slot 0 up to slot 10 and then A; the first pressed bit wins.
		// Skills are blocked by special states 1048576 and 8388608.
		if (player_keymanager.isKeyPressed(512))
		{
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_1048576) != 0)
			{
				return;
			}
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_8388608) != 0)
			{
				return;
			}
			
			// The slot's skill id is mapped to its state, then entered.
			if (player_manager.getUseSkill().current_use_skill_ids[0] > 0)
			{
				//忽略无法生成技能main做的保护
				int skill_state = player_manager.getSkillManager().PlayerGetStateBySkillID(player_manager.getUseSkill().current_use_skill_ids[0]);
				ChangePlayerState(skill_state,0,string.Empty,-1);
			}

		}else if (player_keymanager.isKeyPressed(1024))
		{
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_1048576) != 0)
			{
				return;
			}
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_8388608) != 0)
			{
				return;
			}
			
			if (player_manager.getUseSkill().current_use_skill_ids[1] > 0)
			{
				//忽略无法生成技能main做的保护
				int skill_state = player_manager.getSkillManager().PlayerGetStateBySkillID(player_manager.getUseSkill().current_use_skill_ids[1]);
			
				ChangePlayerState(skill_state,0,string.Empty,-1);
			}
			
		}else if (player_keymanager.isKeyPressed(2048))
		{
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_1048576) != 0)
			{
				return;
			}
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_8388608) != 0)
			{
				return;
			}
			
			if (player_manager.getUseSkill().current_use_skill_ids[2] > 0)
			{
				//忽略无法生成技能main做的保护
				int skill_state = player_manager.getSkillManager().PlayerGetStateBySkillID(player_manager.getUseSkill().current_use_skill_ids[2]);
			
				ChangePlayerState(skill_state,0,string.Empty,-1);
			}
		}
		else if (player_keymanager.isKeyPressed(4096))
		{
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_1048576) != 0)
			{
				return;
			}
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_8388608) != 0)
			{
				return;
			}
			
			if (player_manager.getUseSkill().current_use_skill_ids[3] > 0)
			{
				//忽略无法生成技能main做的保护
				int skill_state = player_manager.getSkillManager().PlayerGetStateBySkillID(player_manager.getUseSkill().current_use_skill_ids[3]);
			
				ChangePlayerState(skill_state,0,string.Empty,-1);
			}
		}else if (player_keymanager.isKeyPressed(8192))
		{
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_1048576) != 0)
			{
				return;
			}
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_8388608) != 0)
			{
				return;
			}
			
			if (player_manager.getUseSkill().current_use_skill_ids[4] > 0)
			{
				//忽略无法生成技能main做的保护
				int skill_state = player_manager.getSkillManager().PlayerGetStateBySkillID(player_manager.getUseSkill().current_use_skill_ids[4]);
			
				ChangePlayerState(skill_state,0,string.Empty,-1);
			}
			
		}else if (player_keymanager.isKeyPressed(16384))
		{
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_1048576) != 0)
			{
				return;
			}
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_8388608) != 0)
			{
				return;
			}
			
			if (player_manager.getUseSkill().current_use_skill_ids[5] > 0)
			{
				//忽略无法生成技能main做的保护
				int skill_state = player_manager.getSkillManager().PlayerGetStateBySkillID(player_manager.getUseSkill().current_use_skill_ids[5]);
			
				ChangePlayerState(skill_state,0,string.Empty,-1);
			}
			
		}else if (player_keymanager.isKeyPressed(32768))
		{
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_1048576) != 0)
			{
				return;
			}
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_8388608) != 0)
			{
				return;
			}
			
			if (player_manager.getUseSkill().current_use_skill_ids[6] > 0)
			{
				//忽略无法生成技能main做的保护
				int skill_state = player_manager.getSkillManager().PlayerGetStateBySkillID(player_manager.getUseSkill().current_use_skill_ids[6]);
			
				ChangePlayerState(skill_state,0,string.Empty,-1);
			}
		}else if (player_keymanager.isKeyPressed(65536))
		{
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_1048576) != 0)
			{
				return;
			}
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_8388608) != 0)
			{
				return;
			}
			
			if (player_manager.getUseSkill().current_use_skill_ids[7] > 0)
			{
				//忽略无法生成技能main做的保护
				int skill_state = player_manager.getSkillManager().PlayerGetStateBySkillID(player_manager.getUseSkill().current_use_skill_ids[7]);
			
				ChangePlayerState(skill_state,0,string.Empty,-1);
			}

		}else if (player_keymanager.isKeyPressed(131072))
		{
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_1048576) != 0)
			{
				return;
			}
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_8388608) != 0)
			{
				return;
			}
			
			if (player_manager.getUseSkill().current_use_skill_ids[8] > 0)
			{
				//忽略无法生成技能main做的保护
				int skill_state = player_manager.getSkillManager().PlayerGetStateBySkillID(player_manager.getUseSkill().current_use_skill_ids[8]);
			
				ChangePlayerState(skill_state,0,string.Empty,-1);
			}
			
		}else if (player_keymanager.isKeyPressed(262144))
		{
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_1048576) != 0)
			{
				return;
			}
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_8388608) != 0)
			{
				return;
			}
			
			if (player_manager.getUseSkill().current_use_skill_ids[9] > 0)
			{
				//忽略无法生成技能main做的保护
				int skill_state = player_manager.getSkillManager().PlayerGetStateBySkillID(player_manager.getUseSkill().current_use_skill_ids[9]);
			
				ChangePlayerState(skill_state,0,string.Empty,-1);
			}
			
		}else if (player_keymanager.isKeyPressed(524288))
		{
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_1048576) != 0)
			{
				return;
			}
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_8388608) != 0)
			{
				return;
			}
			
			if (player_manager.getUseSkill().current_use_skill_ids[10] > 0)
			{
				//忽略无法生成技能main做的保护
				int skill_state = player_manager.getSkillManager().PlayerGetStateBySkillID(player_manager.getUseSkill().current_use_skill_ids[10]);
			
				ChangePlayerState(skill_state,0,string.Empty,-1);
			}
			
		}
		else if (player_keymanager.isKeyPressed(16))
		{
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_2097152) != 0)
			{
				return;
			}
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_8388608) != 0)
			{
				return;
			}
			// A held for at least normal_attack_delaytime after release restarts at the first
			// move.
			if (player_keymanager.Press_Up_Time_KEY_A >= normal_attack_delaytime)
			{
				normal_attack_index = 0;//修复后摇
			}

			// A pick-up target takes A before attacks. Attacks start only outside skill states.
			if (collider_manager.isCanPickUp)
			{
				collider_manager.isPickUp = true;
				ChangePlayerState(Z_Player_Manager.PLAYER_STATE_17_PICK,0,string.Empty,-1);
			}
			else if (player_manager.playerState < 101)
			{
				ChangePlayerState(Z_Player_Manager.PLAYER_STATE_5_ATTACK,normal_attack_index,string.Empty,-1);
			}
			
		}
	}
	/**
	 *  检测玩家是否有控制状态改动
	 * */
	public void playerMoveControlUpdata()
	{
		// Special states 4194304 and 8388608 block movement input.
		if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_4194304) != 0)
		{
			return;
		}
		if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_8388608) != 0)
		{
			return;
		}

		// Flag bits: up 1, down 2, left 20, right 40; special state 16777216 swaps each pair. Up
		// and left give 21: move faces left via 21 & 16, and 21 & 15 = 5 walks up-left.
		int player_move_flag = 0;

		if (player_keymanager.isKeyPressed(1))
		{
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_16777216) != 0)
			{
				player_move_flag |= 2;
			}
			else
			{
				player_move_flag |= 1;
			}
			
		}
		else if (player_keymanager.isKeyPressed(2))
		{
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_16777216) != 0)
			{
				player_move_flag |= 1;
			}
			else
			{
				player_move_flag |= 2;
			}
		}

		if (player_keymanager.isKeyPressed(4))
		{
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_16777216) != 0)
			{
				player_move_flag |= 40;
			}
			else
			{
				player_move_flag |= 20;
			}
		}
		else if (player_keymanager.isKeyPressed(8))
		{
			if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_16777216) != 0)
			{
				player_move_flag |= 20;
			}
			else
			{
				player_move_flag |= 40;
			}
		}
		// Battle client players do not enter move from keys.
		if (player_move_flag != 0
		    && collider_manager.obj_type != Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_BattleClientPlayer)
		{
			ChangePlayerState(Z_Player_Manager.PLAYER_STATE_1_MOVE,player_move_flag,string.Empty,-1);
		}
	}

	/**
	 *  碰撞伤害计算
	 * */
	public float ColliderLogic(Z_Collider_Info attacker_info, bool clientPlayer, ArrayList random_list, ArrayList server_random_list)
	{
		// Flags the team HP bar for refresh on every call.
		float damage = 0f;
		Z_FightUI_Team.isUpdateTeamHp = true;

		// Attacks whose bullet is marked no-damage return 1 without calculation.
		if (attacker_info.getColliderManager().bullet_no_attack_damage == true)
		{
			return 1;
		}

		if (player_manager != null)
		{
			damage = player_manager.getPlayer_fight_battleValue().ColliderLogic(attacker_info, random_list, server_random_list);

			// Damage resets the combo.
			if (damage > 0)
			{
				normal_attack_index = 0;//受击之后，普通攻击的招数要归零
				// Damage during guard (78, the gedang clip, or counter 79) faces the attacker and
				// starts the counter instead of a hit.
				if (player_manager.playerState == 78
					|| animator_controller.IsPlayAnimByAniName("gedang")
				    || player_manager.playerState == 79)
				{
					if (collider_manager.obj_type != Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_BattleClientPlayer)
					{
						if (attacker_info.getColliderManager().myTransform.localPosition.x > myTransform.localPosition.x)
						{
							player_manager.direction = 0;
						}
						else
						{
							player_manager.direction = 1;
						}
						ChangePlayerState(79,0,string.Empty,-1);
						return damage;
					}

				}

				// With BUFF_SPECIAL_STATE_268435456 set there is no hit reaction.
				if ((player_manager.getPlayer_fight_battleValue().special_state & Z_Buff_Type.BUFF_SPECIAL_STATE_268435456) != 0)
				{
					return damage;
				}
				// Hit type 1 or less becomes 1; 98 picks a random type from getRandomA_B(2, 4); 99
				// returns with no reaction.
				current_hit_index = attacker_info.getColliderManager().hit_anim_type;

				if (current_hit_index <= 1)
				{
					current_hit_index = 1;
				}
				else if (current_hit_index == 98)
				{
					current_hit_index = Z_Tools.getRandomA_B(2, 4);
				}
				else if (current_hit_index == 99)
				{
					return damage;
				}

				ChangePlayerState(Z_Player_Manager.PLAYER_STATE_6_HIT,current_hit_index,string.Empty,-1);
				Debug.LogError("如果这个方法还执行的话，我可能得还原代码");
				
				// A hit while rising sets jump state 2 and a hit while falling sets 9.
				if (player_manager.getForceManager().getJumpState() == 3)
				{
					player_manager.getForceManager().setJumpState(2);
				}
				else if (player_manager.getForceManager().getJumpState() == 5)
				{
					player_manager.getForceManager().setJumpState(9);
				}
		        
				//播放动作和结算动作的帧率
				float temp_time = (attacker_info.getColliderManager().temp_spa2 - player_manager.getPlayer_fight_battleValue().getSpa1())/300f + attacker_info.getColliderManager().enemy_delay_time;
				
				// Delay = (attacker spa2 - own spa1) / 300 + the attacker's enemy delay, floored
				// at 0, minus 0.5. With 600, 300 and 0.2, that is 1.2, so 0.7 is passed.
				if (temp_time <= 0)
				{
					temp_time = 0;
				}
				animator_controller.SetDelayAnim(temp_time - 0.5f);
			}
		}	
				
		return damage;
	}
	
	/// <summary>
	/// Applies a network position and scale straight to the transform.
	/// </summary>
	public void setTransform(NetworkTransform Ntrans)
	{
		base.gameObject.transform.localPosition = Ntrans.Position;
		base.gameObject.transform.localScale = Ntrans.localScale;
	}

	public void changeStateByKeyHold()
	{
	}


	/**
	 * AI重生
	 * */
	public int AIReborn()
	{
		// Free relive coins revive at once and return 1; every other path returns 0.
		if (player_manager.getPlayeInfo().getRealReliveCoin(player_manager) > 0)
		{
			RebornOK();
			
			return 1;
		}
		
	   	if (player_manager.getPlayeInfo().getActordiamond() < diamond_price)
		{
			return 0;
		}
			
			
		return 0;
	}
	
	/**
	 *  显示重生界面
	 * */
	public void ShowReborn()
	{
		// Price doubles once per aliveTime: base 10 with aliveTime 2 gives 40.
		diamond_price = player_manager.getPlayeInfo().data.getReborn_price();
		for (int i=0; i<aliveTime; i++)
		{
			diamond_price *= 2;
		}
		string temp_color = "[23f4f6]";
		string temp_text  = "xuanshibuzufuhuochongzhi";
		
		// The price shows cyan when affordable and red when not.
		if (player_manager.getPlayeInfo().getActordiamond() >= diamond_price)
		{
			temp_color = "[23f4f6]";
			temp_text  = "huanhufubuzunishifouquerenhuafeiliangmeizuanshigoumaiyimeihuanhufujinxingfuhuo";
		}
		else
		{
			temp_color = "[ff0000]";
			temp_text  = "xuanshibuzufuhuochongzhi";
		}
		
		//免费复活
		if (player_manager.getPlayeInfo().getRealReliveCoin(player_manager) > 0)
		{
			// With relive coins the dialog offers a coin, with the coin count in place of "X";
			// otherwise it offers diamonds at the price.
			string temp_text_1 = Z_Tools.ui_chars_get("shifouquerenhuafeiyimeihuanhufujinxingfuhuo").Replace("X",player_manager.getPlayeInfo().getRealReliveCoin(player_manager).ToString());

			C_RebornQueRen.ShowReborn(temp_text_1, new Action(RebornOK), new Action(RebornCancel), 30, null, 
		                                 "999999", player_manager.getPlayeInfo().getRealReliveCoin(player_manager), player_manager,0,0);
		}
		else
		{
			string show_title = Z_Tools.ui_chars_get(temp_text);
			show_title = show_title.Replace("XX", temp_color + diamond_price.ToString() + "[-]");

			//显示重生界面
			C_RebornQueRen.ShowReborn(show_title, new Action(RebornOK), new Action(RebornCancel), 30, null, 
		                                 "icon_diamond", player_manager.getPlayeInfo().getActordiamond(), player_manager,diamond_price,0);
		 	
		}
		// While the dialog is up, all AI stops. The force position is grounded and forces cleared.
		Const.isStopAllAi = 1;
		G_GameDataCentre.changeEnemyAndApcAIState(true);
		player_manager.getForceManager().myTransform.localPosition = new Vector3(myTransform.localPosition.x, 0, myTransform.localPosition.z);
		player_manager.getForceManager().ClearForce();
		
		
		
		// Blocks a second dialog for this death.
		isCanRebornUI = false;

	}
	
	/**
	 *  重生结算
	 * */
	public void RebornOK()
	{
		// Coins are used before diamonds. Without enough diamonds a tip shows and the buy panel
		// opens.
		if (player_manager.getPlayeInfo().getRealReliveCoin(player_manager) > 0)
		{
			BattleZoneManager.getInstants().playerReborn();
		}
		else
		{
		 	if (player_manager.getPlayeInfo().getActordiamond() < diamond_price)
		    {
			    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("xuanshibuzuwuffh"), 0f, false);
			    G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null, false);
		    }
			else
			{
			    BattleZoneManager.getInstants().playerReborn();
			}
		}
	
	}
	
	/**
	 *  不复活
	 * */
	public void RebornCancel()
	{
		// Cancelling in mode 0 opens level UI 1 and blocks further dialogs.
		if (BattleZoneManager.getInstants().isServerMode == 0)
		{
			G_LevelManager.instance.openUI(1,0f,false);
		}
		isShowRebornBtn = true;
        isCanRebornUI = false;
	}

	/**
	 *  销毁前数据处理
	 * */
	void OnDestroy()
	{
		// Drops the references between this controller and its manager.
		if (player_manager != null && player_manager.press_controller != null)
		{
			player_manager.press_controller.collider_manager = null;
		}
		
		if (player_manager != null)
		{
			player_manager.press_controller = null;
		}
		player_manager = null;
	}
	
	//recive animation message
	public void SetAnimation(string m_ani_str)
	{
		// Turns an animation name into a state and flag. Unknown names leave -1 and only reset
		// ai_change_time.
		int temp_state = -1;
		int flag = 0;
		ani_str = m_ani_str;
		namehash_str = ani_str;
		
		// Stand and walk names are ignored during attacks and skills.
		if (ani_str.Equals("stand1"))
		{
			if (player_manager.playerState >= 101 
			    || player_manager.playerState == Z_Player_Manager.PLAYER_STATE_5_ATTACK)
			{
				return;
			}
			temp_state = Z_Player_Manager.PLAYER_STATE_0_STAND;
		}
		else if (ani_str.Equals("walk"))
		{
			if (player_manager.playerState >= 101
			    || player_manager.playerState == Z_Player_Manager.PLAYER_STATE_5_ATTACK)
			{
				return;
			}
			temp_state = Z_Player_Manager.PLAYER_STATE_1_MOVE;
		}
		else if (ani_str.Equals("walk02"))
		{
			if (player_manager.playerState >= 101
			    || player_manager.playerState == Z_Player_Manager.PLAYER_STATE_5_ATTACK)
			{
				return;
			}
			temp_state = Z_Player_Manager.PLAYER_STATE_1_MOVE;
		}
		else if (ani_str.Equals("stun"))
		{
			temp_state = 76;
		}
		else if (ani_str.Equals("dead"))
		{
			// Dead plays its clip at once, before the state change.
			is_dead_ani = true;
			animator_controller.PlayAni("dead");
			temp_state = 7;
		}
		else if (ani_str.Equals("hit1"))
		{
			// Hit names carry the hit index in flag.
			temp_state = Z_Player_Manager.PLAYER_STATE_6_HIT;
			flag = 1;
			namehash_str = "hit.hit01";
		}
		else if (ani_str.Equals("hit2"))
		{
			temp_state = Z_Player_Manager.PLAYER_STATE_6_HIT;
			flag = 2;
			namehash_str = "hit.hit02";
		}
		else if (ani_str.Equals("hit3"))
		{
			temp_state = Z_Player_Manager.PLAYER_STATE_6_HIT;
			flag = 3;
			namehash_str = "hit.hit03";
		}
		else if (ani_str.Equals("hit4"))
		{
			temp_state = Z_Player_Manager.PLAYER_STATE_6_HIT;
			flag = 4;
			namehash_str = "hit.hit04";
		}
		else if (ani_str.Equals("AerialUp"))
		{
			temp_state = 9;
		}
		else if (ani_str.Equals("AerialUpHit"))
		{
			temp_state = 15;
		}
		else if (ani_str.Equals("AerialDown"))
		{
			temp_state = 10;
		}
		else if (ani_str.Equals("AerialDownHit"))
		{
			temp_state = 16;
		}
		else if (ani_str.Equals("beDown"))
		{
			temp_state = 11;
		}
		else if (ani_str.Equals("normalAttackDown"))
		{
			// Attack down and up only set or clear the latch; the state stays as it is.
			setAiToDirctionMonster();
			NormalAttackPress();
		}
		else if (ani_str.Equals("normalAttackUp"))
		{
			NormalAttackRelease();
		}
		else if (ani_str.Equals("skill101"))
		{
			temp_state = 101;
		}
		else if (ani_str.Equals("skill102"))
		{
			temp_state = 102;
		}
		else if (ani_str.Equals("skill103"))
		{
			temp_state = 103;
		}
		else if (ani_str.Equals("skill104"))
		{
			temp_state = 104;
		}
		else if (ani_str.Equals("skill105"))
		{
			temp_state = 105;
		}
		else if (ani_str.Equals("skill106"))
		{
			temp_state = 106;
		}
		else if (ani_str.Equals("skill107"))
		{
			temp_state = 107;
		}
		else if (ani_str.Equals("skill108"))
		{
			temp_state = 108;
		}
		else if (ani_str.Equals("skill109"))
		{
			temp_state = 109;
		}
		else if (ani_str.Equals("skill110"))
		{
			temp_state = 110;
		}
		else if (ani_str.Equals("skill111"))
		{
			temp_state = 111;
		}
		else if (ani_str.Equals("skill112"))
		{
			temp_state = 112;
		}
		else if (ani_str.Equals("skill113"))
		{
			temp_state = 113;
		}
		else if (ani_str.Equals("skill114"))
		{
			temp_state = 114;
		}
		else if (ani_str.Equals("skill115"))
		{
			temp_state = 115;
		}
		else if (ani_str.Equals("skill116"))
		{
			temp_state = 116;
		}
		else if (ani_str.Equals("skill117"))
		{
			temp_state = 117;
		}
		else if (ani_str.Equals("skill118"))
		{
			temp_state = 118;
		}
		else if (ani_str.Equals("skill119"))
		{
			temp_state = 119;
		}
		else if (ani_str.Equals("skill120"))
		{
			temp_state = 120;
		}
		else if (ani_str.Equals("skill199"))
		{
			temp_state = 199;
		}
	
		// Reset for every name, known or not.
		ai_change_time = 0;
		
		if (temp_state < 0)
		{
			return;
		}
		
		ChangePlayerState(temp_state,flag,string.Empty,-1);
	}

	/**
	 * 设置怪物转身
	 * */
	public void setAiToDirctionMonster()
	{
        Debug.LogError("如果这个方法还执行的话，我可能得还原代码");
	}
	
	public void setMoveEndPos(Vector3 pos)
	{
		// Ignored during attacks and skills.
		if (player_manager.playerState >= 101 
		    || player_manager.playerState == Z_Player_Manager.PLAYER_STATE_5_ATTACK)
		{
			return;
		}

		
		// Non-server targets are clamped to the level borders; a clamped axis also forces y to 0.
		if (isServer)
		{
			Move_End_Pos = pos;
		}
		else
		{
            //限定移动区域
			if(pos.z > G_GameDataCentre.getUpBorder()){
				pos = new Vector3(pos.x,0f,G_GameDataCentre.getUpBorder());
			}

			if(pos.z < G_GameDataCentre.getDownBorder()){
				pos = new Vector3(pos.x,0f,G_GameDataCentre.getDownBorder());
			}

			if(pos.x < G_GameDataCentre.getLeftBorder()){
				pos = new Vector3(G_GameDataCentre.getLeftBorder(),0f,pos.z);
			}

			if(pos.x > G_GameDataCentre.getRightBorder()){
				pos = new Vector3(G_GameDataCentre.getRightBorder(),0f,pos.z);
			}
			Move_End_Pos = pos;
		}

		// Faces the target: a target at or left of the current x faces left.
		if (Move_End_Pos.x <= myTransform.localPosition.x)//AI向前走
		{
			player_manager.direction = 1;
		}
		else if (Move_End_Pos.x > myTransform.localPosition.x)
		{
			player_manager.direction = 0;
		}

		if (player_manager.getPlayer_fight_battleValue().getSpeed1() <= 0)
		{
			player_manager.setMoveSpeed(player_manager.base_move_speed);
		}
		else
		{
			player_manager.setMoveSpeed((int)(player_manager.base_move_speed * (player_manager.getPlayer_fight_battleValue().getSpeed1())));		
		}
		// Speed follows the same rule as move; the velocity is fixed here for the whole walk.
		Current_moveSpeed = calculatePlayerTouchMoveSpeed(Move_End_Pos, player_manager.getMoveSpeed());
		is_can_move_control = 0;
		// Enters move with flag 0, so the AI path of move walks using Current_moveSpeed.
		ChangePlayerState(Z_Player_Manager.PLAYER_STATE_1_MOVE,0,string.Empty,-1);
	}
	
	
	public Vector3 getMoveEndPos()
	{
		return Move_End_Pos;
	}
	
	
}

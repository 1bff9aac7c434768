/*
 * Drives the local player's character each frame: Start wires up sibling components, loads an
 * animator controller for the player's profession and attaches navigation, then Update checks the
 * game's control flags before handling any input. When control is allowed, UpdateTouchStick turns
 * joystick or WASD input into a direction bitmask, which playerUpdata_Touch converts into movement
 * through move. Tap-to-move requests from Touch_moveTOPostion and its NPC, shop and portal
 * variants set a target, and playerUpdata_Touch ends them with an arrival action.
 * player_manager.playerState is the shared state: 0 idle, 1 walking, and 2, 14 and 18 for heading
 * to an NPC, a shop or a portal. Facing is shown by mirroring the transform's scale, the bone's
 * yaw shows the walk angle, and positions are sent through NetworkManager.
 */
using System;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Z_UpdateClothes)), RequireComponent(typeof(Z_Player_ShowEff)), RequireComponent(typeof(Z_Player_UpName)), RequireComponent(typeof(NetworkTransformSender))]
public class Z_Player_Model_TouchController : MonoBehaviour
{
	/// <summary>
	/// Approximates cos 45°, so each diagonal axis gets speed times 0.7071 and the diagonal speed
	/// matches the straight speed: at 500 each axis gets 353.55, and the magnitude is about 500.
	/// </summary>
	private const float sin45 = 0.7071f;

	private NetworkTransformSender networkTransformSender;

	public Z_Player_Manager player_manager;

	private Z_Collider_Manager collider_manager;

	public Z_UpdateClothes update_clothes;

	private Animator animator_controller;

	private AnimatorStateInfo current_state_info;

	private CapsuleCollider capsile_collider;

	private GameObject joy_go;

	private GameObject touch_go;

	private Z_Player_ShowEff jingjie_eff;

	public DaoGuangController dao_guang_controller;

	private Transform myTransform;

	private Transform Spotlight_tran;

	private Z_Player_Model_Nav player_Nav;

	public bool isInitNav = true;

	private Transform MainBone;

	private bool isUpdateMyName;

	public Z_Player_UpName up_name;

	private Color my_name_color = Color.white;

	private Transform eff_sj_tran;

	private Transform eff_sj_wz_tran;

	private Transform eff_rw_wz_tran;

	private Transform eff_cj_wz_tran;

	private Transform eff_ch_wz_tran;

	private Transform eff_world_RW_tran;

	private int preStickMove;

	/// <summary>
	/// Direction bitmask rebuilt from scratch in each UpdateTouchStick call; 0 means no stick or
	/// key input this frame.
	/// </summary>
	private int isStickMove;

	/// <summary>
	/// Input angle in degrees from the +x axis (-180 to 180), later turned into the bone yaw 90 -
	/// angle by SetMainBoneDirection.
	/// </summary>
	private float angle;

	/// <summary>
	/// Handle of the looping walk sound returned by G_MusicManager; -1 means no loop is playing,
	/// which guards against starting a second loop.
	/// </summary>
	private int walk_sound_index = -1;

	private ArrayList move_to_points = new ArrayList();

	private Vector3 direction_pos = Vector3.zero;

	private Vector3 new_end_pos = Vector3.zero;

	private Vector3 Current_moveSpeed;

	/// <summary>
	/// Either the last tap target with y forced to 0, or the current position, which Update copies
	/// in while control is blocked.
	/// </summary>
	private Vector3 Touch_movePosition;

	/// <summary>
	/// True while a tap-to-move is in progress; any stick or key input clears it, which abandons
	/// the tap target.
	/// </summary>
	private bool isTouchToPos;

	/// <summary>
	/// Accumulates frame time across Touch_moveTOPostion calls so that Const.touch_hall_pos is
	/// published at most about every 0.1 s.
	/// </summary>
	private float touchTime;

	private int move_to_point_index;

	private Z_Npc_Manager tempNpc;

	private G_ConveyManager tempPortal;

	/// <summary>
	/// Facing to apply once the player stops (0 right, 1 mirrored left); -100 is the "nothing
	/// pending" sentinel.
	/// </summary>
	private int temp_touch_move_dir = -100;

	private void Start()
	{
		this.myTransform = base.transform;
		// The collider is optional, so it is only enabled when present.
		this.capsile_collider = this.myTransform.GetComponent<CapsuleCollider>();
		if (this.capsile_collider != null)
		{
			this.capsile_collider.enabled = true;
		}
		this.player_manager = Z_Player_Manager.getInstants();
		this.player_manager.playerState = 0;
		this.collider_manager = base.transform.GetComponent<Z_Collider_Manager>();
		// The collider manager must be initialised before jingjie_eff.Init, which receives it
		// further down.
		this.collider_manager.Init(101, this.player_manager.getU_id(), false);
		this.collider_manager.HideBodyCollider();
		this.networkTransformSender = base.transform.GetComponent<NetworkTransformSender>();
		// Requires a child named "MainBone" carrying the Animator; every later method rotates this
		// bone, so a missing child fails here first.
		this.MainBone = base.transform.FindChild("MainBone");
		this.animator_controller = this.MainBone.GetComponent<Animator>();
		if (this.player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_CK)
		{
			this.animator_controller.speed = 1f;
		}
		else
		{
			this.animator_controller.speed = 1f;
		}
		this.player_manager.getPlayer_fight_battleValue().CalculateValue(this.player_manager);
		this.update_clothes = base.transform.GetComponent<Z_UpdateClothes>();
		this.update_clothes.InitMyClothes(this.player_manager, -1, false);
		this.update_clothes.SetAllMyEquipClothes(true);
		this.jingjie_eff = base.transform.GetComponent<Z_Player_ShowEff>();
		this.jingjie_eff.Init(this.player_manager, this.collider_manager, false);
		if (this.up_name == null)
		{
			this.up_name = base.gameObject.GetComponent<Z_Player_UpName>();
		}
		this.up_name.UpdateName(this.player_manager, true);
		this.dao_guang_controller = base.transform.GetComponent<DaoGuangController>();
		if (this.dao_guang_controller != null)
		{
			this.dao_guang_controller.HideTrail();
			this.dao_guang_controller.enabled = false;
		}
		// Base speed is 500 per unit of the info speed factor, truncated to int, e.g. a factor of
		// 1.2 gives 600; the battle speed factor then scales it again.
		this.player_manager.base_move_speed = (int)(500f * Z_Player_Manager.getInstants().getPlayeInfo().getSpeed1());
		this.player_manager.setMoveSpeed((int)(this.player_manager.base_move_speed * this.player_manager.getPlayer_fight_battleValue().getSpeed1()));
		// The prefab is only loaded and stored, not instantiated here.
		this.touch_go = Z_Tools.LoadResourcesPrefab("UI/Hall/Touch");
		if (Const.Effect_Level_Fight == 3)
		{
			this.collider_manager.SetMyShadow(true);
		}
		else
		{
			this.collider_manager.SetMyShadow(false);
		}
		// If the profession matches none of the three kinds, the controller is left null and the
		// Animator keeps the one it already had.
		RuntimeAnimatorController runtimeAnimatorController = null;
		if (this.player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_CK)
		{
			runtimeAnimatorController = (Resources.Load("Prefabs/Actor/AnimatorController/City_CK_Controller") as RuntimeAnimatorController);
		}
		else if (this.player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_XSS)
		{
			runtimeAnimatorController = (Resources.Load("Prefabs/Actor/AnimatorController/City_XSS_Controller") as RuntimeAnimatorController);
		}
		else if (this.player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_MX)
		{
			runtimeAnimatorController = (Resources.Load("Prefabs/Actor/AnimatorController/City_MX_Controller") as RuntimeAnimatorController);
		}
		if (runtimeAnimatorController != null)
		{
			this.animator_controller.runtimeAnimatorController = runtimeAnimatorController;
		}
		// Starts in the idle state so that the "state" parameter and the playing clip agree before
		// the first Update.
		this.animator_controller.SetInteger("state", 0);
		this.animator_controller.Play("stand02");
		// Navigation is attached last; player_Nav is assigned only here, and SetStop and the
		// tap-to-move branch call it.
		this.InitNav();
	}

	public void PetComeBack()
	{
		this.jingjie_eff.BackToMaster();
	}

	private void Update()
	{
		// Cached once per frame; the other methods read it to avoid resetting the "state"
		// parameter when the animator is already in the target clip.
		this.current_state_info = this.animator_controller.GetCurrentAnimatorStateInfo(0);
		// Input and movement run only while the game grants actor control or auto-pathing is
		// active.
		if (Const.GameActorControl || G_GameDataCentre.g_isautofindpath)
		{
			this.UpdateMyName();
			this.UpdateTouchStick();
			this.playerUpdata_Touch();
		}
		else if (!C_SkilMonolManager.isShowSkill && !C_SweepPanelManager.isShowSweep)
		{
			// While control is blocked, the tap target follows the current position, so a later
			// tap starts from where the player actually is.
			this.Touch_movePosition = base.transform.localPosition;
			if (this.player_manager == null)
			{
				return;
			}
			this.player_manager.playerState = 0;
			if (!this.current_state_info.IsName("stand02"))
			{
				this.animator_controller.SetInteger("state", 0);
			}
		}
		if (Z_Player_Manager.getInstants() != null)
		{
			Z_Player_Manager.getInstants().playerTaskUpdata();
		}
		if (this.collider_manager != null && this.player_manager != null)
		{
			// The value copied here is overwritten by UpdateDirection below, so the final collider
			// direction follows the sign of the transform's x scale.
			this.collider_manager.my_direction = this.player_manager.direction;
		}
		this.UpdateLevelUpAni();
		this.UpdateDirection();
		// The camera update runs last, after this frame's movement has been applied.
		G_CameraController.instance.Update1();
	}

	private void UpdateDirection()
	{
		// A positive x scale means unmirrored (0); a zero or negative x scale is treated as
		// mirrored (1).
		if (this.myTransform.localScale.x > 0f)
		{
			if (this.collider_manager != null)
			{
				this.collider_manager.my_direction = 0;
			}
		}
		else if (this.collider_manager != null)
		{
			this.collider_manager.my_direction = 1;
		}
	}

	public void UpdateMyName()
	{
		if (this.up_name == null)
		{
			this.up_name = base.gameObject.GetComponent<Z_Player_UpName>();
		}
		// Any one of the three flags triggers a refresh, and all three are cleared together so
		// that the name is rebuilt once per request.
		if (this.isUpdateMyName || Const.isUpdateMyName || Const.isUpdateTouchPlayerName)
		{
			if (this.up_name != null)
			{
				this.up_name.UpdateName(this.player_manager, true);
			}
			Const.isUpdateTouchPlayerName = false;
			Const.isUpdateMyName = false;
			this.isUpdateMyName = false;
		}
		if (this.collider_manager != null)
		{
			// The VIP halo is refreshed every frame, whether or not the name changed.
			this.collider_manager.ShowVipGuangHuan(this.player_manager.GetVIPManager().GetVipNum());
		}
	}

	public void UpdateLevelUpAni()
	{
		// The branches form a priority chain: only one effect plays per frame, and a lower one
		// (RW, CJ, CH) stays pending while its flag remains set.
		if (this.player_manager.getPlayeInfo().is_showEff_sj && G_LevelManager.instance != null)
		{
			if (this.eff_sj_tran == null)
			{
				// Objects already in the scene with these names are reused before a new one is
				// instantiated.
				GameObject effSjObject = GameObject.Find("Eff_SJ");
				GameObject effSjWzObject = GameObject.Find("Eff_SJ_wz");
				if (effSjObject != null)
				{
					this.eff_sj_tran = effSjObject.transform;
				}
				if (effSjWzObject != null)
				{
					this.eff_sj_wz_tran = effSjWzObject.transform;
				}
			}
			if (this.eff_sj_tran == null)
			{
				GameObject effSjObject = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("Effect/SJ/Eff_SJ")) as GameObject;
				this.eff_sj_tran = effSjObject.transform;
			}
			this.eff_sj_tran.transform.name = "Eff_SJ";
			this.eff_sj_tran.transform.parent = base.transform;
			this.eff_sj_tran.transform.localPosition = Vector3.zero;
			if (this.player_manager.direction == 1)
			{
				// A scale of (-1,-1,-1) with rotation (0,180,180) nets out to a mirror along x
				// alone, diag(-1,1,1), matching how SetDirection(1) flips the player.
				this.eff_sj_tran.transform.localScale = new Vector3(-1f, -1f, -1f);
				this.eff_sj_tran.transform.localEulerAngles = new Vector3(0f, 180f, 180f);
			}
			else
			{
				this.eff_sj_tran.transform.localScale = Vector3.one;
				this.eff_sj_tran.transform.localEulerAngles = Vector3.zero;
			}
			Z_Eff_SJ sjEff = this.eff_sj_tran.GetComponent<Z_Eff_SJ>();
			sjEff.ResetAni(this.player_manager.getPlayeInfo().is_showEff_sj, Const.isShowEff_RW, this.player_manager.getPlayeInfo().is_showEff_reborn);
			if (this.player_manager.getPlayeInfo().is_showEff_sj_wz)
			{
				if (this.eff_sj_wz_tran == null)
				{
					GameObject lvUpWzObject = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Tip/Tip_lv_up")) as GameObject;
					this.eff_sj_wz_tran = lvUpWzObject.transform;
				}
				// The level-up text is placed beside the collider manager's transform rather than
				// under the player, 100 units lower in z so it draws in front.
				this.eff_sj_wz_tran.transform.parent = this.collider_manager.myTransform.parent;
				this.eff_sj_wz_tran.transform.localPosition = new Vector3(this.collider_manager.myTransform.localPosition.x, this.collider_manager.myTransform.localPosition.y, this.collider_manager.myTransform.localPosition.z - 100f);
				this.eff_sj_wz_tran.transform.localEulerAngles = Vector3.zero;
				this.eff_sj_wz_tran.transform.localScale = Vector3.one;
				Z_Tip_LvUpWz lvUpTip = this.eff_sj_wz_tran.GetComponent<Z_Tip_LvUpWz>();
				lvUpTip.Show(this.player_manager.getPlayeInfo().up_score);
				// The score is shown once and then zeroed so a later level-up does not show it
				// again.
				this.player_manager.getPlayeInfo().up_score = 0;
				// sys01 plays when the text tip is shown, and sys02 plays for the bare effect.
				G_MusicManager.playEffectMusic("sys01", true, false, 0, 0);
			}
			else
			{
				G_MusicManager.playEffectMusic("sys02", true, false, 0, 0);
			}
			if (this.player_manager.getPlayeInfo().is_showEff_sj)
			{
				// Clearing both flags stops the effect from replaying on the next frame.
				this.player_manager.getPlayeInfo().is_showEff_sj = false;
				this.player_manager.getPlayeInfo().is_showEff_sj_wz = false;
			}
		}
		else if (Const.isShowEff_RW && G_LevelManager.instance != null)
		{
			if (this.eff_rw_wz_tran == null)
			{
				// The effect is created once under the prompt root at z -2000 and reused
				// afterwards; each trigger only replays its particle systems.
				GameObject effRwObject = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("Effect/SJ/Eff_RW")) as GameObject;
				this.eff_rw_wz_tran = effRwObject.transform;
				this.eff_rw_wz_tran.parent = G_PanelRoot.instance.promptRoot;
				this.eff_rw_wz_tran.localPosition = new Vector3(0f, 0f, -2000f);
				this.eff_rw_wz_tran.localScale = Vector3.one;
			}
			ParticleSystem[] particles = this.eff_rw_wz_tran.GetComponentsInChildren<ParticleSystem>();
			for (int i = 0; i < particles.Length; i++)
			{
				ParticleSystem particle = particles[i];
				particle.Play();
			}
			G_MusicManager.playEffectMusic("sys02", true, false, 0, 0);
			Const.isShowEff_RW = false;
		}
		else if (Const.isShowEff_CJ && G_LevelManager.instance != null && !G_LevelLoadingManager.isLoading)
		{
			if (this.eff_cj_wz_tran == null)
			{
				GameObject effCjObject = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("Effect/SJ/Eff_CJ")) as GameObject;
				this.eff_cj_wz_tran = effCjObject.transform;
				this.eff_cj_wz_tran.parent = G_PanelRoot.instance.promptRoot;
				this.eff_cj_wz_tran.localPosition = new Vector3(0f, 0f, -2000f);
				this.eff_cj_wz_tran.localScale = Vector3.one;
			}
			ParticleSystem[] particles = this.eff_cj_wz_tran.GetComponentsInChildren<ParticleSystem>();
			for (int j = 0; j < particles.Length; j++)
			{
				ParticleSystem particle = particles[j];
				particle.Play();
			}
			G_MusicManager.playEffectMusic("sys02", true, false, 0, 0);
			Const.isShowEff_CJ = false;
		}
		else if (Const.isShowEff_CH && G_LevelManager.instance != null && !G_LevelLoadingManager.isLoading)
		{
			if (this.eff_ch_wz_tran == null)
			{
				GameObject effChObject = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("Effect/SJ/Eff_CH")) as GameObject;
				this.eff_ch_wz_tran = effChObject.transform;
				this.eff_ch_wz_tran.parent = G_PanelRoot.instance.promptRoot;
				this.eff_ch_wz_tran.localPosition = new Vector3(0f, 0f, -2000f);
				this.eff_ch_wz_tran.localScale = Vector3.one;
			}
			ParticleSystem[] particles = this.eff_ch_wz_tran.GetComponentsInChildren<ParticleSystem>();
			for (int k = 0; k < particles.Length; k++)
			{
				ParticleSystem particle = particles[k];
				particle.Play();
			}
			G_MusicManager.playEffectMusic("sys02", true, false, 0, 0);
			Const.isShowEff_CH = false;
		}
	}

	public void UpdateTouchStick()
	{
		float stickX = Const.TouchJoyStick_x;
		float stickY = Const.TouchJoyStick_y;
		this.isStickMove = 0;
		float deadZone = 0.01f;
		this.angle = 0f;
		if (stickX != 0f || stickY != 0f)
		{
			// Converts the stick vector to degrees in -180..180 and picks one of eight 45°
			// sectors, e.g. stick (0.5, 0.5) gives 45°, which sets right and up. An angle that
			// falls exactly on a boundary such as 22.5 matches no sector and adds no stick bits.
			this.angle = Mathf.Atan2(stickY, stickX) / Mathf.PI * 180f;
			if (this.angle > -22.5f && this.angle < 22.5f)
			{
				this.isStickMove |= Const.CONTROL_STATE_KEYRIGHT;
			}
			else if (this.angle > 22.5f && this.angle < 67.5f)
			{
				this.isStickMove |= Const.CONTROL_STATE_KEYRIGHT;
				this.isStickMove |= Const.CONTROL_STATE_KEYUP;
			}
			else if (this.angle > 67.5f && this.angle < 112.5f)
			{
				this.isStickMove |= Const.CONTROL_STATE_KEYUP;
			}
			else if (this.angle > 112.5f && this.angle < 157.5f)
			{
				this.isStickMove |= Const.CONTROL_STATE_KEYLEFT;
				this.isStickMove |= Const.CONTROL_STATE_KEYUP;
			}
			else if ((this.angle > 157.5f && this.angle < 180.5f) || (this.angle > -180f && this.angle < -157.5f))
			{
				this.isStickMove |= Const.CONTROL_STATE_KEYLEFT;
			}
			else if (this.angle > -157.5f && this.angle < -112.5f)
			{
				this.isStickMove |= Const.CONTROL_STATE_KEYLEFT;
				this.isStickMove |= Const.CONTROL_STATE_KEYDOWN;
			}
			else if (this.angle > -112.5f && this.angle < -67.5f)
			{
				this.isStickMove |= Const.CONTROL_STATE_KEYDOWN;
			}
			else if (this.angle > -67.5f && this.angle < -22.5f)
			{
				this.isStickMove |= Const.CONTROL_STATE_KEYRIGHT;
				this.isStickMove |= Const.CONTROL_STATE_KEYDOWN;
			}
			// Any directional input resets the stick counter, cancels a tap-to-move in progress
			// and hides the info tip.
			Const.Count_Touch_Stick = 0f;
			this.isTouchToPos = false;
			Z_Tip_InfoMonoManager.HideTipInfo = true;
		}
		// Keys are OR-ed onto the stick bits. A beats D and S beats W, and the vertical key sets
		// angle last, so A+S gives a left|down mask with angle -90.
		if (Input.GetKey(KeyCode.A))
		{
			this.isStickMove |= Const.CONTROL_STATE_KEYLEFT;
			Const.Count_Touch_Stick = 0f;
			this.isTouchToPos = false;
			Z_Tip_InfoMonoManager.HideTipInfo = true;
			this.angle = -180f;
		}
		else if (Input.GetKey(KeyCode.D))
		{
			this.isStickMove |= Const.CONTROL_STATE_KEYRIGHT;
			Const.Count_Touch_Stick = 0f;
			this.isTouchToPos = false;
			Z_Tip_InfoMonoManager.HideTipInfo = true;
			this.angle = 0f;
		}
		if (Input.GetKey(KeyCode.S))
		{
			this.isStickMove |= Const.CONTROL_STATE_KEYDOWN;
			Const.Count_Touch_Stick = 0f;
			this.isTouchToPos = false;
			Z_Tip_InfoMonoManager.HideTipInfo = true;
			this.angle = -90f;
		}
		else if (Input.GetKey(KeyCode.W))
		{
			this.isStickMove |= Const.CONTROL_STATE_KEYUP;
			Const.Count_Touch_Stick = 0f;
			this.isTouchToPos = false;
			Z_Tip_InfoMonoManager.HideTipInfo = true;
			this.angle = 90f;
		}
		if (Input.GetKeyDown(KeyCode.X))
		{
			Z_Tip_InfoMonoManager.HideTipInfo = true;
			// X starts auto-pathing to the first task and also cancels any tap-to-move.
			C_AutoFindPath.CheckFirstTask();
			Const.Count_Touch_Stick = 0f;
			this.isTouchToPos = false;
		}
		// With the stick inside the ±0.01 dead zone and no tap target, a playing walk loop means
		// the player just stopped, so the state returns to idle and the loop is cancelled.
		if (stickX > -deadZone && stickX < deadZone && stickY > -deadZone && stickY < deadZone)
		{
			if (!this.isTouchToPos && this.walk_sound_index >= 0)
			{
				this.player_manager.playerState = 0;
				if (!this.current_state_info.IsName("stand02"))
				{
					this.animator_controller.SetInteger("state", 0);
				}
				G_MusicManager.cancleLoop(this.walk_sound_index);
				this.walk_sound_index = -1;
			}
		}
		else
		{
			Const.TouchTagStr = string.Empty;
		}
		if (this.isStickMove != 0)
		{
			Z_Hall_MonoManager.isCloseFuncBtns = true;
			// While input is held, the current position is sent every frame as both the start and
			// the end transform, with type 1 and the direction mask.
			NetworkManager.getInstants().sendPlayerTransform(new NetworkTransform(base.transform.localPosition.x, base.transform.localPosition.y, base.transform.localPosition.z, base.transform.localScale.x, base.transform.localScale.y, base.transform.localScale.z, 0.0), new NetworkTransform(base.transform.localPosition.x, base.transform.localPosition.y, base.transform.localPosition.z, base.transform.localScale.x, base.transform.localScale.y, base.transform.localScale.z, 0.0), 1, this.isStickMove, false);
		}
	}

	public void move(int directionFlag)
	{
		this.move(directionFlag, false);
	}

	public void move(int directionFlag, bool isClient)
	{
		// Walking always unmirrors the model and shows direction through the bone yaw instead:
		// angle 0 gives yaw 90, 90 gives 0, and -180 gives 270.
		this.SetDirection(0);
		this.SetMainBoneDirection(0, this.angle);
		if (this.walk_sound_index < 0)
		{
			if (this.player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_CK)
			{
				this.walk_sound_index = G_MusicManager.playEffectMusic("fightmon04", true, true, 0, 2);
			}
			else
			{
				this.walk_sound_index = G_MusicManager.playEffectMusic("fightmon06", true, true, 0, 2);
			}
		}
		// The per-second velocity from the mask is scaled by frame time, and TeamManager decides
		// the resulting position.
		this.positionAddTo(this.calculatePlayerTouchMoveSpeed(directionFlag, this.player_manager.getMoveSpeed()) * Time.deltaTime);
		this.player_manager.playerState = 1;
	}

	public void positionAddTo(Vector3 addVc3)
	{
		base.transform.localPosition = TeamManager.getInstants().moveToPosition(base.transform.localPosition, addVc3, false);
	}

	public void Touch_moveTOPostion(Vector3 position)
	{
		if (!Const.GameActorControl && !G_GameDataCentre.g_isautofindpath)
		{
			return;
		}
		Z_Tip_InfoMonoManager.HideTipInfo = true;
		Z_Hall_MonoManager.isCloseFuncBtns = true;
		this.player_manager.playerState = 1;
		this.isTouchToPos = true;
		// A NaN z is replaced by z = 1 and also zeroes y; a NaN y is zeroed separately.
		if (float.IsNaN(position.z))
		{
			position = new Vector3(position.x, 0f, 1f);
		}
		if (float.IsNaN(position.y))
		{
			position = new Vector3(position.x, 0f, position.z);
		}
		// Only the upper z border is clamped. x is kept 10 units inside both side borders, e.g.
		// with borders 0 and 1000, x = -50 becomes 10.
		if (position.z > G_GameDataCentre.getUpBorder())
		{
			position = new Vector3(position.x, position.y, G_GameDataCentre.getUpBorder());
		}
		float x = G_GameDataCentre.getLeftBorder() + 10f;
		float y = G_GameDataCentre.getRightBorder() - 10f;
		if (position.x < x)
		{
			position = new Vector3(x, position.y, position.z);
		}
		if (position.x > y)
		{
			position = new Vector3(y, position.y, position.z);
		}
		// In this level the nav component takes the destination, and Touch_movePosition keeps its
		// previous value; elsewhere it becomes the clamped target with y = 0.
		if (G_GameDataCentre.currentLevelID == 1000201)
		{
			this.player_Nav.SetDestination(position);
		}
		else
		{
			this.Touch_movePosition = new Vector3(position.x, 0f, position.z);
		}
		this.new_end_pos = new Vector3(position.x, 0f, position.z);
		this.direction_pos = this.Touch_movePosition;
		// The target is passed through TeamManager before the velocity toward it is computed.
		this.Touch_movePosition = TeamManager.getInstants().telportToPosition(this.Touch_movePosition, this.Touch_movePosition, false);
		this.Current_moveSpeed = this.calculatePlayerTouchMoveSpeed(this.Touch_movePosition, this.player_manager.getMoveSpeed());
		this.touchTime += Time.deltaTime;
		// Publishes the target at most about every 0.1 s of accumulated calls, then restarts the
		// count.
		if (this.touchTime > 0.1f)
		{
			Const.is_touch_hall = true;
			Const.touch_hall_pos = this.Touch_movePosition;
			this.touchTime = 0f;
		}
		// The start transform carries only the current position and x scale; the end transform is
		// the clamped target, sent with type 0 and mask 0.
		NetworkManager.getInstants().sendPlayerTransform(new NetworkTransform(base.transform.localPosition.x, base.transform.localPosition.y, base.transform.localPosition.z, base.transform.localScale.x, 0f, 0f, 0.0), new NetworkTransform(this.new_end_pos.x, this.new_end_pos.y, this.new_end_pos.z, 0f, 0f, 0f, 0.0), 0, 0, false);
	}

	public Vector3 calculatePlayerTouchMoveSpeed(Vector3 movePosition, float speed)
	{
		Vector3 localPosition = base.transform.localPosition;
		movePosition -= localPosition;
		// Only the XZ direction is used, and the result always has magnitude speed whatever the
		// distance: from (0,0,0) to (300,0,400) at speed 500 it gives (300,0,400). A target on the
		// current position gives Atan2(0,0) = 0, i.e. (speed,0,0).
		float radians = Mathf.Atan2(movePosition.z, movePosition.x);
		float x = speed * Mathf.Cos(radians);
		float z = speed * Mathf.Sin(radians) * 1f;
		return new Vector3(x, 0f, z);
	}

	/// <summary>
	/// Maps a direction bitmask to a world velocity: 8 is +x, 4 is -x, 1 is +z and 2 is -z. Only
	/// the four single bits and the diagonals 9, 10, 5 and 6 produce movement. Any other mask, such
	/// as 3, 12 or 0, returns a zero vector. With speed 500, dir 9 gives (353.55, 0, 353.55).
	/// </summary>
	public Vector3 calculatePlayerTouchMoveSpeed(int dir, float speed)
	{
		// Higher bits are dropped first, e.g. 25 becomes 9.
		dir &= 15;
		float moveX = 0f;
		float moveZ = 0f;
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
		moveZ *= 1f;
		return new Vector3(moveX, 0f, moveZ);
	}

	public void Touch_moveTONpc(Z_Npc_Manager npc)
	{
		this.tempNpc = npc;
		this.Touch_moveTOPostion(this.tempNpc.transform.localPosition);
		// The state is set after Touch_moveTOPostion because that call sets it to 1; swapping the
		// order would lose the NPC arrival check.
		this.player_manager.playerState = 2;
	}

	public void Touch_moveTOShop(Z_Npc_Manager npc)
	{
		this.tempNpc = npc;
		this.Touch_moveTOPostion(this.tempNpc.transform.localPosition);
		this.player_manager.playerState = 14;
	}

	public void Touch_moveTOPortal(G_ConveyManager portal)
	{
		this.tempPortal = portal;
		this.Touch_moveTOPostion(this.tempPortal.transform.localPosition);
		this.player_manager.playerState = 18;
	}

	public bool IsFinish(Vector3 destionposition)
	{
		// Arrival means within 5 units inclusive of the target.
		float distance = Vector3.Distance(base.transform.localPosition, destionposition);
		if (distance > 5f)
		{
			return false;
		}
		return true;
	}

	public void SetStop()
	{
		this.player_manager.playerState = 0;
		if (!this.current_state_info.IsName("stand02"))
		{
			this.animator_controller.SetInteger("state", 0);
		}
		Const.TouchTagStr = string.Empty;
		this.isTouchToPos = false;
		if (this.walk_sound_index >= 0)
		{
			G_MusicManager.cancleLoop(this.walk_sound_index);
			this.walk_sound_index = -1;
		}
		// Stopping also halts the nav component, so a tap-to-move walk ends together with the
		// sound and animation.
		this.player_Nav.NavMeshStop(false);
	}

	public void playerUpdata_Touch()
	{
		if (this.isStickMove != 0)
		{
			// The walk clip is requested only when not already playing, so the transition is not
			// restarted every frame.
			if (!this.current_state_info.IsName("walk01"))
			{
				this.animator_controller.SetInteger("state", 1);
			}
			if (this.player_Nav != null)
			{
				// Stick input takes over from any nav walk in progress.
				this.player_Nav.NavMeshStop(false);
			}
			this.move(this.isStickMove);
			// Remembers the horizontal facing so it can be applied once the player stops; bit 4
			// maps to 1 and bit 8 to 0, and a purely vertical mask keeps the value set by move.
			if ((this.isStickMove & 4) != 0)
			{
				this.temp_touch_move_dir = 1;
			}
			else if ((this.isStickMove & 8) != 0)
			{
				this.temp_touch_move_dir = 0;
			}
		}
		else if (this.isStickMove == 0 && this.isTouchToPos)
		{
			// Only the walking states drive the walk animation and arrival checks; idle falls to
			// the branch below.
			if (this.player_manager.playerState == 1 || this.player_manager.playerState == 2 || this.player_manager.playerState == 14 || this.player_manager.playerState == 18)
			{
				if (this.walk_sound_index < 0)
				{
					if (this.player_manager.getPlayeInfo().getProfession() == Const.PLAYER_KIND_CK)
					{
						this.walk_sound_index = G_MusicManager.playEffectMusic("fightmon04", true, true, 0, 2);
					}
					else
					{
						this.walk_sound_index = G_MusicManager.playEffectMusic("fightmon06", true, true, 0, 2);
					}
				}
				if (!this.current_state_info.IsName("walk01"))
				{
					this.animator_controller.SetInteger("state", 1);
				}
				// Speed is recomputed each frame while walking, so a change in the battle speed
				// factor applies to a walk already in progress.
				this.player_manager.setMoveSpeed((int)(this.player_manager.base_move_speed * this.player_manager.getPlayer_fight_battleValue().getSpeed1()));
				this.player_Nav.SetSpeed(this.player_manager.getMoveSpeed());
				this.SetDirection(0);
				// The bone faces the angle reported by the nav component, and its direction is
				// stored as the pending facing.
				this.SetMainBoneDirection(this.player_Nav.m_iDir, this.player_Nav.m_fAngle);
				if (this.player_manager.playerState == 2 && this.tempNpc.CheckInMyArea(base.transform))
				{
					this.networkTransformSender.SendTransform(base.transform.localPosition);
					// If auto-pathing targets this same NPC (type 2 for NPC talk, 7 below for a
					// shop), g_change is raised before the event fires.
					if (G_GameDataCentre.g_isautofindpath && G_GameDataCentre.g_findpathtype == 2 && G_GameDataCentre.g_pathnpc.npc.npc_data.NpcID == this.tempNpc.npc.npc_data.NpcID)
					{
						G_GameDataCentre.g_change = true;
					}
					this.tempNpc.NpcEventDetected(1, 0);
					this.SetStop();
				}
				if (this.player_manager.playerState == 14 && this.tempNpc.CheckInMyArea(base.transform))
				{
					this.networkTransformSender.SendTransform(base.transform.localPosition);
					if (G_GameDataCentre.g_isautofindpath && G_GameDataCentre.g_findpathtype == 7 && G_GameDataCentre.g_pathnpc.npc.npc_data.NpcID == this.tempNpc.npc.npc_data.NpcID)
					{
						G_GameDataCentre.g_change = true;
					}
					this.tempNpc.showshop();
					this.SetStop();
				}
				// The portal reference is cleared after arrival, and the null check protects a
				// state-18 frame with no portal set.
				if (this.player_manager.playerState == 18 && null != this.tempPortal && this.tempPortal.checkPlayerMoveIn(base.transform))
				{
					this.networkTransformSender.SendTransform(base.transform.localPosition);
					this.SetStop();
					this.tempPortal = null;
				}
			}
			else if (this.player_manager.playerState == 0 && !this.current_state_info.IsName("stand02"))
			{
				this.animator_controller.SetInteger("state", 0);
			}
		}
		if (this.player_manager == null)
		{
			return;
		}
		if (this.player_manager.playerState == 0)
		{
			if (!this.current_state_info.IsName("stand02"))
			{
				this.animator_controller.SetInteger("state", 0);
			}
			// On the first idle frame after walking, the bone is turned back to its side yaw of 90
			// and the pending facing is applied once. For example, after walking left the pending
			// value 1 makes SetDirection mirror the model. The sentinel then stops this from
			// repeating.
			if (this.MainBone.localEulerAngles.y != 90f)
			{
				this.MainBone.localEulerAngles = new Vector3(0f, 90f, 0f);
				if (this.temp_touch_move_dir != -100)
				{
					this.SetDirection(this.temp_touch_move_dir);
					this.temp_touch_move_dir = -100;
				}
			}
		}
	}

	public void SetDirection(int direction)
	{
		if (direction == 0)
		{
			this.player_manager.direction = 0;
			if (this.collider_manager != null)
			{
				this.collider_manager.my_direction = 0;
			}
			// The name's x scale gets the same sign change as the body in both branches.
			this.up_name.name_tran.localScale = new Vector3(Mathf.Abs(this.up_name.name_tran.localScale.x), this.up_name.name_tran.localScale.y, this.up_name.name_tran.localScale.z);
			// Values other than 0 or 1 change nothing.
			this.myTransform.localScale = new Vector3(Mathf.Abs(this.myTransform.localScale.x), Mathf.Abs(this.myTransform.localScale.y), Mathf.Abs(this.myTransform.localScale.z));
			this.myTransform.localEulerAngles = new Vector3(this.myTransform.localEulerAngles.x, 0f, 0f);
			if (this.Spotlight_tran != null)
			{
				this.Spotlight_tran.localEulerAngles = new Vector3(90f, 0f, 0f);
			}
		}
		else if (direction == 1)
		{
			this.player_manager.direction = 1;
			if (this.collider_manager != null)
			{
				this.collider_manager.my_direction = 1;
			}
			this.up_name.name_tran.localScale = new Vector3(-1f * Mathf.Abs(this.up_name.name_tran.localScale.x), this.up_name.name_tran.localScale.y, this.up_name.name_tran.localScale.z);
			this.myTransform.localScale = new Vector3(-1f * Mathf.Abs(this.myTransform.localScale.x), -1f * Mathf.Abs(this.myTransform.localScale.y), -1f * Mathf.Abs(this.myTransform.localScale.z));
			this.myTransform.localEulerAngles = new Vector3(this.myTransform.localEulerAngles.x, 180f, 180f);
			if (this.Spotlight_tran != null)
			{
				this.Spotlight_tran.localEulerAngles = new Vector3(270f, 0f, 0f);
			}
		}
	}

	public void SetUpDownDirection(int direction_8)
	{
		// Bit 1 is checked before bit 2, so a mask carrying both (3) yields 0° or 45°. 4 or 8
		// alongside a vertical bit tilts the bone to a diagonal, and no vertical bit gives the
		// side yaw of 90.
		if ((direction_8 & 1) != 0)
		{
			if ((direction_8 & 4) != 0 || (direction_8 & 8) != 0)
			{
				this.MainBone.localEulerAngles = new Vector3(0f, 45f, 0f);
			}
			else
			{
				this.MainBone.localEulerAngles = new Vector3(0f, 0f, 0f);
			}
		}
		else if ((direction_8 & 2) != 0)
		{
			if ((direction_8 & 4) != 0 || (direction_8 & 8) != 0)
			{
				this.MainBone.localEulerAngles = new Vector3(0f, 135f, 0f);
			}
			else
			{
				this.MainBone.localEulerAngles = new Vector3(0f, 180f, 0f);
			}
		}
		else
		{
			this.MainBone.localEulerAngles = new Vector3(0f, 90f, 0f);
		}
	}

	public void SetMainBoneDirection(int direction, float angle)
	{
		// Yaw is 90 minus the input angle, e.g. 45° (up-right) gives 45 and -90 (down) gives 180.
		// The direction is kept as the facing to restore when the player stops.
		this.MainBone.localEulerAngles = new Vector3(0f, 90f - angle, 0f);
		this.temp_touch_move_dir = direction;
	}

	public void InitNav()
	{
		if (!this.isInitNav)
		{
			return;
		}
		// An existing nav component is reused; otherwise one is added, and in both cases it gets a
		// back-reference to this controller.
		this.player_Nav = base.GetComponent<Z_Player_Model_Nav>();
		if (null == this.player_Nav)
		{
			this.player_Nav = base.gameObject.AddComponent<Z_Player_Model_Nav>();
		}
		this.player_Nav.touch_controller = this;
	}
}

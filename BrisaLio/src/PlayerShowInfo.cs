/*
 * Shows and moves one player character in a level scene, driven by data the server sends as
 * SFSArray records. getData or initFromPlayerShowInfo fill the player info and the current and
 * destination NetworkTransforms; Start then caches the bone, Animator, collider manager and nav
 * component. Update consumes one-shot flags (clothes, realm effect, name, level-up effect), each
 * cleared once handled, and then runs updateMove. Movement only starts after init() sets hasInit.
 * setDesTransform either hands the target to the nav component (level 1000201) or stores it for
 * updateMove, which walks toward it until it comes within 80 units. The static helpers find
 * instances by uid through NetworkManager and apply server updates to them.
 */
using System;
using System.Collections;
using Sfs2X.Entities.Data;
using UnityEngine;

[RequireComponent(typeof(Z_UpdateClothes))]
[RequireComponent(typeof(Z_Player_UpName))]
[RequireComponent(typeof(Z_Player_ShowEff))]

public class PlayerShowInfo : MonoBehaviour
{
	/// <summary>
	/// Used as the diagonal factor for both axes: the sine of 45 degrees, so a diagonal step covers
	/// the straight-line speed (speed 10 gives x and z of 7.071 each).
	/// </summary>
	private const float sin45 = 0.7071f;
	/// <summary>
	/// Found in Start and initialised with kind 101 and this player's uid; it receives the facing
	/// (0 or 1), the shadow flag and the VIP halo.
	/// </summary>
	public Z_Collider_Manager collider_manager;
	public C_Player_showInfo cPlayerShowInfo = new C_Player_showInfo();
	public NetworkTransform curTransform = new NetworkTransform();
	private Animator animator_controller;
	public NetworkTransform desTransform = new NetworkTransform();
	/// <summary>
	/// Zero means no stick input. Any other value makes updateMove call move() every frame with
	/// these bit flags (1, 2, 4, 8), overriding target-based movement.
	/// </summary>
	public int stickState;
	/// <summary>
	/// Half of the manager's base speed. For example, base 200 gives 100, and the arena branch of
	/// updateMove moves at moveSpeed / 0.5 = 200 units per second.
	/// </summary>
	private float moveSpeed;
	/// <summary>
	/// 0 means standing and 1 means walking toward the target. setDesTransform and move() set it to
	/// 1, and SetStop sets it back to 0.
	/// </summary>
	private int moveState;
	private bool hasInit;
	private Z_Player_ShowEff jingjie_eff;
	public bool isNeedDir = true;

	public Z_UpdateClothes update_clothes;
	public DaoGuangController dao_guang_controller;

	public void DestoryPet()
	{
		if (null != jingjie_eff)
		{
			Destroy(jingjie_eff.pet_go);
		}
	}

	private void Start()
	{
		myTransform = transform;

		// A name containing "TempPlayer" marks a temporary player. Update then skips clothes,
		// realm effect, level-up and direction refresh, and the animator controller below is not
		// swapped.
		if (transform.name.Contains("TempPlayer")) isTempPlayer = true;

		collider_manager = transform.GetComponent<Z_Collider_Manager>();
		// getcPlayerShowInfo must already be filled, by getData or initFromPlayerShowInfo, before
		// Start runs, because the uid is read here.
		collider_manager.Init(101, getcPlayerShowInfo().getM_uid(), false);

		MainBone = transform.FindChild("MainBone");
		animator_controller = MainBone.GetComponent<Animator>();

		NGUITools.SetLayer(gameObject, Const.layer_default);

		if (null != animator_controller)
		{
			animator_controller.speed = 1f;
		}

		moveSpeed = Z_Player_Manager.getInstants().base_move_speed * 0.5f;

		cPlayerShowInfo.isUpdateMyClothes = true;
		cPlayerShowInfo.isUpdateJingjie = true;

		if (!isTempPlayer)
		{
			RuntimeAnimatorController anim = null;
			if (1 == getcPlayerShowInfo().getM_profession())
			{
				anim = Resources.Load("Prefabs/Actor/AnimatorController/City_CK_Controller") as RuntimeAnimatorController;
			}
			else if (2 == getcPlayerShowInfo().getM_profession())
			{
				anim = Resources.Load("Prefabs/Actor/AnimatorController/City_XSS_Controller") as RuntimeAnimatorController;
			}
			else if (4 == getcPlayerShowInfo().getM_profession())
			{
				anim = Resources.Load("Prefabs/Actor/AnimatorController/City_MX_Controller") as RuntimeAnimatorController;
			}
			if (null != anim && null != animator_controller)
			{
				animator_controller.runtimeAnimatorController = anim;
			}
		}
		collider_manager.SetMyShadow(false);
		// Queues one name and VIP-halo refresh for the first Update.
		isUpdateMyName = true;

		// Must run before setDesTransform is used in level 1000201, since that path dereferences
		// player_Nav.
		InitNav();
	}

	private bool isTempPlayer;

	void Update()
	{
		if (!isTempPlayer)
		{
			UpdateMyClothes();
			UpdateJingjie();
			UpdateLevelUpAni();
			UpdateDirection();
		}
		UpdateMyName();
		updateMove();
	}

	private void UpdateDirection()
	{
		// Reads the facing back from the mirror state set by SetDirection. A positive x scale
		// gives 0, and zero or negative gives 1.
		if (myTransform.localScale.x > 0)
		{
			if (collider_manager != null) 
			{
				collider_manager.my_direction = 0;
			}
		}
		else
		{
			if (collider_manager != null)
			{
				collider_manager.my_direction = 1;
			}
		}
	}

	private void UpdateJingjie()
	{
		if (cPlayerShowInfo.isUpdateJingjie)
		{
			cPlayerShowInfo.isUpdateJingjie = false;
			if (null == jingjie_eff)
			{
				jingjie_eff = transform.GetComponent<Z_Player_ShowEff>();
			}
			// The Z_Player_ShowEff component is guaranteed by RequireComponent, so the lazy lookup
			// above does not return null on this object.
			jingjie_eff.Init(cPlayerShowInfo.jingjie_lv, cPlayerShowInfo.getPlus_lv(), collider_manager, false, false);
		}
	}

	private void UpdateMyClothes()
	{
		if (cPlayerShowInfo.isUpdateMyClothes)
		{
			cPlayerShowInfo.isUpdateMyClothes = false;

			if (null == update_clothes)
			{
				update_clothes = transform.GetComponent<Z_UpdateClothes>();
			}

			ArrayList soulList = new ArrayList();
			ArrayList equipList = new ArrayList();

			equipList.Clear();
			soulList.Clear();

			// Each id is matched by a linear search through the item list. The first item whose
			// propID equals the id wins.
			string[] itemIdList = cPlayerShowInfo.m_equipList;

			for (int j = 0; j < itemIdList.Length; j++)
			{
				itemObject item = null;

				for (int i = 0; i < cPlayerShowInfo.getItemList().Count; i++)
				{
					itemObject candidate = (itemObject)cPlayerShowInfo.getItemList()[i];
					if (candidate.propID.Equals(itemIdList[j]))
					{
						item = candidate;
						break;
					}
				}

				// The first eleven entries of m_equipList (indices 0 to 10) are equipment and the
				// next eleven (11 to 21) are souls; further entries are dropped. If no item
				// matches an id, item is left null.
				if (j >= 0 && j <= 10)
				{
					// An unmatched id still adds null, so each list keeps one entry per id index.
					// For example, an unmatched id at index 3 makes equipList[3] null.
					equipList.Add(item);
				}
				else if (j >= 11 && j <= 21)
				{
					// Index 12, for example, becomes soulList[1].
					soulList.Add(item);
				}
			}
			update_clothes.InitMyClothes(cPlayerShowInfo.m_profession, soulList, equipList, cPlayerShowInfo.getZhuanzhiNum());
		}
	}

	public Z_Player_UpName up_name;
	public void UpdateMyName()
	{

		// Fetched lazily here. Until the first Update runs, SetDirection returns without doing
		// anything, because up_name is still null.
		if (up_name == null)
		{
			up_name = gameObject.GetComponent<Z_Player_UpName>();
		}

		if (isUpdateMyName)
		{
			if (up_name != null) 
			{
				up_name.UpdateName(getcPlayerShowInfo());
			}
			if (collider_manager != null)
			{
				collider_manager.ShowVipGuangHuan(getcPlayerShowInfo().getVipLevel());
			}
			isUpdateMyName = false;
		}
    }

    private Color my_name_color = Color.white;
	private void UpdateMyNameColor()
	{
	}

	public void UpdateLevelUpAni()
	{
		// Set by TeamPlayerlevelUp and cleared at the end, so each level-up plays the effect once.
		if (is_showEff_sj)
		{
			if (eff_sj_tran == null)
			{
				// GameObject.Find searches the whole scene by name. An existing "Eff_SJ" object is
				// reused and parented under this player before the prefab is ever instantiated.
				GameObject temp = GameObject.Find("Eff_SJ");
				if (temp != null)
				{
					eff_sj_tran = temp.transform;
				}
			}

			if (eff_sj_tran == null)
			{
				GameObject eff_sj_go = Instantiate(Z_Tools.LoadResourcesPrefab("Effect/SJ/Eff_SJ")) as GameObject;
				eff_sj_tran = eff_sj_go.transform;
			}
			eff_sj_tran.transform.name = "Eff_SJ";
			eff_sj_tran.transform.parent = myTransform;
			eff_sj_tran.transform.localPosition = Vector3.zero;
			eff_sj_tran.transform.localScale = Vector3.one;

			Z_Eff_SJ eff_sj = eff_sj_tran.GetComponent<Z_Eff_SJ>();
			eff_sj.ResetAni(is_showEff_sj, false, false);

			if (is_showEff_sj)
			{
				if (eff_sj_wz_tran == null)
				{
					GameObject eff_sj_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Tip/Tip_lv_up")) as GameObject;
					eff_sj_wz_tran = eff_sj_go.transform;
				}
				// The tip takes the collider manager's position, shifted by -100 on z.
				eff_sj_wz_tran.transform.localPosition = new Vector3(collider_manager.myTransform.localPosition.x, collider_manager.myTransform.localPosition.y, collider_manager.myTransform.localPosition.z - 100);

				Z_Tip_LvUpWz eff_wz = eff_sj_wz_tran.GetComponent<Z_Tip_LvUpWz>();
				eff_wz.Show();

				G_MusicManager.playEffectMusic("sys01");
			}
			else
			{
			}

			is_showEff_sj = false;
		}
	}

	private Transform eff_sj_tran;
	private Transform eff_sj_wz_tran;
	private bool is_showEff_sj;

	public void init()
	{
		// Snaps to the current transform on the ground plane (y = 0). Until this runs, updateMove
		// returns at once.
		transform.localPosition = new Vector3(curTransform.Position.x, 0, curTransform.Position.z);
		hasInit = true;
	}

	public int getData(SFSArray sfsa, int index = 0)
	{
		// Fields are read in a fixed order: player info, stick state, current transform,
		// destination transform. The returned index points just past the record, so callers can
		// read several records back to back.
		index = cPlayerShowInfo.getData(sfsa, index);
		setStickState(sfsa.GetInt(index++));
		curTransform = new NetworkTransform();
		desTransform = new NetworkTransform();
		index = curTransform.fromSFSArray(sfsa, index);
		index = desTransform.fromSFSArray(sfsa, index);
		return index;
	}

	public void initFromPlayerShowInfo(PlayerShowInfo fromPlayer)
	{
		cPlayerShowInfo = fromPlayer.getcPlayerShowInfo();
		setStickState(fromPlayer.getStickState());
		curTransform = new NetworkTransform();
		desTransform = new NetworkTransform();
		//吧位置信息、大小信息赋值到自身
		curTransform.fromNetworkTransform(fromPlayer.getDesTransform());
		// Both transforms come from the source's destination, so the copy starts where the source
		// was heading and is not moving.
		desTransform.fromNetworkTransform(fromPlayer.getDesTransform());
	}

	public void updateMove()
	{
		if (!hasInit)
		{
			return;
		}
		if (!stickState.Equals(0))
		{
			// move() sets moveState to 1 on every frame with stick input, so the else branch only
			// takes over once stickState is 0.
			move(stickState);

			if (null != animator_controller)
			{
				if (!animator_controller.GetCurrentAnimatorStateInfo(0).IsName("walk01"))
				{
					animator_controller.SetInteger("state", 1);
					animator_controller.Play("walk01");
				}
			}
		}
		else
		{
			if (moveState == 0)
			{
				if (null != animator_controller)
				{
					if (!animator_controller.GetCurrentAnimatorStateInfo(0).IsName("stand02"))
					{
						animator_controller.SetInteger("state", 0);
						animator_controller.Play("stand02");
					}
				}

				//方向校验
				if (MainBone.localEulerAngles.y < 89 || MainBone.localEulerAngles.y > 91)
				{
					MainBone.localEulerAngles = new Vector3(0, 90f, 0);

					if (temp_touch_move_dir != -100)
					{
						SetDirection(temp_touch_move_dir);
						temp_touch_move_dir = -100;
					}
				}
			}
			else if (moveState == 1)
			{
				if (null != animator_controller)
				{
					if (!animator_controller.GetCurrentAnimatorStateInfo(0).IsName("walk01"))
					{
						animator_controller.SetInteger("state", 1);
						animator_controller.Play("walk01");
					}
				}

				if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_ARENA)
				{
					// Faces right (0) when the target is at or to the right of the player, and
					// left (1) otherwise.
					if (base.transform.localPosition.x <= Touch_movePosition.x)
					{
						SetDirection(0);
					}
					else if (base.transform.localPosition.x > Touch_movePosition.x)
					{
						SetDirection(1);
					}

					// The velocity is only recalculated when it has been cleared to zero, for
					// example by SetStop.
					if (touchMoveSpeed.x == 0 && touchMoveSpeed.z == 0)
					{
						touchMoveSpeed = calculatePlayerTouchMoveSpeed(Touch_movePosition, moveSpeed);
					}
					Vector3 local_position = base.transform.localPosition;
					float x_speed = touchMoveSpeed.x * Time.deltaTime;
					float z_speed = touchMoveSpeed.z * Time.deltaTime;
					bool is_need_autoCalcuSpeed = false;

					if (Mathf.Abs(Touch_movePosition.x - local_position.x) < Mathf.Abs(x_speed))
					{
						x_speed = 0;
					}
					if (Mathf.Abs(Touch_movePosition.z - local_position.z) < Mathf.Abs(z_speed))
					{
						z_speed = 0;
					}
					Vector3 tempSpeed = new Vector3(x_speed, 0, z_speed);
					if (tempSpeed.Equals(Vector3.zero))
					{
						tempSpeed = calculatePlayerTouchMoveSpeed(Touch_movePosition, moveSpeed) * Time.deltaTime;
					}
					if (is_need_autoCalcuSpeed)
					{
						touchMoveSpeed = calculatePlayerTouchMoveSpeed(Touch_movePosition, moveSpeed);
					}

					// The step size is moveSpeed / 0.5 per second, that is the base speed. The
					// position moves straight toward desTransform and never overshoots it.
					transform.localPosition = Vector3.MoveTowards(transform.localPosition, desTransform.Position, moveSpeed / 0.5f * Time.deltaTime);
				}
				else 
				{
					SetDirection(0);
					
					// Outside the arena the facing is reset to 0, and the bone turns to the nav
					// component's direction and angle.
					SetMainBoneDirection(player_Nav.m_iDir, player_Nav.m_fAngle);
				}

				Vector3 checkPosition = new Vector3(Touch_movePosition.x, base.transform.localPosition.y, Touch_movePosition.z);
				float distanceXZ = Vector3.Distance(base.transform.localPosition, checkPosition);

				// The distance is measured on x and z only. Within 80 units the arena stops the
				// player; other levels keep moveState at 1.
				if (distanceXZ < 80)
				{
					if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_ARENA)
					{
						SetStop();
					}
				}
				else
				{
					moveState = 1;
				}
			}
		}
	}

	public void SetStop()
	{
		// In level 1000201 the nav agent is stopped as well. Both branches clear the velocity, the
		// stick input and the walking state.
		if (G_GameDataCentre.currentLevelID == 1000201)
		{
			moveState = 0;
			touchMoveSpeed = Vector3.zero;
			stickState = 0;
			player_Nav.NavMeshStop(false);
		}
        else
		{
			moveState = 0;
			touchMoveSpeed = Vector3.zero;
			stickState = 0;
		}
	}

	public void move(int directionFlag)
	{
		moveState = 1;
		move(directionFlag, false);
	}

	public void move(int directionFlag, bool isClient)
	{
		if (!isClient)
		{
		}

		// Bit 4 turns the player left (1) and bit 8 turns it right (0). The nav component's m_iDir
		// is applied after this, and then the nav speed is set.
		if ((directionFlag & 4) != 0)
		{
			SetDirection(1);
		}
		else if ((directionFlag & 8) != 0)
		{
			SetDirection(0);
		}
		SetDirection(player_Nav.m_iDir);
		player_Nav.SetSpeed(moveSpeed);

		Vector3 tempMoveSpeed = calculatePlayerTouchMoveSpeed(directionFlag, moveSpeed);
	}

	public void SetDirection(int direction)
	{
		// Returns without effect until the name label exists. Values other than 0 and 1 change
		// nothing.
		if (null == up_name || null == up_name.name_tran)
			return;

		//主角不需要设置 direction
		if (!isNeedDir)
			direction = 0;

		//根据左右方向来设置图片的左右方向
		if (direction == 1)
		{
			if (collider_manager != null)
			{
				collider_manager.my_direction = 1;
			}

			// Facing 1 mirrors the name label on x, makes all three scale axes negative and sets
			// the y and z rotation to 180. Facing 0 makes the scales positive and those rotations
			// 0.
			up_name.name_tran.localScale = new Vector3(-1 * Mathf.Abs(up_name.name_tran.localScale.x), up_name.name_tran.localScale.y, up_name.name_tran.localScale.z);
			base.transform.localScale = new Vector3(-1 * Mathf.Abs(base.transform.localScale.x), -1 * Mathf.Abs(base.transform.localScale.y), -1 * Mathf.Abs(base.transform.localScale.z));
			base.transform.localEulerAngles = new Vector3(base.transform.localEulerAngles.x, 180, 180);
		}
		else if (direction == 0)
		{
			if (collider_manager != null)
			{
				collider_manager.my_direction = 0;
			}

			up_name.name_tran.localScale = new Vector3(Mathf.Abs(up_name.name_tran.localScale.x), up_name.name_tran.localScale.y, up_name.name_tran.localScale.z);
			base.transform.localScale = new Vector3(Mathf.Abs(base.transform.localScale.x), Mathf.Abs(base.transform.localScale.y), Mathf.Abs(base.transform.localScale.z));
			base.transform.localEulerAngles = new Vector3(base.transform.localEulerAngles.x, 0, 0);
		}
	}

	public void SetUpDownDirection(int direction_8)
	{
		// Bit 1 alone gives yaw 0 and bit 2 alone gives 180. Adding bit 4 or 8 gives 45 or 135,
		// and no vertical bit gives 90. For example, 9 (1|8) gives 45.
		if ((direction_8 & 1) != 0)
		{
			if ((direction_8 & 4) != 0 || (direction_8 & 8) != 0)
			{
				MainBone.localEulerAngles = new Vector3(0f, 45f, 0f);
			}
			else
			{
				MainBone.localEulerAngles = new Vector3(0f, 0f, 0f);
			}
		}
		else if ((direction_8 & 2) != 0)
		{
			if ((direction_8 & 4) != 0 || (direction_8 & 8) != 0)
			{
				MainBone.localEulerAngles = new Vector3(0f, 135f, 0f);
			}
			else
			{
				MainBone.localEulerAngles = new Vector3(0f, 180f, 0f);
			}
		}
		else
		{
			MainBone.localEulerAngles = new Vector3(0f, 90f, 0f);
		}
	}

	public void SetMainBoneDirection(int direction, float angle)
	{
		// For example, an angle of 30 gives yaw 60. The direction is kept so it can be applied
		// when the player next stands still.
		MainBone.localEulerAngles = new Vector3(0f, 90f - angle, 0f);
		temp_touch_move_dir = direction;
	}

	public Vector3 calculatePlayerTouchMoveSpeed(Vector3 movePosition, float speed)
	{
		Vector3 mainCharPosition = base.transform.localPosition;

		Vector3 dirtemp = movePosition - mainCharPosition;
		// The heading is taken in the x-z plane, and the result has length speed * 0.1. For
		// example, speed 100 toward a target straight along +x gives (10, 0, 0). When the target
		// equals the position, Atan2(0, 0) is 0 and the result points along +x.
		float anglef = Mathf.Atan2(dirtemp.z, dirtemp.x);
		float x = speed * Mathf.Cos(anglef) * 0.1f;
		float z = speed * Mathf.Sin(anglef) * 0.1f;
		Vector3 calculatedPlayerTouchMoveSpeed = new Vector3(x, 0, z);
		return calculatedPlayerTouchMoveSpeed;
	}

	public Vector3 touchMoveSpeed = new Vector3(0, 0, 0);

	private Vector3 Touch_movePosition = Vector3.zero;

	public Vector3 calculatePlayerTouchMoveSpeed(int dir, float speed)
	{
		Vector3 mainCharPosition = base.transform.localPosition;

		// Only the low four bits count: 1 is +z, 2 is -z, 4 is -x and 8 is +x. Opposing or other
		// combinations, such as 3, 12 or 7, give zero. Unlike the Vector3 overload, single
		// directions move at the full speed, not speed * 0.1.
		dir &= 15;

		float x = 0;
		float z = 0;
		if (dir == 4)
		{
			x = -speed;
		}
		else if (dir == 8)
		{
			x = speed;
		}
		else if (dir == 1)
		{
			z = speed;
		}
		else if (dir == 2)
		{
			z = -speed;
		}
		else if (dir == 9)
		{
			// For example, dir 9 with speed 100 gives about 70.71 on both x and z.
			z = speed * sin45;
			x = speed * sin45;
		}
		else if (dir == 10)
		{
			z = -speed * sin45;
			x = speed * sin45;
		}
		else if (dir == 5)
		{
			z = speed * sin45;
			x = -speed * sin45;
		}
		else if (dir == 6)
		{
			z = -speed * sin45;
			x = -speed * sin45;
		}

		z = z * 1.000f;

		Vector3 calculatedPlayerTouchMoveSpeed = new Vector3(x, 0, z);
		return calculatedPlayerTouchMoveSpeed;
	}

	private int move_to_point_index;

	public void positionAddTo(Vector3 addVc3)
	{
		moveToPosition(base.transform.localPosition + addVc3);
	}

	public void moveToPosition(Vector3 pos)
	{
		// z is clamped between the lower and upper borders, and y is always forced to 0.
		if (pos.z > G_GameDataCentre.getUpBorder())
		{
			pos = new Vector3(pos.x, 0, G_GameDataCentre.getUpBorder());
		}
		if (pos.z < G_GameDataCentre.getDownBorder())
		{
			pos = new Vector3(pos.x, 0, G_GameDataCentre.getDownBorder());
		}

		if (pos.x < G_GameDataCentre.getLeftBorder())
		{
			pos = new Vector3(0, 0, pos.z);
		}
		if (pos.x > G_GameDataCentre.getRightBorder())
		{
			pos = new Vector3(G_GameDataCentre.getRightBorder(), 0, pos.z);
		}

		base.transform.localPosition = new Vector3(pos.x, 0, pos.z);
	}

	public static int newALoginedPlayer(SFSArray sfsa, int index)
	{
		return G_CityCreatePlayerHandler.getInstance().createNewPlayerNoTempPlayer(sfsa, index);
	}

	public static void setMaxShowCount(int count)
	{
	}

	public static void initAllLoginedPlayers(SFSArray sfsa)
	{
		int index = 0;
		// The first int is the player count, followed by that many player records. Each call
		// returns the index where the next record starts, and a count of 0 creates nothing.
		int count = sfsa.GetInt(index++);
		for (int i = 0; i < count; i++)
		{
			index = newALoginedPlayer(sfsa, index);
		}
	}

	public static void freshTouchPlayerShowInfo(string u_id, NetworkTransform curTransform, NetworkTransform desTransform)
	{
		PlayerShowInfo psi = NetworkManager.getInstants().getPlayerShowInfoByUid(u_id);
		if (null != psi)
		{
			// An unknown uid is ignored. setDesTransform starts the walk toward the new target.
			psi.setCurTransform(curTransform);
			psi.setDesTransform(desTransform);
		}
	}

	public static PlayerShowInfo getPlayerShowInfo(string u_id)
	{
		//先找出来一个PlayerShowInfo
		return NetworkManager.getInstants().getPlayerShowInfoByUid(u_id);
	}

	public static void TeamPlayerlevelUp(string u_id, int levelUp)
	{
		PlayerShowInfo psi = getPlayerShowInfo(u_id);
		if (psi != null)
		{
			// Consumed by UpdateLevelUpAni on the next Update, unless the player is a temporary
			// one.
			psi.is_showEff_sj = true;
			psi.getcPlayerShowInfo().setM_actorlv(levelUp);
			if (ChatManager.getInstance().isInTeam())
			{
				ChatManager.getInstance().m_teamCurrent.refreshPlayerInfo(psi.getcPlayerShowInfo());
			}
		}
	}

	//刷新搭乘状态
	public static void freshStickPlayerShowInfo(string u_id, NetworkTransform curTransform, int stickState)
	{
		PlayerShowInfo psi = getPlayerShowInfo(u_id);
		if (null != psi)
		{
			// Stick state 0 pins both transforms to the spot the player already occupies, with
			// timestamp 0, so it does not walk away. Any other state sets both to the given
			// transform.
			if (stickState.Equals(0))
			{
				psi.setCurTransform(new NetworkTransform(psi.transform.localPosition.x, psi.transform.localPosition.y, psi.transform.localPosition.z, psi.transform.localScale.x, psi.transform.localScale.y, psi.transform.localScale.z, 0));
				psi.setDesTransform(new NetworkTransform(psi.transform.localPosition.x, psi.transform.localPosition.y, psi.transform.localPosition.z, psi.transform.localScale.x, psi.transform.localScale.y, psi.transform.localScale.z, 0));
			}
			else
			{
				psi.setCurTransform(curTransform);
				psi.setDesTransform(curTransform);
			}
			psi.setStickState(stickState);
		}
	}

	/// <summary>
	/// destroy PlayerShowInfo
	/// </summary>
	/// <param name="u_id"></param>
	public static void destroyPlayershowInfo(string u_id)
	{
		// u_id must not be null, because Equals is called on it. Your own uid goes through
		// destroyPlayShowInfo instead of the per-uid path.
		if (u_id.Equals(PlayerDevID.getInstants().u_id))
		{
			NetworkManager.getInstants().destroyPlayShowInfo();
		}
		else
		{
			NetworkManager.getInstants().destroyPlayerByUid(u_id);
		}
	}

	//获取到直接处理过得方向和位置的当前Transform信息
	public NetworkTransform getCurTransform()
	{
		return curTransform;
	}

	public void setCurTransform(NetworkTransform curTransfrom)
	{
		// Unity's overloaded == makes this == null true for a destroyed component, so late server
		// updates are ignored. Only x, z and the timestamp are taken; y becomes 0 and the scale
		// comes from this object.
		if (this == null || curTransfrom == null)
		{
			return;
		}
		curTransform = new NetworkTransform(curTransfrom.Position.x, 0, curTransfrom.Position.z, transform.localScale.x, transform.localScale.y, transform.localScale.z, curTransfrom.TimeStamp);
	}

	public NetworkTransform getDesTransform()
	{
		return desTransform;
	}

	public void setDesTransform(NetworkTransform desTransform)
	{
		if (this == null || desTransform == null)
		{
			return;
		}
		this.desTransform = new NetworkTransform(desTransform.Position.x, 0, desTransform.Position.z, transform.localScale.x, transform.localScale.y, transform.localScale.z, desTransform.TimeStamp);

		if (G_GameDataCentre.currentLevelID == 1000201)
		{
			if(myTransform == null) return;

			// myTransform is only set in Start, so before Start the target is dropped here and
			// moveState is still set to 1 below.
			player_Nav.SetDestination(this.desTransform.Position);
		}
        else
		{
			Touch_movePosition = new Vector3(this.desTransform.Position.x, 0, this.desTransform.Position.z);
		}
		// The speed is recalculated from the incoming position and the current position. Setting
		// moveState makes updateMove start walking on the next frame.
		touchMoveSpeed = calculatePlayerTouchMoveSpeed(desTransform.Position, moveSpeed);
		moveState = 1;
	}

	public int getStickState()
	{
		return stickState;
	}

	public void setStickState(int stickState)
	{
		this.stickState = stickState;
	}

	public C_Player_showInfo getcPlayerShowInfo()
	{
		return cPlayerShowInfo;
	}

	public void setcPlayerShowInfo(C_Player_showInfo cPlayerShowInfo)
	{
		this.cPlayerShowInfo = cPlayerShowInfo;
	}

	private bool isUpdateMyName;

	private Transform myTransform;
	private CapsuleCollider capsile_collider;

	private Transform MainBone;

	/// <summary>
	/// -100 means that no direction is pending.
	/// </summary>
	private int temp_touch_move_dir = -100;
	private ArrayList move_to_points = new ArrayList();//行走途中的点的集合

	Z_Player_Model_Nav player_Nav;

	void InitNav()
	{
		player_Nav = GetComponent<Z_Player_Model_Nav>();
		// Adds the nav component if it is missing, then gives it a back-reference to this player.
		if (null == player_Nav)
		{
			player_Nav = gameObject.AddComponent<Z_Player_Model_Nav>();
		}

		player_Nav.player_show = this;
	}

}

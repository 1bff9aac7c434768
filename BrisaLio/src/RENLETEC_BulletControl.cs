/*
 * Sets up and steps a skill projectile described by a Z_Skill_bullet_data_Info record. InitInfo
 * reads the record's number lists through Z_Tools to choose placement, facing, motion kind,
 * lifetime, hit effects and damage settings; for a record with a nonzero ID it then calls
 * CalculateBox, which derives the attack box from the collider child, and SetTempStateInfo, which
 * turns buff lists into hit effects. Each frame, while currentState is 400, updataLogic reports
 * collider info, advances the position and counts down the lifetime. The bullet then sits in 510
 * until wait_time_to_destory runs out, clears its particles, returns its object to T_ResCache and
 * ends at 520.
 */
using System;
using System.Collections;
using UnityEngine;

public class RENLETEC_BulletControl : RENLETEC_ActorBasic
{
	// currentState values: an expired bullet goes to 510, dying with a countdown (updataLogic).
	public class BULLET_STATE { public const int BULLET_STATE_OUTDATE = 510; }
	public enum BULLET_TYPE
	{
		NONE,
		BULLET_AOYI
	}

	public BULLET_TYPE bullet_type = BULLET_TYPE.NONE;

	public RENLETEC_ActorBasic father_actor_basic;

	/// <summary>
	/// Third number of the bulletstate list when that list has exactly three entries.
	/// UpdateDirection reads it: 0 mirrors the x scale for direction 1, and 1 turns the y angle to
	/// 180 or 0.
	/// </summary>
	private int direction_type;

	/// <summary>
	/// First number of the bulletkind list. 3 places the bullet on a found enemy, and 4 moves it by
	/// random_speed_kind4 and ends it at ground level; other values move through the force manager.
	/// </summary>
	private int kind;

	public Z_Skill_bullet_data_Info data;

	/// <summary>
	/// Filled and played only on the nonzero-ID path of InitInfo.
	/// </summary>
	private ParticleSystem[] pss;

	/// <summary>
	/// Read from the pinlv list in CalculateBox: a start time and an interval, both converted from
	/// milliseconds to seconds, and a count.
	/// </summary>
	public float attack_c_stime;

	public float attack_c_pertime;

	public float attack_c_count;

	/// <summary>
	/// Attack box offset and size in the bullet's local space, both derived in CalculateBox.
	/// </summary>
	public Vector3 attack_box_pos;

	public Vector3 attack_box_size;

	public Transform dead_tran;

	public Transform sprite_tran;

	public Transform pos_tran;

	/// <summary>
	/// Per-second velocity for kind 4 bullets, with x negated unless direction is 0.
	/// </summary>
	public Vector3 random_speed_kind4;

	/// <summary>
	/// Raised by SendColliderInfo.getData each time a received hit names this bullet as the
	/// attacker.
	/// </summary>
	public int attack_enemy_Time;

	public RENLETEC_ActorControl my_target;

	public Vector3 my_angle;

	private Transform Attack_Box_tran;

	private BoxCollider attack_box_collider;

	/// <summary>
	/// Seconds left in state 510 before release: 1 after a kind 4 bullet lands, 0 when the lifetime
	/// ends.
	/// </summary>
	private float wait_time_to_destory;

	private float count_c_time;

	private float count_c_count;

	/// <summary>
	/// Lifetime in seconds. bulletlive is in milliseconds, so 1500 gives 1.5, and -1 maps to 99999.
	/// </summary>
	public float live_time;

	/// <summary>
	/// Seconds accumulated in state 400 and compared against live_time.
	/// </summary>
	public float aliveTime;

	/// <summary>
	/// Configures the bullet for one shot. The order matters: initInfo runs first, and both
	/// pos_tran and attack_box_collider must be set before CalculateBox reads them. A record with
	/// ID 0 only gets its facing set from the direction argument.
	/// </summary>
	public void InitInfo(RENLETEC_ActorBasic m_father_actor_basic, int direction, Z_Skill_bullet_data_Info m_data, Vector3 start_pos, Vector3 m_offset_pos, Vector3 start_size, int m_team_id, float attacke_damage, float attacker_nu, float attacker_wsdef, float attacker_truedamage, float attacker_defdamage, float attacker_crt, float attacker_crt1, float attacker_hit, float attacker_lv, Z_Skill_Manager skillmanager, int current_skill_lv, bool m_isSkillScene = false)
	{
		initInfo();
		data = m_data;
		ActorType = 2;
		ActorKind = 9;
		father_actor_basic = m_father_actor_basic;
		this.direction = direction;
		team_id = m_team_id;
		myTransform.localPosition = start_pos;
		myTransform.localEulerAngles = Vector3.zero;
		myTransform.localScale = start_size;
		pos_tran = myTransform.FindChild("Pos");
		// The offset's height is removed from the child here and applied to the bullet itself
		// further down, scaled by start_size.y.
		pos_tran.localPosition = m_offset_pos;
		if (pos_tran.localPosition.y != 0f)
		{
			pos_tran.localPosition = new Vector3(pos_tran.localPosition.x, 0f, pos_tran.localPosition.z);
		}
		sprite_tran = myTransform.FindChild("Pos/sprite");
		dead_tran = myTransform.FindChild("Pos/dead");
		// Shows the flying sprite and hides the dead visual; updataLogic swaps them back when a
		// kind 4 bullet lands.
		if ((bool)dead_tran)
		{
			dead_tran.gameObject.SetActive(false);
		}
		if ((bool)sprite_tran)
		{
			sprite_tran.gameObject.SetActive(true);
		}
		ArrayList arrayList = Z_Tools.createIntListFromString(data.getBulletstate());
		if (arrayList.Count == 3)
		{
			direction_type = (int)arrayList[2];
		}
		if (father_actor_basic != null)
		{
			stateFlag = father_actor_basic.stateFlag;
		}
		// The bulletkind value is turned into text and parsed; kind 4 reads six more entries as
		// min and max pairs for x, y and z speed.
		arrayList = Z_Tools.createIntListFromString(data.getBulletkind().ToString());
		kind = (int)arrayList[0];
		if (kind == 2)
		{
		}
		else if (kind == 3)
		{
			// Kind 3 starts on the ground (y 0) under the first living enemy in the world's actor
			// list. Nothing happens when the father actor has no enemy_InfoData.
			RENLETEC_ActorControl m_my_target = null;
			if (father_actor_basic != null && father_actor_basic.enemy_InfoData != null)
			{
				InitMyTarget(m_my_target);
				if (my_target != null && my_target.myTransform != null)
				{
					myTransform.localPosition = new Vector3(my_target.myTransform.localPosition.x, 0f, my_target.myTransform.localPosition.z);
				}
			}
		}
		else if (kind == 4)
		{
			float minX = (int)arrayList[1];
			float maxX = (int)arrayList[2];
			float minY = (int)arrayList[3];
			float maxY = (int)arrayList[4];
			float minZ = (int)arrayList[5];
			float maxZ = (int)arrayList[6];
			// Server mode 0 draws from Unity's random generator; other modes scale
			// father_actor_basic.getRandom into each range. For example, min 2, max 6 and a draw
			// of 0.5 give 2 + 4 * 0.5 = 4.
			if (BattleZoneManager.getInstants().isServerMode == 0)
			{
				float x = UnityEngine.Random.Range(minX, maxX);
				float y = UnityEngine.Random.Range(minY, maxY);
				float z = UnityEngine.Random.Range(minZ, maxZ);
				if (direction == 0)
				{
					random_speed_kind4 = new Vector3(x, y, z);
				}
				else
				{
					random_speed_kind4 = new Vector3(0f - x, y, z);
				}
			}
			else
			{
				float x2 = minX + (maxX - minX) * father_actor_basic.getRandom();
				float y2 = minY + (maxY - minY) * father_actor_basic.getRandom();
				float z2 = minZ + (maxZ - minZ) * father_actor_basic.getRandom();
				if (direction == 0)
				{
					random_speed_kind4 = new Vector3(x2, y2, z2);
				}
				else
				{
					random_speed_kind4 = new Vector3(0f - x2, y2, z2);
				}
			}
		}
		if (data.getBulletlive() == -1f)
		{
			live_time = 99999f;
		}
		else
		{
			live_time = data.getBulletlive() / 1000f;
		}
		// Move id 99999 forces direction 0. The same id also resets the position to zero below and
		// makes updataLogic report collider info with the father actor as the source.
		if (data.getBulletmove1() == 99999)
		{
			this.direction = 0;
		}
		// The ID 0 branch sets facing from the argument only. It sets no state, effects or attack
		// box.
		if (data.getID() == 0)
		{
			UpdateDirection(direction);
		}
		else
		{
			// monstereffect splits into a hit sound id, a special hit effect number and a hit
			// animation type; int.Parse throws if the last two are not integers.
			string[] array = Z_Tools.SplitStringToArray(data.getMonstereffect());
			string m_id = array[0].ToString();
			int hitEff = int.Parse(array[1]);
			int i = int.Parse(array[2]);
			setHitSoundEffect(m_id);
			SetSpecialHitTx(hitEff);
			colliderBox.SetHitAnimType(i);
			// Height is offset y times scale y, so an offset y of 2 with a scale of 1.5 puts the
			// bullet at 3.
			float y3 = m_offset_pos.y * start_size.y;
			myTransform.localPosition = new Vector3(myTransform.localPosition.x, y3, myTransform.localPosition.z);
			// The seventh bulletsize entry is a spread. A positive spread shifts x and z by whole
			// numbers from -spread up to spread-1, because the int overload of Random.Range
			// excludes its upper bound.
			ArrayList sizeList = Z_Tools.createIntListFromString(data.getBulletsize());
			int spread = (int)sizeList[6];
			if (spread > 0)
			{
				int offsetX = UnityEngine.Random.Range(-spread, spread);
				int offsetY = 0;
				int offsetZ = UnityEngine.Random.Range(-spread, spread);
				myTransform.localPosition = new Vector3(myTransform.localPosition.x + offsetX, myTransform.localPosition.y + offsetY, myTransform.localPosition.z + offsetZ);
			}
			UpdateDirection();
			pss = myTransform.GetComponentsInChildren<ParticleSystem>();
			for (int j = 0; j < pss.Length; j++)
			{
				pss[j].Play();
			}
			// CalculateBox reads this collider's center and size, so it must be set first.
			attack_box_collider = GetAttackBoxTran().GetComponent<BoxCollider>();
			currentState = 400;
			// A bullet attached to a parent resource, or with move id 99999 or 99997, starts at
			// local position zero and drops the placement worked out above.
			if (!data.getParent_res().Equals("none") || data.getBulletmove1() == 99999 || data.getBulletmove1() == 99997)
			{
				myTransform.localPosition = Vector3.zero;
			}
			if (myTransform != null)
			{
				myTransform.gameObject.SetActive(true);
			}
			int moveId = data.getBulletmove1();
			// For bullets that are not kind 4, updataLogic reads their position from this force
			// move each frame.
			my_force_manager.setForceMove(moveId, direction, 0f, true, string.Empty, false);
			ArrayList damageList = Z_Tools.createIntListFromString(data.getDamage());
			int firstDamage = (int)damageList[0];
			int secondDamage = (int)damageList[1];
			if (BattleZoneManager.getInstants().isServerMode == 3 && (data.getID() == 880023 || data.getID() == 880033 || data.getID() == 880043 || data.getID() == 880022 || data.getID() == 880032 || data.getID() == 880042 || data.getID() == 880021 || data.getID() == 880031 || data.getID() == 880041))
			{
				// In server mode 3 these nine ids get one third of the second damage value, using
				// integer division, so 10 becomes 3. secondDamage is not used after this point.
				secondDamage /= 3;
			}
			colliderBox.SetTempSpa2((int)damageList[2]);
			// A second name part of "noattack" marks this bullet's hits as applying effects
			// without damage.
			string[] nameParts = Z_Tools.SplitStringToArray(data.getBulletname());
			if (nameParts.Length > 1)
			{
				if (nameParts[1].Equals("noattack"))
				{
					bullet_no_attack_damage = true;
				}
			}
			if (data.getID() == 600014)
			{
				Debug.Log("xxxx");
			}
			// The attack box and hit effects are set last, once scale, offset and collider are
			// final.
			CalculateBox();
			SetTempStateInfo(data, current_skill_lv);
		}
	}

	/// <summary>
	/// Uses the given actor if there is one. Otherwise it picks the first actor in ActorList that
	/// has a transform, is not dead and is on another team; if none qualifies, my_target keeps its
	/// previous value and that value is returned.
	/// </summary>
	public RENLETEC_ActorControl InitMyTarget(RENLETEC_ActorControl m_my_target = null)
	{
		if (m_my_target != null)
		{
			my_target = m_my_target;
		}
		else
		{
			foreach (RENLETEC_ActorControl actor in RENLETEC_WorldManager.getInstance().ActorList)
			{
				if (!(actor.myTransform == null) && !actor.isDead() && team_id != actor.team_id)
				{
					my_target = actor;
					break;
				}
			}
		}
		return my_target;
	}

	/// <summary>
	/// Builds one Z_Skill_Act per pair of state id and value, tagged 1 for the debuff list and 2
	/// for the ai buff list. A debuff list of 5, 30, 7, 10 gives acts with parameters [1,5,30] and
	/// [1,7,10]. Lists with fewer than two entries add nothing.
	/// </summary>
	public void SetTempStateInfo(Z_Skill_bullet_data_Info data, int current_skill_lv)
	{
		ArrayList debuffList = Z_Tools.createIntListFromString(data.getBulletdebuff());
		ArrayList aiBuffList = Z_Tools.createIntListFromString(data.getBulletaibuff());
		int stateId = 0;
		ArrayList hitEffects = new ArrayList();
		if (debuffList.Count > 1)
		{
			for (int i = 0; i < debuffList.Count; i += 2)
			{
				stateId = (int)debuffList[i];
				int stateValue = (int)debuffList[i + 1];
				Z_Skill_Act z_Skill_Act = new Z_Skill_Act();
				z_Skill_Act.current_skill_lv = current_skill_lv;
				z_Skill_Act.frame_params_list = new ArrayList();
				z_Skill_Act.frame_params_list.Add(1);
				z_Skill_Act.frame_params_list.Add(stateId);
				z_Skill_Act.frame_params_list.Add(stateValue);
				hitEffects.Add(z_Skill_Act);
			}
		}
		if (aiBuffList.Count > 1)
		{
			for (int j = 0; j < aiBuffList.Count; j += 2)
			{
				stateId = (int)aiBuffList[j];
				int stateValue = (int)aiBuffList[j + 1];
				Z_Skill_Act z_Skill_Act = new Z_Skill_Act();
				z_Skill_Act.current_skill_lv = current_skill_lv;
				z_Skill_Act.frame_params_list = new ArrayList();
				z_Skill_Act.frame_params_list.Add(2);
				z_Skill_Act.frame_params_list.Add(stateId);
				z_Skill_Act.frame_params_list.Add(stateValue);
				hitEffects.Add(z_Skill_Act);
			}
		}
		setHitEffectInfo(hitEffects);
	}

	/// <summary>
	/// The box center is the collider center scaled by pos_tran, shifted by pos_tran's position,
	/// then scaled by the bullet's absolute scale. For example, center x 1, pos scale 2, pos x 0.5
	/// and bullet scale x -3 give 3 * (2 * 1 + 0.5) = 7.5. The size is the product of the three
	/// scales made positive, so a mirrored bullet keeps a positive box.
	/// </summary>
	public void CalculateBox()
	{
		Vector3 mPrefabScale = new Vector3(Mathf.Abs(myTransform.localScale.x), Mathf.Abs(myTransform.localScale.y), Mathf.Abs(myTransform.localScale.z));
		Vector3 localScale = pos_tran.localScale;
		Vector3 localPosition = pos_tran.localPosition;
		my_angle = myTransform.eulerAngles;
		attack_box_pos = new Vector3(mPrefabScale.x * (localScale.x * attack_box_collider.center.x + localPosition.x), mPrefabScale.y * (localScale.y * attack_box_collider.center.y + localPosition.y), mPrefabScale.z * (localScale.z * attack_box_collider.center.z + localPosition.z));
		attack_box_size = new Vector3(Mathf.Abs(localScale.x * myTransform.localScale.x * attack_box_collider.size.x), Mathf.Abs(localScale.y * myTransform.localScale.y * attack_box_collider.size.y), Mathf.Abs(localScale.z * myTransform.localScale.z * attack_box_collider.size.z));
		ArrayList arrayList = Z_Tools.createIntListFromString(data.getPinlv());
		attack_c_stime = (float)(int)arrayList[0] / 1000f;
		attack_c_pertime = (float)(int)arrayList[1] / 1000f;
		attack_c_count = (int)arrayList[2];
		// setAttackBoxBullet is skipped only when all three pinlv values are zero; a pinlv of 200
		// becomes 0.2 seconds.
		if (attack_c_count != 0f || attack_c_pertime != 0f || attack_c_stime != 0f)
		{
			setAttackBoxBullet(attack_box_pos, attack_box_size, data);
		}
	}

	/// <summary>
	/// Finds the attack_collider child once and caches it.
	/// </summary>
	public Transform GetAttackBoxTran()
	{
		if (Attack_Box_tran == null)
		{
			Attack_Box_tran = myTransform.FindChild("Pos/attack_collider");
		}
		return Attack_Box_tran;
	}

	/// <summary>
	/// Per-frame step. A missing game object marks the bullet 520, and a missing transform stops
	/// the step.
	/// </summary>
	public void updataLogic()
	{
		if (myGameObject == null)
		{
			currentState = 520;
		}
		if (myTransform == null)
		{
			return;
		}
		if (currentState == 400)
		{
			// A kind 4 bullet at or below y 0 switches to its dead visual, is clamped to the
			// ground and waits one second in 510. It skips movement on that frame.
			if (kind == 4 && myTransform.localPosition.y <= 0f)
			{
				dead_tran.gameObject.SetActive(true);
				sprite_tran.gameObject.SetActive(false);
				currentState = BULLET_STATE.BULLET_STATE_OUTDATE;
				wait_time_to_destory = 1f;
				myTransform.localPosition = new Vector3(myTransform.localPosition.x, 0f, myTransform.localPosition.z);
				return;
			}
			UpdateDirection();
			aliveTime += Time.deltaTime;
			// Expiry is checked before movement, so the bullet still reports collider info and
			// moves on the frame it expires.
			if (live_time <= aliveTime)
			{
				currentState = BULLET_STATE.BULLET_STATE_OUTDATE;
				wait_time_to_destory = 0f;
			}
			if (data.getBulletmove1() == 99999 && father_actor_basic != null)
			{
				updataColliderInfo(0, father_actor_basic);
			}
			else
			{
				updataColliderInfo(0, this);
			}
			if (kind == 4)
			{
				// Kind 4 motion is linear: a speed x of 6 over a 0.5 second frame moves 3.
				myTransform.localPosition += random_speed_kind4 * Time.deltaTime;
			}
			else
			{
				Vector3 localPosition = my_force_manager.updataForceMove();
				myTransform.localPosition = localPosition;
			}
			StateContinueTime += Time.deltaTime;
		}
		else if (currentState == BULLET_STATE.BULLET_STATE_OUTDATE)
		{
			// After lifetime expiry the wait is 0, so release happens on the first frame handled
			// in 510.
			wait_time_to_destory -= Time.deltaTime;
			if (wait_time_to_destory <= 0f)
			{
				// One last force-move step is applied before cleanup. State 520 is handled by
				// neither branch, so the bullet stops here.
				Vector3 localPosition2 = my_force_manager.updataForceMove();
				myTransform.localPosition = localPosition2;
				ClearParticleSystem();
				T_ResCache.getPlayerSkillResInstants().clearRes(myTransform.gameObject);
				colliderBox.clearAttackBox();
				currentState = 520;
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

	/// <summary>
	/// With an explicit argument, which only the ID 0 path of InitInfo passes, 1 mirrors the x
	/// scale and 0 unmirrors it. Without one, direction and direction_type decide the facing; any
	/// other values leave the transform unchanged.
	/// </summary>
	private void UpdateDirection(int trail_direction = -1)
	{
		if (myTransform == null)
		{
			return;
		}
		if (trail_direction != -1)
		{
			if (trail_direction == 1)
			{
				myTransform.localScale = new Vector3(-1f * Mathf.Abs(myTransform.localScale.x), myTransform.localScale.y, myTransform.localScale.z);
			}
			else if (trail_direction == 0)
			{
				myTransform.localScale = new Vector3(Mathf.Abs(myTransform.localScale.x), myTransform.localScale.y, myTransform.localScale.z);
			}
		}
		else if (direction == 1)
		{
			if (direction_type == 0)
			{
				myTransform.localScale = new Vector3(-1f * Mathf.Abs(myTransform.localScale.x), myTransform.localScale.y, myTransform.localScale.z);
			}
			else if (direction_type == 1)
			{
				myTransform.localEulerAngles = new Vector3(myTransform.localEulerAngles.x, 180f, myTransform.localEulerAngles.z);
			}
		}
		else if (direction == 0)
		{
			if (direction_type == 0)
			{
				myTransform.localScale = new Vector3(Mathf.Abs(myTransform.localScale.x), myTransform.localScale.y, myTransform.localScale.z);
			}
			else if (direction_type == 1)
			{
				myTransform.localEulerAngles = new Vector3(myTransform.localEulerAngles.x, 0f, myTransform.localEulerAngles.z);
			}
		}
	}
}

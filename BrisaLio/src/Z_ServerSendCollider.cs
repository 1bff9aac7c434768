/*
 * Carries the details of one hit between an attacker and a target so they can travel as a single
 * ISFSArray and be rebuilt on the receiving side. The three-argument constructor copies values
 * from the attacker's and target's Z_Collider_Manager and from the attacker's Z_Collider_Info.
 * send appends the fields in a fixed order, and GetData reads them back with a running index in
 * the same order. Each buff list is written as a count followed by that many ints. Adding,
 * removing or reordering a value in one method without the other shifts every later read.
 */
using UnityEngine;
using System;
using System.Collections;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Util;

public class Z_ServerSendCollider {

	public float s1  = 0;//前后硬直时间，-1表示强攻击
	public float s2  = 0;//击飞速度，-1表示强攻击
	/// <summary>
	/// Holds boxed ints. send unboxes each element as int, so an element of any other type throws
	/// there.
	/// </summary>
	public System.Collections.ArrayList temp_add_info_id_list = new System.Collections.ArrayList();//BUFF效果
	public int team_id = 0;

	public System.Collections.ArrayList temp_add_same_team_info_list = new System.Collections.ArrayList();//BUFF效果
	public int  physic_moving_id = 0;
	public int  jump_physic_moving_id = 0;
	public int  temp_spa2 = 0;
	public int  vibration_num = 0;
	public float enemy_delay_time = 0;
	public float enemy_lying_time = 0;
	public int direction;
	public string enemy_hit_sound_id = string.Empty;
	
	/// <summary>
	/// Local positions taken from each side's transform, not world positions.
	/// </summary>
	public UnityEngine.Vector3 attacker_v3 = UnityEngine.Vector3.zero;
	public UnityEngine.Vector3 hurter_v3 = UnityEngine.Vector3.zero;
	
	public UnityEngine.Vector3 attack_box_pos = UnityEngine.Vector3.zero;
	public UnityEngine.Vector3 attack_box_size = UnityEngine.Vector3.zero;

	public int hit_anim_type = 0;
	public  int special_hit_tx = 0;

	public long hurter_special_state = 0;
	public bool bullet_no_attack_damage = false;// 子弹不产生跳出伤害或击飞

	public Z_ServerSendCollider()
	{
		
	}
	
	public Z_ServerSendCollider(Z_Collider_Manager collider_manager, Z_Collider_Manager hurter_collider, Z_Collider_Info attacker_info)
	{
		s1 = collider_manager.s1;
		s2 = collider_manager.s2;
		team_id = collider_manager.team_id;
		// Assigns the manager's own list objects rather than copies, so later changes through
		// either reference show in both.
		temp_add_info_id_list = collider_manager.temp_add_info_id_list;
		temp_add_same_team_info_list = collider_manager.temp_add_same_team_info_list;

		// With no physics movement attached, the id sent is 0. The jump movement below follows the
		// same rule.
		if (collider_manager.physic_moving != null ) {
			physic_moving_id = collider_manager.physic_moving.data.getMoveid ();
		} else {
			physic_moving_id = 0;
		}

		if (collider_manager.jump_physic_moving != null) {
			jump_physic_moving_id = collider_manager.jump_physic_moving.data.getMoveid ();
		} else {
			jump_physic_moving_id = 0;
		}
		temp_spa2 = collider_manager.temp_spa2;
		vibration_num = collider_manager.vibration_num;
		enemy_delay_time = collider_manager.enemy_delay_time;
		enemy_lying_time = collider_manager.enemy_lying_time;
		direction = collider_manager.my_direction;
		hit_anim_type = collider_manager.hit_anim_type;
		enemy_hit_sound_id = collider_manager.enemy_hit_sound_id;
		special_hit_tx = collider_manager.special_hit_tx;
		attacker_v3 = collider_manager.myTransform.localPosition;
		hurter_v3 = hurter_collider.myTransform.localPosition;

		attack_box_pos = attacker_info.attack_box_pos;
		attack_box_size = attacker_info.attack_box_size;

		// Target's special state as it was when this object was built.
		hurter_special_state = hurter_collider.getMySpecialState ();
		bullet_no_attack_damage = collider_manager.bullet_no_attack_damage;
	}

	public  bool getBulletNoAttackDamage ()
	{
		return bullet_no_attack_damage;
	}

	public void SetBulletNoAttackDamage (bool no_attakc)
	{
		bullet_no_attack_damage = no_attakc;
	}

	public long getHurterSpecialState ()
	{
		return hurter_special_state;
	}

	public void SetHurterSpecialState (long m_hurter_special_state)
	{
		hurter_special_state = m_hurter_special_state;
	}

	public Vector3 getAttackBoxSize ()
	{
		return attack_box_size;
	}

	public void SetAttackBoxSize (Vector3 m_attack_box_size)
	{
		attack_box_size = m_attack_box_size;
	}

	public Vector3 getAttackeBoxPos ()
	{
		return attack_box_pos;
	}

	public void SetAttackeBoxPos (Vector3 m_attack_box_pos)
	{
		attack_box_pos = m_attack_box_pos;
	}
	
	public Vector3 getHurter_V3 ()
	{
		return hurter_v3;
	}
	
	public void SetHurter_V3 (Vector3 m_hurter_v3)
	{
		hurter_v3 = m_hurter_v3;
	}
	
	public Vector3 getAttacker_V3 ()
	{
		return attacker_v3;
	}
	
	public void SetAttacker_V3 (Vector3 m_attacker_v3)
	{
		attacker_v3 = m_attacker_v3;
	}
	
	public void SetTeamID (int t_id)
	{
		team_id = t_id;
	}
	
	public int GetTeamID ()
	{
		return team_id;
	}
	
	public System.Collections.ArrayList getTemp_add_same_team_info_list ()
	{
		return temp_add_same_team_info_list;
	}

	public void setTemp_add_same_team_info_list (System.Collections.ArrayList temp_add_same_team_info_list)
	{
		this.temp_add_same_team_info_list = temp_add_same_team_info_list;
	}
	
	
	public void SetEnemyHitSoundID (string sound_id)
	{
		enemy_hit_sound_id = sound_id;
	}

	public string GetEnemyHitSoundID ()
	{
		return enemy_hit_sound_id;
	}
	
	
	public int getSpecialHitTx ()
	{
		return special_hit_tx;
	}
	
	public void SetSpecialHitTx (int tx_type)
	{
		special_hit_tx = tx_type;
	}
	
	
	
	/// <summary>
	/// 打击动作类型（打击类型） 1：普通 2：重击 3：击飞 4:其他类型
	/// </summary>
	public void setHitAnimType (int m_hit_anim_type)
	{
		hit_anim_type = m_hit_anim_type;
	}
	
	/// <summary>
	/// 打击动作类型 1：普通 2：重击 3：击飞 4:其他类型
	/// </summary>
	public int getHitAnimType ()
	{
		return hit_anim_type;
	}
	
	/// <summary>
	/// 前后硬直时间，-1表示强攻击
	/// </summary>
	public float getS1 ()
	{
		return s1;
	}
	
	public void setS1 (float s1)
	{
		this.s1 = s1;
	}
	
	/// <summary>
	/// 击飞速度，-1表示强攻击
	/// </summary>
	public float getS2 ()
	{
		return s2;
	}
	
	public void setS2 (float s2)
	{
		this.s2 = s2;
	}
	
	/// <summary>
	/// buff效果
	/// </summary>
	public System.Collections.ArrayList getTemp_add_info_id_list ()
	{
		return temp_add_info_id_list;
	}
	
	public void setTemp_add_info_id_list (System.Collections.ArrayList temp_add_info_id_list)
	{
		this.temp_add_info_id_list = temp_add_info_id_list;
	}
	
	/// <summary>
	/// 贴图id对应xml
	/// </summary>
	public int getPhysic_moving_id ()
	{
		return physic_moving_id;
	}
	
	public void setPhysic_moving_id (int physic_moving_id)
	{
		this.physic_moving_id = physic_moving_id;
	}
	
	
	/// <summary>
	/// 跳起贴图id对应xml
	/// </summary>
	public int getJump_physic_moving_id ()
	{
		return jump_physic_moving_id;
	}
	
	public void setJump_physic_moving_id (int jump_physic_moving_id)
	{
		this.jump_physic_moving_id = jump_physic_moving_id;
	}
	
	/// <summary>
	/// 喷血 特效ID
	/// </summary>
	public int getTemp_spa2 ()
	{
		return temp_spa2;
	}
	
	public void setTemp_spa2 (int temp_spa2)
	{
		this.temp_spa2 = temp_spa2;
	}
	
	/// <summary>
	/// 振屏次数
	/// </summary>
	public int getVibration_num ()
	{
		return vibration_num;
	}
	
	public void setVibration_num (int vibration_num)
	{
		this.vibration_num = vibration_num;
	}
	
	/// <summary>
	///  受击时间
	/// </summary>
	public float getEnemy_delay_time ()
	{
		return enemy_delay_time;
	}
	
	public void setEnemy_delay_time (float enemy_delay_time)
	{
		this.enemy_delay_time = enemy_delay_time;
	}
	
	/// <summary>
	/// 受击硬直
	/// </summary>
	public float getEnemy_lying_time ()
	{
		return enemy_lying_time;
	}
	
	public void setEnemy_lying_time (float enemy_lying_time)
	{
		this.enemy_lying_time = enemy_lying_time;
	}
	
	/// <summary>
	/// 攻击方向
	/// </summary>
	public int getDirection ()
	{
		return direction;
	}
	
	public void setDirection (int direction)
	{
		this.direction = direction;
	}
	
	/// <summary>
	/// Order written: s1, s2, the buff count and ids, team_id, the same-team count and ids, two
	/// move ids, temp_spa2, vibration_num, two times, direction, hit_anim_type, the sound id,
	/// special_hit_tx, four vectors as three floats each, the long state and the bool. That makes
	/// 29 entries plus the two list lengths: 31 entries with two buffs and no same-team ids.
	/// </summary>
	public void send(ISFSArray sfsa)
	{
		sfsa.AddFloat (s1);
		sfsa.AddFloat (s2);
		sfsa.AddInt (temp_add_info_id_list.Count);
		foreach (int id in temp_add_info_id_list) {
			sfsa.AddInt (id);
		}
		sfsa.AddInt (team_id);
		
		sfsa.AddInt (temp_add_same_team_info_list.Count);
		foreach (int id in temp_add_same_team_info_list) {
			sfsa.AddInt (id);
		}
		sfsa.AddInt (physic_moving_id);
		sfsa.AddInt (jump_physic_moving_id);
		sfsa.AddInt (temp_spa2);
		sfsa.AddInt (vibration_num);

		sfsa.AddFloat (enemy_delay_time);
		sfsa.AddFloat (enemy_lying_time);
		sfsa.AddInt (direction);
		
		sfsa.AddInt (hit_anim_type);

		sfsa.AddUtfString (enemy_hit_sound_id);
		sfsa.AddInt (special_hit_tx);

 		
		sfsa.AddFloat (attacker_v3.x);
		sfsa.AddFloat (attacker_v3.y);
		sfsa.AddFloat (attacker_v3.z);

		sfsa.AddFloat (hurter_v3.x);
		sfsa.AddFloat (hurter_v3.y);
		sfsa.AddFloat (hurter_v3.z);
		
		sfsa.AddFloat (attack_box_pos.x);
		sfsa.AddFloat (attack_box_pos.y);
		sfsa.AddFloat (attack_box_pos.z);
		
		sfsa.AddFloat (attack_box_size.x);
		sfsa.AddFloat (attack_box_size.y);
		sfsa.AddFloat (attack_box_size.z);
		
		sfsa.AddLong (hurter_special_state);
		sfsa.AddBool (bullet_no_attack_damage);
		
		
	}
	/// <summary>
	/// i advances by one per entry and must match send's order exactly. Both lists are cleared
	/// before refilling so an earlier read does not pile up.
	/// </summary>
	public void GetData(ISFSArray sfsa)
	{
		int i = 0;
		setS1 (sfsa.GetFloat (i++));
		setS2 (sfsa.GetFloat (i++));
		int count = sfsa.GetInt (i++);
		temp_add_info_id_list.Clear ();
		// The count read just before decides how many ints belong to the list, which keeps every
		// later index aligned.
		for (int ii=0; ii<count; ii++) {
			temp_add_info_id_list.Add (sfsa.GetInt (i++));
		}
		SetTeamID (sfsa.GetInt (i++));
		// Same count-then-ids pattern for the same-team list.
		int SameTeam_count = sfsa.GetInt (i++);
		temp_add_same_team_info_list.Clear ();
		for (int ii=0; ii<SameTeam_count; ii++) {
			temp_add_same_team_info_list.Add (sfsa.GetInt (i++));
		}
		setPhysic_moving_id (sfsa.GetInt (i++));
		setJump_physic_moving_id (sfsa.GetInt (i++));
		setTemp_spa2 (sfsa.GetInt (i++));
		setVibration_num (sfsa.GetInt (i++));
		setEnemy_delay_time (sfsa.GetFloat (i++));
		setEnemy_lying_time (sfsa.GetFloat (i++));
		setDirection (sfsa.GetInt (i++));
		
		setHitAnimType (sfsa.GetInt (i++));
		SetEnemyHitSoundID (sfsa.GetUtfString (i++));
		SetSpecialHitTx (sfsa.GetInt (i++));

		
		// Each vector is read as three consecutive floats, x then y then z, as send wrote them.
		float att_v3_x =sfsa.GetFloat (i++);
		float att_v3_y =sfsa.GetFloat (i++);
		float att_v3_z =sfsa.GetFloat (i++);
		SetAttacker_V3 (new Vector3 (att_v3_x, att_v3_y, att_v3_z));
		
		float hu_v3_x =sfsa.GetFloat (i++);
		float hu_v3_y =sfsa.GetFloat (i++);
		float hu_v3_z =sfsa.GetFloat (i++);
		SetHurter_V3 (new Vector3 (hu_v3_x, hu_v3_y, hu_v3_z));

		float att_box_pos_x = sfsa.GetFloat (i++);
		float att_box_pos_y = sfsa.GetFloat (i++);
		float att_box_pos_z = sfsa.GetFloat (i++);
		
		SetAttackeBoxPos (new Vector3 (att_box_pos_x, att_box_pos_y, att_box_pos_z));
		
		float att_box_size_x = sfsa.GetFloat (i++);
		float att_box_size_y = sfsa.GetFloat (i++);
		float att_box_size_z = sfsa.GetFloat (i++);
		SetAttackBoxSize (new Vector3 (att_box_size_x, att_box_size_y, att_box_size_z));

		SetHurterSpecialState (sfsa.GetLong (i++));
		SetBulletNoAttackDamage (sfsa.GetBool (i++));
	}
}

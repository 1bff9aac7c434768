/*
 * Holds one hit report decoded from an ISFSArray and consumed by
 * RENLETEC_NetWorkActor.recivedCollider. getData reads each field in array order through one
 * running index. The length of the middle section depends on controlMode, on what
 * attackBox.loadData consumes and on the buff count, so a change to the read order shifts every
 * later field. Attacker and hurter are resolved by pid through RENLETEC_WorldManager.
 */
using System.Collections;
using Sfs2X.Entities.Data;
using UnityEngine;

public class SendColliderInfo
{
	public int controlMode;

	public int animID;

	public string stateName;

	public int hit_anim_type;

	public int hitMovid;

	public RENLETEC_ActorBasic attacker;

	public float lyingTime;

	public RENLETEC_ActorBasic hurter;

	public bool is8TI;

	public float addCutHp;

	public int add_type;

	public bool isdead;

	public float currentHp;

	public float liveTime;

	/// <summary>
	/// Each entry is an int[5] filled by getData and read by hitEffect.
	/// </summary>
	public ArrayList buff_list = new ArrayList();

	public bool attakIsBullet;

	public float spa2;

	public bool bullet_no_attack_damage;

	public bool isStone;

	public RENLETEC_ColliderBox attackBox;

	public Vector3 attacker_point;

	public int attacker_direction;

	public Vector3 hurter_point;

	public bool isCrt_damage;

	public string enemy_hit_sound_id = string.Empty;

	public int special_hit_tx;

	public int HittedByEnemyTao_Random;

	public int AttackEnemyTao_Randoom;

	/// <summary>
	/// index is passed by value, so the caller's position is not advanced.
	/// </summary>
	public void getData(ISFSArray sfsa, int index)
	{
		string hurterPid = sfsa.GetUtfString(index++);
		string attackerPid = sfsa.GetUtfString(index++);
		controlMode = sfsa.GetInt(index++);
		// controlMode 5 sends an animation id instead of the state name, and only one of the two
		// is read.
		if (controlMode == 5)
		{
			animID = sfsa.GetInt(index++);
		}
		else
		{
			stateName = sfsa.GetUtfString(index++);
		}
		hitMovid = sfsa.GetInt(index++);
		attacker_direction = sfsa.GetInt(index++);
		float x = sfsa.GetFloat(index++);
		float y = sfsa.GetFloat(index++);
		float z = sfsa.GetFloat(index++);
		attacker_point = new Vector3(x, y, z);
		lyingTime = sfsa.GetFloat(index++);
		is8TI = sfsa.GetBool(index++);
		addCutHp = sfsa.GetFloat(index++);
		add_type = sfsa.GetInt(index++);
		isdead = sfsa.GetBool(index++);
		currentHp = sfsa.GetFloat(index++);
		liveTime = sfsa.GetFloat(index++);
		attackBox = new RENLETEC_ColliderBox();
		// loadData returns the next index, continuing the shared cursor. Its owner is set once
		// attacker is looked up further down.
		index = attackBox.loadData(sfsa, index);
		attakIsBullet = sfsa.GetBool(index++);
		bullet_no_attack_damage = sfsa.GetBool(index++);
		spa2 = sfsa.GetFloat(index++);
		isCrt_damage = sfsa.GetBool(index++);
		special_hit_tx = sfsa.GetInt(index++);
		enemy_hit_sound_id = sfsa.GetUtfString(index++);
		hit_anim_type = sfsa.GetInt(index++);
		isStone = sfsa.GetBool(index++);
		// A buff count comes next, then five ints per buff, so a count of 2 consumes ten more
		// entries.
		int @int = sfsa.GetInt(index++);
		for (int i = 0; i < @int; i++)
		{
			int[] array = new int[5];
			array[0] = sfsa.GetInt(index++);
			array[1] = sfsa.GetInt(index++);
			array[2] = sfsa.GetInt(index++);
			array[3] = sfsa.GetInt(index++);
			array[4] = sfsa.GetInt(index++);
			buff_list.Add(array);
		}
		// A bullet attacker is looked up among bullets and credited with one more hit.
		if (attakIsBullet)
		{
			attacker = RENLETEC_WorldManager.getInstance().getBulletByPid(attackerPid);
			if (attacker != null)
			{
				(attacker as RENLETEC_BulletControl).attack_enemy_Time++;
			}
		}
		else
		{
			attacker = RENLETEC_WorldManager.getInstance().getActorByPid(attackerPid);
		}
		attackBox.actor_basic = attacker;
		hurter = RENLETEC_WorldManager.getInstance().getActorByPid(hurterPid);
		// The hurter point follows the buff entries in the array.
		x = sfsa.GetFloat(index++);
		y = sfsa.GetFloat(index++);
		z = sfsa.GetFloat(index++);
		hurter_point = new Vector3(x, y, z);
		HittedByEnemyTao_Random = sfsa.GetInt(index++);
		AttackEnemyTao_Randoom = sfsa.GetInt(index++);
	}
}

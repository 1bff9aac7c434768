/*
 * Evaluates the tao entries an actor has equipped, which a Z_Equip_TaoInfo returns by numeric
 * type. It sums skill level bonuses, and when the actor is hit, hits an enemy or may apply a
 * debuff, it rolls a percentage chance for each entry. A successful roll grants a buff, restores
 * HP or SP, spawns a bullet or queues a hit effect. Init must run first, because the other methods
 * read actor_control. A triggered entry's tao_cd is set to max_tao_cd, and the entry can fire
 * again only once tao_cd is at or below zero. UpdateTaoInfoTime hands cooldown updates to the
 * container.
 */
using System.Collections;
using UnityEngine;

public class RENLETEC_ActorControl_TaoInfo
{
	/// <summary>
	/// Set by Init. Every method except UpdateTaoInfoTime uses it without a null check.
	/// </summary>
	public RENLETEC_ActorControl actor_control;
	public RENLETEC_ActorControl_TaoInfo()
	{
	}
	
	public void Init(RENLETEC_ActorControl actor_control)
	{
		this.actor_control = actor_control;
	}
	
	/// <summary>
	/// Type 8 entries store a skill id in value1 and a level bonus in value2. Only matching entries
	/// count, so two entries for the same skill with value2 1 and 2 return 3.
	/// </summary>
	public int SkillTaoAddLevel(int skill_Acteditor)
	{
		Z_Equip_TaoInfo z_Equip_TaoInfo = this.actor_control.battleInfo.battleValue.equip_tao_info;
		ArrayList taoInfosByType = z_Equip_TaoInfo.GetTaoInfosByType(8);
		int count = taoInfosByType.Count;
		// Stays 0 when no type 8 entry matches, so an unequipped actor gets no bonus.
		int addLevel = 0;
		if (count > 0)
		{
			for (int i = 0; i < count; i++)
			{
				TaoInfo taoInfo = (TaoInfo)taoInfosByType[i];
				int skillId = (int)taoInfo.getValue1();
				if (skillId == skill_Acteditor)
				{
					addLevel += (int)taoInfo.getValue2();
				}
			}
		}
		return addLevel;
	}
	public void HittedByEnemyTaoLogic(Z_Player_Manager player_manager, SendColliderInfo send_info = null, bool isSelf = true)
	{
		if (player_manager == null || this.actor_control.battleInfo == null || this.actor_control.battleInfo.battleValue == null || this.actor_control.battleInfo.battleValue.equip_tao_info == null)
		{
			return;
		}
		// Reads through basicValue, while the guard above checks battleValue.equip_tao_info.
		Z_Equip_TaoInfo equip_tao_info = this.actor_control.battleInfo.battleValue.basicValue.equip_tao_info;
		ArrayList taoInfosByType = equip_tao_info.GetTaoInfosByType(2);
		int count = taoInfosByType.Count;
		if (count > 0)
		{
			for (int i = 0; i < count; i++)
			{
				TaoInfo taoInfo = (TaoInfo)taoInfosByType[i];
				// Each entry gets its own roll, truncated to int. With getValue1 at 0.25 the
				// chance is 25, and an entry fires only when the roll is below 25 and its cooldown
				// has run out.
				int roll = (int)Z_Tools.getRandomATOB(0f, 100f);
				float chance = taoInfo.getValue1() * 100f;
				int buffId = (int)taoInfo.getValue2();
				int buffLv = (int)taoInfo.getValue3();
				if (chance > roll && taoInfo.tao_cd <= 0f)
				{
					// The cooldown is set before the buff is applied, so the entry cannot fire
					// twice before the cooldown is updated.
					taoInfo.tao_cd = taoInfo.max_tao_cd;
					this.actor_control.buffManager.recivebuf(this.actor_control, buffId, buffLv, 0f, false);
				}
			}
		}
		taoInfosByType = equip_tao_info.GetTaoInfosByType(5);
		count = taoInfosByType.Count;
		if (count > 0)
		{
			for (int j = 0; j < count; j++)
			{
				TaoInfo taoInfo = (TaoInfo)taoInfosByType[j];
				int roll = (int)Z_Tools.getRandomATOB(0f, 100f);
				if (send_info != null)
				{
					// A roll carried in send_info replaces the local random value. Whoever builds
					// send_info then decides this outcome, but only for type 5 entries.
					roll = send_info.HittedByEnemyTao_Random;
				}
				float chance = taoInfo.getValue1() * 100f;
				int effectType = (int)taoInfo.getValue2();
				int effectValue = (int)taoInfo.getValue3();
				if (chance > roll && taoInfo.tao_cd <= 0f)
				{
					taoInfo.tao_cd = taoInfo.max_tao_cd;
					if (effectType == 1)
					{
						// In server mode 3 or sub-state 15, 16 or 17, value4 replaces value3 as
						// the HP amount. The SP branch below applies the same substitution.
						if (BattleZoneManager.getInstants().isServerMode == 3 || BattleZoneManager.getInstants().subState == 16 || BattleZoneManager.getInstants().subState == 15 || BattleZoneManager.getInstants().subState == 17)
						{
							effectValue = (int)taoInfo.getValue4();
						}
						this.actor_control.battleInfo.battleValue.AddCurrentHp(effectValue, 3, player_manager, true, this.actor_control, null);
					}
					else if (effectType == 2)
					{
						if (BattleZoneManager.getInstants().isServerMode == 3 || BattleZoneManager.getInstants().subState == 16 || BattleZoneManager.getInstants().subState == 15 || BattleZoneManager.getInstants().subState == 17)
						{
							effectValue = (int)taoInfo.getValue4();
						}
						this.actor_control.battleInfo.battleValue.AddCurrentSp(effectValue, player_manager, true);
					}
					else if (effectType == 3)
					{
						if (Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType)
						{
							// Skips the bullet at this level type, but the cooldown has already
							// been set above, so the chance is used up.
							continue;
						}
						ArrayList arrayList = new ArrayList();
						arrayList.Add(100f);
						arrayList.Add(0f);
						// Bullets spawn only when isSelf is true and a world manager exists. HP
						// and SP effects ignore isSelf.
						if (RENLETEC_WorldManager.getInstance() != null && isSelf)
						{
							RENLETEC_BulletControl renleTec_BulletControl = RENLETEC_WorldManager.getInstance().CreatBullet(effectValue, 1, this.actor_control, false, arrayList, false, string.Empty, null);
							if (renleTec_BulletControl != null)
							{
								// The bullet is marked BULLET_AOYI only when creation returned a
								// bullet.
								renleTec_BulletControl.bullet_type = RENLETEC_BulletControl.BULLET_TYPE.BULLET_AOYI;
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Follows the same steps as HittedByEnemyTaoLogic, using type 3 entries for buffs and type 6
	/// for HP, SP or bullet effects. The roll override comes from AttackEnemyTao_Randoom, and there
	/// is no isSelf condition.
	/// </summary>
	public void AttackEnemyTaoLogic(Z_Player_Manager player_manager, SendColliderInfo send_info = null)
	{
		if (player_manager == null || this.actor_control.battleInfo.battleValue.basicValue.equip_tao_info == null)
		{
			return;
		}
		Z_Equip_TaoInfo equip_tao_info = this.actor_control.battleInfo.battleValue.basicValue.equip_tao_info;
		ArrayList taoInfosByType = equip_tao_info.GetTaoInfosByType(3);
		int count = taoInfosByType.Count;
		if (count > 0)
		{
			for (int i = 0; i < count; i++)
			{
				TaoInfo taoInfo = (TaoInfo)taoInfosByType[i];
				int roll = (int)Z_Tools.getRandomATOB(0f, 100f);
				float chance = taoInfo.getValue1() * 100f;
				int buffId = (int)taoInfo.getValue2();
				int buffLv = (int)taoInfo.getValue3();
				if (chance > roll && taoInfo.tao_cd <= 0f)
				{
					taoInfo.tao_cd = taoInfo.max_tao_cd;
					this.actor_control.buffManager.recivebuf(this.actor_control, buffId, buffLv, 0f, false);
				}
			}
		}
		taoInfosByType = equip_tao_info.GetTaoInfosByType(6);
		count = taoInfosByType.Count;
		if (count > 0)
		{
			for (int j = 0; j < count; j++)
			{
				TaoInfo taoInfo = (TaoInfo)taoInfosByType[j];
				int roll = (int)Z_Tools.getRandomATOB(0f, 100f);
				if (send_info != null)
				{
					roll = send_info.AttackEnemyTao_Randoom;
				}
				float chance = taoInfo.getValue1() * 100f;
				int effectType = (int)taoInfo.getValue2();
				int effectValue = (int)taoInfo.getValue3();
				if (chance > roll && taoInfo.tao_cd <= 0f)
				{
					taoInfo.tao_cd = taoInfo.max_tao_cd;
					if (effectType == 1)
					{
						if (BattleZoneManager.getInstants().isServerMode == 3 || BattleZoneManager.getInstants().subState == 16 || BattleZoneManager.getInstants().subState == 15 || BattleZoneManager.getInstants().subState == 17)
						{
							effectValue = (int)taoInfo.getValue4();
						}
						this.actor_control.battleInfo.battleValue.AddCurrentHp(effectValue, 3, player_manager, true, this.actor_control, null);
					}
					else if (effectType == 2)
					{
						if (BattleZoneManager.getInstants().isServerMode == 3 || BattleZoneManager.getInstants().subState == 16 || BattleZoneManager.getInstants().subState == 15 || BattleZoneManager.getInstants().subState == 17)
						{
							effectValue = (int)taoInfo.getValue4();
						}
						this.actor_control.battleInfo.battleValue.AddCurrentSp(effectValue, player_manager, true);
					}
					else if (effectType == 3)
					{
						if (Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType)
						{
							continue;
						}
						ArrayList arrayList = new ArrayList();
						arrayList.Add(100f);
						arrayList.Add(0f);
						if (RENLETEC_WorldManager.getInstance() != null)
						{
							RENLETEC_BulletControl renleTec_BulletControl = RENLETEC_WorldManager.getInstance().CreatBullet(effectValue, 1, this.actor_control, false, arrayList, false, string.Empty, null);
							if (renleTec_BulletControl != null)
							{
								renleTec_BulletControl.bullet_type = RENLETEC_BulletControl.BULLET_TYPE.BULLET_AOYI;
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Type 4 entries do not apply a buff directly. They wrap the buff in a skill action that
	/// setHitEffectInfo carries onto the hit.
	/// </summary>
	public void AttackEnemyToAddDebuff(Z_Player_Manager player_manager)
	{
		if (player_manager == null)
		{
			return;
		}
		Z_Equip_TaoInfo equip_tao_info = this.actor_control.battleInfo.battleValue.basicValue.equip_tao_info;
		ArrayList taoInfosByType = equip_tao_info.GetTaoInfosByType(4);
		int count = taoInfosByType.Count;
		if (count > 0)
		{
			for (int i = 0; i < count; i++)
			{
				TaoInfo taoInfo = (TaoInfo)taoInfosByType[i];
				int roll = (int)Z_Tools.getRandomATOB(0f, 100f);
				float chance = taoInfo.getValue1() * 100f;
				int buffId = (int)taoInfo.getValue2();
				int buffLv = (int)taoInfo.getValue3();
				if (chance > roll && taoInfo.tao_cd <= 0f)
				{
					// The cooldown is reset even though the debuff is only queued here, not yet
					// applied.
					taoInfo.tao_cd = taoInfo.max_tao_cd;
					ArrayList arrayList = new ArrayList();
					Z_Skill_Act z_Skill_Act = new Z_Skill_Act();
					z_Skill_Act.current_skill_lv = buffLv;
					// The parameter list holds 1, the buff id, then the chance as a percentage (25
					// for a value1 of 0.25). current_skill_lv carries the buff level.
					z_Skill_Act.frame_params_list = new ArrayList();
					z_Skill_Act.frame_params_list.Add(1);
					z_Skill_Act.frame_params_list.Add(buffId);
					z_Skill_Act.frame_params_list.Add(chance);
					arrayList.Add(z_Skill_Act);
					// A one-element list is passed for each triggered entry, so several triggered
					// entries lead to several calls.
					this.actor_control.setHitEffectInfo(arrayList);
				}
			}
		}
	}
	public void UpdateTaoInfoTime()
	{
		// Every link in the chain is null-checked, so this is safe to call before Init or when
		// nothing is equipped.
		if (this.actor_control != null && this.actor_control.battleInfo != null && this.actor_control.battleInfo.battleValue != null && this.actor_control.battleInfo.battleValue.basicValue != null && this.actor_control.battleInfo.battleValue.basicValue.equip_tao_info != null)
		{
			this.actor_control.battleInfo.battleValue.basicValue.equip_tao_info.UpdateAllTaoCD();
		}
	}
}

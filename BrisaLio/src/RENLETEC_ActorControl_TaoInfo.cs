using System.Collections;
using UnityEngine;

/// <summary>
/// Resolves equipment set bonuses for one actor: skill level bonuses, on-hit and on-attack rolls,
/// debuffs on the target and cooldown ticking.
/// </summary>
public class RENLETEC_ActorControl_TaoInfo
{
	public RENLETEC_ActorControl actor_control;
	public RENLETEC_ActorControl_TaoInfo()
	{
	}
	
	public void Init(RENLETEC_ActorControl actor_control)
	{
		this.actor_control = actor_control;
	}
	
	/// <summary>
	/// Sums value2 of every type 8 entry whose value1 equals the skill id, so two entries of 2 and
	/// 3 for one skill give 5. Returns 0 when none match.
	/// </summary>
	public int SkillTaoAddLevel(int skill_Acteditor)
	{
		Z_Equip_TaoInfo z_Equip_TaoInfo = this.actor_control.battleInfo.battleValue.equip_tao_info;
		ArrayList taoInfosByType = z_Equip_TaoInfo.GetTaoInfosByType(8);
		int count = taoInfosByType.Count;
		int num = 0;
		if (count > 0)
		{
			for (int i = 0; i < count; i++)
			{
				TaoInfo taoInfo = (TaoInfo)taoInfosByType[i];
				int num2 = (int)taoInfo.getValue1();
				if (num2 == skill_Acteditor)
				{
					num += (int)taoInfo.getValue2();
				}
			}
		}
		return num;
	}
	/// <summary>
	/// Rolls type 2 (self buff) and type 5 (hp, sp or projectile) entries when this actor is hit.
	/// Each entry rolls and cools down on its own.
	/// </summary>
	public void HittedByEnemyTaoLogic(Z_Player_Manager player_manager, SendColliderInfo send_info = null, bool isSelf = true)
	{
		// The guard checks battleValue.equip_tao_info, but the entries are read from
		// basicValue.equip_tao_info below.
		if (player_manager == null || this.actor_control.battleInfo == null || this.actor_control.battleInfo.battleValue == null || this.actor_control.battleInfo.battleValue.equip_tao_info == null)
		{
			return;
		}
		Z_Equip_TaoInfo equip_tao_info = this.actor_control.battleInfo.battleValue.basicValue.equip_tao_info;
		ArrayList taoInfosByType = equip_tao_info.GetTaoInfosByType(2);
		int count = taoInfosByType.Count;
		if (count > 0)
		{
			for (int i = 0; i < count; i++)
			{
				TaoInfo taoInfo = (TaoInfo)taoInfosByType[i];
				// Chance is value1 times 100 against a roll cast to int from 0 to 100, so a value1
				// of 0.25 fires on rolls 0 to 24.
				int num = (int)Z_Tools.getRandomATOB(0f, 100f);
				float num2 = taoInfo.getValue1() * 100f;
				float num3 = num2;
				int num4 = (int)taoInfo.getValue2();
				int num5 = (int)taoInfo.getValue3();
				// Both the roll and a cooldown at or below zero are needed; firing resets the
				// cooldown to max_tao_cd.
				if (num3 > (float)num && taoInfo.tao_cd <= 0f)
				{
					taoInfo.tao_cd = taoInfo.max_tao_cd;
					this.actor_control.buffManager.recivebuf(this.actor_control, num4, num5, 0f, false);
				}
			}
		}
		taoInfosByType = equip_tao_info.GetTaoInfosByType(5);
		count = taoInfosByType.Count;
		if (count > 0)
		{
			for (int j = 0; j < count; j++)
			{
				TaoInfo taoInfo2 = (TaoInfo)taoInfosByType[j];
				int num6 = (int)Z_Tools.getRandomATOB(0f, 100f);
				// A roll carried in send_info replaces the local one, so the same hit gives the
				// same outcome wherever it is resolved.
				if (send_info != null)
				{
					num6 = send_info.HittedByEnemyTao_Random;
				}
				float num7 = taoInfo2.getValue1() * 100f;
				float num8 = num7;
				int num9 = (int)taoInfo2.getValue2();
				int num10 = (int)taoInfo2.getValue3();
				if (num8 > (float)num6 && taoInfo2.tao_cd <= 0f)
				{
					taoInfo2.tao_cd = taoInfo2.max_tao_cd;
					// value2 picks the effect: 1 restores hp, 2 restores sp, 3 launches a
					// projectile. value3 is the amount or the bullet id.
					if (num9 == 1)
					{
						// Under server mode 3 or sub states 15, 16 and 17 the amount comes from
						// value4 instead of value3.
						if (BattleZoneManager.getInstants().isServerMode == 3 || BattleZoneManager.getInstants().subState == 16 || BattleZoneManager.getInstants().subState == 15 || BattleZoneManager.getInstants().subState == 17)
						{
							num10 = (int)taoInfo2.getValue4();
						}
						this.actor_control.battleInfo.battleValue.AddCurrentHp(num10, 3, player_manager, true, this.actor_control, null);
					}
					else if (num9 == 2)
					{
						if (BattleZoneManager.getInstants().isServerMode == 3 || BattleZoneManager.getInstants().subState == 16 || BattleZoneManager.getInstants().subState == 15 || BattleZoneManager.getInstants().subState == 17)
						{
							num10 = (int)taoInfo2.getValue4();
						}
						this.actor_control.battleInfo.battleValue.AddCurrentSp(num10, player_manager, true);
					}
					else if (num9 == 3)
					{
						// This skips the projectile in the paoku level type, but the cooldown was
						// already reset above.
						if (Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType)
						{
							continue;
						}
						ArrayList arrayList = new ArrayList();
						// The two floats in this list are passed to CreatBullet as its parameter
						// list.
						arrayList.Add(100f);
						arrayList.Add(0f);
						// Only the actor's own side spawns the projectile when isSelf is true, so
						// the bullet is not created twice.
						if (RENLETEC_WorldManager.getInstance() != null && isSelf)
						{
							RENLETEC_BulletControl renleTec_BulletControl = RENLETEC_WorldManager.getInstance().CreatBullet(num10, 1, this.actor_control, false, arrayList, false, string.Empty, null);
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
	/// Same flow as HittedByEnemyTaoLogic, with type 3 buffs, type 6 effects and
	/// send_info.AttackEnemyTao_Randoom. There is no isSelf check on the projectile.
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
				int num = (int)Z_Tools.getRandomATOB(0f, 100f);
				float num2 = taoInfo.getValue1() * 100f;
				float num3 = num2;
				int num4 = (int)taoInfo.getValue2();
				int num5 = (int)taoInfo.getValue3();
				if (num3 > (float)num && taoInfo.tao_cd <= 0f)
				{
					taoInfo.tao_cd = taoInfo.max_tao_cd;
					this.actor_control.buffManager.recivebuf(this.actor_control, num4, num5, 0f, false);
				}
			}
		}
		taoInfosByType = equip_tao_info.GetTaoInfosByType(6);
		count = taoInfosByType.Count;
		if (count > 0)
		{
			for (int j = 0; j < count; j++)
			{
				TaoInfo taoInfo2 = (TaoInfo)taoInfosByType[j];
				int num6 = (int)Z_Tools.getRandomATOB(0f, 100f);
				if (send_info != null)
				{
					num6 = send_info.AttackEnemyTao_Randoom;
				}
				float num7 = taoInfo2.getValue1() * 100f;
				float num8 = num7;
				int num9 = (int)taoInfo2.getValue2();
				int num10 = (int)taoInfo2.getValue3();
				if (num8 > (float)num6 && taoInfo2.tao_cd <= 0f)
				{
					taoInfo2.tao_cd = taoInfo2.max_tao_cd;
					if (num9 == 1)
					{
						if (BattleZoneManager.getInstants().isServerMode == 3 || BattleZoneManager.getInstants().subState == 16 || BattleZoneManager.getInstants().subState == 15 || BattleZoneManager.getInstants().subState == 17)
						{
							num10 = (int)taoInfo2.getValue4();
						}
						this.actor_control.battleInfo.battleValue.AddCurrentHp(num10, 3, player_manager, true, this.actor_control, null);
					}
					else if (num9 == 2)
					{
						if (BattleZoneManager.getInstants().isServerMode == 3 || BattleZoneManager.getInstants().subState == 16 || BattleZoneManager.getInstants().subState == 15 || BattleZoneManager.getInstants().subState == 17)
						{
							num10 = (int)taoInfo2.getValue4();
						}
						this.actor_control.battleInfo.battleValue.AddCurrentSp(num10, player_manager, true);
					}
					else if (num9 == 3)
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
							RENLETEC_BulletControl renleTec_BulletControl = RENLETEC_WorldManager.getInstance().CreatBullet(num10, 1, this.actor_control, false, arrayList, false, string.Empty, null);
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
	/// Type 4 entries queue a hit effect on a roll. value3 becomes the skill level, and the frame
	/// params are 1, value2 and the chance in percent.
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
				int num = (int)Z_Tools.getRandomATOB(0f, 100f);
				float num2 = taoInfo.getValue1() * 100f;
				float num3 = num2;
				int num4 = (int)taoInfo.getValue2();
				int num5 = (int)taoInfo.getValue3();
				if (num3 > (float)num && taoInfo.tao_cd <= 0f)
				{
					taoInfo.tao_cd = taoInfo.max_tao_cd;
					ArrayList arrayList = new ArrayList();
					Z_Skill_Act z_Skill_Act = new Z_Skill_Act();
					z_Skill_Act.current_skill_lv = num5;
					z_Skill_Act.frame_params_list = new ArrayList();
					z_Skill_Act.frame_params_list.Add(1);
					z_Skill_Act.frame_params_list.Add(num4);
					z_Skill_Act.frame_params_list.Add(num2);
					arrayList.Add(z_Skill_Act);
					this.actor_control.setHitEffectInfo(arrayList);
				}
			}
		}
	}
	/// <summary>
	/// Ticks every set bonus cooldown. It does nothing if any link in the chain is null.
	/// </summary>
	public void UpdateTaoInfoTime()
	{
		if (this.actor_control != null && this.actor_control.battleInfo != null && this.actor_control.battleInfo.battleValue != null && this.actor_control.battleInfo.battleValue.basicValue != null && this.actor_control.battleInfo.battleValue.basicValue.equip_tao_info != null)
		{
			this.actor_control.battleInfo.battleValue.basicValue.equip_tao_info.UpdateAllTaoCD();
		}
	}
}

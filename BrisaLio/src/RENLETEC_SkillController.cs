/*
 * Plays a skill on one actor as a timeline of acts. Init binds the actor and skill once, seeds the
 * actor's current_skill_main_s1s2 list with 100 and 0, then replaces it with values parsed from
 * the skill's damage string. UpdateSkillController runs each frame: it starts every act whose
 * start frame is reached and ends it at its end frame. StartSkillAct dispatches each action code
 * of an act, and EndSkillAct undoes the ones with lasting effects. Each act's isAct and isEnd
 * flags carry its progress between frames, while the attack box, hit info and hit flags live on
 * the actor's collider manager.
 */
using System;
using System.Collections;
using UnityEngine;

public class RENLETEC_SkillController
{
	private RENLETEC_AnimationController animator_controller;

	private bool isSkillScene;

	private RENLETEC_ActorBasic actor_basic;

	private Z_Skill_Main current_skill_main;

	public ArrayList use_skill_id_count = new ArrayList();

	public void clear()
	{
		this.current_skill_main = null;
	}

	public void Init(RENLETEC_ActorBasic m_actor_basic, RENLETEC_AnimationController m_animator_controller, Z_Skill_Main m_current_skill_main, ArrayList m_current_skill_main_s1s2, bool m_isSkillScene, bool isSkill)
	{
		// Binding happens only while the actor or skill is unset; later calls keep the current
		// skill but still run the guide check and the act reset below.
		if (this.actor_basic == null || this.current_skill_main == null)
		{
			this.actor_basic = m_actor_basic;
			this.animator_controller = m_animator_controller;
			if (m_current_skill_main_s1s2 == null)
			{
				m_current_skill_main_s1s2 = new ArrayList();
			}
			this.actor_basic.current_skill_main_s1s2 = m_current_skill_main_s1s2;
			this.actor_basic.current_skill_main_s1s2.Clear();
			this.actor_basic.current_skill_main_s1s2.Add(100f);
			this.actor_basic.current_skill_main_s1s2.Add(0f);
			this.isSkillScene = m_isSkillScene;
			this.current_skill_main = m_current_skill_main;
			if (this.current_skill_main != null)
			{
				// For the local actor, tao_info may raise the skill level by the amount it
				// returns, and its debuff logic runs at cast start.
				if ((this.actor_basic as RENLETEC_ActorControl).isSelf())
				{
					int taoAddLevel = (this.actor_basic as RENLETEC_ActorControl).tao_info.SkillTaoAddLevel(this.current_skill_main.data.getActeditor());
					if (taoAddLevel > 0 && this.current_skill_main.GetSkillMainUpLv(taoAddLevel))
					{
						Z_Tools.DebugLogError("skill level up success", null);
					}
					(this.actor_basic as RENLETEC_ActorControl).tao_info.AttackEnemyToAddDebuff(this.actor_basic.getPlayerManager());
				}
				int id = this.current_skill_main.data.getID();
				// Only skills whose acteditor value modulo 1000000 is above 100 are recorded, each
				// id once; 2000150 gives 150 and is counted.
				int actEditorId = this.current_skill_main.data.getActeditor() % 1000000;
				if (actEditorId > 100 && !this.use_skill_id_count.Contains(id))
				{
					this.use_skill_id_count.Add(id);
				}
				// Clearing the hit flag makes hit-dependent actions, such as the hit-stop and
				// shake type 1, wait for a hit of this cast.
				this.actor_basic.colliderBox.isHitSomeBody = false;
				this.actor_basic.current_skill_main_s1s2 = Z_Tools.createFloatListFromString(this.current_skill_main.data.getDamag());
			}
		}
		if (isSkill && C_NewbieGuideManager.g_showguide != null && C_NewbieGuideManager.g_showguide.m_ID == 3)
		{
			Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("3", "jineng");
		}
		// All acts are first ended without clearing special state, then the skill resets them for
		// a fresh run.
		this.ClearNormalAttackInfo();
		// Resets the acts of the current skill, when one is loaded.
		if (this.current_skill_main != null)
		{
			this.current_skill_main.ResetAllSkillAct();
		}
	}

	/// <summary>
	/// Marks every act of the skill started and ended, which keeps UpdateSkillController from
	/// touching them, and leaves the special state of action 7 in place.
	/// </summary>
	public void ClearNormalAttackInfo()
	{
		if (this.current_skill_main != null)
		{
			for (int i = 1; i < 7; i++)
			{
				foreach (Z_Skill_Act current in this.current_skill_main.GetSkillActList())
				{
					this.EndSkillAct(current, false);
				}
			}
		}
	}

	public void UpdateSkillController(int current_frame)
	{
		if (this.current_skill_main != null && current_frame > 0)
		{
			foreach (Z_Skill_Act current in this.current_skill_main.GetSkillActList())
			{
				bool flag = true;
				// For actor types 0, 3 and 5 an act runs only when its need_zhuanzhi_num is 999 or
				// equals the player's zhuanzhi_num; the player manager is filled in on first need.
				if (this.actor_basic.ActorType == 0 || this.actor_basic.ActorType == 3 || this.actor_basic.ActorType == 5)
				{
					if (this.actor_basic.getPlayerManager() == null)
					{
						this.actor_basic.setPlayerManager(Z_Player_Manager.getInstants());
					}
					int zhuanzhi_num = this.actor_basic.getPlayerManager().getPlayeInfo().getZhuanzhi_num();
					if (current.need_zhuanzhi_num == 999 || current.need_zhuanzhi_num == zhuanzhi_num)
					{
						flag = true;
					}
					else
					{
						flag = false;
					}
				}
				if (flag)
				{
					// An act that StartSkillAct leaves with isAct false is started again on the
					// next frame, which is how the per-frame actions (7, 9 type 3, 11, 14, 17, 18)
					// keep acting. Start and end can both happen on one frame.
					if (!current.isAct && current_frame >= (int)current.frame_id_list[0])
					{
						this.StartSkillAct(current, current_frame, this.current_skill_main.GetCurrentLV());
					}
					if (current.isAct && !current.isEnd && current_frame >= (int)current.frame_id_list[1])
					{
						this.EndSkillAct(current, true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs each action code of the act in order. Most codes mark the act started so they fire
	/// once; others leave it pending so they retry on the next frame.
	/// </summary>
	public void StartSkillAct(Z_Skill_Act act, int current_frame, int current_skill_lv)
	{
		foreach (int current in act.frame_action_list)
		{
			if (current == 1)
			{
				if (this.current_skill_main != null)
				{
					this.actor_basic.current_skill_main_s1s2 = Z_Tools.createFloatListFromString(this.current_skill_main.data.getDamag());
				}
				// With s1s2 parsed as 150 and 20 and parameters 5000 and 10, the list becomes 150
				// * 5000 / 10000 = 75 and 20 + 10 = 30. Parsing again first keeps successive
				// damage acts from compounding.
				float damageRate = (float)this.actor_basic.current_skill_main_s1s2[0] * (int)act.frame_params_list[0];
				float value = damageRate / 10000f;
				float value2 = (float)this.actor_basic.current_skill_main_s1s2[1] + (int)act.frame_params_list[1];
				this.actor_basic.current_skill_main_s1s2.Clear();
				this.actor_basic.current_skill_main_s1s2.Add(value);
				this.actor_basic.current_skill_main_s1s2.Add(value2);
				this.actor_basic.setAttackBox(act, this.actor_basic.current_skill_main_s1s2);
			}
			else if (current == 2)
			{
				act.current_skill_lv = current_skill_lv;
				// Wrapped in a one-element list; setHitEffectInfo ignores it while the manager
				// still holds buffs.
				ArrayList arrayList = new ArrayList();
				arrayList.Add(act);
				this.actor_basic.setHitEffectInfo(arrayList);
			}
			else if (current == 3)
			{
				this.actor_basic.setHitInfo(act, 0);
				act.isAct = true;
			}
			else if (current == 4)
			{
				act.isAct = true;
				int tempSpa2 = (int)act.frame_params_list[0];
				this.actor_basic.colliderBox.SetTempSpa2(tempSpa2);
			}
			else
			{
				if (current == 6)
				{
					int forceMoveId = (int)act.frame_params_list[0];
					this.actor_basic.setForceMove(forceMoveId);
					act.isAct = true;
				}
				else if (current == 7)
				{
					int stateType = (int)act.frame_params_list[0];
					if (stateType == 0)
					{
						// State type 0 is set on every pass; type 1 only while the actor is alive,
						// and a dead actor marks the act done. Otherwise the act stays pending
						// until its end frame.
						this.actor_basic.buffManager.SetSpecialState(134217728L);
					}
					else if (stateType == 1)
					{
						if (!this.actor_basic.isDead())
						{
							this.actor_basic.buffManager.SetSpecialState(268435456L);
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
				else if (current == 8)
				{
					act.isAct = true;
					int bulletId = (int)act.frame_params_list[0];
					// A second bullet id, when present, is used for a nonzero direction.
					if (act.frame_params_list.Count > 1 && this.actor_basic.direction != 0)
					{
						bulletId = (int)act.frame_params_list[1];
					}
					RENLETEC_WorldManager.getInstance().CreatBullet(bulletId, current_skill_lv, this.actor_basic, this.isSkillScene, this.actor_basic.current_skill_main_s1s2, false, string.Empty, this.current_skill_main);
				}
				else if (current == 9)
				{
					int pauseType = (int)act.frame_params_list[0];
					float pauseTime = (int)act.frame_params_list[1];
					int pauseParam = (int)act.frame_params_list[2];
					float enemyDelayTime = (int)act.frame_params_list[3];
					// Times are in milliseconds. Type 1 pauses the animation at once, and type 3
					// is a hit-stop that waits for a hit.
					if (pauseType == 1)
					{
						this.animator_controller.setAnimPauseWithPara(pauseTime / 1000f, 0, 0);
						act.isAct = true;
					}
					else if (pauseType == 2)
					{
						act.isAct = true;
					}
					else if (pauseType == 3)
					{
						this.actor_basic.colliderBox.SetEnemyDelayTime(enemyDelayTime / 1000f);
						// The hit-stop fires once per landed hit: it clears isHitSomeBodyStay,
						// which HitSomeBody sets again on the next hit.
						if (this.actor_basic.colliderBox.isHitSomeBodyStay && this.actor_basic.colliderBox.isHitSomeBody)
						{
							this.animator_controller.setAnimPauseWithPara(pauseTime / 1000f, pauseParam, 0);
							this.actor_basic.my_force_manager.PauseForce(pauseTime / 1000f);
							this.actor_basic.colliderBox.isHitSomeBodyStay = false;
						}
						if (current_frame >= (int)act.frame_id_list[1])
						{
							act.isAct = true;
						}
					}
				}
				else if (current == 11)
				{
					int speedType = (int)act.frame_params_list[0];
					float speedParam = (int)act.frame_params_list[1];
					float speedAdd = 0f;
					// Values above 1000 slow the animation: 1030 gives -30, so speed times 0.7,
					// while 30 gives +30%, times 1.3. Exactly 1000 counts as +1000%.
					if (speedParam / 1000f > 1f)
					{
						speedAdd = -speedParam % 1000f;
					}
					else
					{
						speedAdd = speedParam;
					}
					float animSpeed = 1f;
					if (speedType == 0)
					{
						animSpeed = this.actor_basic.getNormalAtkSpeed() * (1f + speedAdd / 100f);
					}
					else if (speedType == 1)
					{
						animSpeed = this.actor_basic.getSkillAtkSpeed() * (1f + speedAdd / 100f);
					}
					// Speed is left alone while the animation is paused, and it returns to 1 at
					// the end frame.
					if (this.animator_controller.pauseTime <= 0f)
					{
						this.animator_controller.setAnimSpeed(animSpeed);
					}
					if (current_frame >= (int)act.frame_id_list[1])
					{
						this.animator_controller.setAnimSpeed(1f);
						act.isAct = true;
					}
				}
				else if (current == 12)
				{
					string frame_params = act.data.getFrame_params();
					G_MusicManager.playEffectMusic(frame_params, this.actor_basic.isSelf(), false, this.actor_basic.ActorType, 2);
					act.isAct = true;
				}
				else if (current == 13)
				{
					if (this.actor_basic.actor_control_ui != null)
					{
						this.actor_basic.actor_control_ui.HideAllMyBody();
					}
					act.isAct = true;
				}
				else if (current == 14)
				{
					if (this.isSkillScene)
					{
						act.isAct = true;
					}
					else
					{
						// With fewer than 3 parameters, the break leaves the whole action loop,
						// skipping this act's later codes, and the act stays pending.
						if (act.frame_params_list.Count < 3)
						{
							break;
						}
						int shakeType = (int)act.frame_params_list[0];
						int shakePower = (int)act.frame_params_list[1];
						int shakeTime = (int)act.frame_params_list[2];
						if (shakeType == 0)
						{
							G_CameraController.instance.StartVirbationCamera(shakePower, shakeTime);
							act.isAct = true;
						}
						else if (shakeType == 1 && this.actor_basic.colliderBox.isHitSomeBody)
						{
							G_CameraController.instance.StartVirbationCamera(shakePower, shakeTime);
							act.isAct = true;
						}
					}
				}
				else if (current == 15)
				{
					act.isAct = true;
					int hideType = (int)act.frame_params_list[0];
					if (hideType == 1)
					{
						int hideTime = (int)act.frame_params_list[1];
						G_FightManager.hide_scene_time = (float)hideTime / 1000f;
					}
				}
				else if (current == 16)
				{
					// Slow motion is skipped in the skill scene and in server mode; parameters 500
					// and 30 give 0.5 s at 0.3 scale.
					if (this.isSkillScene || BattleZoneManager.getInstants().isServerMode != 0)
					{
						act.isAct = true;
					}
					else
					{
						float t = (int)act.frame_params_list[0] / 1000f;
						float slowScale = (int)act.frame_params_list[1] / 100f;
						G_CameraController.instance.startSlowMotion(t, slowScale, 1f);
						act.isAct = true;
					}
				}
				else if (current == 17)
				{
					int hitTx = (int)act.frame_params_list[0];
					this.actor_basic.SetSpecialHitTx(hitTx);
					// Sets the hit effect type on every frame until the collider reports a hit.
					if (this.actor_basic.ColliderIsHit())
					{
						act.isAct = true;
					}
				}
				else if (current == 18)
				{
					this.actor_basic.setHitInfo(act, 1);
				}
				else if (current == 19)
				{
					this.actor_basic.setHitSoundEffect(act.data.getFrame_params());
					act.isAct = true;
				}
				else if (current == 20)
				{
					float slowTimeScale = (int)act.frame_params_list[0] / 100f;
					float blowUpTime = (int)act.frame_params_list[1] / 1000f;
					float blowBackTime = (int)act.frame_params_list[2] / 1000f;
					// Parameters 200 and 300 give 0.2 s up, 0.3 s back and 0.5 s in total.
					float slowtime = blowUpTime + blowBackTime;
					G_CameraController.instance.blowUpCamera(slowTimeScale, blowUpTime, blowBackTime, slowtime);
					act.isAct = true;
				}
				else if (current == 21)
				{
					this.actor_basic.setLyingTime(act);
					act.isAct = true;
				}
				else
				{
					if (current == 22)
					{
						string text = act.data.getFrame_params();
						// The spawn area is a 350-unit square centred on the actor in x and z; its
						// corner and size are appended to the act's parameter string before it is
						// split.
						float sub_width = 350f;
						Vector3 position = this.actor_basic.myTransform.localPosition;
						float x = position.x - sub_width / 2f;
						Vector3 position2 = this.actor_basic.myTransform.localPosition;
						float z = position2.z - sub_width / 2f;
						text = string.Concat(new object[]
						{
							text,
							";",
							x,
							";",
							z,
							";",
							sub_width,
							";",
							sub_width
						});
						string[] param = Z_Tools.SplitStringToArray(text);
						G_CreateEnemyTools.getInstance().startCreateEnemy(param);
						act.isAct = true;
					}
					else if (current == 23)
					{
						if ((this.actor_basic as RENLETEC_ActorControl).isSelf())
						{
							// Local actor only: starts the cooldown and, for cost type 1, spends
							// SP reduced by the zhuanzhi percentage. Cost 50 with 20 off gives 50
							// * 80 / 100 = 40; integer division rounds down, and a cut of 100 or
							// more gives 0.
							this.current_skill_main.SetCurrentCD(Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_num());
							int costType = (int)this.current_skill_main.Skill_cost_list[0];
							int costSp = (int)this.current_skill_main.Skill_cost_list[1];
							if (costType == 1)
							{
								RENLETEC_ActorControl actorControl = (RENLETEC_ActorControl)this.actor_basic;
								int cutSPNumByID = Tupo_Data_Control.getInstance().getCutSPNumByID(Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_num());
								if (cutSPNumByID > 0)
								{
									costSp = costSp * (100 - cutSPNumByID) / 100;
									if (costSp <= 0)
									{
										costSp = 0;
									}
								}
								actorControl.getPlayerManager().AddCurrentSp(-costSp, false);
							}
						}
						act.isAct = true;
					}
					else if (current == 25)
					{
						this.actor_basic.myGameObject.SetActive(false);
						act.isAct = true;
					}
					else if (current == 26)
					{
						int nextFrame = (int)act.frame_params_list[0];
						this.actor_basic.AttackCanbeChangeTONextFrame = nextFrame;
						act.isAct = true;
					}
					else if (current == 27)
					{
						int walkFrame = (int)act.frame_params_list[0];
						this.actor_basic.AttackCanbeChangeTOWlakFrame = walkFrame;
						act.isAct = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Marks the act started and ended so neither pass in UpdateSkillController touches it again,
	/// then undoes lasting actions. It clears the temp value and shows the body again, and only
	/// when isClearState is set it removes state 268435456 and flags the player's battle values and
	/// state icons for refresh.
	/// </summary>
	public void EndSkillAct(Z_Skill_Act act, bool isClearState = true)
	{
		act.isAct = true;
		act.isEnd = true;
		foreach (int current in act.frame_action_list)
		{
			if (current == 4)
			{
				this.actor_basic.colliderBox.ClearTempSpa2();
			}
			else if (current == 7)
			{
				if (isClearState)
				{
					this.actor_basic.buffManager.ClearSpecialState(268435456L);
					if (this.actor_basic.getPlayerManager() != null)
					{
						this.actor_basic.getPlayerManager().isUpdateFightBattleValue = true;
						this.actor_basic.getPlayerManager().isUpdateMyStateIcon = true;
					}
				}
			}
			else if (current == 13)
			{
				if (this.actor_basic.actor_control_ui != null)
				{
					this.actor_basic.actor_control_ui.ShowAllMyBody();
				}
			}
		}
	}
}

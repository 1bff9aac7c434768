/*
 * Keeps one actor's collision state: body boxes registered with the world manager as type 0, at
 * most one attack box registered as type 1, the hit reaction and on-hit buff acts a skill assigns,
 * and the combo and hit counters. Skill code builds the attack box from a skill act, or from
 * bullet data for bullets, and removes it with clearAttackBox, which also resets the owning act's
 * counters. updataColliderInfo is the per-frame entry: it moves every box with the actor, advances
 * the attack box's timed hit rounds and ages the combo. HitSomeBody is called on a landed hit; for
 * bullets it passes the hit to the firing actor's manager, otherwise it applies life steal and
 * reflected damage to this actor.
 */
using System.Collections;
using UnityEngine;

public class RENLETEC_ColliderInfo_manager
{
	/// <summary>
	/// The single attack box; null means none. Each builder makes a new box only while this is
	/// null, except setAttackBoxInfo, which also replaces it when the act changes.
	/// </summary>
	public RENLETEC_ColliderBox attackBoxInfo;

	private RENLETEC_ActorBasic actor_basic;

	/// <summary>
	/// Body boxes added by initInfo; clearColliderBox unregisters them from the world manager but
	/// leaves them in this list.
	/// </summary>
	public ArrayList colliderBoxInfoList = new ArrayList();

	/// <summary>
	/// The act whose collider_time and collider_count time the rounds of a non-bullet attack box.
	/// </summary>
	public Z_Skill_Act mColliderBoxact;

	public ArrayList current_skill_main_s1s2;

	public Z_Skill_Act beHitInfoAct;

	public Z_Skill_Act beHitInfoActOnFloating;

	public float lyingTime;

	/// <summary>
	/// Bullet hit timing in seconds from the bullet data: delay before the box first shows,
	/// interval between hit rounds, and the number of rounds, where 0 means no limit.
	/// </summary>
	public float attack_c_stime;

	public float attack_c_pertime;

	public float attack_c_count;

	private int special_hit_tx;

	public bool isHitSomeBody;

	public Z_Skill_bullet_data_Info bulletDataInfo;

	/// <summary>
	/// Bullet round timer and count of finished rounds; clearAttackBox resets both.
	/// </summary>
	public float showPerTime;

	public int effectTime;

	private RENLETEC_ActorBasic target_actor_control;

	public float target_cut_hp;

	public bool isHitSomeBodyStay;

	/// <summary>
	/// Latched flags for the combo milestones 30, 100, 200, 400, 600, 800 and 1000; HitSomeBody
	/// clears them all while the combo is under 10.
	/// </summary>
	private bool isComboSound01;

	private bool isComboSound02;

	private bool isComboSound03;

	private bool isComboSound04;

	private bool isComboSound05;

	private bool isComboSound06;

	private bool isComboSound07;

	public int count_hit_num;

	public int count_attack_num;

	public int count_my_combo;

	public int count_my_combo_rate;

	public int count_my_max_combo;

	public int count_my_hitted_num;

	public float my_fantan;

	public float my_xixue;

	/// <summary>
	/// Seconds without a new hit after which UpdateCombo ends the combo.
	/// </summary>
	private float max_combo_time = 2f;

	private float combo_time;

	public ArrayList hit_buff_act_list = new ArrayList();

	public int temp_spa2;

	public string enemy_hit_sound_id = string.Empty;

	public float enemy_delay_time;

	public int hit_anim_type;

	public void clearColliderBox()
	{
		for (int i = 0; i < this.colliderBoxInfoList.Count; i++)
		{
			RENLETEC_ColliderBox colliderBox = (RENLETEC_ColliderBox)this.colliderBoxInfoList[i];
			RENLETEC_WorldManager.getInstance().removeAttackBox(colliderBox, 0);
		}
	}

	/// <summary>
	/// Binds the owning actor. A non-null box is tagged with that actor, kept in the body list and
	/// registered as type 0; each further call with a box adds one more body box.
	/// </summary>
	public void initInfo(RENLETEC_ActorBasic actorBasic, RENLETEC_ColliderBox colliderBox)
	{
		this.actor_basic = actorBasic;
		if (colliderBox != null)
		{
			colliderBox.actor_basic = actorBasic;
			this.colliderBoxInfoList.Add(colliderBox);
			RENLETEC_WorldManager.getInstance().addCoillderInfoBox(colliderBox, 0);
		}
	}

	/// <summary>
	/// Records a landed hit of cut_hp: raises the counters, restarts the combo timer and sets both
	/// hit flags that skill acts read; the Stay flag is consumed by the hit-stop action.
	/// </summary>
	public void HitSomeBody(RENLETEC_ActorBasic m_target_actor_control, float cut_hp, SendColliderInfo send_info = null)
	{
		this.target_actor_control = m_target_actor_control;
		this.target_cut_hp = cut_hp;
		this.count_hit_num++;
		this.count_my_combo++;
		if (this.count_my_max_combo < this.count_my_combo)
		{
			this.count_my_max_combo = this.count_my_combo;
		}
		// Clearing the flags while the combo is short lets the milestones latch again in a new
		// combo.
		if (this.count_my_combo < 10)
		{
			this.isComboSound01 = false;
			this.isComboSound02 = false;
			this.isComboSound03 = false;
			this.isComboSound04 = false;
			this.isComboSound05 = false;
			this.isComboSound06 = false;
			this.isComboSound07 = false;
		}
		this.combo_time = 0f;
		this.isHitSomeBody = true;
		this.isHitSomeBodyStay = true;
		if (this.actor_basic.isSelf())
		{
			// The else-if chain latches at most one milestone per hit, the lowest one reached and
			// not yet latched.
			if (!this.isComboSound01 && this.count_my_combo >= 30)
			{
				this.isComboSound01 = true;
			}
			else if (!this.isComboSound02 && this.count_my_combo >= 100)
			{
				this.isComboSound02 = true;
			}
			else if (!this.isComboSound03 && this.count_my_combo >= 200)
			{
				this.isComboSound03 = true;
			}
			else if (!this.isComboSound04 && this.count_my_combo >= 400)
			{
				this.isComboSound04 = true;
			}
			else if (!this.isComboSound05 && this.count_my_combo >= 600)
			{
				this.isComboSound05 = true;
			}
			else if (!this.isComboSound06 && this.count_my_combo >= 800)
			{
				this.isComboSound06 = true;
			}
			else if (!this.isComboSound07 && this.count_my_combo >= 1000)
			{
				this.isComboSound07 = true;
			}
		}
		// ActorType 2 is handled as a bullet: when the firing actor is the local one, the hit is
		// credited to that actor's own manager, so combo, life steal and reflection apply there
		// instead of to the bullet.
		if (this.actor_basic.ActorType == 2)
		{
			RENLETEC_BulletControl bullet = (RENLETEC_BulletControl)this.actor_basic;
			RENLETEC_ActorControl father = (RENLETEC_ActorControl)bullet.father_actor_basic;
			if (father != null && father.isSelf())
			{
				father.colliderBox.HitSomeBody(this.target_actor_control, cut_hp, send_info);
				father.tao_info.AttackEnemyTaoLogic(father.getPlayerManager(), send_info);
			}
		}
		else
		{
			RENLETEC_ActorControl actorControl = (RENLETEC_ActorControl)this.actor_basic;
			this.my_xixue = this.actor_basic.battleInfo.battleValue.getXixue();
			// Life steal follows a diminishing curve: cut_hp 1000 with xixue 100 gives 1000 * 100
			// / 500 = 200 HP; the cast drops fractions, so small hits can heal 0.
			int xixueHp = (int)(this.target_cut_hp * (my_xixue / (my_xixue + 400f)));
			if (xixueHp > 0)
			{
				if (actorControl.actor_control_ui != null)
				{
					actorControl.actor_control_ui.SetXiXue(xixueHp);
				}
				actorControl.battleInfo.battleValue.AddCurrentHp(xixueHp, 4, null, false, actorControl, null);
			}
			if (actorControl.tao_info != null)
			{
				actorControl.tao_info.AttackEnemyTaoLogic(actorControl.getPlayerManager(), send_info);
			}
			// Stores this actor's reflect value, which other managers read when they hit this
			// actor.
			this.my_fantan = this.actor_basic.battleInfo.battleValue.getFantan();
			// Reflection uses the my_fantan stored on the target's manager, at 400 per 100%:
			// my_fantan 40 on a 1000 hit gives 40 / 400 * 1000 = 100 HP taken from this actor.
			int fantanHp = (int)(this.target_actor_control.colliderBox.my_fantan / 400f * this.target_cut_hp);
			if (fantanHp > 0)
			{
				if (actorControl.actor_control_ui != null)
				{
					actorControl.actor_control_ui.CutHp(null, -fantanHp, false, actorControl.direction, 0, 0, false);
				}
				actorControl.battleInfo.battleValue.AddCurrentHp(-fantanHp, 13, null, false, actorControl, null);
			}
		}
	}

	/// <summary>
	/// Ages the combo each frame. After 2 s in which HitSomeBody did not reset combo_time, a combo
	/// above 1 is dropped and counted in count_my_combo_rate; a combo of exactly 1 is kept and only
	/// its timer restarts.
	/// </summary>
	private void UpdateCombo()
	{
		this.combo_time += Time.deltaTime;
		if (this.combo_time >= this.max_combo_time)
		{
			this.combo_time = 0f;
			if (this.count_my_combo > 1)
			{
				this.count_my_combo_rate++;
				this.count_my_combo = 0;
			}
		}
	}

	/// <summary>
	/// Type 0 sets the normal hit reaction act and type 1 the one used while floating. The hit
	/// animation type is read from parameter 1 only when no normal act is held, so a replacing act
	/// keeps the earlier animation type until clearBeHitInfo.
	/// </summary>
	public void setHitInfo(Z_Skill_Act act, int type)
	{
		if (type == 0)
		{
			if (this.beHitInfoAct == null)
			{
				this.beHitInfoAct = act;
				int hitAnimType = (int)act.frame_params_list[1];
				this.SetHitAnimType(hitAnimType);
			}
			else
			{
				this.beHitInfoAct = act;
			}
		}
		else if (type == 1)
		{
			if (this.beHitInfoActOnFloating == null)
			{
				this.beHitInfoActOnFloating = act;
			}
			else
			{
				this.beHitInfoActOnFloating = act;
			}
		}
	}

	public void setHitEffectInfo(ArrayList buff_act_list)
	{
		// Buff acts are taken only while none are held, so the first act of an attack wins. The
		// caller's list object itself is kept, and clearAttackBox later empties it.
		if (this.hit_buff_act_list.Count == 0 && buff_act_list.Count > 0)
		{
			this.hit_buff_act_list = buff_act_list;
			for (int i = 0; i < this.hit_buff_act_list.Count; i++)
			{
				Z_Skill_Act buffAct = (Z_Skill_Act)this.hit_buff_act_list[i];
				int effectType = (int)buffAct.frame_params_list[0];
				int buffId = (int)buffAct.frame_params_list[1];
				// Effect type 0 applies the buff id in parameter 1 to this manager's own actor at
				// the act's skill level.
				if (effectType == 0)
				{
					this.actor_basic.buffManager.recivebuf(this.actor_basic, buffId, buffAct.current_skill_lv, 1f, false);
				}
			}
		}
	}

	public void setHitSoundEffect(string soundid)
	{
		this.enemy_hit_sound_id = soundid;
	}

	public void setLyingTime(Z_Skill_Act act)
	{
		// Parameter 0 is in milliseconds: 1500 becomes 1.5 s.
		this.lyingTime = (int)act.frame_params_list[0] / 1000f;
	}

	/// <summary>
	/// Builds the bullet's attack box once, hidden until updataAttackBox passes the start delay,
	/// and reads the frequency list as delay and interval in milliseconds plus a round count;
	/// values 200, 100 and 3 give 0.2 s, 0.1 s and 3 rounds.
	/// </summary>
	public void setAttackBoxBullet(Vector3 attackPos, Vector3 attackSize, Z_Skill_bullet_data_Info data)
	{
		if (this.attackBoxInfo == null)
		{
			RENLETEC_ColliderBox colliderBox = new RENLETEC_ColliderBox();
			colliderBox.position = attackPos;
			colliderBox.size = attackSize;
			colliderBox.setVisable(false);
			colliderBox.actor_basic = this.actor_basic;
			this.attackBoxInfo = colliderBox;
			this.bulletDataInfo = data;
			RENLETEC_WorldManager.getInstance().addCoillderInfoBox(colliderBox, 1);
			ArrayList frequency = Z_Tools.createIntListFromString(data.getPinlv());
			this.attack_c_stime = (int)frequency[0] / 1000f;
			this.attack_c_pertime = (int)frequency[1] / 1000f;
			this.attack_c_count = (int)frequency[2];
		}
	}

	/// <summary>
	/// Builds a visible attack box with the position and size of the first body box, when no attack
	/// box exists.
	/// </summary>
	public void setPaoKuAttackBoxInfo()
	{
		if (this.attackBoxInfo == null)
		{
			RENLETEC_ColliderBox sourceBox = null;
			// The loop takes only element 0, so at least one body box from initInfo is needed
			// here.
			for (int i = 0; i < this.colliderBoxInfoList.Count; i++)
			{
				sourceBox = (RENLETEC_ColliderBox)this.colliderBoxInfoList[i];
				break;
			}
			RENLETEC_ColliderBox colliderBox = new RENLETEC_ColliderBox();
			Vector3 position = sourceBox.position;
			Vector3 size = sourceBox.size;
			colliderBox.position = position;
			colliderBox.size = size;
			colliderBox.setVisable(true);
			colliderBox.actor_basic = this.actor_basic;
			this.attackBoxInfo = colliderBox;
			RENLETEC_WorldManager.getInstance().addCoillderInfoBox(colliderBox, 1);
		}
	}

	public void setAttackBoxInfo(Z_Skill_Act act, ArrayList current_skill_main_s1s2)
	{
		// Calling again with the same act keeps the running box and its hit timing; a different
		// act replaces the box.
		if (this.attackBoxInfo == null || this.mColliderBoxact == null || this.mColliderBoxact != act)
		{
			this.clearAttackBox();
			this.mColliderBoxact = act;
			// Marking the act started keeps the skill controller from starting it again on later
			// frames.
			act.isAct = true;
			RENLETEC_ColliderBox colliderBox = new RENLETEC_ColliderBox();
			int depthScale = 1;
			// Teach levels double the box depth, so a depth of 40 becomes 80.
			if (G_GameDataCentre.IsTeachLevel())
			{
				depthScale = 2;
			}
			float posX = (int)act.frame_params_list[4];
			float posY = (int)act.frame_params_list[5];
			float posZ = (int)act.frame_params_list[6];
			float sizeX = (int)act.frame_params_list[7];
			float sizeY = (int)act.frame_params_list[8];
			float sizeZ = (int)act.frame_params_list[9] * depthScale;
			Vector3 position = new Vector3(posX, posY, posZ);
			Vector3 size = new Vector3(sizeX, sizeY, sizeZ);
			colliderBox.position = position;
			colliderBox.size = size;
			colliderBox.setVisable(true);
			colliderBox.actor_basic = this.actor_basic;
			this.attackBoxInfo = colliderBox;
			RENLETEC_WorldManager.getInstance().addCoillderInfoBox(colliderBox, 1);
		}
	}

	/// <summary>
	/// Resets the owning act's round counters so the act can run again, unregisters the type-1 box
	/// and drops all per-attack state. Hit buffs are kept while the actor is in state 110.
	/// </summary>
	public void clearAttackBox()
	{
		if (this.mColliderBoxact != null)
		{
			this.mColliderBoxact.collider_count = 0;
			this.mColliderBoxact.collider_time = 0f;
			this.mColliderBoxact = null;
		}
		RENLETEC_WorldManager.getInstance().removeAttackBox(this.attackBoxInfo, 1);
		this.attackBoxInfo = null;
		this.lyingTime = 0f;
		this.current_skill_main_s1s2 = null;
		this.bulletDataInfo = null;
		this.showPerTime = 0f;
		this.effectTime = 0;
		this.enemy_delay_time = 0f;
		if (this.actor_basic.currentState != 110 && this.hit_buff_act_list != null)
		{
			this.hit_buff_act_list.Clear();
		}
	}

	public void clearBeHitInfo()
	{
		this.beHitInfoActOnFloating = null;
		this.beHitInfoAct = null;
	}

	/// <summary>
	/// Boxes follow actor_basic1 first, so the attack box timing runs on this frame's positions;
	/// the combo timer ages last.
	/// </summary>
	public void updataColliderInfo(int current_frame, RENLETEC_ActorBasic actor_basic1)
	{
		if (this.attackBoxInfo != null)
		{
			this.attackBoxInfo.updataRealposition(actor_basic1);
		}
		for (int i = 0; i < this.colliderBoxInfoList.Count; i++)
		{
			RENLETEC_ColliderBox colliderBox = this.colliderBoxInfoList[i] as RENLETEC_ColliderBox;
			colliderBox.updataRealposition(actor_basic1);
		}
		this.updataAttackBox(current_frame);
		this.UpdateCombo();
	}

	public void updataAttackBox(int current_frame)
	{
		if (this.attackBoxInfo == null)
		{
			return;
		}
		if (this.actor_basic.ActorType == 2)
		{
			RENLETEC_BulletControl bullet = this.actor_basic as RENLETEC_BulletControl;
			// After the start delay the box shows and rounds run. Each time showPerTime passes the
			// interval, a round is counted and the hit list cleared so targets already hit can be
			// hit again; at the round count the box dies. With interval 0 rounds never advance,
			// and with count 0 they never end.
			if (bullet.aliveTime > this.attack_c_stime)
			{
				if (this.attackBoxInfo.isDead)
				{
					return;
				}
				this.attackBoxInfo.setVisable(true);
				if (this.showPerTime > this.attack_c_pertime && this.attack_c_pertime > 0f)
				{
					this.showPerTime = 0f;
					this.effectTime++;
					if (this.effectTime >= this.attack_c_count && this.attack_c_count > 0f)
					{
						this.attackBoxInfo.setVisable(false);
						this.attackBoxInfo.isDead = true;
					}
					else
					{
						this.attackBoxInfo.clearHitPlayerList();
					}
				}
				else
				{
					this.showPerTime += Time.deltaTime;
				}
			}
			// Independently of the rounds, once attack_enemy_Time reaches the bullet data's touch
			// value, the box dies and the bullet goes to state 510.
			if (bullet.attack_enemy_Time >= (float)bullet.data.getBullettouch())
			{
				this.attackBoxInfo.setVisable(false);
				this.attackBoxInfo.isDead = true;
				bullet.currentState = 510;
			}
		}
		else
		{
			Z_Skill_Act colliderAct = this.mColliderBoxact;
			if (colliderAct == null)
			{
				return;
			}
			if (this.attackBoxInfo.isDead)
			{
				return;
			}
			// While the box is shown, collider_time gathers frame time. Each elapsed
			// collider_pertime starts a new round with a cleared hit list, and at
			// collider_max_count rounds the box dies and the act's count resets.
			if (this.attackBoxInfo.visable)
			{
				if (colliderAct.collider_time >= colliderAct.collider_pertime)
				{
					colliderAct.collider_time = 0f;
					colliderAct.collider_count++;
					this.attackBoxInfo.clearHitPlayerList();
					if (colliderAct.collider_count >= colliderAct.collider_max_count)
					{
						this.attackBoxInfo.setVisable(false);
						this.attackBoxInfo.isDead = true;
						colliderAct.collider_count = 0;
						colliderAct.isAct = true;
						return;
					}
				}
				else
				{
					colliderAct.collider_time += Time.deltaTime;
				}
			}
			// Past the act's end frame the box is hidden; its round count resets only if the
			// maximum was reached.
			if (current_frame > (int)colliderAct.frame_id_list[1] && this.attackBoxInfo.isShow)
			{
				this.attackBoxInfo.setVisable(false);
				if (colliderAct.collider_count >= colliderAct.collider_max_count)
				{
					colliderAct.collider_count = 0;
					colliderAct.isAct = true;
					return;
				}
			}
		}
	}

	public int getSpecialHitTx()
	{
		return this.special_hit_tx;
	}

	public void SetSpecialHitTx(int tx_type)
	{
		this.special_hit_tx = tx_type;
	}

	public void SetTempSpa2(int num)
	{
		this.temp_spa2 = num;
	}

	public void ClearTempSpa2()
	{
		this.temp_spa2 = 0;
	}

	public void SetEnemyDelayTime(float time)
	{
		this.enemy_delay_time = time;
	}

	public void SetHitAnimType(int m_hit_anim_type)
	{
		this.hit_anim_type = m_hit_anim_type;
	}
}

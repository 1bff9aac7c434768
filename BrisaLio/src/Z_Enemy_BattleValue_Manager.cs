/*
 * Holds one enemy's combat stats and turns them into damage numbers in both directions. Init links
 * the enemy manager, builds stats through CalculateBattleValue, fills health and spirit, applies
 * team scaling and caches the normal attack damage. CalculateBattleValue reloads base values from
 * basicInfo, folds each temporary state from the manager's list into stats and the special_state
 * bit mask, and recaches attack damage, so stats match the list only as of the last call. When
 * this enemy is struck, ColliderLogic gathers the attacker's damage, hit and crit, logs or replays
 * random draws, and passes the result to CalculateDropHp, which applies this enemy's defences.
 */
using UnityEngine;
using System.Collections;
using System;

public class Z_Enemy_BattleValue_Manager
{

	//最大耐力
	private int actoractionmax;
	//修炼值
	private int actorxiu;
	//气血值
	private int actormeili;
	//精神值
	private int actorzhen;
	//声望值
	private int actorpklv;
	//金币
	private int actorgold;
	//友好度
	private int actorBonds;
	//现金
	private int actordiamond;
	// 经验量
	private int actorexp;
	// 等级
	private int actorlv;
	// 耐力
	private int actoraction;
	// 精炼经验量
	private int actorjingexp;
	// 战功量?
	private int actorpkexp;
	// 魅力值
	private int actorcof;
	private float power;
	// 攻击力
	private float actoratk;
	// 防御力
	private int actordef;
	// 移动速度
	private float actorspeed;
	// 生命上限
	private float actormax_hp;
	// 元力上限
	private float actormax_sp;

	/// <summary>
	/// str and intt scale the physical and magic reduction in CalculateDropHp, and min raises crt
	/// in AddOtherInfo. CalculateBasicInfo does not reload these four, so only the states in
	/// CalculateBattleValue change them here.
	/// </summary>
	private int str;
	private int intt;
	private int min;
	private int vit;
	private int mdef;
	private int def;
	private float addhp;
	//元力上限
	private float addSp;
	//五行相克
	private float nu;
	//法术减免的伤害
	private int turedef;
	//法术伤害值
	private int turedamage;
	//绝对抗暴率
	private float defdamage;
	//物理减免值
	private int wsdef;
	//物理伤害值
	private float atk;
	//物理防御力
	private int def1;
	private int mdef1; //物理防御力
	//道家：攻击速度值
	private float speed1;
	//佛家：攻击速度值
	private float speed2;
	//儒家：攻击速度值
	private float speed3;
	//佛家：技能速度值
	private float spa2;
	//道家：技能速度值
	private float spa1;
	//普通暴击率
	private float crt;
	//暴击伤害值
	private float crt1;
	//命中值
	private float hit;
	//闪避值
	private float flee;
	//重量值
	private float weight;
	//攻击大小范围
	private float extent;
	//陪伴队伍值
	private float team;
	// 特殊状态
	public long special_state;
	/// <summary>
	/// Loaded from data in CalculateBasicInfo and raised by state kinds 42 to 47. ColliderLogic
	/// subtracts bjdk from the attacker's crit chance before the crit roll.
	/// </summary>
	private int xixue;
	private int fantan;
	private int jydk;
	private int dsdk;
	private int fmdk;
	private int bjdk;

	/// <summary>
	/// Public and changed directly by callers as well as by the Add methods. Only the Add methods
	/// cap them at actormax_hp and actormax_sp.
	/// </summary>
	public float current_hp;
	public float current_sp;

	/// <summary>
	/// Set in Init and read by every formula here, so nothing but the accessors can run before
	/// Init.
	/// </summary>
	private Z_Enemy_BaseInfo basicInfo;
	private Z_Enemy_Manager manager;
	private float normal_attack_damage;//实际的攻击力
	private float skill_attack_damage;
	/// <summary>
	/// Holds only the value of the last kind 37 state read; the total added health lives in
	/// add_max_hp.
	/// </summary>
	private float temp_add_max_hp;
	// What the last CalculateBattleValue's kind 37 states added to max and current health.
	private float add_max_hp;
	//暴击最终结果记录
	public bool isCrt_damage = false;

	public int getXixue ()
	{
		return xixue;
	}

	public void setXixue (int xixue)
	{
		this.xixue = xixue;
	}

	public int getFantan ()
	{
		return fantan;
	}

	public void setFantan (int fantan)
	{
		this.fantan = fantan;
	}

	public int getJydk ()
	{
		return jydk;
	}

	public void setJydk (int jydk)
	{
		this.jydk = jydk;
	}

	public int getDsdk ()
	{
		return dsdk;
	}

	public void setDsdk (int dsdk)
	{
		this.dsdk = dsdk;
	}

	public int getFmdk ()
	{
		return fmdk;
	}

	public void setFmdk (int fmdk)
	{
		this.fmdk = fmdk;
	}

	public int getBjdk ()
	{
		return bjdk;
	}

	public void setBjdk (int bjdk)
	{
		this.bjdk = bjdk;
	}


	/// <summary>
	/// Plain accessors. A value set here for a field that CalculateBasicInfo reloads is replaced by
	/// the next CalculateBattleValue.
	/// </summary>
	public float getPower ()
	{
		return power;
	}

	public void setPower (float power)
	{
		this.power = power;
	}

	public float getActoratk ()
	{
		return actoratk;
	}

	public void setActoratk (float actoratk)
	{
		this.actoratk = actoratk;
	}

	public int getActordef ()
	{
		return actordef;
	}

	public void setActordef (int actordef)
	{
		this.actordef = actordef;
	}

	public float getActorspeed ()
	{
		return actorspeed;
	}

	public void setActorspeed (float actorspeed)
	{
		this.actorspeed = actorspeed;
	}

	public float getActormax_hp ()
	{
		return actormax_hp;
	}

	public void setActormax_hp (float actormax_hp)
	{
		this.actormax_hp = actormax_hp;
	}

	public float getActormax_sp ()
	{
		return actormax_sp;
	}

	public void setActormax_sp (float actormax_sp)
	{
		this.actormax_sp = actormax_sp;
	}

	public int getStr ()
	{
		return str;
	}

	public void setStr (int str)
	{
		this.str = str;
	}

	public int getIntt ()
	{
		return intt;
	}

	public void setIntt (int intt)
	{
		this.intt = intt;
	}

	public int getMin ()
	{
		return min;
	}

	public void setMin (int min)
	{
		this.min = min;
	}

	public int getVit ()
	{
		return vit;
	}

	public void setVit (int vit)
	{
		this.vit = vit;
	}

	public int getMdef ()
	{
		return mdef;
	}

	public void setMdef (int mdef)
	{
		this.mdef = mdef;
	}

	public int getDef ()
	{
		return def;
	}

	public void setDef (int def)
	{
		this.def = def;
	}

	public float getAddhp ()
	{
		return addhp;
	}

	public void setAddhp (float addhp)
	{
		this.addhp = addhp;
	}

	public float getAddSp ()
	{
		return addSp;
	}

	public void setAddSp (float addSp)
	{
		this.addSp = addSp;
	}

	public float getNu ()
	{
		return nu;
	}

	public void setNu (float nu)
	{
		this.nu = nu;
	}

	public int getTuredef ()
	{
		return turedef;
	}

	public void setTuredef (int turedef)
	{
		this.turedef = turedef;
	}

	public int getTuredamage ()
	{
		return turedamage;
	}

	public void setTuredamage (int turedamage)
	{
		this.turedamage = turedamage;
	}

	public float getDefdamage ()
	{
		return defdamage;
	}

	public void setDefdamage (float defdamage)
	{
		this.defdamage = defdamage;
	}

	public int getWsdef ()
	{
		return wsdef;
	}

	public void setWsdef (int wsdef)
	{
		this.wsdef = wsdef;
	}

	public float getAtk ()
	{
		return atk;
	}

	public void setAtk (float atk)
	{
		this.atk = atk;
	}

	public int getDef1 ()
	{
		return def1;
	}

	public void setDef1 (int def1)
	{
		this.def1 = def1;
	}

	public int getMdef1 ()
	{
		return mdef1;
	}

	public void setMdef1 (int mdef1)
	{
		this.mdef1 = mdef1;
	}

	public float getSpeed1 ()
	{
		return speed1;
	}

	public void setSpeed1 (float speed1)
	{
		this.speed1 = speed1;
	}

	public float getSpeed2 ()
	{
		return speed2;
	}

	public void setSpeed2 (float speed2)
	{
		this.speed2 = speed2;
	}

	public float getSpeed3 ()
	{
		return speed3;
	}

	public void setSpeed3 (float speed3)
	{
		this.speed3 = speed3;
	}

	public float getSpa2 ()
	{
		return spa2;
	}

	public void setSpa2 (float spa2)
	{
		this.spa2 = spa2;
	}

	public float getSpa1 ()
	{
		return spa1;
	}

	public void setSpa1 (float spa1)
	{
		this.spa1 = spa1;
	}

	public float getCrt ()
	{
		return crt;
	}

	public void setCrt (float crt)
	{
		this.crt = crt;
	}

	public float getCrt1 ()
	{
		return crt1;
	}

	public void setCrt1 (float crt1)
	{
		this.crt1 = crt1;
	}

	public float getHit ()
	{
		return hit;
	}

	public void setHit (float hit)
	{
		this.hit = hit;
	}

	public float getFlee ()
	{
		return flee;
	}

	public void setFlee (float flee)
	{
		this.flee = flee;
	}

	public float getWeight ()
	{
		return weight;
	}

	public void setWeight (float weight)
	{
		this.weight = weight;
	}

	public float getExtent ()
	{
		return extent;
	}

	public void setExtent (float extent)
	{
		this.extent = extent;
	}

	public float getTeam ()
	{
		return team;
	}

	public void setTeam (float team)
	{
		this.team = team;
	}


	// 添加特殊状态
	public void SetSpecialState (long state)
	{
		// Entering Bianshen also tints the collider, unless it already shows Color_8Ti or has no
		// collider manager. Enemies whose initial state is 1 get a duration of 99999, others 10.
		if (state == (long)Z_Enemy_Buff_Manager.SpecialState.Bianshen) {
			if (manager.mono_manager.collider_manager != null) {
				if (!manager.mono_manager.collider_manager.my_color.Equals (Const.Color_8Ti)) {
					if (manager.info_data.getInitial_state () == 1) {
						manager.mono_manager.collider_manager.SetMyColor (Const.Color_8Ti, 99999);
					} else {
						manager.mono_manager.collider_manager.SetMyColor (Const.Color_8Ti, 10f);
					}
				}
			}
		}
		// States are bit flags, so several can be set at once and setting one twice changes
		// nothing. For example, flags 1 and 4 give special_state 5.
		special_state |= state;
	}

	public void ClearSpecialState (long state)
	{
		if (state == (long)Z_Enemy_Buff_Manager.SpecialState.Bianshen) {
			// Enemies whose initial state is 1 never lose Bianshen this way: the early return
			// leaves both the bit and the colour in place.
			if (manager.info_data.getInitial_state () == 1) {
				return;
			}
			if (manager.mono_manager.collider_manager != null) {
				// The base colour comes back only while the current colour is still Color_8Ti, so
				// a colour set by something else is not overwritten.
				if (manager.mono_manager.collider_manager.my_color.Equals (Const.Color_8Ti)) {
					manager.mono_manager.collider_manager.SetMyColor (manager.mono_manager.collider_manager.my_base_color, 10f);
				}
			}
		}
		// Clears only the given bits; others stay. For example, 5 with state 4 cleared leaves 1.
		special_state &= ~state;
	}

	public void ClearAllSpecialState ()
	{
		// Drops every flag at once without the colour restore that ClearSpecialState performs for
		// Bianshen.
		special_state = 0;
	}
	//创建新属性值
	public void Init (int enemy_id, Z_Enemy_Manager m_manager)
	{
		// The manager must be stored before CalculateBattleValue, because SetSpecialState reaches
		// the collider and info data through it.
		manager = m_manager;
		basicInfo = manager.getBaseInfo ();
		// Runs before health is set, so on this first pass actormax_hp and current_hp start from
		// their prior values and are then overwritten by the base health below.
		CalculateBattleValue (m_manager);
		//初始化血值和蓝值
		actormax_hp = basicInfo.data.getHpadd ();
		//自动生成最大生命值
		actormax_sp = basicInfo.data.getSpadd ();
		//自动生成最大元力
		current_hp = actormax_hp;
		//初始化为最大生命值
		current_sp = actormax_sp;
		// This runs after CalculateBattleValue has already stored normal_attack_damage, so
		// CalculateNormalDamage runs again to pick up any atk change made here.
		attributeIncrementHandler ();
		CalculateNormalDamage ();
	}
	/// <summary>
	/// 组队后的怪物属性提升
	/// </summary>
	public void attributeIncrementHandler ()
	{
		// Scaling is always computed from the base data, not from current values, so calling this
		// more than once does not compound. For example, base health 1000 with three players gives
		// 2900, and base damage 50 gives atk 160.
		ChatManager chat_manager = ChatManager.getInstance ();
		if (chat_manager.isInTeam ()) {
			int team_count = chat_manager.m_teamCurrent.listTeamPlayer.Count;
			// Only team sizes 2, 3 and 4 change stats. Any other size while in a team leaves
			// health and atk as they are, yet still refills current_hp.
			if (team_count == 2) {
				actormax_hp = basicInfo.data.getHpadd () * 195f / 100f;
				atk = basicInfo.data.getDamage () * 210f / 100f;
			} else if (team_count == 3) {
				actormax_hp = basicInfo.data.getHpadd () * 290f / 100f;
				atk = basicInfo.data.getDamage () * 320f / 100f;
			} else if (team_count == 4) {
				actormax_hp = basicInfo.data.getHpadd () * 385f / 100f;
				atk = basicInfo.data.getDamage () * 430f / 100f;
			}
			// Refills health to the new maximum, so any damage taken before this call is lost.
			current_hp = actormax_hp;
		}
	}
	//直接获取怪物攻击力
	public float getNormalAttackDamage ()
	{
		return normal_attack_damage;
	}
	//怪物自己计算通常攻击伤害值
	public float CalculateNormalDamage ()
	{
		// The teaching level multiplies atk by 1000; atk 50 becomes 50000. The result is cached
		// for getNormalAttackDamage and CalculateSkillDamage.
		float damage = 0;
		damage = atk;
		if (G_GameDataCentre.IsTeachLevel ()) {
			damage = atk * 1000;
		}
		normal_attack_damage = damage;
		return damage;
	}

	//怪物自己计算技能攻击伤害值
	public float CalculateSkillDamage (float s1, float s2)
	{
		// Reads the cached value, so it reflects atk as of the last CalculateNormalDamage. For
		// example, cached 100 with s1 1.5 and s2 20 gives 170.
		float damage = getNormalAttackDamage ();
		damage = (damage * s1) + s2;
		return damage;
	}

	//怪物自己计算掉血值
	public float CalculateDropHp (
		float attacke_damage, 
		Z_Collider_Info.Collider_Kind attacke_type, 
		float attacker_nu, 
		float attacker_wsdef, 
		float attacker_truedamage, 
		float attacker_defdamage)
	{
		// Order: raise by the attacker's nu, scale by this enemy's defence factors, add
		// penetration, subtract own turedef, add the attacker's true damage, then floor at 1.
		// Example with nu 0, no penetration, damage 200, defence factor 0.5, turedef 10 and true
		// damage 5: 200, then 100, then 90, then 95.
		float result_drop_value = 0;
		//计算克制的伤害值
		float nu_damage = attacke_damage * (1 + attacker_nu * Const.fight_damage_xishu03);
		//计算物理减免值
		float temp_wsdef = 0;
		//计算法术减免值
		float temp_turedef = 0;
		// The attacker's wsdef offsets this enemy's def but never pushes it below zero, then str
		// scales what remains through xishu_a[4].
		temp_wsdef = def - attacker_wsdef <= 0 ? 0 : def - attacker_wsdef;
		temp_wsdef = temp_wsdef * (1 + (float)basicInfo.xishu_a [4] * str);
		// Magic defence is offset by the same attacker_wsdef value, then scaled by intt through
		// xishu_a[5].
		temp_turedef = mdef - attacker_wsdef <= 0 ? 0 : mdef - attacker_wsdef;
		temp_turedef = temp_turedef * (1 + (float)basicInfo.xishu_a [5] * intt);
		float wsdef_xishu = 0;
		float turedef_xishu = 0;
		// Each factor is t / (level * xishu_a[6] + t). With t 100 and level * xishu_a[6] equal to
		// 100, the factor is 0.5. For t of zero or more and a positive level term, it stays below
		// 1.
		wsdef_xishu = temp_wsdef / (basicInfo.getActorlv () * (float)basicInfo.xishu_a [6] + temp_wsdef);
		turedef_xishu = temp_turedef / (basicInfo.getActorlv () * (float)basicInfo.xishu_a [6] + temp_turedef);
		float real_xishu = 0;
		//减免系数
		if (attacke_type == Z_Collider_Info.Collider_Kind.Collider_Kind_Attack) {
			// Normal attacks face only physical defence; skills face both factors multiplied
			// together. Any other collider kind leaves real_xishu at 0, so it ends at the floor of
			// 1.
			real_xishu = 1 - wsdef_xishu;
		} else if (attacke_type == Z_Collider_Info.Collider_Kind.Collider_Kind_Skill) {
			real_xishu = (1 - wsdef_xishu) * (1 - turedef_xishu);
		}
		//减免过后的克制伤害值
		float reduction_damage = real_xishu * nu_damage;
		//加上穿透伤害值
		float after_damgage = reduction_damage + attacker_defdamage * Const.fight_damage_xishu05 * def;
		//计算真实伤害值
		float real_damage = 0;
		if (attacke_type == Z_Collider_Info.Collider_Kind.Collider_Kind_Attack) {
			// The penetration term added just above grows with this enemy's own def. It is
			// attacker_defdamage * fight_damage_xishu05 * def, so higher defence here lets more
			// penetration through.
			real_damage = after_damgage - turedef;
		} else if (attacke_type == Z_Collider_Info.Collider_Kind.Collider_Kind_Skill) {
			real_damage = after_damgage - turedef;
		}
		//加上法术真实伤害
		float result = 0;
		if (attacke_type == Z_Collider_Info.Collider_Kind.Collider_Kind_Attack) {
			result = real_damage + attacker_truedamage;
		} else if (attacke_type == Z_Collider_Info.Collider_Kind.Collider_Kind_Skill) {
			result = real_damage + attacker_truedamage;
		}
		result_drop_value = result;
		// Any hit that gets this far deals at least 1, even when defences exceed the damage.
		if (result_drop_value <= 1) {
			result_drop_value = 1;
		}
		return result_drop_value;
	}

	//计算基础的属性值
	public void CalculateBattleValue (Z_Enemy_Manager enemy_manager)
	{
		// Must run first so that reloaded fields do not stack buffs from an earlier call. Only the
		// fields set in CalculateBasicInfo are reloaded. str, intt, min, vit, wsdef, turedef and
		// turedamage keep their current values when buffs are applied again.
		CalculateBasicInfo ();
		// Health loses what the last call's kind 37 states added, so they are applied once to the
		// unbuffed (or team-raised) values, and the damage taken since is kept.
		actormax_hp -= add_max_hp;
		current_hp -= add_max_hp;
		add_max_hp = 0;
		// Bits are wiped directly rather than through ClearSpecialState, so no colour restore
		// runs. Each flag is then rebuilt only from the states still in the list.
		special_state = 0;
		// Every state is checked against every kind, and states of the same kind stack in list
		// order. For atk 100, a flat +20 then a +0.1 percent gives 132; in the reverse order it
		// gives 130.
		foreach (Z_Temp_StateInfo temp_state_info in enemy_manager.getTempInfoList()) {
			//&象命中换算
			if (temp_state_info.data.getKind2 () == 6) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Xiangzheng);
				// Type 0 or 2 adds the value as a flat amount; any other type treats it as a
				// fraction of the current stat, so 0.1 means +10%.
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					hit = hit + temp_state_info.GetAddAttrubuit ();
				} else {
					hit = hit + hit * temp_state_info.GetAddAttrubuit ();
				}
			}
			//&象暴击换算
			if (temp_state_info.data.getKind2 () == 7) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Xiangzhen);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					crt = crt + temp_state_info.GetAddAttrubuit ();
				} else {
					crt = crt + crt * temp_state_info.GetAddAttrubuit ();
				}
			}
			//&象闪避换算
			if (temp_state_info.data.getKind2 () == 8) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Sanbi);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					flee = flee + temp_state_info.GetAddAttrubuit ();
				} else {
					flee = flee + flee * temp_state_info.GetAddAttrubuit ();
				}
			}
			//&象物攻换算
			if (temp_state_info.data.getKind2 () == 9) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Wugong);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					atk = atk + temp_state_info.GetAddAttrubuit ();
				} else {
					atk = atk + atk * temp_state_info.GetAddAttrubuit ();
				}
			}
			//&象物防换算
			if (temp_state_info.data.getKind2 () == 10) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Wufang);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					def = def + (int)temp_state_info.GetAddAttrubuit ();
				} else {
					// Integer stats truncate the added amount. For def 15 with +0.1, 1.5 becomes
					// +1.
					def = def + (int)(def * temp_state_info.GetAddAttrubuit ());
				}
			}
			//&象术防换算
			if (temp_state_info.data.getKind2 () == 11) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Shufang);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					mdef = mdef + (int)temp_state_info.GetAddAttrubuit ();
				} else {
					mdef = mdef + (int)(mdef * temp_state_info.GetAddAttrubuit ());
				}
			}
			//&象攻速换算
			if (temp_state_info.data.getKind2 () == 12) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Gongsu);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					speed2 = speed2 + temp_state_info.GetAddAttrubuit ();
				} else {
					speed2 = speed2 + speed2 * temp_state_info.GetAddAttrubuit ();
				}
			}
			//&象术速换算
			if (temp_state_info.data.getKind2 () == 13) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Sushu);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					speed1 = speed1 + temp_state_info.GetAddAttrubuit ();
				} else {
					speed1 = speed1 + speed1 * temp_state_info.GetAddAttrubuit ();
				}
			}
			//&象施速换算
			if (temp_state_info.data.getKind2 () == 14) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Dushu);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					spa2 = spa2 + temp_state_info.GetAddAttrubuit ();
				} else {
					spa2 = spa2 + spa2 * temp_state_info.GetAddAttrubuit ();
				}
			}
			//&象行速换算
			if (temp_state_info.data.getKind2 () == 15) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Quedi);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					speed3 = speed3 + temp_state_info.GetAddAttrubuit ();
				} else {
					speed3 = speed3 + speed3 * temp_state_info.GetAddAttrubuit ();
				}
			}
			//&象命中负换算
			if (temp_state_info.data.getKind2 () == 18) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Wuming);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					hit = hit - temp_state_info.GetAddAttrubuit ();
				} else {
					hit = hit - hit * temp_state_info.GetAddAttrubuit ();
				}
			}
			//&象属性负换算
			if (temp_state_info.data.getKind2 () == 19) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Xuruo);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					// Kind 19 lowers all four attributes by the same amount, or by the same
					// fraction of each.
					str = str - (int)temp_state_info.GetAddAttrubuit ();
					intt = intt - (int)temp_state_info.GetAddAttrubuit ();
					min = min - (int)temp_state_info.GetAddAttrubuit ();
					vit = vit - (int)temp_state_info.GetAddAttrubuit ();
				} else {
					str = str - (int)(str * temp_state_info.GetAddAttrubuit ());
					intt = intt - (int)(intt * temp_state_info.GetAddAttrubuit ());
					min = min - (int)(min * temp_state_info.GetAddAttrubuit ());
					vit = vit - (int)(vit * temp_state_info.GetAddAttrubuit ());
				}
			}
			//&象行速负换算
			if (temp_state_info.data.getKind2 () == 21) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Chidun);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					speed3 = speed3 - temp_state_info.GetAddAttrubuit ();
				} else {
					speed3 = speed3 - speed3 * temp_state_info.GetAddAttrubuit ();
				}
			}
			//&象攻速负换算
			if (temp_state_info.data.getKind2 () == 22) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Diaokong);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					speed2 = speed2 - temp_state_info.GetAddAttrubuit ();
				} else {
					speed2 = speed2 - speed2 * temp_state_info.GetAddAttrubuit ();
				}
			}
			//&象术速负换算
			if (temp_state_info.data.getKind2 () == 23) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Yunshen);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					speed1 = speed1 - temp_state_info.GetAddAttrubuit ();
				} else {
					speed1 = speed1 - speed1 * temp_state_info.GetAddAttrubuit ();
				}
			}
			//&象禁锢
			if (temp_state_info.data.getKind2 () == 16) {
				// Kinds 16, 17, 20 and 24 to 29 only set a flag and change no stat here. Kind 29
				// also triggers the Bianshen tint in SetSpecialState.
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Xuanbing);
			}
			//&象道术禁锢
			if (temp_state_info.data.getKind2 () == 17) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Suochun);
			}
			//&象霸体
			if (temp_state_info.data.getKind2 () == 20) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Wulei);
			}
			//&象魔法反弹
			if (temp_state_info.data.getKind2 () == 24) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Mofan);
			}
			//&象降命中
			if (temp_state_info.data.getKind2 () == 25) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Jiangming);
			}
			//&象降属性
			if (temp_state_info.data.getKind2 () == 26) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Jiangruo);
			}
			//&象降速度
			if (temp_state_info.data.getKind2 () == 27) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Jiandun);
			}
			//&象恢复效果
			if (temp_state_info.data.getKind2 () == 28) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Fangyu);
			}
			//&象变身效果
			if (temp_state_info.data.getKind2 () == 29) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Bianshen);
			}
			//&象冻人
			if (temp_state_info.data.getKind2 () == 30) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Bingfeng);
				// Saves the body animator's current speed on the manager when this state is
				// applied.
				manager.temp_state_noani_speed = manager.mono_manager.animator_controller.Body_Animator.speed;
			}
			//&象属性加成
			if (temp_state_info.data.getKind2 () == 31) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Shuxing);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					str = str + (int)temp_state_info.GetAddAttrubuit ();
					intt = intt + (int)temp_state_info.GetAddAttrubuit ();
					min = min + (int)temp_state_info.GetAddAttrubuit ();
					vit = vit + (int)temp_state_info.GetAddAttrubuit ();
				} else {
					str = str + (int)(str * temp_state_info.GetAddAttrubuit ());
					intt = intt + (int)(intt * temp_state_info.GetAddAttrubuit ());
					min = min + (int)(min * temp_state_info.GetAddAttrubuit ());
					vit = vit + (int)(vit * temp_state_info.GetAddAttrubuit ());
				}
			}
			//&象力量加成
			if (temp_state_info.data.getKind2 () == 32) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Liliang);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					str = str + (int)temp_state_info.GetAddAttrubuit ();
				} else {
					str = str + (int)(str * temp_state_info.GetAddAttrubuit ());
				}
			}
			//&象智力加成
			if (temp_state_info.data.getKind2 () == 33) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Zhili);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					intt = intt + (int)temp_state_info.GetAddAttrubuit ();
				} else {
					intt = intt + (int)(intt * temp_state_info.GetAddAttrubuit ());
				}
			}
			//&象敏捷加成
			if (temp_state_info.data.getKind2 () == 34) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Mingjie);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					min = min + (int)temp_state_info.GetAddAttrubuit ();
				} else {
					min = min + (int)(min * temp_state_info.GetAddAttrubuit ());
				}
			}
			//&象的体加成
			if (temp_state_info.data.getKind2 () == 35) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Tipo);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					vit = vit + (int)temp_state_info.GetAddAttrubuit ();
				} else {
					vit = vit + (int)(vit * temp_state_info.GetAddAttrubuit ());
				}
			}
			//&象暴击伤害加成
			if (temp_state_info.data.getKind2 () == 36) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Baoshang);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					crt1 = crt1 + temp_state_info.GetAddAttrubuit ();
				} else {
					// Same result as the other percent branches, written as a product: crt1 2 with
					// 0.5 gives 3.
					crt1 = crt1 * (1 + temp_state_info.GetAddAttrubuit ());
				}
			}
			//&象生命加成
			if (temp_state_info.data.getKind2 () == 37) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Shengming);
				temp_add_max_hp = temp_state_info.GetAddAttrubuit ();
				float last_max_hp = actormax_hp;
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					actormax_hp = actormax_hp + temp_add_max_hp;
					current_hp = current_hp + temp_add_max_hp;
				} else {
					// Percent health raises current_hp by the same amount as the maximum. At 600
					// of 1000 with 0.1, the maximum becomes 1100 and current becomes 700.
					actormax_hp = actormax_hp * (1 + temp_add_max_hp);
					current_hp = current_hp + actormax_hp - last_max_hp;
				}
				// Keeps the running total so the next call can remove it before reapplying. Two
				// +100 states leave add_max_hp at 200.
				add_max_hp += actormax_hp - last_max_hp;
			}
			//&象法术攻击
			if (temp_state_info.data.getKind2 () == 38) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Fashu);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					turedamage = turedamage + (int)temp_state_info.GetAddAttrubuit ();
				} else {
					turedamage = turedamage + (int)(turedamage * temp_state_info.GetAddAttrubuit ());
				}
			}
			//&象物伤减少
			if (temp_state_info.data.getKind2 () == 39) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Wushang);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					wsdef = wsdef + (int)temp_state_info.GetAddAttrubuit ();
				} else {
					wsdef = wsdef + (int)(wsdef * temp_state_info.GetAddAttrubuit ());
				}
			}
			//&象法伤减少
			if (temp_state_info.data.getKind2 () == 40) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Fashang);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					turedef = turedef + (int)temp_state_info.GetAddAttrubuit ();
				} else {
					turedef = turedef + (int)(turedef * temp_state_info.GetAddAttrubuit ());
				}
			}
			
			//&象吸血
			if (temp_state_info.data.getKind2 () == 42) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Xixie);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					xixue = xixue + (int)temp_state_info.GetAddAttrubuit ();
				} else {
					xixue = xixue + (int)(xixue * temp_state_info.GetAddAttrubuit ());
				}
			}
			//&象反弹
			if (temp_state_info.data.getKind2 () == 43) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Fantan);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					fantan = fantan + (int)temp_state_info.GetAddAttrubuit ();
				} else {
					fantan = fantan + (int)(fantan * temp_state_info.GetAddAttrubuit ());
				}
			}
			//&象格挡
			if (temp_state_info.data.getKind2 () == 44) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Jvdang);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					jydk = jydk + (int)temp_state_info.GetAddAttrubuit ();
				} else {
					jydk = jydk + (int)(jydk * temp_state_info.GetAddAttrubuit ());
				}
			}
			//&象道术抵抗
			if (temp_state_info.data.getKind2 () == 45) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Daoshu);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					dsdk = dsdk + (int)temp_state_info.GetAddAttrubuit ();
				} else {
					dsdk = dsdk + (int)(dsdk * temp_state_info.GetAddAttrubuit ());
				}
			}
			//&象符魔抵抗
			if (temp_state_info.data.getKind2 () == 46) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Fumo);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					fmdk = fmdk + (int)temp_state_info.GetAddAttrubuit ();
				} else {
					fmdk = fmdk + (int)(fmdk * temp_state_info.GetAddAttrubuit ());
				}
			}
			//&象暴击抵抗
			if (temp_state_info.data.getKind2 () == 47) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Baoji);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					bjdk = bjdk + (int)temp_state_info.GetAddAttrubuit ();
				} else {
					bjdk = bjdk + (int)(bjdk * temp_state_info.GetAddAttrubuit ());
				}
			}
			//&象穿透
			if (temp_state_info.data.getKind2 () == 48) {
				SetSpecialState ((long)Z_Enemy_Buff_Manager.SpecialState.Chuantou);
				if (temp_state_info.GetAddAttrubuitType () == 0 || temp_state_info.GetAddAttrubuitType () == 2) {
					// defdamage is a float, but the amount added is cut to an integer. For
					// defdamage 3 with +0.5, 1.5 becomes +1.
					defdamage = defdamage + (int)temp_state_info.GetAddAttrubuit ();
				} else {
					defdamage = defdamage + (int)(defdamage * temp_state_info.GetAddAttrubuit ());
				}
			}
		}
		// Comes after the loop, so crit uses min with its buffs included. Damage is recached after
		// that so it picks up the buffed atk.
		AddOtherInfo ();
		CalculateNormalDamage ();
	}
	//增加暴击几率
	public void AddOtherInfo ()
	{
		// crt is reset by CalculateBasicInfo on each CalculateBattleValue, so this bonus is added
		// once per recalculation rather than piling up.
		crt = crt + min * Const.fight_damage_xishu06 / Const.fight_damage_xishu01;
	}

	//计算基本的值
	public void CalculateBasicInfo ()
	{
		// Resets only the fields that states push up or down from a loaded base. Health, the four
		// attributes, wsdef, turedef, turedamage and nu are not touched here.
		spa1 = basicInfo.data.getSpa1 ();
		hit = basicInfo.data.getHit ();
		flee = basicInfo.data.getFlee ();
		speed1 = basicInfo.data.getSpeed1 ();
		speed2 = basicInfo.data.getSpeed2 ();
		speed3 = basicInfo.data.getSpeed3 ();
		crt = basicInfo.data.getCrt ();
		crt1 = basicInfo.data.getCrt1 ();
		spa2 = basicInfo.data.getSpa2 ();
		weight = basicInfo.data.getWight ();
		addhp = basicInfo.data.getAddhp ();
		addSp = basicInfo.data.getAddsp ();
		atk = basicInfo.data.getDamage ();
		mdef = basicInfo.data.getMdef ();
		def = basicInfo.data.getDef ();
		// The loaded value is cut to an integer before being stored in the float field.
		defdamage = (int)basicInfo.data.getDefdamage ();
		xixue = basicInfo.data.getXixue ();
		fantan = basicInfo.data.getFantan ();
		jydk = basicInfo.data.getJydk ();
		dsdk = basicInfo.data.getDsdk ();
		fmdk = basicInfo.data.getFmdk ();
		bjdk = basicInfo.data.getBjdk ();
	}
	//通用碰撞战斗逻辑

	public float ColliderLogic (Z_Collider_Info attacker_info, ArrayList random_list, ArrayList server_random_list)
	{
		// Without a list to record draws, no damage is dealt at all.
		if (random_list == null) {
			return 0;
		}
		float damage_hp = 0;
		bool iscanhit = false;
		float cur_damage = 0;
		Z_Collider_Info.Collider_Kind kind = attacker_info.Collider_kind;
		// Cleared on each call so the flag describes only the latest hit.
		isCrt_damage = false;
		float current_crt1 = 0;
		float host_random = 0;
		//现在使用服务器传来的随机数
		if (server_random_list == null) {
			host_random = Z_Tools.getRandomATOB (0f, 100f);
		} else {
			// An empty server list ends the hit at 0 before anything is added to random_list.
			if (server_random_list.Count <= 0) {
				return 0;
			}
			// The crit draw is always taken from slot 0 of the server list, and the miss draw in
			// isMiss from slot 2.
			host_random = (float)server_random_list [0];
		}
		// For enemy and bullet attackers, this call then adds a 0 and the miss draw. Counting only
		// those entries, the miss draw sits at index 2, the same slot isMiss reads from
		// server_random_list.
		random_list.Add (host_random);
		float attacker_nu = 0, attacker_wsdef = 0, attacker_truedamage = 0, attacker_defdamage = 0;
		float attack_bure = 0;
		Z_Collider_Manager attacker_manager = attacker_info.getColliderManager ();
		//判断攻击者是玩家
		if ((int)attacker_manager.obj_type == (int)Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_Player) {
			Z_Player_Model_PressController player_control = (Z_Player_Model_PressController)attacker_manager.obj;
			if (kind == Z_Collider_Info.Collider_Kind.Collider_Kind_Attack) {
				cur_damage = player_control.player_manager.getPlayer_fight_battleValue ().CalculateNormalDamage (random_list, server_random_list, false);
			} else if (kind == Z_Collider_Info.Collider_Kind.Collider_Kind_Skill) {
				float s1 = attacker_manager.s1;
				float s2 = attacker_manager.s2;
				cur_damage = player_control.player_manager.getPlayer_fight_battleValue ().CalculateSkillDamage (s1, s2, random_list, server_random_list);
			}
			attacker_nu = player_control.player_manager.getPlayer_fight_battleValue ().getNu ();
			attacker_wsdef = player_control.player_manager.getPlayer_fight_battleValue ().getWsdef ();
			attacker_truedamage = player_control.player_manager.getPlayer_fight_battleValue ().getTuredamage ();
			attacker_defdamage = player_control.player_manager.getPlayer_fight_battleValue ().getDefdamage ();
			// Only player attackers get this bonus against the enemy's spirit type. int.Parse
			// throws if the spirit type text is not an integer.
			attack_bure = player_control.player_manager.getPlayer_fight_battleValue ().MoreDamageToEnemy (int.Parse (manager.info_data.getSpirit_type ()));
			if (isMiss (player_control.player_manager.getPlayer_fight_battleValue ().getHit (), player_control.player_manager.getPlayeInfo ().getActorlv (), random_list, server_random_list)) {
				iscanhit = false;
			} else {
				// The target's bjdk lowers the attacker's crit chance. Player and enemy chances
				// are scaled by 100 and fight_damage_xishu01 before being compared with the 0 to
				// 100 draw.
				float crt = player_control.player_manager.getPlayer_fight_battleValue ().getCrt () - getBjdk ();
				if (host_random < crt * 100 * Const.fight_damage_xishu01) {
					isCrt_damage = true;
					current_crt1 = player_control.player_manager.getPlayer_fight_battleValue ().getCrt1 () * Const.fight_damage_xishu02;
					cur_damage = cur_damage * (1 + current_crt1);
				}
				iscanhit = true;
			}
		}
		//判断攻击者是怪物
		else if (attacker_manager.obj_type == Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_Enemy) {
			Z_Enemy_MonoManager enemy_control = (Z_Enemy_MonoManager)attacker_manager.obj;
			Z_Enemy_BattleValue_Manager enemy_battleValue = enemy_control.enemy_manager.getBattleValue ();

			if (kind == Z_Collider_Info.Collider_Kind.Collider_Kind_Attack) {
				cur_damage = enemy_battleValue.getNormalAttackDamage ();
				// Unlike the player branch, no damage roll is made, so a 0 fills the slot in
				// random_list.
				random_list.Add (0f);
			} else if (kind == Z_Collider_Info.Collider_Kind.Collider_Kind_Skill) {
				float s1 = attacker_manager.s1;
				float s2 = attacker_manager.s2;
				cur_damage = enemy_battleValue.CalculateSkillDamage (s1, s2);
				random_list.Add (0f);
			}
			attacker_nu = enemy_battleValue.getNu ();
			attacker_wsdef = enemy_battleValue.getWsdef ();
			attacker_truedamage = enemy_battleValue.getTuredamage ();
			attacker_defdamage = enemy_battleValue.getDefdamage ();
			// Uses the level of the attacking enemy, not this enemy.
			if (isMiss (enemy_battleValue.getHit (), enemy_battleValue.basicInfo.getActorlv (), random_list, server_random_list)) {
				iscanhit = false;
			} else {
				float crt = enemy_battleValue.getCrt () - getBjdk ();
				if (host_random < crt * 100 * Const.fight_damage_xishu01) {
					isCrt_damage = true;
					current_crt1 = enemy_battleValue.getCrt1 () * Const.fight_damage_xishu02;
					cur_damage = cur_damage * (1 + current_crt1);
				}
				iscanhit = true;
			}
		}
		//判断攻击者是子弹
		else if (attacker_manager.obj_type == Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_Bullet) {
			Z_Bullet_MonoManager bullet = (Z_Bullet_MonoManager)attacker_manager.obj;
			random_list.Add (0f);
			cur_damage = bullet.manager.attack_damage;
			attacker_nu = bullet.manager.attack_nu;
			attacker_wsdef = bullet.manager.attack_wsdef;
			attacker_truedamage = bullet.manager.attack_turedamage;
			attacker_defdamage = bullet.manager.attack_defdamage;
			if (isMiss (bullet.manager.attack_hit, bullet.manager.attack_lv, random_list, server_random_list)) {
				iscanhit = false;
			} else {
				float crt = bullet.manager.attack_crt - getBjdk ();
				// Bullets compare their crit chance with the draw unscaled. Crit 30 against bjdk
				// 10 gives 20, so a draw of 15 crits and multiplies damage by 1 + attack_crt1.
				if (host_random < crt) {
					isCrt_damage = true;
					current_crt1 = bullet.manager.attack_crt1;
					cur_damage = cur_damage * (1 + current_crt1);
				}
				iscanhit = true;
			}
		}
		// Only a hit reaches the defence formula, and the spirit bonus is applied after it. A
		// bonus of 20 turns 95 into 114.
		if (iscanhit) {
			damage_hp = CalculateDropHp (cur_damage, kind, attacker_nu, attacker_wsdef, attacker_truedamage, attacker_defdamage);
			if (attack_bure > 0) {
				damage_hp = damage_hp * (1 + attack_bure / 100);
			}
		} else {
			// A miss, or an attacker of any other object type, deals 0.
			damage_hp = 0;
		}

		return damage_hp;
	}

	// miss通用烈武战斗逻辑

	public bool isMiss (float attacker_hit, float attacker_lv, ArrayList random_list, ArrayList server_random_list)
	{
		// The miss check compares only the draw with this fixed 110. The attacker_hit and
		// attacker_lv arguments do not affect the result.
		float host_hit = 110f;
		float host_random = 0;
		//现在miss使用服务器传来的随机数
		if (server_random_list == null) {
			host_random = Z_Tools.getRandomATOB (0f, 100f);
		} else {
			// Reads slot 2 of the server list, the slot ColliderLogic lines up with its own log.
			host_random = (float)server_random_list [2];
		}
		random_list.Add (host_random);
		//根据玩家的命中来换算miss的几率
		if (host_hit < host_random) {
			// True only when the draw exceeds 110, so a draw in the 0 to 100 range returns false.
			return true;
		}
		return false;
	}
	//加血值
	public void AddCurrentHp (int add_num)
	{
		// Caps at actormax_hp after adding. A negative add_num lowers health with no floor.
		current_hp += add_num;
		if (current_hp > actormax_hp) {
			current_hp = actormax_hp;
		}
	}
	//加魔值
	public void AddCurrentSp (int add_num)
	{
		// Same cap for spirit, at actormax_sp.
		current_sp += add_num;
		if (current_sp > actormax_sp) {
			current_sp = actormax_sp;
		}
	}
	//实时更新
	public void UpdateHpSp ()
	{
	}

	//加最大血值，超出最大血值自动设置为最大血值
	public void AddMaxHp (int add_num)
	{
		// A negative add_num shrinks the maximum and pulls current_hp down to it. A positive one
		// leaves current_hp unchanged.
		actormax_hp += add_num;
		if (current_hp > actormax_hp) {
			current_hp = actormax_hp;
		}
	}
}

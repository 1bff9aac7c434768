/*
 * Builds the combat stats of one player or enemy actor and uses them to resolve damage, misses,
 * crits, regeneration and combat scores. For players, initPlayerBattleValue rebuilds the unbuffed
 * values in the nested basicValue instance when the level changes: base info, equipment, sets,
 * progression systems, titles and VIP, then vitality and percentage scaling. On every call,
 * CalculateBuffValue copies basicValue into this instance and then adds buffs, PK scaling and
 * network overrides. Enemies follow the same split through initEnemyBattleValue, using monster
 * data. CalculateCutHp runs on the defender's instance, reads the attacker's instance (or a bullet
 * owner's) and passes the result to CalculateDropHp. The coefficient lists xishu_a and xishu_b
 * come from the player or enemy info and are read by fixed position throughout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using System;

namespace RENLETEC
{
/** 战斗属性管理类
规则：
1 低等级可以PK高等级（玩家和NPC）
*/
public class RENLETEC_BattleValue_Manager{
	//根据等级衰减的基础数值
	public RENLETEC_BattleValue_Manager basicValue;
	//玩家的基本属性最大值
	private int actoractionmax;
	//悟性值
	private int actorxiu;
	//魅力值
	private int actormeili;
	//政治力
	private int actorzhen;
	//PK等级	
	private int actorpklv;
	//综合实力
	private float power;	
	//生命最大值
	private float actormax_hp;	
	//灵力最大值（内力）
	private float actormax_sp;	
	//力量
	private int str;		
	//智力
	private int intt;	
	//敏捷
	private int min;		
	//体魄
	private int vit;		
	//法术防御力
	private int mdef;	
	//物理防御力
	private int def;
		
	//生命值自动恢复数值
	private float addhp;
	private float addSp;
	//怒气反馈
	private float nu;
	//真实防御力
	private int turedef;	
	private int turedamage;
	private float defdamage;
	private int wsdef;

	//物理攻击力
	private float atk1;
	private float atk2;
	//实际物理防御力
	private int def1;
	//实际法术防御力
	private int mdef1;
	 
	//武功攻击
	private float spa2;
	private float spa1;//没用

	//暴击率
	private float crt;
	//暴伤
	private float crt1;
	//命中
	private float hit;
	//闪避
	private float flee;
	//负重
	private float weight;	
	//杀气范围
	private float extent;
	//团队能力
	private float team;

	//通过吸血等属性计算的
	private int xixue;
	private int fantan;

	//以下属性默认为0
	private int jydk;
	private int dsdk;//致死抵抗
	private int fmdk;//封魔抵抗
	private int bjdk;
	/// <summary>
	/// Current HP is held split across three fields rather than one float: the ones digit with any
	/// fraction, the tens digit, and the hundreds count shifted by a fixed offset. The Current_hp
	/// property packs and unpacks them, and current SP uses the matching three fields below with
	/// its own offset.
	/// </summary>
	private float current_hp1;
	private int current_hp10;
	private int current_hp100;
	private float current_sp1;
	private int current_sp10;
	private int current_sp100;
	//当前的伤害用于上格子的显示
	public float current_damage;
	/// <summary>
	/// Private and assigned only inside initPlayerBattleValue, so enemy instances leave it null;
	/// the player-only steps (PK scaling, scoring) depend on it.
	/// </summary>
	private Z_Player_Manager player_manager;
	public Z_Player_basicInfo player_basicInfo;
	public Z_Enemy_BaseInfo enemy_basicInfo;
	private RENLETEC_ActorBasic actor_basic;
	public Z_Equip_TaoInfo equip_tao_info;
	//额外增加的伤害
	public float more_damage_boss_enemy;
	public float more_damage_jingying_enemy;
	public bool isSkillNeedCal;
	/// <summary>
	/// Holds the value of the last max-HP buff (kind 37) seen by CalculateBuffValue. When several
	/// such buffs are present it is overwritten, not summed.
	/// </summary>
	private float temp_add_max_hp;//专门用于buff的加血量
	public ArrayList Equips_list = new ArrayList();
	public ArrayList Clothes_list = new ArrayList();
	/// <summary>
	/// Level passed to the last init call. The value 0 means no init has run yet, which forces the
	/// first rebuild of basicValue. getDefXX and getMdefXX also read it as the actor level.
	/// </summary>
	private int temp_lv;
	private int temp_max_hp;
	private int temp_max_sp;
	/// <summary>
	/// Attack added by equipment in AddOneEquip, kept apart so CalculatePKInfo can strip the
	/// equipment share out of atk1/atk2 and rescale it by the level-match table.
	/// </summary>
	private float temp_equip_add_atk1;
	private float temp_equip_add_atk2;
	/// <summary>
	/// Default speeds before any init. copyForm and CalculateEnemyBasicInfo replace them with data
	/// values times 5000, and the getters scale them by Const.fight_damage_xishu04.
	/// </summary>
	private float speed1 =2000000;
	private float speed2 = 5000;
	private float speed3 = 5000;
	/// <summary>
	/// Coefficients read by position: 0–3 weight the primary stats in damage, 4 and 5 scale def by
	/// str and mdef by intt, 6 is the defence divisor, and 9 and 10 scale max HP by vit and max SP
	/// by min. On init the list is replaced by reference with the player or enemy info's list, so
	/// it is shared rather than copied.
	/// </summary>
	public List<float> xishu_a = new List<float>();
	/// <summary>
	/// Second coefficient list, read by position: 0 and 1 weight max HP/SP in the score, 10, 12 and
	/// 13 feed the score formulas, 14 scales wall damage, and 20 is the base of the roll in isMiss,
	/// which needs more than 20 entries to run at all.
	/// </summary>
	public List<float> xishu_b = new List<float>();

	public float current_hp_33 = 500f;
	public float current_sp_33 = 500f;
	/// <summary>
	/// Players considered by CalculatePKInfo. It is rebuilt on each PK call and searched for the
	/// first entry whose U_id differs from the scored player.
	/// </summary>
	private ArrayList players_list;
	/// <summary>
	/// Set once Current_hp has been filled from the PK-scaled max HP, so later recomputes keep
	/// current HP instead of refilling it.
	/// </summary>
	public bool isFirstInitOtherHp;
	//用于PK的防御系数
	public float pk_def_value;
	//武功战力、装备战力
	public int hp_score,sp_score,avoid_score,damage_score,speed_score,total_score;

	/// <summary>
	/// Score bonus percentages from activated set pieces. AddAoYiInfo sums them on basicValue, and
	/// CalculateScore applies them to the total.
	/// </summary>
	public float aoyi_ren_scoreP;
	public float aoyi_di_scoreP;
	public float aoyi_tian_scoreP;

	/// <summary>
	/// Total score from before the latest CalculateScore call, used to work out up_score.
	/// </summary>
	private int current_score;
	//战斗力提升值
	public int up_score;
	/// <summary>
	/// Set true when CalculatePKInfo applies PK scaling. While true, CalculateScore neither stores
	/// the total nor updates up_score.
	/// </summary>
	private bool isPKScore;
	public bool isCrt_damage;
	/// <summary>
	/// Multipliers for the realm and meridian bonuses: 0.5 in PK modes, otherwise 1.
	/// </summary>
	private float pk_jingjie_add_per =1;
	private float pk_jingmai_add_per = 1;
	/// <summary>
	/// Seconds since the last regeneration tick in UpdateHpSp.
	/// </summary>
	private float add_hpsp_time;
	/// <summary>
	/// Percentage accumulators that start at 100. Codes 900, 903, 904 and 905 in AddInfoByStr raise
	/// them, and CalculatePerInfo applies them once; 120 means ×1.2.
	/// </summary>
	private int atk_per = 100;
	private int actormax_hp_per = 100;
	private int actormax_sp_per = 100;
	private int speed1_per = 100;//战斗的行为槽
	//构造函数
	public RENLETEC_BattleValue_Manager(){
	}
	public int getXixue() {
		return this.xixue;
	}
	public void setXixue(int xixue) {
		this.xixue = xixue;
	}
	public int getFantan() {
		return this.fantan;
	}
	public void setFantan(int fantan) {
		this.fantan = fantan;
	}
	
	public int getJydk() {
		return this.jydk;
	}
	public void setJydk(int jydk) {
		this.jydk = jydk;
	}
	public int getDsdk() {
		return this.dsdk;
	}
	public void setDsdk(int dsdk) {
		this.dsdk = dsdk;
	}
	public int getFmdk() {
		return this.fmdk;
	}
	public void setFmdk(int fmdk) {
		this.fmdk = fmdk;
	}
	public int getBjdk() {
		return this.bjdk;
	}
	public void setBjdk(int bjdk) {
		this.bjdk = bjdk;
	}
	
	public float getPower() {
        return this.power;
    }

	public void setPower(float power) {
        this.power = power;
    }

	public float getActormax_hp() {
		return this.actormax_hp;
	}

	/// <summary>
	/// In teaching levels, actors whose ActorKind is below 10 get a fixed max HP of 10,000,000
	/// whatever value is passed. actor_basic must already be set, so this works only after init.
	/// </summary>
	public void setActormax_hp(float actormax_hp) {
		if(G_GameDataCentre.IsTeachLevel()&&actor_basic.ActorKind<10){
			actormax_hp = 10000000;
		}
		this.actormax_hp = actormax_hp;
	}

	public float getActormax_sp() {
		return this.actormax_sp;
	}

	/// <summary>
	/// Same teaching-level override as max HP, with a fixed 1,000,000 for actors whose ActorKind is
	/// below 10.
	/// </summary>
	public void setActormax_sp(float actormax_sp) {
		if(G_GameDataCentre.IsTeachLevel()&&actor_basic.ActorKind<10){
			actormax_sp = 1000000;
		}
		this.actormax_sp = actormax_sp;
	}

	public int getStr() {
		return this.str;
	}
	/// <summary>
	/// Returns only the product xishu_a[4]*str; callers add the 1 themselves. Needs at least five
	/// coefficient entries.
	/// </summary>
	public float getStrXX() {
		//(1 +　力量值 * [filed_param04] * 0.0002)
		float xishu_str = (float)xishu_a[4]*str;
		return xishu_str;
	}

	public void setStr(int str) {
		this.str = str;
	}

	public int getIntt() {
		return this.intt;
	}
	/// <summary>
	/// Same shape as getStrXX, using xishu_a[5] and intelligence.
	/// </summary>
	public float getInttXX() {
		//(1 +智力 * [filed_param05] * 0.0002)
		return (float)xishu_a[5]*intt;
	}

	public void setIntt(int intt) {
		this.intt = intt;
	}

	public int getMin() {
		return this.min;
	}
	/// <summary>
	/// Agility is scaled by a constant rather than the coefficient list, so this works before
	/// xishu_a is filled.
	/// </summary>
	public float getMinXX() {
		//敏捷 * 0.0001
		float xishu_str = min* Const.fight_damage_xishu06;
		return xishu_str;
	}
	public void setMin(int min) {
		this.min = min;
	}

	public int getVit() {
		return this.vit;
	}
	/// <summary>
	/// Vitality share of the HP scale, xishu_a[9]*vit, without the leading 1.
	/// </summary>
	public float getVitXX() {
		//(1 +　体魄 * [filed_param09] * 0.0002	)
		float xishu_vit = (float)xishu_a[9]*vit;
		return xishu_vit;
	}
	public void setVit(int vit) {
		this.vit = vit;
	}

	public int getMdef() {
		return this.mdef;
	}
	public float getMdefXX() {
//		法术防御减免=a1/（a1+等级*法术系数）
//		（a1为法术防御属性值，等级为角色等级）
		float xishu_mdef1= mdef/(mdef + temp_lv*((float)xishu_a[6]));
		return xishu_mdef1;
	}
	public void setMdef(int mdef) {
		this.mdef = mdef;
	}

	public int getDef() {
		return this.def;
	}
	public float getDefXX() {
//		物理防御减免=d1/(d1+等级*物理系数)
//　		（d1为物理防御属性值，等级为角色等级，物理系数为常量100）
		float xishu_def1 = (float)def/(float)(def+temp_lv*100);
		return xishu_def1;
	}
	public void setDef(int def) {
		this.def = def;
	}
	public float getAddhp() {
		return addhp;
	}
	public void setAddhp(float addhp) {
		this.addhp = addhp;
	}
	public float getAddSp() {
		return addSp;
	}
	public void setAddSp(float addSp) {
		this.addSp = addSp;
	}

	public float getNu() {
		return this.nu;
	}
	public float getNuXX() {
		//怒气反馈 * 0.01
		return nu*Const.fight_damage_xishu03;
	}
	public void setNu(float nu) {
		this.nu = nu;
	}

	public int getTuredef() {
		return this.turedef;
	}
	public void setTuredef(int turedef) {
		this.turedef = turedef;
	}

	public int getTuredamage() {
		return this.turedamage;
	}
	public void setTuredamage(int turedamage) {
		this.turedamage = turedamage;
	}
	public float getDefdamage() {
		return this.defdamage;
	}
	/// <summary>
	/// Reads the coefficient from player_basicInfo, so it needs a player instance whose xishu_b has
	/// more than 14 entries.
	/// </summary>
	public float getDefdamageXX() {
		return this.defdamage*Const.fight_damage_xishu05*((float)player_basicInfo.xishu_b[14]);
	}
	public void setDefdamage(float defdamage) {
		this.defdamage = defdamage;
	}
	public int getWsdef() {
		return this.wsdef;
	}
	public void setWsdef(int wsdef) {
		this.wsdef = wsdef;
	}

	public float getAtk1() {
		return this.atk1;
	}

	public void setAtk1(float atk1) {
		this.atk1 = atk1;
	}

	public float getAtk2() {
		return this.atk2;
	}

	public void setAtk2(float atk2) {
		this.atk2 = atk2;
	}

	public int getDef1() {
		return this.def1;
	}

	public void setDef1(int def1) {
		this.def1 = def1;
	}

	public int getMdef1() {
		return this.mdef1;
	}

	public void setMdef1(int mdef1) {
		this.mdef1 = mdef1;
	}

	/// <summary>
	/// The three speed getters return the stored value times Const.fight_damage_xishu04, while the
	/// setters store the raw value. A get followed by a set therefore does not round-trip.
	/// </summary>
	public float getSpeed1() {
		return this.speed1*Const.fight_damage_xishu04;
	}
	public void setSpeed1(float speed1) {
		this.speed1 = speed1;
	}
	public float getSpeed2() {
		return this.speed2*Const.fight_damage_xishu04;
	}
	public void setSpeed2(float speed2) {
		this.speed2 = speed2;
	}
	public float getSpeed3() {
		return this.speed3*Const.fight_damage_xishu04;
	}
	public void setSpeed3(float speed3) {
		this.speed3 = speed3;
	}

	public float getSpa2() {
		return this.spa2;
	}
	public void setSpa2(float spa2) {
		this.spa2 = spa2;
	}
	public float getSpa1() {
		return this.spa1;
	}
	public void setSpa1(float spa1) {
		this.spa1 = spa1;
	}

	public float getCrt() {
		return this.crt;
	}
	public float getCrtXX() {
//		暴击倍数=(1+a1*0.0001)
		return this.crt*Const.fight_damage_xishu01;
	}
	public void setCrt(float crt) {
		this.crt = crt;
	}

	public float getCrt1() {
		return this.crt1;
	}
	public float getCrt1XX() {
		return (this.crt1*Const.fight_damage_xishu02);
	}
	public void setCrt1(float crt1) {
		this.crt1 = crt1;
	}
	//命中 * 0.0001
	public float getHit() {
		return this.hit;
	}
	public float getHitXX() {
		return this.hit*Const.fight_damage_xishu01;
	}
	public void setHit(float hit) {
		this.hit = hit;
	}
	public float getFlee() {
		return this.flee;
	}
	public float getFleeXX() {
		return this.flee*Const.fight_damage_xishu01;
	}
	public void setFlee(float flee) {
		this.flee = flee;
	}

	public float getWeight() {
		return this.weight;
	}
	public void setWeight(float weight) {
		this.weight = weight;
	}

	public float getExtent() {
		return this.extent;
	}
	public void setExtent(float extent) {
		this.extent = extent;
	}

	public float getTeam() {
		return this.team;
	}
	public void setTeam(float team) {
		this.team = team;
	}
	/// <summary>
	/// In teaching levels, actors with ActorKind below 10 report at least 2,000,000 HP, whatever is
	/// stored.
	/// </summary>
	public float Current_hp{
		get { 
			if(G_GameDataCentre.IsTeachLevel()&&actor_basic!=null&&actor_basic.ActorKind<10){
				if(current_hp1+current_hp10*10+(current_hp100-3458)*100<2000000){
					return 2000000;
				}
			}
			// Reassembles the split value: the ones part, plus the tens digit times 10, plus the
			// hundreds count (with its offset removed) times 100.
			return current_hp1+current_hp10*10+(current_hp100-3458)*100;}
		// In teaching levels, a negative value for the player's own actor is ignored and current
		// HP stays as it was.
		set {//new_hp
			if(G_GameDataCentre.IsTeachLevel()
				&&actor_basic==RENLETEC_WorldManager.getInstance().playerSelf
				&&value<0){
				return ;
			}
			// Worked example for 1234.5: the float remainder keeps 4.5, the tens digit is 34/10 =
			// 3, and the hundreds count is 12 plus the offset. Reading back gives 4.5 + 30 + 1200
			// = 1234.5. Negative values split into negative parts and read back the same way, for
			// example −123 becomes −3, −2 and −1.
			current_hp1 = value%10;
			current_hp10 = ((int)value%100)/10;
			current_hp100 = ((int)value/100)+3458;
				}
	}
	
	/// <summary>
	/// Stored the same way as Current_hp, but with a different offset and no teaching-level
	/// handling.
	/// </summary>
	public float Current_sp{
		get { 
			return current_sp1+current_sp10*10+(current_sp100-8521)*100;}
		set {
			
			current_sp1 = value%10;
			current_sp10 = ((int)value%100)/10;
			current_sp100 = ((int)value/100)+8521;
		}
	}
	/// <summary>
	/// Picks a point between atk1 and atk2, then scales it by the primary stats: damage = atk × (1
	/// + xishu_a[0]*str + xishu_a[1]*intt + xishu_a[2]*min + xishu_a[3]*vit). CalculateBuffValue
	/// also uses it to fill current_damage.
	/// </summary>
	public float CalculateNormalDamage(ArrayList random_list,bool OnlyDamage=false)
	{
		float damage = 0;

		// The int overload of UnityEngine.Random.Range yields 0–99. A supplied random_list
		// replaces that with its entry at index 1, from the same list CalculateCutHp uses for its
		// crit and miss rolls.
		float random = UnityEngine.Random.Range(0,100);
		if(random_list!=null){
			random = (float)random_list[1];
		}
		// Example: atk1 100, atk2 200 and a roll of 30 give 130. OnlyDamage takes the midpoint
		// instead, 150.
		float temp_atk = atk1 + (atk2-atk1)*random/100;
		if(OnlyDamage){
			temp_atk = (atk1 + atk2)/2;
		}
		// With fewer than four coefficients the result stays 0.
		if(xishu_a.Count >= 4)
		{
			damage = temp_atk*(1+(float)xishu_a[0]*str
				+(float)xishu_a[1]*intt
				+(float)xishu_a[2]*min + (float)xishu_a[3]*vit);
		}
		// Teaching levels replace the computed value with a flat 10000.
		if(G_GameDataCentre.IsTeachLevel()){
			damage = 10000;
		}
		return damage;
	}
	/// <summary>
	/// Skill damage = normal damage × s1 + s2, where s1 is the skill multiplier and s2 a flat
	/// addition; random_list passes through to the normal-damage roll.
	/// </summary>
	public float CalculateSkillDamage(float s1,float s2,ArrayList random_list = null)
	{
		float normalDamage = CalculateNormalDamage(random_list);
		
		// Multipliers above 100 are logged for tracing.
		if(s1>100f){
			Debug.Log("============miao sha============="+"s1:"+s1+" ========s2:"+s2);
		}
		// Multipliers of 400 or more are read as percentages: s1 of 500 becomes 5, so 1000 normal
		// damage with s2 of 50 gives 5050. Values from 101 to 399 are used as they are.
		if(s1 >= 400)
		{
			s1 /= 100;
		}
		//(物理攻击力 × 武功系数X + 武功调整系数)
		normalDamage = normalDamage*s1+s2;
		
		return normalDamage;
	}
	/// <summary>
	/// Resolves one hit against this actor. This instance is the defender, attack_basic supplies
	/// the attacker's stats and skill multipliers, and c_send_info receives the attack type, the
	/// miss and crit flags and the final HP cut, which is also returned. One list of ten rolls on
	/// 0–100 is shared: index 0 decides the crit, index 1 the damage point and index 2 the miss.
	/// </summary>
	public float CalculateCutHp(RENLETEC_ActorBasic attack_basic, 
	                            RENLETEC_ColliderSendInfo c_send_info)
	{
		
		int root_count = 10;
		ArrayList random_list = new ArrayList();
		for(int i =0; i<root_count;i++)
		{
			float random = Z_Tools.getRandomATOB(0,100);
			random_list.Add(random);
		}

		float newDamage = 0f;//新的伤害
		
		c_send_info.setIsCrtDamage(false);
		
		//攻击者的攻击加成相关属性
		float drop_hp_temp = (float)random_list[0];
		// These carry the attacker's rage, penetration, true damage and wall damage into
		// CalculateDropHp.
		float current_collider_damage = 0;
		float current_collider_damage_temp = 0;
		float current_collider_damage_temp2 = 0;
		float current_collider_damage_temp3 = 0;
		float current_collider_damage_temp4 = 0;
		
		float current_skill_main_s1 = (float)attack_basic.current_skill_main_s1s2[0];
		float current_skill_main_s2 = (float)attack_basic.current_skill_main_s1s2[1];
		float current_hit = attack_basic.battleInfo.battleValue.getHit();
		float current_crt = attack_basic.battleInfo.battleValue.getCrt();
		float current_crt1 = attack_basic.battleInfo.battleValue.getCrt1();
		
		//攻击者的攻击加成相关属性
		current_collider_damage = attack_basic.battleInfo.battleValue.CalculateSkillDamage(current_skill_main_s1,current_skill_main_s2,random_list);
		// Rage, penetration, true damage and wall damage all come from the attacker's instance,
		// not the defender's.
		current_collider_damage_temp = attack_basic.battleInfo.battleValue.getNu();
		current_collider_damage_temp2 = attack_basic.battleInfo.battleValue.getWsdef();
		current_collider_damage_temp3 = attack_basic.battleInfo.battleValue.getTuredamage();
		current_collider_damage_temp4 = attack_basic.battleInfo.battleValue.getDefdamage();

		// Cleared before the roll so a crit flag from an earlier hit is not left on the attacker.
		attack_basic.isCrt_damage = false;
		// ActorType 2 marks a bullet. When it has an owner, the owner's stats replace the
		// bullet's, while the bullet's own skill multipliers are kept.
		if (attack_basic.ActorType == 2) {
			RENLETEC_BulletControl bullet_attact = (RENLETEC_BulletControl)attack_basic;
			if(bullet_attact.father_actor_basic!=null){
				ArrayList data_list = Z_Tools.createIntListFromString(bullet_attact.data.getDamage());

				int atk = (int)data_list[0];
				int ginseng =(int)data_list[1];
				if(BattleZoneManager.getInstants ().isServerMode==3){
					//封神战创建的子弹是不要投参数，因为在起攻击的时候，还需要衡量参赛费，
					//如果客户端发参数过来，服务器不好管理，所以这里先去除掉
					if(bullet_attact.data.getID()==880023||bullet_attact.data.getID()==880033||bullet_attact.data.getID()==880043
						||bullet_attact.data.getID()==880022||bullet_attact.data.getID()==880032||bullet_attact.data.getID()==880042
						||bullet_attact.data.getID()==880021||bullet_attact.data.getID()==880031||bullet_attact.data.getID()==880041)
					{
						ginseng = ginseng/3;
					}
				}
				float atk_damage = atk*(float)bullet_attact.father_actor_basic.current_skill_main_s1s2[0];

				current_skill_main_s1 = (float)bullet_attact.current_skill_main_s1s2[0];
				current_skill_main_s2 = (float)bullet_attact.current_skill_main_s1s2[1];
				// Passing null means this damage point comes from a fresh Unity roll rather than
				// random_list[1].
				current_collider_damage = bullet_attact.father_actor_basic.battleInfo.battleValue.CalculateSkillDamage(current_skill_main_s1,current_skill_main_s2,null);
				
				current_collider_damage_temp = bullet_attact.father_actor_basic.battleInfo.battleValue.getNu();
				current_collider_damage_temp2 = bullet_attact.father_actor_basic.battleInfo.battleValue.getWsdef();
				current_collider_damage_temp3 = bullet_attact.father_actor_basic.battleInfo.battleValue.getTuredamage();
				current_collider_damage_temp4 = bullet_attact.father_actor_basic.battleInfo.battleValue.getDefdamage();

				current_crt = bullet_attact.father_actor_basic.battleInfo.battleValue.getCrt();
				current_crt1 = bullet_attact.father_actor_basic.battleInfo.battleValue.getCrt1();
				
				//攻击者的命中属性计算
				current_hit = bullet_attact.father_actor_basic.battleInfo.battleValue.getHit();
			}
		}
	
		// Type 2 (skill) is chosen when the multiplier exceeds 100 or a flat skill bonus exists;
		// otherwise type 1. CalculateDropHp counts magic defence only for type 2.
		if(current_skill_main_s1>100||current_skill_main_s2>0)
		{
			c_send_info.setAttack_type(2);
		}
		else{
			c_send_info.setAttack_type(1);
		}
		
		if(isMiss(current_hit,random_list))
		{
			c_send_info.setIsMiss(true);
			
		}else{
			// Crit chance is the attacker's crit minus this defender's crit resistance, compared
			// with roll 0. A resistance at or above the crit value gives a threshold of zero or
			// less, so a roll of 0 or more cannot crit.
			float crt_xishu = current_crt - getBjdk();
			if(drop_hp_temp < crt_xishu*100*Const.fight_damage_xishu01)
			{
				attack_basic.isCrt_damage = true;
		        c_send_info.setIsCrtDamage(true);
				// A crit multiplies damage by 1 plus the scaled crt1: a scaled crt1 of 0.5 turns
				// 2000 into 3000.
				current_crt1 = current_crt1*Const.fight_damage_xishu02;
				current_collider_damage = current_collider_damage*(1+current_crt1);
			}
			c_send_info.setIsMiss(false);
		}
			
		if(c_send_info.getIsMiss()){
			newDamage = 0;
		}else{
			// Only hits go through CalculateDropHp; a miss records 0.
			newDamage = CalculateDropHp(current_collider_damage,
			                            c_send_info.getAttack_type(),
			                            current_collider_damage_temp
			                            ,current_collider_damage_temp2,
			                            current_collider_damage_temp3,
			                            current_collider_damage_temp4);
			// A hit always deals at least 1.
			if(newDamage <= 0){
				newDamage = 1;
			}
		}
		// The same value is stored for sending and returned to the caller.
		c_send_info.setCut_hp(newDamage);

		return newDamage;
	}
	/// <summary>
	/// Applies this defender's defences to incoming damage. First the attacker's rage raises the
	/// damage. The attacker's penetration is subtracted from def (and mdef), never going below
	/// zero, and the remainder is scaled by str (and intt). Each defence becomes a reduction
	/// d/(xishu_a[6]+d), plus the PK reduction. The damage minus true defence is multiplied by the
	/// remaining fraction, then wall damage and the attacker's true damage are added, with a floor
	/// of 1.
	/// </summary>
	public float CalculateDropHp(float attacke_damage,int attacke_type,
	                             float attacker_nu,float attacker_wsdef,
	                             float attacker_truedamage,float attacker_defdamage)
	{
//		忽略物防和真实伤害 伤害公式：
//		物理伤害=(技能伤害*（1+怒气减益）-绝对物抗）*（1-物防减免）
//		技能伤害 * (1+怒气 * 0.01)
		float drop_hp = 0;
		//1武器伤害=（物理伤害*（1+怒气值 *0.0002)-武防值）*（1+体魄值 *0.0002)
		//怒气 * 0.01 //技能伤害
		float weapon_damage = attacke_damage*(1+attacker_nu*Const.fight_damage_xishu03);//技能伤害
		float damageWithNuXishu = weapon_damage ;
		float original_drop_hp_wuli = 0;
		float original_drop_hp_fashu = 0;

		if(xishu_a.Count>4)
		{
			// Example: def 500, attacker penetration 200 and xishu_a[4]*str of 0.5 give 300 × 1.5
			// = 450.
			original_drop_hp_wuli = ((def - attacker_wsdef) <= 0?0:(def - attacker_wsdef))*(1+(float)xishu_a[4]*str);
		}
		if(xishu_a.Count>5)
		{
			original_drop_hp_fashu = ((mdef - attacker_wsdef) <= 0?0:(mdef - attacker_wsdef))*(1+(float)xishu_a[5]*intt);
		}
		float result_xishu = 0;
		//武器伤害算出来后，要通过防御系数才能得到最后的伤害值
		//2物理伤害减免：(d1（物防）+w1（武伤）*(武器伤害{武器伤害=物理伤害*（1+怒气值 *0.0002)})/(武器伤害+1000)

		//物理伤害减免
		float wuli_jianmian = 0;
		float fashu_jianmian = 0;
		float other_defdamage = 0;
		if(xishu_a.Count>6)
		{
			// With xishu_a[6] at 1050, the 450 above gives 450/1500 = 0.3, so 70% of a type 1 hit
			// gets through.
			wuli_jianmian = original_drop_hp_wuli/((float)xishu_a[6]+original_drop_hp_wuli);
		}
		if(xishu_a.Count>6)
		{
			fashu_jianmian = original_drop_hp_fashu/((float)xishu_a[6]+original_drop_hp_fashu);
		}
		// pk_def_value comes from CalculatePKInfo and is 0 outside PK modes.
		wuli_jianmian += pk_def_value;
		fashu_jianmian += pk_def_value;
		
		//计算攻击类型
		if(attacke_type == 1)
		{
			// Any attack type other than 1 or 2 leaves the fraction at 0, so only wall damage and
			// true damage remain.
			result_xishu = (1-wuli_jianmian);
		}
		else if(attacke_type == 2)
		{
			// Magic reduction counts only through Const.fight_damage_xishu12 and stacks
			// multiplicatively with the physical one. With reductions of 0.3 and 0.2 and the
			// constant at 1, the fraction is 0.7 × 0.8 = 0.56.
			result_xishu = (1-wuli_jianmian)*(1-fashu_jianmian*Const.fight_damage_xishu12);
		}
		//减去绝对物抗，最后加上真实伤害
		drop_hp = (damageWithNuXishu-getTuredef())*result_xishu;

		//3盾墙伤害=
		other_defdamage = attacker_defdamage*Const.fight_damage_xishu05*getDef()*((float)xishu_b[14]);

		// Wall damage combines the attacker's wall value with this defender's def and this
		// instance's xishu_b[14], so a higher defence makes this term larger.
		float result_float1 = drop_hp + other_defdamage;
		float result_float2 = 0;
		result_float2 = result_float1;
		float result_float3 = 0;
		
		// True damage is added after every reduction, unchanged.
		result_float3 = result_float2 + attacker_truedamage;
		
		drop_hp = result_float3;
		
		// Each hit costs at least 1 HP.
		if(drop_hp <= 1)
		{
			drop_hp = 1;
		}
		
		return drop_hp;
	}
	
	/*
	 * 闪避计算公式：普通闪避
闪避几率=（b1*0.0001+b2*0.0001 – b3*0.0001）*100%（b1是被攻击者的闪避属性所提供的闪避系数，b2是其他属性加成提升的闪避系数，b3是攻击者命中属性提供的减少的闪避率）
	if（a<b）
a表示闪避几率，b代表0-10000随机生成的一个随机数。

完整版公式=(包含疲劳衰减)
闪避几率=（b1*0.0001+b2*0.0001 – b3*0.0001）*100%（b1是被攻击者的闪避属性所提供的闪避系数，b2是其他属性加成提升的闪避系数，b3是攻击者命中属性提供的减少的闪避率）
	if（a<b）
a表示闪避几率，b代表0-10000随机生成的一个随机数。
	 * 
	 */
	public bool isMiss(float attacker_hit,ArrayList random_list)
	{
		// An instance whose xishu_b has 20 or fewer entries never misses; this includes a fresh
		// instance before init.
		if(xishu_b.Count<=20)
		{
			
			return false;
		}
		// Despite the variable name, this is the chance to hit, in percent: base xishu_b[20], plus
		// the attacker's hit, minus this defender's flee. A miss happens when roll 2 is above it.
		// A base of 0.9 with equal hit and flee gives 90, so rolls over 90 miss.
		float flee_percent = ((float)xishu_b[20]
		                      + attacker_hit*Const.fight_damage_xishu01
		                      - getFlee()*Const.fight_damage_xishu01)*100;
		float sand_num = (float)random_list[2];
		if(flee_percent<sand_num)
		{
			return true;
		}
		return false;
	}
	/** 初始化人物的综合实力 
	 */
	public void initPlayerBattleValue(int lv,
	                                  RENLETEC_ActorBasic actor_basic=null,
	                                  Z_Player_Manager player_manager1=null){
		// Each call starts with a new, empty set-bonus container; basicValue gets its own on
		// rebuild.
		equip_tao_info = new Z_Equip_TaoInfo();
		this.actor_basic = actor_basic;
		// basicValue holds the stats without buffs. It is created once and reused, and
		// CalculateBuffValue copies from it on every call.
		if(this.basicValue == null)
		{
			this.basicValue = new RENLETEC_BattleValue_Manager();
		}
		// Passing a manager replaces the stored one. Later calls can omit it and reuse the stored
		// manager.
		if(player_manager1!=null)
		{
			this.player_basicInfo = player_manager1.getPlayeInfo();
			player_manager = player_manager1;
		}
		// The base rebuild runs on the first call (temp_lv of 0) and on level changes. Other calls
		// reuse the existing basicValue and only reapply buffs.
		if(lv != temp_lv||temp_lv==0)
		{

			if(player_manager!=null)
			{
				// CalculateBasicInfo refreshes the base info before its coefficient lists are
				// shared with both instances.
				player_basicInfo = player_manager.getPlayeInfo();
				player_basicInfo.CalculateBasicInfo();
				xishu_a = player_basicInfo.xishu_a;
				xishu_b = player_basicInfo.xishu_b;
				basicValue.actor_basic = actor_basic;
				// The percentage accumulators are reset to 100 before the Add steps raise them, so
				// bonuses do not pile up across rebuilds.
				basicValue.atk_per = 100;
				basicValue.actormax_hp_per = 100;
				basicValue.actormax_sp_per = 100;
				basicValue.speed1_per = 100;
				basicValue.xishu_a = player_basicInfo.xishu_a;
				basicValue.xishu_b = player_basicInfo.xishu_b;
				basicValue.equip_tao_info = new Z_Equip_TaoInfo();
				basicValue.player_basicInfo = player_basicInfo;
				basicValue.player_manager = player_manager;
				// Order matters. Base values are copied first, flat bonuses are added,
				// CalculateMaxHp/Sp then scale by vit and min (including bonus stats), and
				// CalculatePerInfo applies percentages last. Example: base HP 1000 plus 200 from
				// gear, a vit factor of 1.1 and a 903 total of 110 give 1200 × 1.1 × 1.1 = 1452.
				basicValue.copyForm(player_basicInfo);

				// Equipment comes first; it also fills the set-ability score shares and
				// extra-damage values that CalculateScore and MoreDamageToEnemy read.
				basicValue.AddEquipsInfo(player_manager,null);
				basicValue.AddJingjieInfo(player_manager);
				basicValue.AddPulseInfo(player_manager);
				basicValue.AddZhuanZhiInfo(player_manager);
				basicValue.AddChengHaoInfo(player_manager);
				//VIP
				basicValue.AddVipInfo(player_manager);
				//计算基础的maxhp
				basicValue.CalculateMaxHp();
				basicValue.CalculateMaxSp();
				//基础属性计算得到了基础类，原始
				
				basicValue.CalculatePerInfo();
			}
		}
	
		// The level comparison runs before temp_lv is updated below, so a changed level refills HP
		// and SP inside CalculateBuffValue.
		CalculateBuffValue(actor_basic,temp_lv!=lv);
		if(player_basicInfo!=null)
		{
			// Scoring needs player info. CalculatePKInfo, run inside CalculateBuffValue, has
			// already set isPKScore for it.
			CalculateScore(player_manager);
		}

		// Stored last so the checks above still see the previous level.
		temp_lv = lv;
	}
	
	public void initEnemyBattleValue(int lv,
	                                 RENLETEC_ActorBasic actor_basic=null,
	                                 Monster_Attribute_Data attribute_data=null){
		// Same structure as the player path. The enemy rebuild runs on the first call or a level
		// change and needs attribute_data; without it, basicValue keeps its earlier or default
		// values.
		equip_tao_info = new Z_Equip_TaoInfo();
		this.actor_basic = actor_basic;
		if(this.basicValue == null)
		{
			this.basicValue = new RENLETEC_BattleValue_Manager();
		}
		if(lv != temp_lv||temp_lv==0)
		{

			if(attribute_data!=null)
			{
				this.enemy_basicInfo = new Z_Enemy_BaseInfo();
				enemy_basicInfo.Init(attribute_data);
				// This instance takes the enemy info's coefficient lists, while basicValue
				// receives only the raw data values.
				xishu_a = enemy_basicInfo.xishu_a;
				xishu_b = enemy_basicInfo.xishu_b;
				basicValue.enemy_basicInfo = enemy_basicInfo;
				// This also fills basicValue's current HP/SP, which copyForm does not copy to this
				// instance.
				basicValue.CalculateEnemyBasicInfo(enemy_basicInfo);//计算敌人的基本信息
			}
		}
		
		// Passing isEnemy as true selects the enemy branch in CalculateBuffValue.
		CalculateBuffValue(actor_basic,temp_lv!=lv,true);
		temp_lv = lv;
	}
	/// <summary>
	/// Enemy damage is atk1 directly, with no stat scaling and no roll; teaching levels multiply it
	/// by 1000.
	/// </summary>
	public float CalculateEnemyNormalDamage()
	{

		float damage = 0;
		damage = atk1;
		
		if(G_GameDataCentre.IsTeachLevel()){
			damage = atk1*1000;
		}
		return damage;
	}
	public void CalculateEnemyBasicInfo(Z_Enemy_BaseInfo basicInfo)
	{
		this.spa1 = basicInfo.data.getSpa1();
		this.hit = basicInfo.data.getHit();
		this.flee = basicInfo.data.getFlee();
		// Speeds are the data values times 5000, matching copyForm.
		this.speed1 = basicInfo.data.getSpeed1()*5000;
		this.speed2 = basicInfo.data.getSpeed2()*5000;
		this.speed3 = basicInfo.data.getSpeed3()*5000;
		this.crt = basicInfo.data.getCrt();
		this.crt1 = basicInfo.data.getCrt1();
		this.spa2 = basicInfo.data.getSpa2();
		this.weight = basicInfo.data.getWight();
		this.addhp = basicInfo.data.getAddhp();
		this.addSp = basicInfo.data.getAddsp();
		// atk1 and atk2 both take the single damage value, so enemies have no damage spread.
		this.atk1 = basicInfo.data.getDamage();
		this.atk2 = basicInfo.data.getDamage();
		this.mdef = basicInfo.data.getMdef();
		this.def = basicInfo.data.getDef();
		this.defdamage = (int)basicInfo.data.getDefdamage();
		this.turedamage = basicInfo.data.getJdsh();
		this.turedef = basicInfo.data.getJdfy();
		this.xixue = basicInfo.data.getXixue();
		this.fantan = basicInfo.data.getFantan();
		this.jydk = basicInfo.data.getJydk();
		this.dsdk = basicInfo.data.getDsdk();
		this.fmdk = basicInfo.data.getFmdk();
		this.bjdk = basicInfo.data.getBjdk();
		this.actormax_hp = basicInfo.data.getHpadd();
		this.actormax_sp = basicInfo.data.getSpadd();
		
		//基础属性计算得到了基础类，原始
		Current_hp = actormax_hp;
		// HP and SP start full. When called from initEnemyBattleValue, these are basicValue's
		// current values.
		Current_sp = actormax_sp;
	}
	/// <summary>
	/// Recomputes the live stats. It copies basicValue into this instance, then walks the buff list
	/// in order. getKind2 selects the stat; type 0 or 2 adds the value flat, and any other type
	/// adds that fraction of the current value. Player or enemy follow-ups, current_damage and
	/// network max values come after. lvup refills HP and SP. actor_basic and its buffManager must
	/// be non-null.
	/// </summary>
	public void CalculateBuffValue(RENLETEC_ActorBasic actor_basic,bool lvup,bool isEnemy=false)
	{
		//每次都要从最基本的地方在计算
		//1根据不同的buff计算最终的属性值
		//每次都是从持有属性值开始计算的，
		RENLETEC_BuffManager temp_buff_mag = actor_basic.buffManager;
		// Starting from basicValue on every call keeps buffs from stacking across calls. copyForm
		// does nothing if basicValue is null.
		this.copyForm(this.basicValue);
		// Buff order matters when flat and percentage buffs touch the same stat: hit 100 with +20
		// and then +10% gives 132, while the reverse order gives 130.
		foreach(RENLETEC_Buff temp_buff in temp_buff_mag.buffList)
		{
			if(temp_buff.data.getKind2() == 6)
			{
				//判断加属性类型
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.hit = this.hit + temp_buff.GetAddAttrubuit();
				}else
				{
					this.hit = this.hit + this.hit*temp_buff.GetAddAttrubuit();
				}
			}
			else if(temp_buff.data.getKind2() == 7)
			{
				//判断加属性类型
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.crt= this.crt + temp_buff.GetAddAttrubuit();
				}else
				{
					this.crt= this.crt + this.crt*temp_buff.GetAddAttrubuit();
				}
				
			}
			else if(temp_buff.data.getKind2() == 8)
			{
				//判断加属性类型
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.flee= this.flee + temp_buff.GetAddAttrubuit();
				}else
				{
					this.flee= this.flee + this.flee*temp_buff.GetAddAttrubuit();
				}
				
			}
			else if(temp_buff.data.getKind2() == 9)
			{
				//判断加属性类型
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.atk1 +=  temp_buff.GetAddAttrubuit();
					this.atk2 +=  temp_buff.GetAddAttrubuit();
				}else
				{
					this.atk1 = this.atk1 + this.atk1*temp_buff.GetAddAttrubuit();
					this.atk2 = this.atk2 + this.atk2*temp_buff.GetAddAttrubuit();
				}
				
			}
			else if(temp_buff.data.getKind2() == 10)
			{
				//判断加属性类型
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					// Integer stats truncate the percentage share: def 150 with a 0.05 buff gains
					// (int)7.5 = 7.
					this.def =this.def+ (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.def =this.def + (int)(this.def*temp_buff.GetAddAttrubuit());
				}
				
			}
			else if(temp_buff.data.getKind2() == 11)
			{
				//判断加属性类型
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.mdef =this.mdef+ (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.mdef =this.mdef + (int)(this.mdef*temp_buff.GetAddAttrubuit());
				}
				
			}
			else if(temp_buff.data.getKind2() == 12)
			{
				//判断加属性类型
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.speed2 =this.speed2+ temp_buff.GetAddAttrubuit();
				}else
				{
					this.speed2 =this.speed2 + (this.speed2*temp_buff.GetAddAttrubuit());
				}
				
			}
			else if(temp_buff.data.getKind2() == 13)
			{
				//判断加属性类型
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.speed1 =this.speed1+ temp_buff.GetAddAttrubuit();
				}else
				{
					this.speed1 =this.speed1 + (this.speed1*temp_buff.GetAddAttrubuit());
				}
				
			}
			else if(temp_buff.data.getKind2() == 14)
			{
				//判断加属性类型
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.spa2 =this.spa2+ temp_buff.GetAddAttrubuit();
				}else
				{
					this.spa2 = this.spa2 + this.spa2*temp_buff.GetAddAttrubuit();
				}
				
			}
			else if(temp_buff.data.getKind2() == 15)
			{

				//判断加属性类型
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.speed3 =this.speed3+ temp_buff.GetAddAttrubuit();
				}else
				{
					this.speed3 = this.speed3 + this.speed3*temp_buff.GetAddAttrubuit();
				}
				
			}
			else if(temp_buff.data.getKind2() == 18)
			{
				//判断加属性类型
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					// Kinds 18, 19, 21, 22 and 23 subtract instead of adding; their percentage
					// types remove that share of the current value.
					this.hit = this.hit - temp_buff.GetAddAttrubuit();
				}else
				{
					this.hit = this.hit - this.hit*temp_buff.GetAddAttrubuit();
				}
			}
			else if(temp_buff.data.getKind2() == 19)
			{
				//判断加属性类型
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.str -= (int)temp_buff.GetAddAttrubuit();
					this.intt -= (int)temp_buff.GetAddAttrubuit();
					this.min -= (int)temp_buff.GetAddAttrubuit();
					this.vit -= (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.str = this.str - (int)(this.str*temp_buff.GetAddAttrubuit());
					this.intt = this.intt - (int)(this.intt*temp_buff.GetAddAttrubuit());
					this.min = this.min - (int)(this.min*temp_buff.GetAddAttrubuit());
					this.vit = this.vit - (int)(this.vit*temp_buff.GetAddAttrubuit());
				}
			}
			else if(temp_buff.data.getKind2() == 21)
			{
				//判断加属性类型
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.speed3 =this.speed3- temp_buff.GetAddAttrubuit();
				}else
				{
					this.speed3 =this.speed3 - this.speed3*temp_buff.GetAddAttrubuit();
				}
				
			}
			else if(temp_buff.data.getKind2() == 22)
			{
				//判断加属性类型
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.speed2 =this.speed2-temp_buff.GetAddAttrubuit();
				}else
				{
					this.speed2 =this.speed2-this.speed2*temp_buff.GetAddAttrubuit();
				}
				
			}
			else if(temp_buff.data.getKind2() == 23)
			{
				//判断加属性类型
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.speed1 =this.speed1-(int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.speed1 =this.speed1-this.speed1*temp_buff.GetAddAttrubuit();
				}
				
			}
			else if(temp_buff.data.getKind2() == 31)
			{
				//判断加属性类型
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.str += (int)temp_buff.GetAddAttrubuit();
					this.intt += (int)temp_buff.GetAddAttrubuit();
					this.min += (int)temp_buff.GetAddAttrubuit();
					this.vit += (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.str = this.str + (int)(this.str*temp_buff.GetAddAttrubuit());
					this.intt = this.intt + (int)(this.intt*temp_buff.GetAddAttrubuit());
					this.min = this.min + (int)(this.min*temp_buff.GetAddAttrubuit());
					this.vit = this.vit + (int)(this.vit*temp_buff.GetAddAttrubuit());
				}
			}
			else if(temp_buff.data.getKind2() == 32)
			{
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.str += (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.str = this.str + (int)(this.str*temp_buff.GetAddAttrubuit());
				}
			}
			else if(temp_buff.data.getKind2() == 33)
			{
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.intt += (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.intt = this.intt + (int)(this.intt*temp_buff.GetAddAttrubuit());
				}
			}
			else if(temp_buff.data.getKind2() == 34)
			{
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.min += (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.min = this.min + (int)(this.min*temp_buff.GetAddAttrubuit());
				}
			}
			else if(temp_buff.data.getKind2() == 35)
			{
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.vit += (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.vit = this.vit + (int)(this.vit*temp_buff.GetAddAttrubuit());
				}
			}
			else if(temp_buff.data.getKind2() == 36)
			{
				//判断加属性类型
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.crt1 += temp_buff.GetAddAttrubuit();
				}else
				{
					this.crt1 *= 1f+temp_buff.GetAddAttrubuit();
				}
			}
			else if(temp_buff.data.getKind2() == 37)
			{
				//判断加属性类型
				temp_buff_mag.SetSpecialState(16L);
				// Kind 37 raises max HP and, for each such buff, sets special state 16 on the buff
				// manager.
				this.temp_add_max_hp =temp_buff.GetAddAttrubuit();
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.actormax_hp += this.temp_add_max_hp;
				}else
				{
					this.actormax_hp = this.actormax_hp*(1+this.temp_add_max_hp);
				}
				
			}
			else if(temp_buff.data.getKind2() == 38)
			{
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.turedamage += (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.turedamage = this.turedamage+ (int)(this.turedamage*temp_buff.GetAddAttrubuit());
				}
			}
			else if(temp_buff.data.getKind2() == 39)
			{
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.wsdef += (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.wsdef = this.wsdef+ (int)(this.wsdef*temp_buff.GetAddAttrubuit());
				}
			}
			else if(temp_buff.data.getKind2()==40)
			{
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.turedef += (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.turedef = this.turedef+ (int)(this.turedef*temp_buff.GetAddAttrubuit());
				}
			}
			else if(temp_buff.data.getKind2()==42)
			{
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.xixue += (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.xixue = this.xixue+ (int)(this.xixue*temp_buff.GetAddAttrubuit());
				}
			}
			else if(temp_buff.data.getKind2()==43)
			{
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.fantan += (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.fantan = this.fantan+ (int)(this.fantan*temp_buff.GetAddAttrubuit());
				}
			}
			else if(temp_buff.data.getKind2()==44)
			{
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.jydk += (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.jydk = this.jydk+ (int)(this.jydk*temp_buff.GetAddAttrubuit());
				}
			}
			else if(temp_buff.data.getKind2()==45)
			{
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.dsdk += (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.dsdk = this.dsdk+ (int)(this.dsdk*temp_buff.GetAddAttrubuit());
				}
			}
			else if(temp_buff.data.getKind2()==46)
			{
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.fmdk += (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.fmdk = this.fmdk+ (int)(this.fmdk*temp_buff.GetAddAttrubuit());
				}
			}
			else if(temp_buff.data.getKind2()==47)
			{
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.bjdk += (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.bjdk = this.bjdk+ (int)(this.bjdk*temp_buff.GetAddAttrubuit());
				}
			}
			else if(temp_buff.data.getKind2()==48)
			{
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.defdamage += (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.defdamage = this.defdamage+ (int)(this.defdamage*temp_buff.GetAddAttrubuit());
				}
			}
			else if(temp_buff.data.getKind2()==53)
			{
				if(temp_buff.GetAddAttrubuitType() == 0||temp_buff.GetAddAttrubuitType() == 2)
				{
					this.nu += (int)temp_buff.GetAddAttrubuit();
				}else
				{
					this.nu = this.nu+ (int)(this.nu*temp_buff.GetAddAttrubuit());
				}
			}
		}
		
		if(!isEnemy){
			if(player_basicInfo!=null)
			{
				// AddOtherInfo adds agility to crit after the buffs, on a crt freshly copied from
				// basicValue, so the bonus does not accumulate across calls.
				AddOtherInfo();
				isPKScore = false;
				// PK scaling comes after the buffs, so it also scales buffed attack and HP.
				CalculatePKInfo(player_manager);

				// Refilling only on a level change keeps current HP and SP across ordinary
				// recomputes.
				if(lvup){
					Current_hp = actormax_hp;
					Current_sp = actormax_sp;
				}
				
			}
		}
		else{
			
			// Enemies rescale max HP/SP from the unscaled data values on every recompute. HP/SP
			// are refilled to max only on a level change (lvup).
			if(enemy_basicInfo!=null)
			{
				CalculateEnemyMaxHp();
				CalculateEnemyMaxSp();
				if(lvup){
					Current_hp = getActormax_hp();
					Current_sp = getActormax_sp();
				}
				AddOtherInfo();//敌人身上没有珍宝，所以怒气反馈需要这里添加
				CalculateEnemyNormalDamage();
			}
		}
		// Needs either player or enemy info, since CalculateNormalDamage reads the shared
		// coefficients.
		if(player_basicInfo!=null || enemy_basicInfo!=null)
		{
			// current_damage uses a fresh 0–99 roll on each recompute, so it is one sample, not an
			// average.
			this.current_damage = CalculateNormalDamage(null);
		}
		// In networked modes the server's max SP always overrides the computed one; its max HP
		// does so only when it is non-zero.
		if(BattleZoneManager.getInstants().isServerMode!=0&&actor_basic.battleInfo!=null)
		{
			actormax_sp = actor_basic.battleInfo.netWorkMaxMp;
			if(actor_basic.battleInfo.netWorkMaxhp!=0)
			{
				actormax_hp = actor_basic.battleInfo.netWorkMaxhp;
			}
		}
	}
	
	/// <summary>
	/// Converts agility into crit: crt += min × xishu06 / xishu01.
	/// </summary>
	public void AddOtherInfo()
	{
		this.crt += min*Const.fight_damage_xishu06/Const.fight_damage_xishu01;
	}
	//根据基本属性进行初始化，一般用于玩家状态发生改变，升级或者穿戴装备
	private void copyForm(Z_Player_basicInfo basicInfo)
	{
		this.power = basicInfo.getPower();
		this.str = basicInfo.getStr();
		this.intt = basicInfo.getIntt();
		this.min = basicInfo.getMin();
		this.vit = basicInfo.getVit();
		this.actormax_hp = basicInfo.getActormax_hp();
		this.actormax_sp = basicInfo.getActormax_sp();
		this.spa1 = basicInfo.getSpa1();
		this.hit = basicInfo.getHit();
		this.flee = basicInfo.getFlee();
		// Speeds are multiplied by 5000 while copying.
		this.speed1 = 5000*basicInfo.getSpeed1();
		this.speed2 = 5000*basicInfo.getSpeed2();
		this.speed3 = 5000*basicInfo.getSpeed3();
		this.crt = basicInfo.getCrt();
		this.crt1 = basicInfo.getCrt1();
		this.spa2 = basicInfo.getSpa2();
		this.weight = basicInfo.getWeight();
		this.extent = basicInfo.getExtent();
		this.team = basicInfo.getTeam();
		this.addhp = basicInfo.getAddhp();
		this.addSp = basicInfo.getAddSp();
		this.atk1 = basicInfo.getAtk1();
		this.atk2 = basicInfo.getAtk2();
		this.mdef = basicInfo.getMdef();
		this.def = basicInfo.getDef();
		this.nu = basicInfo.getNu();
		this.turedef = basicInfo.getTuredef();
		this.turedamage = basicInfo.getTuredamage();
		this.defdamage = basicInfo.getDefdamage();
		this.wsdef = basicInfo.getWsdef();
		this.xixue = basicInfo.getXixue();
		this.fantan = basicInfo.getFantan();
		this.jydk = basicInfo.getJydk();
		this.dsdk = basicInfo.getDsdk();
		this.fmdk = basicInfo.getFmdk();
		this.bjdk = basicInfo.getBjdk();
	}
	
	/// <summary>
	/// Packs the stat fields into an SFSObject under their field names. Current HP/SP, the
	/// coefficient lists, the equipment lists and the percentage accumulators are not included.
	/// SetAttributeFromSFSCopy reads back the same keys and copies speeds raw, without the 5000
	/// factor.
	/// </summary>
	public ISFSObject getAttributeSFSCopy()
	{
		ISFSObject attCopy = new SFSObject();
		attCopy.PutFloat("power",this.power);
		attCopy.PutFloat("actormax_hp",this.actormax_hp);
		attCopy.PutFloat("actormax_sp",this.actormax_sp);
		attCopy.PutInt("str",this.str);
		attCopy.PutInt("intt",this.intt);
		attCopy.PutInt("min",this.min);
		attCopy.PutInt("vit",this.vit);
		attCopy.PutFloat("spa1",this.spa1);
		attCopy.PutFloat("hit",this.hit);
		attCopy.PutFloat("flee",this.flee);
		attCopy.PutFloat("speed1",this.speed1);
		attCopy.PutFloat("speed2",this.speed2);
		attCopy.PutFloat("speed3",this.speed3);
		attCopy.PutFloat("crt",this.crt);
		attCopy.PutFloat("crt1",this.crt1);
		attCopy.PutFloat("spa2",this.spa2);
		attCopy.PutFloat("weight",this.weight);
		attCopy.PutFloat("extent",this.extent);
		attCopy.PutFloat("team",this.team);
		attCopy.PutFloat("addhp",this.addhp);
		attCopy.PutFloat("addSp",this.addSp);
		attCopy.PutFloat("atk1",this.atk1);
		attCopy.PutFloat("atk2",this.atk2);
		attCopy.PutInt("mdef",this.mdef);
		attCopy.PutInt("def",this.def);
		attCopy.PutFloat("nu",this.nu);
		attCopy.PutInt("turedef",this.turedef);
		attCopy.PutInt("turedamage",this.turedamage);
		attCopy.PutFloat("defdamage",this.defdamage);
		attCopy.PutInt("wsdef",this.wsdef);
		attCopy.PutInt("xixue",this.xixue);
		attCopy.PutInt("fantan",this.fantan);
		attCopy.PutInt("jydk",this.jydk);
		attCopy.PutInt("dsdk",this.dsdk);
		attCopy.PutInt("fmdk",this.fmdk);
		attCopy.PutInt("bjdk",this.bjdk);
		

		return attCopy;
	}
	public void SetAttributeFromSFSCopy(ISFSObject attCopy)
	{
		// A null object leaves every field unchanged.
		if(attCopy == null)
			return;
		this.power = attCopy.GetFloat("power");
		this.actormax_hp = attCopy.GetFloat("actormax_hp");
		this.actormax_sp = attCopy.GetFloat("actormax_sp");
		this.str = attCopy.GetInt("str");
		this.intt = attCopy.GetInt("intt");
		this.min = attCopy.GetInt("min");
		this.vit = attCopy.GetInt("vit");
		this.spa1 = attCopy.GetFloat("spa1");
		this.hit = attCopy.GetFloat("hit");
		this.flee = attCopy.GetFloat("flee");
		this.speed1 = attCopy.GetFloat("speed1");
		this.speed2 = attCopy.GetFloat("speed2");
		this.speed3 = attCopy.GetFloat("speed3");
		this.crt = attCopy.GetFloat("crt");
		this.crt1 = attCopy.GetFloat("crt1");
		this.spa2 = attCopy.GetFloat("spa2");
		this.weight = attCopy.GetFloat("weight");
		this.extent = attCopy.GetFloat("extent");
		this.team = attCopy.GetFloat("team");
		this.addhp = attCopy.GetFloat("addhp");
		this.addSp = attCopy.GetFloat("addSp");
		this.atk1 = attCopy.GetFloat("atk1");
		this.atk2 = attCopy.GetFloat("atk2");
		this.mdef = attCopy.GetInt("mdef");
		this.def = attCopy.GetInt("def");
		this.nu = attCopy.GetFloat("nu");
		this.turedef = attCopy.GetInt("turedef");
		this.turedamage = attCopy.GetInt("turedamage");
		this.defdamage = attCopy.GetFloat("defdamage");
		this.wsdef = attCopy.GetInt("wsdef");
		this.xixue = attCopy.GetInt("xixue");
		this.fantan = attCopy.GetInt("fantan");
		this.jydk = attCopy.GetInt("jydk");
		this.dsdk = attCopy.GetInt("dsdk");
		this.fmdk = attCopy.GetInt("fmdk");
		this.bjdk = attCopy.GetInt("bjdk");
	}
	/// <summary>
	/// Copies stats from another instance, which at its call site in this class is basicValue.
	/// Speeds are read through getSpeed1–3, which already apply Const.fight_damage_xishu04, and are
	/// then multiplied by 5000.
	/// </summary>
	private void copyForm(RENLETEC_BattleValue_Manager basicInfo)
	{
		if(basicInfo == null)
			return;
		this.power = basicInfo.getPower();
		this.str = basicInfo.getStr();
		this.intt = basicInfo.getIntt();
		this.min = basicInfo.getMin();
		this.vit = basicInfo.getVit();
		this.actormax_hp = basicInfo.getActormax_hp();
		this.actormax_sp = basicInfo.getActormax_sp();
		this.spa1 = basicInfo.getSpa1();
		this.hit = basicInfo.getHit();
		this.flee = basicInfo.getFlee();
		this.speed1 = 5000*basicInfo.getSpeed1();
		this.speed2 = 5000*basicInfo.getSpeed2();
		this.speed3 = 5000*basicInfo.getSpeed3();
		this.crt = basicInfo.getCrt();
		this.crt1 = basicInfo.getCrt1();
		this.spa2 = basicInfo.getSpa2();
		this.weight = basicInfo.getWeight();
		this.extent = basicInfo.getExtent();
		this.team = basicInfo.getTeam();
		this.addhp = basicInfo.getAddhp();
		this.addSp = basicInfo.getAddSp();
		this.atk1 = basicInfo.getAtk1();
		this.atk2 = basicInfo.getAtk2();
		this.mdef = basicInfo.getMdef();
		this.def = basicInfo.getDef();
		this.nu = basicInfo.getNu();
		this.turedef = basicInfo.getTuredef();
		this.turedamage = basicInfo.getTuredamage();
		this.defdamage = basicInfo.getDefdamage();
		this.wsdef = basicInfo.getWsdef();
		this.xixue = basicInfo.getXixue();
		this.fantan = basicInfo.getFantan();
		this.jydk = basicInfo.getJydk();
		this.dsdk = basicInfo.getDsdk();
		this.fmdk = basicInfo.getFmdk();
		this.bjdk = basicInfo.getBjdk();

		// The equipment lists are shared by reference, so clearing them on the source also empties
		// them here.
		this.Equips_list = basicInfo.Equips_list;
		this.Clothes_list = basicInfo.Clothes_list;
	}
	//添加装备属性
	private void AddEquipsInfo(Z_Player_Manager player,itemObject temp_equip_item)
	{
		// Both slot lists are rebuilt from scratch.
		this.Equips_list.Clear();
		this.Clothes_list.Clear();
		// Without item info the lists stay empty and no equipment stats are added.
		if(player.getPlayer_ItemInfo() ==null)
		{
			return;
		}
		// Reset before summing so CalculatePKInfo sees only the current equipment's attack.
		temp_equip_add_atk1 = 0;
		temp_equip_add_atk2 = 0;
		// Slots 0–10 go to Equips_list and 11–21 to Clothes_list, one entry per slot, with null
		// for empty slots or items that do not resolve. List position therefore tracks slot
		// number: slot 13 is Clothes_list[2]. Slots past 21 still add stats but appear in neither
		// list.
		string[] equip_str_id = player_basicInfo.getEquip();
		ArrayList equip_io_list = new ArrayList();
		for(int i = 0;i<equip_str_id.Length;i++)
		{
			if(!string.IsNullOrEmpty(equip_str_id[i]))
			{
				
				// A temp_equip_item with the same propID replaces the looked-up item.
				itemObject equip_item = player.getPlayer_ItemInfo().GetItemObjectByPropID(equip_str_id[i]);

				//武器穿戴这里重新取自动穿戴的装备
				if(temp_equip_item !=null&&temp_equip_item.propID.Equals(equip_str_id[i]))
				{
					equip_item = temp_equip_item;
				}
				if(i >= 0 && i <= 10){
					this.Equips_list.Add(equip_item);
				}
				else if(i >= 11 && i <= 21){
					this.Clothes_list.Add(equip_item);
				}
				
				if(equip_item ==null)
				{
					continue;
				}
				Z_Equip equip = (Z_Equip)equip_item.Item;
				// Calling init with the item's star and enchant levels prepares end_equip_info,
				// which AddOneEquip reads.
				equip.init(equip_item.nStar,equip_item.nEnchantRate,null);
				
				AddOneEquip(equip);
				// Only resolved items reach the set, enhancement and set-ability passes.
				equip_io_list.Add(equip_item);
			}else{
				if(i >= 0 && i <= 10){
					this.Equips_list.Add(null);
				}
				else if(i >= 11 && i <= 21){
					this.Clothes_list.Add(null);
				}
			}
		}
		//计算套装属性
		AddEquipTaoInfo(equip_io_list);
		//魔铁装备
		AddMoTieInfo(equip_io_list);
		//奥义集功能
		AddAoYiInfo(equip_io_list);
	}
	//魔铁装备
	public void AddMoTieInfo(ArrayList equip_io_list)
	{
		// An enhancement counts only when its id is non-zero, its attribute string is not empty
		// and its remaining time is above 0.
		for(int i = 0; i < equip_io_list.Count; i++)
		{
			itemObject equip_io = (itemObject)equip_io_list[i];
			Z_Equip equip = (Z_Equip)equip_io.Item;
			if(equip.motie_item_id != 0)
			{
				string atts = equip.GetMoTieInfo();
				if(!string.IsNullOrEmpty(atts))
				{
					int last_time = equip.GetMoTieLastTime();
					if(last_time > 0)
					{
						AddInfoByStr(atts);
					}
				}
			}
		}
	}
	//添加奥义功能
	public void AddAoYiInfo(ArrayList equip_io_list)
	{
		// All set-ability totals restart at zero, so a rebuild drops values from items no longer
		// worn.
		aoyi_ren_scoreP = 0;
		aoyi_di_scoreP = 0;
		aoyi_tian_scoreP = 0;
		more_damage_jingying_enemy = 0;
		more_damage_boss_enemy = 0;
		// jihuo_type is cleared on every item before any activation check.
		for(int i = 0; i < equip_io_list.Count; i++)
		{
			itemObject equip_io = (itemObject)equip_io_list[i];
			Z_Equip equip = (Z_Equip)equip_io.Item;
			equip.jihuo_type = 0;
		}
		for(int i = 0; i < equip_io_list.Count; i++)
		{
			itemObject equip_io = (itemObject)equip_io_list[i];
			Z_Equip equip = (Z_Equip)equip_io.Item;
			if(equip.aoyi_tao_id != 0)
			{
				string atts = equip.GetAoYiInfo();
				// Each piece's own set-ability attributes apply whether or not its set is active.
				AddInfoByStr(atts);
				if(equip.isAoYiJiHuo(equip_io_list))
				{
					TaoInfo taoInfo = equip.GetAoYiTaoInfo();
					//taotype  1、攻防生命力魔中属性
					if(taoInfo.getType() == 1 || taoInfo.getType() == 7)
					{
						int attr_index = 0;
						int add_num = 0;
						attr_index = (int)taoInfo.getValue1();
						// Set bonuses are split across the pieces: value2 of 300 with a 3-piece
						// condition adds 100 per active piece, 300 for the full set. Integer
						// division drops remainders.
						add_num = (int)taoInfo.getValue2()/taoInfo.tz.getTaocondition1();
						AddEquipTaoBaseAttr(taoInfo.getType(),attr_index,add_num);
					}
					else if(taoInfo.getType() == 9)//特性
					{
						//额外伤害
						//attribute_index:1是对囚犯/精英
						//			value1*value2*0.01
						//			attribute_index:2是对BOSS 
						int attr3 = (int)taoInfo.getValue1();
						// Type 9 adds extra damage against elites (value1 of 1) or bosses (value1
						// of 2). A value2 of 0.6 over 3 pieces adds (int)(60/3) = 20 per piece;
						// MoreDamageToEnemy reads the totals.
						int attr4 = (int)(taoInfo.getValue2()*100/taoInfo.tz.getTaocondition1());
						if(attr3==1){
							more_damage_jingying_enemy += attr4;
						}else if(attr3==2){
							more_damage_boss_enemy += attr4;
						}
					}
					// The score bonus per active piece is 2, 5 or 7 divided by the piece count, so
					// a full set adds 2, 5 or 7 percent.
					if(taoInfo.tz.getTiandiren()==1)
					{
						aoyi_ren_scoreP+=2f/taoInfo.tz.getTaocondition1();
					}
					else if(taoInfo.tz.getTiandiren()==2)
					{
						aoyi_di_scoreP+=5f/taoInfo.tz.getTaocondition1();
					}
					else if(taoInfo.tz.getTiandiren()==3)
					{
						aoyi_tian_scoreP+=7f/taoInfo.tz.getTaocondition1();
					}
				}
			}
		}
	}
	//计算装备套装
	public void AddEquipTaoInfo(ArrayList equip_io_list)
	{
		// Only records the active sets; the set attributes themselves are added by AddAoYiInfo.
		GetTaoInfo(equip_io_list);
	}
	/// <summary>
	/// For type 1, indexes 1–17 map the same way as the first 17 codes of AddVipBaseInfo; type 7
	/// covers crit, speeds, hit, flee and rage. Other types or indexes add nothing.
	/// </summary>
	public void AddEquipTaoBaseAttr(int type,int attr_index,int add_valu)
	{
		if(type == 1)//taotype  1、攻防生命力魔中属性
		{
			if(attr_index == 1)
			{
				atk1 += add_valu;
				atk2 += add_valu;
			}
			else if(attr_index == 2)
			{
				def += add_valu;
			}
			else if(attr_index == 3)
			{
				actormax_hp += add_valu;
			}
			else if(attr_index == 4)
			{
				actormax_sp += add_valu;
			}
			else if(attr_index == 5)
			{
				str += add_valu;
			}
			else if(attr_index == 6)
			{
				intt += add_valu;
			}
			else if(attr_index == 7)
			{
				min += add_valu;
			}
			else if(attr_index == 8)
			{
				vit += add_valu;
			}
			else if(attr_index == 9)
			{
				mdef += add_valu;
			}
			else if(attr_index == 10)
			{
				addhp += add_valu;
			}
			else if(attr_index == 11)
			{
				addSp += add_valu;
			}
			else if(attr_index == 12)
			{
				turedef += add_valu;
			}
			else if(attr_index == 13)
			{
				turedamage += add_valu;
			}
			else if(attr_index == 14)
			{
				defdamage += add_valu;
			}
			else if(attr_index == 15)
			{
				wsdef += add_valu;
			}
			else if(attr_index == 16)
			{
				spa2 += add_valu;
			}
			else if(attr_index == 17)
			{
				spa1 += add_valu;
			}
		}
		else if(type == 7)//taotype  7、攻速暴击命中闪避气力
		{
			if(attr_index == 1)
			{
				crt1 += add_valu;
			}
			else if(attr_index == 2)
			{
				crt += add_valu;
			}
			else if(attr_index == 3)
			{
				speed1 += add_valu;
			}
			else if(attr_index == 4)
			{
				speed2 += add_valu;
			}
			else if(attr_index == 5)
			{
				hit += add_valu;
			}
			else if(attr_index == 6)
			{
				flee += add_valu;
			}
			else if(attr_index == 7)
			{
				nu += add_valu;
			}
		}
	}
	public void GetTaoInfo(ArrayList equip_io_list)
	{

		// Counts the active pieces per set id. A TaoInfo is registered for each set with at least
		// two pieces that also meets its required count, except sets whose first attribute is "0".
		System.Collections.Hashtable equip_count_list = GetTaoInfoTable(equip_io_list);
		// Cleared first so only sets worn now are registered.
		equip_tao_info.ClearTaoInfo();
		foreach(int aoyi_tao_id in equip_count_list.Keys)
		{
			int taoNum = (int)equip_count_list[aoyi_tao_id];
			if(taoNum>1){
				Taozhuang taozhuangInfo = TaozhuangControl.getInstance ().GetDataByID(aoyi_tao_id);
				if(taoNum>=taozhuangInfo.getTaocondition1())
				{
					if(taozhuangInfo.getTaoshuxing1().Equals("0"))
					{
						continue;
					}
					TaoInfo taoInfo = new TaoInfo();
					taoInfo.Init(taozhuangInfo);
					//当前套装信息有效
					equip_tao_info.AddTaoInfo(taoInfo);
				}
			}
		}
	}
	
	public System.Collections.Hashtable GetTaoInfoTable(ArrayList equip_io_list)
	{
		// Keys are set ids and values are counts of activated pieces; pieces that are not
		// activated do not count.
		System.Collections.Hashtable equip_count_list = new System.Collections.Hashtable();
		//计算是否激活装备属性
		for(int i = 0; i < equip_io_list.Count; i++)
		{
			itemObject equip_io = (itemObject)equip_io_list[i];
			Z_Equip equip = (Z_Equip)equip_io.Item;
			equip.jihuo_type = 0;
		}
		for(int i = 0; i < equip_io_list.Count; i++)
		{
			itemObject equip_io = (itemObject)equip_io_list[i];
			Z_Equip equip = (Z_Equip)equip_io.Item;
			if(equip.isAoYiJiHuo(equip_io_list))
			{
				TaoInfo taoInfo = equip.GetAoYiTaoInfo();
				//记录奥义装备集合
				if(equip_count_list.ContainsKey(equip.aoyi_tao_id))
				{
					int count = (int)equip_count_list[equip.aoyi_tao_id];
					count ++;
					equip_count_list[equip.aoyi_tao_id] = count;
				}
				else
				{
					equip_count_list.Add(equip.aoyi_tao_id,1);
				}
			}
		}
		return equip_count_list;
	}
	
	private void AddOneEquip(Z_Equip equip)
	{
		// Only positive fields are added, so negative values in end_equip_info are ignored;
		// integer stats are truncated from float.
		Z_End_Equip temp = equip.end_equip_info;

		if(temp.atk1>0)
		{
			this.atk1 += temp.atk1;
			this.temp_equip_add_atk1 += temp.atk1;
		}
		if(temp.atk2>0)
		{
			this.atk2 += temp.atk2;
			temp_equip_add_atk2 += temp.atk2;
		}
		if(temp.crt1>0)
		{
			this.crt1 += temp.crt1;
		}
		if(temp.def>0){
			this.def +=(int)temp.def;
		}
		if(temp.hpadd>0){
			this.actormax_hp +=(int)temp.hpadd;
		}
		if(temp.spadd>0){
			this.actormax_sp +=(int)temp.spadd;
		}
		if(temp.speed2>0){
			this.speed2 +=temp.speed2;
		}
		if(temp.speed1>0){
			this.speed1 +=temp.speed1;
		}
		
		if(temp.str>0)
			this.str +=(int)temp.str;
		if(temp.intt>0)
			this.intt +=(int)temp.intt;
		if(temp.mind>0)
			this.min +=(int)temp.mind;
		if(temp.vit>0)
			this.vit +=(int)temp.vit;
		if(temp.mdef>0)
			this.mdef +=(int)temp.mdef;
		if(temp.addhp>0)
			this.addhp +=temp.addhp;
		if(temp.addsp>0)
			this.addSp +=temp.addsp;
		if(temp.nu>0)
			this.nu +=temp.nu;
		if(temp.truedef>0)
			this.turedef +=(int)temp.truedef;
		if(temp.truedamage>0)
			this.turedamage +=(int)temp.truedamage;
		if(temp.defdamage>0)
			this.defdamage +=temp.defdamage;
		if(temp.wsdef>0)
			this.wsdef +=(int)temp.wsdef;
		if(temp.speed3>0)
			this.speed3 +=temp.speed3;
		if(temp.spa2>0)
			this.spa2 +=temp.spa2;
		if(temp.spa1>0)
			this.spa1 +=temp.spa1;
		if(temp.crt>0)
			this.crt +=temp.crt;
		if(temp.hit>0)
			this.hit +=temp.hit;
		if(temp.flee>0)
			this.flee +=temp.flee;
		if(equip.Groove_Soul_Array.Count >0)
		{
		}
	}
	
	//计算精元中的信息实时将基本属性改变
	private void AddJingjieInfo(Z_Player_Manager player)
	{

		// PK modes are server mode 3, or mode 0 with subState 15, 16 or 17; there the realm bonus
		// is halved. AddPulseInfo and CalculatePKInfo use the same test.
		if(BattleZoneManager.getInstants().isServerMode == 3||(BattleZoneManager.getInstants().isServerMode == 0&&(BattleZoneManager.getInstants().subState ==
			15||BattleZoneManager.getInstants().subState ==
			16||BattleZoneManager.getInstants().subState ==
			17)))
		{
			pk_jingjie_add_per = 0.5f;
		}else{
			pk_jingjie_add_per = 1;
		}

		for(int i=0;i<player.getJingjieManager().jingyuans.Length;i++)
		{
			Z_Jingjie_yuan jy = player.getJingjieManager().jingyuans[i];
			if(jy!=null)
			{
				// Points in a realm element are capped at its data maximum before scaling.
				int num = jy.getOnnum();
				if(num>jy.GetExp_Data().getMax())
				{
					//做最大值的控制
					num = jy.GetExp_Data().getMax();
				}
				// Each stat is truncated separately: 20 points at rate 1.5, halved, gives 15 to
				// each primary stat.
				this.str += (int)(num*jy.GetExp_Data().getFourrate()*pk_jingjie_add_per);
				this.intt += (int)(num*jy.GetExp_Data().getFourrate()*pk_jingjie_add_per);
				this.min += (int)(num*jy.GetExp_Data().getFourrate()*pk_jingjie_add_per);
				this.vit += (int)(num*jy.GetExp_Data().getFourrate()*pk_jingjie_add_per);
				this.turedamage += (int)(num*jy.GetExp_Data().getTuredamage()*pk_jingjie_add_per);
				this.wsdef += (int)(num*jy.GetExp_Data().getWsdef()*pk_jingjie_add_per);
				this.actormax_hp += (int)(num*jy.GetExp_Data().getHpadd()*pk_jingjie_add_per);
				this.defdamage += (int)(num*jy.GetExp_Data().getDefdamage()*pk_jingjie_add_per);
				this.nu += (int)(num*jy.GetExp_Data().getNu()*pk_jingjie_add_per);
			}
		}
	}
	//添加穴脉信息
	private void AddPulseInfo(Z_Player_Manager player)
	{
		
		if(BattleZoneManager.getInstants().isServerMode == 3||(BattleZoneManager.getInstants().isServerMode == 0&&(BattleZoneManager.getInstants().subState ==
			15||BattleZoneManager.getInstants().subState ==
			16||BattleZoneManager.getInstants().subState ==
			17)))
		{
			pk_jingmai_add_per = 0.5f;
		}
		else{
			pk_jingmai_add_per = 1;
		}

		// The multiplier is set even when there is no acupoint data.
		if(player.getGAcupointDynamicDataControl() == null){
			return;
		}
		// Read by fixed index, so the array needs at least 30 entries. Indexes 2, 10, 18, 19 and
		// 20 are not read here.
		int[] attrs = player.getGAcupointDynamicDataControl().GetTotalAttributs();
		this.atk1 += (int)(attrs[0]*pk_jingmai_add_per);
		this.atk2 += (int)(attrs[0]*pk_jingmai_add_per);
		this.def += (int)(attrs[1]*pk_jingmai_add_per);
		this.actormax_hp += (int)(attrs[3]*pk_jingmai_add_per);
		this.actormax_sp += (int)(attrs[4]*pk_jingmai_add_per);
		this.str += (int)(attrs[5]*pk_jingmai_add_per);
		this.intt += (int)(attrs[6]*pk_jingmai_add_per);
		this.min += (int)(attrs[7]*pk_jingmai_add_per);
		this.vit += (int)(attrs[8]*pk_jingmai_add_per);
		this.mdef += (int)(attrs[9]*pk_jingmai_add_per);
		this.addhp += (int)(attrs[11]*pk_jingmai_add_per);
		this.addSp += (int)(attrs[12]*pk_jingmai_add_per);
		this.nu += (int)(attrs[13]*pk_jingmai_add_per);
		this.turedef += (int)(attrs[14]*pk_jingmai_add_per);
		this.turedamage += (int)(attrs[15]*pk_jingmai_add_per);
		this.defdamage += (int)(attrs[16]*pk_jingmai_add_per);
		this.wsdef += (int)(attrs[17]*pk_jingmai_add_per);
		this.speed1 += (int)(attrs[21]*pk_jingmai_add_per);
		this.speed2 += (int)(attrs[22]*pk_jingmai_add_per);
		this.speed3 += (int)(attrs[23]*pk_jingmai_add_per);
		this.spa2 += (int)(attrs[24]*pk_jingmai_add_per);
		this.spa1 += (int)(attrs[25]*pk_jingmai_add_per);
		this.crt += (int)(attrs[26]*pk_jingmai_add_per);
		this.crt1 += (int)(attrs[27]*pk_jingmai_add_per);
		this.hit += (int)(attrs[28]*pk_jingmai_add_per);
		this.flee += (int)(attrs[29]*pk_jingmai_add_per);
		
	}
	//添加斗士信息
	public void AddDoushiInfo(Z_Player_Manager player)
	{
		//1、携带了斗士的情况下，（计算斗士产生的属性加成）
		Z_Player_DouShiManager doushi_manager = player.getPlayerDoushiManager();
		// The data is triples of (index, attribute, value), so its length must be a multiple of
		// three. A list of one element or none is skipped. Attribute codes 0–24 match
		// AddInfoByStr.
		if(doushi_manager!=null)
		{
			string add_attr = doushi_manager.GetAddInfos();
			int[] add_attr_list = Z_Tools.SplitStringToIntArray(add_attr);
			if(add_attr_list.Length <=1)
			{
				return;
			}
			for(int i = 0;i<add_attr_list.Length;i+=3)
			{
				int doushi_index = add_attr_list[i];
				int attr_index = add_attr_list[i+1];
				int add_num = add_attr_list[i+2];
				if(attr_index == 0)
				{
					this.atk1 += add_num;
					this.atk2 += add_num;
				}
				else if(attr_index == 1)
				{
					this.crt1 += add_num;
				}
				else if(attr_index == 2)
				{
					this.def += add_num;
				}
				else if(attr_index == 3)
				{
					this.actormax_hp += add_num;
				}
				else if(attr_index == 4)
				{
					this.actormax_sp += add_num;
				}
				else if(attr_index == 5)
				{
					this.speed2 += add_num;
				}
				else if(attr_index == 6)
				{
					this.speed1 += add_num;
				}
				else if(attr_index == 7)
				{
					this.str += add_num;
				}
				else if(attr_index == 8)
				{
					this.intt += add_num;
				}
				else if(attr_index == 9)
				{
					this.min += add_num;
				}
				else if(attr_index == 10)
				{
					this.vit += add_num;
				}
				else if(attr_index == 11)
				{
					this.mdef += add_num;
				}
				else if(attr_index == 12)
				{
					this.addhp += add_num;
				}
				else if(attr_index == 13)
				{
					this.addSp += add_num;
				}
				else if(attr_index == 14)
				{
					this.nu += add_num;
				}
				else if(attr_index == 15)
				{
					this.turedef+= add_num;
				}
				else if(attr_index == 16)
				{
					this.turedamage += add_num;
				}
				else if(attr_index == 17)
				{
					this.defdamage += add_num;
				}
				else if(attr_index == 18)
				{
					this.wsdef += add_num;
				}
				else if(attr_index == 19)
				{
					this.speed3 += add_num;
				}
				else if(attr_index == 20)
				{
					this.spa2 += add_num;
				}
				else if(attr_index == 21)
				{
					this.spa1 += add_num;
				}
				else if(attr_index == 22)
				{
					this.crt += add_num;
				}
				else if(attr_index == 23)
				{
					this.hit += add_num;
				}
				else if(attr_index == 24)
				{
					this.flee += add_num;
				}
			}
		}
	}
	public void AddZhuanZhiInfo(Z_Player_Manager player)
	{
		int zhuanzhi_num = player.getPlayeInfo().getZhuanzhi_num();
		if(zhuanzhi_num>0)
		{
			// Applies every breakthrough step from 1 up to the current count, so 3 breakthroughs
			// add the data of ids 1, 2 and 3.
			for(int i = 1; i <zhuanzhi_num+1; i ++)
			{
				Tupo_Data zhuanzhi_data = Tupo_Data_Control.getInstance().getDataByID(i);
				if(zhuanzhi_data!=null)
				{
					AddInfoByStr(zhuanzhi_data.getNengli());
				}
			}
		}
	}
	//添加称号信息
	public void AddChengHaoInfo(Z_Player_Manager player)
	{
		Z_ChengHaoManager chm = player.GetChengHaoManager();
		if(chm==null)
		{
			return ;
		}
		List<Z_ChengHaoInfo> chz_list = chm.chenghao_infos;//称号集合
		for(int i = 0;i<chz_list.Count;i++)
		{
			Z_ChengHaoInfo chz = chz_list[i];
			// Titles with state 1 give their collection bonus; equipped titles also add their
			// equip bonus.
			if(chz.getState() == 1)
			{
				ChenghaoData chdata  = ChenghaoDataControl.getInstance().getChengHaoByID(chz.getChenghao_id());
				AddInfoByStr(chdata.getSouji());
				if(chz.getIs_equip() == 1)
				{
					AddInfoByStr(chdata.getZhuangbei());
				}
			}
		}
	}
	public void AddVipInfo(Z_Player_Manager player_manager)
	{
		int vip_num = player_manager.GetVIPManager().GetVipNum();
		Vip vipData = VipControl.getInstance().getVipByVipNum(vip_num);
		if(vipData!=null)
		{
			int[] add_attrb = Z_Tools.SplitStringToIntArray(vipData.getMingxing());
			// The first element gates the bonus. The rest are (attribute, value) pairs starting at
			// index 1, so the array length must be odd.
			if(add_attrb[0]>0)
			{
				for(int j=1;j<add_attrb.Length;j += 2)
				{
					int attrb_index = add_attrb[j];
					int attrb_add = add_attrb[j+1];
					AddVipBaseInfo(attrb_index,attrb_add);
				}
			}
		}
	}
	/// <summary>
	/// Codes here start at 1 and do not match AddInfoByStr: 1 is attack here but crit damage there,
	/// and 5 is strength here but speed2 there. Unknown codes are ignored.
	/// </summary>
	public void AddVipBaseInfo(int attr_index,int add_valu)
	{
		if(attr_index == 1)
		{
			atk1 += add_valu;
			atk2 += add_valu;
		}
		else if(attr_index == 2)
		{
			def += add_valu;
		}
		else if(attr_index == 3)
		{
			actormax_hp += add_valu;
		}
		else if(attr_index == 4)
		{
			actormax_sp += add_valu;
		}
		else if(attr_index == 5)
		{
			str += add_valu;
		}
		else if(attr_index == 6)
		{
			intt += add_valu;
		}
		else if(attr_index == 7)
		{
			min += add_valu;
		}
		else if(attr_index == 8)
		{
			vit += add_valu;
		}
		else if(attr_index == 9)
		{
			mdef += add_valu;
		}
		else if(attr_index == 10)
		{
			addhp += add_valu;
		}
		else if(attr_index == 11)
		{
			addSp += add_valu;
		}
		else if(attr_index == 12)
		{
			turedef += add_valu;
		}
		else if(attr_index == 13)
		{
			turedamage += add_valu;
		}
		else if(attr_index == 14)
		{
			defdamage += add_valu;
		}
		else if(attr_index == 15)
		{
			wsdef += add_valu;
		}
		else if(attr_index == 16)
		{
			spa2 += add_valu;
		}
		else if(attr_index == 17)
		{
			spa1 += add_valu;
		}
		else if(attr_index == 18)
		{
			crt1 += add_valu;
		}
		else if(attr_index == 19)
		{
			crt += add_valu;
		}
		else if(attr_index == 20)
		{
			speed1 += add_valu;
		}
		else if(attr_index == 21)
		{
			speed2 += add_valu;
		}
		else if(attr_index == 22)
		{
			hit += add_valu;
		}
		else if(attr_index == 23)
		{
			flee += add_valu;
		}
		else if(attr_index == 24)
		{
			nu += add_valu;
		}
	}
	public void AddInfoByStr(string info_str)
	{
		
		// The string is read as pairs of (code, value), so it must split into an even count. Codes
		// 0–24 add flat stats, 900–905 raise the percentage accumulators, and other codes are
		// ignored.
		int[] add_attr_list = Z_Tools.SplitStringToIntArray(info_str);
		for(int i = 0;i<add_attr_list.Length;i+=2)
		{
			int attr_index = add_attr_list[i];
			int add_num = add_attr_list[i+1];
			if(attr_index == 0)
			{
				this.atk1 += add_num;
				this.atk2 += add_num;
			}
			else if(attr_index == 1)
			{
				this.crt1 += add_num;
			}
			else if(attr_index == 2)
			{
				this.def += add_num;
			}
			else if(attr_index == 3)
			{
				this.actormax_hp += add_num;
			}
			else if(attr_index == 4)
			{
				this.actormax_sp += add_num;
			}
			else if(attr_index == 5)
			{
				this.speed2 += add_num;
			}
			else if(attr_index == 6)
			{
				this.speed1 += add_num;
			}
			else if(attr_index == 7)
			{
				this.str += add_num;
			}
			else if(attr_index == 8)
			{
				this.intt += add_num;
			}
			else if(attr_index == 9)
			{
				this.min += add_num;
			}
			else if(attr_index == 10)
			{
				this.vit += add_num;
			}
			else if(attr_index == 11)
			{
				this.mdef += add_num;
			}
			else if(attr_index == 12)
			{
				this.addhp += add_num;
			}
			else if(attr_index == 13)
			{
				this.addSp += add_num;
			}
			else if(attr_index == 14)
			{
				this.nu += add_num;
			}
			else if(attr_index == 15)
			{
				this.turedef+= add_num;
			}
			else if(attr_index == 16)
			{
				this.turedamage += add_num;
			}
			else if(attr_index == 17)
			{
				this.defdamage += add_num;
			}
			else if(attr_index == 18)
			{
				this.wsdef += add_num;
			}
			else if(attr_index == 19)
			{
				this.speed3 += add_num;
			}
			else if(attr_index == 20)
			{
				this.spa2 += add_num;
			}
			else if(attr_index == 21)
			{
				this.spa1 += add_num;
			}
			else if(attr_index == 22)
			{
				this.crt += add_num;
			}
			else if(attr_index == 23)
			{
				this.hit += add_num;
			}
			else if(attr_index == 24)
			{
				this.flee += add_num;
			}
			else if(attr_index == 900)
			{
				// Percentages are collected here and applied later by CalculatePerInfo: two +10
				// entries give an atk_per of 120.
				this.atk_per += add_num;
			}
			else if(attr_index == 903)
			{
				this.actormax_hp_per += add_num;
			}
			else if(attr_index == 904)
			{
				this.actormax_sp_per += add_num;
			}
			else if(attr_index == 905)
			{
				this.speed1_per += add_num;
			}
		}
	}
	private void CalculatePerInfo()
	{
		// Runs once per rebuild, after the percentages are gathered. speed1 is scaled too, and
		// teaching levels apply their multipliers in between.
		this.atk1 = this.atk1 * (this.atk_per/100f);
		this.atk2 = this.atk2 * (this.atk_per/100f);
		this.actormax_hp = this.actormax_hp * (this.actormax_hp_per/100f);
		this.actormax_sp = this.actormax_sp * (this.actormax_sp_per/100f);
		// Needs actor_basic set. For ActorKind below 10 the setters then force their fixed values.
		if(G_GameDataCentre.IsTeachLevel()&&actor_basic.ActorKind<10){
			//新手教学
			setActormax_hp(this.actormax_hp*10000);
			setActormax_sp(this.actormax_sp*2000);
		}
		this.speed1 = this.speed1 * (this.speed1_per/100f);
	}
	//计算最基本的maxHp
	private void CalculateMaxHp()
	{
		if(xishu_a.Count>9)
		{
			// Vitality scales max HP after the flat bonuses: 1200 HP with a coefficient of 0.0002
			// and 500 vit gives 1200 × 1.1 = 1320.
			this.actormax_hp = this.actormax_hp*(1+(float)xishu_a[9]*vit);
		}
		// Same teaching-level override as in CalculatePerInfo.
		if(G_GameDataCentre.IsTeachLevel()&&actor_basic.ActorKind<10){
			//新手教学
			setActormax_hp(this.actormax_hp*10000);
		}
	}
	
	//计算最基本的MaxSp
	private void CalculateMaxSp()
	{
		if(xishu_a.Count>10)
		{
			this.actormax_sp = this.actormax_sp*(1+(float)xishu_a[10]*min);
		}
		// Unlike HP, the SP multiplier applies to every actor kind in teaching levels;
		// setActormax_sp then forces its fixed value only for kinds below 10.
		if(G_GameDataCentre.IsTeachLevel()){
			//新手教学
			setActormax_sp(this.actormax_sp*2000);
		}
	}
	//计算公式对敌人
	//计算最基本的maxHp
	private void CalculateEnemyMaxHp()
	{
		// Reads enemy_basicInfo's list, which needs at least 10 entries. Because the base value
		// was just copied from basicValue, the scaling does not compound across recomputes.
		this.actormax_hp = this.actormax_hp*(1+(float)enemy_basicInfo.xishu_a[9]*vit);
	}
	
	//计算最基本的MaxSp
	private void CalculateEnemyMaxSp()
	{
		this.actormax_sp = this.actormax_sp*(1+(float)enemy_basicInfo.xishu_a[10]*min);
	}
	//计算PK属性
	/*
	 * 二、 PK属性计算
	如果是DPK模式，玩家可使用自己装备的奥义功能对PK对手施加额外属性，使角色在PK时具备更有优势的战斗力
	计算分支：

	1等级差≤10级（目标人的等级与当前人物等级进行比较）：貌似不需要现实处理

	2等级差≥11级（目标人的等级比自己高）：	
	目标HP=目标HP基础属性（生命基础属性列）＋（目标⼈当前等级×5%×目标上限）×目标上限体魄系数
	目标Atk=目标Atk基础属性（攻击基础属性列）×x8
	基础属性除装备、守护神加成
	3等级差为负时（负十级以内正常），	

	目标HP=目标HP基础属性（生命基础属性列）×0.3＋（目标⼈当前等级×5%×目标上限）×目标上限体魄系数
	目标Atk＝目标Atk基础属性（攻击基础属性列）x 0.3
	基础属性除装备、守护神加成
	 */
	public void CalculatePKInfo(Z_Player_Manager plm)
	{
		// In PK modes, compares this player's level with the first other player found and scales
		// max HP and attack. Outside PK it clears the PK defence bonus.
		if(BattleZoneManager.getInstants().isServerMode == 3||(BattleZoneManager.getInstants().isServerMode ==
		                                                       0&&(BattleZoneManager.getInstants().subState == 15||
		    BattleZoneManager.getInstants().subState ==
			16||BattleZoneManager.getInstants().subState
		                                                           == 17)))
		{
			isPKScore = true;
			float add_per = 1;
			if(BattleZoneManager.getInstants().isServerMode == 0)
			{
				if(BattleZoneManager.getInstants().subState ==
					15||BattleZoneManager.getInstants().subState ==
						16||BattleZoneManager.getInstants().subState
				   == 17)
				{
					// In these subStates the list holds the local player first, then the first
					// other player in the team's opponent list.
					players_list = new ArrayList();
					players_list.Add(Z_Player_Manager.getInstants());
					foreach(Z_Player_Manager pm1 in TeamManager.getInstants().opplist)
					{
						if(!pm1.Equals(Z_Player_Manager.getInstants()))
						{
							players_list.Add(pm1);
							break;
						}
					}
					// In subState 15 the opponent count picks a multiplier from the melee table,
					// but the local player keeps 1, so only the other side is scaled.
					if(BattleZoneManager.getInstants().subState ==
					   15)
					{
						//计算对手增强倍数 
						Luandou_data ld1 = Luandou_data_control.getInstance().GetDataByPlayerNum(TeamManager.getInstants().opplist.Count);
						if(ld1!=null){
							add_per = ld1.getShuxing();
						}
						if(plm.getU_id().Equals(Z_Player_Manager.getInstants().getU_id()))
						{
							add_per = 1;
						}
					}
				}
				else{
					players_list = new ArrayList();
					foreach(RENLETEC_ActorControl ac in RENLETEC_WorldManager.getInstance().GetPlayerList())
					{
						players_list.Add(ac.getPlayerManager());
					}
				}
			}
			else{
				
				players_list = new ArrayList();
				foreach(RENLETEC_ActorControl ac in RENLETEC_WorldManager.getInstance().GetPlayerList())
				{
					players_list.Add(ac.getPlayerManager());
				}
			}
			for(int i = 0; i<players_list.Count;i ++)
			{
				Z_Player_Manager who = (Z_Player_Manager)players_list[i];
				// Only the first player with a different U_id is used; the loop breaks after it.
				if(!who.getU_id().Equals(plm.getU_id()))
				{
					Z_Player_Manager target = who;
					int current_lv = plm.getPlayeInfo().getActorlv();
					int target_lv = target.getPlayeInfo().getActorlv();
					Match_Data dataM1 = Match_Data_Control.getInstance().getDataByLevel(current_lv);//取得自己的匹配数据
					Match_Data dataM2 = Match_Data_Control.getInstance().getDataByLevel(target_lv);//取得目标人的匹配数据
					pk_def_value = 0;
					//修改的属性   actormax_hp   atk1 atk2  武功伤害   属性加成
					if(current_lv<target_lv)
					{
						float current_matchdamage = dataM1.getMatchdamage();//自己伤害系数
						float current_matchhp = dataM1.getMatchhp();//自己生命系数
						
						float current_matchhp1 = dataM1.getMatchhp1();//自己生命系数
						//玩家攻击力
						int[] current_matchatk_temp = Z_Tools.SplitStringToIntArray(dataM1.getMatchatk());
						float current_matchatk1 = current_matchatk_temp[0];
						float current_matchatk2 = current_matchatk_temp[1];
						
						int[] temp_matchatk_temp = Z_Tools.SplitStringToIntArray(dataM2.getMatchatk());
						float temp_matchatk1 = temp_matchatk_temp[0];
						float temp_matchatk2 = temp_matchatk_temp[1];
						
						float temp_matchhp = dataM2.getMatchhp();//对方生命系数
						
						float temp_matchhp1 = dataM2.getMatchhp1();//对方生命系数
						
						//相差等级
						int cra = target_lv-current_lv;
						//单次增加的值
						ArrayList lvadd = Z_Tools.createIntListFromString(player_basicInfo.data.getLvadd_hp());
						// A lower-level player gains HP per level of difference: 5 levels × 200
						// per level × a vit factor of 1.1 adds 1100, before the match multiplier.
						actormax_hp = actormax_hp+cra*(int)lvadd[1]*(1+(float)xishu_a[9]*vit);
						actormax_hp = actormax_hp*current_matchhp1*add_per;
						
						// The equipment share of attack is removed and rescaled by the ratio of
						// the two levels' match attack values: 200 from gear, an own value of 100
						// and a target value of 150 give 300.
						atk1 = atk1 - basicValue.temp_equip_add_atk1;
						atk2 = atk2 - basicValue.temp_equip_add_atk2;
						temp_equip_add_atk1 = (basicValue.temp_equip_add_atk1/current_matchatk1)*temp_matchatk1;
						temp_equip_add_atk2 = (basicValue.temp_equip_add_atk2/current_matchatk2)*temp_matchatk2;
						
						atk1 = (atk1+temp_equip_add_atk1)*add_per;
						atk2 = (atk2+temp_equip_add_atk2)*add_per;
						
						// Current HP is filled only once per instance.
						if(!isFirstInitOtherHp){
							Current_hp = actormax_hp;
							isFirstInitOtherHp = true;
						}
						// Each level of difference adds Const.fight_damage_xishu11 to the damage
						// reduction used in CalculateDropHp.
						pk_def_value = (target_lv-current_lv)*Const.fight_damage_xishu11;
					}else
					{
						// At an equal or higher level, only the own match HP multiplier and
						// add_per apply, with no defence bonus.
						float temp_matchhp1 = dataM1.getMatchhp1();//对方生命系数
						actormax_hp = actormax_hp*temp_matchhp1*add_per;
						
						atk1 = atk1*add_per;
						atk2 = atk2*add_per;

						if(!isFirstInitOtherHp){
							Current_hp = actormax_hp;
							isFirstInitOtherHp = true;
						}
					}
					break;
				}
			}
		}
		else{
			pk_def_value = 0;
		}
	}
	
	//计算武功战力和装备战力
	public int CalculateScore(Z_Player_Manager player_manager)
	{
		//暂时不处理新手教学
		if(G_GameDataCentre.IsTeachLevel()){
			// Teaching levels score 0 and leave the stored values untouched.
			return 0;
		}
		float add_per = 1;
		int lv = player_manager.getPlayeInfo().getActorlv();
		// The previous total is saved so up_score shows the change.
		current_score = total_score;
		//生命值战力=生命上限*生命值系数
		hp_score = (int)(actormax_hp*(float)xishu_b[0]+0.5f);
		//灵力值战力=灵力上限*灵力值系数
		sp_score = (int)(actormax_sp*(float)xishu_b[1]+0.5f);
		//闪避战力={
		//      （物理减免+法术减免）/2*
		//   [角色等级*武功系数+闪避系数]*
		//  （1+闪避*闪避系数）
		//}
		float avoid_tmp_var1 = flee*Const.fight_damage_xishu01;
		
		// Average of the physical and magic reductions, using CalculateDropHp's formula without
		// penetration.
		float avoid_tmp_var2_left = def*(1+((float)xishu_a[4])*str)/(def*(1+((float)xishu_a[4])*str)+(float)xishu_a[6]);
		float avoid_tmp_var2_right = mdef*(1+((float)xishu_a[5])*intt)/(mdef*(1+((float)xishu_a[5])*intt)+(float)xishu_a[6]);
		
		float avoid_tmp_var2 = (avoid_tmp_var2_left +avoid_tmp_var2_right)/2;
		// The average reduction is multiplied by (level × xishu_b[10] + xishu_b[13]) and by (1 +
		// scaled flee), then 50 is added per point of true defence; the result is rounded to the
		// nearest integer.
		float avoid_tmp_var =  avoid_tmp_var2*(lv*(float)xishu_b[10]+(float)xishu_b[13])*
			(1+avoid_tmp_var1) + turedef*50;

		avoid_score = (int)(avoid_tmp_var+0.5f);
		
		//伤害战力={
		//      （攻击极值平均数*
		//          [力量,敏捷,智力,体魄总和]）*
		//            （1+暴击伤害*单倍暴击）*
		//             （1+命中）*
		//             （1+怒气反馈）*
		//              [1+等级上限*attackLvXishu+attackXishu]*
		//        伤害战力系数+[
		//      真实伤害战力系数*真实伤害物伤+物理防御穿透战力系数*物理穿透+精准战力系数*戮邪+伤害战力系数*伤害+真实伤害减免战力系数*真实伤害减免
		//      ]}
		float damage_crt_var = crt*Const.fight_damage_xishu01;
		// The crit term works out to 1 + p × (m − 1), with m = scaled crt1 + 1.5: p of 0.2 and m
		// of 2 give 1.2.
		float damage_crt = crt1*Const.fight_damage_xishu02+1.5f;
		float damage_hit = hit*Const.fight_damage_xishu01;
		float damage_nu= nu*Const.fight_damage_xishu03;
		float damage_defdamage_var = defdamage*Const.fight_damage_xishu05;
		// Of lv × 50 defence, whatever wsdef does not remove (never below zero) gives a second
		// reduction that is subtracted from the first. With wsdef at lv × 50 or more, the term
		// becomes 1 plus the full reduction.
		float damage_defdamage_total = lv*50 - wsdef;
		
		if(damage_defdamage_total <= 0)
		{
			damage_defdamage_total = 0;
		}
		float atk_t = (atk1+atk2)/2;

		// True damage, wall damage and penetration are added after the multiplied terms, and the
		// whole sum is then multiplied by 30.
		float damage = atk_t*(1+((float)xishu_a[0])*str+
		                      ((float)xishu_a[1])*intt+
		                      ((float)xishu_a[2])*min+
		                      ((float)xishu_a[3])*vit)*
					(1+damage_crt_var*damage_crt-damage_crt_var)*
						(1+damage_hit)*
						(1+damage_nu)*
					(1+lv*50/(lv*50+((float)xishu_a[6])*lv)-
					damage_defdamage_total/(damage_defdamage_total+lv*((float)xishu_a[6])))+
					turedamage*1.6f
					+damage_defdamage_var*lv*lv*(float)xishu_b[12]
						+wsdef*5;
		damage_score = (int)(damage*30);
		//技能战力
		int skill_score = CountSkillScore(player_manager);
		//一级属性战力
		int attr_score = (str+intt+min+vit)*(int)Const.fight_damage_xishuSiwei;
		// speed_score enters with whatever value it last held; this method does not change it.
		total_score = hp_score + sp_score + avoid_score +damage_score+
			speed_score +skill_score +attr_score;
		//加上奥义的光环作用加成
		add_per = 1+(basicValue.aoyi_ren_scoreP+basicValue.aoyi_di_scoreP + basicValue.aoyi_tian_scoreP)/100f;
		// The set-ability score bonus comes from basicValue: 2 + 5 percent turns 10000 into 10700.
		total_score = (int)(total_score*add_per);
		// PK-scaled scores are returned but not stored.
		if(!isPKScore)
		{
			up_score = total_score - current_score;
			player_basicInfo.setTotalScore(total_score);
		}
		return total_score;
	}
	
	public int CountSkillScore(Z_Player_Manager player_manager)
	{
		int score = 0;
		if(player_manager.getUseSkill() == null)
		{
			return 0;
		}
		// Sums the fight value of each skill in use; ids without data count as 0.
		for(int i = 0; i<player_manager.getUseSkill().current_use_skill_ids.Length;i++)
		{
			int skill_id = player_manager.getUseSkill().current_use_skill_ids[i];// [招式字段 ,...]
			Z_Skill_main_data_Info skillmain= Z_Skill_main_data_control.getInstants().GetDataByID(skill_id);
    		if(skillmain != null)
			{
				score = score + skillmain.getFightvalue();
			}
		}
		return score;
	}
	
	///<summary>
	///计算伤害的逻辑处理  
	///</summary>
	public float ColliderLogic(Z_Collider_Info attacker_info,ArrayList random_list,ArrayList server_random_list)
	{
		return 0;
	}
	public void UpdateHpSp(Z_Player_Manager player_manager)
	{
		// Dead actors do not regenerate, and their timer does not advance.
		if(player_manager!=null&&player_manager.actor_control!=null&&player_manager.actor_control.isDead()){
			return ;
		}
		add_hpsp_time += Time.deltaTime;
		// After more than 10 seconds, addhp and addSp are added. The timer then resets to 0,
		// dropping any overshoot.
		if(add_hpsp_time>10){
			AddCurrentHp(addhp,5,player_manager,false);
			AddCurrentSp(addSp,player_manager,false);
			add_hpsp_time =0f;
		}
	}
	//增加血的最大值
	public void AddMaxHp(int add_num,Z_Player_Manager player_manager)
	{
		// Current HP rises by the same amount, capped at the new max.
		this.actormax_hp = this.actormax_hp+add_num;
		AddCurrentHp(add_num,0,player_manager,false);
	}
	//增加当前hp值
	public int AddCurrentHp(float add_num,int add_hp_type,Z_Player_Manager player_manager,bool is_NeedEffect,RENLETEC_ActorControl actor_con=null,RENLETEC_ActorBasic attack_actor_con=null)
	{
		// In world boss fights the boss manager can veto the change, in which case 0 is returned
		// and HP is not touched.
		if(WorldBossBattleManager.Instance != null && G_GameDataCentre.currentStatusLevelType.Equals(Const.LEVEL_STATUS_TYPE_WORLDBOSS))
		{
			bool _if = WorldBossBattleManager.Instance.CheckReduceHP_ForBoss(add_num,this.actor_basic,attack_actor_con);
			if(_if)
			{
				return 0;
			}
		}
		
		// add_num is negative for damage.
		Current_hp = Current_hp+add_num;
		if(Current_hp > this.actormax_hp)
		{
			float temp = Current_hp - this.actormax_hp;
			// add_num is reduced to the amount actually applied: 950 of 1000 plus 100 ends at 1000
			// with a label of +50.
			add_num -= temp;	 
			Current_hp= this.actormax_hp;
		}
		//同步网络世界血量
		if(WorldBossBattleManager.Instance != null && G_GameDataCentre.currentStatusLevelType.Equals(Const.LEVEL_STATUS_TYPE_WORLDBOSS))
		{
			WorldBossBattleManager.Instance.sycnPlayerHP(this.actor_basic,this.Current_hp);
		}
		// At 0 HP or less, parkour levels only set a flag. Otherwise, in local mode or for types
		// other than 12, SetActorDead runs through actor_con and its value is returned; without
		// actor_con nothing else happens here.
		if(Current_hp<=0)
		{
			if(Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType)
			{ 
				GL_PaoKu_Manager.GetInstance().m_bIsDead = true;
			}
			else{
				if(BattleZoneManager.getInstants().isServerMode==0
					||add_hp_type != 12)
				{
					if(actor_con!=null)
					{
						// Escort levels pause the AI when a player actor dies.
						if(Const.LEVEL_STATUS_TYPE_HUSONG == G_GameDataCentre.currentStatusLevelType
							&&actor_con.getPlayerManager()!=null)
							{
								RENLETEC_WorldManager.getInstance().setPauseAiOnOff(true);
							}
							return actor_con.SetActorDead(add_hp_type,attack_actor_con);
						}
				}
				else{//把问题交给服务器端处理
			}
		}
		}
		if(actor_basic!=null)
		{
			// The effect path casts actor_basic to RENLETEC_ActorControl. The label shows only
			// positive gains, truncated.
			if(is_NeedEffect&&(actor_basic as RENLETEC_ActorControl).collider_manager !=null
				&&add_num >0)
			{
				(actor_basic as RENLETEC_ActorControl).collider_manager.SetSelfOtherEffect(Z_Collider_Manager.SELF_OTHER_EFFECT.ADDHP);
				(actor_basic as RENLETEC_ActorControl).collider_manager.SetMyActorLabel("addhp;+"+(int)add_num);
			}
			// For the player's own actor, the fight UI receives the applied change, including
			// negative values.
			if(actor_basic!=null&&(actor_basic as RENLETEC_ActorControl).isSelf())
			{
				Z_FightUI_Manager.add_hp_num = (int)add_num;
			}
		}
		return 0;
	}
	//增加当前sp值
	public void AddCurrentSp(float add_num,Z_Player_Manager player_manager,bool is_NeedEffect)
	{
		// SP is clamped only at the top and has no death handling. Its label shows the untruncated
		// amount.
		Current_sp = Current_sp+add_num;
		if(Current_sp > this.actormax_sp)
		{
			float temp = Current_sp - this.actormax_sp;
			add_num -= temp;	 
			Current_sp= this.actormax_sp;
		}
		if(actor_basic!=null)
		{
			if(is_NeedEffect&&(actor_basic as RENLETEC_ActorControl).collider_manager !=null)
			{
				(actor_basic as RENLETEC_ActorControl).collider_manager.SetSelfOtherEffect(Z_Collider_Manager.SELF_OTHER_EFFECT.ADDSP);
				(actor_basic as RENLETEC_ActorControl).collider_manager.SetMyActorLabel("addsp;+"+add_num);
			}
			if(actor_basic!=null&&(actor_basic as RENLETEC_ActorControl).isSelf())
			{
				Z_FightUI_Manager.add_sp_num = (int)add_num;
			}
		}
	}
	
	//计算面对不同敌人的额外伤害
	public float MoreDamageToEnemy(int enemy_sprite_type)
	{
		//敵人のタイプ
		// 精英戦士 = 102
		// 惡魔城BOSS = 103
		float _dmg = 0;
		
		// Integer division drops the last digit: 1025 becomes 102 (elite) and 1031 becomes 103
		// (boss); other types get 0.
		if(enemy_sprite_type/10 == 102){
			_dmg = more_damage_jingying_enemy;
		}else if(enemy_sprite_type/10 == 103){
			_dmg = more_damage_boss_enemy;
		}
		return _dmg;
	}
	public float GetCurrentHpPer()
	{
		// Float division: a max of 0 gives infinity or NaN.
		return Current_hp/actormax_hp;
	}
	public float GetCurrentSpPer()
	{
		return Current_sp/actormax_sp;
	}
}
}

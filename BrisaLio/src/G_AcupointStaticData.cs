//经脉静态数据类
public class G_AcupointStaticData {
	/// <summary>
	/// G_AcupointStaticDataControl.getAcupointStaticData compares against this value and returns
	/// the first record whose ID matches, so a later record with the same ID is never reached by
	/// that lookup.
	/// </summary>
	int ID;//id
	int classify;//类型
	string name;//名称
	int type;//类型
	/// <summary>
	/// Kept exactly as received; nothing in this class checks a level against it.
	/// </summary>
	int maxlevel;//最大等级
	/// <summary>
	/// Stored as the raw int from the array; nothing here limits it to particular values.
	/// </summary>
	int init;//是否初始拥有
	int open_way;//开启方式
	int upgrade_path;//升级路径	
	/// <summary>
	/// Held as the raw server string; this class does no splitting or parsing. Its companion
	/// channel_condition_level is read near the end of Init, not next to it.
	/// </summary>
	string channel_condition;//开启条件-前置经脉
	int level_condition;//开启条件-等级
	int XL_condition;//开启条件-兴隆值
	int gold_condition;//开启条件-金币
	int time_condition;//开启条件-时间特殊
	int else_condition;//开启条件-其他特殊
	/// <summary>
	/// Init copies min_probability and max_probability as received and never compares them, so this
	/// class does not enforce min &lt;= max.
	/// </summary>
	int min_probability;//可激活的最小成功几率
	int max_probability;//可激活的最大成功几率
	/// <summary>
	/// Stored unparsed; nothing in this class turns the text into numbers.
	/// </summary>
	string critically_probability;//激活暴击成功的几率（格式：概率；概率乘系数，如"10;2.5"）
	int fail_add_probability;//激活失败提供的增加概率
	/// <summary>
	/// The fields from atk through avoid are 30 ints that Init reads as one unbroken run in this
	/// order. Adding, removing or moving a stat here needs the same change in Init and in the
	/// server's array layout, or every later value shifts by one slot.
	/// </summary>
	int atk;//攻击
	int def;//防御
	int speed;//速度
	int hp;//生命
	int sp;//精神值
	int str;//力量
	int intt;//智力
	int min;//敏捷
	int vit;//体力
	int mdef;//魔防
	int armor;//护甲
	int hp_recover;//生命回复速度
	int sp_recover;//精神值回复速度
	int fury;//怒气
	int absolute_def;//无视防御
	int absolute_atk;//无视攻击
	int volition;//意志
	int skill_resistance;//技能抗性
	int arms_atk;//兵器攻击
	int pdef;//物防
	int skill_def;//技能防御伤害
	int move_speed;//移动速度
	int atk_speed;//攻击速度
	int conjure_speed;//普通咒语速度
	int rigidity;//物理僵直
	int straight;//魔法僵直
	int critical_chance;//暴击率
	int critical_damage;//暴击伤害
	int hit_rate;//命中率
	int avoid;//闪避率
	/// <summary>
	/// Read right after the 30-int stat run and before the five failure-cost strings.
	/// </summary>
	int returm_nuber;//扣除几个修为返还
	/// <summary>
	/// The five failure-cost fields are kept as whole strings. Init reads them as five consecutive
	/// UTF strings, and nothing in this class splits them on the separator.
	/// </summary>
	string fail_gold;//失败消耗-金币数量|概率1|...|概率i|0
	string fail_exp;//失败消耗-经验数量|概率1|...|概率i|0
	string fail_XW;//失败消耗-修为数量|概率1|...|概率i|0
	string fail_goods_1;//失败消耗-道具1|道具名|数量|概率1|...|概率i|0
	string fail_goods_2;//失败消耗-道具2|道具名|数量|概率1|...|概率i|0
	string describe;//经脉描述
	//子经脉add
	int Energy_upper; 	//行动力
	/// <summary>
	/// Energy_upper (declared just above), channel_condition_level, connections, posX and posY are
	/// the last values Init reads, in that order after describe. A value the server appends after
	/// posY is read only if Init is extended past that point.
	/// </summary>
	string channel_condition_level;		//前置经脉等级
	/// <summary>
	/// Raw string stored as received; this class does not interpret it.
	/// </summary>
	string connections;					//穴位图连线
	/// <summary>
	/// posX and posY are plain ints taken from the array with no range check.
	/// </summary>
	int posX;							//穴位图横坐标
	int posY;							//穴位图纵坐标
	#region Get and Set
	public int getID() {
		return this.ID;
	}

	public void setID(int iD) {
		this.ID = iD;
	}

	public int getClassify() {
		return this.classify;
	}

	public void setClassify(int classify) {
		this.classify = classify;
	}

	public string getName() {
		return this.name;
	}

	public void setName(string name) {
		this.name = name;
	}

	public int getType() {
		return this.type;
	}

	public void setType(int type) {
		this.type = type;
	}

	public int getMaxlevel() {
		return this.maxlevel;
	}

	public void setMaxlevel(int maxlevel) {
		this.maxlevel = maxlevel;
	}

	public int getInit() {
		return this.init;
	}

	public void setInit(int init) {
		this.init = init;
	}

	public int getOpen_way() {
		return this.open_way;
	}

	public void setOpen_way(int open_way) {
		this.open_way = open_way;
	}

	public int getUpgrade_path() {
		return this.upgrade_path;
	}

	public void setUpgrade_path(int upgrade_path) {
		this.upgrade_path = upgrade_path;
	}

	public string getChannel_condition() {
		return this.channel_condition;
	}

	public void setChannel_condition(string channel_condition) {
		this.channel_condition = channel_condition;
	}
	/// <summary>
	/// Declared beside the channel_condition accessors, but Init fills this value near the very end
	/// of its reads.
	/// </summary>
	public string getChannel_condition_level() {
		return this.channel_condition_level;
	}
	
	public void setChannel_condition_level(string channel_condition_level) {
		this.channel_condition_level = channel_condition_level;
	}
	public string getConnections() {
		return this.connections;
	}
	
	public void setConnections(string connections) {
		this.connections = connections;
	}

	public int getLevel_condition() {
		return this.level_condition;
	}

	public void setLevel_condition(int level_condition) {
		this.level_condition = level_condition;
	}

	public int getXL_condition() {
		return this.XL_condition;
	}

	public void setXL_condition(int xL_condition) {
		this.XL_condition = xL_condition;
	}

	public int getGold_condition() {
		return this.gold_condition;
	}

	public void setGold_condition(int gold_condition) {
		this.gold_condition = gold_condition;
	}

	public int getTime_condition() {
		return this.time_condition;
	}

	public void setTime_condition(int time_condition) {
		this.time_condition = time_condition;
	}

	public int getElse_condition() {
		return this.else_condition;
	}

	public void setElse_condition(int else_condition) {
		this.else_condition = else_condition;
	}

	public int getMin_probability() {
		return this.min_probability;
	}

	public void setMin_probability(int min_probability) {
		this.min_probability = min_probability;
	}

	public int getMax_probability() {
		return this.max_probability;
	}

	public void setMax_probability(int max_probability) {
		this.max_probability = max_probability;
	}

	public string getCritically_probability() {
		return this.critically_probability;
	}

	public void setCritically_probability(string critically_probability) {
		this.critically_probability = critically_probability;
	}

	public int getFail_add_probability() {
		return this.fail_add_probability;
	}

	public void setFail_add_probability(int fail_add_probability) {
		this.fail_add_probability = fail_add_probability;
	}

	public int getAtk() {
		return this.atk;
	}

	public void setAtk(int atk) {
		this.atk = atk;
	}

	public int getDef() {
		return this.def;
	}

	public void setDef(int def) {
		this.def = def;
	}

	public int getSpeed() {
		return this.speed;
	}

	public void setSpeed(int speed) {
		this.speed = speed;
	}

	public int getHp() {
		return this.hp;
	}

	public void setHp(int hp) {
		this.hp = hp;
	}

	public int getSp() {
		return this.sp;
	}

	public void setSp(int sp) {
		this.sp = sp;
	}

	public int getStr() {
		return this.str;
	}

	public void setStr(int str) {
		this.str = str;
	}

	public int GetIntt() {
		return this.intt;
	}

	public void setIntt(int intt) {
		this.intt = intt;
	}

	public int getMin() {
		return this.min;
	}

	public void setMin(int min) {
		this.min = min;
	}

	public int getVit() {
		return this.vit;
	}

	public void setVit(int vit) {
		this.vit = vit;
	}

	public int getMdef() {
		return this.mdef;
	}

	public void setMdef(int mdef) {
		this.mdef = mdef;
	}

	public int getArmor() {
		return this.armor;
	}

	public void setArmor(int armor) {
		this.armor = armor;
	}

	public int getHp_recover() {
		return this.hp_recover;
	}

	public void setHp_recover(int hp_recover) {
		this.hp_recover = hp_recover;
	}

	public int getSp_recover() {
		return this.sp_recover;
	}

	public void setSp_recover(int sp_recover) {
		this.sp_recover = sp_recover;
	}

	public int getFury() {
		return this.fury;
	}

	public void setFury(int fury) {
		this.fury = fury;
	}

	public int getAbsolute_def() {
		return this.absolute_def;
	}

	public void setAbsolute_def(int absolute_def) {
		this.absolute_def = absolute_def;
	}

	public int getAbsolute_atk() {
		return this.absolute_atk;
	}

	public void setAbsolute_atk(int absolute_atk) {
		this.absolute_atk = absolute_atk;
	}

	public int getVolition() {
		return this.volition;
	}

	public void setVolition(int volition) {
		this.volition = volition;
	}

	public int getSkill_resistance() {
		return this.skill_resistance;
	}

	public void setSkill_resistance(int skill_resistance) {
		this.skill_resistance = skill_resistance;
	}

	public int getArms_atk() {
		return this.arms_atk;
	}

	public void setArms_atk(int arms_atk) {
		this.arms_atk = arms_atk;
	}

	public int getPdef() {
		return this.pdef;
	}

	public void setPdef(int pdef) {
		this.pdef = pdef;
	}

	public int getSkill_def() {
		return this.skill_def;
	}

	public void setSkill_def(int skill_def) {
		this.skill_def = skill_def;
	}

	public int getMove_speed() {
		return this.move_speed;
	}

	public void setMove_speed(int move_speed) {
		this.move_speed = move_speed;
	}

	public int getAtk_speed() {
		return this.atk_speed;
	}

	public void setAtk_speed(int atk_speed) {
		this.atk_speed = atk_speed;
	}

	public int getConjure_speed() {
		return this.conjure_speed;
	}

	public void setConjure_speed(int conjure_speed) {
		this.conjure_speed = conjure_speed;
	}

	public int getRigidity() {
		return this.rigidity;
	}

	public void setRigidity(int rigidity) {
		this.rigidity = rigidity;
	}

	public int getStraight() {
		return this.straight;
	}

	public void setStraight(int straight) {
		this.straight = straight;
	}

	public int getCritical_chance() {
		return this.critical_chance;
	}

	public void setCritical_chance(int critical_chance) {
		this.critical_chance = critical_chance;
	}

	public int getCritical_damage() {
		return this.critical_damage;
	}

	public void setCritical_damage(int critical_damage) {
		this.critical_damage = critical_damage;
	}

	public int getHit_rate() {
		return this.hit_rate;
	}

	public void setHit_rate(int hit_rate) {
		this.hit_rate = hit_rate;
	}

	public int getAvoid() {
		return this.avoid;
	}

	public void setAvoid(int avoid) {
		this.avoid = avoid;
	}
	public int getEnergy_upper() {
		return Energy_upper;
	}
	
	public void setEnergy_upper(int energy_upper) {
		Energy_upper = energy_upper;
	}


	public int getReturm_nuber() {
		return this.returm_nuber;
	}

	public void setReturm_nuber(int returm_nuber) {
		this.returm_nuber = returm_nuber;
	}

	public string getFail_gold() {
		return this.fail_gold;
	}

	public void setFail_gold(string fail_gold) {
		this.fail_gold = fail_gold;
	}

	public string getFail_exp() {
		return this.fail_exp;
	}

	public void setFail_exp(string fail_exp) {
		this.fail_exp = fail_exp;
	}

	public string getFail_XW() {
		return this.fail_XW;
	}

	public void setFail_XW(string fail_XW) {
		this.fail_XW = fail_XW;
	}

	public string getFail_goods_1() {
		return this.fail_goods_1;
	}

	public void setFail_goods_1(string fail_goods_1) {
		this.fail_goods_1 = fail_goods_1;
	}

	public string getFail_goods_2() {
		return this.fail_goods_2;
	}

	public void setFail_goods_2(string fail_goods_2) {
		this.fail_goods_2 = fail_goods_2;
	}

	public string getDescribe() {
		return this.describe;
	}

	public void setDescribe(string describe) {
		this.describe = describe;
	}


	public int getPosX() {
		return this.posX;
	}
	
	public void setPosX(int posX) {
		this.posX = posX;
	}
	
	public int getPosY() {
		return this.posY;
	}
	
	public void setPosY(int posY) {
		this.posY = posY;
	}



	#endregion
	
	/// <summary>
	/// Fills every field from sfsa, starting at slot index, and returns the slot just past the last
	/// one read, so records can be chained. Each record takes 60 consecutive slots: 11 UTF strings
	/// and 49 ints at fixed positions. Example: with a count at slot 0, the first record reads
	/// slots 1 to 60 and returns 61, where the next record starts. The getter used for each slot
	/// must match the type the server put there.
	/// </summary>
	public int Init(Sfs2X.Entities.Data.ISFSArray sfsa, int index){
		// Each index++ passes the current slot to the getter and then advances by one, so every
		// call consumes exactly one slot.
		setID(sfsa.GetInt(index++));
		setClassify(sfsa.GetInt(index++));
		setName(sfsa.GetUtfString(index++));
		setType(sfsa.GetInt(index++));
		setMaxlevel(sfsa.GetInt(index++));
		setInit(sfsa.GetInt(index++));
		setOpen_way(sfsa.GetInt(index++));
		setUpgrade_path(sfsa.GetInt(index++));
		setChannel_condition(sfsa.GetUtfString(index++));
		setLevel_condition(sfsa.GetInt(index++));
		setXL_condition(sfsa.GetInt(index++));
		setGold_condition(sfsa.GetInt(index++));
		setTime_condition(sfsa.GetInt(index++));
		setElse_condition(sfsa.GetInt(index++));
		setMin_probability(sfsa.GetInt(index++));
		setMax_probability(sfsa.GetInt(index++));
		// A string slot sits between the min/max probability ints and the failure-add int. An
		// extra or missing slot here would misalign every value after it.
		setCritically_probability(sfsa.GetUtfString(index++));
		setFail_add_probability(sfsa.GetInt(index++));
		// Start of the 30 stat ints, atk to avoid, in declaration order.
		setAtk(sfsa.GetInt(index++));
		setDef(sfsa.GetInt(index++));
		setSpeed(sfsa.GetInt(index++));
		setHp(sfsa.GetInt(index++));
		setSp(sfsa.GetInt(index++));
		setStr(sfsa.GetInt(index++));
		setIntt(sfsa.GetInt(index++));
		setMin(sfsa.GetInt(index++));
		setVit(sfsa.GetInt(index++));
		setMdef(sfsa.GetInt(index++));
		setArmor(sfsa.GetInt(index++));
		setHp_recover(sfsa.GetInt(index++));
		setSp_recover(sfsa.GetInt(index++));
		setFury(sfsa.GetInt(index++));
		setAbsolute_def(sfsa.GetInt(index++));
		setAbsolute_atk(sfsa.GetInt(index++));
		setVolition(sfsa.GetInt(index++));
		setSkill_resistance(sfsa.GetInt(index++));
		setArms_atk(sfsa.GetInt(index++));
		setPdef(sfsa.GetInt(index++));
		setSkill_def(sfsa.GetInt(index++));
		setMove_speed(sfsa.GetInt(index++));
		setAtk_speed(sfsa.GetInt(index++));
		setConjure_speed(sfsa.GetInt(index++));
		setRigidity(sfsa.GetInt(index++));
		setStraight(sfsa.GetInt(index++));
		setCritical_chance(sfsa.GetInt(index++));
		setCritical_damage(sfsa.GetInt(index++));
		setHit_rate(sfsa.GetInt(index++));
		setAvoid(sfsa.GetInt(index++));
		setReturm_nuber(sfsa.GetInt(index++));
		// Six UTF strings in a row: five failure costs, then describe.
		setFail_gold(sfsa.GetUtfString(index++));
		setFail_exp(sfsa.GetUtfString(index++));
		setFail_XW(sfsa.GetUtfString(index++));
		setFail_goods_1(sfsa.GetUtfString(index++));
		setFail_goods_2(sfsa.GetUtfString(index++));
		setDescribe(sfsa.GetUtfString(index++));
		// Tail values in declaration order, read after describe.
		setEnergy_upper(sfsa.GetInt(index++));
		setChannel_condition_level(sfsa.GetUtfString(index++));
		setConnections(sfsa.GetUtfString(index++));
		setPosX(sfsa.GetInt(index++));
		setPosY(sfsa.GetInt(index++));
		// The returned value is always the starting index plus 60.
		return index;
	}
}

/*
 * Holds one actor's combat attributes, rebuilds them from base info plus equipment, 境界, 穴位, 转职, 称号
 * and VIP bonuses, and uses them to resolve hits and compute the 评分 score. CalculateBattleValue
 * runs the rebuild in a fixed order: copy base values, add flat bonuses, apply the vit/min
 * multipliers to max HP/SP, apply the percent bonuses collected under codes 900–905, then apply PK
 * level matching. ColliderLogic resolves an incoming hit. It draws random values in a fixed slot
 * order (crit, damage roll, miss), so a server list can replay them, and passes the result to
 * CalculateDropHp. Across rebuilds the object keeps temp_lv, the equipment attack totals and the
 * PK opponent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色基础属性，和计算出来的属性
/// </summary>
public class Player_BattleValue_Manager
{

    /// <summary>
    /// The fields from here through team are written in this order by getData. actoractionmax,
    /// actorxiu, actormeili, actorzhen and actorpklv are written only there, not by the rebuild.
    /// </summary>
    private int actoractionmax;// 最大动作力
    private int actorxiu;// 修
    private int actormeili;// 魅力
    private int actorzhen;// 阵营
    private int actorpklv;// 阵营值
    private int actorgold;// 金币
    private int actorBonds;//!亲密度
    private int actordiamond;//!钻石
    private int actorexp;// 经验
    private int actorlv;// 等级
    private int actorjingexp;// 历练 经验
    private int actorpkexp;// PK经验
    /// <summary>
    /// Copied from basicInfo in SetBasicInfo or read by getData. CalculateScore computes
    /// total_score without it.
    /// </summary>
    private float power;// 总战斗力

    /// <summary>
    /// Built in stages by CalculateBattleValue: the base value, then flat adds, then the vit
    /// multiplier in CalculateMaxHp, then the percent bonus, then PK scaling. AddMaxHp can change
    /// it later during battle.
    /// </summary>
    private float actormax_hp;// 最大生命
    private float actormax_sp;// 最大魔法
    /// <summary>
    /// These four values are weighted by xishu_a[0..3] in the damage formulas. CalculateScore also
    /// sums them into sw_score.
    /// </summary>
    private int str;// 力量
    private int intt;// 智力
    private int min;// 思考
    private int vit;// 体质

    /// <summary>
    /// Raw defence values. Formulas turn them into a reduction fraction b/(b+xishu_a[6]), where b
    /// is the defence scaled by str or intt.
    /// </summary>
    private int mdef;// 魔法防御力
    private int def;// 物理防御力
    private float addhp;// 生命恢复
    private float addSp;// 魔法恢复
    private float nu;// 怒气
    private int turedef;// 真实防御
    private int turedamage;// 真实伤害
    private float defdamage;// 反弹伤害
    private int wsdef;// 无视防御力

    /// <summary>
    /// Refilled to max only when the level differs from the previous rebuild. Otherwise it carries
    /// over and is clamped by UpdateHpSp, AddCurrentHp and AddMaxHp.
    /// </summary>
    public float current_hp;
    public float current_sp;
    /// <summary>
    /// CalculateBattleValue stores a randomly rolled normal damage here. CalculateValue then
    /// overwrites it with the midpoint value, and getData can set it from the network.
    /// </summary>
    public float current_damage;

    /// <summary>
    /// Lower and upper bounds of the normal damage roll in CalculateNormalDamage. Flat and percent
    /// bonuses raise both.
    /// </summary>
    private float atk1;// 攻击力小
    private float atk2;// 攻击力大

    /// <summary>
    /// Written only by getData and the setters. The rebuild and the formulas here read def and mdef
    /// instead.
    /// </summary>
    private int def1;// 原始物防
    private int mdef1;// 原始魔防
    /// <summary>
    /// Stored in the units SetBasicInfo produces (5000 times the base value, plus flat adds). The
    /// getters multiply by Const.fight_damage_xishu04 on read.
    /// </summary>
    private float speed1;// 攻击速度
    private float speed2;// 移动速度
    private float speed3;// 施法速度
    private float spa2;
    private float spa1;
    /// <summary>
    /// Raw crit value. ColliderLogic turns it into a threshold of crt*100*xishu01 against a roll in
    /// 0..100, after subtracting the defender's bjdk.
    /// </summary>
    private float crt;// 暴击率
    private float crt1;// 暴击倍率
    private float hit;
    private float flee;
    private float weight;
    private float extent;// 体型大小
    private float team;// 群聚几率

    /// <summary>
    /// Copied from basicInfo on each rebuild. Within this class only bjdk takes part in a formula:
    /// ColliderLogic subtracts it from the attacker's crit.
    /// </summary>
    private int xixue;
    private int fantan;
    private int jydk;
    private int dsdk;
    private int fmdk;
    private int bjdk;

    // 1 adv 战斗
    // 2 sel 主角界面战斗
    // 3 sel界面的数据
    // 4 team 疗伤
    public int Battle_Value_Type;

    /// <summary>
    /// Replaced with the player's info on every CalculateBattleValue. Its xishu_a and xishu_b
    /// arrays feed the damage, defence, HP, miss and score formulas, so those need a rebuild first;
    /// getData alone does not set it.
    /// </summary>
    public Z_Player_basicInfo basicInfo;
    /// <summary>
    /// A new instance is made on each rebuild and filled by GetTaoInfo. SkillTaoAddLevel reads its
    /// type-8 entries.
    /// </summary>
    public Z_Equip_TaoInfo equip_tao_info;

    /// <summary>
    /// AddAoYiInfo zeroes these and sums them from type-9 aoyi sets, and MoreDamageToEnemy reads
    /// them. If the player has no item info, AddEquipsInfo returns before AddAoYiInfo, so the
    /// values from the previous rebuild remain.
    /// </summary>
    public float more_damage_boss_enemy;
    public float more_damage_jingying_enemy;

    /// <summary>
    /// 当当前数据不需要重新计算时，就 false，否则true 
    /// </summary>
    public bool isSkillNeedCal = false;

    private float temp_add_max_hp = 0;
    /// <summary>
    /// Level seen at the previous rebuild. It starts at 0, so the first rebuild of any actor above
    /// level 0 fills current_hp and current_sp to max.
    /// </summary>
    private int temp_lv = 0;
    private int temp_max_hp = 0;
    private int temp_max_sp = 0;
    /// <summary>
    /// Running total of the equipment atk that AddOneEquip adds in this rebuild. CalculatePKInfo
    /// subtracts it from atk1/atk2 and adds it back rescaled by the level-match table.
    /// </summary>
    private float temp_equip_add_atk1 = 0;
    private float temp_equip_add_atk2 = 0;

    /// <summary>
    /// When true, CalculateBattleValue runs CalculateScore even for a non-local player and then
    /// clears the flag. While it is true, a score change does not fire the world event.
    /// </summary>
    public bool isForceCalculate = false;

    /// <summary>
    /// Team roster fetched in PK mode to look for an opponent.
    /// </summary>
    List<TeamPlayer> players_list;
    /// <summary>
    /// Cleared at the start of every CalculateBattleValue, so CalculatePKInfo searches the team
    /// again on each rebuild in server mode 3.
    /// </summary>
    public Z_Player_Manager other_player_manager = null;
    /// <summary>
    /// Once true it stays true, so PK scaling refills current_hp only on the first match setup.
    /// </summary>
    public bool isFirstInitOtherHp = false;

    /// <summary>
    /// Matchdamage from the player's own level row. CalculateDropHp adds it directly to the defence
    /// fractions pd and md. It is reset to 0 outside server mode 3; in mode 3 with no other team
    /// player it keeps its old value.
    /// </summary>
    private float pk_def_value = 0;

    //!*******************评分计算相关***********************
    public int hp_score;
    /// <summary>
    /// Partial scores written by CalculateScore. Nothing in this class writes speed_score, yet it
    /// is added into total_score.
    /// </summary>
    public int sp_score;
    public int avoid_score;
    public int damage_score;
    public int speed_score;
    public int total_score;

    /// <summary>
    /// Percent bonuses summed in AddAoYiInfo and applied in CalculateScore as 1+sum/100. For
    /// example, two activated pieces of a 天 set with condition 2 add 7/2 each, so the score is
    /// multiplied by 1.07.
    /// </summary>
    public float aoyi_ren_scoreP = 0;//!人
    public float aoyi_di_scoreP = 0; //!地
    public float aoyi_tian_scoreP = 0;//!天

    /// <summary>
    /// It holds the total_score from before the recomputation, so up_score can be taken as the
    /// difference.
    /// </summary>
    private int current_score;//计算当前评分的时候，不会把当前评分立刻设置给属性
    public int up_score;//!差值
    /// <summary>
    /// Set true by CalculatePKInfo in server mode 3. CalculateScore then neither stores the score
    /// in basicInfo nor fires the world event.
    /// </summary>
    private bool isPKScore = false;//!PK状态的战力不作为显示，不需要存储

    /// <summary>
    /// GetJingJieScore and GetTupoScore turn these off for one rebuild to measure how much the 境界
    /// or 转职 bonuses contribute.
    /// </summary>
    public bool isHaveJingJie_Score = true;
    public bool isHaveTupo_Score = true;
    /// <summary>
    /// Percent multipliers that start at 100. SetBasicInfo resets them, AddInfoByStr codes
    /// 900/903/904/905 raise them, and CalculatePerInfo applies them. For example, code 900 with
    /// value 15 gives atk_per 115, so attack is multiplied by 1.15.
    /// </summary>
    private int atk_per = 100;
    private int actormax_hp_per = 100;
    private int actormax_sp_per = 100;
    private int speed1_per = 100;

    /// <summary>
    /// Aligned to equipment slots: slots 0–10 go to Equips_list and slots 11–21 to Clothes_list.
    /// Empty or unresolved slots hold null.
    /// </summary>
    public ArrayList Equips_list = new ArrayList();
    public ArrayList Clothes_list = new ArrayList();

    /// <summary>
    /// Bit flags that SetSpecialState and ClearSpecialState combine. CalculateBattleValue sets it
    /// to 0 on every rebuild.
    /// </summary>
    public long special_state;//特殊状态，可以叠加
    //特殊状态值
    /**
    1<<28 暗灭
    **/

    public int getXixue()
    {
        return xixue;
    }

    public void setXixue(int xixue)
    {
        this.xixue = xixue;
    }

    public int getFantan()
    {
        return fantan;
    }

    public void setFantan(int fantan)
    {
        this.fantan = fantan;
    }

    public int getJydk()
    {
        return jydk;
    }

    public void setJydk(int jydk)
    {
        this.jydk = jydk;
    }

    public int getDsdk()
    {
        return dsdk;
    }

    public void setDsdk(int dsdk)
    {
        this.dsdk = dsdk;
    }

    public int getFmdk()
    {
        return fmdk;
    }

    public void setFmdk(int fmdk)
    {
        this.fmdk = fmdk;
    }

    public int getBjdk()
    {
        return bjdk;
    }

    public void setBjdk(int bjdk)
    {
        this.bjdk = bjdk;
    }

    public float getPower()
    {
        return power;
    }

    public void setPower(float power)
    {
        this.power = power;
    }

    public float getActormax_hp()
    {
        return actormax_hp;
    }

    public void setActormax_hp(float actormax_hp)
    {
        this.actormax_hp = actormax_hp;
    }

    public float getActormax_sp()
    {
        return actormax_sp;
    }

    public void setActormax_sp(float actormax_sp)
    {
        this.actormax_sp = actormax_sp;
    }

    public int getStr()
    {
        return str;
    }

    public float getStrXX()
    {
        // The same xishu_a[4]*str term scales physical defence in CalculateDropHp and
        // CalculateScore.
        float a = basicInfo.xishu_a[4] * str;
        return a;
    }

    public void setStr(int str)
    {
        this.str = str;
    }

    public int getIntt()
    {
        return intt;
    }

    public float getInttXX()
    {
        // The same xishu_a[5]*intt term scales magic defence in CalculateDropHp.
        return basicInfo.xishu_a[5] * intt;
    }

    public void setIntt(int intt)
    {
        this.intt = intt;
    }

    public int getMin()
    {
        return min;
    }

    public float getMinXX()
    {
        // This is the amount AddOtherInfo adds to crt on each rebuild.
        float a = min * Const.fight_damage_xishu06 / Const.fight_damage_xishu01;
        return a;
    }

    public void setMin(int min)
    {
        this.min = min;
    }

    public int getVit()
    {
        return vit;
    }

    public float getVitXX()
    {
        // This is the vit term that CalculateMaxHp uses to multiply max HP.
        float a = basicInfo.xishu_a[9] * vit;
        return a;
    }

    public void setVit(int vit)
    {
        this.vit = vit;
    }

    public int getMdef()
    {
        return mdef;
    }

    public float getMdefXX()
    {
        // Computes mdef*(1+xishu_a[5]*intt) and turns it into a fraction b/(b+xishu_a[6]). If b
        // equals xishu_a[6] the result is 0.5. Unlike md in CalculateDropHp, it ignores the
        // attacker's wsdef and pk_def_value.
        float a = basicInfo.xishu_a[5] * intt * mdef;
        float b = mdef + a;
        float c = b / (b + basicInfo.xishu_a[6]);
        return c;
    }

    public void setMdef(int mdef)
    {
        this.mdef = mdef;
    }

    public int getDef()
    {
        return def;
    }

    public float getDefXX()
    {
        // Same shape as getMdefXX but uses def, str and xishu_a[4]. The result matches pd in
        // CalculateDropHp when wsdef and pk_def_value are zero.
        float a = basicInfo.xishu_a[4] * str * def;
        float b = def + a;
        float c = b / (b + basicInfo.xishu_a[6]);
        return c;
    }

    public void setDef(int def)
    {
        this.def = def;
    }

    public float getAddhp()
    {
        return addhp;
    }

    public void setAddhp(float addhp)
    {
        this.addhp = addhp;
    }

    public float getAddSp()
    {
        return addSp;
    }

    public void setAddSp(float addSp)
    {
        this.addSp = addSp;
    }

    public float getNu()
    {
        return nu;
    }

    public float getNuXX()
    {
        // Same factor that CalculateDropHp uses to raise incoming damage by the attacker's nu.
        return nu * Const.fight_damage_xishu03;
    }

    public void setNu(float nu)
    {
        this.nu = nu;
    }

    public int getTuredef()
    {
        return turedef;
    }

    public void setTuredef(int turedef)
    {
        this.turedef = turedef;
    }

    public int getTuredamage()
    {
        return turedamage;
    }

    public void setTuredamage(int turedamage)
    {
        this.turedamage = turedamage;
    }

    public float getDefdamage()
    {
        return defdamage;
    }

    public float getDefdamageXX()
    {
        // Reflect term without the defender's def factor, which CalculateDropHp multiplies in.
        return defdamage * Const.fight_damage_xishu05 * basicInfo.xishu_b[14];
    }

    public void setDefdamage(float defdamage)
    {
        this.defdamage = defdamage;
    }

    public int getWsdef()
    {
        return wsdef;
    }

    public void setWsdef(int wsdef)
    {
        this.wsdef = wsdef;
    }

    public float getAtk1()
    {
        return atk1;
    }

    public void setAtk1(float atk1)
    {
        this.atk1 = atk1;
    }

    public float getAtk2()
    {
        return atk2;
    }

    public void setAtk2(float atk2)
    {
        this.atk2 = atk2;
    }

    public int getDef1()
    {
        return def1;
    }

    public void setDef1(int def1)
    {
        this.def1 = def1;
    }

    public int getMdef1()
    {
        return mdef1;
    }

    public void setMdef1(int mdef1)
    {
        this.mdef1 = mdef1;
    }

    public float getSpeed1()
    {
        // The stored value is in the SetBasicInfo units; only the returned value is scaled by
        // xishu04, and speed2/speed3 work the same way.
        return speed1 * Const.fight_damage_xishu04;
    }

    public void setSpeed1(float speed1)
    {
        this.speed1 = speed1;
    }

    public float getSpeed2()
    {
        return speed2 * Const.fight_damage_xishu04;
    }

    public void setSpeed2(float speed2)
    {
        this.speed2 = speed2;
    }

    public float getSpeed3()
    {
        return speed3 * Const.fight_damage_xishu04;
    }

    public void setSpeed3(float speed3)
    {
        this.speed3 = speed3;
    }

    public float getSpa2()
    {
        return spa2;
    }

    public void setSpa2(float spa2)
    {
        this.spa2 = spa2;
    }

    public float getSpa1()
    {
        return spa1;
    }

    public void setSpa1(float spa1)
    {
        this.spa1 = spa1;
    }

    public float getCrt()
    {
        return crt;
    }

    public float getCrtXX()
    {
        // Crit, hit and flee are kept raw and scaled by Const.fight_damage_xishu01 on read, as in
        // isMiss and CalculateScore.
        return crt * Const.fight_damage_xishu01;
    }

    public void setCrt(float crt)
    {
        this.crt = crt;
    }

    public float getCrt1()
    {
        return crt1;
    }

    public float getCrt1XX()
    {
        return crt1 * Const.fight_damage_xishu02;
    }

    public void setCrt1(float crt1)
    {
        this.crt1 = crt1;
    }

    public float getHit()
    {
        return hit;
    }

    public float getHitXX()
    {
        return hit * Const.fight_damage_xishu01;
    }

    public void setHit(float hit)
    {
        this.hit = hit;
    }

    public float getFlee()
    {
        return flee;
    }

    public float getFleeXX()
    {
        return flee * Const.fight_damage_xishu01;
    }

    public void setFlee(float flee)
    {
        this.flee = flee;
    }

    public float getWeight()
    {
        return weight;
    }

    public void setWeight(float weight)
    {
        this.weight = weight;
    }

    public float getExtent()
    {
        return extent;
    }

    public void setExtent(float extent)
    {
        this.extent = extent;
    }

    public float getTeam()
    {
        return team;
    }

    public void setTeam(float team)
    {
        this.team = team;
    }

    /// <summary>
    /// 设置特殊状态，暗灭状态时改变角色颜色
    /// </summary>
    public void SetSpecialState(long state)
    {
        // Recolors only when the argument is exactly the 1<<28 flag, a collider manager is set and
        // the color is not already Color_8Ti. A mask that combines several flags sets the bits but
        // skips the recolor.
        if (state == (1L << 28) && collider_manager != null && !collider_manager.my_color.Equals((Color)Const.Color_8Ti))
        {
            collider_manager.SetMyColor((Color)Const.Color_8Ti, 10f);
        }
        // OR-ing lets flags accumulate; setting a flag that is already set changes nothing.
        special_state |= state;
    }

    /// <summary>
    /// 清除特殊状态，暗灭状态清除时恢复角色颜色
    /// </summary>
    public void ClearSpecialState(long state)
    {
        // Mirrors SetSpecialState. It restores my_base_color only if the actor still shows
        // Color_8Ti, then clears the bits.
        if (state == (1L << 28) && collider_manager != null && collider_manager.my_color.Equals((Color)Const.Color_8Ti))
        {
            collider_manager.SetMyColor(collider_manager.my_base_color, 10f);
        }
        special_state &= ~state;
    }

    public void ClearAllSpecialState()
    {
        // Clears every flag but leaves the color alone, unlike ClearSpecialState.
        special_state = 0;
    }


    /**
     * 计算属性
     */
    public Player_BattleValue_Manager CalculateValue(Z_Player_Manager manager)
    {
        // Rebuilds with type 1, then replaces the randomly rolled current_damage with the midpoint
        // value for display.
        CalculateBattleValue(manager,1);
        current_damage = CalculateNormalDamage(null, null, true);
        return this;
    }

    public float CalculateNormalDamage(ArrayList random_list, ArrayList server_random_list,bool OnlyDamage = false)
    {
        float damage = 0;
        float a = 0;
        // Server slot 1 holds the damage roll, matching the order ColliderLogic uses: 0 is crit, 1
        // is damage, 2 is miss.
        if (server_random_list == null)
        {
            a = Z_Tools.getRandomATOB(atk1, atk2);
        }
        else
        {
            a = (float)server_random_list[1];
        }
        // The rolled value is recorded before OnlyDamage replaces it, so a display call with a
        // list still logs a random value.
        if (random_list != null)
            random_list.Add(a);

        if (OnlyDamage)//只显示数值的时候不随机
        {
            // For example, atk1 100 and atk2 140 give a = 120.
            a = (atk1 + atk2) / 2;
        }


        // Scales the roll by 1 plus the weighted sum of str, intt, min and vit. With an a of 120
        // and a weighted sum of 0.5, damage is 180.
        damage = (a) *
            (1 + basicInfo.xishu_a[0] * str +
                    basicInfo.xishu_a[1] * intt +
                    basicInfo.xishu_a[2] * min +
                    basicInfo.xishu_a[3] * vit);

        // In a teach level this fixed value replaces the computed damage, whatever the roll.
        if (G_GameDataCentre.IsTeachLevel())//如果是教学级别的玩家造成高伤害
        {
            damage = 10000f;
        }
        return damage;
    }

    public float CalculateSkillDamage(float s1, float s2, ArrayList random_list, ArrayList server_random_list)
    {
        float damage = 0;
        damage = CalculateNormalDamage(random_list, server_random_list);
        // For example, normal damage 200 with s1 1.5 and s2 30 gives 330.
        damage = damage * s1 + s2;
        return damage;
    }

    public float CalculateDropHp(float attacke_damage, Z_Collider_Info.Collider_Kind attacke_type, float attacker_nu, float attacker_wsdef, float attacker_truedamage, float attacker_defdamage)
    {
        float hurt_hp = 0;
        //物理伤害  = 普?级伤害*(1 + 攻击者怒??加伤害 /1000)
        float damage_1 = attacke_damage * (1 + attacker_nu * Const.fight_damage_xishu03);
        //最终物防 = 无视防御力>0?物防-无视防御力:0) * (1+力量/500) 
        float defend = 0;
        // The defender's defence is reduced by the attacker's wsdef and floored at 0. Def 80
        // against wsdef 100 gives 0, so the physical fraction is 0 and physical damage passes
        // through in full.
        float mdefend = 0;
        defend = def - attacker_wsdef <= 0 ? 0 : def - attacker_wsdef;
        defend = defend * (1 + basicInfo.xishu_a[4] * str);
        mdefend = mdef - attacker_wsdef <= 0 ? 0 : mdef - attacker_wsdef;
        mdefend = mdefend * (1 + basicInfo.xishu_a[5] * intt);

        // attack_4 is the share of damage that gets through. It stays 0 for collider kinds other
        // than Attack and Skill, so only the reflect and true-damage terms apply to them.
        float attack_4 = 0;
        //物防概率
        float pd = (defend / (basicInfo.xishu_a[6] + defend));
        //魔防概??
        float md = (mdefend / (basicInfo.xishu_a[6] + mdefend));

        // pk_def_value is added to the fractions themselves, not to the raw defence values.
        pd = pd + pk_def_value;
        md = md + pk_def_value;
        // Normal attacks are reduced only by physical defence. Skills are reduced by both, with
        // the magic fraction weighted by xishu12. For example, pd 0.5 and md 0.4 with xishu12
        // 0.857 give 0.5*0.657.
        if (attacke_type == Z_Collider_Info.Collider_Kind.Collider_Kind_Attack)
        {
            attack_4 = 1 - pd;
        }
        else if (attacke_type == Z_Collider_Info.Collider_Kind.Collider_Kind_Skill)//魔法技能 伤害=普通伤害*(1-魔防概率*0.857)
        {
            attack_4 = (1 - pd) * (1 - md * Const.fight_damage_xishu12);
        }

        //受损伤害=原物理伤害*攻击几率
        float attack_5 = attack_4 * damage_1;
        //最终伤血 = 受损伤害+攻击者反伤血害*0.2707 * 防御力 *  受击伤加成 
        float attack_6 = attack_5 + attacker_defdamage * Const.fight_damage_xishu05 * def*basicInfo.xishu_b[14];

        //基础伤害=受损伤害-真实防御
        float attack_7 = 0;
        // The defender's true defence is subtracted from every Attack or Skill hit; the result can
        // go negative before true damage is added.
        if (attacke_type == Z_Collider_Info.Collider_Kind.Collider_Kind_Attack)
        {
            attack_7 = attack_6 - turedef;
        }
        else if (attacke_type == Z_Collider_Info.Collider_Kind.Collider_Kind_Skill)
        {
            attack_7 = attack_6-turedef;
        }

        //伤害结果=基础伤害+真实伤害
        float dropHp = 0;
        // Worked case with xishu_a[6] at 100, def 100, str 0, nu 0, defdamage 0 and pk 0: 1000
        // damage gives pd 0.5, then 500, minus turedef 20 gives 480, plus truedamage 10 gives 490.
        if (attacke_type == Z_Collider_Info.Collider_Kind.Collider_Kind_Attack)
        {
            dropHp = (attack_7) + attacker_truedamage;
        }
        else if (attacke_type == Z_Collider_Info.Collider_Kind.Collider_Kind_Skill)
        {
            dropHp = (attack_7) + attacker_truedamage;
        }

        hurt_hp = dropHp;
        // Every call returns at least 1. For example, attack_7 of −30 with 5 true damage still
        // yields 1.
        if (hurt_hp <= 1)
        {
            hurt_hp = 1;
        }

        return hurt_hp;
    }


    /**
     * 计算属性
     * @param actor
     */
    public void CalculateBattleValue(Z_Player_Manager player_manager, int type = 0, itemObject temp_equip_item = null)
    {
        // A new set-bonus holder and a cleared opponent each rebuild, so nothing from the previous
        // rebuild carries over.
        this.equip_tao_info = new Z_Equip_TaoInfo();
        this.other_player_manager = null;
        this.Battle_Value_Type = type;
        //计算基础属性
        this.basicInfo = player_manager.getPlayeInfo();
        basicInfo.CalculateBasicInfo();
        SetBasicInfo();
        //计算装备属性

        AddEquipsInfo(player_manager, temp_equip_item);

        //计算境界属性
        if (isHaveJingJie_Score)
        {
            // Skipped only while GetJingJieScore measures the score without 境界.
            AddJingjieInfo(player_manager);
        }
        //添加穴位属性
        AddPulseInfo(player_manager);
        //添加转职属性
        if (isHaveTupo_Score)
        {
            // Skipped only while GetTupoScore measures the score without 转职.
            AddZhuanZhiInfo(player_manager);
        }
        //添加称号属性
        AddChengHaoInfo(player_manager);
        //添加Vip期限属性
        AddVipInfo(player_manager);



        // Special states are dropped on every rebuild, but the color is not reset here.
        special_state = 0;

        // The HP/SP multipliers come after all flat adds, so vit and min gained from equipment,
        // VIP and similar sources also scale max HP/SP.
        CalculateMaxHp();
        CalculateMaxSp();

        // Percent bonuses are applied after the vit/min multipliers and before PK scaling.
        CalculatePerInfo();

        //以下是各种系统增加速度的属性
        AddOtherInfo();

        isPKScore = false;
        // PK matching runs last so that it adjusts the final attack and HP values.
        CalculatePKInfo(player_manager);


        // Refills HP/SP only when the level changed since the last rebuild. A gear change at the
        // same level keeps the current values.
        if (temp_lv != actorlv)
        {
            current_hp = actormax_hp;
            current_sp = actormax_sp;
        }


        // This stores a random roll; CalculateValue replaces it with the midpoint afterwards.
        current_damage = CalculateNormalDamage(null, null);

        temp_lv = actorlv;

        // In the skill-learning scene with isSkillNeedCal false, the score is left untouched.
        if (player_manager.press_controller != null && player_manager.press_controller.isSkillScene && !isSkillNeedCal)
        {
            //!技能学习界面，显示技能升级，升级后属性变化不改变属性值
        }
        else
        {
            // Only the local player's own manager gets its score recomputed here.
            if (player_manager.getU_id().Equals(Z_Player_Manager.getInstants().getU_id()))
            {
                CalculateScore(player_manager);
            }
        }
        // For the local player this can run CalculateScore a second time. The second pass sees an
        // unchanged total, so up_score becomes 0.
        if (isForceCalculate)
        {
            CalculateScore(player_manager);
            isForceCalculate = false;
        }
    }

    //计算其他属性
    public void AddOtherInfo()
    {
        // Adds the getMinXX amount to crt. It is safe against stacking only because the rebuild
        // resets crt first; calling this method directly adds again.
        crt += min * Const.fight_damage_xishu06 / Const.fight_damage_xishu01;//!敏捷附加，暴击率
    }

    //计算基础属性
    private void SetBasicInfo()
    {
        // Overwrites every combat stat from basicInfo, which is the reset point for all the
        // additive steps that follow.
        actorgold = basicInfo.getActorgold();
        actorBonds = basicInfo.getActorBonds();
        actordiamond = basicInfo.getActordiamond();
        actorexp = basicInfo.getActorexp();
        actorlv = basicInfo.getActorlv();
        actorjingexp = basicInfo.getActorjingexp();
        actorpkexp = basicInfo.getActorpkexp();
        power = basicInfo.getPower();
        actormax_hp = basicInfo.getActormax_hp();
        actormax_sp = basicInfo.getActormax_sp();
        str = basicInfo.getStr();
        intt = basicInfo.getIntt();
        min = basicInfo.getMin();
        vit = basicInfo.getVit();

        actormax_hp = basicInfo.getActormax_hp();
        actormax_sp = basicInfo.getActormax_sp();

        spa1 = basicInfo.getSpa1();
        hit = basicInfo.getHit();
        flee = basicInfo.getFlee();

        //如果等比例为了兼容之前的artres的设置
        speed1 = 5000f * basicInfo.getSpeed1();
        // speed2 and speed3 get the same 5000 factor as speed1.
        speed2 = 5000f * basicInfo.getSpeed2();
        speed3 = 5000f * basicInfo.getSpeed3();

        crt = basicInfo.getCrt();
        crt1 = basicInfo.getCrt1();
        spa2 = basicInfo.getSpa2();
        weight = basicInfo.getWeight();
        extent = basicInfo.getExtent();
        team = basicInfo.getTeam();
        addhp = basicInfo.getAddhp();
        addSp = basicInfo.getAddSp();
        atk1 = basicInfo.getAtk1();
        atk2 = basicInfo.getAtk2();

        mdef = basicInfo.getMdef();
        def = basicInfo.getDef();
        nu = basicInfo.getNu();
        turedef = basicInfo.getTuredef();
        turedamage = basicInfo.getTuredamage();
        defdamage = basicInfo.getDefdamage();
        wsdef = basicInfo.getWsdef();
        xixue = basicInfo.getXixue();
        fantan = basicInfo.getFantan();
        jydk = basicInfo.getJydk();
        dsdk = basicInfo.getDsdk();
        fmdk = basicInfo.getFmdk();
        bjdk = basicInfo.getBjdk();
        // The percent multipliers return to 100 so that AddInfoByStr codes apply fresh on each
        // rebuild.
        atk_per = 100;
        actormax_hp_per = 100;
        actormax_sp_per = 100;
        speed1_per = 100;
    }

    //增加装备的属性
    private void AddEquipsInfo(Z_Player_Manager player, itemObject temp_equip_item)
    {
        // The lists are cleared before the early return, so an actor without item info ends up
        // with empty slot lists.
        Equips_list.Clear();
        Clothes_list.Clear();
        // Returning here also skips resetting temp_equip_add_atk1/2 and the aoyi values, so they
        // keep their previous contents.
        if (player.getPlayer_ItemInfo() == null)//! 右侧的形象会这样
        {
            return;
        }
        temp_equip_add_atk1 = 0;
        temp_equip_add_atk2 = 0;
        // Each array position is a slot, and the position decides which list the item goes to.
        string[] equip_item_ids = this.basicInfo.getEquip();
        ArrayList jihuo_info_list = new ArrayList();
        for (int i = 0; i < equip_item_ids.Length; i++)
        {
            if (!string.IsNullOrEmpty(equip_item_ids[i]))
            {
                // The preview item replaces the owned item when its propID matches the slot, so
                // stats can be computed for a candidate piece.
                itemObject item = player.getPlayer_ItemInfo().GetItemObjectByPropID(equip_item_ids[i]);
                if (temp_equip_item != null && temp_equip_item.propID.Equals(equip_item_ids[i]))
                {
                    item = temp_equip_item;
                }
                // Slots above 21 go into neither list but still add their stats.
                if (i >= 0 && i <= 10)
                {
                    Equips_list.Add(item);
                }
                else if (i >= 11 && i <= 21)
                {
                    Clothes_list.Add(item);
                }
                // A slot whose id does not resolve keeps a null list entry and adds no stats.
                if (item == null)
                {
                    continue;
                }
                Z_Equip equip_data = (Z_Equip)(item.Item);
                // Initialized with star and enchant values before AddOneEquip reads
                // end_equip_info.
                equip_data.init(item.nStar,item.nEnchantRate,player);
                AddOneEquip(equip_data);
                jihuo_info_list.Add(item);

            }
            else
            {
                if (i >= 0 && i <= 10)
                {
                    Equips_list.Add(null);
                }
                else if (i >= 11 && i <= 21)
                {
                    Clothes_list.Add(null);
                }
            }
        }
        // Set, 墨帖 and 奥义 bonuses only see items that resolved and were added.
        AddEquipTaoInfo(jihuo_info_list);
        AddMoTieInfo(jihuo_info_list);

        AddAoYiInfo(jihuo_info_list);
    }

    //墨帖属性技能
    public void AddMoTieInfo(ArrayList equip_io_list)
    {
        for (int i = 0; i < equip_io_list.Count; i++)
        {
            itemObject item_data_temp1 = (itemObject)equip_io_list[i];
            Z_Equip equip_data_temp1 = (Z_Equip)item_data_temp1.Item;
            // A 墨帖 adds its bonus only when its id is nonzero, its info string is non-empty and
            // its remaining time is above 0.
            if (equip_data_temp1.motie_item_id != 0)
            {
                string motie_info = equip_data_temp1.GetMoTieInfo();
                if (!String.IsNullOrEmpty(motie_info))
                {
                    int motie_last_time = equip_data_temp1.GetMoTieLastTime();
                    if (motie_last_time > 0)
                    {
                        AddInfoByStr(motie_info);
                    }

                }
            }
        }
    }

    //奥义属性增加
    public void AddAoYiInfo(ArrayList equip_io_list)
    {
        // These values are rebuilt from scratch by this method, so it has to run on each rebuild
        // for them to be current.
        aoyi_ren_scoreP = 0;
        aoyi_di_scoreP = 0;
        aoyi_tian_scoreP = 0;
        more_damage_jingying_enemy = 0;
        more_damage_boss_enemy = 0;

        for (int i = 0; i < equip_io_list.Count; i++)
        {
            itemObject item_data_temp1 = (itemObject)equip_io_list[i];
            Z_Equip equip_data_temp1 = (Z_Equip)item_data_temp1.Item;
            equip_data_temp1.jihuo_type = 0;//每次计算战力初始化为未激活
        }

        for (int i = 0; i < equip_io_list.Count; i++)
        {
            itemObject item_data_temp1 = (itemObject)equip_io_list[i];
            Z_Equip equip_data_temp1 = (Z_Equip)item_data_temp1.Item;
            // Each aoyi piece adds its own info string whether or not its set is activated.
            if (equip_data_temp1.aoyi_tao_id != 0)
            {
                string info = equip_data_temp1.GetAoYiInfo();
                AddInfoByStr(info);
                // Every activated piece adds its share of the set bonus, so a fully activated set
                // adds the whole amount once.
                if (equip_data_temp1.isAoYiJiHuo(equip_io_list))
                {
                    TaoInfo tao_info = equip_data_temp1.GetAoYiTaoInfo();
                    if (tao_info.getType() == 1 || tao_info.getType() == 7)
                    {
                        int attr_index_temp = 0;
                        int valu_temp = 0;
                        attr_index_temp = (int)(tao_info.getValue1());
                        // The value is split across the required pieces. Value2 30 with condition
                        // 3 gives each piece 10. Integer division rounds down, so 31 also gives 10
                        // each and a full set adds 30.
                        valu_temp = (int)(tao_info.getValue2()) / tao_info.tz.getTaocondition1();
                        AddEquipTaoBaseAttr(tao_info.getType(), attr_index_temp, valu_temp);
                    }
                    else if (tao_info.getType() == 9)
                    {
                        int index = (int)(tao_info.getValue1());
                        // Percentage values are multiplied by 100 before splitting. Value2 0.3
                        // with condition 2 gives each piece 15.
                        int num = (int)(tao_info.getValue2() * 100 / tao_info.tz.getTaocondition1());
                        // Index 1 feeds more_damage_jingying_enemy and index 2 feeds
                        // more_damage_boss_enemy; other indexes add nothing.
                        if (index == 1)
                        {
                            // These bonuses are reset at the start of this method, so each call
                            // rebuilds them from the activated pieces.
                            more_damage_jingying_enemy += num;
                        }
                        else if (index == 2)
                        {
                            more_damage_boss_enemy += num;
                        }
                    }

                    // The score share is split the same way. For example, a 人 set with condition 2
                    // gives 1 per piece.
                    if (tao_info.tz.getTiandiren() == 1)
                    {
                        aoyi_ren_scoreP += 2f / tao_info.tz.getTaocondition1();
                    }
                    else if (tao_info.tz.getTiandiren() == 2)
                    {
                        aoyi_di_scoreP += 5f / tao_info.tz.getTaocondition1();
                    }
                    else if (tao_info.tz.getTiandiren() == 3)
                    {
                        aoyi_tian_scoreP += 7f / tao_info.tz.getTaocondition1();
                    }
                }

            }
        }
    }

    //增加装备套装信息
    public void AddEquipTaoInfo(ArrayList equip_io_list)
    {
        // The set bonuses come from GetTaoInfo, which counts pieces by aoyi_tao_id.
        GetTaoInfo(equip_io_list);
    }
    //增加装备基础属性值
    public void AddEquipTaoBaseAttr(int type, int attr_index, int add_valu)
    {

        // Type 1 uses indices 1–17 and type 7 uses indices 1–7. These maps differ from the 0-based
        // codes in AddInfoByStr, and unknown indices are ignored.
        if (type == 1)
        {

            if (attr_index == 1)
            {
                atk1 += add_valu;
                atk2 += add_valu;

            }
            else if (attr_index == 2)
            {
                def += add_valu;

            }
            else if (attr_index == 3)
            {
                actormax_hp += add_valu;


            }
            else if (attr_index == 4)
            {
                actormax_sp += add_valu;


            }
            else if (attr_index == 5)
            {
                str += add_valu;


            }
            else if (attr_index == 6)
            {
                intt += add_valu;


            }
            else if (attr_index == 7)
            {
                min += add_valu;


            }
            else if (attr_index == 8)
            {
                vit += add_valu;


            }
            else if (attr_index == 9)
            {
                mdef += add_valu;


            }
            else if (attr_index == 10)
            {
                addhp += add_valu;


            }
            else if (attr_index == 11)
            {
                addSp += add_valu;


            }
            else if (attr_index == 12)
            {
                turedef += add_valu;


            }
            else if (attr_index == 13)
            {
                turedamage += add_valu;


            }
            else if (attr_index == 14)
            {
                defdamage += add_valu;


            }
            else if (attr_index == 15)
            {
                wsdef += add_valu;


            }
            else if (attr_index == 16)
            {
                spa2 += add_valu;


            }
            else if (attr_index == 17)
            {
                spa1 += add_valu;


            }
        }
        else
            if (type == 7)
        {
            if (attr_index == 1)
            {
                crt1 += add_valu;
            }
            else if (attr_index == 2)
            {
                crt += add_valu;
            }
            else if (attr_index == 3)
            {
                speed1 += add_valu;
            }
            else if (attr_index == 4)
            {
                speed2 += add_valu;
            }
            else if (attr_index == 5)
            {
                hit += add_valu;
            }
            else if (attr_index == 6)
            {
                flee += add_valu;
            }
            else if (attr_index == 7)
            {
                nu += add_valu;
            }
        }

    }


    public void GetTaoInfo(ArrayList equip_io_list)
    {
        // Counts activated pieces per set, then clears and refills equip_tao_info with each set
        // that qualifies.
        Hashtable t = GetTaoInfoTable(equip_io_list);
        this.equip_tao_info.ClearTaoInfo();

       foreach ( int ti in  t.Keys)
        {
            int num = (int)t[ti];
            // A count of 1 never qualifies, even for a set whose condition is 1.
            if (num > 1)
            {
                // A set with 2 or more pieces qualifies when its count reaches taocondition1; a
                // taoshuxing1 of "0" excludes it.
                Taozhuang tz = TaozhuangControl.getInstance().GetDataByID(ti);
                if (num >= tz.getTaocondition1())
                {
                    if (tz.getTaoshuxing1().Equals("0"))
                        continue;
                    TaoInfo info = new TaoInfo();
                    info.Init(tz);
                    this.equip_tao_info.AddTaoInfo(info);

                }
            }
        }

    }
    /// <summary>
    /// 获取物品套装和数量
    /// </summary>
    /// <param name="equip_io_list"></param>
    /// <returns></returns>
    public Hashtable GetTaoInfoTable(ArrayList equip_io_list)
    {
        // Keys are aoyi_tao_id values and values are counts of activated pieces, e.g. {id: 3}
        // after three pieces of one set activate.
        Hashtable t = new Hashtable();//套装ID-->数量 对应

        for (int i = 0; i < equip_io_list.Count; i++)
        {
            itemObject item_data_temp1 = (itemObject)equip_io_list[i];
            Z_Equip equip_data_temp1 = (Z_Equip)item_data_temp1.Item;
            // The activation state is reset before checking, because each isAoYiJiHuo call looks
            // at the whole list.
            equip_data_temp1.jihuo_type = 0;//每次计算战力初始化为未激活
        }
        for (int i = 0; i < equip_io_list.Count; i++)
        {
            itemObject item_data_temp1 = (itemObject)equip_io_list[i];
            Z_Equip equip_data_temp1 = (Z_Equip)item_data_temp1.Item;
            // Only activated pieces are counted; inactive ones leave the table unchanged.
            if (equip_data_temp1.isAoYiJiHuo(equip_io_list))
            {
                TaoInfo tao_info = equip_data_temp1.GetAoYiTaoInfo();
                if (t.ContainsKey(equip_data_temp1.aoyi_tao_id))
                {
                    int num = (int)t[equip_data_temp1.aoyi_tao_id];
                    num++;
                    t[equip_data_temp1.aoyi_tao_id] = num;
                }
                else
                {
                    t.Add(equip_data_temp1.aoyi_tao_id, 1);
                }
            }
        }
        return t;
    }

    /// <summary>
    /// Only positive fields are added, so a zero or negative field on an equip never lowers a stat.
    /// </summary>
    private void AddOneEquip(Z_Equip equip)
    {

        //增加攻击力，不改实现逻辑，只面对计算战力计算出来的不对问题，攻击力加成问题，2014-3-16
        //这里不现实出来，不影响属性数据，只是让战力算的正确
        if (equip.end_equip_info.atk1 > 0)
        {
            atk1 += equip.end_equip_info.atk1;
            // Equipment attack is also tracked separately so CalculatePKInfo can rescale just this
            // part.
            temp_equip_add_atk1 += equip.end_equip_info.atk1;
        }
        if (equip.end_equip_info.atk2 > 0)
        {
            atk2 += equip.end_equip_info.atk2;
            temp_equip_add_atk2 += equip.end_equip_info.atk2;
        }
        if (equip.end_equip_info.crt1 > 0)
        {
            crt1 += equip.end_equip_info.crt1;
        }
        if (equip.end_equip_info.def > 0)
        {
            // The (int) casts here drop any fraction, so 12.7 def adds 12.
            def += (int)equip.end_equip_info.def;
        }
        if (equip.end_equip_info.hpadd > 0)
        {
            actormax_hp += (int)equip.end_equip_info.hpadd;
        }
        if (equip.end_equip_info.spadd > 0)
        {
            actormax_sp += (int)equip.end_equip_info.spadd;
        }
        if (equip.end_equip_info.speed2 > 0)
        {
            speed2 += equip.end_equip_info.speed2;
        }
        if (equip.end_equip_info.speed1 > 0)
        {
            speed1 += equip.end_equip_info.speed1;
        }
        if (equip.end_equip_info.str > 0)
        {
            str += (int)equip.end_equip_info.str;
        }
        if (equip.end_equip_info.intt > 0)
        {
            intt += (int)equip.end_equip_info.intt;
        }
        if (equip.end_equip_info.mind > 0)
        {
            min += (int)equip.end_equip_info.mind;
        }
        if (equip.end_equip_info.vit > 0)
        {
            vit += (int)equip.end_equip_info.vit;
        }
        if (equip.end_equip_info.mdef > 0)
        {
            mdef += (int)equip.end_equip_info.mdef;
        }
        if (equip.end_equip_info.addhp > 0)
        {
            addhp += equip.end_equip_info.addhp;
        }
        if (equip.end_equip_info.addsp > 0)
        {
            addSp += equip.end_equip_info.addsp;
        }
        if (equip.end_equip_info.nu > 0)
        {
            nu += equip.end_equip_info.nu;
        }
        if (equip.end_equip_info.truedef > 0)
        {
            turedef += (int)equip.end_equip_info.truedef;
        }
        if (equip.end_equip_info.truedamage > 0)
        {
            turedamage += (int)equip.end_equip_info.truedamage;
        }
        if (equip.end_equip_info.defdamage > 0)
        {
            defdamage += equip.end_equip_info.defdamage;
        }
        if (equip.end_equip_info.wsdef > 0)
        {
            wsdef += (int)equip.end_equip_info.wsdef;
        }
        if (equip.end_equip_info.speed3 > 0)
        {
            speed3 += equip.end_equip_info.speed3;
        }
        if (equip.end_equip_info.spa2 > 0)
        {
            spa2 += equip.end_equip_info.spa2;
        }
        if (equip.end_equip_info.spa1 > 0)
        {
            spa1 += equip.end_equip_info.spa1;
        }
        if (equip.end_equip_info.crt > 0)
        {
            crt += equip.end_equip_info.crt;
        }
        if (equip.end_equip_info.hit > 0)
        {
            hit += equip.end_equip_info.hit;
        }
        if (equip.end_equip_info.flee > 0)
        {
            flee += equip.end_equip_info.flee;
        }
        //3,圣灵镶嵌
        if (equip.Groove_Soul_Array.Count > 0)
        {
        }

    }
    /// <summary>
    /// 境界属性计算
    /// </summary>
    private void AddJingjieInfo(Z_Player_Manager player)
    {
        // Each 境界 entry adds its per-level rates times its level, capped at the table maximum.
        for (int i = 0; i < player.getJingjieManager().jingyuans.Length; i++)
        {
            Z_Jingjie_yuan yuan = player.getJingjieManager().jingyuans[i];
            // Empty entries are skipped.
            if (yuan == null)
            {
                continue;
            }
            int isOn = yuan.getOnnum();
            // For example, onnum 12 with max 10 counts as 10; with fourrate 5 this adds 50 to each
            // of str, intt, min and vit.
            if (isOn > yuan.GetExp_Data().getMax())
            {
                isOn = yuan.GetExp_Data().getMax();
            }
            str += isOn * yuan.GetExp_Data().getFourrate();
            intt += isOn * yuan.GetExp_Data().getFourrate();
            min += isOn * yuan.GetExp_Data().getFourrate();
            vit += isOn * yuan.GetExp_Data().getFourrate();
            turedamage += isOn * yuan.GetExp_Data().getTuredamage();
            wsdef += isOn * yuan.GetExp_Data().getWsdef();
            actormax_hp += isOn * yuan.GetExp_Data().getHpadd();
            defdamage += isOn * yuan.GetExp_Data().getDefdamage();
            nu += isOn * yuan.GetExp_Data().getNu();
        }
    }

    //图鉴属性计算
    private void AddDiagramInfo(Z_Player_Manager player)
    {

    }

    //穴位属性计算
    private void AddPulseInfo(Z_Player_Manager player)
    {
        // Without acupoint data the step adds nothing.
        if (player.getGAcupointDynamicDataControl() == null)
            return;
        // Positions in the totals array are fixed. Positions 2, 10 and 18–20 are not read here.
        int[] a = player.getGAcupointDynamicDataControl().GetTotalAttributs();

        atk1 += a[0];
        atk2 += a[0];
        def += a[1];
        actormax_hp += a[3];
        actormax_sp += a[4];
        str += a[5];
        intt += a[6];
        min += a[7];
        vit += a[8];
        mdef += a[9];
        addhp += a[11];
        addSp += a[12];
        nu += a[13];
        turedef += a[14];
        turedamage += a[15];
        defdamage += a[16];
        wsdef += a[17];

        speed1 += a[21];
        speed2 += a[22];
        speed3 += a[23];

        spa2 += a[24];
        spa1 += a[25];
        crt += a[26];
        crt1 += a[27];
        hit += a[28];
        flee += a[29];
    }

    //斗势属性计算
    public void AddDoushiInfo(Z_Player_Manager player)
    {
        // CalculateBattleValue does not call this. A caller using it must do so after
        // SetBasicInfo, or its adds would be overwritten.
        Z_Player_DouShiManager dm = player.getPlayerDoushiManager();
        if (dm != null)
        {
            string info = dm.GetAddInfos();
            int[] s_array = Z_Tools.SplitStringToIntArray(info);
            // An empty or single-value list adds nothing.
            if (s_array.Length <= 1)
            {
                return;
            }
            // The values are read as triples, so the array length is expected to be a multiple of
            // 3; only the second and third values of each triple decide the bonus.
            for (int i = 0; i < s_array.Length; i += 3)
            {
                int doushi_index = s_array[i];
                int type_index = s_array[i + 1]; //0 ,atk1,atk2, 1 ,crt1, 2 ,def,3 actormax_hp,4 actormax_sp,5 speed2,6 speed1,7 str,8 intt,9 min,10 vit,11 mdef,12 addhp,13 addSp,14 nu,15 turedef,16 turedamage,
                //17 defdamage,18 wsdef,19 speed3,20 spa2,21 spa1,22 crt,23 hit,24 flee,
                int valu = s_array[i + 2];
                if (type_index == 0)
                {
                    atk1 += valu;
                    atk2 += valu;
                }
                else if (type_index == 1)
                {
                    crt1 += valu;
                }
                else if (type_index == 2)
                {
                    def += valu;
                }
                else if (type_index == 3)
                {
                    actormax_hp += valu;
                }
                else if (type_index == 4)
                {
                    actormax_sp += valu;
                }
                else if (type_index == 5)
                {
                    speed2 += valu;
                }
                else if (type_index == 6)
                {
                    speed1 += valu;
                }
                else if (type_index == 7)
                {
                    str += valu;
                }
                else if (type_index == 8)
                {
                    intt += valu;
                }
                else if (type_index == 9)
                {
                    min += valu;
                }
                else if (type_index == 10)
                {
                    vit += valu;
                }
                else if (type_index == 11)
                {
                    mdef += valu;
                }
                else if (type_index == 12)
                {
                    addhp += valu;
                }
                else if (type_index == 13)
                {
                    addSp += valu;
                }
                else if (type_index == 14)
                {
                    nu += valu;
                }
                else if (type_index == 15)
                {
                    turedef += valu;
                }
                else if (type_index == 16)
                {
                    turedamage += valu;
                }
                else if (type_index == 17)
                {
                    defdamage += valu;
                }
                else if (type_index == 18)
                {
                    wsdef += valu;
                }
                else if (type_index == 19)
                {
                    speed3 += valu;
                }
                else if (type_index == 20)
                {
                    spa2 += valu;
                }
                else if (type_index == 21)
                {
                    spa1 += valu;
                }
                else if (type_index == 22)
                {
                    crt += valu;
                }
                else if (type_index == 23)
                {
                    hit += valu;
                }
                else if (type_index == 24)
                {
                    flee += valu;
                }
            }
        }
    }

    /// <summary>
    /// 转职属性的增加
    /// </summary>
    /// <param name="player"></param>
    public void AddZhuanZhiInfo(Z_Player_Manager player)
    {
        // 转职 bonuses accumulate: level 3 applies rows 1, 2 and 3.
        int num = player.getPlayeInfo().getZhuanzhi_num();
        if (num > 0)
        {
            for (int i = 1; i < num + 1; i++)
            {
                Tupo_Data td = Tupo_Data_Control.getInstance().getDataByID(i);
                // Row ids with no data are skipped.
                if (td != null)
                {
                    AddInfoByStr(td.getNengli());
                }
            }
        }
    }

    /// <summary>
    /// 称号属性计算
    /// </summary>
    public void AddChengHaoInfo(Z_Player_Manager player)
    {
        // Without a title manager no bonus is added.
        Z_ChengHaoManager chm = player.GetChengHaoManager();
        if (chm == null)
        {
            return;
        }
        List<Z_ChengHaoInfo> chs = chm.chenghao_infos;
        for (int i = 0; i < chs.Count; i++)
        {
            Z_ChengHaoInfo chinfo = chs[i];
            // Only titles in state 1 give a bonus. The collection bonus always applies, and the
            // equip bonus applies only when the title is worn.
            if (chinfo.getState() == 1)
            {
                ChenghaoData chdata = ChenghaoDataControl.getInstance().getChengHaoByID(chinfo.getChenghao_id());
                //奖励前头衔
                AddInfoByStr(chdata.getSouji());
                //奖励后头衔
                if (chinfo.getIs_equip() == 1)
                {
                    // An equipped title adds both strings, so its two bonuses stack.
                    AddInfoByStr(chdata.getZhuangbei());
                }
            }
        }
    }

    /// <summary>
    /// VIP 属性增加
    /// </summary>
    public void AddVipInfo(Z_Player_Manager player_manager)
    {
        // Looks up the VIP row for the current level; no row means no bonus.
        int vip_num = player_manager.GetVIPManager().GetVipNum();
        Vip vipData = VipControl.getInstance().getVipByVipNum(vip_num);
        if (vipData != null)
        {
            int[] temp_array = Z_Tools.SplitStringToIntArray(vipData.getMingxing());
            // The first number acts as an on switch, and (code, value) pairs follow.
            // [1,3,500,1,20] adds 500 max HP and 20 to both attack bounds.
            if (temp_array[0] > 0)
            {
                for (int i = 1; i < temp_array.Length; i += 2)
                {
                    int attr_index = temp_array[i];
                    int add_valu = temp_array[i + 1];
                    AddVipBaseInfo(attr_index, add_valu);
                }
            }
        }
    }


    //增加vip的属性值
    public void AddVipBaseInfo(int attr_index, int add_valu)
    {

        // VIP codes run 1–24 and map differently from AddInfoByStr. For example, code 18 here is
        // crt1, while crt1 is code 1 there.
        if (attr_index == 1)
        {
            atk1 += add_valu;
            atk2 += add_valu;

        }
        else if (attr_index == 2)
        {
            def += add_valu;

        }
        else if (attr_index == 3)
        {
            actormax_hp += add_valu;


        }
        else if (attr_index == 4)
        {
            actormax_sp += add_valu;


        }
        else if (attr_index == 5)
        {
            str += add_valu;


        }
        else if (attr_index == 6)
        {
            intt += add_valu;


        }
        else if (attr_index == 7)
        {
            min += add_valu;


        }
        else if (attr_index == 8)
        {
            vit += add_valu;


        }
        else if (attr_index == 9)
        {
            mdef += add_valu;


        }
        else if (attr_index == 10)
        {
            addhp += add_valu;


        }
        else if (attr_index == 11)
        {
            addSp += add_valu;


        }
        else if (attr_index == 12)
        {
            turedef += add_valu;


        }
        else if (attr_index == 13)
        {
            turedamage += add_valu;


        }
        else if (attr_index == 14)
        {
            defdamage += add_valu;


        }
        else if (attr_index == 15)
        {
            wsdef += add_valu;


        }
        else if (attr_index == 16)
        {
            spa2 += add_valu;


        }
        else if (attr_index == 17)
        {
            spa1 += add_valu;


        }
        else if (attr_index == 18)
        {
            crt1 += add_valu;
        }
        else if (attr_index == 19)
        {
            crt += add_valu;
        }
        else if (attr_index == 20)
        {
            speed1 += add_valu;
        }
        else if (attr_index == 21)
        {
            speed2 += add_valu;
        }
        else if (attr_index == 22)
        {
            hit += add_valu;
        }
        else if (attr_index == 23)
        {
            flee += add_valu;
        }
        else if (attr_index == 24)
        {
            nu += add_valu;
        }
    }

    /// <summary>
    /// Reads (code, value) pairs from the start of the string. Codes 0–24 are flat adds and
    /// 900/903/904/905 raise percent multipliers; unknown codes are skipped.
    /// </summary>
    public void AddInfoByStr(string info_str)
    {
        int[] temp_array;
        temp_array = Z_Tools.SplitStringToIntArray(info_str);
        // For example, [0,50,903,10] adds 50 to atk1 and atk2 and raises actormax_hp_per from 100
        // to 110.
        for (int i = 0; i < temp_array.Length; i += 2)
        {
            int attr_index = temp_array[i];
            int add_valu = temp_array[i + 1];
            if (attr_index == 0)
            {
                atk1 += add_valu;
                atk2 += add_valu;

            }
            else if (attr_index == 1)
            {
                crt1 += add_valu;

            }
            else if (attr_index == 2)
            {
                def += add_valu;

            }
            else if (attr_index == 3)
            {
                actormax_hp += add_valu;


            }
            else if (attr_index == 4)
            {
                actormax_sp += add_valu;


            }
            else if (attr_index == 5)
            {
                speed2 += add_valu;


            }
            else if (attr_index == 6)
            {
                speed1 += add_valu;


            }
            else if (attr_index == 7)
            {
                str += add_valu;

            }
            else if (attr_index == 8)
            {
                intt += add_valu;


            }
            else if (attr_index == 9)
            {
                min += add_valu;


            }
            else if (attr_index == 10)
            {
                vit += add_valu;


            }
            else if (attr_index == 11)
            {
                mdef += add_valu;


            }
            else if (attr_index == 12)
            {
                addhp += add_valu;


            }
            else if (attr_index == 13)
            {
                addSp += add_valu;


            }
            else if (attr_index == 14)
            {
                nu += add_valu;


            }
            else if (attr_index == 15)
            {
                turedef += add_valu;

            }
            else if (attr_index == 16)
            {
                turedamage += add_valu;

            }
            else if (attr_index == 17)
            {
                defdamage += add_valu;

            }
            else if (attr_index == 18)
            {
                wsdef += add_valu;


            }
            else if (attr_index == 19)
            {
                speed3 += add_valu;

            }
            else if (attr_index == 20)
            {
                spa2 += add_valu;


            }
            else if (attr_index == 21)
            {
                spa1 += add_valu;


            }
            else if (attr_index == 22)
            {
                crt += add_valu;
            }
            else if (attr_index == 23)
            {
                hit += add_valu;

            }
            else if (attr_index == 24)
            {
                flee += add_valu;

            }
            else if (attr_index == 900)//攻击力
            {
                // Percent codes only change the multipliers. The stats change later, in
                // CalculatePerInfo, within the same rebuild.
                atk_per += add_valu;
            }
            else if (attr_index == 903)//生命值
            {
                actormax_hp_per += add_valu;
            }
            else if (attr_index == 904)//魔法值
            {
                actormax_sp_per += add_valu;
            }
            else if (attr_index == 905)//移动速度
            {
                speed1_per += add_valu;
            }
        }
    }
    /// <summary>
    /// 属性特殊处理，最后计算
    /// </summary>
    private void CalculatePerInfo()
    {
        // For example, atk1 200 with atk_per 115 becomes 230.
        atk1 = atk1 * (atk_per / 100f);
        atk2 = atk2 * (atk_per / 100f);

        actormax_hp = actormax_hp * (actormax_hp_per / 100f);
        actormax_sp = actormax_sp * (actormax_sp_per / 100f);

        // Only movement speed1 has a percent multiplier; speed2 and speed3 are left unscaled.
        speed1 = speed1 * (speed1_per / 100f);
    }
    /// <summary>
    /// 最大hp的计算方法，根据属性不同而不同，先用一种计算方法试试看
    /// </summary>
    private void CalculateMaxHp()
    {
        // For example, base 1000 with xishu_a[9] 0.01 and vit 50 gives 1500.
        actormax_hp = actormax_hp * (1 + basicInfo.xishu_a[9] * vit);

        // In a teach level max HP is multiplied again after the vit scaling.
        if (G_GameDataCentre.IsTeachLevel())
        {
            actormax_hp = actormax_hp * 10000;
        }
    }

    private void CalculateMaxSp()
    {
        // Max SP scales with min and xishu_a[10], the way max HP scales with vit.
        actormax_sp = actormax_sp * (1 + basicInfo.xishu_a[10] * min);

        if (G_GameDataCentre.IsTeachLevel())
        {
            // In a teach level max SP is multiplied again after the min scaling.
            actormax_sp = actormax_sp * 2000;
        }
    }

    public void CalculatePKInfo(Z_Player_Manager plm)
    {
        // Only server mode 3 applies PK matching; other modes zero the defence bonus.
        if (BattleZoneManager.getInstants().isServerMode == 3)
        {
            isPKScore = true;
            if (other_player_manager == null)//如果还没确定又敌人，就尝试寻找
            {
                // The opponent is a team player whose u_id differs from plm's.
                players_list = TeamManager.getInstants().getPlayerList();
                for (int i = 0; i < players_list.Count; i++)
                {
                    TeamPlayer tp = players_list[i];
                    if (!tp.getPlayerManager().getU_id().Equals(plm.getU_id()))
                    {
                        other_player_manager = tp.getPlayerManager();

                        int lv = plm.getPlayeInfo().getActorlv();
                        int otherLv = other_player_manager.getPlayeInfo().getActorlv();

                        Match_Data mdata = Match_Data_Control.getInstance().getDataByLevel(lv);
                        Match_Data otherdata = Match_Data_Control.getInstance().getDataByLevel(otherLv);

                        // The defence bonus always comes from the player's own level row.
                        pk_def_value = mdata.getMatchdamage();

                        // Only the lower-level side is compensated. Its HP is raised for the level
                        // gap and scaled by the opponent's ratio, and its equipment attack is
                        // rescaled.
                        if (lv < otherLv)//!玩家等级不一样的时候，改变属性
                        {
                            float subAtkMatch = mdata.getMatchdamage();
                            float subHpMatch = mdata.getMatchhp();
                            float subHpMatch_1 = mdata.getMatchhp1();

                            int[] atk_array = Z_Tools.SplitStringToIntArray(mdata.getMatchatk());

                            float subAtkMatch1 = atk_array[0];
                            float subAtkMatch2 = atk_array[1];

                            int[] other_atk_array = Z_Tools.SplitStringToIntArray(otherdata.getMatchatk());
                            float subAtkMatchOther1 = other_atk_array[0];
                            float subAtkMatchOther2 = other_atk_array[1];
                            float subHpMatchOther = otherdata.getMatchhp();
                            float subHpMatchOther_1 = otherdata.getMatchhp1();

                            int subLv = otherLv - lv;

                            ArrayList addHps = Z_Tools.createIntListFromString(basicInfo.data.getLvadd_hp());

                            // Adds the level gap times the per-level HP (addHps[1]) scaled by vit.
                            // A gap of 5 with 100 per level and a vit factor of 1.5 adds 750.
                            actormax_hp = actormax_hp + subLv * (int)(addHps[1]) * (1 + basicInfo.xishu_a[9] * vit);
                            actormax_hp = actormax_hp * subHpMatchOther_1;


                            // Equipment attack is removed first so that only that part gets
                            // rescaled.
                            atk1 = atk1 - temp_equip_add_atk1;
                            atk2 = atk2 - temp_equip_add_atk2;

                            // For example, equipment atk1 300 with own matchatk 100 and opponent
                            // matchatk 150 becomes 450.
                            temp_equip_add_atk1 = temp_equip_add_atk1 / subAtkMatch1 * subAtkMatchOther1;
                            temp_equip_add_atk2 = temp_equip_add_atk2 / subAtkMatch2 * subAtkMatchOther2;

                            atk1 = atk1 + temp_equip_add_atk1;
                            atk2 = atk2 + temp_equip_add_atk2;

                            // HP is refilled to the matched maximum only once per match.
                            if (!isFirstInitOtherHp)
                            {
                                current_hp = actormax_hp;
                                isFirstInitOtherHp = true;
                            }
                        }
                        else
                        {
                            // A side at the same or higher level has its max HP scaled by its own
                            // matchhp1 only.
                            float subHpMatch_1 = mdata.getMatchhp1();
                            actormax_hp = actormax_hp * subHpMatch_1;

                            if (!isFirstInitOtherHp)
                            {
                                current_hp = actormax_hp;
                                isFirstInitOtherHp = true;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            pk_def_value = 0;
        }
    }

    /**
     * 计算评分
     */
    public int CalculateScore(Z_Player_Manager player_manager)
    {
        // In a teach level this returns before any score field or basicInfo is written.
        if (G_GameDataCentre.IsTeachLevel())//如果是教学级别的玩家评分为0
        {
            return 0;
        }

        float a = 1;

        // Saves the previous total so up_score can measure the change.
        current_score = total_score;


        //1.生命数值的评价分值=角色生命数值×xishu_b(1)
        hp_score = (int)(actormax_hp * basicInfo.xishu_b[0] + 0.5f);

        //2. 魔力数值的评价分值=角色魔力数值×xishu_b(1) 
        sp_score = (int)(actormax_sp * basicInfo.xishu_b[1] + 0.5f);

        //3.规避率数值的评价分值=【1+（规避能力数值× 0.1 ）】×[（ 角色物理防御计算值概率+角色魔法防御 计算值概率）/ 2]×[角色等级× xishu_b(2) + xishu_b(3) ]
        float a1 = flee * Const.fight_damage_xishu01;
        // Averages the physical and magic defence fractions, each computed as in
        // getDefXX/getMdefXX without wsdef.
        float b1 =
            (def * (1 + basicInfo.xishu_a[4] * str) / (def * (1 + basicInfo.xishu_a[4] * str) + basicInfo.xishu_a[6])
            + mdef * (1 + basicInfo.xishu_a[5] * intt) / (mdef * (1 + basicInfo.xishu_a[5] * intt) + basicInfo.xishu_a[6]))
            / 2;
        // The fraction is weighted by level via xishu_b[10] and xishu_b[13], and scaled by 1 plus
        // the flee term.
        float c1 = b1 * (actorlv * basicInfo.xishu_b[10] + basicInfo.xishu_b[13]) * (1 + a1);
        // Each point of true defence adds 50 to the avoid score.
        float d1 = c1 + turedef* (50);
        
        // Adding 0.5 before the cast rounds positive values to the nearest integer.
        avoid_score = (int)(d1 + 0.5f);

        //评价分值 =原始攻击力均值× [1 + xishu_a(1) ×力量+ xishu_a(2) × 智力+ xishu_a(3)×强悍+ xishu_a(4)×体质] × （1+暴击率 ×(1.5 +暴击倍率-暴击率 （注：自己击中自己不算暴击，会反伤。）））× （1+命中能力） × （ 1+ 怒气攻击加成） × [1+角色等级× xishu_a(2) /(角色等级× xishu_a(2)+ xishu_a(6) ×角色等级)–无视敌方防御力/(无视敌方防御力+角色等级× xishu_a(6) )] +真实伤害加值1.6+反伤概率×角色等级的平方× xishu_b(5)+无视防御加值5

        float crt1_per = crt * Const.fight_damage_xishu01;
        // The crit multiplier, 1.5 plus the scaled crt1. The damage factor below becomes
        // 1+crit*(multiplier−1).
        float def_per = crt1 * Const.fight_damage_xishu02 + 1.5f;
        float hit_per = hit * Const.fight_damage_xishu01;
        float nu_per = nu * Const.fight_damage_xishu03;
        float turedamage_per = defdamage * Const.fight_damage_xishu05;
        // Level 40 with wsdef 500 gives 2000−500 = 1500. Once wsdef reaches 50 per level, the
        // value is floored at 0.
        float wsdef_per = actorlv * 50 - wsdef;
        if (wsdef_per <= 0) wsdef_per = 0;

        float ar = (atk1 + atk2) / 2;
        // The score uses the midpoint of atk1/atk2, the stat weights, and the crit, hit, nu and
        // level factors, plus true, reflect and wsdef terms.
        float br = ar * (1 + basicInfo.xishu_a[0] * str
            + basicInfo.xishu_a[1] * intt
            + basicInfo.xishu_a[2] * min
            + basicInfo.xishu_a[3] * vit)
            * (1 + crt1_per * def_per - crt1_per)
            * (1 + hit_per)
            * (1 + nu_per)
            * (1 + actorlv * 50 / (actorlv * (50) + basicInfo.xishu_a[6] * actorlv) - wsdef_per / (wsdef_per + actorlv * basicInfo.xishu_a[6]))
            + turedamage *1.6f
            + turedamage_per * actorlv * actorlv * basicInfo.xishu_b[12]
            + wsdef *5;

        // The damage score is 30 times the expected damage value, truncated.
        damage_score = (int)(br * 30);

        //战斗力 = （1*生命数值的评价分值+1*魔力数值的评价分值+1*规避率数值的评价分值+1* * 速度数值的评价分值+技能评价分值+四维分值 * 1）

        int skill_score = CountSkillScore(player_manager);

        // The coefficient is cast to int before multiplying, so any fraction in it is dropped.
        int sw_score = (str + intt + min + vit) * (int)Const.fight_damage_xishuSiwei;

        // Sums the seven parts, then scales the total by the aoyi percentage.
        total_score = hp_score + sp_score + avoid_score + damage_score + speed_score + skill_score + sw_score;
        a = 1 + (aoyi_ren_scoreP + aoyi_di_scoreP + aoyi_tian_scoreP) / 100f;

        total_score = (int)(total_score * a);


        // The score is stored in basicInfo and the change recorded only outside PK mode.
        if (!isPKScore)
        {
            up_score = total_score - current_score;
            basicInfo.setTotalScore(total_score);
            // The world event fires only for the global player instance, only on a nonzero change,
            // and not during a forced calculation.
            if (up_score != 0 && player_manager.Equals(Z_Player_Manager.getInstants()) && (!this.isForceCalculate))
            {
                Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(3, 1, total_score, 0);
            }
        }
        return total_score;
    }

    /// <summary>
    /// 计算技能的总评分
    /// </summary>
    /// <param name="player_manager"></param>
    /// <returns></returns>
    public int CountSkillScore(Z_Player_Manager player_manager)
    {
        // Sums fightvalue over the equipped skill ids. Ids with no data add nothing, and no skill
        // holder means 0.
        int score = 0;
        if (player_manager.getUseSkill() == null)
            return 0;
        for (int i = 0; i < player_manager.getUseSkill().current_use_skill_ids.Length; i++)
        {
            int skill_id = player_manager.getUseSkill().current_use_skill_ids[i];
            Z_Skill_main_data_Info skill_data_info = Z_Skill_main_data_control.getInstants().GetDataByID(skill_id);
            if (skill_data_info != null)
            {
                score += skill_data_info.getFightvalue();
            }
        }
        return score;
    }

    /// <summary>
    /// 寻找是否碰撞返回是否有效伤害
    /// </summary>
    /// <param name="attacker_info"></param>
    public float ColliderLogic(Z_Collider_Info attacker_info, ArrayList random_list, ArrayList server_random_list)
    {
        // Resolves one hit against this defender and returns the HP loss: 0 on a miss, at least 1
        // on a hit.
        float hurt_hp = 0;
        bool isHit = false;
        float damage = 0;
        Z_Collider_Info.Collider_Kind attacke_type = attacker_info.Collider_kind;

        // Reset on every call. Callers read it afterwards to see whether this hit was a crit.
        isCrt_damage = false;
        float crt1 = 0;
        float critRandNum = 0;
        // Slot 0 of the server list is the crit roll. random_list must be non-null, because every
        // path appends to it.
        if (server_random_list == null)
        {
            critRandNum = Z_Tools.getRandomATOB(0, 100);
        }
        else {
            critRandNum = (float)server_random_list[0];
        }
        random_list.Add(critRandNum);
        float attacker_nu = 0;
        float attacker_wsdef = 0;
        float attacker_truedamage = 0;
        float attacker_defdamage = 0;
        Z_Collider_Manager attacker_cm = attacker_info.getColliderManager();

        // A player attacker rolls damage through its own manager, which appends the slot-1 roll to
        // random_list.
        if (attacker_cm.obj_type == Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_Player)
        {
            Z_Player_Model_PressController player_temp1 = (Z_Player_Model_PressController)attacker_cm.obj;
            if (attacke_type == Z_Collider_Info.Collider_Kind.Collider_Kind_Attack)
            {
                damage = player_temp1.player_manager.getPlayer_fight_battleValue().CalculateNormalDamage(random_list, server_random_list);
            }
            else if (attacke_type == Z_Collider_Info.Collider_Kind.Collider_Kind_Skill)
            {
                float s1 = attacker_cm.s1;
                float s2 = attacker_cm.s2;
                damage = player_temp1.player_manager.getPlayer_fight_battleValue().CalculateSkillDamage(s1, s2, random_list, server_random_list);
            }
            attacker_nu = player_temp1.player_manager.getPlayer_fight_battleValue().getNu();
            attacker_wsdef = player_temp1.player_manager.getPlayer_fight_battleValue().getWsdef();
            attacker_truedamage = player_temp1.player_manager.getPlayer_fight_battleValue().getTuredamage();
            attacker_defdamage = player_temp1.player_manager.getPlayer_fight_battleValue().getDefdamage();
            // The miss check uses the attacker's hit and this defender's flee, and appends the
            // slot-2 roll.
            if (isMiss(player_temp1.player_manager.getPlayer_fight_battleValue().getHit(), random_list, server_random_list))
            {
                isHit = false;
            }
            else
            {
                // The crit chance is the attacker's crt minus this defender's bjdk. A roll below
                // the scaled threshold crits.
                float crt_temp = player_temp1.player_manager.getPlayer_fight_battleValue().getCrt() - this.getBjdk();
                if (critRandNum < crt_temp * 100 * Const.fight_damage_xishu01)
                {
                    isCrt_damage = true;
                    crt1 = player_temp1.player_manager.getPlayer_fight_battleValue().getCrt1()* Const.fight_damage_xishu02;
                    // The crit raises damage by the scaled crt1. With crt1 scaled to 0.5, damage
                    // is multiplied by 1.5.
                    damage *= (1 + crt1);
                }
                isHit = true;
            }
        }
        else if (attacker_cm.obj_type == Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_Enemy)
        {
            // An enemy attacker takes damage from its own battle value manager, without a roll
            // here.
            Z_Enemy_MonoManager em = (Z_Enemy_MonoManager)attacker_cm.obj;
            Z_Enemy_BattleValue_Manager ebv = em.enemy_manager.getBattleValue();
            if (attacke_type == Z_Collider_Info.Collider_Kind.Collider_Kind_Attack)
            {
                damage = ebv.getNormalAttackDamage();
                if (server_random_list != null)
                {
                    float random_temp1 = (float)server_random_list[1];
                }
                // Appends 0f so the miss roll still lands at index 2 of random_list.
                random_list.Add(0f);
            }
            else if (attacke_type == Z_Collider_Info.Collider_Kind.Collider_Kind_Skill)
            {
                float s1 = attacker_cm.s1;
                float s2 = attacker_cm.s2;
                damage = ebv.CalculateSkillDamage(s1, s2);
                if (server_random_list != null)
                {
                    float random_temp2 = (float)server_random_list[1];
                }
                random_list.Add(0f);
            }
            // The attacker's nu, wsdef, true damage and reflect values are passed to
            // CalculateDropHp.
            attacker_nu = ebv.getNu();
            attacker_wsdef = ebv.getWsdef();
            attacker_truedamage = ebv.getTuredamage();
            attacker_defdamage = ebv.getDefdamage();
            if (isMiss(ebv.getHit(), random_list, server_random_list))
            {
                isHit = false;
            }
            else
            {
                // Same crit rule as for players, using the enemy's crt and crt1.
                float crt_temp = ebv.getCrt() - getBjdk();
                if (critRandNum < crt_temp * 100 * Const.fight_damage_xishu01)
                {
                    isCrt_damage = true;
                    crt1 = ebv.getCrt1()* Const.fight_damage_xishu02;
                    damage *= (1 + crt1);
                }
                isHit = true;
            }
        }
        else if (attacker_cm.obj_type == Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_Bullet)
        {
            // A bullet carries precomputed attack values from its manager.
            Z_Bullet_MonoManager bm = (Z_Bullet_MonoManager)attacker_cm.obj;
            if (server_random_list != null)
            {
                float random_bullet = (float)server_random_list[1];
            }
            // Appends 0f so the slot order matches the other attacker kinds.
            random_list.Add(0f);
            damage = bm.manager.attack_damage;
            attacker_nu = bm.manager.attack_nu;
            attacker_wsdef = bm.manager.attack_wsdef;
            attacker_truedamage = bm.manager.attack_turedamage;
            attacker_defdamage = bm.manager.attack_defdamage;
            if (isMiss(bm.manager.attack_hit, random_list, server_random_list))
            {
                isHit = false;
            }
            else
            {
                // Bullet crit values are compared and applied without the xishu01 and xishu02
                // scaling used for players and enemies.
                float crt_temp3 = bm.manager.attack_crt - this.getBjdk();
                if (critRandNum < crt_temp3)
                {
                    isCrt_damage = true;
                    crt1 = bm.manager.attack_crt1;
                    damage *= (1 + crt1);
                }
                isHit = true;
            }
        }
        // Only a hit reaches CalculateDropHp; a miss returns 0 with no damage.
        if (isHit)//如果已命中
        {
            hurt_hp = CalculateDropHp(damage, attacke_type, attacker_nu, attacker_wsdef, attacker_truedamage, attacker_defdamage);
            if (hurt_hp <= 0)
            {
                hurt_hp = 1;
            }
        }
        else
        {
            hurt_hp = 0;
        }

        return hurt_hp;
    }

    /// <summary>
    /// 对应的碰撞管理
    /// </summary>
    /// <param name="m_collider_manager"></param>
    public void setColliderManager(Z_Collider_Manager m_collider_manager)
    {
        // SetSpecialState and ClearSpecialState need this set in order to change the actor's
        // color.
        this.collider_manager = m_collider_manager;
    }
    private Z_Collider_Manager collider_manager;
    public bool isCrt_damage = false;
    /// <summary>
    /// 是否会被攻击者的命中躲掉
    /// </summary>
    /// <param name="attacker_hit"></param>
    /// <returns></returns>
    public bool isMiss(float attacker_hit, ArrayList random_list, ArrayList server_random_list)
    {
        // Hit chance as a percentage: base xishu_b[20] plus the attacker's hit minus the
        // defender's flee. If it comes out as 90, a roll above 90 is a miss.
        float a = (basicInfo.xishu_b[20] + attacker_hit * Const.fight_damage_xishu01 - getFlee() * Const.fight_damage_xishu01) * 100;
        float r = 0;
        if (server_random_list == null)
        {
            r = Z_Tools.getRandomATOB(0, 100);
        }
        else {
            // Slot 2 of the server list is the miss roll. It is appended to random_list either
            // way.
            r = (float)server_random_list[2];
        }
        random_list.Add(r);
        if (a < r)
        {
            return true;
        }
        return false;
    }

    public void UpdateHpSp(Z_Player_Manager player_manager)
    {
        // Regeneration is off in server mode 3.
        if (BattleZoneManager.getInstants().isServerMode == 3)
        {
            return;
        }
        // Each call adds one tick of addhp and addSp, capped at the maxima; no lower bound is
        // applied.
        current_hp += addhp;
        if (current_hp > actormax_hp)
        {
            current_hp = actormax_hp;
        }
        current_sp += addSp;
        if (current_sp > actormax_sp)
        {
            current_sp = actormax_sp;
        }
        // The new SP is synced after every tick outside mode 3.
        BattleZoneManager.getInstants().playerSynSp(player_manager.getU_id(), current_sp);
    }
    /// <summary>
    /// 改变生命值的上限
    /// </summary>
    /// <param name="add_num"></param>
    public void AddMaxHp(int add_num)
    {
        // A negative amount lowers the cap, and current HP is cut down to the new cap; a raise
        // does not heal.
        actormax_hp += add_num;
        if (current_hp > actormax_hp)
            current_hp = actormax_hp;
    }

    /// <summary>
    /// 增加血量，考虑效果
    /// </summary>
    /// <param name="add_num"></param>
    public void AddCurrentHp(int add_num, Z_Player_Manager player_manager, bool is_NeedEffect, Z_Collider_Manager collider_manager = null)
    {
        // Capped only at the maximum; a negative amount can lower HP without a floor.
        current_hp += add_num;
        if (current_hp > actormax_hp)
        {
            current_hp = actormax_hp;
        }
        if (is_NeedEffect && collider_manager != null)
        {
            collider_manager.SetSelfOtherEffect(Z_Collider_Manager.SELF_OTHER_EFFECT.ADDHP);
            // The label is the "addhp;+" prefix followed by the amount, e.g. "addhp;+50".
            collider_manager.SetMyActorLabel("addhp;+" + add_num);
        }
    }

    /// <summary>
    /// 增加魔法
    /// </summary>
    /// <param name="add_num"></param>
    public void AddCurrentSp(int add_num, Z_Player_Manager player_manager, bool is_NeedEffect, Z_Collider_Manager collider_manager = null)
    {
        // Same capping as AddCurrentHp. The SP sync happens even when no effect is shown.
        current_sp += add_num;
        if (current_sp > actormax_sp)
        {
            current_sp = actormax_sp;
        }
        if (is_NeedEffect && collider_manager != null)
        {
            collider_manager.SetSelfOtherEffect(Z_Collider_Manager.SELF_OTHER_EFFECT.ADDSP);
            collider_manager.SetMyActorLabel("addsp;+" + add_num);
        }
        BattleZoneManager.getInstants().playerSynSp(player_manager.getU_id(), current_sp);
    }

    /// <summary>
    /// 计算人物对敌人的加成情况,都为增伤百分比
    /// </summary>
    /// <param name="enemy_sprite_type"></param>
    /// <returns></returns>
    public float MoreDamageToEnemy(int enemy_sprite_type)
    {
        float more_damage_per = 0;
        // The sprite type divided by 10 chooses the bonus. 1025 gives 102, which selects the
        // jingying bonus; 1031 gives 103, which selects the boss bonus; other types return 0.
        if (enemy_sprite_type / 10 == 102)
        {
            more_damage_per = more_damage_jingying_enemy;
        }
        else if (enemy_sprite_type / 10 == 103)
        {
            more_damage_per = more_damage_boss_enemy;
        }
        return more_damage_per;
    }

    /// <summary>
    /// Reads the fields in a fixed order starting at index and returns the next index. The order
    /// must match the sender's. basicInfo is not touched, so the formulas that use it still depend
    /// on the last rebuild.
    /// </summary>
    public int getData(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {

        actoractionmax = sfsa.GetInt(index++);
        actorxiu = sfsa.GetInt(index++);
        actormeili = sfsa.GetInt(index++);
        actorzhen = sfsa.GetInt(index++);
        actorpklv = sfsa.GetInt(index++);
        actorexp = sfsa.GetInt(index++);
        actorlv = sfsa.GetInt(index++);
        actorjingexp = sfsa.GetInt(index++);
        actorpkexp = sfsa.GetInt(index++);
        power = sfsa.GetFloat(index++);
        actormax_hp = sfsa.GetFloat(index++);
        actormax_sp = sfsa.GetFloat(index++);
        str = sfsa.GetInt(index++);
        intt = sfsa.GetInt(index++);
        min = sfsa.GetInt(index++);
        vit = sfsa.GetInt(index++);
        mdef = sfsa.GetInt(index++);
        def = sfsa.GetInt(index++);
        addhp = sfsa.GetFloat(index++);
        addSp = sfsa.GetFloat(index++);
        nu = sfsa.GetFloat(index++);
        turedef = sfsa.GetInt(index++);
        turedamage = sfsa.GetInt(index++);
        defdamage = sfsa.GetFloat(index++);
        wsdef = sfsa.GetInt(index++);
        atk1 = sfsa.GetFloat(index++);
        atk2 = sfsa.GetFloat(index++);
        def1 = sfsa.GetInt(index++);
        mdef1 = sfsa.GetInt(index++);
        speed1 = sfsa.GetFloat(index++);
        speed2 = sfsa.GetFloat(index++);
        speed3 = sfsa.GetFloat(index++);
        spa2 = sfsa.GetFloat(index++);
        spa1 = sfsa.GetFloat(index++);
        crt = sfsa.GetFloat(index++);
        crt1 = sfsa.GetFloat(index++);
        hit = sfsa.GetFloat(index++);
        flee = sfsa.GetFloat(index++);
        weight = sfsa.GetFloat(index++);
        extent = sfsa.GetFloat(index++);
        team = sfsa.GetFloat(index++);
            // current_damage is the last value read, so the returned index points just past it.
            current_damage = sfsa.GetFloat(index++);
        return index;
    }

    /// <summary>
    /// Returns the 转职 share of the score by rebuilding without it and then with it. The object is
    /// left rebuilt with 转职 on, and each rebuild may store the score and fire the world event.
    /// </summary>
    public int GetTupoScore(Z_Player_Manager player)
    {
        isHaveTupo_Score = false;
        CalculateBattleValue(player, 0, null);
        int cha = total_score;

        isHaveTupo_Score = true;
        CalculateBattleValue(player, 0, null);
        int cha2 = total_score;
        int t = cha2 - cha;
        return t;
    }

    /// <summary>
    /// Same two-pass measurement for the 境界 share. It leaves isHaveJingJie_Score true and the stats
    /// fully rebuilt.
    /// </summary>
    public int GetJingJieScore(Z_Player_Manager player)
    {
        isHaveJingJie_Score = false;
        CalculateBattleValue(player, 0, null);
        int cha = total_score;

        isHaveJingJie_Score = true;
        CalculateBattleValue(player, 0, null);
        int cha2 = total_score;
        int t = cha2 - cha;
        return t;
    }

    /// <summary>
    /// 计算开启的套装对技能的加成
    /// </summary>
    /// <param name="skill_Acteditor"></param>
    /// <returns></returns>
    public int SkillTaoAddLevel(int skill_Acteditor)
    {
        // Sums value2 over the active type-8 sets whose value1 matches the skill id. No match
        // gives 0.
        Z_Equip_TaoInfo hjz_t = this.equip_tao_info;
        ArrayList open_tao_info = hjz_t.GetTaoInfosByType(8, false);
        int len = open_tao_info.Count;
        int add_temp = 0;
        if (len > 0)
        {
            for (int i = 0; i < len; i++)
            {
                TaoInfo info = (TaoInfo)open_tao_info[i];
                int skill_id = (int)info.getValue1();
                if (skill_id == skill_Acteditor)
                {
                    add_temp += (int)info.getValue2();
                }
            }
        }
        return add_temp ;
    }
}

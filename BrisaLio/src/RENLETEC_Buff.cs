/*
 * Holds one buff instance on an actor. Init loads its table row by id and level, then reads from
 * that row its attribute value, its stacking rule and its tick rate. RENLETEC_BuffManager then
 * ticks the buff, stacks it through AddCeng and reads its value through GetAddAttrubuitType and
 * GetAddAttrubuit.
 */
using UnityEngine;

public class RENLETEC_Buff
{
    public int id;
    public int lv;
    public float time;
    public float aliveTime;
    public int state;
    public RENLETEC_ActorBasic attacker;
    public Z_State_data_info data;
    public float rate_time;
    private float attrubuit;
    private int attrubuit_type;
    public int ceng;
    private int base_attrubuit;
    private int isCanAdd;
    private int maxAddCeng;
    public bool isHaveCD = true;

    public RENLETEC_Buff()
    {
    }

    /// <summary>
    /// A level of 0 becomes 1, and a missing row falls back to level 1. If that also misses, data
    /// stays null and every later step is skipped, so callers must check data before using the
    /// buff.
    /// </summary>
    public void Init(RENLETEC_ActorBasic actor_basic, RENLETEC_ActorBasic attacker, int m_id, int m_lv, float attacker_damage)
    {
        this.attacker = attacker;
        this.id = m_id;
        this.lv = m_lv;
        this.ceng = 1;
        if (this.lv == 0)
        {
            this.lv = 1;
        }
        this.isHaveCD = true;
        this.data = Z_State_data_control.getInstants().GetDataByIDandLv(this.id, this.lv);
        if (this.data == null)
        {
            this.data = Z_State_data_control.getInstants().GetDataByIDandLv(this.id, 1);
            if (this.data == null)
            {
                return;
            }
        }
        // A table time of 0x270f clears isHaveCD. Other times are in milliseconds, so 2500 gives a
        // duration of 2.5 seconds.
        if (this.data.getTime() == 0x270f)
        {
            this.isHaveCD = false;
        }
        this.time = ((float) this.data.getTime()) / 1000f;
        int[] numArray = Z_Tools.SplitStringToIntArray(this.data.getAttrubuit());
        this.attrubuit_type = numArray[0];
        if (numArray.Length == 2)
        {
            this.attrubuit = (float) numArray[1];
        }
        if (this.attrubuit_type == 0)
        {
            if ((this.data.getKind2() == 1) || (this.data.getKind2() == 2))
            {
                if (attacker != null)
                {
                    // Skill ratios above 99 are treated as 1.
                    float skillRatio = (float) attacker.current_skill_main_s1s2[0];
                    if (skillRatio > 99f)
                    {
                        skillRatio = 1f;
                    }
                    float skillDrops = (float) attacker.current_skill_main_s1s2[1];
                    attacker_damage = attacker.battleInfo.battleValue.CalculateSkillDamage(skillRatio, skillDrops, null);
                }
                float mdef = actor_basic.battleInfo.battleValue.getMdefXX();
                // Example: a base of 30, an attacker damage of 60 and an mdef of 0.2 give (90 / 3)
                // * 0.8 = 24. Results below zero become 1.
                this.attrubuit = ((this.attrubuit + attacker_damage) / 3f) * (1f - mdef);
                if (this.attrubuit < 0f)
                {
                    this.attrubuit = 1f;
                }
            }
        }
        // The unstacked value, truncated to an int, which AddCeng multiplies.
        this.base_attrubuit = (int) this.attrubuit;
        // The isadd string needs at least three numbers: the first allows stacking when it is 1,
        // and the third caps ceng.
        int[] numArray2 = Z_Tools.SplitStringToIntArray(this.data.getIsadd());
        this.isCanAdd = numArray2[0];
        this.maxAddCeng = numArray2[2];
        // rate_time starts at the full rate, so the first periodic tick fires on the buff's first
        // update.
        this.rate_time = this.data.getRate();
        this.state = 400;
    }

    public void AddCeng()
    {
        if (this.isCanAdd == 1)
        {
            this.ceng++;
            if (this.ceng >= this.maxAddCeng)
            {
                this.ceng = this.maxAddCeng;
            }
            if (this.ceng <= 0)
            {
                this.ceng = 1;
            }
            // Example: a base of 24 with ceng 3 gives 72. A cap of 0 or below forces ceng back to
            // 1.
            this.attrubuit = this.base_attrubuit * this.ceng;
        }
        // Restarts the duration even when stacking is off.
        this.aliveTime = 0f;
    }

    public int GetAddAttrubuitType()
    {
        return this.attrubuit_type;
    }

    /// <summary>
    /// Type 1 values are percentages returned as fractions, so 15 becomes 0.15. Every other type is
    /// returned unchanged.
    /// </summary>
    public float GetAddAttrubuit()
    {
        if (this.attrubuit_type == 0)
        {
            return this.attrubuit;
        }
        if (this.attrubuit_type == 1)
        {
            return (this.attrubuit / 100f);
        }
        if (this.attrubuit_type != 2)
        {
            return this.attrubuit;
        }
        return this.attrubuit;
    }
}

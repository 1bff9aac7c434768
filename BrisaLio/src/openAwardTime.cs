/*
 * Holds one timed reward row: an id, a start type and start time, two stage durations, a condition
 * and ten bonus strings. getData reads all sixteen values from an SFS array in field order and
 * returns the next read position. getAllBonus gathers the ten bonuses into a list for callers that
 * handle them by position.
 */
using System;
using System.Collections;
using UnityEngine;
using Sfs2X.Entities.Data;

public class openAwardTime
{

    	
	/// <summary>
	/// Key used by openAwardTimeControl.getDataByID.
	/// </summary>
	private int id;							//ID
	private int startType;					//开始时间类型（限时题目从自己通过当天开始计算；限时题目从服务器时间开始计算）
	private String startTime;				//计时开始时间
	private int step1;						//第一阶段计时时间（0表示直接进行第二阶段；-1：无限时）
	private int step2;						//第二阶段计时时间（0表示直接进行第一阶段；-1：无限时）
	private String condition;				//领奖条件
	private String bonus1;					//阶段1 奖励
	private String bonus2;					//阶段1 奖励
	private String bonus3;					//阶段1 奖励
	private String bonus4;					//阶段1 奖励
	private String bonus5;					//阶段1 奖励
	private String bonus6;					//阶段2 奖励
	private String bonus7;					//阶段2 奖励
	private String bonus8;					//阶段2 奖励
	private String bonus9;					//阶段2 奖励
	private String bonus10;					//阶段2 奖励
    public openAwardTime()
    {


    }
    /// <summary>
    /// The accessors below only read or write the matching private field.
    /// </summary>
    public int getStartType()
    {
        return startType;
    }

    public void setStartType(int startType)
    {
        this.startType = startType;
    }

    public String getStartTime()
    {
        return startTime;
    }

    public void setStartTime(String startTime)
    {
        this.startTime = startTime;
    }

    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    public int getStep1()
    {
        return step1;
    }

    public void setStep1(int step1)
    {
        this.step1 = step1;
    }

    public int getStep2()
    {
        return step2;
    }

    public void setStep2(int step2)
    {
        this.step2 = step2;
    }

    public String getCondition()
    {
        return condition;
    }

    public void setCondition(String condition)
    {
        this.condition = condition;
    }

    public String getBonus1()
    {
        return bonus1;
    }

    public void setBonus1(String bonus1)
    {
        this.bonus1 = bonus1;
    }

    public String getBonus2()
    {
        return bonus2;
    }

    public void setBonus2(String bonus2)
    {
        this.bonus2 = bonus2;
    }

    public String getBonus3()
    {
        return bonus3;
    }

    public void setBonus3(String bonus3)
    {
        this.bonus3 = bonus3;
    }

    public String getBonus4()
    {
        return bonus4;
    }

    public void setBonus4(String bonus4)
    {
        this.bonus4 = bonus4;
    }

    public String getBonus5()
    {
        return bonus5;
    }

    public void setBonus5(String bonus5)
    {
        this.bonus5 = bonus5;
    }

    public String getBonus6()
    {
        return bonus6;
    }

    public void setBonus6(String bonus6)
    {
        this.bonus6 = bonus6;
    }

    public String getBonus7()
    {
        return bonus7;
    }

    public void setBonus7(String bonus7)
    {
        this.bonus7 = bonus7;
    }

    public String getBonus8()
    {
        return bonus8;
    }

    public void setBonus8(String bonus8)
    {
        this.bonus8 = bonus8;
    }

    public String getBonus9()
    {
        return bonus9;
    }

    public void setBonus9(String bonus9)
    {
        this.bonus9 = bonus9;
    }

    public String getBonus10()
    {
        return bonus10;
    }

    public void setBonus10(String bonus10)
    {
        this.bonus10 = bonus10;
    }
    /// <summary>
    /// Reads sixteen slots in a fixed mix of types: int, int, string, int, int, string, then ten
    /// strings. Starting at index 1 it returns 17. The value stored at each slot must have the type
    /// its getter expects, or the read fails.
    /// </summary>
    public int getData(ISFSArray sfsa,int index)
    {
        id = sfsa.GetInt(index++);
        startType = sfsa.GetInt(index++);
        startTime = sfsa.GetUtfString(index++);
        step1 = sfsa.GetInt(index++);
        step2 = sfsa.GetInt(index++);
        condition = sfsa.GetUtfString(index++);
        bonus1 = sfsa.GetUtfString(index++);
        bonus2 = sfsa.GetUtfString(index++);
        bonus3 = sfsa.GetUtfString(index++);
        bonus4 = sfsa.GetUtfString(index++);
        bonus5 = sfsa.GetUtfString(index++);
        bonus6 = sfsa.GetUtfString(index++);
        bonus7 = sfsa.GetUtfString(index++);
        bonus8 = sfsa.GetUtfString(index++);
        bonus9 = sfsa.GetUtfString(index++);
        bonus10 = sfsa.GetUtfString(index++);
        return index;
    }

    /// <summary>
    /// Builds a new list on each call, with bonus1 at position 0 through bonus10 at position 9.
    /// Going by the field comments, positions 0–4 hold stage 1 rewards and 5–9 stage 2. Null
    /// bonuses are added as null entries, so the list always has ten items.
    /// </summary>
    public ArrayList getAllBonus()
    {
       
        ArrayList arr = new ArrayList();
        arr.Add(getBonus1());
        arr.Add(getBonus2());
        arr.Add(getBonus3());
        arr.Add(getBonus4());
        arr.Add(getBonus5());
        arr.Add(getBonus6());
        arr.Add(getBonus7());
        arr.Add(getBonus8());
        arr.Add(getBonus9());
        arr.Add(getBonus10());
        return arr;
    }
    
}

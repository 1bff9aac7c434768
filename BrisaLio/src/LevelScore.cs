/*
 * Per-level scoring configuration: a reference finish time, effect values and a set of bonus
 * values. Several bonuses arrive as strings. They are turned into lists through
 * Z_Tools.createStringListFromString, and single entries are picked out and parsed as floats with
 * the current culture.
 */
using System;
using System.Collections;
using Sfs2X.Entities.Data;
using UnityEngine;

public class LevelScore
{
	// ID
	private int ID;
	
	// 基准时间
	private float finishTime;
	
	// 基准作用时间反击回避“1”的时间长度
	private float effectTime;
	
	// 作用击中率的基准奖励值
	private float effectHit;
	
	// 坚持等级加成
	private String gradeAddition;
	
	// 组队人数加成
	private String teamAddition;
	
	// 装备已穿戴加成
	private float dressedAddition;
	
	// 宠物配置加成
	private float petAddition;
	
	// 贵族加成
	private String masterAddition;
	
	// 活动加成
	private String activityAddition;
	
	// 此次的VIP加成
	private String VIPAddition;
	
	public LevelScore () 
	{
	}

	
	public int getID()
	{
		return this.ID;
	}
	public void setID(int iD)
	{
		this.ID = iD;
	}

	
	public float getFinishTime() 
	{
		return finishTime;
	}
	public void setFinishTime(float finishTime) 
	{
		this.finishTime = finishTime;
	}

	
	public float getEffectTime()
	{
		return effectTime;
	}
	public void setEffectTime(float effectTime)
	{
		this.effectTime = effectTime;
	}

	
	public float getEffectHit()
	{
		return effectHit;
	}
	public void setEffectHit(float effectHit)
	{
		this.effectHit = effectHit;
	}

	/// <summary>
	/// evaluate is 1-based, so evaluate 1 reads list[0]. A value of 0, or one above the list size,
	/// throws ArgumentOutOfRangeException.
	/// </summary>
	public float getGradeAdditionByEvaluate(int evaluate)
	{
	    ArrayList list = getGradeAdditionList();
	    return float.Parse(list[evaluate - 1].ToString());
	}
	
	public ArrayList getGradeAdditionList()
	{
		return Z_Tools.createStringListFromString(this.gradeAddition);
	}
	
	public String getGradeAddition()
	{
		return gradeAddition;
	}

	public void setGradeAddition(String gradeAddition)
	{
		this.gradeAddition = gradeAddition;
	}

	/// <summary>
	/// num is 1-based like evaluate, so a team of 3 reads list[2].
	/// </summary>
	public float getTeamAdditionByNum(int num)
	{
		ArrayList list = getTeamAdditionList();
	    return float.Parse(list[num - 1].ToString());
	}
	
	public ArrayList getTeamAdditionList()
	{
		return Z_Tools.createStringListFromString(this.teamAddition);
	}
	
	public String getTeamAddition()
	{
		return this.teamAddition;
	}
	
	public void setTeamAddition(String teamAddition)
	{
		this.teamAddition = teamAddition;
	}
	
	
	public float getDressedAddition()
	{
		return this.dressedAddition;
	}
	public void setDressedAddition(float dressedAddition)
	{
		this.dressedAddition = dressedAddition;
	}

	
	public float getPetAddition()
	{
		return this.petAddition;
	}
	public void setPetAddition(float petAddition)
	{
		this.petAddition = petAddition;
	}

	/// <summary>
	/// Parses the whole stored string as a single float rather than going through the list form.
	/// </summary>
	public float getMasterAdditionValue()
	{
		return float.Parse(this.masterAddition);
	}
	
	public ArrayList getMasterAdditionList()
	{
		return Z_Tools.createStringListFromString(this.masterAddition);
	}
	
	public String getMasterAddition()
	{
		return this.masterAddition;
	}
	
	public void setMasterAddition(String masterAddition)
	{
		this.masterAddition = masterAddition;
	}

	/// <summary>
	/// Like getMasterAdditionValue, this parses the whole string as one number.
	/// </summary>
	public float getActivityAdditionValue()
	{
		return float.Parse(this.activityAddition);
	}
	
	public ArrayList getActivityAddtionList()
	{
		return Z_Tools.createStringListFromString(this.activityAddition);
	}
	
	public String getActivityAddition()
	{
		return this.activityAddition;
	}
	
	public void setActivityAddition(String activityAddition)
	{
		this.activityAddition = activityAddition;
	}

	/// <summary>
	/// Unlike the grade and team lookups, rank is used as a 0-based index, so rank 0 reads the
	/// first entry.
	/// </summary>
	public float getVIPAdditionByRank(int rank)
	{
		ArrayList list = getVIPAdditionList();
		return float.Parse(list[rank].ToString());
	}
	
	public ArrayList getVIPAdditionList()
	{
		return Z_Tools.createStringListFromString(this.VIPAddition);
	}
	
	public String getVIPAddition()
	{
		return VIPAddition;
	}
	
	public void setVIPAddition(String vIPAddition)
	{
		VIPAddition = vIPAddition;
	}
	
    /// <summary>
    /// Reads eleven consecutive elements in server order and returns the index after them.
    /// </summary>
    public int init(ISFSArray sfsa, int index)
    {
        this.setID(sfsa.GetInt(index++));
        this.setFinishTime(sfsa.GetFloat(index++));
        this.setEffectTime(sfsa.GetFloat(index++));
        this.setEffectHit(sfsa.GetFloat(index++));
        this.setGradeAddition(sfsa.GetUtfString(index++));
            this.setTeamAddition(sfsa.GetUtfString(index++));
                this.setDressedAddition(sfsa.GetFloat(index++));
                    this.setPetAddition(sfsa.GetFloat(index++));
                        this.setMasterAddition(sfsa.GetUtfString(index++));
                            this.setActivityAddition(sfsa.GetUtfString(index++));
                                this.setVIPAddition(sfsa.GetUtfString(index++));

        return index;
    }
}

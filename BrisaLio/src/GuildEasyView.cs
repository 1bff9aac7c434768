/*
 * Holds the summary of one guild shown in list views, parsed from a single nested ISFSArray.
 * Unlike the full guild record, it carries no member or request lists. It does add whether the
 * current player has a pending request, and the current head count. GetData fills every field; the
 * rest are plain getters and setters.
 */
using System;
using Sfs2X.Entities.Data;

/// <summary>
/// Summary of a guild for list views, read from one nested array.
/// </summary>
public class GuildEasyView
{
	private string zoneId; //服务器编码
	private string guildId; //公会编码
	private string guildName;//公会名字 
	private long createTime; //创建时间
	private string presidentId;//会长Id 
	private string presidentName;//会长名字 
	private int rankIndex; //公会排行
	private string desc; //公会简介
	private int aloowApply;//是否允许申请，2禁止 1允许
	private int battlePower;//战力	
	private int level;//公会等级
	private int maxNumber;//公会实际人数上限
	/// <summary>
	/// Read with GetBool at position 12 of the nested array, the only bool in the layout.
	/// </summary>
	private bool isHaveReuqest;//自己是否有申请中	
	private int currentPeopleNum; //当前人数
	
	public GuildEasyView()
	{
	}
	
	/// <summary>
	/// Reads the nested array at index1 and returns index1 + 1. The field order must match the
	/// server's exactly.
	/// </summary>
	public int GetData(ISFSArray array,int index1)
	{	
		ISFSArray basic = array.GetSFSArray(index1++);
		// The inner reads start again at 0, independent of index1, and cover fourteen positions, 0
		// to 13.
		int index2 = 0;
		zoneId = basic.GetUtfString(index2++);
		guildId = basic.GetUtfString(index2++);
		guildName = basic.GetUtfString(index2++);
		createTime =basic.GetLong(index2++);
		presidentId = basic.GetUtfString(index2++);
		presidentName = basic.GetUtfString(index2++);
		rankIndex = basic.GetInt(index2++);
		desc = basic.GetUtfString(index2++);
		aloowApply = basic.GetInt(index2++);
		battlePower = basic.GetInt(index2++);
		level = basic.GetInt(index2++);
		maxNumber = basic.GetInt(index2++);
		isHaveReuqest = basic.GetBool(index2++);
		// This is the last entry, at position 13; nothing after it in the nested array is read.
		currentPeopleNum = basic.GetInt(index2++);	
		return index1;
	}
	
	public string getZoneId()
	{
		return zoneId;
	}
	
	public void setZoneId(String zoneId)
	{
		this.zoneId = zoneId;
	}
	
	public string getGuildId()
	{
		return guildId;
	}
	
	public void setGuildId(String guildId)
	{
		this.guildId = guildId;
	}
	
	public string getGuildName()
	{
		return guildName;
	}
	
	public void setGuildName(String guildName)
	{
		this.guildName = guildName;
	}
	
	public long getCreateTime()
	{
		return createTime;
	}
	
	public void setCreateTime(long createTime)
	{
		this.createTime = createTime;
	}
	
	public string getPresidentId()
	{
		return presidentId;
	}
	
	public void setPresidentId(String presidentId)
	{
		this.presidentId = presidentId;
	}
	
	public string getPresidentName()
	{
		return presidentName;
	}
	
	public void setPresidentName(String presidentName)
	{
		this.presidentName = presidentName;
	}
	
	public int getRankIndex()
	{
		return rankIndex;
	}
	
	public void setRankIndex(int rankIndex)
	{
		this.rankIndex = rankIndex;
	}
	
	public string getDesc()
	{
		return desc;
	}
	
	public void setDesc(String desc)
	{
		this.desc = desc;
	}
	
	public int getAloowApply()
	{
		return aloowApply;
	}
	
	public void setAloowApply(int aloowApply)
	{
		this.aloowApply = aloowApply;
	}
	
	public int getBattlePower()
	{
		return battlePower;
	}
	
	public void setBattlePower(int battlePower)
	{
		this.battlePower = battlePower;
	}
	
	public int getLevel()
	{
		return level;
	}
	
	public void setLevel(int level)
	{
		this.level = level;
	}
	
	public int getMaxNumber()
	{
		return maxNumber;
	}
	
	public void setMaxNumber(int maxNumber)
	{
		this.maxNumber = maxNumber;
	}

	public bool getIsHaveReuqest()
	{
		return isHaveReuqest;
	}
	
	public void setIsHaveReuqest(bool isHaveReuqest)
	{
		this.isHaveReuqest = isHaveReuqest;
	}
	
	public int getCurrentPeopleNum()
	{
		return currentPeopleNum;
	}
	
	public void setCurrentPeopleNum(int currentPeopleNum)
	{
		this.currentPeopleNum = currentPeopleNum;
	}

}

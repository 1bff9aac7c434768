/*
 * Holds one guild's full state as the client parses it from a server array. GetData walks a flat
 * ISFSArray: first the member entries, then the join requests, then fifteen scalar fields. It
 * returns the index after the last field so a caller can keep reading. The members list then backs
 * per-player lookups: getposition, getgongxian and getmobai all go through getself and fall back
 * to a default when the id is not found. The remaining members are plain getters and setters.
 */
using System;
using System.Collections;
using Sfs2X.Entities.Data;

/// <summary>
/// Full guild record as loaded from the server.
/// </summary>
public class Guild
{
	private string zoneId; //服务器编码
	private string guildId; //公会编码
	private string guildName;//公会名字 
	private long createTime; //创建时间
	private string presidentId;//会长Id 
	private string presidentName;//会长名字 
	/// <summary>
	/// Both lists start empty, and GetData appends to them without clearing, so a second GetData on
	/// the same object adds the entries again.
	/// </summary>
	private ArrayList members = new ArrayList();//成员队列
	private ArrayList requests = new ArrayList();//申请列表
	private int rankIndex; //公会排行
	private string desc; //公会简介
	private int aloowApply;//是否允许申请，2禁止 1允许
	private int battlePower;//战力	
	private int level;//公会等级
	private int maxNumber;//公会实际人数上限
	/// <summary>
	/// GetData does not read this field; it keeps its value until setPayMaxNumber is called.
	/// </summary>
	private int payMaxNumber;//公会会费加成的人数上限
	private string guildCode;//公会唯一性编码
	private int currentExp;
	private int phaseExp;	
	
	public Guild()
	{
	}
	//读取存储数据
	public int GetData(ISFSArray sfsa, int index)
	{
		//解释表单装载列表
		int memsize = sfsa.GetInt(index++);
		for (int i = 0; i < memsize; i++)
		{
			GuildMember cmb = new GuildMember();
			// Each member reader returns the next index, and that return value keeps the later
			// fields aligned.
			index = cmb.GetData(sfsa, index);
			members.Add(cmb);
		}
		
		int requestssize = sfsa.GetInt(index++);
		for (int i = 0; i < requestssize; i++)
		{
			GuildEnterRequest cmb = new GuildEnterRequest();
			index = cmb.GetData(sfsa,index);
			requests.Add(cmb);
		}
		
		// The scalar order must match the server's exactly, because each read takes the next
		// position and one missing or extra field shifts every later one.
		zoneId = sfsa.GetUtfString(index++);
		guildId = sfsa.GetUtfString(index++);
		guildName = sfsa.GetUtfString(index++);
		createTime = sfsa.GetLong(index++);
		presidentId = sfsa.GetUtfString(index++);
		presidentName = sfsa.GetUtfString(index++);
		rankIndex = sfsa.GetInt(index++);
		desc = sfsa.GetUtfString(index++);
		aloowApply = sfsa.GetInt(index++);
		battlePower = sfsa.GetInt(index++);
		level = sfsa.GetInt(index++);
		maxNumber = sfsa.GetInt(index++);
		guildCode = sfsa.GetUtfString(index++);
		currentExp = sfsa.GetInt(index++);
		phaseExp = sfsa.GetInt(index++);
		return index;
	}
	
	
	public String getGuildId()
	{
		return guildId;
	}
	
	public void setGuildId(String guildId)
	{
		this.guildId = guildId;
	}
	
	public String getGuildName()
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
	
	public String getPresidentId()
	{
		return presidentId;
	}
	
	public void setPresidentId(String presidentId)
	{
		this.presidentId = presidentId;
	}
	
	public ArrayList getMembers()
	{
		return members;
	}
	
	public void setMembers(ArrayList members)
	{
		this.members = members;
	}
	
	public ArrayList getRequests()
	{
		return requests;
	}
	
	public void setRequests(ArrayList requests)
	{
		this.requests = requests;
	}
	
	public int getRankIndex()
	{
		return rankIndex;
	}
	
	public void setRankIndex(int rankIndex)
	{
		this.rankIndex = rankIndex;
	}
	
	public String getDesc()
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
	
	public String getZoneId()
	{
		return zoneId;
	}
	
	public void setZoneId(String zoneId)
	{
		this.zoneId = zoneId;
	}
	
	public String getPresidentName()
	{
		return presidentName;
	}
	
	public void setPresidentName(String presidentName)
	{
		this.presidentName = presidentName;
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


	public int getPayMaxNumber()
	{
		return payMaxNumber;
	}
	
	public string getGuildCode()
	{
		return guildCode;
	}
	
	public void setGuildCode(string guildCode)
	{
		this.guildCode = guildCode;
	}
	
	public void setPayMaxNumber(int payMaxNumber)
	{
		this.payMaxNumber = payMaxNumber;
	}

	
	/// <summary>
	/// Linear search by player id; returns null when the player is not a member.
	/// </summary>
	public GuildMember getself(string uid)
	{
		// Returns the first match, so if an id appeared twice the later entry would never be
		// found.
		for (int i = 0; i < members.Count; i++)
		{
			GuildMember mem = members[i] as GuildMember;
			if (mem.getPlayerId().Equals(uid))
			{
				return mem;
			}
		}
		return null;
	}
	
	public int getposition(string uid)
	{
		GuildMember mem = getself(uid);
		if (mem != null)
		{
			return mem.getPosition();
		}
		// Non-members get NONE (0).
		return (int)GuildDef.GuildPosition.NONE;
	}
	
	/// <summary>
	/// Non-members return 0, which a caller cannot tell apart from a member with no contribution.
	/// </summary>
	public int getgongxian(string uid)
	{
		GuildMember mem = getself(uid);
		if (mem != null)
		{
			return mem.getContribution();
		}
		return 0;
	}
	
	/// <summary>
	/// True only for a member whose getIsCanWorship value is exactly 1; any other value, or no
	/// member with that id, gives false.
	/// </summary>
	public bool getmobai(string uid)
	{
		GuildMember mem = getself(uid);
		if (mem != null)
		{
			if (mem.getIsCanWorship() == 1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			return false;
		}
	}
		
	public int getcurrentExp()
	{
		return currentExp;
	}
	
	public int getphaseExp()
	{
		return phaseExp;
	}

}

/*
 * Holds one player's request to join a guild, parsed from its own nested ISFSArray inside the
 * guild record. The guild reader calls GetData once per request and carries the returned index
 * forward. Everything else is plain getters and setters.
 */
using System;
using Sfs2X.Entities.Data;

/// <summary>
/// A player's pending request to join a guild.
/// </summary>
public class GuildEnterRequest
{
	private string playerId;  //玩家id
	private string playerName; //玩家昵称
	private int level;//玩家等级
	private int vipLevel; //玩家vip等级
	private long rqTime; //玩家申请时间
	private int totalScore;//玩家总战力
	/// <summary>
	/// Stored as an int, as the server sends it, not as a bool.
	/// </summary>
	private int isOnline; //是否在线
	private int job; //玩家职业
	
	public GuildEnterRequest()
	{
	}
	
	/// <summary>
	/// Reads its own nested array at index and returns index + 1.
	/// </summary>
	public int GetData(ISFSArray requestsArray,int index)
	{
		// Takes exactly one slot of the outer array. Inside it, eight positions 0 to 7 are read,
		// with rqTime as the only long, at position 4.
		ISFSArray basic = requestsArray.GetSFSArray(index++);
		int index2 = 0;
		playerId = basic.GetUtfString(index2++);
		playerName = basic.GetUtfString(index2++);
		level = basic.GetInt(index2++);
		vipLevel = basic.GetInt(index2++);
		rqTime = basic.GetLong(index2++);
		totalScore = basic.GetInt(index2++);
		isOnline = basic.GetInt(index2++);
		job = basic.GetInt(index2++);	
		return index;
	}
	
	public string getPlayerId()
	{
		return playerId;
	}
	
	public void setPlayerId(String playerId)
	{
		this.playerId = playerId;
	}
	
	public string getPlayerName()
	{
		return playerName;
	}
	
	public void setPlayerName(String playerName)
	{
		this.playerName = playerName;
	}
	
	public int getLevel()
	{
		return level;
	}
	
	public void setLevel(int level)
	{
		this.level = level;
	}
	
	public int getVipLevel()
	{
		return vipLevel;
	}
	
	public void setVipLevel(int vipLevel)
	{
		this.vipLevel = vipLevel;
	}
	
	public long getRqTime()
	{
		return rqTime;
	}
	
	public void setRqTime(long rqTime)
	{
		this.rqTime = rqTime;
	}
	
	public int getTotalScore()
	{
		return totalScore;
	}
	
	public void setTotalScore(int totalScore)
	{
		this.totalScore = totalScore;
	}
	
	public int getIsOnline()
	{
		return isOnline;
	}
	
	public void setIsOnline(int isOnline)
	{
		this.isOnline = isOnline;
	}
	
	public int getJob()
	{
		return job;
	}
	
	public void setJob(int job)
	{
		this.job = job;
	}
}

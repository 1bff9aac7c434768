/*
 * Holds one guild member as sent by the server. GetData fills every field from one row of an SFS
 * array, and getter/setter pairs expose the values afterwards. curContribution and rewardRecord
 * have getters but no setters, so only GetData changes them.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class GuildMember
{
    private string playerId;
	private string playerName;
	private int job;
	private long joinTime;
	private int curContribution;
	private int contribution;
	private int position;
	private int level;
	private int totalScore;
	private int isOnline;
	private int vipLevel; 
    private int currentExp;
	private int memberLevel;
	private int worshipAmount ;
	private short isCanWorship ;
	private int levelMaxExp ;
	/// <summary>
	/// Both arrays start out empty rather than null, so reading them before GetData gives
	/// zero-length arrays.
	/// </summary>
	private bool[] rewardRecord = new bool[]{};
	private int[] donateAmounts = new int[]{};
public GuildMember(){}
/// <summary>
/// Reads the row at position index1 and returns index1+1, so a caller can walk consecutive rows.
/// Example: a call with 3 reads row 3 and returns 4.
/// </summary>
public int GetData(ISFSArray membersArray, int index1)
	{
		ISFSArray array = membersArray.GetSFSArray(index1++);

        // The row holds 18 values at positions 0 to 17, in the server's order. The order of the
        // reads below must match it exactly.
        int index = 0;
		playerId =       array.GetUtfString(index++);
		playerName =     array.GetUtfString(index++);
		job =            array.GetInt(index++);
		joinTime =       array.GetLong(index++);
		// contribution comes at position 4, before curContribution at 5, which is the reverse of
		// the order the fields are declared in.
		contribution =   array.GetInt(index++);
		curContribution= array.GetInt(index++);
		position =       array.GetInt(index++);
		level =          array.GetInt(index++);
		totalScore =     array.GetInt(index++);
		isOnline =       array.GetInt(index++);
		vipLevel =       array.GetInt(index++);
        currentExp =     array.GetInt(index++);
		memberLevel =    array.GetInt(index++);
		worshipAmount =  array.GetInt(index++);
		// This is the only value read as a short, so the typed getter has to match what the server
		// puts at position 14.
		isCanWorship =   array.GetShort(index++);
		levelMaxExp =    array.GetInt(index++);	
		rewardRecord =    array.GetBoolArray(index++);
		donateAmounts =   array.GetIntArray(index++);
		return index1;
	}
	
	
	public string getPlayerId()
	{
		return this.playerId;
	}
	
	public void setPlayerId(string playerId)
	{
		this.playerId = playerId;
	}
	
	public string getPlayerName()
	{
		return this.playerName;
	}
	
	public void setPlayerName(string playerName)
	{
		this.playerName = playerName;
	}
	
	public int getJob()
	{
		return this.job;
	}
	
	public void setJob(int job)
	{
		this.job = job;
	}
	
	public long getJoinTime()
	{
		return this.joinTime;
	}
	
	public void setJoinTime(long joinTime)
	{
		this.joinTime = joinTime;
	}
	
	public int getCurContribution()
	{
		return this.curContribution;
	}

	public int getContribution()
	{
		return this.contribution;
	}
	
	public void setContribution(int contribution)
	{
		this.contribution = contribution;
	}
	
	public int getPosition()
	{
		return this.position;
	}
	
	public void setPosition(int position)
	{
		this.position = position;
	}
	
	public int getLevel()
	{
		return this.level;
	}
	
	public void setLevel(int level)
	{
		this.level = level;
	}
	
	public int getTotalScore()
	{
		return this.totalScore;
	}
	
	public void setTotalScore(int totalScore)
	{
		this.totalScore = totalScore;
	}
	
	public int getIsOnline()
	{
		return this.isOnline;
	}
	
	public void setIsOnline(int isOnline)
	{
		this.isOnline = isOnline;
	}
	
	public int getVipLevel()
	{
		return this.vipLevel;
	}
	
	public void setVipLevel(int vipLevel)
	{
		this.vipLevel = vipLevel;
	}
	
	public int getCurrentExp()
	{
		return this.currentExp;
	}
	
	public void setCurrentExp(int currentExp)
	{
		this.currentExp = currentExp;
	}
	
	public int getMemberLevel()
	{
		return this.memberLevel;
	}
	
	public void setMemberLevel(int memberLevel)
	{
		this.memberLevel = memberLevel;
	}
	
	public int getWorshipAmount()
	{
		return this.worshipAmount;
	}
	
	public void setWorshipAmount(int worshipAmount)
	{
		this.worshipAmount = worshipAmount;
	}
	
   public short getIsCanWorship()
   {
       return this.isCanWorship;
   }
	
	public void setIsCanWorship(short isCanWorship)
	{
		this.isCanWorship = isCanWorship;
	}
	
	public int getLevelMaxExp()
	{
		return this.levelMaxExp;
	}
	
	public void setLevelMaxExp(int exp)
	{
		this.levelMaxExp = exp;
	}
	
	/// <summary>
	/// Returns the stored array itself, so changes made by a caller show up in this member.
	/// </summary>
	public bool[] getrewardRecord()
	{
		return this.rewardRecord;
	}
	
	public int[] getDonateAmounts()
	{
		return this.donateAmounts;
	}
	
	/// <summary>
	/// Keeps the reference that was passed in, not a copy.
	/// </summary>
	public void setDonateAmounts(int[] donateAmounts)
	{
		this.donateAmounts = donateAmounts;
	}
}

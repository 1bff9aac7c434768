/*
 * Holds one row describing another player, with its cost, type and friend status. getData reads
 * these fields from an ISFSArray in a fixed order, and the getters and setters expose them
 * afterwards.
 */
using Sfs2X.Entities.Data;

public class  PlayerApcPageInfo
{
    /// <summary>
    /// These fields are private, so outside code reaches them only through the get and set pairs or
    /// through getData.
    /// </summary>
    long needMoney;
    string type;
    bool isFriend;
    string u_id;
    string name;
    int profession;
    int actorlv;
    int totalScore;
    int totalChargeDiamond;
    int sex;
    int vipLevel;
    /// <summary>
    /// Stays 1 only until getData or setMoneyType runs, and getData always overwrites it.
    /// </summary>
    int moneyType = 1;

	public PlayerApcPageInfo()
	{
	}
	
	//得到金钱类型
	public int getMoneyType()
	{
		return moneyType;
	}

	public void setMoneyType(int type)
	{
		moneyType = type;
	}

	//得到金钱值
	public long getNeedMoney()
	{
		return needMoney;
	}

	public void setNeedMoney(long needMoney)
	{
		this.needMoney = needMoney;
	}

	//得到类型 比如邀请好友、
	public string getType()
	{
		return type;
	}

	public void setType(string type)
	{
		this.type = type;
	}

	public string getU_id()
	{
		return u_id;
	}

	public void setU_id(string u_id)
	{
		this.u_id = u_id;
	}

	public string getName()
	{
		return name;
	}

	public void setName(string name)
	{
		this.name = name;
	}

	public int getProfession()
	{
		return profession;
	}

	public void setProfession(int profession)
	{
		this.profession = profession;
	}

	public int getActorlv()
	{
		return actorlv;
	}

	public void setActorlv(int actorlv)
	{
		this.actorlv = actorlv;
	}

	public int getTotalScore()
	{
		return totalScore;
	}

	public void setTotalScore(int totalScore)
	{
		this.totalScore = totalScore;
	}

	public int getTotalChargeDiamond()
	{
		return totalChargeDiamond;
	}

	public void setTotalChargeDiamond(int totalChargeDiamond)
	{
		this.totalChargeDiamond = totalChargeDiamond;
	}

	public int getSex()
	{
		return sex;
	}

	public void setSex(int sex)
	{
		this.sex = sex;
	}

	public bool getIsFriend()
	{
		return isFriend;
	}

	public void setFriend(bool isFriend)
	{
		this.isFriend = isFriend;
	}

	public int getVipLevel()
	{
		return vipLevel;
	}

	public void setVipLevel(int vipLevel)
	{
		this.vipLevel = vipLevel;
	}

    /// <summary>
    /// Consumes twelve elements in this order: a long, a string, a bool, two strings, then seven
    /// ints. It returns the index after them, so starting at 3 returns 15. The reads are
    /// positional, so they must match the sender's layout exactly.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        needMoney = sfsa.GetLong(index++);
        type = sfsa.GetUtfString(index++);
        isFriend = sfsa.GetBool(index++);
        u_id = sfsa.GetUtfString(index++);
        name = sfsa.GetUtfString(index++);
        profession = sfsa.GetInt(index++);
        actorlv = sfsa.GetInt(index++);
        totalScore = sfsa.GetInt(index++);
        totalChargeDiamond = sfsa.GetInt(index++);
        sex = sfsa.GetInt(index++);
        vipLevel = sfsa.GetInt(index++);
        moneyType = sfsa.GetInt(index++);
        return index;
    }
}

/*
 * Fastest-clear record for one level key: the player's UID, name, profession, score and VIP level,
 * plus the clear time and creation time. `getData` loads the key and the fields from a server
 * array. `isSameLevel` compares keys, `needRefreash` tests whether another record is faster, and
 * `copyFrom` takes over a faster record's player data.
 */
using System;
using Sfs2X.Entities.Data;

public class LevelSoonestPassInfo
{
    //玩家UID
    private String uid;
    //名字
    private String name;
    //职业
    private int profession;
    //玩家得分
    private int totalScore; 
    //时间
    private int passTime;
    //记录创建时间
    private int createTime;

    private int vipLevel;

    private bool locked = false;

    /// <summary>
    /// Created with each instance so getData can fill the key in place. setLsc replaces the key
    /// object, so two records may end up sharing it.
    /// </summary>
    private LevelSoonestComId lsc = new LevelSoonestComId();
	
	public LevelSoonestPassInfo()
	{
    }
    /// <summary>
    /// Copies only pass time, UID, name, profession and score. The key, creation time and VIP level
    /// stay as they were. While locked is set, another call on the same object returns without
    /// copying.
    /// </summary>
    public void copyFrom(LevelSoonestPassInfo newInfo)
    {
        if (locked)
            return;

        locked = true;

        this.passTime = newInfo.passTime;
        this.uid = newInfo.getUid();
        this.name = newInfo.getName();
        this.profession = newInfo.getProfession();
        this.totalScore = newInfo.getTotalScore();

        locked = false;
    }

    public int getVipLevel()
    {
        return vipLevel;
    } 
    public void setVipLevel(int vipLevel) 
    {
        this.vipLevel = vipLevel;
    }

    public bool isSameLevel(LevelSoonestPassInfo levelInfo)
    {
        return this.lsc.equels(levelInfo.lsc);
    }

    public bool isSameLevel(int levelid,int districid,int diff)
    {
        return this.lsc.equels(levelid, districid, diff);
    }

    /// <summary>
    /// True only when the given record's time is strictly smaller. For example, this record at 90
    /// and the other at 85 gives true, while equal times give false.
    /// </summary>
    public bool needRefreash(LevelSoonestPassInfo levelInfo)
    {
        return levelInfo.getPassTime() < this.getPassTime();
    }

    public LevelSoonestComId getLsc()
    {
        return lsc;
    }
    public void setLsc(LevelSoonestComId lsc)
    {
        this.lsc = lsc;
    }

    public String getUid()
    {
        return uid;
    }
    public void setUid(String uid)
    {
        this.uid = uid;
    }

    public String getName()
    {
        return name;
    }
    public void setName(String name)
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

    public int getTotalScore()
    {
        return totalScore;
    }
    public void setTotalScore(int totalScore)
    {
        this.totalScore = totalScore;
    }

    public int getPassTime()
    {
        return this.passTime;
    }
    public void setPassTime(int passTime)
    {
        this.passTime = passTime;
    }

    public int getCreateTime()
    {
        return createTime;
    }
    public void setCreateTime(int createTime)
    {
        this.createTime = createTime;
    }

    /// <summary>
    /// Reads the key in the order level, difficulty, district, then seven player and time fields.
    /// It returns index + 10.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {

        lsc.setLevelId(sfsa.GetInt(index++));
        lsc.setLevelDifficulty(sfsa.GetInt(index++));
        lsc.setDistrictId(sfsa.GetInt(index++));

        this.setUid(sfsa.GetUtfString(index++));
        this.setName(sfsa.GetUtfString(index++));
        this.setProfession(sfsa.GetInt(index++));
        this.setTotalScore(sfsa.GetInt(index++));
        this.setPassTime(sfsa.GetInt(index++));
        this.setCreateTime(sfsa.GetInt(index++));
        this.setVipLevel(sfsa.GetInt(index++));

        return index;
    }
}

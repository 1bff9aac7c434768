/*
 * Per-level record holding a level ID, a fight count and a buy count, serialized as three
 * consecutive ints in that order.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class ZhenHunEntrys
{
	public ZhenHunEntrys ()
	{
	}

    private int levelId;
    private int hasFightTimes;
    private int hasBuyTimes;

    public int getLevelId()
    {
        return levelId;
    }

    public void setLevelId(int levelId)
    {
        this.levelId = levelId;
    }

    public int getHasFightTimes()
    {
        return hasFightTimes;
    }

    public void setHasFightTimes(int hasFightTimes)
    {
        this.hasFightTimes = hasFightTimes;
    }

    public int getHasBuyTimes()
    {
        return hasBuyTimes;
    }

    public void setHasBuyTimes(int hasBuyTimes)
    {
        this.hasBuyTimes = hasBuyTimes;
    }

    public void saveData(ISFSArray sfsa)
    {
        sfsa.AddInt(this.levelId);
        sfsa.AddInt(this.hasFightTimes);
        sfsa.AddInt(this.hasBuyTimes);
    }

    /// <summary>
    /// Reads three ints from index and returns index + 3, so a caller can chain records.
    /// </summary>
    public int getData(ISFSArray sfa, int index)
    {
        this.setLevelId(sfa.GetInt(index++));
        this.setHasFightTimes(sfa.GetInt(index++));
        this.setHasBuyTimes(sfa.GetInt(index++));


        return index;
    }

}

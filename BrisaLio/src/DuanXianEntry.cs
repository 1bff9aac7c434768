/*
 * Holds one record of a user id, hp, mp, district and level ids, a type and a time value. It is
 * filled from an ISFSArray by getData; this class has no method that writes it back.
 */
using System;
using Sfs2X.Entities.Data;

public class DuanXianEntry
{

    private String uid;
    private int hp;
    private int mp;
    private int districtID;
    private int levelID;
    private int type;
    private int duanXianTime;

    public String getUid()
    {
        return uid;
    }

    public void setUid(String uid)
    {
        this.uid = uid;
    }

    public int getHp()
    {
        return hp;
    }

    public void setHp(int hp)
    {
        this.hp = hp;
    }

    public int getMp()
    {
        return mp;
    }

    public void setMp(int mp)
    {
        this.mp = mp;
    }

    public int getDistrictID()
    {
        return districtID;
    }

    public void setDistrictID(int districtID)
    {
        this.districtID = districtID;
    }
    public int getLevelID()
    {
        return levelID;
    }

    public void setLevelID(int levelID)
    {
        this.levelID = levelID;
    }

    public int getType()
    {
        return type;
    }

    public void setType(int type)
    {
        this.type = type;
    }
    public int getDuanXianTime()
    {
        return duanXianTime;
    }

    public void setDuanXianTime(int duanXianTime)
    {
        this.duanXianTime = duanXianTime;
    }

    /// <summary>
    /// Reads one string and then six ints from consecutive slots and returns the index past them.
    /// For example, starting at 10 it reads slots 10 to 16 and returns 17.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {


        uid = sfsa.GetUtfString(index++);

        hp = sfsa.GetInt(index++);
        mp = sfsa.GetInt(index++);
        districtID = sfsa.GetInt(index++);
        levelID = sfsa.GetInt(index++);
        type = sfsa.GetInt(index++);
        duanXianTime = sfsa.GetInt(index++);

        return index;

    }


}

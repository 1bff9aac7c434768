/*
 * Holds one leaderboard row and copies it to or from a flat ISFSArray as eight values: u_id, four
 * ints (position, trend, profession, rank), name, sex and zoneId. saveData and getData use the
 * same order, so a change to one must be made in the other.
 */
using System;
using Sfs2X.Entities.Data;

public class PaiHang
{
    private string u_id;              //玩家id
    private int position;               //排名
    private int trend;                  //排名变化趋势
    private int profession;             //职业
    private int rank;                   //等级
    private string name;               //角色名称

    private int sex;                        //性别
    private string zoneId;             //区id
    public PaiHang()
    {
    }

    public String getZoneId()
    {
        return zoneId;
    }

    public void setZoneId(String zoneId)
    {
        this.zoneId = zoneId;
    }

    public String getU_id()
    {
        return u_id;
    }

    public void setU_id(String u_id)
    {
        this.u_id = u_id;
    }

    public String getName()
    {
        return name;
    }

    public void setName(String name)
    {
        this.name = name;
    }

    public int getPosition()
    {
        return position;
    }

    public void setPosition(int position)
    {
        this.position = position;
    }

    public int getTrend()
    {
        return trend;
    }

    public void setTrend(int trend)
    {
        this.trend = trend;
    }

    public int getProfession()
    {
        return profession;
    }

    public void setProfession(int profession)
    {
        this.profession = profession;
    }

    public int getRank()
    {
        return rank;
    }

    public void setRank(int rank)
    {
        this.rank = rank;
    }

    public int getSex()
    {
        return sex;
    }

    public void setSex(int sex)
    {
        this.sex = sex;
    }

    /// <summary>
    /// Appends the eight values and nothing else, so a count of rows has to be written separately.
    /// </summary>
    public void saveData(ISFSArray sfArray)
    {
        sfArray.AddUtfString(getU_id());
        sfArray.AddInt(getPosition());
        sfArray.AddInt(getTrend());
        sfArray.AddInt(getProfession());
        sfArray.AddInt(getRank());
        sfArray.AddUtfString(getName());
        sfArray.AddInt(getSex());        
        sfArray.AddUtfString(getZoneId());
    }

    /// <summary>
    /// Reads the eight slots in saveData's order and returns the slot after the last one. Starting
    /// at 3, it returns 11, which is where the next row begins.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        setU_id(sfsa.GetUtfString(index++));
        setPosition(sfsa.GetInt(index++));
        setTrend(sfsa.GetInt(index++));
        setProfession(sfsa.GetInt(index++));
        setRank(sfsa.GetInt(index++));
        setName(sfsa.GetUtfString(index++));
        setSex(sfsa.GetInt(index++));
        setZoneId(sfsa.GetUtfString(index++));
        return index;
    }
}

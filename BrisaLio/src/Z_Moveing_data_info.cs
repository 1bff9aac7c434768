/*
 * Holds one skill record in ten private fields, each reached only through its get/set pair. init
 * reads ten consecutive elements from a server array in a fixed order: the move ID, kind, a float
 * time, goal and mymoveing, followed by five strings (mymovedata, bomb and the three power
 * values). It returns the position after the last element read, so records can be read back to
 * back. GetDataByID in Z_Moveing_data_control finds a record through getMoveid.
 */
using Sfs2X.Entities.Data;
using UnityEngine;
/// <summary>
/// 新技能数据信息</summary>
public class Z_Moveing_data_info
{
    private int moveid;

    private int movekind;

    private float movetime;

    private int movegoal;

    private int mymoveing;

    private string mymovedata;

    private string bomb;

    private string powerx;

    private string powery;

    private string powerz;
    /// <summary>
    /// 新技能</summary>
    /// 
    public Z_Moveing_data_info()
    {

    }
    public string getMymovedata()
    {
        return this.mymovedata;
    }

    public void setMymovedata(string mymovedata)
    {
        this.mymovedata = mymovedata;
    }
    public int getMoveid()
    {
        return this.moveid;
    }

    public void setMoveid(int moveid)
    {
        this.moveid = moveid;
    }

    public int getMovekind()
    {
        return this.movekind;
    }

    public void setMovekind(int movekind)
    {
        this.movekind = movekind;
    }

    public float getMovetime()
    {
        return this.movetime;
    }

    public void setMovetime(float movetime)
    {
        this.movetime = movetime;
    }

    public int getMovegoal()
    {
        return this.movegoal;
    }

    public void setMovegoal(int movegoal)
    {
        this.movegoal = movegoal;
    }

    public int getMymoveing()
    {
        return this.mymoveing;
    }

    public void setMymoveing(int mymoveing)
    {
        this.mymoveing = mymoveing;
    }

    public string getBomb()
    {
        return this.bomb;
    }

    public void setBomb(string bomb)
    {
        this.bomb = bomb;
    }

    public string getPowerx()
    {
        return this.powerx;
    }

    public void setPowerx(string powerx)
    {
        this.powerx = powerx;
    }

    public string getPowery()
    {
        return this.powery;
    }

    public void setPowery(string powery)
    {
        this.powery = powery;
    }

    public string getPowerz()
    {
        return this.powerz;
    }

    public void setPowerz(string powerz)
    {
        this.powerz = powerz;
    }

    /// <summary>
    /// The order of the setter calls is the record layout, so changing one read shifts every later
    /// field and every following record. Called at index 1, it reads elements 1 through 10 and
    /// returns 11.
    /// </summary>
    public int init(ISFSArray sfsa, int index)
    {
        this.setMoveid(sfsa.GetInt(index++));
        this.setMovekind(sfsa.GetInt(index++));
        // The only float in the record, read with GetFloat rather than GetInt.
        this.setMovetime(sfsa.GetFloat(index++));
        this.setMovegoal(sfsa.GetInt(index++));
        this.setMymoveing(sfsa.GetInt(index++));
        this.setMymovedata(sfsa.GetUtfString(index++));
        this.setBomb(sfsa.GetUtfString(index++));
        // The three power values are stored as strings and are not converted to numbers here.
        this.setPowerx(sfsa.GetUtfString(index++));
        this.setPowery(sfsa.GetUtfString(index++));
        this.setPowerz(sfsa.GetUtfString(index++));
        return index;
    }
}

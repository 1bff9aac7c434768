/*
 * Holds one guard/attack record as plain fields behind get/set pairs and moves it to and from a
 * flat Sfs2X ISFSArray. saveData appends eleven values, and getData reads them back in the same
 * order from a slot the caller gives. getData returns the slot just after the record, so a list
 * owner can read many records back to back from one array. Both methods must keep the same field
 * order and the same types (UTF string or int), or every later value in the array is read from the
 * wrong slot.
 */
using Sfs2X.Entities.Data;
using System;
using UnityEngine;

public class GuardRecord

{

    private string id;//主键

    private string guarder;//防守方

    private string attacker;// 进攻方

    private int attackTime;// 进攻时间

    private int guardReult;//抢夺结果

    private int grabNum;//被抢走数量

    private int grabBackTime;// 抢夺回来时间

    private int dealStatus; //0既不属于防守方又不属于攻击方，1属于防守方，2属于攻击方

    private string name;//玩家名称

    private int totalScore;//玩家战力

    private int level;//玩家等级

    public GuardRecord()

    {

    }

    public String getId()

    {

        return id;

    }

    public void setId(String id)

    {

        this.id = id;

    }

    public int getLevel()

    {

        return level;

    }

    public void setLevel(int level)

    {

        this.level = level;

    }

    public int getTotalScore()

    {

        return totalScore;

    }

    public void setTotalScore(int totalScore)

    {

        this.totalScore = totalScore;

    }

    public String getName()

    {

        return name;

    }

    public void setName(String name)

    {

        this.name = name;

    }

    public String getGuarder()

    {

        return guarder;

    }

    public void setGuarder(String guarder)

    {

        this.guarder = guarder;

    }

    public String getAttacker()

    {

        return attacker;

    }

    public void setAttacker(String attacker)

    {

        this.attacker = attacker;

    }

    public int getAttackTime()

    {

        return attackTime;

    }

    public void setAttackTime(int attackTime)

    {

        this.attackTime = attackTime;

    }

    public int getGuardReult()

    {

        return guardReult;

    }

    public void setGuardReult(int guardReult)

    {

        this.guardReult = guardReult;

    }

    public int getGrabNum()

    {

        return grabNum;

    }

    public void setGrabNum(int grabNum)

    {

        this.grabNum = grabNum;

    }

    public int getGrabBackTime()

    {

        return grabBackTime;

    }

    public void setGrabBackTime(int grabBackTime)

    {

        this.grabBackTime = grabBackTime;

    }

    public int getDealStatus()

    {

        return dealStatus;

    }

    public void setDealStatus(int dealStatus)

    {

        this.dealStatus = dealStatus;

    }
    /// <summary>
    /// Appends eleven values in fixed order: id, guarder and attacker as UTF strings, then five
    /// ints, then name as a UTF string, then total score and level as ints. No count is written
    /// here, so a count of records has to be written separately by whoever writes the list.
    /// </summary>
    public void saveData(ISFSArray sfa)
    {
        sfa.AddUtfString(getId());
        sfa.AddUtfString(getGuarder());
        sfa.AddUtfString(getAttacker());
        sfa.AddInt(getAttackTime());
        sfa.AddInt(getGuardReult());
        sfa.AddInt(getGrabNum());
        sfa.AddInt(getGrabBackTime());
        sfa.AddInt(getDealStatus());
        sfa.AddUtfString(getName());
        sfa.AddInt(getTotalScore());
        sfa.AddInt(getLevel());
    }
    /// <summary>
    /// Reads the same eleven slots saveData writes, advancing index once per value, and returns the
    /// next unread slot. Starting at 5, it fills the fields from slots 5 to 15 and returns 16,
    /// where the next record begins.
    /// </summary>
    public int getData(ISFSArray sfa, int index)
    {
        setId(sfa.GetUtfString(index++));
        setGuarder(sfa.GetUtfString(index++));
        setAttacker(sfa.GetUtfString(index++));
        setAttackTime(sfa.GetInt(index++));
        setGuardReult(sfa.GetInt(index++));
        setGrabNum(sfa.GetInt(index++));
        setGrabBackTime(sfa.GetInt(index++));
        setDealStatus(sfa.GetInt(index++));
        setName(sfa.GetUtfString(index++));
        setTotalScore(sfa.GetInt(index++));
        setLevel(sfa.GetInt(index++));

        return index;
    }
}

/*
 * Stores one rank-range reward row: an id, the lvarea string and four reward strings, all kept
 * unparsed. JGJJCControl reads lvarea as two numbers that bound a rank range, and reads each
 * reward as an item and count pair. getData fills the row from six consecutive slots and returns
 * the next unread index.
 */
using Sfs2X.Entities.Data;
using UnityEngine;

/// <summary>
/// 排名区间奖励数据
/// </summary>
public class JGJJC
{
    private int id;
    private string lvarea;
    private string reward1;
    private string reward2;
    private string reward3;
    private string reward4;

    public JGJJC() { }

    //获取ID
    public int getId()
    {
        return id;
    }

    //设置ID
    public void setId(int id)
    {
        this.id = id;
    }

    //获取等级区域
    public string getLvarea()
    {
        return lvarea;
    }

    //设置等级区域
    public void setLvarea(string lvarea)
    {
        this.lvarea = lvarea;
    }

    //获取奖励1
    public string getReward1()
    {
        return reward1;
    }

    //设置奖励1
    public void setReward1(string reward1)
    {
        this.reward1 = reward1;
    }

    //获取奖励2
    public string getReward2()
    {
        return reward2;
    }

    //设置奖励2
    public void setReward2(string reward2)
    {
        this.reward2 = reward2;
    }

    //获取奖励3
    public string getReward3()
    {
        return reward3;
    }

    //设置奖励3
    public void setReward3(string reward3)
    {
        this.reward3 = reward3;
    }

    //获取奖励4
    public string getReward4()
    {
        return reward4;
    }

    //设置奖励4
    public void setReward4(string reward4)
    {
        this.reward4 = reward4;
    }

    //数据填充
    public int getData(ISFSArray sfsa, int index)
    {
        // Reads id as an int and the other five values as UTF strings; the return is the input
        // index plus 6.
        setId(sfsa.GetInt(index++));
        setLvarea(sfsa.GetUtfString(index++));
        setReward1(sfsa.GetUtfString(index++));
        setReward2(sfsa.GetUtfString(index++));
        setReward3(sfsa.GetUtfString(index++));
        setReward4(sfsa.GetUtfString(index++));

        return index;
    }
}

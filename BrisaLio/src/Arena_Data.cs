/*
 * Holds one arena rank row read from a SmartFoxServer ISFSArray: a level number, its name, the
 * point condition needed to reach it, six reward strings, six Levelreward strings and the jjcrenwu
 * string. getData fills every field from consecutive array slots and returns the next unread
 * index, so Arena_Data_Control can read rows back to back from one array. The getters and setters
 * only store and return values, and none of the strings are parsed here, so their format is
 * settled by whichever code reads them.
 */
using Sfs2X.Entities.Data;

public class Arena_Data
{
    /// <summary>
    /// level and condition are the only numeric fields; Arena_Data_Control compares a point total
    /// against condition and reports level.
    /// </summary>
    private int level;
    private string name;
    private int condition;
    private string reward1;
    private string reward2;
    private string reward3;
    private string reward4;
    private string reward5;
    private string reward6;
    private string Levelreward1;
    private string Levelreward2;
    private string Levelreward3;
    private string Levelreward4;
    private string Levelreward5;
    private string Levelreward6;
    /// <summary>
    /// jjcrenwu is the last of the sixteen slots getData reads for a row.
    /// </summary>
    private string jjcrenwu;

    public Arena_Data() { }

    //获取竞技场任务
    public string getJjcrenwu()
    {
        return jjcrenwu;
    }

    //设置竞技场任务
    public void setJjcrenwu(string jjcrenwu)
    {
        this.jjcrenwu = jjcrenwu;
    }

    //获取排名1对应奖励
    public string getLevelreward1()
    {
        return Levelreward1;
    }

    //设置排名1对应奖励
    public void setLevelreward1(string levelreward1)
    {
        Levelreward1 = levelreward1;
    }

    //获取排名2对应奖励
    public string getLevelreward2()
    {
        return Levelreward2;
    }

    //设置排名2对应奖励
    public void setLevelreward2(string levelreward2)
    {
        Levelreward2 = levelreward2;
    }

    //获取排名3对应奖励
    public string getLevelreward3()
    {
        return Levelreward3;
    }

    //设置排名3对应奖励
    public void setLevelreward3(string levelreward3)
    {
        Levelreward3 = levelreward3;
    }

    //获取排名4对应奖励
    public string getLevelreward4()
    {
        return Levelreward4;
    }

    //设置排名4对应奖励
    public void setLevelreward4(string levelreward4)
    {
        Levelreward4 = levelreward4;
    }

    //获取排名5对应奖励
    public string getLevelreward5()
    {
        return Levelreward5;
    }

    //设置排名5对应奖励
    public void setLevelreward5(string levelreward5)
    {
        Levelreward5 = levelreward5;
    }

    //获取排名6对应奖励
    public string getLevelreward6()
    {
        return Levelreward6;
    }

    //设置排名6对应奖励
    public void setLevelreward6(string levelreward6)
    {
        Levelreward6 = levelreward6;
    }

    //获取等级名称
    public string getName()
    {
        return name;
    }

    //设置等级名称
    public void setName(string name)
    {
        this.name = name;
    }

    //获取等级
    public int getLevel()
    {
        return level;
    }

    //设置等级
    public void setLevel(int level)
    {
        this.level = level;
    }

    //获取等级条件
    public int getCondition()
    {
        return condition;
    }

    //设置等级条件
    public void setCondition(int condition)
    {
        this.condition = condition;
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

    //获取奖励5
    public string getReward5()
    {
        return reward5;
    }

    //设置奖励5
    public void setReward5(string reward5)
    {
        this.reward5 = reward5;
    }

    //获取奖励6
    public string getReward6()
    {
        return reward6;
    }

    //设置奖励6
    public void setReward6(string reward6)
    {
        this.reward6 = reward6;
    }

    //数据填充
    public int getData(ISFSArray sfsa, int index)
    {
        // Reads sixteen slots in a fixed order: level, name, condition, reward1 to reward6,
        // Levelreward1 to Levelreward6, then jjcrenwu. The order must match the server's layout
        // exactly, because a shifted slot makes GetInt or GetUtfString read a value meant for
        // another field. Each read post-increments index, so the value returned is the input plus
        // 16; a row starting at slot 1 returns 17, where the next row begins.
        setLevel(sfsa.GetInt(index++));
        setName(sfsa.GetUtfString(index++));
        setCondition(sfsa.GetInt(index++));
        setReward1(sfsa.GetUtfString(index++));
        setReward2(sfsa.GetUtfString(index++));
        setReward3(sfsa.GetUtfString(index++));
        setReward4(sfsa.GetUtfString(index++));
        setReward5(sfsa.GetUtfString(index++));
        setReward6(sfsa.GetUtfString(index++));
        setLevelreward1(sfsa.GetUtfString(index++));
        setLevelreward2(sfsa.GetUtfString(index++));
        setLevelreward3(sfsa.GetUtfString(index++));
        setLevelreward4(sfsa.GetUtfString(index++));
        setLevelreward5(sfsa.GetUtfString(index++));
        setLevelreward6(sfsa.GetUtfString(index++));
        setJjcrenwu(sfsa.GetUtfString(index++));
        return index;
    }
}

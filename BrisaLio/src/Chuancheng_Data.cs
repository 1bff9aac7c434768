/*
 * Row of a configuration table keyed by a rank string and a level, read from a flat ISFSArray.
 * getData reads thirteen values, a string then twelve ints, and returns the next position.
 * Chuancheng_Data_Control chains these calls to fill its list and searches on the rank and level
 * fields. The nine zhuan fields, 7 to 15, are separate ints read in ascending order, followed by
 * the two xiaohao values.
 */
using Sfs2X.Entities.Data;

public class Chuancheng_Data
{
    //阶位
    private string rank;
    //几档
    private int level;
    //7转发动次数
    private int zhuan_7;
    private int zhuan_8;
    private int zhuan_9;
    private int zhuan_10;
    private int zhuan_11;
    private int zhuan_12;
    private int zhuan_13;
    private int zhuan_14;
    private int zhuan_15;
    //消耗
    private int xiaohao1;
    private int xiaohao2;

    public string getRank()
    {
        return rank;
    }

    public void setRank(string rank)
    {
        this.rank = rank;
    }

    public int getLevel()
    {
        return level;
    }

    public void setLevel(int level)
    {
        this.level = level;
    }

    public int getZhuan_7()
    {
        return zhuan_7;
    }

    public void setZhuan_7(int zhuan_7)
    {
        this.zhuan_7 = zhuan_7;
    }

    public int getZhuan_8()
    {
        return zhuan_8;
    }

    public void setZhuan_8(int zhuan_8)
    {
        this.zhuan_8 = zhuan_8;
    }

    public int getZhuan_9()
    {
        return zhuan_9;
    }

    public void setZhuan_9(int zhuan_9)
    {
        this.zhuan_9 = zhuan_9;
    }

    public int getZhuan_10()
    {
        return zhuan_10;
    }

    public void setZhuan_10(int zhuan_10)
    {
        this.zhuan_10 = zhuan_10;
    }

    public int getZhuan_11()
    {
        return zhuan_11;
    }

    public void setZhuan_11(int zhuan_11)
    {
        this.zhuan_11 = zhuan_11;
    }

    public int getZhuan_12()
    {
        return zhuan_12;
    }

    public void setZhuan_12(int zhuan_12)
    {
        this.zhuan_12 = zhuan_12;
    }

    public int getZhuan_13()
    {
        return zhuan_13;
    }

    public void setZhuan_13(int zhuan_13)
    {
        this.zhuan_13 = zhuan_13;
    }

    public int getZhuan_14()
    {
        return zhuan_14;
    }

    public void setZhuan_14(int zhuan_14)
    {
        this.zhuan_14 = zhuan_14;
    }

    public int getZhuan_15()
    {
        return zhuan_15;
    }

    public void setZhuan_15(int zhuan_15)
    {
        this.zhuan_15 = zhuan_15;
    }

    public int getXiaohao1()
    {
        return xiaohao1;
    }

    public void setXiaohao1(int xiaohao1)
    {
        this.xiaohao1 = xiaohao1;
    }

    public int getXiaohao2()
    {
        return xiaohao2;
    }

    public void setXiaohao2(int xiaohao2)
    {
        this.xiaohao2 = xiaohao2;
    }

    /// <summary>
    /// Layout: rank string, level int, zhuan_7 through zhuan_15 as nine ints, then xiaohao1 and
    /// xiaohao2. With a start index of 1 it returns 14.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        // Rank is read first, and it is the value the control compares with Equals when searching.
        setRank(sfsa.GetUtfString(index++));
        setLevel(sfsa.GetInt(index++));
        setZhuan_7(sfsa.GetInt(index++));
        setZhuan_8(sfsa.GetInt(index++));
        setZhuan_9(sfsa.GetInt(index++));
        setZhuan_10(sfsa.GetInt(index++));
        setZhuan_11(sfsa.GetInt(index++));
        setZhuan_12(sfsa.GetInt(index++));
        setZhuan_13(sfsa.GetInt(index++));
        setZhuan_14(sfsa.GetInt(index++));
        setZhuan_15(sfsa.GetInt(index++));
        // The two cost values follow the last zhuan value, at offsets 11 and 12 from the start.
        setXiaohao1(sfsa.GetInt( index++));
        setXiaohao2(sfsa.GetInt( index++));
        return index;
    }
}

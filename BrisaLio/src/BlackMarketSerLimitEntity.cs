/*
 * One limit record of five ints read in sequence from an SFS array; BlackMarketSerDataControl
 * creates its entries with new, apart from the static instance that getInstance returns.
 */
using Sfs2X.Entities.Data;

public class BlackMarketSerLimitEntity
{
    public static BlackMarketSerLimitEntity instance;
    private int id;
    private int type;
    private int num;
    private int time;
    private int addNum;
    public static BlackMarketSerLimitEntity getInstance()
    {
        if (instance == null)
        {
            instance = new BlackMarketSerLimitEntity();
        }
        return instance;
    }

    public int getId()
    {
        return id;
    }
    public void setId(int id)
    {
        this.id = id;
    }
    public int getType()
    {
        return type;
    }
    public void setType(int type)
    {
        this.type = type;
    }
    public int getTime()
    {
        return time;
    }
    public void setTime(int time)
    {
        this.time = time;
    }

    public int getNum()
    {
        return num;
    }
    public void setNum(int num)
    {
        this.num = num;
    }
    public int getAddNum()
    {
        return addNum;
    }
    public void setAddNum(int addNum)
    {
        this.addNum = addNum;
    }

    /// <summary>
    /// The field order id, type, num, time, addNum must match the server layout; the returned index
    /// is always the input plus five, so callers can chain reads.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        setId(sfsa.GetInt(index++));
        setType(sfsa.GetInt(index++));
        setNum(sfsa.GetInt(index++));
        setTime(sfsa.GetInt(index++));
        setAddNum(sfsa.GetInt(index++));
        return index;
    }
}

/*
 * One black-market goods item: id, quantity, a bought flag and a price kept as a string, read from
 * or written to four consecutive SFS array slots.
 */
using System;
using Sfs2X.Entities.Data;

public class GoodsInfo
{
    private int id;
    private int num;
    private int hasbought;
    private String price;

    public String getPrice()
    {
        return price;
    }
    public void setPrice(String price)
    {
        this.price = price;
    }

    public int getId()
    {
        return id;
    }
    public void setId(int id)
    {
        this.id = id;
    }
    public int getNum()
    {
        return num;
    }
    public void setNum(int num)
    {
        this.num = num;
    }
    public int getHasbought()
    {
        return hasbought;
    }
    public void setHasbought(int hasbought)
    {
        this.hasbought = hasbought;
    }
    /// <summary>
    /// Returns index + 4; saveData appends in the same order, so the two round-trip.
    /// BlackMarketSelf.SetBuybyid sets the bought flag to 1.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        setId(sfsa.GetInt(index++));
        setNum(sfsa.GetInt(index++));
        setHasbought(sfsa.GetInt(index++));
        setPrice(sfsa.GetUtfString(index++));
        return index;
    }
    public void saveData(ISFSArray sfsa)
    {
        sfsa.AddInt(id);
        sfsa.AddInt(num);
        sfsa.AddInt(hasbought);
        sfsa.AddUtfString(price);
    }
}

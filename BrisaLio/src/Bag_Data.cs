/*
 * Holds one bag row keyed by bagid, read from a SmartFoxServer ISFSArray. Every value except bagid
 * is kept as the raw string the server sent, so any numbers or lists inside them are parsed by the
 * code that reads them. getData fills the fields from consecutive slots and returns the next
 * unread index, which lets Bag_Data_Control read rows back to back. getItemStrList then gathers
 * the item and actor strings into one list for callers that walk them by position.
 */
using System.Collections;
using Sfs2X.Entities.Data;

public class Bag_Data
{
    private int bagid;          //封妖袋ID
    private string price;       //使用价格钻石
    private string number;       //自动妖兽数量
    private string hunrankper;    //灵魂阶数概率
    private string hunlvper;      //灵魂等级概率
    private string tujianper;   //图鉴概率
    private string item1per;      //道具1概率
    private string item2per;      //道具2概率
    private string item3per;      //道具3概率
    private string item4per;      //道具4概率
    private string item5per;      //道具5概率
    private string actorgold;    //角色金币概率
    private string actorBonds;    //角色绑定钻石概率
    private string actordiamond;  //角色钻石概率

    public Bag_Data() { }

    //获取封妖袋ID
    public int getBagid()
    {
        return bagid;
    }

    //设置封妖袋ID
    public void setBagid(int bagid)
    {
        this.bagid = bagid;
    }

    //获取使用价格钻石
    public string getPrice()
    {
        return price;
    }

    //设置使用价格钻石
    public void setPrice(string price)
    {
        this.price = price;
    }

    //获取自动妖兽数量
    public string getNumber()
    {
        return number;
    }

    //设置自动妖兽数量
    public void setNumber(string number)
    {
        this.number = number;
    }

    //获取灵魂阶数概率
    public string getHunrankper()
    {
        return hunrankper;
    }

    //设置灵魂阶数概率
    public void setHunrankper(string hunrankper)
    {
        this.hunrankper = hunrankper;
    }

    //获取灵魂等级概率
    public string getHunlvper()
    {
        return hunlvper;
    }

    //设置灵魂等级概率
    public void setHunlvper(string hunlvper)
    {
        this.hunlvper = hunlvper;
    }

    //获取图鉴概率
    public string getTujianper()
    {
        return tujianper;
    }

    //设置图鉴概率
    public void setTujianper(string tujianper)
    {
        this.tujianper = tujianper;
    }

    //获取道具1概率
    public string getItem1per()
    {
        return item1per;
    }

    //设置道具1概率
    public void setItem1per(string item1per)
    {
        this.item1per = item1per;
    }

    //获取道具2概率
    public string getItem2per()
    {
        return item2per;
    }

    //设置道具2概率
    public void setItem2per(string item2per)
    {
        this.item2per = item2per;
    }

    //获取道具3概率
    public string getItem3per()
    {
        return item3per;
    }

    //设置道具3概率
    public void setItem3per(string item3per)
    {
        this.item3per = item3per;
    }

    //获取道具4概率
    public string getItem4per()
    {
        return item4per;
    }

    //设置道具4概率
    public void setItem4per(string item4per)
    {
        this.item4per = item4per;
    }

    //获取道具5概率
    public string getItem5per()
    {
        return item5per;
    }

    //设置道具5概率
    public void setItem5per(string item5per)
    {
        this.item5per = item5per;
    }

    //获取角色金币概率
    public string getActorgold()
    {
        return actorgold;
    }

    //设置角色金币概率
    public void setActorgold(string actorgold)
    {
        this.actorgold = actorgold;
    }

    //获取角色绑定钻石概率
    public string getActorBonds()
    {
        return actorBonds;
    }

    //设置角色绑定钻石概率
    public void setActorBonds(string actorBonds)
    {
        this.actorBonds = actorBonds;
    }

    //获取角色钻石概率
    public string getActordiamond()
    {
        return actordiamond;
    }

    //设置角色钻石概率
    public void setActordiamond(string actordiamond)
    {
        this.actordiamond = actordiamond;
    }

    //数据填充
    public int getData(ISFSArray sfsa, int index)
    {
        // Reads fourteen slots: bagid as an int, then price, number, hunrankper, hunlvper,
        // tujianper, item1per to item5per, actorgold, actorBonds and actordiamond as UTF strings.
        // The order must match the server's layout, since a shifted slot makes the typed getters
        // read a value meant for another field. The return is the input index plus 14, so a row
        // starting at slot 1 hands slot 15 to the next row.
        setBagid(sfsa.GetInt(index++));
        setPrice(sfsa.GetUtfString(index++));
        setNumber(sfsa.GetUtfString(index++));
        setHunrankper(sfsa.GetUtfString(index++));
        setHunlvper(sfsa.GetUtfString(index++));
        setTujianper(sfsa.GetUtfString(index++));
        setItem1per(sfsa.GetUtfString(index++));
        setItem2per(sfsa.GetUtfString(index++));
        setItem3per(sfsa.GetUtfString(index++));
        setItem4per(sfsa.GetUtfString(index++));
        setItem5per(sfsa.GetUtfString(index++));
        setActorgold(sfsa.GetUtfString(index++));
        setActorBonds(sfsa.GetUtfString(index++));
        setActordiamond(sfsa.GetUtfString(index++));
        return index;
    }

    /// <summary>
    /// Builds a new list on each call, with eight entries at fixed positions: 0 to 4 are item1per
    /// to item5per, 5 is actorgold, 6 is actorBonds and 7 is actordiamond. price, number,
    /// hunrankper, hunlvper and tujianper are left out. ArrayList.Add accepts null, so unset
    /// strings still take their position and the count is always eight.
    /// </summary>
    public ArrayList getItemStrList()
    {
        ArrayList itemList = new ArrayList();

        itemList.Add(getItem1per());
        itemList.Add(getItem2per());
        itemList.Add(getItem3per());
        itemList.Add(getItem4per());
        itemList.Add(getItem5per());
        itemList.Add(getActorgold());
        itemList.Add(getActorBonds());
        itemList.Add(getActordiamond());

        return itemList;
    }
}

using Sfs2X.Entities.Data;

/// <summary>
/// One mystery shop (神秘商店) offer row: its id, the shop list it belongs to (market type), the
/// goods id sold, the price text and how many the whole server may buy.
/// </summary>
public class BlackMarket_Data
{
    private int ID;//编号
    private int market_Type;//商店类型
    private int item_ID;//物品编号
    private string price = string.Empty;//价格
    private int service_Purchase_Number;//全服限购数量

    public BlackMarket_Data()
    {
    }

    /// <summary>
    /// Reads ID, market_Type, item_ID, price, service_Purchase_Number; returns the next index.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        ID = sfsa.GetInt(index++);
        market_Type = sfsa.GetInt(index++);
        item_ID = sfsa.GetInt(index++);
        price = sfsa.GetUtfString(index++);
        service_Purchase_Number = sfsa.GetInt(index++);
        return index;
    }

    public int getID()
    {
        return ID;
    }

    public int getMarket_Type()
    {
        return market_Type;
    }

    public int getItem_ID()
    {
        return item_ID;
    }

    public string getPrice()
    {
        return price;
    }

    public int getService_Purchase_Number()
    {
        return service_Purchase_Number;
    }
}

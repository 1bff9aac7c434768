/*
 * Describes one trade listing: the item, the timing, the seller and the current bidder, and the
 * price fields. It serializes the listing as 18 items in one flat SFS array. SaveData appends the
 * items and GetData reads them back in exactly the same order. GetData returns the next index, so
 * the derived buy and sale records can call the base method first and then continue with their own
 * items. Everything else is plain get and set access to single fields.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using System;

public class SL_TradeInfo
{

    /// <summary>
    /// String fields start as String.Empty, so a listing made with the empty constructor carries
    /// empty strings, not null, into SaveData.
    /// </summary>
    private String TradeID = String.Empty;	// 挂单唯一标识
    private int ItemID;					// 道具ID
    private String ItemName = String.Empty;				// 道具名称
    private int ItemType;				// 道具类型
    private int ItemPart;				// 道具部件
    private int ItemRank;				// 道具品质
    private int ItemLevel;				// 道具等级
    private int CountOrLevel;			// 数量或者等级

    private int TradeTime;				// 发起时间
    private int TradeDuration;			// 交易周期(小时)

    private String SalePlayerID = String.Empty;		// 卖家ID
    private String SalePlayerName = String.Empty;			// 卖家名称
    private String BuyPlayerID = String.Empty;		// 竞拍者ID
    private String BuyPlayerName = String.Empty;			// 竞拍者名称

    private int TradeType;				// 交易类型，见TradeTypeDef定义
    private int OncePrice;				// 一口价
    private int AuctionPrice;			// 底价
    private int CurMaxAuctionPrice;		// 当前最高竞拍价

    /// <summary>
    /// Leaves every int at 0 and every string empty; fill it with GetData or the setters.
    /// </summary>
    public SL_TradeInfo()
    {

    }

    /// <summary>
    /// Full constructor: assigns all 18 fields as given, including the time and bidder fields that
    /// the shorter constructor leaves at their defaults.
    /// </summary>
    public SL_TradeInfo(String TradeID, int ItemID, String ItemName, int ItemType,
            int ItemPart, int ItemRank, int ItemLevel,
            int CountOrLevel, int TradeTime, int TradeDuration,
            String SalePlayerID, String SalePlayerName, String BuyPlayerID, String BuyPlayerName,
            int TradeType, int OncePrice, int AuctionPrice, int CurMaxAuctionPrice)
    {
        this.TradeID = TradeID;
        this.ItemID = ItemID;
        this.ItemName = ItemName;
        this.ItemType = ItemType;
        this.ItemPart = ItemPart;
        this.ItemRank = ItemRank;
        this.ItemLevel = ItemLevel;

        this.CountOrLevel = CountOrLevel;
        this.TradeTime = TradeTime;
        this.TradeDuration = TradeDuration;
        this.SalePlayerID = SalePlayerID;
        this.SalePlayerName = SalePlayerName;
        this.BuyPlayerID = BuyPlayerID;
        this.BuyPlayerName = BuyPlayerName;

        this.TradeType = TradeType;
        this.OncePrice = OncePrice;
        this.AuctionPrice = AuctionPrice;
        this.CurMaxAuctionPrice = CurMaxAuctionPrice;
    }

    /// <summary>
    /// Shorter form for a new listing: TradeTime stays 0 and both bidder fields stay empty. The
    /// current highest bid is seeded from AuctionPrice, so a listing with a base price of 500
    /// starts with a current highest bid of 500.
    /// </summary>
    public SL_TradeInfo(String TradeID, int ItemID, String ItemName, int ItemType,
            int ItemPart, int ItemRank, int ItemLevel,
            int CountOrLevel,  int TradeDuration,
            String SalePlayerID, String SalePlayerName,
            int TradeType, int OncePrice, int AuctionPrice, int CurMaxAuctionPrice)
    {
        this.TradeID = TradeID;
        this.ItemID = ItemID;
        this.ItemName = ItemName;
        this.ItemType = ItemType;
        this.ItemPart = ItemPart;
        this.ItemRank = ItemRank;
        this.ItemLevel = ItemLevel;

        this.CountOrLevel = CountOrLevel;
        this.TradeDuration = TradeDuration;
        this.SalePlayerID = SalePlayerID;
        this.SalePlayerName = SalePlayerName;

        this.TradeType = TradeType;
        this.OncePrice = OncePrice;
        this.AuctionPrice = AuctionPrice;
        this.CurMaxAuctionPrice = AuctionPrice;
    }

    /** 序列化为SFSArray对象 */
    public void SaveData(ISFSArray sfsa)
    {
        // This order is the wire layout. Moving or inserting an item breaks every reader,
        // including the derived classes that read their own items after position 18.
        sfsa.AddUtfString(TradeID);
        sfsa.AddInt(ItemID);
        sfsa.AddUtfString(ItemName);
        sfsa.AddInt(ItemType);
        sfsa.AddInt(ItemPart);
        sfsa.AddInt(ItemRank);
        sfsa.AddInt(ItemLevel);

        sfsa.AddInt(CountOrLevel);
        sfsa.AddInt(TradeTime);
        sfsa.AddInt(TradeDuration);

        // Seller and bidder strings are written even when empty, which keeps the item count fixed
        // at 18 so positions never depend on content.
        sfsa.AddUtfString(SalePlayerID);
        sfsa.AddUtfString(SalePlayerName);
        sfsa.AddUtfString(BuyPlayerID);
        sfsa.AddUtfString(BuyPlayerName);

        sfsa.AddInt(TradeType);
        sfsa.AddInt(OncePrice);
        sfsa.AddInt(AuctionPrice);
        sfsa.AddInt(CurMaxAuctionPrice);

    }

    /** 从SFSArray反序列化 */
    public int GetData(ISFSArray sfsa, int index)
    {
        // Reads in the order SaveData wrote, advancing index by one per item. Starting at i it
        // returns i + 18, which is where a derived class's own items begin.
        TradeID = sfsa.GetUtfString(index++);
        ItemID = sfsa.GetInt(index++);
        ItemName = sfsa.GetUtfString(index++);
        ItemType = sfsa.GetInt(index++);
        ItemPart = sfsa.GetInt(index++);
        ItemRank = sfsa.GetInt(index++);
        ItemLevel = sfsa.GetInt(index++);

        CountOrLevel = sfsa.GetInt(index++);
        TradeTime = sfsa.GetInt(index++);
        TradeDuration = sfsa.GetInt(index++);

        SalePlayerID = sfsa.GetUtfString(index++);
        SalePlayerName = sfsa.GetUtfString(index++);
        BuyPlayerID = sfsa.GetUtfString(index++);
        BuyPlayerName = sfsa.GetUtfString(index++);

        TradeType = sfsa.GetInt(index++);
        OncePrice = sfsa.GetInt(index++);
        AuctionPrice = sfsa.GetInt(index++);
        CurMaxAuctionPrice = sfsa.GetInt(index++);

        return index;
    }


    /// <summary>
    /// Each accessor below reads or writes one field with no validation; the copying constructors
    /// in the derived records go through them.
    /// </summary>
    public String getTradeID()
    {
        return TradeID;
    }

    public void setTradeID(String tradeID)
    {
        TradeID = tradeID;
    }

    public int getItemID()
    {
        return ItemID;
    }

    public void setItemID(int itemID)
    {
        ItemID = itemID;
    }

    public String getItemName()
    {
        return ItemName;
    }

    public void setItemName(String itemName)
    {
        ItemName = itemName;
    }

    public int getItemType()
    {
        return ItemType;
    }

    public void setItemType(int itemType)
    {
        ItemType = itemType;
    }

    public int getItemPart()
    {
        return ItemPart;
    }

    public void setItemPart(int itemPart)
    {
        ItemPart = itemPart;
    }

    public int getItemRank()
    {
        return ItemRank;
    }

    public void setItemRank(int itemRank)
    {
        ItemRank = itemRank;
    }

    public int getItemLevel()
    {
        return ItemLevel;
    }

    public void setItemLevel(int itemLevel)
    {
        ItemLevel = itemLevel;
    }

    public int getCountOrLevel()
    {
        return CountOrLevel;
    }

    public void setCountOrLevel(int countOrLevel)
    {
        CountOrLevel = countOrLevel;
    }

    public int getTradeTime()
    {
        return TradeTime;
    }

    public void setTradeTime(int tradeTime)
    {
        TradeTime = tradeTime;
    }

    public int getTradeDuration()
    {
        return TradeDuration;
    }

    public void setTradeDuration(int tradeDuration)
    {
        TradeDuration = tradeDuration;
    }

    public String getSalePlayerID()
    {
        return SalePlayerID;
    }

    public void setSalePlayerID(String salePlayerID)
    {
        SalePlayerID = salePlayerID;
    }

    public String getSalePlayerName()
    {
        return SalePlayerName;
    }

    public void setSalePlayerName(String salePlayerName)
    {
        SalePlayerName = salePlayerName;
    }

    public String getBuyPlayerID()
    {
        return BuyPlayerID;
    }

    public void setBuyPlayerID(String buyPlayerID)
    {
        BuyPlayerID = buyPlayerID;
    }

    public String getBuyPlayerName()
    {
        return BuyPlayerName;
    }

    public void setBuyPlayerName(String buyPlayerName)
    {
        BuyPlayerName = buyPlayerName;
    }

    public int getTradeType()
    {
        return TradeType;
    }

    public void setTradeType(int tradeType)
    {
        TradeType = tradeType;
    }

    public int getOncePrice()
    {
        return OncePrice;
    }

    public void setOncePrice(int oncePrice)
    {
        OncePrice = oncePrice;
    }

    public int getAuctionPrice()
    {
        return AuctionPrice;
    }

    public void setAuctionPrice(int auctionPrice)
    {
        AuctionPrice = auctionPrice;
    }

    public int getCurMaxAuctionPrice()
    {
        return CurMaxAuctionPrice;
    }

    public void setCurMaxAuctionPrice(int curMaxAuctionPrice)
    {
        CurMaxAuctionPrice = curMaxAuctionPrice;
    }
}

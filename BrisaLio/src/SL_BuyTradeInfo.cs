/*
 * Extends a trade listing with a buy-order state and the ID of the listing it currently points at.
 * Both are serialized after the base fields in one flat SFS array. The copying constructor turns
 * an existing SL_TradeInfo into this record. SaveData and GetData must stay mirror images, writing
 * and reading the same items in the same order.
 */
using UnityEngine;
using System;
using Sfs2X.Entities.Data;

public class SL_BuyTradeInfo : SL_TradeInfo
{
    private int m_nTradeState;// 0表示求购中，1表示已成功求购到，2表示已过期
    private String m_strLastAuctionPropID = String.Empty; // 挂单ID，指向当前最高

    public SL_BuyTradeInfo()
    {

    }

    /// <summary>
    /// Copies every base field through the accessors, then sets the last-listing ID to ti's own
    /// TradeID, so a new record points at the listing it was built from.
    /// </summary>
    public SL_BuyTradeInfo(SL_TradeInfo ti, int tradestate)
    {
        setTradeID(ti.getTradeID());
        setItemID(ti.getItemID());
        setItemName(ti.getItemName());
        setItemType(ti.getItemType());
        setItemPart(ti.getItemPart());
        setItemRank(ti.getItemRank());
        setItemLevel(ti.getItemLevel());
        setCountOrLevel(ti.getCountOrLevel());
        setTradeTime(ti.getTradeTime());
        setTradeDuration(ti.getTradeDuration());
        setSalePlayerID(ti.getSalePlayerID());
        setSalePlayerName(ti.getSalePlayerName());
        setBuyPlayerID(ti.getBuyPlayerID());
        setBuyPlayerName(ti.getBuyPlayerName());
        setTradeType(ti.getTradeType());
        setOncePrice(ti.getOncePrice());
        setAuctionPrice(ti.getAuctionPrice());
        setCurMaxAuctionPrice(ti.getCurMaxAuctionPrice());


        m_nTradeState = tradestate;

        m_strLastAuctionPropID = ti.getTradeID();
    }

    /// <summary>
    /// Declared with new rather than override, so a call through an SL_TradeInfo-typed reference
    /// runs only the base version and leaves out these two items.
    /// </summary>
    public new void SaveData(ISFSArray sfsa)
    {
        base.SaveData(sfsa);

        sfsa.AddInt(m_nTradeState);
        sfsa.AddUtfString(m_strLastAuctionPropID);

    }

    /// <summary>
    /// Reads the 18 base items first, then the state and the ID; starting at index 0 it returns 20,
    /// the index just past this record.
    /// </summary>
    public new int GetData(ISFSArray sfsa, int index)
    {
        index = base.GetData(sfsa, index);

        m_nTradeState = sfsa.GetInt(index++);
        m_strLastAuctionPropID = sfsa.GetUtfString(index++);

        return index;
    }

    public int getM_nTradeState()
    {
        return m_nTradeState;
    }

    public void setM_nTradeState(int m_nTradeState)
    {
        this.m_nTradeState = m_nTradeState;
    }

    public String getM_strLastAuctionPropID()
    {
        return m_strLastAuctionPropID;
    }

    public void setM_strLastAuctionPropID(String m_strLastAuctionPropID)
    {
        this.m_strLastAuctionPropID = m_strLastAuctionPropID;
    }

}

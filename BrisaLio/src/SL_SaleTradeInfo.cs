/*
 * Extends a trade listing with a seller's deposit, fee and processing state, appending those three
 * ints after the base fields when serialized into an SFS array. The copying constructor takes the
 * listing fields from an existing SL_TradeInfo and the three extras as arguments. SaveData and
 * GetData must write and read in the same order, or every later item in the array shifts.
 */
using UnityEngine;

using Sfs2X.Entities.Data;


public class SL_SaleTradeInfo : SL_TradeInfo
{
    private int m_nDeposit;		// 挂单押金
    private int m_nPoundage;        // 手续费
    private int m_nTradeState;		// 0表示成功挂单并还不处理，1表示处理完成

    public SL_SaleTradeInfo()
    {

    }

    /// <summary>
    /// Copies each base field from ti through the accessors. ti itself is not kept, so later int
    /// changes on ti do not reach this record.
    /// </summary>
    public SL_SaleTradeInfo(SL_TradeInfo ti, int deposit, int poundage, 
        int tradestate)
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

        m_nDeposit = deposit;
        m_nPoundage = poundage;
        m_nTradeState = tradestate;

    }

    /// <summary>
    /// Hides the base method with new, so it runs only when called through an
    /// SL_SaleTradeInfo-typed reference; otherwise the three extra ints are not written.
    /// </summary>
    public new void SaveData(ISFSArray sfsa)
    {
        base.SaveData(sfsa);

        sfsa.AddInt(m_nDeposit);
        sfsa.AddInt(m_nPoundage);
        sfsa.AddInt(m_nTradeState);
    }

    /// <summary>
    /// Consumes the 18 base items plus 3 ints, so starting from index 0 it returns 21.
    /// </summary>
    public new int GetData(ISFSArray sfsa, int index)
    {
        index = base.GetData(sfsa, index);

        m_nDeposit = sfsa.GetInt(index++);
        m_nPoundage = sfsa.GetInt(index++);
        m_nTradeState = sfsa.GetInt(index++);

        return index;
    }

    public int getM_nDeposit()
    {
        return m_nDeposit;
    }

    public void setM_nDeposit(int m_nDeposit)
    {
        this.m_nDeposit = m_nDeposit;
    }

    public int getM_nPoundage()
    {
        return m_nPoundage;
    }

    public void setM_nPoundage(int m_nPoundage)
    {
        this.m_nPoundage = m_nPoundage;
    }


    public int getM_nTradeState()
    {
        return m_nTradeState;
    }

    public void setM_nTradeState(int m_nTradeState)
    {
        this.m_nTradeState = m_nTradeState;
    }


}

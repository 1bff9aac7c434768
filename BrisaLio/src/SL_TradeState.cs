/// <summary>
/// Trade-line listing states: 1 and 3 are on sale, 2 sold, -1 and -2 over (SL_UITradeLine_MyTradeManager). A fulfilled buy order is not fixed: next number.
/// </summary>
public enum SL_TradeState
{
    SL_TS_SALE = 1,
    SL_TS_WAITTING_FOR_SALE = 3,
    SL_TS_BROUGHTOUT = 2,
    SL_TS_EXPIRE = -1,
    SL_TS_OVERDUE = -2,
    SL_TS_PURCHASE = 4,
}

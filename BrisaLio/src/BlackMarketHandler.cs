/// <summary>
/// The "method" names of the 黑市 (BlackMarketHandler) server replies, as ServerSendList.LuandouBlackMarketTianjiQiandaoLianqige.cs dispatches them.
/// </summary>
public class BlackMarketHandler
{
    public enum BLACKMARKET
    {
        enterMainCity,
        getBlackMarket,
        buySelf,
        buyServer,
        manualRefresh,
        autoRefresh,
    }
}

/// <summary>
/// The "method" names of the 黑市 (BlackMarketHandler) server replies, as ServerSendList.9.cs dispatches them.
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

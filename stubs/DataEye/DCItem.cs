// Stand-in for the DataEye analytics SDK (DCItem, DCCoin, as LogSender.cs calls them): a service that
// records nothing and sends nothing.

public class DCItem
{
    public static void buy(string itemId, string itemType, int itemCount, long virtualCurrency, string currencyType, string consumePoint)
    {
    }

    public static void get(string itemId, string itemType, int itemCount, string reason)
    {
    }

    public static void consume(string itemId, string itemType, int itemCount, string reason)
    {
    }
}

public class DCCoin
{
    public static void gain(string id, string coinType, long gain, long left)
    {
    }
}

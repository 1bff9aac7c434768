/// <summary>
/// The "method" names of the 天机奖励 (TianjiSFSHandler) server replies, as ServerSendList.LuandouBlackMarketTianjiQiandaoLianqige.cs dispatches them.
/// </summary>
public class TianjiSFSHandler
{
    public enum TIANJIREWARD
    {
        getTimeLeft,
    }
}

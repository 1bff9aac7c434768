/// <summary>
/// The "method" names of the 签到 (QiandaoSFSHandler) server replies, as ServerSendList.LuandouBlackMarketTianjiQiandaoLianqige.cs dispatches them.
/// </summary>
public class QiandaoSFSHandler
{
    public enum QIANDAO
    {
        getQiandaoInfo,
        saveQiandao,
        reward,
    }
}

/// <summary>
/// The "method" names of the 乱斗 (LuandouSFSHandler) server replies, as ServerSendList.LuandouBlackMarketTianjiQiandaoLianqige.cs dispatches them.
/// </summary>
public class LuandouSFSHandler
{
    public enum LUANDOU
    {
        getLuandou,
        getLuandouTiaoZhanNum,
        saveLuandou,
        refreshLuandou,
        removeLuandouFuchou,
    }
}

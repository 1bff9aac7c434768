/// <summary>
/// The "method" names of the 炼器阁 (LianqigeSFSHandler) server replies, as ServerSendList.LuandouBlackMarketTianjiQiandaoLianqige.cs dispatches them.
/// </summary>
public class LianqigeSFSHandler
{
    public enum LIANQIGE
    {
        getLianqigeData,
        getMyRoom,
        getLianqiRoomList,
        refreshRoom,
        occupyRoom,
        inviteGuard,
        lianqigeGuardRecord,
        guardVictoryBonus,
        getGrabRoom,
        refreshGrapRoom,
        startGrap,
        updateGrapResult,
        grabBack,
        rewardPulseWhenFinish,
    }
}

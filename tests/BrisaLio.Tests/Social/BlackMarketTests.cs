using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>Job 41 BLACKMARKET: NetworkManager blackmarket requests (ext blackmarket) and HandleBlackMarket.</summary>
    [Collection("UnityEngine")]
    public class BlackMarketTests : SocialHost
    {
        // The server-wide stock record and the player's own record (one ware) as their getData read them.
        static SFSObject Stock(int stockTime, int openPanelTime)
        {
            return Obj("result", 1, "method", "enterMainCity", "serdata", Arr(1, 0, 5, stockTime, 0),
                "selfData", Arr(Me, 0, Arr(1, 11, 2, 0, "1;30"), 0, 0, 0, openPanelTime));
        }

        [Fact]
        public void TheShopButtonShowsOnlyForStockNewerThanThePlayersLastLook()
        {
            BootMainZone();
            NetworkManager.getInstants().initBlackMarketWhenEnterMainCity();
            Assert.Equal("enterMainCity", Sent("blackmarket").Params.GetUtfString("method"));

            Reply("blackmarket", "blackmarket", Stock(200, 100));
            Assert.True(Z_Hall_SBBtns.isShowHeiShiBtn);
            Assert.Equal(11, BlackMarketSelf.getInstance().getGoodsInfoList()[0].getId());

            Push(Main, "blackmarket", Stock(200, 300));
            Assert.False(Z_Hall_SBBtns.isShowHeiShiBtn);
        }

        [Fact]
        public void APurchaseTakesTheServersBalancesAndARefusedOneNone()
        {
            BootMainZone();
            Z_Player_basicInfo info = Z_Player_Manager.getInstants().getPlayeInfo();
            info.setActorgold(500);
            info.setActordiamond(80);
            NetworkManager.getInstants().buyBlackMarketSelf(11, false);
            Assert.Equal(11, Sent("blackmarket").Params.GetInt("id"));

            Reply("blackmarket", "blackmarket", Obj("result", 0, "method", "buySelf", "actorDiamond", 0, "actorGold", 0));
            Assert.Equal(500, info.getActorgold());
            Assert.Equal(80, info.getActordiamond());

            Push(Main, "blackmarket", Obj("result", 1, "method", "buySelf", "addNum", 1, "actorDiamond", 50, "actorGold", 400, "boughtNum", 3));
            Assert.Equal(400, info.getActorgold());
            Assert.Equal(50, info.getActordiamond());
            Assert.Equal(3, BlackMarketSelf.getInstance().getBoughtNum());
        }
    }
}

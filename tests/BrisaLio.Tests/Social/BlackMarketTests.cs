using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>Job 41 BLACKMARKET: the hall's black-market button (shown for stock newer than the player's last look), the
    /// special mall (C_SpecialMallManager) with its goods (C_SpecialPack) and purchase confirm; blackmarket table, ext
    /// blackmarket (enterMainCity, getBlackMarket, buySelf).</summary>
    [Collection("UnityEngine")]
    public class BlackMarketTests : SocialHost
    {
        // The server-wide offer and the player's own stock as getData reads them: goods 11 (2 gold for 10 diamonds) and
        // 12 (5 experience for 100 gold each); the stock time against the player's last look.
        static SFSObject Stock(string method, int stockTime, int openPanelTime)
        {
            return Obj("result", 1, "method", method, "serdata", Arr(13, 2, 20, stockTime, 1), "leftSecond", 3600,
                "selfData", Arr(Me, 0, Arr(2, 11, 2, 0, "2;10", 12, 5, 0, "1;100"), 0, 0, 0, openPanelTime));
        }

        [Fact]
        public void NewStockShowsTheButtonItsGoodsAreBoughtWithTheServersBalancesAndGoldTooShortIsRefused()
        {
            City(d =>
            {
                d.AddRow("blackmarket", 11, 1, 1, "2;10", 0);
                d.AddRow("blackmarket", 12, 1, 3, "1;100", 0);
                d.AddRow("blackmarket", 13, 2, 1, "2;50", 20);
                d.SetReply("blackmarket", "method=enterMainCity", Stock("enterMainCity", 200, 100));
                // The black market is the first hall function.
                PlayerData(d, Diamonds, 30, Gold, 400, OpenIcon, "1" + string.Concat(Enumerable.Repeat(",0", 57)));
            });
            Transform button = Hall.sb_btns.sb_btns[1];
            Assert.True(RunUntil(() => button.gameObject.activeSelf, 100));
            Click(button, "");
            Reply("blackmarket", "blackmarket", Stock("getBlackMarket", 200, 200), "getBlackMarket");
            Reply("blackmarket", "blackmarket", Obj("result", 1, "method", "openPanel"), "openPanel");
            C_SpecialMallManager mall = C_SpecialMallManager.getInstance();
            Assert.Equal("10", mall.m_specialpacks[0].m_cost.text);
            Assert.Equal("[ff0000]500", mall.m_specialpacks[1].m_cost.text);

            Click(mall.m_specialpacks[0], "buyBtn");
            Click(mall, "m_goumai/okBtn");
            Assert.Equal(11, Sent("blackmarket", "buySelf").Params.GetInt("id"));
            Reply("blackmarket", "blackmarket", Obj("result", 1, "method", "buySelf", "addNum", 2, "buyGold", 2,
                "actorDiamond", 20, "actorGold", 402, "boughtNum", 1), "buySelf");
            Assert.Equal(20, Info.getActordiamond());
            Assert.Equal(402, Info.getActorgold());
            Assert.Equal(1, BlackMarketSelf.getInstance().getBoughtNum());

            // 500 gold for the experience is more than the player holds.
            int requests = Server.Requests.Count;
            Click(mall.m_specialpacks[1], "buyBtn");
            Assert.Equal("Not enough gold", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.DoesNotContain(Server.Requests.Skip(requests), r => r.Command == "blackmarket");
        }
    }
}

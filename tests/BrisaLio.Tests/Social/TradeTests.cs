using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>Job 44 TRADE: the hall's trading-house button (Hall_Func_Btn13, SL_UITradeLineManager), its listings
    /// (SL_UITradeLine_GoodsTradeInfoManager), a buy-now purchase through the trade tips and a bid through the auction
    /// window (SL_UITradeLine_JingPaiManager); ext PlayerTradeLine answered by the stand-in with the test's listings.</summary>
    [Collection("UnityEngine")]
    public class TradeTests : SocialHost
    {
        // A listing as SL_TradeInfo.GetData reads it: id, item, name, type, part, rank, level, count, listed at, lasting,
        // seller, buyer, trade type (1 buy-now, 2 auction, 3 both), buy-now price, start price, top bid.
        static object[] Listing(string id, int item, string name, int tradeType, int once, int top)
        {
            return new object[] { id, item, name, 2, 0, 1, 1, 5, 0, 3600, "u200", "Mia", "", "", tradeType, once, top, top };
        }

        static readonly object[][] Listings = { Listing("t1", 200001, "Herb", 1, 300, 0), Listing("t2", 200002, "Ore", 2, 0, 200),
            Listing("t3", 200001, "Herb", 1, 5000, 0) };

        // The trading house as the server answers it: the listings found, no own trades, and each purchase confirmed
        // (or, refusing, each refused).
        void TradingHouse(SfsStandInServer server, bool refuse)
        {
            server.SetExtensionHandler("PlayerTradeLine", r =>
            {
                string method = r.Params.GetUtfString("Method");
                SFSObject reply = Obj("Method", method, "bSuccess", !(refuse && method == "BuyItem"), "sendMessageID", r.Params.GetInt("sendMessageID"));
                if (method == "FindTradeInfo")
                {
                    reply.PutSFSArray("findtradeinfo", Arr(new object[] { Listings.Length }.Concat(Listings.SelectMany(l => l)).ToArray()));
                    reply.PutInt("currentpage", 1);
                    reply.PutInt("totalpage", 1);
                    reply.PutInt("currenttime", 100);
                }
                else if (method == "FindOwnTradeInfo") reply.PutSFSArray("owntradeinfo", Arr(10, 0, 0));
                else if (method == "BuyItem")
                {
                    ISFSObject data = r.Params.GetSFSObject("Data");
                    foreach (string k in new[] { "tradetype", "auctionprice" }) reply.PutInt(k, data.GetInt(k));
                    reply.PutSFSArray("buyiteminfo", data.GetSFSArray("buyiteminfo"));
                    reply.PutInt("onceprice", data.GetSFSArray("buyiteminfo").GetInt(15));
                }
                r.Session.SendExtensionResponse("PlayerTradeLine", reply);
            });
        }

        /// <summary>Waits for the listings of the n-th search (a purchase searches again).</summary>
        void Listed(Transform goods, int searches)
        {
            Assert.True(RunUntil(() => Server.Requests.Count(r => r.Command == "PlayerTradeLine" && r.Params.GetUtfString("Method") == "FindTradeInfo") == searches, 50));
            RunUntil(() => false, 5);
            Assert.True(RunUntil(() => goods.Find("m_tranTables/t3") != null, 50));
        }

        /// <summary>The trading house opened from the hall (its function open, 1000 gold) and its listings shown.</summary>
        Transform OpenTradingHouse(bool refuse = false)
        {
            City(d =>
            {
                foreach (int id in new[] { 200001, 200002 })
                    d.AddRow("item", id, "Item " + id, "", "Atlas_items_1;icon_" + id, 1, 0, 0, 0, 0, 0, 0, 0, "", 99, 1, 0, "", 1, "", 1, "", "");
                PlayerData(d, Gold, 1000);
                // The trading house (func 13) opens at level 1 (C_Player_GuideFunctionInfo: id, level;1, func, name, ...).
                d.SetTable("func", Arr(1, 1, "1;1", 13, "Trading house", "", 1, "0"));
                TradingHouse(Server, refuse);
            });
            Assert.True(RunUntil(() => Hall.UpTableGo.transform.Find("Hall_Func_Btn13") != null, 300));
            Click(Hall.UpTableGo.transform, "Hall_Func_Btn13");
            Transform goods = Hall.ComMainBg_tran.Find("TradeLine/m_objGoodsList/m_objTradeInfo");
            // The panel asks once as it opens and its search asks again.
            Listed(goods, 2);
            return goods;
        }

        [Fact]
        public void TheTradingHouseListsGoodsBuysOneOutrightBidsOnAnotherAndRefusesOneTooDear()
        {
            Transform goods = OpenTradingHouse();
            Assert.Equal("Mia", goods.Find("m_tranTables/t1").GetComponent<SL_UITradeLine_TradeInfoGoodsItem>().m_labelSalerName.text);

            // Buy-now: the trade tips ask first; the gold goes with the server's confirmation.
            Click(goods, "m_tranTables/t1");
            Click(goods, "oncePriceBtn");
            Click(goods, "m_tranTradeTips/m_objSure");
            Assert.True(RunUntil(() => Info.getActorgold() == 700, 20));
            Listed(goods, 3);

            // A bid: the auction window proposes 5% over the top bid.
            Click(goods, "m_tranTables/t2");
            Click(goods, "auctionPriceBtn");
            Assert.Equal("210", goods.Find("m_objJingPai").GetComponent<SL_UITradeLine_JingPaiManager>().m_inputAuctionPrice.text);
            Click(goods, "m_objJingPai/auctionBtn");
            Assert.True(RunUntil(() => Info.getActorgold() == 490, 20));
            Listed(goods, 4);
            Assert.Equal(210, Z_Player_Manager.getInstants().getPlayerTradeInfoManager().GetPlayerBuyTradeInfoByTradeID("t2").getCurMaxAuctionPrice());

            // 5000 gold is more than the player holds: the purchase is refused before it goes out.
            int requests = Server.Requests.Count;
            Click(goods, "m_tranTables/t3");
            Click(goods, "oncePriceBtn");
            Click(goods, "m_tranTradeTips/m_objSure");
            Assert.Equal("Not enough gold", Z_Tip_Manager.getInstants().ShowTipLabelText);
            Assert.DoesNotContain(Server.Requests.Skip(requests), r => r.Command == "PlayerTradeLine" && r.Params.GetUtfString("Method") == "BuyItem");
        }

        [Fact]
        public void ARefusedBidTakesNoGoldAndRecordsNoBid()
        {
            Transform goods = OpenTradingHouse(refuse: true);
            Click(goods, "m_tranTables/t2");
            Click(goods, "auctionPriceBtn");
            Click(goods, "m_objJingPai/auctionBtn");
            Assert.True(RunUntil(() => Server.Requests.Any(r => r.Command == "PlayerTradeLine" && r.Params.GetUtfString("Method") == "BuyItem"), 20));
            Assert.Equal(2, Server.Requests.Last(r => r.Command == "PlayerTradeLine" && r.Params.GetUtfString("Method") == "BuyItem")
                .Params.GetSFSObject("Data").GetInt("tradetype"));
            RunUntil(() => false, 10);
            Assert.Equal(1000, Info.getActorgold());
            Assert.Null(Z_Player_Manager.getInstants().getPlayerTradeInfoManager().GetPlayerBuyTradeInfoByTradeID("t2"));
        }
    }
}

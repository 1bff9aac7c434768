using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>Job 44 TRADE: SL_Player_TradeInfoManager (ext PlayerTradeLine) bids and their replies (RecvServerCallBack).</summary>
    [Collection("UnityEngine")]
    public class TradeTests : SocialHost
    {
        SL_Player_TradeInfoManager trade;

        // A listing as SL_TradeInfo.GetData reads it (auction, once price 900, start price 200).
        static SL_TradeInfo Listing(string id)
        {
            SL_TradeInfo ti = new SL_TradeInfo();
            ti.GetData(Arr(id, 310001, "Sword", 2, 1, 3, 20, 1, 0, 3600, "u200", "Lio", "", "", 2, 900, 200, 200), 0);
            return ti;
        }

        void Bid(int price, bool success)
        {
            trade.BuyItem(Listing("t9"), 2, price);
            ISFSObject data = Sent("PlayerTradeLine").Params.GetSFSObject("Data");
            Assert.Equal(price, data.GetInt("auctionprice"));
            Reply("PlayerTradeLine", "PlayerTradeLine", Obj("Method", "BuyItem", "bSuccess", success,
                "buyiteminfo", data.GetSFSArray("buyiteminfo"), "tradetype", 2, "auctionprice", price));
        }

        Z_Player_basicInfo Start()
        {
            BootMainZone();
            trade = Z_Player_Manager.getInstants().getPlayerTradeInfoManager();
            Z_Player_basicInfo info = Z_Player_Manager.getInstants().getPlayeInfo();
            info.setActorgold(1000);
            return info;
        }

        [Fact]
        public void AConfirmedBidTakesItsGoldAndARaisedBidKeepsOneEntry()
        {
            Z_Player_basicInfo info = Start();
            Bid(300, true);
            Assert.Equal(700, info.getActorgold());
            SL_BuyTradeInfo bid = trade.GetPlayerBuyTradeInfoByTradeID("t9");
            Assert.Equal(2, bid.getM_nTradeState());
            Assert.Equal(Me, bid.getBuyPlayerID());

            Bid(350, true);
            Assert.Single(trade.m_listBuyTradeInfo);
            Assert.Equal(350, trade.GetPlayerBuyTradeInfoByTradeID("t9").getCurMaxAuctionPrice());
        }

        [Fact]
        public void ARefusedBidTakesNoGoldAndRecordsNoBid()
        {
            Z_Player_basicInfo info = Start();
            Bid(300, false);
            Assert.Equal(1000, info.getActorgold());
            Assert.Null(trade.GetPlayerBuyTradeInfoByTradeID("t9"));
        }
    }
}

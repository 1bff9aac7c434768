using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 42 PAY: a recharge is credited only on the server's verification; the SDK answers unpaid.</summary>
    [Collection("UnityEngine")]
    public class PayTests : NetHost
    {
        const string Channel = "hr_android";

        Z_Player_Manager SignedIn(string uid)
        {
            JoinMainZone(uid);
            PlayerDevID.getInstants().channelID = Channel;
            SFSArray store = new SFSArray();
            store.AddInt(1);
            store.AddInt(1); store.AddInt(60); store.AddUtfString("60"); store.AddUtfString("d"); store.AddFloat(6f);
            store.AddUtfString(""); store.AddUtfString(Channel); store.AddUtfString("p60"); store.AddUtfString("diamond");
            DemonStore_Data_Control.getInstance().getData(store, 0);
            return Player(uid, 100);
        }

        [Fact]
        public void ABuyThroughTheStoreIsNotCreditedWhenTheSdkAnswersUnpaid()
        {
            Z_Player_Manager player = SignedIn("u4201");
            LocalApi.getInstants().setCurrentBuyInfo("p60");

            LocalApi.buyIapFromStore(1);
            ReceivedRequest order = Sent("verfiyBuyIapStore", "requestOrderID");
            Assert.NotNull(order);
            Assert.StartsWith("p60;", order.Params.GetUtfString("orderInfo"));

            SFSObject reply = ReplyTo(order, "requestOrderID");
            reply.PutUtfString("orderinfo", order.Params.GetUtfString("orderInfo") + ";cp1");
            reply.PutUtfString("roleInfo", order.Params.GetUtfString("roleInfo"));
            Server.Sessions.Last().SendExtensionResponse("verfiyBuyIapStore", reply);
            RunUntil(() => false, 5);

            // QuickSDK answered onPayFailed to EventHandle, which dropped the purchase in progress.
            Assert.Equal(string.Empty, LocalApi.getInstants().currentBuyInfo);
            Assert.Equal(100, player.getPlayeInfo().getActordiamond());
            Assert.Null(Last("verfiyBuyIapStore", "VerifyIAP"));
        }

        [Fact]
        public void AStoreReceiptWaitsForTheServerAndAnUnverifiedOneCreditsNothing()
        {
            Z_Player_Manager player = SignedIn("u4202");
            LocalApi.getInstants().callBackFromAppStore("didCompleteTransaction;p60;receipt1");
            ReceivedRequest verify = Sent("verfiyBuyIapStore", "VerifyIAP");
            Assert.Equal("receipt1", verify.Params.GetUtfString("recipt"));
            Assert.Equal("offical", verify.Params.GetUtfString("mode"));
            Assert.True(EventHandle.instance.oAODic.ContainsKey("receipt1"));
            Assert.Equal(100, player.getPlayeInfo().getActordiamond());

            SFSObject reply = ReplyTo(verify, "VerifyIAP");
            reply.PutInt("reslut", 0);
            reply.PutUtfString("storeID", "p60");
            reply.PutUtfString("order_id", "receipt1");
            Server.Sessions.Last().SendExtensionResponse("verfiyBuyIapStore", reply);
            RunUntil(() => false, 5);

            Assert.Equal(100, player.getPlayeInfo().getActordiamond());
            Assert.True(EventHandle.instance.oAODic.ContainsKey("receipt1"));
        }
    }
}

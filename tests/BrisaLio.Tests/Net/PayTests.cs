using System.Linq;
using BrisaLio.Tests.Social;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 42 PAY: the recharge panel (G_BuyDiamondComponent) reached from a stamina purchase the player cannot
    /// pay, a pack's buy button and its confirm (LocalApi.buyIapFromStore, ext verfiyBuyIapStore requestOrderID, QuickSDK.pay).
    /// The billing stand-in answers unpaid; a paid report is the test's own call, and diamonds come only with the
    /// server's verification (VerifyIAP).</summary>
    [Collection("UnityEngine")]
    public class PayTests : SocialHost
    {
        ReceivedRequest Order(string method)
        {
            return Sent("verfiyBuyIapStore", method);
        }

        [Fact]
        public void APackIsCreditedOnlyOnTheServersVerificationOfAPaidOrder()
        {
            City(d =>
            {
                // The player's channel (debug) sells two diamond packs.
                d.AddRow("demonstore", 1, 60, "60 diamonds", "small", 6f, "", "debug", "p60", "diamond");
                d.AddRow("demonstore", 2, 300, "300 diamonds", "big", 30f, "", "debug", "p300", "diamond");
                TableData(d, "actor_info", MaxPower, 120);
                Settings(d, ActivityBuyLimit, 5, ActivityPrice, 60, ActivityNumForBuy, 20);
                PlayerData(d, Power, 10f);
            });
            // Too few diamonds for stamina: the recharge panel opens on its first-recharge offer; the player asks not to be
            // reminded of it and opens the panel again.
            Click(Hall.transform, "XingDongLiBtn");
            Click(G_BuyActivityHandler.getInstance(), "buyBtn");
            G_BuyDiamondComponent recharge = G_PanelRoot.instance.promptRoot.GetComponentInChildren<G_BuyDiamondComponent>();
            Assert.True(recharge.sore_tuiguang.gameObject.activeSelf);
            Click(recharge, "sore_tuiguang/noRemindBtn");
            Click(recharge, "backBtn");
            Click(Hall.transform, "XingDongLiBtn");
            Click(G_BuyActivityHandler.getInstance(), "buyBtn");
            recharge = G_PanelRoot.instance.promptRoot.GetComponentInChildren<G_BuyDiamondComponent>();
            G_DiamondItem[] packs = recharge.dragPanel.GetComponentsInChildren<G_DiamondItem>();
            Assert.Equal(new[] { "60 diamonds", "300 diamonds" }, packs.Select(p => p.name_label.text).ToArray());

            Click(packs[0], "");
            Click(G_PanelRoot.instance.promptRoot, "StoreBuyPanel/okBtn");
            ReceivedRequest order = Order("requestOrderID");
            Assert.StartsWith("p60;", order.Params.GetUtfString("orderInfo"));
            SFSObject reply = Obj("method", "requestOrderID", "orderinfo", order.Params.GetUtfString("orderInfo") + ";cp1",
                "roleInfo", order.Params.GetUtfString("roleInfo"), "sendMessageID", order.Params.GetInt("sendMessageID"));
            Push(order.Session, "verfiyBuyIapStore", reply);
            // QuickSDK answered unpaid: nothing is credited and the purchase in progress is dropped.
            Assert.Equal(string.Empty, LocalApi.getInstants().currentBuyInfo);
            Assert.Equal(0, Info.getActordiamond());

            // The channel reports the order paid; the diamonds come with the server's verification, doubled as a first
            // recharge.
            quicksdk.QuickSDK.getInstance().testOnlyReportPaid(new quicksdk.OrderInfo { cpOrderID = "cp1", goodsID = "p60" }, "q1");
            Assert.Equal(0, Info.getActordiamond());
            Push(order.Session, "verfiyBuyIapStore", Obj("method", "VerifyIAP", "reslut", 1, "storeID", "p60", "order_id", "q1"));
            Assert.Equal(120, Info.getActordiamond());
            Assert.Equal(1, Info.getPayTimes());
        }

        [Fact]
        public void AStoreReceiptWaitsForTheServerAndAnUnverifiedOneCreditsNothing()
        {
            City(d => d.AddRow("demonstore", 1, 60, "60 diamonds", "small", 6f, "", "debug", "p60", "diamond"));
            // The store's native layer reports a finished purchase to the Platform object.
            LocalApi.getInstants().gameObject.SendMessage("callBackFromAppStore", "didCompleteTransaction;p60;receipt1");
            ReceivedRequest verify = Order("VerifyIAP");
            Assert.Equal("receipt1", verify.Params.GetUtfString("recipt"));
            Assert.True(EventHandle.instance.oAODic.ContainsKey("receipt1"));

            Push(verify.Session, "verfiyBuyIapStore", Obj("method", "VerifyIAP", "reslut", 0, "storeID", "p60", "order_id", "receipt1"));
            Assert.Equal(0, Info.getActordiamond());
            Assert.True(EventHandle.instance.oAODic.ContainsKey("receipt1"));
        }
    }
}

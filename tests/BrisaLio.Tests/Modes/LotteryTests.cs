using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>63 LOTTERY: TianJi draws (C_ChouJiangqueren one/ten buttons -> ext tianjiReward -> HandleTianjiReward).</summary>
    [Collection("UnityEngine")]
    public class LotteryTests : ModesHost
    {
        Z_Player_basicInfo Player { get { return Z_Player_Manager.getInstants().getPlayeInfo(); } }

        // The premium (diamond) draw panel; the settings make one draw cost 1 and allow 1 draw a day.
        C_ChouJiangqueren DiamondPanel(int diamonds, int drawsUsed)
        {
            ConnectMainZone();
            Player.setActordiamond(diamonds);
            Player.setTianjiChoujiangNum(drawsUsed);
            Player.setFirstTianjichoujiang("1;1;1;1");
            KnownItems(420014, 610002, 420022, 910004);
            C_ChouJiangqueren q = Panel<C_ChouJiangqueren>();
            UICamera.Notify(q.gameObject, "show", 1);
            return q;
        }

        [Fact]
        public void ADiamondDrawIsRequestedAndTheReplySetsTheNewBalancesAndCounts()
        {
            C_ChouJiangqueren q = DiamondPanel(10, 0);
            UICamera.Notify(q.gameObject, "onebtn", null);
            ISFSObject p = Sent("tianjiReward", "choujiang").Params;
            Assert.Equal(2, p.GetInt("payType"));
            Assert.Equal(1, p.GetInt("numType"));

            Reply("tianjiReward", Obj("method", "choujiang", "result", 1, "numType", 1, "choujiangInfo", "1;1;1;1",
                "finalGold", 500, "finalDiamond", 9, "finalStone", 0, "finalRewardTimes", 1, "finalGoldRewardTimes", 0,
                "goldnum", 100, "spendType", 2));
            Assert.Equal(9, Player.getActordiamond());
            Assert.Equal(500, Player.getActorgold());
            Assert.Equal(1, Player.getTianjiChoujiangNum());
        }

        [Fact]
        public void NoDrawIsRequestedWhenTheDailyDrawsAreUsedUp()
        {
            C_ChouJiangqueren q = DiamondPanel(10, 1);
            UICamera.Notify(q.gameObject, "onebtn", null);
            RunUntil(() => false, 5);
            Assert.False(Received("tianjiReward"));
        }

        [Fact]
        public void NoDrawIsRequestedWithoutTheDiamondsButTheFirstDrawIsFree()
        {
            C_ChouJiangqueren q = DiamondPanel(0, 0);
            UICamera.Notify(q.gameObject, "onebtn", null);
            RunUntil(() => false, 5);
            Assert.False(Received("tianjiReward"));

            Player.setFirstTianjichoujiang("1;1;1;0");
            UICamera.Notify(q.gameObject, "refreshshow", null);
            UICamera.Notify(q.gameObject, "onebtn", null);
            Assert.Equal(2, Sent("tianjiReward", "choujiang").Params.GetInt("payType"));
        }

        [Fact]
        public void AFailedDrawChangesNoBalance()
        {
            ConnectMainZone();
            Player.setActordiamond(10);
            Reply("tianjiReward", Obj("method", "choujiang", "result", 0, "numType", 1));
            Assert.Equal(10, Player.getActordiamond());
        }
    }
}

using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>56 ZHENHUN: buying a ZhenHun attempt (G_BuyZHChallengeManager.executeBuy, the confirm dialog's
    /// callback -> ext ShopEvent buyZhenhunTimes -> HandleShopEvent). Entering the stage loads a level scene.</summary>
    [Collection("UnityEngine")]
    public class ZhenHunTests : ModesHost
    {
        Z_Player_basicInfo Player { get { return Z_Player_Manager.getInstants().getPlayeInfo(); } }

        void AllAttemptsUsed()
        {
            ConnectMainZone();
            ClientConst.getInstants().setBuyZhenHunConsumeDiamond(10);
            Player.setEveryDayZhenHunTimes(3);
            Player.setBuyZhenHunTimes(0);
            Player.setActordiamond(50);
        }

        [Fact]
        public void ABoughtAttemptGivesOneAttemptBackCountsThePurchaseAndChargesThePrice()
        {
            AllAttemptsUsed();
            G_BuyZHChallengeManager ui = Panel<G_BuyZHChallengeManager>();
            UICamera.Notify(ui.gameObject, "executeBuy", null);
            Assert.Equal(Uid, Sent("ShopEvent", "buyZhenhunTimes").Params.GetUtfString("u_id"));

            Reply("ShopEvent", Obj("method", "buyZhenhunTimes", "result", 1));
            Assert.Equal(2, Player.getEveryDayZhenHunTimes());
            Assert.Equal(1, Player.getBuyZhenHunTimes());
            Assert.Equal(40, Player.getActordiamond());
        }

        [Fact]
        public void ARefusedPurchaseChangesNothing()
        {
            AllAttemptsUsed();
            NetworkManager.getInstants().buyZhenhunTimesEvent();
            Assert.NotNull(Sent("ShopEvent", "buyZhenhunTimes"));
            Reply("ShopEvent", Obj("method", "buyZhenhunTimes", "result", 0));
            Assert.Equal(3, Player.getEveryDayZhenHunTimes());
            Assert.Equal(50, Player.getActordiamond());
        }
    }
}

using Xunit;

namespace BrisaLio.Tests.Player
{
    /// <summary>Job 24 DAILYTASK: raising the ring task's star (everyDayTask refreshHuan) and the reply's result codes.</summary>
    [Collection("UnityEngine")]
    public class DailyTaskTests : PlayerHost
    {
        void Refresh(int result, int diamonds)
        {
            BootMainZone();
            PlayerTests.LoadProfession(2);
            Reply("PlayerInfo", Obj("u_id", Me, "BasicData", PlayerTests.Basic(3, 600, 37, 2)));
            NetworkManager.getInstants().refreshHuan();
            var r = Sent("everyDayTask", "refreshHuan");
            Assert.Equal(Me, r.Params.GetUtfString("u_id"));
            Z_Tip_Manager.getInstants().ShowTipLabelText = "";
            Reply("everyDayTask", Obj("method", "refreshHuan", "result", result, "ActorDiamond", diamonds, "sendMessageID", r.Params.GetInt("sendMessageID")));
        }

        [Fact]
        public void ARaisedStarTakesTheServersDiamondTotal()
        {
            Refresh(2, 100);
            Assert.Equal(100, Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond());
            Assert.True(C_HuanTaskManager.g_reresh);
            Assert.Equal("", Z_Tip_Manager.getInstants().ShowTipLabelText);
        }

        [Fact]
        public void AtTheTopStarOrWithoutDiamondsNothingIsSpent()
        {
            Refresh(3, 0);
            Assert.Equal(600, Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond());
            Assert.Equal("top star already", Z_Tip_Manager.getInstants().ShowTipLabelText);

            NetworkManager.getInstants().refreshHuan();
            var r = Sent("everyDayTask", "refreshHuan");
            Reply("everyDayTask", Obj("method", "refreshHuan", "result", 1, "ActorDiamond", 0, "sendMessageID", r.Params.GetInt("sendMessageID")));
            Assert.Equal(600, Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond());
            Assert.Equal("not enough diamonds", Z_Tip_Manager.getInstants().ShowTipLabelText);
        }
    }
}

using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>
    /// Job 70 HIRE: NetworkManager.getEmployPlayerList / refreshEmployPlayerList (ext PlayerHireApcHandler) and
    /// handlePlayerHireApcHandler. The list itself is shown by the stage panel (G_LevelInfoPanelManager with its
    /// animator and G_EmployFriendManager scroll rows, scene art), so the rows are checked at PlayerApcPageInfo.
    /// </summary>
    [Collection("UnityEngine")]
    public class HireTests : SocialHost
    {
        [Fact]
        public void TheHelperListIsAskedOnTheMainZoneAndAHelperRowRead()
        {
            BootMainZone();
            NetworkManager.getInstants().getEmployPlayerList();
            Assert.Equal("getEmployPlayerList", Sent("PlayerHireApcHandler").Params.GetUtfString("method"));

            PlayerApcPageInfo helper = new PlayerApcPageInfo();
            helper.getData(Arr(500L, "player", true, "u200", "Lio", 2, 40, 9000, 0, 1, 3, 0), 0);
            Assert.Equal("player", helper.getType());
            Assert.Equal("u200", helper.getU_id());
            Assert.Equal(500L, helper.getNeedMoney());
            Assert.True(helper.getIsFriend());
            Assert.Equal(3, helper.getVipLevel());
        }

        [Fact]
        public void ARefusedRefreshTakesTheServersDiamondCountAndShowsNoList()
        {
            BootMainZone();
            Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(100);
            NetworkManager.getInstants().refreshEmployPlayerList();
            Assert.Equal("refresh", Sent("PlayerHireApcHandler").Params.GetUtfString("method"));

            Reply("PlayerHireApcHandler", "PlayerHireApcHandler", Obj("method", "refresh", "result", 0, "actorDiamond", 7));
            Assert.Equal(7, Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond());
            Assert.DoesNotContain(Errors, e => e.StartsWith("Exception handling response"));
        }
    }
}

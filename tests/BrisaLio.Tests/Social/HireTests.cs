using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>
    /// Job 70 HIRE, a rule under the stage panel's hire list (HireHelperTests runs the hire from the panel into the stage):
    /// a refused refresh of the list (ext PlayerHireApcHandler refresh -> handlePlayerHireApcHandler).
    /// </summary>
    [Collection("UnityEngine")]
    public class HireTests : SocialHost
    {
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

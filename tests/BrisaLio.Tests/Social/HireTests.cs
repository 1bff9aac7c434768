using System.Linq;
using BrisaLio.Tests.Battle;
using Xunit;

namespace BrisaLio.Tests.Social
{
    /// <summary>
    /// Job 70 HIRE, a rule under the stage panel's hire list (HireHelperTests runs the hire from the panel into the stage):
    /// a refused refresh of the list (the list's refresh button -> ext PlayerHireApcHandler refresh -> handlePlayerHireApcHandler).
    /// </summary>
    [Collection("UnityEngine")]
    public class HireTests : BattleHost
    {
        [Fact]
        public void ARefusedRefreshTakesTheServersDiamondCountAndShowsNoList()
        {
            BootWithStage(boot => Replace(boot.Reply("PlayerInfo", "Key=getData.ALL"), "BasicData", 3, 100));
            OpenStagePanel();
            UnityEngine.Transform panel = G_GameDataCentre.levelInfoPanel.transform;
            UICamera.Click(panel.Find("uiPanel/levelPanel/btnPanelDown/enterBtn").gameObject);
            Assert.NotNull(Sent("PlayerHireApcHandler", "getEmployPlayerList"));
            // The server refuses the refresh, with the diamonds it counts.
            Server.SetExtensionHandler("PlayerHireApcHandler", q => Reply(q, Obj("method", "refresh", "result", 0, "actorDiamond", 7)));

            UICamera.Click(panel.Find("uiPanel/employPanel/shuaxinBtn").gameObject);
            Assert.NotNull(Sent("PlayerHireApcHandler", "refresh"));
            Assert.True(RunUntil(() => Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() == 7, 20));
            Assert.Empty(panel.GetComponentInChildren<G_EmployFriendManager>().dragPanel.GetComponentsInChildren<G_EmployFriendItem>());
        }
    }
}

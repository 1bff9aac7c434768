using BrisaLio.Tests.Battle;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 8 SCENE: a stage is entered only after the expenditure check; with less stamina than it costs, its
    /// panel's Enter asks the server nothing (no verifyEnterBattle) and prompts for stamina instead. The entry itself, through
    /// verifyEnterBattle and the Loading scene to the fight: StageTests.</summary>
    [Collection("UnityEngine")]
    public class SceneTests : BattleHost
    {
        [Fact]
        public void AStageNeedingMoreStaminaThanHeldIsNotEntered()
        {
            // The stage costs 5 stamina; the hero holds 3 (BasicData 8).
            Assert.True(BootToCity(boot =>
            {
                StageData(boot);
                Replace(boot.Reply("PlayerInfo", "Key=getData.ALL"), "BasicData", 8, 3f);
            }));
            OpenStagePanel();
            Transform panel = G_GameDataCentre.levelInfoPanel.transform;

            UICamera.Click(panel.Find("uiPanel/levelPanel/btnPanelDown/enterBtn").gameObject);
            RunUntil(() => false, 20);
            Assert.Null(Sent("PlayerSceneInfo", "verifyEnterBattle", 1));
            Assert.Null(Sent("PlayerHireApcHandler", null, 1));
            C_AffirmManager affirm = G_PanelRoot.instance.promptRoot.Find("AffirmPanel").GetComponent<C_AffirmManager>();
            Assert.True(affirm.gameObject.activeSelf);
            // No stamina purchase left today (the boot data's limit is 0) at the top VIP level: the player is told to wait.
            Assert.Equal("Not enough stamina: please wait", affirm.m_showlabel.text);
            Assert.Equal("Level", Application.loadedLevelName);
        }
    }
}

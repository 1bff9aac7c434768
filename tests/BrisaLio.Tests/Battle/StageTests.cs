using System.Linq;
using Sfs2X.Requests;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>SCENE (leaving a stage) and BATTLENET: a stage entered from the city's chapter map goes through the
    /// battle zone as BattleZoneManager.playerJoinBattle does (the city room left, the battle client's login and UDP, the
    /// zone switch, the battle room joined), loads the Fight scene through Loading; the HUD's leave button goes back the
    /// same way.</summary>
    [Collection("UnityEngine")]
    public class StageTests : BattleHost
    {
        [Fact]
        public void AStageIsFoughtInTheBattleZoneAndTheLeaveButtonGoesBackToTheCity()
        {
            BootWithStage();
            string me = Z_Player_Manager.getInstants().getU_id();
            EnterStage();

            Assert.Equal(StageID, Sent("PlayerSceneInfo", "verifyEnterBattle").Params.GetInt("levelID"));
            Assert.Contains(Server.Requests, r => r.Request is LoginRequest l && l.UserName == me && l.ZoneName == "BattleZone");
            Assert.Equal("BattleZone", Sent("SwichZone").Params.GetUtfString("toZoneName"));
            var join = Sent("OnUserJoinRoom");
            Assert.Same(Session("BattleZone"), join.Session);
            Assert.Equal(me + "SINGLE", join.Params.GetUtfString("roomName"));
            Assert.Equal(DistrictID, join.Params.GetInt("districtID"));
            Assert.Equal(2, G_GameDataCentre.enemyList.Count);
            Assert.Equal(3, RENLETEC_WorldManager.getInstance().ActorList.Count);   // the hero and the two wolves
            Assert.True(Z_FightUI_Manager.instance.skill_buttons[2].gameObject.activeSelf);   // the slot holding the skill

            UICamera.Click(Z_FightUI_Manager.instance.Exit_go);
            UICamera.Click(G_PanelRoot.instance.promptRoot.Find("AffirmPanel/okBtn").gameObject);
            Assert.True(RunUntil(() => Application.loadedLevelName == "Loading", 200));
            Assert.Equal("MainZone", Sent("SwichZone").Params.GetUtfString("toZoneName"));
            Assert.True(RunUntil(() => Application.loadedLevelName == "Level" && G_GameDataCentre.mainPlayer != null, 1000));
            Assert.Equal(0, BattleZoneManager.getInstants().state);
        }
    }
}

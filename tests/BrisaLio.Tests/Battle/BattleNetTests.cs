using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>BATTLENET: a team's stage, which the chat server starts (enterbattle), joins the battle zone as
    /// BattleZoneManager.playerJoinBattle does in its online mode: the battle client's login, the zone switch, the
    /// battle room the chat server names, the team's loading panel, the scene's change told to the battle server; the
    /// level's incidents following its pushes (sendIncidentChange) meanwhile; its players (a teammate spawned from her
    /// player data, shown in the HUD's team bar), wolves and start then begin the fight.</summary>
    [Collection("UnityEngine")]
    public class BattleNetTests : BattleHost
    {
        static SFSObject IncidentChange(bool isInit, int incident, int value)
        {
            SFSArray data = new SFSArray();
            data.AddBool(isInit);
            data.AddInt(incident);
            data.AddInt(value);
            SFSObject o = new SFSObject();
            o.PutSFSArray("Data", data);
            return o;
        }

        // A team member as C_Player_showInfo.getData reads it: name, uid, level, profession, 4 floats, 6 ints, 22 equip
        // ids, no items / doushi / titles, 5 ints, guild id and name, no jingjie yuan.
        static object[] Member(string uid, string name) =>
            new object[] { name, uid, 10, 1, 1f, 1f, 1f, 1f, 0, 0, 0, 0, 0, 0 }.Concat(Enumerable.Repeat((object)"", 22))
                .Concat(new object[] { 0, 0, 0, 0, 0, 0, 0, 0, "", "", 0 }).ToArray();

        [Fact]
        public void ATeamsStageJoinsTheBattleRoomTheChatServerNamesAndItsIncidentsFollowTheBattleServer()
        {
            DistrictEvents = "502;503";
            BootWithStage(IncidentTests.Incidents);
            string me = Z_Player_Manager.getInstants().getU_id();
            var chat = Server.Sessions.Last(s => s.Zone != G_GameDataCentre.getMainName() && s.Zone != "LoginZone");
            // The player is in Mia's team (the team list, then the join: the team, its members).
            chat.SendExtensionResponse("listUpdate", Obj("TeamData", Arr(1, "t1", "t1", 4, "", 0, "u200", 1)));
            chat.SendExtensionResponse("joinTeamSuccess", Obj("reslut", 0, "TeamName", "t1",
                "TeamData", Arr(new object[] { "t1", "t1", 4, "", 0, "u200", 2, 2 }.Concat(Member("u200", "Mia")).Concat(Member(me, "Lio")).ToArray())));
            Assert.True(RunUntil(() => ChatManager.getInstance().isInTeam(), 20));
            // The battle room's join tells how far each of the team has loaded (Mia: all).
            Server.SetExtensionHandler("OnUserJoinRoom", q => Reply(q, Obj("reslut", 1, "levelID", StageID, "districtID", DistrictID, "difficult", 1,
                "doubleItem", false, "loadProgress", Arr(1, "u200", 100), "pvpTime", 0)));

            // The leader's stage starts: the chat server sends the team into its battle room.
            chat.SendExtensionResponse("enterbattle", Obj("levelid", StageID, "districtid", DistrictID, "difficult", 1, "teamName", "t1", "battleRoom", "t1#battle"));
            Assert.True(RunUntil(() => Application.loadedLevelName == "Fight" && G_LevelLoadingManager.isExist()
                && G_LevelLoadingManager.getInstance().GetComponentInChildren<G_TeamLoadingPanel>() != null, 1000));
            G_TeamLoadingPanel loading = G_LevelLoadingManager.getInstance().GetComponentInChildren<G_TeamLoadingPanel>();
            Assert.Equal("Mia", loading.playerState1.playerNameLabel.text);   // the leader first
            Assert.Equal("Lio", loading.playerState2.playerNameLabel.text);
            Assert.Equal("BattleZone", Sent("SwichZone").Params.GetUtfString("toZoneName"));
            var join = Sent("OnUserJoinRoom");
            Assert.Same(Session("BattleZone"), join.Session);
            Assert.Equal("t1#battle", join.Params.GetUtfString("roomName"));
            // Loaded, the scene's change is told to the battle server, which starts the battle once the team has.
            Assert.Equal("changeSceneOver", Sent("BattleZoneUserInit", frames: 300).Params.GetUtfString("method"));
            Assert.Equal(BattleZoneManager.BATTLE_ZONE_START_CRATEBTSCENEOVER, BattleZoneManager.getInstants().state);

            // While the team loads, the level's incidents move only by the battle server's word (sendIncidentChange).
            G_Incident waiting = T_IncidentManager.getInstance().getIncidentForID(502);
            G_Incident used = T_IncidentManager.getInstance().getIncidentForID(503);
            Assert.False(waiting.updataActiveCond());
            Push("BattleZone", "sendIncidentChange", IncidentChange(true, 502, 9999));
            Assert.True(waiting.updataActiveCond());
            Push("BattleZone", "sendIncidentChange", IncidentChange(false, 503, G_Incident.USED));
            Push("BattleZone", "sendIncidentChange", IncidentChange(false, 502, G_Incident.USING));
            Push("BattleZone", "sendIncidentChange", IncidentChange(false, 503, G_Incident.USING));
            Assert.Equal(G_Incident.USING, waiting.getState());
            Assert.Equal(G_Incident.USED, used.getState());   // a used incident is not changed by the server

            // The battle server places the room's players (name, state, control, transform: position, scale, time; team,
            // id, kind, type, direction) and, asked for them, the room's wolves (count, then id, monster, transform, target);
            // then it starts the battle with the players' HP and force (max HP, HP, max force).
            Server.SetExtensionHandler("BattleZoneUserInit", q =>
            {
                if (q.Params.GetUtfString("method") == "createEnemy")
                    q.Session.SendExtensionResponse("sendCreateEnemyInfoToPlayer", Obj("Data", Arr(2, "w1", WolfID, 150f, 0f, 50f, 1f, 1f, 1f, 0L, "",
                        "w2", WolfID, 200f, 0f, 50f, 1f, 1f, 1f, 0L, "")));
            });
            SFSObject hero = Obj("name", "Chikuang", "stateName", "stand1", "controlMode", 0, "transform", Arr(0f, 0f, 0f, 1f, 1f, 1f, 0L),
                "team_id", 1, "p_id", me, "ActorKind", 1, "ActorType", 0, "direction", 1);
            // Another player comes with her player data (ServerSendList.HandlePlayerInfo: her id, BasicData: name, level 12,
            // profession 1), controlled from the network (mode 3).
            SFSObject mia = Obj("name", "Chikuang", "stateName", "stand1", "controlMode", 3, "transform", Arr(100f, 0f, 0f, 1f, 1f, 1f, 0L),
                "team_id", 1, "p_id", "u200", "ActorKind", 1, "ActorType", 0, "direction", 1,
                "playerData", Obj("u_id", "u200", "BasicData", Player.PlayerTests.Basic(0, "Mia", 5, 12, 37, 1)));
            Push("BattleZone", "sendAllPlayerInfoToMe", Obj("count", 2, "0", hero, "1", mia, "enterWayPoint", true));
            Assert.True(RunUntil(() => RENLETEC_WorldManager.getInstance().GetEnemyList().Count == 2, 30));
            RENLETEC_ActorControl other = RENLETEC_WorldManager.getInstance().getActorByPid("u200");
            Assert.Equal("Chikuang(Clone)", other.myGameObject.name);
            Assert.IsType<RENLETEC_NetWorkActor>(other);
            SFSObject hp = new SFSObject();
            hp.PutSFSArray(me, Arr(500f, 400f, 100f));
            hp.PutSFSArray("u200", Arr(600f, 300f, 100f));
            Push("BattleZone", "gamestart", Obj("gamestart", true, "playerHpData", hp));
            Assert.True(RunUntil(() => G_GameDataCentre.isCompleteEnterScene && Z_Player_Manager.getInstants().actor_control != null, 300));
            RENLETEC_ActorControl self = Z_Player_Manager.getInstants().actor_control;
            Assert.Equal(500f, self.getMaxHp());
            Assert.Equal(400f, self.getMyHp());
            Assert.True(RunUntil(() => !G_LevelLoadingManager.isLoading && Z_FightUI_Manager.instance.Skill_Buttons_go.activeInHierarchy, 100));
            // The HUD's team bar shows her: name, level, half her HP.
            Z_FightUI_Team_Hp bar = Z_FightUI_Manager.instance.team_hp.persons[0];
            Assert.True(RunUntil(() => bar.gameObject.activeSelf, 30));
            Assert.Equal("Mia", bar.name_label.text);
            Assert.Equal("12", bar.lv_label.text);
            Assert.Equal(0.5f, bar.hp_sp.fillAmount);
            Assert.Equal(300f, other.getMyHp());
        }
    }
}

using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>BATTLENET: the battle-zone client of BattleZoneManager against the stand-in server: a zone switch
    /// request, and the battle server's incident pushes (cmd sendIncidentChange) in an online level.</summary>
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

        [Fact]
        public void SwitchingIntoTheBattleZoneIsRequestedOnTheBattleConnectionOnlyForARealChange()
        {
            BootPlayer();
            ConnectBattleZone();

            BattleZoneManager.getInstants().battleSwichZone("MainZone", "MainZone");
            BattleZoneManager.getInstants().battleSwichZone("MainZone", "BattleZone");

            var sent = Sent(BattleZone, "SwichZone");
            Assert.NotNull(sent);
            Assert.Equal("u1", sent.Params.GetUtfString("u_id"));
            Assert.Equal("BattleZone", sent.Params.GetUtfString("toZoneName"));
            Assert.Single(Server.Requests.FindAll(r => r.Command == "SwichZone"));
        }

        [Fact]
        public void InAnOnlineLevelAnIncidentWaitsForTheBattleServerAndItsStateChangesComeFromIt()
        {
            BootPlayer();
            ConnectBattleZone();
            IncidentTests.LoadIncidents();
            BattleZoneManager.getInstants().isServerMode = BattleZoneManager.BATTLE_ZONE_TYPE_IN_MUTILY_BATTLE;
            G_GameDataCentre.currentLevelType = 2;   // online level, battle not started: incidents move only by the server
            G_Incident waiting = T_IncidentManager.getInstance().addIncident(502, null, null);
            G_Incident used = T_IncidentManager.getInstance().addIncident(503, null, null);
            Assert.False(waiting.updataActiveCond());

            Push(BattleZone, "sendIncidentChange", IncidentChange(true, 502, 9999));
            Assert.True(waiting.updataActiveCond());

            used.setState(G_Incident.USED);
            Push(BattleZone, "sendIncidentChange", IncidentChange(false, 502, G_Incident.USING));
            Push(BattleZone, "sendIncidentChange", IncidentChange(false, 503, G_Incident.USING));
            Assert.Equal(G_Incident.USING, waiting.getState());
            Assert.Equal(G_Incident.USED, used.getState());   // a running incident is not changed by the server
            G_GameDataCentre.currentLevelType = 0;
        }
    }
}

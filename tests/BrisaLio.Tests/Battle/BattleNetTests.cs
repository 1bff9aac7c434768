using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>BATTLENET: the battle server's incident pushes (cmd sendIncidentChange) in an online level.</summary>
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
        public void InAnOnlineLevelAnIncidentWaitsForTheBattleServerAndItsStateChangesComeFromIt()
        {
            BootWithStage();
            EnterStage();
            IncidentTests.LoadIncidents();
            // online level, battle not started (its scene still loading): incidents move only by the server
            BattleZoneManager.getInstants().isServerMode = BattleZoneManager.BATTLE_ZONE_TYPE_IN_MUTILY_BATTLE;
            BattleZoneManager.getInstants().state = BattleZoneManager.BATTLE_ZONE_START_CRATEBTSCENEOVER;
            G_Incident waiting = T_IncidentManager.getInstance().addIncident(502, null, null);
            G_Incident used = T_IncidentManager.getInstance().addIncident(503, null, null);
            Assert.False(waiting.updataActiveCond());

            Push("BattleZone", "sendIncidentChange", IncidentChange(true, 502, 9999));
            Assert.True(waiting.updataActiveCond());

            used.setState(G_Incident.USED);
            Push("BattleZone", "sendIncidentChange", IncidentChange(false, 502, G_Incident.USING));
            Push("BattleZone", "sendIncidentChange", IncidentChange(false, 503, G_Incident.USING));
            Assert.Equal(G_Incident.USING, waiting.getState());
            Assert.Equal(G_Incident.USED, used.getState());   // a running incident is not changed by the server
        }
    }
}

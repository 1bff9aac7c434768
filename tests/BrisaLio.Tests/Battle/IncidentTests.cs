using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>INCIDENT: the level_incident table (two parts) read by G_LevelIncidentControl and the level's incidents
    /// run by T_IncidentManager / G_Incident (9999 = set from outside, 1000 = always met).</summary>
    [Collection("UnityEngine")]
    public class IncidentTests : BattleHost
    {
        // G_LevelIncident.init: id, scale, condition ids, condition parameters, functions, function parameters,
        // cycle index, complete trigger, parallel incidents.
        internal static object[] Incident(int id, int scale, string conditions, string parameters, string functions = "1", string functionParameters = "0", string completeTrigger = "1", int cycle = 0)
        {
            return new object[] { id, scale, conditions, parameters, functions, functionParameters, cycle, completeTrigger, "1" };
        }

        internal static void Incidents(SfsBootData boot)
        {
            Parts(boot, "level_incident",
                ("levelincident_data_first", Rows(Incident(501, 10, "9999@1000", "0@0"))),
                ("levelincident_data_last", Rows(Incident(502, 20, "9999", "0"), Incident(503, 20, "1000|9999", "0|0"))));
        }

        [Fact]
        public void TheDistrictsIncidentsStartFromTheTableAndSpawnTheirWave()
        {
            DistrictEvents = "601";
            // 601 (always met, once) spawns a wave of one wolf (1090: waves, then monster, count, x, z, width, depth)
            // and then starts 602; 602 waits for the server's word (9999), which a single-player stage never gives.
            BootWithStage(boot => Parts(boot, "level_incident",
                ("levelincident_data_first", Rows(Incident(601, 10, "1000", "0", "1090", "1;" + WolfID + ";1;100;0;30;30", "602", 1))),
                ("levelincident_data_last", Rows(Incident(602, 10, "9999", "0")))));
            EnterStage();

            Assert.True(RunUntil(() => T_IncidentManager.getInstance().getFinishIncidentForID(601) != null, 100));
            Assert.Equal(3, G_GameDataCentre.enemyList.Count);   // the district's two wolves and the wave's one
            Assert.Equal(1, G_GameDataCentre.createEnemyWaveAtDistrict);
            Assert.True(T_IncidentManager.getInstance().getIncidentForID(602).checkState(G_Incident.UNUSED));
        }

        [Fact]
        public void AnIncidentCreatesItsNpcOnce()
        {
            DistrictEvents = "601";
            // 601 (always met, once) creates NPC 301 (1100: npc, 3 = create), which no level places; then 602 waits.
            BootWithStage(boot =>
            {
                boot.AddRow("npc", 301, "301_name", 0, "0;0", "", "0", "NPC_ELDER", 0, "", "", "");
                Parts(boot, "level_incident",
                    ("levelincident_data_first", Rows(Incident(601, 10, "1000", "0", "1100", "301;3", "602", 1))),
                    ("levelincident_data_last", Rows(Incident(602, 10, "9999", "0"))));
            });
            EnterStage();

            Assert.True(RunUntil(() => T_IncidentManager.getInstance().getFinishIncidentForID(601) != null, 100));
            RunUntil(() => false, 10);
            Assert.Single(G_GameDataCentre.npcList.Cast<Z_Npc_Manager>(), n => n.npc.npc_data.NpcID == 301);
        }

        [Fact]
        public void AWolfsSpeedIncidentScalesItsAnimationByTheFactorAlone()
        {
            // Each wolf's incident 801 (always met, once) sets its speed to its base times 1 (1410: factor).
            BootWithStage(boot =>
            {
                Parts(boot, "Monster_Info", ("monsterInfo_data_first", Rows(Monster(WolfID, "Wolf", "wolf", "801"))));
                Parts(boot, "level_incident", ("levelincident_data_first", Rows(Incident(801, 10, "1000", "0", "1410", "1", "1", 1))));
            });
            EnterStage();

            Assert.True(RunUntil(() => T_IncidentManager.getInstance().getFinishIncidentForID(801) != null, 100));
            Assert.All(RENLETEC_WorldManager.getInstance().GetEnemyList().Cast<RENLETEC_ActorControl>(),
                w => Assert.Equal(1f, w.animaControll.currentAnimSpeed));
        }
    }
}

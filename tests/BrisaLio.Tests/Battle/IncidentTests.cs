using Sfs2X.Entities.Data;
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
        internal static object[] Incident(int id, int scale, string conditions, string parameters)
        {
            return new object[] { id, scale, conditions, parameters, "1", "0", 0, "1", "1" };
        }

        internal static void LoadIncidents()
        {
            Assert.True(LoadTable("level_incident",
                ("levelincident_data_first", Rows(Incident(501, 10, "9999@1000", "0@0"))),
                ("levelincident_data_last", Rows(Incident(502, 20, "9999", "0"), Incident(503, 20, "1000|9999", "0|0")))));
            T_IncidentManager.getInstance().clearAll();
        }

        [Fact]
        public void AnIncidentOfTheTableStartsAtOnceInASinglePlayerLevel()
        {
            BootPlayer();
            LoadIncidents();
            Assert.Equal(3, G_LevelIncidentControl.getInstance().getLevelIncidentList().Count);

            G_Incident incident = T_IncidentManager.getInstance().addIncident(501, null, null);
            Assert.Equal(2, incident.IncidentCondList.Count);
            Assert.True(incident.updataActiveCond());
            Assert.Null(T_IncidentManager.getInstance().addIncident(999, null, null));
        }

        [Fact]
        public void ADistrictChangeInTheSameLevelDropsOnlyTheDistrictScopedIncidents()
        {
            BootPlayer();
            LoadIncidents();
            G_GameDataCentre.currentLevelID = 7;
            G_GameDataCentre.currentDistrictID = 1;
            T_IncidentManager.getInstance().changeDistrict();
            T_IncidentManager.getInstance().addIncident(501, null, null);
            T_IncidentManager.getInstance().addIncident(502, null, null);

            G_GameDataCentre.currentDistrictID = 2;
            T_IncidentManager.getInstance().changeDistrict();

            Assert.Null(T_IncidentManager.getInstance().getIncidentForID(501));      // scale 10-19: this district only
            Assert.NotNull(T_IncidentManager.getInstance().getIncidentForID(502));
        }
    }
}

using System.Linq;
using BrisaLio.Tests.Battle;
using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>60 ZAOYU: a normal stage's incident that opens UI 0 asks GL_ZaoyuzhanManager.JianCeZaoYuZhan first
    /// (G_IncidentTools, FUNCTION_OPEN_UI); its chance (ZAOYU_GAILV) is 0, as meant, so no encounter ever starts.</summary>
    [Collection("UnityEngine")]
    public class EncounterTests : BattleHost
    {
        [Fact]
        public void AStagesOpenUiIncidentNeverStartsAnEncounter()
        {
            DistrictEvents = "701";
            BootWithStage(boot =>
            {
                // The stage is a normal one (level type 2, the row's 46th value), where the encounter may be asked for.
                SFSObject levels = Obj("t", boot.Table("level_status"));
                Replace(levels, "t", levels.GetSFSArray("t").Size() - 6, Const.LEVEL_STATUS_TYPE_PUTONG);
                boot.SetTable("level_status", (SFSArray)levels.GetSFSArray("t"));
                // 701 (always met, once) opens UI 0 (1030).
                Parts(boot, "level_incident", ("levelincident_data_first", Rows(IncidentTests.Incident(701, 10, "1000", "0", "1030", "0"))),
                    ("levelincident_data_last", Rows()));
            });
            EnterStage();

            // UI 0 (the stage's end) opened instead: the finish goes to the server, no encounter's opponent is asked for.
            Assert.NotNull(Sent("StageInfoHandler", "FinishStage"));
            Assert.False(GL_ZaoyuzhanManager.GetInstance().m_bZaoyuzhan);
            Assert.DoesNotContain(Server.Requests, r => r.Command == "StageInfoHandler" && r.Params.GetUtfString("method") == "shuaxinduishou");
        }
    }
}

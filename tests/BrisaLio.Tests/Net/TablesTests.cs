using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 6 TABLES: the server's version list names the changed tables, each is fetched by getDBInfo on the
    /// login zone (the ones the game reads in parts in their parts) and read by its *_Data_Control; the version list is
    /// then saved, and a later start loads the unchanged tables from the local cache.</summary>
    [Collection("UnityEngine")]
    public class TablesTests : NetHost
    {
        protected override void WithBootData(SfsBootData data)
        {
            // A store row as DemonStore_Data reads it: id, price, ..., product id, currency.
            data.AddRow("demonstore", 9, 60, "60", "d", 6f, "", "debug", "p60", "diamond");
            // A stage's monsters (Monster_Info_Data.init), equipment (Z_Equip_data.init) and a stage's incidents
            // (G_LevelIncident), a row in each part.
            data.SetPart("Monster_Info", "monsterInfo_data_first", Rows(Monster(1001, "Wolf")));
            data.SetPart("Monster_Info", "monsterInfo_data_Last", Rows(Monster(1002, "Boar")));
            data.SetPart("equipment", "Equip_List_Data_First", Rows(Equip(110001)));
            data.SetPart("equipment", "Equip_List_Data_Last", Rows(Equip(110002)));
            data.SetPart("level_incident", "levelincident_data_first", Rows(new object[] { 501, 10, "1000", "0", "1", "0", 0, "1", "1" }));
            data.SetPart("level_incident", "levelincident_data_last", Rows(new object[] { 502, 20, "1000", "0", "1", "0", 0, "1", "1" }));
        }

        static object[] Monster(int id, string name) => new object[] { id, "res", "icon", name, "1011", "anim", 0, 0, 0, "model", 0, id, "0", 10,
            "5", "5", 0, "0", "0", "0", "0", 1, 1, 1, 0, 0, "snd" };

        static object[] Equip(int id) => new object[] { id, "Equip " + id, "model;1", "", 0, 0, 0, 0, 1, 0, "0", 10 }
            .Concat(Enumerable.Repeat((object)0, 25)).Concat(new object[] { "0;3", 0, "", "", "", "", "", "", 0, "" }).ToArray();

        static SFSArray Rows(params object[][] rows) => Arr(new object[] { rows.Length }.Concat(rows.SelectMany(r => r)).ToArray());

        bool AtMainMenu() => GameLoginManager.getInstane() != null && GameLoginManager.getInstane().CurrentStateName == GameLoginManager.enum_statename.game;

        [Fact]
        public void AChangedTableIsFetchedReadAndItsVersionSaved()
        {
            Boot();
            Assert.True(RunUntil(() => DemonStore_Data_Control.getInstance().GetDataByID(9) != null, 300));
            Assert.Equal("p60", DemonStore_Data_Control.getInstance().GetDataByID(9).getProductID());
            Assert.True(RunUntil(() => SL_FileManager.GetInstance().ReadFileSFSArray("version.txt") != null, 50));
            ISFSArray saved = SL_FileManager.GetInstance().ReadFileSFSArray("version.txt");
            // The count, then each table's name and stamp.
            Assert.Contains("demonstore", Enumerable.Range(0, saved.GetInt(0)).Select(i => saved.GetUtfString(1 + 2 * i)));
        }

        [Fact]
        public void AReplyForAnotherTableIsNotTakenAsTheOneAsked()
        {
            Boot();
            SFSArray other = new SFSArray();
            other.AddUtfString("bag");
            SFSObject reply = new SFSObject();
            reply.PutSFSArray("needChange", other);
            Server.SetExtensionHandler("getDBInfo", q => q.Session.SendExtensionResponse("getDBInfo", reply));
            Assert.True(RunUntil(() => Received("getDBInfo"), 300));
            RunUntil(() => false, 20);
            Assert.Contains(Log, l => l.Contains("needChange error"));
            Assert.Empty(DemonStore_Data_Control.getInstance().DemonStore_Data_List);
            Assert.Equal(1, Server.Requests.Count(r => r.Command == "getDBInfo"));
        }
    
        [Fact]
        public void TablesReadInPartsReachTheGameThroughGetDBInfoInTheirParts()
        {
            Boot();
            Assert.True(RunUntil(AtMainMenu, 1000));
            var asked = Server.Requests.Where(r => r.Command == "getDBInfo").Select(r => r.Params.GetSFSArray("needChange"))
                .SelectMany(n => Enumerable.Range(0, n.Size()).Select(n.GetUtfString));
            Assert.Contains("Monster_Info", asked);
            Assert.Equal("Boar", Monster_Info_Data_control.getInstants().GetDataByID(1002).getName());
            Assert.Equal(2, Monster_Info_Data_control.getInstants().Data_List.Count);
            Assert.NotNull(Z_Equip_data_Control.getInstants().getEquipDataByID(110001));
            Assert.NotNull(Z_Equip_data_Control.getInstants().getEquipDataByID(110002));
            Assert.NotNull(G_LevelIncidentControl.getInstance().getLevelIncidentForID(501));
            Assert.NotNull(G_LevelIncidentControl.getInstance().getLevelIncidentForID(502));
        }

        [Fact]
        public void ASecondStartLoadsTheUnchangedTablesFromTheLocalCache()
        {
            Boot();
            Assert.True(RunUntil(AtMainMenu, 1000));
            Restart();
            Assert.True(RunUntil(AtMainMenu, 1000));
            // Nothing asked of the stand-in: every table, those in parts too, read from the files the first start kept,
            // each read anew (the rows replaced, not added to).
            Assert.False(Received("getDBInfo"));
            Assert.Contains("Monster_Info", Version_Data_Control.GetInstance().NoChange.Cast<string>());
            Assert.Contains("demonstore", Version_Data_Control.GetInstance().NoChange.Cast<string>());
            Assert.Equal(2, Monster_Info_Data_control.getInstants().Data_List.Count);
            Assert.Equal("p60", DemonStore_Data_Control.getInstance().GetDataByID(9).getProductID());
        }
    }
}

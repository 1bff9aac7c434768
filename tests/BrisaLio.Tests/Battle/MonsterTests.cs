using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>MONSTER: the Monster_Info table (two parts) as G_BaseTabelHandler hands it to Monster_Info_Data_control.</summary>
    [Collection("UnityEngine")]
    public class MonsterTests : BattleHost
    {
        // Monster_Info_Data.init reads these 27 values per row.
        static object[] Monster(int id, string name, string dropTable)
        {
            return new object[] { id, "res", "icon", name, "1011", "anim", 0, 0, 0, "model", 0, id, "0", 10, "5", "5", 0,
                "0", "0", dropTable, "0", 1, 1, 1, 0, 0, "snd" + id };
        }

        static bool LoadMonsters(SFSArray first, SFSArray last)
        {
            return LoadTable("Monster_Info", ("monsterInfo_data_first", first), ("monsterInfo_data_Last", last));
        }

        [Fact]
        public void BothPartsOfTheTableAreReadAndFoundByIdAndDropTable()
        {
            Assert.True(LoadMonsters(Rows(Monster(1001, "Wolf", "70")), Rows(Monster(1002, "Boar", "71"), Monster(1003, "Bat", "7"))));

            Monster_Info_Data_control monsters = Monster_Info_Data_control.getInstants();
            Assert.Equal(3, monsters.Data_List.Count);
            Assert.Equal("Boar", monsters.GetDataByID(1002).getName());
            Assert.Equal("snd1003", monsters.GetDataByID(1003).getSound());   // every slot of the row read in order
            Assert.Equal(1003, monsters.GetMonsteridByIndivID(7));           // the whole drop-table id, not a prefix of 70
            Assert.Null(monsters.GetDataByID(9999));
        }

        [Fact]
        public void ATableSentAgainReplacesTheRowsInsteadOfAddingToThem()
        {
            LoadMonsters(Rows(Monster(1001, "Wolf", "70")), Rows(Monster(1002, "Boar", "71")));
            LoadMonsters(Rows(Monster(1001, "Wolf2", "70")), Rows());

            Assert.Single(Monster_Info_Data_control.getInstants().Data_List);
            Assert.Equal("Wolf2", Monster_Info_Data_control.getInstants().GetDataByID(1001).getName());
            Assert.Null(Monster_Info_Data_control.getInstants().GetDataByID(1002));
        }
    }
}

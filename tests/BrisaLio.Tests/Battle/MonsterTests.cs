using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>MONSTER: the stage's wolves (level_monster, Monster_Info, Monster_Attribute) killed by the hero's skill:
    /// each death is told to the battle server (enemyDropItemHandler killmonster), whose answer drops the wolf's loot
    /// on the fight's HUD and pays its gold and experience; and the Monster_Info table (two parts) as
    /// G_BaseTabelHandler hands it to Monster_Info_Data_control.</summary>
    [Collection("UnityEngine")]
    public class MonsterTests : BattleHost
    {
        // Monster_Info_Data.init reads these 27 values per row.
        static object[] Monster(int id, string name, string dropTable)
        {
            return new object[] { id, "res", "icon", name, "1011", "anim", 0, 0, 0, "model", 0, id, "0", 10, "5", "5", 0,
                "0", "0", dropTable, "0", 1, 1, 1, 0, 0, "snd" + id };
        }

        int drops;

        // The battle server's answer to a kill: the loot (itemObject ids: basicID, rank, enemy, item, kind), gold, exp.
        void DealLoot()
        {
            Server.SetExtensionHandler("enemyDropItemHandler", q => { if (q.Params.GetUtfString("method") == "killmonster") Reply(q, Obj("method", "killmonster",
                "pID", q.Params.GetUtfString("pID"), "dontDrop", false, "itemData", Arr(1, FangID, 1, q.Params.GetUtfString("pID"), "loot" + ++drops, WolfID), "Money", 5, "Exp", 10)); });
        }

        [Fact]
        public void WolvesKilledByTheSkillDieAndDropWhatTheBattleServerDeals()
        {
            BootWithStage();
            DealLoot();
            EnterStage();
            Z_Player_basicInfo player = Z_Player_Manager.getInstants().getPlayeInfo();
            int gold = player.getActorgold();
            var wolves = RENLETEC_WorldManager.getInstance().GetEnemyList().Cast<RENLETEC_ActorControl>().ToList();

            UICamera.Click(Z_FightUI_Manager.instance.skill_buttons[2].gameObject);
            Assert.True(RunUntil(() => wolves.All(w => w.isDead()), 120));
            RunUntil(() => false, 10);
            var kills = Server.Requests.Where(r => r.Command == "enemyDropItemHandler").ToList();
            Assert.Equal(2, kills.Count);
            Assert.All(kills, k => Assert.Equal(WolfID.ToString(), k.Params.GetUtfString("basicID")));
            Assert.Equal(2, G_GameDataCentre.killEnemyNumForLevel);
            Assert.Equal(new[] { "loot1", "loot2" }, G_FightManager.getInstance().item_manager.item_list.Cast<Z_FightUI_Item>().Select(d => d.io.pid).OrderBy(p => p));
            Assert.Equal(gold + 10, player.getActorgold());
        }

        [Fact]
        public void TheTeamsRollsForBothLootsStackApartAndARollIsToldOnce()
        {
            BootWithStage();
            DealLoot();
            EnterStage();
            UICamera.Click(Z_FightUI_Manager.instance.skill_buttons[2].gameObject);
            Assert.True(RunUntil(() => drops == 2, 120));
            // The battle server asks the team to roll for both loots: the second offer sits above the first.
            Push("BattleZone", "enemyDropItemHandler", Obj("method", "pickItem", "type", "PlayerRoll", "dropitemPid", "loot1"));
            Push("BattleZone", "enemyDropItemHandler", Obj("method", "pickItem", "type", "PlayerRoll", "dropitemPid", "loot2"));
            Z_Tip_DropItemRoll[] rolls = G_PanelRoot.instance.promptRoot.GetComponentsInChildren<Z_Tip_DropItemRoll>();
            Assert.Equal(new[] { 0f, 170f }, rolls.Select(r => r.transform.localPosition.y));
            UICamera.Click(rolls[1].transform.Find("rollBtn").gameObject);
            RunUntil(() => false, 5);
            Assert.Equal(new[] { "loot2" }, Server.Requests.Where(r => r.Command == "enemyDropItemHandler" && r.Params.GetUtfString("method") == "Roll").Select(r => r.Params.GetUtfString("pid")));
        }

        [Fact]
        public void BothPartsOfTheTableAreReadAndFoundByIdAndDropTable()
        {
            Assert.True(BootToCity(boot => Parts(boot, "Monster_Info", ("monsterInfo_data_first", Rows(Monster(1001, "Wolf", "70"))),
                ("monsterInfo_data_Last", Rows(Monster(1002, "Boar", "71"), Monster(1003, "Bat", "7"))))));

            Monster_Info_Data_control monsters = Monster_Info_Data_control.getInstants();
            Assert.Equal(3, monsters.Data_List.Count);
            Assert.Equal("Boar", monsters.GetDataByID(1002).getName());
            Assert.Equal("snd1003", monsters.GetDataByID(1003).getSound());   // every slot of the row read in order
            Assert.Equal(1003, monsters.GetMonsteridByIndivID(7));           // the whole drop-table id, not a prefix of 70
            Assert.Null(monsters.GetDataByID(9999));
        }
    }
}

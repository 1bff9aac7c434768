using System.Linq;
using BrisaLio.Tests.Battle;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>PAOKU: the chapter map's stage is a runner stage (level type 5), entered as a player enters a stage. Its
    /// rows of paoku_new and their models (paoku_model) lay out the pickups (ClientConst's elf ids: gold, stone, ...)
    /// on its map; the start prompt's OK starts the run, the hero rides through them to the exit portal, and the
    /// server's answer to FinishStage opens the runner's settlement, whose exit leads back to the city.</summary>
    [Collection("UnityEngine")]
    public class PaoKuTests : BattleHost
    {
        const int Gold = 9101, Stone = 9102, Thorn = 9103;

        [Fact]
        public void TheRunnerStagesPickupsAreCountedAndItsSettlementShowsWhatTheServerGives()
        {
            BootWithStage(boot =>
            {
                // C_Level_Status: the stage's type (45 of its 51 values) a runner's; ClientConst: the elves' ids (113).
                SFSArray status = boot.Table("level_status");
                boot.SetTable("level_status", With(status, status.Size() - 51 + 45, 5));
                Replace(boot.Reply("loadDevID"), "clientConst", 113, Gold + ";" + Stone + ";" + Thorn + ";9104;9105;9106");
                // No monsters; the district's map is the runner's (resource_list: id, name, type, folder, download).
                boot.SetTable("level_monster", Rows());
                boot.SetTable("resource_list", Rows(new object[] { 7001, "PaoKu_Map01", "prefab", "", 0 }));
                boot.SetTable("districtbaseinfo", Rows(Fields("1i14s", 0, DistrictID, 3, "7001", 4, "0", 5, "-800;-200;3000;200", 7, "0;0;0", 14, "0;0;0"),
                    Fields("1i14s", 0, 1, 5, "-1000;-1000;3000;1000")));
                // The hero's riding states: mounting (310), running (300), dismounting.
                boot.SetTable("actorStateInfo", Rows(State(1, "Common", "stand1", 0), State(2, "Common", "walk", 10), State(3, "Chikuang", "skill03", 20, 1103),
                    State(4, "mCommon", "stand1", 0), State(5, "mCommon", "walk", 10), State(6, "Common", "hit1", 200), State(7, "mCommon", "hit1", 200),
                    State(8, "Common", "PaoKuShangMa", 310), State(9, "Common", "PaoKuZou", 300), State(10, "Common", "PaoKuXiaMa", 321)));
                // paoku_new: level, big break point, start x, track spacing, speeds, gold and stone value, models (';' slots,
                // ',' choices); the piece of big break point 0 ends the run (its start x: the portal's distance).
                // paoku_model: id, its pickups "elf index,x,z" split by '|'.
                boot.SetTable("paoku_new", Rows(new object[] { StageID, 1, 2f, 1f, "3;1;1", 10, 20, "1" },
                    new object[] { StageID, 0, 10f, 0f, "3;1;1", 0, 0, "0" }));
                boot.SetTable("paoku_model", Rows(new object[] { 1, "0,1,0|0,2,0|1,3,0|2,4,0" }));
                Parts(boot, "Monster_Info", ("monsterInfo_data_first", Rows(Elf(Gold, "Gold"), Elf(Stone, "Stone"), Elf(Thorn, "Thorn"))), ("monsterInfo_data_Last", Rows()));
                Parts(boot, "Monster_Attribute", ("monsterAttribute_data_first", Rows(Fields("4i9f1i7f8i", 0, Gold, 1, 1, 16, 1f),
                    Fields("4i9f1i7f8i", 0, Stone, 1, 1, 16, 1f), Fields("4i9f1i7f8i", 0, Thorn, 1, 1, 16, 1f))), ("monsterAttribute_data_Last", Rows()));
            });
            Server.SetExtensionHandler("StageInfoHandler", q =>
            {
                if (q.Params.GetUtfString("method") == "FinishStage")
                    Reply(q, Obj("method", "FinishStage", "addGold", 500, "addDiamond", 20, "aliveTime", 9));
            });
            // The stage's panel from the chapter map; a runner stage offers no helpers: Enter goes in.
            OpenStagePanel();
            UICamera.Click(G_GameDataCentre.levelInfoPanel.transform.Find("uiPanel/levelPanel/btnPanelDown/enterBtn").gameObject);
            GL_FightUI_PaoKuButton begin = null;
            Assert.True(RunUntil(() => Application.loadedLevelName == "Fight" && (begin = Object.FindObjectOfType<GL_FightUI_PaoKuButton>()) != null, 2000));
            Z_Player_basicInfo player = Z_Player_Manager.getInstants().getPlayeInfo();
            int gold = player.getActorgold(), diamond = player.getActordiamond();

            Z_Player_Manager hero = Z_Player_Manager.getInstants();
            float hp = hero.GetCurrentHp();
            UICamera.Click(begin.transform.Find("okBtn").gameObject);
            GL_PaoKu_Manager run = GL_PaoKu_Manager.GetInstance();
            Assert.True(run.m_bBegin);
            // The thorn on the hero's lane strikes (5% of his HP, his model tinted) and is taken off the track.
            Assert.True(RunUntil(() => hero.GetCurrentHp() < hp, 1500));
            Assert.False(RENLETEC_WorldManager.getInstance().GetEnemyList().Cast<GL_PaoKuControl>().Single(e => e.enemy_id == Thorn).myGameObject.activeSelf);
            Assert.Equal(Color.red, G_GameDataCentre.mainPlayer.transform.Find("MainBone").GetComponent<SkinnedMeshRenderer>().material.color);
            // Ridden through: two gold and a stone picked up (each reported as 913).
            ReceivedRequest finish = null;
            Assert.True(RunUntil(() => (finish = Sent("StageInfoHandler", "FinishStage", 1)) != null, 1500));
            Assert.Equal(new[] { 2, 1 }, new[] { run.m_iGoldNum, run.m_iXuanNum });
            Assert.Equal(new[] { "2", "1" }, new[] { run.m_UIData.goldnum.text, run.m_UIData.diamondnum.text });
            Assert.Equal(new[] { 2 * 913, 913 }, new[] { finish.Params.GetInt("max_hitted_num"), finish.Params.GetInt("max_combo") });
            Assert.Equal(1, G_GameDataCentre.paoku_eat_all_gold);   // all the stage's gold taken
            Assert.Equal((int)(hp - hero.GetMaxHp() * 0.05f), hero.GetCurrentHp());   // the thorn struck once

            GL_PaoKuUI_SettleAccounts settle = null;
            Assert.True(RunUntil(() => (settle = Object.FindObjectOfType<GL_PaoKuUI_SettleAccounts>()) != null, 100));
            Assert.True(RunUntil(() => settle.huoBiValueLabel[0].m_num_label.text == "500", 300));
            Assert.Equal("2", settle.huoBiNumLabel[0].m_num_label.text);
            Assert.Equal("1", settle.huoBiNumLabel[1].m_num_label.text);
            Assert.Equal("20", settle.huoBiValueLabel[1].m_num_label.text);
            Assert.Equal(gold + 500, player.getActorgold());
            Assert.Equal(diamond + 20, player.getActordiamond());
            Assert.True(settle.shengFuObj[0].activeSelf);   // won

            // The exit leaves the fight for the city.
            UICamera.Click(settle.m_exit);
            Assert.True(RunUntil(() => Application.loadedLevelName == "Level" && G_GameDataCentre.mainPlayer != null, 2000));
        }

        /// <summary>A pickup's row of Monster_Info: a monster made of the runner's pickup prefab.</summary>
        static object[] Elf(int id, string name)
        {
            object[] row = Monster(id, name, "wolf");
            row[1] = "PaoKu_Elf";
            return row;
        }

        /// <summary>The array with the value at index an int, the others (ints and strings) kept.</summary>
        static SFSArray With(SFSArray a, int index, int value)
        {
            SFSArray r = new SFSArray();
            for (int i = 0; i < a.Size(); i++)
            {
                if (i == index) { r.AddInt(value); continue; }
                try { r.AddUtfString(a.GetUtfString(i)); } catch (System.InvalidCastException) { r.AddInt(a.GetInt(i)); }
            }
            return r;
        }
    }
}

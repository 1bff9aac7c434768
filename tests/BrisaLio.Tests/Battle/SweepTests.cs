using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>SWEEP: a cleared stage swept from its stage panel (G_LevelInfoPanelManager.onSweepBtnClick, then the
    /// sweep panel's one / five sweep buttons, C_SweepPanelManager): the sweep is asked of the server (ext HangUp
    /// mutipleImmediatelyEnd) and its answer pays each run's gold and exp less the sweep's cost; a sweep the stamina does
    /// not cover is refused before asking; the clip then shown (Z_SweepPlayerControl), the hero playing a skill of its
    /// profession with the states its acts give.</summary>
    [Collection("UnityEngine")]
    public class SweepTests : BattleHost
    {
        const int TicketID = 980016;

        /// <summary>The city with the stage, sweeps and tickets to sweep it and the server's sweep (each run pays 300 gold
        /// and 40 exp), with what the test adds.</summary>
        void BootForSweep(System.Action<SfsBootData> more = null)
        {
            BootWithStage(boot =>
            {
                Replace(boot.Reply("loadDevID"), "clientConst", 70, 10);   // sweeps a day (everyDayCanHangUpTimes)
                Replace(boot.Reply("loadDevID"), "clientConst", 92, WolfID.ToString());   // the monsters the sweep shows fought
                // Three sweep tickets in the bag: the item, its stack (itemObject.GetData) and its bag box.
                boot.AddRow("item", Fields("1i3s8i1s3i1s1i1s1i2s", 0, TicketID, 1, "Sweep Ticket", 3, "Atlas_items_1;ticket", 13, 99));
                boot.Reply("PlayerInfo", "Key=getData.ALL").PutSFSArray("itemData", Arr(1, Arr(2, TicketID, 3, 99, "t1", 1, 0, 0, 0f, Arr(0))));
                boot.Reply("PlayerInfo", "Key=getData.ALL").PutSFSArray("PackageData", Arr(1, 1, "t1", 0, 0f, 0, 0));
                if (more != null) more(boot);
            });
            Server.SetExtensionHandler("HangUp", q => Reply(q, Obj("method", "mutipleImmediatelyEnd", "result", 1, "gold", 300, "exp", 40,
                "num", q.Params.GetInt("num"), "levelID", q.Params.GetInt("levelID"), "difficulty", q.Params.GetInt("difficulty"))));
        }

        [Fact]
        public void FiveSweepsArePaidRunByRunAndAFiveSweepTheStaminaNoLongerCoversIsRefused()
        {
            BootForSweep();
            Z_Player_basicInfo player = Z_Player_Manager.getInstants().getPlayeInfo();
            OpenStagePanel();
            Transform panel = G_GameDataCentre.levelInfoPanel.transform;
            int gold = player.getActorgold(), times = player.getEveryDayHangUpTimes();

            UICamera.Click(panel.Find("sweepBtn").gameObject);
            C_SweepPanelManager sweep = panel.Find("m_sweepPanelManager").GetComponent<C_SweepPanelManager>();
            Assert.True(RunUntil(() => sweep.m_jiangs[0].m_ico.spriteName == "icon_gold", 100));   // the sweep clip's end shows it
            Assert.Equal("ico_jingyan", sweep.m_jiangs[1].m_ico.spriteName);   // the exp reward (goods id 3), a plain icon
            Assert.True(sweep.m_jiangs[1].m_ico.enabled);
            UICamera.Click(panel.Find("m_sweepPanelManager/fiveSweepBtn").gameObject);
            ISFSObject sent = Sent("HangUp", "mutipleImmediatelyEnd").Params;
            Assert.Equal(5, sent.GetInt("num"));
            Assert.Equal(StageID, sent.GetInt("levelID"));
            RunUntil(() => false, 5);
            Assert.Equal(gold + 5 * (300 - 20), player.getActorgold());   // less the sweep's cost of 20 a run
            Assert.Equal(5f, player.getPower());                           // 30 less 5 a run
            Assert.Equal(times + 5, player.getEveryDayHangUpTimes());

            UICamera.Click(panel.Find("m_sweepPanelManager/fiveSweepBtn").gameObject);
            RunUntil(() => false, 5);
            Assert.Single(Server.Requests.FindAll(r => r.Command == "HangUp"));
            Assert.True(G_PanelRoot.instance.promptRoot.Find("AffirmPanel").gameObject.activeSelf);   // stamina to buy?
        }

        [Fact]
        public void AKind37StateTheClipsSkillGivesTheHeroLowersMaxHpByItsShareOfMaxHp()
        {
            // The clip plays one of the profession's three skills (acts 1000107-09), each giving the hero at once state
            // 9370: kind 37, max HP less 10% (type 1, 10), for 0.3 s.
            BootForSweep(boot =>
            {
                boot.SetTable("skillmain", Rows(Skill(100701, 1, 1000107), Skill(100801, 1, 1000108), Skill(100901, 1, 1000109)));
                boot.Reply("PlayerInfo", "Key=getData.ALL").PutSFSArray("skillInfo", Arr(3, 100701, 1, 100801, 1, 100901, 1, 0, 100701, 100801, 100901));
                boot.SetTable("skillact", Rows(new object[] { 1, 1000107, "0;1", "2", "0;9370;100", "vigor", 999 },
                    new object[] { 2, 1000108, "0;1", "2", "0;9370;100", "vigor", 999 }, new object[] { 3, 1000109, "0;1", "2", "0;9370;100", "vigor", 999 }));
                boot.SetTable("state", Rows(Fields("2i2s5i2s1f3i1s", 0, 9370, 2, "0", 5, 37, 6, 1, 9, "0;0;1", 10, "1;10", 13, 300, 15, "Vigor")));
            });
            OpenStagePanel();
            Transform panel = G_GameDataCentre.levelInfoPanel.transform;
            UICamera.Click(panel.Find("sweepBtn").gameObject);
            C_SweepPanelManager sweep = panel.Find("m_sweepPanelManager").GetComponent<C_SweepPanelManager>();
            Assert.True(RunUntil(() => sweep.m_jiangs[0].m_ico.spriteName == "icon_gold", 100));
            UICamera.Click(panel.Find("m_sweepPanelManager/fiveSweepBtn").gameObject);
            Z_Player_Manager hero = Z_Player_Manager.getInstants();

            Assert.True(RunUntil(() => hero.isHaveThisStateInTempInfoList(37), 100));
            Assert.Equal(99f, hero.getPlayer_fight_battleValue().getActormax_hp());   // 110 less 10%
            RunUntil(() => false, 1);
            Assert.Equal(90f, hero.getPlayer_fight_battleValue().getActormax_hp());   // less 10% of 99, not of max SP (110)
        }
    }
}

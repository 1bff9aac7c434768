using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>SWEEP: a cleared stage swept from its stage panel (G_LevelInfoPanelManager.onSweepBtnClick, then the
    /// sweep panel's one / five sweep buttons, C_SweepPanelManager): the sweep is asked of the server (ext HangUp
    /// mutipleImmediatelyEnd) and its answer pays each run's gold and exp less the sweep's cost; a sweep the stamina does
    /// not cover is refused before asking.</summary>
    [Collection("UnityEngine")]
    public class SweepTests : BattleHost
    {
        const int TicketID = 980016;

        [Fact]
        public void FiveSweepsArePaidRunByRunAndAFiveSweepTheStaminaNoLongerCoversIsRefused()
        {
            BootWithStage(boot =>
            {
                Replace(boot.Reply("loadDevID"), "clientConst", 70, 10);   // sweeps a day (everyDayCanHangUpTimes)
                Replace(boot.Reply("loadDevID"), "clientConst", 92, WolfID.ToString());   // the monsters the sweep shows fought
                // Three sweep tickets in the bag: the item, its stack (itemObject.GetData) and its bag box.
                boot.AddRow("item", Fields("1i3s8i1s3i1s1i1s1i2s", 0, TicketID, 1, "Sweep Ticket", 3, "Atlas_items_1;ticket", 13, 99));
                boot.Reply("PlayerInfo", "Key=getData.ALL").PutSFSArray("itemData", Arr(1, Arr(2, TicketID, 3, 99, "t1", 1, 0, 0, 0f, Arr(0))));
                boot.Reply("PlayerInfo", "Key=getData.ALL").PutSFSArray("PackageData", Arr(1, 1, "t1", 0, 0f, 0, 0));
            });
            // The server's sweep: each run pays 300 gold and 40 exp.
            Server.SetExtensionHandler("HangUp", q => Reply(q, Obj("method", "mutipleImmediatelyEnd", "result", 1, "gold", 300, "exp", 40,
                "num", q.Params.GetInt("num"), "levelID", q.Params.GetInt("levelID"), "difficulty", q.Params.GetInt("difficulty"))));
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
    }
}

using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;
using static BrisaLio.Tests.Player.QuestTests;

namespace BrisaLio.Tests.Player
{
    /// <summary>Job 24 DAILYTASK: the quest window's ring tab (C_HuanTaskManager: everyDayTask initHuanTaskInfo, its star
    /// raised for diamonds with refreshHuan, its reward taken with getHuanAward) and world tab (C_ShiJieManager).</summary>
    [Collection("UnityEngine")]
    public class DailyTaskTests : PlayerHost
    {
        /// <summary>The ring record (HuanTask.getData): ring 1, round 1, 3 done, no round award, the task, its progress,
        /// its stars, no draws.</summary>
        static SFSArray Ring(int progress, int stars)
        {
            return Arr(1, 1, 3, false, 700011, progress, stars, 0);
        }

        [Fact]
        public void TheRingTabRaisesItsStarForDiamondsAndPaysItsRewardAndTheWorldTabListsWorldTasks()
        {
            BootData = d =>
            {
                // The ring task (slay five) and its reward at 1 and 2 stars; a world task.
                d.AddRow("Questlist", Quest(700011, "r1", "r1_o", 5, "9001", "5", 0, 0, "0", "1;100", 0));
                d.AddRow("Questlist", Quest(700012, "r1", "r1_o", 5, "9001", "5", 0, 0, "0", "1;200", 0));
                d.AddRow("Questlist", Quest(500001, "w1", "w1_o", 5, "9001", "20", 9, 101, "0", "1;500", 0));
                City(d, "r1", "Errand", "r1_o", "Slay &1", "w1", "World hunt", "w1_o", "Hunt &1");
                // Gold 100, diamonds 30; the quest log (hall function 6) and the ring tab (other function 20) open.
                string open = string.Join(",", Enumerable.Range(0, 58).Select(i => i == 6 || i == 18 + 20 ? "1" : "0"));
                Character(d, new object[] { 1, 100, 3, 30, 64, open }, new SFSArray[0], new SFSArray[0], Mine(500001, 1, 4));
            };
            BootMainZone();
            Assert.True(RunUntil(() => Const.GameActorControl, 300));

            HallButton(6);
            Z_TaskManager window = Object.FindObjectOfType<Z_TaskManager>();
            UICamera.Click(window.transform.Find("BasePanel/HuanButton").gameObject);
            var init = Sent("everyDayTask", "initHuanTaskInfo");
            Reply("everyDayTask", Obj("method", "initHuanTaskInfo", "data", Arr(1, 1, 1, 3, false, 700011, 0, 1, 0), "sendMessageID", init.Params.GetInt("sendMessageID")));
            C_HuanTaskManager ring = window.m_huantaskmanager;
            Assert.Equal("Ring 4/10", ring.m_jindu_label.text);
            Assert.Equal("Slay 0/5", ring.selected_desc_label.text);
            Assert.Equal(new[] { true, false, false, false, false }, ring.m_xings.Select(s => s.enabled));
            Assert.Equal("x130", ring.m_jianglis[0].m_number.text);
            Assert.Equal("20", ring.m_xingjihuafei.text);
            Assert.False(ring.m_lingqubtn.activeSelf);

            // A second star for 20 of the 30 diamonds: the server's total and the 2-star reward (200 + 30%).
            UICamera.Click(ring.transform.Find("tishengBtn").gameObject);
            Transform affirm = G_PanelRoot.instance.promptRoot.Find("AffirmPanel");
            Assert.Equal("Spend 20 diamonds to raise the star? (you have 30)", affirm.GetComponent<C_AffirmManager>().m_showlabel.text);
            UICamera.Click(affirm.Find("okBtn").gameObject);
            var raise = Sent("everyDayTask", "refreshHuan");
            Reply("everyDayTask", Obj("method", "refreshHuan", "result", 2, "ActorDiamond", 10, "sendMessageID", raise.Params.GetInt("sendMessageID")));
            Reply("everyDayTask", Obj("method", "updateHuanTask", "data", Ring(0, 2)));
            Assert.Equal(10, Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond());
            Assert.Equal(new[] { true, true, false, false, false }, ring.m_xings.Select(s => s.enabled));
            Assert.Equal("x260", ring.m_jianglis[0].m_number.text);
            Assert.Equal("[ff0000]20", ring.m_xingjihuafei.text);

            // Ten diamonds are too few for a third star: refused without a request.
            int sent = Server.Requests.Count;
            UICamera.Click(ring.transform.Find("tishengBtn").gameObject);
            Assert.Equal("not enough diamonds", Z_Tip_Manager.getInstants().ShowTipLabelText);
            RunUntil(() => false, 10);
            Assert.DoesNotContain(Server.Requests.Skip(sent), r => r.Command == "everyDayTask");

            // Five slain, the task is done: its reward is taken from the panel.
            Reply("everyDayTask", Obj("method", "updateHuanTask", "data", Ring(5, 2)));
            Assert.True(ring.m_lingqubtn.activeSelf);
            UICamera.Click(ring.m_lingqubtn);
            var award = Sent("everyDayTask", "getHuanAward");
            Reply("everyDayTask", Obj("method", "getHuanAward", "result", 1, "quanbuWancheng", false, "addActorGold", 260, "addActorExp", 0,
                "addActorDiamond", 0, "sendMessageID", award.Params.GetInt("sendMessageID")));
            Assert.Equal(360, Z_Player_Manager.getInstants().getPlayeInfo().getActorgold());

            // The world tab lists the world task.
            UICamera.Click(window.transform.Find("tab2").gameObject);
            RunUntil(() => false, 3);
            C_ShiJieManager world = window.m_shijiemanager;
            Assert.Equal("World hunt", world.shijie_tween_go.Find("child0/label").GetComponent<UILabel>().text);
            Assert.Equal("Hunt 4/20", world.selected_desc_label.text);
        }
    }
}

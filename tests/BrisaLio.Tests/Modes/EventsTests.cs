using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>65 EVENTS: the events screen from the hall (Z_Hall_MonoManager.HuoDongButton -> Z_NewActivityManager): the
    /// list (ext ActivityMessageHandler 1003 -> ACTIVITYMESSAGE sendActivityList) with a tab per event of the activity_template table, the
    /// chosen event's rules, period, countdown and goals (activity_condition); a reached goal's reward claimed (1002 ->
    /// sendChangeList, sendActivity), one not reached refused.</summary>
    [Collection("UnityEngine")]
    public class EventsTests : EventsHost
    {
        // ActivityInfo.GetData: its goals (id, status 0 not reached / 1 reached / 2 claimed), then id, type, class, value
        // and the seconds to its end.
        static void Event(SFSArray list, int id, long secondsLeft, params int[] goals)
        {
            list.AddInt(goals.Length / 2);
            for (int i = 0; i < goals.Length; i += 2)
            {
                SFSArray goal = new SFSArray();
                goal.AddInt(goals[i]);
                goal.AddShort((short)goals[i + 1]);
                list.AddSFSArray(goal);
            }
            foreach (int v in new[] { id, 1, 1, 0 }) list.AddInt(v);
            list.AddLong(secondsLeft);
        }

        [Fact]
        public void TheListShowsEachEventItsGoalsAndAReachedGoalIsClaimedWhileOneNotReachedIsNot()
        {
            BootWith = d =>
            {
                Items(d, 250001, 250002);
                EmptyBag(d, 5);
                // activity_template: id, name, type, class, time type (2: days from the server's opening), begin, end,
                // countdown shown, rules.
                d.AddRow("activity_template", 1, "Recharge Feast", 1, 1, 2, "3", "5", 1, "Top up to win");
                d.AddRow("activity_template", 2, "Level Race", 1, 1, 2, "0", "6", 0, "Reach the levels");
                // activity_condition: id, event, condition, rewards (id;count:id;count), text.
                d.AddRow("activity_condition", 11, 1, "", "250001;2", "Top up 100");
                d.AddRow("activity_condition", 12, 1, "", "250002;1:250001;1", "Top up 500");
                d.AddRow("activity_condition", 21, 2, "", "250002;3", "Level 30");
            };
            ConnectMainZone();
            Click(Hall, "huoDongButton");
            Z_NewActivityManager ui = Hall.ComMainBg_tran.Find("NewwonderfulActivityPanel").GetComponent<Z_NewActivityManager>();
            Assert.Equal(1003, Sent("ActivityMessageHandler").Params.GetInt("method"));

            SFSArray list = Arr(2);
            Event(list, 1, 90061, 11, 1, 12, 0);
            Event(list, 2, 100, 21, 2);
            ReplyTo("ActivityMessageHandler", "ACTIVITYMESSAGE", Obj("method", "sendActivityList", "list", list));
            Assert.True(ui.pos_go.activeSelf);
            Z_NewActivityMenuItem[] tabs = ui.activityItemPrefab_parent.GetComponentsInChildren<Z_NewActivityMenuItem>();
            Assert.Equal(new[] { "Recharge Feast", "Level Race" }, tabs.Select(t => t.btn_label.text));
            Assert.True(tabs[0].numbertips.gameObject.activeSelf);
            Assert.False(tabs[1].numbertips.gameObject.activeSelf);
            Assert.Equal("huodong_btn_01", tabs[0].btn_bg_sp.spriteName);
            Assert.Equal("Rules: Top up to win", ui.des_label.text);
            Assert.Equal("Period: 3 days", ui.huodong_time_label.text);
            Assert.Equal("Ends in 1d  01:01:00", ui.daojishi_label.text);
            Z_NewActivityAwardItem[] goals = ui.activityAwardPrefab_parent.GetComponentsInChildren<Z_NewActivityAwardItem>();
            Assert.Equal(new[] { "Top up 100", "Top up 500" }, goals.Select(g => g.rank_label.text));
            Assert.Equal("new_ui_btn_bgA_01", goals[0].btn_bg_sp.spriteName);
            Assert.Equal(2, goals[1].jiangli_item_parent.GetComponentsInChildren<Z_OnlyItem>().Length);

            // The goal not reached asks for nothing; the reached one claims its reward.
            Click(goals[1], "getBtn");
            Assert.DoesNotContain(Server.Requests, r => r.Command == "ActivityMessageHandler" && r.Params.GetInt("method") == 1002);
            Click(goals[0], "getBtn");
            ISFSObject claim = Sent("ActivityMessageHandler").Params;
            Assert.Equal(new[] { 1002, 1, 11 }, new[] { claim.GetInt("method"), claim.GetInt("A_ID"), claim.GetInt("I") });
            ReplyTo("ActivityMessageHandler", "ACTIVITYMESSAGE", Obj("method", "sendChangeList", "list", Arr(1, Prop(250001, "a1", 2))));
            SFSArray bean = new SFSArray();
            Event(bean, 1, 90000, 11, 2, 12, 0);
            ReplyTo("ActivityMessageHandler", "ACTIVITYMESSAGE", Obj("method", "sendActivity", "bean", bean));
            Assert.True(Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasItem(250001, 2, Z_Player_Manager.getInstants()));
            Assert.Equal("wz_yilingqu", goals[0].btn_wz_sp.spriteName);
            Assert.False(tabs[0].numbertips.gameObject.activeSelf);

            Click(tabs[1]);
            Assert.Equal("Rules: Reach the levels", ui.des_label.text);
            Assert.Equal("Period: 6 days", ui.huodong_time_label.text);
            Assert.False(ui.daojishi_label.enabled);
            Assert.Equal(new[] { "Level 30" }, ui.activityAwardPrefab_parent.GetComponentsInChildren<Z_NewActivityAwardItem>().Select(g => g.rank_label.text));
        }
    }
}

using System.Linq;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>53 FENGSHENG: the FengShen tournament from the hall (Z_Hall_MonoManager.fengsheng -> chat-zone ext arenaSystem
    /// RequestType 65538 -> ChatManager.handleNewPlayerArenaSystem -> C_FengShengPanelManager) and its sign-up
    /// (C_FSBaoMingPanelManager.baoming -> RequestType 65552).</summary>
    [Collection("UnityEngine")]
    public class FengShengTests : ModesHost
    {
        static C_Player_JiangeInfo Info { get { return Z_Player_Manager.getInstants().getPlayer_JiangeInfo(); } }

        int[] TypesAsked()
        {
            return Server.Requests.Where(r => r.Command == "arenaSystem").Select(r => r.Params.GetInt("RequestType")).ToArray();
        }

        [Fact]
        public void TheTournamentOpensOnItsSignUpWithTheWeeksContestsAndASignUpIsRefusedThenTaken()
        {
            BootWith = d =>
            {
                // The weekly contests: Wednesday 20-21 h (item 250001), Saturday to Sunday 19-20 h (item 250002).
                d.AddRow("fengsheng", 1, 1, "", "", "3;3", "20:00;21:00", "250001");
                d.AddRow("fengsheng", 7, 1, "", "", "6;7", "19:00;20:00", "250002");
                Items(d, 250001, 250002);
            };
            ConnectMainZone();
            ConnectChatZone();
            Text("baomingshibai", "Sign-up failed");
            Text("nijianghuodechushijifen", "You start with [XXX] points");

            int before = TypesAsked().Length;
            Click(Hall, "FengShengBtn");
            Assert.Equal(65538, TypesAsked().Last());
            // Not signed up, the points stage starts in an hour, the second season.
            Reply("arenaSystem", Obj("RequestType", 65538, "result", 0, "arenaType", 0, "jianGeEndTime", 7200000L, "LeftTime", 3600000L, "periodIndex", 2), "Chat");
            C_FengShengPanelManager ui = C_FengShengPanelManager.getInstance();
            Assert.True(ui.m_fsbaomingmanager.gameObject.activeSelf);
            Assert.False(ui.m_fsjifenmanager.gameObject.activeSelf);
            Assert.InRange(Info.m_starttime, 3590, 3600);   // counting down
            Assert.Equal(new[] { "20:00-21:00", "19:00-20:00" }, ui.m_fsbaomingmanager.m_baomings.Select(p => p.m_time.text));
            Assert.True(ui.m_fsbaomingmanager.m_baomings[1].m_items[0].gameObject.activeSelf);

            C_AffirmManager affirm() { return G_PanelRoot.instance.promptRoot.Find("AffirmPanel").GetComponent<C_AffirmManager>(); }
            Click(ui.m_fsbaomingmanager, "baomingBtn");
            Assert.Equal(65552, TypesAsked().Last());
            Reply("arenaSystem", Obj("RequestType", 65552, "result", 0), "Chat");
            Assert.Equal("Sign-up failed", affirm().m_showlabel.text);

            Click(ui.m_fsbaomingmanager, "baomingBtn");
            Reply("arenaSystem", Obj("RequestType", 65552, "result", 1, "jifen", 100), "Chat");
            Assert.Equal("You start with 100 points", affirm().m_showlabel.text);
            Assert.Equal(new[] { 65538, 65552, 65552 }, TypesAsked().Skip(before));
        }

        [Fact]
        public void ATotalTimeOfMinusOneIsKeptAsNoTime()
        {
            ConnectMainZone();
            ConnectChatZone();
            Reply("fengshengSystem", Obj("RequestType", 0x40008, "result", 4, "isJoin", 0, "stage", 0,
                "shengyuTime", 0L, "zongTime", -1L, "changci", 0), "Chat");
            Assert.Equal(-1L, Info.m_zongtime);
        }
    }
}

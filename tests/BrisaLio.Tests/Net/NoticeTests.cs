using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 78 NOTICE at the login: the login reply's notices reach the notice store and the main menu; the login
    /// notice board waits for its close button before the login goes on.</summary>
    [Collection("UnityEngine")]
    public class NoticeTests : NetHost
    {
        protected override void WithBootData(SfsBootData boot)
        {
            SFSObject reply = boot.Reply("loadLoginInfo");
            reply.PutUtfString("logingonggao", "Welcome");
            reply.PutUtfString("noticeContent", "Down at five");
            reply.PutSFSObject("activityContent", Obj("title", "Event", "content", "Double drops"));
        }

        [Fact]
        public void TheLoginReplysNoticesReachTheNoticeStoreAndTheMainMenuBannerAndTheClosedBoardLetsTheLoginOn()
        {
            Boot();
            Assert.True(RunUntil(() => G_PanelRoot.instance != null && G_PanelRoot.instance.promptRoot.Find("MenuGongGao") != null, 1000));
            C_MenuGongGaoManager board = G_PanelRoot.instance.promptRoot.Find("MenuGongGao").GetComponent<C_MenuGongGaoManager>();
            Assert.Equal("Welcome", board.m_detail.text);
            Assert.Equal("Welcome", SL_GongGaoManager.GetInstance().GetGongGaoInfoByType("logingonggao"));
            Assert.Equal("Down at five", G_GameDataCentre.gongGaoLoginMSG);
            Assert.Equal("Event", G_GameDataCentre.gongGaoActiveTitleMSG);
            Assert.Equal("Double drops", MainMenuManager.getInstance().m_gonggaolabel.text);
            RunUntil(() => false, 20);
            Assert.NotEqual(GameLoginManager.enum_statename.game, GameLoginManager.getInstane().CurrentStateName);

            UICamera.Click(board.transform.Find("closeBtn").gameObject);
            Assert.True(EnterCity());
        }
    }

    /// <summary>Job 78 NOTICE in the city: the hall's notice board (Z_Hall_MonoManager.ShowGongGao -> Z_GongGao_UIManager,
    /// the chat server's serverNotice list, a row per notice) and the scrolling banner (C_ZouMaDengMonoManager) of the
    /// chat server's pushed messages.</summary>
    [Collection("UnityEngine")]
    public class CityNoticeTests : BrisaLio.Tests.Modes.EventsHost
    {
        [Fact]
        public void TheBoardShowsTheChatServersNoticesAndTheBannerItsSystemMessageFirst()
        {
            ConnectMainZone();
            ConnectChatZone();
            Click(Hall, "GongGaoBtn");
            Z_GongGao_UIManager board = Hall.ComMainBg_tran.Find("GongGaoPanel").GetComponent<Z_GongGao_UIManager>();
            Assert.True(RunUntil(() => Server.Requests.Any(r => r.Command == "serverNotice")));
            SfsStandInSession chat = Server.Requests.Last(r => r.Command == "serverNotice").Session;
            // ServerNotice.getData per notice: id, title, content, tag, priority (1 = new).
            chat.SendExtensionResponse("serverNotice", Obj("result", 1,
                "data", Arr(2, 7, "Maintenance", "Tonight at ten", "News", 1, 8, "Festival", "Double drops all week", "Event", 0)));
            RunUntil(() => false, 3);

            C_GongGaoBtn[] rows = board.m_btns.GetComponentsInChildren<C_GongGaoBtn>();
            Assert.Equal(new[] { "News", "Event" }, rows.Select(r => r.m_showlabel.text));
            Assert.True(rows[0].m_xinobj.activeSelf);
            Assert.False(rows[1].m_xinobj.activeSelf);
            Assert.Equal("Maintenance", board.m_title.text);
            Assert.True(rows[0].m_select.activeSelf);

            Click(rows[1]);
            Assert.Equal("Festival", board.m_title.text);
            Assert.Equal("Double drops all week", board.m_detail.text);
            Assert.True(rows[1].m_select.activeSelf);
            Assert.False(rows[0].m_select.activeSelf);

            // Two pushed messages: the system one (type 1) scrolls before the player's (type 2).
            chat.SendExtensionResponse("sendplayerMsg", Obj("u_id", "20001", "type", 2, "sendMsg", "Ava found a sword", "GMMsg", false));
            chat.SendExtensionResponse("sendplayerMsg", Obj("u_id", "GM", "type", 1, "sendMsg", "Server restarts at noon", "GMMsg", true));
            RunUntil(() => false, 5);
            C_ZouMaDengMonoManager banner = Object.FindObjectOfType<C_ZouMaDengMonoManager>();
            Assert.True(banner.m_zoumadengobj.activeSelf);
            Assert.Equal("Server restarts at noon", banner.m_showlabel_1.text);
        }
    }
}

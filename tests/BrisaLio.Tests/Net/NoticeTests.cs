using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 78 NOTICE: the login reply's notices reach the notice store and the main menu; the chat server's
    /// serverNotice fills the notice board.</summary>
    [Collection("UnityEngine")]
    public class NoticeTests : NetHost
    {
        [Fact]
        public void TheLoginReplysNoticesReachTheNoticeStoreAndTheMainMenuBanner()
        {
            BootToLoginZone();
            UILabel banner = MainMenuManager.getInstance().m_gonggaolabel;
            if (banner.GetComponent<BoxCollider>() == null) banner.gameObject.AddComponent<BoxCollider>(); // as the scene holds it

            SFSObject reply = new SFSObject();
            reply.PutUtfString("logingonggao", "Welcome");
            reply.PutUtfString("noticeContent", "Down at five");
            SFSObject activity = new SFSObject();
            activity.PutUtfString("title", "Event");
            activity.PutUtfString("content", "Double drops");
            reply.PutSFSObject("activityContent", activity);
            reply.PutSFSArray("Data", new SFSArray());
            SFSArray zones = new SFSArray();
            zones.AddInt(0);
            zones.AddUtfString("");
            reply.PutSFSArray("Zone", zones);
            reply.PutInt("serverStatus", 0);
            reply.PutBool("whiteListStatus", true);
            Server.Sessions[0].SendExtensionResponse("loadLoginInfo", reply);

            Assert.True(RunUntil(() => SL_GongGaoManager.GetInstance().GetGongGaoInfoByType("logingonggao") == "Welcome", 20));
            Assert.Equal("Down at five", G_GameDataCentre.gongGaoLoginMSG);
            Assert.Equal("Event", G_GameDataCentre.gongGaoActiveTitleMSG);
            Assert.Equal("Double drops", banner.text);
        }

        [Fact]
        public void TheChatServersNoticeListFillsTheNoticeBoard()
        {
            BootToLoginZone();
            ChatManager.m_strServerIP = Server.Host;
            ChatManager.m_nPort = Server.Port;
            ChatManager.getInstance().start();
            Assert.True(RunUntil(() => ChatManager.getInstance().state == 1));
            Z_GongGao_UIManager.g_refresh = false;

            ChatManager.getInstance().getServerNotice();
            ReceivedRequest sent = Sent("serverNotice");
            SFSObject reply = new SFSObject();
            reply.PutInt("result", 1);
            SFSArray data = new SFSArray();
            data.AddInt(1);
            data.AddInt(7); data.AddUtfString("Maintenance"); data.AddUtfString("Tonight"); data.AddUtfString("new"); data.AddInt(1);
            reply.PutSFSArray("data", data);
            sent.Session.SendExtensionResponse("serverNotice", reply);

            Assert.True(RunUntil(() => Z_GongGao_UIManager.g_refresh, 20));
            ServerNotice notice = ServerNoticeControl.getInstants().getServerNoticeList().Single();
            Assert.Equal("Maintenance", notice.getTitle());
            Assert.Equal("Tonight", notice.getContent());
        }
    }
}

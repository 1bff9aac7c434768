using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 79 GMTOOLS: GM commands go out on one-shot connections to the named zone's server; the user-limit
    /// lists decide mutes.</summary>
    [Collection("UnityEngine")]
    public class GmToolsTests : NetHost
    {
        [Fact]
        public void TheGmScreenListsTheServersAndSendsACommandPerUidAndANoticeThroughItsButtons()
        {
            BootWithTables("GM");
            SFSArray zones = Arr(2, "1", "S1", 0, 0, Address, "LoginZone", Address, "MainZoneGM", Address, "BattleZone", Address, "ChatZone1",
                "2", "S2", 0, 0, Address, "LoginZone2", Address, "MainZone2", Address, "BattleZone", Address, "ChatZone2", "1");
            // The login zone answers the device (GMToolsServer takes its zone list from there; GM_ToolsManager its reset
            // device ids, then the zone list from loadLoginInfo).
            Server.SetExtensionHandler("loadDevID", r => r.Session.SendExtensionResponse("loadDevID", Obj("Zone", zones, "data", Arr("GM", "GM"))));
            Server.SetExtensionHandler("loadLoginInfo", r => r.Session.SendExtensionResponse("loadLoginInfo", Obj("Zone", zones)));

            // Both panels of the scene have the button (GM_ToolsManager's takes the first press); GMToolsServer's ip field
            // is left as it starts: the settings' login zone, where the stand-in listens.
            GUI.PressButton("getServerList");
            GUI.PressButton("getServerList");
            Assert.True(RunUntil(() => Server.Requests.Any(r => r.Command == "loadDevID" && r.Params.GetUtfString("devID") == "GM"), 20));
            Assert.Equal("LoginZone", Server.Requests.Last(r => r.Command == "loadDevID").Session.Zone);
            Assert.True(RunUntil(() => ZoneControl.getInstance().getZoneForName("S1")?.getMainname() == "MainZoneGM", 10));

            // The screen's uid, command and value fields (the first text fields it draws once the list is in), then execute
            // on the first server of the list.
            GUI.TypeText("u1;u2");
            GUI.TypeText("kickPlayer");
            GUI.TypeText("bye");
            GUI.PressButton("execute");
            Assert.True(RunUntil(() => Server.Requests.Count(r => r.Command == "GMToolsHandler") == 2, 50));
            var sent = Server.Requests.Where(r => r.Command == "GMToolsHandler").ToList();
            Assert.Equal(new[] { "u1", "u2" }, sent.Select(r => r.Params.GetUtfString("u_id")));
            Assert.All(sent, r => Assert.Equal("kickPlayer", r.Params.GetUtfString("method")));
            Assert.All(sent, r => Assert.Equal("bye", r.Params.GetUtfString("sendMsg")));
            Assert.All(sent, r => Assert.Equal("1", r.Params.GetUtfString("zoneID")));
            Assert.Equal("MainZoneGM", sent[0].Session.Zone);

            // A login notice: the fields keep the command's texts, then the notice's type and content.
            GUI.TypeText("u1;u2");
            GUI.TypeText("kickPlayer");
            GUI.TypeText("bye");
            GUI.TypeText("1");
            GUI.TypeText("Maintenance at noon");
            GUI.PressButton("sendgonggao");
            Assert.True(RunUntil(() => Server.Requests.Any(r => r.Command == "GMToolsHandler" && r.Params.ContainsKey("gonggaocontent")), 50));
            var notice = Server.Requests.Last(r => r.Command == "GMToolsHandler");
            Assert.Equal("GongGao", notice.Params.GetUtfString("method"));
            Assert.Equal("Maintenance at noon", notice.Params.GetUtfString("gonggaocontent"));
            Assert.Equal("LoginZone", notice.Session.Zone);
        }

        [Fact]
        public void AChatServerUserLimitMutesOnlyWithTypeTwoAndStatusZero()
        {
            BootToLoginZone();
            Player("u7901", 0);
            ChatManager.m_strServerIP = Server.Host;
            ChatManager.m_nPort = Server.Port;
            ChatManager.getInstance().start();
            Assert.True(RunUntil(() => ChatManager.getInstance().state == 1));
            var chat = Server.Sessions.Last();

            chat.SendExtensionResponse("updateUserLimit", Limits("u7901", 2, 1));
            RunUntil(() => false, 3);
            Assert.False(GmManager.getInstance().CheckJinYan());

            chat.SendExtensionResponse("updateUserLimit", Limits("u7901", 2, 0));
            Assert.True(RunUntil(() => GmManager.getInstance().CheckJinYan(), 10));
            GmManager.getInstance().userLimitList.Clear();
        }

        static SFSObject Limits(string uid, int type, int status)
        {
            SFSArray list = new SFSArray();
            list.AddInt(1);
            list.AddUtfString(uid); list.AddInt(type); list.AddInt(status);
            SFSObject o = new SFSObject();
            o.PutSFSArray("userLimit", list);
            return o;
        }
    }
}

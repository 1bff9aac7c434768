using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 79 GMTOOLS: GM commands go out on one-shot connections to the named zone's server. (The user-limit
    /// list's mute: ChatTests.)</summary>
    [Collection("UnityEngine")]
    public class GmToolsTests : NetHost
    {
        protected override void WithBootData(SfsBootData data)
        {
            // The login zone answers the device (GMToolsServer takes its zone list from there; GM_ToolsManager its reset
            // device ids, then the zone list from loadLoginInfo): two zones, every server at the stand-in.
            string at = Server.Host + ":" + Server.Port;
            SFSArray zones = Arr(2, "1", "S1", 0, 0, at, "LoginZone", at, "MainZoneGM", at, "BattleZone", at, "ChatZone1",
                "2", "S2", 0, 0, at, "LoginZone2", at, "MainZone2", at, "BattleZone", at, "ChatZone2", "1");
            data.Reply("loadDevID").PutSFSArray("Zone", zones);
            data.Reply("loadDevID").PutSFSArray("data", Arr("GM", "GM"));
            data.Reply("loadLoginInfo").PutSFSArray("Zone", zones);
        }

        [Fact]
        public void TheGmScreenListsTheServersAndSendsACommandPerUidAndANoticeThroughItsButtons()
        {
            Boot("GM");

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
    }
}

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
        public void TheServerListButtonAsksTheSettingsLoginZoneAndAGmCommandGoesOutOncePerUidOnTheListedMainServer()
        {
            BootWithTables("GM");
            SFSArray zones = Arr(1, "1", "S1", 0, 0, Address, "LoginZone", Address, "MainZoneGM", Address, "BattleZone", Address, "ChatZone1", "1");
            Server.SetExtensionHandler("loadDevID", r => r.Session.SendExtensionResponse("loadDevID", Obj("Zone", zones)));

            // Both panels of the scene have the button (GM_ToolsManager's takes the first press); GMToolsServer's ip field
            // is left as it starts: the settings' login zone, where the stand-in listens.
            GUI.PressButton("getServerList");
            GUI.PressButton("getServerList");
            Assert.True(RunUntil(() => Server.Requests.Any(r => r.Command == "loadDevID" && r.Params.GetUtfString("devID") == "GM"), 20));
            Assert.Equal("LoginZone", Server.Requests.Last(r => r.Command == "loadDevID").Session.Zone);

            Assert.True(RunUntil(() => ZoneControl.getInstance().getZoneForName("S1")?.getMainname() == "MainZoneGM", 10));
            GM_ChatManager.sendGMCommand("bye", "S1", "kickPlayer", "u1;u2");

            Assert.True(RunUntil(() => Server.Requests.Count(r => r.Command == "GMToolsHandler") == 2, 50));
            var sent = Server.Requests.Where(r => r.Command == "GMToolsHandler").ToList();
            Assert.Equal(new[] { "u1", "u2" }, sent.Select(r => r.Params.GetUtfString("u_id")));
            Assert.All(sent, r => Assert.Equal("kickPlayer", r.Params.GetUtfString("method")));
            Assert.All(sent, r => Assert.Equal("1", r.Params.GetUtfString("zoneID")));
            Assert.Equal("MainZoneGM", sent[0].Session.Zone);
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

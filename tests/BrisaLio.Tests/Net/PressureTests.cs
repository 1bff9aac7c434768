using System.Linq;
using Sfs2X.Requests;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 80 PRESSURE: the load-test screen (Z_PressureMainGUI, the Pressure scene) through its own fields and
    /// buttons: one login-zone client per simulated device (prefix + 4-digit index) makes its character, then one main-zone
    /// client per character logs in, takes its data, joins the city and walks there (TransformInfo, stick).</summary>
    [Collection("UnityEngine")]
    public class PressureTests : NetHost
    {
        // The screen's text fields in the order it draws them: server, port, clients, device prefix, zone.
        static void Fields(string clients, string device, string zone)
        {
            GUI.TypeText(Z_PressureSConnectionGUI.serverName);
            GUI.TypeText(Z_PressureSConnectionGUI.serverPort.ToString());
            GUI.TypeText(clients);
            GUI.TypeText(device);
            GUI.TypeText(zone);
        }

        [Fact]
        public void TwoClientsMakeTheirCharactersGoIntoTheCityAndWalk()
        {
            // The load-test scene runs beside the program: the program's login makes its player and loads the city's
            // constants, which each client's data and city join read (Z_Player_basicInfo.setCityId,
            // G_GameDataCentre.getPlayerPositionAtCity).
            Assert.True(BootToCity());
            Application.LoadLevel("Pressure");
            int before = Server.Requests.Count;
            Server.SetExtensionHandler("CreateNewPlayer", r => r.Session.SendExtensionResponse("CreateNewPlayer",
                Obj("m_Reslut", 0, "u_id", "p" + r.Params.GetUtfString("dev_id"))));
            Server.SetExtensionHandler("PlayerJoinCityInfoHandler", r => r.Session.SendExtensionResponse("PlayerJoinCityInfoHandler", Obj()));

            Fields("2", "dev", "LoginZone");
            GUI.PressButton("connectCreate");
            Assert.True(RunUntil(() => Server.Sessions.Count(s => s.User != null && s.Zone == "LoginZone" && s.User.Name.StartsWith("dev")) == 2, 50));
            Assert.Equal(new[] { "dev0000", "dev0001" }, Server.Requests.Skip(before).Where(r => r.Request is LoginRequest)
                .Select(r => ((LoginRequest)r.Request).UserName));

            GUI.PressButton("Create Players");
            Assert.True(RunUntil(() => Server.Requests.Count(r => r.Command == "CreateNewPlayer") == 2, 20));
            RunUntil(() => false, 5);
            GUI.PressButton("getPids");
            RunUntil(() => false, 2);
            Assert.Equal(new[] { "pdev0000", "pdev0001" }, Z_PressureLoginMono.pids);

            Fields("2", "dev", "MainZone");
            GUI.PressButton("connectCreate");
            Assert.True(RunUntil(() => Server.Sessions.Count(s => s.User != null && s.Zone == "MainZone" && s.User.Name.StartsWith("pdev")) == 2, 50));
            GUI.PressButton("GoInto Game");
            Assert.True(RunUntil(() => Z_PressureNetWorkManager.GoIntoCity_num == 2, 50));
            Assert.Equal(2, Z_PressureNetWorkManager.GoInto_num);

            GUI.PressButton("sendTransform");
            Assert.True(RunUntil(() => Server.Requests.Skip(before).Count(r => r.Command == "TransformInfo") >= 2, 200));
            Assert.Equal(new[] { "pdev0000", "pdev0001" }, Server.Requests.Skip(before).Where(r => r.Command == "TransformInfo")
                .Select(r => r.Params.GetUtfString("u_id")).Distinct().OrderBy(u => u));
            Assert.All(Server.Requests.Skip(before).Where(r => r.Command == "TransformInfo"), r => Assert.Equal("stick", r.Params.GetUtfString("method")));
        }

        [Fact]
        public void AMainZoneClientThatTheServerRefusesIsMarkedFailed()
        {
            Boot("Pressure");
            Server.SetExtensionHandler("CreateNewPlayer", r => r.Session.SendExtensionResponse("CreateNewPlayer",
                Obj("m_Reslut", 0, "u_id", "p" + r.Params.GetUtfString("dev_id"))));
            Fields("1", "dev", "LoginZone");
            GUI.PressButton("connectCreate");
            Assert.True(RunUntil(() => Server.Sessions.Any(s => s.User != null && s.User.Name == "dev0000"), 50));
            GUI.PressButton("Create Players");
            Assert.True(RunUntil(() => Server.Requests.Any(r => r.Command == "CreateNewPlayer"), 20));
            RunUntil(() => false, 5);
            GUI.PressButton("getPids");
            RunUntil(() => false, 2);

            // The main-zone client is sent to a port where no server listens.
            GUI.TypeText(Z_PressureSConnectionGUI.serverName);
            GUI.TypeText((Z_PressureSConnectionGUI.serverPort + 1).ToString());
            GUI.TypeText("1");
            GUI.TypeText("dev");
            GUI.TypeText("MainZone");
            GUI.PressButton("connectCreate");
            RunUntil(() => false, 5);
            Assert.Equal(Z_PressureSConnectionGUI.CONNECTSTATE_CONNECTFAILED, Z_PressureSConnectionGUI.sconnectList.Single().connectState);
        }
    }
}

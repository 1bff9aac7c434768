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
        public void ThreeClientsMakeTheirCharactersGoIntoTheCityAndWalk()
        {
            BootWithTables("Pressure");
            // The load-test client reads each client's city through the program's own player (Z_Player_basicInfo.setCityId),
            // which the tool itself never makes: it runs beside a program whose player is made and whose last city
            // position is kept (G_GameDataCentre.getPlayerPositionAtCity, where each client joins the city).
            Z_Player_Manager.getInstants().Init();
            G_PlayerPrefsHandler.getInstance().updatePlayerPos(new Vector3(12f, 0f, 30f));
            G_PlayerPrefsHandler.getInstance().clearDebugPressurePlayerPid();
            Server.SetExtensionHandler("CreateNewPlayer", r => r.Session.SendExtensionResponse("CreateNewPlayer",
                Obj("m_Reslut", 0, "u_id", "p" + r.Params.GetUtfString("dev_id"))));
            Server.SetExtensionHandler("PlayerJoinCityInfoHandler", r => r.Session.SendExtensionResponse("PlayerJoinCityInfoHandler", Obj()));

            Fields("3", "dev", "LoginZone");
            GUI.PressButton("connectCreate");
            Assert.True(RunUntil(() => Server.Sessions.Count(s => s.User != null && s.Zone == "LoginZone") == 3, 50));
            Assert.Equal(new[] { "dev0000", "dev0001", "dev0002" }, Server.Requests.Where(r => r.Request is LoginRequest)
                .Select(r => ((LoginRequest)r.Request).UserName));

            GUI.PressButton("Create Players");
            Assert.True(RunUntil(() => Server.Requests.Count(r => r.Command == "CreateNewPlayer") == 3, 20));
            RunUntil(() => false, 5);
            GUI.PressButton("getPids");
            RunUntil(() => false, 2);
            Assert.Equal(new[] { "pdev0000", "pdev0001", "pdev0002" }, Z_PressureLoginMono.pids);

            Fields("3", "dev", "MainZone");
            GUI.PressButton("connectCreate");
            Assert.True(RunUntil(() => Server.Sessions.Count(s => s.User != null && s.Zone == "MainZone") == 3, 50));
            GUI.PressButton("GoInto Game");
            Assert.True(RunUntil(() => Z_PressureNetWorkManager.GoIntoCity_num == 3, 50));
            Assert.Equal(3, Z_PressureNetWorkManager.GoInto_num);

            GUI.PressButton("sendTransform");
            Assert.True(RunUntil(() => Server.Requests.Count(r => r.Command == "TransformInfo") >= 3, 200));
            Assert.Equal(3, Server.Requests.Where(r => r.Command == "TransformInfo").Select(r => r.Params.GetUtfString("u_id")).Distinct().Count());
            Assert.All(Server.Requests.Where(r => r.Command == "TransformInfo"), r => Assert.Equal("stick", r.Params.GetUtfString("method")));
        }
    }
}

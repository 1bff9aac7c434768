using System.Linq;
using Sfs2X.Requests;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 80 PRESSURE: the load-test client opens one login-zone client per simulated device (prefix + 4-digit
    /// index) and each asks for its account.</summary>
    [Collection("UnityEngine")]
    public class PressureTests : NetHost
    {
        [Fact]
        public void ConnectCreateLogsInOneClientPerDeviceAndEachAsksForItsAccount()
        {
            BootWithTables("Pressure");
            Z_PressureMainGUI.zoneName = "LoginZone";
            Z_PressureLoginMono.m_login_num = "3";
            Z_PressureLoginMono.mac_first_str = "dev";

            Object.FindObjectOfType<Z_PressureMainGUI>().connectCreate();

            Assert.True(RunUntil(() => Server.Sessions.Count(s => s.User != null) == 3, 50));
            var logins = Server.Requests.Where(r => r.Request is LoginRequest).Select(r => (LoginRequest)r.Request).ToList();
            Assert.Equal(new[] { "dev0000", "dev0001", "dev0002" }, logins.Select(l => l.UserName));
            Assert.All(logins, l => Assert.Equal("LoginZone", l.ZoneName));

            Z_PressureLoginMono.LoginPlayers();
            Assert.True(RunUntil(() => Server.Requests.Count(r => r.Command == "loadLoginInfo") == 3, 20));
            Assert.Equal(3, Server.Requests.Where(r => r.Command == "loadLoginInfo").Select(r => r.Session).Distinct().Count());
        }
    }
}

using System.Linq;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 1 BOOT: the debug login scene (GSLogin2) logs in as the id typed in its IMGUI window.</summary>
    [Collection("UnityEngine")]
    public class DebugLoginTests : NetHost
    {
        [Fact]
        public void TheDebugLoginSceneLogsInAsTheTypedId()
        {
            Boot("GSLogin2");
            RunUntil(() => false, 2);
            Assert.Equal("GSLogin2", Application.loadedLevelName);
            GUI.TypeText("player42");
            RunUntil(() => false, 1);
            GUI.PressButton("登录指定id");
            Assert.True(AtMainMenu());
            Assert.Equal("MainMenu", Application.loadedLevelName);
            Assert.Equal("player42", Server.Requests.Last(r => r.Command == "loadLoginInfo").Params.GetUtfString("devID"));
            Assert.Equal("player42", PlayerDevID.getInstants().DevID);
        }
    }
}

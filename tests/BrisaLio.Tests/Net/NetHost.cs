using System.Linq;
using BrisaLio.Tests.Game;
using Sfs2X.StandIn;

namespace BrisaLio.Tests.Net
{
    /// <summary>
    /// The program booted to its login zone or main menu, with helpers to find recorded requests.
    /// </summary>
    public abstract class NetHost : GameHost
    {
        /// <summary>Runs frames until the login reaches the main menu (the boot's last step).</summary>
        protected bool AtMainMenu()
        {
            return RunUntil(() => GameLoginManager.getInstane() != null && GameLoginManager.getInstane().CurrentStateName == GameLoginManager.enum_statename.game, 3000);
        }

        /// <summary>Boots the first scene and waits for the login zone's first request.</summary>
        protected void BootToLoginZone()
        {
            Boot();
            Xunit.Assert.True(RunUntil(() => Received("loadDevID")));
        }

        /// <summary>Runs frames until the command (and method) arrives; that request, or null.</summary>
        protected ReceivedRequest Sent(string command, string method = null, int frames = 50)
        {
            RunUntil(() => (method == null ? Last(command) : Last(command, method)) != null, frames);
            return method == null ? Last(command) : Last(command, method);
        }

        protected ReceivedRequest Last(string command)
        {
            return Server.Requests.LastOrDefault(r => r.Command == command);
        }

        protected ReceivedRequest Last(string command, string method)
        {
            return Server.Requests.LastOrDefault(r => r.Command == command && r.Params.ContainsKey("method") && r.Params.GetUtfString("method") == method);
        }
    }
}

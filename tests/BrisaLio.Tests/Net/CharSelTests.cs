using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 3 CHARSEL: the picked zone points the main-zone connection; Start logs the picked character in.</summary>
    [Collection("UnityEngine")]
    public class CharSelTests : NetHost
    {
        static MainMenuManager Menu
        {
            get { return MainMenuManager.getInstance(); }
        }

        void Pick(string uid, int kind)
        {
            AccSmallPlayerInfo info = new AccSmallPlayerInfo();
            info.u_id = uid;
            info.type = kind;
            G_PlayerItemManager item = Menu.selectMenu.player1;
            item.setSmallPlayerInfo(info);
            Menu.selectMenu.currentPlayer = item;
        }

        bool LoggedIn(string uid)
        {
            return Server.Requests.Any(r => r.Request is LoginRequest && ((LoginRequest)r.Request).UserName == uid);
        }

        [Fact]
        public void StartWithAPickedCharacterLogsItIntoThePickedZonesMainServer()
        {
            BootToLoginZone();
            PlayerDevID.getInstants().zone = StandInZone("7", "MainZone7");
            Assert.Equal("127.0.0.1", SConnectionGUI.serverName);
            Assert.Equal(9933, SConnectionGUI.serverPort);
            Pick("u3001", 2);

            Menu.StartGameButton();

            Assert.True(RunUntil(() => LoggedIn("u3001")));
            LoginRequest login = (LoginRequest)Server.Requests.Last(r => r.Request is LoginRequest).Request;
            Assert.Equal("MainZone7", login.ZoneName);
            Assert.Equal("u3001", PlayerDevID.getInstants().u_id);
            Assert.Equal(2, Const.PLAYER_KIND);
        }

        [Fact]
        public void ABlacklistedCharacterIsNotLoggedIn()
        {
            BootToLoginZone();
            PlayerDevID.getInstants().zone = StandInZone();
            SFSArray limits = new SFSArray();
            limits.AddInt(1);
            limits.AddUtfString("u3002"); limits.AddInt(1); limits.AddInt(0);
            GmManager.getInstance().initUserLimitList(limits);
            Pick("u3002", 1);

            try { Menu.StartGameButton(); }
            finally { GmManager.getInstance().userLimitList.Clear(); }

            RunUntil(() => false, 20);
            Assert.False(LoggedIn("u3002"));
        }
    }
}

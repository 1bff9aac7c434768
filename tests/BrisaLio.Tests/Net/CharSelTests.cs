using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Net
{
    /// <summary>Job 3 CHARSEL: a server picked on the main menu lists its characters; one is deleted, one created in the
    /// freed slot and logged in; a blocked character is refused.</summary>
    [Collection("UnityEngine")]
    public class CharSelTests : NetHost
    {
        static MainMenuManager Menu
        {
            get { return MainMenuManager.getInstance(); }
        }

        /// <summary>
        /// True once any recorded request is a LoginRequest whose user name is the given character
        /// id, so a blocked or refused character leaves it false.
        /// </summary>
        bool LoggedIn(string uid)
        {
            return Server.Requests.Any(r => r.Request is LoginRequest && ((LoginRequest)r.Request).UserName == uid);
        }

        /// <summary>The account's characters of zone 1 as the login zone lists them (u_id, level, name, kind, slot).</summary>
        void Characters(params object[][] chars)
        {
            // The zone array starts with the character count and zone id "1". Each character then
            // adds a row of its five given values followed by four zeros.
            SFSArray zone = Arr(chars.Length, "1");
            SFSObject equip = new SFSObject();
            foreach (object[] c in chars)
            {
                zone.AddSFSArray(Arr(c[0], c[1], c[2], c[3], c[4], 0, 0, 0, 0));
                // Each character also gets an equipment entry under its u_id.
                equip.PutSFSArray((string)c[0], Arr(0));
            }
            // Both the plain loadLoginInfo reply and the one for method=loadLoginUICharacter are
            // replaced, so the first listing and a later re-ask give the same characters.
            foreach (string when in new[] { null, "method=loadLoginUICharacter" })
            {
                Server.BootData().Reply("loadLoginInfo", when).PutSFSArray("Data", Arr(Arr(1, zone), 0L));
                Server.BootData().Reply("loadLoginInfo", when).PutSFSObject("z_Euip_Atrr_Info", equip);
            }
        }

        [Fact]
        public void PickAServerDeleteACharacterAndCreateOneInTheFreedSlotThatLogsIn()
        {
            Boot();
            // Lio sits in slot 1 and Mei in slot 2. The labels read the name, two spaces, then
            // "Lv." and the level, so Lio at level 3 shows as "Lio  Lv.3".
            Characters(new object[] { "10001", 3, "Lio", 1, 1 }, new object[] { "10002", 7, "Mei", 2, 2 });
            Server.SetExtensionHandler("CreateNewPlayer", q =>
            {
                bool delete = q.Params.GetUtfString("method") == "deletePlayer";
                // A delete narrows the replies to Lio alone before answering, so the list that is
                // asked again has slot 2 empty.
                if (delete) Characters(new object[] { "10001", 3, "Lio", 1, 1 });
                q.Session.SendExtensionResponse("CreateNewPlayer", delete ? Obj("m_Reslut", -1) : Obj("m_Reslut", 0, "u_id", "10003"));
            });
            Assert.True(AtMainMenu());
            G_SelectMenuManager select = Menu.selectMenu;
            PickServer();
            Assert.True(RunUntil(() => select.player2.getSmallPlayerInfo() != null));
            Assert.Equal("Lio  Lv.3", select.player1.nameLabel.text);
            Assert.Equal("Mei  Lv.7", select.player2.nameLabel.text);

            // Only loadLoginInfo requests that carry a method key are counted, and the count taken
            // before the delete is the baseline for the re-ask.
            System.Func<int> listAsked = () => Server.Requests.Count(r => r.Command == "loadLoginInfo" && r.Params.ContainsKey("method"));
            int asked = listAsked();
            UICamera.Click(select.player2.gameObject);
            UICamera.Click(select.m_deleteobj);
            UICamera.Click(G_PanelRoot.instance.promptRoot.Find("AffirmPanel/okBtn").gameObject);
            ReceivedRequest delete = Sent("CreateNewPlayer", "deletePlayer");
            Assert.Equal("10002", delete.Params.GetUtfString("u_id"));
            Assert.Equal(2, delete.Params.GetInt("position"));
            // The list is asked again after the delete.
            Assert.True(RunUntil(() => listAsked() > asked));
            // Five more frames let the re-asked list reach the slots before they are checked.
            RunUntil(() => false, 5);
            Assert.Null(select.player2.getSmallPlayerInfo());
            Assert.True(select.player2.createLabel.gameObject.activeSelf);

            // The freed slot opens character creation; a class is picked and the drawn name erased.
            UICamera.Click(select.player2.gameObject);
            C_CreatePlayerManager create = Menu.m_createplayer;
            Assert.True(RunUntil(() => create.m_inputlabel.text.Length > 0, 100));
            UICamera.Click(create.transform.Find("xssBtn").gameObject);
            // After the xss button, the second background is the only one with suffix 2, and the
            // second model is shown.
            Assert.Equal(new[] { "juese_ck1", "juese_xss2", "juese_wd1", "juese_mx1" }, create.m_bgs.Select(b => b.spriteName));   // the chosen class's background
            Assert.True(create.m_players[1].gameObject.activeSelf);
            UICamera.Click(create.m_inputlabel.gameObject);
            // Twenty backspaces erase a drawn name of up to twenty characters and leave the field
            // empty. An empty name is refused with a prompt before anything is sent.
            UICamera.Notify(create.m_inputlabel.gameObject, "OnInput", new string('\b', 20));
            UICamera.Click(create.transform.Find("createBtn").gameObject);
            Assert.Equal(Z_Tools.ui_chars_get("tishi_nameEmpty"), G_PanelRoot.instance.promptRoot.Find("AffirmPanel").GetComponent<C_AffirmManager>().m_showlabel.text);
            Assert.Null(Last("CreateNewPlayer", "CreateNewPlayer"));

            UICamera.Click(create.m_inputlabel.gameObject);
            UICamera.Notify(create.m_inputlabel.gameObject, "OnInput", "Ann");
            UICamera.Click(create.transform.Find("createBtn").gameObject);
            ReceivedRequest made = Sent("CreateNewPlayer", "CreateNewPlayer");
            // Type 2 is the class picked with xssBtn, and position 2 is the slot freed by the
            // delete. The same kind ends up in Const.PLAYER_KIND after the login.
            Assert.Equal(2, made.Params.GetInt("type"));
            Assert.Equal(2, made.Params.GetInt("position"));
            Assert.Equal("Ann", System.Text.Encoding.UTF8.GetString(made.Params.GetByteArray("nameByteArray").Bytes));
            // The login goes out under u_id 10003, the id in the handler's create reply.
            Assert.True(RunUntil(() => LoggedIn("10003")));
            Assert.Equal(2, Const.PLAYER_KIND);
        }

        [Fact]
        public void DeleteWithoutClickingASlotDeletesTheCharacterTheListSelected()
        {
            Boot();
            Characters(new object[] { "10001", 3, "Lio", 1, 1 }, new object[] { "10002", 7, "Mei", 2, 2 });
            Assert.True(AtMainMenu());
            G_SelectMenuManager select = Menu.selectMenu;
            PickServer();
            Assert.True(RunUntil(() => select.player2.getSmallPlayerInfo() != null));
            // Once the list is in, the menu selects slot 1 without a click, and delete acts on
            // that character.
            Assert.Same(select.player1, select.currentPlayer);

            // The list selected slot 1 by itself; delete acts on that character.
            UICamera.Click(select.m_deleteobj);
            UICamera.Click(G_PanelRoot.instance.promptRoot.Find("AffirmPanel/okBtn").gameObject);
            ReceivedRequest delete = Sent("CreateNewPlayer", "deletePlayer");
            Assert.Equal("10001", delete.Params.GetUtfString("u_id"));
            Assert.Equal(1, delete.Params.GetInt("position"));
        }

        [Fact]
        public void ACharacterTheLoginReplyListsAsBlockedIsNotLoggedInAndTheMenuSaysSo()
        {
            Boot();
            // The login zone's user limits: the character 10001 is blocked.
            Server.BootData().Reply("loadLoginInfo").PutSFSArray("userLimit", Arr(1, "10001", 1, 0));
            Assert.True(AtMainMenu());
            PickServer();
            Assert.True(RunUntil(() => Menu.selectMenu.currentPlayer != null));
            UICamera.Click(Menu.selectMenu.m_startobj);

            // Twenty frames give a login time to go out, so its absence afterwards means the start
            // was refused.
            RunUntil(() => false, 20);
            Assert.False(LoggedIn("10001"));
            Assert.Equal(Z_Tools.ui_chars_get("useridoutlogin"), G_PanelRoot.instance.promptRoot.Find("AffirmPanel").GetComponent<C_AffirmManager>().m_showlabel.text);
        }
    }
}

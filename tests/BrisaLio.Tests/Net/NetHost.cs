using System;
using System.IO;
using System.Linq;
using UnityEngine;
using BrisaLio.Tests.Game;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.StandIn;

namespace BrisaLio.Tests.Net
{
    /// <summary>
    /// The program booted to its login zone, with helpers to pick a zone (server list entry) whose servers are the
    /// stand-in, to join the main zone as the game does it, and to find recorded requests.
    /// </summary>
    public abstract class NetHost : GameHost, IDisposable
    {
        protected const string Address = "127.0.0.1:9933";

        protected void BootWithTables(string scene = "MainMenu")
        {
            Boot(scene);
            ServerSendList.getInstants().clearMessage();
        }

        /// <summary>Runs frames until the login reaches the main menu (the boot's last step).</summary>
        protected bool AtMainMenu()
        {
            return RunUntil(() => GameLoginManager.getInstane() != null && GameLoginManager.getInstane().CurrentStateName == GameLoginManager.enum_statename.game, 3000);
        }

        /// <summary>Boots the first scene and waits for the login zone's first request.</summary>
        protected void BootToLoginZone()
        {
            BootWithTables();
            Xunit.Assert.True(RunUntil(() => Received("loadDevID")));
        }

        /// <summary>A server-list entry as Zone.getData reads it, every server at the stand-in.</summary>
        protected static Zone StandInZone(string id = "1", string mainName = "MainZone")
        {
            SFSArray a = new SFSArray();
            foreach (string s in new[] { id, "S" + id }) a.AddUtfString(s);
            a.AddInt(0);
            a.AddInt(0);
            foreach (string s in new[] { Address, "LoginZone", Address, mainName, Address, "BattleZone", Address, "ChatZone" })
                a.AddUtfString(s);
            Zone zone = new Zone();
            zone.getData(a, 0);
            return zone;
        }

        /// <summary>The zone chosen and the main zone joined as MainMenuManager does after a character is picked.</summary>
        protected SfsStandInSession JoinMainZone(string uid)
        {
            BootToLoginZone();
            PlayerDevID.getInstants().zone = StandInZone();
            PlayerDevID.getInstants().u_id = uid;
            SConnectionGUI.instance.StartConnect();
            Xunit.Assert.True(RunUntil(() => (SConnectionGUI.connectState & 1) != 0));
            return Server.Requests.Last(r => r.Request is LoginRequest && ((LoginRequest)r.Request).UserName == uid).Session;
        }

        /// <summary>A Resources prefab (under Prefabs/) as the project ships its view.</summary>
        protected static GameObject Prefab(string path, Type type)
        {
            return (GameObject)Resources.Load("Prefabs/" + path);
        }

        /// <summary>The signed-in player as the PlayerInfo reply leaves it (basic info only).</summary>
        protected static Z_Player_Manager Player(string uid, int diamonds)
        {
            Z_Player_Manager m = new Z_Player_Manager();
            m.Init();
            m.setU_id(uid);
            m.setPlayeInfo(new Z_Player_basicInfo(m));
            m.getPlayeInfo().setActordiamond(diamonds);
            Z_Player_Manager.Instants = m;
            return m;
        }

        /// <summary>Runs frames until the command (and method) arrives; that request, or null.</summary>
        protected ReceivedRequest Sent(string command, string method = null, int frames = 50)
        {
            RunUntil(() => (method == null ? Last(command) : Last(command, method)) != null, frames);
            return method == null ? Last(command) : Last(command, method);
        }

        /// <summary>A reply echoing the request's sendMessageID, as the server answers.</summary>
        protected static SFSObject ReplyTo(ReceivedRequest request, string method)
        {
            SFSObject o = new SFSObject();
            if (request != null && request.Params.ContainsKey("sendMessageID")) o.PutInt("sendMessageID", request.Params.GetInt("sendMessageID"));
            o.PutUtfString("method", method);
            return o;
        }

        protected ReceivedRequest Last(string command)
        {
            return Server.Requests.LastOrDefault(r => r.Command == command);
        }

        protected ReceivedRequest Last(string command, string method)
        {
            return Server.Requests.LastOrDefault(r => r.Command == command && r.Params.ContainsKey("method") && r.Params.GetUtfString("method") == method);
        }

        public new void Dispose()
        {
            // The debug login's id and the account are static: a later test starts without them (GameHost.Boot resets
            // the rest).
            GSLogin2.Playeraccountid = null;
            AlsaVel.loginInfo = null;
            // So is the login notice, which a later boot would show and wait on.
            SL_GongGaoManager.GetInstance().SetGongGaoInfoByType("logingonggao", string.Empty);
            base.Dispose();
        }
    }
}

using System;
using System.IO;
using System.Linq;
using BrisaLio.Tests.Game;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.StandIn;

namespace BrisaLio.Tests.Player
{
    /// <summary>
    /// The program booted with a fresh player and its main-zone client connected to the stand-in server as
    /// SConnectionGUI connects it (replies go to NetworkManager.OnExtensionResponse, the login bit set so
    /// NetworkManager pumps ServerSendList).
    /// </summary>
    public abstract class PlayerHost : GameHost, IDisposable
    {
        protected const string Me = "u1";
        protected SfsStandInSession Main;

        protected void BootMainZone()
        {
            Boot();
            // A few rows of the ui-chars table (Const reads it once per process) that the tests read back.
            foreach (string[] row in new[] { new[] { "huode", "got " }, new[] { "jinbi", " gold" }, new[] { "xuanshi", " diamonds" }, new[] { "jingyan", " exp" },
                new[] { "notenoughxuanshi", "not enough diamonds" }, new[] { "dangqianyidaozuigaoxingji", "top star already" },
                new[] { "qingshuruxiangxidewentimiaoshu", "Describe the problem" }, new[] { "qingshuruyouxiaodexinxineirong", "Please enter a message" } })
                Const.ui_chars[row[0]] = row[1];
            ServerSendList.getInstants().clearMessage();
            Z_Player_Manager.Instants = null;
            Z_Player_Function.destoryInstants();
            FuncControl.getInstance().getFuncList().Clear();
            Z_Player_Manager.getInstants().Init();
            Z_Player_Manager.getInstants().setU_id(Me);
            PlayerDevID.getInstants().u_id = Me;
            // The picked server (Zone.getData's order), every server at the stand-in.
            string addr = Server.Host + ":" + Server.Port;
            Zone zone = new Zone();
            zone.getData(Arr("1", "S1", 0, 0, addr, "LoginZone", addr, "MainZone", addr, "BattleZone", addr, "ChatZone"), 0);
            PlayerDevID.getInstants().zone = zone;
            int before = Server.Sessions.Count;
            SmartFox sfs = new SmartFox(false);
            sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, NetworkManager.getInstants().OnExtensionResponse);
            SConnectionGUI.smartFox = sfs;
            sfs.Connect(Server.Host, Server.Port);
            sfs.Send(new LoginRequest(Me, string.Empty, "MainZone"));
            Main = Server.Sessions.Last();
            TimeManager.mainZoneInstance = new TimeManager();
            SConnectionGUI.connectState |= 1;
            // The server acknowledges saved open flags (an ordered request: the queue waits for it).
            Server.SetExtensionHandler("playerOpenIcon", q => q.Session.SendExtensionResponse("playerOpenIcon",
                Obj("result", true, "sendMessageID", q.Params.GetInt("sendMessageID"))));
        }

        /// <summary>The last request of that command (and method) the main zone got, after running frames until it came.</summary>
        protected ReceivedRequest Sent(string cmd, string method = null, int frames = 100)
        {
            ReceivedRequest found = null;
            RunUntil(() => (found = Server.Requests.LastOrDefault(r => r.Command == cmd
                && (method == null || (r.Params.ContainsKey("method") && r.Params.GetUtfString("method") == method)))) != null, frames);
            return found;
        }

        /// <summary>The last request of that command once the queue has drained (null if none).</summary>
        protected ReceivedRequest LastSent(string cmd)
        {
            RunUntil(() => false, 100);
            return Server.Requests.LastOrDefault(r => r.Command == cmd);
        }

        /// <summary>A reply or push on the main zone, then a few frames so the game takes it.</summary>
        protected void Reply(string cmd, ISFSObject reply, int frames = 3)
        {
            Main.SendExtensionResponse(cmd, reply);
            RunUntil(() => false, frames);
        }

        /// <summary>An array laid out as a reader reads it ("3i2s1f": ints 0, strings "", floats 0), with the given
        /// positions set: (index, value) pairs.</summary>
        protected static SFSArray Layout(string layout, params object[] at)
        {
            SFSArray a = new SFSArray();
            int n = 0, pos = 0;
            foreach (char c in layout)
            {
                if (char.IsDigit(c)) { n = n * 10 + (c - '0'); continue; }
                for (int i = 0; i < Math.Max(n, 1); i++, pos++)
                {
                    object v = c == 'i' ? 0 : c == 's' ? "" : c == 'f' ? 0f : (object)false;
                    for (int j = 0; j + 1 < at.Length; j += 2) if ((int)at[j] == pos) v = at[j + 1];
                    if (v is int) a.AddInt((int)v);
                    else if (v is string) a.AddUtfString((string)v);
                    else if (v is float) a.AddFloat((float)v);
                    else a.AddBool((bool)v);
                }
                n = 0;
            }
            return a;
        }

        public new void Dispose()
        {
            SConnectionGUI.connectState = 0;
            SConnectionGUI.smartFox = null;
            ServerSendList.getInstants().clearMessage();
            FuncControl.getInstance().getFuncList().Clear();
            G_GameDataCentre.currentLevelType = 0;
            G_GameDataCentre.cameraPlayer = null;
            base.Dispose();
        }
    }
}

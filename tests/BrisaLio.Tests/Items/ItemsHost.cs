using System;
using System.Linq;
using BrisaLio.Tests.Game;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;

namespace BrisaLio.Tests.Items
{
    /// <summary>
    /// The program booted, a player set up as Init leaves it, and the main-zone client connected to the stand-in
    /// server as SConnectionGUI connects it, with the login bit set so NetworkManager pumps ServerSendList.
    /// </summary>
    public abstract class ItemsHost : GameHost, IDisposable
    {
        protected SfsStandInSession Main;

        readonly System.Collections.Generic.List<string> traces = new System.Collections.Generic.List<string>();

        void OnTrace(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Exception) traces.Add(condition + "\n" + stackTrace);
        }

        protected void BootMainZone()
        {
            Application.logMessageReceived += OnTrace;
            Boot();
            ServerSendList.getInstants().clearMessage();
            Z_Player_Manager.Instants = new Z_Player_Manager();
            Z_Player_Manager.Instants.Init();
            Z_Player_Manager.Instants.setU_id("u1");
            int before = Server.Sessions.Count;
            SmartFox sfs = new SmartFox(false);
            SConnectionGUI.smartFox = sfs;
            sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, NetworkManager.getInstants().OnExtensionResponse);
            sfs.Connect(Server.Host, Server.Port);
            RunUntil(() => false, 2);
            if (!RunUntil(() => sfs.IsConnected && Server.Sessions.Count > before, 50)) throw new InvalidOperationException("main zone not connected");
            Main = Server.Sessions.Last();
            TimeManager.mainZoneInstance = new TimeManager();
            SConnectionGUI.connectState |= 1;
        }

        /// <summary>The request the main-zone client sent with this command (and method, if given); null if none within the frames.</summary>
        protected ReceivedRequest Sent(string cmd, string method = null, int frames = 20)
        {
            ReceivedRequest found = null;
            RunUntil(() => (found = Server.Requests.LastOrDefault(r => r.Session == Main && r.Command == cmd
                && (method == null || (r.Params.ContainsKey("method") && r.Params.GetUtfString("method") == method)))) != null, frames);
            return found;
        }

        /// <summary>Sends a reply/push on the main zone and runs a few frames so it is handled.</summary>
        protected void Reply(string cmd, ISFSObject reply, int frames = 3)
        {
            Main.SendExtensionResponse(cmd, reply);
            RunUntil(() => false, frames);
        }

        protected static SFSObject Obj(string method)
        {
            SFSObject o = new SFSObject();
            o.PutUtfString("method", method);
            return o;
        }

        public new void Dispose()
        {
            string dump = Environment.GetEnvironmentVariable("ITEMS_LOG");
            if (dump != null) System.IO.File.AppendAllText(dump, "== " + GetType().Name + "\n" + string.Join("\n", Log) + "\n" + string.Join("\n", traces) + "\n");
            Application.logMessageReceived -= OnTrace;
            SConnectionGUI.connectState = 0;
            SConnectionGUI.smartFox = null;
            ServerSendList.getInstants().clearMessage();
            base.Dispose();
        }
    }
}

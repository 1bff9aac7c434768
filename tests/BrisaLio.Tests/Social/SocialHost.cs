using System;
using System.IO;
using System.Linq;
using BrisaLio.Tests.Game;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.StandIn;
using Sfs2X.Util;

namespace BrisaLio.Tests.Social
{
    /// <summary>
    /// The program booted with a fresh player, its main-zone connection made as SConnectionGUI makes it (the
    /// extension replies go to NetworkManager.OnExtensionResponse) and, on demand, the chat zone joined through
    /// ChatManager.start. Both connect to the stand-in server the settings name.
    /// </summary>
    public abstract class SocialHost : GameHost, IDisposable
    {
        protected const string Me = "u100";
        protected const string SensitiveWord = "badword";

        /// <summary>The program's main-zone and chat-zone connections as the stand-in server sees them.</summary>
        protected SfsStandInSession Main, Chat;

        protected readonly System.Collections.Generic.List<string> Errors = new System.Collections.Generic.List<string>();

        protected SocialHost()
        {
            UnityEngine.Application.logMessageReceived += OnError;
        }

        void OnError(string condition, string stackTrace, UnityEngine.LogType type)
        {
            if (type == UnityEngine.LogType.Exception || type == UnityEngine.LogType.Error) Errors.Add(condition + "\n" + stackTrace);
        }

        void IDisposable.Dispose()
        {
            UnityEngine.Application.logMessageReceived -= OnError;
            // What the tests set in the game's statics does not outlive them.
            SConnectionGUI.smartFox = null;
            SConnectionGUI.connectState = 0;
            GmManager.Instants = null;
            VipControl.instance = null;
            Dispose();
        }

        protected void BootMainZone()
        {
            Boot();
            PlayerDevID.getInstants().u_id = Me;
            Z_Player_Manager.Instants = null;
            Z_Player_Manager player = Z_Player_Manager.getInstants();
            player.Init();
            player.setU_id(Me);
            player.getPlayeInfo().setName("Me");
            ServerSendList.getInstants().clearMessage();

            SmartFox sfs = new SmartFox(false);
            sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, NetworkManager.getInstants().OnExtensionResponse);
            SConnectionGUI.smartFox = sfs;
            sfs.Connect(Server.Host, Server.Port);
            Main = Server.Sessions.Last();
            sfs.Send(new LoginRequest(Me, string.Empty, G_GameDataCentre.getMainName()));
            TimeManager.mainZoneInstance = new TimeManager();
            SConnectionGUI.connectState |= 1;
        }

        /// <summary>ChatManager.start as G_BaseDataLoading calls it (at the settings' address, whatever zone an earlier
        /// test chose); true once the chat zone logged in.</summary>
        protected bool JoinChat()
        {
            ChatManager.m_strServerIP = Server.Host;
            ChatManager.m_nPort = Server.Port;
            ChatManager.getInstance().start();
            Chat = Server.Sessions.Last();
            return RunUntil(() => ChatManager.getInstance().state == ChatManager.CHATZONE_INIT_OVER);
        }

        /// <summary>The last request of this command (after running frames until it was sent).</summary>
        protected ReceivedRequest Sent(string command)
        {
            RunUntil(() => false, 3);
            RunUntil(() => Received(command), 50);
            return Server.Requests.LastOrDefault(r => r.Command == command);
        }

        /// <summary>Answers the last request of this command on its own connection, echoing its sendMessageID.</summary>
        protected void Reply(string request, string replyCmd, ISFSObject reply)
        {
            ReceivedRequest r = Sent(request);
            if (r.Params.ContainsKey("sendMessageID")) reply.PutInt("sendMessageID", r.Params.GetInt("sendMessageID"));
            r.Session.SendExtensionResponse(replyCmd, reply);
            RunUntil(() => false, 3);
        }

        /// <summary>Pushes a reply nobody asked for on the given connection (Main or Chat).</summary>
        protected void Push(SfsStandInSession session, string cmd, ISFSObject data)
        {
            session.SendExtensionResponse(cmd, data);
            RunUntil(() => false, 3);
        }

    }
}

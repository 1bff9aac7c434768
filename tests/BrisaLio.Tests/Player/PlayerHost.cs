using System;
using System.Linq;
using BrisaLio.Tests.Game;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.StandIn;
using UnityEngine;

namespace BrisaLio.Tests.Player
{
    /// <summary>
    /// The program booted to the city as a player goes (GameHost.BootToCity): the stand-in's character 10001 stands
    /// in the city, its main-zone session is Main.
    /// </summary>
    public abstract class PlayerHost : GameHost
    {
        protected const string Me = "10001";
        protected SfsStandInSession Main;

        /// <summary>What a test adds to the stand-in's boot data (tables, replies) before the boot asks for it.</summary>
        protected Action<SfsBootData> BootData;

        protected void BootMainZone()
        {
            Xunit.Assert.True(BootToCity());
            Main = Server.Requests.Last(r => r.Request is LoginRequest && ((LoginRequest)r.Request).ZoneName == "MainZone").Session;
        }

        protected override void WithBootData(SfsBootData data)
        {
            if (BootData != null) BootData(data);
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

        /// <summary>The main quest's tracker clicked beside its NPC: the NPC's talk (saying that first, when given) is
        /// tapped through to its end and the turn-in pop-up, returned once it has slid in. A quest's talk hides its continue button
        /// (Z_TalkManager.initTaskDialogs), so the player taps the box's base image.</summary>
        protected Z_TaskCompleteMonoManager TalkFromTheTracker(string says = null)
        {
            UICamera.Click(Z_Hall_MonoManager.Instance.m_zhutask.transform.Find("xunluBtn").gameObject);
            Transform talk = null;
            Xunit.Assert.True(RunUntil(() => (talk = G_CityManager.getInstance().TalkManager.transform.Find("Talk")) != null && talk.gameObject.activeSelf, 20));
            Z_TalkManager box = talk.GetComponent<Z_TalkManager>();
            if (says != null) Xunit.Assert.True(RunUntil(() => box.talkLabel.text == says, 100));
            Z_TaskCompleteMonoManager pop = null;
            Xunit.Assert.True(RunUntil(() =>
            {
                if (box.gameObject.activeSelf) UICamera.Click(box.speakerName.gameObject);
                return !box.gameObject.activeSelf && (pop = UnityEngine.Object.FindObjectOfType<Z_TaskCompleteMonoManager>()) != null
                    && pop.transform.localPosition.x == 0f;
            }, 300));
            return pop;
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
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BrisaLio.Host;
using BrisaLio.Tests.Game;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Items
{
    /// <summary>
    /// For the growth jobs: the program booted to the city as a player goes (GameHost.BootToCity), the
    /// stand-in answering the boot from its data set as changed first by the test's BootWith (tables, held replies);
    /// the hall (Z_Hall_MonoManager) opens the screens.
    /// </summary>
    public abstract class GrowthHost : GameHost
    {
        /// <summary>Changes to the stand-in's boot data, made before the program's first request.</summary>
        protected Action<SfsBootData> BootWith;

        protected override void WithBootData(SfsBootData data)
        {
            // The character panel asks for the level's average attributes (LevelAverageAttribute.getData: 22 ints).
            Hold(data, "getLevelAttribute", null, Obj("result", 1, "data", Row("22i")));
            if (BootWith != null) BootWith(data);
        }

        static void Hold(SfsBootData data, string cmd, string when, SFSObject reply)
        {
            if (data.Reply(cmd, when) == null) data.SetReply(cmd, when, reply);
        }

        /// <summary>The boot's PlayerInfo reply (the character as the server sends it at login).</summary>
        protected static SFSObject PlayerInfo(SfsBootData b)
        {
            return b.Reply("PlayerInfo", "Key=getData.ALL");
        }

        /// <summary>Sets one value of the character's BasicData (Z_Player_basicInfo.GetData's order: 1 gold, 3 diamonds, 5 level).</summary>
        protected static void Basic(SfsBootData b, int index, object value)
        {
            SFSArray basic = (SFSArray)PlayerInfo(b).GetSFSArray("BasicData");
            PropertyInfo elements = typeof(SFSArray).GetProperty("Elements", BindingFlags.NonPublic | BindingFlags.Instance);
            ((IList)elements.GetValue(basic))[index] = ((IList)elements.GetValue(Arr(value)))[0];
        }

        /// <summary>The character's open features (BasicData's openIcon: 18 hall functions, then 40 others), the given
        /// hall functions open.</summary>
        protected static void Opened(SfsBootData b, params int[] functions)
        {
            string[] flags = Enumerable.Repeat("0", 58).ToArray();
            foreach (int f in functions) flags[f] = "1";
            Basic(b, 64, string.Join(",", flags));
        }

        /// <summary>A table as its reader reads it: the row count, then the rows' values one after another.</summary>
        protected static SFSArray Table(params object[][] rows)
        {
            List<object> all = new List<object> { rows.Length };
            foreach (object[] row in rows) all.AddRange(row);
            return Arr(all.ToArray());
        }

        protected static Z_Player_basicInfo Info { get { return Z_Player_Manager.getInstants().getPlayeInfo(); } }
        protected static Z_Hall_MonoManager Hall { get { return Z_Hall_MonoManager.Instance; } }

        /// <summary>Boots to the city: the hero stands in the Level scene, the loading screen gone, the hall is up.</summary>
        protected void City()
        {
            Assert.True(BootToCity());
            Assert.True(RunUntil(() => Const.GameActorControl, 500));
        }

        /// <summary>Clicks the object at that path under the root (NGUI's click), then runs a few frames.</summary>
        protected void Click(Component root, string path = null)
        {
            Transform t = path == null ? root.transform : root.transform.Find(path);
            Assert.True(t != null, "no " + path + " under " + root.name);
            UICamera.Click(t.gameObject);
            RunUntil(() => false, 3);
        }

        /// <summary>A screen opened from the character panel (hall button 07, MyRole): its button there, its panel under the hall's screens.</summary>
        protected T CharacterScreen<T>(string button, string panel) where T : Component
        {
            HallButton(7);
            Click(Hall.transform.parent.Find("MyRole"), button);
            return Hall.ComMainBg_tran.Find(panel).GetComponent<T>();
        }

        /// <summary>The last request of that command (and method) the server received, after running frames until it came.</summary>
        protected ReceivedRequest Sent(string command, string method = null)
        {
            RunUntil(() => Find(command, method) != null, 100);
            return Find(command, method);
        }

        ReceivedRequest Find(string command, string method)
        {
            return Server.Requests.LastOrDefault(r => r.Command == command
                && (method == null || (r.Params.ContainsKey("method") && r.Params.GetUtfString("method") == method)));
        }

        /// <summary>Answers on the main zone under cmd (echoing the sendMessageID of the last request of that command, or
        /// of the request named, as the server does), then a few frames for the game to take it.</summary>
        protected void Reply(string cmd, ISFSObject data, string request = null)
        {
            ReceivedRequest asked = Find(request ?? cmd, null);
            if (asked != null && asked.Params.ContainsKey("sendMessageID") && !data.ContainsKey("sendMessageID"))
                data.PutInt("sendMessageID", asked.Params.GetInt("sendMessageID"));
            Server.Sessions.Last(s => s.Zone == "MainZone").SendExtensionResponse(cmd, data);
            RunUntil(() => false, 3);
        }
    }
}

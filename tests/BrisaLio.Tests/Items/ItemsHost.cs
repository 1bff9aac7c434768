using System;
using System.Collections.Generic;
using System.Linq;
using BrisaLio.Host;
using BrisaLio.Tests.Game;
using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Items
{
    /// <summary>
    /// The program booted to the city as a player goes (GameHost.BootToCity), the stand-in answering the boot from its
    /// data set, changed first by the test's BootWith; the main-zone session is the one the boot opened.
    /// </summary>
    public abstract class ItemsHost : GameHost
    {
        /// <summary>The boot data's character.</summary>
        protected const string Me = "10001";
        protected SfsStandInSession Main;
        /// <summary>The tempering plates Plates puts in the item table.</summary>
        protected const int Plate1 = 920005, Plate2 = 920006, Plate3 = 920007;

        /// <summary>Changes to the stand-in's boot data (tables, held replies), made before the program's first request.</summary>
        protected Action<SfsBootData> BootWith;
        readonly List<(string name, ISFSArray rows)> tables = new List<(string name, ISFSArray rows)>();

        protected override void WithBootData(SfsBootData data)
        {
            // The character panel asks for the level's average attributes (LevelAverageAttribute.getData: 22 ints).
            Hold(data, "getLevelAttribute", null, Obj("result", 1, "data", Arr(ItemKit.Row("22i", 0, 1))));
            if (BootWith != null) BootWith(data);
            foreach (var t in tables)
            {
                if (t.name == G_BaseTabelHandler.equipment_table) data.SetPart(t.name, "Equip_List_Data_First", (SFSArray)t.rows);
                else data.SetTable(t.name, (SFSArray)t.rows);
            }
        }

        static void Hold(SfsBootData data, string cmd, string when, SFSObject reply)
        {
            if (data.Reply(cmd, when) == null) data.SetReply(cmd, when, reply);
        }

        protected static Z_Player_basicInfo Info { get { return Z_Player_Manager.getInstants().getPlayeInfo(); } }
        protected static Z_Hall_MonoManager Hall { get { return Z_Hall_MonoManager.Instance; } }

        /// <summary>Boots to the city: the hero stands in the Level scene, the hall is up and the hero can be moved.</summary>
        protected void City()
        {
            Assert.True(BootToCity());
            // The hero is the player's to move (the city hands over control once it has entered).
            Assert.True(RunUntil(() => Const.GameActorControl, 2000));
            Main = Server.Sessions.Last(s => s.Zone == G_GameDataCentre.getMainName());
        }

        /// <summary>Sets values of the boot's PlayerInfo BasicData (index, value pairs; Z_Player_basicInfo.GetData's order).</summary>
        protected static void Basic(SfsBootData boot, params object[] at)
        {
            SFSObject info = boot.Reply("PlayerInfo", "Key=getData.ALL");
            ISFSArray old = info.GetSFSArray("BasicData");
            string layout = Player.PlayerTests.BasicLayout;
            SFSArray a = new SFSArray();
            for (int i = 0; i < layout.Length; i++)
            {
                object v = layout[i] == 's' ? old.GetUtfString(i) : layout[i] == 'f' ? old.GetFloat(i) : (object)old.GetInt(i);
                for (int j = 0; j + 1 < at.Length; j += 2) if ((int)at[j] == i) v = at[j + 1];
                if (v is string) a.AddUtfString((string)v); else if (v is float) a.AddFloat((float)v); else a.AddInt((int)v);
            }
            info.PutSFSArray("BasicData", a);
        }

        /// <summary>BasicData's openIcon (index 64): the 18 hall functions then the 40 others, these open.</summary>
        protected static string Opened(params int[] functions)
        {
            string[] flags = new string[58];
            for (int i = 0; i < flags.Length; i++) flags[i] = Array.IndexOf(functions, i) >= 0 ? "1" : "0";
            return string.Join(",", flags);
        }

        /// <summary>The row of a list of C_Forge_Pack rows (the workshop's equipment lists) that shows this item's icon.</summary>
        protected static Transform RowOf(Transform list, int basicId)
        {
            foreach (C_Forge_Pack row in list.GetComponentsInChildren<C_Forge_Pack>())
                if (row.m_icosprite.spriteName == "icon_" + basicId) return row.transform;
            throw new Xunit.Sdk.XunitException("no row of " + basicId);
        }

        /// <summary>A table the stand-in sends at the boot (held in its boot data, before City asks for the boot); the
        /// equipment table as the first of the two parts the game reads it in.</summary>
        protected void Table(string name, ISFSArray rows)
        {
            tables.Add((name, rows));
        }

        /// <summary>The forge panel opens on its workshop tab, which lists the tempering plates and shows the chosen one's
        /// recipe: the item table holds the stone and three plates (stuff type 20) for equipment up to level 10, 20, 30,
        /// Job_production their recipes (2, 2 and 5 stones and 100 gold).</summary>
        protected void Plates(int stone)
        {
            Table("item", ItemKit.Rows(ItemKit.ItemRow(stone, "Stone"), ItemKit.PlateRow(Plate1, "Iron plate", 10), ItemKit.PlateRow(Plate2, "Steel plate", 20),
                ItemKit.PlateRow(Plate3, "Star plate", 30)));
            Table("Job_production", ItemKit.Rows(ItemKit.Recipe(1, Plate1, stone, 2), ItemKit.Recipe(2, Plate2, stone, 2), ItemKit.Recipe(3, Plate3, stone, 5)));
        }

        /// <summary>The last request with this command (and method), after running frames until it came; null if none.</summary>
        protected ReceivedRequest Sent(string cmd, string method = null, int frames = 100)
        {
            ReceivedRequest found = null;
            RunUntil(() => (found = Find(cmd, method)) != null, frames);
            return found;
        }

        ReceivedRequest Find(string cmd, string method)
        {
            return Server.Requests.LastOrDefault(r => r.Session == Main && r.Command == cmd
                && (method == null || (r.Params.ContainsKey("method") && r.Params.GetUtfString("method") == method)));
        }

        /// <summary>A reply on the main zone (echoing the sendMessageID of the last request of that command, or of the command
        /// it answers, as the server does; a push where none was sent), then a few frames for the game to take it.</summary>
        protected void Reply(string cmd, ISFSObject reply, string answers = null)
        {
            ReceivedRequest asked = Find(answers ?? cmd, null);
            if (asked != null && asked.Params.ContainsKey("sendMessageID") && !reply.ContainsKey("sendMessageID"))
                reply.PutInt("sendMessageID", asked.Params.GetInt("sendMessageID"));
            Main.SendExtensionResponse(cmd, reply);
            RunUntil(() => false, 3);
        }

        /// <summary>Clicks the object at that path under the root (NGUI's click), then runs a few frames.</summary>
        protected void Click(Component root, string path = null, int frames = 3)
        {
            Transform t = path == null ? root.transform : root.transform.Find(path);
            Assert.True(t != null, "no " + path + " under " + root.name);
            UICamera.Click(t.gameObject);
            RunUntil(() => false, frames);
        }

        protected static SFSObject Obj(string method)
        {
            SFSObject o = new SFSObject();
            o.PutUtfString("method", method);
            return o;
        }
    }
}

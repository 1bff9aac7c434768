// Stand-in for the game's servers: the data set the stand-in server answers the program's start (boot) from, read from
// BootData.txt beside this file. It holds the tables the boot loads and the replies to the boot's requests, laid out as the
// game's readers read them; a request it holds no reply for stays unanswered. Tests add their own rows and replies on top.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using Sfs2X.Entities.Data;

namespace Sfs2X.StandIn
{
	/// <summary>
	/// Usage: <c>var server = new SfsStandInServer("127.0.0.1", 9933).Start().AnswerBoot(file);</c>, then
	/// <c>server.BootData().AddRow("npc", ...)</c> or <c>server.BootData().Reply("loadDevID").PutBool("fristStage", true)</c>
	/// before the boot asks; <c>server.SetExtensionHandler(cmd, ...)</c> replaces the answer to a command altogether.
	/// </summary>
	public class SfsBootData
	{
		/// <summary>The version stamp each held table is listed with in loadDevID's "Version".</summary>
		public const string TableStamp = "1";

		private readonly Dictionary<string, SFSArray> tables = new Dictionary<string, SFSArray>();
		private readonly Dictionary<string, SFSObject> parts = new Dictionary<string, SFSObject>();
		private readonly List<string> tableNames = new List<string>();
		private readonly List<HeldReply> replies = new List<HeldReply>();
		private SfsStandInServer server;

		/// <summary>
		/// Reads a data file (format: see BootData.txt). Strings "$address" in it stand for the stand-in's own
		/// "host:port", which is given here.
		/// </summary>
		public static SfsBootData Load(string file, string address)
		{
			List<string> tokens = new List<string>();
			foreach (string line in File.ReadAllLines(file))
			{
				foreach (string t in line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
				{
					if (t.StartsWith("#")) break;
					tokens.Add(t.Replace("$address", address));
				}
			}
			SfsBootData data = new SfsBootData();
			int i = 0;
			while (i < tokens.Count)
			{
				string kind = tokens[i++];
				string name = tokens[i++];
				if (kind == "table" && tokens[i] == "{")
				{
					i++;
					SFSObject held = ReadObject(tokens, ref i);
					foreach (string part in held.GetKeys()) data.SetPart(name, part, (SFSArray)held.GetSFSArray(part));
				}
				else if (kind == "table")
				{
					Expect(tokens, i++, "[");
					data.SetTable(name, ReadArray(tokens, ref i));
				}
				else if (kind == "reply")
				{
					string when = tokens[i] == "{" ? null : tokens[i++];
					Expect(tokens, i++, "{");
					data.SetReply(name, when, ReadObject(tokens, ref i));
				}
				else
				{
					throw new FormatException(file + ": 'table' or 'reply' expected, not " + kind);
				}
			}
			return data;
		}

		/// <summary>A table as its reader reads it (for most, the row count then each row's values); null if not held.</summary>
		public SFSArray Table(string name)
		{
			SFSArray t;
			tables.TryGetValue(name, out t);
			return t;
		}

		/// <summary>Holds the table (replacing one of that name): loadDevID lists it and getDBInfo sends it.</summary>
		public void SetTable(string name, SFSArray content)
		{
			if (!tables.ContainsKey(name) && !parts.ContainsKey(name)) tableNames.Add(name);
			parts.Remove(name);
			tables[name] = content;
		}

		/// <summary>
		/// Holds one part of a table its reader reads in parts, under the key the reader reads it by (replacing a part of
		/// that key, keeping the others): loadDevID lists the table once and getDBInfo sends each part under its key.
		/// </summary>
		public void SetPart(string table, string part, SFSArray content)
		{
			if (!tables.ContainsKey(table) && !parts.ContainsKey(table)) tableNames.Add(table);
			tables.Remove(table);
			if (!parts.ContainsKey(table)) parts[table] = new SFSObject();
			parts[table].PutSFSArray(part, content);
		}

		/// <summary>
		/// Adds one row to a table laid out as row count then rows (held empty if not yet held): the count goes up by
		/// one and the values follow the last row, each added with its type (int, long, float, bool, string, ISFSArray).
		/// </summary>
		public void AddRow(string table, params object[] values)
		{
			SFSArray old = Table(table);
			SFSArray t = new SFSArray();
			t.AddInt(old == null ? 1 : old.GetInt(0) + 1);
			if (old != null)
			{
				for (int i = 1; i < old.Size(); i++) t.AddData(old.Elements[i]);
			}
			foreach (object v in values) Add(t, v);
			SetTable(table, t);
		}

		/// <summary>
		/// The reply to cmd, the one held for requests whose string parameter matches when ("key=value"), or for
		/// when null the one held for any other request; null if none. Changes to it show in later answers.
		/// </summary>
		public SFSObject Reply(string cmd, string when = null)
		{
			foreach (HeldReply r in replies)
			{
				if (r.Cmd == cmd && r.When == when) return r.Params;
			}
			return null;
		}

		/// <summary>Holds the reply to cmd (replacing one held for the same cmd and when); null removes it.</summary>
		public void SetReply(string cmd, string when, SFSObject reply)
		{
			replies.RemoveAll(r => r.Cmd == cmd && r.When == when);
			if (reply != null) replies.Add(new HeldReply { Cmd = cmd, When = when, Params = reply });
			if (server != null) server.SetExtensionHandler(cmd, Answer);
		}

		/// <summary>Registers the answers on the server: each held reply's command, getDBInfo (the tables) and time.</summary>
		internal void AnswerOn(SfsStandInServer s)
		{
			server = s;
			foreach (HeldReply r in replies)
			{
				s.SetExtensionHandler(r.Cmd, Answer);
			}
			s.SetExtensionHandler("getDBInfo", AnswerTables);
			s.SetExtensionHandler("time", AnswerTime);
		}

		/// <summary>The reply whose "when" the request matches, else the plain one; loadDevID gets the tables' versions.</summary>
		private void Answer(ReceivedRequest req)
		{
			SFSObject found = null;
			foreach (HeldReply r in replies)
			{
				if (r.Cmd != req.Command) continue;
				if (r.When == null)
				{
					if (found == null) found = r.Params;
					continue;
				}
				string[] when = r.When.Split(new char[] { '=' }, 2);
				if (when.Length == 2 && req.Params.ContainsKey(when[0]) && when[1].Equals(Param(req.Params, when[0])))
				{
					found = r.Params;
					break;
				}
			}
			if (found == null) return;
			SFSObject reply = SFSCodec.Copy(found);
			if (req.Command == "loadDevID")
			{
				SFSArray versions = new SFSArray();
				versions.AddInt(tableNames.Count);
				foreach (string t in tableNames)
				{
					versions.AddUtfString(t);
					versions.AddUtfString(TableStamp);
				}
				reply.PutSFSArray("Version", versions);
			}
			Send(req, reply);
		}

		private static object Param(ISFSObject p, string key)
		{
			try
			{
				return p.GetUtfString(key);
			}
			catch (InvalidCastException)
			{
				return p.GetInt(key).ToString();
			}
		}

		/// <summary>
		/// getDBInfo: each table named in "needChange", as its bytes under its name, or one held in parts as each part's
		/// bytes under the part's key; unanswered if one is not held.
		/// </summary>
		private void AnswerTables(ReceivedRequest req)
		{
			ISFSArray names = req.Params.GetSFSArray("needChange");
			if (names == null) return;
			SFSObject reply = new SFSObject();
			reply.PutInt("m_result", 1);
			reply.PutSFSArray("needChange", names);
			for (int i = 0; i < names.Size(); i++)
			{
				SFSObject held;
				if (parts.TryGetValue(names.GetUtfString(i), out held))
				{
					foreach (string part in held.GetKeys()) reply.PutByteArray(part, ((SFSArray)held.GetSFSArray(part)).ToBinary());
					continue;
				}
				SFSArray t = Table(names.GetUtfString(i));
				if (t == null) return;
				reply.PutByteArray(names.GetUtfString(i), t.ToBinary());
			}
			Send(req, reply);
		}

		/// <summary>time: the stand-in's clock in java milliseconds ("t").</summary>
		private void AnswerTime(ReceivedRequest req)
		{
			SFSObject reply = new SFSObject();
			reply.PutLong("t", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
			Send(req, reply);
		}

		/// <summary>Answers the session that asked, echoing the request's sendMessageID (the main zone's queue waits on it).</summary>
		private static void Send(ReceivedRequest req, SFSObject reply)
		{
			if (req.Params.ContainsKey("sendMessageID")) reply.PutInt("sendMessageID", req.Params.GetInt("sendMessageID"));
			req.Session.SendExtensionResponse(req.Command, reply);
		}

		private static void Expect(List<string> tokens, int i, string what)
		{
			if (i >= tokens.Count || tokens[i] != what)
				throw new FormatException("BootData: '" + what + "' expected at " + (i < tokens.Count ? tokens[i] : "the end"));
		}

		private static SFSArray ReadArray(List<string> tokens, ref int i)
		{
			SFSArray a = new SFSArray();
			while (tokens[i] != "]")
			{
				string t = tokens[i++];
				if (t == "[")
				{
					a.AddSFSArray(ReadArray(tokens, ref i));
					continue;
				}
				// "18*i:0": eighteen ints 0.
				int times = 1;
				int star = t.IndexOf('*');
				if (star > 0 && int.TryParse(t.Substring(0, star), out times)) t = t.Substring(star + 1);
				else times = 1;
				for (int n = 0; n < times; n++) Add(a, Scalar(t));
			}
			i++;
			return a;
		}

		private static SFSObject ReadObject(List<string> tokens, ref int i)
		{
			SFSObject o = new SFSObject();
			while (tokens[i] != "}")
			{
				string key = tokens[i++];
				string t = tokens[i++];
				if (t == "[") o.PutSFSArray(key, ReadArray(tokens, ref i));
				else if (t == "{") o.PutSFSObject(key, ReadObject(tokens, ref i));
				else
				{
					object v = Scalar(t);
					if (v is int) o.PutInt(key, (int)v);
					else if (v is long) o.PutLong(key, (long)v);
					else if (v is float) o.PutFloat(key, (float)v);
					else if (v is bool) o.PutBool(key, (bool)v);
					else o.PutUtfString(key, (string)v);
				}
			}
			i++;
			return o;
		}

		/// <summary>i:int l:long f:float b:bool s:string (the rest of the token, no spaces; "s:" is the empty string).</summary>
		private static object Scalar(string t)
		{
			if (t.Length < 2 || t[1] != ':') throw new FormatException("BootData: typed value expected, not " + t);
			string v = t.Substring(2);
			switch (t[0])
			{
				case 'i': return int.Parse(v, CultureInfo.InvariantCulture);
				case 'l': return long.Parse(v, CultureInfo.InvariantCulture);
				case 'f': return float.Parse(v, CultureInfo.InvariantCulture);
				case 'b': return bool.Parse(v);
				case 's': return v;
			}
			throw new FormatException("BootData: unknown type in " + t);
		}

		private static void Add(SFSArray a, object v)
		{
			if (v is int) a.AddInt((int)v);
			else if (v is long) a.AddLong((long)v);
			else if (v is float) a.AddFloat((float)v);
			else if (v is bool) a.AddBool((bool)v);
			else if (v is string) a.AddUtfString((string)v);
			else if (v is ISFSArray) a.AddSFSArray((ISFSArray)v);
			else throw new ArgumentException("BootData: no SFSArray type for " + v);
		}

		private class HeldReply
		{
			public string Cmd;
			public string When;
			public SFSObject Params;
		}
	}

	/// <summary>The stand-in server answering the boot: <c>server.AnswerBoot(file)</c>, then <c>server.BootData()</c>.</summary>
	public static class SfsBootDataServer
	{
		private static readonly ConditionalWeakTable<SfsStandInServer, SfsBootData> held = new ConditionalWeakTable<SfsStandInServer, SfsBootData>();

		/// <summary>Loads the data file (its "$address" being this server's host:port) and answers from it.</summary>
		public static SfsStandInServer AnswerBoot(this SfsStandInServer server, string file)
		{
			SfsBootData data = SfsBootData.Load(file, server.Host + ":" + server.Port);
			data.AnswerOn(server);
			held.AddOrUpdate(server, data);
			return server;
		}

		/// <summary>The data set the server answers from; null if it was not started with one.</summary>
		public static SfsBootData BootData(this SfsStandInServer server)
		{
			SfsBootData data;
			held.TryGetValue(server, out data);
			return data;
		}
	}
}

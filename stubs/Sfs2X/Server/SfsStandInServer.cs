// Stand-in for the game's servers (login zone, main zone, chat server, battle zone, GM tools): a plain in-process
// stand-in, not a rebuild of them. It listens at a host:port of this machine in an in-process registry (no socket), accepts
// connections, logins, room joins and user variables, records every request, hands each ExtensionRequest to the handler
// the host or a test registered for its command, and lets the host or a test push events. It invents no game data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;

namespace Sfs2X.StandIn
{
	/// <summary>
	/// Usage: <c>var server = new SfsStandInServer("127.0.0.1", 9933).Start();</c>, then
	/// <c>server.SetExtensionHandler("loadDevID", req =&gt; req.Session.SendExtensionResponse("loadDevID", reply));</c>;
	/// <c>server.Requests</c> lists what clients sent; <c>server.Sessions</c> the connected clients;
	/// <c>server.Stop()</c> stops listening and drops the clients.
	/// </summary>
	public class SfsStandInServer
	{
		private static readonly Dictionary<string, SfsStandInServer> listening = new Dictionary<string, SfsStandInServer>();

		private readonly List<SfsStandInSession> sessions = new List<SfsStandInSession>();
		private readonly List<ReceivedRequest> requests = new List<ReceivedRequest>();
		private readonly Dictionary<string, Action<ReceivedRequest>> extensionHandlers = new Dictionary<string, Action<ReceivedRequest>>();
		private readonly Dictionary<string, SFSRoom> rooms = new Dictionary<string, SFSRoom>();
		private int lastUserId;

		public SfsStandInServer(string host, int port)
		{
			Host = host;
			Port = port;
		}

		public string Host { get; private set; }
		public int Port { get; private set; }

		private string Address
		{
			get { return Host + ":" + Port; }
		}

		/// <summary>
		/// Starts listening at Host:Port. Only a loopback address (127.x.x.x, ::1, "localhost") is
		/// accepted; an address already taken throws InvalidOperationException.
		/// </summary>
		public SfsStandInServer Start()
		{
			IPAddress ip;
			if (!(Host == "localhost" || (IPAddress.TryParse(Host, out ip) && IPAddress.IsLoopback(ip))))
			{
				throw new ArgumentException("A stand-in server listens only at a loopback address, not " + Host);
			}
			lock (listening)
			{
				if (listening.ContainsKey(Address))
				{
					throw new InvalidOperationException("A stand-in server already listens at " + Address);
				}
				listening[Address] = this;
			}
			return this;
		}

		/// <summary>Stops listening; every connected client gets CONNECTION_LOST with reason "unknown".</summary>
		public void Stop()
		{
			lock (listening)
			{
				SfsStandInServer current;
				if (listening.TryGetValue(Address, out current) && current == this)
				{
					listening.Remove(Address);
				}
			}
			foreach (SfsStandInSession s in Sessions)
			{
				s.Disconnect("unknown");
			}
		}

		internal static SfsStandInServer Find(string host, int port)
		{
			lock (listening)
			{
				SfsStandInServer server;
				listening.TryGetValue(host + ":" + port, out server);
				return server;
			}
		}

		/// <summary>The connected clients, oldest first.</summary>
		public List<SfsStandInSession> Sessions
		{
			get
			{
				lock (sessions)
				{
					return new List<SfsStandInSession>(sessions);
				}
			}
		}

		/// <summary>Every request received so far, in order.</summary>
		public List<ReceivedRequest> Requests
		{
			get
			{
				lock (requests)
				{
					return new List<ReceivedRequest>(requests);
				}
			}
		}

		/// <summary>
		/// Registers the handler for one extension command (null removes it). The handler runs
		/// inside the client's Send; a command without handler is only recorded.
		/// </summary>
		public void SetExtensionHandler(string cmd, Action<ReceivedRequest> handler)
		{
			lock (extensionHandlers)
			{
				if (handler == null)
				{
					extensionHandlers.Remove(cmd);
				}
				else
				{
					extensionHandlers[cmd] = handler;
				}
			}
		}

		internal SfsStandInSession Accept(SmartFox client)
		{
			SfsStandInSession s = new SfsStandInSession(this, client);
			lock (sessions)
			{
				sessions.Add(s);
			}
			return s;
		}

		internal void Remove(SfsStandInSession s)
		{
			lock (sessions)
			{
				sessions.Remove(s);
			}
		}

		internal void Receive(SfsStandInSession s, IRequest request)
		{
			ExtensionRequest ext = request as ExtensionRequest;
			// Extension parameters are taken as the server would read them off the wire.
			ReceivedRequest rec = new ReceivedRequest(s, request, ext == null ? null : ext.Command,
				ext == null ? null : (ext.Params == null ? new SFSObject() : SFSCodec.Copy(ext.Params)));
			lock (requests)
			{
				requests.Add(rec);
			}

			if (request is LoginRequest)
			{
				LoginRequest login = (LoginRequest)request;
				s.User = new SFSUser(System.Threading.Interlocked.Increment(ref lastUserId), login.UserName);
				s.Zone = login.ZoneName;
				Hashtable args = new Hashtable();
				args["user"] = s.User;
				s.SendEvent(SFSEvent.LOGIN, args);
			}
			else if (request is JoinRoomRequest)
			{
				string name = ((JoinRoomRequest)request).RoomName;
				lock (rooms)
				{
					SFSRoom room;
					if (!rooms.TryGetValue(name, out room))
					{
						room = new SFSRoom(rooms.Count + 1, name);
						rooms[name] = room;
					}
					s.Room = room;
				}
				Hashtable args = new Hashtable();
				args["room"] = s.Room;
				s.SendEvent(SFSEvent.ROOM_JOIN, args);
			}
			else if (request is SetUserVariablesRequest && s.User != null)
			{
				ArrayList changed = new ArrayList();
				foreach (UserVariable v in ((SetUserVariablesRequest)request).UserVariables)
				{
					s.User.SetVariable(v);
					changed.Add(v.Name);
				}
				// The owner and the users in the same room see the update.
				foreach (SfsStandInSession other in Sessions)
				{
					if (other == s || (s.Room != null && other.Room == s.Room))
					{
						Hashtable args = new Hashtable();
						args["user"] = s.User;
						args["changedVars"] = changed;
						other.SendEvent(SFSEvent.USER_VARIABLES_UPDATE, args);
					}
				}
			}
			else if (ext != null)
			{
				Action<ReceivedRequest> handler;
				lock (extensionHandlers)
				{
					extensionHandlers.TryGetValue(ext.Command, out handler);
				}
				if (handler != null)
				{
					handler(rec);
				}
			}
		}
	}

	/// <summary>One connected client as the stand-in server sees it.</summary>
	public class SfsStandInSession
	{
		private readonly SmartFox client;

		internal SfsStandInSession(SfsStandInServer server, SmartFox client)
		{
			Server = server;
			this.client = client;
		}

		public SfsStandInServer Server { get; private set; }

		/// <summary>The logged-in user; null before a LoginRequest.</summary>
		public SFSUser User { get; internal set; }

		/// <summary>The zone named in the LoginRequest.</summary>
		public string Zone { get; internal set; }

		/// <summary>The room last joined; null before a JoinRoomRequest.</summary>
		public Room Room { get; internal set; }

		/// <summary>Queues EXTENSION_RESPONSE (cmd, params) on the client, the object as read off the wire.</summary>
		public void SendExtensionResponse(string cmd, ISFSObject parameters)
		{
			Hashtable args = new Hashtable();
			args["cmd"] = cmd;
			args["params"] = parameters == null ? new SFSObject() : SFSCodec.Copy(parameters);
			SendEvent(SFSEvent.EXTENSION_RESPONSE, args);
		}

		/// <summary>Queues any event (e.g. SFSEvent.LOGIN_ERROR with errorMessage and errorCode) on the client.</summary>
		public void SendEvent(string type, IDictionary parameters)
		{
			client.Receive(this, new SFSEvent(type, new Hashtable(parameters)));
		}

		/// <summary>Closes the connection from the server side; the client gets CONNECTION_LOST with the reason.</summary>
		public void Disconnect(string reason)
		{
			Server.Remove(this);
			client.ConnectionLost(this, reason);
		}
	}

	/// <summary>A request as the stand-in server received it.</summary>
	public class ReceivedRequest
	{
		internal ReceivedRequest(SfsStandInSession session, IRequest request, string command, ISFSObject parameters)
		{
			Session = session;
			Request = request;
			Command = command;
			Params = parameters;
		}

		/// <summary>The client that sent it.</summary>
		public SfsStandInSession Session { get; private set; }

		/// <summary>The request object (LoginRequest, ExtensionRequest, JoinRoomRequest, SetUserVariablesRequest).</summary>
		public IRequest Request { get; private set; }

		/// <summary>The extension command; null for other requests.</summary>
		public string Command { get; private set; }

		/// <summary>The extension parameters as received (a copy); null for other requests.</summary>
		public ISFSObject Params { get; private set; }
	}
}

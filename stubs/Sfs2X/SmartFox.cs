// Replacement for the SmartFox 2X client library (Sfs2X): the client object the game's zone managers hold. It opens no
// socket: Connect reaches only an in-process stand-in server (Server/SfsStandInServer.cs) registered at that host:port.
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Requests;
using Sfs2X.StandIn;

namespace Sfs2X
{
	/// <summary>
	/// Events (connection, login, extension responses, ...) are queued as they happen and handed to
	/// the listeners only inside ProcessEvents, which the game calls from its Update.
	/// </summary>
	public class SmartFox
	{
		private readonly bool debug;
		private readonly Dictionary<string, List<EventListenerDelegate>> listeners = new Dictionary<string, List<EventListenerDelegate>>();
		private readonly Queue<BaseEvent> eventQueue = new Queue<BaseEvent>();
		private SfsStandInSession session;

		public SmartFox() : this(false)
		{
		}

		public SmartFox(bool debug)
		{
			this.debug = debug;
		}

		/// <summary>True from a successful Connect until the connection is closed by either side.</summary>
		public bool IsConnected
		{
			get { return session != null; }
		}

		/// <summary>A connect completes inside Connect, so the client is never left connecting.</summary>
		public bool IsConnecting
		{
			get { return false; }
		}

		/// <summary>A join completes inside Send, so the client is never left joining.</summary>
		public bool IsJoining
		{
			get { return false; }
		}

		/// <summary>The user the server logged this client in as; null before login.</summary>
		public User MySelf
		{
			get { return session == null ? null : session.User; }
		}

		/// <summary>
		/// Connects to the stand-in server listening at host:port. Queues CONNECTION with success
		/// true, or with success false and an errorMessage when nothing listens there.
		/// </summary>
		public void Connect(string host, int port)
		{
			SfsStandInServer server = SfsStandInServer.Find(host, port);
			Hashtable args = new Hashtable();
			if (server == null)
			{
				args["success"] = false;
				args["errorMessage"] = "No server listening at " + host + ":" + port;
			}
			else
			{
				session = server.Accept(this);
				args["success"] = true;
			}
			Enqueue(new SFSEvent(SFSEvent.CONNECTION, args));
		}

		/// <summary>Hands the request to the connected server; dropped when not connected.</summary>
		public void Send(IRequest request)
		{
			SfsStandInSession s = session;
			if (s != null)
			{
				s.Server.Receive(s, request);
			}
		}

		/// <summary>Queues UDP_INIT: success while connected, otherwise success false with an errorMessage.</summary>
		public void InitUDP(string udpHost, int udpPort)
		{
			Hashtable args = new Hashtable();
			args["success"] = session != null;
			if (session == null)
			{
				args["errorMessage"] = "Not connected";
			}
			Enqueue(new SFSEvent(SFSEvent.UDP_INIT, args));
		}

		public void AddEventListener(string eventType, EventListenerDelegate listener)
		{
			lock (listeners)
			{
				List<EventListenerDelegate> list;
				if (!listeners.TryGetValue(eventType, out list))
				{
					list = new List<EventListenerDelegate>();
					listeners[eventType] = list;
				}
				list.Add(listener);
			}
		}

		public void RemoveAllEventListeners()
		{
			lock (listeners)
			{
				listeners.Clear();
			}
		}

		/// <summary>
		/// Hands the events queued so far, in order, to the listeners registered for their type at
		/// that moment. If a listener throws, the exception propagates and the events after it stay
		/// queued for the next call.
		/// </summary>
		public void ProcessEvents()
		{
			int count;
			lock (eventQueue)
			{
				count = eventQueue.Count;
			}
			for (int i = 0; i < count; i++)
			{
				BaseEvent evt;
				lock (eventQueue)
				{
					if (eventQueue.Count == 0)
					{
						return;
					}
					evt = eventQueue.Dequeue();
				}
				EventListenerDelegate[] targets;
				lock (listeners)
				{
					List<EventListenerDelegate> list;
					targets = listeners.TryGetValue(evt.Type, out list) ? list.ToArray() : new EventListenerDelegate[0];
				}
				foreach (EventListenerDelegate target in targets)
				{
					target(evt);
				}
			}
		}

		/// <summary>Closes the connection; queues CONNECTION_LOST with reason "manual".</summary>
		public void Disconnect()
		{
			Close("manual");
		}

		/// <summary>Closes the connection if still open; queues CONNECTION_LOST with the given reason.</summary>
		public void HandleClientDisconnection(string reason)
		{
			Close(reason);
		}

		/// <summary>Drops the connection at once; queues CONNECTION_LOST with reason "unknown".</summary>
		public void KillConnection()
		{
			Close("unknown");
		}

		private void Close(string reason)
		{
			SfsStandInSession s = session;
			if (s == null)
			{
				return;
			}
			s.Server.Remove(s);
			ConnectionLost(s, reason);
		}

		/// <summary>Ends the connection of that session (if it is still this client's one).</summary>
		internal void ConnectionLost(SfsStandInSession s, string reason)
		{
			if (session != s)
			{
				return;
			}
			session = null;
			Hashtable args = new Hashtable();
			args["reason"] = reason;
			Enqueue(new SFSEvent(SFSEvent.CONNECTION_LOST, args));
		}

		/// <summary>Queues an event the server sends through that session (dropped once it is closed).</summary>
		internal void Receive(SfsStandInSession s, BaseEvent evt)
		{
			if (session == s)
			{
				Enqueue(evt);
			}
		}

		private void Enqueue(BaseEvent evt)
		{
			lock (eventQueue)
			{
				eventQueue.Enqueue(evt);
			}
		}
	}
}

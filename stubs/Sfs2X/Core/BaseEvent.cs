// Replacement for the SmartFox 2X client library (Sfs2X): an event handed to the listeners by SmartFox.ProcessEvents.
using System.Collections;

namespace Sfs2X.Core
{
	public delegate void EventListenerDelegate(BaseEvent evt);

	public class BaseEvent
	{
		private readonly string type;
		private readonly IDictionary arguments;

		public BaseEvent(string type, IDictionary args)
		{
			this.type = type;
			arguments = args ?? new Hashtable();
		}

		public string Type
		{
			get { return type; }
		}

		/// <summary>
		/// The event's values by name (a Hashtable: a name the event does not carry reads as null, and
		/// the game enumerates it as DictionaryEntry).
		/// </summary>
		public IDictionary Params
		{
			get { return arguments; }
		}

		public override string ToString()
		{
			return "[" + type + " " + arguments.Count + " params]";
		}
	}
}

// Replacement for the SmartFox 2X client library (Sfs2X): the event type names the game listens for.
using System.Collections;

namespace Sfs2X.Core
{
	/// <summary>
	/// Params per type, as the game reads them:
	/// CONNECTION: success (bool), errorMessage (string, on failure).
	/// CONNECTION_LOST: reason (string).
	/// LOGIN: user (User). LOGIN_ERROR: errorMessage (string), errorCode (read with ToString()).
	/// ROOM_JOIN: room (Room). UDP_INIT: success (bool), errorMessage (on failure).
	/// USER_VARIABLES_UPDATE: user (SFSUser), changedVars (ArrayList of variable names).
	/// EXTENSION_RESPONSE: cmd (string), params (SFSObject).
	/// LOGIN_ERROR and LOGOUT are only sent when the host or a test pushes them.
	/// </summary>
	public class SFSEvent : BaseEvent
	{
		public const string CONNECTION = "connection";
		public const string CONNECTION_LOST = "connectionLost";
		public const string LOGIN = "login";
		public const string LOGIN_ERROR = "loginError";
		public const string LOGOUT = "logout";
		public const string ROOM_JOIN = "roomJoin";
		public const string UDP_INIT = "udpInit";
		public const string USER_VARIABLES_UPDATE = "userVariablesUpdate";
		public const string EXTENSION_RESPONSE = "extensionResponse";

		public SFSEvent(string type, IDictionary args) : base(type, args)
		{
		}
	}
}

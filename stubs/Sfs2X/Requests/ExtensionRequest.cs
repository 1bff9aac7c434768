// Replacement for the SmartFox 2X client library (Sfs2X): a command with its parameters for the server's extension.
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

namespace Sfs2X.Requests
{
	public class ExtensionRequest : IRequest
	{
		public ExtensionRequest(string extCmd, ISFSObject parameters) : this(extCmd, parameters, null, false)
		{
		}

		public ExtensionRequest(string extCmd, ISFSObject parameters, Room room) : this(extCmd, parameters, room, false)
		{
		}

		public ExtensionRequest(string extCmd, ISFSObject parameters, Room room, bool useUDP)
		{
			Command = extCmd;
			Params = parameters;
			Room = room;
			UseUDP = useUDP;
		}

		public string Command { get; private set; }
		public ISFSObject Params { get; private set; }
		public Room Room { get; private set; }
		public bool UseUDP { get; private set; }
	}
}

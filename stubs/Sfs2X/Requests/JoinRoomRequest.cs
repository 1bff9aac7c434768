// Replacement for the SmartFox 2X client library (Sfs2X): join a room by name.
namespace Sfs2X.Requests
{
	public class JoinRoomRequest : IRequest
	{
		public JoinRoomRequest(string roomName)
		{
			RoomName = roomName;
		}

		public string RoomName { get; private set; }
	}
}

// Replacement for the SmartFox 2X client library (Sfs2X): log into a zone of the connected server.
namespace Sfs2X.Requests
{
	public class LoginRequest : IRequest
	{
		public LoginRequest(string userName, string password, string zoneName)
		{
			UserName = userName;
			Password = password;
			ZoneName = zoneName;
		}

		public string UserName { get; private set; }
		public string Password { get; private set; }
		public string ZoneName { get; private set; }
	}
}

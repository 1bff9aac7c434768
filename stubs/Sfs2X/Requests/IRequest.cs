// Replacement for the SmartFox 2X client library (Sfs2X): what SmartFox.Send accepts.
namespace Sfs2X.Requests
{
	public interface IRequest
	{
	}
}

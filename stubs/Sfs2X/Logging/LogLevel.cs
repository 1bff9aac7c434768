// Replacement for the SmartFox 2X client library (Sfs2X): the log level the game's managers keep as a field.
namespace Sfs2X.Logging
{
	public enum LogLevel
	{
		DEBUG,
	}
}

/// <summary>
/// Guild position codes, from NONE at 0 up to MEMBER at 3.
/// </summary>
public class GuildDef
{
	
	public enum GuildPosition
	{
		NONE = 0,
		PRESIDENT = 1,
		MANAGER = 2,
		MEMBER = 3 
	};
}

/// <summary>
/// refresh_type of NetworkManager.refreshLuandou. Nothing in the sources fixes the numbers: order of first appearance.
/// </summary>
public class LuandouRefreshType
{
    public const int ResetFuCHou = 0;
    public const int ResetOpp = 1;
}

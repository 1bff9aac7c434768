/// <summary>
/// Profession numbers as getM_profession() returns them (switch cases in G_LevelLoadingManager and
/// G_TeamLoadingPanel compare them with an int); same numbers as Const.PLAYER_KIND_*.
/// </summary>
public class ENUM_TYPE
{
    public const int TYPE_CK = 1;
    public const int TYPE_DISPENSER = 2;    // XSS
    public const int TYPE_WD = 3;
    public const int TYPE_MX = 4;
}

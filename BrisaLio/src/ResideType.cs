/// <summary>
/// Profession numbers of a player (G_HeadPortraitManager picks the fixed head icon by them); same
/// numbers as Const.PLAYER_KIND_*.
/// </summary>
public enum ResideType
{
    CK = 1,
    XSS = 2,
    WD = 3,
    MX = 4,
}

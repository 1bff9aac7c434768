/// <summary>
/// Const.PLAYER_KIND values (G_CityManager switches on the int): Female loads the xingshushi (2), Man the chikuang (1), Male the moxia (4); Monk takes wudao (3).
/// </summary>
public class PlayerEnum
{
    public const int Female = Const.PLAYER_KIND_XSS;
    public const int Man = Const.PLAYER_KIND_CK;
    public const int Male = Const.PLAYER_KIND_MX;
    public const int Monk = Const.PLAYER_KIND_WD;
}

/// <summary>
/// condType of updataWorldEvent: the player level goes as 16 (Z_Player_basicInfo sends 16, 0, level).
/// </summary>
public class Enum_Quest_tj
{
    public const int t_rwjdlv = 16;
}

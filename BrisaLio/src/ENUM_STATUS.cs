/// <summary>
/// C_Player_showInfo.inBattleZone values: Team sets 1 while the member is in a battle zone, 0 when not.
/// </summary>
public class ENUM_STATUS
{
    public const int STATUS_BATTLE_NO = 0;
}

/// <summary>
/// A BattleZoneManager.state value; Z_FightUI_LuanDouTip tests it where both branches do the same:
/// first value.
/// </summary>
public enum BattleZoneState
{
    BZone_Room,
}

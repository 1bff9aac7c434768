/// <summary>
/// A BattleZoneManager.state value; Z_VipChengWeiTip tests it where both branches do the same:
/// first value.
/// </summary>
public enum BATTLEZONE_STATE
{
    BOSS,
}

/// <summary>
/// BattleZoneManager.isServerMode values as Z_FightUI_Team names them: team PVE is the multi-player
/// battle (BATTLE_ZONE_TYPE_IN_MUTILY_BATTLE), the room list with APC players is the PK zone
/// (BATTLE_ZONE_TYPE_IN_PKZONE).
/// </summary>
public enum BattleMode
{
    MODE_PVE = BattleZoneManager.BATTLE_ZONE_TYPE_IN_MUTILY_BATTLE,
    MODE_ROOMLIST = BattleZoneManager.BATTLE_ZONE_TYPE_IN_PKZONE,
}

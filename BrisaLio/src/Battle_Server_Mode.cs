/// <summary>
/// BattleZoneManager.isServerMode values as Z_PressureChatManager names them; ChatManager passes 1
/// for a team battle and 3 for a PK battle at the same places.
/// </summary>
public enum Battle_Server_Mode
{
    None = BattleZoneManager.BATTLE_ZONE_TYPE_SINGLEPLAY,
    InTeam_Battle = BattleZoneManager.BATTLE_ZONE_TYPE_IN_MUTILY_BATTLE,
    PK_Battle = BattleZoneManager.BATTLE_ZONE_TYPE_IN_PKZONE,
}

/// <summary>
/// BattleZoneManager.state values tested by the tip and team views. Z_FightUI_Team refreshes team
/// HP in eBattleStartLoadRes, the state a running battle stays in (BATTLE_ZONE_START_INITOVER);
/// Entry is tested only where both branches do the same: first value.
/// </summary>
public enum BattleState
{
    Entry,
    eBattleStartLoadRes = BattleZoneManager.BATTLE_ZONE_START_INITOVER,
}

/// <summary>
/// BattleZoneManager.subState values: the fast-team sub type, whose members come from
/// ChatManager.m_fastTeam (BATTLE_ZONE_SUBTYPE_FASTTEAM).
/// </summary>
public enum BattleSubState
{
    eBattleStartLoadResOfTranshipment = BattleZoneManager.BATTLE_ZONE_SUBTYPE_FASTTEAM,
}

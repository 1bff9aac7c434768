/// <summary>
/// Battle zone sub states the loading screens look at.
/// </summary>
public class BattleZone_Manage
{
    /// <summary>
    /// Loading for a fast team ("mini") fight: the members come from ChatManager.m_fastTeam.
    /// </summary>
    public const int SUBSTATE_LOADING_MINI = BattleZoneManager.BATTLE_ZONE_SUBTYPE_FASTTEAM;
}

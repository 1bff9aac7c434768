/// <summary>
/// ServerSendList passes BattleModel.LUANDOU into an int parameter of playerJoinBattle when it
/// enters the brawl; the brawl's number is BattleZoneManager.BATTLE_ZONE_SUBTYPE_LUANDOU.
/// </summary>
public class BattleModel
{
    public const int LUANDOU = BattleZoneManager.BATTLE_ZONE_SUBTYPE_LUANDOU;
}

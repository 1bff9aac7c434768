
/// <summary>
/// The player's reward and sign-in state codes, used as (int)Player.X.y against the values the
/// server sends.
/// </summary>
public class Player
{
    /// <summary>
    /// Reward kinds, as Z_Tools.checkTypeById gives them for a goods id: equipment 1, prop 2, soul
    /// 3, experience 7, gold 8, diamond 10 (the same codes ServerSendList credits by type).
    /// </summary>
    public enum PlayerRewardType
    {
        equip = 1,
        item = 2,
        bestsoul = 3,
        exp = 7,
        gold = 8,
        diamond = 10,
    }

    /// <summary>
    /// A sign-in day: not signed yet (can be made up) or signed, as
    /// PlayerAccountList.DAILY_STATE_NOTSIGNIN / DAILY_STATE_SIGNIN.
    /// </summary>
    public enum PlayerRewardState
    {
        ready = 0,
        already = 1,
    }

    /// <summary>
    /// A login award day: claimable or claimed, as PlayerAccountList.BOUNS_STATE_CANBEGET /
    /// BOUNS_STATE_GETTED (0 is locked).
    /// </summary>
    public enum PlayerDailyAwardState
    {
        ready = 1,
        already = 2,
    }
}

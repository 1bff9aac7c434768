/// <summary>
/// Reward currency ids of the task table: 0 is no entry; gold 1 and bound gold 2 as in C_GoldAndExpManager; Money follows in order of first appearance.
/// </summary>
public enum RewardType
{
    Null = 0,
    Coin = 1,
    Bind = 2,
    Money = 3,
}

/// <summary>
/// Groups the numeric codes for activities: type, consume kind, recharge mode, reward status, time
/// window and rank kind. Each enum starts at None = 0. ActivityInfo keeps the activity type as a
/// plain int rather than as ActivityType, so comparing it with these values needs a cast.
/// </summary>
public class ActivityDef{

    public enum ActivityType
    {
        None = 0,

        Active = 1,

        Recharge = 2,

        Consume = 3,

        Rank = 4,

        ShockLevel = 5,

        Peakedness = 6,

        Collect = 7,

        DoubleExp = 8,
    }

    public enum ActivityConsumeType
    {
        None = 0,

        CONSUMEDIAMOND = 1,

        CONSUMEPRAY = 2,

        CONSUMEPREY = 3,
    }

    public enum ActivityRechargeType
    {
        None = 0,

        CONTINUECHARGE = 1,

        ACCUMULATECHARGE = 2,
    }

    public enum ActivityGiveStutesType
    {
        None = 0,

        Allow = 1,

        Repetition = 2,
    }

    public enum ActivityTimeType
    {
        None = 0,

        DateBetween = 1,

        DateRegBetween = 2,

        DateServerBetween = 3,
    }

    public enum ActivityRankType
    {
        None = 0,

        LevelRank = 1,

        GodtombRank = 2,

        PulseRank = 3,

        Achievement = 4,

        ArenaRank = 5,

        PowerRank = 6,

        CharmRank = 7,

        HolyBattleRank = 8,
    }
}

/// <summary>
/// G_GameDataCentre.currentLevelType values: the town is the city (Const.LEVEL_TYPE_CITY).
/// </summary>
public enum LevelType
{
    LEVELTYPE_DOWNTOWN = Const.LEVEL_TYPE_CITY,
}

/// <summary>
/// Hall update type passed to Const.setUpdateHallUpInfo; nothing reads the type back: first value.
/// </summary>
public enum HallExtraType
{
    Skill,
}

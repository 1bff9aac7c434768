/// <summary>
/// Z_Player_basicInfo.getActor_type() values: GM accounts are type 1 (getName adds the [GM] tag for type 1).
/// </summary>
public enum Actor_type
{
    type_equal_god = 1,
}

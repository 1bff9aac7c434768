/// <summary>
/// Buff and special-state bits; each name ends with its number.
/// </summary>
public class Z_Buff_Type
{
    /// <summary>
    /// Most of these values are single powers of two, so several can be set together in one mask,
    /// such as the long special_state that Z_Collider_Manager.getMySpecialState reads. 29, 41 and
    /// 291 are not single bits.
    /// </summary>
    public const int BUFF_SPECIAL_STATE_8388608 = 8388608;
    public const int BUFF_SPECIAL_STATE_268435456 = 268435456;
    public const int TEAM_BUFF_STATE_256 = 256;
    public const int TEAM_BUFF_STATE_29 = 29;
    public const int BUFF_SPECIAL_STATE_536870912 = 536870912;
    public const int BUFF_SPECIAL_STATE_291 = 291;
    public const int BUFF_SPECIAL_STATE_41 = 41;
    public const int BUFF_SPECIAL_STATE_2097152 = 2097152;
    public const int BUFF_SPECIAL_STATE_1048576 = 1048576;
    public const int BUFF_SPECIAL_STATE_134217728 = 134217728;
    public const int BUFF_SPECIAL_STATE_16777216 = 16777216;
    public const int BUFF_SPECIAL_STATE_4194304 = 4194304;
}

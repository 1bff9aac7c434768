/// <summary>
/// Soul kinds: the kind C_LuckPan animates at 20 fps is 3, as the other soul icons do for kind 3.
/// </summary>
public enum soulKind_data
{
    YINGZHAN = 3,
}

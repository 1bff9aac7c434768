/// <summary>
/// Slots of Z_Player_Function.function_other_open used as an index: the auto-battle slot is 18 (最大挂机).
/// </summary>
public class Z_Function_Type
{
    public const int TYP_LIANYU = 18;
}

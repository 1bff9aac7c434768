/// <summary>
/// Slots of Z_Player_Function.function_other_open (40 long): the world boss is slot 5 (C_Player_GuideFunctionInfo). Slots 0 to 27 belong to other features; the rest take the next free slots in order of first appearance.
/// </summary>
public enum WWXT_GONGYINGOTHERXITONG_TYPE
{
    E_OTHER_WORLDBOSS = 5,
    E_OTHER_TUHAO = 28,
    E_OTHER_XINSHOUTUHAOKU = 29,
    E_OTHER_RANGNANDAREN = 30,
}

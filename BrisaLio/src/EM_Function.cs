/// <summary>
/// Function ids for FuncControl.GetFuncByFunc: the zhenwu arena behind function_other_open slot 8 is
/// func 16 (Z_Hall_JingJiManager reads its unlock level from func 16 for the same slot).
/// </summary>
public enum EM_Function
{
    EM_Jingji = 16,
}

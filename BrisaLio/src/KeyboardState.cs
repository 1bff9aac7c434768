/// <summary>
/// Key bits of a force move (Const.CONTROL_STATE_KEYUP/DOWN/LEFT/RIGHT).
/// </summary>
public enum KeyboardState
{
    KS_Left = Const.CONTROL_STATE_KEYLEFT,
    KS_Right = Const.CONTROL_STATE_KEYRIGHT,
    KS_Up = Const.CONTROL_STATE_KEYUP,
    KS_Down = Const.CONTROL_STATE_KEYDOWN,
}

/// <summary>
/// Facing and key bits: RIGHT is Const.DIRECTION_RIGHT; the key bits are Const.CONTROL_STATE_KEY*.
/// </summary>
public class Z_Direction
{
    public const int RIGHT = Const.DIRECTION_RIGHT;
    public const int KeyLeft = Const.CONTROL_STATE_KEYLEFT;
    public const int KeyDown = Const.CONTROL_STATE_KEYDOWN;
    public const int KeyRight = Const.CONTROL_STATE_KEYRIGHT;
    public const int KeyUp = Const.CONTROL_STATE_KEYUP;
}

/// <summary>
/// Facing of the actor that starts a force move: Const.DIRECTION_RIGHT is 0, so left is 1.
/// </summary>
public enum ObjDir
{
    OD_Left = 1,
}

/// <summary>
/// Direction bits of an actor's key state (RENLETEC_ActorBasic masks dir with 15); the same bits as
/// RENLETEC_Const.DIR_UP / DIR_DOWN / DIR_LEFT / DIR_RIGHT.
/// </summary>
public class RENLETEC_DefaultConst
{
    public const int UP = RENLETEC_Const.DIR_UP;
    public const int DOWN = RENLETEC_Const.DIR_DOWN;
    public const int LEFT = RENLETEC_Const.DIR_LEFT;
    public const int RIGHT = RENLETEC_Const.DIR_RIGHT;
}

/// <summary>
/// type of C_NewbieGuideManager.SetBreakLine: 2 is the user-data error that the other server-result failures use.
/// </summary>
public class NewbieGuideType
{
    public const int Action_Error_Code = 2;
}

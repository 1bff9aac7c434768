/// <summary>
/// condType of updataWorldEvent: the played-activity events are 15.
/// </summary>
public class WorldEventType
{
    public const int TYPE15 = 15;
}

/// <summary>
/// condType of updataWorldEvent for a played activity: 15, as every other activity event sends.
/// </summary>
public class QuestPlayType
{
    public const int Forge = 15;
}

/// <summary>
/// changeType of the forge event under condType 15: 1, the one code of that family no other caller sends.
/// </summary>
public class QuestPlayComparison
{
    public const int EqualAdd = 1;
}

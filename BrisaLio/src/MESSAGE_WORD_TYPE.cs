/// <summary>
/// type of MessageManager.SendWordMessage: every other caller sends 3, its default.
/// </summary>
public class MESSAGE_WORD_TYPE
{
    public const int CHAT_SYSTEM = 3;
}

/// <summary>
/// C_Hyperlink click types read by C_MessagelistManager.hyperlinkclick: 1 is a player name, 2 an item.
/// </summary>
public enum CHATTING_HYPERLINK
{
    HYPERLINK_Goods = 2,
}

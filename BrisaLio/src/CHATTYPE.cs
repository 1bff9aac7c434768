/// <summary>
/// Chat type codes of a chat line (C_OneChatshow). Nothing in the sources fixes the numbers: order of first appearance.
/// </summary>
public enum CHATTYPE
{
    CHATTYPE_Region_GM,
    CHATTYPE_Region_Police,
    CHATTYPE_World_GM,
    CHATTYPE_Private,
    CHATTYPE_Send_Private,
    CHATTYPE_BroadCastPrivate,
    CHATTYPE_XiaoLaba,
    CHATTYPE_Combine_Chat,
}

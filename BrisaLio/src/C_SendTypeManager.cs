/// <summary>
/// The chat channels a message is sent on. The value is also the message's first field, the code
/// C_MessagelistManager sorts received messages by (world 3, private 4, team 5, arena 6, guild 8).
/// </summary>
public class C_SendTypeManager
{
    public const int COMMON = 3;    //公共（世界）
    public const int PRIVATE = 4;   //私聊
    public const int TEAM = 5;      //队伍
    public const int ARENA = 6;     //竞技场
    public const int GUILD = 8;     //公会
}

/// <summary>
/// Activity (活跃度) events the client reports to Player_Activiybouns_Manager.recivedEvent.
/// </summary>
public class Xin_Manager
{
    public enum T_XinType
    {
        type_chat_speak = Const.DailyActive_JinXingLiaoTian,     //进行聊天
    }
}

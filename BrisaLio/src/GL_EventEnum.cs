/// <summary>
/// Event types for the daily activity count (Player_Activiybouns_Manager.recivedEvent takes an int): Const's daily-activity numbers, spending energy 1040 (Const.DailyActive_UseXingDongli, as ServerSendList sends with the energy spent), the brawl 1041 and the world boss 1043.
/// </summary>
public class GL_EventEnum
{
    public const int Event_LuanDou = Const.DailyActive_Luandou;
    public const int Event_worldboss = Const.DailyActive_WorldBoss;
    public const int Event_Consume_Energy = 1040;
}

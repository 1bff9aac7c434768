/// <summary>
/// Event types for the daily activity count (Player_Activiybouns_Manager.recivedEvent takes an int): spending energy is 1040, as ServerSendList sends with the energy spent. The brawl and world boss events are not fixed by the sources: first values.
/// </summary>
public class GL_EventEnum
{
    public const int Event_LuanDou = 0;
    public const int Event_worldboss = 1;
    public const int Event_Consume_Energy = 1040;
}

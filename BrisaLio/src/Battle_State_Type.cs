/// <summary>
/// BattleZoneManager.state values as Z_PressureChatManager names them; ChatManager tests state == 0
/// at the same places.
/// </summary>
public enum Battle_State_Type
{
    Not_Inbattle = 0,
}

/// <summary>
/// Bit index in the server event mask (RENLETEC_WorldManager.getSeverEventOnOff takes an int). Bits 2, 3, 4, 5 and 6 belong to other events (Z_CangBao_UIManager, Z_Hall_MonoManager, G_LevelIconHandler); nothing fixes these three, which take the free bits 0, 1 and 7. Z_Hall_MeiRiAdd's new-event marker depends on them.
/// </summary>
public class SEVER_EVENT_TYPE
{
    public const int E_TUHAOQIYE = 0;
    public const int E_TUHAORENQIANG = 1;
    public const int E_RAGNANDAREN = 7;
}

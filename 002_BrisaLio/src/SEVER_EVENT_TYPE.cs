/// <summary>
/// Bit index in the server event mask (RENLETEC_WorldManager.getSeverEventOnOff takes an int). Bits 2, 3, 4 and 6 belong to other events; these take the free bits in order of first appearance.
/// </summary>
public class SEVER_EVENT_TYPE
{
    public const int E_TUHAOQIYE = 0;
    public const int E_TUHAORENQIANG = 1;
    public const int E_RAGNANDAREN = 5;
}

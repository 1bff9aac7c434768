/// <summary>
/// Portal kinds (G_PortalBaseInfo.getType()).
/// </summary>
public class PortalManager
{
    public enum PortalType
    {
        SHUTTLE = 110,  //穿梭传送门：打开关卡地图
    }
}

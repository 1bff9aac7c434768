/// <summary>
/// Constants read against the level tables.
/// </summary>
public class ConstantData
{
    /// <summary>
    /// C_Level_Status.getLevelType() values: the cavern is the PaoKu level, the cart the HuSong
    /// escort (Const.LEVEL_STATUS_TYPE_PAOKU / _HUSONG; C_HallTask picks paoku_bg / husong_bg).
    /// </summary>
    public enum LEVEL_TYPE
    {
        CAVERN = 5,
        CART = 6,
    }
}

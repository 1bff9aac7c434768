/// <summary>
/// Tip types (Z_Tip_Manager takes an int): 0 view by id, 1 an owned item by prop id, 5 an item just obtained (Z_Tip_PopEquipMainManager).
/// </summary>
public class TIP_TYPE
{
    public const int KEYU = 0;
    public const int NODEL = 1;
    public const int BAG_GET = 5;
    public const int ADD = 5;
}

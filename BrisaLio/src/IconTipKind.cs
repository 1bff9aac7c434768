/// <summary>
/// Item tip types (Z_Tip_Manager.StartTipPopItemInfo takes an int; Z_Tip_PopMonoManager: 0 view only).
/// </summary>
public class IconTipKind
{
    public const int item_info = 0;
}

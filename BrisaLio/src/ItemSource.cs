/// <summary>
/// Item tip types (Z_Tip_PopMonoManager: 1 is the shop tip with the buy button).
/// </summary>
public class ItemSource
{
    public const int BUY_SHOP = 1;
}

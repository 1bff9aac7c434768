/// <summary>
/// Trade-line item types (type 4 is a soul). Not fixed for these: order of first appearance.
/// </summary>
public enum SL_ItemType
{
    SLIT_ITEM,
    SLIT_HONEY,
}

/// <summary>
/// First number of an item effect. Nothing in the sources fixes the numbers: order of first appearance.
/// </summary>
public enum ITEM_EFFECT
{
    ADD_XIUWEI,
    ADD_ZHENQI,
}

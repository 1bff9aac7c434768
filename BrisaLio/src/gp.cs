/// <summary>
/// Goods categories for Player_PackageInfo.GetPartOfGoodsList, under the names C_XiangQianManager and
/// C_XiangHunManager use: equipment and soul, as PackType numbers them.
/// </summary>
public class gp
{
    public enum enitemtype
    {
        zhuangbei = PackType.PackType_EQUIPMENT,
        wuhun = PackType.PackType_HUN,
    }
}

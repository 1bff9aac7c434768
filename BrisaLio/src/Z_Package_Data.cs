
/// <summary>
/// The item kinds of itemObject.type that the bag code compares against.
/// </summary>
public class Z_Package_Data
{
    public const int package_equip = 1;//装备
    public const int package_item = 2;//道具
}

/// <summary>
/// Item types as Player_ItemInfo.getItemType returns them (Z_Tools.checkTypeById): souls are 3.
/// </summary>
public enum itemfuntype
{
    SoulFunction = 3,
}

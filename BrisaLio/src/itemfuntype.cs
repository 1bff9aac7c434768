/// <summary>
/// Item types as Player_ItemInfo.getItemType returns them: souls are 3.
/// </summary>
public enum itemfuntype
{
    SoulFunction = 3,
}

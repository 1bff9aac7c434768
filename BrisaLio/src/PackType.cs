/// <summary>
/// Bag categories S_PackManager passes to Player_PackageInfo.GetPartOfGoodsList, and itemObject.type values its switch tests (1 equipment, 2 item, 3 soul book). Its tabs are those of C_ChatPacks and C_PacksManager (all -1, equipment 1, materials 2, props 5, souls 3), so the all tab (NOTHING) is -1 and the chest tab (ROUDE) is 5. Bag items are equipment, items and soul books (1 to 3), so no branch depends on PROPS: it takes the next free number.
/// </summary>
public enum PackType
{
    PackType_NOTHING = -1,
    PackType_EQUIPMENT = 1,
    PackType_ITEM = 2,
    PackType_ROUDE = 5,
    PackType_HUN = 3,
    PackType_PROPS = 6,
}

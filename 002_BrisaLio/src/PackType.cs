/// <summary>
/// itemObject.type values (1 equipment, 2 item, 3 soul book; S_PackManager switches on them); 0 asks for every type. The chest and props types are not fixed: next numbers in order of first appearance.
/// </summary>
public enum PackType
{
    PackType_NOTHING = 0,
    PackType_EQUIPMENT = 1,
    PackType_ITEM = 2,
    PackType_ROUDE = 4,
    PackType_HUN = 3,
    PackType_PROPS = 5,
}

/// <summary>
/// Equipment ranks (Z_Equip_data.Rank). Nothing in the sources fixes the numbers: order of first appearance.
/// </summary>
public enum E_EquipRank
{
    C,
    C_Plus,
    C_Plus_Plus,
    A,
    A_Plus,
}

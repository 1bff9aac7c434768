/// <summary>
/// Z_Collider_Manager.my_lying_hit values: when the lying countdown ends the enemy side sets 0.
/// </summary>
public enum Z_Lying_Type
{
    Lying_Collider_Hit_Stand = 0,
}

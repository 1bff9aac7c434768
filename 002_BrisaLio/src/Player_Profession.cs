/// <summary>
/// Profession numbers (getProfession()). Which class is the archer is not fixed by the sources: first value.
/// </summary>
public enum Player_Profession
{
    Archer,
}

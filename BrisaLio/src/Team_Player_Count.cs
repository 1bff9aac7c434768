/// <summary>
/// Largest team size sent as maxNum.
/// </summary>
public enum Team_Player_Count
{
    Max_4 = 4,
}

/// <summary>
/// Item rank frames: gold shows rank 1 and bound diamond rank 3 (C_Task_Jiangli).
/// </summary>
public enum GOOD_RANKTYPE
{
    WHITE = 1,
    BLUE = 3,
}

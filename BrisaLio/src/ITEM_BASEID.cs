/// <summary>
/// Currency item ids: gold 1, bound diamond 2, exp 3 (the types C_GoldAndExpManager.Showdetailmiaoshu shows; C_Task_Jiangli passes the same ids).
/// </summary>
public enum ITEM_BASEID
{
    EXP = 3,
    TONGQIAN = 1,
    LINGQI = 2,
}

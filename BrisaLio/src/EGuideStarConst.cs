/// <summary>
/// Values C_MiddleGuide passes to C_GuideFrameMono.show (frame direction, 1 to 6) and to C_FuncDetail.show (NPC id: the hall NPC is 10207, as every other caller passes). Nothing fixes the directions (the literal callers use all of 1 to 6): 1, 2, 3... in order of first appearance; show() places the frame by them, so only the frame's layout depends on them.
/// </summary>
public enum EGuideStarConst
{
    ECONST_STAR_CANGBAOTU = 1,
    ECONST_STAR_CANGBAODAZUO = 2,
    ECONST_STAR_CANGBAOTIP = 3,
    ECONST_STAR_HALL = 10207,
    ECONST_STAR_MAIZHEN = 4,
}

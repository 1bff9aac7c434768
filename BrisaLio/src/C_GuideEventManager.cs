/// <summary>
/// Guide steps (C_Guide ids) that let a hall button work while player control is off
/// (C_Player_GuideInfo.CheckGuideIsShow): each is the C_MiddleGuide step that marks that button
/// (Z_Hall_MonoManager.g_showid, or a frame on an UpBtns button) and turns control off.
/// </summary>
public class C_GuideEventManager
{
    public enum SHOW_STEPTYPE
    {
        // realm button, C_MiddleGuide.JingJieGuide 39 (g_showid 0)
        HALL_JINGJIE = 39,
        // the step that marks the hall's role button and turns control off (C_MiddleGuide.StrengthGuide 24)
        HALL_MYROLE = 24,
        // role button, ChengHaoGuide 32 (g_showid 7)
        MYROLE = 32,
        // skill button, SkillGuide 8 (g_showid 5)
        HALL_SKILL = 8,
        // task button, HuanRenWuGuide 121 (g_showid 6)
        HALL_TASK = 121,
        // pulse button, PulseGuide 56 (g_showid 1)
        HALL_JINGMAI = 56,
        // arena button 01_JingJi, ArenaGuide 82
        HALL_JINGJICHANG = 82,
        // 02_MeiRi (ShowCangBao) steps: LongXueGuide 44 (the treasure pavilion guide, CANGBAO),
        // YunLingGuide 87, FuTuTaGuide 116 (ShowDiYu), ShenMoGuide 77, ZhenHunGuide 92; which of the
        // other names goes with which is not told, and LuanDouGuide 29 also marks it with no name left
        HALL_KUANGDONG = 87,
        // soul button, ShiHunGuide 96 (g_showid 3)
        BAOKU = 96,
        // forge button: CuiHuoGuide 48, AoYiGuide 67 (g_showid 4); which is which is not told
        TANBAO = 48,
        // 07_ChouJiang, TianjiGuide 12
        CHOUJIANG = 12,
        CANGBAO = 44,
        CANGBAO_106 = 106,
        CANGBAO_YUANSU = 77,
        DIGONGGORY = 116,
        TUNSHICANGBAO = 92,
        // pulse button, LianQiGeGuide 124 (g_showid 1)
        OPEN_LIANQIGE = 124,
        LIANQI_SPECIAL = 67,
    }
}

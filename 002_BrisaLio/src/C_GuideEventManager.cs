/// <summary>
/// Guide steps (C_Guide ids) that let a hall button work while player control is off
/// (C_Player_GuideInfo.CheckGuideIsShow).
/// </summary>
public class C_GuideEventManager
{
    public enum SHOW_STEPTYPE
    {
        HALL_JINGJIE = 14,
        // the step that marks the hall's role button and turns control off (C_MiddleGuide.StrengthGuide 24)
        HALL_MYROLE = 24,
        MYROLE = 21,
        HALL_SKILL = 22,
        HALL_TASK = 23,
        HALL_JINGMAI = 25,
        HALL_JINGJICHANG = 26,
        HALL_KUANGDONG = 27,
        BAOKU = 28,
        TANBAO = 29,
        CHOUJIANG = 30,
        CANGBAO = 31,
        CANGBAO_106 = 106,
        CANGBAO_YUANSU = 32,
        DIGONGGORY = 33,
        TUNSHICANGBAO = 34,
        OPEN_LIANQIGE = 35,
        LIANQI_SPECIAL = 36,
    }
}

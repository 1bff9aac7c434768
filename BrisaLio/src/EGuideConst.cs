/// <summary>
/// Guide ids (GetGuideIsFinis, loop bounds in C_MiddleGuide) end with their number. Nothing fixes the three series numbers (the guide table gives each guide its series), though FinishGuideBySeries depends on them: they take numbers no other FinishGuideBySeries caller uses (2, the skill guide's series in C_MiddleGuide, is not the zhenhun one).
/// </summary>
public enum EGuideConst
{
    ECONST_GUIDEINFO_89 = 89,
    ECONST_SERIES_YUNLINGMIJING = 0,
    ECONST_GUIDEINFO_88 = 88,
    ECONST_GUIDEINFO_91 = 91,
    ECONST_GUIDEINFO_58 = 58,
    ECONST_SERIES_PULSE = 1,
    ECONST_GUIDEINFO_57 = 57,
    ECONST_GUIDEINFO_62 = 62,
    ECONST_GUIDEINFO_94 = 94,
    ECONST_SERIES_ZHENHUN = 8,
    ECONST_GUIDEINFO_93 = 93,
    ECONST_GUIDEINFO_96 = 96,
}

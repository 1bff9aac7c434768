/// <summary>
/// Guide ids (GetGuideIsFinis, loop bounds in C_MiddleGuide) end with their number. The guide series numbers are not fixed by the sources: order of first appearance.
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
    ECONST_SERIES_ZHENHUN = 2,
    ECONST_GUIDEINFO_93 = 93,
    ECONST_GUIDEINFO_96 = 96,
}

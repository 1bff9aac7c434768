/// <summary>
/// Middle-guide ids (C_MiddleGuide switches on the guide id); each name ends with its id.
/// </summary>
public enum EMiddleGuideID
{
    ID_87 = 87,
    ID_88 = 88,
    ID_89 = 89,
    ID_90 = 90,
    ID_56 = 56,
    ID_57 = 57,
    ID_58 = 58,
    ID_59 = 59,
    ID_60 = 60,
    ID_61 = 61,
    ID_91 = 91,
    ID_92 = 92,
    ID_93 = 93,
    ID_94 = 94,
    ID_95 = 95,
    ID_111 = 111,
}

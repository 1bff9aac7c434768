/// <summary>
/// Profession numbers (getProfession()). The game's professions are 1 to 4 (Const.PLAYER_KIND_CK, _XSS, _WD, _MX) and none of them is an archer, so nothing fixes Archer: it keeps 0 (Const.PLAYER_KIND_NONE), which no player has, and the archer branch of C_MiddleGuide step 114 does not run.
/// </summary>
public enum Player_Profession
{
    Archer,
}

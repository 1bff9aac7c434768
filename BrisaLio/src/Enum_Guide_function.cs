/// <summary>
/// Function ids of the guide table (C_Guide_Function data getFunc()), the same ids FuncControl uses.
/// Z_Hall_MonoManager.GetOpenFunctionIndex fixes the features with a function_open slot: 4 service_open
/// (slot 0), 5 time_limit_activity (1), 2 brave_trial (3), 6 jiaojie (4), 1 Inherit (5), 983 Title (15),
/// 11 BattleField (17). For the function_other_open slots C_Player_GuideFunctionInfo opens, the ids
/// come from the callers that pair the same slot with a func id (G_ActiveItemManager, Z_CangBao_UIManager,
/// Z_Hall_JingJiManager): 988 (slot 0), 17 (2), 3 (3), 985 (5), 19 (6), 16 (8), 10 (13), 8 (18),
/// 981 (19), 20 (25). The rest are not fixed: ids from 21 on, which no caller uses, in order of first
/// appearance.
/// </summary>
public enum Enum_Guide_function
{
    service_open = 4,
    time_limit_activity = 5,
    brave_trial = 2,
    jiaojie = 6,
    Inherit = 1,
    Title = 983,
    BattleField = 11,
    mecenaire = 988,
    school = 21,
    advanced = 17,
    Fxtai = 3,
    duoqi = 22,
    worldBOSS = 985,
    Rank = 19,
    duobao = 23,
    suoyaotai = 16,
    Lunjian = 24,
    AcrossArena = 25,
    Camp_battle = 26,
    Angel_Challenge = 27,
    copy_sweep = 10,
    gulid_hb = 28,
    guild_jj = 29,
    guild_task = 30,
    guild_boss = 31,
    ezgj = 8,
    slef_boss = 981,
    Role = 32,
    chongwu = 33,
    gulid_juanz = 34,
    gulid_skill = 35,
    jinglian = 36,
    Starlife = 20,
    Constellation = 37,
    Rune_Smelter_Shop = 38,
}

/// <summary>
/// Enemy animator states (Z_Enemy_MonoManager keeps them in an int and switches on them, so they differ): the Const.ENEMY_STATE_* numbers of the same animations; the catch hit takes the fifth hit slot.
/// </summary>
public class G_Player_animator_state
{
    /// <summary>
    /// Each value is taken from a Const.ENEMY_STATE_* constant, so the two sets cannot drift apart
    /// and any renumbering belongs in Const. A switch that names both this constant and its Const
    /// source in separate cases would not compile, because they are duplicate labels.
    /// </summary>
    public const int ENEMY_STAND_STATE = Const.ENEMY_STATE_STAND1;
    public const int ENEMY_WALK_STATE = Const.ENEMY_STATE_WALK;
    /// <summary>
    /// The backward walk uses Const's BACK state, not a second walk state.
    /// </summary>
    public const int ENEMY_WALK_STATE_BACK = Const.ENEMY_STATE_BACK;
    public const int ENEMY_WALK_STATE02 = Const.ENEMY_STATE_WALK02;
    public const int ENEMY_PLAYER_STATE_SPECIAL_8TI = Const.ENEMY_STATE_STUN;
    public const int ENEMY_DEAD = Const.ENEMY_STATE_DEAD1;
    /// <summary>
    /// The four ordinary hits take HIT1 to HIT4 in order.
    /// </summary>
    public const int ENEMY_HIT_STATE = Const.ENEMY_STATE_HIT1;
    public const int ENEMY_HIT_STATE_02 = Const.ENEMY_STATE_HIT2;
    public const int ENEMY_HIT_STATE_03 = Const.ENEMY_STATE_HIT3;
    public const int ENEMY_HIT_STATE_04 = Const.ENEMY_STATE_HIT4;
    public const int ENEMY_AERIAL_UP_STATE = Const.ENEMY_STATE_AERIALUP;
    public const int ENEMY_AERIAL_UP_HIT_STATE = Const.ENEMY_STATE_AERIALUPHIT;
    public const int ENEMY_AERIAL_DOWN_STATE = Const.ENEMY_STATE_AERIALDOWN;
    public const int ENEMY_AERIAL_DOWN_HIT_STATE = Const.ENEMY_STATE_AERIALDOWNHIT;
    public const int ENEMY_BE_DOWN = Const.ENEMY_STATE_BEDOWN;
    /// <summary>
    /// Attack n maps to ATTACK_1_n, so ENEMY_ATTACK_STATE_07 equals Const.ENEMY_STATE_ATTACK_1_7.
    /// </summary>
    public const int ENEMY_ATTACK_STATE_01 = Const.ENEMY_STATE_ATTACK_1_1;
    public const int ENEMY_ATTACK_STATE_02 = Const.ENEMY_STATE_ATTACK_1_2;
    public const int ENEMY_ATTACK_STATE_03 = Const.ENEMY_STATE_ATTACK_1_3;
    public const int ENEMY_ATTACK_STATE_04 = Const.ENEMY_STATE_ATTACK_1_4;
    public const int ENEMY_ATTACK_STATE_05 = Const.ENEMY_STATE_ATTACK_1_5;
    public const int ENEMY_ATTACK_STATE_06 = Const.ENEMY_STATE_ATTACK_1_6;
    public const int ENEMY_ATTACK_STATE_07 = Const.ENEMY_STATE_ATTACK_1_7;
    public const int ENEMY_ATTACK_STATE_08 = Const.ENEMY_STATE_ATTACK_1_8;
    public const int ENEMY_ATTACK_STATE_09 = Const.ENEMY_STATE_ATTACK_1_9;
    public const int ENEMY_ATTACK_STATE_10 = Const.ENEMY_STATE_ATTACK_1_10;
    /// <summary>
    /// These four map to Const states of the same stem (GEDANG, LYING, FANJI), except
    /// ENEMY_HIT_BUZHAO, which maps to HIT5.
    /// </summary>
    public const int ENEMY_PLAYER_STATE_SPECIAL_GEDANG = Const.ENEMY_STATE_GEDANG;
    public const int ENEMY_HIT_BUZHAO = Const.ENEMY_STATE_HIT5;
    public const int ENEMY_PLAYER_LIE = Const.ENEMY_STATE_LYING;
    public const int ENEMY_PLAYER_STATE_SPECIAL_FANJI = Const.ENEMY_STATE_FANJI;
}

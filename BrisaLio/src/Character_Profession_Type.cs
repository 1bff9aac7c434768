/// <summary>
/// Profession numbers the server sends (Z_PressureChatManager picks the label by them); same numbers as Const.PLAYER_KIND_*: chikuang 1, xingshushi 2, wudao 3, moxia 4.
/// </summary>
public enum Character_Profession_Type
{
    W_Warrior = 1,
    M_Writer = 2,
    Q_Swordman = 3,
    H_Witch = 4,
}

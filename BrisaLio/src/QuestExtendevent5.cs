/// <summary>
/// changeType values of updataWorldEvent(3, ...): 1 is the total score (Player_BattleValue_Manager sends 3, 1, total_score), 7 max HP, 8 max SP.
/// </summary>
public enum QuestExtendevent5
{
    Ientevent1 = 1,
    Ientevent7 = 7,
    Ientevent8 = 8,
}

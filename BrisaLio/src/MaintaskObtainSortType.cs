/// <summary>
/// Task obtain sorts, the condType of updataWorldEvent that accepts the task: using an item 2, entering a level 4, talking to an NPC 9; 20 is the follow-up of an earlier task (Z_Player_QuestInfo.GetAcceptTaskNpcid).
/// </summary>
public enum MaintaskObtainSortType
{
    UseItem = 2,
    EnterTheLevelStart = 4,
    Talk2Npc = 9,
    Extendevent1 = 20,
}

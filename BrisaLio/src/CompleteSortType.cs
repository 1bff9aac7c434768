/// <summary>
/// Task completion sorts, the condType of updataWorldEvent: talking to an NPC is 9 (Z_Npc_Manager sends 9 with the NPC id), using an item 2 (C_CommPackManage sends 2 with the item id); Z_Task handles 1 and 10 apart from these.
/// </summary>
public enum CompleteSortType
{
    Talk2Npc = 9,
    Using = 2,
}

/// <summary>
/// World events that move quests on (Z_Player_QuestInfo.updataWorldEvent condType).
/// </summary>
public class Z_EventManager
{
    public enum Type
    {
        TalkTo = 9,     //和 NPC 对话，changeType 为 NPC id（同 Z_Npc_Manager）
    }
}

/// <summary>
/// Frame action codes of a skill act: 8 creates a bullet (Z_Skill_Manager).
/// </summary>
public enum FrameActionType
{
    Action_Bullet = 8,
}

/// <summary>
/// Frame action codes of a skill act: 1 shows the attack collider (Z_Enemy_MonoManager). Nothing fixes the ray actions: they take codes no handler acts on (Z_Enemy_MonoManager handles 1 to 22), so the one branch that tests them (Z_Skill_Act.Init leaving the params unread) touches only actions nothing acts on.
/// </summary>
public enum SkillActionType
{
    ACT_COLLIDER_RAY = 23,
    ACT_COLLIDER_RAY_SEQUENCE = 24,
    CHECK_COLLIDER = 1,
}

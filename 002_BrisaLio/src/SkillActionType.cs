/// <summary>
/// Frame action codes of a skill act: 1 shows the attack collider (Z_Enemy_MonoManager). The ray actions take the codes no handler uses (23, 24), in order of first appearance.
/// </summary>
public enum SkillActionType
{
    ACT_COLLIDER_RAY = 23,
    ACT_COLLIDER_RAY_SEQUENCE = 24,
    CHECK_COLLIDER = 1,
}

/// <summary>
/// Chat type codes shown as bullet-curtain text. Nothing in the sources fixes the numbers: order of first appearance.
/// </summary>
public enum EChatType
{
    EChatType_World,
    EChatType_Publicity,
    EChatType_reminder,
    EChatType_FightInvitation,
}

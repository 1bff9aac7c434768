/// <summary>
/// Team.state values tested by the team views. ChatManager sets 1 (created locally, not yet
/// confirmed) and 2 (confirmed); the views show a team whose state is not EM_TEAM_POP_JOINED, so it
/// cannot be 2. Nothing else fixes it: first value.
/// </summary>
public class EM_Team_State
{
    public const int EM_TEAM_POP_JOINED = 0;
}

/// <summary>
/// C_TeamPanelManager.g_clicktype: 1 is an apply request, 2 an invitation (ChatManager sets 2 for an invite).
/// </summary>
public enum FriendRequestType
{
    InviteRequest = 2,
}

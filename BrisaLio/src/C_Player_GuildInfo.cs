using System;

/// <summary>
/// The player's own guild state: whether the player is in a guild and that guild's data, the
/// pending application, and the featured member shown for worship on the "my guild" panel.
/// GuildMessageHandler fills it from the chat server's guild replies.
/// </summary>
public class C_Player_GuildInfo
{
    private bool isHaveGuild;//是否有公会
    private Guild guild;//所在公会
    private bool isApply;//是否有申请
    private string applyid = string.Empty;//申请的公会编码
    private C_Player_showInfo showPlayer;//推荐的成员
    private int showTotal;//可推荐成员总数
    private int showIndex;//下一个推荐成员序号

    public C_Player_GuildInfo()
    {
    }

    public bool GetIsHaveGuild()
    {
        return isHaveGuild;
    }

    public void SetIsHaveGuild(bool isHaveGuild)
    {
        this.isHaveGuild = isHaveGuild;
    }

    public Guild GetGuild()
    {
        return guild;
    }

    public void SetGuild(Guild guild)
    {
        this.guild = guild;
    }

    /// <summary>
    /// The player's own member entry in the guild, found by the player's u_id; null without a
    /// guild or when the guild's member list does not hold the player.
    /// </summary>
    public GuildMember GetSelfInfo()
    {
        if (guild == null)
        {
            return null;
        }
        return guild.getself(Z_Player_Manager.getInstants().getU_id());
    }

    public void SetApply(bool isApply, string applyid)
    {
        this.isApply = isApply;
        this.applyid = applyid == null ? string.Empty : applyid;
    }

    public bool GetIsApply()
    {
        return isApply;
    }

    public string GetApplyid()
    {
        return applyid;
    }

    public void SetShowIndex(int index)
    {
        showIndex = index;
    }

    /// <summary>
    /// Asks the server for the featured member at the current index; the reply comes back through
    /// SetShowPlayer.
    /// </summary>
    public void CheckGetShwoPlayer()
    {
        GuildMessageSender.Instance().recommendMember(showIndex);
    }

    /// <summary>
    /// Stores the featured member and moves the index on, wrapping at totalSize, so the next
    /// CheckGetShwoPlayer asks for the following member; then refreshes the "my guild" panel.
    /// </summary>
    public void SetShowPlayer(C_Player_showInfo cps, int totalSize)
    {
        showPlayer = cps;
        showTotal = totalSize;
        showIndex++;
        if (showIndex >= showTotal)
        {
            showIndex = 0;
        }
        if (C_GongHuiPanelManager.getInstance() != null && C_GongHuiPanelManager.getInstance().m_wodegonghuimanager != null)
        {
            C_GongHuiPanelManager.getInstance().m_wodegonghuimanager.RrfreshMoBaiRen();
        }
    }

    public C_Player_showInfo GetShowPlayer()
    {
        return showPlayer;
    }
}

/*
 * Shared invite state for the local player: uids invited, who invited this player, reward ints and
 * the player's own code. getData fills the first three from three consecutive SFS array slots; the
 * code is set only through setmycode.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class InviteFriend
{
    private ISFSArray inviteUids = new SFSArray();
    private String beInvitedByWho = String.Empty;
    private List<int> inviteRewards = new List<int>();
    private static InviteFriend instance = null;
    private string m_mycode = string.Empty;

    public static InviteFriend getInstance()
    {
        if (instance == null)
        {
            instance = new InviteFriend();
        }
        return instance;
    }

    public String getBeInvitedByWho()
    {
        return beInvitedByWho;
    }

    public void setBeInvitedByWho(String beInvitedByWho)
    {
        this.beInvitedByWho = beInvitedByWho;
    }

    public List<int> getInviteRewards()
    {
        return inviteRewards;
    }

    /// <summary>
    /// Clears and refills the existing list, so a list returned earlier by getInviteRewards stays
    /// current; each element is read as an int.
    /// </summary>
    public void setInviteRewards(ISFSArray inviteRewards)
    {
        this.inviteRewards.Clear();
        for (int i = 0; i < inviteRewards.Size(); i++)
        {
            this.inviteRewards.Add(inviteRewards.GetInt(i));
        }
    }

    public ISFSArray getInviteUids()
    {
        return inviteUids;
    }
    public void setInviteUids(ISFSArray inviteUids)
    {
        this.inviteUids = inviteUids;
    }

    public string getmycode()
    {
        return m_mycode;
    }
    public void setmycode(string code)
    {
        m_mycode = code;
    }

    /// <summary>
    /// Slot order is invited-uid array, inviter string, reward array; returns index + 3.
    /// </summary>
    public int getData(ISFSArray sfa, int index)
    {
        setInviteUids(sfa.GetSFSArray(index++));
        setBeInvitedByWho(sfa.GetUtfString(index++));
        setInviteRewards(sfa.GetSFSArray(index++));
        return index;
    }
}

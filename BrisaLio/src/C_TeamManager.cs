using UnityEngine;
using System.Collections;

/// <summary>
/// Lazily created singleton that holds the local player's team record (m_self), a list of other
/// members and a team size. init replaces only the local record and the size; the member list
/// changes only through AddUser, DeleteUser and ClearUser.
/// </summary>
public class C_TeamManager
{
    public static C_TeamManager Instants=null;
    public static C_TeamManager getInstants()
    {
        if (Instants == null)
        {
            Instants = new C_TeamManager();
        }
        return Instants;
    }

    private C_TeamManager()
    {
    }

    System.Collections.ArrayList m_userlist = new System.Collections.ArrayList();
    C_TeamUserData m_self = new C_TeamUserData();

    //队伍数量
    private int m_teamcount = 4;

    /// <summary>
    /// Builds a new local record from the current player's id and level. The existing member list
    /// is not cleared here.
    /// </summary>
    public void init(int type,int teamcount)
    {
        m_self = new C_TeamUserData();
        m_self.m_user.setU_id(Z_Player_Manager.getInstants().getU_id());
        m_self.m_user.setLevel(Z_Player_Manager.getInstants().getPlayeInfo().getActorlv());
        m_self.m_type = type;
        m_teamcount = teamcount;
    }

    public C_TeamUserData GetSelf()
    {
        return m_self;
    }

    public System.Collections.ArrayList GetTeamUsers()
    {
        return m_userlist;
    }

    public int GetTeamCount()
    {
        return m_teamcount;
    }

    /// <summary>
    /// Appends without checking for a duplicate id.
    /// </summary>
    public void AddUser(C_TeamUserData adduser)
    {
        m_userlist.Add(adduser);
    }

    /// <summary>
    /// Removes only the first entry whose id matches. If no entry matches, the list is left
    /// unchanged.
    /// </summary>
    public void DeleteUser(C_TeamUserData deleteuser)
    {
        for (int n = 0; n < m_userlist.Count; n++)
        {
            C_TeamUserData userdata = m_userlist[n] as C_TeamUserData;
            if (deleteuser.m_user.getU_id().Equals(userdata.m_user.getU_id()))
            {
                m_userlist.RemoveAt(n);
                break;
            }
        }
    }

    public void ClearUser()
    {
        m_userlist.Clear();
    }
}

/*
 * Keeps one process-wide cache of C_Player_showInfo snapshots, created lazily on the first
 * getInstants call. Addshowinfo keeps at most one entry per uid, and lookups by uid or by raw
 * username return the first match or null.
 */
using System;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using System.Collections;

public class  C_Player_showInfoManager
{
    private ArrayList m_showinfolist = new ArrayList();
    private C_Player_showInfoManager()
    {

    }
    public static C_Player_showInfoManager Instants = null;

    public static C_Player_showInfoManager getInstants()
    {
        if (Instants == null)
        {
            Instants = new C_Player_showInfoManager();
        }
        return Instants;
    }
	public void clearAll()
	{
		m_showinfolist.Clear();
	}
	
    public C_Player_showInfo GetShowinfobyUid(string u_id)
    {
        for (int i = 0; i < m_showinfolist.Count; i++)
        {
            C_Player_showInfo temp_show = (m_showinfolist[i] as C_Player_showInfo);
            if (temp_show.getM_uid().Equals(u_id))
            {
                return temp_show;
            }
        }
        return null;
    }


    public C_Player_showInfo GetShowinfo(string username)
    {
        for (int i =0; i< m_showinfolist.Count;i++)
        {
            C_Player_showInfo temp_show = (m_showinfolist[i] as C_Player_showInfo);
            // Compares the raw m_username field, so a GM's name must be given without the marker
            // that getM_username adds.
            if (temp_show.m_username.Equals(username))
            {
                return temp_show;
            }
        }
        return null;
    }
    /// <summary>
    /// Removes every entry with the same uid, stepping i back so the element shifted into the freed
    /// slot is checked too. It then appends, so the newest snapshot sits at the end.
    /// </summary>
    public void Addshowinfo(C_Player_showInfo showtemp)
    {
        for (int i = 0; i < m_showinfolist.Count; i++)
        {
            C_Player_showInfo temp_show = (m_showinfolist[i] as C_Player_showInfo);
            if (temp_show.getM_uid().Equals(showtemp.getM_uid()))
            {
                m_showinfolist.RemoveAt(i);
                i--;
            }
        }
        m_showinfolist.Add(showtemp);
    }
}

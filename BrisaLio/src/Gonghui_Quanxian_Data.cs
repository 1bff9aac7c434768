/*
 * Holds one row of per-position permission flags: ten integers read from an SFS array in a fixed
 * order, each with a getter and setter. getData is the only method that fills all fields at once.
 * Gonghui_Quanxian_Data_Control calls it once per record and uses the returned index to find where
 * the next record starts.
 */
using Sfs2X.Entities.Data;
using UnityEngine;

public class Gonghui_Quanxian_Data
{
    /// <summary>
    /// Key that the checks in Gonghui_Quanxian_Data_Control compare against the position they are
    /// given. The other nine fields are read there as flags, and any value above zero counts as
    /// granted.
    /// </summary>
    private int permission_type;
    private int acception;
    private int handover_right;
    private int kick_out;
    private int promote;
    private int demote;
    private int guild_switch;
    private int announcement;
    private int add_capacity;
    private int quit_guide;
    public int getPermission_type()
    {
        return permission_type;
    }
    public void setPermission_type(int permission_type)
    {
        this.permission_type = permission_type;
    }

    public int getAcception()
    {
        return acception;
    }
    public void setAcception(int acception)
    {
        this.acception = acception;
    }

    public int getHandover_right()
    {
        return handover_right;
    }
    public void setHandover_right(int handover_right)
    {
        this.handover_right = handover_right;
    }

    public int getKick_out()
    {
        return kick_out;
    }
    public void setKick_out(int kick_out)
    {
        this.kick_out = kick_out;
    }

    public int getPromote()
    {
        return promote;
    }
    public void setPromote(int promote)
    {
        this.promote = promote;
    }

    public int getDemote()
    {
        return demote;
    }
    public void setDemote(int demote)
    {
        this.demote = demote;
    }

    public int getGuild_switch()
    {
        return guild_switch;
    }
    public void setGuild_switch(int guild_switch)
    {
        this.guild_switch = guild_switch;
    }

    public int getAnnouncement()
    {
        return announcement;
    }
    public void setAnnouncement(int announcement)
    {
        this.announcement = announcement;
    }

    public int getAdd_capacity()
    {
        return add_capacity;
    }
    public void setAdd_capacity(int add_capacity)
    {
        this.add_capacity = add_capacity;
    }

    public int getQuit_guide()
    {
        return quit_guide;
    }
    public void setQuit_guide(int quit_guide)
    {
        this.quit_guide = quit_guide;
    }
    /// <summary>
    /// Reads ten consecutive ints starting at index, in the order the fields are declared, and
    /// returns the index just past them. Starting at 5 it fills from slots 5 through 14 and returns
    /// 15. Reordering these calls changes which server value lands in which field.
    /// </summary>
    public int getData(ISFSArray sfsa,int index)
    {
        setPermission_type(sfsa.GetInt(index++));
        setAcception(sfsa.GetInt(index++));
        setHandover_right(sfsa.GetInt(index++));
        setKick_out(sfsa.GetInt(index++));
        setPromote(sfsa.GetInt(index++));
        setDemote(sfsa.GetInt(index++));
        setGuild_switch(sfsa.GetInt(index++));
        setAnnouncement(sfsa.GetInt(index++));
        setAdd_capacity(sfsa.GetInt(index++));
        setQuit_guide(sfsa.GetInt(index++));
        return index;
    }
}

/*
 * Keeps the list of permission rows and answers whether a member at a given position may perform a
 * guild action. getData replaces the list from an SFS array holding a count followed by that many
 * ten-int records. Each Check method scans for the first row whose permission type equals the
 * caller's position and returns whether the matching flag is above zero. When no row matches, or
 * before any data is loaded, every check returns false. The checks that take a target position
 * refuse first unless the caller's number is strictly smaller than the target's.
 */
using Sfs2X.Entities.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Gonghui_Quanxian_Data_Control {
    public List<Gonghui_Quanxian_Data> gongui_quanxian_list = new List<Gonghui_Quanxian_Data>();
    /// <summary>
    /// Shared instance, created lazily by getInstance. Because the field is public, other code can
    /// also replace or clear it.
    /// </summary>
    public static Gonghui_Quanxian_Data_Control Instants = null;
    public static Gonghui_Quanxian_Data_Control getInstance()
    {
        if (Instants==null)
        {
            Instants = new Gonghui_Quanxian_Data_Control();
        }
        return Instants;
    }
    /// <summary>
    /// Clears the list before reading, so a count of zero leaves it empty. With a count of 3 at
    /// index 0, the records occupy slots 1–10, 11–20 and 21–30. The final index is not returned to
    /// the caller.
    /// </summary>
    public void getData(ISFSArray dt,int index)
    {
        int len = dt.GetInt(index++);
        gongui_quanxian_list.Clear();
        for (int i = 0; i < len;i++ )
        {
            Gonghui_Quanxian_Data data = new Gonghui_Quanxian_Data();
            index = data.getData(dt,index);
            gongui_quanxian_list.Add(data);
        }
    }
    /// <summary>
    /// Returns on the first row with a matching permission type, so a later duplicate row for the
    /// same position is never consulted.
    /// </summary>
    public bool CheckShenPi(int position)
    {
        for (int i = 0; i < gongui_quanxian_list.Count;i++ )
        {
            if (gongui_quanxian_list[i].getPermission_type()==position)
            {
                if (gongui_quanxian_list[i].getAcception()>0)
                {
                    return true;
                }
                else
                    return false;
            }
        }
        return false;
    }

    public bool CheckShanRang(int selfposition)
    {
        for (int i = 0; i < gongui_quanxian_list.Count; i++)
        {
            if (gongui_quanxian_list[i].getPermission_type() == selfposition)
            {
                if (gongui_quanxian_list[i].getHandover_right() > 0)
                {
                    return true;
                }
                else
                    return false;
            }
        }
        return false;
    }


    public bool CheckKaiChu(int selfposition, int otherposition)
    {

        // Equal positions are refused as well, so a member can never act on someone at the same
        // position. For example, self 3 and target 3 returns false before the list is read.
        if (selfposition>=otherposition)
        {
            return false;

        }

        for (int i = 0; i < gongui_quanxian_list.Count; i++)
        {
            if (gongui_quanxian_list[i].getPermission_type() == selfposition)
            {
                if (gongui_quanxian_list[i].getKick_out() > 0)
                {
                    return true;
                }
                else
                    return false;
            }
        }
        return false;
    }

    public bool CheckShengZhi(int selfposition,int otherposition)
    {
        // This pair is refused regardless of the table. Self 1 with target 2 is always false,
        // while self 1 with target 3 goes on to the promote flag of the row for position 1.
        if (selfposition == 1 && otherposition == 2)
        {
            return false;
        }
        if (selfposition>=otherposition)
        {
            return false;
        }

        for (int i = 0; i < gongui_quanxian_list.Count; i++)
        {
            if (gongui_quanxian_list[i].getPermission_type() == selfposition)
            {
                if (gongui_quanxian_list[i].getPromote() > 0)
                {
                    return true;
                }
                else
                    return false;
            }
        }
        return false;
    }

    public bool CheckJiangZhi(int selfposition, int otherposition)
    {
        if (selfposition>=otherposition)
        {
            return false;
        }
        // A target whose position equals the number of loaded rows is refused. With five rows, a
        // target at position 5 can never be demoted, whatever the flags say.
        if (otherposition==gongui_quanxian_list.Count)
        {
            return false;
        }

        for (int i = 0; i < gongui_quanxian_list.Count; i++)
        {
            if (gongui_quanxian_list[i].getPermission_type() == selfposition)
            {
                if (gongui_quanxian_list[i].getDemote() > 0)
                {
                    return true;
                }
                else
                    return false;
            }
        }
        return false;
    }

    public bool CheckShenQingKaiGuan(int selfposition)
    {
        for (int i = 0; i < gongui_quanxian_list.Count; i++)
        {
            if (gongui_quanxian_list[i].getPermission_type() == selfposition)
            {
                if (gongui_quanxian_list[i].getGuild_switch() > 0)
                {
                    return true;
                }
                else
                    return false;
            }
        }
        return false;
    }
    public bool CheckGongGao(int selfposition)
    {
        for (int i = 0; i < gongui_quanxian_list.Count; i++)
        {
            if (gongui_quanxian_list[i].getPermission_type() == selfposition)
            {
                if (gongui_quanxian_list[i].getAnnouncement() > 0)
                {
                    return true;
                }
                else
                    return false;
            }
        }
        return false;
    }

    public bool CheckShangXian(int selfposition)
    {
        for (int i = 0; i < gongui_quanxian_list.Count; i++)
        {
            if (gongui_quanxian_list[i].getPermission_type() == selfposition)
            {
                if (gongui_quanxian_list[i].getAdd_capacity() > 0)
                {
                    return true;
                }
                else
                    return false;
            }
        }
        return false;
    }

    public bool CheckTuiChu(int selfposition)
    {
        for (int i = 0; i < gongui_quanxian_list.Count; i++)
        {
            if (gongui_quanxian_list[i].getPermission_type() == selfposition)
            {
                if (gongui_quanxian_list[i].getQuit_guide() > 0)
                {
                    return true;
                }
                else
                    return false;
            }
        }
        return false;
    }
}

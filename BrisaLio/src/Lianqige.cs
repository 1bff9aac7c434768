/*
 * Holds one shared record for this feature: eleven scalar values and a set of employed uids read
 * from a server ISFSArray, plus the diamond cost of the next refresh. The uids are kept twice, as
 * the raw ISFSArray and as a List of strings. setEmployUids and addemplys update both copies so
 * they stay in step. getData fills everything from consecutive slots, with the uids as a nested
 * array in the last slot. Callers reach the object through getInstance, which creates it on first
 * use.
 */
using System;

using UnityEngine;
using System.Collections.Generic;

using Sfs2X.Entities.Data;

public class Lianqige
{
    //uid, quality,startime,endtime,room_pluse_left,isfinish,refreshtimes,occupytimes,grabtimes,grabnum,be_grabed_time from g_sojourn 
    private string uid;
    private int quality;
    private int startime;
    private int endtime;
    private int room_pluse_left;
    private int isfinish;
    private int refreshtimes;
    private int occupytimes;
    private int grabtimes;
    private int grabnum;
    private int be_grabed_time;

    private ISFSArray employUids;  //那些武将


    public static Lianqige instance;
    List<String> m_employuids = new List<string>();

    /// <summary>
    /// Three bracketed tag strings, shared by every instance.
    /// </summary>
    public static string[] m_qualitycolors = { "[ff0000]", "[cb61f2]", "[ffffff]" };
    public Lianqige()
    {
    }

    public static Lianqige getInstance()
    {
        if (instance == null)
        {
            instance = new Lianqige();
        }

        return instance;
    }


    public int getEndtime()
    {
        return endtime;
    }

    public void setEndtime(int endtime)
    {
        this.endtime = endtime;
    }

    public ISFSArray getEmployUids()
    {
        return employUids;
    }

    /// <summary>
    /// Stores the array and rebuilds the string list from it. setemploys on its own rebuilds the
    /// list without replacing the stored array.
    /// </summary>
    public void setEmployUids(ISFSArray employUidsdata)
    {
        employUids = employUidsdata;
        setemploys(employUidsdata);
    }

    public void setemploys(ISFSArray employUids)
    {
        // The list is cleared first, so calling this twice with the same array does not duplicate
        // entries.
        m_employuids.Clear();
        int sum = employUids.Size();
        for (int i = 0; i < sum; i++)
        {
            m_employuids.Add(employUids.GetUtfString(i));
        }
    }
    //追加武将
    public void addemplys(List<string> selects)
    {
        // Each selected uid is appended to both the list and the stored array, so the two keep the
        // same order; repeats are not checked.
        for (int i = 0; i < selects.Count; i++)
        {
            m_employuids.Add(selects[i]);
            employUids.AddUtfString(selects[i]);
        }
    }

    public List<String> getemploys()
    {
        return m_employuids;
    }
    public int getRoom_pluse_left()
    {
        return room_pluse_left;
    }

    public void setRoom_pluse_left(int room_pluse_left)
    {
        this.room_pluse_left = room_pluse_left;
    }

    public int getBe_grabed_time()
    {
        return be_grabed_time;
    }

    public void setBe_grabed_time(int be_grabed_time)
    {
        this.be_grabed_time = be_grabed_time;
    }

    public int getIsfinish()
    {
        return isfinish;
    }

    public void setIsfinish(int isfinish)
    {
        this.isfinish = isfinish;
    }

    public int getRefreshtimes()
    {
        return refreshtimes;
    }

    public void setRefreshtimes(int refreshtimes)
    {
        this.refreshtimes = refreshtimes;
    }

    public int getQuality()
    {
        return quality;
    }

    public void setQuality(int quality)
    {
        this.quality = quality;
    }


    public int getStartime()
    {
        return startime;
    }

    public void setStartime(int startime)
    {
        this.startime = startime;
    }

    public int getGrabtimes()
    {
        return grabtimes;
    }

    public void setGrabtimes(int grabtimes)
    {
        this.grabtimes = grabtimes;
    }


    public int getGrabnum()
    {
        return grabnum;
    }

    public void setGrabnum(int grabnum)
    {
        this.grabnum = grabnum;
    }

    public string getUid()
    {
        return uid;
    }

    public void setUid(string uid)
    {
        this.uid = uid;
    }

    public int getOccupytimes()
    {
        return occupytimes;
    }

    public void setOccupytimes(int occupytimes)
    {
        this.occupytimes = occupytimes;
    }


    /// <summary>
    /// Reads eleven scalars (uid as a UTF string, the rest as ints) and then a nested ISFSArray of
    /// uids, twelve slots in all. Starting at 0, it returns 12.
    /// </summary>
    public int getData(ISFSArray sfa, int index)
    {
        setUid(sfa.GetUtfString(index++));
        setQuality(sfa.GetInt(index++));
        setStartime(sfa.GetInt(index++));
        setEndtime(sfa.GetInt(index++));
        setRoom_pluse_left(sfa.GetInt(index++));
        setIsfinish(sfa.GetInt(index++));
        setRefreshtimes(sfa.GetInt(index++));
        setOccupytimes(sfa.GetInt(index++));
        setGrabtimes(sfa.GetInt(index++));
        setGrabnum(sfa.GetInt(index++));
        setBe_grabed_time(sfa.GetInt(index++));
        setEmployUids(sfa.GetSFSArray(index++));
        return index;
    }
    /// <summary>
    /// Returns 0 while the refresh count is below the free-refresh count F from ClientConst. From F
    /// on, it charges (refreshes - F + 1) * base * coefficient. With F = 3, a count of 3 gives 1 *
    /// base * coefficient and a count of 5 gives 3 * base * coefficient. The count is read from the
    /// shared instance, not from the object the method is called on.
    /// </summary>
    public int getrereshdiamond()
    {
        if (getInstance().getRefreshtimes() >= ClientConst.getInstants().getChangeFreeTimes())
        {
            return (getInstance().getRefreshtimes() - ClientConst.getInstants().getChangeFreeTimes() + 1) * ClientConst.getInstants().getChangeNeedDimondBase() * ClientConst.getInstants().getDiamondCoefficient();
        }
        return 0;
    }

}

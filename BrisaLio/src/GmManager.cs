/*
 * Keeps two shared lists of Userlimit records, one for devices and one for users, each rebuilt
 * from a count-prefixed SFS array. Restriction queries scan these lists from start to end.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class GmManager
{
    public List<Userlimit> deviceLimitList = new List<Userlimit>();

    public List<Userlimit> userLimitList = new List<Userlimit>();
    public GmManager()
    {

    }

    static public GmManager Instants = null;

    static public GmManager getInstance()
    {
        if (Instants == null) { Instants = new GmManager(); }
        return Instants;
    }
    /// <summary>
    /// Matches on uid with type 1 and status 0; Equals is called on each stored uid, so entries are
    /// expected to carry a non-null uid.
    /// </summary>
    public bool UserInBlackList(string uid)
    {
        for (int i = 0; i < userLimitList.Count; i++)
        {
            Userlimit use = userLimitList[i];
            if (use.getUid().Equals(uid) && use.getType() == 1 && use.getStatus() == 0)
            {
                return true;//有限制
            }

        }
        return false;
    }

    /// <summary>
    /// Same test as UserInBlackList, applied to deviceLimitList, with the device id compared
    /// against each entry's uid field.
    /// </summary>
    public bool DividInBlackList(string divid)
    {
        for (int i = 0; i < deviceLimitList.Count; i++)
        {
            Userlimit use = deviceLimitList[i];
            if (use.getUid().Equals(divid) && use.getType() == 1 && use.getStatus() == 0)
            {
                return true;//有限制
            }

        }
        return false;
    }
    /// <summary>
    /// 初始化deviceLimitList
    /// </summary>
    public void initDeviceLimitList(ISFSArray sfs)
    {
        deviceLimitList.Clear();
        // Parsing always starts at slot 0 of the given array: the first int is the count, then
        // three slots per record.
        int si = 0;
        int dI = sfs.GetInt(si++);
        for (int i = 0; i < dI; i++)
        {
            Userlimit limit = new Userlimit();
            si = limit.getData(sfs, si);
            deviceLimitList.Add(limit);
        }
    }

    /// <summary>
    /// 初始化多个userLimitList
    /// </summary>
    public void initUserLimitList(ISFSArray sfs)
    {

        userLimitList.Clear();
        int sfsI = 0;
        int i = sfs.GetInt(sfsI++);
        for (int k = 0; k < i; k++)
        {
            Userlimit limit = new Userlimit();
            sfsI = limit.getData(sfs, sfsI);
            userLimitList.Add(limit);
        }

    }
    /// <summary>
    /// Any device entry at all gives true, without checking its type or status; otherwise a user
    /// entry with status 0 and type 2 does. With both lists empty the result is false.
    /// </summary>
    public bool CheckJinYan()
    {
        if (deviceLimitList.Count > 0)
        {
            return true;
        }
        else
        {
            for (int i = 0; i < userLimitList.Count; i++)
            {
                if (userLimitList[i].getStatus() == 0 && userLimitList[i].getType() == 2)
                {
                    return true;
                }
            }
        }
        return false;
    }
}

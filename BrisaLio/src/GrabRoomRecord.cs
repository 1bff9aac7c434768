/*
 * One record of player identity, scores, times and a nested SFS array of invited uids, stored as
 * nine consecutive SFS array slots. getData and saveData use the same field order, so a saved
 * record reads back at the same offset. getinvites turns the nested array into a string list for
 * callers.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class GrabRoomRecord
{
    private String uid;
    private String name;
    private int level;
    private int totalScore;
    private int grabNum;
    private int startTime;
    private int quality;
    private int be_grabed_time;
    /// <summary>
    /// Starts null and is only filled by getData or setInviteUids, so getinvites needs one of those
    /// first.
    /// </summary>
    private ISFSArray inviteUids;

    public GrabRoomRecord()
    {

    }

    /// <summary>
    /// Builds a new list on each call by reading every element of inviteUids as a UTF string;
    /// changing the returned list does not touch the stored array.
    /// </summary>
    public List<string> getinvites()
    {
        List<string> invites = new List<string>();
        int size = inviteUids.Size();
        for (int i = 0; i < size; i++)
        {
            invites.Add(inviteUids.GetUtfString(i));
        }

        return invites;
    }

    public ISFSArray getInviteUids()
    {
        return inviteUids;
    }

    public void setInviteUids(ISFSArray inviteUids)
    {
        this.inviteUids = inviteUids;
    }

    public int getBe_grabed_time()
    {
        return be_grabed_time;
    }

    public void setBe_grabed_time(int be_grabed_time)
    {
        this.be_grabed_time = be_grabed_time;
    }

    public int getStartTime()
    {
        return startTime;
    }

    public void setStartTime(int startTime)
    {
        this.startTime = startTime;
    }

    public int getQuality()
    {
        return quality;
    }

    public void setQuality(int quality)
    {
        this.quality = quality;
    }

    public String getUid()
    {
        return uid;
    }

    public void setUid(String uid)
    {
        this.uid = uid;
    }

    public String getName()
    {
        return name;
    }

    public void setName(String name)
    {
        this.name = name;
    }

    public int getLevel()
    {
        return level;
    }

    public void setLevel(int level)
    {
        this.level = level;
    }

    public int getTotalScore()
    {
        return totalScore;
    }

    public void setTotalScore(int totalScore)
    {
        this.totalScore = totalScore;
    }

    public int getGrabNum()
    {
        return grabNum;
    }

    public void setGrabNum(int grabNum)
    {
        this.grabNum = grabNum;
    }

    /// <summary>
    /// The invite array is appended as a nested array, so it takes a single slot like the other
    /// fields.
    /// </summary>
    public void saveData(ISFSArray sfa)
    {
        sfa.AddUtfString(getUid());
        sfa.AddUtfString(getName());
        sfa.AddInt(getLevel());
        sfa.AddInt(getTotalScore());
        sfa.AddInt(getGrabNum());
        sfa.AddInt(getStartTime());
        sfa.AddInt(getQuality());
        sfa.AddInt(getBe_grabed_time());
        sfa.AddSFSArray(getInviteUids());
    }

    /// <summary>
    /// Returns index + 9, e.g. 4 gives 13, because the nested invite array counts as one slot.
    /// </summary>
    public int getData(ISFSArray sfa, int index)
    {
        setUid(sfa.GetUtfString(index++));
        setName(sfa.GetUtfString(index++));
        setLevel(sfa.GetInt(index++));
        setTotalScore(sfa.GetInt(index++));
        setGrabNum(sfa.GetInt(index++));
        setStartTime(sfa.GetInt(index++));
        setQuality(sfa.GetInt(index++));
        setBe_grabed_time(sfa.GetInt(index++));
        setInviteUids(sfa.GetSFSArray(index++));
        return index;
    }

}

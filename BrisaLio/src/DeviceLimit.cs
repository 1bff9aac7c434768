/*
 * Pairs a device id string with two int flags and reads or writes them as three consecutive SFS
 * array slots.
 */
using System;
using Sfs2X.Entities.Data;

public class DeviceLimit
{
    private String devId;
    private int type;
    private int status;

    public String getDevId()
    {
        return devId;
    }

    public void setDevId(String devId)
    {
        this.devId = devId;
    }

    public int getType()
    {
        return type;
    }

    public void setType(int type)
    {
        this.type = type;
    }

    public int getStatus()
    {
        return status;
    }

    public void setStatus(int status)
    {
        this.status = status;
    }

    public int getData(ISFSArray sfsa, int index)
    {
        devId = sfsa.GetUtfString(index++);
        type = sfsa.GetInt(index++);
        status = sfsa.GetInt(index++);
        return index;
    }
    /// <summary>
    /// Appends in the same order getData reads, so a record saved and read back at the same offset
    /// round-trips and the reader advances by three.
    /// </summary>
    public void SaveData(ISFSArray sfsa)
    {
        sfsa.AddUtfString(getDevId());
        sfsa.AddInt(getType());
        sfsa.AddInt(getStatus());
    }
}

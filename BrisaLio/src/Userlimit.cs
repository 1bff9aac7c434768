/*
 * A uid with type and status ints, read and written as three consecutive SFS array slots;
 * GmManager tests type and status to decide restrictions.
 */
using System;
using Sfs2X.Entities.Data;

public class Userlimit
{

    private String uid;
    private int type;
    private int status;
    public String getUid()
    {
        return uid;
    }

    public void setUid(String uid)
    {
        this.uid = uid;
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
        uid = sfsa.GetUtfString(index++);
        type = sfsa.GetInt(index++);
        status = sfsa.GetInt(index++);
        return index;
    }
    /// <summary>
    /// Appends in getData's order, so a saved record reads back and advances the index by three.
    /// </summary>
    public void SaveData(ISFSArray sfsa)
    {
        sfsa.AddUtfString(getUid());
        sfsa.AddInt(getType());
        sfsa.AddInt(getStatus());
    }

}

/*
 * Serializes a shared list of GrabRoomRecord as a count followed by each record's nine slots, and
 * reads the same layout back into the list.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class GrabRoomRecordControl
{
    public static GrabRoomRecordControl instance;

    private List<GrabRoomRecord> grabRoomRecordList = new List<GrabRoomRecord>();


    public static GrabRoomRecordControl getInstance()
    {
        if (instance == null)
        {
            instance = new GrabRoomRecordControl();
        }
        return instance;
    }

    public List<GrabRoomRecord> getGrabRoomRecordList()
    {
        return grabRoomRecordList;
    }

    public void setGrabRoomRecordList(List<GrabRoomRecord> grabRoomRecordList)
    {
        this.grabRoomRecordList = grabRoomRecordList;
    }


    public void saveData(ISFSArray sfsa)
    {
        // The count goes first so that getData knows how many records to read.
        sfsa.AddInt(grabRoomRecordList.Count);
        for (int i = 0; i < grabRoomRecordList.Count; i++)
        {
            grabRoomRecordList[i].saveData(sfsa);
        }
    }

    /// <summary>
    /// Clears the list in place before reading. For example, starting at index 0 with two records
    /// it returns 19 (1 + 2 × 9).
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        grabRoomRecordList.Clear();
        int size = sfsa.GetInt(index++);
        for (int i = 0; i < size; i++)
        {
            GrabRoomRecord grabRoomRecord = new GrabRoomRecord();
            index = grabRoomRecord.getData(sfsa, index);
            grabRoomRecordList.Add(grabRoomRecord);
        }
        return index;
    }
}

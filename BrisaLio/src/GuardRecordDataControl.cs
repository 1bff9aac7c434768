/*
 * Keeps one shared list of GuardRecord objects and reads or writes it in an ISFSArray as a count
 * followed by each record's eleven values.
 */
using System;

using System.Collections.Generic;

using UnityEngine;
using Sfs2X.Entities.Data;

public class GuardRecordDataControl
{
    public static GuardRecordDataControl instance;

    private List<GuardRecord> guardRecordList = new List<GuardRecord>();
    public GuardRecordDataControl()
    {
    }

    public static GuardRecordDataControl getInstance()
    {
        if (instance == null)
        {
            instance = new GuardRecordDataControl();
        }

        return instance;
    }

    public List<GuardRecord> getGuardRecordList()
    {
        return guardRecordList;
    }

    public void setGuardRecordList(List<GuardRecord> guardRecordList)
    {
        this.guardRecordList = guardRecordList;
    }


    
    public void saveData(ISFSArray sfsa)
    {
        sfsa.AddInt(guardRecordList.Count);

        for (int i = 0; i < guardRecordList.Count; i++)
        {
            guardRecordList[i].saveData(sfsa);
        }

    }
    /// <summary>
    /// Clears the list in place, so a list obtained earlier from getGuardRecordList is emptied and
    /// refilled too. Reading two records from slot 0 uses slot 0 for the count and slots 1 to 22
    /// for the records, and returns 23.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        guardRecordList.Clear();
        var size = sfsa.GetInt(index++);

        for (int i = 0; i < size; i++)
        {
            var vo = new GuardRecord();
            index = vo.getData(sfsa, index);
            guardRecordList.Add(vo);

        }
        return index;
    }
}

/*
 * Holds all C_Output_Individuality records in a static list. The list is filled from and written
 * to a SmartFox array as an int count followed by ten slots per record. Records can be found by
 * myid, or a myid found by a task value.
 */
using System;
using System.Collections;
using UnityEngine;
using Sfs2X.Entities.Data;

public class C_Output_Individuality_Control
{
    public static C_Output_Individuality_Control Instants = null;

    public static ArrayList Data_List = new ArrayList();

    public static C_Output_Individuality_Control getInstants()
    {
        if (Instants == null)
        {
            Instants = new C_Output_Individuality_Control();
        }
        return Instants;
    }

    /// <summary>
    /// Scans in order and returns the first record whose myid equals id, or null. The foreach casts
    /// every element it reaches, so the list must hold only this type.
    /// </summary>
    public C_Output_Individuality GetDataByID(int id)
    {
        foreach (C_Output_Individuality Data in Data_List)
        {
            if (Data.getMyid() == id)
            {
                return Data;
            }
        }
        return null;
    }

    public bool SaveData(ISFSArray sfsa)
    {
        int a = 0;
        int MaxCount = Data_List.Count;
        sfsa.AddInt(MaxCount);
        for (; a < MaxCount; a++)
        {
            C_Output_Individuality tt = (C_Output_Individuality)Data_List[a];
            tt.SavaData(sfsa);
        }
        return true;
    }

    public bool GetData(ISFSArray sfsa, int index)
    {
        Data_List.Clear();
        int a = sfsa.GetInt(index++);
        for (int i = 0; i < a; i++)
        {
            C_Output_Individuality tsd = new C_Output_Individuality();
            index = tsd.GetData(sfsa, index);
            Data_List.Add(tsd);

        }

        return true;
    }

    /// <summary>
    /// Uses an exact string match, unlike the substring test in C_Output_Common_Control: basid 7
    /// matches "7" but not "17". task1, task2 and task3 are tried in turn, and the first record
    /// with any match returns its myid; otherwise -1.
    /// </summary>
    public int GetIDByBasiid(int basid)
    {
        for (int i = 0; i < Data_List.Count; i++)
        {
            C_Output_Individuality model = Data_List[i] as C_Output_Individuality;

            if (model.getTask1().Equals(basid.ToString()))
            {
                return model.getMyid();
            }
            if (model.getTask2().Equals(basid.ToString()))
            {
                return model.getMyid();
            }
            if (model.getTask3().Equals(basid.ToString()))
            {
                return model.getMyid();
            }
        }
        return -1;
    }
}

/*
 * Keeps all C_Output_Common records in one static list. It moves them through a SmartFox array as
 * an int count followed by each record's slots, and looks up a tongid by text in item12.
 */
using System;
using System.Collections;
using UnityEngine;
using Sfs2X.Entities.Data;

public class C_Output_Common_Control
{
    public static C_Output_Common_Control Instants = null;

    public static ArrayList Data_List = new ArrayList();

    public static C_Output_Common_Control getInstants()
    {
        if (Instants == null)
        {
            Instants = new C_Output_Common_Control();
        }
        return Instants;
    }

    /// <summary>
    /// Writes the count first, then each record in list order. For example, two records take 1 + 2
    /// × 49 = 99 slots.
    /// </summary>
    public bool SaveData(ISFSArray sfsa)
    {
        int a = 0;
        int MaxCount = Data_List.Count;
        sfsa.AddInt(MaxCount);
        for (; a < MaxCount; a++)
        {
            C_Output_Common tt = (C_Output_Common)Data_List[a];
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
            C_Output_Common tsd = new C_Output_Common();
            index = tsd.GetData(sfsa, index);
            Data_List.Add(tsd);

        }

        return true;
    }

    /// <summary>
    /// This is a substring test: basid 12 matches an item12 of "5,12" but also one of "120". The
    /// first matching record's tongid wins; otherwise -1 is returned.
    /// </summary>
    public int GetIDBybasid(int basid)
    {
        for (int i = 0; i < Data_List.Count; i++)
        {
            C_Output_Common model = Data_List[i] as C_Output_Common;

            if (model.getItem12().Contains(basid.ToString()))
            {

                return model.getTongid();
            }
        }
        return -1;
    }
}

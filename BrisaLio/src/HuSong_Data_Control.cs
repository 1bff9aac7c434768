/*
 * Keeps the HuSong_Data rows behind a lazily created shared instance. getData refills the list
 * from a count-prefixed SFS array, and GetCurrentData looks up a row by its ID.
 */
using Sfs2X.Entities.Data;
using System.Collections.Generic;
using UnityEngine;

public class HuSong_Data_Control {
    public List<HuSong_Data> husong_Data_list = new List<HuSong_Data>();


    public static HuSong_Data_Control Instants = null;

    public static HuSong_Data_Control getInstance()
    {
        if (Instants == null)
        {
            Instants = new HuSong_Data_Control();

        }
        return Instants;
    }

    /// <summary>
    /// Linear scan that returns the first row whose ID equals iLevelID, or null when none does, so
    /// callers must handle null.
    /// </summary>
    public HuSong_Data GetCurrentData(int iLevelID)
    {
        int count = husong_Data_list.Count;
        for (int i = 0; i < count; i++)
        {
            HuSong_Data data = husong_Data_list[i];
            if (data.getHuSong_ID() == iLevelID)
            {
                return data;
            }
        }
        return null;
    }
    public void getData(ISFSArray dt,int index)
    {
        int len = dt.GetInt(index++);
        husong_Data_list.Clear();
        for (int i = 0; i < len; i++)
        {
            HuSong_Data data = new HuSong_Data();
            index = data.getData(dt,index);
            husong_Data_list.Add(data);
        }
    
    }

}

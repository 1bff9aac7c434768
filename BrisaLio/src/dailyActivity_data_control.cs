/*
 * Lazily created shared list of daily activity entries, rebuilt from a count-prefixed SmartFox
 * array and searched by ID.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
public class dailyActivity_data_control
{
    public static dailyActivity_data_control Instants = null;
    public ArrayList dataList = new ArrayList();
    public dailyActivity_data_control()
    {

    }
    public static dailyActivity_data_control getInstants()
    {
        if (Instants == null)
            Instants = new dailyActivity_data_control();
        return Instants;
    }

    public void getData(ISFSArray sfsa)
    {
        // Clears the list, reads the count at element 0, then reads one record per count. Unlike
        // the other controllers it returns nothing, so callers never see the end index.
        dataList.Clear();
        int index = 0;
        int num = sfsa.GetInt(index++);
        for (int i = 0; i < num; i++)
        {
            dailyActivity_data data = new dailyActivity_data();
            index = data.getData(sfsa, index);
            dataList.Add(data);
        }
    }

    public dailyActivity_data getTaskByID(int id)
    {
        for (int i = 0; i < dataList.Count; i++)
        {
            // The first entry with a matching ID wins, and null is returned when none matches.
            dailyActivity_data data = dataList[i] as dailyActivity_data;
            if (data.getID() == id)
                return data;
        }
        return null;
    }
}

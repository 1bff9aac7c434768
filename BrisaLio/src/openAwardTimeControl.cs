/*
 * Keeps the openAwardTime rows behind a lazily created shared instance. getData replaces the whole
 * list from a count-prefixed array, and getDataByID returns the first row with a matching id, or
 * null.
 */
using System.Collections;
using UnityEngine;
using Sfs2X.Entities.Data;

public class openAwardTimeControl {
    private ArrayList data_list = new ArrayList();
    public static openAwardTimeControl Instance = null;
    public static openAwardTimeControl getInstance()
    {
        if (Instance == null)
        {
            Instance = new openAwardTimeControl();
        }
        return Instance;
    }
    public openAwardTimeControl()
    {


    }
    public openAwardTime getDataByID(int id)
    {
        for (int i = 0; i < data_list.Count; i++)
        {
            openAwardTime data = (openAwardTime)data_list[i];
            if (data.getId() == id)
            {
                return data;
            }
        }
        return null;
    }

    /// <summary>
    /// The new list is assigned only after every record is read, so a failure part-way through
    /// leaves the previous rows in place.
    /// </summary>
    public void getData(ISFSArray sfsa,int index)
    {
        ArrayList arr = new ArrayList();
        int len = sfsa.GetInt(index++);
        for (int i = 0; i < len; i++)
        {
            openAwardTime data = new openAwardTime();
            index = data.getData(sfsa, index);
            arr.Add(data);
        }
        data_list = arr;

    }
}

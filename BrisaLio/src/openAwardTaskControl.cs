/*
 * Keeps the openAwardTask rows behind a lazily created shared instance and finds them by id.
 */
using System.Collections;
using UnityEngine;
using Sfs2X.Entities.Data;
public class openAwardTaskControl {
    private ArrayList data_list = new ArrayList();
    public static openAwardTaskControl Instance = null;

    public openAwardTaskControl()
    {


    }
    

    public ArrayList getData_list()
    {
        return data_list;
    }

    public void setData_list(ArrayList data_list)
    {
        this.data_list = data_list;
    }

    public static openAwardTaskControl getInstance()
    {
        if (Instance == null)
        {
            Instance = new openAwardTaskControl();
        }
        return Instance;
    }

    /// <summary>
    /// Casts every element to openAwardTask, so a list passed to setData_list must hold only that
    /// type. Returns the first row with a matching id, or null.
    /// </summary>
    public openAwardTask GetDataByID(int id)
    {
        for (int i = 0; i < data_list.Count; i++)
        {
            openAwardTask data = (openAwardTask)data_list[i];
            if (data.getId() == id)
            {
                return data;
            }
        }
        return null;
    }

   /// <summary>
   /// Builds a new list and swaps it in only after all records are read, so a list obtained earlier
   /// from getData_list keeps the old rows.
   /// </summary>
   public void getData(ISFSArray sfsa,int index)
    {
        ArrayList arr = new ArrayList();
        int len = sfsa.GetInt(index++);
        for (int i = 0; i < len;i++ )
        {
            openAwardTask data = new openAwardTask();
            index = data.getData(sfsa, index);
            arr.Add(data);
        }
        data_list = arr;
    }
}

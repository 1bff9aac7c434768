/*
 * Shared, lazily created table of Match_Data rows. Unlike the other controllers, getData starts at
 * an index supplied by the caller.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
public class Match_Data_Control{

    public static Match_Data_Control instance = null;

    public static Match_Data_Control getInstance()
    {
        if (instance == null)
        {
            instance = new Match_Data_Control();
        }
        return instance;
    }

    public ArrayList Match_Data_List = new ArrayList();

    public Match_Data_Control() { }

    public int getData(ISFSArray sfsa,int index)
    {
        int num = sfsa.GetInt(index++);
        // Allocates a new list instead of clearing the old one, so any reference to
        // Match_Data_List taken earlier keeps the old rows.
        Match_Data_List = new ArrayList();
        for (int i = 0; i < num; i++)
        {
            Match_Data data = new Match_Data();
            index = data.getData(sfsa,index);
            Match_Data_List.Add(data);
        }
        return index;
    }

    public Match_Data getDataByLevel(int level)
    {
        for (int i = 0; i < Match_Data_List.Count; i++)
        {
            Match_Data data = (Match_Data)Match_Data_List[i];
            if (data.getPlayerlevel() == level)
            {
                return data;
            }
        }
        return null;
    }
}

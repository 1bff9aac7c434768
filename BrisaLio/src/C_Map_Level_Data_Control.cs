/*
 * Keeps the map-level table in a lazily created shared instance, fills Data_List from a
 * count-prefixed SmartFox array and looks records up by level.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using System.Collections;
public class C_Map_Level_Data_Control{

    private static C_Map_Level_Data_Control instance;

    public ArrayList Data_List = new ArrayList();

    public C_Map_Level_Data_Control() { }

    public static C_Map_Level_Data_Control getInstance()
    {
        if (instance == null)
        {
            instance = new C_Map_Level_Data_Control();
        }
        return instance;
    }

    public bool SaveData(ISFSArray sfsa)
    {
        return true;
    }

    public int GetData(ISFSArray sfsa)
    {
        // Element 0 is the record count. Each record then reads its own nine fields and hands back
        // the next index, and the index after the last record is returned. The list is cleared
        // first, so a reload replaces the table instead of appending to it.
        int index = 0;
        int length = sfsa.GetInt(index++);
        Data_List.Clear();
        for (int i = 0; i < length; i++)
        {
            C_Map_Level_Data data = new C_Map_Level_Data();
            index = data.GetData(sfsa, index);
            Data_List.Add(data);
        }
        return index;
    }

    public C_Map_Level_Data GetMapLevelDataByLevel(int level)
    {
        // Linear scan: the first record with that level wins, and null means no match.
        foreach (C_Map_Level_Data data in Data_List)
        {
            if (data.getMap_level() == level)
                return data;
        }

        return null;
    }
}

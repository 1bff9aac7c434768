/*
 * Loads the monster-level table, a list of pairs of level and experience cap, into a lazily
 * created shared instance. It uses the same count-then-records layout as the other table
 * controllers.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using System.Collections;
public class C_Map_MonsterLevel_Control {

    private static C_Map_MonsterLevel_Control instance;

    public ArrayList Data_List = new ArrayList();

    public C_Map_MonsterLevel_Control() { }

    public static C_Map_MonsterLevel_Control getInstance()
    {
        if (instance == null)
        {
            instance = new C_Map_MonsterLevel_Control();
        }
        return instance;
    }

    public bool SaveData(ISFSArray sfsa)
    {
        return true;
    }

    public int GetData(ISFSArray sfsa)
    {
        // Element 0 gives the count and each record consumes two elements, so a count of 3 ends at
        // index 7, which is the value returned. Data_List is cleared before it is filled.
        int index = 0;
        int length = sfsa.GetInt(index++);
        Data_List.Clear();
        for (int i = 0; i < length; i++)
        {
            C_Map_MonsterLevel_Data data = new C_Map_MonsterLevel_Data();
            index = data.GetData(sfsa, index);
            Data_List.Add(data);
        }
        return index;
    }

    // 根据等级查找魂兽的最大经验值
    public C_Map_MonsterLevel_Data GetMonsterMaxExpByLevel(int level)
    {
        // Returns the whole record whose level matches, taking the first match in load order, or
        // null. The caller reads the cap from the returned record.
        foreach (C_Map_MonsterLevel_Data data in Data_List)
        {
            if (data.getPet_level() == level)
                return data;
        }
        return null;
    }
}

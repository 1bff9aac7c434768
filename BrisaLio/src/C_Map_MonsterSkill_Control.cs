/*
 * Shared, lazily created holder for the monster-skill table. GetData rebuilds Data_List from a
 * count-prefixed array, and GetMonsterSkillByID searches that list.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using System.Collections;
public class C_Map_MonsterSkill_Control {

     private static C_Map_MonsterSkill_Control instance;

    public ArrayList Data_List = new ArrayList();

    public C_Map_MonsterSkill_Control() { }

    public static C_Map_MonsterSkill_Control getInstance()
    {
        if (instance == null)
        {
            instance = new C_Map_MonsterSkill_Control();
        }
        return instance;
    }

    public bool SaveData(ISFSArray sfsa)
    {
        return true;
    }

    public int GetData(ISFSArray sfsa)
    {
        int index = 0;
        // Reads the count at element 0 and clears the list. Each skill record then reads its ten
        // fields and returns the next index, and the final index becomes the return value.
        int length = sfsa.GetInt(index++);
        Data_List.Clear();
        for (int i = 0; i < length; i++)
        {
            C_Map_MonsterSkill_Data data = new C_Map_MonsterSkill_Data();
            index = data.GetData(sfsa, index);
            Data_List.Add(data);
        }
        return index;
    }

    public C_Map_MonsterSkill_Data GetMonsterSkillByID(int id)
    {
        // Returns the first record whose ID equals id, or null. Any later record with the same ID
        // is never returned.
        foreach (C_Map_MonsterSkill_Data data in Data_List)
        {
            if (data.getMap_mon_SID() == id)
                return data;
        }
        return null;
    }
}

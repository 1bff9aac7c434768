/*
 * Shared, lazily created store of all monster entries. It is rebuilt from a count-prefixed
 * SmartFox array and can be searched by ID or by kind.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using System.Collections;

public class C_Map_Monster_Data_Control  {


    private static C_Map_Monster_Data_Control instance;

    public ArrayList Data_List = new ArrayList();

    public C_Map_Monster_Data_Control() { }

    public static C_Map_Monster_Data_Control getInstance()
    {
        if (instance == null)
        {
            instance = new C_Map_Monster_Data_Control();
        }
        return instance;
    }

    //存入
    public void SaveData(ISFSArray sfsa)
    {

    }

    //取出
    public int GetData(ISFSArray sfsa)
    {
        int index = 0;
        // Element 0 is the count and each entry consumes 25 elements, so two entries end at index
        // 51, which is returned. Clearing the list first makes a second load replace the table.
        int length = sfsa.GetInt(index++);
        Data_List.Clear();
        for (int i = 0; i < length; i++)
        {
            C_Map_Monster_Data data = new C_Map_Monster_Data();
            index = data.GetData(sfsa, index);
            Data_List.Add(data);
        }
        return index;
    }

    // 根据魂兽库id查找魂兽
    public C_Map_Monster_Data GetMonsterInfoByID(int id)
    {
        foreach (C_Map_Monster_Data data in Data_List)
        {
            if (data.getMap_mon_ID() == id)
                return data;
        }
        return null;
    }

    // 根据魂兽类型查找魂兽
    public C_Map_Monster_Data GetMonsterInfoByKind(int kind)
    {
        foreach (C_Map_Monster_Data data in Data_List)
        {
            // Kind is not assumed unique: the first entry of that kind in load order is returned,
            // later entries of the same kind are unreachable through this method, and null means
            // none matched.
            if (data.getEnemy_kind() == kind)
                return data;
         }
        return null;
    }
}

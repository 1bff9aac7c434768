/*
 * Keeps one lazily created, shared list of `Monster_Info_Data`, filled from a count-prefixed
 * server array. Linear searches find a monster by ID, by individual or common drop-table ID, or by
 * `enemy_kind`. They return the first match, or -1 or an empty string when nothing matches.
 */
using System;
using System.Collections;
using UnityEngine;
using Sfs2X.Entities.Data;

public class Monster_Info_Data_control
{
    public ArrayList Data_List = new System.Collections.ArrayList();
	
	public Monster_Info_Data_control()
	{
	}

    /// <summary>
    /// Unlike the attribute control, this field is private, so `getInstants` is the only way to
    /// reach the shared instance.
    /// </summary>
    private static Monster_Info_Data_control Instants = null;
    
    public static Monster_Info_Data_control getInstants()
	{
		if (Instants == null) {
            Instants = new Monster_Info_Data_control();
		}
        return Instants;
    }

    public Monster_Info_Data GetDataByID(int id)
    {
        foreach (Monster_Info_Data tmp in Data_List)
        {
            if (tmp.getID() == id)
            {
                return tmp;
            }
        }
        return null;
    }

    public void initData()
    {
        Data_List = new System.Collections.ArrayList();
    }

    public void reciveFormServer(ISFSArray dt)
    {
        int index = 0;
        int arraylen = 0;

        if (dt == null)
        {
            Z_Tools.DebugLog("not shou dao bao");
            return;
        } 
		// Slot 0 is the record count. Each record takes 27 slots, so record k starts at slot 1 +
		// 27k. Records are appended to any already loaded.
		arraylen = dt.GetInt (index++);
		
        for (int i = 0; i < arraylen; i++)
        {
			Monster_Info_Data data = new Monster_Info_Data ();
			index = data.init (dt, index);
			Data_List.Add (data);
		}
    }
    //**取得怪物数据，根据个人掉落库的ID
    public int GetMonsteridByIndivID(int myid)
    {
        for (int i = 0; i < Data_List.Count; i++)
        {
            // The `as` cast yields null for an entry that is not `Monster_Info_Data`. The next
            // line then dereferences it.
            Monster_Info_Data mid = Data_List[i] as Monster_Info_Data;

            // This is an exact string comparison. For example, 12 matches "12" but not "012" or "
            // 12".
            if (mid.getOutput_individuality().Equals(myid.ToString()))
            {
                return mid.getID();
            }
        }
        // Returns -1 when no record names this drop-table ID.
        return -1;
    }

    //**取得怪物数据，根据共享掉落库的ID
    public int GetMonsteridByCommID(int myid)
    {
        for (int i = 0; i < Data_List.Count; i++)
        {
            Monster_Info_Data mid = Data_List[i] as Monster_Info_Data;

            if (mid.getOutput_common().Equals(myid.ToString()))
            {
                return mid.getID();
            }
        }
        return -1;
    }

    public string GetMonsterNameByID(int id)
    {
        foreach (Monster_Info_Data tmp in Data_List)
        {
            if (tmp.getID() == id)
            {
                // Returns the suffixed name from `getName`, so a non-numeric `spirit_type` throws
                // here.
                return tmp.getName();
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Many monsters can share a kind. This returns the name of the first one loaded.
    /// </summary>
    public string GetMonsterNameByKind(int kind)
    {
        foreach (Monster_Info_Data tmp in Data_List)
        {
            if (tmp.getenemy_kind() == kind)
            {
                return tmp.getName();
            }
        }
        return string.Empty;
    }

}

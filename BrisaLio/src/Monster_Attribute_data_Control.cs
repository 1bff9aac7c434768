/*
 * Keeps one lazily created, shared list of `Monster_Attribute_Data` records. `reciveFormServer`
 * fills the list from a count-prefixed server array, and `GetDataByID` searches it from the front.
 */
using System.Collections;
using UnityEngine;
using Sfs2X.Entities.Data;

public class Monster_Attribute_Data_control
{
    public ArrayList Data_List = new System.Collections.ArrayList();
	
	public Monster_Attribute_Data_control ()
	{
	}
	
	/// <summary>
	/// This field is public, so other code can read it or replace it without going through
	/// `getInstants`.
	/// </summary>
	public static Monster_Attribute_Data_control Instants = null;
    
	public static Monster_Attribute_Data_control getInstants ()
	{
		if (Instants == null) {
			Instants = new Monster_Attribute_Data_control ();
		}
		return Instants;
	}

    public Monster_Attribute_Data GetDataByID(int id)
    {
        foreach (Monster_Attribute_Data tmp in Data_List)
        {
            if (tmp.getID() == id)
            {
                return tmp;
            }
        }
        // Returns null when no record has this ID. If several records share an ID, the earliest
        // one added wins.
        return null;
    }

    public void initData()
    {
        // `reciveFormServer` only appends, so this method is what drops earlier records before a
        // reload.
        Data_List = new System.Collections.ArrayList();
    }

	public void reciveFormServer (ISFSArray  dt)
	{
		int index = 0;
		int arraylen = 0;
		
        if (dt == null)
        {
            Z_Tools.DebugLog("not shou dao bao");
            return;
        } 
		// Slot 0 holds the record count. Each record takes 29 slots, so record k starts at slot 1
		// + 29k.
		arraylen = dt.GetInt (index++);
		
		for (int i = 0; i < arraylen; i++) {
			Monster_Attribute_Data data = new Monster_Attribute_Data ();
			index = data.init (dt, index);
			Data_List.Add (data);
		}
	}
}

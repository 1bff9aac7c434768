/*
 * Keeps all C_Output_World records in a static list. It converts the list to and from a SmartFox
 * array as an int count followed by 15 slots per record. GetData clears the list first, so a load
 * replaces the records rather than adding to them.
 */
using System.Collections;
using UnityEngine;
using Sfs2X.Entities.Data;

public class C_Output_World_Control
{
    public C_Output_World_Control() { }

    public static C_Output_World_Control Instants = null;

    public static ArrayList Data_List = new ArrayList();

    public static C_Output_World_Control getInstants()
    {
        if (Instants == null)
        {
            Instants = new C_Output_World_Control();
        }
        return Instants;
    }

    /// <summary>
    /// For example, two records take 1 + 2 × 15 = 31 slots.
    /// </summary>
    public bool SaveData(ISFSArray sfsa)
    {
        int a = 0;
        int MaxCount = Data_List.Count;
        sfsa.AddInt(MaxCount);
        for (; a < MaxCount; a++)
        {
            C_Output_World tt = (C_Output_World)Data_List[a];
            tt.SavaData(sfsa);
        }
        return true;
    }
    public bool GetData(ISFSArray sfsa, int index)
    {
        Data_List.Clear();
        int a = sfsa.GetInt(index++);
        for (int i = 0; i < a; i++)
        {
            C_Output_World tsd = new C_Output_World();
            index = tsd.GetData(sfsa, index);
            Data_List.Add(tsd);

        }

        return true;
    }


}

/*
 * Holds every Improved_data row in an untyped ArrayList and finds the row for a given step and
 * part. reciveFormServer rebuilds the list from an array whose count sits at slot 0.
 */
using System.Collections;
using UnityEngine;
using Sfs2X.Entities.Data;

public class improved_Data_Control{
    public ArrayList improved_Data_Llist = new ArrayList();
    public static improved_Data_Control Instants = null;
    public static improved_Data_Control getInstants()
    {
        if (Instants == null)
        {
            Instants = new improved_Data_Control();
        }
        return Instants;
    }
    public void intit()
    {
    }

    /// <summary>
    /// Matches Step first, then parses Part and returns the row as soon as a listed number equals
    /// part. For Step 2 with Part listing 1, 3 and 5, a call with part 3 returns that row. A call
    /// with part 4 moves on to later rows and returns null if none of them match.
    /// </summary>
    public Improved_data getImproved(int step,int part)
    {
        foreach (Improved_data improveddata in improved_Data_Llist)
        {
            if (improveddata.Step == step)
            {
                ArrayList arr = Z_Tools.createIntListFromString(improveddata.Part);

                foreach (int partArr in arr)
                {
                    if (partArr == part)
                    {
                        return improveddata;
                    }
                }
            }
        }
        return null;
    }

   public void reciveFormServer(ISFSArray dt)
   {
       int index = 0;
       int Arr_leng = dt.GetInt(index++);
        improved_Data_Llist = new ArrayList();
        for (int i = 0; i < Arr_leng; i++)
        {
            Improved_data improved_data = new Improved_data();
            index = improved_data.init(dt, index);
            improved_Data_Llist.Add(improved_data);
        }
   }
}

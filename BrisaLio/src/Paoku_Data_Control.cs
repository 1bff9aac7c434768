/*
 * Keeps the shared list of Paoku_Data rows, refilled by getData from a count-prefixed block of an
 * ISFSArray, and lets callers pick out the rows of one level.
 */
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class Paoku_Data_Control
{
    public List<Paoku_Data> paoku_Data_list = new List<Paoku_Data>();
    public Paoku_Data_Control()     {
    }
    public static Paoku_Data_Control Instants = null;
    public static Paoku_Data_Control getInstance()
    {
        if (Instants == null)
        {
            Instants = new Paoku_Data_Control();
        }
        return Instants;
    }

    public void getData(ISFSArray dt, int index)
    {
        // The list is cleared in place before the count is read, so it ends up empty when the
        // count is 0.
        paoku_Data_list.Clear();
        int size = dt.GetInt(index++);

        for (int i = 0; i < size; i++)
        {
            Paoku_Data paoku_data = new Paoku_Data();
            index = paoku_data.getData(dt, index);
            paoku_Data_list.Add(paoku_data);
        }
    }

    /// <summary>
    /// Returns every row whose Level_ID equals iLevelID, in list order, as an untyped ArrayList
    /// whose items callers must cast to Paoku_Data. No match yields an empty ArrayList.
    /// </summary>
    public ArrayList GetCurrentData(int iLevelID)
    {
        int size = paoku_Data_list.Count;
        ArrayList array = new ArrayList();
        for (int i = 0; i < size; i++)
        {
            Paoku_Data data = paoku_Data_list[i];
            if (data.getLevel_ID() == iLevelID)
            {
                array.Add(data);
            }
        }
        return array;
    }    
}

/*
 * Keeps one shared list of Fengsheng_Data records and answers lookups by a small index or by type.
 * getData builds a new list object instead of clearing the old one, so a list reference taken
 * earlier keeps the old records.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class Fengsheng_Data_Control
{
    public List<Fengsheng_Data> fengsheng_data_list = new List<Fengsheng_Data>();

    public static Fengsheng_Data_Control Instants = null;

    public static Fengsheng_Data_Control getInstance()
    {
        if (Instants == null)
        {
            Instants = new Fengsheng_Data_Control();

        }
        return Instants;
    }

    /// <summary>
    /// Returns nothing, so a caller cannot tell where the decoded records end. The list is
    /// reassigned before the loop, so a count of 0 leaves an empty list.
    /// </summary>
    public void getData(ISFSArray dt, int index)
    {
        int count = dt.GetInt(index++);
        fengsheng_data_list = new List<Fengsheng_Data>();
        for (int i = 0; i < count; i++)
        {
            Fengsheng_Data fg = new Fengsheng_Data();
            index = fg.getData(dt, index);
            fengsheng_data_list.Add(fg);
        }


    }

    /// <summary>
    /// Maps index to a record id: 0 and 2 give id 1, and 1 and 3 give id 7. Any other value keeps
    /// the starting num of 1. The method returns the first record with that id, or null if none is
    /// loaded.
    /// </summary>
    public Fengsheng_Data GetFengShengDataByIndex(int index)
    {
        int num = 1;
        switch (index)
        {
            case 0:
                num = 1;
                break;
            case 1:
                num = 7;
                break;
            case 2:
                num = 1;
                break;
            case 3:
                num = 7;
                break;
        }

        Fengsheng_Data fs_d = null;
        for (int i = 0; i < fengsheng_data_list.Count; i++)
        {
            if (fengsheng_data_list[i].getId() == num)
            {
                fs_d = fengsheng_data_list[i];
              
                break;
            }

        }

        return fs_d;
    }

    /// <summary>
    /// Returns a new list holding every record of the given type in stored order. The list is empty
    /// when nothing matches, and it is never null.
    /// </summary>
    public List<Fengsheng_Data> GetFengShengDatasByType(int type)
    {
        List<Fengsheng_Data> fsdts = new List<Fengsheng_Data>();
        for (int i = 0; i < fengsheng_data_list.Count; i++)
        {
            Fengsheng_Data fd = fengsheng_data_list[i];
            if (fd.getType() == type)
            {
                fsdts.Add(fd);
            }

        }
        return fsdts;
    }
}

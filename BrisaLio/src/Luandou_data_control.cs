/*
 * Keeps the Luandou_data rows behind a lazily created shared instance and looks them up by mode.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class Luandou_data_control {
    public static Luandou_data_control instance;
    private List<Luandou_data> luandouInfoList = new List<Luandou_data>();
    public Luandou_data_control()
    {

    }

    public static Luandou_data_control getInstance()
    {
        if (instance == null)
        {
            instance = new Luandou_data_control();
        }
        return instance;
    }

    /// <summary>
    /// Returns the first row whose mode equals num, or null if none does.
    /// </summary>
    public Luandou_data GetDataByPlayerNum(int num)
    {
        for (int index = 0; index < luandouInfoList.Count; index++)
        {
            Luandou_data luandou_Data = luandouInfoList[index];
            if (luandou_Data.getMode()==num)
            {
                return luandou_Data;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the index after the last record, so a caller can keep reading further data from the
    /// same array. A count of zero clears the list and returns index plus one.
    /// </summary>
    public int getData(ISFSArray sfsa,int index)
    {
        luandouInfoList.Clear();
        int len = sfsa.GetInt(index++);
        for (int i = 0; i < len;i++ )
        {
            Luandou_data luandou_Data = new Luandou_data();
            index = luandou_Data.getData(sfsa, index);
            luandouInfoList.Add(luandou_Data);
        
        }
        return index;
    }
}

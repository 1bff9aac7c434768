/*
 * Keeps a shared list of skill records. reciveFormServer builds the list from a count followed by
 * Z_Moveing_data_info records, useLocalData swaps in a caller-supplied list instead, and
 * GetDataByID searches by move ID, returning null when nothing matches.
 */
using System.Collections;
using Sfs2X.Entities.Data;
/// <summary>
/// 新技能数据</summary>
/// 
public class Z_Moveing_data_control
{
    public static Z_Moveing_data_control Instants = null;

    public ArrayList Data_List = new ArrayList();

    /// <summary>
    /// 新技能</summary>
    public Z_Moveing_data_control()
    {
    }

    public static Z_Moveing_data_control getInstants()
    {
        if (Instants == null)
        {
            Instants = new Z_Moveing_data_control();
        }
        return Instants;
    }

    public Z_Moveing_data_info GetDataByID(int id)
    {
        foreach (Z_Moveing_data_info i in Data_List)
        {
            if (i.getMoveid() == id)
            {
                return i;
            }
        }
        return null;
    }

    public void reciveFormServer(ISFSArray dt)
    {
        int index = 0;
        int num = 0;
        // On a null array it logs and returns, leaving the previous list in place.
        if (dt == null)
        {
            Z_Tools.DebugLog("not shou dao bao", null);
            return;
        }
        num = dt.GetInt(index++);
        // A new list object is created, so references to the old Data_List that were taken earlier
        // keep the old records.
        this.Data_List = new ArrayList();
        for (int i = 0; i < num; i++)
        {
            Z_Moveing_data_info z_Moveing_data_info = new Z_Moveing_data_info();
            index = z_Moveing_data_info.init(dt, index);
            this.Data_List.Add(z_Moveing_data_info);
        }
    }

    public void useLocalData(ArrayList localDataList)
    {
        Data_List.Clear();
        // The caller's list object itself becomes Data_List, so later changes made through either
        // reference are shared.
        Data_List = localDataList;
    }
}

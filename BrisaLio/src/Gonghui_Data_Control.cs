/*
 * Keeps one shared list of Gonghui_Data rows, loaded from an ISFSArray and searched by guild
 * level.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class Gonghui_Data_Control
{

    public List<Gonghui_Data> gongui_Data_list = new List<Gonghui_Data>();

    public static Gonghui_Data_Control Instants = null;



    public static Gonghui_Data_Control getInstance()
    {
        if (Instants == null)
        {
            Instants = new Gonghui_Data_Control();
        }
        return Instants;
    }

    /// <summary>
    /// Clears the same list object in place, so existing references to it see the new rows. It
    /// returns nothing, so the caller cannot tell where the rows end.
    /// </summary>
    public void getData(ISFSArray dt, int index)
    {
     

        int count = dt.GetInt(index++);
     
        gongui_Data_list.Clear();
        for (int i = 0; i < count; i++)
        {
            Gonghui_Data gh = new Gonghui_Data();
            index = gh.getData(dt, index);
            gongui_Data_list.Add(gh);
        }

    }

    /// <summary>
    /// Returns the first row with a matching level, or null.
    /// </summary>
    public Gonghui_Data GetGongHuiDataByLevel(int gonghuilevel)
    {

        for (int i = 0; i < gongui_Data_list.Count; i++)
        {
            if (gongui_Data_list[i].getGuild_level() == gonghuilevel)
            {
                return gongui_Data_list[i];
            }
        }
        return null;
    }
}

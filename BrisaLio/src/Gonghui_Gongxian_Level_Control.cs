/*
 * Keeps one shared list of personal donation-level rows, loaded from an ISFSArray, and finds a row
 * by exact level or by a donation-point threshold.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class Gonghui_Gongxian_Level_Control
{

    public List<Gonghui_Gongxian_Level_Data> gongui_gongxian_level_list = new List<Gonghui_Gongxian_Level_Data>();

    public static Gonghui_Gongxian_Level_Control Instants = null;



    public static Gonghui_Gongxian_Level_Control getInstance()
    {
        if (Instants == null)
        {
            Instants = new Gonghui_Gongxian_Level_Control();
        }
        return Instants;
    }

    /// <summary>
    /// Clears the list in place and then reads a count followed by that many three-slot rows.
    /// </summary>
    public void getData(ISFSArray dt, int index)
    {
        int num = dt.GetInt(index++);

        gongui_gongxian_level_list.Clear();
        for (int i = 0; i < num; i++)
        {
            Gonghui_Gongxian_Level_Data gh = new Gonghui_Gongxian_Level_Data();
            index = gh.getData(dt, index);
            gongui_gongxian_level_list.Add(gh);
        }

    }

    /// <summary>
    /// Returns the first row whose exp is strictly greater than gongxiandian, so it only finds the
    /// right band when the rows rise by exp. With thresholds of 100, 300 and 600, 250 gives 300,
    /// 100 also gives 300, and 600 or more gives null.
    /// </summary>
    public Gonghui_Gongxian_Level_Data GetCurrentGongXianByGongXianDian(int gongxiandian)
    {

        for (int i = 0; i < gongui_gongxian_level_list.Count; i++)
        {
            if (gongui_gongxian_level_list[i].getPersonal_donate_exp() > gongxiandian)
            {
                return gongui_gongxian_level_list[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Exact match on level, returning the first one found or null.
    /// </summary>
    public Gonghui_Gongxian_Level_Data GetGongXianByLevel(int level)
    {
        for (int i = 0; i < gongui_gongxian_level_list.Count; i++)
        {
            if (gongui_gongxian_level_list[i].getPersonal_donate_level() == level)
            {
                return gongui_gongxian_level_list[i];
            }
        }

        return null;
    }
}

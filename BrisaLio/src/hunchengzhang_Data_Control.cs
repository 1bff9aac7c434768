/*
 * Keeps the per-level hunchengzhang_Data rows in a static list. reciveFormServer, an instance
 * method reached through getInstants, rebuilds that list from a count-prefixed server array. All
 * lookups are static and scan the list for the first row whose lv equals the given level, so they
 * need no instance but return data only after a load. Each returns one field of that row, or a
 * fallback when no row matches: null for the row itself, 1 for GetGrow and 0 for the rest.
 */
using System.Collections;
using LitJson;
using Sfs2X.Entities.Data;

public class hunchengzhang_Data_Control
{


    public hunchengzhang_Data_Control()
    {

    }
    public static hunchengzhang_Data_Control Instants = null;
    /// <summary>
    /// Static, so one list is shared across every instance; each load replaces it rather than
    /// clearing it.
    /// </summary>
    public static ArrayList hunchengzhang_Data_List = new ArrayList();
    public static hunchengzhang_Data_Control getInstants()
    {
        if (Instants == null)
        {
            Instants = new hunchengzhang_Data_Control();
        }
        return Instants;
    }

    public void reciveFormServer(ISFSArray dt)
    {
        int index = 0;

        // The count sits at slot 0, so the array must hold just this table.
        int countht = dt.GetInt(index++);
        hunchengzhang_Data_List = new ArrayList();
        for (int k = 0; k < countht; k++)
        {
            hunchengzhang_Data sing_one = new hunchengzhang_Data();
            index = sing_one.init(dt, index);
            hunchengzhang_Data_List.Add(sing_one);
        }

    }

    public static void Init()
    {
    }



    public static hunchengzhang_Data GetDataByLv(int level)
    {
        for (int i = 0; i < hunchengzhang_Data_List.Count; i++)
        {

            hunchengzhang_Data dt = hunchengzhang_Data_List[i] as hunchengzhang_Data;
            if (dt.getLv() == level)
            {

                return dt;
            }

        }
        return null;
    }

    public static int GetGrow(int level)
    {
        for (int i = 0; i < hunchengzhang_Data_List.Count; i++)
        {

            hunchengzhang_Data dt = hunchengzhang_Data_List[i] as hunchengzhang_Data;
            if (dt.getLv() == level)
            {

                return dt.getLvupexp();
            }

        }
        // The fallback here is 1 rather than 0.
        return 1;
    }
    /// <summary>
    /// 1级开始需要熔炼数量
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public static int GetLv1num(int level)
    {
        for (int i = 0; i < hunchengzhang_Data_List.Count; i++)
        {

            hunchengzhang_Data dt = hunchengzhang_Data_List[i] as hunchengzhang_Data;
            if (dt.getLv() == level)
            {

                return dt.getLv1num();
            }

        }
        return 0;
    }
    /// <summary>
    /// Returns the giveexp field, not lvupexp as GetGrow does.
    /// </summary>
    public static int GetExp(int level)
    {
        for (int i = 0; i < hunchengzhang_Data_List.Count; i++)
        {

            hunchengzhang_Data dt = hunchengzhang_Data_List[i] as hunchengzhang_Data;
            if (dt.getLv() == level)
            {

                return dt.getGiveexp();
            }

        }
        return 0;
    }

    /// <summary>
    /// 强化消耗1货币类型
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public static int GetCost1(int level)
    {
        for (int i = 0; i < hunchengzhang_Data_List.Count; i++)
        {

            hunchengzhang_Data dt = hunchengzhang_Data_List[i] as hunchengzhang_Data;
            if (dt.getLv() == level)
            {

                return dt.getCost1();
            }

        }
        return 0;
    }
    /// <summary>
    /// 强化消耗货币数量
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public static int GetCost2(int level)
    {
        for (int i = 0; i < hunchengzhang_Data_List.Count; i++)
        {

            hunchengzhang_Data dt = hunchengzhang_Data_List[i] as hunchengzhang_Data;
            if (dt.getLv() == level)
            {

                return dt.getCost2();
            }

        }
        return 0;
    }
}

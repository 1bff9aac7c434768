/*
 * Keeps the score bands in server order and answers which band holds a score, which band follows
 * it, which bands share a rank, and what each rank's score span is, as a tip text. Lookups depend
 * on list order: the next band is taken by position, and each rank's span is read from its first
 * and last rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Entities.Data;
using LitJson;

public class LuandouFen_Data_Control {

    public List<LuandouFen_Data> luandouFen_Data_list = new List<LuandouFen_Data>();



    public static  LuandouFen_Data_Control Instants = null;

    public static LuandouFen_Data_Control getInstance()
    {
        if (Instants==null)
        {
            Instants = new LuandouFen_Data_Control();
        
        }
        return Instants;
    }

    /// <summary>
    /// Clears the list, reads the count, then lets each LuandouFen_Data read its own six values.
    /// The final index is not returned.
    /// </summary>
    public void getData(ISFSArray dt, int index)
    {
        luandouFen_Data_list.Clear();
        int len = dt.GetInt(index++);
        for (int i = 0; i < len; i++)
        {
            LuandouFen_Data data = new LuandouFen_Data();

            index = data.getData(dt, index);
            luandouFen_Data_list.Add(data);
        }

    }

    /// <summary>
    /// Returns the first band containing value. When none does, it falls back to the first band
    /// rather than null, which throws if the list is empty.
    /// </summary>
    public LuandouFen_Data getLuandouFen(int value)
    {
        int count = luandouFen_Data_list.Count;
        for (int i = 0; i < count; i++)
        {
            LuandouFen_Data data = luandouFen_Data_list[i];
            if (data.inRage(value))
            {
                return data;
            }
        }
        return luandouFen_Data_list[0];
    }

    /// <summary>
    /// Returns the band positioned right after the first band containing value. It returns null
    /// when no band contains the value or when the containing band is the last one.
    /// </summary>
    public LuandouFen_Data getLuandouNextFen(int value)
    {
        int count = luandouFen_Data_list.Count;
        for (int i = 0; i < count;i++ )
        {
            LuandouFen_Data data = luandouFen_Data_list[i];
            if (data.inRage(value))
            {
                int Newi = i+1;
                if (Newi < luandouFen_Data_list.Count)
                {
                    data = luandouFen_Data_list[Newi];
                    return data;
                }
            }
        }
        return null;
    }

    public List<LuandouFen_Data> getListByDuanWei(int duanwei)
    {
        List<LuandouFen_Data> newList = new List<LuandouFen_Data>();
        for (int i = 0; i < luandouFen_Data_list.Count; i++)
        {
            LuandouFen_Data LuandouFen = luandouFen_Data_list[i];
            if (LuandouFen.getDuanwei() == duanwei)
            {
                newList.Add(LuandouFen);
            }
        }
        return newList;
    }

    /// <summary>
    /// Fills a localized template. The spans of ranks 1 to 4 replace AA, BB, CC and DD as
    /// "min-max", and rank 5 replaces EE with its minimum alone. Each span runs from the first
    /// bound of the rank's first row to the second bound of its last row, so rows 0-99 and 100-199
    /// for rank 1 turn AA into "0-199". Rank 0 is fetched and indexed but not written, so ranks 0
    /// through 5 all need at least one row, or dataList[0] throws.
    /// </summary>
    public string getTipStr()
    {
        string str = Z_Tools.ui_chars_get("luandouzutipstr02");
        for (int i = 0; i < 6; i++)
        {
            List<LuandouFen_Data> dataList = getListByDuanWei(i);
            LuandouFen_Data beginData = dataList[0];
            LuandouFen_Data endData = dataList[dataList.Count - 1];
            int min = Z_Tools.SplitStringToIntArray(beginData.getMode())[0];
            int max = Z_Tools.SplitStringToIntArray(endData.getMode())[1];
            if (i == 0)
            {
                continue;
            }
            else if (i == 1)
            {

                string ww = min + "-" + max;
                str = str.Replace("AA", ww);
            }
            else if (i == 2)
            {

                string ww = min + "-" + max;
                str = str.Replace("BB", ww);
            }
            else if (i == 3)
            {

                string ww = min + "-" + max;
                str = str.Replace("CC", ww);
            }
            else if (i == 4)
            {

                string ww = min + "-" + max;
                str = str.Replace("DD", ww);
            }
            else if( i == 5)
            {
                string ww =  min + "";
                str = str.Replace("EE", ww);
            }
        }
        return str;
    }

}

/*
 * Keeps one shared, lazily created list of Fututa_OutPut_Data rows and answers lookups on it.
 * getData replaces the whole list and returns the index after the last row. levelStatus in
 * G_FuTuTaBaseData calls getFututaDataById while it decodes, so this list has to be loaded before
 * that state is read.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class Fututa_OutPut_Data_Control
{

    public List<Fututa_OutPut_Data> Fututa_OutPut_Data_List = new List<Fututa_OutPut_Data>();


    public static Fututa_OutPut_Data_Control instance = null;

    public static Fututa_OutPut_Data_Control getInstance()
    {

        if (instance == null)
        {
            instance = new Fututa_OutPut_Data_Control();
        }
        return instance;
    }

    /// <summary>
    /// Reads a count and that many rows from consecutive slots. The list is replaced with a new
    /// object, so references taken earlier still hold the old rows.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        int count = sfsa.GetInt(index++);
        Fututa_OutPut_Data_List = new List<Fututa_OutPut_Data>();
        for (int i = 0; i < count; i++)
        {
            Fututa_OutPut_Data fd = new Fututa_OutPut_Data();
            index = fd.getData(sfsa,index);
            Fututa_OutPut_Data_List.Add(fd);
        }
        return index;
    }
    /// <summary>
    /// Returns the first row with a matching id, or null.
    /// </summary>
    public Fututa_OutPut_Data getFututaDataById(int id)
    {
        for (int i = 0; i < Fututa_OutPut_Data_List.Count; i++)
        {
            Fututa_OutPut_Data fd = Fututa_OutPut_Data_List[i];
            if (fd.getId() == id)
            {
                return fd;
            }
        }
        return null;
    }




    public List<string> getAwardList()
    {
        List<string> awardList = new List<string>();

        return awardList;
    }

    /// <summary>
    /// Returns the first row whose finish district equals districtID, or null.
    /// </summary>
    public Fututa_OutPut_Data getdataByFinishID(int districtID)
    {


        for (int i = 0; i < Fututa_OutPut_Data_List.Count; i++)
        {
            Fututa_OutPut_Data fd = Fututa_OutPut_Data_List[i];
            if (fd.getFinishDisctrictID() == districtID)
            {
                return fd;
            }

        }
        return null;
    }


    /// <summary>
    /// Returns row i when its start is at most districtID and either row i+1 starts after
    /// districtID or row i is the last row. This gives ranges only when the rows are sorted by
    /// rising start. With starts 1, 11 and 21, district 15 returns the row starting at 11, district
    /// 30 returns the row starting at 21, and district 0 returns null.
    /// </summary>
    public Fututa_OutPut_Data getdataByCurrentDistricID(int districtID)
    {

        for (int i = 0; i < Fututa_OutPut_Data_List.Count; i++)
        {
            Fututa_OutPut_Data fd = Fututa_OutPut_Data_List[i];
            if (fd.getStartDistricID() <= districtID)
            {
                if (Fututa_OutPut_Data_List.Count > i + 1)
                {
                    Fututa_OutPut_Data fd1 = Fututa_OutPut_Data_List[i + 1];
                    if (fd1.getStartDistricID() > districtID)
                    {
                        return fd;
                    }
                }
                else
                {
                    return fd;
                }



            }

        }

        return null;
    }

}

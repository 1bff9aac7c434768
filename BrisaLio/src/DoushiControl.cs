/*
 * Keeps one shared list of Doushi records decoded from an ISFSArray, finds a record by id, and
 * picks the id to move to next in steps of five. getInstance creates the shared instance lazily,
 * and getData replaces the list's contents.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class DoushiControl
{
    public static DoushiControl instance;

    private List<Doushi> doushiList = new List<Doushi>();

    public List<Doushi> getDoushiList()
    {
        return doushiList;
    }

    public void setDoushiList(List<Doushi> doushiList)
    {
        this.doushiList = doushiList;
    }
    public static DoushiControl getInstance()
    {
        if (instance == null)
        {
            instance = new DoushiControl();
        }
        return instance;
    }
    /// <summary>
    /// Linear scan that returns the first record whose id equals id, or null when none matches or
    /// the list is empty.
    /// </summary>
    public Doushi GetDataByLvIndex(int id)
    {

        foreach (Doushi doushi in doushiList)
        {
            if (doushi.getDoushiid() == id)
            {
                return doushi;
            }
        }
        return null;
    }

    public Doushi GetJinJieDoushiData(int current_id)
    {
        // The formula only decides the result for ids above 25. For 30 it gives (30/6)*5+6 = 31,
        // which the check below turns into null.
        int next_id = (current_id / 6) * 5 + 6;

        // Ids of 25 or less use these bands instead: 3 gives 6, 12 gives 16, 23 gives 25, and 25
        // gives 25. Zero and negative ids fall in the first band and give 6.
        if (current_id <= 5)
        {
            next_id = 6;
        }
        else if (current_id <= 10)
        {
            next_id = 11;
        }
        else if (current_id <= 15)
        {
            next_id = 16;
        }
        else if (current_id <= 20)
        {
            next_id = 21;
        }
        else if (current_id <= 25)
        {
            next_id = 25;
        }


        if (next_id > 25)
        {
            return null;
        }

        return GetDataByLvIndex(next_id);
    }

    /// <summary>
    /// Clears the list first so that a repeat load does not append duplicates. It then reads a
    /// count and that many records from consecutive slots, and returns the index after the last
    /// record.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        doushiList.Clear();

        int count = sfsa.GetInt(index++);
        for (int i = 0; i < count; i++)
        {
            Doushi doushi = new Doushi();

            index = doushi.getData(sfsa, index);
            doushiList.Add(doushi);

        }

        return index;
    }
}

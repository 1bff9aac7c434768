/*
 * Holds gift data for five slots as a lazily created singleton. Each slot has a claimable flag in
 * m_canling plus parallel lists of item IDs and item counts. Each getDataN fills slot N-1 from an
 * SFS array, starting at the given index. It returns the index just past what it read, so calls
 * can be chained over one array.
 */
using UnityEngine;
using System.Collections.Generic;


public class C_LiBaoDataManager  {

    public static C_LiBaoDataManager Instants = null;

    public bool[] m_canling = new bool[5];
    public List<List<int>> m_itemids = new List<List<int>>();
    public List<List<int>> m_itemnums = new List<List<int>>();
    public float m_refreshtime;
    public int m_shengyuday;
    public int isYuekaFirstGet;

    public static C_LiBaoDataManager getInstants()
    {
        if (Instants == null)
        {
            // init appends one list pair per slot. The getData methods index these pairs 0 to 4,
            // and getInstants runs init once when it creates the instance.
            Instants = new C_LiBaoDataManager();
            Instants.init();
        }
        return Instants;
    }

    public void init()
    {
        for (int i = 0; i < m_canling.Length; i++)
        {
            m_canling[i] = false;

            m_itemids.Add(new List<int>());
            m_itemnums.Add(new List<int>());
        }
    }

    /// <summary>
    /// Layout: a bool for claimable, an int count, then count pairs of item ID and number. Example:
    /// starting at 10 with count 2, it reads positions 10 to 15 and returns 16.
    /// </summary>
    public int getData1(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        m_itemids[0].Clear();
        m_itemnums[0].Clear();
        m_canling[0] = sfsa.GetBool(index++);
        int count = sfsa.GetInt(index++);
        for (int i = 0; i < count; i++)
        {
            m_itemids[0].Add(sfsa.GetInt(index++));
            m_itemnums[0].Add(sfsa.GetInt(index++));
        }
        return index;
    }

    public int getData2(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        m_itemids[1].Clear();
        m_itemnums[1].Clear();
        m_canling[1] = sfsa.GetBool(index++);
        // Slot 1 has an extra int before the count, stored in the float m_refreshtime; C_LiBaoPack
        // compares it with -1.
        m_refreshtime = sfsa.GetInt(index++);
        int count = sfsa.GetInt(index++);
        for (int i = 0; i < count; i++)
        {
            m_itemids[1].Add(sfsa.GetInt(index++));
            m_itemnums[1].Add(sfsa.GetInt(index++));
        }
        return index;
    }

    public int getData3(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        m_itemids[2].Clear();
        m_itemnums[2].Clear();
        m_canling[2] = sfsa.GetBool(index++);
        int count = sfsa.GetInt(index++);
        for (int i = 0; i < count; i++)
        {
            m_itemids[2].Add(sfsa.GetInt(index++));
            m_itemnums[2].Add(sfsa.GetInt(index++));
        }
        return index;
    }

    public int getData4(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        m_itemids[3].Clear();
        m_itemnums[3].Clear();
        m_canling[3] = sfsa.GetBool(index++);
        int count = sfsa.GetInt(index++);
        for(int i=0;i<count;i++)
        {
            m_itemids[3].Add(sfsa.GetInt(index++));
            m_itemnums[3].Add(sfsa.GetInt(index++));
        }
        return index;
    }

    public int getData5(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        m_itemids[4].Clear();
        m_itemnums[4].Clear();
        m_canling[4] = sfsa.GetBool(index++);
        // Slot 4 reads a remaining-days int before the count. It also reads one more int after the
        // pairs into isYuekaFirstGet.
        m_shengyuday = sfsa.GetInt(index++);
        int count = sfsa.GetInt(index++);
        for (int i = 0; i < count; i++)
        {
            m_itemids[4].Add(sfsa.GetInt(index++));
            m_itemnums[4].Add(sfsa.GetInt(index++));
        }

        isYuekaFirstGet = sfsa.GetInt(index++);

        return index;
    }
}

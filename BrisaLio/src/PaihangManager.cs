/*
 * Keeps four leaderboard lists of PaiHang rows in one shared instance, created on first call to
 * getInstance. Each list is refilled from an ISFSArray laid out as a count followed by that many
 * eight-value rows. The four get...Data methods clear their list in place and return the next
 * slot, so several boards can be read one after another from the same array. getPaihangList reads
 * the same layout into a new list and leaves the stored ones as they are.
 */
using System.Collections;
using UnityEngine;
using Sfs2X.Entities.Data;

public class PaiHangManager
{

    public static PaiHangManager instance;
    /// <summary>
    /// ArrayList holds rows as object, so readers cast each item back to PaiHang.
    /// </summary>
    private ArrayList rankList = new ArrayList();
    private ArrayList swordList = new ArrayList();
    private ArrayList charmList = new ArrayList();
    private ArrayList dualPkList = new ArrayList();
    public PaiHangManager()
    {
    }

    public ArrayList getRankList()
    {
        return rankList;
    }

    public void setRankList(ArrayList rankList)
    {
        this.rankList = rankList;
    }

    public ArrayList getSwordList()
    {
        return swordList;
    }

    public void setSwordList(ArrayList swordList)
    {
        this.swordList = swordList;
    }

    public ArrayList getCharmList()
    {
        return charmList;
    }

    public void setCharmList(ArrayList charmList)
    {
        this.charmList = charmList;
    }

    public ArrayList getDualPkList()
    {
        return dualPkList;
    }

    public void setDualPkList(ArrayList dualPkList)
    {
        this.dualPkList = dualPkList;
    }
    
    public static PaiHangManager getInstance()
    {
        if (instance == null)
        {
            instance = new PaiHangManager();
        }

        return instance;
    }    


    /// <summary>
    /// Clearing keeps the same list object, so a reference taken earlier from getRankList sees the
    /// new rows. For a count of 2 read from slot 0, the rows use slots 1 to 16 and 17 is returned.
    /// </summary>
    public int getRankData(ISFSArray sfsa, int index)
    {
        rankList.Clear();
        int size = sfsa.GetInt(index++);
        for (int i = 0; i < size; i++)
        {
            PaiHang vo = new PaiHang();
            index = vo.getData(sfsa, index);
            rankList.Add(vo);
        }
        return index;
    }

    public int getSwordData(ISFSArray sfsa, int index)
    {
        swordList.Clear();
        int size = sfsa.GetInt(index++);
        for (int i = 0; i < size; i++)
        {
            PaiHang vo = new PaiHang();
            index = vo.getData(sfsa, index);
            swordList.Add(vo);
        }
        return index;
    }

    public int getCharmData(ISFSArray sfsa, int index)
    {
        charmList.Clear();
        int size = sfsa.GetInt(index++);
        for (int i = 0; i < size; i++)
        {
            PaiHang vo = new PaiHang();
            index = vo.getData(sfsa, index);
            charmList.Add(vo);
        }
        return index;
    }

    public int getDualPkData(ISFSArray sfsa, int index)
    {
        dualPkList.Clear();
        int size = sfsa.GetInt(index++);
        for (int i = 0; i < size; i++)
        {
            PaiHang vo = new PaiHang();
            index = vo.getData(sfsa, index);
            dualPkList.Add(vo);
        }
        return index;
    }

    /// <summary>
    /// The local rankList hides the field, so the stored rank list is unchanged. The method returns
    /// the new rows rather than the next slot.
    /// </summary>
    public ArrayList getPaihangList(ISFSArray sfsa, int index)
    {
        ArrayList rankList = new ArrayList();

        int size = sfsa.GetInt(index++);
        for(int i = 0; i < size; i++)
        {
            PaiHang vo = new PaiHang();          
            index = vo.getData(sfsa, index);
            rankList.Add(vo);
        }

        return rankList;
    }

   
   
}

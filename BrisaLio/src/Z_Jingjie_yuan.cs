/*
 * Holds an exp-data record and two counters, and writes them to or reads them from an SFS array as
 * three ints in a fixed order.
 */
using UnityEngine;

public class Z_Jingjie_yuan
{

    // 精元类
    private int num;
    private int onnum;
    private jingyuanexp_Data data = new jingyuanexp_Data();
    public Z_Jingjie_yuan()
    {
    }



    public void SaveData(Sfs2X.Entities.Data.ISFSArray sfsa)
    {
        sfsa.AddInt(data.getHunid());
        sfsa.AddInt(num);
        sfsa.AddInt(onnum);
    }

    /// <summary>
    /// Reads three ints from index in the order SaveData writes them and returns the index after
    /// them, so the caller can keep reading. init then replaces data with the table record for the
    /// id it read.
    /// </summary>
    public int GetData(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        this.data.setHunid(sfsa.GetInt(index++));
        this.num = sfsa.GetInt(index++);
        this.onnum = sfsa.GetInt(index++);
        this.init();
        return index;
    }

    public void init()
    {
        this.data = jingyuanexp_Data_Control.getInstants().getExpDataById(data.getHunid());
    }

    public jingyuanexp_Data GetExp_Data()
    {
        return this.data;
    }

    public int GetNum()
    {
        return this.num;
    }

    public void AddNum(int addNum)
    {
        this.num += addNum;
    }


    public int getOnnum()
    {
        return onnum;
    }

    public void AddOnnum(int addonnum)
    {
        this.onnum += addonnum;
    }


}

/*
 * Holds one row of a table read from an SFS array: three ints (an ID, a count and a cost) followed
 * by four strings kept as raw text. getData fills the fields in that order and returns the next
 * read position, which HuSong_Data_Control uses to step from record to record.
 */
using Sfs2X.Entities.Data;
using System;
using UnityEngine;

public class HuSong_Data {
    private int HuSong_ID;
    private int HuSong_Num;
    private int Consume_XuanShi;
    /// <summary>
    /// This and the three string fields after it are stored exactly as received; nothing in this
    /// class parses them.
    /// </summary>
    private String PickUp_Probability;
    private String Reset_Probability;
    private String MaChe_ID;
    private String HuSong_Reward;
    public int getHuSong_ID()
    {
        return HuSong_ID;
    }

    public void setHuSong_ID(int huSong_ID)
    {
        HuSong_ID = huSong_ID;
    }

    public int getHuSong_Num()
    {
        return HuSong_Num;
    }

    public void setHuSong_Num(int huSong_Num)
    {
        HuSong_Num = huSong_Num;
    }

    public int getConsume_XuanShi()
    {
        return Consume_XuanShi;
    }

    public void setConsume_XuanShi(int consume_XuanShi)
    {
        Consume_XuanShi = consume_XuanShi;
    }

    public String getPickUp_Probability()
    {
        return PickUp_Probability;
    }

    public void setPickUp_Probability(String pickUp_Probability)
    {
        PickUp_Probability = pickUp_Probability;
    }

    public String getReset_Probability()
    {
        return Reset_Probability;
    }

    public void setReset_Probability(String reset_Probability)
    {
        Reset_Probability = reset_Probability;
    }

    public String getMaChe_ID()
    {
        return MaChe_ID;
    }

    public void setMaChe_ID(String maChe_ID)
    {
        MaChe_ID = maChe_ID;
    }

    public String getHuSong_Reward()
    {
        return HuSong_Reward;
    }

    public void setHuSong_Reward(String huSong_Reward)
    {
        HuSong_Reward = huSong_Reward;
    }
    /// <summary>
    /// Reads seven consecutive slots, three with GetInt and then four with GetUtfString, so
    /// starting at index 10 it returns 17. The type stored at each slot must match the getter used
    /// for it.
    /// </summary>
    public int getData(ISFSArray sfsa,int index)
    {
        setHuSong_ID(sfsa.GetInt(index++));
        setHuSong_Num(sfsa.GetInt(index++));
        setConsume_XuanShi(sfsa.GetInt(index++));
        setPickUp_Probability(sfsa.GetUtfString(index++));
        setReset_Probability(sfsa.GetUtfString(index++));
        setMaChe_ID(sfsa.GetUtfString(index++));
        setHuSong_Reward(sfsa.GetUtfString(index++));
        return index;
    }
}

/*
 * Holds one player's black-market state in a shared instance. getData fills it from a server SFS
 * array, and SetBuybyid then marks goods as bought in place. Goods come from a nested array whose
 * first int is the goods count. GoodsInfo.getData parses each goods entry with its own cursor,
 * while the outer cursor moves one slot for the whole nested array.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;



public class BlackMarketSelf
{
    public static BlackMarketSelf instance;
    private String uid;
    private int type;
    private List<GoodsInfo> goodsInfoList = new List<GoodsInfo>();
    private int time;
    private int boughtNum;
    private int refreshNum;

    public const int m_maxboughtnum = 10;
    public const int m_refreshcishu = 10;
    public float m_nextrefreshtime = 0f;
    private int open_panel_time;

    public static BlackMarketSelf getInstance()
    {
        if (instance == null)
        {
            instance = new BlackMarketSelf();
        }
        return instance;
    }
    public int getOpen_panel_time()
    {
        return open_panel_time;
    }
    public void setOpen_panel_time(int open_panel_time)
    {
        this.open_panel_time = open_panel_time;
    }
    public int getRefreshNum()
    {
        return refreshNum;
    }
    public void setRefreshNum(int refreshNum)
    {
        this.refreshNum = refreshNum;
    }
    public int getBoughtNum()
    {
        return boughtNum;
    }
    public void setBoughtNum(int boughtNum)
    {
        this.boughtNum = boughtNum;
    }
    public String getUid()
    {
        return uid;
    }
    public void setUid(String uid)
    {
        this.uid = uid;
    }
    public int getType()
    {
        return type;
    }
    public void setType(int type)
    {
        this.type = type;
    }

    public List<GoodsInfo> getGoodsInfoList()
    {
        return goodsInfoList;
    }
    public void setGoodsInfoList(List<GoodsInfo> goodsInfoList)
    {
        this.goodsInfoList = goodsInfoList;
    }
    public int getTime()
    {
        return time;
    }
    public void setTime(int time)
    {
        this.time = time;
    }
    /// <summary>
    /// Marks every goods entry whose id matches, so duplicate ids are all set to bought; an unknown
    /// id changes nothing.
    /// </summary>
    public void SetBuybyid(int id)
    {
        for (int i = 0; i < goodsInfoList.Count; i++)
        {
            if (goodsInfoList[i].getId() == id)
            {
                goodsInfoList[i].setHasbought(1);
            }
        }

    }
    /// <summary>
    /// Reads seven outer slots in a fixed order (uid, type, goods array, time, bought count,
    /// refresh count, panel time) and returns the index just past them, e.g. 0 gives 7.
    /// </summary>
    public int getData(ISFSArray sfa, int index)
    {
        setUid(sfa.GetUtfString(index++));
        setType(sfa.GetInt(index++));
        ISFSArray goodsinfoSFA = sfa.GetSFSArray(index++);
        int gindex = 0;
        int goodsnums = goodsinfoSFA.GetInt(gindex++);
        // The list is cleared in place rather than replaced, so a list obtained earlier from
        // getGoodsInfoList sees the new goods.
        goodsInfoList.Clear();
        for (int i = 0; i < goodsnums; i++)
        {
            GoodsInfo goodsInfo = new GoodsInfo();
            gindex = goodsInfo.getData(goodsinfoSFA, gindex);
            goodsInfoList.Add(goodsInfo);
        }
        setTime(sfa.GetInt(index++));
        setBoughtNum(sfa.GetInt(index++));
        setRefreshNum(sfa.GetInt(index++));
        setOpen_panel_time(sfa.GetInt(index++));
        return index;
    }
}

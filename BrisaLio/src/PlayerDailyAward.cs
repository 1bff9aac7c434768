/*
 * Holds the shared sign-in state: a list of per-day flags, a list of reward flags, the time they
 * belong to, and a separate server day time. getData replaces both lists with fresh copies of two
 * ISFSArrays and stores the time. The year, month and day getters turn stored seconds into a
 * DateTime through Z_Tools.secondToDataTime.
 */
using Sfs2X.Entities.Data;
using System;
using System.Collections.Generic;

public class PlayerDailyAward
{
  
    private List<int> qiandao;
    private List<int> qdReward;
    private int qdDataTime;
    private int m_daytime = 0;
    public static PlayerDailyAward Instants = null;

    public PlayerDailyAward()
    {
    }

    public static PlayerDailyAward getInstants()
    {
        if (Instants == null)
        {
            Instants = new PlayerDailyAward();
        }
        return Instants;
    }
    //服务器时间处理
    public void setday(int day)
    {
        m_daytime = day;
    }
    public int getday()
    {
        // Seconds are multiplied by 1000L, so the product is a long and an int count of seconds
        // cannot overflow here.
        DateTime datatime = Z_Tools.secondToDataTime(true, m_daytime * 1000L);
        return datatime.Day;
    }
    public int getdaytime()
    {
        return m_daytime;
    }
    public int getQdDataTime()
    {
        return qdDataTime;
    }

    public void setQdDataTime(int qdDataTime)
    {
        this.qdDataTime = qdDataTime;
    }

    public List<int> getQiandao()
    {
        return qiandao;
    }

    public void setQiandao(ISFSArray qiandaodata)
    {
        qiandao = new List<int>();
        for (int i = 0; i < qiandaodata.Size(); i++)
        {
            qiandao.Add(qiandaodata.GetInt(i));
        }        
    }

    public List<int> getQdReward()
    {
        return qdReward;
    }

    public void setQdReward(ISFSArray qdReward)
    {
        this.qdReward = new List<int>();
        for (int i = 0; i < qdReward.Size(); i++)
        {
            this.qdReward.Add(qdReward.GetInt(i));
        }   
        
    }

    //获取时间
    public void gettime(out int year, out int month)
    {

        DateTime datatime = Z_Tools.secondToDataTime(true, qdDataTime * 1000L);
        year = datatime.Year; 
        month = datatime.Month;
    }

    //获取签到日期
    public List<int> getqiandaoday()
    {
        // Returns a copy, so changing the result does not change the stored flags; setqiandaoday
        // changes them.
        List<int> day = new List<int>();
        for (int i = 0; i < qiandao.Count; i++)
        {
            day.Add(qiandao[i]);
        }
        return day;
    }

    //设置签到日期
    public void setqiandaoday(int day)
    {
        // day is a list index, so it must be within 0 to Count-1 or the List indexer throws; the
        // entry at that index is set to 1.
        qiandao[day] = 1;
    }
    //获取奖励
    public List<int> getqiandaoaward()
    {
        List<int> day = new List<int>();
        for (int i = 0; i < qdReward.Count; i++)
        {
            day.Add(qdReward[i]);
        }
        return day;
    }

    //设置奖励状态
    public void setaward(int index)
    {
        // Same indexing rule as setqiandaoday, applied to the reward list.
        qdReward[index] = 1;
    }
    

    /*
 * 获取PlayerDailyAward数据
 */
    public void getData(ISFSArray sfsa, ISFSArray sfsa1, int time)
    {
        setQiandao(sfsa);
        setQdReward(sfsa1);
        setQdDataTime(time);

    }
}

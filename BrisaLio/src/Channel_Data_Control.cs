/*
 * Keeps one shared list of talent-point records. reciveFormServer replaces the list with a leading
 * count followed by that many Channel_Data records, and getChannel_Data searches it by ID.
 */
using System.Collections;
using Sfs2X.Entities.Data;
using UnityEngine;
/// <summary>
/// 天赋穴位数据管理</summary>
public class Channel_Data_Control
{

    private static Channel_Data_Control instance = null;

    public static Channel_Data_Control getInstance()
    {
        if (instance == null)
        {
            instance = new Channel_Data_Control();
        }
        return instance;
    }

    private ArrayList acupointData_list = new ArrayList();//天赋树穴位道具

    /// <summary>
    /// 天赋道具</summary>
    public Channel_Data_Control()
    {
    }

    /// <summary>
    /// 穴位列表</summary>
    /// <returns></returns>
    public ArrayList getAcupointList()
    {
        return acupointData_list;
    }

    /// <summary>
    /// 初始化穴位数据</summary>
    /// <param name="dp">穴位数据数组</param>
    public void reciveFormServer(ISFSArray dp)
    {
        int index = 0;
        int count = dp.GetInt(index++);
        // Cleared before reading, so each call fully replaces the previous contents rather than
        // appending to them.
        this.acupointData_list.Clear();
        for (int i = 0; i < count; i++)
        {
            Channel_Data data = new Channel_Data();
            // Init returns the next unread position, which chains each record to the next. The
            // first record starts at element 1, right after the count.
            index =  data.Init(dp,index);
            this.acupointData_list.Add(data);
        }
    }

    /// <summary>
    /// Linear search that returns the first record with a matching ID, or null if none matches or
    /// nothing has been loaded.
    /// </summary>
    public Channel_Data getChannel_Data( int ID)
    {
        foreach (Channel_Data data in acupointData_list)
        {
            if (data.getID() == ID)
            {
                return data;
            }
        }

        return null;
    }
}

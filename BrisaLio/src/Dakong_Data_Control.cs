/*
 * Singleton holding Dakong_Data rows and finding one by its ID. getData clears the existing list
 * in place instead of replacing it, so any list reference held elsewhere sees the new rows.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class Dakong_Data_Control
{

    public List<Dakong_Data> dakong_Data_list = new List<Dakong_Data>();
    /// <summary>
    /// 实例
    /// </summary>
    public static Dakong_Data_Control Instants = null;
    /// <summary>
    /// 获得实例的方法
    /// </summary>
    /// <returns></returns>
    public static Dakong_Data_Control getInstance()
    {
        if (Instants == null)
        {
            Instants = new Dakong_Data_Control();
        }
        return Instants;
    }

    /// <summary>
    /// Reads a count and then that many eight-value rows; the end index is not returned.
    /// </summary>
    public void getData(ISFSArray dt, int index)
    {
        //1.获取列表数量
        int size = dt.GetInt(index++);
        dakong_Data_list.Clear();
        for (int i = 0; i < size; i++)
        {
            Dakong_Data cd = new Dakong_Data();
            index = cd.getData(dt, index);
            dakong_Data_list.Add(cd);
        }
    }
    /// <summary>
    /// 根据ID（序号）获得
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public Dakong_Data GetDakongDataByIndex(int index) {
        foreach (var item in dakong_Data_list)
        {
            if (item.getId()==index)
            {
                return item;
            }
        }
        return null;
    }
}

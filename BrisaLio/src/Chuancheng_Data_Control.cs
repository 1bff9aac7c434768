/*
 * Singleton that holds the Chuancheng_Data rows and finds one by rank and minimum level. getData
 * assigns a new list rather than clearing the old one, so a reference to the list taken earlier
 * keeps the old rows.
 */
using System.Collections.Generic;
using UnityEngine;
using Sfs2X.Entities.Data;

public class Chuancheng_Data_Control 
{
    public List<Chuancheng_Data> chuancheng_Data_list = new List<Chuancheng_Data>();
    /// <summary>
    /// 实例
    /// </summary>
    public static Chuancheng_Data_Control Instants = null;
    /// <summary>
    /// 获得实例的方法
    /// </summary>
    /// <returns></returns>
    public static Chuancheng_Data_Control getInstance()
    {
        if (Instants == null)
        {
            Instants = new Chuancheng_Data_Control();
        }
        return Instants;
    }

    /// <summary>
    /// Reads a count and then that many thirteen-value rows; the end index is not returned to the
    /// caller.
    /// </summary>
    public void getData(ISFSArray dt,int index)
    {
        //1.获取列表数量
        int size = dt.GetInt(index++);
        chuancheng_Data_list = new List<Chuancheng_Data>();
        for (int i = 0; i < size; i++)
        {
            Chuancheng_Data cd = new Chuancheng_Data();
            index = cd.getData(dt, index);
            chuancheng_Data_list.Add(cd);
        }
    }

    /// <summary>
    /// 根据阶位、档次查询配置表数据
    /// </summary>
    /// <param name="rank"></param>
    /// <param name="chalevel"></param>
    /// <returns></returns>
    public Chuancheng_Data GetDataByRank(string rank,int chalevel)
    {
        for (int i = 0; i < chuancheng_Data_list.Count; i++)
        {
            // Returns the first row in list order whose rank equals the argument and whose level
            // is at least chalevel. For example, with rows of one rank at levels 1, 3 and 5 in
            // that order and chalevel 2, the level 3 row is returned. Each stored rank must be
            // non-null because Equals is called on it.
            if (chuancheng_Data_list[i].getRank().Equals(rank) && chuancheng_Data_list[i].getLevel() >= chalevel)
            {
                return chuancheng_Data_list[i];
            }
        }
        // Null when no row has this rank at or above the requested level.
        return null;
    }
}

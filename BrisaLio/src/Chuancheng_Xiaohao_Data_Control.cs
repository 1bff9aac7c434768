/*
 * Singleton holding Chuancheng_Xiaohao_Data rows, filled by getData and searched by equipment
 * level and quality together. getData assigns a fresh list on each call, so a list reference
 * obtained before a reload keeps pointing at the old rows.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class Chuancheng_Xiaohao_Data_Control
{
    public List<Chuancheng_Xiaohao_Data> chuancheng_Xiaohao_Data_list = new List<Chuancheng_Xiaohao_Data>();
    /// <summary>
    /// 实例
    /// </summary>
    public static Chuancheng_Xiaohao_Data_Control Instants = null;
    /// <summary>
    /// 获得实例的方法
    /// </summary>
    /// <returns></returns>
    public static Chuancheng_Xiaohao_Data_Control getInstance()
    {
        if (Instants == null)
        {
            Instants = new Chuancheng_Xiaohao_Data_Control();
        }
        return Instants;
    }

    /// <summary>
    /// Reads the row count at index, then that many 18-value rows. With a count of 2 at position 0,
    /// the rows occupy positions 1 to 36. The end index is not returned.
    /// </summary>
    public void getData(ISFSArray dt, int index)
    {
        //1.获取列表数量
        int size = dt.GetInt(index++);
        chuancheng_Xiaohao_Data_list = new List<Chuancheng_Xiaohao_Data>();
        for (int i = 0; i < size; i++)
        {
            Chuancheng_Xiaohao_Data cd = new Chuancheng_Xiaohao_Data();
            index = cd.getData(dt, index);
            chuancheng_Xiaohao_Data_list.Add(cd);
        }
    }

    /// <summary>
    /// 根据装备等级、品质查询配置表数据
    /// </summary>
    /// <param name="eqlevel"></param>
    /// <param name="pinzhi"></param>
    /// <returns></returns>
    public Chuancheng_Xiaohao_Data getChuanchengXiaohaoData(int eqlevel,int pinzhi)
    {
        Chuancheng_Xiaohao_Data cxd = null;
        for (int i = 0; i < chuancheng_Xiaohao_Data_list.Count; i++)
        {
            Chuancheng_Xiaohao_Data cxd_temp = chuancheng_Xiaohao_Data_list[i];
            // Both values must match exactly. The first match in list order wins, so a later row
            // with the same pair is never returned.
            if (cxd_temp.getEqlevel() == eqlevel && cxd_temp.getPinzhi() == pinzhi)
            {
                cxd = cxd_temp;
                break;
            }
        }
        // Stays null when no row matches the pair.
        return cxd;
    }
}

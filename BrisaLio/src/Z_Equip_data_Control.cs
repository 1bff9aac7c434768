/*
 * Keeps one lazily created, shared list of Z_Equip_data rows. reciveFormServer reads a count from
 * the start of the array and builds that many rows through Z_Equip_data.init. SaveData writes the
 * count and then each row through Z_Equip_data.SaveData. The lookups search the list by ID, or by
 * drop level and rank together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using Sfs2X.Entities.Data;
public class Z_Equip_data_Control
{
    public ArrayList equip_data_list = new ArrayList();
     

    public Z_Equip_data_Control()
    {

    }
    public static Z_Equip_data_Control Instants = null;
    public static Z_Equip_data_Control getInstants()
    {
        if (Instants == null)
        {
            Instants = new Z_Equip_data_Control();
        }
        return Instants;
    }
    public void init()
    {
       
    }
    public ArrayList getEquipDataList()
    {
        return equip_data_list;
    }
    /// <summary>
    /// 发送数据给服务器
    /// </summary>
    /// <returns></returns>
    public bool SaveData(ISFSArray sfsa)
    {
        int i = 0;
        sfsa.AddInt(equip_data_list.Count);
        for (i = 0; i < equip_data_list.Count; i++)
        {
            Z_Equip_data it = equip_data_list[i] as Z_Equip_data;
            it.SaveData(sfsa);
        }

        // The result is true on every path.
        return true;
    }
    public Z_Equip_data getEquipDataByID(int equip_id)
    {
        foreach (Z_Equip_data tdata in equip_data_list)
        {
            if (tdata.ID==equip_id)
            {
                return tdata;
            }
        }
        return null;
        
    }
    public void initData()
    {
        // reciveFormServer adds to the existing list, so calling this first keeps a second load
        // from duplicating rows.
        equip_data_list = new ArrayList();
    }
    public void reciveFormServer(ISFSArray dt)
    {
        // Reading starts at slot 0, so the array must hold just this table.
        int index = 0;
        int count = 0;
        count = dt.GetInt(index++);

        for (int i = 0; i < count; i++)
        {
            Z_Equip_data sdata = new Z_Equip_data();
            index = sdata.init(dt, index);
            equip_data_list.Add(sdata);
        }
    }
    /// <summary>
    /// Returns all matching IDs in list order, or an empty list when none match.
    /// </summary>
    public List<int> getDropLvItemList(int dropLv,int Rank)
    {
        List<int> listret = new List<int>();
        foreach(Z_Equip_data oneData in equip_data_list)
        {
            if (oneData.getDroplv() == dropLv && oneData.getRank() == Rank)
            {
                listret.Add(oneData.ID);
            }
        }

        return listret;
    }
}

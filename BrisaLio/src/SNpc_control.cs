/*
 * Keeps one shared list of NPC entries, each holding a function, a display number, a basic ID and
 * a value string. getData replaces the list from a server array, starting at a position chosen by
 * the caller. The lookups then filter that list by basic ID, by function plus basic ID, or by
 * function alone, and the function filter returns its results sorted by display number.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;

/// <summary>
/// NPC数据管理</summary>
public class SNpc_control
{
    public static SNpc_control Instants = null;

    //NPC数据
    public List<SNpc_data> SNpc_data_list = new List<SNpc_data>();

	public SNpc_control()
    {

	}
    public static SNpc_control getInstants()
    {
        if (Instants == null)
        {
            Instants = new SNpc_control();
		}
		return Instants;
    }
    
    //解析NPC公共列表
    public void getData(ISFSArray dt,int index){

        // The count is read at the caller's index. The position reached after the last entry is
        // not returned to the caller.
        int count = dt.GetInt(index++);
        SNpc_data_list.Clear();

        for (int i = 0; i < count; i++)
        {
            SNpc_data data = new SNpc_data();
            index = data.getData(dt, index);
            SNpc_data_list.Add(data);
        }  
    }

    //根据类型取对应npc数据
    public SNpc_data getSNpcDataById(int basicId)
    {
        foreach (SNpc_data npc in SNpc_data_list)
        {
            if (npc.getBasicId() == basicId)
            {
                return npc;
            }
        }

        return null;
    }

    /// <summary>
    /// 获取道具转化需要使用道具的数量
    /// </summary>
    /// <param name="duihuan_cailiao_id">材料ID</param>
    /// <returns>所需数量</returns>
    public int getDuanHuanNum(int duihuan_cailiao_id)
    {
        int num = 0;
        foreach (SNpc_data SNpc in this.SNpc_data_list)
        {
            // Only values that split into exactly three ints are considered. The first is matched
            // against the material ID and the second is taken as the amount, so for [501, 3, x]
            // and ID 501 the result is 3. If several entries match, the last one in the list wins,
            // and the result is 0 when none match.
            int[] COST_VALUE = Z_Tools.SplitStringToIntArray(SNpc.getValue());
            if (COST_VALUE.Length == 3)
            {
                if(COST_VALUE[0] == duihuan_cailiao_id)
                {
                    num = COST_VALUE[1];
                }
            }
        }
        return num;
    }

    //根据功能和类型取对应npc数据
    public SNpc_data getSNpcDataByFunctionIdAndBasicId(int functionId, int basicId)
    {
        foreach (SNpc_data npc in SNpc_data_list)
        {
            if (npc.getNpc_function() == functionId&&npc.getBasicId()==basicId)
            {
                return npc;
            }
        }

        return null;
    }


    //根据功能取对应npc数据
    public List<SNpc_data> getSNpcListByFunctionID(int functionID)
    {

        List<SNpc_data> list = new List<SNpc_data>();
        foreach (SNpc_data npc in this.SNpc_data_list)
        {
            if (functionID == npc.Npc_function)
            {
                list.Add(npc);
            }
        }               
        /// 根据显示优先度进行排序
        /// 插入隊列排序
        int N=list.Count;
        if(N>1){
            for (int i = 1; i < N; i++) { 
                SNpc_data data_temp = list[i];               
                int j = i - 1;//j作為比較對象
                //尋找插入位置
                while (j >= 0 && list[j].num > data_temp.num)
                { 
                    list[j + 1] = list[j];
                    j--;                   
                }
                 list[j+ 1] = data_temp;
            }
            
        }
        return list;
    }
}

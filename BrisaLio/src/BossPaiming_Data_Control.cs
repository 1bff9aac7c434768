/*
 * Keeps one shared list of BossPaiming_Data rows, fills it from a count-prefixed block of an
 * ISFSArray, and searches it by boss ID. getInstance creates the shared object on its first call;
 * the constructor is public, so other instances can also exist.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class BossPaiming_Data_Control{

    public List<BossPaiming_Data> bossPaiming_Data_list = new List<BossPaiming_Data>();
	public BossPaiming_Data_Control(){
	}
	public static BossPaiming_Data_Control Instants = null;
	public static BossPaiming_Data_Control getInstance(){
		if (Instants == null) {
			Instants = new BossPaiming_Data_Control ();
		}
		return Instants;
	}

    public void getData(ISFSArray dt, int index)
    {
        // The int at index is the row count, and the rows follow with four slots each. A count of
        // 2 at slot 0 puts the rows in slots 1 to 8. The end position is not returned to the
        // caller.
        int size = dt.GetInt(index++);
        // A new list replaces the old one, so a list a caller took from the field earlier keeps
        // the previous rows.
        bossPaiming_Data_list = new List<BossPaiming_Data>();
        for (int i = 0; i < size; i++)
        {
            BossPaiming_Data paoku_data = new BossPaiming_Data();
            index = paoku_data.getData(dt, index);
            bossPaiming_Data_list.Add(paoku_data);
        }
    }


    /// <summary>
    /// 获取全服排名所需要奖励数据
    /// </summary>
    public BossPaiming_Data[] GetBossPaimingDataByBossID(int bossid)
    {
        // Collects every row with a matching boss ID, in list order, and skips null entries. No
        // match gives an empty array, not null.
        List<BossPaiming_Data> list = new List<BossPaiming_Data>();

        for (int i = 0; i < bossPaiming_Data_list.Count; i++)
        {
            if (bossPaiming_Data_list[i] == null)
                continue;
            if (bossPaiming_Data_list[i].getBoss_ID().Equals(bossid))
            {
                list.Add(bossPaiming_Data_list[i]);
            }
        }

        return list.ToArray();

    }



}

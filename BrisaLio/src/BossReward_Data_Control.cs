/*
 * Shared holder for BossReward_Data rows, rebuilt by getData from a count followed by that many
 * four-slot rows; getInstance creates it on first use.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class BossReward_Data_Control{

    public List<BossReward_Data> bossReward_Data_list = new List<BossReward_Data>();
	public BossReward_Data_Control(){
	}
	public static BossReward_Data_Control Instants = null;
	public static BossReward_Data_Control getInstance(){
		if (Instants == null) {
			Instants = new BossReward_Data_Control ();
		}
		return Instants;
	}

	public void getData(ISFSArray dt, int index)
	{
		int size = dt.GetInt(index++);
		// Clear empties the same list object, so any held reference to bossReward_Data_list sees
		// the new rows.
		bossReward_Data_list.Clear();
		for (int i = 0; i < size; i++)
		{
            BossReward_Data paoku_data = new BossReward_Data();
			index = paoku_data.getData(dt,index);
			bossReward_Data_list.Add(paoku_data);
		}
	}
	
}

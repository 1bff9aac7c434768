/*
 * Keeps one shared list of BossRoom_Data records. getData reads a count int at index, then decodes
 * that many records in sequence, passing each record's returned index on to the next.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class BossRoom_Data_Control
{
	public	List<BossRoom_Data> bossRoom_Data_list = new List<BossRoom_Data>();
	
	private static BossRoom_Data_Control Instants = null;
	
	public static BossRoom_Data_Control getInstance()
	{
		if(Instants==null)
		{
			Instants = new BossRoom_Data_Control();
		}
		return Instants;
	}
	
	public void getData(ISFSArray dt,int index)
	{
		int size = dt.GetInt(index++);
		// Assigns a new list, so a reference taken earlier keeps the old records.
		bossRoom_Data_list = new List<BossRoom_Data>();
		for(int i = 0;i<size;i++)
		{
			BossRoom_Data data = new BossRoom_Data();
			index = data.getData(dt,index);
			bossRoom_Data_list.Add(data);
		}
	}
}

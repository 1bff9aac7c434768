/*
 * A shared, lazily created holder whose getData reads a count int at index, then that many
 * ZaoYu_Dialog_Data records back to back.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class ZaoYu_Dialog_Data_Control
{
	public List<ZaoYu_Dialog_Data> zaoyu_Data_list = new List<ZaoYu_Dialog_Data>();
	public static ZaoYu_Dialog_Data_Control Instants = null;
	
	public static ZaoYu_Dialog_Data_Control getInstance()
	{
		if(Instants==null)
		{
			Instants = new ZaoYu_Dialog_Data_Control();
		}
		return Instants;
	}
	
	public void getData(ISFSArray dt,int index)
	{
		int size = dt.GetInt(index++);
		// A new list is assigned, so earlier references keep the old records; a count of zero
		// leaves it empty.
		zaoyu_Data_list = new List<ZaoYu_Dialog_Data>();
		for(int i = 0;i<size;i++)
		{
			ZaoYu_Dialog_Data data = new ZaoYu_Dialog_Data();
			index = data.getData(dt,index);
			zaoyu_Data_list.Add(data);
		}
	}
}

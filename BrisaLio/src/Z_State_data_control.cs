/*
 * Keeps the state table as one shared list of Z_State_data_info records. GetData loads it from a
 * server array holding a count followed by each record's sixteen values. Lookups scan in load
 * order, either by state id alone or by state id together with level.
 */
using Sfs2X.Entities.Data;
using System.Collections;

public class Z_State_data_control
{


	public ArrayList Data_List = new ArrayList ();

	public Z_State_data_control ()
	{

	}

	public static Z_State_data_control Instants = null;

	public static Z_State_data_control getInstants ()
	{

		if (Instants == null) {		
			Instants = new Z_State_data_control ();
	
		}
		return Instants;
	}

	//获得数据通过ID
	public Z_State_data_info GetDataByID (int id)
	{
		
		// A state id can repeat across levels. This returns the first record with the id in load
		// order, whatever its level.
		foreach (Z_State_data_info temp in Data_List) {
						if (temp.getStateid () == id) {						
								return temp;
						}
				}
		return null;
	
	}
	//获得数据通过ID
	public Z_State_data_info GetDataByIDandLv (int id, int lv)
	{
		
		// Matching both id and level picks a single level of a state. It returns null if that
		// level was not loaded.
		foreach (Z_State_data_info temp in Data_List) {
						if (temp.getStateid () == id && temp.getLv () == lv) {					
								return temp;
						}
				}
		return null;
		
	}
	//-------------------------------------------------------外城接口
	public void GetData (ISFSArray dt)
	{
		
		int index = 0;
		int count = 0;


		// A null array logs and returns, leaving the current list unchanged.
		if (dt == null) {
			Z_Tools.DebugLog ("not shou dao bao");
			return;
		}
		
		count = dt.GetInt (index++);
		
		// A new list replaces the old one, so references taken before the reload keep the old
		// records.
		Data_List = new ArrayList ();
		
		for (int i=0; i<count; i++) {
			Z_State_data_info di = new Z_State_data_info ();

			index = di.init (dt, index);
		
			Data_List.Add (di);
		}
	}
	

}

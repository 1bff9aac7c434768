/*
 * Holds the bullet table as one shared list of Z_Skill_bullet_data_Info records. reciveFormServer
 * loads it from a server array laid out as a count followed by the records' fields back to back.
 * GetDataByID scans in load order and returns the first record with the id, or null.
 */
using Sfs2X.Entities.Data;
using System.Collections;

public class Z_Skill_bullet_data_control
{
	#region 接口
	public ArrayList Data_List = new ArrayList ();

	public Z_Skill_bullet_data_control ()
	{

	}

	public static Z_Skill_bullet_data_control Instants = null;

	public static Z_Skill_bullet_data_control getInstants ()
	{

		if (Instants == null) {		
			Instants = new Z_Skill_bullet_data_control ();
	
		}
		return Instants;
	}

	//获得数据通过ID


	public Z_Skill_bullet_data_Info GetDataByID (int id)
	{
		
		foreach (Z_Skill_bullet_data_Info temp in Data_List) {
						if (temp.getID () == id)
								return temp;
				}
		return null;
		
	}
	//-------------------------------------------------------外城接口
	//-------------------------------------------------------外城接口
	public void reciveFormServer (ISFSArray dt)
	{
		
		int index = 0;
		int count = 0;


		// A null array logs and returns without touching the current list.
		if (dt == null) {
			Z_Tools.DebugLog ("not shou dao bao");
			return;
		}
		
		count = dt.GetInt (index++);	
		// Replacing the list object means references taken before the reload keep the old records.
		Data_List = new ArrayList ();//清空重新加入
		
		for (int i=0; i<count; i++) {
			Z_Skill_bullet_data_Info di = new Z_Skill_bullet_data_Info ();

			// Each record uses nineteen positions, so the next record starts at the index init
			// returns.
			index = di.init (dt, index);
		
			Data_List.Add (di);
		}
	}
	//-------------
	#endregion
	//--------------

}

/*
 * Keeps the skill action table as one shared list of Z_Skill_act_data_Info records. The list is
 * filled either from a server array by reciveFormServer or from a caller-supplied list by
 * useLocalData. GetDataByID returns the first record with the id, or null. GetDataByActid and
 * GetTrailEffectData return new lists of every matching record, in stored order.
 */
using System;
using Sfs2X.Entities.Data;
using System.Collections;

public class Z_Skill_act_data_control
{
	#region 接口
		
	public ArrayList Data_List = new ArrayList ();
	
	public Z_Skill_act_data_control ()
	{
		
	}
	
	
	public static Z_Skill_act_data_control Instants = null;
	
	public static Z_Skill_act_data_control getInstants ()
	{
		
		if (Instants == null) {		
			Instants = new Z_Skill_act_data_control ();
		
		}
		return Instants;
	}
	
	//获得数据通过ID
	
	
	public Z_Skill_act_data_Info GetDataByID (int id)
	{
		
		foreach (Z_Skill_act_data_Info temp in Data_List) {
						if (temp.getID () == id)
								return temp;
				}
		
		return null;
		
	}
	
	public ArrayList GetTrailEffectData ()
	{
		
		ArrayList templist = new ArrayList ();
		foreach (Z_Skill_act_data_Info temp in Data_List) {
			// frame_action is compared by exact string equality with four codes, so a value with
			// padding or leading zeros is not included.
			if (temp.getFrame_action ().Equals ("13") || temp.getFrame_action ().Equals ("8") || temp.getFrame_action ().Equals ("11") || temp.getFrame_action ().Equals ("12"))
								templist.Add (temp);
				}
		return templist;
		
	}
	
	public ArrayList GetDataByActid (int actid)
	{
		
		ArrayList tempList = new ArrayList ();
		foreach (Z_Skill_act_data_Info temp in Data_List) {
						if (temp.getActid () == actid)
								tempList.Add (temp);
				}
		
		return tempList;
		
		
		
	}
	
	//-------------------------------------------------------外城接口
	//-------------------------------------------------------外城接口
	public void reciveFormServer (ISFSArray dt)
	{
		
		int index = 0;
		int count = 0;
		
		
		// A null array only logs and returns, which leaves the previously loaded list unchanged.
		if (dt == null) {
			Z_Tools.DebugLog ("not shou dao bao");
			return;
		}
		
		count = dt.GetInt (index++);
		
		// A new list replaces the old one, so references taken before the reload keep the old
		// records.
		Data_List = new ArrayList ();
		
		for (int i=0; i<count; i++) {
			Z_Skill_act_data_Info di = new Z_Skill_act_data_Info ();
			index = di.init (dt, index);
			Data_List.Add (di);
			
		}
	}

	//-------------------------------------------------------------------------

	public void useLocalData(ArrayList localDataList)
	{
		// Clearing first empties the previous list object for anyone still holding it. The passed
		// list is then stored by reference, so later changes made by the caller show up here.
		Data_List.Clear ();
		Data_List = localDataList;
	}
	
	//-------------
	#endregion
	//--------------
}

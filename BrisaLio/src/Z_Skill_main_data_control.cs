/*
 * Keeps the skill table as one shared list of Z_Skill_main_data_Info records, loaded by
 * reciveFormServer. It answers lookups by ID, by actor, and by acteditor together with level.
 * getTupoDes looks up skills owned by the current player's profession. All lookups scan in load
 * order.
 */
using System;
using Sfs2X.Entities.Data;

using System.Collections;

public class Z_Skill_main_data_control
{
	
	public ArrayList Data_List = new ArrayList ();
	
	public Z_Skill_main_data_control ()
	{
	}
	
	
	public static Z_Skill_main_data_control Instants = null;
	
	public static Z_Skill_main_data_control getInstants ()
	{
		
		if (Instants == null) {		
			Instants = new Z_Skill_main_data_control ();
			
		}
		return Instants;
	}
	
	
	//获得数据通过ID	
	public Z_Skill_main_data_Info GetDataByID (int id)
	{
		
		foreach (Z_Skill_main_data_Info temp in Data_List) {
						if (temp.getID () == id)
								return temp;
				}
		
		return null;
		
	}

	public string getTupoDes (int num)
	{

		// Uses the current player's profession as the actor id, so the result depends on which
		// player is loaded when this is called.
		int actor_id = Z_Player_Manager.getInstants ().getPlayeInfo ().getProfession ();

		foreach (Z_Skill_main_data_Info temp in Data_List) {
			if (temp.getSkillactor () == actor_id) {
				//骑士需求
				string[] needlist = Z_Tools.SplitStringToArray (temp.getSkillneed1 ());
				// A skill counts only if skillneed1 splits into exactly two parts and the first
				// part equals num as text. For example, parts "2" and "x" with num 2 return "x".
				// The first such skill in list order wins. If none matches, an empty string is
				// returned.
				if (needlist.Length == 2 && needlist [0].Equals (num.ToString ())) {
					return needlist [1];
				}
			
			}		
		
		}		
		return "";
		
	}

	public Z_Skill_main_data_Info GetDataByActeditor_lv (int acteditor, int lv)
	{
		// Both acteditor and level must match. The first such record is returned, or null.
		foreach (Z_Skill_main_data_Info temp in Data_List) {
						if (temp.getActeditor () == acteditor && temp.getSkilllv () == lv)
								return temp;
				}
		
		return null;
	}
	
	public ArrayList GetDataByActorID (int actor_id)
	{
		ArrayList templist = new ArrayList ();
		foreach (Z_Skill_main_data_Info temp in Data_List) {
						if (temp.getSkillactor () == actor_id)
								templist.Add (temp);
				}
		return templist;
	}

	//-------------------------------------------------------外城接口
	public void reciveFormServer (ISFSArray dt)
	{
		
		int index = 0;
		int count = 0;
		
		
		// A null array logs and returns, keeping the previous list.
		if (dt == null) {
			Z_Tools.DebugLog ("not shou dao bao");
			return;
		}
		
		count = dt.GetInt (index++);
		
		// The list is replaced rather than cleared, so references taken before the reload keep the
		// old records. Each record uses twenty-five positions after the leading count.
		Data_List = new ArrayList ();
		
		for (int i=0; i<count; i++) {
			Z_Skill_main_data_Info di = new Z_Skill_main_data_Info ();
			
			index = di.init (dt, index);
			
			Data_List.Add (di);
		}
	}
}

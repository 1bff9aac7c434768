/*
 * Carries one task template as public fields with matching get and set methods, filled by init
 * from a flat server array. init reads a fixed sequence of slots and returns the next index, which
 * Z_Task_Control.reciveFormServer passes on to the next record. type is never read from the array;
 * it is derived from ID as ID / 100000, and Z_Task_Control.GetCurrentWorldTask selects tasks by
 * that value.
 */
using UnityEngine;

//任务数据类
public class Z_Task_Data
{
	/// <summary>
	/// Assigning this public field directly leaves type unchanged. Only setID and init recompute
	/// type.
	/// </summary>
	public int ID;
	/// <summary>
	/// String fields start as string.Empty, so before init their getters return an empty string.
	/// After init they hold whatever GetUtfString returned.
	/// </summary>
	public string Quest_name = string.Empty;
	public string Quest_overview = string.Empty;
	public string Quest_description = string.Empty;
	public int Quest_level;
	public int Obtain_sort;
	public int Obtain_sort_par;
	public int Obtain_condition;
	public int Obtain_con_par;
	public string Obtain_dialog = string.Empty;
	/// <summary>
	/// There are three parallel process steps, 01 to 03. Each has an int sort plus par, num and
	/// dialog strings, and init reads each step's four values together, step 01 first.
	/// </summary>
	public int Process_sort01;
	public string Process_sort_par01 = string.Empty;
	public string Process_sort_num01 = string.Empty;
	public string Process_dialog01 = string.Empty;
	public int Process_sort02;
	public string Process_sort_par02 = string.Empty;
	public string Process_sort_num02 = string.Empty;
	public string Process_dialog02 = string.Empty;
	public int Process_sort03;
	public string Process_sort_par03 = string.Empty;
	public string Process_sort_num03 = string.Empty;
	public string Process_dialog03 = string.Empty;
	/// <summary>
	/// Complete_sort and Complete_par are ints read just before the Complete_dialog string.
	/// </summary>
	public int Complete_sort;
	public int Complete_par;
	public string Complete_dialog = string.Empty;
	public int Rewar_level;
	public string Reward_currency = string.Empty;
	public string Reward_level_par = string.Empty;
	public string Reward01_par = string.Empty;
	public string Reward01_num = string.Empty;
	public int index_item;
	/// <summary>
	/// Read with GetFloat, the only float slot in the layout, so the server must send a float at
	/// this position.
	/// </summary>
	public float Quest_probality;
	public int Quest_quality;
	public string Quest_point = string.Empty;
	public string Time_par = string.Empty;
	/// <summary>
	/// Z_Task_Control.GetCurrentWorldTask turns Time_num01 and Time_num02 into ticks with
	/// Z_Tools.GetCTimeTick, using them as the task's begin and end. Here they are stored as raw
	/// strings.
	/// </summary>
	public string Time_num01 = string.Empty;
	public string Time_num02 = string.Empty;
	public int Challenge_sort;
	public int Challenge_par;
	public int Challenge_num;
	/// <summary>
	/// Limit_par and the three limit strings are read consecutively by init, right after the three
	/// challenge ints.
	/// </summary>
	public int Limit_par;
	public string Limit_num01 = string.Empty;
	public string Limit_num02 = string.Empty;
	public string Limit_num03 = string.Empty;
	/// <summary>
	/// num_restricted, Obtain_condition02 and Obtain_con_par02 are the last three slots init reads.
	/// </summary>
	public int num_restricted;
	public int Obtain_condition02;
	public int Obtain_con_par02;
	
	/// <summary>
	/// Derived, not sent. Example: ID 412345 / 100000 gives 4 by integer division, and any ID from
	/// 0 to 99999 gives 0.
	/// </summary>
	public int type;
	
	public int getObtain_condition02 ()
	{
		return this.Obtain_condition02;
	}
	
	public void setObtain_condition02 (int obtain_condition02)
	{
		this.Obtain_condition02 = obtain_condition02;
	}
	public int getObtain_con_par02 ()
	{
		return this.Obtain_con_par02;
	}
	
	public void setObtain_con_par02 (int obtain_con_par02)
	{
		this.Obtain_con_par02 = obtain_con_par02;
	}
	
	
	public int getNum_restricted ()
	{
		return this.num_restricted;
	}
	
	public void setNum_restricted (int num_restricted)
	{
		this.num_restricted = num_restricted;
	}
	

	public Z_Task_Data ()
	{
	}

	

	public int getQuest_level ()
	{
		return this.Quest_level;
	}

	public void setQuest_level (int quest_level)
	{
		this.Quest_level = quest_level;
	}

	
	public int getIndex_item ()
	{
		return this.index_item;
	}

	public void setIndex_item (int index_item)
	{
		this.index_item = index_item;
	}

	public string getObtain_dialog ()
	{
		return this.Obtain_dialog;
	}

	public void setObtain_dialog (string obtain_dialog)
	{
		this.Obtain_dialog = obtain_dialog;
	}

	public int getComplete_par ()
	{
		return this.Complete_par;
	}

	public void setComplete_par (int complete_par)
	{
		this.Complete_par = complete_par;
	}

	public string getComplete_dialog ()
	{
		return this.Complete_dialog;
	}

	public void setComplete_dialog (string complete_dialog)
	{
		this.Complete_dialog = complete_dialog;
	}


	/// <summary>
	/// Returns the derived value. setType can overwrite it, but the next setID or init recomputes
	/// it from ID.
	/// </summary>
	public int getType ()
	{
		return this.type;
	}

	public void setType (int type)
	{
		this.type = type;
	}

	/// <summary>
	/// Returns the same field as getQuest_name; both spellings work for callers.
	/// </summary>
	public string GetQuest_name ()
	{
		return this.Quest_name;
	}

	public string GetQuest_description ()
	{
		return this.Quest_description;
	}


	public int getID ()
	{
		return this.ID;
	}

	/// <summary>
	/// Recomputes type together with ID so the two stay consistent. Example: setID(205001) sets
	/// type to 2.
	/// </summary>
	public void setID (int iD)
	{
		this.ID = iD;
		this.type = this.ID / 100000;
	}

	public string getQuest_name ()
	{
		return this.Quest_name;
	}

	public void setQuest_name (string quest_name)
	{
		this.Quest_name = quest_name;
	}

	public string getQuest_description ()
	{
		return this.Quest_description;
	}

	public void setQuest_description (string quest_description)
	{
		this.Quest_description = quest_description;
	}

	public int getObtain_sort ()
	{
		return this.Obtain_sort;
	}

	public void setObtain_sort (int obtain_sort)
	{
		this.Obtain_sort = obtain_sort;
	}

	public int getObtain_sort_par ()
	{
		return this.Obtain_sort_par;
	}

	public void setObtain_sort_par (int obtain_sort_par)
	{
		this.Obtain_sort_par = obtain_sort_par;
	}

	public int getObtain_condition ()
	{
		return this.Obtain_condition;
	}

	public void setObtain_condition (int obtain_condition)
	{
		this.Obtain_condition = obtain_condition;
	}

	public int getObtain_con_par ()
	{
		return this.Obtain_con_par;
	}

	public void setObtain_con_par (int obtain_con_par)
	{
		this.Obtain_con_par = obtain_con_par;
	}

	public int getProcess_sort01 ()
	{
		return this.Process_sort01;
	}

	public void setProcess_sort01 (int process_sort01)
	{
		this.Process_sort01 = process_sort01;
	}

	public string getProcess_sort_par01 ()
	{
		return this.Process_sort_par01;
	}

	public void setProcess_sort_par01 (string process_sort_par01)
	{
		this.Process_sort_par01 = process_sort_par01;
	}

	public string getProcess_sort_num01 ()
	{
		return this.Process_sort_num01;
	}

	public void setProcess_sort_num01 (string process_sort_num01)
	{
		this.Process_sort_num01 = process_sort_num01;
	}

	public int getProcess_sort02 ()
	{
		return this.Process_sort02;
	}

	public void setProcess_sort02 (int process_sort02)
	{
		this.Process_sort02 = process_sort02;
	}

	public string getProcess_sort_par02 ()
	{
		return this.Process_sort_par02;
	}

	public void setProcess_sort_par02 (string process_sort_par02)
	{
		this.Process_sort_par02 = process_sort_par02;
	}

	public string getProcess_sort_num02 ()
	{
		return this.Process_sort_num02;
	}

	public void setProcess_sort_num02 (string process_sort_num02)
	{
		this.Process_sort_num02 = process_sort_num02;
	}

	public int getProcess_sort03 ()
	{
		return this.Process_sort03;
	}

	public void setProcess_sort03 (int process_sort03)
	{
		this.Process_sort03 = process_sort03;
	}

	public string getProcess_sort_par03 ()
	{
		return this.Process_sort_par03;
	}

	public void setProcess_sort_par03 (string process_sort_par03)
	{
		this.Process_sort_par03 = process_sort_par03;
	}

	public string getProcess_sort_num03 ()
	{
		return this.Process_sort_num03;
	}

	public void setProcess_sort_num03 (string process_sort_num03)
	{
		this.Process_sort_num03 = process_sort_num03;
	}

	public int getComplete_sort ()
	{
		return this.Complete_sort;
	}

	public void setComplete_sort (int complete_sort)
	{
		this.Complete_sort = complete_sort;
	}



	public int getRewar_level ()
	{
		return this.Rewar_level;
	}

	public void setRewar_level (int rewar_level)
	{
		this.Rewar_level = rewar_level;
	}

	public string getReward_currency ()
	{
		return this.Reward_currency;
	}

	public void setReward_currency (string reward_currency)
	{
		this.Reward_currency = reward_currency;
	}

	public string getReward_level_par ()
	{
		return this.Reward_level_par;
	}

	public void setReward_level_par (string reward_level_par)
	{
		this.Reward_level_par = reward_level_par;
	}


	public float getQuest_probality ()
	{
		return this.Quest_probality;
	}

	public void setQuest_probality (float quest_probality)
	{
		this.Quest_probality = quest_probality;
	}

	public int getQuest_quality ()
	{
		return this.Quest_quality;
	}

	public void setQuest_quality (int quest_quality)
	{
		this.Quest_quality = quest_quality;
	}

	public string getQuest_point ()
	{
		return this.Quest_point;
	}

	public void setQuest_point (string quest_point)
	{
		this.Quest_point = quest_point;
	}

	public string getTime_par ()
	{
		return this.Time_par;
	}

	public void setTime_par (string time_par)
	{
		this.Time_par = time_par;
	}

	public string getTime_num01 ()
	{
		return this.Time_num01;
	}

	public void setTime_num01 (string time_num01)
	{
		this.Time_num01 = time_num01;
	}

	public string getTime_num02 ()
	{
		return this.Time_num02;
	}

	public void setTime_num02 (string time_num02)
	{
		this.Time_num02 = time_num02;
	}

	public int getChallenge_sort ()
	{
		return this.Challenge_sort;
	}

	public void setChallenge_sort (int challenge_sort)
	{
		this.Challenge_sort = challenge_sort;
	}

	public int getChallenge_par ()
	{
		return this.Challenge_par;
	}

	public void setChallenge_par (int challenge_par)
	{
		this.Challenge_par = challenge_par;
	}

	public int getChallenge_num ()
	{
		return this.Challenge_num;
	}

	public void setChallenge_num (int challenge_num)
	{
		this.Challenge_num = challenge_num;
	}

	public int getLimit_par ()
	{
		return this.Limit_par;
	}

	public void setLimit_par (int limit_par)
	{
		this.Limit_par = limit_par;
	}

	public string getLimit_num01 ()
	{
		return this.Limit_num01;
	}

	public void setLimit_num01 (string limit_num01)
	{
		this.Limit_num01 = limit_num01;
	}

	public string getLimit_num02 ()
	{
		return this.Limit_num02;
	}

	public void setLimit_num02 (string limit_num02)
	{
		this.Limit_num02 = limit_num02;
	}

	public string getLimit_num03 ()
	{
		return this.Limit_num03;
	}

	public void setLimit_num03 (string limit_num03)
	{
		this.Limit_num03 = limit_num03;
	}

	public string getReward01_num ()
	{
		return this.Reward01_num;
	}

	public void setReward01_num (string reward01_num)
	{
		this.Reward01_num = reward01_num;
	}

	public string getProcess_dialog01 ()
	{
		return this.Process_dialog01;
	}

	public void setProcess_dialog01 (string process_dialog01)
	{
		this.Process_dialog01 = process_dialog01;
	}

	public string getProcess_dialog02 ()
	{
		return this.Process_dialog02;
	}

	public void setProcess_dialog02 (string process_dialog02)
	{
		this.Process_dialog02 = process_dialog02;
	}

	public string getProcess_dialog03 ()
	{
		return this.Process_dialog03;
	}

	public void setProcess_dialog03 (string process_dialog03)
	{
		this.Process_dialog03 = process_dialog03;
	}

	public string getQuest_overview ()
	{
		return this.Quest_overview;
	}

	public void setQuest_overview (string quest_overview)
	{
		this.Quest_overview = quest_overview;
	}


	/// <summary>
	/// Reads one record starting at slot index: 47 slots in total (25 UTF strings, 21 ints and one
	/// float) in exactly the order below, then returns the index after the last slot. Example:
	/// starting at 1, the record spans slots 1 to 47 and 48 is returned.
	/// </summary>
	public int init (Sfs2X.Entities.Data.ISFSArray sfsa, int index)
	{
		// Assigns the field directly rather than through setID, so type is correct only after the
		// last step of init.
		this.ID = sfsa.GetInt (index++);
		this.Quest_name = sfsa.GetUtfString (index++);
		this.Quest_overview = sfsa.GetUtfString (index++);
		this.Quest_description = sfsa.GetUtfString (index++);
		this.Quest_level = sfsa.GetInt (index++);
		this.Obtain_sort = sfsa.GetInt (index++);
		this.Obtain_sort_par = sfsa.GetInt (index++);
		this.Obtain_condition = sfsa.GetInt (index++);
		this.Obtain_con_par = sfsa.GetInt (index++);
		this.Obtain_dialog = sfsa.GetUtfString (index++);
		this.Process_sort01 = sfsa.GetInt (index++);
		this.Process_sort_par01 = sfsa.GetUtfString (index++);
		this.Process_sort_num01 = sfsa.GetUtfString (index++);
		this.Process_dialog01 = sfsa.GetUtfString (index++);
		this.Process_sort02 = sfsa.GetInt (index++);
		this.Process_sort_par02 = sfsa.GetUtfString (index++);
		this.Process_sort_num02 = sfsa.GetUtfString (index++);
		this.Process_dialog02 = sfsa.GetUtfString (index++);
		this.Process_sort03 = sfsa.GetInt (index++);
		this.Process_sort_par03 = sfsa.GetUtfString (index++);
		this.Process_sort_num03 = sfsa.GetUtfString (index++);
		this.Process_dialog03 = sfsa.GetUtfString (index++);
		this.Complete_sort = sfsa.GetInt (index++);
		this.Complete_par = sfsa.GetInt (index++);
		this.Complete_dialog = sfsa.GetUtfString (index++);
		// Rewar_level is an int placed between the Complete_dialog string and the four reward
		// strings.
		this.Rewar_level = sfsa.GetInt (index++);
		this.Reward_currency = sfsa.GetUtfString (index++);
		this.Reward_level_par = sfsa.GetUtfString (index++);
		this.Reward01_par = sfsa.GetUtfString (index++);
		this.Reward01_num = sfsa.GetUtfString (index++);
		this.index_item = sfsa.GetInt (index++);
		this.Quest_probality = sfsa.GetFloat (index++);
		this.Quest_quality = sfsa.GetInt (index++);
		this.Quest_point = sfsa.GetUtfString (index++);
		this.Time_par = sfsa.GetUtfString (index++);
		this.Time_num01 = sfsa.GetUtfString (index++);
		this.Time_num02 = sfsa.GetUtfString (index++);
		this.Challenge_sort = sfsa.GetInt (index++);
		this.Challenge_par = sfsa.GetInt (index++);
		this.Challenge_num = sfsa.GetInt (index++);
		this.Limit_par = sfsa.GetInt (index++);
		this.Limit_num01 = sfsa.GetUtfString (index++);
		this.Limit_num02 = sfsa.GetUtfString (index++);
		this.Limit_num03 = sfsa.GetUtfString (index++);
		
		// If the server sends more slots than these, they are not consumed, and the returned index
		// would point at them as if they began the next record.
		this.num_restricted = sfsa.GetInt(index++);
		this.Obtain_condition02 = sfsa.GetInt (index++);
		this.Obtain_con_par02 = sfsa.GetInt (index++);
		

		// Same formula as setID, placed last so it uses the ID read at the start. Integer division
		// truncates toward zero, so -150000 gives -1.
		this.type = ID / 100000;
		
		return index;
	}
}

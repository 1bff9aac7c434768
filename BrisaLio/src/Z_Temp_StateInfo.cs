/*
 * Tracks one timed state effect on a unit: level, remaining time, a rate timer, a value and a
 * stack count. Init loads the data row for the id and level. It takes time and value from the
 * caller or from the row, and reads the stacking limits. AddCeng scales the base value by the
 * stack count. UpdateTime counts time down and rate_time up each frame.
 */
using UnityEngine;

public class Z_Temp_StateInfo
{
	public int id;
	public int lv;
	public float time;
	public Z_State_data_info data;
	public float rate_time;
	private float attrubuit;
	private int attrubuit_type;
	public string Add_Pid = string.Empty;
	public int ceng;
	private int base_attrubuit;
	private int isCanAdd = 0;
	private int maxAddCeng = 0;
	
	public Z_Temp_StateInfo()
	{
	}
	
	public void Init (string add_pid, int m_id, int m_lv, float m_time, float m_attrubuit, float attacker_damage, int my_mdef)
	{
		Add_Pid = add_pid;
		id = m_id;
		lv = m_lv;
		ceng = 1;
		// Level 0 is looked up as level 1.
		if (lv == 0) {
			lv = 1;
		}
		data = Z_State_data_control.getInstants().GetDataByIDandLv (id, lv);
		
		// A non-zero m_time means the caller supplies both time and value. attrubuit_type then
		// keeps its current value.
		if (m_time != 0) {
			time = m_time;
			attrubuit = m_attrubuit;
		} else {
			time = data.getTime () / 1000f;
			int[] attrubuit_temp = Z_Tools.SplitStringToIntArray (data.getAttrubuit ());
			attrubuit_type = attrubuit_temp [0];
			if (attrubuit_temp.Length == 2) {
				attrubuit = attrubuit_temp [1];
			}
		}

		if (attrubuit_type == 0) {
			if (data.getKind2 () == 1 || data.getKind2 () == 2) {
				attrubuit = attrubuit + attacker_damage / 5f;
			}
		}
		
		base_attrubuit = (int)attrubuit;
		
		//增加技能层数属性
		int[] llist = Z_Tools.SplitStringToIntArray (data.getIsadd ());
		isCanAdd = llist [0];
		// The isadd string is read as at least three numbers: the first is the stacking flag and
		// the third is the stack cap.
		maxAddCeng = llist [2];
		rate_time = data.getRate ();
	}
	
	public void AddCeng ()
	{
		if (isCanAdd == 1) {
			
			ceng ++;
			
			if (ceng >= maxAddCeng) {
				ceng = maxAddCeng;
			}
			
			if (ceng <= 0) {
				ceng = 1;
			}
			// Scales from the base, not the current value: a base of 12 at stack 3 gives 36.
			attrubuit = base_attrubuit * ceng;
		}
	}
	
	/// <summary>
	/// 0数值 1百分百 2 万分之
	/// </summary>
	/// <returns>The add attrubuit.</returns>
	public int GetAddAttrubuitType ()
	{
		return attrubuit_type;
	}
	
	public float GetAddAttrubuit ()
	{
		if (attrubuit_type == 0) {
			return attrubuit;
		} else if (attrubuit_type == 1) {
			// Type 1 is stored as a percent and returned as a fraction: 15 gives 0.15.
			return attrubuit / 100f;
		} else if (attrubuit_type == 2) {
			return attrubuit;
		}
		return attrubuit;
	}
	
	public void UpdateTime ()
	{
		time = time - Time.deltaTime;
		rate_time = rate_time + Time.deltaTime;
	}
}

/*
 * Holds result rows as parallel lists, with one participant's data at the same index in each list,
 * behind a lazily created shared instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_SettleAccountData{

	public static C_SettleAccountData Instants = null;

	/// <summary>
	/// Creates the instance on the first call. Because Instants is public, it can also be replaced
	/// or set to null directly.
	/// </summary>
	public static C_SettleAccountData getInstants()
	{
		if (Instants == null) {
			Instants = new C_SettleAccountData ();
		}
		return Instants;
	}

	public int m_stage = 0;
	
	public List <string> m_uid = new List<string>();
	
	/// <summary>
	/// 名列
	/// </summary>
	public List <string> m_names = new List<string>();
	
	/// <summary>
	/// 英雄等级
	/// </summary>
	public List <int> m_levels = new List<int>() ;
	
	/// <summary>
	/// 职业
	/// </summary>
	public List <int> m_professions = new List<int>();
	
	/// <summary>
	/// 称号
	/// </summary>
	public List <int> m_chenghaos = new List<int>();
	
	/// <summary>
	/// 战力积分
	/// </summary>
	public List <int> m_points = new List<int>();
	
	/// <summary>
	/// true是胜利；
	/// </summary>
	public List <bool>m_wins = new List <bool>();
	
	
	public int m_type = -1;


	/// <summary>
	/// Empties every list but leaves m_stage and m_type at their current values.
	/// </summary>
	public void ClearData ()
	{
		m_uid.Clear ();
	
		m_names.Clear ();
		
		m_levels.Clear ();
	
		m_professions.Clear ();
	
		m_chenghaos.Clear ();
	
		m_points.Clear ();
		
		m_wins.Clear ();
	
	}
	
	
}

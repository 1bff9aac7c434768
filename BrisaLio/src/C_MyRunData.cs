/*
 * Lazily created shared holder of two cool-down states, each a flag, a wait time of 10 and a cool
 * time starting at 0. getInstance creates the holder on its first call.
 */
using UnityEngine;

public class C_MyRunData
{
	public bool m_findfriendrefresh_iscool = false;
	public float m_findfriendrefresh_waite_time = 10.0f;
	public float m_findfriendrefresh_cool_time = 0.0f;
	
	public bool m_findfriendyjadd_iscool = false;
	public float m_findfriendyjadd_waite_time = 10.0f;
	public float m_findfriendyjadd_cool_time = 0.0f;
	
	public static C_MyRunData instance = null;

	public static C_MyRunData getInstance()
	{
		if(instance == null)
		{
			instance = new C_MyRunData();
		}
		return instance;
	}
}

/*
 * Holds the day and night time settings and an interval, which init reads as two UTF strings and a
 * float from a shared ISFSArray.
 */
using UnityEngine;
using System.Collections;

public class G_DistrictTimeSetting  {

	//白天时间点

	private string m_DayTime;

	//夜晚时间点


	private string m_NightTime;

	//时间间隔

	private float m_TimeInterval;



	public G_DistrictTimeSetting ()
	{
		
	}

	/// <summary>
	/// Z_Tools.createStringListFromString splits the stored text, and the result is used only when
	/// it has exactly two entries. Otherwise the list is replaced by the ints 4 and 7, so callers
	/// always get two entries, though their element types may differ.
	/// </summary>
	public ArrayList getDayTime()
	{
		ArrayList arry= Z_Tools.createStringListFromString(m_DayTime);
		if (arry.Count != 2) {
			arry.Clear();
			arry.Add(4);
			arry.Add(7);		
			
		}
		return arry;
	}
	public void setDayTime(string dayTime)
	{
		m_DayTime = dayTime;
	}

	/// <summary>
	/// Follows the same rule as getDayTime, with 17 and 19 as the fallback pair.
	/// </summary>
	public ArrayList getNightTime()
	{
		ArrayList arry= Z_Tools.createStringListFromString(m_NightTime);
		if (arry.Count != 2) {
			arry.Clear();
			arry.Add(17);
			arry.Add(19);		
			
		}
		return arry;
	}
	public void setNightTime(string nightTime)
	{
		m_NightTime = nightTime;

	}

	public float getTimeInterval()
	{
		return m_TimeInterval;
	}
	public void setTimeInterval(float timeInterval)
	{
		m_TimeInterval = timeInterval;
	}


	public int init(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
	{

		setDayTime (sfsa.GetUtfString (index++));		
		setNightTime (sfsa.GetUtfString(index++));
		setTimeInterval (sfsa.GetFloat(index++));
		
		return index;
	}


}

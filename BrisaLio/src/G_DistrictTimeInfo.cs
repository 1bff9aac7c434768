/*
 * Holds one district's ID, name and night colour text, which init reads as one int and two UTF
 * strings from a shared ISFSArray before returning the next index.
 */
using UnityEngine;

public class G_DistrictTimeInfo  {

	private int m_DistrictID;	
	//区域名称
	private string m_DistrictName;
		//夜晚对应的颜色
	private string m_NightColor;



	public G_DistrictTimeInfo ()
	{
		
	}

	public int getDistrictID()
	{
		return m_DistrictID;
	}
	public void setDistrictID(int districtID)
	{
		m_DistrictID = districtID;
	}

	public string getDistrictName()
	{
		return m_DistrictName;
	}
	public void setDistrictName(string name)
	{
		m_DistrictName = name;
	}

	/// <summary>
	/// Parses the stored text as four semicolon-separated bytes in r, g, b, a order; for example,
	/// "40;60;120;255" gives Color32(40,60,120,255). A null or empty value, or one without four
	/// parts, yields opaque white, while a part outside 0 to 255 or a non-numeric part makes
	/// Byte.Parse throw.
	/// </summary>
	public Color32 getNightColor()
	{
		Color32 retColor = new  Color32 (255,255,255,255);

		if (!string.IsNullOrEmpty (m_NightColor)) {
			string[] arry = m_NightColor.Split(';');
			if(arry.Length == 4)
			{
				retColor = new  Color32 (System.Byte.Parse(arry[0]),System.Byte.Parse(arry[1]),System.Byte.Parse(arry[2]),System.Byte.Parse(arry[3]));

					
			}	
		}
		return retColor;
	}
	public void setNightColor(string colorStr)
	{
		m_NightColor = colorStr;
	}



	public int init(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
	{
		setDistrictID (sfsa.GetInt (index++));		
		setDistrictName (sfsa.GetUtfString(index++));
		setNightColor (sfsa.GetUtfString(index++));
		
		return index;
	}



}

/*
 * Maps a level ID to its district list, which is kept as the raw server text; init reads it as one
 * int and one UTF string.
 */
using UnityEngine;
using System.Collections;

public class G_LevelDistrictInfo  {
	private int m_LevelID;
	private string m_DistrictList;

	public G_LevelDistrictInfo ()
	{
		
	}

	public int getLevelID()
	{
		return m_LevelID;
	}
	public void setLevelID(int id)
	{
		m_LevelID = id;
	}

	public ArrayList getDistrictList()
	{

		// The text is parsed again on every call; GetOriginalDistrict returns the unparsed text.
		return Z_Tools.createStringListFromString(m_DistrictList);
	}
	public void setDistrictList(string list)
	{
		m_DistrictList = list;
	}

    public string GetOriginalDistrict()
    {
        return m_DistrictList;
    }
	public int init(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
	{
		setLevelID (sfsa.GetInt (index++));
		setDistrictList (sfsa.GetUtfString(index++));

		return index;
	}

}

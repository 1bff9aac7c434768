/*
 * Holds one NPC placement record: which NPC stands in which level and district, with its position
 * kept as a raw string and a facing value. GetData reads six fields from consecutive ISFSArray
 * slots and returns the next index. SaveData appends the same six fields in the same order, so a
 * record written by SaveData reads back unchanged through GetData.
 */
using Sfs2X.Entities.Data;
using UnityEngine;

public class G_LevelNPCInfo
{
	private int m_ID;
	private int m_LevelID;
	private int m_DistrictID;
	private int m_NPCID;
	private string m_Position;
	private int m_FaceTo;
	public G_LevelNPCInfo ()
	{
	}
	public int getID ()
	{
		return this.m_ID;
	}
	public void setID (int id)
	{
		this.m_ID = id;
	}
	public int getLevelID ()
	{
		return this.m_LevelID;
	}
	public void setLevelID (int levelID)
	{
		this.m_LevelID = levelID;
	}
	public int getDistrictID ()
	{
		return this.m_DistrictID;
	}
	public void setDistrictID (int districtID)
	{
		this.m_DistrictID = districtID;
	}
	public int getNPCID ()
	{
		return this.m_NPCID;
	}
	public void setNPCID (int npcID)
	{
		this.m_NPCID = npcID;
	}
	public string getPositionStr ()
	{
		return this.m_Position;
	}
	public void setPosition (string positionStr)
	{
		this.m_Position = positionStr;
	}
	public int getFaceTo ()
	{
		return this.m_FaceTo;
	}
	public void setFaceTo (int faceTo)
	{
		this.m_FaceTo = faceTo;
	}


	public int GetData (ISFSArray sfsa, int index)
	{
		this.m_ID = sfsa.GetInt (index++);
		this.m_LevelID = sfsa.GetInt (index++);
		this.m_DistrictID = sfsa.GetInt (index++);
		this.m_NPCID = sfsa.GetInt (index++);
		this.m_Position = sfsa.GetUtfString (index++);
		this.m_FaceTo = sfsa.GetInt (index++);
		return index;
	}

	/// <summary>
	/// Always returns true; nothing here reports failure.
	/// </summary>
	public bool SaveData (ISFSArray sfsa)
	{
		sfsa.AddInt (this.m_ID);
		sfsa.AddInt (this.m_LevelID);
		sfsa.AddInt (this.m_DistrictID);
		sfsa.AddInt (this.m_NPCID);
		sfsa.AddUtfString (this.m_Position);
		sfsa.AddInt (this.m_FaceTo);
		return true;
	}
}

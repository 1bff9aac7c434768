/*
 * Provides a shared, lazily created store of NPC placement records with lookup by level and
 * district. GetData rebuilds the list from a count followed by records, and SaveData writes the
 * same layout, with each record handled by G_LevelNPCInfo. getNPCInfoForID returns only the first
 * match or null. getNPCInfoListForID collects every match into a new list, which is empty when
 * none match.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;

public class G_LevelNPCInfoControl
{
	private static G_LevelNPCInfoControl instance;
	
	private ArrayList levelNPCInfoList = new ArrayList ();
	
	private string sql_query_levelNPC_tb = "select * from levelnpcinfo";

	public G_LevelNPCInfoControl ()
	{
	}

	public static G_LevelNPCInfoControl getInstance()
	{
		if (instance == null) {
			instance = new G_LevelNPCInfoControl ();
		}
		return instance;
	}
	
	public ArrayList getLevelNPCInfoList ()
	{
		return this.levelNPCInfoList;
	}

	public G_LevelNPCInfo getNPCInfoForID(int levelID, int districtID)
	{
		G_LevelNPCInfo lni;
		int size = this.levelNPCInfoList.Count;
		for (int index = 0; index < size; index++) {
			lni = (G_LevelNPCInfo)this.levelNPCInfoList[index];
			if (levelID == lni.getLevelID () && districtID == lni.getDistrictID ()) {
				return lni;
			}
		}
		return null;
	}
	
	public bool SaveData(ISFSArray sfsa)
	{
		int index = 0;
		int size = this.levelNPCInfoList.Count;
		// The count is written first so GetData knows how many records follow.
		sfsa.AddInt(size);
		for(; index < size; index++)
		{
			G_LevelNPCInfo lni = (G_LevelNPCInfo)this.levelNPCInfoList[index];
			lni.SaveData(sfsa);
		}
		return true;
	}
	
	public bool GetData(ISFSArray sfsa, int index)
	{
		// Reading starts at the given index, and the current list is cleared before filling.
		// Returns true without passing back the index after the last record.
		int size = sfsa.GetInt(index++);
		this.levelNPCInfoList.Clear();
		for(int i = 0; i < size; i++)
		{
			G_LevelNPCInfo	lni = new G_LevelNPCInfo();
			index = lni.GetData(sfsa, index);
			this.levelNPCInfoList.Add(lni);
		}
		return true;
	}
	
	
	public ArrayList getNPCInfoListForID(int levelID, int districtID)
	{
		ArrayList list = new ArrayList();
		int size = this.levelNPCInfoList.Count;
		for (int i = 0; i < size; i++) {
			G_LevelNPCInfo lni = (G_LevelNPCInfo)this.levelNPCInfoList[i];
			if (levelID == lni.getLevelID() && districtID == lni.getDistrictID()) {
				list.Add(lni);
			}
		}
		return list;
	}


}

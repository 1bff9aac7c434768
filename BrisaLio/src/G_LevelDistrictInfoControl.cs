/*
 * Keeps the level-to-district records from the server in a typed list and answers lookups in both
 * directions. reciveFromServer replaces the list from a count-prefixed ISFSArray through
 * G_LevelDistrictInfo.init. Going from districts back to a level, GetLevelID parses each list with
 * int.Parse, while GetLeveIIDBySencids tests the raw district string.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class G_LevelDistrictInfoControl   {

	private static G_LevelDistrictInfoControl instance;
	
	private List<G_LevelDistrictInfo> levelDistrictInfoList = new List<G_LevelDistrictInfo>();

	
	
	
	
	
		public G_LevelDistrictInfoControl()
	{
		
	}
	
	public static G_LevelDistrictInfoControl getInstance ()
	{
		if (instance == null) {
			instance = new G_LevelDistrictInfoControl();
		}
		
		return instance;
	}
	public void reciveFromServer(Sfs2X.Entities.Data.ISFSArray dt)
	{
		levelDistrictInfoList.Clear ();

		int _index = 0;
		int _scenesInfoSize = dt.GetInt (_index++);
		for(int i=0;i<_scenesInfoSize;i++)
		{
			G_LevelDistrictInfo tempPackHelp = new G_LevelDistrictInfo();
			_index = tempPackHelp.init(dt, _index);
			levelDistrictInfoList.Add(tempPackHelp);
		}
	}


	public List<G_LevelDistrictInfo> getLevelDistrictInfoList()
	{
		return levelDistrictInfoList;
	}


	public G_LevelDistrictInfo getLevelDistrictInfoForID(int levelID)
	{
		G_LevelDistrictInfo levelDistrictInfo = null;
		int _scenesInfoSize = levelDistrictInfoList.Count;
		for(int i=0;i<_scenesInfoSize;i++)
		{
			levelDistrictInfo = levelDistrictInfoList[i];
			if(levelID == levelDistrictInfo.getLevelID ())
			{
				break;
			}
			else
			{
				// Resetting on a miss makes the method return null when no record matches, instead
				// of the last record scanned.
				levelDistrictInfo = null;
			}
		}
		return levelDistrictInfo;
	}


	public ArrayList getDistrictListForLevelID(int levelID)
	{
		ArrayList districtList = null;
		G_LevelDistrictInfo levelDistrictInfo ;
		int _scenesInfoSize = levelDistrictInfoList.Count;
		for(int i=0;i<_scenesInfoSize;i++)
		{
			levelDistrictInfo = levelDistrictInfoList[i];
			if(levelID == levelDistrictInfo.getLevelID ())
			{
				districtList = levelDistrictInfo.getDistrictList();
				break;
			}

		}
		return districtList;
	}

    /// <summary>
    /// 根据区域获取其所在关卡
    /// </summary>
    /// <param name="districtid"></param>
    /// <returns></returns>
    public int GetLevelID(int districtid)
    {
        for (int i = 0; i < levelDistrictInfoList.Count; i++)
        {
            G_LevelDistrictInfo de = levelDistrictInfoList[i];
            ArrayList arry = de.getDistrictList();
            for (int j = 0; j < arry.Count; j++)
            {
                // Each district entry must be numeric text, or int.Parse throws. The first level
                // in list order that lists the district wins, and -1 means no level does.
                int did = int.Parse(arry[j].ToString());
                if (districtid == did)
                {
                    return de.getLevelID();
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// 根据区域列表查询其中关卡ID最大且已开放的关卡
    /// </summary>
    /// <param name="sencids"></param>
    public void GetLeveIIDBySencids(ArrayList sencids, out int levelID, out int districtID)
    {
        levelID = -1;
        districtID = -1;
        for (int i = 0; i < sencids.Count; i++)
        {
            for (int j = 0; j < levelDistrictInfoList.Count; j++)
            {
                G_LevelDistrictInfo de = levelDistrictInfoList[j];
                // This is a substring test on the unparsed district string, so an id of 1 also
                // matches a string holding 12 or 21.
                if (de.GetOriginalDistrict().Contains(sencids[i].ToString()))
                {
                    // Only a higher level ID replaces the current pick, and a level that
                    // checkLevelIsOpen reports as closed is skipped. The result is the highest
                    // open level across all the given districts, together with the district that
                    // led to it, or -1 for both.
                    if ( de.getLevelID()>levelID )
                    {
                        //判断是否开放，没开放继续循环
                        if (!Z_Player_Manager.getInstants().getLevelStateData().checkLevelIsOpen(de.getLevelID()))
                        {
                            continue; 
                        }
                        levelID = de.getLevelID();
                        // The district is unboxed with a cast, so each element of sencids must be
                        // a boxed int here, even though the match above used ToString.
                        districtID = (int)sencids[i];
                    }
                    
                }
            }
        }
    }
}

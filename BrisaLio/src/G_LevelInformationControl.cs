/*
 * Keeps the level records from the server in a shared list and looks levels up by ID.
 * reciveFromServer replaces the list's contents from a count-prefixed ISFSArray, parsing each
 * record with G_LevelInformation.init.
 */
using UnityEngine;
using System.Collections;

public class G_LevelInformationControl   {
	 private ArrayList levelInformationList =new ArrayList ();
	public G_LevelInformationControl()
	{
		
	}

    private static G_LevelInformationControl instance =null;
    public static G_LevelInformationControl getInstance()
    {
        if(instance==null)
        {
            instance = new G_LevelInformationControl();
        }
        return instance;
    }

    public void reciveFromServer(Sfs2X.Entities.Data.ISFSArray dt)
    {
        levelInformationList.Clear();
        int _index =0;
        int _listSize=dt.GetInt(_index++);
        for (int i = 0; i < _listSize; i++)
        {
            G_LevelInformation tempPackHelp = new G_LevelInformation();
            _index = tempPackHelp.init(dt, _index);

            levelInformationList.Add(tempPackHelp);
        }
    }

    public ArrayList getLevelInformationList()
    {
        return levelInformationList;
    }

	public int getStartDistrictIDForLevelID(int levelID)
	{
		// Returns 0 when no level matches, which callers cannot tell apart from a level whose
		// start district is 0.
		int starID = 0;
		int _listSize=levelInformationList.Count;
		for(int j=0;j<_listSize;j++)
		{
			G_LevelInformation pc = levelInformationList[j] as G_LevelInformation ;
			if(levelID==pc.getLevelID())
			{
				starID = pc.getStartDistrictID();
				break;
			}

		}
		return starID;
	}
    public G_LevelInformation getLevelInformationForID(int levelID)
    {
        G_LevelInformation pc = null;
        int _listSize=levelInformationList.Count;
        for(int j=0;j<_listSize;j++)
        {
            pc = levelInformationList[j] as G_LevelInformation ;
            if(levelID==pc.getLevelID())
            {
                break;
            }
            else
            {
                // Cleared on a miss so that the method returns null, not the last record scanned,
                // when the ID is absent.
                pc = null;
            }
        }
        return pc;

    }
}

/*
 * Holds one level's static data from the server: its ID, its start district, and text fields for
 * map icon position, type, monsters, bosses, special equipment and items, important missions,
 * resource path, preceding levels, name, description, suggested level and power, and map matrix.
 * init reads them in a fixed order from a shared ISFSArray and returns the next index, which lets
 * G_LevelInformationControl read many levels from one array. Several text fields have two getters:
 * one returns the raw string, and the other returns an ArrayList split by
 * Z_Tools.createStringListFromString.
 */
using UnityEngine;
using System.Collections;

public class G_LevelInformation  {
	/// <summary>
	/// Only levelID and startDistrictID are ints; every other field keeps the server's text as it
	/// arrived.
	/// </summary>
	private int levelID;
	private string levelIconLocationInMap;
	private string levelType;
	private string levelMonsterID;
	private string levelBossID;
	private string levelSpecialEquipID;
	private string levelSpecialItemID;
	private string levelImportantMissionID;
	private int startDistrictID;
	private string resourcePath;
	private string linkBeforeLevelID;

    private string levelNameResource;
    private string levelDescription;
    private string suggestLevel;
    private string suggestPower;

    private string mapMatrix;



    public G_LevelInformation()
	{
		
	}

    public string getMapMatrix()
    {
        return mapMatrix;
    }

    public void setMapMatrix(string mapMatrix)
    {
        this.mapMatrix = mapMatrix;
    }

    public string getSuggestPower()
    {
        return suggestPower;
    }

    public void setSuggestPower(string suggestPower)
    {
        this.suggestPower = suggestPower;
    }

    public string getLevelNameResource()
    {
        return levelNameResource;
    }

    public void setLevelNameResource(string levelNameResource)
    {
        this.levelNameResource = levelNameResource;
    }


    public string getLevelDescription()
    {
        return levelDescription;
    }

    public void setLevelDescription(string levelDescription)
    {
        this.levelDescription = levelDescription;
    }


    public int getLevelID()
    {
        return levelID;
    }

    public void setLevelID(int levelID)
    {
        this.levelID = levelID;
    }

    /// <summary>
    /// The list getters split the stored text on every call, and editing a returned list leaves the
    /// stored string unchanged.
    /// </summary>
    public ArrayList getLevelIconLocationInMap()
    {
        return Z_Tools.createStringListFromString(levelIconLocationInMap);
    }
    public string getLevelIconLocationInMapStr()
    {
        return levelIconLocationInMap;
    }

    public void setLevelIconLocationInMap(string levelIconLocationInMap)
    {
        this.levelIconLocationInMap = levelIconLocationInMap;
    }

    public string getLevelType()
    {
        return levelType;
    }

    public void setLevelType(string levelType)
    {
        this.levelType = levelType;
    }

    public ArrayList getLevelMonsterID()
    {
        return Z_Tools.createStringListFromString(levelMonsterID);
    }

    public string getLevelMonsterIDStr()
    {
        return levelMonsterID;
    }

    public void setLevelMonsterID(string levelMonsterID)
    {
        this.levelMonsterID = levelMonsterID;
    }

    public ArrayList getLevelBossID()
    {
        return Z_Tools.createStringListFromString(levelBossID);
    }
    public string getLevelBossIDStr()
    {
        return levelBossID;
    }

    public void setLevelBossID(string levelBossID)
    {
        this.levelBossID = levelBossID;
    }

    public ArrayList getLevelSpecialEquipID()
    {
        return Z_Tools.createStringListFromString(levelSpecialEquipID);
    }
    public string getLevelSpecialEquipIDStr()
    {
        return levelSpecialEquipID;
    }

    public void setLevelSpecialEquipID(string levelSpecialEquipID)
    {
        this.levelSpecialEquipID = levelSpecialEquipID;
    }

    public ArrayList getLevelSpecialItemID()
    {
        return Z_Tools.createStringListFromString(levelSpecialItemID);
    }
    public string getLevelSpecialItemIDStr()
    {
        return levelSpecialItemID;
    }
    public void setLevelSpecialItemID(string levelSpecialItemID)
    {
        this.levelSpecialItemID = levelSpecialItemID;
    }

    public ArrayList getLevelImportantMissionID()
    {
        return Z_Tools.createStringListFromString(levelImportantMissionID);
    }
    public string getLevelImportantMissionIDStr()
    {
        return levelImportantMissionID;
    }

    public void setLevelImportantMissionID(string levelImportantMissionID)
    {
        this.levelImportantMissionID = levelImportantMissionID;
    }

    public int getStartDistrictID()
    {
        return startDistrictID;
    }

    public void setStartDistrictID(int startDistrictID)
    {
        this.startDistrictID = startDistrictID;
    }

    public string getResourcePathStr()
    {
        return resourcePath;
    }

    public void setResourcePath(string resourcePath)
    {
        this.resourcePath = resourcePath;
    }


    public string getLinkBeforeLevelIDStr()
    {
        return linkBeforeLevelID;
    }
    public ArrayList getLinkBeforeLevelID()
    {
        return Z_Tools.createStringListFromString(linkBeforeLevelID);
    }
    

    public void setLinkBeforeLevelID(string linkBeforeLevelID)
    {
        this.linkBeforeLevelID = linkBeforeLevelID;
    }
   

    public string getSuggestLevel()
    {
        return suggestLevel;
    }

    public void setSuggestLevel(string suggestLevel)
    {
        this.suggestLevel = suggestLevel;
    }

    
    /// <summary>
    /// Reads sixteen consecutive values from index and returns the index after them: an int for the
    /// level ID, seven UTF strings, an int for the start district, then seven more UTF strings
    /// ending with the map matrix. With a record starting at 1, the start district is read at 9 and
    /// the call returns 17. The order and types must match the server layout, since each field is
    /// taken only by position.
    /// </summary>
    public int init(Sfs2X.Entities.Data.ISFSArray sfsa,int index)
	{
		setLevelID (sfsa.GetInt (index++));
		setLevelIconLocationInMap (sfsa.GetUtfString (index++));
		setLevelType (sfsa.GetUtfString (index++));
		setLevelMonsterID (sfsa.GetUtfString (index++));
		setLevelBossID (sfsa.GetUtfString (index++));
		setLevelSpecialEquipID (sfsa.GetUtfString (index++));
		setLevelSpecialItemID (sfsa.GetUtfString (index++));
		setLevelImportantMissionID (sfsa.GetUtfString (index++));
		setStartDistrictID (sfsa.GetInt (index++));
        setResourcePath(sfsa.GetUtfString(index++));
        setLinkBeforeLevelID(sfsa.GetUtfString(index++));

        setLevelNameResource(sfsa.GetUtfString(index++));
        setLevelDescription(sfsa.GetUtfString(index++));
        setSuggestLevel(sfsa.GetUtfString(index++));
        setSuggestPower(sfsa.GetUtfString(index++));

        setMapMatrix(sfsa.GetUtfString(index++));


        return index;
	}
}

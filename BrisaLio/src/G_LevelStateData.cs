/*
 * Holds one level's progress for the player: state, current difficulty, and two four-slot arrays
 * for evaluations and finish times. GetData reads the record from a nested ISFSArray stored at a
 * single slot of the outer array. Storing evaluations can also trigger asset loading for one
 * particular level.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class G_LevelStateData
{
    private int levelID;
    private int levelState;
    private int levelcurrentDifficulty;
    private int[] levelEvaluate;
    private int[] levelFinishTime;
    
    public G_LevelStateData()
    {
        // Both arrays start as four zeros, so the getters never return null before data arrives.
        this.levelEvaluate = new int[4] { 0, 0, 0, 0 };
        this.levelFinishTime = new int[4] { 0, 0, 0, 0 };
    }

    public int getLevelID()
    {
        return this.levelID;
    }
    public void setLevelID(int levelID)
    {
        this.levelID = levelID;
    }
    public int getLevelState()
    {
        return this.levelState;
    }
    public void setLevelState(int levelState)
    {
        this.levelState = levelState;
    }
    public int getLevelCurrentDifficulty()
    {
        return this.levelcurrentDifficulty;
    }
    public void setLevelCurrentDifficulty(int levelMaxDifficulty)
    {
        this.levelcurrentDifficulty = levelMaxDifficulty;
    }
    public int[] getLevelEvaluate()
    {
        return this.levelEvaluate;
    }
    public void setLevelEvaluate(int[] levelEvaluate)
    {
        // Stores the given array reference itself. The check below reads levelID and levelState,
        // so those must be set first; GetData and updateData both do this. In a city level it
        // opens the download UI; otherwise it flags assets to be loaded.
        this.levelEvaluate = levelEvaluate;
        if (levelID == 2010701 && levelState == 5)
        {
            if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY)
            {
                G_AssetManager.getInstance().showDownLoadUI();
            }
            else
            {
                G_GameDataCentre.SetNeedLoadAsset(true);
            }
        }
    }
    public int[] getLevelFinishTime()
    {
        return levelFinishTime;
    }

    public void setLevelFinishTime(int[] levelFinishTime)
    {
        this.levelFinishTime = levelFinishTime;
    }

    public int GetData(ISFSArray sfsa1, int index1)
    {
        // Only one outer slot is consumed, so the return value is index1 + 1; for example, index1
        // = 3 reads the record at slot 3 and returns 4. Inside the nested array, the five fields
        // are read from slot 0 onward.
        ISFSArray sfsa2 = sfsa1.GetSFSArray(index1++);
        int index = 0;
        this.setLevelID(sfsa2.GetInt(index++));
        this.setLevelState(sfsa2.GetInt(index++));
        this.setLevelCurrentDifficulty(sfsa2.GetInt(index++));
        this.setLevelEvaluate(sfsa2.GetIntArray(index++));
        this.setLevelFinishTime(sfsa2.GetIntArray(index++));
        return index1;
    }
}

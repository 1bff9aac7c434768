/*
 * Singleton list of LevelScore records loaded from the server. The array holds a count at position
 * 0, followed by that many records packed back to back. Lookup by ID is a linear scan.
 */
using Sfs2X.Entities.Data;
using UnityEngine;
using System.Collections;

public class LevelScoreControl
{
    private static LevelScoreControl instance = null;

    private ArrayList data_list = new ArrayList();

    public LevelScoreControl()
    {

    }

    public static LevelScoreControl getInstance()
    {
        if (instance == null)
        {
            instance = new LevelScoreControl();
        }

        return instance;
    }

    public void reciveFromServer(ISFSArray dt)
    {
        int idx = 0;

        int length = dt.GetInt(idx++);

        // Each load replaces all earlier records.
        data_list.Clear();

        LevelScore vipReward = null;
        for (int i = 0; i < length; i++)
        {
            vipReward = new LevelScore();
            idx = vipReward.init(dt, idx);

            data_list.Add(vipReward);
        }
    }

    /// <summary>
    /// Returns the first record with a matching ID, or null when none matches, because levelScore
    /// is reset after each miss.
    /// </summary>
    public LevelScore getLevelScoreByID(int levelID)
    {
        LevelScore levelScore = null;

        int length = this.data_list.Count;
        for (int i = 0; i < length; i++)
        {
            levelScore = this.data_list[i] as LevelScore;
            if (levelID == levelScore.getID())
            {
                break;
            }

            levelScore = null;
        }

        return levelScore;
    }
}

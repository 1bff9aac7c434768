/*
 * Lazily creates one persistent statistics manager that is kept across scene loads and holds a
 * list of G_Statistics. On each frame with a non-empty list, finished entries are removed first
 * and the rest are refreshed. addStatistics appends without checking IDs, so getStatisticsForID
 * returns the first match, or null.
 */
using System.Collections;
using UnityEngine;

public class G_StatisticsControl : MonoBehaviour
{
    private static G_StatisticsControl instance;

    private ArrayList statisticsList = new ArrayList();


    public static G_StatisticsControl getInstance()
    {
        if (null == instance)
        {
            GameObject gameObj = new GameObject("statisticsControl");
            instance = gameObj.AddComponent<G_StatisticsControl>();
            DontDestroyOnLoad(gameObj);
        }

        return instance;
    }


    private void Update()
    {
        if (statisticsList.Count == 0)
        {
            return;
        }


        // Pruning runs before refresh, so an entry that finishes during this frame's refresh is
        // removed on the next frame.
        cleanStatistics();

        int i;
        int count;
        G_Statistics statistics;

        count = statisticsList.Count;
        for (i = 0; i < count; i++)
        {
            statistics = statisticsList[i] as G_Statistics;

            statistics.refresh();
        }
    }


    public void addStatistics(int statisticsID, int dataTypeID, int maxCount, bool visible)
    {
        G_Statistics statistics = new G_Statistics(statisticsID, dataTypeID, maxCount, visible);
        statisticsList.Add(statistics);
    }


    public G_Statistics getStatisticsForID(int statisticsID)
    {
        G_Statistics statistics = null;

        int i;
        int count;

        count = statisticsList.Count;
        for (i = 0; i < count; i++)
        {
            statistics = statisticsList[i] as G_Statistics;
            if (statisticsID == statistics.statisticsID)
            {
                break;
            }

            // Cleared so that a search with no match returns null instead of the last entry.
            statistics = null;
        }

        return statistics;
    }


    public void cleanStatistics()
    {
        int i;
        int count;
        G_Statistics statistics;

        count = statisticsList.Count;
        // Walking backwards keeps RemoveAt from shifting entries not yet visited.
        for (i = (count - 1); i >= 0; i--)
        {
            statistics = statisticsList[i] as G_Statistics;
            if (statistics.isFinish)
            {
                statisticsList.RemoveAt(i);
            }
        }
    }


    /**
     * 切换场景时清除所有统计
     **/
    public void clearAll()
    {
        statisticsList.Clear();
    }
}

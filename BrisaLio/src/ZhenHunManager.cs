/*
 * Lazily created holder for a uid and a list of per-level entries. getData replaces the entries
 * from an SFSArray, and the other two methods read or adjust a level's fight count.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class ZhenHunManager
{
	public ZhenHunManager ()
	{
	}
    private static ZhenHunManager instance = null;
    public static ZhenHunManager getInstance()
    {
        if (instance == null)
        {
            instance = new ZhenHunManager();
        }
        return instance;
    }

    private string uid;

    private List<ZhenHunEntrys> entryList = new List<ZhenHunEntrys>();

    public string getUid()
    {
        return uid;
    }

    public void setUid(string uid)
    {
        this.uid = uid;
    }

    public List<ZhenHunEntrys> getEntryList()
    {
        return entryList;
    }

    public void setEntryList(List<ZhenHunEntrys> entryList)
    {
        this.entryList = entryList;
    }
    /// <summary>
    /// Reads an entry count, then three ints per entry; a count of 2 at index 0 returns 7. The list
    /// is cleared before reading.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        int _entry_count = sfsa.GetInt(index++);
        entryList.Clear();
        for (int i = 0; i < _entry_count; i++)
        {
            ZhenHunEntrys entry = new ZhenHunEntrys();
            index = entry.getData(sfsa, index);
            entryList.Add(entry);
        }
        return index;
    }

    /// <summary>
    /// Returns the fight count of the first entry with this level ID, or 0 when no entry matches.
    /// </summary>
    public int getEnterCountByLevelID(int levelID)
    {
        int count = 0;
        for (int i = 0, max = entryList.Count; i < max; i++)
        {
            ZhenHunEntrys entry = entryList[i];
            if (levelID == entry.getLevelId())
            {
                count = entry.getHasFightTimes();
                break;
            }
        }
        return count;
    }

    /// <summary>
    /// Adds addValue to the first matching entry's fight count and clamps it at 0, so 1 plus -3
    /// gives 0. If no entry matches, nothing is added.
    /// </summary>
    public void updateEnterCountByLevelID(int levelID, int addValue)
    {
        for (int i = 0, max = entryList.Count; i < max; i++)
        {
            ZhenHunEntrys entry = entryList[i];
            if (levelID == entry.getLevelId())
            {
                int newCount = entry.getHasFightTimes() + addValue;
                if (newCount < 0)
                {
                    newCount = 0;
                }
                entry.setHasFightTimes(newCount);
                break;
            }
        }
    }
}

/*
 * Shared holder for the world boss list, created on first access to Instance. getData refills the
 * list from an SFSArray and then notifies onWorldBossDataChange.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class WorldBossInfoManager
{
    private static WorldBossInfoManager instance;

    public WorldBossInfoManager() { }

    public static WorldBossInfoManager Instance
    {
        get {
            if (instance == null)
            {
                instance = new WorldBossInfoManager();
            }

            return instance;
        }
    }

    private List<WorldBossInfo> worldInfoList = new List<WorldBossInfo>();
    public Action onWorldBossDataChange;

 
    public List<WorldBossInfo> getWorldInfoList()
    {
        return worldInfoList;
    }

  

    public void setWorldInfoList(List<WorldBossInfo> worldInfoList)
    {
        // Replaces the list reference, so a later getData clears and refills the list passed in
        // here.
        this.worldInfoList = worldInfoList;
    }

    /// <summary>
    /// Reads a count at startIndex, then that many twelve-slot records, and returns the index after
    /// the last one. A count of 2 at index 0 returns 25. The old entries are cleared first, even
    /// when the count is 0.
    /// </summary>
    public int getData(ISFSArray sfsa, int startIndex)
    {
        worldInfoList.Clear();
        int infosCount = sfsa.GetInt(startIndex++);
        for (int i = 0; i < infosCount;i++ )
        {
            WorldBossInfo info = new WorldBossInfo();
            startIndex = info.getData(sfsa, startIndex);
            worldInfoList.Add(info);
        }
        if (onWorldBossDataChange != null)
        {
            onWorldBossDataChange.Invoke();
        }
        return startIndex;
    }
}

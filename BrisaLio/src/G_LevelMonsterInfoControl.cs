/*
 * Keeps the monster-placement records for all levels in one lazily created shared instance and
 * answers lookups over them. reciveFromServer replaces the whole list from a count-prefixed
 * ISFSArray, handing the running index to each G_LevelMonsterInfo.init. The lookups scan the list
 * in order and return the first match, either by level, district and difficulty or by a monster ID
 * found in a record's common or elite lists. They return null or -1 when nothing matches.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;

public class G_LevelMonsterInfoControl
{
    /// <summary>
    /// Created on the first getInstance call. The constructor is public, so other instances can
    /// still be made apart from this shared one.
    /// </summary>
    public static G_LevelMonsterInfoControl instance = null;
    public static G_LevelMonsterInfoControl getInstance()
    {
        if (instance == null)
        {
            instance = new G_LevelMonsterInfoControl();
        }
        return instance;
    }

    private ArrayList levelMonsterInfoList = new ArrayList();

    public G_LevelMonsterInfoControl()
    {
    }

    public void reciveFromServer(ISFSArray dt)
    {
        // The list is cleared before reading, so a count of zero leaves it empty. Slot 0 holds the
        // count, and the records follow directly after it.
        this.levelMonsterInfoList.Clear();
        int index = 0;
        int lenght = dt.GetInt(index++);
        for (int i = 0; i < lenght; i++)
        {
            G_LevelMonsterInfo lmi = new G_LevelMonsterInfo();
            index = lmi.init(dt, index);
            this.levelMonsterInfoList.Add(lmi);
        }
    }

    public ArrayList getLevelMonsterInfoList()
    {
        return this.levelMonsterInfoList;
    }
    public G_LevelMonsterInfo getLevelMonsterInfoForID(int levelID, int districtID, int difficulty)
    {
        // All three keys must match. The loop resets lmi to null on each miss, so an empty list or
        // no match returns null.
        G_LevelMonsterInfo lmi = null;
        int size = this.levelMonsterInfoList.Count;
        for (int i = 0; i < size; i++)
        {
            lmi = this.levelMonsterInfoList[i] as G_LevelMonsterInfo;
            if (levelID == lmi.getLevelID() && districtID == lmi.getDistrictID() && difficulty == lmi.getLevelDifficulty())
            {
                break;
            }
            else
            {
                lmi = null;
            }
        }
        return lmi;
    }
    public void Getlevidanddisid(int monsterid, out int levelID, out int districtID)
    {
        // Both outputs stay -1 unless some record lists the monster. Within each record, common
        // IDs are searched before elite IDs, and the first hit ends the whole search.
        levelID = -1;
        districtID = -1;
        G_LevelMonsterInfo lmi = null;
        int size = this.levelMonsterInfoList.Count;
        for (int i = 0; i < size; i++)
        {
            lmi = this.levelMonsterInfoList[i] as G_LevelMonsterInfo;


            ArrayList commonids = lmi.getCommonMonsterID();
            for (int j = 0; j < commonids.Count; j++)
            {
                if ((int)commonids[j] == monsterid)
                {
                    levelID = lmi.getLevelID();
                    districtID = lmi.getDistrictID();
                    return;

                }
            }
            ArrayList elitids = lmi.getEliteMonsterID();
            for (int j = 0; j < elitids.Count; j++)
            {
                if ((int)elitids[j] == monsterid)
                {
                    levelID = lmi.getLevelID();
                    districtID = lmi.getDistrictID();
                    return;

                }
            }

        }

    }
    public void Getdistricbymonstandlevel(int monsterid, int levelID, out int districtID)
    {
        // Works like Getlevidanddisid, but only records with the given level ID count; districtID
        // stays -1 otherwise.
        districtID = -1;
        G_LevelMonsterInfo lmi = null;
        int size = this.levelMonsterInfoList.Count;
        for (int i = 0; i < size; i++)
        {
            lmi = this.levelMonsterInfoList[i] as G_LevelMonsterInfo;


            ArrayList commonids = lmi.getCommonMonsterID();
            for (int j = 0; j < commonids.Count; j++)
            {
                if ((int)commonids[j] == monsterid && levelID == lmi.getLevelID())
                {
                    districtID = lmi.getDistrictID();
                    return;

                }
            }
            ArrayList elitids = lmi.getEliteMonsterID();
            for (int j = 0; j < elitids.Count; j++)
            {
                if ((int)elitids[j] == monsterid && levelID == lmi.getLevelID())
                {
                    districtID = lmi.getDistrictID();
                    return;

                }
            }

        }

    }
}

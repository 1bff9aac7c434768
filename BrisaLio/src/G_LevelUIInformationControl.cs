/*
 * Provides a shared, lazily created store of portal UI records that maps between portals and the
 * levels they lead to. reciveFromServer rebuilds the list from a count-prefixed ISFSArray, and the
 * lookups scan it in order. Level-to-portal lookups combine each record's level list with
 * G_PortalBaseInfoControl, which supplies the level a portal stands in, so a portal inside the
 * current level is preferred.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;

public class G_LevelUIInformationControl
{
    private static G_LevelUIInformationControl instance = null;
    public static G_LevelUIInformationControl getInstance()
    {
        if (instance == null)
        {
            instance = new G_LevelUIInformationControl();
        }
        return instance;
    }
    private ArrayList levelUIInformationList = new ArrayList();

    public G_LevelUIInformationControl()
    {
    }

    public void reciveFromServer(ISFSArray dt)
    {
        // Slot 0 holds the record count, and each G_LevelUIInformation.init returns the index for
        // the next record.
        int index = 0;
        int lenght = dt.GetInt(index++);
        this.levelUIInformationList.Clear();
        for (int i = 0; i < lenght; i++)
        {
            G_LevelUIInformation lui = new G_LevelUIInformation();
            index = lui.init(dt, index);
            this.levelUIInformationList.Add(lui);
        }
    }

    public ArrayList getLevelUIInformationList()
    {
        return this.levelUIInformationList;
    }

    /// <summary>
    /// 获取一个传送门ID对应的关卡列表
    /// </summary>
    /// <param name="portalID"></param>
    /// <returns></returns>
    public ArrayList getLevelListForPortalID(int portalID)
    {
        // Returns the first matching portal's parsed level list, or null if no portal has this ID.
        int size = this.levelUIInformationList.Count;
        for (int i = 0; i < size; i++)
        {
            G_LevelUIInformation lui = this.levelUIInformationList[i] as G_LevelUIInformation;
            if (portalID == lui.getPortalID())
            {
                return lui.getLevelID();
            }
        }
        return null;
    }

    /// <summary>
    /// 获取一个关卡ID对应的传送门ID
    /// </summary>
    /// <param name="levelID"></param>
    /// <returns></returns>
    public int getPortalIDForLevelID(int levelID, int currentLevelID, int currentPortalID)
    {
        // The listed level IDs map straight to a fixed portal. Otherwise, among portals whose raw
        // level string contains the ID as text, the search stops at the one equal to
        // currentPortalID or one whose base info places it in currentLevelID. Returns 0 when
        // nothing matches.
        int portalID = 0;
        //暂时写死
        if (levelID == 2800000 || levelID == 2800000
            || levelID == 2800000)
        {
            portalID = 10020105;
        }
        else
        {
            for (int i = 0; i < this.levelUIInformationList.Count; i++)
            {
                G_LevelUIInformation lui = this.levelUIInformationList[i] as G_LevelUIInformation;
                string levelIDStr = lui.getLevelIDStr();

                if (levelIDStr.Contains(levelID.ToString()))
                {
                    int tempPortalID = lui.getPortalID();
                    if (tempPortalID == currentPortalID)
                    {
                        portalID = tempPortalID;
                        break;
                    }
                    G_PortalBaseInfo pbi = G_PortalBaseInfoControl.getInstance().getPortalBaseInfoForID(lui.getPortalID());

                    if (pbi == null)
                    {
                        // Portals without base info are skipped after the currentPortalID check,
                        // so they never count toward the highest ID.
                        continue;
                    }
                    if (currentLevelID == pbi.getLevelID())
                    {
                        portalID = lui.getPortalID();
                        break;
                    }//工会副本，一个传送门对多个关卡
                    // With no stopping match, the highest matching portal ID wins; for example,
                    // matches 5 and 9 give 9.
                    if (tempPortalID > portalID)
                    {
                        portalID = tempPortalID;
                    }
                }
            }
        }
        return portalID;
    }

    public int getPortalIDForLevelID(int currentLevelID, int levelID)
    {
        // Returns the first portal whose parsed level list contains the ID's text and whose base
        // info places it in currentLevelID, else 0. ArrayList.Contains compares whole elements,
        // unlike the substring test in the three-argument overload.
        int portalID = 0;

        for (int i = 0; i < this.levelUIInformationList.Count; i++)
        {
            G_LevelUIInformation lui = this.levelUIInformationList[i] as G_LevelUIInformation;

            if (lui.getLevelID().Contains(levelID.ToString()))
            {
                G_PortalBaseInfo pbi = G_PortalBaseInfoControl.getInstance().getPortalBaseInfoForID(lui.getPortalID());
                if (currentLevelID == pbi.getLevelID())
                {
                    portalID = lui.getPortalID();
                    break;
                }
            }
        }
        return portalID;
    }
    public G_LevelUIInformation getLevelUIInformationForID(int portalID)
    {
        // lui is reset to null on each miss, so null is returned when no record has this portal
        // ID.
        G_LevelUIInformation lui = null;
        int size = this.levelUIInformationList.Count;
        for (int i = 0; i < size; i++)
        {
            lui = this.levelUIInformationList[i] as G_LevelUIInformation;
            if (portalID == lui.getPortalID())
            {
                break;
            }
            else
            {
                lui = null;
            }
        }
        return lui;
    }

    public ArrayList getNextCityLevels(int portalID)
    {
        // Finds the portal with the smallest ID above portalID and returns its parsed level list.
        // For example, portals 10, 20 and 30 with portalID 15 give the list of portal 20. Returns
        // null when no larger portal exists.
        ArrayList levels = null;
        int tempPortalID = int.MaxValue;
        for (int i = 0; i < this.levelUIInformationList.Count; i++)
        {
            G_LevelUIInformation lui = this.levelUIInformationList[i] as G_LevelUIInformation;
            if (lui.getPortalID() > portalID && lui.getPortalID() < tempPortalID)
            {
                tempPortalID = lui.getPortalID();
                levels = lui.getLevelID();
            }
        }
        return levels;
    }
}

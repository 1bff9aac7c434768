/*
 * Keeps the single shared list of portal records received from the server and answers lookups on
 * it. `reciveFromServer` expects a record count at position 0 followed by that many records packed
 * back to back. The lookup methods scan the list in order.
 */
using System.Collections;
using Sfs2X.Entities.Data;

public class G_PortalBaseInfoControl
{
    private static G_PortalBaseInfoControl instance = null;

    private ArrayList portalBaseInfoList = new ArrayList();
    
	public G_PortalBaseInfoControl ()
	{

	}
	
	public static G_PortalBaseInfoControl getInstance()
	{
		if (instance == null)
		{
			instance = new G_PortalBaseInfoControl();
		}
		
		return instance;
	}

    /// <summary>
    /// Clears the list first, so each server message replaces the previous data rather than adding
    /// to it.
    /// </summary>
    public void reciveFromServer(ISFSArray dt)
    {
        portalBaseInfoList.Clear();

        int index = 0;

        int length = dt.GetInt(index++);

        for (int i = 0; i < length; i++)
        {
            G_PortalBaseInfo portalInfo = new G_PortalBaseInfo();

            // Each record advances index by its own field count, which keeps the next record
            // aligned.
            index = portalInfo.init(dt, index);

            portalBaseInfoList.Add(portalInfo);
        }
    }
	
	public ArrayList getPortalBaseInfoList()
	{
		return portalBaseInfoList;
	}
	
	/// <summary>
	/// Linear search that returns the first record whose ID matches, or null if none does.
	/// </summary>
	public G_PortalBaseInfo getPortalBaseInfoForID(int portalID)
	{
		G_PortalBaseInfo portalBaseInfo = null;
		
		int length = this.portalBaseInfoList.Count;
		for (int i = 0; i < length; i++)
		{
			portalBaseInfo = this.portalBaseInfoList[i] as G_PortalBaseInfo;
			if (portalID == portalBaseInfo.getID())
			{
				break;
			}
			
			// Resetting on each miss makes the method return null when the loop ends without a
			// match.
			portalBaseInfo = null;
		}
		
		return portalBaseInfo;
	}

    /// <summary>
    /// Always returns a new list, which is empty when no portal has both the given level ID and
    /// district ID.
    /// </summary>
    public ArrayList getPortalBaseInfoForID(int levelID, int districtID)
    {
        ArrayList infoList = new ArrayList();
       
        G_PortalBaseInfo portalBaseInfo = null;

        int length = this.portalBaseInfoList.Count;
        for (int i = 0; i < length; i++)
        {
            portalBaseInfo = this.portalBaseInfoList[i] as G_PortalBaseInfo;
            if (levelID == portalBaseInfo.getLevelID() && districtID == portalBaseInfo.getDistrictID())
            {
                infoList.Add(portalBaseInfo);
            }
        }

        return infoList;
    }

    public ArrayList getPortalListForCurrent()
    {
        // Uses the current level and district held in G_GameDataCentre as the filter.
        return getPortalBaseInfoForID(G_GameDataCentre.currentLevelID, G_GameDataCentre.currentDistrictID);
    }
}

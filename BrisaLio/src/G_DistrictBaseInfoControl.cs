/*
 * Keeps the district records from the server in one shared list and answers lookups over it.
 * reciveFromServer replaces the list's contents from a count-prefixed ISFSArray, parsing each
 * record with G_DistrictBaseInfo.init. The other methods only read the list, so they find nothing
 * until a push has arrived. The event queries link districts and events in both directions by
 * parsing each record's four event strings with Z_Tools.SplitStringToIntArray.
 */
using System.Collections;
using UnityEngine;

public class G_DistrictBaseInfoControl
{

	private static G_DistrictBaseInfoControl instance;
	private ArrayList districtBaseInfoList = new ArrayList ();





	public G_DistrictBaseInfoControl ()
	{
		
	}

	/// <summary>
	/// The instance is created on the first call, and every caller shares it and therefore the one
	/// list.
	/// </summary>
	public static G_DistrictBaseInfoControl getInstance ()
	{
		if (instance == null) {
			instance = new G_DistrictBaseInfoControl ();
		}

		return instance;
	}
	public void reciveFromServer(Sfs2X.Entities.Data.ISFSArray dt)
	{
		int _index = 0;
		
		// The array begins with the record count, followed by the records back to back. The list
		// is cleared after the count is read, so if a record fails to parse, the list keeps the
		// records before it.
		int _scenesInfoSize = dt.GetInt (_index++);
		districtBaseInfoList.Clear ();
		for(int i=0;i<_scenesInfoSize;i++)
		{
			G_DistrictBaseInfo tempPackHelp = new G_DistrictBaseInfo();
			_index = tempPackHelp.init(dt, _index);
			districtBaseInfoList.Add(tempPackHelp);
		}
	}


	/// <summary>
	/// Returns the live list rather than a snapshot, so a holder sees the contents of the next
	/// push, and changes made through it affect every lookup here.
	/// </summary>
	public ArrayList getDistrictBaseInfoList()
	{
		return districtBaseInfoList;
	}

    /// <summary>
    /// Returns the first match in list order, or null when no record has the id.
    /// </summary>
    public G_DistrictBaseInfo getDistrictBaseInfoForID(int id)
    {
        G_DistrictBaseInfo districtBaseInfo = null;

        foreach (G_DistrictBaseInfo tempInfo in districtBaseInfoList)
        {
            if (id == tempInfo.getID())
            {
                districtBaseInfo = tempInfo;
                break;
            }
        }

        return districtBaseInfo;
    }
    /// <summary>
    /// 获取指定区域包含的所有事件ID
    /// </summary>
    /// <param name="secids"></param>
    /// <returns></returns>
    public ArrayList GetDistidsBylist(ArrayList secids)
    {
        ArrayList distids = new ArrayList();
        for (int i = 0; i < secids.Count;i++ )
        {
            for (int j = 0; j < districtBaseInfoList.Count; j++)
            {
                G_DistrictBaseInfo de = districtBaseInfoList[j] as G_DistrictBaseInfo;
                // Each requested id goes through int.Parse on its ToString, so entries may be ints
                // or numeric strings; anything else throws FormatException. Every record with a
                // matching ID contributes, not only the first.
                if (de.getID() == int.Parse(secids[i].ToString()))
                {
                    int[] rets = Z_Tools.SplitStringToIntArray(de.getEventID());
                    for (int m = 0; m < rets.Length;m++ )
                    {
                        // A zero from the split is skipped, so an event list of "0" adds nothing.
                        // Duplicates across lists or ids are kept, in request order and then list
                        // order.
                        if (rets[m] != 0)
                        {
                            distids.Add(rets[m]);
                        }
                    }
                    rets = Z_Tools.SplitStringToIntArray(de.getEventID2());
                    for (int m = 0; m < rets.Length; m++)
                    {
                        if (rets[m] != 0)
                        {
                            distids.Add(rets[m]);
                        }

                    }
                    rets = Z_Tools.SplitStringToIntArray(de.getEventID3());
                    for (int m = 0; m < rets.Length; m++)
                    {
                        if (rets[m] != 0)
                        {
                            distids.Add(rets[m]);
                        }

                    }
                    rets = Z_Tools.SplitStringToIntArray(de.getEventID4());
                    for (int m = 0; m < rets.Length; m++)
                    {
                        if (rets[m] != 0)
                        {
                            distids.Add(rets[m]);
                        }

                    }
                }
            }
        }

        return distids;
    }
    /// <summary>
    /// 通过incidents查找出所有incident对应的secid
    /// </summary>
    /// <param name="incidents"></param>
    /// <returns></returns>
    public ArrayList GetSecidsByIncidetns(ArrayList incidents)
    {
        ArrayList secids = new ArrayList();
        for (int i = 0; i < incidents.Count; i++)
        {
            for (int j = 0; j < districtBaseInfoList.Count; j++)
            {
                G_DistrictBaseInfo de = districtBaseInfoList[j] as G_DistrictBaseInfo;
                // A district is added once for each incident it matches, so two incidents in the
                // same district add its ID twice.
                if (HasEventID(de.getEventID(), incidents[i].ToString()) || HasEventID(de.getEventID2(), incidents[i].ToString()) ||
                    HasEventID(de.getEventID3(), incidents[i].ToString()) || HasEventID(de.getEventID4(), incidents[i].ToString()))
                {
                    secids.Add(de.getID());
                }
            }
        }
        return secids;
    }

    /// <summary>
    /// Compares the decimal text of each parsed int with id, so an id written as "07" does not
    /// match 7.
    /// </summary>
    private static bool HasEventID(string eventIDs, string id)
    {
        foreach (int e in Z_Tools.SplitStringToIntArray(eventIDs))
        {
            if (e.ToString() == id)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the first area whose event lists hold the incident id, or -1 if none does.
    /// </summary>
    public int GetSecidByIncidetn(int incident)
    {
        for (int j = 0; j < districtBaseInfoList.Count; j++)
        {
            G_DistrictBaseInfo de = districtBaseInfoList[j] as G_DistrictBaseInfo;
            if (HasEventID(de.getEventID(), incident.ToString()) || HasEventID(de.getEventID2(), incident.ToString()) ||
                HasEventID(de.getEventID3(), incident.ToString()) || HasEventID(de.getEventID4(), incident.ToString()))
            {
                return de.getID();
            }
        }
	    return -1;
    }

}

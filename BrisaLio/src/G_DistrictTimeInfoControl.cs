/*
 * Stores district time records from the server twice: in arrival order in a list, and grouped by
 * district ID in a Hashtable whose values are ArrayLists of the records for that ID.
 * reciveFromServer fills both from a count-prefixed ISFSArray. The name lookup walks the list, and
 * the ID lookup uses the table.
 */
using UnityEngine;
using System.Collections;

public class G_DistrictTimeInfoControl   {
	private static G_DistrictTimeInfoControl instance;

	private ArrayList districtTimeInfoList = new ArrayList ();
    private Hashtable districtTimeInfoTable = new Hashtable();

	public G_DistrictTimeInfoControl()
	{

	}

    public static G_DistrictTimeInfoControl getInstance ()
	{
		if (instance == null) {
			instance = new G_DistrictTimeInfoControl();
		}
		
		return instance;
	}

	public void reciveFromServer(Sfs2X.Entities.Data.ISFSArray dt)
	{
		// Both the list and the grouping table are cleared here, so a second push replaces
		// the earlier entries.
		districtTimeInfoList.Clear ();
		districtTimeInfoTable.Clear ();
        int _index = 0;
        int districCount = dt.GetInt(_index++);
        for (int i = 0; i < districCount; i++)
        {
            G_DistrictTimeInfo tempInfo = new G_DistrictTimeInfo();
            _index = tempInfo.init(dt, _index);
            districtTimeInfoList.Add(tempInfo);

            ArrayList tempList;
            // Records that share a district ID go into the same bucket, so one ID can have several
            // entries.
            if (!districtTimeInfoTable.ContainsKey(tempInfo.getDistrictID()))
            {
                tempList = new ArrayList();
                tempList.Add(tempInfo);
                districtTimeInfoTable.Add(tempInfo.getDistrictID(), tempList);
            }
            else
            {
                tempList = districtTimeInfoTable[tempInfo.getDistrictID()] as ArrayList;
                tempList.Add(tempInfo);
            }
        }
	}

	public ArrayList getDistrictTimeInfoList()
	{
		return districtTimeInfoList;
	}

	/// <summary>
	/// Returns the night colour of the first record whose name equals name, or opaque white when
	/// none does; a null name throws on Equals.
	/// </summary>
	public Color32 getColorForDistrictName (string name)
	{
		int size = districtTimeInfoList.Count;
		

		for (int i=0; i<size; i++) 
		{
			G_DistrictTimeInfo  tempInfo = districtTimeInfoList[i] as G_DistrictTimeInfo ;
			if(name.Equals(tempInfo.getDistrictName()))
			{
				return tempInfo.getNightColor();
			}

		}

		return  new Color32 (255,255,255,255);
	}
    /// <summary>
    /// 通过区域ID获取时间列表
    /// </summary>
    /// <param name="districtID"></param>
    /// <returns></returns>
    public ArrayList getDistrictTimeListForID(int districtID)
    {
        // Returns null rather than an empty list when the ID is absent; otherwise it returns the
        // same bucket object the table holds.
        ArrayList districtList = null;
        if (districtTimeInfoTable.ContainsKey(districtID))
        {
            districtList = districtTimeInfoTable[districtID] as ArrayList;
        }

        return districtList;
    }

}

/*
 * Parses the time setting records from the server into a public list, and also keeps the last
 * record parsed in a field that getDistrictTimeSetting returns.
 */
using UnityEngine;
using System.Collections;

public class G_DistrictTimeSettingControl   {
	private static G_DistrictTimeSettingControl instance;
	
	private G_DistrictTimeSetting districtTimeSetting;
    public ArrayList DistrictTimeSetting_Data_list = new ArrayList();

	public G_DistrictTimeSettingControl()
	{
		
	}
	
	public static G_DistrictTimeSettingControl getInstance ()
	{
		if (instance == null) {
			instance = new G_DistrictTimeSettingControl();
		}
		
		return instance;
	}
	
	public void reciveFromServer(Sfs2X.Entities.Data.ISFSArray dt)
	{

        // Only the list is cleared here. A push with a count of zero leaves the field at the
        // record from an earlier push, and before any push the field is null.
        DistrictTimeSetting_Data_list.Clear();
        int _index = 0;
		
        int _Count = dt.GetInt(_index++);
		for(int i=0;i<_Count;i++)
		{
			districtTimeSetting = new G_DistrictTimeSetting();
			_index = districtTimeSetting.init(dt, _index);
            DistrictTimeSetting_Data_list.Add(districtTimeSetting);
		}
	
	}

	public G_DistrictTimeSetting getDistrictTimeSetting()
	{
	return districtTimeSetting;
	}
}

/*
 * Looks up a movement entry by id and parses its x, y and z power strings into ArrayLists through
 * Z_Tools.createIntListFromString.
 */
using UnityEngine;
using System.Collections;
public class Z_Moving
{ 
	public Z_Moveing_data_info data;
	public ArrayList powerx_list = new ArrayList();
        public ArrayList powery_list = new ArrayList();
	public ArrayList powerz_list = new ArrayList();
	public Z_Moving(int moving_id)
	{
		data=Z_Moveing_data_control.getInstants().GetDataByID(moving_id);
		powerx_list=Z_Tools.createIntListFromString(data.getPowerx());
		powery_list=Z_Tools.createIntListFromString(data.getPowery());
		powerz_list=Z_Tools.createIntListFromString(data.getPowerz());
	}
}

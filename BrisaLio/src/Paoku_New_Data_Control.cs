/*
 * Shared holder for Paoku_New_Data rows, built from a count-prefixed ISFSArray block and queried
 * by level ID; getInstance creates it on first call.
 */
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class Paoku_New_Data_Control{     
    public List<Paoku_New_Data> paoku_Data_list = new List<Paoku_New_Data>();
	public Paoku_New_Data_Control(){
	}
	public static Paoku_New_Data_Control Instants = null;
	public static Paoku_New_Data_Control getInstance(){
		if (Instants == null) {
			Instants = new Paoku_New_Data_Control ();
		}
		return Instants;
	}

	public void getData (ISFSArray dt, int index) {
		int size = dt.GetInt (index++);
		// A fresh list replaces the old one, so earlier references to paoku_Data_list keep the old
		// rows.
		paoku_Data_list = new List<Paoku_New_Data> ();
		for (int i = 0; i < size; i++) {
            Paoku_New_Data paoku_data = new Paoku_New_Data();
			index = paoku_data.getData (dt, index);
			paoku_Data_list.Add (paoku_data);
		}
	}

	/// <summary>
	/// Returns the rows whose Level_ID equals levelid, in list order, in an ArrayList of
	/// Paoku_New_Data. It returns an empty ArrayList when none match.
	/// </summary>
	public ArrayList getPaokuDataByLevelID(int levelid){
		int size=paoku_Data_list.Count;
		ArrayList dt=new ArrayList();
		for (int i = 0; i < size; i++) {
            Paoku_New_Data info=paoku_Data_list[i];
			if(info.getLevel_ID()==levelid){
				dt.Add(info);
			}
		}
		return dt;
	}
}

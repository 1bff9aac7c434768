/*
 * Shared holder for Tianji_data rows, filled from a count-prefixed ISFSArray block and searched by
 * ID; getInstance creates it on first call.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class Tianji_data_control
{
    public static Tianji_data_control instance;
    List<Tianji_data> tianjiInfoList = new List<Tianji_data>();
	
    public static Tianji_data_control getInstance()
	{
	    if (instance == null)
	        instance = new Tianji_data_control();
	    return instance;
	}
	
	/// <summary>
	/// Clears the list, reads the count and then that many nine-slot rows, and returns the next
	/// position.
	/// </summary>
	public int getData(ISFSArray sfsa,int index)
	{
		tianjiInfoList.Clear();
		int size = sfsa.GetInt(index++);
		
		for (int i = 0; i < size; i++) {
			Tianji_data tianjiInfo=new Tianji_data();
			index = tianjiInfo.getData(sfsa,index);
			tianjiInfoList.Add(tianjiInfo);
		}
		
		return index;
	}


	/// <summary>
	/// A linear scan that returns the first row with the given ID, so among duplicate IDs only the
	/// earliest is found. It returns null when none matches.
	/// </summary>
	public Tianji_data getdatabyid(int id){
		int size=tianjiInfoList.Count;
		for(int i=0;i<size;i++){
			if(tianjiInfoList[i].getID()==id){
				return tianjiInfoList[i];
			}
		}
		return null;
	}
}

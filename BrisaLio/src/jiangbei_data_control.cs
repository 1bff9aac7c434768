/*
 * Shared holder for Jiangbei_data records. getData clears the list, reads a count and then that
 * many six-value records, and returns the index just past them.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class Jiangbei_data_control
{
	public static Jiangbei_data_control instance;
	private List<Jiangbei_data> jiangbeiList = new List<Jiangbei_data> ();
	public Jiangbei_data_control ()
	{
	}

	public static Jiangbei_data_control getInstance (){
		if(instance == null){
			instance = new Jiangbei_data_control ();
		}
		return instance;
	}

	public int getData(ISFSArray sfsa, int index){
		jiangbeiList.Clear ();
		int count =sfsa.GetInt (index++);
		for(int i=0;i<count;i++){
			Jiangbei_data data=new Jiangbei_data();
			index=data.getData (sfsa,index);
			jiangbeiList.Add (data);
		}
		return index;
	}
}

/*
 * Keeps a lazily created, shared list of `Z_Decompose_data` records. `reciveFormServer` rebuilds
 * the list from a count-prefixed server array.
 */
using System.Collections;
using Sfs2X.Entities.Data;

public class Z_Decompose_data_Control
{
	public ArrayList decompose_data_list = new System.Collections.ArrayList();
	
	public Z_Decompose_data_Control ()
	{
	}
	
	public static Z_Decompose_data_Control Instants = null;

	public static Z_Decompose_data_Control getInstants ()
	{
		if (Instants == null) {
			Instants = new Z_Decompose_data_Control ();
		}
		return Instants;
	}
		
	/// <summary>
	/// `init` has an empty body and changes nothing.
	/// </summary>
	public void init ()
	{

	}
	
	/// <summary>
	/// Returns the live list, so any change a caller makes to it is seen by every other user.
	/// </summary>
	public ArrayList getDecomposeDataList ()
	{
		return decompose_data_list;
	}

	public void reciveFormServer (ISFSArray  dt)
	{
		int index = 0;
		int arraylen = 0;
		
		// Slot 0 is the record count. Each record takes 10 slots, so record k starts at slot 1 +
		// 10k.
		arraylen = dt.GetInt (index++);
		// A new list replaces the old one on every call, so a reload never keeps earlier records.
		decompose_data_list = new ArrayList ();
		
		for (int i = 0; i < arraylen; i++) {
			Z_Decompose_data data = new Z_Decompose_data ();
			index = data.init (dt, index);
			decompose_data_list.Add (data);
		}
	}
}

/*
 * Keeps the shop table received from the server as one shared list of Shop_Data_Info records and
 * answers lookups on it. reciveFormServer has to run before any lookup can find a record. It reads
 * a record count, then lets each record parse its own fields from the same flat array, passing the
 * read position along from one record to the next. GetShopID and GetShopDataByid both scan the
 * list in the order the server sent it.
 */
using System;
using System.Collections;
using Sfs2X.Entities.Data;

public class Shop_Data_Control
{
	public ArrayList shop_data_List = new ArrayList ();

	public Shop_Data_Control ()
	{

	}

	public static Shop_Data_Control Instants = null;

	/// <summary>
	/// Creates the shared instance on the first call, and every later call returns that same
	/// object, so all callers see one shop list.
	/// </summary>
	public static Shop_Data_Control getInstants ()
	{

		if (Instants == null) {		
			Instants = new Shop_Data_Control ();
	
		}
		return Instants;
	}

	public ArrayList GetShopDataList ()
	{
		return shop_data_List;
	}
	//-------------------------------------------------------外城接口
	public void reciveFormServer (ISFSArray dp)
	{
		
		int tt = 0;
		// Position 0 holds the record count, and the records' fields follow back to back from
		// position 1.
		int count = dp.GetInt (tt++);
	
		// The list is cleared in place instead of replaced, so a reference taken earlier from
		// GetShopDataList shows the new records.
		shop_data_List.Clear ();
		for (int i=0; i<count; i++) {
			Shop_Data_Info data = new Shop_Data_Info ();
		
			// Init reads eight values and returns the next free position. With a count of 2, the
			// records use positions 1–8 and 9–16.
			tt = data.Init (dp, tt);
	
		
			shop_data_List.Add (data);
		
			
		}

	}
	
	//-------------------------------------------
	
	//------------------------------------------------
	/*
	 * 获取所有存有相关物品或物品组的商店
	 * */
	public ArrayList GetShopID (int itmeid)
	{
		// A shop is added once for each match, so a shop whose itemid1 and itemid2 lists both hold
		// the id appears twice. Convert.ToInt32 throws if shoper is not numeric text.
		ArrayList biaoqian_list = new ArrayList ();
		for (int i=0; i<shop_data_List.Count; i++) {
			Shop_Data_Info da = shop_data_List [i] as Shop_Data_Info;
			ArrayList templist1 = Z_Tools.createIntListFromString (da.getItemid1 ());
			for (int j=0; j<templist1.Count; j++) {
				if (itmeid == (int)templist1 [j]) {
					biaoqian_list.Add (Convert.ToInt32 (da.getShoper ()));
				}
			}
			templist1 = Z_Tools.createIntListFromString (da.getItemid2 ());
			for (int j=0; j<templist1.Count; j++) {
				if (itmeid == (int)templist1 [j]) {
					biaoqian_list.Add (Convert.ToInt32 (da.getShoper ()));
				}
			}
		}
		return biaoqian_list;
	}
	//----------------------------------------------
	public Shop_Data_Info GetShopDataByid (int shopid)
	{
		// Returns the first record with the id in list order, or null if no record has it.
		for (int i=0; i<shop_data_List.Count; i++) {
			Shop_Data_Info tempshop = shop_data_List [i] as Shop_Data_Info;
			if (tempshop.getShopid () == shopid) {				
				return tempshop;
			}
			
		}
		return null;
	}
}

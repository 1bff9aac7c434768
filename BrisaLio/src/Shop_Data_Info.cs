/*
 * Holds one shop record: an id, shoper text, a number, two item-id strings and three values tied
 * to the second group, all read in a fixed order by Init. The string fields start as string.Empty,
 * so a record that was never initialised gives empty strings rather than null.
 */
using Sfs2X.Entities.Data;

public class Shop_Data_Info
{

	int shopid;
	string shoper=string.Empty;
	int itemnum;
	string itemid1=string.Empty;
	string id2condition=string.Empty;
	float id2time;
	int id2lasttime;
	string itemid2=string.Empty;

	public Shop_Data_Info ()
	{
	
	}
	public int getShopid ()
	{
		return shopid;
	}
	//------------------------------
	public void setShopid (int shopid)
	{
		this.shopid = shopid;
	}
	//-----------------
	public string getShoper ()
	{
		return shoper;

	}
	//-------------
	public void setShoper (string shoper)
	{
		this.shoper = shoper;
	}
	//--------------------------------
	public int getItemnum ()
	{
		return itemnum;
	}
	//-------------------
	public void setItemnum (int itemnum)
	{
		this.itemnum = itemnum;
	}
	//-------------------------------------
	public string getItemid1 ()
	{
		return itemid1;
	}
	
	public void setItemid1 (string itemid)
	{
		itemid1 = itemid;
	}
	//-------------------
	public string getId2condition ()
	{
		return id2condition;
	}
	//----------------------
	public void setId2condition (string id2condition)
	{
		this.id2condition = id2condition;
	}
	//---------------------
	public float getId2time ()
	{
		return id2time;
	}
	//-------------------
	public void setId2time (float id2time)
	{
		this.id2time = id2time;
	}
	//------------------
	public int getId2lasttime ()
	{
		return id2lasttime;
	}
	//----------------
	public void setId2lasttime (int id2lasttime)
	{
		this.id2lasttime = id2lasttime;
	}
	//---------------
	public string getItemid2 ()
	{
		return itemid2;
	}
	//----------------
	public void setItemid2 (string itemid2)
	{
		this.itemid2 = itemid2;
	}
	/// <summary>
	/// Reads exactly eight values starting at index and returns index + 8. The read order must
	/// match the order of values in the server array. Because Shop_Data_Control passes the returned
	/// position straight to the next record, any added, removed or swapped read shifts every later
	/// record in the same packet. For example, starting at 1, this record reads positions 1–8 and
	/// returns 9.
	/// </summary>
	public int Init (ISFSArray sfsa, int index)
	{
		
		setShopid (sfsa.GetInt (index++));
		setShoper (sfsa.GetUtfString (index++));
		setItemnum (sfsa.GetInt (index++));
		setItemid1 (sfsa.GetUtfString (index++));
		setId2condition (sfsa.GetUtfString (index++));
		setId2time (sfsa.GetFloat (index++));
		setId2lasttime (sfsa.GetInt (index++));
		setItemid2 (sfsa.GetUtfString (index++));
		return index;
	}

	//-------------
	
}

/*
 * Keeps the item table received from the server as one shared list of Z_Item_data and offers
 * linear searches over it. reciveFormServer must run first, because until then item_data_list is
 * null and every lookup throws.
 */
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class Z_Item_data_Control
	{
		public static Z_Item_data_Control Instants = null;
    /// <summary>
    /// Replaced by a new ArrayList on each reciveFormServer call, so references taken earlier still
    /// point to the old table.
    /// </summary>
    public ArrayList item_data_list;
	

	
    public Z_Item_data_Control ()
	{
	
    }
	public static Z_Item_data_Control getInstants(){
		if (Instants == null) {
			Instants = new Z_Item_data_Control ();
		}
		return Instants;
	}
    public void init ()
    {

    }
	
    public ArrayList getItemDataList ()
    {
        return item_data_list;
    }
	/// <summary>
	/// Uses the same filter as GetItemDataByType but returns an untyped ArrayList.
	/// </summary>
	public ArrayList getItemListByStuffType(int stuff_type){
		ArrayList list=new ArrayList();
		foreach(Z_Item_data data in item_data_list){
			if(data.getStuff_type()==stuff_type){
				list.Add(data);
			}
		}
		return list;
	}
    public Z_Item_data getItemDataByID (int item_id)
    {
        foreach (Z_Item_data data1 in item_data_list) {
            if (data1.ID == item_id) {
                return data1;
            }
        }
        return null;
    }

	public List<Z_Item_data> GetItemDataByType(int type)
	{
		List<Z_Item_data> result = new List<Z_Item_data>();
		foreach (Z_Item_data data1 in item_data_list) {
			if (data1.Stuff_type == type) {
				result.Add(data1);
			}
		}
		return result;
	}

	
	/// <summary>
	/// Reads a count at index 0, then that many item rows, each of which moves the index forward by
	/// 22.
	/// </summary>
	public void reciveFormServer (ISFSArray dt)
	{
		int index = 0;
		int length = dt.GetInt (index++);
		item_data_list = new ArrayList ();
		for (int i = 0; i < length; i++) {
			Z_Item_data pc = new Z_Item_data ();
			index=pc.init (dt, index);
			item_data_list.Add (pc);
		}
	}
	
	// 获取掉落等级和稀有度的物品列表
	public List<int> getDropLvItemList (int dropLv, int Rank,int type)
	{
		// Keeps items matching both Rank and dropLv, then applies a rule for type. Type 24 keeps
		// IDs whose integer division by 10000 is 24, so 241005 passes. Type 5 keeps IDs above
		// 500000, which excludes 500000 itself. Any other type adds no further filter.
		List<int> result = new List<int>();
		foreach (Z_Item_data data1 in item_data_list) {
			if (data1.getRank () == Rank && data1.getDroplv () == dropLv) {
				if(type == 24){
				    if(data1.ID / 10000 == type){
				        result.Add(data1.ID);
				    }
				}else if(type == 5){
				    if(data1.ID > 500000){
				         result.Add(data1.ID);
				    }
				 }else{
				        result.Add(data1.ID);
				 }
			}    
		}
		return result;
	}
	
		
}

/*
 * Keeps one shared, lazily created list of shop rows and answers lookups over it: fashion names
 * and IDs, IDs with a given where1 value, recharge-exclusive rows, and single rows by ID. getData
 * fills the list from an SFS array and saveData writes it back in the same layout, a count
 * followed by each row's own fields, so the two must stay in step. Every query scans the list in
 * its stored order.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;

/// <summary>
/// Singleton holding the shop table.
/// </summary>
public class Store_Data_Control 
{

	public ArrayList Store_Data_List = new ArrayList();//充值表数据
    public int m_Store_Data_List = 1;  //当前可显示的条目数量
	public Store_Data_Control()
	{
		 
	}
	
	public static Store_Data_Control instance = null;
	/// <summary>
	/// Creates the shared instance on the first call and returns that same object on every later
	/// call.
	/// </summary>
	public static Store_Data_Control getInstance()
	{		
		
		if(instance == null)
		{
			instance = new Store_Data_Control();	
		}
		
		
		return instance;
	}
	


    /// <summary>
    /// 返回所有节日时装的名称
    /// </summary>
    public ArrayList GetClothesNameList()
    {
        ArrayList nameList = new ArrayList();
        
        foreach(Store_Data data in Store_Data_List)
        {
            // The first entry of the fashion list is read as a sex value and the second as the
            // fashion name.
            ArrayList array = Z_Tools.createStringListFromString(data.getFashion());
            // int.Parse throws if the first entry is not numeric; array[1] must exist.
            int sex = int.Parse(array[0].ToString());
            string itemName = array[1].ToString();
            if (sex > 0)
            {
				
                // Duplicate names are dropped and the first-seen order is kept, so two rows named
                // A with where1 not 99 add A only once.
                if (!nameList.Contains(itemName))
                {
					if(data.getWhere1()!=99)
					{
                    	nameList.Add(itemName);
                	}
				}
					
            } 
               
        }

        return nameList;
    }

    /// <summary>
    /// 根据时装名称获取时装ID集合
    /// </summary>
    public ArrayList GetClothesIDListByName(string tao_name)
    {
        ArrayList list = new ArrayList();

        foreach (Store_Data data in Store_Data_List)
        {
            ArrayList array = Z_Tools.createStringListFromString(data.getFashion());
			int sex = int.Parse(array[0].ToString());
			string itemName = array[1].ToString();
            if (sex > 0)
            {
                // tao_name must not be null, because Equals is called on it.
                if (tao_name.Equals(itemName))
                {
                    if (data.getWhere1() != 99)
                    {
                        list.Add(data.getItemid());
                    }


                }


            }

        }

        return list;
    }



	public ArrayList GetIDListByWhere1(int where1){
		ArrayList list = new ArrayList ();
        foreach (Store_Data data in Store_Data_List)
        {
			
			if(data.getWhere1()==where1){
				list.Add(data.getItemid());
			} 
		}
		
		
		return list;
	}

    //获取全部时装ID
    public ArrayList GetTotalClothesIDList()
    {
		ArrayList list = new ArrayList();

        foreach (Store_Data data in Store_Data_List)
        {
			// Uses the same filter as GetClothesNameList but does not remove duplicates, so every
			// matching row's ID is added.
			string[] array = Z_Tools.SplitStringToArray(data.getFashion());

			if (int.Parse(array[0]) > 0)
        	{
				if(data.getWhere1()!=99)
				{
				
            	list.Add(data.getItemid());
				

				}
			}
			
        }

        return list;
    }
    //获取充值专享时装表
    public ArrayList getVipList()
    {

        ArrayList vipList = new ArrayList();
        
        foreach (Store_Data data in Store_Data_List)
        {
			
            // A row counts as recharge-exclusive when the first integer of its price string is
            // above 0.
            int[] iVip = Z_Tools.SplitStringToIntArray(data.getPrice());
            if (iVip[0] > 0)
            {
                vipList.Add(data.getItemid());

            }

        }


        return vipList;
    }


	public Store_Data GetDataByID(int id) {
		foreach (Store_Data data in Store_Data_List) {
			if (data.getItemid () == id) {
				return data;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Matches the ID against the function's first field (goods id;count); the first such row wins.
	/// </summary>
	public Store_Data GetDataByItemID(int id) {
		foreach (Store_Data data in Store_Data_List) {
			// Compares the ID as text, so a stored "07" does not match id 7.
			if (data.getFunction().Split(';')[0] == id.ToString()) {
				return data;
			}
		}
		
		return null;
	}
	
	public void saveData(ISFSArray sfsa)
	{
		// The count goes first so that getData knows how many rows to read back.
		sfsa.AddInt(Store_Data_List.Count);
		for(int i = 0 ;i < Store_Data_List.Count ; i++)
		{
			Store_Data data = Store_Data_List[i] as Store_Data;
			data.saveData(sfsa);
		}
		
		
	}
	public int getData(ISFSArray sfsa, int index)
	{
		// Reads the count and moves past it. Clearing the list means a reload replaces the old
		// rows instead of adding to them.
		int ListSize = sfsa.GetInt(index++);
		Store_Data_List.Clear();
		for(int i=0;i<ListSize;i++)
		{
			Store_Data data = new Store_Data();
			index=data.getData(sfsa,index);
			Store_Data_List.Add(data);
			
		}
		
		// Returns the position just after the last row, so the caller can go on reading from the
		// same array.
		return index;
	}

	

        
}

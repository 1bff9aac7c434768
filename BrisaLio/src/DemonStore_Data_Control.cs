/*
 * Keeps a process-wide list of store rows, filled by getData from an SFS array, and answers
 * lookups over it by channel, function, ID and product ID. The lookups share one fallback order.
 * They try rows of the requested channel first. Next, only when PlayerDevID reports the channel ID
 * "ronghe_android", they try rows whose channel contains its sdkid. Last come rows whose channel
 * contains "default". getInstance creates the single instance lazily on first call, with no lock.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;

public class DemonStore_Data_Control 
{
	/// <summary>
	/// Every lookup casts its elements to DemonStore_Data in a foreach, so an element of any other
	/// type makes that loop throw.
	/// </summary>
	public ArrayList DemonStore_Data_List = new ArrayList();//充值表数据
	public DemonStore_Data_Control()
	{
		 
	}
	public static DemonStore_Data_Control instance = null;
	public static DemonStore_Data_Control getInstance()
	{		
		
		if(instance == null)
		{
			instance = new DemonStore_Data_Control();	
		}


		return instance;
	}

    public ArrayList GetIDListByChannel(string channel,string function="diamond")
    {
		ArrayList list = new ArrayList();

        // A null or empty channel is logged and then treated as apple_ios rather than giving an
        // empty result.
        if (string.IsNullOrEmpty(channel))
        {
            Z_Tools.DebugLogError("channel is null or kong", null);
            channel = "apple_ios";
        }
        bool hasData = false;
        foreach (DemonStore_Data data in DemonStore_Data_List)
        {
            // The channel must match exactly, but function is a substring test, so the default
            // "diamond" matches any function string that contains it.
            if (data.getChannel().Equals(channel) && data.getFunction().Contains(function))
            {
                list.Add(data.getID());
                hasData = true;
            }
        }

        // Each stage returns as soon as it found something, so later stages run only when every
        // earlier one matched nothing; e.g. two exact-channel matches return those two IDs and the
        // default rows are never looked at.
        if (hasData)
        {
            return list;
        }

        hasData = false;

        if(PlayerDevID.getInstants().channelID.Equals("ronghe_android"))
        {
            foreach (DemonStore_Data data in DemonStore_Data_List)
            {
                if (data.getChannel().Contains(PlayerDevID.getInstants().sdkid) && data.getFunction().Contains(function))
                {
                    list.Add(data.getID());
                    hasData = true;
                }
            }
        }


        if (hasData)
        {
            return list;
        }

        // Last stage: if it also finds nothing, an empty list is returned, not null.
        channel = "default";
        if(list.Count==0)
        foreach (DemonStore_Data data in DemonStore_Data_List)
        {
            if (data.getChannel().Contains(channel) && data.getFunction().Contains(function))
            {
                list.Add(data.getID());
            }
        }

        return list;
    }

	public string[] getProductList(){
		// One slot per row in list order, whatever the row's channel.
		string[] proList = new string[DemonStore_Data_List.Count];
		
		int i=0;
		
		foreach (DemonStore_Data data in DemonStore_Data_List) {
			proList[i]=data.getProductID();
			i++;
		}
		return proList;
	}

    public DemonStore_Data GetDataByID(int id)
    {
        foreach (DemonStore_Data data in DemonStore_Data_List)
        {
			if (data.getID() == id) {
				return data;
			}
        }

        return null;
    }

    public string[] getProductStringlistByChannelID(string channel) {
        // The exact-channel and sdkid passes add without a duplicate check, so one product ID can
        // appear twice from them; only the default pass skips IDs already present.
        ArrayList productIdStringlist = new ArrayList();
        foreach (DemonStore_Data data in DemonStore_Data_List)
        {
			
			if (data.getChannel().Equals(channel)){
				productIdStringlist.Add(data.getProductID());
			} 
        }

        //乱加sdk将id全部添加
        if(PlayerDevID.getInstants().channelID.Equals("ronghe_android"))
        {
            foreach (DemonStore_Data data in DemonStore_Data_List)
            {
                if (data.getChannel().Contains(PlayerDevID.getInstants().sdkid))
                {
                    productIdStringlist.Add(data.getProductID());
                }
            }
        }


        channel = "default";
		foreach (DemonStore_Data data in DemonStore_Data_List)
			if (data.getChannel().Contains(channel)){
				if (!productIdStringlist.Contains(data.getProductID())) {
					productIdStringlist.Add(data.getProductID());
				}
			}
		string[] productIdStrings =new string[productIdStringlist.Count];
		for (int i=0; i<productIdStringlist.Count; i++) {
			productIdStrings [i] = productIdStringlist [i].ToString ();
		}
		return productIdStrings;
    }

	public DemonStore_Data GetDataByProductID(string productID,string channel)
	{
		foreach (DemonStore_Data data in DemonStore_Data_List)
		{
			// The first row in list order wins, and the product ID test is a substring match, so a
			// short productID can select a row whose ID merely contains it.
			if (data.getChannel().Equals(channel) && data.getProductID().Contains(productID))
			{
				return data;
			}
		}

        //乱加sdk，由id查找集合
        if(PlayerDevID.getInstants().channelID.Equals("ronghe_android"))
        {
            foreach (DemonStore_Data data in DemonStore_Data_List)
            {
                if (data.getChannel().Contains(PlayerDevID.getInstants().sdkid) && data.getProductID().Contains(productID))
                {
                    return data;
                }
            }
        }



        channel = "default";
        foreach (DemonStore_Data data in DemonStore_Data_List)
        {
			if (data.getChannel().Contains(channel) && data.getProductID().Contains(productID))
			{
				return data;
			}

        }

		return null;
	}
	
	public void saveData(ISFSArray sfsa)
	{
		// The row count goes first, then each row's fields, which is the layout getData reads
		// back.
		sfsa.AddInt(DemonStore_Data_List.Count);
		for(int i = 0 ;i < DemonStore_Data_List.Count ; i++)
		{
			DemonStore_Data data = DemonStore_Data_List[i] as DemonStore_Data;
			data.saveData(sfsa);
		}
		
		
	}
	public int getData(ISFSArray sfsa, int index)
	{

		
		int ListSize = sfsa.GetInt(index++);
		// The list is cleared before reading, so it is replaced rather than appended to.
		DemonStore_Data_List.Clear();
		for(int i=0;i<ListSize;i++)
		{
			DemonStore_Data data = new DemonStore_Data();
			index=data.getData(sfsa,index);
			DemonStore_Data_List.Add(data);
			
		}
		
		return index;
	}

}

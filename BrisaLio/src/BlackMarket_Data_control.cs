/*
 * Holds one shared list of BlackMarket_Data records read from an ISFSArray and answers lookups by
 * market type and by ID. getData must run before the queries. It clears and refills the same list
 * in place, so a list returned earlier by GetListByType still holds the previous record objects
 * after a reload.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Sfs2X.Entities.Data;


//term: 神秘商店，data control
public class BlackMarket_Data_control
{
	public  static  BlackMarket_Data_control instance = null;
	private List<BlackMarket_Data>  blackMarketDataList = new List<BlackMarket_Data>();
	
	public BlackMarket_Data_control ()
	{
	}
	
	public static BlackMarket_Data_control getInstance()
	{
		if(instance == null)
		{
			instance = new BlackMarket_Data_control();
		}
		
		return instance;
	}
	
	/// <summary>
	/// Reads a count and then that many records. Each BlackMarket_Data reads its own fields and
	/// returns the next index. The method returns the index just past the last record so a caller
	/// can go on to the next block.
	/// </summary>
	public int getData(ISFSArray sfsa,int index)
	{
		//1.先清空数据
        blackMarketDataList.Clear();

        //2.再添加数据
        //2.1获取列表数量
        int blackMarketDataListCount = sfsa.GetInt(index++);
		//2.2根据列表数量，逐一进行备份
        for (int i = 0; i < blackMarketDataListCount; i++)
        {
            BlackMarket_Data bmd = new BlackMarket_Data();
            index = bmd.getData(sfsa, index);
            blackMarketDataList.Add(bmd);
        }
		
		return index;
	}
	
	//获取指定指定类型 (最多存储6个)
	public List<BlackMarket_Data> GetListByType(int type)
	{
		List<BlackMarket_Data> blackMarketDataLists = new List<BlackMarket_Data>();
		for(int i = 0;i<blackMarketDataList.Count;i++)
		{
		    // Keeps only the first six matches in list order; a seventh or later record of the
		    // same type is skipped.
		    if(blackMarketDataList[i].getMarket_Type() == type&&blackMarketDataLists.Count<6)
			{
                blackMarketDataLists.Add(blackMarketDataList[i]);
			}
		}
		
		return blackMarketDataLists;
	}
	
	public BlackMarket_Data getdatabyid(int id)
	{
		for (int i = 0; i < blackMarketDataList.Count; i++)
        {
			// Returns the first record with this ID, or null when none matches.
			if(blackMarketDataList[i].getID()==id)
				return blackMarketDataList[i];
        }
		
		return null;
	}
}

/*
 * Holds three drop tables of Item_Drop_LevelList entries, copies them into and out of one SFS
 * array, and picks an unlocked level at which an item drops. saveData and getData share one
 * layout: for each table in the order Equipdata, SoulData, itemData, a count followed by that many
 * entries, and each entry reads or writes its own fields. getItemDropFrom chooses the table by
 * item type, finds the item's entry, and matches its level IDs against the player's open levels.
 * getData must have filled the tables first, or every lookup returns null.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;

public class Item_Drop_LevelListControl
{
	/// <summary>
	/// Searched when Player_ItemInfo.getItemType returns 1. SoulData is searched for type 3, and
	/// itemData for every other type.
	/// </summary>
	private List<Item_Drop_LevelList> Equipdata=new List<Item_Drop_LevelList>();//装备的掉落
	private List<Item_Drop_LevelList> SoulData=new List<Item_Drop_LevelList>();//镀魂石
	private List<Item_Drop_LevelList> itemData=new List<Item_Drop_LevelList>();//物品

	public Item_Drop_LevelListControl ()
	{
	}
	public static Item_Drop_LevelListControl instants = null;
	/// <summary>
	/// Created on the first call and reused afterwards, so every caller shares the same three
	/// tables.
	/// </summary>
	public static Item_Drop_LevelListControl getInstants ()
	{
		if (instants == null) {
			instants = new Item_Drop_LevelListControl ();
		}
		return instants;
	}

	public void saveData(SFSArray sfsa)
	{
		sfsa.AddInt (Equipdata.Count);
		for(int i=0;i<Equipdata.Count;++i)
		{
			Item_Drop_LevelList itemLevelDataItem=Equipdata[i];
			itemLevelDataItem.saveData(sfsa);
		}
		sfsa.AddInt (SoulData.Count);
		for(int i=0;i<SoulData.Count;++i)
		{
			Item_Drop_LevelList itemLevelDataItem=SoulData[i];
			itemLevelDataItem.saveData(sfsa);
		}
		sfsa.AddInt (itemData.Count);
		for(int i=0;i<itemData.Count;++i)
		{
			Item_Drop_LevelList itemLevelDataItem=itemData[i];
			itemLevelDataItem.saveData(sfsa);
		}
	}
	/// <summary>
	/// Clears all three tables first, so a reload never keeps entries from an earlier load. Returns
	/// the index just past the last element it consumed, so the caller can read whatever follows in
	/// the same array. For example, if the first count sits at index 4 and is 0, the equipment loop
	/// is skipped and the next count is read at index 5.
	/// </summary>
	public int getData(ISFSArray sfsa, int index)
	{
		Equipdata.Clear ();
		SoulData.Clear ();
		itemData.Clear ();
		int count=sfsa.GetInt(index++);
		for(int i=0;i<count;++i)
		{
			Item_Drop_LevelList itemLevelDataItem=new Item_Drop_LevelList();
			index=itemLevelDataItem.getData(sfsa, index);
			Equipdata.Add(itemLevelDataItem);
		}


		count=sfsa.GetInt(index++);
		for(int i=0;i<count;++i)
		{
			Item_Drop_LevelList itemLevelDataItem=new Item_Drop_LevelList();
			index=itemLevelDataItem.getData(sfsa, index);
			SoulData.Add(itemLevelDataItem);
		}


		count=sfsa.GetInt(index++);
		for(int i=0;i<count;++i)
		{
			Item_Drop_LevelList itemLevelDataItem=new Item_Drop_LevelList();
			index=itemLevelDataItem.getData(sfsa, index);
			itemData.Add(itemLevelDataItem);
		}


		Z_Tools.DebugLog ("==========Item_Drop_LevelListControl==========="+Equipdata.Count);
		return index;
	}


	public G_LevelItemDropSearchInfo getItemDropFrom(int basicID)
	{

		List<int> levelID = new List<int> ();
		List<int> diffcultID = new List<int> ();
		Item_Drop_LevelList data=getItemDropFromxxx(basicID);


		if (data != null)
		{
			// Copies each level ID together with the diffcultID at the same position, so
			// diffcultID needs at least as many items as levelID.
			for(int i=0;i<data.levelID.Count;++i)
			{

				levelID.Add(data.levelID[i]);
				diffcultID.Add(data.diffcultID[i]);
			}
			// Fetched fresh on every call, so the answer follows the player's current unlock
			// state.
			List<G_LevelItemDropSearchInfo> reslut=Z_Player_Manager.getInstants().getLevelStateData().getAllOpenLevelIDAndSuggestLv();


			G_LevelItemDropSearchInfo s=getLevelAndDiffFromUnlockLevel(levelID,diffcultID,reslut);

			if(s==null)
			{
				Debug.Log("basicID:"+basicID+" reslut : false not unlocked level: "+basicID);
			}

			return s;
		}
		else
		{
			return null;
		}
	}
	/// <summary>
	/// For each wanted level ID, takes the first open level with that ID, then keeps the one with
	/// the highest suggestLv. The comparison is strict, so on a tie the earlier level is kept.
	/// Example: wanted [101, 102], open with suggestLv 10 and 15, returns level 102. Returns null
	/// when none of the wanted levels is open.
	/// </summary>
	private G_LevelItemDropSearchInfo getLevelAndDiffFromUnlockLevel(List<int> levelid, List<int> diffIDlist, List<G_LevelItemDropSearchInfo> r)
	{

		List<G_LevelItemDropSearchInfo> dropInfolist = new List<G_LevelItemDropSearchInfo>();

		for(int i=0;i<levelid.Count;++i)
		{
			for(int j=0;j<r.Count;++j)
			{
				G_LevelItemDropSearchInfo s=r[j];
				if(levelid[i]==s.levelID)
				{
					dropInfolist.Add(s);
					break;
				}
			}
		}

		G_LevelItemDropSearchInfo re = null;
		for(int i=0;i<dropInfolist.Count;++i)
		{
			G_LevelItemDropSearchInfo dropinfoItem=dropInfolist[i];
			if(re==null||re.suggestLv<dropinfoItem.suggestLv){
				re=dropinfoItem;
			}
		}

		 return re;
	}
	/// <summary>
	/// Searches the list in order and returns the first entry whose itemID equals basicID, or null
	/// if none matches.
	/// </summary>
	private Item_Drop_LevelList getItemDropFromxxx(int basicID)
	{
		int type=Player_ItemInfo.getItemType (basicID);

		List<Item_Drop_LevelList> llist = null;
		if (type == 1) {
			llist = Equipdata;
		} else if (type == 3) {
			llist = SoulData;
		} else {
			llist = itemData;
		}
		if (llist != null && llist.Count>0) {
			for (int i=0; i<llist.Count; ++i) {
				Item_Drop_LevelList data=llist[i];
				if (data.itemID==basicID) {
					return data ;
				}
			}
		}



		return null;
	}

}

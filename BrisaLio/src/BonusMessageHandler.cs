/*
 * Applies server messages about package and resource changes to the local player. execute
 * dispatches on the int "method": a package change parses item and reward lists, then
 * changePackageAndResource sets gold and diamond, adds experience, puts the items in the package
 * and opens a reward tip. An error message with code 1 shows a package-full tip instead.
 * HandleplayerUseItemCommon handles item-use results, which it picks by a string "method". Every
 * player change goes through the Z_Player_Manager instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class BonusMessageHandler
{
	public const String BONUS_MESSAGE_HANDLE = "BMB_MSG_HANDLER";
	//背包改变
	private const int BONUS_CHANGE_PACKAGE = 10001;
	private const int BOUNS_CHANGE_ERROR_INFO = 10002;
	
	
	public const int ERRORCODE_PACKAGEFULL = 1;
	private static BonusMessageHandler instance;
    public BonusMessageHandler() { }

	/// <summary>
	/// Created on first read, so later reads return that same object; the public constructor still
	/// lets other instances be made.
	/// </summary>
	public static BonusMessageHandler INSTANCE
	{
		get
		{
			if(instance==null)
			{
				instance = new BonusMessageHandler();
			}
			return instance;
		}
	}
	public void execute(ISFSObject rs)
	{
		// Messages without a "method" key are ignored, and so are method values other than the two
		// constants.
		if(rs.ContainsKey("method"))
		{
			int operate = rs.GetInt("method");
			switch (operate)
			{
				//背包改变处理
				case BONUS_CHANGE_PACKAGE:   
					int gold = rs.GetInt("gold");
					int diamond = rs.GetInt("diamond");
					int addGold = rs.GetInt("addGold");
					int addDiamond = rs.GetInt("addDiamond");
					int addExp = rs.GetInt("addExp");
					List<itemObject> changeItemList = new List<itemObject>();
					List<Bonus> changeSourceList = new List<Bonus>();
					//处理背包改变
					if(rs.ContainsKey("changeItemData"))
					{
						ISFSArray itemArray = rs.GetSFSArray("changeItemData");
						int changeItemIndex =0;
						// Element 0 is the item count; each GetData call returns the index that
						// the next item is read from, so items are parsed strictly in sequence.
						int itemCount = itemArray.GetInt(changeItemIndex++);
						for(int i = 0;i< itemCount;i++)
						{
							itemObject item = new itemObject();
							changeItemIndex = item.GetData(itemArray,changeItemIndex);
							changeItemList.Add(item);
						}
					
						//处理资源改变
						ISFSArray sourceArray = rs.GetSFSArray("bonus");
						int changeSourceIndex = 0;
						// Same layout: a count, then one nested array per reward, so a count of 2
						// reads indexes 1 and 2.
						int sourceCount = sourceArray.GetInt(changeSourceIndex++);
						for(int i = 0;i<sourceCount;i++)
						{
							Bonus source = new Bonus();
							changeSourceIndex = source.getData(sourceArray, changeSourceIndex);
							changeSourceList.Add(source);
						}
					}
					//处理返回数据
					changePackageAndResource(gold,diamond,addGold,addDiamond,addExp,changeItemList,changeSourceList);
					break;
				case BOUNS_CHANGE_ERROR_INFO://错误提示
					int errorCode = rs.GetInt("errorCode");
					if(errorCode == ERRORCODE_PACKAGEFULL)
					{
						Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0f, false);
					}
					break;
			}
		}
	}


	public void changePackageAndResource(int gold,int diamond,int addGold,int addDiamond,int addExp,List<itemObject> changeList,List<Bonus> 	bonusList)
	{
		// data maps an id string to a count for the tip; a reward whose bonusId equals an item's
		// basicID overwrites that item's entry.
		ISFSObject data = new SFSObject();
		ArrayList changePackageList = new ArrayList();

		// Gold and diamond are set to the server totals, not added; the add values only feed the
		// tip.
		Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(
            gold);
		Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(
				diamond);
		
		if (addExp > 0) {
			Z_Player_Manager.getInstants().getPlayeInfo().AddExp(addExp);
		}
		
		foreach (itemObject item in changeList) {
			Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(
					item, Z_Player_Manager.getInstants(), true);
			changePackageList.Add(item);
			data.PutInt(item.basicID.ToString(), item.num);
		}
		
		for (int i = 0; i < bonusList.Count; i++) {
	
			data.PutInt(bonusList[i].bonusId + "",
					bonusList[i].amount);
		}
		Z_BaoHeTip.ShowBaoHeTip("", changePackageList, data, addGold, 0, addDiamond, addExp, 0, 0, true);	
	}
	
	public void HandleplayerUseItemCommon (ISFSObject dt)
	{
		string method = dt.GetUtfString("method");
		if (method.Equals("single")) {
			int itemid = dt.GetInt("itemid");
			int itemamount = dt.GetInt("itemamount");
			// Ids below 100 change currency: 1 subtracts itemamount from gold, 2 from diamond, and
			// other ids do nothing. Larger ids read the changed items into the package.
			if (itemid < 100) {
				if (itemid == 1) {
					Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(
							-(itemamount));
				} else if (itemid == 2) {
					Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(
							-(itemamount));
				}
			} else {
				ISFSArray changeItemDataSFSArray = dt.GetSFSArray ("changeItemData");
				int index = 0;
				int temp = 0;
				temp = changeItemDataSFSArray.GetInt(index++);
				for (int i = 0; i < temp; i++) {
					itemObject item = new itemObject();
					index = item.GetData (changeItemDataSFSArray, index);
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(
									item, Z_Player_Manager.getInstants(), true);
				}

			}
		} else if (method.Equals("multi")) {
			int gold = dt.GetInt("gold");
			int diamond = dt.GetInt("diamond");
			ISFSArray changeItemDataSFSArray = dt.GetSFSArray ("changeItemData");
			int index = 0;
			int temp = 0;
			temp = changeItemDataSFSArray.GetInt(index++);
			for (int i = 0; i < temp; i++) {
				itemObject item = new itemObject();
				index = item.GetData (changeItemDataSFSArray, index);
				// Only items with basicID above 100 go into the package here; gold and diamond are
				// then set from the message totals.
				if (item.basicID > 100) {				
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(
									item, Z_Player_Manager.getInstants(), true);
				}
			}
			Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(gold);
			Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(diamond);

		}
	}
}

/*
 * Wraps one inventory entry, where type decides which classes Item and Data hold. Item is the
 * per-instance object (Z_Equip, Z_Item or Z_Soul) and Data is its static definition. saveData and
 * GetData exchange the entry with the server as a nested SFSArray, and GetData rebuilds static
 * data through initBaseData. Other methods build entries from an ID or a static record, merge
 * stack counts, and compute the battle-value gain of wearing an equipment entry.
 */
using System;
using System.Collections;
using Sfs2X.Entities.Data;

public class itemObject
{
	public object Item = null;
	public object Data = null;	//对应static data 数据

	public int type; // 1 装备 2 道具 3 魂书 4 金钱
	public int basicID;
	public int num = 0;
	public int maxNum;
	public int Rank;
	public int binding;
	public int nStar;
	public float nEnchantRate;
	public int sell_price;
	//装备是否已经激活
	public int equip_aoyi_jihuo_type;
	public int add_score = 0;//比当前装备多出的战斗力
	public ArrayList Resource_List = new ArrayList ();

	public String propID = string.Empty;
	public String item_name = string.Empty;

	public itemObject ()
	{
	}

	public void saveData (ISFSArray sfaTotal)
	{	
		// Each entry goes into its own inner array appended to sfaTotal. The four counters are
		// always written; the rest only when basicID is positive.
		ISFSArray sfa = new SFSArray ();	
		sfa.AddInt (type);
		sfa.AddInt (basicID);
		sfa.AddInt (num);
		sfa.AddInt (maxNum);

		if (basicID > 0) {
			sfa.AddUtfString (propID);
			sfa.AddInt (Rank);
			sfa.AddInt (binding);
			sfa.AddInt (nStar);
			sfa.AddFloat (nEnchantRate);

			ISFSArray realdata = new SFSArray ();
			if (type == 2) {
				((Z_Item)Item).SaveData (realdata);	
			} else if (type == 4) {
				;
			} else if (type == 1) {
				((Z_Equip)Item).SaveData (realdata);
			} else if (type == 3) {
				((Z_Soul)Item).SaveData (realdata);
			}
			// The per-instance array is appended even when empty, as for type 4, so the reader's
			// layout stays the same.
			sfa.AddSFSArray (realdata);
		}
		sfaTotal.AddSFSArray (sfa);
	}

	/*
	 * 如果type是装备类型  basic_id > 100 则构建数据出来
	 * 如果是基础id 比如 1(金钱)  2 (礼券)，则Item为null
	 */
	public int GetData (ISFSArray sfaTotal, int indexT)
	{
		// Only the inner array at indexT is consumed, so the returned value is indexT + 1, the
		// next entry's position.
		ISFSArray sfa = sfaTotal.GetSFSArray (indexT++);	
		int index = 0;
		type = sfa.GetInt (index++);
		basicID = sfa.GetInt (index++);
		num = sfa.GetInt (index++);
		maxNum = sfa.GetInt (index++);
		if (basicID > 100) {
			propID = sfa.GetUtfString (index++);
			int rank = sfa.GetInt (index++);
			binding = sfa.GetInt (index++);
			nStar = sfa.GetInt (index++);
			nEnchantRate = sfa.GetFloat (index++);
			if (basicID != -1) {
				initBaseData ();
			}
			// Rank is applied after initBaseData, which sets Rank from static data, so the
			// server's value overrides it.
			Rank = rank;
				
			//其他数据	
			ISFSArray secondSfa = sfa.GetSFSArray (index++);				
			int secondindex = 0;
			if (type == 2) {
				Item = new Z_Item ();
				((Z_Item)Item).GetData (secondSfa, secondindex);	
			} else if (type == 4) {
				;
			} else if (type == 1) {
				Item = new Z_Equip ((Z_Equip_data)Data);
				((Z_Equip)Item).GetData (secondSfa, secondindex);
			} else if (type == 3) {
				Item = new Z_Soul ();
				((Z_Soul)Item).GetData (secondSfa, secondindex, basicID);
			}
		}
		return indexT;
	}

	public void initName ()
	{		
		// Data must already hold the static record whose class matches type; every positive type
		// other than 1 and 3 is read as Z_Item_data.
		if (type == 1) {
			item_name = ((Z_Equip_data)Data).getName (true);
		} else if (type == 3) {
			item_name = ((hunshuxing_Data)Data).getName (true);
		} else if (type > 0) {
			item_name = ((Z_Item_data)Data).getName (true);
		}
	}
	/**
	 * 填装除了PropID，以外的其他物品数据
	 * 这样call 通过PropID和basicID才能确定唯一的物品
	 */
	public bool initBaseData ()
	{
		if (type == 1) {		
			Z_Equip_data data = Z_Equip_data_Control.getInstants ().getEquipDataByID (basicID);
			Data = data;
			maxNum = 1; //装备是不能叠加的
			Z_Equip equip = new Z_Equip (data);
			// Builds equipment stats from the nStar and nEnchantRate already held, so those must
			// be set first.
			equip.init (nStar, nEnchantRate, null);
			item_name = data.getName (true);
			Rank = data.getRank ();
			sell_price = data.getPrice ();
			Item = equip;
		} else if (type == 3) { //魂书			
			hunshuxing_Data data = hunshuxing_Data_Control.getInstants ().getHunshuxingDataByID (basicID);	
			if (data == null) {
				// A missing soul record is the only case that returns false, and it skips building
				// Resource_List.
				return false;
			}
			Data = data;
			item_name = data.getName (true);
			sell_price = data.getPrice ();
			Rank = data.getRank ();
			Z_Soul soul = new Z_Soul ();
			Item = soul;
			maxNum = data.getMaxnum ();
		} else if (type > 0) {
			//道具			
			Z_Item_data data = Z_Item_data_Control.getInstants ().getItemDataByID (basicID);
			// A missing prop record leaves maxNum, Data, name, price and Rank unchanged but still
			// creates a Z_Item.
			if (data != null) {
				maxNum = data.Max_number;
				Data = data;
				item_name = data.getName (true);
				sell_price = data.getPrice ();
				Rank = data.getRank ();
			}
			Item = new Z_Item ();
		}
		initResource_List ();
		return true;
	}

	public void initResource_List ()
	{
		if (type == 2) { //物品
			Z_Item_data data = (Z_Item_data)Data;
			if (data != null) {
				// Splits the static resource string into Resource_List; type 4 leaves the list as
				// it was.
				Resource_List = Z_Tools.createStringListFromString (data.getResource ());
			}
		} else if (type == 3) {
			hunshuxing_Data data = (hunshuxing_Data)Data;
			Resource_List = Z_Tools.createStringListFromString (data.getResource1 ());
		} else if (type == 1) {
			Z_Equip_data data = (Z_Equip_data)Data;	
			Resource_List = Z_Tools.createStringListFromString (data.getResource ());;
		} else if (type == 4) {
		}
	}

	public int AddNum (int count)
	{
		int offerNum = 0;
		// maxNum -1 means no limit. Otherwise the stack is capped and the excess is returned: num
		// 8, maxNum 10 and count 5 give num 10 and return 3.
		if (maxNum == -1 || (num + count) < maxNum) {
			num = num + count;
		} else {
			offerNum = num + count - maxNum;
			num = maxNum;
		}	
		return offerNum;
	}

	/**
	 * 初始化装备特有属性，nStar, nEnchantRate 已经初始化从服务器
	 * 
	 */
	public void InitEquipInfo ()
	{
		// Item must hold a Z_Equip; the cast throws for any other non-null type.
		Z_Equip equip = (Z_Equip)Item;
		equip.init (nStar, nEnchantRate, null);
	}

	//初始化所有可能穿戴在身上的装备，比如铠甲，翅膀，法具
	public void InitByEquipBasicID (int basic_id)
	{		
		Z_Equip_data data = Z_Equip_data_Control.getInstants ().getEquipDataByID (basic_id);		
		Data = data;
	}

	public void InitMainMenuEquip (Z_Equip_Atrribute equip_atrribute)
	{
		// Only surface, ID, part and type are copied into a fresh Z_Equip_data, so its other
		// static fields keep their defaults.
		Z_Equip_data mataData = new Z_Equip_data ();
		mataData.setSurface (equip_atrribute.getSurface ());
		mataData.setID (equip_atrribute.getId ());
		mataData.setPart (equip_atrribute.getPart ());	
		mataData.setType (equip_atrribute.getType ());
		Z_Equip equip = new Z_Equip (mataData);
		equip.EnhancedLevel = equip_atrribute.getEquip_enchantLv ();

		Item = equip;				
		Data = mataData;
	}
	/**
	 * 产生一个
	 * itemObject 对象有Item（装备，玩家，道具，魂书），Data（static data)
	 * Item:对应玩家，道具，魂书的个人信息
	 */
	public void NewItemObject (Object data, int item_type)
	{		
		Data = data;
		type = item_type;
		if (type == 2) {
			Z_Item_data itemdata = (Z_Item_data)Data;			
			basicID = itemdata.getID ();
			Rank = itemdata.getRank ();
		} else if (type == 3) {
			hunshuxing_Data itemdata = (hunshuxing_Data)Data;
			basicID = itemdata.getID ();
			Rank = itemdata.getRank ();
		} else if (type == 1) {
			Z_Equip_data itemdata = (Z_Equip_data)Data;
			basicID = itemdata.getID ();
			Rank = itemdata.getRank ();
		}
	}

	public void NewItemObject (int basic_id)
	{		
		// The type comes from the ID. IDs 1 and 2 only set basicID and leave Item, Data and propID
		// as they were.
		type = Player_ItemInfo.getItemType (basic_id);

		Object data = null;
		
		if (basic_id == 1 || basic_id == 2) {
			basicID = basic_id;
		} else {
			if (type == 2) {
				Z_Item_data itemData = Z_Item_data_Control.getInstants ().getItemDataByID (basic_id);
				data = itemData;
			} else if (type == 3) {		
				hunshuxing_Data soulData = hunshuxing_Data_Control.getInstants ().getHunshuxingDataByID (basic_id);			
				data = soulData;
				Z_Soul soul = new Z_Soul ();
				Item = soul;

			} else if (type == 1) {
				Z_Equip_data equipData = Z_Equip_data_Control.getInstants ().getEquipDataByID (basic_id);
				data = equipData;
				Item = new Z_Equip (equipData);
			}
			// propID becomes the ID as text, then the overload reads basicID and Rank from the
			// looked-up record.
			propID = basic_id.ToString ();
			NewItemObject (data, type);
		}
	}

	/**
	 * 装备是否有魔铁
	 */
	public bool isMoTie ()
	{
		bool flag = false;
		// A null Item yields false, but a non-equipment Item makes the cast throw.
		Z_Equip tempEquip = (Z_Equip)Item;
		if (tempEquip != null) {
			if (tempEquip.motie_item_id != 0 && tempEquip.GetMoTieLastTime () > 0) {
				flag = true;
			}
		}
		return flag;
	}
	
	/**
	 * 装备是否是界阶装备
	 */
	public bool isAoYi ()
	{
		bool flag = false;
		Z_Equip tempEquip = (Z_Equip)Item;
		if (tempEquip != null) {
			flag = tempEquip.isAoYi ();
		}
		return flag;
	}

	/**
	 * 装备是否可以激活
	 */
	public bool isAoYiJiHuo ()
	{
		bool flag = false;
		Z_Equip tempEquip = (Z_Equip)Item;
		if (tempEquip != null) {
			if (tempEquip.Is_Equiped > 0) {
				if (tempEquip.jihuo_type == 1) {
					flag = true;
				} else {
					flag = false;
				}
				equip_aoyi_jihuo_type = tempEquip.jihuo_type;
			}
		}
		return flag;
	}

	/***
	 * 计算当前装备比当前玩家穿着的装备加上多少战斗力
	 */
	public void CalculateInfo (bool isForceCalculate=false)
	{
		Z_Player_Manager player = Z_Player_Manager.getInstants ();
		
		// A null Data leaves add_score at 0; Data of another class makes the cast throw.
		Z_Equip_data itemData = (Z_Equip_data)Data;
		if (itemData == null) {
			add_score = 0;
			return;
		}
		
		Player_BattleValue_Manager battlevalue = player.getPlayer_fight_battleValue ();
		battlevalue.isForceCalculate=isForceCalculate;
		battlevalue.CalculateBattleValue (player, 0, null);//当前玩家战斗力
	
		// The order matters: score the current setup, put this entry's propID into its part's
		// equip slot, score again, then restore the saved value. Skipping the restore would leave
		// the player's equip table pointing at this entry.
		string str = player.getPlayeInfo ().equip [itemData.getPart ()];
		player.getPlayeInfo ().equip [itemData.getPart ()] = propID;
		
		Player_BattleValue_Manager temp_battlevalue = player.getPlayer_temp_battleValue ();
		temp_battlevalue.isForceCalculate=isForceCalculate;
		temp_battlevalue.CalculateBattleValue (player, 0, null);//将装备的属性加到自身上，计算战斗力
		
		player.getPlayeInfo ().equip [itemData.getPart ()] = str;
		
		// A positive result means this entry raises the total score over what is worn now.
		add_score = temp_battlevalue.total_score - battlevalue.total_score;
	}
}

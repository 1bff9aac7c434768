/*
 * Applies SmartFoxServer replies for shop, hang-up (sweep) and power events to the client's state.
 * Each handler reads the "method" string from the ISFSObject, branches on it, and then branches on
 * an integer result code. Successful branches write the server's numbers into the shared
 * Z_Player_Manager singletons (gold, diamonds, power, package contents, daily counters). They also
 * set static flags on UI manager classes, and those panels read the flags later to refresh. Item
 * lists arrive in one packed ISFSArray: a leading count, then each item's fields, read in order by
 * itemObject.GetData. HandleShopEvent always ends by hiding the waiting dialog, whatever the
 * method.
 */
using System;
using System.Collections;
using Sfs2X.Entities.Data;
using UnityEngine;

public partial class ServerSendList
{
	/// <summary>
	/// 商城相关事件
	/// </summary>
	/// <param name="dt">数据</param>
	public void HandleShopEvent(ISFSObject dt)
	{
		// Every branch below compares against this string. A method that matches nothing falls
		// through to the final HideDialog only.
		string method = dt.GetUtfString("method");
		
		if("BuyGoods".Equals(method))
		{
			int result = dt.GetInt("BuyReslut");
			// The robot-forge purchase flag is cleared before the result is examined, so it resets
			// on failure as well as on success.
			C_robot_forge.g_buygoods =  false;
			if (result == 1) {
				// 购买道具成功
				int goodNum = dt.GetInt("num");
				int basicId = dt.GetInt("basicID");
				ISFSArray iSFSArray = dt.GetSFSArray ("Good");
				// length is the read cursor into the packed array. Index 0 holds the item count,
				// and each GetData call consumes one item's fields and returns the index where the
				// next item begins. Example: with count 2, item one is read from index 1 and item
				// two from the index item one's GetData returned.
				int length = 0;
				//获取物品信息
				int count = iSFSArray.GetInt (length++);
				ArrayList goodsList = new ArrayList ();
				for (int i = 0; i < count; ++i) {
					itemObject item = new itemObject ();
					length = item.GetData (iSFSArray, length);
					goodsList.Add (item);
				}
				
				// Each parsed item goes through getGoods. The reward tip is raised only when that
				// returns true, and it is given the whole goodsList, so with several accepted
				// items the tip is raised once per item.
				foreach(itemObject item in goodsList){
					if(Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(item, Z_Player_Manager.getInstants())){
						ISFSObject spareParams = new SFSObject ();
						// The count shown comes from the top-level "num" field, not from the
						// parsed item.
						spareParams.PutInt(item.basicID.ToString(), goodNum);
						Z_BaoHeTip.ShowBaoHeTip(Z_Tools.ui_chars_get("huode"), goodsList, spareParams);
					}
				}
				// Called once with the top-level basicID and num after all items are handled, not
				// once per parsed item.
				G_ShopPanelManager.AddBuyPrice(basicId, goodNum);
			} else if (result == 5) {
				// 背包已满
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"),new Color(1,1,1,1),0);
					
			}
			// Result codes other than 1 and 5 show no message; the dialog is hidden for all of
			// them.
			C_WaiteControl.HideDialog();
		}
		else if("BuyDiscount".Equals(method))
		{
			int result = dt.GetInt("BuyReslut");
			int basicId = dt.GetInt("basicId");
			int price = dt.GetInt("price");
			int addnum = dt.GetInt("addnum");
			int type = dt.GetInt("type");
			int actordiamond = dt.GetInt("actordiamond");

			// When buyNum is present, the quick-buy lists are cleared and refilled with this
			// single id/count pair, so earlier entries are dropped. The per-item buy-limit record
			// is updated with the same count.
			if(dt.ContainsKey("buyNum")){
				int buynum = dt.GetInt("buyNum");
				C_QuickBuyManager.g_basids.Clear();
				C_QuickBuyManager.g_nums.Clear();
				C_QuickBuyManager.g_basids.Add(basicId);
				C_QuickBuyManager.g_nums.Add(buynum);
				C_QuickBuyManager.g_reciveserver = true;
				Z_Store_ItemBuyLimit_Control.getInstants().UpdateLimitList(basicId,buynum);
			}
			
			//重置机器人仓库购买标示
			C_robot_forge.g_buygoods =  false;
			// goodName is the base of the tip text used by results 1, 3, 4 and 8.
			string goodName = Z_Tools.GetGoodsNameByID(basicId,true);
			int goodrank = Z_Tools.GetGoodsRankByID(basicId);
			string expend = goodName;
			if(result==1){
				
				// Server-wide limit data, parsed by JsonCommonControl starting at index 0.
				if(dt.ContainsKey("server_limit")){
					ISFSArray tempArrayPacker = dt.GetSFSArray ("server_limit");
					JsonCommonControl.getInstance().getData(tempArrayPacker, 0);
				}
				
				bool issecondGuiz = false;
				bool isChangeForge = false;
				// usedCailiao uses the same count-then-items layout. Each entry is applied through
				// getGoods and sets isChangeForge, which later picks the exchange wording over the
				// buy wording in the broadcast.
				if(dt.ContainsKey("usedCailiao")){
					ISFSArray itemArray = dt.GetSFSArray("usedCailiao");
					int length = 0;
					int addNum1 = itemArray.GetInt(length++);
					for(int k = 0; k < addNum1; ++k)
					{
						itemObject itemObject1 = new itemObject();
						length = itemObject1.GetData(itemArray, length);
						Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods( itemObject1, Z_Player_Manager.getInstants());
						isChangeForge = true;
					}
				}

				// These four refresh flags are raised on every success, whether gold or an item
				// was bought.
				Z_StoreNew_Manager.isUpdateAllDesLabel = true;
				C_PunchingManager.g_result = true;
				C_QuickBuyManager.g_refreshdata = true;
				C_xingyunpanel.isUpdateShow = true;
				// Integer division picks the currency case. For example, basicId 9993 gives
				// 9993/10 = 999, so ids 9990 through 9999 add addnum gold and show a tip with "X"
				// replaced by that amount. Any other id takes the item path.
				if(basicId/10==999){
					expend = Z_Tools.ui_chars_get("huodetongbi").Replace("X",addnum.ToString());
					Z_Tip_Manager.getInstants().StartTipLabel(expend,new Color(1,1,1,1),0);
					Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(addnum);
				}else{
					// Parsed exactly as in BuyGoods, but the tip count uses addnum.
					ISFSArray iSFSArray = dt.GetSFSArray ("Good");
					int length = 0;
					//获取物品信息
					int count = iSFSArray.GetInt (length++);
					ArrayList goodsList = new ArrayList ();
					for (int i = 0; i < count; ++i) {
						itemObject item = new itemObject ();
						length = item.GetData (iSFSArray, length);
						goodsList.Add (item);
					}
					
					foreach(itemObject item in goodsList){
						if(Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(item, Z_Player_Manager.getInstants())){
							ISFSObject spareParams = new SFSObject ();
							spareParams.PutInt(item.basicID.ToString(), addnum);
							Z_BaoHeTip.ShowBaoHeTip(Z_Tools.ui_chars_get("huode"), goodsList, spareParams);
							
							// The purchase tip appears once for each item that getGoods accepted.
							Z_Tip_Manager.getInstants().StartTipLabel(expend+Z_Tools.ui_chars_get("storebuyend01"),new Color(1,1,1,1),0);  
							if(item.type == Z_Package_Data.package_equip){
								Z_Equip_data equip1 = item.Data as Z_Equip_data;
								// Only equipment whose part value is 11 or more triggers a world
								// message. The message has XX replaced by the colored self name
								// and YY by the equipment name, and is sent with channel 3.
								if(equip1!=null && equip1.getPart()>=11 ){
									if(isChangeForge){
										string temp1 = Z_Tools.ui_chars_get("zoumadenggongxistoreduihuan").Replace("XX", MessageManager.GetColorSelfName());
										temp1 = temp1.Replace("YY", equip1.getName(true));
										MessageManager.getInstants().SendWordMessage(temp1,3);
									}else{
										string temp1 = Z_Tools.ui_chars_get("zoumadenggongxistorebuy").Replace("XX", MessageManager.GetColorSelfName());
										temp1 = temp1.Replace("YY", equip1.getName(true));
										MessageManager.getInstants().SendWordMessage(temp1,3);
									}
								}
							}
						}
					}
					// Logged once per item purchase in the form "BuyDiscount;name;price", even if
					// getGoods accepted no item.
					LogSender.getInstants().sendLog("BuyDiscount;"+Z_Tools.GetGoodsNameByID(basicId,true)+";"+price);
				}
				// On success the diamond balance is overwritten with the server's absolute value
				// instead of having the price subtracted.
				Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(actordiamond);
			}else if(result==2){
				// Results 2 to 5 only show a tip; results 3 and 4 append their text to the item
				// name.
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("storebuyend02"),new Color(1,1,1,1),0); 
			}else if(result==3){
				expend = goodName + Z_Tools.ui_chars_get("storebuyend03");
				Z_Tip_Manager.getInstants().StartTipLabel(expend,new Color(1,1,1,1),0); 
			}else if(result==4){
				expend = goodName + Z_Tools.ui_chars_get("storebuyend04");
				Z_Tip_Manager.getInstants().StartTipLabel(expend,new Color(1,1,1,1),0); 
			}else if(result==5){
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"),new Color(1,1,1,1),0); 
			}else if (result == 7) {
				// 购买道具失败
				// 物品已经被别抢买走物品已经被别抢买走
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("buygoodsfailed"),new Color(1,1,1,1),0);  
				// After a result-7 failure, the store is also flagged for a full item refresh.
				Z_StoreNew_Manager.isUpdateItemAll =  true;
			}else if(result==0){
				// Result 0 shows a tip with empty text.
				expend = "";
				Z_Tip_Manager.getInstants().StartTipLabel(expend,new Color(1,1,1,1),0); 
			}else if(result==8){
				// Result 8 reloads the server limit data first, then shows the same suffix as
				// result 3.
				ISFSArray tempArrayPacker = dt.GetSFSArray ("server_limit");
				JsonCommonControl.getInstance().getData(tempArrayPacker, 0);
				expend = goodName + Z_Tools.ui_chars_get("storebuyend03");
				Z_Tip_Manager.getInstants().StartTipLabel(expend,new Color(1,1,1,1),0); 
			}
			// Both run for every BuyDiscount result, including codes not listed above.
			C_WaiteControl.HideDialog();
			C_PunchingManager.g_recivebuy = true;
		}
		else if("getDiscount".Equals(method))
		{
			// The discount id list is cleared and refilled in server order; an empty array leaves
			// it empty.
			ISFSArray tempArrayPacker = dt.GetSFSArray ("data");
			Const.store_tejia_item_list.Clear();
			for(int i=0;i<tempArrayPacker.Size();i++){
				Const.store_tejia_item_list.Add(tempArrayPacker.GetInt(i));
			}
		}
		else if ("sellGoods".Equals(method))
		{
			int result = dt.GetInt("result");
			if (result == 1)
			{
				ISFSArray itemArray = dt.GetSFSArray("itemArray");
				// Each soul id is removed from the package with count 1 before any item is
				// processed.
				ISFSArray soulArray = dt.GetSFSArray("soulIdArray");
				
				for (int n = 0; n < soulArray.Size(); ++n)
				{
					string getSoulId = soulArray.GetUtfString(n);
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemoveItemFromPackage(getSoulId, 1, Z_Player_Manager.getInstants());
				}
				string equipName = string.Empty;
				int allequipgold = 0;
				for (int n = 0; n < itemArray.Size(); ++n)
				{
					string itemStr = itemArray.GetUtfString(n);
					// Each entry must split into at least three fields: id, count and gold.
					// int.Parse throws if the count or gold field is not numeric.
					string []itemInfoArray = Z_Tools.SplitStringToArray(itemStr);
					
					string itemId = itemInfoArray[0];
					int itemNum = int.Parse(itemInfoArray[1]);
					int equipGold = int.Parse(itemInfoArray[2]);
					
					// The item is looked up before it is removed, so its name is still available
					// for the messages.
					itemObject tempItemObject = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(itemId);
					string itemname = tempItemObject.item_name;
					
					if(tempItemObject.type == Z_Package_Data.package_item)
					{
						Z_Item tempitem = (Z_Item)tempItemObject.Item;
						Z_Item_data tempitem_data = (Z_Item_data)tempItemObject.Data;
						itemname =  tempItemObject.item_name;
					}
					
					// One line per sold item is appended, forming the tip text used when only one
					// item was sold.
					equipName+=(itemname+"*"+itemNum+Z_Tools.ui_chars_get("chushouchenggong")+"\n");
					allequipgold+=equipGold;
					
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemoveItemFromPackage(itemId, itemNum, Z_Player_Manager.getInstants());
					// Gold is credited per item, and the running total feeds the summary below.
					Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(equipGold);
					
					string templog = Z_Tools.ui_chars_get("chushouxxxhuode").Replace("[XXX]",itemname);
					templog += equipGold;
					MessageManager.getInstants().AddSystemMessage(templog,1);
				}

				// With two or more items, the per-line text is replaced by a summary. Example:
				// items worth 30 and 50 gold give XX = 80.
				if (itemArray.Size() >= 2)
				{
					string strsssssssssss = Z_Tools.ui_chars_get("quanbuchushouchenggonghuode");
					equipName = strsssssssssss.Replace("XX",allequipgold.ToString());
				}
				
				Z_Tip_Manager.getInstants().StartTipLabel(equipName,new Color(1,1,1,1),0);
				
				Z_FightUI_EquipItem.UpdateEquipItem = true;
				
				G_MusicManager.playEffectMusic("sys114");
			}
			else
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("chushoushibai"),new Color(1,1,1,1),0);
			}
			
			// These panel refresh flags are set whether the sale succeeded or failed.
			SL_PackageManager.s_bRefresh = true;
			SL_BaoguoPanelManager.s_bRefresh = true;
			SL_MyRoleManager.s_bRefresh = true;
			
			C_WaiteControl.HideDialog();
		}
		//购买体力
		else if ("buyPower".Equals(method))
		{
			int result = dt.GetInt("result");
			if (result == 1)
			{
				Z_Player_basicInfo info = Z_Player_Manager.getInstants().getPlayeInfo();
				
				//先计算体力是否超过上限，超过则只添加差额部分
				float finalPower = ClientConst.getInstants().getActivityNumForBuy() + info.getPower();
				if (finalPower > Const.getPowerMax())
				{
					int delta = Const.getPowerMax()-(int)info.getPower();
					MessageManager.getInstants().AddACTIVITYmess(delta);
					info.setPower(Const.getPowerMax());
				}
				else
				{
					int num = ClientConst.getInstants().getActivityNumForBuy();
					MessageManager.getInstants().AddACTIVITYmess(num);
					info.setPower(finalPower);
				}
				
				// Diamonds are deducted locally by the configured price rather than taken from the
				// server's reply.
				info.AddActorDiamond(-ClientConst.getInstants().getActivityPrice());
				info.setBuyPowerNum(info.getBuyPowerNum()+1);
				LogSender.getInstants().sendLog("buyPowerCostDiamond;"+ClientConst.getInstants().getActivityPrice());
				//更新活跃奖励
				Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_GouMaiTiLi,0,1);
				
				if(G_BuyActivityHandler.isExist())
				{
					// The buy-power panel is refreshed only if it currently exists.
					G_BuyActivityHandler.getInstance().refresh();
				}
			}
			else if (result == 2)
			{
				// 没有钻石不能购买
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"), 0f,false);
			}
			
			C_WaiteControl.HideDialog();
		}
		//兑换
		else if ("exchange".Equals(method))
		{
			int result = dt.GetInt("result");
			if(result==1)
			{
				int npc_id = dt.GetInt("npc_id");
				int basicId = dt.GetInt("basicId");
				int functionID = dt.GetInt("functionID");
				int num = dt.GetInt("num");
				
				Z_Player_Manager tempplayer=Z_Player_Manager.getInstants();
				// The NPC entry's value string is split on ";". Field 0 picks the currency (0 is
				// gold, 1 is diamonds, anything else is materials) and field 1 is the unit cost.
				// Example: "0;200" with num 3 deducts 600 gold.
				SNpc_data snpc= SNpc_control.getInstants().getSNpcDataByFunctionIdAndBasicId(functionID, basicId);
				
				string temstring = snpc.getValue();
				string [] costdata = temstring.Split(new string[] {";"},StringSplitOptions.RemoveEmptyEntries);
				
				int conmoney = int.Parse(costdata[0]);
				int consumenum = int.Parse(costdata[1]) * num;
				
				ISFSArray itemArray = dt.GetSFSArray("itemArray");
				int length = 0;
				//获取物品信息
				int count = itemArray.GetInt (length++);
				for (int i = 0; i < count; ++i)
				{
					itemObject item = new itemObject ();
					length = item.GetData (itemArray, length);
					// Unlike BuyGoods, every parsed item is added and shown regardless of
					// getGoods' return value. Each item gets its own one-item list for the tip.
					tempplayer.getPlayer_PackageInfo().getGoods(item,tempplayer);
					ArrayList goodsList = new ArrayList ();
					goodsList.Add(item);
					ISFSObject spareParams = new SFSObject ();
					spareParams.PutInt(item.basicID.ToString(), num);
					Z_BaoHeTip.ShowBaoHeTip(Z_Tools.ui_chars_get("huode"), goodsList, spareParams);

					string expend = G_ShopPanelManager.expendInfo(item.basicID,num);
					Z_Tip_Manager.getInstants().StartTipLabel(expend,Color.white,0);
					// Only equipment paid for with materials advances world event TYPE15 with id
					// 19.
					if(item.type == Z_Package_Data.package_equip 
					   && conmoney != 0 
					   && conmoney != 1)
					{
						Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 19, 1);
					}
				}

				if(conmoney==0){
					tempplayer.getPlayeInfo().AddActorGold(-consumenum);
					LogSender.getInstants().item_buy(""+basicId, Z_Tools.GetGoodsTypeByID(basicId),consumenum, 0,"","");
				}else if(conmoney==1){
					tempplayer.getPlayeInfo().AddActorDiamond(-consumenum);
				}else{
					// For material payment, the usedCailiao entries are applied through getGoods
					// in the same way BuyDiscount does.
					ISFSArray tempArrayPacker = dt.GetSFSArray ("usedCailiao");
					int length1 = 0;
					int addNum1 = tempArrayPacker.GetInt(length1++);
					for(int k = 0; k < addNum1; ++k)
					{
						itemObject itemObject1 = new itemObject();
						length1 = itemObject1.GetData(tempArrayPacker, length1);
						tempplayer.getPlayer_PackageInfo().getGoods( itemObject1, Z_Player_Manager.getInstants());
					}
				}
				// The success path leaves hiding the dialog to the call at the end of the method.
				G_ShopPanelManager.exchangeSuccess();
			}
			else if(result == 0)
			{
				//  物不足;
				C_WaiteControl.HideDialog();
			}
			else if(result == 2)
			{
				//  材料数量不足
				C_WaiteControl.HideDialog();
			}
			else
			{
				C_WaiteControl.HideDialog();
			}
		}
		else if("getBuyLimitRecordNum".Equals(method))
		{
			// pidArray and data are parallel arrays: entry s of one pairs with entry s of the
			// other, so data must be at least as long as pidArray. The quick-buy lists are
			// replaced, not merged.
			int result = dt.GetInt("result");
			if(result==1){
				ISFSArray tempArrayPacker1 = dt.GetSFSArray ("pidArray");
				ISFSArray tempArrayPacker2 = dt.GetSFSArray ("data");
				C_QuickBuyManager.g_basids.Clear();
				C_QuickBuyManager.g_nums.Clear();
				for(int s=0;s<tempArrayPacker1.Size();s++){
					C_QuickBuyManager.g_basids.Add(tempArrayPacker1.GetInt(s));
					C_QuickBuyManager.g_nums.Add(tempArrayPacker2.GetInt(s));
				}
				C_QuickBuyManager.g_reciveserver = true;
			}
		}
		else if("getBuyLimitItems".Equals(method))
		{
			int result = dt.GetInt("result");
			if(result==1){
				ISFSArray tempArrayPacker1 = dt.GetSFSArray ("pidArray");
				ISFSArray tempArrayPacker2 = dt.GetSFSArray ("data");
				// The buy-limit list is rebuilt from scratch from the same parallel pidArray/data
				// layout.
				Z_Store_ItemBuyLimit_Control.getInstants().item_buy_limit_list.Clear();
				for(int s=0;s<tempArrayPacker1.Size();s++){
					Z_Store_ItemBuyLimit tempitemT = new Z_Store_ItemBuyLimit();
					tempitemT.item_basic_id = tempArrayPacker1.GetInt(s);
					tempitemT.buy_num = tempArrayPacker2.GetInt(s);
					Z_Store_ItemBuyLimit_Control.getInstants().item_buy_limit_list.Add(tempitemT);
				}
				if(dt.ContainsKey("server_limit")){
					ISFSArray tempArrayPacker3 = dt.GetSFSArray ("server_limit");
					JsonCommonControl.getInstance().getData(tempArrayPacker3, 0);
				}
			}
		}
		else if("buyHangUpTimes".Equals(method))
		{
			int result = dt.GetInt("result");
		}
		else if("buyZhenhunTimes".Equals(method))
		{
			int result = dt.GetInt("result");
			if(result==1){
				// On success the daily count is adjusted by −1 and the bought count by +1. The
				// configured diamond price is deducted locally. Both related panels refresh only
				// if they exist.
				Z_Player_basicInfo tempinfo = Z_Player_Manager.getInstants().getPlayeInfo();
				tempinfo.AddEveryDayZhenHunTimes(-1);
				tempinfo.AddActorDiamond(-ClientConst.getInstants().getBuyZhenHunConsumeDiamond());
				tempinfo.addBuyZhenHunTimes(1);
				if(G_BuyZHChallengeManager.isExist())
				{
					G_BuyZHChallengeManager.getInstance().refresh();
				}
				if(G_ZhenHunManager.isExist())
				{
					G_ZhenHunManager.getInstance().refreshChallengeNum();
				}
				LogSender.getInstants().sendLog("buyZhenhunTimes;1;"+ClientConst.getInstants().getBuyZhenHunConsumeDiamond());
			}
		}
		else if("YuekaFirstGet".Equals(method))
		{
			int result = dt.GetInt("result");
			if(result==1){
				int diamond_num = dt.GetInt("diamond_num");
				int add_diamond = dt.GetInt("add_diamond");
				// The diamond balance is set absolutely and the first-claim flag is stored as 1.
				// add_diamond is passed to the reward tip along with an empty item list.
				Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(diamond_num);
				C_LiBaoDataManager.getInstants().isYuekaFirstGet = 1;
				Z_StoreNew_YueKa.isUpdateYueKa = true;
				Z_BaoHeTip.ShowBaoHeTip(Z_Tools.ui_chars_get("huode"), new ArrayList(), null, 0, 0, add_diamond);
			}else if(result==2){
				//已经领取 
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("yilingqu"), 0f,false);
			}
		}
		else if("buyWorldBossBuffer".Equals(method))
		{
			int result = dt.GetInt("result");
			
			if(result==1){
				// Success only overwrites the diamond balance with the server value.
				int diamond_num = dt.GetInt("diamond_num");
				int add_diamond = dt.GetInt("add_diamond");
				Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(diamond_num);
				
			}else if(result==2){
				UI_General_TipPanel tipPanel = UI_General_TipPanel.CreatePanel();
				// Result 2 opens a general tip panel with XX replaced by the currency text; result
				// 3 opens one with a missing-buff text.
				tipPanel.UpdateTip(null,Z_Tools.ui_chars_get("storebuyitemaffirm03").Replace("XX", Z_Tools.ui_chars_get("xuanshi")));
			}else if(result==3){
				UI_General_TipPanel tipPanel = UI_General_TipPanel.CreatePanel();
				tipPanel.UpdateTip(null,Z_Tools.ui_chars_get("nosuchabuff"));
			}
			
		}
		
		// Runs after every shop method, so branches that already hid the dialog hide it again.
		C_WaiteControl.HideDialog();		
	}
	
	/// <summary>
	/// 挂机相关事件;
	/// </summary>
	/// <param name="dt">Dt.</param>
	public void HandleHangUpEvent(ISFSObject dt)
	{
		// Dispatches on method just as HandleShopEvent does, but has no shared HideDialog at the
		// end; only some branches hide it.
		string method = dt.GetUtfString("method");
		
		if ("startHangUp".Equals(method))
		{
			int result = dt.GetInt("result");
			//result
			//1,开始挂机规则，
			//2,所有正在进行的挂机，并设定这些挂机的挂机结束时间
			//3,玩家体力不足
			//4,VIP等级不足
			//5,玩家今日已经挂机次数不足
			//6,背包已满
			//7,没有找到可以挂机的副本数据
			if (result == 1)
			{
				long endTime = dt.GetLong("endTime");
				if (null != G_LevelInfoPanelManager.getInstance())
				{
					// The end time is passed on only when the level-info panel exists; otherwise
					// the reply has no visible effect.
					G_LevelInfoPanelManager.getInstance().acceptStartSweep(true, endTime);
				}
			}
			else if (result == 6)
			{
				// Result 6 records newbie-guide break code "22"; other failure codes do nothing
				// here.
				C_NewbieGuideManager.SetBreakLine(NewbieGuideType.Action_Error_Code, "22");
			}
			
		}
		//挂机结束，弹出奖励面板（公共的奖励显示面板），显示挂机奖励，面板构建当中。。。。
		//挂机奖励显示面板；
		else if ("endHangUp".Equals(method))
		{
			int result = dt.GetInt("result");
			//endHangUpResult
			//1,成功，一次挂机结束，经验，金币，物品表，挂机结束时间endTime，以及是否继续开启挂机.
			//2，挂机结束时间还没到（此标识返回时不会弹出挂机奖励的面板）
			//3,可以结束挂机，但是此次挂机奖励含有物品，但是背包已满
			//4,挂机精英副本之前高级副本未满星
			//5,玩家vip不够
			//6,玩家不存在到达竞技副本次数
			//7,还没到挂机结束时间
			//8,背包已满
			if (result == 1 || result == 3)
			{
				// Results 1 and 3 are both handled as a finished run with rewards.
				int gold = dt.GetInt("gold");
				int exp = dt.GetInt("exp");
				bool needStart = dt.GetBool("needStart");
				int levelID = dt.GetInt("levelID");
				int diff = dt.GetInt("difficulty");
				//更新数据;
				C_Level_Status templ = C_Level_Status_Control.getInstance().getLevelStatusForID(levelID, diff);
				Z_Player_basicInfo tempinfo = Z_Player_Manager.getInstants().getPlayeInfo();
				// Net gold is the reward minus the level's sweep gold cost. Example: reward 500
				// with cost 100 adds 400.
				tempinfo.AddActorGold(gold-templ.getSdconsumegold());
				tempinfo.AddExp(exp);
				// Power is reduced by the level's power cost, and the same amount is reported to
				// the daily activity rewards.
				tempinfo.addPower(-1*templ.getExpendPower());
				Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_UseXingDongli,0,templ.getExpendPower());
				tempinfo.addEveryDayHangUpTimes(1);
				
				//战场扫荡减少次数
				int tempentris = templ.getLevelEntries();
				// Levels with an entry limit consume one entry per finished run.
				if(tempentris>0)
				{
					ZhenHunManager.getInstance().updateEnterCountByLevelID(levelID,1);
				}

				if (null != G_LevelInfoPanelManager.getInstance())
				{
					// needStart tells whether another run begins; endTime is read only in that
					// case.
					if (needStart)
					{
						long endTime = dt.GetLong("endTime");
						G_LevelInfoPanelManager.getInstance().acceptStartSweep(true, endTime);
					}
					else
					{
						G_LevelInfoPanelManager.getInstance().acceptStartSweep(false, 0);
					}
					
					G_LevelInfoPanelManager.getInstance().acceptSweepResultForOne(exp, gold);
				}
			}
			else
			{
				// Any other result, including 2, records newbie-guide break code "23".
				C_NewbieGuideManager.SetBreakLine(NewbieGuideType.Action_Error_Code, "23");
			}
		}
		else if ("huodongSaodang".Equals(method))
		{
			int result = dt.GetInt("result");
			if (result == 1)
			{
				int gold = dt.GetInt("gold");
				int exp = dt.GetInt("exp");
				int num = dt.GetInt("num");
				int dangqianXuanshi = dt.GetInt("dangqianXuanshi");
				int levelID = dt.GetInt("levelID");
				int diff = dt.GetInt("difficulty");
				// Diamonds are set to the server's absolute balance.
				Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(dangqianXuanshi);
				ISFSArray itemArray = dt.GetSFSArray("usedCailiao");
				// usedCailiao is null-checked here, while addItem below is guarded with
				// ContainsKey; either may be absent.
				if(itemArray!=null){
					int length1 = 0;
					int addNum1 = itemArray.GetInt(length1++);
					for(int k = 0; k < addNum1; ++k)
					{
						itemObject itemObject1 = new itemObject();
						length1 = itemObject1.GetData(itemArray, length1);
						Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods( itemObject1, Z_Player_Manager.getInstants());
					}
				}
				
				// Reward items are both added to the package and collected for the sweep panel.
				ArrayList items = new ArrayList ();
				if(dt.ContainsKey("addItem")){
					ISFSArray tempArrayPacker = dt.GetSFSArray ("addItem");
					
					int length2 = 0;
					int addNum = tempArrayPacker.GetInt(length2++);
					for(int j = 0; j < addNum; ++j)
					{
						itemObject itemObject1 = new itemObject();
						length2 = itemObject1.GetData(tempArrayPacker, length2);
						items.Add(itemObject1);
						Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods( itemObject1, Z_Player_Manager.getInstants());
					}
				}
				
				//更新数据;
				C_Level_Status templ = C_Level_Status_Control.getInstance().getLevelStatusForID(levelID, diff);
				Z_Player_basicInfo tempinfo = Z_Player_Manager.getInstants().getPlayeInfo();
				// Gold and experience are multiplied by the run count. Unlike endHangUp, no sweep
				// gold cost or power is subtracted here.
				tempinfo.AddActorGold(gold*num);
				tempinfo.AddExp(exp*num);
				// Level ids 2600007 to 2600012 feed one daily activity and the Cangbao02 counter,
				// and 2600001 to 2600006 feed the other activity and Cangbao01. Other ids update
				// neither.
				if(2600007<=levelID && 2600012>=levelID){
					Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_CangBaoDiGong,0,templ.getExpendPower()*num);
					Z_Player_Manager.getInstants().getPlayeInfo().AddCangbao02_times(num);
				}else if(2600001<=levelID && 2600006>=levelID){
					Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_YunLingKuangDong,0,templ.getExpendPower()*num);
					Z_Player_Manager.getInstants().getPlayeInfo().AddCangbao01_times(num);
				}

				tempinfo.addEveryDayHangUpTimes(num);
				Z_Player_Manager.getInstants().getPlayer_QuestInfo().FinishLevelTask(levelID, diff);
				Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15,14,num);
				
				// The sweep panel reads these statics; g_shownum restarts at 0, and g_recivesweep
				// is set last after the data is in place.
				C_SweepPanelManager.g_items = items;
				C_SweepPanelManager.g_shownum = 0;
				C_SweepPanelManager.g_num = num;
				C_SweepPanelManager.g_recivesweep = true;
			}
			else if (result == 2)
			{
				// 钻石不足
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"), 0f,false);
				// A diamond shortfall also opens the buy-diamond component under the prompt root.
				G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null, false);
			}
			else if (result == 3)
			{
				// 不够次数了，请提升VIP等级
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("shengyutiaozhancishubuzutishengVIP"), 0f,false);
			}
			else if (result == 4)
			{
				// Results 4 to 6 show a tip only; unlisted codes do nothing.
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("saodangcishuyiyongwanmingrizaishi"), 0f,false);
			}
			else if( result==5)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dangqiansaodangjuanbuzu"), 0f,false);
			}
			else if(result==6)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguoyimanwupintongguoyoujianfasong"), 0f,false);
			}
		}
		else if ("mutipleImmediatelyEnd".Equals(method))
		{
			int result = dt.GetInt("result");
			if (result == 1)
			{
				int gold = dt.GetInt("gold");
				int exp = dt.GetInt("exp");
				int num = dt.GetInt("num");
				int levelID = dt.GetInt("levelID");
				int diff = dt.GetInt("difficulty");
				ISFSArray itemArray = dt.GetSFSArray("usedCailiao");
				if(itemArray!=null){
					int length1 = 0;
					int addNum1 = itemArray.GetInt(length1++);
					for(int k = 0; k < addNum1; ++k)
					{
						itemObject itemObject1 = new itemObject();
						length1 = itemObject1.GetData(itemArray, length1);
						Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods( itemObject1, Z_Player_Manager.getInstants());
					}
				}
				
				ArrayList items = new ArrayList ();
				if(dt.ContainsKey("addItem")){
					ISFSArray tempArrayPacker = dt.GetSFSArray ("addItem");
					
					int length = 0;
					int addNum = tempArrayPacker.GetInt(length++);
					for(int j = 0; j < addNum; ++j)
					{
						itemObject itemObject1 = new itemObject();
						length = itemObject1.GetData(tempArrayPacker, length);
						items.Add(itemObject1);
						Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods( itemObject1, Z_Player_Manager.getInstants());
					}
				}
				
				//更新数据;
				C_Level_Status templ = C_Level_Status_Control.getInstance().getLevelStatusForID(levelID, diff);
				Z_Player_basicInfo tempinfo = Z_Player_Manager.getInstants().getPlayeInfo();
				// Same bookkeeping as endHangUp, multiplied by num. Example: gold 500, cost 100,
				// num 3 adds 1200. A power cost of 6 with num 3 removes 18 power.
				tempinfo.AddActorGold((gold-templ.getSdconsumegold())*num);
				tempinfo.AddExp(exp*num);
				tempinfo.addPower(-1*templ.getExpendPower()*num);
				Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_UseXingDongli,0,templ.getExpendPower()*num);
				tempinfo.addEveryDayHangUpTimes(num);
				
				//战场扫荡减少次数
				int tempentris = templ.getLevelEntries();
				if(tempentris>0)
				{
					// Entry-limited levels consume num entries at once.
					ZhenHunManager.getInstance().updateEnterCountByLevelID(levelID,num);
				}
				
				Z_Player_Manager.getInstants().getPlayer_QuestInfo().FinishLevelTask(levelID, diff);
				Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15,14,num);
				
				C_SweepPanelManager.g_items = items;
				C_SweepPanelManager.g_shownum = 0;
				C_SweepPanelManager.g_num = num;
				C_SweepPanelManager.g_recivesweep = true;
			}
			else if(result == 9)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguoyimanwupintongguoyoujianfasong"), 0f,false);
			}
			else
			{
				// Every result other than 1 and 9 records newbie-guide break code "24".
				C_NewbieGuideManager.SetBreakLine(NewbieGuideType.Action_Error_Code, "24");
			}
			
			// The dialog is hidden for every result of this method.
			C_WaiteControl.HideDialog();
		}
		else if ("cancelHangUp".Equals(method))
		{
			int result = dt.GetInt("result");
			//result
			//1，成功放弃挂机；
			//2，挂机的战场JID不存在，放弃挂机失败
			//3，没有找到此次挂机的数据
			//4，结束挂机时间还未到。
			//5，背包已满，放弃挂机失败；
			//6，精英战场活动未开启
			//7，没找到此次挂机的配置
			//8，战场达到VIP等级不够。
			//9，扫荡券不够
			//10，进入战场次数不足
		}
		
		//立即完成购买;
		else if ("buySaoDangjuan".Equals(method))
		{
			int result = dt.GetInt("result");
			if (1 == result)
			{
				int actorDiamond = dt.GetInt("actorDiamond");
				// Diamonds are set to the server balance before the bought items are added.
				Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(actorDiamond);
				//引导购买扫荡券、更新扫荡信息（非常重要的协议，必须要有对这个协议的返回；
				
				ISFSArray itemlist = dt.GetSFSArray ("itemlist");
				int length1 = 0;
				int addNum = itemlist.GetInt (length1++);
				for (int i = 0; i < addNum; ++i) 
				{
					itemObject itemObjectTmp1 = new itemObject ();
					length1 = itemObjectTmp1.GetData (itemlist, length1);
					
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods (itemObjectTmp1, Z_Player_Manager.getInstants());
				}
				// Asks the sweep panel to refresh after the package has changed.
				C_SweepPanelManager.g_refresh = true;
			} 
			else if(result == 2)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"), 0f,false);
			}
			else if(result == 0)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"), 0f,false);
			}
			
			// Hidden for every result, including codes with no message.
			C_WaiteControl.HideDialog();
		}
	}
	
	/// <summary>
	/// 装备物品事件
	/// </summary>
	/// <param name="dt">数据</param>
	public void HandleEquipItemEvent(ISFSObject dt)
	{
		int result = dt.GetInt("result");
	}
	
	/// <summary>
	/// 刷新体力事件;
	/// </summary>
	/// <param name="dt">数据</param>
	public void HandleRefreshPowerEvent(ISFSObject dt)
	{
		int result = dt.GetInt("result");
		if (1 == result)
		{
			float power = dt.GetFloat("power");
			int time = dt.GetInt("time");
			// The refresh time is stored before power is set; power is a float.
			Const.RefreshXingdongliTime = time;
			Z_Player_Manager.getInstants().getPlayeInfo().setPower(power);
		}
	}
}

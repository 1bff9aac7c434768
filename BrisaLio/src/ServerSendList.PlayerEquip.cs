/*
 * Applies one server reply about equipment to the client, choosing a branch by the reply's
 * "method" string. The branches cover enhancing, decomposing, equipping, item lookup, package
 * exchange, adding grooves, unequipping and "chuancheng". Most branches parse item lists from SFS
 * arrays with itemObject.GetData and hand each item to the package's getGoods. They then update
 * gold or diamond on the Z_Player_Manager singleton. Results reach the UI in two ways: some panels
 * are called directly, and others poll static fields on their manager classes, where the ready
 * flag is written after the data it announces. Most branches end by hiding the wait dialog.
 */
using System.Collections;
using Sfs2X.Entities.Data;
using System.Collections.Generic;
using UnityEngine;

//对服务器过来的数据做处理的类.
public partial class ServerSendList {

    //玩家装备
    public void HandlePlayerEquip(ISFSObject dt) {

        // Any method name that matches no branch falls through, and nothing happens.
        string method_name = dt.GetUtfString ("method");
		if(method_name=="RequestEnhanceEquip") {
			//强化
			bool m_effect=dt.GetBool ("m_Ehanceresult");
			int type=dt.GetInt("type");
			List<itemObject> l3 = new List<itemObject>();
			ISFSArray arr3 = dt.GetSFSArray("usedCailiao");
            // Counted-array layout: element 0 holds the item count, and each item's fields follow
            // in turn. GetData reads from the given index and returns the index just past that
            // item, so the cursor is passed along. For example, with a count of 2 and a first item
            // of k slots, the second item starts at 1+k.
            int len = 0;
            int lensum3 = arr3.GetInt(len++);
			for (int i = 0; i < lensum3; i++) {
				itemObject item = new itemObject();
                len = item.GetData(arr3, len);
				l3.Add(item);
			}

			// Items are collected first and only then passed to getGoods, so the whole array is
			// parsed before the package changes.
			foreach(itemObject goods in l3)
			{	
		
				Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(goods, Z_Player_Manager.getInstants(), true);
			}
		

			// Both this list and usedZhufujuan are optional in the reply; a missing key just skips
			// that list.
			if(dt.ContainsKey("usedQianghuaji"))
			{
				List<itemObject> l = new List<itemObject>();
				ISFSArray arr = dt.GetSFSArray("usedQianghuaji");
                int lens = 0;
                int lensum = arr.GetInt(lens++);
				for (int i = 0; i < lensum; i++) {
					itemObject item = new itemObject();
                    lens = item.GetData(arr, lens);
					l.Add(item);
				}
	
			foreach(itemObject goods in l)
			{	
				
				   Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(goods, Z_Player_Manager.getInstants(),true);
			}
		}
		if(dt.ContainsKey("usedZhufujuan"))
		{
			List<itemObject> l2 = new List<itemObject>();
			ISFSArray arr2 = dt.GetSFSArray("usedZhufujuan");
            int len2 = 0;
            int lensum2 = arr2.GetInt(len2++);
			for (int i = 0; i < lensum2; i++) {
				itemObject item = new itemObject();
                len2 = item.GetData(arr2, len2);
				l2.Add(item);
			}
	
			foreach(itemObject goods in l2)
			{	
				
				Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(goods, Z_Player_Manager.getInstants(),true);
			}
		}
			// The cost is subtracted locally from the current gold, whereas the groove branch
			// overwrites gold with the server's total.
			int needGold=dt.GetInt("needGold");
			Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(-needGold);
			// The forge panel's strengthen tab sent the request while its slot holds the equipment:
			// its RefreshRecive polls these flags. Otherwise the enhance workshop sent it.
			if(C_ForgeMonoManager.g_equipdata != null)
			{
				// The forge panel polls g_recivestreagth, so that flag is set after the result,
				// type and level are stored.
				C_ForgeMonoManager.g_result = m_effect;
				C_ForgeMonoManager.g_resulttype = type;
				C_ForgeMonoManager.g_nowlevel = dt.GetInt("level");
				C_ForgeMonoManager.g_recivestreagth = true;
			}
			else
				C_StrengthenPanlManager.getInstance().m_strengthenmanager.FinishStreagth(type,dt.GetInt("level"));
			C_WaiteControl.HideDialog();
			
		}else if(method_name=="decomposeEquip"){
			//分解装备
			int result=dt.GetInt("decomposeResult");
			// Only result 1 changes items or the summary lists; any other code is just stored in
			// g_result for the panel.
			if(result==1){
				ISFSArray arr1=dt.GetSFSArray("equipSfsArray");
				ISFSArray arr2=dt.GetSFSArray("suipianNumArray");
				ISFSArray arr3=dt.GetSFSArray("suipianResult");
				ISFSArray arr4=dt.GetSFSArray("qianghuajiNumArray");
				ISFSArray arr5=dt.GetSFSArray("qianghuajiResult");
				// The summary lists are cleared on every reply, so the panel shows only this
				// decomposition's totals.
				C_ResolvePanelMonomanager.g_basid.Clear();
				C_ResolvePanelMonomanager.g_nums.Clear();
				int basid=0;
				int num=0;
				// The five arrays are parallel by index i: arr1 holds equipment ids, arr3 and arr2
				// hold the fragment item list and count, and arr5 and arr4 do the same for
				// qianghuaji.
				for(int i=0;i<arr1.Size();i++){
					ISFSArray arr6=arr3.GetSFSArray(i);

					//碎片
					C_ForgeMonoManager.g_equippid=arr1.GetUtfString(i);
					// An empty id skips the slot, including its fragment and qianghuaji entries.
					if(C_ForgeMonoManager.g_equippid.Equals(string.Empty)){
						continue;
					}
					itemObject item=Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(C_ForgeMonoManager.g_equippid);
					Z_Equip e=item.Item as Z_Equip;
					//移除镶嵌的灵魂石
					for(int j=0;j<e.GetGroove_Soul_List().Count;j++)
                    {   
                       Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemoveItemFromPackage(e.GetGroove_Soul_List()[j],1,Z_Player_Manager.getInstants());
                    }
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemoveItemFromPackage(C_ForgeMonoManager.g_equippid, 1, Z_Player_Manager.getInstants());
					int passlen=0;
                    int lensum = arr6.GetInt(passlen++);
					ArrayList l1 = new ArrayList();
					for (int j = 0; j < lensum; j++) {
						itemObject goods = new itemObject();
                        passlen = goods.GetData(arr6, passlen);
						l1.Add(goods);
						// basid keeps the basicID of the last listed item. It is set to 0 only
						// once, before the loop, so an empty list leaves the previous slot's id in
						// place.
						basid = goods.basicID;
					}
					
					foreach(itemObject goods1 in l1)
					{	
						Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(goods1, Z_Player_Manager.getInstants(),true);
					}

					num = arr2.GetInt(i);
					// Counts are merged by basicID. For example, two slots each yielding basicID 5
					// with counts 3 and 2 give g_basid [5] and g_nums [5].
					if(basid != 0 && num != 0){
						bool isin = false;
						for(int j=0;j<C_ResolvePanelMonomanager.g_basid.Count;j++){
							if(C_ResolvePanelMonomanager.g_basid[j] == basid){
								C_ResolvePanelMonomanager.g_nums[j] = C_ResolvePanelMonomanager.g_nums[j] + num;
								isin = true;
								break;
							}
						}
						if(!isin){
							C_ResolvePanelMonomanager.g_basid.Add(basid);
							C_ResolvePanelMonomanager.g_nums.Add(num);
						}
					}

                    // arr6 is reused for the qianghuaji list of the same slot, parsed in the same
                    // counted layout.
                    arr6 = arr5.GetSFSArray(i);
                    int lens = 0;
                    int lensum2 = arr6.GetInt(lens++);
					ArrayList l2 = new ArrayList();
					for (int j = 0; j < lensum2; j++) {
						itemObject goods = new itemObject();
						lens = goods.GetData(arr6, lens);
						
						l2.Add(goods);
						basid = goods.basicID;
					}
					foreach(itemObject goods1 in l2)
					{	
						Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(goods1, Z_Player_Manager.getInstants(),true);
					}	

					num = arr4.GetInt(i);
					if(basid != 0 && num != 0){
						bool isin = false;
						for(int j=0;j<C_ResolvePanelMonomanager.g_basid.Count;j++){
							if(C_ResolvePanelMonomanager.g_basid[j] == basid){
								C_ResolvePanelMonomanager.g_nums[j] = C_ResolvePanelMonomanager.g_nums[j] + num;
								isin = true;
								break;
							}
						}
						if(!isin){
							C_ResolvePanelMonomanager.g_basid.Add(basid);
							C_ResolvePanelMonomanager.g_nums.Add(num);
						}
					}
				}
			}
			// g_reciveresovel is raised after g_result, so the polling panel reads a complete
			// result.
			C_ResolvePanelMonomanager.g_result=result;
			C_ResolvePanelMonomanager.g_reciveresovel=true;
		}else if(method_name=="equipItem") {
			C_WaiteControl.HideDialog();
			//穿装备
			bool result=dt.GetBool("m_result");
			int index=dt.GetInt("m_index");
			if(result){
				itemObject item=new itemObject();
                ISFSArray arr = dt.GetSFSArray("data");
                // A temporary item is parsed only to get the propID. The existing client object is
                // then refilled from the same data, so references held elsewhere see the update.
                item.GetData(arr, 0);
				itemObject itemobject=Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(item.propID);
                itemobject.GetData(arr, 0);
				// The equip slot at m_index now holds the item's propID; the set recount runs
				// after this write.
				Z_Player_Manager.getInstants().getPlayeInfo().getEquip()[index]=itemobject.propID;	

				Z_Player_Manager.getInstants().GetEquipTaoNum(itemobject);//重新计算各个套装的件数,以及获得有几套套装
			}else{
				C_NewbieGuideManager.SetBreakLine(2,"2");
			}
		}else if(method_name.Equals("RequestItem")){
			bool result = dt.GetBool("m_result");
			if(result)
			{
				ISFSArray arr = dt.GetSFSArray("item");
				itemObject item=new itemObject();
				item.GetData(arr, 0);
				// The flag is raised on both success and failure; a null g_reciveitem marks the
				// failure. This branch does not hide the wait dialog.
				C_MessagelistManager.g_reciveitem = item;
				C_MessagelistManager.g_isreciveinfo=true;
			}
			else
			{
				C_MessagelistManager.g_reciveitem = null;
				C_MessagelistManager.g_isreciveinfo=true;
			}
		}
		//背包与装备栏交换
		else if(method_name=="ExchangeItemFromPackage"){
			C_WaiteControl.HideDialog();
			bool result=dt.GetBool("m_result");
			if(result)
			{
				int index=dt.GetInt("m_index");
                ISFSArray arr = dt.GetSFSArray("data");
				itemObject item=new itemObject();
                item.GetData(arr, 0);
				itemObject itemobject=Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(item.propID);
                itemobject.GetData(arr, 0);
				Z_Player_Manager.getInstants().getPlayeInfo().getEquip()[index]=itemobject.propID;	

				Z_Player_Manager.getInstants().GetEquipTaoNum(itemobject);//重新计算各个套装的件数,以及获得有几套套装
			
				// TopackPID names the piece moved back to the package. Its Is_Equiped is cleared
				// only when the id is non-empty and the item is found.
				string TopackPID=dt.GetUtfString("TopackPID");
				if(!string.IsNullOrEmpty(TopackPID))
				{
					itemObject tp_item = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(TopackPID);
					if(tp_item != null)
					{
						Z_Equip tp_t_equip = tp_item.Item as Z_Equip;
						tp_t_equip.Is_Equiped = 0;
					}
				}	
			}else{
				C_NewbieGuideManager.SetBreakLine(2,"3");
			}
		}else if(method_name=="addEquipGrooveNum") {

			// Result codes: 1 applies the new groove. 0, 2 and 6 show the same failure tip, and 3,
			// 4 and 5 show their own tips. Code 6 still applies the gold, diamond and item
			// changes.
			int result=dt.GetInt("result");
			if(result==0)
			{
				//提示: 打孔失败
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dakongshibai"));
				C_WaiteControl.HideDialog();
			}else if(result==1){
				string pid=dt.GetUtfString("pid");
				itemObject item=Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(pid);
				Z_Equip e=item.Item as Z_Equip;
				// The groove count is incremented locally instead of being read from the reply.
				e.Groove_num++;

				int index=dt.GetInt("index");
				int gold=dt.GetInt("gold");
				int diamond=dt.GetInt("diamond");

                ISFSArray arr = dt.GetSFSArray("changeItemData");
                int passlen = 0;  
                int lensum = arr.GetInt(passlen++);
				for (int i = 0; i < lensum; i++) {
					itemObject goods = new itemObject();
                    passlen = goods.GetData(arr,passlen);
					// Only items whose basicID is above 100 are passed to getGoods; the rest are
					// parsed just to advance the cursor.
					if(goods.basicID>100)
						Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(goods, Z_Player_Manager.getInstants(),true);
				}

				// Gold and diamond are set to the server's totals instead of being adjusted by a
				// difference.
				Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(gold);
				Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(diamond);

				//最新的提示：打孔成功
				string msg=Z_Tools.ui_chars_get("dakongchenggong");
				// The tip template uses "@@" for the equipment name and "##" for the groove index.
				// For example, index 2 puts "2" where "##" was.
				msg = msg.Replace("@@", ((Z_Equip_data)item.Data).getName(true));
				msg = msg.Replace("##", index.ToString());
				Z_Tip_Manager.getInstants().StartTipLabel(msg);
				// The groove panel is refreshed after the item, currency and groove count are all
				// updated.
				GL_SoulEaterDakongManager.GetInstance().Refresh(item);

				C_WaiteControl.HideDialog();
			}else if(result==2){
				//提示: 打孔失败
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dakongshibai"));
				C_WaiteControl.HideDialog();
			}else if(result==3){
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dakongyidashangxian"));
				C_WaiteControl.HideDialog();
			}else if(result==4){
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dakongdengjibuzu"));
				C_WaiteControl.HideDialog();
			}else if(result==5){
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dakongcailiaobuzu"));
				C_WaiteControl.HideDialog();
			}else if(result==6){
				//提示: 打孔失败
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dakongshibai"));
				string pid=dt.GetUtfString("pid");
				itemObject item=Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(pid);
				int gold=dt.GetInt("gold");
				int diamond=dt.GetInt("diamond");
                ISFSArray arr1 = dt.GetSFSArray("changeItemData");
                int passlen = 0;  
                int lensum1 = arr1.GetInt(passlen++);
				for (int i = 0; i < lensum1; i++) {
					itemObject goods = new itemObject();
                    passlen = goods.GetData(arr1,passlen);
					if(goods.basicID>100)
						Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(goods, Z_Player_Manager.getInstants(),true);
				}
				Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(gold);
				Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(diamond);
				GL_SoulEaterDakongManager.GetInstance().Refresh(item);
				C_WaiteControl.HideDialog();
				C_WaiteControl.HideDialog();
			}
		}else if(method_name=="Unequip") {
			//卸装备
			C_WaiteControl.HideDialog();
			bool result=dt.GetBool("m_result");
			// Success needs no client change here. On failure the piece named by TopackPID, if
			// found, has Is_Equiped reset to 0.
			if(result){
			}else{
				int index=dt.GetInt("m_index");

				string TopackPID=dt.GetUtfString("TopackPID");
				itemObject tp_item = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(TopackPID);
				if(tp_item != null)
				{
					Z_Equip tp_t_equip = tp_item.Item as Z_Equip;
					tp_t_equip.Is_Equiped = 0;
				}

				C_NewbieGuideManager.SetBreakLine(2,"4");
			}
		}else if(method_name == "chuancheng"){
			
			int result=dt.GetInt("result");
			
			if(result == 1)
			{
				// Diamond is set to the server total. The destination and source equipment each
				// arrive as one item at index 0 and go through getGoods.
				int actordiamond=dt.GetInt("actordiamond");
				Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(actordiamond);
                ISFSArray arr = dt.GetSFSArray("destSfs");
				itemObject goods=new itemObject();	
				goods.GetData(arr,0);

				Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(goods, Z_Player_Manager.getInstants(),true);
                arr = dt.GetSFSArray("sourceSfs");
				goods=new itemObject();	
				goods.GetData(arr,0);
				Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(goods, Z_Player_Manager.getInstants(),true);


                ISFSArray arr1 = dt.GetSFSArray("usedCailiao");
                int passlen = 0;
                int lensum = arr1.GetInt(passlen++);

				// Each used material is passed to getGoods as soon as it is parsed, instead of
				// being collected first.
				for (int i = 0; i < lensum; i++) {
					itemObject goods1 = new itemObject();
                    passlen = goods1.GetData(arr1, passlen);
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(goods1, Z_Player_Manager.getInstants(),true);
				}
				
				//刷新数据
				C_StrengthenPanlManager.getInstance().m_jichengmanager.finish();
			}else if (result == 2) 
			{//装备不存在
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("zhuangbeicucunzai"));
			}else if(result == 3) 
			{//装备等级超出可传承范围
				// Codes 3 to 7 share one tip key. Codes 8 and 9 have their own keys, and any other
				// failure code shows no tip.
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("chuanchengtiaojianbumanzu"));
			}else if(result == 4) 
			{//装备类型错误
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("chuanchengtiaojianbumanzu"));
			}else if(result == 5) 
			{//装备等级不符合
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("chuanchengtiaojianbumanzu"));
			}
			else if(result == 6) 
			{//装备等级超出上限
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("chuanchengtiaojianbumanzu"));
			}
			else if(result == 7) 
			{//传承装备不存在
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("chuanchengtiaojianbumanzu"));
			}else if(result == 8) 
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("beibaomeiyouyueguangbaohe"));
			}	
			else if(result == 9) 
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"));
			}
			// This runs for every result code, including codes that show no tip.
			C_WaiteControl.HideDialog();
			
		}
    }
}

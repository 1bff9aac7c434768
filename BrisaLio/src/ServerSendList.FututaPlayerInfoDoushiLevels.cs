/*
 * Handles server replies and pushes for the tower mode, inventory unlocks, arena, hiring,
 * refinement and treasure-search screens. Most handlers read a "method" (or "type") string from
 * the incoming ISFSObject and branch on it. Each branch copies server values into process-wide
 * singletons such as Z_Player_Manager and G_FuTuTaBaseData. It then sets static flags such as
 * isUpdateAll or s_bRefresh, which UI managers read to redraw. Item payloads mostly share one
 * layout: a leading count int, then item records parsed by itemObject.GetData, which returns the
 * index just past each record. Many branches finish by calling C_WaiteControl.HideDialog so the
 * waiting overlay closes once the reply arrives.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
using UnityEngine;

public partial class ServerSendList
{
    /// <summary>
    /// Dispatches tower replies on "method". Some branches read the outcome from "result" and
    /// others from "reslut", so each branch must use the key its reply actually carries. Branches
    /// that change inventory or bonus states set Z_DiYu_NewUIManager flags afterward so the tower
    /// UI reloads from the updated data.
    /// </summary>
    public void handlePlayerFututa(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");
        // Hiding here, before any branching, closes the waiting overlay for every tower reply,
        // including failures and method names that no branch matches.
        C_WaiteControl.HideDialog();

        if (method.Equals("getFututaInfo"))
        {
            int result = dt.GetInt("result");
            if (result == 1)
            {
                // "data" is optional here. When present, it is parsed into the shared tower data
                // starting at array index 0.
                if (dt.ContainsKey("data"))
                {     
                    ISFSArray array = dt.GetSFSArray("data");
                    G_FuTuTaBaseData.getInstants().getData(array, 0);
                }
                // passInfo holds "count" plus one array per floor, keyed by its index as a decimal
                // string ("0", "1", ...). The list is cleared first so a repeated getFututaInfo
                // does not append a second copy. List position i then matches key i, which
                // fututaChangeLayer relies on when it writes at floor-1.
                if (dt.ContainsKey("passInfo"))
                {
                    ISFSObject obj = dt.GetSFSObject("passInfo");
                    G_FuTuTaBaseData.getInstants().levelPassTimeList.Clear();
                    int coutn = obj.GetInt("count");
                    for (int i = 0; i < coutn; i++)
                    {
                        ISFSArray array = obj.GetSFSArray(""+i);
                        LevelSoonestPassInfo info = new LevelSoonestPassInfo();
                        // An empty per-floor array still adds a default LevelSoonestPassInfo, so
                        // later floors keep their positions in the list.
                        if (array.Size() > 0)
                        {
                            info.getData(array, 0);
                        }
                        G_FuTuTaBaseData.getInstants().levelPassTimeList.Add(info);
                    }
                }

                // The data above is stored even when the hall manager does not exist; only the
                // panel opening is skipped.
                if (Z_Hall_MonoManager.Instance != null)
                {
                    Z_Hall_MonoManager.Instance.ShowDiYu(1);
                }
            }
        }
        else if (method.Equals("refreshFututa"))
        {
            int result = dt.GetInt("result");
            if (result == 1)
            {
                G_FuTuTaBaseData baseData = G_FuTuTaBaseData.getInstants();
                // On a successful refresh, both the daily challenge count and the bought-challenge
                // count go up by one before the fresh tower data is loaded.
                baseData.addChallengeNumForDay(1);
                baseData.addBuyChallengeNumForDay(1);
                // Unlike getFututaInfo, this branch reads "data" and "itemData" without a
                // ContainsKey check, so a successful refresh reply is expected to carry both.
                ISFSArray array = dt.GetSFSArray("data");
                G_FuTuTaBaseData.getInstants().getData(array, 0);
                Z_DiYu_NewUIManager.isUpdateAll = true;
                ISFSArray itemArray = dt.GetSFSArray("itemData");
                int itemIndex = 0;
                // Layout is count first, then records. With a count of 2, index 0 holds the count,
                // the first record starts at 1, and GetData's return value gives the start of the
                // second record.
                int itemNum = itemArray.GetInt(itemIndex++);
                for (int i = 0; i < itemNum; i++)
                {
                    itemObject item = new itemObject();
                    itemIndex = item.GetData(itemArray, itemIndex);
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(item, Z_Player_Manager.getInstants(), true);
                }

                Z_DiYu_NewUIManager.isUpdateAll = true;
                Z_DiYu_NewUIManager.isShowDefaultCeng = true;
                // Produces a log line of the form "ResetDiYu;1;<price>", with the price taken from
                // ClientConst's challenge price.
                LogSender.getInstants().sendLog("ResetDiYu;"+1+";"+ClientConst.getInstants().getChallengeNumPrice());
            }
            else
            {
                // On failure, neither counter changes and no tower data is reloaded; only the
                // newbie-guide call runs.
                C_NewbieGuideManager.SetBreakLine(0x2,"9");
            }
            C_WaiteControl.HideDialog();
        }
        else if (method.Equals("fututaGetBouns"))
        {
            int id = dt.GetInt("id");
            // The outcome comes from "reslut". "id" names the bonus whose state becomes 2 once it
            // has been claimed.
            int result = dt.GetInt("reslut");
            if (result == 1)
            { 
                int itemIndex = 0;
                ISFSArray itemArray = dt.GetSFSArray("itemInfo");
                int itemNum = itemArray.GetInt(itemIndex++);
                // Parsed items are kept so the second array, which carries per-item amounts, can
                // be matched against them by basicID.
                ArrayList itemObjectList = new ArrayList();
                for (int i = 0; i < itemNum; i++)
                {
                    itemObject item = new itemObject();
                    itemIndex = item.GetData(itemArray, itemIndex);
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(item, Z_Player_Manager.getInstants(), true);
                    itemObjectList.Add(item);
                }

                itemIndex = 0;
                // "itemNum" has a leading int followed by basicID/count pairs. The loop below
                // reads one pair for each item parsed from "itemInfo".
                ISFSArray necessDataArray = dt.GetSFSArray("itemNum");
                int length = necessDataArray.GetInt(itemIndex++);
                ArrayList outList = new ArrayList();
                ISFSObject tmpOj = new SFSObject(); 
                for (int i = 0; i < itemNum; i++)
                {
                    int key = necessDataArray.GetInt(itemIndex++);
                    int val = necessDataArray.GetInt(itemIndex++);
                    // tmpOj maps each basicID, as a string, to its amount. For example, key 2001
                    // with value 3 becomes "2001": 3. Only the first parsed item with that basicID
                    // is added to outList. A key with no matching item still gets its entry in
                    // tmpOj.
                    tmpOj.PutInt("" + key, val);
                    foreach (itemObject item in itemObjectList)
                    {
                        if (item.basicID == key)
                        {
                            outList.Add(item);
                            break;
                        }
                    }
                    
                }           
                // The popup receives the matched items together with the amount map built above.
                Z_BaoHeTip.ShowBaoHeTip("",outList, tmpOj);

                // State 2 marks a claimed bonus. In this file, unlocking sets state 1 and claiming
                // or hanging up sets state 2.
                G_FuTuTaBaseData.getInstants().setBounsState(id, 2);
                Z_DiYu_NewUIManager.isUpdateAll = true;
                Z_DiYu_NewUIManager.isShowDefaultCeng = true;        
            }
            else if (result == 2)
            {
                // Result 2 shows the not-enough-package-space tip. Any other non-1 result is
                // ignored without a message.
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0f, false);                
            }
        }
        else if (method.Equals("fututaunlockBouns"))
        {
            int id = dt.GetInt("id");
            int result = dt.GetInt("reslut");
            if (result == 1)
            {
                // The server reports the costs as positive values, so they are applied locally as
                // negative additions to gold and diamonds.
                int gold = dt.GetInt("moneyCost");
                int needDiamond = dt.GetInt("diamondCost");
                Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(-gold);
                Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(-needDiamond);
                G_FuTuTaBaseData.getInstants().setBounsState(id, 1);
                // The unlocked bonus id is stored in a static field on Z_Hall_MonoManager.
                Z_Hall_MonoManager.ShowDiYuCengNum = id;
                Z_DiYu_NewUIManager.isUpdateAll = true;
            }
        }
        else if (method.Equals("fututaChangeLayer"))
        {        
            // Experience and floor-completion data below are applied before "reslut" is checked,
            // so they take effect even when the result is not 1.
            int result = dt.GetInt("reslut");
            int addExp = dt.GetInt("Exp");
            int allExp = dt.GetInt("totalAwardExp");
            int allExperimentExp = dt.GetInt("extotalAwardExp");
            
            if (addExp > 0)
            {
                Z_Player_Manager.getInstants().getPlayeInfo().AddExp(addExp);
            }
              
            if (dt.ContainsKey("finishLayer"))
            {
                int floor = dt.GetInt("finishLayer");
                int selfTime = dt.GetInt("selfPassTime");
                G_LevelStateData diyuData = Z_Player_Manager.getInstants().getLevelStateData().getLevelStateDataForID(Const.FUTUTA_LEVELID);
                // finishLayer is 1-based while the arrays are 0-based, so finishLayer 3 writes
                // index 2. Both arrays must already hold at least that many entries;
                // levelPassTimeList is filled by getFututaInfo.
                diyuData.getLevelFinishTime()[floor-1] = selfTime;

                int pass = dt.GetInt("PassTime");
                if (dt.ContainsKey("levelPassTimeInfo"))
                {
        
                    ISFSArray passInfo = dt.GetSFSArray("levelPassTimeInfo");
                    LevelSoonestPassInfo info = new LevelSoonestPassInfo();
                    info.getData(passInfo, 0);
                    // This replaces that floor's fastest-pass record with the one just sent,
                    // keeping the same list position.
                    G_FuTuTaBaseData.getInstants().levelPassTimeList[floor-1] = info;
                }

                // Marks the finished floor as passed (status 1), using the 1-based floor number.
                G_FuTuTaBaseData.getInstants().setPassStatus(floor, 1);
            }

            if (result == 1)
            {
                int uplayer = 0;
                int unlockbounsIndex = 0;
                int lastlayer = 0;
                // isLevelState turns true only when the reply carries "setTierNum" or
                // "unlockedid", and it gates the fight-screen result display below.
                bool isLevelState = false;
                if (dt.ContainsKey("setTierNum"))
                {
                    uplayer = dt.GetInt("setTierNum");
                    isLevelState = true;
                    G_FuTuTaBaseData.getInstants().setTierNum(uplayer);
                }
                if (dt.ContainsKey("unlockedid"))
                {
                    unlockbounsIndex = dt.GetInt("unlockedid");
                    // lastlayer defaults to the unlocked bonus id. If "lastStep" is also present,
                    // it is overridden to 20 further down.
                    lastlayer = unlockbounsIndex;
                    isLevelState = true;
                    G_FuTuTaBaseData.getInstants().setBounsState(unlockbounsIndex, 1);
                }
                bool lastStep = false;
                if (dt.ContainsKey("lastStep"))
                {
                    lastlayer = 20;
                    lastStep = dt.GetBool("lastStep");
                }

                if (Z_FightUI_Manager.instance != null && isLevelState)
                {
                
                    // Shows both experience totals along with the lastStep flag, then opens the
                    // fight tip for lastlayer.
                    Z_FightUI_Manager.instance.diyu_label.Show(allExperimentExp, allExp, "str", lastStep);
                    Z_DiYuFightTip.ShowFightTip(null,null, lastlayer);
                }
            }
            else if (addExp > 0 && Z_FightUI_Manager.instance != null)
            {
                // When the result is not 1 but experience was gained, only the experience totals
                // are shown, using the shorter overload.
                Z_FightUI_Manager.instance.diyu_label.Show(allExperimentExp, allExp);
            }
        }
        else if (method.Equals("enterfututa"))
        {
            int result = dt.GetInt("result");
            // Entering the tower counts one daily challenge and stores the cooldown value sent by
            // the server.
            if (result == 1)
            {
                int cd = dt.GetInt("cdTime");
                G_FuTuTaBaseData.getInstants().addChallengeNumForDay(1);
                G_FuTuTaBaseData.getInstants().setCdTime(cd);
            }
        }
        else if (method.Equals("fututaHangUp"))
        {
            int result = dt.GetInt("result");
            if (result == 1)
            {
                // "usedCailiao" is optional. When present, each item is passed to the package, and
                // the diamond total is set to the server's absolute value rather than adjusted by
                // a delta.
                if (dt.ContainsKey("usedCailiao"))
                {
                    ISFSArray usedCailiao = dt.GetSFSArray("usedCailiao");
                    int itemIndex = 0;
                    int length = usedCailiao.GetInt(itemIndex++);
                    for (int i = 0; i < length; i++)
                    {
                        itemObject item = new itemObject();
                        itemIndex = item.GetData(usedCailiao, itemIndex);
                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(item, Z_Player_Manager.getInstants(), true);
                    }

                    int diamondCount = dt.GetInt("diamondCount");
                    Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(diamondCount);
                }

                // Every hung-up layer id gets bonus state 2, the same state a manual claim sets.
                int[] hangLayerIds = dt.GetIntArray("hangLayerIds");
                foreach (int layerIds in hangLayerIds)
                {
                    G_FuTuTaBaseData.getInstants().setBounsState(layerIds, 2);
                }
                Z_DiYu_NewUIManager.isUpdateAll = true;
                Z_DiYu_NewUIManager.isShowDefaultCeng = true;

           }else
            {
                    // Any result other than 1 shows the not-enough-items tip and leaves the bonus
                    // states unchanged.
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wupinshuliangbuzu"), 0f, false);
            }
            C_WaiteControl.HideDialog();
        }
    }

    void clickOKBtn()
    {
    }

    /// <summary>
    /// Parses the count-prefixed item list under key and adds each item whose basicID is not -1 to
    /// the package. Only the last parsed item is appended to itemList, and numTable maps that
    /// item's hash code to the total count. For example, 3 records add the third item with value 3,
    /// while a count of 0 leaves item null and adds nothing.
    /// </summary>
    void endFututaHandler(ISFSObject dt,string key ,List<itemObject> itemList, Hashtable numTable)
    {
        ISFSArray itemArray = dt.GetSFSArray(key);
        itemObject item = null;
        int itemIndex = 0;
        int itemNum = itemArray.GetInt(itemIndex++);
        for (int i = 0; i < itemNum; i++)
        {
            item = new itemObject();
            itemIndex =item.GetData(itemArray, itemIndex);
            if (item.basicID != -1)
            {
                Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(item, Z_Player_Manager.getInstants(), true);
            }
        }
        if (item != null)
        {
            itemList.Add(item);
            numTable.Add(item.GetHashCode(), itemNum);
        }
    }

    public void handlePlayerJiesuo(ISFSObject dt)
    {
        int res = dt.GetInt("result");
    }

    public void handleSendPlayerStatusToOtherPlayer(ISFSObject dt)
    {
        // Status pushed about another player, identified by "u_id". If NetworkManager has no show
        // info for that uid, the update is dropped.
        string type = dt.GetUtfString("type");
        string playeru_id = dt.GetUtfString("u_id");

        if(type.Equals("QiangHua"))
        {
            ISFSArray itemarray = dt.GetSFSArray("itemData");
            itemObject info = new itemObject();
            // Only one item record, starting at index 0, is read.
            info.GetData(itemarray,0);

            PlayerShowInfo showinfo =        NetworkManager.getInstants().getPlayerShowInfoByUid(playeru_id);
            if (showinfo != null)
            {
                showinfo.cPlayerShowInfo.reciveQiangHuaInfo(info);
            }
        }else if(type.Equals("JingJie"))
        {            
            int jingjielv = dt.GetInt("jingjielv");

            PlayerShowInfo showinfo =        NetworkManager.getInstants().getPlayerShowInfoByUid(playeru_id);
            if (showinfo != null)
            {
                 showinfo.cPlayerShowInfo.reciveJineJieInfo(jingjielv);
            }
        }
    }

    public void handleupdataPlayerInfo(ISFSObject dt)
    {
        // Dispatches inventory, arena, hire and class-change replies on "method". Most branches
        // close the waiting overlay themselves.
        string method = dt.GetUtfString("method");
        if (method.Equals("OrderplayerPackage"))
        {
            if (dt.ContainsKey("data"))
            {
                ISFSArray sArray_Package = dt.GetSFSArray("data");
                int index_of_array = 0;
                // Package data and item data share one array. Item data starts at the index that
                // the package parse returns, so the two calls must stay in this order.
                index_of_array = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetData(sArray_Package, index_of_array);
                index_of_array = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetData(sArray_Package, index_of_array);
            }
            C_WaiteControl.HideDialog();
        
            SL_PackageManager.s_bRefresh = true;
        }
        else if (method.Equals("timeUnLockedPackage"))
        {
			int res = dt.GetInt("reslut");
			int time_unlocked_packageCount = dt.GetInt("currentUnLockCount");
			float last_unlocked_time = dt.GetFloat("last_unlocked_time");
			
			// The unlock count and last unlock time are stored before "reslut" is checked, so they
			// update even when the unlock fails.
			Z_Player_Manager.getInstants().getPlayer_PackageInfo().time_unlocked_packageCount = time_unlocked_packageCount;
			Z_Player_Manager.getInstants().getPlayer_PackageInfo().last_unlocked_time = last_unlocked_time;

			if (res == 1)
            {
                Z_Player_Manager.getInstants().getPlayer_PackageInfo().unLockPackage();
                 SL_PackageManager.s_bRefresh = true;

                string tips = Z_Tools.ui_chars_get("unlockedpack03");
                // The "X" placeholder in the localized text is replaced by the number of slots
                // unlocked, which is 1 here.
                tips = tips.Replace("X", "1");

                Z_Tip_Manager.getInstants().StartTipLabel(tips, 0f, false);
            }
            else
            {
                // On failure, the tip shows the raw result code after the "open box error:"
                // prefix.
                Z_Tip_Manager.getInstants().StartTipLabel("open box error:" + res, 0f, false);
                
            }

            C_WaiteControl.HideDialog();
        }
        else if (method.Equals("unlockPacageWithDiamond"))
        {
            int res = dt.GetInt("reslut");
            int num = dt.GetInt("num");
            if (res == 1)
            {
                int diamond = dt.GetInt("diamond");
                // The server sends the new diamond total, and subtracting the current total turns
                // it into a delta. For example, 80 sent with 100 held gives -20, which is applied
                // and also logged.
                diamond -= Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond();
                Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(diamond);
                // One unlockPackage call per slot reported in "num".
                for (int i = 0; i < num; i++)
                {
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().unLockPackage();
                }

                SL_PackageManager.s_bRefresh = true;

                string tips = Z_Tools.ui_chars_get("unlockedpack03");
                tips = tips.Replace("X", num.ToString());
                
                Z_Tip_Manager.getInstants().StartTipLabel(tips, 0f, false);
                LogSender.getInstants().sendLog("unlockPacageWithDiamond;"+num+";"+diamond);
            }


            C_WaiteControl.HideDialog();
        }
		else if (method.Equals("vipUnlockedPackage"))
		{
			int res = dt.GetInt("reslut");
			
			// The VIP unlock count is stored before the result check, so it updates on failure
			// too.
			int vip_unlocked_packageCount = dt.GetInt("vipUnlockCount");
			Z_Player_Manager.getInstants().getPlayer_PackageInfo().vip_unlocked_packageCount = vip_unlocked_packageCount;
			
			if (res == 1)
			{
				Z_Player_Manager.getInstants().getPlayer_PackageInfo().unLockPackage();

                string tips = Z_Tools.ui_chars_get("unlockedpack03");
                tips = tips.Replace("X", "1");

                Z_Tip_Manager.getInstants().StartTipLabel(tips, 0f, false);

				SL_PackageManager.s_bRefresh = true;
			}
			C_WaiteControl.HideDialog();
		}
        else if(method.Equals("arenaGetAwark"))
        {
            // Here the overlay is hidden before parsing, and "result" is read as a bool rather
            // than an int.
            C_WaiteControl.HideDialog();
            bool s_result = dt.GetBool("result");
            if (s_result)
            {
				ISFSArray itemArray = dt.GetSFSArray("arenaRankAward");
				
				if (itemArray != null)
				{
					int itemIndex = 0;
					// Parsed reward items go into the package. The tip text, however, is built
					// from the JGJJCControl table for the player's rank, not from these parsed
					// items.
					int itemNumTotal = itemArray.GetInt(itemIndex++);
					
					string info01 = "";
					
                    for (int i = 0; i < itemNumTotal; i++)
                    {
                        itemObject item = new itemObject();
                        itemIndex = item.GetData(itemArray, itemIndex);
                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(item, Z_Player_Manager.getInstants(), true);
                    }

					int cur_rank =  dt.GetInt("rank");
					// GetID maps the rank to a table row, and GetList fills parallel lists of
					// goods ids and amounts for that row.
					int grid = JGJJCControl.getInstance().GetID(cur_rank);
                    List<int> idlist = new List<int>();
					List<int> numlist = new List<int>();
					JGJJCControl.getInstance().GetList(grid, out idlist, out numlist);

                    for (int i = 0; i < idlist.Count; i++)
                    {
                        int rank = Z_Tools.GetGoodsRankByID(idlist[i]);
                            // The first entry gets no separator, and later entries are prefixed
                            // with the localized "dunhao" separator. Two entries would produce
                            // "NameA x1", then the separator followed by "NameB x2".
                            if (info01.Equals(""))
                            {
                                info01 += Z_Tools.GetGoodsNameByID(idlist[i], true) + "x" + numlist[i];
                            }
                            else
                            {
                                info01 += Z_Tools.ui_chars_get("dunhao") + Z_Tools.GetGoodsNameByID(idlist[i], true)
                                       + "x" + numlist[i];
                            }
                    }
				
					
                    // The localized "you received" prefix is added once the whole list is joined.
                    info01 = Z_Tools.ui_chars_get("nihuodelewupin") + info01;
                    Z_Tip_Manager.getInstants().StartTipLabel(info01, 0f, false);
                    Debug.LogWarning(info01);
				}
            }
            else
            {
                // A false result shows the not-enough-package-space tip.
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0f, false);
            }
        }
        else if (method.Equals("buyArenaTimes"))
        {
            // On success, the reDiamond cost is deducted, m_failcount goes up by one, and the
            // remaining relife count is stored. On failure, a tip appears only when relifeTimes is
            // 0.
            bool isSuccess = dt.GetBool("isSuccess");
            int relifeTimes = dt.GetInt("leftRelifeTimes");
            if (isSuccess)
            {
                int consumeNum = dt.GetInt("reDiamond");
                Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(-consumeNum);
                Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_failcount++;
                Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_relifetime = relifeTimes;

                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("fuhuogoumaichenggong"), 0f, false);
                LogSender.getInstants().sendLog("jiange;buycishu;xuanshi;"+ consumeNum);
            }
            else
            {
                if (relifeTimes == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("fuhuocishuyiyongwan"), 0f, false);
                }
            }

            // Both statics are set on success and failure alike, so C_JianGeMonomanager gets its
            // received flag along with the outcome either way.
            C_JianGeMonomanager.g_result = isSuccess;
            C_JianGeMonomanager.g_recivefuhuo = true;
        }
		else if (method.Equals("PlayerEmployAPC"))
		{
			int res = dt.GetInt("result");
			int npcID = dt.GetInt("npcID");
			// Result 1 maps to a true g_result and any other value to false. g_recivehire is set
			// afterward in both cases.
			if (res == 1)
			{
				
				C_HireTalkMonoManager.g_result = true;
			}
			else {
				C_HireTalkMonoManager.g_result = false;
			}
			C_HireTalkMonoManager.g_recivehire = true;
		}
        else if (method.Equals("playerZhuanZhi"))
        {
            C_WaiteControl.HideDialog();
        }
        else if (method.Equals("playerZhuanZhiTiaoJianOK"))
        {
            C_WaiteControl.HideDialog();
        }
    }

    public void handleServerPushInfoUpdata(ISFSObject dt)
    {
        // For "playerInfoCountUpdata", each parsed InfoCount is applied to the player's counters.
        // If the player manager or its counter store is not available yet, the entry is buffered
        // in tmp_infoCountList instead.
        string method = dt.GetUtfString("method");
        if (method.Equals("playerInfoCountUpdata"))
        {
            ISFSArray sArray_infoCount = dt.GetSFSArray("Data");
            int idx = 0;

            int iInfoNum = sArray_infoCount.GetInt(idx++);

            for (int i = 0; i < iInfoNum; i++)
            {
                InfoCount oInfo = new InfoCount();

                // getData returns the index after the record it read, so each loop pass continues
                // from where the last one ended.
                idx = oInfo.getData(sArray_infoCount, idx,Z_Player_Manager.getInstants() );

                if (Z_Player_Manager.getInstants() == null || Z_Player_Manager.getInstants().getPlayerinfoCount() == null)
                {
                    tmp_infoCountList.Add(oInfo);
                }
                else
                {
                    Z_Player_Manager.getInstants().getPlayerinfoCount().UpdateInfoCount(oInfo);
                }
                // Type 25 entries also pass their first value to NetworkManager as a friend whose
                // counters should be updated.
                if (oInfo.getType() == 25)
                {
                        NetworkManager.getInstants().addFriendToUpdatePlayerCountInfo(oInfo.getValue1());
                }
            }
        }
    }

    public void HandleGetDouShi(ISFSObject dt)
    {
        // "result" is read once for every method, and the overlay is hidden at the end of the
        // method whichever branch ran.
        Z_Player_Manager pm = Z_Player_Manager.getInstants();
        string method = dt.GetUtfString("method");
        int result = dt.GetInt("result");
        if (method.Equals("getDoushiInfo"))
        {
            if (result == 1)
            {
                ISFSArray doushi = dt.GetSFSArray("doushi");
                // A fresh manager built from the reply replaces any previously stored one.
                Z_Player_DouShiManager manager = new Z_Player_DouShiManager();
                manager.getData(doushi, 0);
                pm.setPlayerDoushiManager(manager);
            }
        }
        else if(method.Equals("saveChengjiu"))
        {
        }
        else if (method.Equals("DoushiJiHuo"))
        {
            if(result == 1)
            {
               
                Z_Player_DouShiManager manager = pm.getPlayerDoushiManager();

                // All used-material records are parsed first and only then passed to the package.
                List<itemObject> usedItemList = new List<itemObject>();
                ISFSArray usedItems = dt.GetSFSArray("usedCailiao");
                int itemIndex = 0;
                int length = usedItems.GetInt(itemIndex++);
                for (int i = 0; i < length; i++)
                {
                    itemObject item = new itemObject();
                    itemIndex = item.GetData(usedItems, itemIndex);
                    usedItemList.Add(item);
                }

                foreach (itemObject item in usedItemList)
                {
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(item, Z_Player_Manager.getInstants(), true);
                }

                int indexForAll = dt.GetInt("indexinall");
                int indexForLv = dt.GetInt("lvindex");
                int indexInList = dt.GetInt("infoindex");

                // "indexinall" selects the entry in all_doushi_list whose state changes.
                Z_Player_DouShi doushi = manager.all_doushi_list[indexForAll];

                doushi.state = Z_Player_DouShi.DOUSHI_STATE_JIHUO;


                Z_Player_DouShiManager.isUpdateDoushi = true;
                Z_Role_DoushiShengji.isDouShiSHengji = true;
                Const.isUpdateMyName = true;
                Const.isUpdateTouchPlayerName = true;
                SL_MyRoleManager.s_bRefresh = true;


                // The battle value is recalculated after the state change, so up_score reflects
                // this activation. When it is positive, the gain is appended to the success tip on
                // a new line.
                Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0, null);
                int upscore = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().up_score;
                if (upscore > 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("chenggongjihuodoushi")+"\n"+Z_Tools.ui_chars_get("zhandoulitisheng")+upscore, 0f, false);
                }
                else
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("chenggongjihuodoushi"), 0f, false);
                }
            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("shibaijihuodoushi"), 0f, false);
            }
        }
        else if(method.Equals("DoushiShengji"))
        {
            if(result == 1)
            {
                Z_Player_DouShiManager manager = pm.getPlayerDoushiManager();

                List<itemObject> usedItemList = new List<itemObject>();
                ISFSArray usedItems = dt.GetSFSArray("usedCailiao");
                int itemIndex = 0;
                int length = usedItems.GetInt(itemIndex++);
                for (int i = 0; i < length; i++)
                {
                    itemObject item = new itemObject();
                    itemIndex = item.GetData(usedItems, itemIndex);
                    usedItemList.Add(item);
                }

                foreach(itemObject item in usedItemList)
                {
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(item, Z_Player_Manager.getInstants(), true);
                }

                int indexForAll = dt.GetInt("indexinall");
                int indexForLv = dt.GetInt("lvindex");
                int indexInList = dt.GetInt("infoindex");

                Z_Player_DouShi doushi = manager.all_doushi_list[indexForAll];
                // The level index goes up by one, and every multiple of 5 sets the MANJI state.
                // For example, 4 to 5 gives MANJI, while 5 to 6 returns to JIHUO.
                doushi.lv_index ++;
                if(doushi.lv_index > 0 && doushi.lv_index % 5 == 0)
                {
                    doushi.state = Z_Player_DouShi.DOUSHI_STATE_MANJI;
                }
                else
                {
                    doushi.state = Z_Player_DouShi.DOUSHI_STATE_JIHUO;
                }

                // Flags mark the entry list and name displays for redraw. Unlike activation,
                // upgrading does not set isDouShiSHengji.
                Z_Player_DouShiManager.isUpdateDoushi = true;
                Const.isUpdateMyName = true;
                Const.isUpdateTouchPlayerName = true;

                Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0, null);
                int upscore = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().up_score;
                if (upscore > 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("chenggongshengjidoushi") + "\n" + Z_Tools.ui_chars_get("zhandoulitisheng") + upscore, 0f, false);
                }
                else
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("chenggongshengjidoushi"), 0f, false);
                }
                SL_MyRoleManager.s_bRefresh = true;
            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("shibaishengjidoushi"), 0f, false);
            }
        }
        C_WaiteControl.HideDialog();
    }

    public void handlePlayerTanBao(ISFSObject  dt)
    {
        string method = dt.GetUtfString("method");
        // The treasure manager is fetched once and used by every branch below. The overlay is
        // hidden at the end for all methods.
        Z_Player_TanBaoManager manager = Z_Player_Manager.getInstants().GetTanBaoManager();

        if (method.Equals("enterTanBao"))
        {
            ISFSArray sa = dt.GetSFSArray("tanBaoData");
            int index = 0;
            manager.getData(sa, index);
        }
        else if(method.Equals("refreshTanBao"))
        {
            bool s_isSuccess = dt.GetBool("isSuccess");
            if (s_isSuccess)
            { 
                ISFSArray sa = dt.GetSFSArray("tanBaoData");
                int index = 0;
                manager.getData(sa, index);
                // A successful refresh deducts the configured diamond price locally after loading
                // the new board.
                Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(-ClientConst.getInstants().getTanbao_diamond_num());
            }
        }
        else if (method.Equals("tanBao"))
        {
            int s_openIndex = dt.GetInt("index");
            ISFSArray array = dt.GetSFSArray("tanBao");
            Z_TanBao_OneCube[] cubes = manager.GetTanBaoCubes();
            int index = 0;
            // "index" selects the cube to fill from the reply. The cube array must already hold
            // that many entries.
            cubes[s_openIndex].getData(array, index);
            itemObject obj = cubes[s_openIndex].item_obj;
            if (obj != null)
            {
                // basicID above 100 goes into the package, basicID 1 adds obj.num diamonds, and
                // any other id only opens the cube. When the cube has no item, the cube at
                // stand_index is opened instead.
                if (obj.basicID > 100)
                {
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(obj, Z_Player_Manager.getInstants(), true);
                }
                else if (obj.basicID == 1)
                {
                    Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(obj.num);
                }
                manager.OpenTanBaoCube(s_openIndex);
            }
            else
            {
                manager.OpenTanBaoCube(manager.stand_index);
            }

            Z_TanBao_UICube.isOnClick = false;
            Z_TanBan_UIManager.isClickUpdate = true;
            // Action power is reduced by the search cost on every tanBao reply, whichever branch
            // above ran.
            Z_Player_Manager.getInstants().getPlayeInfo().AddLeftUsedActionPower(-ClientConst.getInstants().getPowerNumToSearch());

        }

        C_WaiteControl.HideDialog();
    }

    public void handleRequestTableVersion(ISFSObject dt)
    {
        int res = dt.GetInt("result");
        if (res == 1)
        {
            // The server's version list is loaded first, then the local version.txt if it exists.
            // GetNeedChange runs only after both have been loaded.
            ISFSArray sVersion = dt.GetSFSArray("Version");
            Version_Data_Control.GetInstance().GetData_Server(sVersion);
            ISFSArray curVersion = SL_FileManager.GetInstance().ReadFileSFSArray("version.txt");
            if (curVersion != null)
                Version_Data_Control.GetInstance().GetData_Client(curVersion);

            Version_Data_Control.GetInstance().GetNeedChange();
        }
    }

    public void handlePlayerHireApcHandler(ISFSObject dt)
    {
        // Both the refresh branch and every other method route the fighter list the same way. Only
        // refresh also sets the diamond total and can fail.
        string method = dt.GetUtfString("method");
        if (method.Equals("refresh"))
        {
            int res = dt.GetInt("result");
            int actorDiamond = dt.GetInt("actorDiamond");
            // The diamond total is set from the server before the result check, so it updates even
            // when the refresh is refused.
            Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(actorDiamond);
            if (res == 0)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"), 0f, false);
            }
			else
			{
				ISFSArray fighterarray = dt.GetSFSArray ("data");//fighter list
				ISFSArray myplayerarray = dt.GetSFSArray ("data2");//player list
				

            
				if(null != G_LevelInfoPanelManager.getInstance())
				{
					// The panel counts as shown when its local x differs from the shared hidden x.
					// In that case it takes both lists and the method returns before the
					// refinement screen is touched.
					if(Const.COMMON_HIDE_POSITION.x != G_LevelInfoPanelManager.getInstance().transform.localPosition.x)
					{
                        G_LevelInfoPanelManager.getInstance().acceptServerEmployListResponse(fighterarray, myplayerarray);
						return;	
					}
						
				}
                // Otherwise, only the fighter list goes to the refinement screen's invite view.
                C_LianQiGeManager.getInstance().m_mylianqige.showyaoqing(fighterarray);
			}

        }
        else
        {

            ISFSArray fighterarray = dt.GetSFSArray ("data");//fighter list
            ISFSArray myplayerarray = dt.GetSFSArray ("data2");//player list
            

            // Same routing as the refresh branch: the shown level panel gets both lists, otherwise
            // the refinement screen gets the fighter list.
            if(null != G_LevelInfoPanelManager.getInstance())
            {
                if(Const.COMMON_HIDE_POSITION.x != G_LevelInfoPanelManager.getInstance().transform.localPosition.x)
                {
                    G_LevelInfoPanelManager.getInstance().acceptServerEmployListResponse(fighterarray, myplayerarray);
                    return;	
                }
				
            }
            C_LianQiGeManager.getInstance().m_mylianqige.showyaoqing(fighterarray);
        }
    }

	public void handleEnterLevelNumHandler(ISFSObject dt)
	{
		int res = dt.GetInt("result");
		if (res == 1)
		{
			ISFSArray ar = dt.GetSFSArray("levelEnterNum");
			// Per-level entry counts are parsed into ZhenHunManager starting at index 0.
			ZhenHunManager.getInstance().getData(ar,0);
		}
	}

	public void handleGetLevelTotalScoreHandler(ISFSObject dt)
	{
		int res = dt.GetInt("result");
		if (res == 1)
		{
			int ave = dt.GetInt("aveTotalScore");
            // The average score is stored before the received flag is set, so a reader that checks
            // g_recivezhanli sees the new value.
            C_GameHelper.g_pingjun = ave;
            C_GameHelper.g_recivezhanli = true;
		}
	}

	public void handleGetLevelAttributeHandler(ISFSObject dt)
	{
		int res = dt.GetInt("result");
		if (res == 1)
		{
			ISFSArray sa = dt.GetSFSArray("data");
			LevelAverageAttribute.getInstance().getData(sa,0);
		}
	}

    public void handleEquipItemWhenRemove(ISFSObject dt)
    {
        int type = dt.GetInt("type");
        int item_basicID = dt.GetInt("basicID");
        string item_propID = dt.GetUtfString("propID");
        Debug.Log("type:" + type + " basicID:" + item_basicID + " propID:" + item_propID);
        // Types 7 and 11 update the Effect07 fields and equip slot 0, while 8 and 12 update
        // Effect08 and slot 1. Any other type is only logged.
        if (type == 7 || type == 11)
        {
            Const.equipItem_Effect07_basicID = item_basicID;
            Const.equipItem_Effect07_pid = item_propID;
            Z_Player_Manager.getInstants().getPlayeInfo().SetEquipItem(0, item_basicID, item_propID, false);
        }
        else if (type == 8 || type == 12)
        {
            Const.equipItem_Effect08_basicID = item_basicID;
            Const.equipItem_Effect08_pid = item_propID;
            Z_Player_Manager.getInstants().getPlayeInfo().SetEquipItem(1, item_basicID, item_propID, false);
        }
    }
}

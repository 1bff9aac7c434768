/*
 * Applies server replies for five features to the client as part of ServerSendList. Each public
 * handler takes one ISFSObject and branches on its "result" code and "method" name. It copies the
 * returned values into singleton models such as Z_Luandou, BlackMarketSelf, Lianqige,
 * PlayerDailyAward and the player info, then tells UI managers to refresh or show panels. Item
 * rewards share one wire layout: a leading count, then records that itemObject.GetData reads from
 * a running offset. HandleBlackMarket, HandleQiandao and HandleLianqige hide the waiting dialog on
 * every path; HandleTianjiReward skips it on its early return, and HandleLuandou hides it only in
 * some branches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using UnityEngine;

public partial class ServerSendList
{
    //********************乱斗玄兵********************//
    public void HandleLuandou(ISFSObject dt)
    {
        // Only result 1 is handled. Any other value changes no state and leaves the waiting dialog
        // up.
        int result = dt.GetInt("result");
        if (result == 1)
        {
            // The method string is matched against enum member names through ToString, so the
            // server must send the exact member name for a branch to run.
            string method = dt.GetUtfString("method");

            if (method.Equals(LuandouSFSHandler.LUANDOU.getLuandou.ToString()))
            {
                // The array is parsed from offset 0 into the Z_Luandou singleton, and the checks
                // below read the opponent uid from it.
                ISFSArray playerDatas = dt.GetSFSArray("data");
                Z_Luandou.getInstants().getData(playerDatas, 0);
				
                // The whole stored uid string is passed on, not one entry of it. Refresh type 1
                // below later splits that same string into entries.
                if(!String.IsNullOrEmpty(Z_Luandou.getInstants().getOther_player_uid()))
                {
                    NetworkManager.getInstants().getTheOtherPlayerInfo(Z_Luandou.getInstants().getOther_player_uid(),"all_luandou");
                }

                // Raised only after Z_Luandou has been filled above.
                Z_LuanDouUIManager.isShow = true;

                C_WaiteControl.HideDialog();
            }
            else if (method.Equals(LuandouSFSHandler.LUANDOU.getLuandouTiaoZhanNum.ToString()))
            {
                // This reply uses the key "tiaozhannum", while refresh type 1 reads
                // "tiaozhan_num". Both spellings must stay as the server sends them.
                int tiaozhan_num = dt.GetInt("tiaozhannum");
                Z_Luandou.getInstants().setTiaozhan_num(tiaozhan_num);
                
                Z_LuanDouUIManager.isShow = true;

                C_WaiteControl.HideDialog();
            }
            else if (method.Equals(LuandouSFSHandler.LUANDOU.saveLuandou.ToString()))
            {

            }
            else if (method.Equals(LuandouSFSHandler.LUANDOU.refreshLuandou.ToString()))
            {
                // refresh_type picks one of four sub-cases (0 to 3). Any other value runs only the
                // optional pid step.
                int refreshType = dt.GetInt("refresh_type");

                // The pid step runs before the refresh-type branches. When pid is present and
                // non-empty, it replaces the stored opponent uid, so branch 1 splits the new
                // value.
                if (dt.ContainsKey("pid"))
                {
                    string pid = dt.GetUtfString("pid");
                    if (!string.IsNullOrEmpty(pid))
                    {
                        NetworkManager.getInstants().getTheOtherPlayerInfo(pid, "all_luandou");
                        Z_Luandou.getInstants().setOther_player_uid(pid);
 
                    }
                }

                // Type 0 overwrites the diamond balance with the server total and zeroes the
                // refresh timer. Of the four types, it alone hides the waiting dialog.
                if (refreshType == 0)
                {
                    int diamond = dt.GetInt("diamond");

                    Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(diamond);

                    Z_Luandou.getInstants().setTiaozhan_refresh_time(0);

                    // The logged amount is the configured refresh price from ClientConst, not a
                    // difference computed from the balances.
                    LogSender.getInstants().sendLog("refreshLuandou;1;" + ClientConst.getInstants().getLuandou_refresh_diamond_num());

                    C_WaiteControl.HideDialog();
                }
                else if (refreshType == 1)
                {
                    // Type 1 stores the server's counters, then builds the battle target from the
                    // stored opponent uid list.
                    int tiaozhan_num = dt.GetInt("tiaozhan_num");
                    int refresh_time = dt.GetInt("refresh_time");
                    int playerCount = dt.GetInt("playerCount");

                    Z_Luandou.getInstants().setTiaozhan_refresh_time(refresh_time);
                    Z_Luandou.getInstants().setTiaozhan_num(tiaozhan_num);

                    // The indexing below needs at least two entries and a select index inside the
                    // array, or it throws.
                    string[] temp_other_player_uid = Z_Tools.SplitStringToArray(Z_Luandou.getInstants().getOther_player_uid());

                    int otherPlayerSelectIndex = Z_Luandou.getInstants().getOtherPlayerUidSelectIndex();

                    // Mode 0 is used here, with 0 for the third argument. The type 2 branch passes
                    // mode 1 and a value from the local record instead.
                    Z_Luandou_type.getInstance().Init(0, temp_other_player_uid[otherPlayerSelectIndex], 0, playerCount);
                    
                    // This joins the selected entry and the last two entries with ';'. For
                    // example, entries [a,b,c,d,e] with select index 1 give "b;d;e".
                    string otherPlayerUID1 = temp_other_player_uid[otherPlayerSelectIndex] + ";" + temp_other_player_uid[temp_other_player_uid.Length - 2] + ";" + temp_other_player_uid[temp_other_player_uid.Length - 1];

                    Z_Luandou.getInstants().setOtherPlayerUID1(otherPlayerUID1);

                    Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 2, 1, 0);
                    
                    // This is the same argument list as the type 2 branch, so both enter the same
                    // BattleModel.LUANDOU battle setup.
                    BattleZoneManager.getInstants().playerJoinBattle(0, 2700000, 270000, string.Empty, BattleModel.LUANDOU, 15, 0);
                }
                else if (refreshType == 2)
                {
                    // Type 2 stores the server's counter and starts a battle against opp_uid.
                    int fuchou_num = dt.GetInt("fuchou_num");
                    string opp_uid = dt.GetUtfString("opp_uid");
                    int playerCount = dt.GetInt("playerCount");

                    Z_Luandou.getInstants().setFuchou_num(fuchou_num);

                    // The returned record is dereferenced without a null check, so a record for
                    // opp_uid must already be in the local list.
                    Z_LuanDou_Fuchou mLuanDou_Fuchou = Z_Luandou.getInstants().getLuanDouFuChou(opp_uid);

                    Z_Luandou_type.getInstance().Init(1, opp_uid, mLuanDou_Fuchou.fuchou_jiangpai_num, playerCount);
                    
                    BattleZoneManager.getInstants().playerJoinBattle(0, 2700000, 270000, string.Empty, BattleModel.LUANDOU, 15, 0);
                }
                else if (refreshType == 3)
                {
                    // Type 3 only raises the UI flag. No counters or balances change.
                    Z_LuanDouUIManager.isShow = true;
                }
            }
            else if (method.Equals(LuandouSFSHandler.LUANDOU.removeLuandouFuchou.ToString()))
            {
                // The removal is by position in the local list, so the local order must match the
                // server's order.
                int remove_index = dt.GetInt("remove_index");

                List<Z_LuanDou_Fuchou> mList = Z_Luandou.getInstants().getFuchou_player_list();

                // An out-of-range index is ignored. For example, with 3 records an index of 3
                // removes nothing.
                if (remove_index >= 0 && remove_index < mList.Count)
                {
                    mList.RemoveAt(remove_index);
                }
            }
        }
        else
        {
        }
    }

    //*********************天机商城***************************//
    public void HandleBlackMarket(ISFSObject dt)
    {
        // Result 1 dispatches on method. Results 3, 6 and 7 show a tip, and the other codes change
        // nothing here. Every code reaches the HideDialog call at the end.
        int result = dt.GetInt("result");
        if (result == 1)
        {
            string method = dt.GetUtfString("method");
            // Loads the server-limit data and the player's own data, then compares two times from
            // them.
            if (method.Equals(BlackMarketHandler.BLACKMARKET.enterMainCity.ToString()))
            {
                ISFSArray serdata = dt.GetSFSArray("serdata");
                BlackMarketSerLimitEntity.getInstance().getData(serdata, 0);

                ISFSArray selfdata = dt.GetSFSArray("selfData");
                BlackMarketSelf.getInstance().getData(selfdata, 0);

                // The hall button shows only when the player's recorded open time is strictly
                // earlier than the server entity's time. For example, 100 < 200 shows it, while
                // 200 against 200 hides it.
                if (BlackMarketSelf.getInstance().getOpen_panel_time() < BlackMarketSerLimitEntity.getInstance().getTime())
                {
                    Z_Hall_SBBtns.isShowHeiShiBtn = true;
                }
                else
                {
                    Z_Hall_SBBtns.isShowHeiShiBtn = false;
                }
            }
            else if (method.Equals(BlackMarketHandler.BLACKMARKET.getBlackMarket.ToString()))
            {
                ISFSArray serdata = dt.GetSFSArray("serdata");
                BlackMarketSerLimitEntity.getInstance().getData(serdata, 0);

                ISFSArray selfdata = dt.GetSFSArray("selfData");
                BlackMarketSelf.getInstance().getData(selfdata, 0);

                // The mall view is refreshed before leftSecond is stored below.
                C_SpecialMallManager.getInstance().refresh();

                int nextrefreshtime = dt.GetInt("leftSecond");

                BlackMarketSelf.getInstance().m_nextrefreshtime = nextrefreshtime;
            }
            else if (method.Equals(BlackMarketHandler.BLACKMARKET.buySelf.ToString()))
            {
                // itemName ends up holding the last parsed item's name, and only that name goes
                // into the log.
                string itemName = string.Empty;

                int addNum = dt.GetInt("addNum");

                // bagItems keeps only the first item for the tip. bag maps every item's basicID
                // string to addNum.
                ArrayList bagItems = new ArrayList();
                ISFSObject bag = new SFSObject();

                if (dt.ContainsKey("itemlist"))
                {
                    int index = 0;
                    ISFSArray itemlist = dt.GetSFSArray("itemlist");
                    // The first int in the array is the record count. GetData returns the offset
                    // just past the record it read, and that offset is fed to the next call.
                    int length = itemlist.GetInt(index++);
                    for (int i = 0; i < length; i++)
                    {
                        itemObject p = new itemObject();
                        index = p.GetData(itemlist, index);
                        itemName = p.item_name;
                        if (bagItems.Count == 0)
                        {
                            bagItems.Add(p);
                        }
                        // Every item gets the same addNum. A repeated basicID overwrites its
                        // earlier entry in bag.
                        bag.PutInt(p.basicID.ToString(), addNum);

                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(p, Z_Player_Manager.getInstants(), true);
                    }
                }


                // buyGold is optional and counts as 0 when absent.
                int totalGold = 0;
                if (dt.ContainsKey("buyGold"))
                {
                    totalGold = dt.GetInt("buyGold");
                }

                int finalDiamond = dt.GetInt("actorDiamond");
                int finalGold = dt.GetInt("actorGold");

                // Both values are computed from the balances before the setters below overwrite
                // them. Example: current gold 500, buyGold 100, final 400 gives 200; current
                // diamond 300, final 250 gives 50.
                int oldGold = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() + totalGold - finalGold;
                int oldDiamond = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() - finalDiamond;

                Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(finalDiamond);
                Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(finalGold);

                // The server's boughtNum replaces the local count.
                int boughtNum = dt.GetInt("boughtNum");

                BlackMarketSelf.getInstance().setBoughtNum(boughtNum);

                // setitembuy runs before refresh, so the refreshed view is built after the
                // purchase marking.
                C_SpecialMallManager.getInstance().setitembuy();

                C_SpecialMallManager.getInstance().refresh();

                Z_BaoHeTip.ShowBaoHeTip(Z_Tools.ui_chars_get("huode"), bagItems, bag, totalGold, 0, 0, 0, 0, 0, true);

                // The log line records the two computed values, the gold amount, the last item
                // name and addNum, separated by ';'.
                LogSender.getInstants().sendLog("heishi;buyself;tongqian;" + oldGold + ";xuanshi;" + oldDiamond + ";buygold;" + totalGold + ";" + itemName + ";" + addNum);

            }
            else if (method.Equals(BlackMarketHandler.BLACKMARKET.buyServer.ToString()))
            {
                // Handled like buySelf, plus the server's remaining stock is copied to
                // BlackMarketSerLimitEntity. setitembuy is not called here.
                string itemName = string.Empty;

                int addNum = dt.GetInt("addNum");

                ArrayList bagItems = new ArrayList();
                ISFSObject bag = new SFSObject();

                if (dt.ContainsKey("itemlist"))
                {
                    int index = 0;
                    ISFSArray itemlist = dt.GetSFSArray("itemlist");
                    int length = itemlist.GetInt(index++);
                    for (int i = 0; i < length; i++)
                    {
                        itemObject p = new itemObject();
                        index = p.GetData(itemlist, index);
                        itemName = p.item_name;
                        if (bagItems.Count == 0)
                        {
                            bagItems.Add(p);
                        }
                        bag.PutInt(p.basicID.ToString(), addNum);

                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(p, Z_Player_Manager.getInstants(), true);
                    }
                }

                int totalGold = 0;

                if (dt.ContainsKey("buyGold"))
                {
                    totalGold = dt.GetInt("buyGold");
                }

                int finalDiamond = dt.GetInt("actorDiamond");
                int finalGold = dt.GetInt("actorGold");

                int oldGold = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() + totalGold - finalGold;
                int oldDiamond = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() - finalDiamond;

                Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(finalDiamond);
                Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(finalGold);

                int boughtNum = dt.GetInt("boughtNum");
                int serLeftNum = dt.GetInt("serLeftNum");

                BlackMarketSelf.getInstance().setBoughtNum(boughtNum);

                // serLeftNum replaces the shared server-wide count held by the limit entity.
                BlackMarketSerLimitEntity.getInstance().setNum(serLeftNum);

                C_SpecialMallManager.getInstance().refresh();

                Z_BaoHeTip.ShowBaoHeTip(Z_Tools.ui_chars_get("huode"), bagItems, bag, totalGold, 0, 0, 0, 0, 0, true);

                LogSender.getInstants().sendLog("heishi;buyserver;tongqian;" + oldGold + ";xuanshi;" + oldDiamond + ";buygold;" + totalGold + ";" + itemName + ";" + addNum);

            }
            else if (method.Equals(BlackMarketHandler.BLACKMARKET.manualRefresh.ToString()))
            {
                // Only the player's own data is reloaded. The server-limit entity keeps its
                // previous values.
                ISFSArray selfdata = dt.GetSFSArray("selfData");
                BlackMarketSelf.getInstance().getData(selfdata, 0);

                int refreshNum = dt.GetInt("refreshNum");

                BlackMarketSelf.getInstance().setRefreshNum(refreshNum);

                C_SpecialMallManager.getInstance().refresh();

                // The logged cost is base + (refreshNum − 1) × increment, read back after the
                // setter. Example: base 20, increment 10, refreshNum 3 gives 40.
                int num = ClientConst.getInstants().getBmrefre_need_diamond() + (BlackMarketSelf.getInstance().getRefreshNum() - 1) * ClientConst.getInstants().getBmrefre_need_diamond_add();
                LogSender.getInstants().sendLog("heishi;shuaxin;xuanshi;" + num);
            }
            else if (method.Equals(BlackMarketHandler.BLACKMARKET.autoRefresh.ToString()))
            {
                // Reloads both arrays and the countdown, as getBlackMarket does, but stores
                // leftSecond before the view refresh.
                ISFSArray selfdata = dt.GetSFSArray("selfData");
                BlackMarketSelf.getInstance().getData(selfdata, 0);

                ISFSArray serdata = dt.GetSFSArray("serdata");
                BlackMarketSerLimitEntity.getInstance().getData(serdata, 0);

                int nextrefreshtime = dt.GetInt("leftSecond");

                BlackMarketSelf.getInstance().m_nextrefreshtime = nextrefreshtime;

                C_SpecialMallManager.getInstance().refresh();
            }
        }
        else if (result == 2)
        {
        }
        else if (result == 3)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"), 0f, false);
        }
        else if (result == 4)
        {
        }
        else if (result == 5)
        {
        }
        else if (result == 6)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("shuaxincishuyidashangxian"), 0f, false);
        }
        else if (result == 7)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"), 0f, false);
        }
        else if (result == 8)
        {
            int nextrefreshtime = dt.GetInt("leftSecond");
        }
        else if (result == 9)
        {
        }

        // Runs for every result code, including those that show nothing.
        C_WaiteControl.HideDialog();
    }

    /// <summary>
    /// 天机奖励活动
    /// </summary>
    public void HandleTianjiReward(ISFSObject dt)
    {
        // method is optional and defaults to empty, so Equals never sees null. Every reply other
        // than getTimeLeft is treated as a draw result.
        string method = string.Empty;
        if (dt.ContainsKey("method"))
        {
            method = dt.GetUtfString("method");
        }
        if (method.Equals(TianjiSFSHandler.TIANJIREWARD.getTimeLeft.ToString()))
        {
            // The long is cast to int for the static countdown. A value of 0 or less also resets
            // the free draw time.
            long timeLeft = dt.GetLong("timeLeft");

            C_ChouJiangManager.TianJiTimeLeft = (int)timeLeft;
            C_ChouJiangManager.isStartUpdateTime = true;

            if (timeLeft <= 0)
            {
                Z_Player_Manager.getInstants().getPlayeInfo().initTianjiChouFreeTime();
            }
            // Returns before the HideDialog call at the end, so this reply leaves the waiting
            // dialog as it is.
            return;
        }
        int result = dt.GetInt("result");

        int numType = dt.GetInt("numType");

        ArrayList itemList = new ArrayList();
        ISFSObject rewardList = new SFSObject();

        // Runs only on failure while guide 14 is unfinished. It closes guide series 3 and 5 and
        // clears the background flag.
        if (result != 1 && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(14))
        {
            //防止buffer中的引导导致玩家看不到
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(3);
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(5);
            C_NewbieGuideManager.g_next_is_hide_valuebg = false;
        }

        if (result == 1)
        {
            string choujiangInfo = dt.GetUtfString("choujiangInfo");

            Z_Player_Manager.getInstants().getPlayeInfo().setFirstTianjichoujiang(choujiangInfo);

            // Balances and counters are overwritten with the server's totals. Any numType other
            // than 1 or 10 stops after this step.
            int finalGold = dt.GetInt("finalGold");
            int finalDiamond = dt.GetInt("finalDiamond");
            int finalStone = dt.GetInt("finalStone");
            int finalRewardTimes = dt.GetInt("finalRewardTimes");
            int finalGoldRewardTimes = dt.GetInt("finalGoldRewardTimes");
            Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(finalGold);
            Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(finalDiamond);
            Z_Player_Manager.getInstants().getPlayeInfo().setActorStone(finalStone);
            Z_Player_Manager.getInstants().getPlayeInfo().setTianjiChoujiangNum(finalRewardTimes);
            Z_Player_Manager.getInstants().getPlayeInfo().setBigStone(finalGoldRewardTimes);

            // numType 1 fills two parallel lists where index i in each describes one reward. "1"
            // marks gold and "2" marks diamond, and the other keys come from rewardInfo.
            if (numType == 1)
            {
                List<string> rewardType = new List<string>();
                List<int> rewardNum = new List<int>();

                // Each of gold and diamond is added only when its key is present. When both are
                // present, gold comes first.
                if (dt.ContainsKey("goldnum"))
                {
                    int goldnum = dt.GetInt("goldnum");
                    rewardType.Add("1");
                    rewardNum.Add(goldnum);
                }
                if (dt.ContainsKey("diamondnum"))
                {
                    int diamondnum = dt.GetInt("diamondnum");
                    rewardType.Add("2");
                    rewardNum.Add(diamondnum);
                }
                // rewardInfo is read only when itemlist exists. Each of its entries is a
                // two-element array of a string key and an int amount.
                if (dt.ContainsKey("itemlist"))
                {
                    int index = 0;
                    ISFSArray itemlist = dt.GetSFSArray("itemlist");
                    int length = itemlist.GetInt(index++);
                    for (int i = 0; i < length; i++)
                    {
                        itemObject p = new itemObject();
                        index = p.GetData(itemlist, index);
                        itemList.Add(p);

                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(p, Z_Player_Manager.getInstants(), true);

                    }

                    ISFSArray rewardInfo = dt.GetSFSArray("rewardInfo");
                    int len2 = rewardInfo.Size();
                    for (int i = 0; i < len2; i++)
                    {
                        ISFSArray temp1 = rewardInfo.GetSFSArray(i);
                        string key = temp1.GetUtfString(0);
                        int value = temp1.GetInt(1);
                        rewardType.Add(key);
                        rewardNum.Add(value);
                    }
                }
                
                // spendType is passed to finish with the two lists, which must stay the same
                // length.
                int spendType = dt.GetInt("spendType");

                C_ChouJiangManager.getInstance().finish(spendType, rewardType, rewardNum);

            }
            else if (numType == 10)
            {
                string choujiangInfo10 = dt.GetUtfString("choujiangInfo");

                Z_Player_Manager.getInstants().getPlayeInfo().setFirstTianjichoujiang(choujiangInfo10);

                List<string> rewardType = new List<string>();
                List<int> rewardNum = new List<int>();

                int index = 0;
                ISFSArray itemlist = dt.GetSFSArray("itemlist");
                int length = itemlist.GetInt(index++);
                for (int i = 0; i < length; i++)
                {
                    itemObject p = new itemObject();
                    index = p.GetData(itemlist, index);

                    // Items go into the package, but the lists are built from rewardInfo and the
                    // two currency arrays.
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(p, Z_Player_Manager.getInstants(), true);
                }

                ISFSArray rewardInfo = dt.GetSFSArray("rewardInfo");
                int size = rewardInfo.Size();
                for (int i = 0; i < size; i++)
                {
                    ISFSArray temp1 = rewardInfo.GetSFSArray(i);
                    string key = temp1.GetUtfString(0);
                    int value = temp1.GetInt(1);

                    rewardType.Add(key);
                    rewardNum.Add(value);
                }

                ISFSArray goldArray = dt.GetSFSArray("goldArray");
                size = goldArray.Size();
                for (int i = 0; i < size; i++)
                {
                    int value = goldArray.GetInt(i);

                    rewardType.Add("1");
                    rewardNum.Add(value);
                }

                ISFSArray diamondArray = dt.GetSFSArray("diamondArray");
                size = diamondArray.Size();
                for (int i = 0; i < size; i++)
                {
                    int value = diamondArray.GetInt(i);

                    rewardType.Add("2");
                    rewardNum.Add(value);
                }
                
                int spendType = dt.GetInt("spendType");

                C_ChouJiangManager.getInstance().finish(spendType, rewardType, rewardNum);
            }

        }
        else if (result == 2)
        {
            // Result 2 shows the package-full tip. No balances change.
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"), 0f, false);
        }
        else if (result == 3)
        {
            // Result 3 writes an error log only.
            Debug.LogError("zhe shi 3");
        }
        else if (result == 4)
        {
        }

        // Reached by every draw result, whether or not it succeeded.
        C_WaiteControl.HideDialog();
    }

    public void HandleQiandao(ISFSObject dt)
    {
        // Result 1 dispatches on method, and result 5 shows a tip. Every path, including unknown
        // codes, hides the waiting dialog.
        int result = dt.GetInt("result");
        if (result == 1)
        {
            string method = dt.GetUtfString("method");
            if (method.Equals(QiandaoSFSHandler.QIANDAO.getQiandaoInfo.ToString()))
            {
                // The three values go to PlayerDailyAward together. The server time then sets the
                // day before the panel is shown.
                ISFSArray qiandao = dt.GetSFSArray("qiandao");
                ISFSArray qdReward = dt.GetSFSArray("qdReward");
                int qiandaoTIme = dt.GetInt("qiandaoTIme");
                PlayerDailyAward.getInstants().getData(qiandao, qdReward, qiandaoTIme);

                int serverTime = dt.GetInt("serverTime");
                PlayerDailyAward.getInstants().setday(serverTime);

                C_WaiteControl.HideDialog();
                C_JiangsManager.getInstance().show();
            }
            else if (method.Equals(QiandaoSFSHandler.QIANDAO.saveQiandao.ToString()))
            {
                // position is shifted to one-based here. The model setter below gets the raw value
                // and setqian gets the shifted one, so a server 0 becomes 0 and 1.
                int position = dt.GetInt("position") + 1;

                //处理客户端

                PlayerDailyAward.getInstants().setqiandaoday(position - 1);
                C_WaiteControl.HideDialog();
                C_JiangsManager.getInstance().m_qiandaomanager.setqian(position);

                int index = 0;
                ISFSArray itemlist = dt.GetSFSArray("itemArray");
                int length = itemlist.GetInt(index++);
                // num, not each record's own count, is what bag shows for items. basicId is read
                // but not used below.
                int basicId = dt.GetInt("basicId");
                int num = dt.GetInt("num");
                ArrayList bagItems = new ArrayList();
                ISFSObject bag = new SFSObject();
                int addExp = 0;
                int addGold = 0;
                int addDiamond = 0;
                for (int i = 0; i < length; i++)
                {
                    itemObject p = new itemObject();
                    index = p.GetData(itemlist, index);
                    // Records with basicID above 10 are items. The rest are applied by type: 7 as
                    // experience, 8 as gold and 10 as diamond.
                    if (p.basicID > 10)
                    {
                        bagItems.Add(p);
                        bag.PutInt(p.basicID.ToString(), num);
                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(p, Z_Player_Manager.getInstants(), true);
                    }
                    else
                    {
                        // Each such record clears bagItems, bag and all three totals first, so the
                        // tip reflects only entries processed after the last such record.
                        int num1 = p.num;
                        bagItems = new ArrayList();
                        bag = new SFSObject();
                        addExp = 0;
                        addGold = 0;
                        addDiamond = 0;
                        if (p.type == 7)
                        {
                            addExp = num1;
                            Z_Player_Manager.getInstants().getPlayeInfo().AddExp(num1);
                        }
                        else if (p.type == 8)
                        {
                            addGold = num1;
                            Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(num1);
                        }
                        else if (p.type == 10)
                        {
                            addDiamond = num1;
                            Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(num1);
                        }
                    }
                }
                // The tip gets gold, diamond and experience in fixed argument positions, with
                // zeros for the others.
                Z_BaoHeTip.ShowBaoHeTip(Z_Tools.ui_chars_get("huode"), bagItems, bag, addGold, 0, addDiamond, addExp, 0, 0, true);

            }
            else if (method.Equals(QiandaoSFSHandler.QIANDAO.reward.ToString()))
            {
                // Same record layout and item handling as saveQiandao, plus type 11 handling and a
                // switch that can suppress the tip.
                int index = 0;
                ISFSArray itemlist = dt.GetSFSArray("itemArray");
                int length = itemlist.GetInt(index++);
                int basicId = dt.GetInt("basicId");
                int num = dt.GetInt("num");
                ArrayList bagItems = new ArrayList();
                ISFSObject bag = new SFSObject();
                int addExp = 0;
                int addGold = 0;
                int addDiamond = 0;
                //判断是否领取的是vip个数
                bool add_level_up_str = true;
                // An empty list suppresses the tip.
                if (length == 0)
                {
                    add_level_up_str = false;
                }
                for (int i = 0; i < length; i++)
                {
                    itemObject p = new itemObject();
                    index = p.GetData(itemlist, index);
                    if (p.basicID > 10)
                    {
                        bagItems.Add(p);
                        bag.PutInt(p.basicID.ToString(), num);
                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(p, Z_Player_Manager.getInstants(), true);
                    }
                    else
                    {
                        int num1 = p.num;
                        string logType = string.Empty;
                        bagItems = new ArrayList();
                        bag = new SFSObject();
                        addExp = 0;
                        addGold = 0;
                        addDiamond = 0;
                        if (p.type == 7)
                        {
                            addExp = num1;
                            logType = "jingyan";
                            Z_Player_Manager.getInstants().getPlayeInfo().AddExp(num1);
                        }
                        else if (p.type == 8)
                        {
                            addGold = num1;
                            logType = "tongqian";
                            Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(num1);
                        }
                        else if (p.type == 10)
                        {
                            addDiamond = num1;
                            logType = "xuanshi";
                            Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(num1);
                        }
                        else if (p.type == 11)
                        {
                            // UpdateVip receives the current vip experience before addVipExp adds
                            // num1. A type 11 record also suppresses the tip and raises three
                            // update flags.
                            Z_Player_Manager.getInstants().GetVIPManager().UpdateVip(num1, Z_Player_Manager.getInstants().getPlayeInfo().getTotalChargeRMB(), Z_Player_Manager.getInstants().getPlayeInfo().getVipExp());
                            Z_Player_Manager.getInstants().getPlayeInfo().addVipExp(num1);
                            add_level_up_str = false;

                            Z_ShouChongUIManager.isUpdateShouChongUI = true;
                            Z_ShouChongVipLiBao.isUpdate = true;

                            Z_Hall_MonoManager.isUpdateShouChongBtn = true;
                        }
                    }
                }
                if (add_level_up_str)
                {
                    Z_BaoHeTip.ShowBaoHeTip(Z_Tools.ui_chars_get("huode"), bagItems, bag, addGold, 0, addDiamond, addExp, 0, 0, true);
                }
                C_WaiteControl.HideDialog();
                // position is used without the shift done in saveQiandao.
                int position = dt.GetInt("position");
                PlayerDailyAward.getInstants().setaward(position);
                C_JiangsManager.getInstance().m_qiandaomanager.setling(position);
            }
        }
        else if (result == 5)
        {
            // Result 5 hides the dialog and shows the package-space tip.
            C_WaiteControl.HideDialog();
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0f, false);
        }
        else
        {
            C_WaiteControl.HideDialog();
        }
    }

    /// <summary>
    /// 脸妻阁
    /// </summary>
    /// <param name="dt"></param>
    public void HandleLianqige(ISFSObject dt)
    {
        // Both values are read up front. getLianqigeData, getMyRoom, getLianqiRoomList,
        // getGrabRoom and lianqigeGuardRecord apply their data without checking result.
        string method = dt.GetUtfString("method");
        int result = dt.GetInt("result");
        if (method.Equals(LianqigeSFSHandler.LIANQIGE.getLianqigeData.ToString()))
        {
            // Loads the array from offset 0 into the Lianqige singleton and opens no panel.
            ISFSArray data = dt.GetSFSArray("data");
            Lianqige.getInstance().getData(data, 0);
        }
        else if (method.Equals(LianqigeSFSHandler.LIANQIGE.getMyRoom.ToString()))
        {
            ISFSArray data = dt.GetSFSArray("data");
            Lianqige.getInstance().getData(data, 0);

            // getMyRoom does the same load, then opens the main panel.
            C_LianQiGeManager.getInstance().showmain();
        }
        else if (method.Equals(LianqigeSFSHandler.LIANQIGE.getLianqiRoomList.ToString()))
        {
            // Each array element is read as an int, keeping its order, and the list goes to the
            // room manager.
            ISFSArray data = dt.GetSFSArray("data");
            List<int> total = new List<int>();
            for (int i = 0; i < data.Size(); i++)
            {
                total.Add(data.GetInt(i));
            }
            C_LianQiGeManager.getInstance().m_roommanager.refresh(total);
        }
        else if (method.Equals(LianqigeSFSHandler.LIANQIGE.refreshRoom.ToString()))
        {
            // Result 1 stores the new list and counter, and result 2 shows the diamond tip. Other
            // codes change nothing.
            if (result == 1)
            {
                ISFSArray data = dt.GetSFSArray("data");
                List<int> total = new List<int>();
                for (int i = 0; i < data.Size(); i++)
                {
                    total.Add(data.GetInt(i));
                }
                // diamond is optional. When it is present, the balance is overwritten with it.
                if (dt.ContainsKey("diamond"))
                {
                    int diamond = dt.GetInt("diamond");
                    Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(diamond);
                }

                int refreshTimes = dt.GetInt("refreshTimes");
                // refreshRoom and refreshGrapRoom both write this same Lianqige counter.
                Lianqige.getInstance().setRefreshtimes(refreshTimes);
                C_LianQiGeManager.getInstance().m_roommanager.refresh(total);
            }
            else if (result == 2)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"), 0f, false);
            }
        }
        else if (method.Equals(LianqigeSFSHandler.LIANQIGE.occupyRoom.ToString()))
        {
            if (result == 1)
            {
                // Result 1 reloads the model before both panels are shown, so they read the new
                // data.
                ISFSArray data = dt.GetSFSArray("data");
                Lianqige.getInstance().getData(data, 0);
                C_LianQiGeManager.getInstance().showmain();
                C_LianQiGeManager.getInstance().showmy();
                //日常活动 
                Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_lianqige, 0, 1);
            }
            else if (result == 3)
            {
            }
            else if (result == 4)
            {
            }
        }
        else if (method.Equals(LianqigeSFSHandler.LIANQIGE.rewardPulseWhenFinish.ToString()))
        {
            if (result == 1)
            {
                ISFSArray data = dt.GetSFSArray("data");
                Lianqige.getInstance().getData(data, 0);

                // Read from the model after the reload above.
                int grabnum = Lianqige.getInstance().getGrabnum();
                int guardNotReward = dt.GetInt("guardNotReward");
                int rewardPulse = dt.GetInt("rewardPulse");
                int grabNum = dt.GetInt("grabNum");

                // The first element is cast to G_PulseBaseData, so the list must be non-empty.
                // rewardPulse is added to it using the actor level.
                ArrayList m_listPluseBase = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().m_gpBaseDataControl.GetPluseBaseDataList();
                G_PulseBaseData gpbd = (G_PulseBaseData)m_listPluseBase[0];
                gpbd.AddEnergy(rewardPulse, Z_Player_Manager.getInstants().getPlayeInfo().getActorlv());

                string tip = Z_Tools.ui_chars_get("nihuodelewupin") + rewardPulse + Z_Tools.ui_chars_get("zhenqi");

                // Receives the three server values directly, not values from the model.
                C_LianQiGeManager.getInstance().showresult(guardNotReward, grabNum, rewardPulse);

            }
            else if (result == 5)
            {
                // Result 5 shows the cooldown tip.
                string overTimeTip = Z_Tools.ui_chars_get("lengqueshijianweidadao");
                Z_Tip_Manager.getInstants().StartTipLabel(overTimeTip, 0f, false);
            }
        }
        else if (method.Equals(LianqigeSFSHandler.LIANQIGE.getGrabRoom.ToString()))
        {
            // Grab records load into GrabRoomRecordControl, not Lianqige. The count goes to
            // Lianqige before the fight panel refreshes.
            ISFSArray data = dt.GetSFSArray("data");
            GrabRoomRecordControl.getInstance().getData(data, 0);
            int grabNum = dt.GetInt("grabNum");
            Lianqige.getInstance().setGrabnum(grabNum);
            C_LianQiGeManager.getInstance().m_fightmanager.refresh();

        }
        else if (method.Equals(LianqigeSFSHandler.LIANQIGE.refreshGrapRoom.ToString()))
        {
            if (result == 1)
            {
                // Result 1 mirrors refreshRoom but for grab records and the fight panel. Result 2
                // changes nothing.
                ISFSArray data = dt.GetSFSArray("data");
                GrabRoomRecordControl.getInstance().getData(data, 0);

                if (dt.ContainsKey("diamond"))
                {
                    int diamond = dt.GetInt("diamond");
                    Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(diamond);
                }
                int refreshTimes = dt.GetInt("refreshTimes");
                Lianqige.getInstance().setRefreshtimes(refreshTimes);
                C_LianQiGeManager.getInstance().m_fightmanager.refresh();

            }
            else if (result == 2)
            {
            }
        }
        else if (method.Equals(LianqigeSFSHandler.LIANQIGE.lianqigeGuardRecord.ToString()))
        {
            ISFSArray data = dt.GetSFSArray("data");
            GuardRecordDataControl.getInstance().getData(data, 0);
            C_LianQiGeManager.getInstance().m_mylianqige.showjilu();
        }
        else if (method.Equals(LianqigeSFSHandler.LIANQIGE.inviteGuard.ToString()))
        {
            if (result == 1)
            {
                // Gold is set to the server total. The guards added are whatever
                // C_ZentarenQingManager.m_players holds at this moment, because the reply does not
                // list them.
                int actorgold = dt.GetInt("actorgold");
                Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(actorgold);
                Lianqige.getInstance().addemplys(C_ZentarenQingManager.getInstance().m_players);
                C_LianQiGeManager.getInstance().showmy();
            }
            else if (result == 2)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughgold"), 0f, false);
            }
            else if (result == 3)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("renshuyidashangxian"), 0f, false);
            }
        }
        else if (method.Equals(LianqigeSFSHandler.LIANQIGE.startGrap.ToString()))
        {
            // Result 9 shows a tip. Result 1 passes guardId to oklueduo, and other codes change
            // nothing.
            if (result == 9)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("fangjianyibeilueduo"), 0f, false);
            }
            else if (result == 1)
            {
                string uid = dt.GetUtfString("guardId");
                C_LianQiGeManager.getInstance().oklueduo(uid);
            }
        }
        else if (method.Equals(LianqigeSFSHandler.LIANQIGE.updateGrapResult.ToString()))
        {
            if (result == 1)
            {
                int grabNum = dt.GetInt("grabNum");
                int currentPulse = dt.GetInt("currentPulse");
                int guardResult = dt.GetInt("guardResult");
                bool win = false;
                // Here guardResult 2 counts as a win. grabBack below treats grabResult 1 as a win.
                if (guardResult == 2)
                {
                    win = true;
                }

                // The first argument is true here and false in grabBack.
                C_LianQiTipManager.getInstance().show(true, win, grabNum);

                G_PulseBaseData gpbd = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().m_gpBaseDataControl.GetPluseBaseDataList()[0] as G_PulseBaseData;
                // Energy is set to the server's absolute value here, while rewardPulseWhenFinish
                // adds to it.
                gpbd.setEnergy(currentPulse);
            }
        }
        else if (method.Equals(LianqigeSFSHandler.LIANQIGE.grabBack.ToString()))
        {
            if (result == 1)
            {
                int grabBackNum = dt.GetInt("grabBackNum");
                int currentPulse = dt.GetInt("currentPulse");
                // Its result is shown with false as the first argument, unlike updateGrapResult.
                int grabResult = dt.GetInt("grabResult");

                bool win = false;
                if (grabResult == 1)
                {
                    win = true;
                }
                C_LianQiTipManager.getInstance().show(false, win, grabBackNum);

                G_PulseBaseData gpbd = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().m_gpBaseDataControl.GetPluseBaseDataList()[0] as G_PulseBaseData;
                gpbd.setEnergy(currentPulse);
            }
        }
        else if (method.Equals(LianqigeSFSHandler.LIANQIGE.guardVictoryBonus.ToString()))
        {
            if (result == 1)
            {
                int rewardNum = dt.GetInt("rewardNum");
                int currentPulse = dt.GetInt("currentPulse");
                string uid = dt.GetUtfString("guardId");

                // guardId goes to setling before the energy update and the tip.
                C_LianQiGeManager.getInstance().setling(uid);

                G_PulseBaseData gpbd = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().m_gpBaseDataControl.GetPluseBaseDataList()[0] as G_PulseBaseData;
                // Energy is set to the server's absolute value, and the tip shows rewardNum
                // between two text keys.
                gpbd.setEnergy(currentPulse);
                string tip = Z_Tools.ui_chars_get("nihuodelewupin") + rewardNum + Z_Tools.ui_chars_get("zhenqi");
                Z_Tip_Manager.getInstants().StartTipLabel(tip, 0f, false);
            }
        }
        // Runs for every method and result, including unrecognised methods.
        C_WaiteControl.HideDialog();
    }


}

public partial class ServerSendList
{
    /// <summary>
    /// 处理领取Vip奖励
    /// </summary>
    /// <param name="dt"></param>
    public void HandleVipReward(Sfs2X.Entities.Data.ISFSObject dt)
    {
        // The server reply carries an int result code and a method name; the method selects
        // between claiming a VIP gift pack and buying a VIP limited pack, and any other method
        // does nothing.
        int result = dt.GetInt("result");
        Z_Player_Manager player = Z_Player_Manager.getInstants();
        string method = dt.GetUtfString("method");
        // Collects the non-currency rewards as item-id-string to count pairs, so ShowBaoHeTip can
        // list them beside the item objects; PutInt on an id already present overwrites the
        // earlier count.
        Sfs2X.Entities.Data.ISFSObject dataReward = new Sfs2X.Entities.Data.SFSObject();//其他奖励

        System.Collections.ArrayList itemList = new System.Collections.ArrayList();
        // The gold and diamond counts shown in the popup are assigned, not summed, so each id-0 or
        // id-1 pair replaces the last value while AddActorGold/AddActorDiamond still add every
        // pair to the player.
        int goldNumber = 0;
        int diamondNumber = 0;
        if (method.Equals("PlayerVipReward"))
        {
            // Result codes: 1 applies the rewards, 2 and 4 and 5 show a tip, 3 shows nothing, and
            // any other value is ignored.
            if (result == 1)
            {
                // vip_num picks the Vip config row whose gift-pack string lists the rewards to
                // display and credit locally.
                int vip_number = dt.GetInt("vip_num");
                //缓存VIP礼包领取记录
                Vip v = VipControl.getInstance().getVipByVipNum(vip_number);
                // The parsed array is read as (id, count) pairs, so it needs an even length or
                // rewardArr[i + 1] throws; for example [0, 500, 1, 20, 1001, 3] adds 500 gold, 20
                // diamonds and lists item 1001 x3.
                int[] rewardArr = Z_Tools.SplitStringToIntArray(v.getViplibao());
                // Each reward adds one line of the form name*count under the localized header, so
                // the tip shows one reward per line.
                string message = Z_Tools.ui_chars_get("huode") + "\n";
                for (int i = 0; i < rewardArr.Length; i = i + 2)
                {
                    int id = rewardArr[i];
                    int number = rewardArr[i + 1];
                    // Id 0 and id 1 are currencies credited to the local player info here; every
                    // other id is only named and counted, because the actual items arrive in
                    // itemObjectList below.
                    if (id == 0)
                    {
                        //铜钱
                        player.getPlayeInfo().AddActorGold(number);
                        goldNumber = number;
                        message += Z_Tools.ui_chars_get("tongqian") + "*" + number + "\n";
                    }
                    else if (id == 1)
                    {
                        //钻石
                        player.getPlayeInfo().AddActorDiamond(number);
                        diamondNumber = number;
                        message += Z_Tools.ui_chars_get("xuanshi") + "*" + number + "\n";
                    }
                    else
                    {
                        int propNumber = number;
                        // Non-currency rewards are not added to the package in this loop; they go
                        // into dataReward for the popup, and the package is filled from the server
                        // item list afterwards.
                        string propName = Z_Tools.GetGoodsNameByID(id, true);
                        message += propName + "*" + number + "\n";
                        dataReward.PutInt(id.ToString(), propNumber);
                    }
                }
                // The text tip is shown first; the reward box popup follows after the package has
                // been updated.
                Z_Tip_Manager.getInstants().StartTipLabel(message, 0, false);

                // Layout of itemObjectList: element 0 holds the item count, then each itemObject
                // reads its own fields starting at the running index and returns where the next
                // item begins.
                Sfs2X.Entities.Data.ISFSArray itemArray = dt.GetSFSArray("itemObjectList");
                int index = 0;
                //物品
                int itemListLength = itemArray.GetInt(index++);
                for (int j = 0; j < itemListLength; j++)
                {
                    itemObject newItem = new itemObject();
                    // The index must be threaded through every GetData call, because each item
                    // takes a variable number of elements; reusing a fixed offset would misread
                    // the following items.
                    index = newItem.GetData(itemArray, index);
                    itemList.Add(newItem);
                    //缓存物品
                    player.getPlayer_PackageInfo().getGoods(newItem, player, true);
                }
                // The popup receives the server items, the config-derived dataReward map and the
                // last gold and diamond counts; the remaining numeric slots are passed as 0.
                Z_BaoHeTip.ShowBaoHeTip(string.Empty, itemList, dataReward, goldNumber, 0, diamondNumber, 0, 0, 0, true);
                // Recording this vip level as claimed updates the local cache; the four static
                // flags that follow are polled by the VIP store panels so they redraw with the new
                // state.
                player.getPlayeInfo().AddGettedVIPLibao(vip_number);
                Z_Store_VipManager.isUpdateVipTitle = true;
                Z_PayComponent_Vip.isUpdateVipNum = true;
                Z_StoreNew_VipManager.isUpdatePage = true;
                Z_Store_VipOpenLiBao.isUpdateNum = true;
            }
            else if (result == 2)
            {
                //已经领取
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("yiling"), 0, false);
            }
            else if (result == 3)
            {
                //玩家vip等级不足
            }
            else if (result == 4)
            {
                //玩家包裹空格不足
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0, false);
            }
            else if (result == 5)
            {
                // Vip等级不足
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("vipdengjibuzu"), 0, false);
            }
        }
        else if (method.Equals("PlayerVipBuy"))
        {
            if (result == 1)
            {
                // The buy branch follows the same steps as the claim branch, but uses the
                // limited-purchase string, sets the diamond balance from the server and records a
                // purchase instead of a claim.
                int vip_number = dt.GetInt("vip_num");
                //缓存VIP礼包购买记录
                Vip v = VipControl.getInstance().getVipByVipNum(vip_number);
                // The server sends the post-purchase diamond total, which replaces the local
                // value; any id-1 pair in the loop below is then added on top of it.
                int diamond = dt.GetInt("diamond");
                Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(diamond);
                int[] rewardArr = Z_Tools.SplitStringToIntArray(v.getXiangou());
                // The first element of the title descriptor decides whether the purchase is a
                // fashion item, in which case the first id in rewardArr is looked up as equipment.
                string[] desc = Z_Tools.SplitStringToArray(v.getVipchenghao());
                //判断是否为VIP时装
                if (desc[0].Equals("3"))
                {
                    // Example: with desc[0] equal to "3" and rewardArr [2005, 1], 2005 is looked
                    // up as equipment and 1 is the count handled later in the loop.
                    int fashion_id = rewardArr[0];
                    Z_Equip_data fashionData = Z_Equip_data_Control.getInstants().getEquipDataByID(fashion_id);
                    // The world broadcast is skipped when the equipment id has no data, but the
                    // rewards are still credited.
                    if (fashionData != null)
                    {
                        //恭喜玩家xx购买了vip时装
                        string congratulateMessage = Z_Tools.ui_chars_get("zoumadenggongxivipshizhuang").Replace("XX", MessageManager.GetColorSelfName());
                        // XX is replaced with the player's coloured name and YY with the equipment
                        // name, then the text is sent as a world message with the same 3 argument
                        // that the other broadcasts in this class use.
                        congratulateMessage = congratulateMessage.Replace("YY", fashionData.getName(true));
                        MessageManager.getInstants().SendWordMessage(congratulateMessage, 3);
                    }
                }

                string message = Z_Tools.ui_chars_get("huode") + "\n";
                // Same pair walk as the claim branch: ids 0 and 1 credit currency, and other ids
                // only add a line and a dataReward entry.
                for (int i = 0; i < rewardArr.Length; i = i + 2)
                {
                    int id = rewardArr[i];
                    int number = rewardArr[i + 1];
                    if (id == 0)
                    {
                        //铜钱
                        player.getPlayeInfo().AddActorGold(number);
                        goldNumber = number;
                        message += Z_Tools.ui_chars_get("tongqian") + "*" + number + "\n";
                    }
                    else if (id == 1)
                    {
                        //钻石
                        player.getPlayeInfo().AddActorDiamond(number);
                        diamondNumber = number;
                        message += Z_Tools.ui_chars_get("xuanshi") + "*" + number + "\n";
                    }
                    else
                    {
                        int propNumber = number;
                        string propName = Z_Tools.GetGoodsNameByID(id, true);
                        message += propName + "*" + number + "\n";
                        dataReward.PutInt(id.ToString(), propNumber);
                    }
                }
                Z_Tip_Manager.getInstants().StartTipLabel(message, 0, false);

                // Same counted item list layout as the claim branch, cached into the package one
                // item at a time.
                Sfs2X.Entities.Data.ISFSArray itemArray = dt.GetSFSArray("itemObjectList");
                int index = 0;
                //物品
                int itemListLength = itemArray.GetInt(index++);
                for (int j = 0; j < itemListLength; j++)
                {
                    itemObject newItem = new itemObject();
                    index = newItem.GetData(itemArray, index);
                    itemList.Add(newItem);
                    //缓存物品
                    player.getPlayer_PackageInfo().getGoods(newItem, player, true);
                }
                Z_BaoHeTip.ShowBaoHeTip(string.Empty, itemList, dataReward, goldNumber, 0, diamondNumber, 0, 0, 0, true);
                // The purchase is recorded per vip level, separately from the gift-pack claims
                // recorded by AddGettedVIPLibao.
                player.getPlayeInfo().AddVIPBuy(vip_number);
                Z_Store_VipManager.isUpdateVipTitle = true;
                Z_PayComponent_Vip.isUpdateVipNum = true;
                Z_StoreNew_VipManager.isUpdatePage = true;
                Z_Store_VipOpenLiBao.isUpdateNum = true;
            }
            else if (result == 2)
            {
                //已经领取
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("yiling"), 0, false);
            }
            else if (result == 3)
            {
                //玩家vip等级不足
            }
            else if (result == 4)
            {
                //玩家包裹空格不足
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0, false);
            }
            else if (result == 5)
            {
                // Vip等级不足
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("vipdengjibuzu"), 0, false);
            }
        }
    }
    //Ude item from package server info
    public void HandleUseItemInfo(Sfs2X.Entities.Data.ISFSObject dt)
    {
        // propID identifies the concrete package instance that was used, while basicID, read
        // later, identifies its config entry; effect selects how the outcome is applied locally.
        bool result = dt.GetBool("result");
        string propID = dt.GetUtfString("propID");
        int effect = dt.GetInt("effect");
        // reward is read only for the effect types listed, so the key needs to be present just for
        // those; for every other effect it stays 0.
        int reward = 0;
        if (effect == (int)itemVo.ItemEffectType.EXPSTONE
            || effect == (int)itemVo.ItemEffectType.ACUPOINTSTONE
            || effect == (int)itemVo.ItemEffectType.MEDICINE
            || effect == (int)itemVo.ItemEffectType.SKILLPOINT
            || effect == (int)itemVo.ItemEffectType.ACTORDEVPILL
            || effect == (int)itemVo.ItemEffectType.EXP_PACK
            || effect == (int)itemVo.ItemEffectType.POWER_POINT)
        {
            reward = dt.GetInt("reward");
        }
        if (result == true)
        {
            // tip accumulates the effect-specific gain text, and after the branches it is appended
            // to the common "used item" message.
            string tip = string.Empty;
            if (effect == (int)itemVo.ItemEffectType.EXPSTONE)
            {
                //单次经验石
                tip += Z_Tools.ui_chars_get("jingyan") + reward + "  ";
                // Experience is added locally by the amount the server reports, for example +300
                // for a reward of 300.
                Z_Player_Manager.getInstants().getPlayeInfo().AddExp(reward);
            }
            else if (effect == (int)itemVo.ItemEffectType.LEVELUP)
            {
                // Level-up appends this literal text rather than a ui_chars_get lookup, then takes
                // the absolute level and experience from the server instead of adding to them.
                tip += "dengji+1";
                int lv = dt.GetInt("lv");
                int exp = dt.GetInt("exp");
                Z_Player_Manager.getInstants().getPlayeInfo().setActorlv(lv);
                Z_Player_Manager.getInstants().getPlayeInfo().setActorexp(exp);
            }
            else if (effect == (int)itemVo.ItemEffectType.EXP_PACK)
            {
                //使用经验袋经验增加
                tip += Z_Tools.ui_chars_get("jingyan") + reward + "  ";
                Z_Player_Manager.getInstants().getPlayeInfo().AddExp(reward);
            }
            else if (effect == (int)itemVo.ItemEffectType.POWER_POINT)
            {
                tip += Z_Tools.ui_chars_get("xingdongli") + reward + "  ";
                // Action points are added by the reward amount through addPower.
                Z_Player_Manager.getInstants().getPlayeInfo().addPower(reward);
            }
            else if (effect == (int)itemVo.ItemEffectType.ACUPOINTSTONE)
            {
                //单次穴位石
                tip += Z_Tools.ui_chars_get("xiuweizhi") + reward + "  ";
            }
            else if (effect == (int)itemVo.ItemEffectType.MEDICINE)
            {
                //药品，使用外触发内，真气增加
                tip += Z_Tools.ui_chars_get("zhenqi") + reward + "  ";
                //增加后立即更新穴位界面生命

                System.Collections.ArrayList glist = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().m_gpBaseDataControl.GetPluseBaseDataList();
                // Energy is credited to the first pulse base data entry only, so the list must
                // hold at least one G_PulseBaseData; AddEnergy also receives the current actor
                // level.
                G_PulseBaseData basedata = (G_PulseBaseData)glist[0];
                basedata.AddEnergy(reward, Z_Player_Manager.getInstants().getPlayeInfo().getActorlv());
                // The static flag asks the pulse panel to redraw its remaining energy on its next
                // update.
                G_PulsePanelManager.IsUpdateLeftEnergy = true;
            }
            else if (effect == (int)itemVo.ItemEffectType.COLLECT)
            {
                // Treasure box opening: baoheType selects the box kind, and packageIsFull is
                // optional, defaulting to false when the key is absent.
                int baoheType = dt.GetInt("baoheType");

                bool packageIsFull = false;
                if (dt.ContainsKey("packageIsFull"))
                {
                    packageIsFull = dt.GetBool("packageIsFull");
                }

                // On a full package the handler returns early: no item is removed, no message is
                // shown, and only the wait dialog and the two package refresh flags from the
                // common tail are handled here.
                if (packageIsFull == true)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), new UnityEngine.Color(1, 1, 1, 1), 0);
                    C_WaiteControl.HideDialog();
                    SL_PackageManager.s_bRefresh = true;
                    SL_BaoguoPanelManager.s_bRefresh = true;
                    return;
                }

                // For box type 7 the server's consumeDiamond value is passed straight to
                // AddActorDiamond, so its sign decides the change in balance.
                if (baoheType == 7)
                {
                    int needDiamond = dt.GetInt("consumeDiamond");
                    Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(needDiamond);
                }

                // These counters only count entries kept after deduplication, and they feed the
                // world broadcasts below.
                int hunNum01 = 0;
                int hunNum02 = 0;
                int suishipinTimes = 0;
                int partsTimes = 0;
                // sfarry uses the same counted layout as itemObjectList; ionum maps each basicID
                // string to the total count gained, which the tip and popup use.
                Sfs2X.Entities.Data.ISFSArray sfarry = dt.GetSFSArray("sfarry");
                Sfs2X.Entities.Data.ISFSObject ionum = dt.GetSFSObject("ionum");
                int index = 0;

                //一次获得多个物体
                int multNum = sfarry.GetInt(index++);
                System.Collections.ArrayList goodsArrayList = new System.Collections.ArrayList();
                System.Collections.ArrayList data = new System.Collections.ArrayList();
                for (int index02 = 0; index02 < multNum; index02++)
                {
                    //物体对象
                    itemObject item = new itemObject();
                    // The running index from GetData must be kept, or the following items in
                    // sfarry would be misread.
                    index = item.GetData(sfarry, index);
                    bool isRepeat = false;
                    // Only items of type 2 or basicID 300010 are checked against earlier entries
                    // by basicID; the unbraced if covers just the for loop, and other items are
                    // listed each time.
                    if (item.type == 2 || item.basicID == 300010)
                        for (int i = 0; i < goodsArrayList.Count; i++)
                        {
                            itemObject item2 = (itemObject)goodsArrayList[i];
                            if (item2.basicID == item.basicID)
                            {
                                isRepeat = true;
                            }
                        }
                    // Every parsed item is cached into the package, including repeats, so the
                    // package gets all of them even though repeats are left out of the list and
                    // the tip.
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(item, Z_Player_Manager.getInstants(), true);
                    if (isRepeat)
                    {
                        // Example: two type 2 items with basicID 5001 arrive; the first is listed
                        // with ionum["5001"] as its count, and the second is cached but skipped
                        // here.
                        continue;
                    }

                    goodsArrayList.Add(item);

                    if (item.basicID == 430005)
                    {
                        partsTimes++;
                    }
                    if (item.basicID == 620005)
                    {
                        suishipinTimes++;
                    }
                    //3紫，4金
                    if (item.type == 3)
                    {
                        hunshuxing_Data hunData = item.Data as hunshuxing_Data;

                        if (hunData.getKind() == 3)
                        {
                            hunNum01++;
                        }

                        if (hunData.getKind() == 4)
                        {
                            hunNum02++;
                        }
                    }

                    // The count comes from ionum rather than the item object, so one listed entry
                    // shows the total for its basicID.
                    int goodsNum = ionum.GetInt(item.basicID.ToString());
                    tip += Z_Tools.GetGoodsNameByID(item.basicID, true) + "x" + goodsNum + "  ";
                    // index02 counts loop iterations, including skipped repeats, so the line break
                    // follows the third iteration only if that iteration was not skipped.
                    if (index02 == 2)
                        tip += "\n";
                }

                // basicID here is the used box's config id; its display name titles the popup and
                // fills the [XX] placeholder in the broadcasts.
                int userBasicId = dt.GetInt("basicID");
                Z_Item_data itemData = Z_Item_data_Control.getInstants().getItemDataByID(userBasicId);
                string useItemName = itemData.getName(true);
                // Boxes 220007 and 220008 broadcast the kind-3 and kind-4 counts separately, each
                // with its own rank label and with item_rank_colors entry 3 or 4 for [COL].
                if (userBasicId == 220007 || userBasicId == 220008)
                {
                    //如果是开启宝箱运营活动，世界喊话
                    if (hunNum01 > 0)
                    {
                        // The placeholders do not overlap as substrings, so replacing [XXX], [XX],
                        // [X] and [XXXX] in this order does not disturb the other tokens.
                        string message01 = Z_Tools.ui_chars_get("xxxshiyongxxhourenpinbaofahuode").Replace("[XXX]", MessageManager.GetColorSelfName());
                        message01 = message01.Replace("[XX]", useItemName);
                        message01 = message01.Replace("[X]", hunNum01.ToString());
                        message01 = message01.Replace("[XXXX]", Z_Tools.ui_chars_get("hunrank_03"));
                        message01 = message01.Replace("[COL]", Const.item_rank_colors[3]);
                        MessageManager.getInstants().SendWordMessage(message01, 3);
                    }
                }
                if (userBasicId == 220007 || userBasicId == 220008)
                {
                    // 3紫，4金
                    if (hunNum02 > 0)
                    {
                        string message02 = Z_Tools.ui_chars_get("xxxshiyongxxhourenpinbaofahuode").Replace("[XXX]", MessageManager.GetColorSelfName());
                        message02 = message02.Replace("[XX]", useItemName);
                        message02 = message02.Replace("[X]", hunNum02.ToString());
                        message02 = message02.Replace("[XXXX]", Z_Tools.ui_chars_get("hunrank_04"));
                        message02 = message02.Replace("[COL]", Const.item_rank_colors[4]);
                        MessageManager.getInstants().SendWordMessage(message02, 3);
                    }
                }
                // Box 220009 broadcasts only when at least one 620005 entry was kept, with the
                // count in [X].
                if (userBasicId == 220009 && suishipinTimes > 0)
                {
                    //碎琼片
                    string message03 = Z_Tools.ui_chars_get("xxxshiyongliangyijingping").Replace("[XXX]", MessageManager.GetColorSelfName());
                    message03 = message03.Replace("[XX]", useItemName);
                    message03 = message03.Replace("[X]", suishipinTimes.ToString());
                    message03 = message03.Replace("[COL]", Const.item_rank_colors[4]);
                    MessageManager.getInstants().SendWordMessage(message03, 3);
                }
                // Box 220010 broadcasts only when at least one 430005 entry was kept.
                if (userBasicId == 220010 && partsTimes > 0)
                {
                    //昊天绒芦
                    string message04 = Z_Tools.ui_chars_get("xxxshiyonghaotianronglu").Replace("[XXX]", MessageManager.GetColorSelfName());
                    message04 = message04.Replace("[XX]", useItemName);
                    message04 = message04.Replace("[X]", partsTimes.ToString());
                    message04 = message04.Replace("[COL]", Const.item_rank_colors[4]);
                    MessageManager.getInstants().SendWordMessage(message04, 3);
                }

                // Each currency key is optional and defaults to 0; a value is named in the tip
                // only when it is positive.
                int addActorGold = 0;
                int addActorBonds = 0;
                int addActorDiamond = 0;
                if (dt.ContainsKey("addActorGold"))
                {
                    addActorGold = dt.GetInt("addActorGold");
                    if (addActorGold > 0)
                    {
                        tip += Z_Tools.ui_chars_get("jinbi") + addActorGold + "  ";
                    }
                }

                if (dt.ContainsKey("addActorBonds"))
                {
                    addActorBonds = dt.GetInt("addActorBonds");
                    if (addActorBonds > 0)
                    {
                        tip += Z_Tools.ui_chars_get("jinzhuan") + addActorBonds + "  ";
                    }
                }

                if (dt.ContainsKey("addActorDiamond"))
                {
                    addActorDiamond = dt.GetInt("addActorDiamond");
                    if (addActorDiamond > 0)
                    {
                        tip += Z_Tools.ui_chars_get("xuanshi") + addActorDiamond + "  ";
                    }
                }

                // All three Add calls run unconditionally, so a missing key adds 0 and a
                // non-positive value from the server is still applied.
                Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(addActorGold);
                Z_Player_Manager.getInstants().getPlayeInfo().AddActorBonds(addActorBonds);
                Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(addActorDiamond);

                //显示获得礼包奖励
                string strMsg = useItemName;
                // The popup gets the deduplicated list with ionum as the count source, so each
                // listed item shows its total once.
                Z_BaoHeTip.ShowBaoHeTip(strMsg, goodsArrayList, ionum, addActorGold, addActorBonds, addActorDiamond, 0, 0, 0, true);

                // Box ids 220012 through 220016 inclusive set the hall flag so the starter-pack
                // display refreshes.
                if (userBasicId >= 220012 && userBasicId <= 220016)
                {
                    //新手礼包物品更新
                    Z_Hall_MonoManager.isUpdateXinshoulibao = true;
                }
            }
            else if (effect == (int)itemVo.ItemEffectType.SKILLPOINT)
            {
                // Skill points are added directly to the skill manager's current point field, with
                // no setter involved.
                Z_Player_Manager.getInstants().getSkillManager().m_currentpoint += reward;

                tip += Z_Tools.ui_chars_get("jinengdian") + "x" + reward;
                C_WaiteControl.HideDialog();

                // The goods-use tips window is hidden only if an instance exists, so getInstance
                // is not called when it is absent.
                if (G_GoodsUseTipsManager.isExist())
                {
                    G_GoodsUseTipsManager.getInstance().hide();
                }
            }
            else if (effect == (int)itemVo.ItemEffectType.GoodsRepair)
            {
                //修复物体
                Z_Player_Manager.getInstants().getPlayer_PackageInfo().unLockPackage();
                // Tip text: unLockPackage is called once per use, and the X in the localized text
                // is replaced with 1.
                tip += Z_Tools.ui_chars_get("unlockedpack03").Replace("X", "1");
            }
            else if (effect == (int)itemVo.ItemEffectType.EXCHANGEREWARD)
            {
                //兑换时装
                string zhp_end_str = dt.GetUtfString("zhp_end_str");
                // The exchange stores the server's end string, then recomputes the VIP state from
                // the stored total charge and VIP experience, passing 0 as the first argument.
                Z_Player_Manager.getInstants().getPlayeInfo().setZhp_end_str(zhp_end_str);
                Z_Player_Manager.getInstants().GetVIPManager().UpdateVip(0, Z_Player_Manager.getInstants().getPlayeInfo().getTotalChargeRMB(), Z_Player_Manager.getInstants().getPlayeInfo().getVipExp());
            }

            // Every successful use reads basicID, so the key must be present whatever the effect.
            int basicID = dt.GetInt("basicID");
            string propName = Z_Tools.GetGoodsNameByID(basicID, true);
            int rank = Z_Tools.GetGoodsRankByID(basicID);
            // One unit of propID is removed unless the effect is one of the four battle-use types,
            // or the instance is no longer found in the item info.
            if (effect != (int)itemVo.ItemEffectType.HP_PACK && effect != (int)itemVo.ItemEffectType.SP_PACK && effect != (int)itemVo.ItemEffectType.HP_PACK_COMBAT_USE && effect != (int)itemVo.ItemEffectType.STRENGTH_RESTORATION_COMBAT_USE
                && Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(propID) != null)
            {
                Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemoveItemFromPackage(propID, 1, Z_Player_Manager.getInstants());
            }
            // The localized "used [XXX]" text gets the item name, and the effect-specific tip is
            // appended to it.
            string message = Z_Tools.ui_chars_get("shiyongxxxwupinhuode").Replace("[XXX]", propName) + tip;

            if (effect != (int)itemVo.ItemEffectType.HP_PACK && effect != (int)itemVo.ItemEffectType.SP_PACK && effect != (int)itemVo.ItemEffectType.HP_PACK_COMBAT_USE && effect != (int)itemVo.ItemEffectType.STRENGTH_RESTORATION_COMBAT_USE)
            {
                // The same four battle-use effects are kept out of the system message and the tip
                // label; all other effects produce both.
                MessageManager.getInstants().AddSystemMessage(message, 1);
                // The message is wrapped in the colour tag markup that the tip label reads.
                Z_Tip_Manager.getInstants().StartTipLabel("[00ff00]" + message + "[-]", 0, false);
            }
        }
        else
        {
            if (effect == (int)itemVo.ItemEffectType.GoodsRepair)
            {
                // For GoodsRepair, failureStatus 0 and 2 each show their own tip; any other status
                // adds nothing here.
                int failureStatus = dt.GetInt("failureStatus");
                if (failureStatus == 0)
                {
                    //失败
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("shiyongshibai"), 0, false);
                    Z_FightUI_EquipItem.UpdateEquipItem = true;
                }
                if (failureStatus == 2)
                {
                    //失败
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wulockedkongge"), 0, false);
                    Z_FightUI_EquipItem.UpdateEquipItem = true;
                }
            }
            // This is a separate if, so a failed GoodsRepair also reaches the else below and shows
            // the generic failure tip as well.
            if (effect == (int)itemVo.ItemEffectType.COLLECT)
            {
                int baoheType = dt.GetInt("baoheType");
                // A failed COLLECT shows a tip only for box type 7 with smallstatus false; other
                // box types fail with no tip.
                if (baoheType == 7)
                {
                    bool smallstatus = dt.GetBool("smallstatus");//购买失败的原因，1为宣示足够 0为宣示不够
                    if (smallstatus == false)
                    {
                        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("xuanshibuzu"), 0, false);
                    }
                }
            }
            else
            {
                //失败
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("shiyongshibai"), 0, false);
                Z_FightUI_EquipItem.UpdateEquipItem = true;
            }
        }
        // This tail runs after both success and failure, except on the full-package early return,
        // and tells the quick-buy, package and starter-pack UIs to refresh.
        C_WaiteControl.HideDialog();
        C_QuickBuyManager.g_refreshdata = true;
        SL_PackageManager.s_bRefresh = true;
        SL_BaoguoPanelManager.s_bRefresh = true;
        Z_Hall_XinShouLiBaoBtn.isUpdate = true;
    }
    /// <summary>
    /// 战斗中使用物品
    /// </summary>
    /// <param name="dt"></param>
    public void HandleUseBattleItemInfo(Sfs2X.Entities.Data.ISFSObject dt)
    {
        // Only a successful reply is handled; a false result leaves all state and UI untouched.
        bool result = dt.GetBool("result");
        if (result)
        {
            int basicID = dt.GetInt("basicID");
            // newBasicId is optional; 0 means no replacement item is slotted after this use.
            int newBasicId = 0;
            if (dt.ContainsKey("newBasicId"))
            {
                newBasicId = dt.GetInt("newBasicId");
            }
            string newPropId = string.Empty;
            // The item's effect string becomes an int list in which element 0 is the effect type
            // and element 1 its value; the (int) casts require the list to hold boxed ints.
            Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(basicID);
            System.Collections.ArrayList effect = Z_Tools.createIntListFromString(data.getEffect());
            int itemType = (int)effect[0];
            int values = (int)effect[1];
            string uid = dt.GetUtfString("uid");
            Z_Player_Manager ownPlayer = null;
            RENLETEC_ActorControl cRENLETEC_ActorControl = null;
            // With isServerMode 0 the local player is used and the uid from the packet is
            // overwritten; otherwise the actor is looked up by pid in the world manager.
            if (BattleZoneManager.getInstants().isServerMode == 0)
            {
                uid = Z_Player_Manager.getInstants().getU_id();
                ownPlayer = Z_Player_Manager.getInstants();
            }
            else
            {
                cRENLETEC_ActorControl = RENLETEC_WorldManager.getInstance().getActorByPid(uid);
                ownPlayer = cRENLETEC_ActorControl.getPlayerManager();
            }

            if (newBasicId != 0)
            {
                newPropId = dt.GetUtfString("newPropID");
                int newItemLv = Z_Tools.GetGoodsItemLvByID(newBasicId);
                //玩家等级满足条件
                if (newItemLv <= Z_Player_Manager.getInstants().getPlayeInfo().getActorlv())
                {
                    if ((itemType == (int)itemVo.ItemEffectType.SPEED_RECOVERY) || (itemType == (int)itemVo.ItemEffectType.SPEED_RECOVERY_COMBAT_USE))
                    {
                        Const.equipItem_Effect07_basicID = newBasicId;
                        Const.equipItem_Effect07_pid = newPropId;
                        // The speed types fill equip slot 0 and the strength types fill slot 1,
                        // and the Const statics keep the same basicID and propID for that slot.
                        ownPlayer.getPlayeInfo().SetEquipItem(0, newBasicId, newPropId, true);
                    }
                    else if ((itemType == (int)itemVo.ItemEffectType.STRENGTH_RECOVERY) || (itemType == (int)itemVo.ItemEffectType.STRENGTH_RESTORATION_COMBAT_USE))
                    {
                        Const.equipItem_Effect08_basicID = newBasicId;
                        Const.equipItem_Effect08_pid = newPropId;
                        ownPlayer.getPlayeInfo().SetEquipItem(1, newBasicId, newPropId, true);
                    }
                }
            }

            // HP_PACK and SP_PACK restore the config value from effect[1]; the combat-use types
            // instead restore the server's recoverNum.
            if (itemType == (int)itemVo.ItemEffectType.HP_PACK)
            {
                ownPlayer.AddCurrentHp(values, 0, true);
                G_MusicManager.playEffectMusic("sys10", true, false, 0, 0);
            }
            else if (itemType == (int)itemVo.ItemEffectType.SP_PACK)
            {
                ownPlayer.AddCurrentSp(values, true);
                G_MusicManager.playEffectMusic("sys10", true, false, 0, 0);
            }
            else if (itemType == (int)itemVo.ItemEffectType.HP_PACK_COMBAT_USE)
            {
                string propID = dt.GetUtfString("propID");
                bool needDelete = dt.GetBool("needDelete");
                int value = dt.GetInt("recoverNum");
                // needDelete removes the item instance; otherwise the item keeps its remaining
                // capacity, for example item.hp 500 with recoverNum 120 leaves 380 while the
                // player gains 120.
                if (needDelete)
                {
                    ownPlayer.getPlayer_PackageInfo().RemoveItemFromPackage(propID, 1, ownPlayer);
                }
                else
                {
                    //更新包裹中的道具数量
                    itemObject itemObj = ownPlayer.getPlayer_ItemInfo().GetItemObjectByPropID(propID);
                    // The decrement is skipped silently if the instance or its Item is missing,
                    // but the HP is still restored.
                    if ((itemObj != null) && (itemObj.Item != null))
                    {
                        Z_Item item = (Z_Item)itemObj.Item;
                        item.hp = item.hp - value;
                    }
                }
                ownPlayer.AddCurrentHp(value, 0, true);
                G_MusicManager.playEffectMusic("sys10", true, false, 0, 0);
            }
            else if (itemType == (int)itemVo.ItemEffectType.STRENGTH_RESTORATION_COMBAT_USE)
            {
                string propID = dt.GetUtfString("propID");
                bool needDelete = dt.GetBool("needDelete");
                int value = dt.GetInt("recoverNum");
                if (needDelete)
                {
                    ownPlayer.getPlayer_PackageInfo().RemoveItemFromPackage(propID, 1, ownPlayer);
                }
                else
                {
                    //更新包裹中的道具数量
                    itemObject itemObj = ownPlayer.getPlayer_ItemInfo().GetItemObjectByPropID(propID);
                    if ((itemObj != null) && (itemObj.Item != null))
                    {
                        Z_Item item = (Z_Item)itemObj.Item;
                        item.sp = item.sp - value;
                    }
                }
                ownPlayer.AddCurrentSp(value, true);
                G_MusicManager.playEffectMusic("sys10", true, false, 0, 0);
            }
            // All types except the two combat-use ones must carry usedCailiao, a count followed by
            // item objects, each cached into ownPlayer's package.
            if ((itemType != (int)itemVo.ItemEffectType.HP_PACK_COMBAT_USE)
                && (itemType != (int)itemVo.ItemEffectType.STRENGTH_RESTORATION_COMBAT_USE))
            {
                Sfs2X.Entities.Data.ISFSArray usedCailiao = dt.GetSFSArray("usedCailiao");
                int index = 0;
                int flgLength = usedCailiao.GetInt(index++);
                for (int i_02 = 0; i_02 < flgLength; i_02++)
                {
                    itemObject item = new itemObject();
                    index = item.GetData(usedCailiao, index);
                    ownPlayer.getPlayer_PackageInfo().getGoods(item, ownPlayer, true);
                }
            }

            // The equip-item bar is flagged to refresh after any successful use.
            Z_FightUI_EquipItem.UpdateEquipItem = true;
        }
    }

    /// <summary>
    /// 返回成就信息
    /// </summary>
    /// <param name="dt"></param>
    public void HandleGetChengjiu(Sfs2X.Entities.Data.ISFSObject dt)
    {
        Z_Player_Manager player = Z_Player_Manager.getInstants();
        string method = dt.GetUtfString("method");
        // result is read for every method, though GetChengjiuRank ignores it.
        int result = dt.GetInt("result");

        if (method.Equals("getChengjiuInfo"))
        {
            if (result == 1)
            {
                Sfs2X.Entities.Data.ISFSArray userChengJiuArray = dt.GetSFSArray("chengjiu");

                Z_Player_ChengJiuManager userChengjiuManager = new Z_Player_ChengJiuManager();
                // A fresh manager is filled from the array starting at index 0 and replaces the
                // player's manager entirely, so nothing from the previous one is kept.
                userChengjiuManager.getData(userChengJiuArray, 0);
                player.setPlayerChengJiuManager(userChengjiuManager);
                // Counts and hall flags are refreshed after the swap so they reflect the new data.
                player.getPlayerinfoCount().UpdateInfoCountChengjiu();
                Const.ChangeChengjiuHall = true;
                Const.isUpdateHallFuncBtnNum = true;//大厅功能按钮
            }
        }
        else if (method.Equals("GetChengjiuRank"))
        {
            Z_ChengJiu_UIManager.updatePaiHang = true;
            // The rank is stored in a static for the achievement UI, which the flag above tells to
            // redraw.
            int paihangNum = dt.GetInt("chengJiuRank");
            Z_ChengJiu_UIManager.Paihang_num = paihangNum;
        }
        else if (method.Equals("GetChengjiuGoods"))
        {
            if (result == 1)
            {
                int chengjiu_id = dt.GetInt("chengjiu_id");
                //缓存成就状态
                Z_Player_ChengJiu mChengjiu = player.getPlayerChengJiuManager().GetChengjiuByChengjiuID(chengjiu_id);
                mChengjiu.setState(2, null);
                //成就奖励 成就类型（奖励类型、奖励数量）
                Chengjiu chengjiu = mChengjiu.chengjiu_data;
                // The award string is read as [type, number]: type 0 is gold and type 1 diamonds;
                // for type 2 the items come from the server list, and any other type leaves tipStr
                // empty.
                int[] awardArr = Z_Tools.SplitStringToIntArray(chengjiu.getAwardother());
                string tipStr = string.Empty;
                int awardNumber = awardArr[1];
                if (awardArr[0] == 0)
                {
                    //铜钱
                    tipStr = Z_Tools.ui_chars_get("wanchengchengjiuhuode") + Z_Tools.ui_chars_get("tongqian") + awardNumber;
                    Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(awardNumber);
                }
                else if (awardArr[0] == 1)
                {
                    //钻石
                    tipStr = Z_Tools.ui_chars_get("wanchengchengjiuhuode") + Z_Tools.ui_chars_get("xuanshi") + awardNumber;
                    Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(awardNumber);

                }
                else if (awardArr[0] == 2)
                {
                    //物体
                    tipStr = Z_Tools.ui_chars_get("wanchengchengjiuhuode");
                    Sfs2X.Entities.Data.ISFSArray itemArray = dt.GetSFSArray("itemObjectList");
                    int index = 0;
                    int itemListLength = itemArray.GetInt(index++);
                    string itemName = string.Empty;
                    for (int j = 0; j < itemListLength; j++)
                    {
                        itemObject new_item = new itemObject();
                        index = new_item.GetData(itemArray, index);
                        // Only the last item's name is kept, so the tip shows that name with the
                        // server's item_num, for example name*5.
                        itemName = new_item.item_name;
                        player.getPlayer_PackageInfo().getGoods(new_item, player, true);
                    }
                    int item_num = dt.GetInt("item_num");
                    tipStr += itemName + "*" + item_num;
                }
                Z_Tip_Manager.getInstants().StartTipLabel(tipStr, 0, false);
            }
            else if (result == 2)
            {
                //已经领取
                string str = Z_Tools.ui_chars_get("yiling");
                Z_Tip_Manager.getInstants().StartTipLabel(str, 0, false);
            }
            else if (result == 3)
            {
                //成就未完成
                string str = Z_Tools.ui_chars_get("chengjiuweiwancheng");
                Z_Tip_Manager.getInstants().StartTipLabel(str, 0, false);
            }
            else if (result == 4)
            {
                //背包格子不足
                string str = Z_Tools.ui_chars_get("baoguokongjianbuzu");
                Z_Tip_Manager.getInstants().StartTipLabel(str, 0, false);
            }
            else
            {
                //vip等级不足,领取vip成就失败，服务器不会出现此结果，在前端缓存成就信息处理
                string str = Z_Tools.ui_chars_get("lingqushibaiqingchongshi");
                Z_Tip_Manager.getInstants().StartTipLabel(str, 0, false);

            }
        }
        else if (method.Equals("GetChengjiuAwardGoalGoods"))
        {
            if (result == 1)
            {
                int chengkind = dt.GetInt("chengkind");
                int awardindex = dt.GetInt("awardindex");
                //缓存成就状态
                Z_Player_ChengJiuManager mChengjiuManager = Z_Player_Manager.getInstants().getPlayerChengJiuManager();

                //成就奖励 成就类型（奖励类型、奖励数量）
                int[] awardArr = ChengjiuControl.getInstance().GetAwardGoalPointByKindAndIndex(chengkind, awardindex);
                int awardtype = awardArr[1];
                int awardNumber = awardArr[2];
                string tipStr = string.Empty;
                if (awardtype == 0)
                {
                    //铜钱
                    tipStr = Z_Tools.ui_chars_get("wanchengchengjiuhuode") + Z_Tools.ui_chars_get("tongqian") + awardNumber;
                    Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(awardNumber);
                }
                else if (awardtype == 1)
                {
                    //钻石
                    tipStr = Z_Tools.ui_chars_get("wanchengchengjiuhuode") + Z_Tools.ui_chars_get("xuanshi") + awardNumber;
                    Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(awardNumber);

                }
                else if (awardtype == 2)
                {
                    //物体
                    tipStr = Z_Tools.ui_chars_get("wanchengchengjiuhuode");
                    Sfs2X.Entities.Data.ISFSArray itemArray = dt.GetSFSArray("itemObjectList");
                    int index = 0;
                    int itemListLength = itemArray.GetInt(index++);
                    string itemName = string.Empty;
                    for (int j = 0; j < itemListLength; j++)
                    {
                        itemObject new_item = new itemObject();
                        index = new_item.GetData(itemArray, index);
                        itemName = new_item.item_name;
                        player.getPlayer_PackageInfo().getGoods(new_item, player, true);
                    }
                    // The goal tip names only the last item received and adds no count.
                    tipStr += itemName;
                }
                // The claimed goal is appended to the manager's awardGoal_list so the local cache
                // shows it as taken.
                Z_Player_ChengJiu_AwardGoal tmpAwardGoal = new Z_Player_ChengJiu_AwardGoal();
                tmpAwardGoal.Init(chengkind, awardindex);
                mChengjiuManager.awardGoal_list.Add(tmpAwardGoal);
                Z_Tip_Manager.getInstants().StartTipLabel(tipStr, 0, false);
            }
            else if (result == 2)
            {
                //已经领取
                string str = Z_Tools.ui_chars_get("yiling");
                Z_Tip_Manager.getInstants().StartTipLabel(str, 0, false);
            }
            else
            {
                //未达成的成就阶段目标
                string str = Z_Tools.ui_chars_get("lingqushibaiqingchongshi");
                Z_Tip_Manager.getInstants().StartTipLabel(str, 0, false);

            }
            // Both achievement page flags are set for every result of this method, including
            // failures.
            Z_ChengJiu_SubMain.isUpdateChengjiuSubMain = true;
            Z_ChengJiu_TipPageManager.isUpdateChengJiuTipPage = true;
        }
        // The wait dialog is hidden for every method, including unrecognised ones.
        C_WaiteControl.HideDialog();
    }

    
}

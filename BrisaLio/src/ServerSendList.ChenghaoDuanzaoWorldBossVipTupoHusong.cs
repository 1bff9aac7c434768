/*
 * Handles server replies for several client features: titles, equipment crafting and its variants,
 * world bosses, temporary VIP, a first-charge VIP gift, investment rewards, a breakthrough system,
 * escorts, daily sign-in and friend invites. Each handler reads "method" and, except
 * HandleFunctionData, "result", and changes state only on the success code (1) except where noted.
 * Changes go into the Z_Player_Manager singletons, static "isUpdate" style flags are raised for
 * panels, and tips are shown. Item lists share one layout: an int count, then items that
 * itemObject.GetData reads back to back. Several handlers end by hiding the wait dialog;
 * HandleWorldBoss, HandleHusong and HandleFunctionData do not.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;

public partial class ServerSendList
{
    /// <summary>
    /// Dispatches on "method"; unknown methods and failed results do nothing but still reach
    /// HideDialog at the end. Equip and get recalculate battle value and show the gain; unequip
    /// recalculates silently; removals do not recalculate.
    /// </summary>
    public void HandleChenghao(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");
        int result = dt.GetInt("result");
        // Read once for all methods under the key "changhao_id", even for removeChengHaoArray,
        // which takes its ids from its own array instead.
        int chenghaoId = dt.GetInt("changhao_id");
        if (method.Equals("equipChengHao"))
        {
            if (result == 1)
            {
                Z_Player_Manager.getInstants().GetChengHaoManager().EquipChengHao(chenghaoId);
                // Raised only on equip and get, not on unequip or removal.
                Const.isUpdateTouchPlayerName = true;
                // CalculateBattleValue must run before up_score is read from the same object,
                // because up_score is read back after this call; a result of 0 or less shows no
                // tip.
                Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0, null);
                int upScore = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().up_score;
                if (upScore > 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("zhandoulitisheng") + upScore);
                }
            }
        }
        else if (method.Equals("unequipChengHao"))
        {
            if (result == 1)
            {
                Z_Player_Manager.getInstants().GetChengHaoManager().UnEquipChengHao(chenghaoId);
                // The value is recalculated, but no tip is shown, even if up_score changed.
                Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0, null);
            }
        }
        else if (method.Equals("removeChengHao"))
        {
            if (result == 1)
            {
                // Removal does not recalculate battle value, unlike equip and unequip.
                Z_Player_Manager.getInstants().GetChengHaoManager().RemoveChengHao(chenghaoId);
            }
        }
        else if (method.Equals("removeChengHaoArray"))
        {
            if (result == 1)
            {
                ISFSArray removeList = dt.GetSFSArray("changhao_remove");
                // A missing or empty array is skipped; otherwise each element is an int id,
                // removed one at a time in array order.
                if (removeList != null && removeList.Size() > 0)
                {
                    for (int i = 0; i < removeList.Size(); i++)
                    {
                        int removeId = removeList.GetInt(i);
                        Z_Player_Manager.getInstants().GetChengHaoManager().RemoveChengHao(removeId);
                    }
                }
            }
        }
        else if (method.Equals("getChengHao"))
        {
            if (result == 1)
            {
                // The time value is handed to the manager along with the id taken from
                // "changhao_id" above.
                int getTime = dt.GetInt("getTime");
                Z_Player_Manager.getInstants().GetChengHaoManager().GetChengHao(chenghaoId, getTime);
                Const.isUpdateTouchPlayerName = true;
                Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0, null);
                int upScore = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().up_score;
                if (upScore > 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("zhandoulitisheng") + upScore);
                }
            }
        }
        // Runs for every method and every result, so the wait dialog is cleared even on failure.
        C_WaiteControl.HideDialog();
    }

    /// <summary>
    /// Covers five methods. duanzao and chuancheng share one flow of materials out, gold set,
    /// results in, and reward display. MoTie and AoYi replace a single item from "change_io" and do
    /// not look at result. TuiXiaAoYi re-reads an existing item and grants returned items.
    /// </summary>
    public void HandleDuanzao(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");
        int result = dt.GetInt("result");
        if (method.Equals("duanzao"))
        {
            if (result == 1)
            {
                // "usedCailiao" starts with an int count at index 0. Each GetData reads one item
                // from the given index and returns the index just past it. With a count of 2, the
                // first item is read from index 1 and the second from wherever the first read
                // stopped.
                List<itemObject> usedList = new List<itemObject>();
                ISFSArray usedArray = dt.GetSFSArray("usedCailiao");
                int index = 0;
                int usedCount = usedArray.GetInt(index++);
                for (int i = 0; i < usedCount; i++)
                {
                    itemObject usedItem = new itemObject();
                    index = usedItem.GetData(usedArray, index);
                    usedList.Add(usedItem);
                }
                // All materials are decoded first and then passed to getGoods with true, the same
                // call used below to add results.
                using (List<itemObject>.Enumerator enumerator = usedList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        itemObject current = enumerator.Current;
                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(current, Z_Player_Manager.getInstants(), true);
                    }
                }
                // The gold total is replaced with the server's absolute value, not adjusted by a
                // delta.
                int haveGold = dt.GetInt("have_gold");
                Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(haveGold);
                ISFSArray itemArray = dt.GetSFSArray("itemlist");
                index = 0;
                int itemCount = itemArray.GetInt(index++);
                ArrayList rewardList = new ArrayList();
                ISFSObject rewardCounts = new SFSObject();
                // Turns false as soon as any result item has type 1. The reward box is then
                // skipped for the whole batch, and ShowDoing presents that item instead.
                bool showReward = true;
                for (int j = 0; j < itemCount; j++)
                {
                    itemObject newItem = new itemObject();
                    index = newItem.GetData(itemArray, index);
                    if (newItem.type == 1)
                    {
                        Z_DuanZao_Doing.ShowDoing(Z_Tools.ui_chars_get("duanzaozhong"), Z_Tools.ui_chars_get("duanzaochenggong"), newItem);
                        showReward = false;
                        // The as-cast supplies the level and name used in the broadcast below.
                        Z_Equip_data equipData = newItem.Data as Z_Equip_data;
                        // The placeholders are filled in order: XX with the coloured own name, YY
                        // with the level, and ZZ with the name from getName(true). The message is
                        // then sent on channel 3.
                        string message = Z_Tools.ui_chars_get("zoumadenggongxiduanzaoshenqi").Replace("XX", MessageManager.GetColorSelfName());
                        message = message.Replace("YY", equipData.getLevel().ToString());
                        message = message.Replace("ZZ", equipData.getName(true));
                        MessageManager.getInstants().SendWordMessage(message, 3);
                        Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 21, 1, 0);
                    }
                    // Only items that getGoods reports as added go into the reward list, the
                    // counts and the quest check.
                    if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(newItem, Z_Player_Manager.getInstants(), true))
                    {
                        // These three basicIDs each add 1 to world event 20, once per item
                        // received.
                        if (newItem.basicID == 910003 || newItem.basicID == 910004 || newItem.basicID == 920001)
                        {
                            Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 20, 1, 0);
                        }
                        rewardList.Add(newItem);
                        // The key is the basicID and PutInt overwrites, so two items with the same
                        // basicID still show a count of 1.
                        rewardCounts.PutInt(newItem.basicID.ToString(), 1);
                    }
                }
                // The guide hide-event fires on every successful reply, whatever items came back.
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "dazaoclick");
                if (showReward)
                {
                    Z_BaoHeTip.ShowBaoHeTip(Z_Tools.ui_chars_get("huode"), rewardList, rewardCounts, 0, 0, 0, 0, 0, 0, true);
                }
                // These static flags are raised after the package and gold updates above, rather
                // than calling the panels directly.
                Z_DuanZao_MT_AY.isUpdateCaiLiaoItem = true;
                Z_DuanZao_ShenQi_Info.isUpdateCaiLiaoItem = true;
                C_LianQiMonoManager.isUpdateDuanZaoNum = true;
                // Counts one daily-activity occurrence per successful reply.
                Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_duanzaoZhuTie, 0, 1);
            }
            else if (result == 3)
            {
                // Result 3 only shows a tip; no state is changed.
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"));
            }
        }
        else if (method.Equals("chuancheng"))
        {
            // Follows the duanzao flow. The difference is that each result item goes to getGoods
            // with a flag taken from its Is_Equiped, and results 4 and 5 have their own handling.
            if (result == 1)
            {
                List<itemObject> usedList = new List<itemObject>();
                ISFSArray usedArray = dt.GetSFSArray("usedCailiao");
                int index = 0;
                int usedCount = usedArray.GetInt(index++);
                for (int k = 0; k < usedCount; k++)
                {
                    itemObject usedItem = new itemObject();
                    index = usedItem.GetData(usedArray, index);
                    usedList.Add(usedItem);
                }
                using (List<itemObject>.Enumerator enumerator = usedList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        itemObject current = enumerator.Current;
                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(current, Z_Player_Manager.getInstants(), true);
                    }
                }
                int haveGold = dt.GetInt("have_gold");
                Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(haveGold);
                ISFSArray itemArray = dt.GetSFSArray("itemlist");
                index = 0;
                int itemCount = itemArray.GetInt(index++);
                ArrayList rewardList = new ArrayList();
                ISFSObject rewardCounts = new SFSObject();
                bool showReward = true;
                for (int l = 0; l < itemCount; l++)
                {
                    itemObject newItem = new itemObject();
                    index = newItem.GetData(itemArray, index);
                    if (newItem.type == 1)
                    {
                        Z_DuanZao_Doing.ShowDoing(Z_Tools.ui_chars_get("duanzaozhong"), Z_Tools.ui_chars_get("duanzaochenggong"), newItem);
                        showReward = false;
                        Z_Equip_data equipData = newItem.Data as Z_Equip_data;
                        string message = Z_Tools.ui_chars_get("zoumadenggongxiduanzaoshenqi").Replace("XX", MessageManager.GetColorSelfName());
                        message = message.Replace("YY", equipData.getLevel().ToString());
                        message = message.Replace("ZZ", equipData.getName(true));
                        MessageManager.getInstants().SendWordMessage(message, 3);
                        Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 21, 1, 0);
                    }
                    // The direct cast assumes every returned item is equipment; any other item
                    // type throws InvalidCastException here.
                    Z_Equip equip = (Z_Equip)newItem.Item;
                    // Stays true unless Is_Equiped is above 0, so 0 or a negative value both count
                    // as not equipped.
                    bool notEquipped = true;
                    if (equip.Is_Equiped > 0)
                    {
                        notEquipped = false;
                    }
                    if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(newItem, Z_Player_Manager.getInstants(), notEquipped))
                    {
                        if (newItem.basicID == 910003 || newItem.basicID == 910004 || newItem.basicID == 920001)
                        {
                            Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 20, 1, 0);
                        }
                        rewardList.Add(newItem);
                        rewardCounts.PutInt(newItem.basicID.ToString(), 1);
                    }
                }
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "dazaoclick");
                if (showReward)
                {
                    Z_BaoHeTip.ShowBaoHeTip(Z_Tools.ui_chars_get("huode"), rewardList, rewardCounts, 0, 0, 0, 0, 0, 0, true);
                }
                Z_DuanZao_MT_AY.isUpdateCaiLiaoItem = true;
                Z_DuanZao_ShenQi_Info.isUpdateCaiLiaoItem = true;
                C_LianQiMonoManager.isUpdateDuanZaoNum = true;
                Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_duanzaoZhuTie, 0, 1);
            }
            else if (result == 3)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"));
            }
            else if (result == 4)
            {
                // Result 4 only writes an error log, with no tip shown.
                Debug.LogError("shujucuowu,wucizhuangbei");
            }
            else if (result == 5)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duanzaoshenqinoequiptip"));
            }
        }
        else if (method.Equals("MoTie"))
        {
            // Consumes the materials in the same way as the branches above, then decodes one item
            // from the start of "change_io" and hands it to getGoods.
            List<itemObject> usedList = new List<itemObject>();
            ISFSArray usedArray = dt.GetSFSArray("usedCailiao");
            int index = 0;
            int usedCount = usedArray.GetInt(index++);
            for (int m = 0; m < usedCount; m++)
            {
                itemObject usedItem = new itemObject();
                index = usedItem.GetData(usedArray, index);
                usedList.Add(usedItem);
            }
            using (List<itemObject>.Enumerator enumerator = usedList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    itemObject current = enumerator.Current;
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(current, Z_Player_Manager.getInstants(), true);
                }
            }
            ISFSArray changeArray = dt.GetSFSArray("change_io");
            itemObject changedItem = new itemObject();
            int changeIndex = 0;
            changeIndex = changedItem.GetData(changeArray, changeIndex);
            // notEquipped ends up as the opposite of Is_Equiped > 0. For example, Is_Equiped 1
            // gives false and Is_Equiped 0 gives true.
            Z_Equip equip = changedItem.Item as Z_Equip;
            bool notEquipped = false;
            if (equip.Is_Equiped > 0)
            {
                notEquipped = false;
            }
            else
            {
                notEquipped = true;
            }
            Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(changedItem, Z_Player_Manager.getInstants(), notEquipped);
            // The battle value is recalculated after the changed item is stored, so that up_score
            // reflects it.
            Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0, null);
            int upScore = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().up_score;
            if (upScore > 0)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("zhandoulitisheng") + upScore);
            }
            // Refresh flags and the success tip match AoYi; only the world event id differs (7
            // here, 6 there).
            Z_CuiHuo_Manager.isUpdateCuihuoInfo = true;
            Z_CuiHuo_Manager.isUpdateRightEquip = true;
            C_LianQiMonoManager.isUpdateDuanZaoNum = true;
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("cuihuochenggong"));
            Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 7, 1, 0);
        }
        else if (method.Equals("AoYi"))
        {
            // Same steps as MoTie. Afterwards it counts the equipped items whose isAoYiJiHuo is
            // true and broadcasts that count when it is above zero.
            List<itemObject> usedList = new List<itemObject>();
            ISFSArray usedArray = dt.GetSFSArray("usedCailiao");
            int index = 0;
            int usedCount = usedArray.GetInt(index++);
            for (int n = 0; n < usedCount; n++)
            {
                itemObject usedItem = new itemObject();
                index = usedItem.GetData(usedArray, index);
                usedList.Add(usedItem);
            }
            using (List<itemObject>.Enumerator enumerator = usedList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    itemObject current = enumerator.Current;
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(current, Z_Player_Manager.getInstants(), true);
                }
            }
            ISFSArray changeArray = dt.GetSFSArray("change_io");
            itemObject changedItem = new itemObject();
            int changeIndex = 0;
            changeIndex = changedItem.GetData(changeArray, changeIndex);
            Z_Equip equip = changedItem.Item as Z_Equip;
            bool notEquipped = false;
            if (equip.Is_Equiped > 0)
            {
                notEquipped = false;
            }
            else
            {
                notEquipped = true;
            }
            Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(changedItem, Z_Player_Manager.getInstants(), notEquipped);
            Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0, null);
            int upScore = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().up_score;
            if (upScore > 0)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("zhandoulitisheng") + upScore);
            }
            int activeCount = 0;
            // getEquip yields prop-id strings per slot; null or empty slots are skipped before
            // lookup.
            string[] equipIds = Z_Player_Manager.getInstants().getPlayeInfo().getEquip();
            ArrayList equipList = new ArrayList();
            for (int e = 0; e < equipIds.Length; e++)
            {
                if (!string.IsNullOrEmpty(equipIds[e]))
                {
                    // Lookups that return no object, or an object without an Item, are not
                    // counted.
                    itemObject equippedItem = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(equipIds[e]);
                    if (equippedItem != null && equippedItem.Item != null)
                    {
                        Z_Equip equipOnBody = (Z_Equip)equippedItem.Item;
                        if (equippedItem.isAoYiJiHuo())
                        {
                            activeCount++;
                        }
                    }
                }
            }
            if (activeCount > 0)
            {
                string message = Z_Tools.ui_chars_get("zoumadengaoyijihuotaonum").Replace("XX", MessageManager.GetColorSelfName());
                // Integer division halves the count: 5 active items give 2 and 1 gives 0. Replace
                // swaps every remaining "Y" in the text.
                message = message.Replace("Y", (activeCount / 2).ToString());
                MessageManager.getInstants().SendWordMessage(message, 3);
            }
            Z_CuiHuo_Manager.isUpdateCuihuoInfo = true;
            Z_CuiHuo_Manager.isUpdateRightEquip = true;
            C_LianQiMonoManager.isUpdateDuanZaoNum = true;
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("cuihuochenggong"));
            Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 6, 1, 0);
        }
        else if (method.Equals("TuiXiaAoYi"))
        {
            // On result 1 the diamond total is set, and the item found by "equip_pid" is
            // overwritten in place from "change_io" rather than a new object being created.
            if (result == 1)
            {
                string equipPid = dt.GetUtfString("equip_pid");
                int actorDiamond = dt.GetInt("actorDiamond");
                Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(actorDiamond);
                ISFSArray changeArray = dt.GetSFSArray("change_io");
                // GetData below rewrites this existing object, so anything else holding a
                // reference to it sees the new data.
                itemObject equipItem = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(equipPid);
                int index = 0;
                index = equipItem.GetData(changeArray, index);
                Z_Equip equip = equipItem.Item as Z_Equip;
                bool notEquipped = false;
                if (equip.Is_Equiped > 0)
                {
                    notEquipped = false;
                }
                else
                {
                    notEquipped = true;
                }
                Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(equipItem, Z_Player_Manager.getInstants(), notEquipped);
                ArrayList rewardList = new ArrayList();
                ISFSObject rewardCounts = new SFSObject();
                ISFSArray itemArray = dt.GetSFSArray("itemlist");
                index = 0;
                // Every returned item is added with true and listed. The reward box is shown even
                // when the count is 0, in which case the list is empty.
                int itemCount = itemArray.GetInt(index++);
                for (int i = 0; i < itemCount; i++)
                {
                    itemObject newItem = new itemObject();
                    index = newItem.GetData(itemArray, index);
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(newItem, Z_Player_Manager.getInstants(), true);
                    rewardList.Add(newItem);
                    rewardCounts.PutInt(newItem.basicID.ToString(), 1);
                }
                Z_BaoHeTip.ShowBaoHeTip(Z_Tools.ui_chars_get("huode"), rewardList, rewardCounts, 0, 0, 0, 0, 0, 0, true);
                Z_CuiHuo_Manager.isUpdateCuihuoInfo = true;
                Z_CuiHuo_Manager.isUpdateRightEquip = true;
                C_LianQiMonoManager.isUpdateDuanZaoNum = true;
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("aoyituixiachenggong"));
            }
            else if (result == 3)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"));
            }
            else if (result == 4)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("xuanshibuzu"));
            }
        }
        // Runs for every method and result of this handler.
        C_WaiteControl.HideDialog();
    }

    /// <summary>
    /// getBossInfo stores the boss list and updates the daily hall entry. openWorldBoss either
    /// shows a per-code failure tip or applies the cost and rewards and then re-requests the boss
    /// list. Neither path hides the wait dialog.
    /// </summary>
    public void HandleWorldBoss(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");
        int result = dt.GetInt("result");
        if (method.Equals("getBossInfo"))
        {
            ISFSArray bossArray = dt.GetSFSArray("data");
            // Fills the shared WorldBossInfoManager list from index 0 of "data"; the loop below
            // reads that list.
            WorldBossInfoManager.Instance.getData(bossArray, 0);
            bool special = false;
            // special becomes true if any boss has status 2, and the loop stops at the first
            // match.
            for (int i = 0; i < WorldBossInfoManager.Instance.getWorldInfoList().Count; i++)
            {
                if (WorldBossInfoManager.Instance.getWorldInfoList()[i].getStatus() == 2)
                {
                    special = true;
                    break;
                }
            }
            Z_Hall_MeiRiAdd.UpdateMeiRi(special);
            // Returns so that the openWorldBoss checks below are not evaluated for this reply.
            return;
        }
        if (method.Equals("openWorldBoss"))
        {
            if (result != 1)
            {
                // Codes 2 to 6 each show a tip and return. Code 5 also re-requests boss info, and
                // any other code returns silently.
                switch (result)
                {
                    case 2:
                        UI_General_TipPanel.CreatePanel().UpdateTip(null, null, "不需要材料", null, null);
                        return;
                    case 3:
                        UI_General_TipPanel.CreatePanel().UpdateTip(null, null, "等级不足", null, null);
                        return;
                    case 4:
                        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"));
                        // Besides the tip, code 4 opens the diamond-purchase component under
                        // promptRoot.
                        G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null, false);
                        return;
                    case 5:
                        UI_General_TipPanel.CreatePanel().UpdateTip(null, null, "已经开启", null, null);
                        NetworkManager.getInstants().getWorldBoss();
                        return;
                    case 6:
                        UI_General_TipPanel.CreatePanel().UpdateTip(null, null, "背包已满，请清理背包", null, null);
                        return;
                    default:
                        return;
                }
            }
            else
            {
                string roomId = dt.GetUtfString("roomId");
                // Only one cost form is applied, checked in the order gold, then diamonds, then
                // used items. If "actorGold" is present, the other two keys are ignored even when
                // sent.
                if (dt.ContainsKey("actorGold"))
                {
                    int actorGold = dt.GetInt("actorGold");
                    Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(actorGold);
                }
                else if (dt.ContainsKey("actorDiamond"))
                {
                    int actorDiamond = dt.GetInt("actorDiamond");
                    Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(actorDiamond);
                }
                else if (dt.ContainsKey("usedItem"))
                {
                    ISFSArray usedArray = dt.GetSFSArray("usedItem");
                    int index = 0;
                    // Uses the same count-prefixed layout as the other item arrays; each used item
                    // goes straight to getGoods without being collected.
                    int usedCount = usedArray.GetInt(index++);
                    for (int i = 0; i < usedCount; i++)
                    {
                        itemObject usedItem = new itemObject();
                        index = usedItem.GetData(usedArray, index);
                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(usedItem, Z_Player_Manager.getInstants(), true);
                    }
                }
                // Checked independently of the cost chain above, so rewards apply whichever cost
                // form was used.
                if (dt.ContainsKey("addItem"))
                {
                    ISFSArray addArray = dt.GetSFSArray("addItem");
                    int addIndex = 0;
                    int addCount = addArray.GetInt(addIndex++);
                    for (int j = 0; j < addCount; j++)
                    {
                        itemObject addedItem = new itemObject();
                        addIndex = addedItem.GetData(addArray, addIndex);
                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(addedItem, Z_Player_Manager.getInstants(), true);
                    }
                    Data_WorldBossLevel bossLevel = null;
                    // Matches roomId against the boss list as it stands before the refresh at the
                    // end of this branch; the first match wins.
                    for (int k = 0; k < WorldBossInfoManager.Instance.getWorldInfoList().Count; k++)
                    {
                        WorldBossInfo worldBossInfo = WorldBossInfoManager.Instance.getWorldInfoList()[k];
                        if (worldBossInfo.getRoomId().Equals(roomId))
                        {
                            bossLevel = new Data_WorldBossLevel(worldBossInfo);
                            break;
                        }
                    }
                    if (bossLevel != null)
                    {
                        // The displayed rewards come from the boss level data, not from the
                        // "addItem" payload just applied. Counts use each item's num, and a
                        // repeated basicID keeps the last num.
                        itemObject[] rewardItems = bossLevel.GetOpenLevelRewardItemData;
                        ISFSObject rewardCounts = new SFSObject();
                        for (int l = 0; l < rewardItems.Length; l++)
                        {
                            rewardCounts.PutInt(rewardItems[l].basicID.ToString(), rewardItems[l].num);
                        }
                        // The state id from the open-reward buff is passed in the ninth argument
                        // position of ShowBaoHeTip.
                        int stateid = bossLevel.GetOpenRwardBuffData.getStateid();
                        ArrayList rewardList = new ArrayList();
                        for (int l = 0; l < rewardItems.Length; l++)
                        {
                            rewardList.Add(rewardItems[l]);
                        }
                        Z_BaoHeTip.ShowBaoHeTip("开启成功", rewardList, rewardCounts, 0, 0, 0, 0, 0, stateid, true);
                    }
                    else
                    {
                        // With no matching room, a plain success tip is shown instead of the
                        // reward box.
                        UI_General_TipPanel tipPanel = UI_General_TipPanel.CreatePanel();
                        tipPanel.UpdateTip(null, "开启成功", null, null);
                    }
                }
                // Every successful open re-requests boss info, including when "addItem" is absent.
                NetworkManager.getInstants().getWorldBoss();
            }
        }
    }

    /// <summary>
    /// Both methods store the end string from the server and then recompute VIP from the stored
    /// charge total and VIP exp. Only resetTempVip touches the hall UI; AddTempVip result 3 shows a
    /// tip.
    /// </summary>
    public void HandleTempVip(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");
        int result = dt.GetInt("result");
        if (method.Equals("resetTempVip"))
        {
            if (result == 1)
            {
                string endStr = dt.GetUtfString("zhp_end_str");
                Z_Player_Manager.getInstants().getPlayeInfo().setZhp_end_str(endStr);
                // Called after the end string is stored, passing 0 first along with the current
                // totals read back from player info.
                Z_Player_Manager.getInstants().GetVIPManager().UpdateVip(0, Z_Player_Manager.getInstants().getPlayeInfo().getTotalChargeRMB(), Z_Player_Manager.getInstants().getPlayeInfo().getVipExp());
                // The hall changes are skipped when no hall instance exists. isUpdate is cleared
                // before ShowVipTuiGuang is called.
                if (Z_Hall_MonoManager.Instance != null)
                {
                    Z_Hall_MonoManager.Instance.isTempVipEnd = true;
                    Z_VIPTuiGuangUI_Manager.isUpdate = false;
                    Z_Hall_MonoManager.Instance.ShowVipTuiGuang();
                }
            }
        }
        else if (method.Equals("AddTempVip"))
        {
            if (result == 1)
            {
                string endStr = dt.GetUtfString("zhp_end_str");
                Z_Player_Manager.getInstants().getPlayeInfo().setZhp_end_str(endStr);
                Z_Player_Manager.getInstants().GetVIPManager().UpdateVip(0, Z_Player_Manager.getInstants().getPlayeInfo().getTotalChargeRMB(), Z_Player_Manager.getInstants().getPlayeInfo().getVipExp());
            }
            else if (result == 3)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gaijiangliyilingqu"));
            }
        }
        C_WaiteControl.HideDialog();
    }

    /// <summary>
    /// On success, the gift state string is stored as sent and the items are added to the package.
    /// Results 2 to 4 each map to their own tip, and HideDialog runs for every outcome.
    /// </summary>
    public void HandleShouChongVipLibao(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");
        int result = dt.GetInt("result");
        if (method.Equals("GetscVipLiBao"))
        {
            if (result == 1)
            {
                int useItemId = dt.GetInt("useItemID");
                string libaoInfo = dt.GetUtfString("player_sc_vip_libao");
                // The whole "player_sc_vip_libao" string replaces the stored value; it is not
                // merged.
                Z_Player_Manager.getInstants().getPlayeInfo().setSc_vip_libao_lingqu(libaoInfo);
                ISFSArray itemArray = dt.GetSFSArray("itemObjectList");
                ISFSObject rewardCounts = new SFSObject();
                ArrayList rewardList = new ArrayList();
                int index = 0;
                int itemCount = itemArray.GetInt(index++);
                string item_name = string.Empty;
                for (int i = 0; i < itemCount; i++)
                {
                    itemObject newItem = new itemObject();
                    index = newItem.GetData(itemArray, index);
                    item_name = newItem.item_name;
                    // Each item is counted as 1 under its basicID key, so repeats of a basicID
                    // overwrite rather than add up.
                    rewardCounts.PutInt(newItem.basicID.ToString(), 1);
                    rewardList.Add(newItem);
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(newItem, Z_Player_Manager.getInstants(), true);
                }
                Z_ShouChongVipLiBao.isUpdate = true;
                Z_Hall_MonoManager.isUpdateShouChongBtn = true;
                string str = "shouchong_vip_libao";
                // The title here is the literal key string, passed directly rather than through
                // ui_chars_get as the other reward boxes in this class are.
                Z_BaoHeTip.ShowBaoHeTip(str, rewardList, rewardCounts, 0, 0, 0, 0, 0, 0, true);
            }
            else if (result == 2)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("vipdengjibuzu"));
            }
            else if (result == 3)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gaijiangliyilingqu"));
            }
            else if (result == 4)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"));
            }
        }
        C_WaiteControl.HideDialog();
    }

    /// <summary>
    /// Only the "Get" method is handled. Result 1 stores the new diamond total and the investment
    /// state, 2 shows a level tip, and any other code shows a generic failure tip.
    /// </summary>
    public void HandleTouzi(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");
        int result = dt.GetInt("result");
        if (method.Equals("Get"))
        {
            if (result == 1)
            {
                int diamondNum = dt.GetInt("diamond_num");
                int getDiamondNum = dt.GetInt("get_diamond_num");
                string touziInfo = dt.GetUtfString("touzi_info");
                // "diamond_num" is the new absolute total; "get_diamond_num" is the amount gained
                // and is used only in the tip.
                Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(diamondNum);
                Z_Player_Manager.getInstants().getPlayeInfo().setTouZiInfo(touziInfo);
                // Adding string.Empty turns the int into text, so a gain of 500 puts "500" in
                // place of XX.
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("touzilingquchenggong").Replace("XX", getDiamondNum + string.Empty));
                Z_StoreNew_TouZi.isUpdateGetTZ = true;
                C_LiBaomonomanager.g_touzi_ling = true;
            }
            else if (result == 2)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dengjibuzuwufalingqu"));
            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("shibai"));
            }
        }
        C_WaiteControl.HideDialog();
    }

    /// <summary>
    /// Tilian stores the new progress value and removes the listed items from the package. Tupo
    /// stores the new count, progress and gold, then broadcasts, checks skills and refreshes the
    /// player's outfit.
    /// </summary>
    public void HandleTupo(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");
        int result = dt.GetInt("result");
        if (method.Equals("Tilian"))
        {
            if (result == 1)
            {
                ISFSArray pidList = dt.GetSFSArray("io_pid_list");
                int tupoExp = dt.GetInt("tupo_exp");
                // "tupo_exp" goes through setZhuanzhi_con_index, the same setter Tupo uses for
                // "zhuanzhi_exp".
                Z_Player_Manager.getInstants().getPlayeInfo().setZhuanzhi_con_index(tupoExp);
                // Each entry is a prop-id string; every listed item is removed from the package
                // with 0 as the second argument.
                for (int i = 0; i < pidList.Size(); i++)
                {
                    string pid = pidList.GetUtfString(i);
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemoveItemFromPackage(pid, 0, Z_Player_Manager.getInstants());
                }
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("tilianchenggong"));
                Z_ZhuanZhiUI_Manager.isUpdateTupo = true;
                Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 18, 1, 0);
                Const.UpdateHallUpInfo = true;
                G_MusicManager.playEffectMusic("sys102", true, false, 0, 0);
            }
        }
        else if (method.Equals("Tupo"))
        {
            if (result == 1)
            {
                int gold = dt.GetInt("gold");
                int zhuanzhiNum = dt.GetInt("zhuanzhi_num");
                int zhuanzhiExp = dt.GetInt("zhuanzhi_exp");
                // All three values are absolute totals from the server, not deltas.
                Z_Player_Manager.getInstants().getPlayeInfo().setZhuanzhi_num(zhuanzhiNum);
                Z_Player_Manager.getInstants().getPlayeInfo().setZhuanzhi_con_index(zhuanzhiExp);
                Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(gold);
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("tupochenggong"));
                Z_ZhuanZhiUI_Manager.isUpdateTupo = true;
                string message = Z_Tools.ui_chars_get("zoumadenggongxitupo").Replace("XX", MessageManager.GetColorSelfName());
                // Replace swaps every "Y" in the text after the name has been inserted, for
                // example with the new count 3.
                message = message.Replace("Y", zhuanzhiNum.ToString());
                MessageManager.getInstants().SendWordMessage(message, 3);
                // The skill check gets the new count just stored. The outfit is then rebuilt with
                // -1 and false for the local player.
                Z_Player_Manager.getInstants().getSkillManager().CheckTuPoSkill(zhuanzhiNum);
                G_CityManager.getInstance().player_touch_controller.update_clothes.InitMyClothes(Z_Player_Manager.getInstants(), -1, false);
                G_MusicManager.playEffectMusic("sys15", true, false, 0, 0);
            }
            else if (result == 2)
            {
                // Results 2 and 3 each map to a tip; other codes show nothing but still reach
                // HideDialog.
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("tilianjingyanbuzu"));
            }
            else if (result == 3)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughgold"));
            }
        }
        C_WaiteControl.HideDialog();
    }

    /// <summary>
    /// Works through the escort panel held by GL_HuSong_Manger and never hides the wait dialog.
    /// resetHusong result 1 stores diamonds and type, and result 2 calls XuanShiEnough.
    /// addHusongTimes result 1 stores the count before starting, and result 3 starts without
    /// changing any stored value.
    /// </summary>
    public void HandleHusong(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");
        int result = dt.GetInt("result");
        if (method.Equals("resetHusong"))
        {
            if (result == 1)
            {
                int actorDiamond = dt.GetInt("actorDiamond");
                int husongType = dt.GetInt("husongType");
                Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(actorDiamond);
                Z_Player_Manager.getInstants().getPlayeInfo().setHusongType(husongType);
                GL_HuSong_Manger.GetInstance().m_huSongPanel.ResetType();
                return;
            }
            else if (result == 2)
            {
                GL_HuSong_Manger.GetInstance().m_huSongPanel.XuanShiEnough();
                return;
            }
        }
        else if (method.Equals("addHusongTimes"))
        {
            if (result == 1)
            {
                int currentTimes = dt.GetInt("currentTimes");
                Z_Player_Manager.getInstants().getPlayeInfo().setHusongTimes(currentTimes);
                GL_HuSong_Manger.GetInstance().m_huSongPanel.BeginHuSong();
                return;
            }
            else if (result == 3)
            {
                GL_HuSong_Manger.GetInstance().m_huSongPanel.BeginHuSong();
            }
        }
    }

    /// <summary>
    /// Has no method or result. It loads the sign-in arrays and time, then sets the day from the
    /// server time, and finally decides g_firstcanqian.
    /// </summary>
    public void HandleFunctionData(ISFSObject dt)
    {
        ISFSArray lianqigeArray = dt.GetSFSArray("lianqige");
        ISFSArray qiandaoArray = dt.GetSFSArray("qiandao");
        ISFSArray rewardArray = dt.GetSFSArray("qdReward");
        int qiandaoTime = dt.GetInt("qiandaoTIme");
        PlayerDailyAward.getInstants().getData(qiandaoArray, rewardArray, qiandaoTime);
        int serverTime = dt.GetInt("serverTime");
        // Called after getData, so the day is set on data already loaded from this reply.
        PlayerDailyAward.getInstants().setday(serverTime);
        // Both conditions are needed. Because of && short-circuiting, CheckCanQian is not called
        // when slot 17 of function_other_open is 0 or less.
        if (Z_Player_Function.getInstants().function_other_open[17] > 0 && C_JiangsManager.CheckCanQian())
        {
            C_NewbieGuideManager.g_firstcanqian = true;
            return;
        }
        // Reached whenever either condition fails, so the flag is cleared as well as set on each
        // reply.
        C_NewbieGuideManager.g_firstcanqian = false;
    }

    /// <summary>
    /// Replies to NetworkManager.initInviteFriend, by "method": "init" brings the invite state
    /// (InviteFriend layout), the invited players and the player's own code; "inputInviteCode" the
    /// inviter once a code is taken; "inviteAward" the claim states of the rewards. The invite tab
    /// of the reward panel is refreshed. No other code fills or reads this reply, so its keys
    /// (inviteFriend, myCode, employList, beInvitedByWho, inviteRewards) are this handler's own,
    /// named after the InviteFriend and PlayerMiniVoControl members that keep the data.
    /// </summary>
    public void HandleInviteFriend(ISFSObject dt)
    {
        // Hidden before the result check, so a failed reply also clears the wait dialog.
        C_WaiteControl.HideDialog();
        string method = dt.GetUtfString("method");
        int result = dt.GetInt("result");
        if (result != 1)
        {
            return;
        }
        // The panel is fetched once and used by whichever branch matches; unknown methods leave it
        // untouched.
        C_ZentarenQingWanJiaManager panel = C_JiangsManager.getInstance().m_yaoqingmanager;
        if (method.Equals("init"))
        {
            InviteFriend.getInstance().getData(dt.GetSFSArray("inviteFriend"), 0);
            InviteFriend.getInstance().setmycode(dt.GetUtfString("myCode"));
            PlayerMiniVoControl.getInstance().getData(dt.GetSFSArray("employList"), 0);
            panel.initshow();
        }
        else if (method.Equals("inputInviteCode"))
        {
            InviteFriend.getInstance().setBeInvitedByWho(dt.GetUtfString("beInvitedByWho"));
            panel.finishyaoqing();
        }
        else if (method.Equals("inviteAward"))
        {
            InviteFriend.getInstance().setInviteRewards(dt.GetSFSArray("inviteRewards"));
            panel.lingfinish();
        }
    }
}

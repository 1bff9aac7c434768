/*
 * Draws one random reward for the current level from a row of the Fanpai drop table: equipment, an
 * item, a soul entry or a gold amount. getLuckDraw and getEndFutotaScore look up the level status
 * for the current level and difficulty in G_GameDataCentre, resolve a table id and hand it to
 * luckDrawHandler. luckDrawHandler rolls one seed and walks a fixed chain of table entries.
 * luckDrawGetItem tests each entry against a running probability total, and the first entry whose
 * band holds the seed asks getdropGoodsID for a concrete id. A result whose basicID is still -1
 * means nothing was dropped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
/// <summary>
/// Holds no state: the constructor does nothing and every working member is static.
/// </summary>
public class G_LuckDrawTools
{
    public G_LuckDrawTools()
    {
    }
    /// <summary>
    /// 获取通关沐浴的奖励
    /// </summary>
    public static void getEndFutotaScore(int position, List<itemObject> itemList, Hashtable numTable)
    {
        // When no status exists for the current level and difficulty, neither itemList nor
        // numTable is changed.
        C_Level_Status levelStatus = C_Level_Status_Control.getInstance().getLevelStatusForID(G_GameDataCentre.currentLevelID, G_GameDataCentre.currentDifficulty);
        if (levelStatus != null)
        {
            string awardStr = levelStatus.getCommonLcukDraw();
            string[] awards = awardStr.Split(";"[0]);
            // position is 1-based and picks one id from the ';'-separated common draw string. For
            // example, with "3001;3002;3003" and position 2, row 3002 is read and its tongid is
            // drawn in normal mode. A position past the entry count throws
            // IndexOutOfRangeException.
            Fanpai_Data fData = Fanpai_Data_Control.getInstants().getDataByID(int.Parse(awards[position - 1]));
            // Passing null for the level status turns off the gold fallback in luckDrawHandler, so
            // an empty draw still yields an item with basicID -1, and that item is added below.
            itemObject item = luckDrawHandler(fData.getTongid(), true, null);
            itemList.Add(item);
            // The two collections are filled in step, with numTable mapping the item's hash code
            // to its count. Hashtable.Add throws if that key is already present.
            numTable.Add(item.GetHashCode(), item.num);
        }
    }
    /// <summary>
    /// 机率功能 isNormal标识是否是普通模式
    /// </summary>
    public static itemObject getLuckDraw(bool isNormal)
    {
        //当前条件下的等级
        C_Level_Status levelStatus = C_Level_Status_Control.getInstance().getLevelStatusForID(G_GameDataCentre.currentLevelID, G_GameDataCentre.currentDifficulty);
        // Returns null only when no level status exists; otherwise an itemObject always comes
        // back, possibly empty.
        if (levelStatus != null)
        {            
            // Here the common draw string is read as a single table id, not as the ';'-list that
            // getEndFutotaScore splits. If it fails to parse, the error is logged and the draw
            // uses table id 1.
            int tongid = 1;
            try
            {
                tongid = int.Parse(levelStatus.getCommonLcukDraw());
            }
            catch (Exception e)
            {
                LogSender.getInstants().sendLogError("Excption", "G_SettleAccountsManager: " + e.Message + " >>> " + e.StackTrace);
                Z_Tools.DebugLogError(string.Empty + e.Message + ">>>" + e.StackTrace, null);
            }
            // The status is passed on so the gold fallback at the end of the normal chain can
            // compute an amount.
            return luckDrawHandler(tongid, isNormal, levelStatus);
        }
        return null;
    }    
    /// <summary>
    /// Uses one seed per call and tests it against consecutive bands of a single cumulative
    /// probability scale, so at most one entry of a chain wins. Normal mode tries equipment ranks 0
    /// to 4, then items, then three soul entries, then gold. The other mode tries equipment ranks
    /// 4, 3 and 2, then items, then rank-1 equipment as its last entry. A malformed entry makes
    /// int.Parse throw out of this method uncaught.
    /// </summary>
    private static itemObject luckDrawHandler(int tongid, bool isNormal , C_Level_Status levelStatus)
    {         
        itemObject itemObj = new itemObject();
        // -1 marks "no drop". Only results whose basicID was replaced get initBaseData at the end
        // of each branch.
        itemObj.basicID = -1;

        Fanpai_Data fdata = Fanpai_Data_Control.getInstants().getDataByID(tongid);
          
        // rate carries either the running total from one entry to the next, or the winning id once
        // an entry drops.
        float seed = 0.0f;
        float rate = 0.0f;        
        if (isNormal)//出机率掉落
        {
            // Random.Range with int arguments excludes the upper bound, so the seed is one of
            // 0.00, 0.01 … 1.00. The same seed is reused for every entry, which keeps the bands
            // from overlapping.
            seed = UnityEngine.Random.Range(0, 101) / 100.0f;           
            // luckDrawGetItem returns either the running total, a sum of probabilities, or a
            // dropped id above 100, so "rate > 100" tells the two apart. Example: with seed 0.30,
            // fanpai1 "5;0.2" gives a total of 0.2 and no drop. fanpai2 "5;0.15" then raises the
            // total to 0.35, and since 0.30 < 0.35 a rank-1 equipment id for drop level 5 is
            // looked up.
            string fanpai1 = fdata.getFanpai1();
            //出普通装备机率
             rate = luckDrawGetItem(0, fanpai1, 0, seed, 0);
             if (rate > 100.0f)
             {
                 // Equipment hits give one item of type 1 with Rank 0; the rank argument only
                 // chose which list was searched.
                 itemObj.type = 1;
                 itemObj.basicID = (int)rate;
                 itemObj.num = 1;
                 itemObj.Rank = 0;
             }
             else
             {
                 // If a band held the seed but no id above 100 came back, the returned total
                 // already exceeds the seed. The next entry with a nonzero probability then also
                 // passes its test and gets its own lookup.
                 string fanpai2 = fdata.getFanpai2();
                 //出优秀装备机率
                 rate = luckDrawGetItem(0, fanpai2, 1, seed, rate);
                 if (rate > 100.0f)
                 {
                     itemObj.type = 1;
                     itemObj.basicID = (int)rate;
                     itemObj.num = 1;
                     itemObj.Rank = 0;
                 }
                 else
                 {
                     string fanpai3 = fdata.getFanpai3();
                     //出精品装备机率
                     rate = luckDrawGetItem(0, fanpai3, 2, seed, rate);
                     if (rate > 100.0f)
                     {
                         itemObj.type = 1;
                         itemObj.basicID = (int)rate;
                         itemObj.num = 1;
                         itemObj.Rank = 0;
                     }
                     else
                     {
                         string fanpai4 = fdata.getFanpai4();
                         //出极品装备机率
                         rate = luckDrawGetItem(0, fanpai4, 3, seed, rate);
                         if (rate > 100.0f)
                         {
                             itemObj.type = 1;
                             itemObj.basicID = (int)rate;
                             itemObj.num = 1;
                             itemObj.Rank = 0;
                         }
                         else
                         {
                             string fanpai5 = fdata.getFanpai5();
                             //出神装装备机率
                             rate = luckDrawGetItem(0, fanpai5, 4, seed, rate);
                             if (rate > 100.0f)
                             {
                                 itemObj.type = 1;
                                 itemObj.basicID = (int)rate;
                                 itemObj.num = 1;
                                 itemObj.Rank = 0;
                             }
                             else
                             {
                                 // Item entries start here. Type 2 searches item category 24. Type
                                 // 10, used by the next entries, takes the entry's first field
                                 // itself as the id, so that field must exceed 100 to count as a
                                 // drop.
                                 string fanpai6 = fdata.getFanpai6();
                                 //出精致材料机率
                                 rate = luckDrawGetItem(2, fanpai6, 0, seed, rate);
                                 if (rate > 100.0f)
                                 {
                                     itemObj.type = 2;
                                     itemObj.basicID = (int)rate;
                                     itemObj.num = 1;
                                     itemObj.Rank = 0;
                                 }
                                 else
                                 {
                                     string fanpai7 = fdata.getFanpai7();
                                     //出优秀材料机率
                                     rate = luckDrawGetItem(10, fanpai7, 0, seed, rate);
                                     if (rate > 100.0f)
                                     {
                                         itemObj.type = 2;
                                         itemObj.basicID = (int)rate;
                                         itemObj.num = 1;
                                         itemObj.Rank = 0;
                                     }
                                     else
                                     {
                                         string fanpai8 = fdata.getFanpai8();
                                         //出优秀材料机率
                                         rate = luckDrawGetItem(10, fanpai8, 0, seed, rate);
                                         if (rate > 100.0f)
                                         {
                                             itemObj.type = 2;
                                             itemObj.basicID = (int)rate;
                                             itemObj.num = 1;
                                             itemObj.Rank = 0;
                                         }
                                         else
                                         {
                                             // This entry is looked up through the equipment list
                                             // (type 0, rank 0) but stored with item type 2.
                                             string fanpai9 = fdata.getFanpai9();
                                             //出精致药剂机率
                                             rate = luckDrawGetItem(0, fanpai9, 0, seed, rate);
                                             if (rate > 100.0f)
                                             {
                                                 itemObj.type = 2;
                                                 itemObj.basicID = (int)rate;
                                                 itemObj.num = 1;
                                                 itemObj.Rank = 0;
                                             }
                                             else
                                             {
                                                 string fanpai10 = fdata.getFanpai10();
                                                 //出优秀药剂机率
                                                 rate = luckDrawGetItem(10, fanpai10, 0, seed, rate);
                                                 if (rate > 100.0f)
                                                 {
                                                     itemObj.type = 2;
                                                     itemObj.basicID = (int)rate;
                                                     itemObj.num = 1;
                                                     itemObj.Rank = 0;
                                                 }
                                                 else
                                                 {
                                                     string fanpai11 = fdata.getFanpai11();
                                                     //出优秀药剂机率
                                                     rate = luckDrawGetItem(10, fanpai11, 0, seed, rate);
                                                     if (rate > 100.0f)
                                                     {
                                                         itemObj.type = 2;
                                                         itemObj.basicID = (int)rate;
                                                         itemObj.num = 1;
                                                         itemObj.Rank = 0;
                                                     }
                                                     else
                                                     {
                                                         // Soul entries carry four fields: drop level,
                                                         // probability, then the count and rank copied into
                                                         // num and Rank. With any other field count, both
                                                         // stay 0.
                                                         string fanpai12 = fdata.getHun01();
                                                         //出魂石机率
                                                         rate = luckDrawGetItem(3, fanpai12, 0, seed, rate);
                                                         if (rate > 100.0f)
                                                         {
                                                             // The entry is split again here to reach the two
                                                             // fields beyond those that luckDrawGetItem read.
                                                             string[] rs = fanpai12.Split(";"[0]);
                                                             int score = 0;
                                                             int rank = 0;
                                                             if (rs.Length == 4)
                                                             {
                                                                 score = int.Parse(rs[2]);
                                                                 rank = int.Parse(rs[3]);
                                                             }
                                                             itemObj.type = 3;
                                                             itemObj.basicID = (int)rate;
                                                             itemObj.num = score;
                                                             itemObj.Rank = rank;
                                                         }
                                                         else
                                                         {
                                                             string fanpai13 = fdata.getHun02();
                                                             //出魂石机率
                                                             rate = luckDrawGetItem(3, fanpai13, 0, seed, rate);
                                                             if (rate > 100.0f)
                                                             {
                                                                 string[] rs = fanpai13.Split(";"[0]);
                                                                 int score = 0;
                                                                 int rank = 0;
                                                                 if (rs.Length == 4)
                                                                 {
                                                                     score = int.Parse(rs[2]);
                                                                     rank = int.Parse(rs[3]);
                                                                 }
                                                                 itemObj.type = 3;
                                                                 itemObj.basicID = (int)rate;
                                                                 itemObj.num = score;
                                                                 itemObj.Rank = rank;
                                                             }
                                                             else
                                                             {
                                                                 string fanpai14 = fdata.getHun03();
                                                                 //出魂石机率
                                                                 rate = luckDrawGetItem(3, fanpai14, 0, seed, rate);
                                                                 if (rate > 100.0f)
                                                                 {
                                                                     string[] rs = fanpai14.Split(";"[0]);
                                                                     int score = 0;
                                                                     int rank = 0;
                                                                     if (rs.Length == 4)
                                                                     {
                                                                         score = int.Parse(rs[2]);
                                                                         rank = int.Parse(rs[3]);
                                                                     }
                                                                     itemObj.type = 3;
                                                                     itemObj.basicID = (int)rate;
                                                                     itemObj.num = score;
                                                                     itemObj.Rank = rank;
                                                                 }
                                                                 else
                                                                 {
                                                                     // Gold is given only when a level status was
                                                                     // supplied; otherwise the item stays empty with
                                                                     // basicID -1.
                                                                     if (levelStatus != null)
                                                                     {
                                                                         itemObj.basicID = -1;
                                                                         itemObj.type = 8;
                                                                         // getFanpai12 supplies a low and a high multiplier.
                                                                         // The amount is the level's award gold scaled by a
                                                                         // value between them, picked in 0.01 steps with a
                                                                         // fresh roll separate from seed. Example: award gold
                                                                         // 1000, multipliers 0.5 and 1.5, roll 0.40 gives
                                                                         // 1000 × (0.5 + 1.0 × 0.40) = 900.
                                                                         ArrayList cfgArr = Z_Tools.createFloatListFromString(fdata.getFanpai12());
                                                                         itemObj.num = (int)(levelStatus.calculateAwardGold() * ((float)cfgArr[0] + ((float)cfgArr[1] - (float)cfgArr[0]) * (UnityEngine.Random.Range(0, 101) / 100.0f)));
                                                                     }
                                                                     else
                                                                     { 
                                                                         //不给予铜钱的奖励
                                                                     }                                                                    
                                                                 }
                                                             }
                                                         }
                                                     }
                                                 }
                                             }
                                         }
                                     }
                                 }
                             }
                         }
                     }
                 }                             
             }
             // Gold keeps basicID -1, so like an empty draw it skips initBaseData; only real drops
             // load their base data.
             if (itemObj.basicID != -1)
             {
                 itemObj.initBaseData();
             }

        }
        else 
        {
            //出钻石机率
            seed = UnityEngine.Random.Range(0, 101) / 100.0f;
            // This chain starts from rate's initial 0 and tries equipment from rank 4 down to rank
            // 2 before any item.
            string diamondpai5 = fdata.getDiamondpai5();
            rate = luckDrawGetItem(0, diamondpai5, 4, seed, rate);
            if (rate > 100.0f)
            {
                itemObj.type = 1;
                itemObj.basicID = (int)rate;
                itemObj.num = 1;
                itemObj.Rank = 0;
            }
            else 
            {
                string diamondpai4 = fdata.getDiamondpai4();
                rate = luckDrawGetItem(0, diamondpai4, 3, seed, rate);
                if (rate > 100.0f)
                {
                    itemObj.type = 1;
                    itemObj.basicID = (int)rate;
                    itemObj.num = 1;
                    itemObj.Rank = 0;
                }
                else
                {
                    string diamondpai3 = fdata.getDiamondpai3();
                    rate = luckDrawGetItem(0, diamondpai3, 2, seed, rate);
                    if (rate > 100.0f)
                    {
                        itemObj.type = 1;
                        itemObj.basicID = (int)rate;
                        itemObj.num = 1;
                        itemObj.Rank = 0;
                    }
                    else
                    {
                        // All item entries in this chain use type 10, the first field as the id,
                        // except diamondpai11, which searches item category 24. Entries 6 and 7
                        // give one piece; entries 8 to 12 read a count.
                        string diamondpai6 = fdata.getDiamondpai6();
                        //出优秀材料机率
                        rate = luckDrawGetItem(10, diamondpai6, 0, seed, rate);
                        if (rate > 100.0f)
                        {
                            itemObj.type = 2;
                            itemObj.basicID = (int)rate;
                            itemObj.num = 1;
                            itemObj.Rank = 0;
                        }
                        else 
                        {
                            string diamondpai7 = fdata.getDiamondpai7();
                            //出优秀材料机率
                            rate = luckDrawGetItem(10, diamondpai7, 0, seed, rate);
                            if (rate > 100.0f)
                            {
                                itemObj.type = 2;
                                itemObj.basicID = (int)rate;
                                itemObj.num = 1;
                                itemObj.Rank = 0;
                            }
                            else
                            {
                                string diamondpai8 = fdata.getDiamondpai8();
                                //出优秀材料机率
                                rate = luckDrawGetItem(10, diamondpai8, 0, seed, rate);
                                if (rate > 100.0f)
                                {
                                    // With exactly three fields the third is the count; otherwise
                                    // num becomes 0 rather than 1.
                                    string[] rs = diamondpai8.Split(";"[0]);
                                    int score = 0;
                                    if (rs.Length == 3)
                                    {
                                        score = int.Parse(rs[2]);
                                    }
                                    itemObj.type = 2;
                                    itemObj.basicID = (int)rate;
                                    itemObj.num = score;
                                    itemObj.Rank = 0;
                                }
                                else
                                {
                                    string diamondpai9 = fdata.getDiamondpai9();
                                    //出优秀材料机率
                                    rate = luckDrawGetItem(10, diamondpai9, 0, seed, rate);
                                    if (rate > 100.0f)
                                    {
                                        string[] rs = diamondpai9.Split(";"[0]);
                                        int score = 0;
                                        if (rs.Length == 3)
                                        {
                                            score = int.Parse(rs[2]);
                                        }
                                        itemObj.type = 2;
                                        itemObj.basicID = (int)rate;
                                        itemObj.num = score;
                                        itemObj.Rank = 0;
                                    }
                                    else
                                    {
                                        string diamondpai10 = fdata.getDiamondpai10();
                                        //出优秀材料机率
                                        rate = luckDrawGetItem(10, diamondpai10, 0, seed, rate);
                                        if (rate > 100.0f)
                                        {
                                            string[] rs = diamondpai10.Split(";"[0]);
                                            int score = 0;
                                            if (rs.Length == 3)
                                            {
                                                score = int.Parse(rs[2]);
                                            }
                                            itemObj.type = 2;
                                            itemObj.basicID = (int)rate;
                                            itemObj.num = score;
                                            itemObj.Rank = 0;
                                        }
                                        else
                                        {
                                            string diamondpai11 = fdata.getDiamondpai11();
                                            //出精致材料机率
                                            rate = luckDrawGetItem(2, diamondpai11, 0, seed, rate);
                                            if (rate > 100.0f)
                                            {
                                                string[] rs = diamondpai11.Split(";"[0]);
                                                int score = 0;
                                                if (rs.Length == 3)
                                                {
                                                    score = int.Parse(rs[2]);
                                                }
                                                itemObj.type = 2;
                                                itemObj.basicID = (int)rate;
                                                itemObj.num = score;
                                                itemObj.Rank = 0;
                                            }
                                            else
                                            {
                                                string diamondpai12 = fdata.getDiamondpai12();
                                                //出优秀材料机率
                                                rate = luckDrawGetItem(10, diamondpai12, 0, seed, rate);
                                                if (rate > 100.0f)
                                                {
                                                    string[] rs = diamondpai12.Split(";"[0]);
                                                    int score = 0;
                                                    if (rs.Length == 3)
                                                    {
                                                        score = int.Parse(rs[2]);
                                                    }
                                                    itemObj.type = 2;
                                                    itemObj.basicID = (int)rate;
                                                    itemObj.num = score;
                                                    itemObj.Rank = 0;
                                                }
                                                else
                                                {
                                                    // The total is replaced by 1 for this last entry, so
                                                    // its threshold is 1 + probability. Because the seed
                                                    // is at most 1.00, any positive probability here
                                                    // passes and a rank-1 equipment lookup is attempted;
                                                    // probability 0 leaves nothing dropped.
                                                    string diamondpai2 = fdata.getDiamondpai2();
                                                    //出优秀装备机率
                                                    rate = luckDrawGetItem(0, diamondpai2, 1, seed, 1f);
                                                    if (rate > 100.0f)
                                                    {
                                                        itemObj.type = 1;
                                                        itemObj.basicID = (int)rate;
                                                        itemObj.num = 1;
                                                        itemObj.Rank = 0;
                                                    }
                                                    else
                                                    {
                                                        //异常情况，没有掉落
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (itemObj.basicID != -1)
            {
                itemObj.initBaseData();
            }
        }
        // Always non-null. basicID -1 without gold (type 8) means nothing dropped; otherwise type
        // 1 is equipment, 2 an item and 3 a soul entry.
        return itemObj;
    }
    /// <summary>
    /// 根据类型，根据几率拿物品
    /// </summary>
    private static float luckDrawGetItem(int type, string tmp, int Rank, float rate, float currentRata)
    {
        // tmp is "dropLevel;probability[;…]"; a missing or malformed field throws from the index
        // or the parse. rate is the seed, and currentRata is the total of the earlier entries.
        string[] arr = tmp.Split(";"[0]);
        int dropLv = int.Parse(arr[0]);
        float t = float.Parse(arr[1]);
        // A zero probability skips the entry without widening the scale, so that entry can never
        // win.
        if (t == 0)
        {
            return currentRata;
        }
        else
        {            
            // Bands are stacked: this entry covers seeds from the old total up to the new one.
            // Example: old total 0.2, t 0.15, seed 0.30 falls inside because 0.30 < 0.35.
            currentRata += t;
            if (rate < currentRata)
            {                
                int id = getdropGoodsID(type, dropLv, Rank);
                // An id of 100 or less could not be told apart from a running total, so it counts
                // as no drop and the widened total is returned instead.
                if (id > 100)
                { 
                    return id;
                }
                return currentRata;
            }
            else
            {                
                //没有掉落
                return currentRata;
            }
        }       
    }
    /// <summary>
    /// 根据条件拿物品
    /// </summary>           
    private static int getdropGoodsID(int type, int dropLv, int Rank)
    {
        // Returns 0 for an unknown type, a null or empty list, or any exception (which is logged);
        // callers treat 0 as no drop.
        try
        {
            List<int> idList = null;
            // The type picks the source: 0 is equipment by level and rank; 1 and 2 are items by
            // level, rank and category 5 or 24; 3 is souls by level only; 10 takes the level value
            // itself as the id; 11 takes the rank value itself.
            if (type == 0)
            {
                idList = Z_Equip_data_Control.getInstants().getDropLvItemList(dropLv, Rank);
            }
            else if (type == 1)
            {
                idList = Z_Item_data_Control.getInstants().getDropLvItemList(dropLv, Rank, 5);
            }
            else if (type == 2)
            {
                idList = Z_Item_data_Control.getInstants().getDropLvItemList(dropLv, Rank, 24);
            }
            else if (type == 3)
            {
                idList = hunshuxing_Data_Control.getInstants().getSoulByDropLv(dropLv);
            }
            else if (type == 10)
            {
                idList = new List<int>();
                idList.Add(dropLv);
            }
            else if (type == 11)
            {
                idList = new List<int>();
                idList.Add(Rank);
            }
            if (idList == null)
            {
                return 0;
            }
            int index = 0;
            // A single entry is taken directly; with several, an index between 0 and Count - 1 is
            // drawn through Z_Tools.getRandomA_B.
            if (idList.Count == 1)
            {
                index = 0;
            }
            else if (idList.Count == 0)
            {
                return 0;
            }
            else
            {
                index = Z_Tools.getRandomA_B(0, idList.Count - 1);
            }
            int id = idList[index];
            return id;
        }
        catch (Exception e)
        {
            LogSender.getInstants().sendLogError("Excption", "G_SettleAccountsManager: " + e.Message + " >>> " + e.StackTrace);
            Z_Tools.DebugLogError(string.Empty + e.Message + ">>>" + e.StackTrace, null);
        }
        return 0;
    }
}

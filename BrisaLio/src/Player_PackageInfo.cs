using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;

/// <summary>
/// The player's bag: an ordered row of boxes (PackageBox). A box holds one owned item by prop id
/// (boxState 1), is empty (boxState 0, prop id "-1") or is still locked (boxState -1). The items
/// themselves live in Player_ItemInfo; a worn item is owned but in no box.
/// Locked boxes open three ways: one at a time by waiting (time_unlocked_packageCount counts
/// those opened so far), by paying diamonds, or by VIP level. The last
/// ClientConst.getVipPackageLockNum() boxes of the bag are the VIP ones; VIP box n (from 1) needs
/// VIP level n (see VipControl.VipPackNeedVipNum).
/// </summary>
public class Player_PackageInfo
{
    /// <summary>
    /// The boxes in bag order.
    /// </summary>
    public List<PackageBox> ppackage = new List<PackageBox>();

    /// <summary>
    /// How many boxes were opened by waiting; sent back with the next time unlock request.
    /// </summary>
    public int time_unlocked_packageCount;

    /// <summary>
    /// How many VIP boxes were opened; sent back with the next VIP unlock request.
    /// </summary>
    public int vip_unlocked_packageCount;

    /// <summary>
    /// Seconds waited toward the next time unlock when the server last said so; the wait goes on
    /// locally from the moment the value is set.
    /// </summary>
    public float last_unlocked_time
    {
        get { return m_last_unlocked_time; }
        set
        {
            m_last_unlocked_time = value;
            m_last_unlocked_set_at = Time.realtimeSinceStartup;
        }
    }
    private float m_last_unlocked_time;
    private float m_last_unlocked_set_at;

    /// <summary>
    /// Seconds each time unlock needs, by step: entry n is the wait for the (n+1)th box.
    /// </summary>
    private List<int> time_unlock_need_times = new List<int>();

    public Player_PackageInfo()
    {
    }

    /// <summary>
    /// Reads, from index: the box count, then boxState and prop id of each box; then
    /// time_unlocked_packageCount, last_unlocked_time (float), vip_unlocked_packageCount; then a
    /// count and that many waits (int seconds) of the time unlock steps. Returns the next index;
    /// the item data (Player_ItemInfo.GetData) follows it when both come in one array.
    /// </summary>
    public int GetData(ISFSArray sfsa, int index)
    {
        ppackage.Clear();
        int count = sfsa.GetInt(index++);
        for (int i = 0; i < count; i++)
        {
            PackageBox pb = new PackageBox();
            pb.boxState = sfsa.GetInt(index++);
            pb.propID = sfsa.GetUtfString(index++);
            if (pb.boxState != 1 || string.IsNullOrEmpty(pb.propID))
            {
                if (pb.boxState == 1)
                {
                    pb.boxState = 0;
                }
                pb.propID = "-1";
            }
            ppackage.Add(pb);
        }
        time_unlocked_packageCount = sfsa.GetInt(index++);
        last_unlocked_time = sfsa.GetFloat(index++);
        vip_unlocked_packageCount = sfsa.GetInt(index++);
        time_unlock_need_times.Clear();
        int stepCount = sfsa.GetInt(index++);
        for (int i = 0; i < stepCount; i++)
        {
            time_unlock_need_times.Add(sfsa.GetInt(index++));
        }
        return index;
    }

    #region 格子

    private PackageBox GetBoxByPropID(string propID)
    {
        if (string.IsNullOrEmpty(propID) || propID.Equals("-1"))
        {
            return null;
        }
        foreach (PackageBox pb in ppackage)
        {
            if (pb.boxState == 1 && pb.propID.Equals(propID))
            {
                return pb;
            }
        }
        return null;
    }

    private PackageBox GetFirstEmptyBox()
    {
        foreach (PackageBox pb in ppackage)
        {
            if (pb.boxState == 0)
            {
                return pb;
            }
        }
        return null;
    }

    private static void EmptyBox(PackageBox pb)
    {
        pb.boxState = 0;
        pb.propID = "-1";
    }

    /// <summary>
    /// Puts an owned item (by prop id) into the first empty box; nothing happens when it is
    /// already in the bag, the id is empty, or no box is free.
    /// </summary>
    public void AddItemToPackage(string propID)
    {
        if (string.IsNullOrEmpty(propID) || propID.Equals("-1") || GetBoxByPropID(propID) != null)
        {
            return;
        }
        PackageBox pb = GetFirstEmptyBox();
        if (pb != null)
        {
            pb.boxState = 1;
            pb.propID = propID;
        }
    }

    /// <summary>
    /// Takes the item out of its box (the box becomes empty); the item stays owned, e.g. when it
    /// is put on or set into equipment.
    /// </summary>
    public void RemovePackageItem(string propID)
    {
        PackageBox pb = GetBoxByPropID(propID);
        if (pb != null)
        {
            EmptyBox(pb);
        }
    }

    /// <summary>
    /// Uses up num of the item with this prop id; num 0 or less, or the whole stack, removes the
    /// item from the owned items and its box. Returns false when the item is not owned.
    /// </summary>
    public bool RemoveItemFromPackage(string propID, int num, Z_Player_Manager player)
    {
        Player_ItemInfo itemInfo = player.getPlayer_ItemInfo();
        itemObject io = itemInfo.GetItemObjectByPropID(propID);
        if (io == null)
        {
            RemovePackageItem(propID);
            return false;
        }
        if (num > 0 && io.num > num)
        {
            io.num -= num;
            return true;
        }
        itemInfo.itemList.Remove(io);
        RemovePackageItem(propID);
        return true;
    }

    /// <summary>
    /// Stores an item the server sent. The server's copy wins: an owned item with the same prop id
    /// is replaced by it (a count of 0 or less removes it). With inPackage the item goes into a
    /// box (the first empty one when it had none); without it the item is worn and leaves its box.
    /// Returns false when nothing was stored: a currency (no prop id) or no free box.
    /// </summary>
    public bool getGoods(itemObject io, Z_Player_Manager player, bool inPackage = true)
    {
        if (io == null || string.IsNullOrEmpty(io.propID) || io.basicID <= 100)
        {
            return false;
        }
        Player_ItemInfo itemInfo = player.getPlayer_ItemInfo();
        itemObject old = itemInfo.GetItemObjectByPropID(io.propID);
        if (io.num <= 0 && io.type != 1)
        {
            if (old != null)
            {
                itemInfo.itemList.Remove(old);
            }
            RemovePackageItem(io.propID);
            return true;
        }
        PackageBox pb = GetBoxByPropID(io.propID);
        if (inPackage && pb == null)
        {
            pb = GetFirstEmptyBox();
            if (pb == null)
            {
                return false;
            }
            pb.boxState = 1;
            pb.propID = io.propID;
        }
        else if (!inPackage && pb != null)
        {
            EmptyBox(pb);
        }
        if (old != null)
        {
            int at = itemInfo.itemList.IndexOf(old);
            itemInfo.itemList[at] = io;
        }
        else
        {
            itemInfo.itemList.Add(io);
        }
        return true;
    }

    /// <summary>
    /// Takes the item just put on in this part out of the bag. The part's old item is put back by
    /// the caller before.
    /// </summary>
    public void equipItem(Z_Player_Manager player, string propID, int part)
    {
        RemovePackageItem(propID);
    }

    /// <summary>
    /// True when the item is in a box of the bag (false when worn or not owned).
    /// </summary>
    public bool isItemInPackage(string propID, Z_Player_Manager player)
    {
        return GetBoxByPropID(propID) != null;
    }

    /// <summary>
    /// Tidies the bag: the items move to the front, equipment first, then props and souls, each by
    /// rank (highest first) and basic id; the empty boxes follow; locked boxes stay where they are.
    /// </summary>
    public void cleanUp(Z_Player_Manager player)
    {
        List<itemObject> items = new List<itemObject>();
        List<PackageBox> open = new List<PackageBox>();
        foreach (PackageBox pb in ppackage)
        {
            if (pb.boxState == -1)
            {
                continue;
            }
            open.Add(pb);
            if (pb.boxState == 1)
            {
                itemObject io = player.getPlayer_ItemInfo().GetItemObjectByPropID(pb.propID);
                if (io != null)
                {
                    items.Add(io);
                }
            }
        }
        items.Sort(delegate(itemObject a, itemObject b)
        {
            if (a.type != b.type)
            {
                return a.type.CompareTo(b.type);
            }
            if (a.Rank != b.Rank)
            {
                return b.Rank.CompareTo(a.Rank);
            }
            return a.basicID.CompareTo(b.basicID);
        });
        for (int i = 0; i < open.Count; i++)
        {
            if (i < items.Count)
            {
                open[i].boxState = 1;
                open[i].propID = items[i].propID;
            }
            else
            {
                EmptyBox(open[i]);
            }
        }
    }

    /// <summary>
    /// Sorts a list of itemObjects in place: higher rank first, then higher level (equipment),
    /// then basic id.
    /// </summary>
    public void ExchangeSort(ArrayList list)
    {
        for (int i = 0; i < list.Count - 1; i++)
        {
            for (int j = i + 1; j < list.Count; j++)
            {
                itemObject a = list[i] as itemObject;
                itemObject b = list[j] as itemObject;
                if (a == null || b == null)
                {
                    continue;
                }
                if (SortBefore(b, a))
                {
                    list[i] = b;
                    list[j] = a;
                }
            }
        }
    }

    private static bool SortBefore(itemObject a, itemObject b)
    {
        if (a.Rank != b.Rank)
        {
            return a.Rank > b.Rank;
        }
        int alv = a.Data is Z_Equip_data ? ((Z_Equip_data)a.Data).getLevel() : 0;
        int blv = b.Data is Z_Equip_data ? ((Z_Equip_data)b.Data).getLevel() : 0;
        if (alv != blv)
        {
            return alv > blv;
        }
        return a.basicID < b.basicID;
    }

    #endregion

    #region 查询

    private List<itemObject> GetPackageItems(Z_Player_Manager player)
    {
        List<itemObject> result = new List<itemObject>();
        Player_ItemInfo itemInfo = player.getPlayer_ItemInfo();
        foreach (PackageBox pb in ppackage)
        {
            if (pb.boxState == 1)
            {
                itemObject io = itemInfo.GetItemObjectByPropID(pb.propID);
                if (io != null)
                {
                    result.Add(io);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// The bag's items of one category, in box order. goodsType: -1 all, 1 equipment, 2
    /// materials (props with a stuff type), 5 other props, 3 souls. types[0] narrows further, -1
    /// meaning any: the part of equipment, the stuff type of materials, the prop type of props,
    /// the kind of souls.
    /// </summary>
    public ArrayList GetPartOfGoodsList(int goodsType, Z_Player_Manager player, int[] types)
    {
        int sub = (types != null && types.Length > 0) ? types[0] : -1;
        ArrayList result = new ArrayList();
        foreach (itemObject io in GetPackageItems(player))
        {
            if (goodsType == -1)
            {
                result.Add(io);
            }
            else if (goodsType == 1)
            {
                Z_Equip_data data = io.Data as Z_Equip_data;
                if (io.type == 1 && (sub == -1 || (data != null && data.getPart() == sub)))
                {
                    result.Add(io);
                }
            }
            else if (goodsType == 2 || goodsType == 5)
            {
                Z_Item_data data = io.Data as Z_Item_data;
                if (io.type != 2 || data == null)
                {
                    continue;
                }
                bool isStuff = data.getStuff_type() > 0;
                if (goodsType == 2 && isStuff && (sub == -1 || data.getStuff_type() == sub))
                {
                    result.Add(io);
                }
                else if (goodsType == 5 && !isStuff && (sub == -1 || data.getProp_type() == sub))
                {
                    result.Add(io);
                }
            }
            else if (goodsType == 3)
            {
                hunshuxing_Data data = io.Data as hunshuxing_Data;
                if (io.type == 3 && (sub == -1 || (data != null && data.getKind() == sub)))
                {
                    result.Add(io);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// The bag's equipment and props (no souls), in box order.
    /// </summary>
    public ArrayList GetEquipAndItem(Z_Player_Manager player)
    {
        ArrayList result = new ArrayList();
        foreach (itemObject io in GetPackageItems(player))
        {
            if (io.type == 1 || io.type == 2)
            {
                result.Add(io);
            }
        }
        return result;
    }

    /// <summary>
    /// One entry per empty box.
    /// </summary>
    public ArrayList GetEmptyPackageOfGoodsList(Z_Player_Manager player)
    {
        ArrayList result = new ArrayList();
        foreach (PackageBox pb in ppackage)
        {
            if (pb.boxState == 0)
            {
                result.Add(pb);
            }
        }
        return result;
    }

    /// <summary>
    /// The bag's forge materials (props whose basic id starts with 61 or 63) as filled boxes.
    /// </summary>
    public List<PackageBox> getEnchantItemList(Z_Player_Manager player)
    {
        List<PackageBox> result = new List<PackageBox>();
        foreach (itemObject io in GetPackageItems(player))
        {
            if (io.type == 2 && (io.basicID / 10000 == 61 || io.basicID / 10000 == 63))
            {
                PackageBox pb = new PackageBox();
                pb.boxState = 1;
                pb.propID = io.propID;
                result.Add(pb);
            }
        }
        return result;
    }

    /// <summary>
    /// The bag's props whose effect (first number of the effect string) is effectID.
    /// </summary>
    public ArrayList getItemByEffectID(int effectID, Z_Player_Manager player)
    {
        ArrayList result = new ArrayList();
        foreach (itemObject io in GetPackageItems(player))
        {
            Z_Item_data data = io.Data as Z_Item_data;
            if (io.type != 2 || data == null || string.IsNullOrEmpty(data.getEffect()))
            {
                continue;
            }
            int[] effect = Z_Tools.SplitStringToIntArray(data.getEffect());
            if (effect.Length > 0 && effect[0] == effectID)
            {
                result.Add(io);
            }
        }
        return result;
    }

    /// <summary>
    /// The weapon (part 0) in the bag with the highest rank, then level; null when there is none.
    /// </summary>
    public itemObject GetBestWeapon()
    {
        itemObject best = null;
        foreach (itemObject io in GetPackageItems(Z_Player_Manager.getInstants()))
        {
            Z_Equip_data data = io.Data as Z_Equip_data;
            if (io.type != 1 || data == null || data.getPart() != 0)
            {
                continue;
            }
            if (best == null || SortBefore(io, best))
            {
                best = io;
            }
        }
        return best;
    }

    /// <summary>
    /// The prop ids of the souls set into any owned equipment.
    /// </summary>
    public List<string> getPidWithSoulInEquip(Z_Player_Manager player)
    {
        List<string> result = new List<string>();
        foreach (itemObject io in player.getPlayer_ItemInfo().itemList)
        {
            Z_Equip equip = io.Item as Z_Equip;
            if (io.type != 1 || equip == null || equip.GetGroove_Soul_List() == null)
            {
                continue;
            }
            foreach (string pid in equip.GetGroove_Soul_List())
            {
                if (!string.IsNullOrEmpty(pid) && !pid.Equals("-1") && !pid.Equals("0"))
                {
                    result.Add(pid);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// How many of this basic id are in the bag.
    /// </summary>
    public int getItemNum(int basicID, Z_Player_Manager player)
    {
        int num = 0;
        foreach (itemObject io in GetPackageItems(player))
        {
            if (io.basicID == basicID)
            {
                num += io.num;
            }
        }
        return num;
    }

    /// <summary>
    /// True when the bag holds at least num of this basic id.
    /// </summary>
    public bool hasItem(int basicID, int num, Z_Player_Manager player)
    {
        return getItemNum(basicID, player) >= num;
    }

    #endregion

    #region 空间

    /// <summary>
    /// The number of empty boxes.
    /// </summary>
    public int getEmptyBoxNum()
    {
        int num = 0;
        foreach (PackageBox pb in ppackage)
        {
            if (pb.boxState == 0)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// Boxes num of this basic id would take: none for currencies, one each for equipment, and
    /// for stacking goods what the bag's stacks of the same id cannot take, in full stacks.
    /// </summary>
    private int NeedBoxNum(int basicID, int num, Z_Player_Manager player)
    {
        if (basicID <= 100 || num <= 0)
        {
            return 0;
        }
        int type = Player_ItemInfo.getItemType(basicID);
        if (type == 1)
        {
            return num;
        }
        int maxNum = 1;
        if (type == 3)
        {
            hunshuxing_Data soul = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(basicID);
            if (soul != null)
            {
                maxNum = soul.getMaxnum();
            }
        }
        else
        {
            Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(basicID);
            if (data != null)
            {
                maxNum = data.getMax_number();
            }
        }
        if (maxNum == -1)
        {
            return getItemNum(basicID, player) > 0 ? 0 : 1;
        }
        if (maxNum <= 0)
        {
            maxNum = 1;
        }
        int rest = num;
        foreach (itemObject io in GetPackageItems(player))
        {
            if (io.basicID == basicID && io.num < maxNum)
            {
                rest -= maxNum - io.num;
            }
        }
        if (rest <= 0)
        {
            return 0;
        }
        return (rest + maxNum - 1) / maxNum;
    }

    /// <summary>
    /// True when num of this basic id fits into the bag.
    /// </summary>
    public bool hasEnoughSpace(int basicID, int num, Z_Player_Manager player)
    {
        return NeedBoxNum(basicID, num, player) <= getEmptyBoxNum();
    }

    /// <summary>
    /// True when all the itemObjects of the list fit into the bag together.
    /// </summary>
    public bool hasEnoughSpace(ArrayList goods, Z_Player_Manager player)
    {
        int need = 0;
        foreach (object o in goods)
        {
            itemObject io = o as itemObject;
            if (io != null)
            {
                need += NeedBoxNum(io.basicID, io.num, player);
            }
        }
        return need <= getEmptyBoxNum();
    }

    #endregion

    #region 解锁

    /// <summary>
    /// Opens the first locked box.
    /// </summary>
    public void unLockPackage()
    {
        foreach (PackageBox pb in ppackage)
        {
            if (pb.boxState == -1)
            {
                EmptyBox(pb);
                return;
            }
        }
    }

    /// <summary>
    /// Boxes not locked (filled or empty).
    /// </summary>
    public int getUnlockPackageCount()
    {
        return ppackage.Count - getlockedPackageCount();
    }

    /// <summary>
    /// Boxes still locked.
    /// </summary>
    public int getlockedPackageCount()
    {
        int num = 0;
        foreach (PackageBox pb in ppackage)
        {
            if (pb.boxState == -1)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// VIP boxes still locked, whatever the VIP level.
    /// </summary>
    private int getVipBoxLockedCount()
    {
        int left = ClientConst.getInstants().getVipPackageLockNum() - vip_unlocked_packageCount;
        if (left < 0)
        {
            left = 0;
        }
        return Math.Min(left, getlockedPackageCount());
    }

    /// <summary>
    /// Locked boxes that open by waiting or with diamonds (the locked boxes before the VIP ones).
    /// </summary>
    public int getNoViplockedPackageCount()
    {
        return getlockedPackageCount() - getVipBoxLockedCount();
    }

    /// <summary>
    /// Locked VIP boxes the player's VIP level already allows to open.
    /// </summary>
    public int getVipUnlockedPackageCount(Z_Player_Manager player)
    {
        int allowed = Math.Min(player.GetVIPManager().GetVipNum(), ClientConst.getInstants().getVipPackageLockNum());
        int num = allowed - vip_unlocked_packageCount;
        if (num < 0)
        {
            num = 0;
        }
        return Math.Min(num, getVipBoxLockedCount());
    }

    /// <summary>
    /// Locked VIP boxes that need a higher VIP level.
    /// </summary>
    public int getVipLockedPackageCout(Z_Player_Manager player)
    {
        return getVipBoxLockedCount() - getVipUnlockedPackageCount(player);
    }

    /// <summary>
    /// Seconds the next time unlock needs in all; 0 when no more boxes open by waiting.
    /// </summary>
    public float getCurrentTimeUnlockedPackageNeeTime()
    {
        if (time_unlocked_packageCount >= 0 && time_unlocked_packageCount < time_unlock_need_times.Count)
        {
            return time_unlock_need_times[time_unlocked_packageCount];
        }
        return 0;
    }

    /// <summary>
    /// Seconds left until the next box opens by waiting; 0 when it may open now or no box opens by
    /// waiting.
    /// </summary>
    public float getPackageUnLockedTimeLeft(Z_Player_Manager player)
    {
        if (getNoViplockedPackageCount() <= 0)
        {
            return 0;
        }
        float waited = m_last_unlocked_time + (Time.realtimeSinceStartup - m_last_unlocked_set_at);
        float left = getCurrentTimeUnlockedPackageNeeTime() - waited;
        return left > 0 ? left : 0;
    }

    #endregion
}

using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

/// <summary>
/// Every item the player owns, worn or in the bag: one itemObject per prop id. The bag boxes
/// (Player_PackageInfo) only hold prop ids that point into this list.
/// </summary>
public class Player_ItemInfo
{
    /// <summary>
    /// The owned items; each element is an itemObject.
    /// </summary>
    public ArrayList itemList = new ArrayList();

    public Player_ItemInfo()
    {
    }

    /// <summary>
    /// Reads an item count at index, then that many items, each one nested array read by
    /// itemObject.GetData; the list is replaced. Returns the index after the last item, so a
    /// caller can read on from the same array.
    /// </summary>
    public int GetData(ISFSArray sfsa, int index)
    {
        itemList.Clear();
        int count = sfsa.GetInt(index++);
        for (int i = 0; i < count; i++)
        {
            itemObject io = new itemObject();
            index = io.GetData(sfsa, index);
            itemList.Add(io);
        }
        return index;
    }

    /// <summary>
    /// The item with this prop id, or null.
    /// </summary>
    public itemObject GetItemObjectByPropID(string propID)
    {
        if (string.IsNullOrEmpty(propID))
        {
            return null;
        }
        foreach (itemObject io in itemList)
        {
            if (io.propID.Equals(propID))
            {
                return io;
            }
        }
        return null;
    }

    /// <summary>
    /// The first item with this basic id, or null.
    /// </summary>
    public itemObject GetItemObjectByBasicID(int basicID)
    {
        foreach (itemObject io in itemList)
        {
            if (io.basicID == basicID)
            {
                return io;
            }
        }
        return null;
    }

    /// <summary>
    /// Every item with this basic id, in list order; empty when there is none.
    /// </summary>
    public List<itemObject> GetItemObjectsByBasicID(int basicID)
    {
        List<itemObject> result = new List<itemObject>();
        foreach (itemObject io in itemList)
        {
            if (io.basicID == basicID)
            {
                result.Add(io);
            }
        }
        return result;
    }

    /// <summary>
    /// The count of this basic id over all its stacks.
    /// </summary>
    public int GetNumByBasicID(int basicID)
    {
        int num = 0;
        foreach (itemObject io in itemList)
        {
            if (io.basicID == basicID)
            {
                num += io.num;
            }
        }
        return num;
    }

    /// <summary>
    /// The count held by the item with this prop id; 0 when there is none.
    /// </summary>
    public int GetNumByPropid(string propID)
    {
        itemObject io = GetItemObjectByPropID(propID);
        if (io == null)
        {
            return 0;
        }
        return io.num;
    }

    /// <summary>
    /// The item kind of a basic id by its range, as the callers' own checks read it (basic_id /
    /// 100000): 1xxxxx is equipment (1), 3xxxxx a soul (3), the other item ids props (2); the
    /// currency ids below 100000 (gold 1, bound gold 2, exp 3) are none of these (0).
    /// </summary>
    public static int getItemType(int basic_id)
    {
        int range = basic_id / Z_Constant.BASE_TYPE_EQUIP;
        if (range == 0 || range == Z_Constant.ITEM_GOODS_EQUIP || range == Z_Constant.ITEM_GOODS_SOUR)
        {
            return range;
        }
        return 2;
    }
}

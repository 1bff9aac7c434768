/*
 * Holds one cell of a grid, with its open state and an optional item, read from and written to an
 * SFSArray by a running index.
 */
using Sfs2X.Entities.Data;
using UnityEngine;
public class Z_TanBao_OneCube//一个格子的信息
{
    public int index;//格子中序标
    public int state;//是否被打开
    public int isHaveItem;//格子中有物品吗
    public itemObject item_obj;//格子中的物品
    public Z_TanBao_OneCube(int index)
    {
        state = Const.Cube_State_No_Open;
        item_obj = null;
    }
    /// <summary>
    /// Reads three ints, then the item's own fields only when the cell is opened and has an item;
    /// saveData mirrors this rule, so both sides stay aligned.
    /// </summary>
    public int getData(ISFSArray sfsa,int inde)
    {
        index = sfsa.GetInt(inde++);
        state = sfsa.GetInt(inde++);
        isHaveItem = sfsa.GetInt(inde++);
        if (state == Const.Cube_State_Openned && isHaveItem > 0)
        {
            item_obj = new itemObject();
            inde = item_obj.GetData(sfsa, inde);
        }
        return inde;
    }
    public void saveData(ISFSArray sfsa)
    {
        sfsa.AddInt(index);
        sfsa.AddInt(state);
        sfsa.AddInt(isHaveItem);
        if (state == Const.Cube_State_Openned && item_obj != null)
        {
            item_obj.saveData(sfsa);
        }
    }
}

/*
 * Plain holder for box item data: a name, an item list, an item-count object and several numeric
 * totals, all reset together by Clear.
 */
using UnityEngine;
using System.Collections;

using Sfs2X.Entities.Data;

/// <summary>
/// 宝盒物品信息记录
/// </summary>
public class Z_BaoHeItemInfo
{
    public bool isHave;
    public string baohe_name;
    public ArrayList io_list;
    public ISFSObject itemNum;
    public int gold_num;
    public int bond_num;
    public int diamond;
    //人物经验
    public int exp_num;
    //技能点
    public int jineng_num;
    //buff显示
    public int buff_id;
    public Z_BaoHeItemInfo()
    {
    }

    public void Clear()
    {
        isHave = false;
        baohe_name = string.Empty;
        // Clear assigns a fresh ArrayList and SFSObject rather than emptying the old ones, so
        // earlier references keep their contents; before the first Clear these fields are null.
        io_list = new ArrayList();
        itemNum = new SFSObject();
        gold_num = 0;
        bond_num = 0;
        diamond = 0;
        exp_num = 0;
        jineng_num = 0;
        buff_id = 0;
    }

}

/*
 * Keeps the arena rank table as Arena_Data rows and answers lookups by point total or by level.
 * getData rebuilds the list from a server array and every other method scans that list, so before
 * getData runs the lookups return their fallbacks. The point lookups take the last row in list
 * order whose condition the points meet.
 */
using System.Collections;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using UnityEngine;

public class Arena_Data_Control
{
    //数据
    public ArrayList Arena_Data_List = new ArrayList();

    public Arena_Data_Control() { }

    /// <summary>
    /// Created lazily by getInstance; because the field is public, other code can also set it
    /// directly.
    /// </summary>
    public static Arena_Data_Control instance = null;

    public static Arena_Data_Control getInstance()
    {
        if (instance == null)
        {
            instance = new Arena_Data_Control();
        }
        return instance;
    }

    //数据读取
    public int getData(ISFSArray sfsa, int index)
    {
        // The first slot is the row count, followed by sixteen slots per row; the list is replaced
        // with a new ArrayList rather than cleared.
        int length = sfsa.GetInt(index++);
        Arena_Data_List = new ArrayList();
        for (int i = 0; i < length; i++)
        {
            Arena_Data data = new Arena_Data();
            index = data.getData(sfsa, index);
            Arena_Data_List.Add(data);
        }
        return index;
    }
    /// <summary>
    /// 获取小类别 1-5
    /// </summary>
    public int getShowLv(int point)
    {
        int lv = this.getLv(point);
        // Maps the level to a position 1 to 5 within its group of five: level 7 gives 2, and level
        // 10 gives 0, which becomes 5.
        int show = lv % 5;
        if (show == 0) {
            show = 5;
        }
        return show;
    }

    /// <summary>
    /// 获取等级 1-30
    /// </summary>
    public int getLv(int point)
    {
        // Starts at 1, so points below every condition, or an empty list, give level 1. With
        // conditions 0, 100 and 250 for levels 1, 2 and 3, a total of 180 gives 2.
        int currentlikevalue = 1;
        for (int i = 0; i < Arena_Data_List.Count; i++)
        {
            Arena_Data ld = (Arena_Data)Arena_Data_List[i];
            if (point >= ld.getCondition())
            {
                currentlikevalue = ld.getLevel();
            }
        }
        return currentlikevalue;
    }
    /// <summary>
    /// 根据积分获取竞技场等级数据
    /// </summary>
    public Arena_Data getArenadataByPoint(int point)
    {
        Arena_Data currentlikevalue=null;
        for (int i = 0; i < Arena_Data_List.Count; i++)
        {
            Arena_Data ld = (Arena_Data)Arena_Data_List[i];
            if (point >= ld.getCondition())
            {
                currentlikevalue = ld;
            }
        }
        return currentlikevalue;
    }
    /// <summary>
    /// Returns the last row with exactly that level, or null when none has it.
    /// </summary>
    public Arena_Data getArenadataByLv(int lv)
    {
        Arena_Data currentlikevalue = null;
        for (int i = 0; i < Arena_Data_List.Count; i++)
        {
            Arena_Data ld = (Arena_Data)Arena_Data_List[i];
            if (lv == ld.getLevel())
            {
                currentlikevalue = ld;
            }
        }
        return currentlikevalue;
    }
    /// <summary>
    /// 根据积分获取称号名称
    /// </summary>
    public string getChenghao(int point)
    {
        Arena_Data currentlikevalue=getArenadataByPoint(point);
        if (currentlikevalue != null) {
            return currentlikevalue.getName();
        }
        return "wu";
    }

    public int GetNextPoint(int point)
    {
        int lv = getLv(point);
        Arena_Data tempdata = getArenadataByLv(lv + 1);
        if (tempdata != null) {
            return tempdata.getCondition();
        }
        // Returned when no row has level lv + 1, for example when lv is the highest level in the
        // table.
        return 99999;
    }

    public float GetScoral(int point)
    {
        Arena_Data tempdata = getArenadataByPoint(point);
        if (tempdata != null)
        {
            int next = GetNextPoint(point);
            // Gives progress from the reached row's condition toward the next level's condition.
            // With conditions 100 and 250, a total of 180 gives 80 / 150, about 0.53.
            return (point - tempdata.getCondition()) * 1.0f / (next - tempdata.getCondition()) * 1.0f;
        }
        return 0;
    }

    public int GetChengHao_lv(int point)
    {
        int lv = getLv(point);
        // Groups levels in fives: 1 to 5 give 1, 6 to 10 give 2, and so on up to 26 and above,
        // which give 6. Level 12 gives 3.
        if (lv < 6)
        {
            lv = 1;
        }
        else if(lv < 11){
            lv = 2;
        }else if (lv < 16)
        {
            lv = 3;
        }
        else if (lv < 21)
        {
            lv = 4;
        }
        else if (lv < 26)
        {
            lv = 5;
        }
        else
        {
            lv = 6;
        }
        return lv;
    }
}

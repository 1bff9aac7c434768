/*
 * Holds one player's daily task state: arena challenge fields, the profession used by the
 * reputation shop, the activity level, an award-claimed flag, a day-counted finish marker and at
 * most one ring task. getData reads these from one nested SFS array in a fixed order, and saveData
 * appends them in that same order, so the two methods must change together.
 */
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Logging;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Core;

/// <summary>
/// 存储每日任务数据的类
/// </summary>
public class EveryDayTask
{
    //挑战玩家任务
    private int arenaTaskType;
    //花费挑战点
    private int arenaPoint = 0;

    //客户端使用的活跃度
    private int actlevel;
    //已完成的挑战玩家次数
    private int hasArenaTaskCompleteTimes;
    //是否拾取了活跃度奖励
    private bool isGetArenaTaskAward;
    //记录上次到达控制点，以天记录
    private int dailyFinishTime;
    //这个数据只对声望商店有用，声谁谁返回0
    private int profession = -1;
    /// <summary>
    /// 环任务列表
    /// </summary>
    public List<HuanTask> huanTaskList = new List<HuanTask>();

    //=============================get&set============================================
    //挑战玩家任务类型
    public int getArenaTaskType()
    {
        return arenaTaskType;
    }
    public void setArenaTaskType(int arenaTaskType)
    {
        this.arenaTaskType = arenaTaskType;
    }
    //声望商店职业
    public int getProfession()
    {
        return profession;
    }

    public void setProfession(int profession)
    {
        this.profession = profession;
    }
    //挑战点
    public int getArenaPoint()
    {
        return arenaPoint;
    }
    public void setArenaPoint(int arenaPoint)
    {
        this.arenaPoint = arenaPoint;
    }
    //活跃度
    public int getActlevel()
    {
        return actlevel;
    }
    public void setActlevel(int actlevel)
    {
        this.actlevel = actlevel;
    }
    //已完成的挑战玩家次数
    public int getHasArenaTaskCompleteTimes()
    {
        return hasArenaTaskCompleteTimes;
    }
    public void setHasArenaTaskCompleteTimes(int hasArenaTaskCompleteTimes)
    {
        this.hasArenaTaskCompleteTimes = hasArenaTaskCompleteTimes;
    }
    //是否拾取了活跃度奖励
    public bool GetisGetArenaTaskAward()
    {
        return isGetArenaTaskAward;
    }
    public void setGetArenaTaskAward(bool isGetArenaTaskAward)
    {
        this.isGetArenaTaskAward = isGetArenaTaskAward;
    }
    //上次到达任务节点日期
    public int getDailyFinishTime()
    {
        return dailyFinishTime;
    }
    public void setDailyFinishTime(int dailyFinishTime)
    {
        this.dailyFinishTime = dailyFinishTime;
    }
    //===============================================================================
    public int getData(ISFSArray sfa1, int index1)
    {
        // Reads the nested array at index1 and advances index1 past it, so the caller's index
        // moves by exactly one element however many fields this record holds.
        ISFSArray sfa = sfa1.GetSFSArray(index1++);
        int index = 0;
        setArenaTaskType(sfa.GetInt(index++));
        setProfession(sfa.GetInt(index++));
        setArenaPoint(sfa.GetInt(index++));
        setActlevel(sfa.GetInt(index++));
        setHasArenaTaskCompleteTimes(sfa.GetInt(index++));
        setGetArenaTaskAward(sfa.GetBool(index++));

        // A nonzero flag means one ring task record follows as its own nested array; zero means
        // the finish day comes next.
        int hasHuanTask = sfa.GetInt(index++);
        // Cleared first so a repeated getData replaces the ring task rather than appending a
        // second one.
        huanTaskList.Clear();
        if (hasHuanTask != 0)
        {
            ISFSArray tempSfsa = sfa.GetSFSArray(index++);
            HuanTask huanTask = new HuanTask();
            // The ring task is read from index 0 of its own array, so its returned index is not
            // needed here.
            huanTask.getData(tempSfsa, 0);
            huanTaskList.Add(huanTask);
        }

        // Its position depends on the flag: with flag 0 the finish day sits at index 7, with flag
        // 1 at index 8, after the nested ring task.
        setDailyFinishTime(sfa.GetInt(index++));
        return index1;
    }

    /// <summary>
    /// 保存数据
    /// </summary>
    /// <returns>The data.</returns>
    /// <param name="sfsa">Sfsa.</param>
    public void saveData(ISFSArray sfsa)
    {
        sfsa.AddInt(arenaTaskType);
        sfsa.AddInt(profession);
        sfsa.AddInt(arenaPoint);
        sfsa.AddInt(actlevel);
        sfsa.AddInt(hasArenaTaskCompleteTimes);
        sfsa.AddBool(isGetArenaTaskAward);
        // Writes the presence flag getData expects: 0 for an empty list, otherwise 1 followed by
        // the first ring task only; any further entries are not written.
        if (huanTaskList.Count == 0)
            sfsa.AddInt(0);
        else
        {
            sfsa.AddInt(1);
            huanTaskList[0].saveData(sfsa);
        }
        sfsa.AddInt(getDailyFinishTime());
    }
}

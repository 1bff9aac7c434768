/*
 * Holds the state of one ring task: its type, round, completions, award flag, current task ID,
 * progress, star level and lottery count. getData reads these eight values from an SFS array in a
 * fixed order and then builds two Z_Task objects, one for the current task and one for the ID
 * whose last digit is the star level, restoring saved progress and setting the task state.
 * saveData appends the same eight values in the same order, so the two methods must change
 * together.
 */
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Logging;
using Sfs2X.Requests;

/// <summary>
/// 环任务数据
/// </summary>
public class HuanTask
{
    //环类型（1.主城环任务，2.声望，3.江湖，4.境界）
    private int huanType;
    //当前有多少轮
    private int currentLun;
    //上一轮完成了几次
    private int currentLunCompleteTimes;
    //当轮是否可以领取奖励
    private bool currentLunIsCanGetAward;
    //环任务当前任务
    private int currentLunCurrentHuanTask;
    //环任务当前任务进度
    private int currentLunCurrentHuanTaskJinDu;
    //环任务当条展示任务星级
    private int currentLunCurrentHuanTaskXingJi;
    //可用抽奖次数
    private int currentLunChouJiangCiShu;
    //环任务
    private Z_Task m_task;

    /// <summary>
    /// Task built in getData from the star-level ID; null when there is no current task or the
    /// current task's data lookup fails.
    /// </summary>
    public Z_Task m_jianglitaskdata;

    /// <summary>
    /// Static, so one value is shared by every HuanTask instance.
    /// </summary>
    public static int currentlunalltimes = 10;
    //=============================get&set============================================
    //环类型
    public int getHuanType()
    {
        return huanType;
    }
    public void setHuanType(int huanType)
    {
        this.huanType = huanType;
    }
    //当前有多少轮
    public int getCurrentLun()
    {
        return currentLun;
    }
    public void setCurrentLun(int currentLun)
    {
        this.currentLun = currentLun;
    }
    /// <summary>
    /// Adds to the round count with no bounds check; a negative argument lowers it.
    /// </summary>
    public void addCurrentLun(int addLun)
    {
        this.currentLun += addLun;
    }
    //上一轮完成了几次
    public int getCurrentLunCompleteTimes()
    {
        return currentLunCompleteTimes;
    }
    public void setCurrentLunCompleteTimes(int currentLunCompleteTimes)
    {
        this.currentLunCompleteTimes = currentLunCompleteTimes;
    }
    public void addCurrentLunCompleteTimes(int addCompleteTimes)
    {
        this.currentLunCompleteTimes += addCompleteTimes;
    }
    //当轮是否可以领取奖励
    public bool getCurrentLunIsCanGetAward()
    {
        return currentLunIsCanGetAward;
    }
    public void setCurrentLunIsCanGetAward(bool currentLunIsCanGetAward)
    {
        this.currentLunIsCanGetAward = currentLunIsCanGetAward;
    }
    //环任务当前任务
    public int getCurrentLunCurrentHuanTask()
    {
        return currentLunCurrentHuanTask;
    }
    public void setCurrentLunCurrentHuanTask(int currentLunCurrentHuanTask)
    {
        this.currentLunCurrentHuanTask = currentLunCurrentHuanTask;
        // Besides storing the ID, fetches a task object through Z_Scene_AtHome_Manager; getData
        // calls this setter and then replaces m_task with a task it builds itself.
        this.m_task = Z_Scene_AtHome_Manager.getInstants().GetTaskById(currentLunCurrentHuanTask);
    }

    public Z_Task gettask()

    {
        return m_task;
    }


    //环任务当前任务进度
    public int getCurrentLunCurrentHuanTaskJinDu()
    {
        return currentLunCurrentHuanTaskJinDu;
    }
    public void setCurrentLunCurrentHuanTaskJinDu(int currentLunCurrentHuanTaskJinDu)
    {
        this.currentLunCurrentHuanTaskJinDu = currentLunCurrentHuanTaskJinDu;
    }
    //环任务当前任务星级发生变化
    public int getcurrentLunCurrentHuanTaskXingJi()
    {
        return currentLunCurrentHuanTaskXingJi;
    }
    public void setcurrentLunCurrentHuanTaskXingJi(int currentLunCurrentHuanTaskXingJi)
    {
        this.currentLunCurrentHuanTaskXingJi = currentLunCurrentHuanTaskXingJi;
    }

    //可用抽奖次数
    public int getcurrentLunChouJiangCiShu()
    {
        return currentLunChouJiangCiShu;

    }
    public void setcurrentLunChouJiangCiShu(int currentLunChouJiangCiShu)
    {
        this.currentLunChouJiangCiShu = currentLunChouJiangCiShu;
    }

    //============================具体数据操作方法方法区=====================

    //环任务当前进度
    public void addCurrentLunCurrentHuanTaskJinDu(int addCurrentHuanTaskJinDu, int sum)
    {
        // Progress is capped at sum but not floored: progress 8 plus 5 against a sum of 10 leaves
        // 10, while a negative add can take it below zero.
        this.currentLunCurrentHuanTaskJinDu += addCurrentHuanTaskJinDu;
        if (this.currentLunCurrentHuanTaskJinDu > sum)
            this.currentLunCurrentHuanTaskJinDu = sum;
    }

    //===============================================================================
    public int getData(ISFSArray sfa, int index)
    {
        setHuanType(sfa.GetInt(index++));
        setCurrentLun(sfa.GetInt(index++));
        setCurrentLunCompleteTimes(sfa.GetInt(index++));
        setCurrentLunIsCanGetAward(sfa.GetBool(index++));
        setCurrentLunCurrentHuanTask(sfa.GetInt(index++));
        setCurrentLunCurrentHuanTaskJinDu(sfa.GetInt(index++));
        setcurrentLunCurrentHuanTaskXingJi(sfa.GetInt(index++));
        setcurrentLunChouJiangCiShu(sfa.GetInt(index++));

        // An ID of 0 marks the round's task as done, so neither task object is kept.
        if (this.currentLunCurrentHuanTask == 0)//已经做完的任务
        {
            m_task = null;
            m_jianglitaskdata = null;

        }
        else
        {
            //初始化任务
            m_task = new Z_Task();
            m_jianglitaskdata = new Z_Task();
            // Integer division drops the last decimal digit, which the star level replaces: ID
            // 12345 with star level 3 gives 12340 + 3 = 12343.
            int currentTaskid = (this.currentLunCurrentHuanTask / 10 * 10) + this.getcurrentLunCurrentHuanTaskXingJi();
            m_task.task_data = Z_Task_Control.getInstants().getTaskData(0, this.currentLunCurrentHuanTask);

            m_jianglitaskdata.task_data = Z_Task_Control.getInstants().getTaskData(0, currentTaskid);
            // Only the current task's data is checked; when it is found, both tasks are
            // initialised.
            if (m_task.task_data != null)
            {
                m_task.init();
                m_jianglitaskdata.init();
                if (this.m_task != null)
                {

                    // Progress goes into the first condition only, so init must leave at least one
                    // condition in the list.
                    Z_Task_Conditions cond = m_task.m_TaskConditionsList[0];
                    // Progress is restored before the check, so a task whose saved progress
                    // already meets its condition loads as Prefinish and any other result loads as
                    // Going.
                    cond.SetCurentValue(this.currentLunCurrentHuanTaskJinDu);
                    //检查任务是否可以完成
                    if (cond.detectedCond() == 1)
                    {
                        this.m_task.m_TaskState = (int)TaskStateType.Prefinish;
                    }
                    else
                    {
                        this.m_task.m_TaskState = (int)TaskStateType.Going;
                    }
                }

            }
            else
            {
                this.m_task = null;
                m_jianglitaskdata = null;
                // On a failed lookup both tasks are dropped and an error is logged, but the index
                // has already moved past all eight fields, so the caller keeps reading normally.
                Z_Tools.DebugLogError("taskdata " + this.currentLunCurrentHuanTask + " error!!! task_data = null");
            }


        }



        // Returns the index just past the eight values read, that is, the start plus 8.
        return index;
    }

    /// <summary>
    /// 保存数据
    /// </summary>
    /// <returns>The data.</returns>
    /// <param name="sfsa">Sfsa.</param>
    public void saveData(ISFSArray sfsa)
    {
        sfsa.AddInt(huanType);
        sfsa.AddInt(currentLun);
        sfsa.AddInt(currentLunCompleteTimes);
        sfsa.AddBool(currentLunIsCanGetAward);
        sfsa.AddInt(currentLunCurrentHuanTask);
        sfsa.AddInt(currentLunCurrentHuanTaskJinDu);
        sfsa.AddInt(currentLunCurrentHuanTaskXingJi);
        sfsa.AddInt(currentLunChouJiangCiShu);
    }




}

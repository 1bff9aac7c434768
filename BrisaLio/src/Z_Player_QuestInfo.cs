/*
 * Keeps the client's quest state for one player: held tasks split by numeric type into six lists,
 * a finished list, Weijie lists of scene tasks the player has not taken yet, the display-ordered
 * Show_Zhi_Task, and HuanTask entries inside everyDayTask. GetData and the other parsers fill
 * these from an SFS array by moving one shared index cursor forward. Accepting, giving up and
 * finishing move tasks between lists, while game events come in through updataWorldEvent, which
 * advances progress and can auto-accept tasks waiting in Guide state. After a change,
 * RefreshWeijieRW, refreshshowzhi, RefreshNpcTask and Const.HALL_LEFT_RW_UPDATE bring the task
 * board, NPCs and hall panel up to date. Many methods reach this object through the
 * Z_Player_Manager singleton, and the current HuanTask task joins the scans only when CheckHuan
 * passes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Sfs2X.Entities.Data;

/// <summary>
/// A task's numeric type decides which list holds it: 1 Main_Task, 2 Feeder_Task, 3 No_Task, 4
/// Chinkon_Task, 5 World_Task, 6 Limit_Task. PlayerAddTask, removeTask and RefreshWeijieRW all
/// depend on this mapping, so a new type must be added to each of them.
/// </summary>
public class Z_Player_QuestInfo
{
    public int Current_Finis_Daily_Count;
    /// <summary>
    /// Set from the leading long of the GetData payload, and overwritten on every GetData call.
    /// </summary>
    public long current_Daily_Quest_refreshtime;
	/// <summary>
	/// Set from the optional trailing int of the GetData payload; when that int is absent the
	/// previous value stays.
	/// </summary>
	private int refreshTime;

    public ArrayList Main_Task = new ArrayList();//主线
    public ArrayList Feeder_Task = new ArrayList();//支线
    /// <summary>
    /// RefreshTask replaces this list wholesale from task IDs, and PlayerAddTask never adds type 3
    /// tasks to it, so its members come only from GetData and RefreshTask.
    /// </summary>
    public ArrayList No_Task = new ArrayList();//暂无可接的npc任务
    public ArrayList Chinkon_Task = new ArrayList();//恶魔
    public ArrayList World_Task = new ArrayList();//世界
    public ArrayList Limit_Task = new ArrayList();//限时

    /// <summary>
    /// RefreshWeijieRW clears and rebuilds the three Weijie lists together from the scene task
    /// list; they hold only tasks the player does not hold.
    /// </summary>
    public ArrayList Weijie_Task = new ArrayList();//(主线,支线,日常,周常)剩余的，用于-任务板显示
    public ArrayList Weijie_MainTask = new ArrayList();//主线
    public ArrayList Weijie_WorldTask = new ArrayList();//世界
    /// <summary>
    /// Grows through PlayerFinishTask and PlayerAddFinishTask and is replaced by GetData;
    /// IsTaskFinishByID, GetTaskStateByID and GetNextMainTask read it.
    /// </summary>
    public ArrayList Finish_Task = new ArrayList();//完成
    /// <summary>
    /// Rebuilt only by refreshshowzhi, in display priority order.
    /// </summary>
    public ArrayList Show_Zhi_Task = new ArrayList();//任务进度显示，优先显示

    /// <summary>
    /// Used by GetCurrentHuanLun, which subtracts the last HuanTask's getCurrentLun value from it.
    /// </summary>
    public const int MAX_LUN = 2;
    /// <summary>
    /// Holds EveryDayTask entries; every reader uses only element 0, whose huanTaskList is what
    /// GetHuanlist returns.
    /// </summary>
    public ArrayList everyDayTask = new ArrayList();


    public Z_Player_QuestInfo()
    {
    }

	public int getRefreshTime(){
		return refreshTime;
	}
	
	public void setRefreshTime(int refreshTime){
		this.refreshTime = refreshTime;
	}

    public EveryDayTask getEveryDayTask()
    {
        // Callers must ensure everyDayTask is not empty: the ArrayList indexer throws
        // ArgumentOutOfRangeException on an empty list, and the as-cast yields null if element 0
        // is not an EveryDayTask.
        return everyDayTask[0] as EveryDayTask;
    }

    //清空玩家任务信息
    public void clearAll()
    {
        // Clears only the main, feeder, finished and Chinkon lists; No_Task, World_Task,
        // Limit_Task, the Weijie lists and everyDayTask keep their contents.
        Main_Task.Clear();
        Feeder_Task.Clear();
        Finish_Task.Clear();
        Chinkon_Task.Clear();
    }


    //获取任务数据,根据任务类型获取
    public int GetData(ISFSArray sfsa, int index)
    {
        // Parses the quest block that starts at index and returns the index just past it, so the
        // caller can keep reading the same array. The layout is one long, then seven groups each
        // made of an int count and that many records (main, feeder, npc, Chinkon, world, limited,
        // finished), then a count of EveryDayTask records, then an optional int. Each record
        // parser takes and returns the cursor, so Z_Task and EveryDayTask decide how long a record
        // is.
        current_Daily_Quest_refreshtime = sfsa.GetLong(index++);
        int MainFeedDaily = 0;
        //主线
        MainFeedDaily = sfsa.GetInt(index++);
        Main_Task.Clear();
        // Example: a count of 2 read at index 1 moves the cursor to 2, and each Z_Task.GetData
        // call then moves it past one record. A count of 0 only clears the list.
        for (int task_cout = 0; task_cout < MainFeedDaily; task_cout++)
        {
            Z_Task new_task = new Z_Task();
            index = new_task.GetData(sfsa, index);
            Main_Task.Add(new_task);
        }
        //支线

        MainFeedDaily = sfsa.GetInt(index++);
        Feeder_Task.Clear();
        for (int task_cout = 0; task_cout < MainFeedDaily; task_cout++)
        {
            Z_Task new_task = new Z_Task();
            index = new_task.GetData(sfsa, index);
            Feeder_Task.Add(new_task);
        }
        //npc
        MainFeedDaily = sfsa.GetInt(index++);
        No_Task.Clear();
        for (int task_cout = 0; task_cout < MainFeedDaily; task_cout++)
        {
            Z_Task new_task = new Z_Task();
            index = new_task.GetData(sfsa, index);
            No_Task.Add(new_task);
        }

        //地狱
        MainFeedDaily = sfsa.GetInt(index++);
        Chinkon_Task.Clear();
        for (int task_cout = 0; task_cout < MainFeedDaily; task_cout++)
        {
            Z_Task new_task = new Z_Task();
            index = new_task.GetData(sfsa, index);
            Chinkon_Task.Add(new_task);
        }

        //世界
        MainFeedDaily = sfsa.GetInt(index++);
        World_Task.Clear();
        for (int task_cout = 0; task_cout < MainFeedDaily; task_cout++)
        {
            Z_Task new_task = new Z_Task();
            index = new_task.GetData(sfsa, index);
            World_Task.Add(new_task);
        }

        //限时
        MainFeedDaily = sfsa.GetInt(index++);
        Limit_Task.Clear();
        for (int task_cout = 0; task_cout < MainFeedDaily; task_cout++)
        {
            Z_Task new_task = new Z_Task();
            index = new_task.GetData(sfsa, index);
            Limit_Task.Add(new_task);
        }


        //完成
        MainFeedDaily = sfsa.GetInt(index++);
        Finish_Task.Clear();
        for (int task_cout = 0; task_cout < MainFeedDaily; task_cout++)
        {
            Z_Task new_task = new Z_Task();
            // Finished records are read with GetFinishData, a different record layout from the
            // active groups, so the group order here must match the sender exactly.
            index = new_task.GetFinishData(sfsa, index);
            Finish_Task.Add(new_task);
        }

        MainFeedDaily = sfsa.GetInt(index++);
        everyDayTask.Clear();
        for (int task_cout = 0; task_cout < MainFeedDaily; task_cout++)
        {
            EveryDayTask new_task = new EveryDayTask();
            index = new_task.getData(sfsa, index);
            everyDayTask.Add(new_task);
        }
        
        
		
        // The trailing value is read only when Size() shows another element is left, so payloads
        // without it still parse.
        if(sfsa.Size() > index ){
            refreshTime = sfsa.GetInt(index++);
        }

        return index;
    }

    public int GetEverytaskData(ISFSArray sfsa, int index)
    {
        // Replaces the HuanTask list with a count-prefixed run of HuanTask records. If an
        // EveryDayTask exists, its huanTaskList is cleared and refilled in place; if not, a new
        // EveryDayTask is built, filled and appended. In both cases GetHuanlist sees the records
        // afterwards, and the return value is the index after the last record.
        if (everyDayTask.Count > 0)
        {
            EveryDayTask evert = everyDayTask[0] as EveryDayTask;
            int count = sfsa.GetInt(index++);
            evert.huanTaskList.Clear();
            for (int cout = 0; cout < count; cout++)
            {
                HuanTask hunTask = new HuanTask();
                index = hunTask.getData(sfsa, index);
                evert.huanTaskList.Add(hunTask);
            }
            return index;
        }
        else
        {
            EveryDayTask evert = new EveryDayTask();
            int count = sfsa.GetInt(index++);
            evert.huanTaskList.Clear();
            for (int cout = 0; cout < count; cout++)
            {
                HuanTask hunTask = new HuanTask();
                index = hunTask.getData(sfsa, index);
                evert.huanTaskList.Add(hunTask);
            }
            everyDayTask.Add(evert);
            return index;
        }
    }

    public int GetHuanData(ISFSArray sfsa, int index)
    {
        // Works only when exactly one EveryDayTask exists; with none or several, nothing is read
        // and index comes back unchanged.
        if (everyDayTask.Count == 1)
        {
            EveryDayTask evert = everyDayTask[0] as EveryDayTask;
            // The type is read from element 0 of sfsa, not from index. Each HuanTask whose
            // getHuanType matches then parses from the cursor, so two matches would read two
            // consecutive records.
            int type = sfsa.GetInt(0);
            for (int cout = 0; cout < evert.huanTaskList.Count; cout++)
            {
                if (evert.huanTaskList[cout].getHuanType() == type)
                {
                    index = evert.huanTaskList[cout].getData(sfsa, index);
                }
            }
        }
        return index;

    }
	
	
	
    //接受任务
    public void PlayerAddTask(Z_Task task1, params int[] args)
    {
        //增加消息提示
        AddAddmess(task1);
        // Announces the acceptance and fires the guide hooks keyed by the task ID. It then accepts
        // a fresh Z_Task that shares task_data with task1 and files it in a list by type.
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("13", task1.task_data.getID().ToString());//新手引导，属性不足跳出任务买装备
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("4", task1.task_data.getID().ToString());//新手引导，接受任务目前是杀死特定怪物任务
        Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().UpdateGuideFunctionShowEvent("3", task1.task_data.getID().ToString(), string.Empty);

        // The held object is new_task, not task1, so later GetTaskByID calls find this new
        // instance. Type 3 is the exception: task1 itself is accepted and no list gains an entry.
        // A type outside 1 to 6 is accepted but stored nowhere.
        Z_Task new_task = new Z_Task();
        new_task.task_data = task1.task_data;
        new_task.init();
        new_task.Accept();
        if (new_task.type == 1)
        {
            Main_Task.Add(new_task);
        }
        else if (new_task.type == 2)
        {
            Feeder_Task.Add(new_task);
        }
        else if (new_task.type == 3)
        {
            task1.Accept();
        }
        else if (new_task.type == 4)
        {
            Chinkon_Task.Add(new_task);
        }
        else if (new_task.type == 5)
        {
            World_Task.Add(new_task);
        }
        else if (new_task.type == 6)
        {
            Limit_Task.Add(new_task);
        }



        //客户端维护的随事件任务
        if (new_task.task_data.Process_sort01 == 1)
        {
            // Up to three progress slots get a starting value right after acceptance. Sort 1 reads
            // the package count of the item whose ID is the slot parameter and passes it through
            // updataWorldEvent with condition 1. Sort 3 hands the parameter to
            // Z_Task_Conditions.MyInitSend, and sort 16 sends the actor level with condition 16.
            // Example: sort 1 with parameter "2001" and 7 of that item in the package calls
            // updataWorldEvent(1, 2001, 7). Convert.ToInt32 requires the parameter to be numeric.
            int itemnum = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(Convert.ToInt32(new_task.task_data.Process_sort_par01), Z_Player_Manager.getInstants());
            Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(1, Convert.ToInt32(new_task.task_data.Process_sort_par01), itemnum);
        }
        else if (new_task.task_data.Process_sort01 == 3)
        {
            Z_Task_Conditions.MyInitSend(new_task.task_data.Process_sort_par01);
        }
        else if (new_task.task_data.Process_sort01 == 16)
        {
            Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(16, 0, Z_Player_Manager.getInstants().getPlayeInfo().getActorlv());
        }

        // Slots 02 and 03 follow the same three rules independently of slot 01.
        if (new_task.task_data.Process_sort02 == 1)
        {
            int itemnum = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(Convert.ToInt32(new_task.task_data.Process_sort_par02), Z_Player_Manager.getInstants());
            Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(1, Convert.ToInt32(new_task.task_data.Process_sort_par02), itemnum);
        }
        else if (new_task.task_data.Process_sort02 == 3)
        {
            Z_Task_Conditions.MyInitSend(new_task.task_data.Process_sort_par02);
        }
        else if (new_task.task_data.Process_sort02 == 16)
        {
            Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(16, 0, Z_Player_Manager.getInstants().getPlayeInfo().getActorlv());
        }

        if (new_task.task_data.Process_sort03 == 1)
        {
            int itemnum = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(Convert.ToInt32(new_task.task_data.Process_sort_par03), Z_Player_Manager.getInstants());
            Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(1, Convert.ToInt32(new_task.task_data.Process_sort_par03), itemnum);
        }
        else if (new_task.task_data.Process_sort03 == 3)
        {
            Z_Task_Conditions.MyInitSend(new_task.task_data.Process_sort_par03);
        }
        else if (new_task.task_data.Process_sort03 == 16)
        {
            Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(16, 0, Z_Player_Manager.getInstants().getPlayeInfo().getActorlv());
        }

        // The hall flag and the NPC re-sort come last, after all seeding, so the panel and NPC
        // markers see the final states.
        Const.HALL_LEFT_RW_UPDATE = true;
        RefreshNpcTask();
    }
    //放弃任务
    public void PlayerGiveUpTask(Z_Task task)
    {
        // Reset runs first. Type 3 tasks stay in No_Task after the reset, and every other type
        // leaves its list through removeTask.
        task.Reset();
        if (task.type != 3)
        {
            removeTask(task);
        }

        Const.HALL_LEFT_RW_UPDATE = true;
        RefreshNpcTask();

        string name = Z_Tools.dialog_text_get(task.task_data.getQuest_name());
        // The statistics call is wrapped so an exception there is only logged; the give-up has
        // already taken effect above.
        try
        {
            SL_DataStatistics.OnMissionFailed(name, "fangqi");
        }
        catch (Exception e)
        {
            Debug.LogError("zenrolin talk data error:" + e);
        }
    }

    //移除任务 有任务id
    public bool removeTask(Z_Task task)
    {
        // Removes by reference from the list chosen by type. ArrayList.Remove does nothing when
        // the object is absent, and this method returns true for every input, including unknown
        // types.
        if (task.type == 1)
        {
            Main_Task.Remove(task);
            return true;
        }
        if (task.type == 2)
        {
            Feeder_Task.Remove(task);
            return true;
        }
        if (task.type == 3)
        {
            No_Task.Remove(task);
            return true;
        }
        if (task.type == 4)
        {
            Chinkon_Task.Remove(task);
            return true;
        }
        if (task.type == 5)
        {
            World_Task.Remove(task);
            return true;
        }
        if (task.type == 6)
        {
            Limit_Task.Remove(task);
            return true;
        }
        return true;
    }


    //完成任务
    public bool PlayerFinishTask(Z_Task task, int type, int changetype, int cond)
    {
        // Z_Task.FinishLogic decides completion from the three arguments. When it returns false,
        // nothing here changes and false is returned.
        if (task.FinishLogic(type, changetype, cond))//完成任务							
        {
            //添加完成信息
            AddFinismess(task);

            Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuide();//新手引导，下一步弹出人物面板带装备
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("2", task.task_data.getID().ToString());//新手引导，接受任务目前是买卖任务
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("6", task.task_data.getID().ToString());//新手引导，接受任务目前是买卖任务
            Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().UpdateGuideFunctionShowEvent("2", task.task_data.getID().ToString(), string.Empty);

            // The task goes into Finish_Task before removeTask and the rebuilds, so
            // IsTaskFinishByID and GetNextMainTask see it from now on. RefreshWeijieRW runs after
            // the removal, so GetTaskByID no longer reports the task as held.
            Finish_Task.Add(task);
            
            removeTask(task);
            RefreshWeijieRW();
            RefreshNpcTask();
			
			// Skill checks are keyed by the finished task ID. refreshshijietixing then runs
			// against the rebuilt Weijie lists.
			Z_Player_Manager.getInstants().getSkillManager().CheckTaskSkill(task.task_data.getID());
            refreshshijietixing();
            Const.HALL_LEFT_RW_UPDATE = true;
            return true;
        }
        return false;

    }

    //任务完成信息
    public void AddFinismess(Z_Task finishtask)
    {
        // Builds one system line: the template with [XXX] replaced by the quest name, then two
        // spaces, a label, "x" and a count for each reward. Reward_ID_List and Reward_Num_List are
        // parallel lists matched by index. IDs 3, 1 and 2 use fixed UI labels, 0 adds nothing, and
        // any other ID is looked up as goods. Example: IDs [1, 0, 501] with counts [100, 5, 2]
        // append the label for 1 with x100 and the goods name of 501 with x2.
        string name = Z_Tools.dialog_text_get(finishtask.task_data.getQuest_name());
        string userSystemMess = Z_Tools.ui_chars_get("wanchengrenwuxiaoxixxx").Replace("[XXX]", name);
        for (int cout = 0; cout < finishtask.Reward.Reward_ID_List.Count; cout++)
        {
            int rewardid = (int)finishtask.Reward.Reward_ID_List[cout];

            if (rewardid == 3)
            {
                userSystemMess += "  " + Z_Tools.ui_chars_get("jingyan") + "x" + (int)finishtask.Reward.Reward_Num_List[cout];
            }
            else if (rewardid == 1)
            {
                userSystemMess += "  " + Z_Tools.ui_chars_get("jinbi") + "x" + (int)finishtask.Reward.Reward_Num_List[cout];
            }
            else if (rewardid == 2)
            {
                userSystemMess += "  " + Z_Tools.ui_chars_get("xuanshi") + "x" + (int)finishtask.Reward.Reward_Num_List[cout];
            }
            else if (rewardid == 0)
            {
            }
            else
            {
                string userSystemMess_tmp = Z_Tools.GetGoodsNameByID(rewardid, true);
                userSystemMess += "  " + userSystemMess_tmp + "x" + (int)finishtask.Reward.Reward_Num_List[cout];
            }
        }

        // The message is posted before the statistics call, so an exception there is caught and
        // logged and cannot stop the message.
        MessageManager.getInstants().AddSystemMessage(userSystemMess, 1);
        try
        {
            SL_DataStatistics.OnMissionCompleted(name);
        }
        catch (Exception e)
        {
            Debug.LogError("zenrolin talk data error:" + e);
        }
    }

    public void AddAddmess(Z_Task addtask)
    {
        // Posts the acceptance line with the quest name in place of [XXX], then records the start
        // in statistics, logging any exception instead of rethrowing it.
        string name = Z_Tools.dialog_text_get(addtask.task_data.getQuest_name());
        string userSystemMess = Z_Tools.ui_chars_get("jiesouxxxrenwu").Replace("[XXX]", name);
        MessageManager.getInstants().AddSystemMessage(userSystemMess, 1);
        try
        {
            SL_DataStatistics.OnMissionBegin(name);
        }
        catch (Exception e)
        {
            Debug.LogError("zenrolin talk data error:" + e);
        }
    }

    //完成任务，自动添加新任务
    public void PlayerAddFinishTask(Z_Task task)//接任务
    {
        // Records a finished task without FinishLogic and without removing it from the active
        // lists. It then rebuilds the Weijie lists and tries to start the task that follows this
        // one.
        Finish_Task.Add(task);
        Z_Player_Manager.getInstants().getPlayer_QuestInfo().RefreshWeijieRW();
        PlayerAddNextTask(task.task_data.ID);
    }


    public void PlayerAddNextTask(int pre_task_id)
    {
        // Scans the scene tasks for the first task that follows pre_task_id. An Extendevent1 task
        // that can be accepted and names pre_task_id in Obtain_sort_par starts its dialog.
        // Otherwise, a task with Obtain_sort 8 whose Obtain_con_par equals pre_task_id fires
        // condition 8. Either match ends the loop, so at most one follow-up starts.
        Z_Scene_AtHome_Manager _SAM = Z_Scene_AtHome_Manager.getInstants();
        foreach (Z_Task task in _SAM.taskInSceneList)
        {
            if (task.task_data.Obtain_sort == (int)MaintaskObtainSortType.Extendevent1 && Z_Scene_AtHome_Manager.getInstants().CheckTaskCanAccept(task))
            {
                if (pre_task_id == task.task_data.Obtain_sort_par)
                {
                    ArrayList data_so = task.GetTaskCurrentDialogList(0);
                    Z_Task pretasK = Z_Scene_AtHome_Manager.getInstants().GetTaskById(pre_task_id);
                    // The dialog is anchored at the NPC given by the predecessor's getComplete_par
                    // value.
                    int npcIDI = pretasK.task_data.getComplete_par();

                    // 走任务按钮
                    Z_Npc_Manager npc = C_AutoFindPath.GetToNPC(npcIDI);
                    // When path finding returns that NPC, it is refreshed and talks at once. When
                    // it returns null, the city manager starts the task dialog with the NPC ID
                    // instead.
                    if (null != npc)
                    {
                        npc.UpdateMyTask();
                        npc.StartTalk();
                    }
                    else// 下个任务不在当前的npc列表中，正常走老流程
                    {
                        ArrayList data_eo = task.GetTaskCurrentDialogList(npcIDI);
                        G_CityManager.getInstance().Talk_Task_Start(data_eo, 2, null, task, npcIDI);						
					}
                    break;
                }
            }
            else
            {
                // This branch also runs for Extendevent1 tasks that fail CheckTaskCanAccept,
                // because only the combined condition selects the first branch.
                if (task.task_data.Obtain_sort == 8)
                {
                    if (pre_task_id == task.task_data.Obtain_con_par)
                    {
                        // The event carries the current district as changeType and 1 as the value.
                        // UpdateTaskEvent therefore auto-accepts Guide tasks whose obtain sort is
                        // 8 and whose obtain parameter is 1.
                        updataWorldEvent(8, G_GameDataCentre.currentDistrictID, 1);
                        break;
                    }
                }
            }
        }
    }

    public bool CheckHaveNext(int pre_task_id)
    {
        // Uses the same match as the first branch of PlayerAddNextTask but has no side effects;
        // tasks with Obtain_sort 8 do not count.
        Z_Scene_AtHome_Manager _SAM = Z_Scene_AtHome_Manager.getInstants();
        foreach (Z_Task task in _SAM.taskInSceneList)
        {
            if (task.task_data.Obtain_sort == (int)MaintaskObtainSortType.Extendevent1 && Z_Scene_AtHome_Manager.getInstants().CheckTaskCanAccept(task))
            {
                if (pre_task_id == task.task_data.Obtain_sort_par)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool IsTaskFinishByID(int task_id)
    {
        // A linear scan of Finish_Task by ID that returns true on the first match.
        foreach (Z_Task task in Finish_Task)
        {
            if (task.task_data.ID == task_id)
            {
                return true;
            }
        }
        return false;
    }


    //触发世界事件
    public bool updataWorldEvent(int condType, int changeType, int valued = 1, int fujian = 0)
    {
        // Sends one game event to every held task. Only condType 1 to 20 is processed; any other
        // value returns false with no side effects. Each list is scanned in full rather than
        // stopping at the first change, and the current HuanTask task joins when CheckHuan passes.
        // ret becomes true when at least one task changed.
        bool ret = false;
        if (condType >= 1 && condType <= 20)
        {
            foreach (Z_Task task in Main_Task)
            {
                if (UpdateTaskEvent(condType, changeType, valued, task, fujian))
                {
                    ret = true;
                }
            }

            foreach (Z_Task task in Feeder_Task)
            {
                if (UpdateTaskEvent(condType, changeType, valued, task, fujian))
                {
                    ret = true;
                }
            }

            foreach (Z_Task task in No_Task)
            {
                if (UpdateTaskEvent(condType, changeType, valued, task, fujian))
                {
                    ret = true;
                }
            }

            foreach (Z_Task task in Chinkon_Task)
            {
                if (UpdateTaskEvent(condType, changeType, valued, task, fujian))
                {
                    ret = true;
                }
            }

            foreach (Z_Task task in World_Task)
            {
                if (UpdateTaskEvent(condType, changeType, valued, task, fujian))
                {
                    ret = true;
                }
            }

            foreach (Z_Task task in Limit_Task)
            {
                if (UpdateTaskEvent(condType, changeType, valued, task, fujian))
                {
                    ret = true;
                }
            }


            // Only the first HuanTask's task takes part, as in detectedTask, GetTaskByID and
            // GetTaskByLevelID.
            if (CheckHuan())
            {
                List<HuanTask> listHunTask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetHuanlist();
                Z_Task task = listHunTask[0].gettask();
                if (task != null)
                {
                    if (UpdateTaskEvent(condType, changeType, valued, task, fujian))
                    {
                        ret = true;
                    }
                }
            }

            if (ret)
            {
                Z_FightUI_RWTipInfo.isUpdateTaskLabel = true;
            }
        }

        // After any change, tasks re-check themselves, NPC lists are re-sorted, the event is sent
        // to the server for logging and the hall panel is flagged.
        if (ret)
        {
            detectedTask(Z_Player_Manager.getInstants());
            RefreshNpcTask();
            NetworkManager.getInstants().upLoadWorldEventInfo("updataWorldEvent", condType, changeType, valued, fujian);//for log
            Const.HALL_LEFT_RW_UPDATE = true;
        }

        return ret;
    }

    public bool UpdateTaskEvent(int condType, int changeType, int valued, Z_Task task, int fujian)
    {
        bool temp = false;
        // Dispatches on task state. Going tasks advance their conditions, and Prefinish tasks
        // re-check completion through updataFinish. A Guide task is accepted when condType equals
        // its obtain sort and valued equals its obtain parameter; for example, a Guide task with
        // obtain sort 8 and parameter 1 is accepted by updataWorldEvent(8, district, 1). Any other
        // state returns false.
        if (task.m_TaskState == (int)TaskStateType.Going)
        {
            if (task.updataCondtion(condType, changeType, valued, fujian))
            {
                temp = true;
            }
        }
        else if (task.m_TaskState == (int)TaskStateType.Prefinish)
        {
            if (task.updataFinish(condType, changeType, valued))
            {
                temp = true;
            }
        }
        //执行任务接取
        else if (task.m_TaskState == (int)TaskStateType.Guide &&
           condType == task.task_data.getObtain_sort() &&
           valued == task.task_data.getObtain_sort_par())
        {
            // The server is told about the auto-accept, with the condition and value that caused
            // it, before PlayerAddTask runs.
            NetworkManager.getInstants().checkTaskInfo("PlayerAddTask", task.task_data.ID, new int[] { condType, valued });//记录任务系统异常

            PlayerAddTask(task, new int[] { condType, changeType, valued });
            temp = true;
        }
        return temp;
    }

    /// <summary>
    /// Taskes the detected.
    /// </summary>
    /// <param name="player_manager">Player_manager.</param>
    public void detectedTask(Z_Player_Manager player_manager)
    {
        //检查是否可以接取
        foreach (Z_Task task in Main_Task)
        {
            // Lets every held task, plus the current HuanTask task when CheckHuan passes,
            // re-evaluate itself against the player manager; updataWorldEvent calls this after any
            // change.
            task.taskDetected(player_manager);
        }

        foreach (Z_Task task in Feeder_Task)
        {
            task.taskDetected(player_manager);
        }

        foreach (Z_Task task in No_Task)
        {
            task.taskDetected(player_manager);
        }

        foreach (Z_Task task in Chinkon_Task)
        {
            task.taskDetected(player_manager);
        }

        foreach (Z_Task task in World_Task)
        {
            task.taskDetected(player_manager);
        }

        foreach (Z_Task task in Limit_Task)
        {
            task.taskDetected(player_manager);
        }

        if (CheckHuan())
        {
            List<HuanTask> listHunTask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetHuanlist();
            Z_Task task = listHunTask[0].gettask();
            if (task != null)
            {
                task.taskDetected(player_manager);
            }
        }

    }


    public ArrayList GetMainTaskList()
    {
        // These getters return the live lists, so a caller that modifies one changes this object's
        // state.
        return Main_Task;
    }

    public ArrayList GetFeederTaskList()
    {
        return Feeder_Task;
    }

    public void RefreshTask(ArrayList idlist)
    {
        // Rebuilds No_Task in idlist order from boxed int task IDs, resolving each through the
        // scene manager. An entry that is not a boxed int throws InvalidCastException when
        // unboxed.
        No_Task.Clear();
        for (int cout = 0; cout < idlist.Count; cout++)
        {
            int taskid = (int)idlist[cout];
            Z_Task task = Z_Scene_AtHome_Manager.getInstants().GetTaskById(taskid);
            No_Task.Add(task);
        }
    }
    public ArrayList GetNoTaskList()
    {
        return No_Task;
    }
    public ArrayList GetChinkonTaskList()
    {
        return Chinkon_Task;
    }

    public ArrayList GetWorldTaskList()
    {
        return World_Task;
    }

    public ArrayList GetLimitTaskList()
    {
        return Limit_Task;
    }

    public ArrayList GetWeijieTaskList()
    {
        return Weijie_Task;
    }
    public ArrayList GetWeijieWorldTaskList()
    {
        return Weijie_WorldTask;
    }

    /// <summary>
    /// Gets the tracking tasks.
    /// </summary>
    /// <returns>The tracking tasks.</returns>
    public ArrayList GetTrackingTasks()
    {
        // Collects tasks with m_TaskTracking above 0 in a fixed order: main, feeder, npc, Chinkon,
        // world, limited. If no main task is tracked, the lowest-ID unfinished main task from the
        // scene takes the main slot, even when the player does not hold it. NPC tasks must also be
        // in a state other than Guide or Finish. The HuanTask task is not included.
        ArrayList tracklist = new ArrayList();
        foreach (Z_Task task in Main_Task)
        {
            if (task.m_TaskTracking > 0)
            {
                tracklist.Add(task);
            }
        }
        if (tracklist.Count == 0)
        {
            Z_Task maintask = GetNextMainTask();
            if (maintask != null)
            {
                tracklist.Add(maintask);
            }
        }

        foreach (Z_Task task in Feeder_Task)
        {
            if (task.m_TaskTracking > 0)
            {
                tracklist.Add(task);
            }
        }

        foreach (Z_Task task in No_Task)
        {
            if (task.m_TaskTracking > 0 && task.m_TaskState != (int)TaskStateType.Guide && task.m_TaskState != (int)TaskStateType.Finish)
            {
                tracklist.Add(task);
            }
        }

        foreach (Z_Task task in Chinkon_Task)
        {
            if (task.m_TaskTracking > 0)
            {
                tracklist.Add(task);
            }
        }

        foreach (Z_Task task in World_Task)
        {
            if (task.m_TaskTracking > 0)
            {
                tracklist.Add(task);
            }
        }
        foreach (Z_Task task in Limit_Task)
        {
            if (task.m_TaskTracking > 0)
            {
                tracklist.Add(task);
            }
        }

        return tracklist;
    }
    public Z_Task GetTaskByID(int task_id)
    {
        // Returns the first held task with this ID, searching the six active lists in order and
        // then the current HuanTask task. Finish_Task is not searched, so a task found only there
        // gives null.
        foreach (Z_Task task in Main_Task)
        {
            if (task.task_data.ID == task_id)
            {
                return task;
            }
        }
        foreach (Z_Task task in Feeder_Task)
        {
            if (task.task_data.ID == task_id)
            {
                return task;
            }
        }
        foreach (Z_Task task in No_Task)
        {
            if (task.task_data.ID == task_id)
            {
                return task;
            }
        }
        foreach (Z_Task task in Chinkon_Task)
        {
            if (task.task_data.ID == task_id)
            {
                return task;
            }
        }
        foreach (Z_Task task in World_Task)
        {
            if (task.task_data.ID == task_id)
            {
                return task;
            }
        }
        foreach (Z_Task task in Limit_Task)
        {
            if (task.task_data.ID == task_id)
            {
                return task;
            }
        }


        if (CheckHuan())
        {
            List<HuanTask> listHunTask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetHuanlist();
            Z_Task task = listHunTask[0].gettask();
            if (task != null && task.task_data.ID == task_id)
            {
                return task;
            }
        }
        return null;
    }

    /// <summary>
    /// Gets the first task.
    /// </summary>
    /// <returns>The first task.</returns>
    public Z_Task GetFirstTask()
    {
        // Picks one task by priority: the first held main task, then the next scene main task if
        // it can be accepted, then the first Weijie main task, then the lowest ID among feeder,
        // world and limited tasks, and last the lowest ID in Weijie_Task. It can return null.
        if (Main_Task.Count > 0)
        {
            return Main_Task[0] as Z_Task;
        }
        Z_Task task = GetNextMainTask();
        if (task != null && Z_Scene_AtHome_Manager.getInstants().CheckTaskCanAccept(task))
        {
            return task;
        }
        // The loop body returns on its first pass, so this yields Weijie_MainTask[0] whenever the
        // list is not empty.
        for (int i = 0; i < Weijie_MainTask.Count; i++)
        {
            Z_Task maintask = Weijie_MainTask[i] as Z_Task;
            return maintask;
        }
        // One shared minimum runs across all three lists. Example: feeder IDs 205 and 310 with
        // world ID 130 give 130.
        int taskid = int.MaxValue;
        Z_Task firsttask = null;
        for (int i = 0; i < Feeder_Task.Count; i++)
        {
            Z_Task feedertask = Feeder_Task[i] as Z_Task;
            if (feedertask.task_data.getID() < taskid)
            {
                taskid = feedertask.task_data.getID();
                firsttask = feedertask;
            }
        }
        for (int i = 0; i < World_Task.Count; i++)
        {
            Z_Task worldtask = World_Task[i] as Z_Task;
            if (worldtask.task_data.getID() < taskid)
            {
                taskid = worldtask.task_data.getID();
                firsttask = worldtask;
            }
        }
        for (int i = 0; i < Limit_Task.Count; i++)
        {
            Z_Task limittask = Limit_Task[i] as Z_Task;
            if (limittask.task_data.getID() < taskid)
            {
                taskid = limittask.task_data.getID();
                firsttask = limittask;
            }
        }
        // Weijie_Task is consulted only when no feeder, world or limited task is held; taskid is
        // still int.MaxValue at that point.
        if (firsttask == null)
        {
            for (int i = 0; i < Weijie_Task.Count; i++)
            {
                Z_Task weijietask = Weijie_Task[i] as Z_Task;
                if (weijietask.task_data.getID() < taskid)
                {
                    taskid = weijietask.task_data.getID();
                    firsttask = weijietask;
                }
            }
        }
        return firsttask;
    }

    public void RefreshWeijieRW()
    {
        // Clears the three Weijie lists and refills them from the scene tasks. A task is added
        // when the player does not hold it, it is in Guide state and CheckTaskCanAccept passes.
        // Type 1 goes to Weijie_MainTask, type 5 goes to Weijie_WorldTask, type 3 is skipped and
        // every other type goes to Weijie_Task.
        ArrayList tasklist = Z_Scene_AtHome_Manager.getInstants().taskInSceneList;
        Weijie_MainTask.Clear();
        Weijie_Task.Clear();
        Weijie_WorldTask.Clear();
        for (int i = 0; i < tasklist.Count; i++)
        {
            Z_Task task = (Z_Task)tasklist[i];
            int taskid = task.task_data.getID();
            Z_Task task1 = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskByID(taskid);
            if (task1 == null && task.m_TaskState == (int)TaskStateType.Guide && Z_Scene_AtHome_Manager.getInstants().CheckTaskCanAccept(task))
            {
                if (task.type == 1)
                {
                    Weijie_MainTask.Add(task);
                }
                else if (task.type == 5)
                {
                    Weijie_WorldTask.Add(task);
                }
                else if (task.type != 3)
                {
                    Weijie_Task.Add(task);
                }

            }
            else
            {//等级提升的时候，最后主线任务还在任务板显示的
                // If no main task is held, a Guide main task that failed the accept check still
                // shows when CheckDengjiMainTask passes. The same applies to world tasks when
                // World_Task is empty.
                if (task1 == null && task.m_TaskState == (int)TaskStateType.Guide && task.type == 1 && Main_Task.Count == 0)
                {
                    if (Z_Scene_AtHome_Manager.getInstants().CheckDengjiMainTask(task))
                    {
                        Weijie_MainTask.Add(task);
                    }
                }
                else if (task1 == null && task.m_TaskState == (int)TaskStateType.Guide && task.type == 5 && World_Task.Count == 0)
                {
                    if (Z_Scene_AtHome_Manager.getInstants().CheckDengjiMainTask(task))
                    {
                        Weijie_WorldTask.Add(task);
                    }
                }
            }
        }
        // refreshshowzhi reads the Weijie lists, so it must run after they are rebuilt.
        refreshshowzhi();//刷新任务进度显示优先级

    }

    public void refreshshowzhi()
    {
        // Rebuilds Show_Zhi_Task in display order. Prefinish tasks from world, Chinkon, feeder and
        // the HuanTask task come first. The rest follow in this order: world, Weijie world,
        // Chinkon, feeder, Weijie_Task, HuanTask. Main, npc and limited tasks never appear. The
        // HuanTask task is skipped while getCurrentLunIsCanGetAward is true.
        Show_Zhi_Task.Clear();
        for (int cout = 0; cout < World_Task.Count; cout++)
        {
            Z_Task task = World_Task[cout] as Z_Task;
            if (task.m_TaskState == (int)TaskStateType.Prefinish)
            {
                Show_Zhi_Task.Add(task);
            }
        }
        for (int cout = 0; cout < Chinkon_Task.Count; cout++)
        {
            Z_Task task = Chinkon_Task[cout] as Z_Task;
            if (task.m_TaskState == (int)TaskStateType.Prefinish)
            {
                Show_Zhi_Task.Add(task);
            }
        }
        for (int cout = 0; cout < Feeder_Task.Count; cout++)
        {
            Z_Task task = Feeder_Task[cout] as Z_Task;
            if (task.m_TaskState == (int)TaskStateType.Prefinish)
            {
                Show_Zhi_Task.Add(task);
            }
        }

        // Both HuanTask blocks use the same guard, so the HuanTask task lands in exactly one of
        // the two groups, chosen by its state.
        if (CheckHuan())
        {
            List<HuanTask> listHunTask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetHuanlist();
            if (listHunTask[0].gettask() != null && !listHunTask[0].getCurrentLunIsCanGetAward())
            {
                Z_Task task = listHunTask[0].gettask();
                if (task.m_TaskState == (int)TaskStateType.Prefinish)
                {
                    Show_Zhi_Task.Add(task);
                }
            }
        }


        for (int cout = 0; cout < World_Task.Count; cout++)
        {
            Z_Task task = World_Task[cout] as Z_Task;
            if (task.m_TaskState != (int)TaskStateType.Prefinish)
            {
                Show_Zhi_Task.Add(task);
            }
        }
        for (int cout = 0; cout < Weijie_WorldTask.Count; cout++)
        {
            Show_Zhi_Task.Add(Weijie_WorldTask[cout]);
        }
        for (int cout = 0; cout < Chinkon_Task.Count; cout++)
        {
            Z_Task task = Chinkon_Task[cout] as Z_Task;
            if (task.m_TaskState != (int)TaskStateType.Prefinish)
            {
                Show_Zhi_Task.Add(task);
            }
        }
        for (int cout = 0; cout < Feeder_Task.Count; cout++)
        {
            Z_Task task = Feeder_Task[cout] as Z_Task;
            if (task.m_TaskState != (int)TaskStateType.Prefinish)
            {
                Show_Zhi_Task.Add(task);
            }
        }
        for (int cout = 0; cout < Weijie_Task.Count; cout++)
        {
            Show_Zhi_Task.Add(Weijie_Task[cout]);
        }


        if (CheckHuan())
        {
            List<HuanTask> listHunTask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetHuanlist();
            if (listHunTask[0].gettask() != null && !listHunTask[0].getCurrentLunIsCanGetAward())
            {
                Z_Task task = listHunTask[0].gettask();
                if (task.m_TaskState != (int)TaskStateType.Prefinish)
                {
                    Show_Zhi_Task.Add(task);
                }
            }
        }
    }

    /// <summary>
    /// Gets the task state by I.
    /// </summary>
    /// <returns>The task state by I.</returns>
    /// <param name="task_id">Task I.</param>
    public int GetTaskStateByID(int task_id)
    {
        // Unlike GetTaskByID, this also searches Finish_Task and returns the stored state of the
        // first match. A result of 0 means the ID is held nowhere, and SetTaskState treats that as
        // not yet accepted.
        foreach (Z_Task task in Main_Task)
        {
            if (task.task_data.ID == task_id)
            {
                return task.m_TaskState;
            }
        }
        foreach (Z_Task task in Feeder_Task)
        {
            if (task.task_data.ID == task_id)
            {
                return task.m_TaskState;
            }
        }
        foreach (Z_Task task in No_Task)
        {
            if (task.task_data.ID == task_id)
            {
                return task.m_TaskState;
            }
        }

        foreach (Z_Task task in Chinkon_Task)
        {
            if (task.task_data.ID == task_id)
            {
                return task.m_TaskState;
            }
        }

        foreach (Z_Task task in World_Task)
        {
            if (task.task_data.ID == task_id)
            {
                return task.m_TaskState;
            }
        }

        foreach (Z_Task task in Limit_Task)
        {
            if (task.task_data.ID == task_id)
            {
                return task.m_TaskState;
            }
        }


        foreach (Z_Task task in Finish_Task)
        {
            if (task.task_data.ID == task_id)
            {
                return task.m_TaskState;
            }
        }

        return 0;
    }

    /// <summary>
    /// The pending change saved by SaveSetState and applied by SetTaskState; null means nothing is
    /// pending.
    /// </summary>
    Z_Task m_chagetask;
    /// <summary>
    /// Set back to -1 once SetTaskState has applied the change.
    /// </summary>
    int m_changestatus = -1;//  0未接  1任务已接取  2任务已完成  3任务已提交
    /// <summary>
    /// Only stores the pair. A later call overwrites an earlier one that has not been applied, and
    /// nothing changes until SetTaskState runs.
    /// </summary>
    public void SaveSetState(Z_Task addtask, int taskstate)
    {
        m_chagetask = addtask;
        m_changestatus = taskstate;
    }

    public void SetTaskState()
    {
        if (m_chagetask == null)
        {
            return;
        }
        // A task held nowhere (state 0) is accepted first, so the lookup below finds the copy that
        // PlayerAddTask created instead of the saved object.
        int gettaskstate = GetTaskStateByID(m_chagetask.task_data.getID());
        if (gettaskstate == 0)
        {
            PlayerAddTask(m_chagetask);
        }
        Z_Task changetask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskByID(m_chagetask.task_data.ID);
        // Status 3 runs the full finish path with zero arguments. Status 2 marks the conditions
        // complete and, for type 3, copies the first condition's finish_value into the first
        // HuanTask's current progress.
        if (m_changestatus == 3)
        {
            PlayerFinishTask(changetask, 0, 0, 0);
        }
        else if (m_changestatus == 2)
        {
            changetask.SetComplete();
            if (changetask.type == 3)
            {

                List<HuanTask> listHunTask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetHuanlist();
                if (listHunTask.Count == 0)
                {
                    // With no HuanTask entries, this returns before the state is written and
                    // leaves the pending fields set.
                    return;
                }
                Z_Task_Conditions conditiontask = changetask.m_TaskConditionsList[0];
                listHunTask[0].setCurrentLunCurrentHuanTaskJinDu(conditiontask.finish_value);
            }

        }
        // In every remaining case the stored state is overwritten with the requested status,
        // including after PlayerFinishTask.
        changetask.m_TaskState = m_changestatus;

        m_chagetask = null;
        m_changestatus = -1;
        Const.HALL_LEFT_RW_UPDATE = true;
        RefreshNpcTask();
    }

    public void ResetTodayDaily()
    {
    }

    /// <summary>
    /// Gets the next main task.
    /// </summary>
    /// <returns>The next main task.</returns>
    public Z_Task GetNextMainTask()
    {
        // Returns the lowest-ID type 1 scene task whose ID is not in Finish_Task, or null if there
        // is none. Example: scene main IDs 1003, 1001 and 1005 with 1001 finished give 1003.
        // Acceptance rules are not checked here.
        ArrayList taskList = Z_Scene_AtHome_Manager.getInstants().taskInSceneList;
        int taskid = int.MaxValue;
        Z_Task firsttask = null;
        for (int i = 0; i < taskList.Count; i++)
        {
            Z_Task task = (Z_Task)taskList[i];
            if (task.type == 1)
            {
                if (!IsTaskFinishByID(task.task_data.getID()) && taskid > task.task_data.getID())
                {
                    taskid = task.task_data.getID();
                    firsttask = task;
                }
            }
        }
        return firsttask;
    }


    public bool CheckLevelTask(int levelid)
    {
        // True when any held task tied to this level is not yet in Prefinish state.
        if (GetTaskByLevelID(levelid).Count>0)
        {
            return true;
        }
        return false;
    }

    public static void RefreshNpcTask()
    {
        // For each NPC, maps its task IDs to scene tasks, sorts them with TaskSort and writes the
        // IDs back in the new order. Only then does it refresh the NPC's task and marker state,
        // because UpdateMyTask and SetNPCTaskState read the sorted list.
        List<Z_Npc_Manager> npclist = G_GameDataCentre.npcList;
        for (int cout = 0; cout < npclist.Count; cout++)
        {
            Z_Npc_Manager npc = npclist[cout];
            ArrayList tasklist = new ArrayList();
            for (int i = 0; i < npc.taskIndexList.Count; i++)
            {
                Z_Task task = Z_Scene_AtHome_Manager.getInstants().GetTaskById((int)npc.taskIndexList[i]);
                tasklist.Add(task);
            }
            TaskSort(tasklist);
            npc.taskIndexList.Clear();
            for (int i = 0; i < tasklist.Count; i++)
            {
                npc.taskIndexList.Add((tasklist[i] as Z_Task).task_data.getID());
            }
            npc.UpdateMyTask();
            npc.SetNPCTaskState();
        }
    }

    public static void TaskSort(ArrayList tasklist)
    {
        // Sorts in place by pairwise swaps, comparing position i with each later j. A later task
        // in state 2, marked completed in the m_changestatus comment, moves ahead of one that is
        // not in state 2. Otherwise, when the task at i is not type 1, a later task with a higher
        // quest level, or an equal level and a higher ID, swaps forward; this holds when neither
        // task is in state 2 and when both are. States come from GetTaskStateByID, so a task held
        // nowhere counts as state 0.
        if (tasklist == null)
        {
            return;
        }
        for (int i = 0; i < tasklist.Count - 1; i++)
        {
            Z_Task task = tasklist[i] as Z_Task;
            int taskid = task.task_data.getID();
            int task_state = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskStateByID(taskid);
            int task_level = task.task_data.getQuest_level();
            for (int j = i + 1; j < tasklist.Count; j++)
            {
                Z_Task task1 = tasklist[j] as Z_Task;
                int taskid1 = task1.task_data.getID();
                int task_state1 = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskStateByID(taskid1);
                int task_level1 = task1.task_data.getQuest_level();
                if (task_state1 == 2 && task_state != 2)
                {
                    Z_Task temptask = tasklist[i] as Z_Task;
                    tasklist[i] = tasklist[j];
                    tasklist[j] = temptask;
                }
                else
                {
                    if (task_state != 2 && task.type != 1)
                    {
                        // Example: two feeder tasks both in state 1, level 10 ID 50 at i and level
                        // 12 ID 40 at j, swap so the level 12 task comes first.
                        if (task_level1 > task_level || (task_level1 == task_level && taskid1 > taskid))
                        {
                            Z_Task temptask = tasklist[i] as Z_Task;
                            tasklist[i] = tasklist[j];
                            tasklist[j] = temptask;
                            // continue skips the second check, which needs task_state 2 and so
                            // could not apply here anyway.
                            continue;
                        }
                    }

                    if (task_state1 == 2 && task_state == 2 && task.type != 1)
                    {
                        if (task_level1 > task_level || (task_level1 == task_level && taskid1 > taskid))
                        {
                            Z_Task temptask = tasklist[i] as Z_Task;
                            tasklist[i] = tasklist[j];
                            tasklist[j] = temptask;
                        }
                    }
                }
            }

        }
    }

    public ArrayList GetTaskByLevelID(int levelid)
    {
        ArrayList list = new ArrayList();

        // Gathers held tasks whose CheckLevelTask matches the level and that are not in Prefinish
        // state, across the six lists and the current HuanTask task, into a new list.
        foreach (Z_Task task in Main_Task)
        {
            if (task.CheckLevelTask(levelid) && task.m_TaskState!=(int)TaskStateType.Prefinish)
            {
                list.Add(task);
            }
        }
        foreach (Z_Task task in Feeder_Task)
        {
            if (task.CheckLevelTask(levelid) && task.m_TaskState != (int)TaskStateType.Prefinish)
            {
                list.Add(task);
            }
        }
        foreach (Z_Task task in No_Task)
        {
            if (task.CheckLevelTask(levelid) && task.m_TaskState != (int)TaskStateType.Prefinish)
            {
                list.Add(task);
            }
        }
        foreach (Z_Task task in Chinkon_Task)
        {
            if (task.CheckLevelTask(levelid) && task.m_TaskState != (int)TaskStateType.Prefinish)
            {
                list.Add(task);
            }
        }
        foreach (Z_Task task in World_Task)
        {
            if (task.CheckLevelTask(levelid) && task.m_TaskState != (int)TaskStateType.Prefinish)
            {
                list.Add(task);
            }
        }
        foreach (Z_Task task in Limit_Task)
        {
            if (task.CheckLevelTask(levelid) && task.m_TaskState != (int)TaskStateType.Prefinish)
            {
                list.Add(task);
            }
        }

        if (CheckHuan())
        {
            List<HuanTask> listHunTask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetHuanlist();
            Z_Task task = listHunTask[0].gettask();
            if (task != null)
            {
                if (task.CheckLevelTask(levelid) && task.m_TaskState != (int)TaskStateType.Prefinish)
                {
                    list.Add(task);
                }
            }
        }

        return list;
    }

    public ArrayList GetAllTaskByLeveid(int levelid)
    {
        // Adds matching Weijie main and Weijie_Task entries on top of the held tasks, with no
        // state filter; Weijie_WorldTask is not included.
        ArrayList list = GetTaskByLevelID(levelid);
        foreach (Z_Task task in Weijie_MainTask)
        {
            if (task.CheckLevelTask(levelid))
            {
                list.Add(task);
            }
        }
        foreach (Z_Task task in Weijie_Task)
        {
            if (task.CheckLevelTask(levelid))
            {
                list.Add(task);
            }
        }
        return list;
    }

    public bool CheckTaskBylevelidandnadu(int levelid,int nandu)
    {        
        // With nandu 0, any held task for the level counts. Otherwise some held task must also
        // pass CheckLevelidAndNandu for the pair.
        if (nandu == 0)
        {//货币
            return CheckLevelTask(levelid);
        }
        ArrayList list = GetTaskByLevelID(levelid);
        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                Z_Task ztask = list[i] as Z_Task;
                bool temp = ztask.CheckLevelidAndNandu(levelid,nandu);
                if (temp)
                {
                    return true;
                }
            }
        }
        else
        {//没找到任务
            return false;
        }

        return false;
    }

    public ArrayList GetTaskByLevelIDAndNandu(int levelid, int nandu)
    {
        // The list form of CheckTaskBylevelidandnadu: nandu 0 returns GetTaskByLevelID unchanged,
        // and any other value keeps only tasks that pass CheckLevelidAndNandu.
        ArrayList list = new ArrayList();

        if (nandu == 0)
        {//货币
            return GetTaskByLevelID(levelid);
        }

        ArrayList tasklist = GetTaskByLevelID(levelid);
        if (tasklist.Count > 0)
        {
            for (int i = 0; i < tasklist.Count; i++)
            {
                Z_Task ztask = tasklist[i] as Z_Task;
                bool temp = ztask.CheckLevelidAndNandu(levelid, nandu);
                if (temp)
                {
                    list.Add(ztask);
                }
            }
        }

        return list;
    }

    public static int GetAcceptTaskNpcid(Z_Task addtask)
    {
        // Only Guide tasks yield an NPC. For Talk2Npc, the obtain parameter is the NPC ID. For
        // Extendevent1, the predecessor named by the obtain parameter supplies its completion
        // parameter when its completion sort is Talk2Npc. Obtain sorts 1 and 8, and all other
        // cases, give 0.
        if (addtask.m_TaskState == (int)TaskStateType.Guide)
        {
            if (addtask.task_data.getObtain_sort() == 1)
            {

            }
            else if (addtask.task_data.getObtain_sort() == 8)
            {

            }
            else if (addtask.task_data.getObtain_sort() == (int)MaintaskObtainSortType.Talk2Npc)
            {
                return addtask.task_data.getObtain_sort_par();
            }
            else if (addtask.task_data.getObtain_sort() == (int)MaintaskObtainSortType.Extendevent1)
            {
                Z_Task pretask = Z_Scene_AtHome_Manager.getInstants().GetTaskById(addtask.task_data.getObtain_sort_par());
                int sort_id = pretask.task_data.getComplete_sort();
                int par_id = pretask.task_data.getComplete_par();
                if (sort_id == (int)CompleteSortType.Talk2Npc)
                {//通过npc触发交任务
                    return par_id;
                }
            }
            else
            {

            }
        }
        return 0;
    }

    /// <summary>
    /// Gets the show zhi.
    /// </summary>
    /// <returns>The show zhi.</returns>
    public Z_Task GetShowZhi()
    {
        // Chooses one task for display and, as a side effect, sorts the lists it reads in place
        // with TaskSort. A non-empty world list wins at once with its head. Otherwise the Chinkon
        // head is returned if it is in Prefinish, then the feeder head if it is; failing both, the
        // Chinkon head, else the feeder head. After that comes the head of the sorted Weijie_Task,
        // and last the HuanTask task unless getCurrentLunIsCanGetAward is true.
        Z_Task task1 = null;
        Z_Task task2 = null;

        if (Z_Player_Manager.getInstants().getPlayer_QuestInfo().World_Task.Count > 0)
        {
            TaskSort(Z_Player_Manager.getInstants().getPlayer_QuestInfo().World_Task);
            task1 = Z_Player_Manager.getInstants().getPlayer_QuestInfo().World_Task[0] as Z_Task;
            return task1;
        }

        if (Z_Player_Manager.getInstants().getPlayer_QuestInfo().Chinkon_Task.Count > 0)
        {
            TaskSort(Z_Player_Manager.getInstants().getPlayer_QuestInfo().Chinkon_Task);
            task1 = Z_Player_Manager.getInstants().getPlayer_QuestInfo().Chinkon_Task[0] as Z_Task;
        }

        if (task1 != null && task1.m_TaskState == (int)TaskStateType.Prefinish)
        {//已完成
            return task1;
        }
        if (Z_Player_Manager.getInstants().getPlayer_QuestInfo().Feeder_Task.Count > 0)
        {
            TaskSort(Z_Player_Manager.getInstants().getPlayer_QuestInfo().Feeder_Task);
            task2 = Z_Player_Manager.getInstants().getPlayer_QuestInfo().Feeder_Task[0] as Z_Task;
        }
        if (task2 != null && task2.m_TaskState == (int)TaskStateType.Prefinish)
        {//已完成
            task1 = task2;
            return task1;
        }
        if (task1 == null)
        {//备胎替用
            task1 = task2;
        }



        if (Z_Player_Manager.getInstants().getPlayer_QuestInfo().World_Task.Count > 0)
        {
            TaskSort(Z_Player_Manager.getInstants().getPlayer_QuestInfo().World_Task);
            task2 = Z_Player_Manager.getInstants().getPlayer_QuestInfo().World_Task[0] as Z_Task;
        }
        if (task2 != null && task2.m_TaskState == (int)TaskStateType.Prefinish)
        {//已完成
            task1 = task2;
            return task1;
        }
        if (task1 == null)
        {//备胎替用
            task1 = task2;
        }

        if (task1 != null)
        {
            return task1;
        }

        if (Z_Player_Manager.getInstants().getPlayer_QuestInfo().Weijie_Task.Count > 0)
        {
            TaskSort(Z_Player_Manager.getInstants().getPlayer_QuestInfo().Weijie_Task);
            task1 = Z_Player_Manager.getInstants().getPlayer_QuestInfo().Weijie_Task[0] as Z_Task;
        }
        if (task1 != null)
        {
            return task1;
        }
        if (CheckHuan())
        {
            List<HuanTask> listHunTask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetHuanlist();
            if (listHunTask[0].gettask() == null || listHunTask[0].getCurrentLunIsCanGetAward())
            {
                return null;
            }
            else
            {
                return listHunTask[0].gettask();
            }
        }
        return null;
    }

    //查找任务可前往的场景
    public List<G_PortalBaseInfo> GetTaskScene(int levelid, int nandu)
    {
        // Returns the portals of the first matching task whose path lookup gives a non-empty list.
        // With no matching task the list stays empty.
        List<G_PortalBaseInfo> list= new List<G_PortalBaseInfo>();
        ArrayList tasklist = GetTaskByLevelIDAndNandu(levelid,nandu);
        if (tasklist.Count == 0)
        {//不需要接任务传送

        }
        else
        {
            for (int i = 0; i < tasklist.Count; i++)
            {
                Z_Task task = tasklist[i] as Z_Task;
                // list is reassigned on each pass, so when every lookup is empty, the last empty
                // result is returned.
                list = C_AutoFindPath.GetTaskPortal(task, levelid);
                if (list.Count > 0)
                {
                    // 正常走自动路径就可以去了
                    break;
                }
            }
        }
        return list;
    }

    public List<HuanTask> GetHuanlist()
    {
        // Returns the live huanTaskList of the first EveryDayTask, so changes to it stick. When
        // there is no EveryDayTask, a new empty list is returned and changes to it are lost.
        if (everyDayTask.Count > 0)
        {
            EveryDayTask evert = everyDayTask[0] as EveryDayTask;
            return evert.huanTaskList;
        }
        else
        {
            return new List<HuanTask>();
        }
    }

    public int GetCurrentHuanLun()
    {
        // Uses the last HuanTask in the list. Example: with MAX_LUN 2 and getCurrentLun returning
        // 1, the result is 1; an empty list gives 0.
        List<HuanTask> list = GetHuanlist();
        if (list.Count == 0)
        {
            return 0;
        }
        int curentlun = MAX_LUN - list[list.Count - 1].getCurrentLun();
        return curentlun;
    }



    /// <summary>
    /// Gets the di yu ceng.
    /// </summary>
    /// <returns>The di yu ceng.</returns>
    public List<int> GetDiYuCeng()
    {
        // Collects dungeon floor values from the conditions of every held task not in Prefinish,
        // plus the HuanTask task. Condition sort 13 adds Process_sort_par_List[0], sort 14 adds
        // Process_dialog_List[1], and other sorts add nothing. Duplicates are kept, and the casts
        // unbox int values.
        List<int> list = new List<int>();
        for (int cout = 0; cout < Main_Task.Count; cout++)
        {
            var task= Main_Task[cout] as Z_Task;
            if (task.m_TaskState != (int)TaskStateType.Prefinish)
            {
                for (int i = 0; i < task.m_TaskConditionsList.Count; i++)
                {
                    Z_Task_Conditions condtask = task.m_TaskConditionsList[i];
                    if (condtask.Process_sort == 13)
                    {//如果是地牢闯关任务，则把地牢层次返回
                        list.Add((int)condtask.Process_sort_par_List[0]);
                    }
                    else if (condtask.Process_sort == 14)
                    {//如果是环式地牢任务，则把环式地牢闯关返回
                        list.Add((int)condtask.Process_dialog_List[1]);
                    }
                    else
                    {

                    }
                }
            }
        }
        for (int cout = 0; cout < Feeder_Task.Count; cout++)
        {
            var task = Feeder_Task[cout] as Z_Task;
            if (task.m_TaskState != (int)TaskStateType.Prefinish)
            {
                for (int i = 0; i < task.m_TaskConditionsList.Count; i++)
                {
                    Z_Task_Conditions condtask = task.m_TaskConditionsList[i];
                    if (condtask.Process_sort == 13)
                    {//如果是地牢闯关任务，则把地牢层次返回
                        list.Add((int)condtask.Process_sort_par_List[0]);
                    }
                    else if (condtask.Process_sort == 14)
                    {//如果是环式地牢任务，则把环式地牢闯关返回
                        list.Add((int)condtask.Process_dialog_List[1]);
                    }
                    else
                    {

                    }
                }
            }
        }
        for (int cout = 0; cout < No_Task.Count; cout++)
        {
            var task = No_Task[cout] as Z_Task;
            if (task.m_TaskState != (int)TaskStateType.Prefinish)
            {
                for (int i = 0; i < task.m_TaskConditionsList.Count; i++)
                {
                    Z_Task_Conditions condtask = task.m_TaskConditionsList[i];
                    if (condtask.Process_sort == 13)
                    {//如果是地牢闯关任务，则把地牢层次返回
                        list.Add((int)condtask.Process_sort_par_List[0]);
                    }
                    else if (condtask.Process_sort == 14)
                    {//如果是环式地牢任务，则把环式地牢闯关返回
                        list.Add((int)condtask.Process_dialog_List[1]);
                    }
                    else
                    {

                    }
                }
            }
        }
        for (int cout = 0; cout < Chinkon_Task.Count; cout++)
        {
            var task = Chinkon_Task[cout] as Z_Task;
            if (task.m_TaskState != (int)TaskStateType.Prefinish)
            {
                for (int i = 0; i < task.m_TaskConditionsList.Count; i++)
                {
                    Z_Task_Conditions condtask = task.m_TaskConditionsList[i];
                    if (condtask.Process_sort == 13)
                    {//如果是地牢闯关任务，则把地牢层次返回
                        list.Add((int)condtask.Process_sort_par_List[0]);
                    }
                    else if (condtask.Process_sort == 14)
                    {//如果是环式地牢任务，则把环式地牢闯关返回
                        list.Add((int)condtask.Process_dialog_List[1]);
                    }
                    else
                    {

                    }
                }
            }
        }
        for (int cout = 0; cout < World_Task.Count; cout++)
        {
            var task = World_Task[cout] as Z_Task;
            if (task.m_TaskState != (int)TaskStateType.Prefinish)
            {
                for (int i = 0; i < task.m_TaskConditionsList.Count; i++)
                {
                    Z_Task_Conditions condtask = task.m_TaskConditionsList[i];
                    if (condtask.Process_sort == 13)
                    {//如果是地牢闯关任务，则把地牢层次返回
                        list.Add((int)condtask.Process_sort_par_List[0]);
                    }
                    else if (condtask.Process_sort == 14)
                    {//如果是环式地牢任务，则把环式地牢闯关返回
                        list.Add((int)condtask.Process_dialog_List[1]);
                    }
                    else
                    {

                    }
                }
            }
        }
        for (int cout = 0; cout < Limit_Task.Count; cout++)
        {
            var task = Limit_Task[cout] as Z_Task;
            if (task.m_TaskState != (int)TaskStateType.Prefinish)
            {
                for (int i = 0; i < task.m_TaskConditionsList.Count; i++)
                {
                    Z_Task_Conditions condtask = task.m_TaskConditionsList[i];
                    if (condtask.Process_sort == 13)
                    {//如果是地牢闯关任务，则把地牢层次返回
                        list.Add((int)condtask.Process_sort_par_List[0]);
                    }
                    else if (condtask.Process_sort == 14)
                    {//如果是环式地牢任务，则把环式地牢闯关返回
                        list.Add((int)condtask.Process_dialog_List[1]);
                    }
                    else
                    {

                    }
                }
            }
        }



        if (CheckHuan())
        {
            List<HuanTask> listHunTask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetHuanlist();
            Z_Task task = listHunTask[0].gettask();
            if (task != null)
            {
                if (task.m_TaskState != (int)TaskStateType.Prefinish)
                {
                    for (int i = 0; i < task.m_TaskConditionsList.Count; i++)
                    {
                        Z_Task_Conditions condtask = task.m_TaskConditionsList[i];
                        if (condtask.Process_sort == 13)
                        {//如果是地牢闯关任务，则把地牢层次返回
                            list.Add((int)condtask.Process_sort_par_List[0]);
                        }
                        else if (condtask.Process_sort == 14)
                        {//如果是环式地牢任务，则把环式地牢闯关返回
                            list.Add((int)condtask.Process_dialog_List[1]);
                        }
                        else
                        {

                        }
                    }
                }
            }
        }
        return list;
    }

    public void refreshshijietixing()
    {
        // Returns when more than one world task is held. Otherwise, if the first Weijie world
        // task's ID has ID % 100 == 1 (e.g. 301) and it can be accepted, the saved "id;flag"
        // string is reconciled. "id;1" or "id;0" for this ID returns unchanged, and anything else,
        // empty included, is rewritten to "id;0". Last, isShowWorldRW is raised when the saved
        // flag is 0 and the current level is a city.
        if (World_Task.Count > 1)
        {
            return;
        }

        if (Weijie_WorldTask.Count > 0)
        {
            Z_Task task = Weijie_WorldTask[0] as Z_Task;
            if (task.task_data.ID % 100 == 1 && Z_Scene_AtHome_Manager.getInstants().CheckTaskCanAccept(task))
            {
                string data = G_PlayerPrefsHandler.getInstance().getshijierenwu();

                if (data.Equals(task.task_data.getID() + ";1"))
                {//完成
                    return;
                }
                else if (data.Equals(string.Empty))
                {
                    //未完成 将世界任务保存到文件
                    G_PlayerPrefsHandler.getInstance().updateshijierenwu(task.task_data.getID() + ";0");
                }
                else if (data.Equals(task.task_data.getID() + ";0"))
                {//第一次接取不出特效
                    return;
                }
                else
                {
                    G_PlayerPrefsHandler.getInstance().updateshijierenwu(task.task_data.getID() + ";0");
                }
            }
        }
        if (CheckShiJieTiXing() && G_GameDataCentre.currentLevelType==Const.LEVEL_TYPE_CITY)
        {
            Const.isShowWorldRW = true;
        }
    }

    public bool CheckShiJieTiXing()
    {
        // Reads the saved "id;flag" string as integers: "301;0" gives true, "301;1" gives false,
        // and an empty string gives false.
        string data = G_PlayerPrefsHandler.getInstance().getshijierenwu();
        if (data.Equals(string.Empty))
        {
            return false;
        }
        else
        {
            int[] dataarray = Z_Tools.SplitStringToIntArray(data);
            if (dataarray[1] == 0)
            {
                return true;
            }
        }
        return false;
    }

    public void SetShiJieTiXing()
    {
        // Keeps the saved ID and sets its flag to 1, so CheckShiJieTiXing returns false
        // afterwards; does nothing when nothing is saved.
        string data = G_PlayerPrefsHandler.getInstance().getshijierenwu();
        if (data.Equals(string.Empty))
        {
            return;
        }
        else
        {
            int[] dataarray = Z_Tools.SplitStringToIntArray(data);
            G_PlayerPrefsHandler.getInstance().updateshijierenwu (dataarray[0]+";1");
        }
    }

    public void FinishLevelTask(int levelid, int nandu)
    {
        // Runs only when the VIP manager's getsaodang_wancheng_task value is positive. Each task
        // matching the level and nandu is marked complete and Prefinish locally, and its ID is
        // collected. Type 3 tasks also push their first condition's finish_value into the HuanTask
        // progress, and skills are checked for each ID.
        if (Z_Player_Manager.getInstants().GetVIPManager().getsaodang_wancheng_task() > 0)
        {
            List<int> tasklist = new List<int>(); 
            ArrayList tasklist1 = GetTaskByLevelIDAndNandu(levelid, nandu);
            for (int cout = 0; cout < tasklist1.Count; cout++)
            {
                Z_Task task = tasklist1[cout] as Z_Task;
                task.SetComplete();
                task.m_TaskState = (int)TaskStateType.Prefinish;
                tasklist.Add(task.task_data.getID());
                if (task.type == 3)
                {
                    List<HuanTask> listHunTask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetHuanlist();
                    if (listHunTask.Count == 0)
                    {
                        // This return leaves the whole method, so IDs collected so far are not
                        // sent and the refresh steps below are skipped.
                        return;
                    }
                    Z_Task_Conditions conditiontask = task.m_TaskConditionsList[0];
                    listHunTask[0].setCurrentLunCurrentHuanTaskJinDu(conditiontask.finish_value);
                }
				
				Z_Player_Manager.getInstants().getSkillManager().CheckTaskSkill(task.task_data.getID());
            }
            if (tasklist.Count > 0)
            {//发送
                // Parallel arrays go to the server with state 2 for every ID. Example: tasks 501
                // and 502 send {501, 502} and {2, 2}.
                int[] taskids = new int[tasklist.Count];
                int[] taskstates = new int[tasklist.Count];
                for (int i = 0; i < tasklist.Count; i++)
                {
                    taskids[i] = tasklist[i];
                    taskstates[i] = 2;
                }
                NetworkManager.getInstants().changeTaskState(taskids, taskstates);

                // Weijie lists, NPCs, the world-task flag and the level panel are refreshed only
                // after the server call is issued, and only when at least one task matched.
                RefreshWeijieRW();
                RefreshNpcTask();
                refreshshijietixing();
                Const.HALL_LEFT_RW_UPDATE = true;
                G_LevelInfoPanelManager.getInstance().initTaskInfo();
            }
        }
    }

    public static bool CheckHuan()
    {
        // HuanTask tasks count only when the actor level is above 40 (41 passes, 40 fails),
        // function_other_open[20] is positive and the HuanTask list is not empty. Callers that
        // index GetHuanlist()[0] rely on this last check.
        if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() > 40 &&
            Z_Player_Function.getInstants().function_other_open[20] > 0 &&
            Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetHuanlist().Count > 0)
        {
            return true;
        }
        return false;
    }

}

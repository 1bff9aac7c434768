/*
 * Keeps the runtime state of one quest, built from a table row that Z_Task_Control looks up by id
 * and from progress numbers the server sends in ISFSArray arrays. GetData reads a server record
 * and calls init, which expands the row into one trigger, three condition slots, one hand-in rule
 * and one reward list; GetFinishData only marks a quest finished. Game events reach the slots
 * through updataCondtion. taskDetected moves a Going quest to Prefinish once every slot with a
 * positive sort is met, using the Max_Conditions_Count that GetTaskConditions builds up. Static
 * helpers turn a quest into display text, and a MonoBehaviour collects material and texture names.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

/// <summary>
/// One quest. Each init call adds one trigger, one hand-in rule and one reward to their lists, and
/// the code reads index 0 of each; the condition list gets three slots whose order matches the
/// &amp;1, &amp;2 and &amp;3 markers in GetTaskDes.
/// </summary>
public class Z_Task
{
    /// <summary>
    /// Category taken from the quest id by integer division in init.
    /// </summary>
    public int type;

    /// <summary>
    /// Current stage as a TaskStateType value: Guide before acceptance, Going while conditions
    /// count, Prefinish once they are all met, and Finish when FinishLogic runs or GetFinishData
    /// reads the quest. GetTaskCurrentDialogList picks its dialog list by this value.
    /// </summary>
    public int      m_TaskState;
    /// <summary>
    /// Tracking flag, overwritten by each GetData record and by SetTracking.
    /// </summary>
    public int      m_TaskTracking          = 1;

    public int m_task_conditions_count;
    /// <summary>
    /// Number of condition slots with a positive Process_sort, raised by each GetTaskConditions
    /// call; taskDetected needs this many met slots. Neither Reset nor init sets it back to 0.
    /// </summary>
    public int Max_Conditions_Count;

    /// <summary>
    /// Table row for this quest; init and most methods dereference it, so it must be set before
    /// they run.
    /// </summary>
    public Z_Task_Data              task_data; //task common Data

    /// <summary>
    /// Filled by init; GetTaskCurrentDialogList reads entry 0 of the trigger list, and init copies
    /// entry 0 of the reward and hand-in lists into Reward and Complete.
    /// </summary>
    public ArrayList                m_TaskTriggerList       = new ArrayList();
    public List<Z_Task_Conditions> m_TaskConditionsList    = new List<Z_Task_Conditions>();
    public ArrayList                m_TaskCompleteList      = new ArrayList();
    public ArrayList                m_TaskRewardList        = new ArrayList();

    /// <summary>
    /// Replaced by init with entry 0 of the reward and hand-in lists; until then they are empty
    /// default objects.
    /// </summary>
    public Z_Task_Reward            Reward                  = new Z_Task_Reward();
    public Z_Task_Complete          Complete                = new Z_Task_Complete();

    public string                   task_name               = string.Empty;
    public string                   task_des                = string.Empty;

    public Z_Task()
    {

    }

    /// <summary>
    /// Reads one quest record from element index1 of the outer array and returns index1 + 1 so the
    /// caller can read the next record. The record is a sequence of ints: quest id, state,
    /// tracking, condition count, then one current value per condition slot in slot order. init
    /// runs between the header and the values because the slots must exist before their values can
    /// be stored.
    /// </summary>
    public int GetData(ISFSArray sfsa1, int index1)
    {
        ISFSArray sfsa = sfsa1.GetSFSArray(index1++);
        int index = 0;
        int task_id;
        // The id picks the table row from Z_Task_Control, and the row's ID is then set to the id
        // the server sent.
        task_id = sfsa.GetInt(index++);
        task_data = Z_Task_Control.getInstants().getTaskData(0, task_id);
        if (task_data != null)
        {
            task_data.ID = task_id;
        }
        else
            Z_Tools.DebugLogError("taskdata " + task_id + " error!!! task_data = null");
        m_TaskState = sfsa.GetInt(index++);
        m_TaskTracking = sfsa.GetInt(index++);
        m_task_conditions_count = sfsa.GetInt(index++);

        // init also sets m_task_conditions_count to 0.
        init();
        // One int is read per slot, so after a single init three values follow the header; for
        // example the record 203015,2,1,0,3,0,0 gives state 2, tracking 1 and slot values 3, 0 and
        // 0.
        for (int i = 0; i < this.m_TaskConditionsList.Count; ++i)
        {
            Z_Task_Conditions condition = m_TaskConditionsList[i];
            condition.SetCurentValue(sfsa.GetInt(index++));
        }

        return index1;
    }

    /// <summary>
    /// Reads only a quest id at index of a flat array of finished quests, marks the quest Finish
    /// and returns the next index. init is not called, so the name, conditions, hand-in rule and
    /// rewards are not built.
    /// </summary>
    public int GetFinishData(ISFSArray sfsa, int index)
    {
        int task_id;
        task_id = sfsa.GetInt(index++);
        task_data = Z_Task_Control.getInstants().getTaskData(0, task_id);
        if (task_data != null)
        {
            task_data.ID = task_id;
        }
        else Z_Tools.DebugLogError("taskdata id error!!! task_data = null");
        m_TaskState = (int)TaskStateType.Finish;

        return index;
    }

    /// <summary>
    /// Builds the quest's parts from task_data, which GetData must already have set. Order matters:
    /// Reward has to be taken from the reward list before getItemListByPerfession runs, because
    /// that method edits Reward's lists.
    /// </summary>
    public void init()
    {
        // For example, id 1200345 divided by 100000 gives type 12.
        type = task_data.ID / 100000;
        task_name = Z_Tools.dialog_text_get(task_data.Quest_name);
        task_des = Z_Tools.dialog_text_get(task_data.Quest_description);
        m_task_conditions_count = 0;
        // Each call appends, and every GetTaskConditions call below adds to Max_Conditions_Count
        // for a slot with a positive sort; slots with sorts 5, 0 and 0 give a count of 1.
        m_TaskTriggerList.Add(GetTaskTrigger());

        m_TaskConditionsList.Add(GetTaskConditions(0));

        m_TaskConditionsList.Add(GetTaskConditions(1));

        m_TaskConditionsList.Add(GetTaskConditions(2));

        m_TaskCompleteList.Add(GetTaskComplete());

        m_TaskRewardList.Add(GetTaskReward());
        Reward = m_TaskRewardList[0] as Z_Task_Reward;
        // A reward parameter of exactly "1" turns on removal of equipment meant for other
        // professions; null or any other text keeps every reward.
        if (Reward.Reward_par != null && Reward.Reward_par.Equals("1"))
        {
            getItemListByPerfession();
        }
        Complete = m_TaskCompleteList[0] as Z_Task_Complete;
    }

    /// <summary>
    /// Sends the new tracking value to the server through NetworkManager before storing it locally,
    /// then raises Const.HALL_LEFT_RW_UPDATE, the same flag taskDetected raises on completion.
    /// </summary>
    public void SetTracking(int valud)
    {
        NetworkManager.getInstants().checkTaskInfo("SetTrack", this.task_data.ID,valud);
        m_TaskTracking = valud;
        Const.HALL_LEFT_RW_UPDATE = true;
    }

    public int GetTracking()
    {
        return m_TaskTracking;
    }

    /// <summary>
    /// Returns the quest to Guide and clears each condition's progress; the trigger, hand-in rule,
    /// rewards and Max_Conditions_Count are left as they are.
    /// </summary>
    public void Reset()
    {
        m_TaskState = (int)TaskStateType.Guide;
        m_task_conditions_count = 0;
        foreach (Z_Task_Conditions mc in m_TaskConditionsList)
        {
            mc.ResetCondition();

        }
    }

    /// <summary>
    /// Copies the obtain fields from the table row and turns each dialog key into a Z_Dialogs
    /// object; a key of "0" adds nothing, so a column holding only "0" gives an empty list.
    /// </summary>
    public Z_Task_Trigger GetTaskTrigger()
    {
        Z_Task_Trigger temp = new Z_Task_Trigger();
        temp.Obtain_sort = this.task_data.Obtain_sort;
        temp.Obtain_sort_par = this.task_data.Obtain_sort_par;
        temp.Obtain_condition = this.task_data.Obtain_condition;
        temp.Obtain_con_par = this.task_data.Obtain_con_par;
        ArrayList dialogList = Z_Tools.createStringListFromString(this.task_data.Obtain_dialog);
        foreach (string str in dialogList)
        {
            if (!str.Equals("0"))
            {
                Z_Dialogs daialog = new Z_Dialogs();
                daialog.init(Z_Tools.dialog_text_get(str));
                temp.Obtain_dialog.Add(daialog);
            }
        }
        return temp;
    }

    /// <summary>
    /// Builds condition slot 0, 1 or 2 from the row's column set 01, 02 or 03; the three branches
    /// differ only in the columns read. Any other index returns an empty condition with
    /// Process_sort 0, which is not counted in Max_Conditions_Count and never reports met.
    /// </summary>
    public Z_Task_Conditions GetTaskConditions(int index)
    {
        Z_Task_Conditions temp = new Z_Task_Conditions();
        if (index == 0)
        {
            temp.Process_sort = this.task_data.Process_sort01;
            temp.Process_sort_par_List = Z_Tools.createIntListFromString(this.task_data.Process_sort_par01);
            temp.Process_sort_num_List = Z_Tools.createIntListFromString(this.task_data.Process_sort_num01);
            // The first number of the count column is the target that detectedCond compares
            // against, so that column needs at least one entry. Party rule and time limit come
            // from the same row fields for every slot.
            temp.finish_value = (int)temp.Process_sort_num_List[0];
            temp.m_need_user = task_data.getNum_restricted();
            // Int32.Parse throws on text that is not a whole number, so the time field must hold
            // digits; 0 means no time limit in updataCondtion.
            temp.m_finishtime = Int32.Parse(task_data.getTime_num02());
            ArrayList stringList;
            stringList = Z_Tools.createStringListFromString(this.task_data.Process_dialog01);
            // For sorts 1, 4, 5, 11, 12 and 14 the dialog column holds numbers, not dialog keys;
            // CheckLevelTask, CheckLevelidAndNandu, GetTaskLevel and updataCondtion later cast
            // them back to int as level ids or filters.
            if (temp.Process_sort == 1 || temp.Process_sort == 4 || temp.Process_sort == 5 || temp.Process_sort == 11 || temp.Process_sort == 12 || temp.Process_sort == 14)
            {
                for (int i = 0; i < stringList.Count; ++i)
                {
                    string str = stringList[i].ToString();
                    int param;
                    if (int.TryParse(str, out param))
                    {
                    }

                    // TryParse leaves param at 0 when the text does not parse, and the value is
                    // added either way, so each position in this list matches the same position in
                    // the column.
                    temp.Process_dialog_List.Add(param);
                }
            }
            else
            {
                // Other sorts turn each nonzero key into a Z_Dialogs object, so here "0" entries
                // are dropped and later positions move up.
                foreach (string dialogKey in stringList)
                {
                    if (!dialogKey.Equals("0"))
                    {
                        Z_Dialogs daialog = new Z_Dialogs();
                        daialog.init(Z_Tools.dialog_text_get(dialogKey));
                        temp.Process_dialog_List.Add(daialog);
                    }
                }
            }
        }
        else if (index == 1)
        {
            // Same steps as slot 0, reading the 02 columns.
            temp.Process_sort = this.task_data.Process_sort02;
            temp.Process_sort_par_List = Z_Tools.createIntListFromString(this.task_data.Process_sort_par02);
            temp.Process_sort_num_List = Z_Tools.createIntListFromString(this.task_data.Process_sort_num02);
            temp.finish_value = (int)temp.Process_sort_num_List[0];
            temp.m_need_user = task_data.getNum_restricted();
            temp.m_finishtime = Int32.Parse(task_data.getTime_num02());
            ArrayList stringList;
            stringList = Z_Tools.createStringListFromString(this.task_data.Process_dialog02);
            if (temp.Process_sort == 1 || temp.Process_sort == 4 || temp.Process_sort == 5 || temp.Process_sort == 11 || temp.Process_sort == 12 || temp.Process_sort == 14)
            {
                for (int i = 0; i < stringList.Count; ++i)
                {
                    string str = stringList[i].ToString();
                    int param;
                    if (int.TryParse(str, out param))
                    {
                    }

                    temp.Process_dialog_List.Add(param);
                }
            }
            else
            {
                foreach (string dialogKey in stringList)
                {
                    if (!dialogKey.Equals("0"))
                    {
                        Z_Dialogs daialog = new Z_Dialogs();
                        daialog.init(Z_Tools.dialog_text_get(dialogKey));
                        temp.Process_dialog_List.Add(daialog);
                    }
                }
            }
        }
        else if (index == 2)
        {
            // Same steps as slot 0, reading the 03 columns.
            temp.Process_sort = this.task_data.Process_sort03;
            temp.Process_sort_par_List = Z_Tools.createIntListFromString(this.task_data.Process_sort_par03);
            temp.Process_sort_num_List = Z_Tools.createIntListFromString(this.task_data.Process_sort_num03);
            temp.finish_value = (int)temp.Process_sort_num_List[0];
            temp.m_need_user = task_data.getNum_restricted();
            temp.m_finishtime = Int32.Parse(task_data.getTime_num02());
            ArrayList stringList;
            stringList = Z_Tools.createStringListFromString(this.task_data.Process_dialog03);
            if (temp.Process_sort == 1 || temp.Process_sort == 4 || temp.Process_sort == 5 || temp.Process_sort == 11 || temp.Process_sort == 12 || temp.Process_sort == 14)
            {
                for (int i = 0; i < stringList.Count; ++i)
                {
                    string str = stringList[i].ToString();
                    int param;
                    if (int.TryParse(str, out param))
                    {
                    }

                    temp.Process_dialog_List.Add(param);
                }
            }
            else
            {
                foreach (string dialogKey in stringList)
                {
                    if (!dialogKey.Equals("0"))
                    {
                        Z_Dialogs daialog = new Z_Dialogs();
                        daialog.init(Z_Tools.dialog_text_get(dialogKey));
                        temp.Process_dialog_List.Add(daialog);
                    }
                }
            }
        }
        // Counting here means every slot built adds to the total taskDetected requires, whatever
        // index it was built for.
        if (temp.Process_sort > 0)
        {
            Max_Conditions_Count++;
        }
        return temp;
    }

    /// <summary>
    /// Copies the hand-in sort and parameter and builds its dialogs, skipping "0" keys as the
    /// trigger does.
    /// </summary>
    public Z_Task_Complete GetTaskComplete()
    {
        Z_Task_Complete temp = new Z_Task_Complete();
        temp.Complete_sort = this.task_data.Complete_sort;
        temp.Complete_par = this.task_data.Complete_par;
        ArrayList dialogList = Z_Tools.createStringListFromString(this.task_data.Complete_dialog);
        foreach (string str in dialogList)
        {
            if (!str.Equals("0"))
            {
                Z_Dialogs daialog = new Z_Dialogs();
                daialog.init(Z_Tools.dialog_text_get(str));
                temp.Complete_dialog.Add(daialog);
            }

        }
        return temp;
    }

    /// <summary>
    /// Builds two parallel lists in which entry i of Reward_Num_List is the amount for entry i of
    /// Reward_ID_List. Currency is added first and items after, so currency ids come before item
    /// ids.
    /// </summary>
    public Z_Task_Reward GetTaskReward()
    {
        Z_Task_Reward temp = new Z_Task_Reward();
        temp.Reward_sort = this.task_data.Rewar_level;
        temp.Reward_ID_List = new ArrayList();
        temp.Reward_par = this.task_data.getReward_level_par();
        temp.Reward_Num_List = new ArrayList();
        // The currency column is read as id, amount pairs: the ++i inside the loop takes the
        // amount, so the loop moves two places per pair. For a,500,b,20 the ids become a and b and
        // the amounts 500 and 20. An entry equal to RewardType.Null is skipped alone, without
        // taking an amount.
        ArrayList coins = Z_Tools.createIntListFromString(this.task_data.Reward_currency);
        for (int i = 0; i < coins.Count; i++)
        {
            int coin = (int)coins[i];
            if (coin == (int)RewardType.Null)
                continue;
            temp.Reward_ID_List.Add(coins[i]);
            temp.Reward_Num_List.Add(coins[++i]);
        }
        // Item rewards come from two columns matched by position, so the amount column needs at
        // least as many entries as the id column; an id equal to RewardType.Null is dropped
        // together with its amount.
        ArrayList a = Z_Tools.createIntListFromString(this.task_data.Reward01_par);
        ArrayList b = Z_Tools.createIntListFromString(this.task_data.Reward01_num);
        for (int i = 0; i < a.Count; i++)
        {
            int item = (int)a[i];
            if (item == (int)RewardType.Null)
                continue;
            temp.Reward_ID_List.Add(a[i]);
            temp.Reward_Num_List.Add(b[i]);
        }

        return temp;
    }

    /// <summary>
    /// Picks the dialog list for the current stage: the trigger's dialogs in Guide, in Going the
    /// list of the first condition whose first parameter equals npc_id, and the hand-in dialogs in
    /// Prefinish. Finish, or Going with no matching condition, gives null.
    /// </summary>
    public ArrayList GetTaskCurrentDialogList(int npc_id)
    {
        if (m_TaskState == (int)TaskStateType.Guide)
        {
            Z_Task_Trigger ztt = m_TaskTriggerList[0] as Z_Task_Trigger;
            return ztt.Obtain_dialog;
        }
        else if (m_TaskState == (int)TaskStateType.Going)
        {
            foreach (Z_Task_Conditions condition in m_TaskConditionsList)
            {
                if ((int)condition.Process_sort_par_List[0] == npc_id)
                {
                    return condition.Process_dialog_List;
                }
            }
        }
        else if (m_TaskState == (int)TaskStateType.Prefinish)
        {
            return this.Complete.Complete_dialog;
        }

        return null;
    }

    public bool updataAccept(int type, int changeType, int cond)
    {
        return true;
    }

    /// <summary>
    /// Moves the quest to Going and returns true.
    /// </summary>
    public bool Accept()
    {
        m_TaskState = (int)TaskStateType.Going;

        return true;
    }


    /// <summary>
    /// Offers one game event to every condition slot and returns true if at least one slot took it;
    /// a slot takes it only when the sort, party and time checks in
    /// Z_Task_Conditions.updataCondtion pass. Progress is stored here, and taskDetected checks it.
    /// </summary>
    public bool updataCondtion(int type, int changeType, int cond, int fujian)
    {
        bool updata_success = false;
        foreach (Z_Task_Conditions condition in m_TaskConditionsList)
        {
            if (condition.updataCondtion(type, changeType, cond, fujian))
            {
                updata_success = true;
            }
        }
        return updata_success;
    }

    /// <summary>
    /// Offers an event to the hand-in rule; when the rule accepts it, Z_TaskCompleteManager is
    /// started with the quest id and the event values, and true is returned.
    /// </summary>
    public bool updataFinish(int type, int changeType, int cond)
    {
        bool updata_success = false;
        if (this.Complete.updateComplete(type, changeType, cond))
        {
            Z_TaskCompleteManager.getInstants().StartTaskComplete(this.task_data.ID, type, changeType, cond);
            updata_success = true;
        }

        return updata_success;
    }

    /// <summary>
    /// Marks the quest Finish whatever the arguments and returns true.
    /// </summary>
    public bool FinishLogic(int ctype, int changeType, int valud)
    {
        m_TaskState = (int)TaskStateType.Finish;
        return true;
    }

    /// <summary>
    /// Checks a Going quest and returns 1 when it has just moved to Prefinish, else 0; other stages
    /// return 0 and change nothing. A second call after the move returns 0 because the state is no
    /// longer Going.
    /// </summary>
    public int taskDetected(Z_Player_Manager player_manager)
    {
        int current_complate = 0;
        if (m_TaskState == (int)TaskStateType.Going)
        {
            int current_cond_step = 0;
            foreach (Z_Task_Conditions condition in m_TaskConditionsList)
            {
                // Slots of sort 0 report 0 and so never add to current_cond_step; with sorts 5, 0
                // and 0 the quest needs one met slot, matching a Max_Conditions_Count of 1.
                int cond = condition.detectedCond();
                if (cond > 0)
                {
                    current_cond_step++;
                }

            }
            // A quest whose slots all have sort 0 has a target of 0 and moves on at the first
            // check.
            if (current_cond_step >= this.Max_Conditions_Count)
            {
                m_TaskState = (int)TaskStateType.Prefinish;

                // For the five MaintaskList guide quests, the guide info is also told of the
                // completion, with the quest id passed as text.
                if (this.task_data.getID() == (int)MaintaskList.Intro || this.task_data.getID() == (int)MaintaskList.MoveRight || this.task_data.getID() == (int)MaintaskList.MoveLeft || this.task_data.getID() == (int)MaintaskList.Jump || this.task_data.getID() == (int)MaintaskList.Attack)
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("3", this.task_data.getID().ToString());
                }
                
                // After the state change: notify G_GameDataCentre, clear the condition count, then
                // raise the hall flag.
                G_GameDataCentre.taskFinish(this.task_data.getID());

                m_task_conditions_count = 0;
                Const.HALL_LEFT_RW_UPDATE = true;
                current_complate = 1;
            }
        }
        return current_complate;
    }

    public void taskSendEvent(int type, int valued)
    {
    }

    /// <summary>
    /// Builds the overview text, replacing &amp;1, &amp;2 and &amp;3 with "current/target" from
    /// condition slots 0, 1 and 2; slot 0 at 2 of 5 turns "Kill &amp;1" into "Kill 2/5". A sort 12
    /// slot shows beijicount instead of its stored value. Each marker needs the slot at that index,
    /// so only quests built by init work here.
    /// </summary>
    public static string GetTaskDes(Z_Task showtask, int beijicount = 0)
    {
        string task_overview = Z_Tools.dialog_text_get(showtask.task_data.Quest_overview);

        if (task_overview.Contains("&1"))
        {
            Z_Task_Conditions task = showtask.m_TaskConditionsList[0];
            int value = task.GetCurentValue();
            if (task.Process_sort == 12)
            {
                value = beijicount;
            }
            string new_value = value + "/" + task.finish_value;
            task_overview = task_overview.Replace("&1", new_value);
        }

        if (task_overview.Contains("&2"))
        {
            Z_Task_Conditions task = showtask.m_TaskConditionsList[1];
            int value = task.GetCurentValue();
            if (task.Process_sort == 12)
            {
                value = beijicount;
            }
            string new_value = value + "/" + task.finish_value;
            task_overview = task_overview.Replace("&2", new_value);
        }

        if (task_overview.Contains("&3"))
        {
            Z_Task_Conditions task = showtask.m_TaskConditionsList[2];
            int value = task.GetCurentValue();
            if (task.Process_sort == 12)
            {
                value = beijicount;
            }
            string new_value = value + "/" + task.finish_value;
            task_overview = task_overview.Replace("&3", new_value);
        }
        return task_overview;
    }

    /// <summary>
    /// Builds the hint for how the quest is picked up: a UI text chosen by obtain sort, whose "XXX"
    /// is replaced by the target name, which is an item, a level, an NPC or, for Extendevent1, the
    /// NPC where the earlier quest is handed in. With no name found the placeholder stays "XXX"; an
    /// obtain sort not listed gives an empty string.
    /// </summary>
    public static string GetTaskAccept(Z_Task showtask)
    {

        string tipText = string.Empty;
        string targetName = "XXX";
        if (showtask.task_data.getObtain_sort() == (int)MaintaskObtainSortType.UseItem)
        {
            tipText = Z_Tools.ui_chars_get("shiyongdaojujieshourenwu");

            Z_Item_data id = Z_Item_data_Control.getInstants().getItemDataByID(showtask.task_data.getObtain_sort_par());
            targetName = id.getName(true);
        }
        else if (showtask.task_data.getObtain_sort() == (int)MaintaskObtainSortType.EnterTheLevelStart)
        {
            tipText = Z_Tools.ui_chars_get("jinruchangjingjieshourenwu");

            targetName = C_Level_Status_Control.getInstance().GetLevelNameByLevelID(showtask.task_data.getObtain_sort_par());
        }
        else if (showtask.task_data.getObtain_sort() == (int)MaintaskObtainSortType.Talk2Npc)
        {
            tipText = Z_Tools.ui_chars_get("yunpcduihuajieshourenwu");

            Z_Npc_data nd = Z_Npc_control.getInstants().getNpcDataForID(showtask.task_data.getObtain_sort_par());
            if (nd != null)
            {
                targetName = Z_Tools.dialog_text_get(nd.Npc_name);
            }
        }
        else if (showtask.task_data.getObtain_sort() == (int)MaintaskObtainSortType.Extendevent1)
        {
            tipText = Z_Tools.ui_chars_get("houxurenwujieshourenwu");
            // For Extendevent1 the obtain parameter is an earlier quest id, and that quest's
            // hand-in parameter is read as an NPC id.
            int earlierTaskId = showtask.task_data.getObtain_sort_par();
            Z_Task_Data td = Z_Task_Control.getInstants().getTaskDataByID(earlierTaskId);
            if (td != null)
            {
                Z_Npc_data nd = Z_Npc_control.getInstants().getNpcDataForID(td.getComplete_par());
                targetName = Z_Tools.dialog_text_get(nd.Npc_name);
            }

        }
        tipText = tipText.Replace("XXX", targetName);
        return tipText;
    }

    /// <summary>
    /// Builds the hint for how the quest is handed in: "XXX" becomes the NPC name for Talk2Npc or
    /// an item name for any other nonzero sort. Sort 0 names no target, so its text comes back
    /// unchanged.
    /// </summary>
    public static string GetTaskComplete(Z_Task showtask)
    {
        string tipText = string.Empty;
        string targetName = "XXX";
        if (showtask.task_data.getComplete_sort() == (int)CompleteSortType.Talk2Npc)
        {
            tipText = Z_Tools.ui_chars_get("henpcduihuatijiaorenwu");
            Z_Npc_data nd = Z_Npc_control.getInstants().getNpcDataForID(showtask.task_data.getComplete_par());
            if (nd != null)
            {
                targetName = Z_Tools.dialog_text_get(nd.Npc_name);
            }
        }
        else if (showtask.task_data.getComplete_sort() == 0)
        {
            tipText = Z_Tools.ui_chars_get("renwujiemiantijiaorenwu");
        }
        else
        {
            tipText = Z_Tools.ui_chars_get("shiyongdaojutijiaorenwu");
            Z_Item_data id = Z_Item_data_Control.getInstants().getItemDataByID(showtask.task_data.getComplete_par());
            if (id != null)
            {
                targetName = id.getName(true);
            }
        }
        tipText = tipText.Replace("XXX", targetName);
        return tipText;
    }

    /// <summary>
    /// Tells whether the quest's conditions point at levelid. Slots are checked in order and the
    /// first match returns true, but the first slot whose sort is not 1, 4, 5, 8, 11 or 12 ends the
    /// search with false, so later slots are looked at only after handled slots that did not match.
    /// </summary>
    public bool CheckLevelTask(int levelid)
    {
        for (int i = 0; i < this.m_TaskConditionsList.Count; i++)
        {
            Z_Task_Conditions taskcondition = this.m_TaskConditionsList[i];
            // For these sorts the level id is the first parameter; for sort 1 it is the first
            // number in the dialog column.
            if (taskcondition.Process_sort == 4 || taskcondition.Process_sort == 11 || taskcondition.Process_sort == 12)
            {
                if (levelid == (int)taskcondition.Process_sort_par_List[0])
                {
                    return true;
                }
            }
            else if (taskcondition.Process_sort == 1)
            {
                if (levelid == (int)taskcondition.Process_dialog_List[0])
                {
                    return true;
                }
            }
            else if (taskcondition.Process_sort == 5)
            {
                // Sort 5 names a level in its first dialog number; 0 there means no level is
                // given, and the level is found from the monster id in the first parameter.
                if ((int)taskcondition.Process_dialog_List[0] != 0)
                {
                    if (levelid == (int)taskcondition.Process_dialog_List[0])
                    {
                        return true;
                    }
                }
                else
                {
                    int tmplevelid = 0;
                    int tmpdistid = 0;
                    G_LevelMonsterInfoControl.getInstance().Getlevidanddisid((int)taskcondition.Process_sort_par_List[0], out tmplevelid, out tmpdistid);
                    // A level of -1 from the lookup sends the search through the district and
                    // incident tables, checking the districts of levelid for an incident with that
                    // monster; any other level must equal levelid.
                    if (tmplevelid == -1)
                    {
                        ArrayList districtids = G_LevelDistrictInfoControl.getInstance().getDistrictListForLevelID(levelid);
                        if (districtids.Count > 0)
                        {
                            ArrayList secids = G_DistrictBaseInfoControl.getInstance().GetDistidsBylist(districtids);
                            if (G_LevelIncidentControl.getInstance().CheckIncidentMonster((int)taskcondition.Process_sort_par_List[0], secids))
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        if (tmplevelid == levelid)
                            return true;
                    }
                }
            }
            else if (taskcondition.Process_sort == 8)
            {
                if (levelid == (int)taskcondition.Process_sort_par_List[0])
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Like CheckLevelTask, but also filters by nandu, where a filter value of 0 matches any nandu.
    /// For sorts 4, 11 and 12 the filter is the first dialog number; for sorts 1 and 5 it is the
    /// second, the first being the level. Sort 5 without a level does not check nandu.
    /// </summary>
    public bool CheckLevelidAndNandu(int levelid, int nandu)
    {
        for (int i = 0; i < this.m_TaskConditionsList.Count; i++)
        {
            Z_Task_Conditions taskcondition = this.m_TaskConditionsList[i];
            if (taskcondition.Process_sort == 4 || taskcondition.Process_sort == 11 || taskcondition.Process_sort == 12)
            {
                if (levelid == (int)taskcondition.Process_sort_par_List[0])
                {
                    if ((int)taskcondition.Process_dialog_List[0] == 0 || nandu == (int)taskcondition.Process_dialog_List[0])
                    {
                        return true;
                    }
                }
            }
            else if (taskcondition.Process_sort == 1)
            {
                if (levelid == (int)taskcondition.Process_dialog_List[0])
                {
                    if (nandu == (int)taskcondition.Process_dialog_List[1] || (int)taskcondition.Process_dialog_List[1] == 0)
                    {
                        return true;
                    }
                }
            }
            else if (taskcondition.Process_sort == 5)
            {
                if ((int)taskcondition.Process_dialog_List[0] != 0)
                {
                    if (levelid == (int)taskcondition.Process_dialog_List[0])
                    {
                        if (nandu == (int)taskcondition.Process_dialog_List[1] || (int)taskcondition.Process_dialog_List[1] == 0)
                        {
                            return true;
                        }
                    }
                }
                else
                {

                    // Here the monster and levelid are looked up together; any district other than
                    // -1 means the monster is in this level and gives true, while -1 falls back to
                    // the incident tables.
                    int tmpdistid = 0;
                    G_LevelMonsterInfoControl.getInstance().Getdistricbymonstandlevel((int)taskcondition.Process_sort_par_List[0], levelid, out tmpdistid);
                    if (tmpdistid == -1)
                    {
                        //get incidents fpr district
                        ArrayList districtids = G_LevelDistrictInfoControl.getInstance().getDistrictListForLevelID(levelid);
                        if (districtids.Count > 0)
                        {
                            ArrayList secids = G_DistrictBaseInfoControl.getInstance().GetDistidsBylist(districtids);
                            if (G_LevelIncidentControl.getInstance().CheckIncidentMonster((int)taskcondition.Process_sort_par_List[0], secids))
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Sets each condition's value to its target, so detectedCond reports every slot met except
    /// sort 0, and except sort 12 unless m_setbeiji is already set.
    /// </summary>
    public void SetComplete()
    {
        for (int i = 0; i < this.m_TaskConditionsList.Count; i++)
        {
            Z_Task_Conditions taskcondition = this.m_TaskConditionsList[i];
            taskcondition.SetCurentValue(taskcondition.finish_value);
        }
    }

    /// <summary>
    /// Drops equipment rewards the player's profession cannot use. Coin, Bind and Money are kept,
    /// as is every id of 200000 or more; a smaller id is removed when Z_Equip_data_Control has no
    /// data for it or its profession is neither 0 nor the player's. With profession 2, an item of
    /// profession 3 goes and one of profession 0 stays.
    /// </summary>
    public void getItemListByPerfession()
    {
        int myProfession = Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
        List<int> tmpItemList = new List<int>();
        for (int i = 0; i < Reward.Reward_ID_List.Count; i++)
        {
            int itemid = (int)Reward.Reward_ID_List[i];
            if (itemid == (int)RewardType.Coin || itemid == (int)RewardType.Bind || itemid == (int)RewardType.Money)
                continue;
            if (itemid < 200000)
            {
                Z_Equip_data itemData = Z_Equip_data_Control.getInstants().getEquipDataByID(itemid);
                if (itemData != null && (itemData.getProfession() == 0 || itemData.getProfession() == myProfession))
                    continue;
                else
                {
                    tmpItemList.Add(itemid);
                    continue;
                }
            }
        }
        // Removal goes by value and takes the first matching entry from both lists at the same
        // index, so ids and amounts stay aligned. The break removes one entry per collected id; an
        // id listed twice is collected twice, so both copies go.
        for (int i = 0; i < tmpItemList.Count; i++)
        {
            for (int j = 0; j < Reward.Reward_ID_List.Count; j++)
            {
                if ((int)Reward.Reward_ID_List[j] == tmpItemList[i])
                {
                    Reward.Reward_ID_List.RemoveAt(j);
                    Reward.Reward_Num_List.RemoveAt(j);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns the level the quest leads to, decided by the first condition slot alone: the first
    /// parameter for sorts 4, 8, 11 and 12, the first dialog number or a monster lookup for sort 5,
    /// and 0 for any other sort, sort 1 included, or when nothing is found.
    /// </summary>
    public int GetTaskLevel()
    {
        for (int i = 0; i < this.m_TaskConditionsList.Count; i++)
        {
            Z_Task_Conditions taskcondition = this.m_TaskConditionsList[i];
            if (taskcondition.Process_sort == 4 || taskcondition.Process_sort == 11 || taskcondition.Process_sort == 12)
            {
                return (int)taskcondition.Process_sort_par_List[0];
            }
            else if (taskcondition.Process_sort == 5)
            {
                if ((int)taskcondition.Process_dialog_List[0] != 0)
                {
                    return (int)taskcondition.Process_dialog_List[0];
                }
                else
                {
                    int tmplevelid = 0;
                    int tmpdistid = 0;
                    G_LevelMonsterInfoControl.getInstance().Getlevidanddisid((int)taskcondition.Process_sort_par_List[0], out tmplevelid, out tmpdistid);
                    // When the direct lookup gives level -1, the chain runs monster to incidents,
                    // incidents to district ids, district ids to a level; -1 in either result
                    // returns 0.
                    if (tmplevelid == -1)
                    {
                        //get incidents fpr district
                        ArrayList incidents = G_LevelIncidentControl.getInstance().GetIncidentsByMonster((int)taskcondition.Process_sort_par_List[0]);
                        ArrayList districtids = G_DistrictBaseInfoControl.getInstance().GetSecidsByIncidetns(incidents);
                        G_LevelDistrictInfoControl.getInstance().GetLeveIIDBySencids(districtids, out tmplevelid, out tmpdistid);
                        if (tmplevelid == -1 || tmpdistid == -1)
                        {
                            return 0;
                        }
                        else
                        {
                            return tmplevelid;
                        }

                    }
                    else
                    {
                        return tmplevelid;
                    }
                }
            }
            else if (taskcondition.Process_sort == 8)
            {
                return (int)taskcondition.Process_sort_par_List[0];
            }
            else
            {
                return 0;
            }
        }
        return 0;
    }
}

/// <summary>
/// Hand-in rule of a quest: updateComplete adds to cur_value when an event of its sort carries the
/// expected parameter, and detectedCond reports on cur_value against finish_value.
/// </summary>
public class Z_Task_Complete
{
    public int Complete_sort;
    public int Complete_par;

    public ArrayList Complete_dialog = new ArrayList();

    private int cur_value;
    private int finish_value;


    public Z_Task_Complete()
    {

    }

    public void ResetComplete()
    {
        cur_value = 0;
    }

    /// <summary>
    /// Accepts an event only when ctype equals Complete_sort, that sort is Talk2Npc or 10, and
    /// valud equals Complete_par; the matched value itself is added to cur_value.
    /// </summary>
    public bool updateComplete(int ctype, int changeType, int valud)
    {
        bool updata_ok = false;
        if (Complete_sort == ctype)
        {
            if (Complete_sort == (int)CompleteSortType.Talk2Npc)
            {
                int par = Complete_par;
                if (par == valud)	//完成条件(满足任意1个)
                {
                    cur_value += valud;
                    updata_ok = true;
                }
            }
            else if (ctype == 10)
            {
                int par = Complete_par;
                if (par == valud)	//完成条件(满足任意1个)
                {
                    cur_value += valud;
                    updata_ok = true;
                }
            }
        }

        return updata_ok;
    }

    /// <summary>
    /// Sorts 1, Using, Talk2Npc and 10 report 1 when cur_value is above finish_value; any other
    /// sort reports 0.
    /// </summary>
    public int detectedCond()
    {
        if (Complete_sort == 1)
        {
            if (cur_value > finish_value)
            {
                return 1;
            }
        }
        else if (Complete_sort == (int)CompleteSortType.Using)
        {
            if (cur_value > finish_value)
            {
                return 1;
            }
        }
        else if (Complete_sort == (int)CompleteSortType.Talk2Npc)
        {
            if (cur_value > finish_value)
            {
                return 1;
            }
        }
        else if (Complete_sort == 10)
        {
            if (cur_value > finish_value)
            {
                return 1;
            }
        }
        return 0;
    }
}


/// <summary>
/// Progress of one condition slot. Its parameter, count and dialog lists come from one column set
/// of the table row; updataCondtion changes cur_value, and detectedCond compares it with
/// finish_value.
/// </summary>
public class Z_Task_Conditions
{
    public int Process_sort;
    public ArrayList Process_sort_par_List = new ArrayList();
    public ArrayList Process_sort_num_List = new ArrayList();
    public ArrayList Process_dialog_List = new ArrayList();
    /// <summary>
    /// Party rule checked against TeamManager's count of members in battle: 0 allows any count, 1
    /// needs exactly one, 2 more than one, 4 exactly four; any other value blocks every update.
    /// </summary>
    public int m_need_user;
    /// <summary>
    /// Limit compared with Time.time minus G_GameDataCentre.startTime; 0 means no limit.
    /// </summary>
    public int m_finishtime;
    private int cur_value;
    public int finish_value;
    /// <summary>
    /// Set by a sort 12 update; a sort 12 slot cannot report met until it is set, even when
    /// cur_value is already within finish_value. ResetCondition does not clear it.
    /// </summary>
    private bool m_setbeiji;
    int mytemp = 1;


    public Z_Task_Conditions()
    {
    }

    public void ResetCondition()
    {
        cur_value = 0;
    }

    /// <summary>
    /// Applies one event to this slot and returns whether the slot took it. The event passes three
    /// checks in turn: sort, party size and time limit. The sort branch then compares the first
    /// parameter with changeType and either replaces cur_value with valud or adds valud to it.
    /// fujian is compared with the first dialog number, where 0 accepts any fujian.
    /// </summary>
    public bool updataCondtion(int ctype, int changeType, int valud, int fujian = 0)
    {
        bool updata_ok = false;
        // A slot of sort 14 also takes sort 5 events, which then run the sort 5 branch because
        // ctype is 5.
        if (ctype == Process_sort || (Process_sort == 14 && ctype == 5))
        {
            if (m_need_user == 0 || (m_need_user == 1 && (TeamManager.getInstants().getTeamMemberInBattle() == 1)) || (m_need_user == 2 && (TeamManager.getInstants().getTeamMemberInBattle() > 1)) || (m_need_user == 4 && (TeamManager.getInstants().getTeamMemberInBattle() == 4)))
            {
                // With m_finishtime 120, startTime 30 and Time.time 140, the elapsed 110 passes;
                // at Time.time 160 the elapsed 130 is refused.
                if (m_finishtime == 0 || m_finishtime >= (Time.time - G_GameDataCentre.startTime))
                {
                    if (ctype == 1)
                    {
                        // Sort 1 stores valud as the new value instead of adding it, so a smaller
                        // later valud lowers the progress.
                        int tag = (int)Process_sort_par_List[0];
                        if (tag == changeType)	//完成条件
                        {
                            cur_value = valud;
                            updata_ok = true;
                        }
                    }
                    else if (ctype == 2)
                    {
                        // Sort 2 adds valud, so events add up: two events of 3 with a target of 5
                        // reach 6 and the slot is met.
                        int tag = (int)Process_sort_par_List[0];
                        if (tag == changeType)	//完成条件
                        {
                            cur_value += valud;
                            updata_ok = true;
                        }
                    }
                    else if (ctype == 3)
                    {
                        // A first parameter of -1 never matches for sorts 3, 4, 11 and 12.
                        int tag = (int)Process_sort_par_List[0];
                        if (tag != -1 && tag == changeType)	//完成条件
                        {
                            cur_value = valud;
                            updata_ok = true;
                        }
                    }
                    else if (ctype == 4)
                    {
                        int tag = (int)Process_sort_par_List[0];
                        // fujian must equal the first dialog number unless that number is 0; a
                        // number of 3 accepts only fujian 3.
                        int par = (int)Process_dialog_List[0];
                        if (tag != -1 && tag == changeType)	//完成条件
                        {
                            if (fujian == par || par == 0)
                            {
                                cur_value += valud;
                                updata_ok = true;
                            }
                        }
                    }
                    else if (ctype == 5)
                    {
                        int tag = (int)Process_sort_par_List[0];
                        int par = (int)Process_dialog_List[0];
                        if (tag == changeType)		//完成条件
                        {
                            if (par == fujian || par == 0)
                            {
                                cur_value += valud;
                                updata_ok = true;
                            }
                        }
                    }
                    else if (ctype == 6)
                    {
                        // Sort 6 treats a required type of 0 as matching any changeType and stores
                        // valud.
                        int requiredType = (int)Process_sort_par_List[0];
                        if (requiredType == 0 || requiredType == changeType)	//完成条件
                        {
                            cur_value = valud;
                            updata_ok = true;
                        }
                    }
                    else if (ctype == 9)
                    {
                        int requiredType = (int)Process_sort_par_List[0];
                        if (requiredType == changeType)	//完成条件
                        {
                            cur_value += valud;
                            updata_ok = true;
                        }
                    }
                    else if (ctype == 10)
                    {
                        int requiredType = (int)Process_sort_par_List[0];
                        if (requiredType == changeType)	//完成条件
                        {
                            cur_value += valud;
                            updata_ok = true;
                        }
                    }
                    else if (ctype == 11)
                    {
                        int tag = (int)Process_sort_par_List[0];
                        // Sort 11 takes an event only when valud already reaches the first count,
                        // then stores it; with a count of 3, valud 2 is ignored and valud 4 is
                        // stored, which meets the slot.
                        int finish_num = (int)Process_sort_num_List[0];
                        int par = (int)Process_dialog_List[0];
                        if (tag != -1 && tag == changeType)		//完成条件
                        {
                            if (fujian == par || par == 0)
                            {
                                if (finish_num <= valud)
                                {
                                    cur_value = valud;
                                    updata_ok = true;
                                }
                            }
                        }
                    }
                    else if (ctype == 12)
                    {
                        // Sort 12 stores valud and sets m_setbeiji; detectedCond then reports met
                        // while the value stays at or below finish_value, so a target of 3 is met
                        // by 2 but not by 4.
                        int tag = (int)Process_sort_par_List[0];
                        int par = (int)Process_dialog_List[0];
                        if (tag != -1 && tag == changeType)		//完成条件
                        {
                            if (fujian == par || par == 0)
                            {
                                m_setbeiji = true;

                                cur_value = valud;
                                updata_ok = true;
                            }
                        }
                    }
                    else if (ctype == 13)
                    {
                        int tag = (int)Process_sort_par_List[0];
                        if (tag == changeType)
                        {
                            cur_value += valud;
                            updata_ok = true;
                        }
                    }
                    else if (ctype == 0)
                    {
                        // Sort 0 reports the event as taken without changing progress, and such a
                        // slot still never reports met.
                        updata_ok = true;
                    }
                    else if (ctype == 8)
                    {
                        // Sorts 8, 9, 10 and 13 add valud when the first parameter matches
                        // changeType, while 16 below stores it.
                        int prossid = (int)Process_sort_par_List[0];
                        if (prossid == changeType)
                        {
                            cur_value += valud;
                            updata_ok = true;
                        }
                    }

					else if (ctype == 16)
					{
						int prossid = (int)Process_sort_par_List[0];
						if (prossid == changeType)
						{
							cur_value = valud;
							updata_ok = true;
						}
					}
                    else
                    {
                        // Sorts without their own branch, such as 7 or 14, add valud on a
                        // first-parameter match.
                        int tag = (int)Process_sort_par_List[0];
                        if (tag == changeType)	//完成条件
                        {
                            cur_value += valud;
                            updata_ok = true;
                        }
                    }
                }
            }
        }
        return updata_ok;
    }

    /// <summary>
    /// Returns 1 when the slot is met: cur_value at or above finish_value for all sorts but 0 and
    /// 12, the m_setbeiji rule for sort 12, and never for sort 0. With a target of 5, value 5 gives
    /// 1 and value 4 gives 0.
    /// </summary>
    public int detectedCond()
    {
        if (Process_sort == 0)
        {
            return 0;
        }
        else if (Process_sort == 12)
        {
            if (m_setbeiji == true && cur_value <= finish_value)
            {
                return 1;
            }
            return 0;
        }
        if (cur_value < finish_value)
        {
            return 0;
        }

        return 1;
    }

    public void SetCurentValue(int curvalue)
    {
        cur_value = curvalue;
    }

    public int GetCurentValue()
    {
        return cur_value;
    }

    static Dictionary<string, int> je;
    /// <summary>
    /// Runs the keyed send for "1" to "10"; only keys 1, 7 and 8 send anything, each a world event
    /// of type 3 carrying the player's getTotalScore, getActormax_hp or getActormax_sp value as an
    /// int.
    /// </summary>
    public static void MyInitSend()
    {
        for (int i = 1; i <= 10; i++)
        {
            MyInitSend(i.ToString());
        }
    }
    public static void MyInitSend(string Process_sort_par0)
    {
         switch (Process_sort_par0)
        {
            case "1":
                Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(3, (int)QuestExtendevent5.Ientevent1, Z_Player_Manager.getInstants().getPlayeInfo().getTotalScore(), 0);
                break;
            case "2":
                break;
            case "3":
                break;
            case "4":
                break;
            case "5":
                break;
            case "6":
                break;
            case "7":
                Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(3, (int)QuestExtendevent5.Ientevent7, (int)Z_Player_Manager.getInstants().getPlayeInfo().getActormax_hp(), 0);
                break;
            case "8":
                Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(3, (int)QuestExtendevent5.Ientevent8, (int)Z_Player_Manager.getInstants().getPlayeInfo().getActormax_sp(), 0);
                break;
            case "9":
                break;
            case "10":
                break;
            default:
                break;
        }
    }
}

/// <summary>
/// Reward of a quest: parallel id and amount lists filled by Z_Task.GetTaskReward and trimmed by
/// getItemListByPerfession.
/// </summary>
public class Z_Task_Reward
{
    public int Reward_sort;
    public string Reward_par;
    public int Reward_num;
    public ArrayList Reward_ID_List = new ArrayList();
    public ArrayList Reward_Num_List = new ArrayList();

    int type;
    int cur_value;
    int finish_value;


    public Z_Task_Reward()
    {

    }

    public void updataReward(int ctype, int changeType, int valud)
    {
        cur_value += valud;
    }

    /// <summary>
    /// Reports 1 once the values summed by updataReward exceed finish_value.
    /// </summary>
    public int detectedCond()
    {
        if (cur_value > finish_value)
        {
            return 1;
        }
        return 0;
    }
}

/// <summary>
/// Obtain data of a quest; GetTaskTrigger replaces all four numbers from the table row.
/// </summary>
public class Z_Task_Trigger
{
    public int Obtain_sort = 1;
    public int Obtain_sort_par = 1;
    public int Obtain_condition = 2;
    public int Obtain_con_par = 1;
    public ArrayList Obtain_dialog = new ArrayList();
}


/// <summary>
/// On Start, walks every MeshRenderer under this object and builds a text with one
/// "material;texture" line per distinct material name that has a main texture.
/// </summary>
public class Z_RCL_SceneMatTexName : MonoBehaviour
{
    ArrayList mat_name_list = new ArrayList();

    void Start()
    {
        // GetComponentsInChildren also returns this object's own renderer and, by default, skips
        // inactive children.
        MeshRenderer[] mat_rendererList = transform.GetComponentsInChildren<MeshRenderer>();

        string tex_name_str = "str:\n";
        mat_name_list.Clear();
        for (int i = 0; i < mat_rendererList.Length; i++)
        {
            MeshRenderer m_r = mat_rendererList[i];
            // Reading material gives the renderer its own material instance, which is why Unity
            // appends " (Instance)" to the name; removing it lets renderers sharing a material
            // fall into one entry, so "Rock (Instance)" becomes "Rock".
            if (m_r.material != null && m_r.material.mainTexture != null)
            {
                string mat_name = m_r.material.name.Replace(" (Instance)", string.Empty);
                // The list is cleared first and checked here, so each material name is written
                // once even when many renderers use it, with the texture name of the first
                // renderer seen.
                if(!mat_name_list.Contains(mat_name))
                {
                    tex_name_str += mat_name;
                    tex_name_str += ";";
                    tex_name_str += m_r.material.mainTexture.name;
                    tex_name_str += "\n";

                    mat_name_list.Add(mat_name);
                }
            }
        }
    }
}

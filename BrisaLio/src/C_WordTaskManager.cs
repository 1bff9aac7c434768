/*
 * Drives the world task panel. RefreshData decides which task to show, then counts down either to
 * its start on m_opentime or to its end on m_stoptime; those countdowns chain taskstarttime and
 * taskstoptime, and the end countdown re-runs RefreshData. taskbtn sends the request for the
 * current state, and RefreshRecive polls static flags on Z_TaskCompleteMonoManager until a reply
 * arrives or 35 s pass. Panels are swapped by moving one to (10000,10000) and the other to the
 * origin, not by deactivating them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_WordTaskManager : MonoBehaviour
{
    public static bool g_reciveend=false;
    public static float g_endtime=0;
    public static bool g_result=false;

    public GameObject m_waitobj;
    public GameObject m_showobj;
    public GameObject m_openbtnobj;

    public UILabel m_btnlabel;
    public GameObject m_accepttask;
    public C_FinishAnimal m_finish;
    

    public UILabel m_taskname;
    public UILabel m_taskdetail;    
    public UILabel m_finishlabel;
    public C_Task_Jiangli[] m_jianglis;

    public C_TimeUpdate m_opentime;
    public C_TimeUpdate m_stoptime;

    /// <summary>
    /// The task now shown. It is null when neither the table nor the quest list yields one, and
    /// then taskbtn does nothing.
    /// </summary>
    Z_Task m_wordtask;

    /// <summary>
    /// m_iswaite keeps RefreshRecive looping; m_waitetime counts the seconds spent waiting for a
    /// reply.
    /// </summary>
    bool m_iswaite;
    float m_waitetime;

    public static bool g_recivestart=false;

    /// <summary>
    /// Callback from show, run by startrouting after path finding starts.
    /// </summary>
    System.Action m_taskhide;

    public void show(System.Action taskhide){
        m_taskhide=taskhide;
        gameObject.SetActive(true);
        m_waitobj.SetActive(true);
        m_showobj.SetActive(true);
        RefreshData();
    }

    public void hide(){
        gameObject.SetActive(false);
    }

    public void RefreshData(){
        // The table task is built fresh on each call. A quest-list entry is preferred only when
        // its ID matches, so the server-held m_TaskState is kept.
        System.Collections.ArrayList arraytask=Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetChinkonTaskList();
        Z_Task playertask=null;
        #region 通过表查询 是否在任务列表里查任务 如果查询不到用开始时间结束时间判断 如果在任务列表任务ID同样使用服务器下发的任务
        Z_Task_Data ztaskdata=Z_Task_Control.getInstants().GetCurrentWorldTask();
        if (ztaskdata!=null)
        {
            playertask=new Z_Task();
            playertask.task_data=ztaskdata;
            playertask.init();
        }
        #endregion

        if(arraytask==null||arraytask.Count==0)
        {
            m_wordtask=playertask;
        }else{
            Z_Task curtask = arraytask[0] as Z_Task;
            // Only the first list entry is compared. A mismatched entry is removed from the
            // player's quests and replaced by the table task.
            if (playertask != null && curtask.task_data.getID() == playertask.task_data.getID())
            {
                m_wordtask=curtask;
            }else{
                Z_Player_Manager.getInstants().getPlayer_QuestInfo().removeTask(curtask);
                m_wordtask=playertask;
            }
        }
        if(m_wordtask==null )
        {
            // No task: the wait panel shows with its timer stopped at 00:00:00 and the open button
            // hidden.
            m_openbtnobj.SetActive(false);
            m_opentime.SetStop(0);
            m_waitobj.transform.localPosition=new Vector3(0,0,0);
            m_showobj.transform.localPosition=new Vector3(10000,10000,0);
            return;
        }
        #region 判断任务的开始和结束
        long taskstart=Z_Tools.GetCTimeTick(m_wordtask.task_data.getTime_num01());
        long taskend=Z_Tools.GetCTimeTick(m_wordtask.task_data.getTime_num02());
        // A positive time left until the start tick means the task has not started yet.
        double timestart= TimeManager.InstanceForMainZone.GetSurPlus(taskstart);

        if(timestart>0)
        {
            
            m_openbtnobj.SetActive(false);
            // When this countdown ends, taskstarttime switches panels and starts the end
            // countdown.
            m_opentime.SetStart(timestart,taskstarttime);
            m_waitobj.transform.localPosition=new Vector3(0,0,0);
            m_showobj.transform.localPosition=new Vector3(10000,10000,0);
        }else{
          
            m_waitobj.transform.localPosition=new Vector3(10000,10000,0);
            m_showobj.transform.localPosition=new Vector3(0,0,0);         
            double timeend=TimeManager.InstanceForMainZone.GetSurPlus(taskend);
            m_stoptime.SetStart(timeend,taskstoptime);
        }
        #endregion
        #region 道具显示
        // All slots are hidden first so slots left from a previous task don't stay visible.
        for (int i = 0; i < m_jianglis.Length; i++) {
            m_jianglis[i].hide();
        }
        for (int i = 0; i < m_wordtask.Reward.Reward_ID_List.Count; i++) {            
            int itemid= (int)m_wordtask.Reward.Reward_ID_List[i];
            int itemnum= (int)m_wordtask.Reward.Reward_Num_List[i];
            // Slot i always belongs to reward i, so a zero id leaves its slot hidden rather than
            // shifting later rewards. m_jianglis needs at least as many slots as there are
            // rewards.
            if (itemid == 0)
            {
                continue;
            }
            m_jianglis[i].show(itemid, itemnum);
        }
        #endregion

        m_taskname.text=m_wordtask.task_name;
        m_taskdetail.text=m_wordtask.task_des;
        SetTaskStast();

    }


    #region 任务里的按钮函数
    /// <summary>
    /// States 0 to 2 show the action button with accept, give-up or submit text and reset the
    /// finish mark. State 3 hides the button and shows the mark, and state 4 only hides the button.
    /// </summary>
    public void SetTaskStast(){
        switch (m_wordtask.m_TaskState)
        {
            //NO_CURRENT_TASK 0 ;可接受
            //NO_ACCEPT_TASK 1 ;可放弃
            //NO_FINISH_TASK 2;可提交
            //FINISH_TASK 3 ;已完成
            //FAIL_TASK 4;已失败
            case 0:
                m_accepttask.SetActive(true);
                m_btnlabel.text=Z_Tools.ui_chars_get("jieshourenwu");
                m_finish.init();
                break;
            case 1:
                m_accepttask.SetActive(true);
                m_btnlabel.text=Z_Tools.ui_chars_get("fangqirenwu");
                m_finish.init();
                break;
            case 2:
                m_accepttask.SetActive(true);
                m_btnlabel.text=Z_Tools.ui_chars_get("tijiaorenw");
                m_finish.init();
                break;
            case 3:
                m_accepttask.SetActive(false);
                m_finish.setshow();
                break;
            case 4:
                m_accepttask.SetActive(false);
                break;
            default:
                break;
                
        }
    }

    public void openbtn()
    {
        // Switches to the task panel without starting any countdown.
        m_waitobj.transform.localPosition=new Vector3(10000,10000,0);
        m_showobj.transform.localPosition=new Vector3(0,0,0);
    }
    public void taskstarttime()
    {
        m_waitobj.transform.localPosition=new Vector3(10000,10000,0);
        m_showobj.transform.localPosition=new Vector3(0,0,0);
        // Re-reads the end tick so the end countdown starts from the time left when the start
        // countdown reached zero.
        long taskend=Z_Tools.GetCTimeTick(m_wordtask.task_data.getTime_num02());

        double timeend=TimeManager.InstanceForMainZone.GetSurPlus(taskend);
        m_stoptime.SetStart(timeend,taskstoptime);
    }
    public void taskstoptime()
    {
        // Runs when the end countdown reaches zero; RefreshData then picks the next task or shows
        // the wait panel.
        RefreshData();
    }

    public void startrouting()
    {
        C_AutoFindPath.CheckTaskPath(m_wordtask);
        if (m_taskhide!=null)
        {
            m_taskhide();
        }
    }

    public void taskbtn()
    {
        if (m_wordtask==null)
            return;

        // g_status 3 marks this panel as the one awaiting a reply. RefreshRecive acts on reply
        // flags only while g_status still holds 3.
        Z_TaskCompleteMonoManager.g_status=3;
        switch (m_wordtask.m_TaskState)
        {
            //NO_CURRENT_TASK 0 ;可接受
            //NO_ACCEPT_TASK 1 ;可放弃
            //NO_FINISH_TASK 2;可提交
            //FINISH_TASK 3 ;已完成
            //FAIL_TASK 4;已失败
            case 0:
                // The request depends on the state: add for 0, give up for 1, and for 2 a submit
                // carrying the task's completion type and parameter.
                NetworkManager.getInstants().checkTaskInfo("PlayerAddTask",m_wordtask.task_data.ID,0,0);
                break;
            case 1:
                NetworkManager.getInstants().checkTaskInfo("PlayerGiveUpTask",m_wordtask.task_data.ID,m_wordtask.m_TaskState);
                break;
            case 2:
                NetworkManager.getInstants().checkTaskInfo("FinishLogic",m_wordtask.task_data.ID,m_wordtask.task_data.Complete_sort,0,m_wordtask.task_data.Complete_par);
                break;
            case 3:
                break;
            case 4:
                break;
        }

        // A modal wait dialog stays up until RefreshRecive sees a reply or times out.
        C_WaiteControl.ShowDialog();
        m_waitetime=0;
        m_iswaite=true;
        StartCoroutine("RefreshRecive");
    }

    IEnumerator RefreshRecive(){
        while (m_iswaite)
        {

            // Reply to the add request. Each reply flag is cleared when handled so a later poll
            // doesn't act on it twice.
            if(Z_TaskCompleteMonoManager.g_status==3&&Z_TaskCompleteMonoManager.g_reciveaddtask==true)
            {
                C_WaiteControl.HideDialog();
                m_iswaite=false;
                m_waitetime=0;
                Z_TaskCompleteMonoManager.g_reciveaddtask=false;

                if(Z_TaskCompleteMonoManager.g_result==true)
                {
                    Z_TaskCompleteMonoManager.g_result=false;
                    // Local quest info changes only after the server confirms; RefreshData then
                    // redraws from it.
                    Z_Player_Manager.getInstants().getPlayer_QuestInfo().PlayerAddTask(m_wordtask);
                    //刷新界面
                    RefreshData();
                }else{
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"),0.0f,false);
                }
            }

            if(Z_TaskCompleteMonoManager.g_status==3&&Z_TaskCompleteMonoManager.g_recivegiveup==true)
            {
                C_WaiteControl.HideDialog();
                m_iswaite=false;
                m_waitetime=0;
                Z_TaskCompleteMonoManager.g_recivegiveup=false;
                if(Z_TaskCompleteMonoManager.g_result==true)
                {
                    Z_TaskCompleteMonoManager.g_result=false;
                    Z_Player_Manager.getInstants().getPlayer_QuestInfo().PlayerGiveUpTask(m_wordtask);
                    //刷新界面
                    RefreshData();
                }else{
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"),0.0f,false);
                }
            }
            if(Z_TaskCompleteMonoManager.g_status==3&&Z_TaskCompleteMonoManager.g_recivefinishtask==true)
            {
                C_WaiteControl.HideDialog();
                m_iswaite=false;
                m_waitetime=0;
                Z_TaskCompleteMonoManager.g_recivefinishtask=false;
                // g_resulttype 1 means success and 2 means a full bag; any other value shows the
                // network error tip.
                if(Z_TaskCompleteMonoManager.g_resulttype==1)
                {
                    
                    Z_TaskCompleteMonoManager.g_resulttype=-1;
                    Z_TaskCompleteMonoManager.g_result=false;
                    // The finish animation plays only if the local finish also succeeds. When it
                    // ends it calls SetTaskStast to show the new state.
                    if(Z_Player_Manager.getInstants().getPlayer_QuestInfo().PlayerFinishTask(m_wordtask,m_wordtask.task_data.Complete_sort,0,m_wordtask.task_data.Complete_par))
                    {
                        m_accepttask.SetActive(false);
                        m_finish.startfinish(SetTaskStast);
                        
                    }

                }else if(Z_TaskCompleteMonoManager.g_resulttype==2)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"),0.0f,false);
                }
                else{
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"),0.0f,false);
                }

            }

            // m_waitetime adds the last frame's deltaTime once per pass. After about 35 s without
            // a reply, the dialog closes and a network error tip appears.
            if(m_waitetime>35)
            {
                C_WaiteControl.HideDialog();
                m_iswaite=false;
                m_waitetime=0;
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"),0.0f,false);
            }else{
                m_waitetime+=Time.deltaTime;
                yield return new WaitForSeconds(0.02f);
            }
            
        }
    }
    #endregion

}

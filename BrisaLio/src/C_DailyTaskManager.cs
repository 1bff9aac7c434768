/*
 * Drives the daily task panel. show() rebuilds the list from the player's quest info, ordering
 * tasks as in progress, ready to submit, not accepted, then finished, and fills the fixed row
 * components and the detail panel. The selected task travels through the static g_taskclick, which
 * rows and the detail panel set before calling back in. Button handlers send a network request,
 * open the wait dialog and start RefreshRecive, which polls static result flags raised elsewhere,
 * updates local quest data and calls show() again. A countdown to the daily refresh time calls
 * TimeIsUp to request a new set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class C_DailyTaskManager : MonoBehaviour {
	/// <summary>
	/// Raised elsewhere when a daily refresh reply arrives, with g_result telling whether it
	/// succeeded; RefreshRecive clears only this flag.
	/// </summary>
	public static bool g_dailychange=false;
	public static bool g_result=false;
	
	/// <summary>
	/// Setting this from anywhere makes the next Update rebuild the list once, using the hide
	/// callback from the last show().
	/// </summary>
	public static bool g_refreshdaily=false;
	public static bool g_timerefreshdaily=false;
	/// <summary>
	/// The selected task. Rows and the detail panel write it before invoking their callbacks, and
	/// RefreshRecive nulls it after a successful action, so Taskbtn does nothing until a task is
	/// picked again.
	/// </summary>
	public static Z_Task g_taskclick;
	/// <summary>
	/// The detail panel that last pressed its task button; the finish branch of RefreshRecive plays
	/// its finish animation.
	/// </summary>
	public static C_Dailytaskinformanger g_clickdailytaskinfor;
	
	
	public GameObject m_taskparent;
	public UIDraggablePanel m_dragpanel;
	
	public UITable m_table;
	public C_Dailytaskinformanger m_dailyshow;
	/// <summary>
	/// Fixed row components; only the first m_showlist.Length sorted tasks are shown.
	/// </summary>
	public C_Daily_one[] m_showlist;
	public C_TimeUpdate m_updatetime;
	public UILabel m_count;
	public UISlider m_questpoint;
	
	
	ArrayList m_tasklist;
	GameObject m_taskinfor;
	
	
	List<GameObject> m_taskobjlist;
	List<C_Dailytaskinformanger> m_taskitems;
	
	/// <summary>
	/// True while RefreshRecive is polling; every exit path sets it false, which ends the loop
	/// after its current pass.
	/// </summary>
	bool m_iswaite;
	float m_waitetime;
	Vector3 m_localposition;
	Vector4 m_cliprange;
	Action m_taskhide;
	/// <summary>
	/// Records the scroll parent's starting position and clip range so shuaxin can put the list
	/// back where it started.
	/// </summary>
	void Awake(){
		m_localposition=m_taskparent.transform.localPosition;
		UIPanel paneltemp=(UIPanel)m_taskparent.GetComponent("UIPanel");
		m_cliprange=paneltemp.clipRange;
		 
	}
	void Update(){
		if(g_refreshdaily){
			g_refreshdaily=false;
			show(m_taskhide);
		}
	}
	
	public void show(Action taskhide){
		
		m_taskhide=taskhide;
		// Clears objects kept from a previous call; on the first call these lists are still null.
		if(m_taskobjlist!=null){
			for(int i=0;i<m_taskobjlist.Count;i++){
				Destroy(m_taskobjlist[i]);
			}
			
			m_taskobjlist.Clear();
			m_taskitems.Clear();
		}
		
		gameObject.SetActive (true);
		
		m_taskobjlist=new List<GameObject>();
		m_taskitems=new List<C_Dailytaskinformanger>();
		
		m_questpoint.sliderValue=0;
		// Finished count over a fixed 15, e.g. 7 finished tasks give "7/15".
		m_count.text=Z_Player_Manager.getInstants().getPlayer_QuestInfo().Current_Finis_Daily_Count+"/15";
		double lasttime=TimeManager.InstanceForMainZone.GetSurPlus(Z_Player_Manager.getInstants().getPlayer_QuestInfo().current_Daily_Quest_refreshtime);
		
		// When the refresh time has already passed, a refresh is requested instead of building the
		// list, and RefreshRecive rebuilds it if the reply succeeds.
		if(lasttime<=0.0){
			TimeIsUp();
		}else{
		m_updatetime.SetStart((float)lasttime,TimeIsUp);
		m_tasklist=Z_Player_Manager.getInstants ().getPlayer_QuestInfo().GetNoTaskList();
		// With no tasks, the rows and detail panel keep whatever they showed before.
		if(m_tasklist==null||m_tasklist.Count==0){
			return;
		}
		ArrayList Unaccepted=new ArrayList();
		ArrayList Processing=new ArrayList();
		ArrayList Submitted=new ArrayList();
		ArrayList Finished=new ArrayList();
		// Buckets tasks by state; a task in any other state is left out of the display.
		for(int i=0;i<m_tasklist.Count;i++){
			Z_Task tempdata=m_tasklist[i] as Z_Task;
			if(tempdata.m_TaskState==(int)TaskStateType.Prefinish){
				//提交
				Submitted.Add(tempdata);
			}else if(tempdata.m_TaskState==(int)TaskStateType.Going){
				//进行中
				Processing.Add(tempdata);
			}else if(tempdata.m_TaskState==(int)TaskStateType.Guide){
				//未接受
				Unaccepted.Add(tempdata);
			}else if(tempdata.m_TaskState==(int)TaskStateType.Finish){
				//已完成
				Finished.Add(tempdata);
			}
			
		}
		
		
		// The concatenation order sets the row order, e.g. states [Finish, Going, Guide] become
		// [Going, Guide, Finish].
		m_tasklist=new ArrayList();
		
		
		for(int i=0;i<Processing.Count;i++){
			m_tasklist.Add(Processing[i]);
			
		}
		for(int i=0;i<Submitted.Count;i++){
			m_tasklist.Add(Submitted[i]);
		}
		for(int i=0;i<Unaccepted.Count;i++){
			m_tasklist.Add(Unaccepted[i]);
		}
		for(int i=0;i<Finished.Count;i++){
			m_tasklist.Add(Finished[i]);
		}
		
		
		if(null==m_taskinfor){
			m_taskinfor=Z_Tools.LoadResourcesPrefab("UI/Task/DailyTaskPack");
		}
		for(int i=0;i<m_tasklist.Count;i++){
			Z_Task tempdata=m_tasklist[i] as Z_Task;
			// The first task in sorted order becomes the default selection; callers that need a
			// different one restore g_taskclick after show() returns.
			if(i==0){
				g_taskclick=tempdata;
			}
			if(i<m_showlist.Length){
				m_showlist[i].Init(tempdata,taskclick);
			}
		}
		taskclick();
		
		}
	}
	
	
	
	/// <summary>
	/// Spaces the layout steps over about 0.6 s: it repositions the table, then the panel clipping,
	/// restores the saved position and clip range, and repositions the table once more after the
	/// restore.
	/// </summary>
	public IEnumerator shuaxin(){
		yield return new WaitForSeconds(0.1f);
		m_table.repositionNow=true;
		yield return new WaitForSeconds(0.2f);
		m_dragpanel.repositionClipping=true;
		yield return new WaitForSeconds(0.2f);
		m_taskparent.transform.localPosition=m_localposition;
		UIPanel paneltemp=(UIPanel)m_taskparent.GetComponent("UIPanel");
		paneltemp.clipRange=m_cliprange;
		yield return new WaitForSeconds(0.1f);
		m_table.repositionNow=true;
	}
	
	public void hide(){
		gameObject.SetActive (false);
	}
	/// <summary>
	/// Requests the daily task list and waits. The reply is picked up in RefreshRecive through one
	/// of the refresh flags, which are set elsewhere.
	/// </summary>
	public void resetbtn(){
		NetworkManager.getInstants ().checkTaskInfo ("RequestDialyTask", 0);
		C_WaiteControl.ShowDialog();
		m_waitetime=0.0f;
		m_iswaite=true;
		StartCoroutine("RefreshRecive");
	}
	
	/// <summary>
	/// Called as the countdown callback and from show() when the refresh time has already passed.
	/// </summary>
	public void TimeIsUp(){
		NetworkManager.getInstants ().checkTaskInfo ("refreshDailyTask", 0);
		C_WaiteControl.ShowDialog();
		m_waitetime=0.0f;
		m_iswaite=true;
		StartCoroutine("RefreshRecive");
	}
	
	/// <summary>
	/// Sends the request that matches the selected task's state, then waits for the reply. g_status
	/// is set to 2 first because RefreshRecive only accepts add, give-up and finish replies while
	/// it is 2.
	/// </summary>
	public void Taskbtn(){
		if(null==g_taskclick){
			return;
		}
		Z_TaskCompleteMonoManager.g_status=2;
		
		
		switch(g_taskclick.m_TaskState){
		case 0:
			//add
			NetworkManager.getInstants().checkTaskInfo("PlayerAddTask",g_taskclick.task_data.ID,0,0);
		break;
		case 1:
			//adonne
			NetworkManager.getInstants().checkTaskInfo("PlayerGiveUpTask",g_taskclick.task_data.ID,g_taskclick.m_TaskState);
		break;
		case 2:
			//完成
			NetworkManager.getInstants().checkTaskInfo("FinishLogic",g_taskclick.task_data.ID,g_taskclick.task_data.Complete_sort,0,g_taskclick.task_data.Complete_par);
		break;
		case 3:
			break;
		case 4:
			break;
		}
		C_WaiteControl.ShowDialog();
		m_waitetime=0.0f;
		m_iswaite=true;
		StartCoroutine("RefreshRecive");
	}
	
	/// <summary>
	/// Polls every 0.02 s for a reply flag. Each reply branch hides the wait dialog and clears its
	/// flag before acting, so a reply is handled once. On failure a tip is shown and the list is
	/// not rebuilt.
	/// </summary>
	IEnumerator RefreshRecive(){
		while(m_iswaite){
			if(Z_TaskCompleteMonoManager.g_status==2&&Z_TaskCompleteMonoManager.g_reciveaddtask){
				C_WaiteControl.HideDialog();
				m_iswaite=false;
				m_waitetime=0.0f;
				Z_TaskCompleteMonoManager.g_reciveaddtask=false; 
				if(Z_TaskCompleteMonoManager.g_result){
					Z_TaskCompleteMonoManager.g_result=false;
					// Applies the accepted task to local quest data before show() reads that data.
					Z_Player_Manager.getInstants ().getPlayer_QuestInfo().PlayerAddTask(g_taskclick);

					// show() resets g_taskclick to the first row, so the chosen task is saved and
					// restored to keep it selected in the detail panel.
					Z_Task temptask=g_taskclick;
					show(m_taskhide);
					g_taskclick=temptask;
					taskclick();
					g_clickdailytaskinfor=null;
					g_taskclick=null;
				}else{
					Z_Tip_Manager.getInstants ().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"),0.0f,false);
				}
			}
			if(Z_TaskCompleteMonoManager.g_status==2&&Z_TaskCompleteMonoManager.g_recivegiveup){
				C_WaiteControl.HideDialog();
				m_iswaite=false;
				m_waitetime=0.0f;
				Z_TaskCompleteMonoManager.g_recivegiveup=false; 
				if(Z_TaskCompleteMonoManager.g_result){
					Z_TaskCompleteMonoManager.g_result=false;
					Z_Player_Manager.getInstants().getPlayer_QuestInfo().PlayerGiveUpTask(g_taskclick);
					Z_Task temptask=g_taskclick;
					show(m_taskhide);
					g_taskclick=temptask;
					taskclick();
					
					g_clickdailytaskinfor=null;
					g_taskclick=null;
				}else{
					Z_Tip_Manager.getInstants ().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"),0.0f,false);
				}
			}
			
			if(Z_TaskCompleteMonoManager.g_status==2&&Z_TaskCompleteMonoManager.g_recivefinishtask){
				C_WaiteControl.HideDialog();
				m_iswaite=false;
				m_waitetime=0.0f;
				Z_TaskCompleteMonoManager.g_recivefinishtask=false; 
				if(Z_TaskCompleteMonoManager.g_result){
					Z_TaskCompleteMonoManager.g_result=false;
					
					// The list is rebuilt only if the local finish succeeds; otherwise the
					// selection and the panels stay as they were.
					if(Z_Player_Manager.getInstants().getPlayer_QuestInfo().PlayerFinishTask(g_taskclick,g_taskclick.task_data.Complete_sort,0,g_taskclick.task_data.Complete_par)){
						m_questpoint.sliderValue=0;
						Z_Task temptask=g_taskclick;
						show(m_taskhide);
						g_taskclick=temptask;
						taskclick();
						// Relies on g_clickdailytaskinfor having been set by the detail panel's
						// task button.
						g_clickdailytaskinfor.bofangfinish();
						g_clickdailytaskinfor=null;
						g_taskclick=null;
					}
				}else{
					Z_Tip_Manager.getInstants ().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"),0.0f,false);
				}
			}
			//刷新
			if(g_dailychange){
				C_WaiteControl.HideDialog();
				m_iswaite=false;
				m_waitetime=0.0f;
				g_dailychange=false;
				if(g_result){
					show(m_taskhide);
				}else{
					Z_Tip_Manager.getInstants ().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"),0.0f,false);
				}
			}
			
			if(g_timerefreshdaily){
				C_WaiteControl.HideDialog();
				m_iswaite=false;
				m_waitetime=0.0f;
				g_timerefreshdaily=false;
				
				// The list is rebuilt only on success; on failure it is left as it was so the
				// passed refresh time does not send another request.
				if(g_result){
					show(m_taskhide);
				}else{
					Z_Tip_Manager.getInstants ().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"),0.0f,false);
				}
			}
			
			
			
			// m_waitetime adds one frame's deltaTime per pass while each pass waits at least 0.02
			// s. When a pass spans two frames of about 0.017 s, the 35 limit is reached after
			// roughly 70 s of real time.
			if(m_waitetime>35.0f){
				C_WaiteControl.HideDialog();
				m_iswaite=false;
				m_waitetime=0.0f;
				Z_Tip_Manager.getInstants ().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"),0.0f,false);
			}else{
				
				m_waitetime+=Time.deltaTime;
				yield return new WaitForSeconds(0.02f);
			}
			}
	}
	/// <summary>
	/// Loads g_taskclick into the detail panel and redraws each row's highlight against its ID;
	/// g_taskclick must be non-null here.
	/// </summary>
	public void taskclick(){
		
		m_dailyshow.Init(g_taskclick,Taskbtn,startautorouting);
		
		for(int i=0;i<m_showlist.Length;i++){
			m_showlist[i].SetBg(g_taskclick.task_data.getID());
		}
	}
	
	/// <summary>
	/// Starts path finding to the selected task, then calls the hide callback passed to show().
	/// </summary>
	public void startautorouting(){
		
		C_AutoFindPath.CheckTaskPath(g_taskclick);
		if(m_taskhide!=null){
			m_taskhide();
		}
	
	}
	public void endautorouting(){
	}
}

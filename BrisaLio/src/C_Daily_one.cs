/*
 * One row in the daily task list. Init binds a task and a click callback, sets the
 * quality-coloured name and a state icon, and for a completed task replaces the name with a
 * countdown to the daily refresh. SetBg redraws the icon and background, picking the highlighted
 * variant when the row's task is the selected one.
 */
using UnityEngine;

public class C_Daily_one : MonoBehaviour {
	
	public UISprite m_bg;
	public UISprite m_ico;
	public UILabel m_taskname;
	public C_TimeUpdate m_timeupdate;
	
	Z_Task m_taskdata;
	System.Action m_mouseclick;
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// The name label is re-enabled on each call because a previous completed task may have hidden
	/// it.
	/// </summary>
	public void Init(Z_Task task,System.Action mouseclick){
		m_taskdata=task;
		m_mouseclick=mouseclick;
		
		m_taskname.gameObject.SetActive(true);
		m_timeupdate.gameObject.SetActive(false);
		m_taskname.text=C_Dailytaskinformanger.ShowName(m_taskdata.task_name,m_taskdata.task_data.getQuest_quality());
		if(m_taskdata.m_TaskState==(int)Z_TaskStatus.EN_ACCEPT){
			m_ico.spriteName="rw_state01";
		}else if(m_taskdata.m_TaskState==(int)Z_TaskStatus.EN_COMPLETE){
			m_ico.spriteName="rw_state03";
			
			m_taskname.gameObject.SetActive(false);
			m_timeupdate.gameObject.SetActive(true);
		
			// If the refresh time has already passed, the countdown object stays visible but is
			// not started.
			double lasttime=TimeManager.InstanceForMainZone.GetSurPlus(Z_Player_Manager.getInstants().getPlayer_QuestInfo().current_Daily_Quest_refreshtime);
			if(lasttime<=0.0){
				return;
			}else{
				m_timeupdate.SetStart((float)lasttime,null);
			}
		
			
			
		}else{
			m_ico.spriteName="rw_state02";
		}
	}
	
	
	
	/// <summary>
	/// A row never given a task is left untouched.
	/// </summary>
	public void SetBg(int taskid){
		if(null==m_taskdata){
			return;
		}
		if(m_taskdata.m_TaskState==(int)Z_TaskStatus.EN_ACCEPT){
			m_ico.spriteName="rw_state01";
		}else if(m_taskdata.m_TaskState==(int)Z_TaskStatus.EN_COMPLETE){
			m_ico.spriteName="rw_state03";
		}else{
			m_ico.spriteName="rw_state02";
		}
		// Compares task IDs: the matching row gets the _01 background for its state, and every
		// other row gets the _02 one.
		if(taskid==m_taskdata.task_data.getID()){
				if(m_taskdata.m_TaskState==(int)Z_TaskStatus.EN_ACCEPT){
					m_bg.spriteName="daily_weijieshou_01";
				}else if(m_taskdata.m_TaskState==(int)Z_TaskStatus.EN_COMPLETE){
					m_bg.spriteName="daily_finish_01";
				}else{
					m_bg.spriteName="daily_jieshou_01";
				}
			
		}else{
			if(m_taskdata.m_TaskState==(int)Z_TaskStatus.EN_ACCEPT){
				m_bg.spriteName="daily_weijieshou_02";
			}else if(m_taskdata.m_TaskState==(int)Z_TaskStatus.EN_COMPLETE){
				m_bg.spriteName="daily_finish_02";
			}else{
				m_bg.spriteName="daily_jieshou_02";
			}
			
		}
	}
	
	/// <summary>
	/// Writes g_taskclick before calling back because the manager's taskclick reads the selection
	/// from it; a row without Init ignores clicks.
	/// </summary>
	void OnClick(){
		if(m_mouseclick!=null){
			C_DailyTaskManager.g_taskclick=m_taskdata;
			m_mouseclick();
		}
	}
}

/*
 * Detail panel for the selected daily task. Init shows the description and reward slots and sets
 * the button and path-finding objects from the task state. The button and path-finding handlers
 * publish this task and panel through the manager's statics before invoking the callbacks passed
 * to Init. bofangfinish plays the finish animation, which ends by reapplying the state layout.
 */
using UnityEngine;
using System;

public class C_Dailytaskinformanger : MonoBehaviour {
	public UILabel m_taskname;
	public UILabel m_taskdetail;
	
	public UILabel m_btnlabel;
	
	public GameObject m_accepttask;
	public C_FinishAnimal m_finish;
	
	public C_Task_Jiangli[] m_jianglis;
	public GameObject m_autofind;
	
	Z_Task m_taskdata;
	bool m_isjie;
	
	Action m_taskbtnaction;
	Action m_startroutingaction;
	
	public void Init(Z_Task task,Action taskbtnaction,Action startroutingaction){
		
		
		m_taskbtnaction=taskbtnaction;
		m_startroutingaction=startroutingaction;
		
		m_taskdata=task;
		// All slots are hidden first so rewards from a previously shown task do not remain.
		for(int i=0;i<m_jianglis.Length;i++){
			m_jianglis[i].hide();
		}
		// The slot index equals the list index, so a skipped ID leaves its slot empty. m_jianglis
		// must be at least as long as Reward_ID_List, and Reward_Num_List is read in parallel with
		// it.
		for(int i=0;i<m_taskdata.Reward.Reward_ID_List.Count;i++){
			int item_id = (int)m_taskdata.Reward.Reward_ID_List[i];
			int item_num=(int)m_taskdata.Reward.Reward_Num_List[i];
			if(item_id==0 || item_id==3 || item_id==4 || item_id==5){
				continue;	
			}
			
			m_jianglis[i].show(item_id,item_num);
		}
			m_taskdetail.text=m_taskdata.task_des;
			SetTaskStast();
	}
	
	
	
	public void taskbtn(){
		C_DailyTaskManager.g_taskclick=m_taskdata;
		C_DailyTaskManager.g_clickdailytaskinfor=this;
		if(m_taskbtnaction!=null){
			m_taskbtnaction();
		}
	}
	public void startrouting(){
		
		// Path finding only starts for tasks in EN_PROCESS; in other states the call is ignored.
		if(m_taskdata.m_TaskState==(int)Z_TaskStatus.EN_PROCESS){
			C_DailyTaskManager.g_taskclick=m_taskdata;
			C_DailyTaskManager.g_clickdailytaskinfor=this;
			if(m_startroutingaction!=null){
				m_startroutingaction();
			}
		}
	}
	public void bofangfinish(){
		m_accepttask.SetActive(false);
		m_finish.startfinish(SetTaskStast);
		
	}
	
	/// <summary>
	/// Wraps the name in an NGUI colour tag for quality 1 to 5, e.g. quality 2 turns abc into
	/// [ff00e6]abc[-]; any other value returns the name unchanged.
	/// </summary>
	public static string ShowName(string showstr,int Quest_quality){
		
		switch(Quest_quality){
		case 1:
			return "[0058ff]"+showstr+"[-]";
		case 2:
			return "[ff00e6]"+showstr+"[-]";
		case 3:
			return "[ff6700]"+showstr+"[-]";
		case 4:
			return "[fd0000]"+showstr+"[-]";
		case 5:
			return "[0eca00]"+showstr+"[-]";
		default:
			return showstr;
		
		}
		
	}
	
	
	/// <summary>
	/// Accept, process and submit show the action button with a state-specific label and hide the
	/// finish stamp. Complete shows the stamp at rest without animating, and cancel hides the
	/// button and path finding.
	/// </summary>
	public void SetTaskStast(){
		switch(m_taskdata.m_TaskState){

			case (int)Z_TaskStatus.EN_ACCEPT:
				m_accepttask.SetActive(true);
				
				m_autofind.SetActive(true);
				m_btnlabel.text=Z_Tools.ui_chars_get("jieshourenwu");
				m_finish.init();
					
				break;
			case (int)Z_TaskStatus.EN_PROCESS:
				m_accepttask.SetActive(true);
				
				m_autofind.SetActive(true);
				m_btnlabel.text=Z_Tools.ui_chars_get("fangqirenwu");
				m_finish.init();
					
				break;
			case (int)Z_TaskStatus.EN_SUBMIT:
				m_accepttask.SetActive(true);
				
				m_autofind.SetActive(true);
				m_btnlabel.text=Z_Tools.ui_chars_get("tijiaorenw");
				m_finish.init();
					
				break;
			case (int)Z_TaskStatus.EN_COMPLETE:
				
				m_accepttask.SetActive(false);
				m_autofind.SetActive(false);
					
				m_finish.setshow();
				break;
			case (int)Z_TaskStatus.EN_CANCEL:
				
				m_accepttask.SetActive(false);
				m_autofind.SetActive(false);
				break;
			
			default:
				break;
				
				
			}
	}
}

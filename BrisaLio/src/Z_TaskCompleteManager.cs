/*
 * A lazily created singleton holds the pending task event: completion, acceptance or hire talk.
 * Each Start method writes its arguments to public fields and raises flags before calling the
 * matching Mono manager's Show method, so the values are already in place when that call runs.
 */
using UnityEngine;
public class Z_TaskCompleteManager
{
	public bool m_isStartComplete;
	public bool m_IsStartTaskAdd;
	public Z_Task m_addtask;
	public int m_npcid;
	public bool IsStartTaskComplete = false;
	public int complete_task_id;
	public int type;
	public int changeType;
	public int cond;
	public bool m_IsStartHireTalk = false;
	public static Z_TaskCompleteManager Instants = null;
	public static Z_TaskCompleteManager getInstants(){
		if(Instants == null){
			Instants = new Z_TaskCompleteManager();
		}
		return Instants;
	}
	
	public	void StartTaskComplete(int task_id,int type,int changeType,int cond){
		m_isStartComplete = true;
		complete_task_id = task_id;
		this.type = type;
		this.changeType = changeType;
		this.cond = cond;
		IsStartTaskComplete = true;
		
		Z_TaskCompleteMonoManager.ShowTaskComplete();
	}
	/*
	接取任务
	*/
	public void StartTaskAdd(Z_Task addtask,int npcid)
	{
		// Acceptance also sets m_isStartComplete, the same flag that completion sets.
		m_isStartComplete = true;
		m_addtask = addtask;
		m_npcid = npcid;
		m_IsStartTaskAdd = true;
		
		Z_TaskCompleteMonoManager.ShowTaskComplete();
	}

	public void StartHireTalk(int npcid)
	{
		m_IsStartHireTalk = true;
		m_npcid = npcid;

		C_HireTalkMonoManager.ShowHireTalk();
	}

}

/*
 * Lazily created singleton that holds a scene's tasks and answers task queries. It looks tasks up
 * by ID in taskInSceneList, and its accept checks combine the player's finished tasks and level
 * from Z_Player_Manager.
 */
using UnityEngine;
using System.Collections;

public class Z_Scene_AtHome_Manager {

	public int m_ID;
	public int Scene_State;
	
	public static  Z_Scene_AtHome_Manager Instants = null;
	static public Z_Scene_AtHome_Manager getInstants(){
		if(Instants == null){
			Instants = new Z_Scene_AtHome_Manager();
		}
		return Instants;
	}

	public ArrayList taskInSceneList = new ArrayList();

	public Z_Player_Manager player_manager;

	/// <summary>
	/// Must be called before player_manager is read, since the field stays null until then.
	/// </summary>
	public void init(){
		player_manager = Z_Player_Manager.getInstants();
	}

    public Z_Task GetTaskById(int task_id)
    {
        foreach (Z_Task task in taskInSceneList)
        {
            if (task.task_data.ID == task_id)
            {
                return task;
            }
        }
        return null;
    }

	public int GetTaskCompleteParById(int task_id){
		foreach(Z_Task task in taskInSceneList){
			if(task.task_data.ID == task_id){
				return task.task_data.Complete_par;
			}
		}
		// Returns -1 when no task in the scene has this ID.
		return -1;
	}

	public bool CheckFinishTask(int task_id){
		Z_Player_QuestInfo task_info=Z_Player_Manager.getInstants().getPlayer_QuestInfo();
		foreach(Z_Task task in task_info.Finish_Task)
		{
			if(task.task_data.ID == task_id)
			{
				return true;
			}
		}
		return false;
	}

	public bool CheckTaskCanAccept(Z_Task task){
		if(CheckFinishTask(task.task_data.ID)){
			return false;
		}
		bool bool_vlaue = false;
		// Condition 1 needs the task in Obtain_con_par finished. Condition 2 needs actor level at
		// least Obtain_con_par, so par 10 with level 12 passes. Conditions 3 and 4 always pass,
		// and other codes fail.
		if(task.task_data.Obtain_condition == 1){
			bool_vlaue = CheckFinishTask(task.task_data.Obtain_con_par);
		}else if(task.task_data.Obtain_condition == 2){
			if(Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() >= task.task_data.Obtain_con_par){
				bool_vlaue = true;
			}
		}else if(task.task_data.Obtain_condition == 3){
			bool_vlaue = true;
		}

		if(task.task_data.Obtain_condition == 4)
		{
			bool_vlaue = true;
		}


		if(bool_vlaue){
			// An Extendevent1 sort adds a second prerequisite: the task given by
			// getObtain_sort_par must also be finished.
			if(task.task_data.getObtain_sort() == (int)MaintaskObtainSortType.Extendevent1){
				bool_vlaue = CheckFinishTask(task.task_data.getObtain_sort_par());
			}
		}

		return bool_vlaue;
	}

	public bool CheckDengjiMainTask(Z_Task task){
		if(CheckFinishTask(task.task_data.ID)){
			return false;
		}
		// Only condition-2 tasks qualify, and the level itself is not compared here. Extendevent1
		// tasks also need their sort prerequisite finished.
		if(task.task_data.Obtain_condition == 2){
			if(task.task_data.getObtain_sort() == (int)MaintaskObtainSortType.Extendevent1 && CheckFinishTask(task.task_data.Obtain_sort_par)){
				return true;
			}
			else if(task.task_data.getObtain_sort() != (int)MaintaskObtainSortType.Extendevent1){
				return true;
			}
		}
		return false;
	}
}

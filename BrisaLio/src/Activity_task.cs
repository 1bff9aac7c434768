/*
 * Represents one daily activity task: its state, its progress value and its definition, looked up
 * by task id. Incoming events are matched against the definition's activity id to advance
 * progress, finish the task and yield points.
 */
using System;
using System.Collections;
public class Activity_task
{
	public const int ACTIVITY_CHANGETYPE_ADD=0;
	public const int ACTIVITY_CHANGETYPE_SETTO=1;

	public const int ACTIVITY_TASK_STATE_ACCPET=1;//接受状态
	public const int ACTIVITY_TASK_STATE_FINISH=3;//完成状态


	public  dailyActivity_data data;//基本数据
				
	public int state;//该任务当前状态
	
	public int condValue;//当前条件值
	public int getCondValue ()
		{
		return condValue;
		}
	public void updataTaskInfo(int state1)
	{
		state=state1;
	}
	public bool isFinish()
	{
		if(state==ACTIVITY_TASK_STATE_FINISH)
		{
			return true;
		}
		return false;
	}
	public int getData (ArrayList arryList, int index)
	{
		
		
		// Entries come from a decoded JSON list, so each one is converted through ToString and
		// int.Parse. The order is state, progress, task id, and index advances by three.
		state = int.Parse(arryList[index++].ToString());
		condValue= int.Parse(arryList[index++].ToString());
		int taskID = int.Parse(arryList[index++].ToString());
		data=dailyActivity_data_control.getInstants().getTaskByID(taskID);
		return index;
	}
	
	/// <summary>
	/// 发生某个事件
	/// </summary>
	/// <returns>The event.</returns>
	/// <param name="type">Type.</param>
	/// <param name="changeType">Change type.</param>
	/// <param name="value">Value.</param>
	/// <param name="send">If set to <c>true</c> send.</param>
	public int recivedEvent(int type,int changeType,int value,bool send)
	{
		// Returns 0 when the event is ignored, the task's points when it finishes, and -1 when it
		// applies but gives no points, so callers can tell a change from no change. Example:
		// progress 2 with target 3 and ADD 1 reaches 3 and returns the points.
		int bouns=0;
		if(state==ACTIVITY_TASK_STATE_ACCPET)//当前状态为正在执行时
		{
			if(type==data.getActiveity_ID())
			{
				if (changeType == ACTIVITY_CHANGETYPE_ADD) {
						condValue+=value;
				}else if (changeType == ACTIVITY_CHANGETYPE_SETTO) {
						condValue = value;
				}
				
				if(condValue>=data.getActiveity_num())
				{
						state=ACTIVITY_TASK_STATE_FINISH;
						bouns=data.getActivity_pt();
				}
				if(bouns==0)
				{
						bouns=-1;
				}
				if(send)
				{
						NetworkManager.getInstants().updataAcitivityTask(data.getID(),state,condValue);
				}
			}
		}
		return bouns;
	}
}

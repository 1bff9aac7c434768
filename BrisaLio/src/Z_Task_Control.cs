/*
 * Holds the task templates received from the server in a lazily created shared instance.
 * reciveFormServer reads a count, then lets each Z_Task_Data.init consume its slots in turn. The
 * lookups scan the list by ID, and GetCurrentWorldTask chooses one type-4 task from its two time
 * strings.
 */
using System.Collections;
using UnityEngine;

public class Z_Task_Control
{
	public ArrayList taskData_list = new ArrayList ();
	public static Z_Task_Control Instants = null;
	public static Z_Task_Control getInstants ()
	{
		if (Instants == null) {
			Instants = new Z_Task_Control ();
		}
		return Instants;
	}

	public void init ()
	{
	}

	public ArrayList getTaskList ()
	{
		return taskData_list;
	}

	public Z_Task_Data getTaskData (int type, int ID)
	{
		foreach (Z_Task_Data task in this.taskData_list) {
			if (task.ID == ID) {
				return task;
			}
		}
		return null;
	}

	public void reciveFormServer (Sfs2X.Entities.Data.ISFSArray dt)
	{
		int index = 0;
		int datasize = dt.GetInt (index++);
		// The old list is replaced rather than cleared, so an ArrayList obtained earlier from
		// getTaskList keeps the previous contents.
		this.taskData_list = new ArrayList ();
		for (int i=0; i<datasize; i++) {
			Z_Task_Data zd = new Z_Task_Data ();
			index = zd.init (dt, index);
			this.taskData_list.Add (zd);
		}
	}
	
	public Z_Task_Data GetCurrentWorldTask()
	{
		int index = -1;
		double distanceTime = double.MaxValue;
		for (int i = 0; i < this.taskData_list.Count; i++) 
		{ 
			Z_Task_Data zd = this.taskData_list [i] as Z_Task_Data;
			if (zd.type != 4) 
			{ 
				continue;
			}
			long tBeginTick = Z_Tools.GetCTimeTick(zd.getTime_num01());
			long tEndTick = Z_Tools.GetCTimeTick (zd.getTime_num02());
			double tBeginSurPlusTime = TimeManager.InstanceForMainZone.GetSurPlus(tBeginTick);
			double tEndSurPlusTime =TimeManager.InstanceForMainZone.GetSurPlus (tEndTick);
         	// A task is skipped when GetSurPlus of its end tick is negative. The first remaining
         	// task whose begin value is negative is returned at once; otherwise the task with the
         	// smallest begin value wins, and null is returned if none qualifies.
         	if(tEndSurPlusTime<0)
			{
				continue;
			}
			//活动还未开始 取开始时间离现在最近的
			if (tBeginSurPlusTime < 0)
			{
				index=i;
				break;
			}

			if(tBeginSurPlusTime < distanceTime)
			{
				distanceTime = tBeginSurPlusTime;
				index = i;
			}
		}

		if (index == -1)
		{
			return null;
		}
		else 
		{
			Z_Task_Data zd=this.taskData_list [index] as Z_Task_Data;
			return zd;
		}
	}

	public Z_Task_Data getTaskDataByID (int ID)
	{
		foreach (Z_Task_Data task in this.taskData_list) {
			if (task.ID == ID) {
				return task;
			}
		}
		return null;
	}
}

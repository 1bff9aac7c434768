using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Daily activity points: four reward tier states, a total and the task list.
/// </summary>
public class Player_Activiybouns_Manager {

	public const int DAILY_ACTIVITY_BOUNS_COUNT = 4;//日常活跃度领取阶层总数量
	public int currentActivity = 0;//当前获得的活跃值
	private int[] daily_ActiveyBounsState = new int[DAILY_ACTIVITY_BOUNS_COUNT];//日常活跃度领取阶层状态


    public ArrayList ActivitytaskList = new ArrayList ();//每日活动列表
		

	/// <summary>
	/// Gets the daily_ active y_ bouns state.
	/// </summary>
	/// <returns>The daily_ active y_ bouns state.</returns>
	public  int[] getDaily_ActiveyBounsState()
	{
		return daily_ActiveyBounsState;
	}
	/// <summary>
	/// Sets the daily_ active y_ bouns state.
	/// </summary>
	/// <param name="daily_ActiveyBounsState">Daily_ active y_ bouns state.</param>
	public void setDaily_ActiveyBounsState(int[] daily_ActiveyBounsState)
	{
		this.daily_ActiveyBounsState = daily_ActiveyBounsState;
	}

	public ArrayList getActivitytaskList()
	{
		return ActivitytaskList;
	}
	public void setActivitytaskList(ArrayList activitytaskList)
	{
		ActivitytaskList=activitytaskList;
	}

	/// <summary>
	/// Gets the current activity.
	/// </summary>
	/// <returns>The current activity.</returns>
	public int getCurrentActivity()
	{
		return currentActivity;
	}

		/// <summary>
		/// Sets the current activity.
		/// </summary>
		/// <param name="currentActivity">Current activity.</param>
		public void setCurrentActivity(int currentActivity)
		{
			this.currentActivity = currentActivity;
		}


		/// <summary>
		/// Gets the data.
		/// </summary>
		/// <param name="player">Player.</param>
		public void getData(Z_Player_Manager player)
		{
			// The first character of the stored string is dropped before JSON decoding.
			string str=player.getPlayeInfo().getActivity();
			if(str==null||str.Length==0)
					return;
			str=str.Substring(1);	
			ArrayList list=MiniJSON.jsonDecode(str) as ArrayList;
			ActivitytaskList.Clear();//清理之前列表
			int index=0;//index为截取数组位置


			// Layout: four tier states, the current total, a task count, then three values per
			// task.
			for(int i=0;i<DAILY_ACTIVITY_BOUNS_COUNT;i++)
			{			
				daily_ActiveyBounsState[i]=int.Parse(list[index++].ToString());
			}


			currentActivity=int.Parse(list[index++].ToString());
			int nub=int.Parse(list[index++].ToString());
			

			for(int i=0;i<nub;i++){//当前每日活动数量
				Activity_task at=new Activity_task();
				index=at.getData(list,index);
				ActivitytaskList.Add(at);
			}
		}
	
	/// <summary>
	/// Recivs the event.
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="changeType">Change type.</param>
	/// <param name="value">Value.</param>
	public void recivedEvent(int type,int changeType = 0,int value = 1)
	{
		for(int i=0;i<ActivitytaskList.Count;i++)
		{
			Activity_task at=(Activity_task)ActivitytaskList[i];

			int a=at.recivedEvent(type,changeType,value,true);
			
			// Only positive results add to the total, because -1 marks a change that gave no
			// points.
			if(a>0)
			{
				currentActivity+=a;
			}
		}
		G_GameDataCentre.refreshNumberTipsShow();
	}
	/// <summary>
	/// Recivs the event.
	/// </summary>
	/// <param name="typem">Typem.</param>
	/// <param name="changeTypem">Change typem.</param>
	/// <param name="valuem">Valuem.</param>
	public void recivedMulitEvent(List<int> typem,List<int> changeTypem,List<int> valuem)
	{
		List<int>  typemm=new List<int>();
		List<int>  changeTypemm=new List<int>();
		List<int>  valuemm=new List<int>();	


		for(int i=0;i<typem.Count;i++)//发送量
		{
			int type=typem[i];
			int ChangeType=changeTypem[i];
			int Value=valuem[i];
					
			for(int j=0;j<ActivitytaskList.Count;j++)
			{
				Activity_task at=(Activity_task)ActivitytaskList[j];

				int a=at.recivedEvent(type,ChangeType,Value,false);
						
						if(a>0)
						{
							currentActivity+=a;
						}
				
				// Every changed task is queued, with or without points; one task may be queued
				// more than once if several events touch it.
				if(a!=0)
				{//代表若发生改变时，需要发送多重刷新
					typemm.Add(at.data.getID());
					changeTypemm.Add(at.state);
					valuemm.Add(at.condValue);
				}
			}
		}
		// Nothing is sent if no task changed.
		if (typemm.Count > 0)
		{
			NetworkManager.getInstants().updataMulitAcitivityTask(typemm, changeTypemm, valuemm);
		}

		G_GameDataCentre.refreshNumberTipsShow();
	}



}

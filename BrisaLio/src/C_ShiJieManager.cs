/*
 * Drives the world-task journal panel: a scrolling list of task rows plus a detail side for one
 * selected task showing its description, rewards, tracking checkbox, and auto-path and abandon
 * buttons. Selection is static: SetTaskSelected stores the task and raises IsUpdateDesc, and
 * Update redraws the detail side on the next frame. Z_TaskManager.IsUpdateTask makes Update
 * rebuild the rows first. show raises the row flag and selects the first world task, or the first
 * locked world task when there are none. Abandoning sends a request, and a coroutine polls static
 * result flags on Z_TaskCompleteMonoManager until a reply arrives, then reruns show.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_ShiJieManager : MonoBehaviour
{
	public GameObject ShiJie_TaskPanel;
	public GameObject TuPo_TaskPanel;
	public GameObject Challenge_TaskPanel;
	public GameObject Limit_TaskPanel;
	public GameObject Weijie_TaskPanel;

	public Transform shijie_tween_go;
	public Transform tupo_tween_go;
	public Transform challenge_tween_go;
	public Transform limit_tween_go;
	public Transform weijie_tween_go;
	
	
	//0 进度板
	public C_TaskCurrentStatus[] m_currents;
	/// <summary>
	/// Static and shared across instances. statusclick passes its current value to every board in
	/// m_currents.
	/// </summary>
	public static string g_clickname;
	
	
	public UILabel            selected_name_label;
	public UILabel            selected_desc_label;
	public UIDraggablePanel   LeftSubPabel;
	public UITable            table;
	public UICheckbox checkBox;
	public UIButton autoFintButton;
	public UIButton abandonButton;
	public C_Task_Jiangli[] m_jianglis;

	/// <summary>
	/// Static so that the static SetTaskSelected can change it. Null means no task, which makes
	/// Update clear the detail side.
	/// </summary>
	private static Z_Task taskSelected = null;

	// Use this for initialization
	void Awake()
	{
		// quest_info is cached once here, and show and the row builders read through this
		// reference.
		quest_info = Z_Player_Manager.getInstants().getPlayer_QuestInfo();

		for (int i = 0; i < m_currents.Length; i++)
		{
			
			m_currents[i].show(statusclick);
		}
	}
	
	/// <summary>
	/// Passes the current value of the static g_clickname to every board, so all boards update from
	/// one click.
	/// </summary>
	public void statusclick()
	{
		for (int i = 0; i < m_currents.Length; i++)
		{
			m_currents[i].setclick(g_clickname);
		}
	}
	
	void Start ()
	{
	
	}

	/// <summary>
	/// Rows are laid out with x = taskLabelFontSize and y = startposition - rangey * index, and
	/// each row's collider is taskLabelFontSize tall.
	/// </summary>
	float taskLabelFontSize = 38f;
	float startposition = -10f;
	float rangey = 35f; //每个node 之间的距离
	private GameObject currentSubTaskGO;
	/// <summary>
	/// Set by SetTaskSelected and cleared in Update before the redraw. Several selections within
	/// one frame therefore cause a single redraw of the latest task.
	/// </summary>
	private static bool IsUpdateDesc = false;
	
	List<Z_SubTaskLogic> m_showtasklist = new List<Z_SubTaskLogic>();
	private Z_Player_QuestInfo quest_info;
		
	System.Action m_taskhide;
		

	// Update is called once per frame
	void Update ()
	{
		// The row rebuild runs before the detail redraw in the same frame, so UpdateSelectTaskInfo
		// highlights the freshly filled m_showtasklist.
		if (Z_TaskManager.IsUpdateTask == true)
		{
			UpdateCurrentTask();
			Z_TaskManager.IsUpdateTask = false;
		}
		if (IsUpdateDesc == true)
		{
			IsUpdateDesc = false;
			if (taskSelected == null)
			{
				SelectNullTask();
			}
			else
			{
				UpdateSelectTaskInfo();
			}
		}
	
		// Runs every frame while the panel is active, regardless of either flag.
		table.Reposition();
	}



	/// <summary>
	/// Clears IsUpdateDesc and sets taskSelected to null before selecting, so the same-ID shortcut
	/// in SetTaskSelected cannot skip the redraw even when the first task is already selected. With
	/// no world or locked world tasks, SetTaskSelected(null) stores null and Update clears the
	/// detail side.
	/// </summary>
	public void show(System.Action taskhide)
	{
		m_taskhide=taskhide;
		IsUpdateDesc=false;
		this.gameObject.SetActive(true);
		Z_TaskManager.IsUpdateTask = true;
		//展示一条
		System.Collections.ArrayList tasks =new System.Collections.ArrayList();
		tasks=quest_info.GetWorldTaskList();
		if(tasks==null||tasks.Count==0)
		{
			tasks =quest_info.GetWeijieWorldTaskList();
		}
		taskSelected = null;
		if(tasks!=null&&tasks.Count!=0)
		{
			Z_Task task = tasks[0] as Z_Task;
			
			SetTaskSelected(task);
			
		}
		else
		{
			SetTaskSelected(null);
		}

	}
	public void hide()
	{
		this.gameObject.SetActive(false);
	}
	
	//-----------------------------------
	//任务日志
	//-----------------------------------
	//丢弃任务
	public void AbandonButtonLogic()
	{
		// g_status is set to 4 first because RefreshRecive reacts only while it equals 4. The
		// request carries the task's ID and its current state. SelectNullTask hides the abandon
		// button, and only UpdateSelectTaskInfo shows it, once a task is selected.
		Z_TaskCompleteMonoManager.g_status=4;
		NetworkManager.getInstants().checkTaskInfo("PlayerGiveUpTask", taskSelected.task_data.ID, new int[] { taskSelected.m_TaskState });
		C_WaiteControl.ShowDialog();
		m_waitetime=0.0f;
		m_iswaite=true;
		// The coroutine is started by name, so this string must match the method name.
		StartCoroutine("RefreshRecive");
		
	}


float m_waitetime=0;
bool m_iswaite=false;
	/// <summary>
	/// Polls every 0.02 seconds while m_iswaite is true. On a reply it hides the waiting dialog and
	/// clears the wait and the reply flag. On success it removes the task from the player's quest
	/// info and reruns show, which selects a new first task. On failure it shows a network error
	/// tip and keeps the selection.
	/// </summary>
	System.Collections.IEnumerator RefreshRecive()
	{
		while(m_iswaite)
		{

			if(Z_TaskCompleteMonoManager.g_status==4 &&  Z_TaskCompleteMonoManager.g_recivegiveup)
			{
				C_WaiteControl.HideDialog();
				m_iswaite=false;m_waitetime=0;
				Z_TaskCompleteMonoManager.g_recivegiveup=false;
				if(Z_TaskCompleteMonoManager.g_result)
				{
					Z_TaskCompleteMonoManager.g_result=false;
					if (taskSelected != null)
					{
						Z_Player_Manager.getInstants().getPlayer_QuestInfo().PlayerGiveUpTask(taskSelected);
					show(m_taskhide);
					}
				}
				else
				{
					//请求失败提示
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"),0,false);
				}
				
				
			}
			
			yield return new WaitForSeconds(0.02f);
		}
		
	}
	
	//任务自动寻路按钮
	public void AutoFindButtonLogic()
	{

		// Starts pathing to the selected task, then closes the journal through the callback given
		// to show.
		C_AutoFindPath.CheckTaskPath(taskSelected);
		if(m_taskhide!=null)
			m_taskhide();
	}
	
	//跟踪按钮
	public void CheckBoxButtonLogic()
	{
		// Tracking is written straight from the checkbox: 1 when checked, 0 otherwise.
		if (taskSelected == null) return;
		
		if (checkBox.isChecked)
		{
			taskSelected.SetTracking(1);
		}
		else
		{
			taskSelected.SetTracking(0);
		}
	}
	
	
	
	//-----------------------------------
	//其它
	//-----------------------------------

	public static void SetTaskSelected(Z_Task task)
	{
		// Selecting a task with the same ID as the current one does nothing, so IsUpdateDesc stays
		// as it is. Any other task, including the first selection, is stored and flagged for the
		// next Update.
		if (taskSelected != null && task.task_data.getID() == taskSelected.task_data.getID())
		{
			return;
		}
		
		IsUpdateDesc = true;
		taskSelected = task;
	}

	/// <summary>
	/// Hides every reward slot and both action buttons, empties the description and unchecks
	/// tracking.
	/// </summary>
	public void SelectNullTask()
	{
		for (int i = 0; i < m_jianglis.Length; i++)
		{
			m_jianglis[i].hide();
		}
		autoFintButton.gameObject.SetActive(false);
		abandonButton.gameObject.SetActive(false);
		selected_desc_label.text = string.Empty;
		checkBox.isChecked = false;
	}
	public void UpdateSelectTaskInfo()
	{
		// Each row gets the selected ID, so that Z_SubTaskLogic can mark the matching row.
		for (int i = 0; i < m_showtasklist.Count; i++)
		{
			m_showtasklist[i].Settaskbg(taskSelected.task_data.getID());
		}
				
		//设置按钮
		if (taskSelected.m_TaskState == (int)TaskStateType.Guide)
		{
			// A task still in Guide state can't be abandoned, and auto-path shows only when the
			// home scene manager says it can be accepted. In any other state auto-path always
			// shows, and abandon is hidden for types 1 and 5.
			abandonButton.gameObject.SetActive(false);
			if(Z_Scene_AtHome_Manager.getInstants().CheckTaskCanAccept(taskSelected))
			autoFintButton.gameObject.SetActive(true);
			else
			autoFintButton.gameObject.SetActive(false);
		}
		else
		{
			autoFintButton.gameObject.SetActive(true);
			if ( taskSelected.type == 1 || taskSelected.type == 5)
			{
				abandonButton.gameObject.SetActive(false);
			} else
			{
				abandonButton.gameObject.SetActive(true);
				
			}
		}
		
		//设置介绍
		if (taskSelected.m_TaskState == (int)TaskStateType.Guide)
		{
			// Guide shows the accept text, Prefinish the completion text, and every other state
			// the normal description.
			selected_desc_label.text = Z_Task.GetTaskAccept(taskSelected);
			//level不足
			if ( taskSelected.type == 1 || taskSelected.type == 5 )
			{
				// For types 1 and 5 that can't yet be accepted, a red suffix in NGUI color tags
				// adds the obtain condition parameter and the jikejie text.
				if (!Z_Scene_AtHome_Manager.getInstants().CheckTaskCanAccept(taskSelected))
				{
					
					selected_desc_label.text = selected_desc_label.text+"[ff0000](" + taskSelected.task_data.getObtain_con_par() +  Z_Tools.ui_chars_get("jikejie")+")[-]";
				}
			}
		}
		else if (taskSelected.m_TaskState == (int)TaskStateType.Prefinish)
		{
			selected_desc_label.text = Z_Task.GetTaskComplete(taskSelected);
		}
		else
		{
			selected_desc_label.text = Z_Task.GetTaskDes(taskSelected, 0);
		}
		
		// The loop below hides slots beyond the reward count. An id of 0 is skipped without
		// calling show or hide on its slot.
		for(int i=0;i<taskSelected.Reward.Reward_ID_List.Count;i++)
		{
			int itemid=(int)taskSelected.Reward.Reward_ID_List[i];
			int quantity=(int)taskSelected.Reward.Reward_Num_List[i];
			if(itemid==0)continue;
			m_jianglis[i].show(itemid,quantity);
		}
		for (int i = taskSelected.Reward.Reward_ID_List.Count; i < m_jianglis.Length; i++)
		{
			m_jianglis[i].hide();
		}
		
		//追踪状态
		if (taskSelected.m_TaskTracking  > 0)
		{
			// SetTracking is called with the task's own value in both branches. Only the checkbox
			// state depends on whether that value is above 0.
			taskSelected.SetTracking(taskSelected.m_TaskTracking);
			checkBox.isChecked = true;
		}
		else
		{
			taskSelected.SetTracking(taskSelected.m_TaskTracking);
			checkBox.isChecked = false;
		}
		
	}
	public void UpdateCurrentTask()
	{
		// Only the world list is rebuilt here. The other categories have their own private builder
		// methods.
		UpdateCurrentTask_World();
	}
	/// <summary>
	/// Falls back to the locked world list when the world list is empty, the same fallback show
	/// uses.
	/// </summary>
	private void UpdateCurrentTask_World()
	{
		System.Collections.ArrayList TaskList =new System.Collections.ArrayList();
		TaskList=quest_info.GetWorldTaskList();
		if(TaskList.Count==0)
		{
			TaskList=quest_info.GetWeijieWorldTaskList();
		}
		
		// The panel's wz_label child shows the count in brackets, such as (3), or nothing for an
		// empty list.
		UILabel title_task_num_label = ShiJie_TaskPanel.transform.FindChild("wz_label").GetComponent<UILabel>();
		if (TaskList.Count == 0)
		{
			title_task_num_label.text = string.Empty;
		}
		else
		{
			title_task_num_label.text = "(" + TaskList.Count + ")";
		}
		
		if (TaskList == null || TaskList.Count == 0)
		{
			// Unity defers Destroy to the end of the frame, so childCount and the GetChild indices
			// stay stable while this loop runs.
			for (int j = 0; j < shijie_tween_go.childCount; ++j)
			{
				GameObject newItemGO = shijie_tween_go.GetChild(j).gameObject;
				Destroy(newItemGO);
			}
			ShiJie_TaskPanel.SetActive(false);
		}
		else
		{
			// Only rows past the new count are destroyed. Rows child0 up to the count minus one
			// are reused by name below.
			for (int j = TaskList.Count; j < shijie_tween_go.childCount; ++j)
			{
				GameObject newItemGO = shijie_tween_go.GetChild(j).gameObject;
				Destroy(newItemGO);
			}
			ShiJie_TaskPanel.SetActive(true);
		}
		
		// Rebuilt from scratch so that UpdateSelectTaskInfo only touches rows of the current list.
		m_showtasklist.Clear();
		if (null == currentSubTaskGO)
		{
			// The row prefab is loaded once into the field and shared by every builder method.
			currentSubTaskGO = Z_Tools.LoadResourcesPrefab("UI/Task/CurrentSubTask");
		}
		for (int i = 0; i < TaskList.Count; i++)
		{
			
			string childStr = "child" + i;
			GameObject child = null;
			// A row named child plus its index is reused if it exists and is instantiated
			// otherwise. Setting the name and parent keeps this lookup working on the next
			// rebuild.
			if (shijie_tween_go.FindChild(childStr))
			{
				child = shijie_tween_go.FindChild(childStr).gameObject;
			}
			if (!child)
			{
				child = Instantiate(currentSubTaskGO, Vector3.zero, Quaternion.identity) as GameObject;
			}
			child.SetActive(true);
			child.transform.name = childStr;
			child.transform.parent = shijie_tween_go;
			// With the defaults, row 2 sits at x 38 and y -10 - 35*2 = -80. The collider is 38
			// tall with its center at -19, so it spans from the row's origin downward.
			child.transform.localPosition = new Vector3(taskLabelFontSize, startposition - rangey * i, 0f);
			child.transform.localScale = Vector3.one;
			BoxCollider tempCollider = child.GetComponent<BoxCollider>();
			tempCollider.size = new Vector3(tempCollider.size.x, taskLabelFontSize, tempCollider.size.z);
			tempCollider.center = new Vector3(tempCollider.center.x, -taskLabelFontSize / 2.0f, tempCollider.center.z);
			
			Z_Task task = TaskList[i] as Z_Task;
			Z_SubTaskLogic tempTaskLogic = child.transform.GetComponent<Z_SubTaskLogic>();
			// A row whose prefab lacks Z_SubTaskLogic is still positioned but gets no data and is
			// not added to m_showtasklist.
			if (tempTaskLogic)
			{
				m_showtasklist.Add(tempTaskLogic);
				tempTaskLogic.SetDragPanel(LeftSubPabel);
				tempTaskLogic.UpdateData(TaskList[i] as Z_Task);
			}
		}
	}
	//任务，突破
	private void UpdateCurrentTask_Feeder()
	{
		
		// Builds the breakthrough rows under tupo_tween_go with the same reuse, destroy and layout
		// steps as the world builder. It appends to m_showtasklist without clearing it first.
		System.Collections.ArrayList TaskList =new System.Collections.ArrayList();
		TaskList =quest_info.GetFeederTaskList();
		
		UILabel title_task_num_label = TuPo_TaskPanel.transform.FindChild("wz_label").GetComponent<UILabel>();
		if (TaskList.Count == 0)
		{
			title_task_num_label.text = string.Empty;
		}
		else
		{
			title_task_num_label.text = "(" + TaskList.Count + ")";
		}
		
		if (TaskList == null || TaskList.Count == 0)
		{
			for (int j = 0; j < tupo_tween_go.childCount; ++j)
			{
				GameObject newItemGO = tupo_tween_go.GetChild(j).gameObject;
				Destroy(newItemGO);
			}
			TuPo_TaskPanel.SetActive(false);
		}
		else
		{
			for (int j = TaskList.Count; j < tupo_tween_go.childCount; ++j)
			{
				GameObject newItemGO = tupo_tween_go.GetChild(j).gameObject;
				Destroy(newItemGO);
			}
			TuPo_TaskPanel.SetActive(true);
		}
		
		
		if (null == currentSubTaskGO)
		{
			currentSubTaskGO = Z_Tools.LoadResourcesPrefab("UI/Task/CurrentSubTask");
		}
		for (int i = 0; i < TaskList.Count; i++)
		{
			
			string childStr = "child" + i;
			GameObject child = null;
			if (tupo_tween_go.FindChild(childStr))
			{
				child = tupo_tween_go.FindChild(childStr).gameObject;
			}
			if (!child)
			{
				child = Instantiate(currentSubTaskGO, Vector3.zero, Quaternion.identity) as GameObject;
			}
			child.SetActive(true);
			child.transform.name = childStr;
			child.transform.parent = tupo_tween_go;
			child.transform.localPosition = new Vector3(taskLabelFontSize, startposition - rangey * i, 0f);
			child.transform.localScale = Vector3.one;
			BoxCollider tempCollider = child.GetComponent<BoxCollider>();
			tempCollider.size = new Vector3(tempCollider.size.x, taskLabelFontSize, tempCollider.size.z);
			tempCollider.center = new Vector3(tempCollider.center.x, -taskLabelFontSize / 2.0f, tempCollider.center.z);
			
			
			Z_SubTaskLogic tempTaskLogic = child.transform.GetComponent<Z_SubTaskLogic>();
			if (tempTaskLogic)
			{
				m_showtasklist.Add(tempTaskLogic);
				tempTaskLogic.SetDragPanel(LeftSubPabel);
				tempTaskLogic.UpdateData(TaskList[i] as Z_Task);
			}
		}
	}
	//任务，挑战
	private void UpdateCurrentTask_Chinkon()
	{
		
		// Same steps for the challenge list under challenge_tween_go, also appending to
		// m_showtasklist without clearing it.
		System.Collections.ArrayList TaskList =new System.Collections.ArrayList();
		TaskList=quest_info.GetChinkonTaskList();
		
		UILabel title_task_num_label = Challenge_TaskPanel.transform.FindChild("wz_label").GetComponent<UILabel>();
		if (TaskList.Count == 0)
		{
			title_task_num_label.text = string.Empty;
		}
		else
		{
			title_task_num_label.text = "(" + TaskList.Count + ")";
		}
		
		if (TaskList == null || TaskList.Count == 0)
		{
			for (int j = 0; j < challenge_tween_go.childCount; ++j)
			{
				GameObject newItemGO = challenge_tween_go.GetChild(j).gameObject;
				Destroy(newItemGO);
			}
			Challenge_TaskPanel.SetActive(false);
		}
		else
		{
			for (int j = TaskList.Count; j < challenge_tween_go.childCount; ++j)
			{
				GameObject newItemGO = challenge_tween_go.GetChild(j).gameObject;
				Destroy(newItemGO);
			}
			Challenge_TaskPanel.SetActive(true);
		}
		
		if (null == currentSubTaskGO)
		{
			currentSubTaskGO = Z_Tools.LoadResourcesPrefab("UI/Task/CurrentSubTask");
		}
		for (int i = 0; i < TaskList.Count; i++)
		{
			
			string childStr = "child" + i;
			GameObject child = null;
			if (challenge_tween_go.FindChild(childStr))
			{
				child = challenge_tween_go.FindChild(childStr).gameObject;
			}
			if (!child)
			{
				child = Instantiate(currentSubTaskGO, Vector3.zero, Quaternion.identity) as GameObject;
			}
			child.SetActive(true);
			child.transform.name = childStr;
			child.transform.parent = challenge_tween_go;
			child.transform.localPosition = new Vector3(taskLabelFontSize, startposition - rangey * i, 0f);
			child.transform.localScale = Vector3.one;
			BoxCollider tempCollider = child.GetComponent<BoxCollider>();
			tempCollider.size = new Vector3(tempCollider.size.x, taskLabelFontSize, tempCollider.size.z);
			tempCollider.center = new Vector3(tempCollider.center.x, -taskLabelFontSize / 2.0f, tempCollider.center.z);
			Z_SubTaskLogic tempTaskLogic = child.transform.GetComponent<Z_SubTaskLogic>();
			if (tempTaskLogic)
			{
				m_showtasklist.Add(tempTaskLogic);
				tempTaskLogic.SetDragPanel(LeftSubPabel);
				tempTaskLogic.UpdateData(TaskList[i] as Z_Task);
			}
		}
	}
	//日常任务 Limit
	private void UpdateCurrentTask_Daily()
	{
		
		// Same steps under limit_tween_go, filled from GetWorldTaskList with no fallback to the
		// locked list.
		System.Collections.ArrayList TaskList =new System.Collections.ArrayList();
		TaskList=quest_info.GetWorldTaskList();
		
		UILabel title_task_num_label = Limit_TaskPanel.transform.FindChild("wz_label").GetComponent<UILabel>();
		if (TaskList.Count == 0)
		{
			title_task_num_label.text = string.Empty;
		}
		else
		{
			title_task_num_label.text = "(" + TaskList.Count + ")";
		}
		
		if (TaskList == null || TaskList.Count == 0)
		{
			for (int j = 0; j < limit_tween_go.childCount; ++j)
			{
				GameObject newItemGO = limit_tween_go.GetChild(j).gameObject;
				Destroy(newItemGO);
			}
			Limit_TaskPanel.SetActive(false);
		}
		else
		{
			for (int j = TaskList.Count; j < limit_tween_go.childCount; ++j)
			{
				GameObject newItemGO = limit_tween_go.GetChild(j).gameObject;
				Destroy(newItemGO);
			}
			Limit_TaskPanel.SetActive(true);
		}
		
		if (null == currentSubTaskGO)
		{
			currentSubTaskGO = Z_Tools.LoadResourcesPrefab("UI/Task/CurrentSubTask");
		}
		for (int i = 0; i < TaskList.Count; i++)
		{
			
			string childStr = "child" + i;
			GameObject child = null;
			if (limit_tween_go.FindChild(childStr))
			{
				child = limit_tween_go.FindChild(childStr).gameObject;
			}
			if (!child)
			{
				child = Instantiate(currentSubTaskGO, Vector3.zero, Quaternion.identity) as GameObject;
			}
			child.SetActive(true);
			child.transform.name = childStr;
			child.transform.parent = limit_tween_go;
			child.transform.localPosition = new Vector3(taskLabelFontSize, startposition - rangey * i, 0f);
			child.transform.localScale = Vector3.one;
			BoxCollider tempCollider = child.GetComponent<BoxCollider>();
			tempCollider.size = new Vector3(tempCollider.size.x, taskLabelFontSize, tempCollider.size.z);
			tempCollider.center = new Vector3(tempCollider.center.x, -taskLabelFontSize / 2.0f, tempCollider.center.z);
			Z_SubTaskLogic tempTaskLogic = child.transform.GetComponent<Z_SubTaskLogic>();
			if (tempTaskLogic)
			{
				m_showtasklist.Add(tempTaskLogic);
				tempTaskLogic.SetDragPanel(LeftSubPabel);
				tempTaskLogic.UpdateData(TaskList[i] as Z_Task);
			}
		}
	}

	//未解锁
	private void UpdateCurrentTask_Weijie()
	{
		// Same steps under weijie_tween_go, over Weijie_MainTask followed by every entry of
		// GetWeijieTaskList.
		System.Collections.ArrayList TaskList =new System.Collections.ArrayList();
		TaskList=quest_info.Weijie_MainTask;
		System.Collections.ArrayList wts=quest_info.GetWeijieTaskList();
		for(int i=0;i<wts.Count;i++)
		{
			TaskList.Add(wts[i]);
		}
		UILabel title_task_num_label = Weijie_TaskPanel.transform.FindChild("wz_label").GetComponent<UILabel>();
		if (TaskList.Count == 0)
		{
			title_task_num_label.text = string.Empty;
		}
		else
		{
			title_task_num_label.text = "(" + TaskList.Count + ")";
		}
		
		if (TaskList == null || TaskList.Count == 0)
		{
			for (int j = 0; j < weijie_tween_go.childCount; ++j)
			{
				GameObject newItemGO = weijie_tween_go.GetChild(j).gameObject;
				Destroy(newItemGO);
			}
			Weijie_TaskPanel.SetActive(false);
		}
		else
		{
			for (int j = TaskList.Count; j < weijie_tween_go.childCount; ++j)
			{
				GameObject newItemGO = weijie_tween_go.GetChild(j).gameObject;
				Destroy(newItemGO);
			}
			Weijie_TaskPanel.SetActive(true);
		}
		
		
		if (null == currentSubTaskGO)
		{
			currentSubTaskGO = Z_Tools.LoadResourcesPrefab("UI/Task/CurrentSubTask");
		}
		for (int i = 0; i < TaskList.Count; i++)
		{
			
			string childStr = "child" + i;
			GameObject child = null;
			if (weijie_tween_go.FindChild(childStr))
			{
				child = weijie_tween_go.FindChild(childStr).gameObject;
			}
			if (!child)
			{
				child = Instantiate(currentSubTaskGO, Vector3.zero, Quaternion.identity) as GameObject;
			}
			child.SetActive(true);
			child.transform.name = childStr;
			child.transform.parent = weijie_tween_go;
			child.transform.localPosition = new Vector3(taskLabelFontSize, startposition - rangey * i, 0f);
			child.transform.localScale = Vector3.one;
			BoxCollider tempCollider = child.GetComponent<BoxCollider>();
			tempCollider.size = new Vector3(tempCollider.size.x, taskLabelFontSize, tempCollider.size.z);
			tempCollider.center = new Vector3(tempCollider.center.x, -taskLabelFontSize / 2.0f, tempCollider.center.z);
			Z_SubTaskLogic tempTaskLogic = child.transform.GetComponent<Z_SubTaskLogic>();
			if (tempTaskLogic)
			{
				m_showtasklist.Add(tempTaskLogic);
				tempTaskLogic.SetDragPanel(LeftSubPabel);
				tempTaskLogic.UpdateData(TaskList[i] as Z_Task);
			}
		}
	}
}

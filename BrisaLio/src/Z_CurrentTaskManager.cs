/*
 * Builds the task-list window: five category panels (main, feeder, challenge, limit, Weijie) each
 * hold one row per task, and a detail area shows the selected task's description, rewards,
 * tracking checkbox and the auto-find and abandon buttons. Work is driven by flags checked in
 * Update: Z_TaskManager.IsUpdateTask rebuilds every category's rows, and the static IsUpdateDesc
 * refreshes the detail area after the static SetTaskSelected changes the selection, which rows
 * call from their click handler. show opens the window and picks a default task. Abandoning sends
 * a network request, and a coroutine waits for the reply flags on Z_TaskCompleteMonoManager before
 * refreshing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Z_CurrentTaskManager : MonoBehaviour
{
	/// <summary>
	/// Each *_TaskPanel is a category header whose "wz_label" child shows that category's task
	/// count, and the header is hidden when the category is empty; the matching *_tween_go below is
	/// the parent that holds that category's task rows.
	/// </summary>
	public GameObject Main_TaskPanel = null;
	public GameObject Feeder_TaskPanel;
	public GameObject Challenge_TaskPanel;
	public GameObject Limit_TaskPanel;
	public GameObject Weijie_TaskPanel;
	public Transform main_tween_go;
	public Transform feeder_tween_go;
	public Transform challenge_tween_go;
	public Transform limit_tween_go;
	public Transform weijie_tween_go;
	/// <summary>
	/// Status entries wired up in Awake; each gets statusclick as its callback and is handed
	/// g_clickname whenever that callback runs.
	/// </summary>
	public C_TaskCurrentStatus[] m_currents;
	/// <summary>
	/// Row prefab loaded on the first rebuild and cached here, then shared by all five categories.
	/// </summary>
	private GameObject currentSubTaskGO = null;
	public UILabel selected_name_label = null;
	public UILabel selected_desc_label = null;
	public UIDraggablePanel LeftSubPabel = null;
	public UITable table = null;
	public UICheckbox checkBox = null;
	public UIButton autoFintButton;
	public UIButton abandonButton;
	public C_Task_Jiangli[] m_jianglis;
	/// <summary>
	/// Static so the static SetTaskSelected, called from rows that hold no reference to this
	/// component, can request a detail refresh that the next Update performs.
	/// </summary>
	static bool IsUpdateDesc = false;
	static private Z_Task taskSelected = null;
	private Z_Player_QuestInfo quest_info = null;
	public static string g_clickname;

	void Awake()
	{
		// Cached once; every task list below is read from this object.
		quest_info = Z_Player_Manager.getInstants ().getPlayer_QuestInfo ();
		for(int i=0;i<m_currents.Length;i++)
		{
			m_currents[i].show(statusclick);
		}
	}
	void Start ()
	{

	}

	/// <summary>
	/// Callback handed to every status entry; it pushes the shared static g_clickname to all
	/// entries so they update their click state together.
	/// </summary>
	public void statusclick()
	{
		for(int i=0;i<m_currents.Length;i++)
		{
			m_currents[i].setclick(g_clickname);
		}
	}

	void Update ()
	{
		// The list rebuild runs before the detail refresh in the same frame, so
		// UpdateSelectTaskInfo highlights rows in the freshly rebuilt m_showtasklist.
		if(Z_TaskManager.IsUpdateTask){
			
			UpdateCurrentTask();
			Z_TaskManager.IsUpdateTask = false;
		}
		
		if(IsUpdateDesc){
			IsUpdateDesc = false;
			if(taskSelected==null){
				SelectNullTask();
			}else{
				UpdateSelectTaskInfo();
			}
		}
		
		// Repositioned every frame so the table layout follows rows added or destroyed by
		// rebuilds.
		table.Reposition ();
	}
	System.Action m_taskhide;
	/// <summary>
	/// Opens the window, stores the callback that runs after auto-find, and flags a full rebuild
	/// for the next Update. The default selection is the first task of the first non-empty list,
	/// tried in the order main, feeder, limit, Weijie main, Weijie; if all of them are empty the
	/// detail area is cleared.
	/// </summary>
	public void show(System.Action taskhide)
	{
		m_taskhide = taskhide;
		IsUpdateDesc = false;
		gameObject.SetActive(true);
		Z_TaskManager.IsUpdateTask = true;
		
		ArrayList task_list = new ArrayList();
		task_list = quest_info.GetMainTaskList();
		if(task_list==null||task_list.Count==0){ task_list = quest_info.GetFeederTaskList ();}
		if(task_list==null||task_list.Count==0){ task_list = quest_info.GetLimitTaskList ();}
		if(task_list==null||task_list.Count==0){ task_list = quest_info.Weijie_MainTask;}
		if(task_list==null||task_list.Count==0){ task_list = quest_info.GetWeijieTaskList();}
		// Cleared first so the same-ID guard in SetTaskSelected cannot skip the refresh when the
		// same task is chosen again.
		taskSelected = null;
		if(task_list!=null&&task_list.Count!=0){
			Z_Task task = task_list[0] as Z_Task;
			SetTaskSelected (task);
		}else{
			SetTaskSelected (null);
		}
	}
	
	/*
****单纯隐藏界面，不引起其他反应
*/
	public  void hide()
	{
		gameObject.SetActive(false);

	}

	/// <summary>
	/// Marks the pending operation as a give-up (g_status 4), sends the request with the task ID
	/// and its current state, shows the wait dialog and starts polling for the reply.
	/// </summary>
	public void AbandonButtonLogic()
	{
		Z_TaskCompleteMonoManager.g_status = 4;
		NetworkManager.getInstants().checkTaskInfo("PlayerGiveUpTask",taskSelected.task_data.ID,new int[]{taskSelected.m_TaskState});
		C_WaiteControl.ShowDialog();
		m_waitetime = 0f;
		m_iswaite = true;
		StartCoroutine("RefreshRecive");
	}
	bool m_iswaite = false;
	float m_waitetime = 0f;
	/// <summary>
	/// Checks every 0.02 seconds until a give-up reply arrives, and clears the reply flags so a
	/// later request starts clean. On success the task is removed from the player's quest info and
	/// show runs again, which reselects a default task and rebuilds the lists; on failure a
	/// network-error tip is shown and the selection stays.
	/// </summary>
	IEnumerator RefreshRecive()
	{
		while(m_iswaite)
		{
			if(Z_TaskCompleteMonoManager.g_status == 4 && Z_TaskCompleteMonoManager.g_recivegiveup)
			{
				C_WaiteControl.HideDialog();
				m_iswaite = false;
				m_waitetime = 0f;
				Z_TaskCompleteMonoManager.g_recivegiveup = false;
				if(Z_TaskCompleteMonoManager.g_result){
					Z_TaskCompleteMonoManager.g_result = false;
					if(taskSelected!=null){
						Z_Player_Manager.getInstants().getPlayer_QuestInfo().PlayerGiveUpTask(taskSelected);
						show(m_taskhide);
					}
				}else{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"), 0f, false);
				}
			}
			yield return new WaitForSeconds (0.02f);
		}
	}

	/// <summary>
	/// Starts path finding for the selected task, then runs the callback given to show.
	/// </summary>
	public void AutoFindButtonLogic()
	{
		C_AutoFindPath.CheckTaskPath(taskSelected);
		if(m_taskhide!=null){
			m_taskhide();
		}
	}

	/// <summary>
	/// A checked box sets tracking to 1 and an unchecked box sets it to 0; nothing happens when no
	/// task is selected.
	/// </summary>
	public void CheckBoxButtonLogic()
	{
		if(taskSelected==null)
			return;
		if(checkBox.isChecked){
			taskSelected.SetTracking(1);//跟踪
		}else{
			taskSelected.SetTracking(0);//不跟踪
		}
	}

	/// <summary>
	/// Static so rows can call it directly. Choosing a task with the same ID as the current one
	/// returns without flagging a refresh, so repeated clicks on one row trigger no work.
	/// </summary>
	public static void SetTaskSelected(Z_Task task)
	{
		if(taskSelected!=null&&task.task_data.getID()==taskSelected.task_data.getID())
		{
			return;
		}
		IsUpdateDesc = true;
		taskSelected = task;
	}

	/// <summary>
	/// Clears the detail area: hides every reward slot and both buttons, empties the text and
	/// unchecks tracking.
	/// </summary>
	public void  SelectNullTask()
	{
		for(int i = 0 ; i<m_jianglis.Length;i++)
		{
			m_jianglis[i].hide();
		}
		autoFintButton.gameObject.SetActive(false);
		abandonButton.gameObject.SetActive(false);
		selected_desc_label.text = string.Empty;
		checkBox.isChecked=false;
	}
	/// <summary>
	/// Runs from Update when IsUpdateDesc is set and a task is selected; it marks the matching row,
	/// then sets the buttons, text, rewards and checkbox from the task.
	/// </summary>
	public void UpdateSelectTaskInfo()
	{
		for(int i = 0 ; i < m_showtasklist.Count ; i ++)
		{
			m_showtasklist[i].Settaskbg(taskSelected.task_data.getID());
		}
		// A task in Guide state is not yet taken, so it cannot be abandoned, and auto-find appears
		// only when the home scene manager says it can be accepted. A taken task always offers
		// auto-find and can be abandoned unless its type is 1.
		if(taskSelected.m_TaskState == (int)TaskStateType.Guide)//任务激活状态
		{
			abandonButton.gameObject.SetActive(false);
			if(Z_Scene_AtHome_Manager.getInstants().CheckTaskCanAccept(taskSelected))
			{
				autoFintButton.gameObject.SetActive(true);
			}else
			{
				autoFintButton.gameObject.SetActive(false);
			}
		}else
		{
			autoFintButton.gameObject.SetActive(true);
			if(taskSelected.type == 1)//主线任务
			{
				abandonButton.gameObject.SetActive(false);
			}
			else
			{
				abandonButton.gameObject.SetActive(true);
			}
		}

		// The text follows the state: accept text for Guide, completion text for Prefinish, and
		// the normal description otherwise. For a type 1 task that cannot be accepted yet, the
		// obtain-condition value is appended in red using the NGUI color markup [ff0000]...[-].
		if(taskSelected.m_TaskState == (int)TaskStateType.Guide)//任务激活状态
		{
			selected_desc_label.text = Z_Task.GetTaskAccept(taskSelected);
			if(taskSelected.type == 1 && !Z_Scene_AtHome_Manager.getInstants().CheckTaskCanAccept(taskSelected))
			{
				selected_desc_label.text += "[ff0000]("+taskSelected.task_data.getObtain_con_par()+Z_Tools.ui_chars_get("jikejie")+")[-]";
			}else
			{
				selected_desc_label.text = selected_desc_label.text;
			}
		}else if(taskSelected.m_TaskState == (int)TaskStateType.Prefinish)
		{
			selected_desc_label.text = Z_Task.GetTaskComplete(taskSelected);
		}else
		{
			selected_desc_label.text = Z_Task.GetTaskDes(taskSelected,0);
		}

		// 更新奖励信息
		for(int i = 0 ; i < taskSelected.Reward.Reward_ID_List.Count ; i ++)
		{
			// Reward i goes into slot i, and entries with ID 0 are skipped. Reward_ID_List.Count
			// must not exceed m_jianglis.Length, and Reward_Num_List must be at least as long as
			// the ID list.
			int jl_id = (int)taskSelected.Reward.Reward_ID_List[i];
			int jl_num = (int)taskSelected.Reward.Reward_Num_List[i];
			if(jl_id == 0)
				continue;
			m_jianglis[i].show(jl_id,jl_num);
		}
		// Slots past the last reward are hidden; for example, 2 rewards with 4 slots hides slots 2
		// and 3.
		for(int i = taskSelected.Reward.Reward_ID_List.Count ; i < m_jianglis.Length ; i++)
		{
			m_jianglis[i].hide();
		}

		
		// The checkbox mirrors the task's tracking value, and any value above 0 shows as checked.
		if(taskSelected.m_TaskTracking>0)
		{
			taskSelected.SetTracking(taskSelected.m_TaskTracking);
			checkBox.isChecked = true; 
		}
		else
		{
			taskSelected.SetTracking(taskSelected.m_TaskTracking);
			checkBox.isChecked = false; 
		}
	}
	
	/// <summary>
	/// Row layout: x offset 38, first row at y -10 and each following row 35 lower, so row 2 sits
	/// at y -80. The row collider is 38 high with its center at -19, so it hangs below the row
	/// origin.
	/// </summary>
	private float taskLabelFontSize = 38;
	private float startposition = -10;
	private float rangey = 35;
	/// <summary>
	/// Rows currently shown across all categories, used to highlight the selected task.
	/// UpdateCurrentTask_Main clears it and the other category methods append to it.
	/// </summary>
	List<Z_SubTaskLogic> m_showtasklist = new List<Z_SubTaskLogic>();
	/// <summary>
	/// Main must run first because it clears m_showtasklist, which the other four only append to.
	/// </summary>
	public void UpdateCurrentTask()
	{
		UpdateCurrentTask_Main();
		UpdateCurrentTask_Feeder();
		UpdateCurrentTask_Chinkon();
		UpdateCurrentTask_Daily();
		UpdateCurrentTask_Weijie();
		

	}
	/// <summary>
	/// Rebuilds the rows under one category parent. The feeder, challenge, limit and Weijie methods
	/// follow the same steps with their own list, panel and parent.
	/// </summary>
	void UpdateCurrentTask_Main()
	{
		ArrayList task_list = new ArrayList();
		task_list = quest_info.GetMainTaskList();
		 
		UILabel label = Main_TaskPanel.transform.FindChild("wz_label").GetComponent<UILabel>();
		if(task_list.Count == 0) {
			label.text = string.Empty;
		}else {label.text = "("+task_list.Count.ToString()+")";}

		// With no tasks every row is destroyed and the panel hidden; otherwise only rows past the
		// task count are removed. Destroy takes effect at the end of the frame, so child indices
		// stay stable while the loop runs.
		if(task_list == null || task_list.Count == 0)
		{
			for(int i = 0 ; i < main_tween_go.childCount ; i ++)
			{
				GameObject destory_go = main_tween_go.GetChild(i).gameObject;
				Destroy(destory_go);
			}
			
			Main_TaskPanel.SetActive(false);
		}else
		{
			for(int i = task_list.Count ; i < main_tween_go.childCount ; i ++)
			{
				GameObject destory_go = main_tween_go.GetChild(i).gameObject;
				Destroy(destory_go);
			}
			
			Main_TaskPanel.SetActive(true);
		}
		
		m_showtasklist.Clear();
		if(null == currentSubTaskGO)
		{
			currentSubTaskGO = Z_Tools.LoadResourcesPrefab("UI/Task/CurrentSubTask");
		}
		for(int i = 0 ; i < task_list.Count ; i ++)
		{
			// Rows are reused by the name "child"+i, so task i always lands in the same row, and
			// only missing rows are instantiated from the cached prefab.
			string childname = "child"+i;
			GameObject childGo = null;
			if(main_tween_go.FindChild(childname))
				childGo = main_tween_go.FindChild(childname).gameObject;
			if(!childGo)
			{
				childGo = GameObject.Instantiate(currentSubTaskGO,Vector3.zero,Quaternion.identity) as GameObject;	
			}
			childGo.SetActive(true);
			childGo.transform.name = childname;
			// The parent is set before localPosition and localScale so both apply in the parent's
			// space.
			childGo.transform.parent = main_tween_go;
			childGo.transform.localPosition = new Vector3(taskLabelFontSize , (startposition-rangey*i),0);
			childGo.transform.localScale = Vector3.one;
			
			BoxCollider box = childGo.GetComponent<BoxCollider>();
			box.size = new Vector3(box.size.x , taskLabelFontSize , box.size.z);
			box.center = new Vector3(box.center.x , -taskLabelFontSize/2 , box.center.z);
			Z_Task task = task_list[i] as Z_Task;
			Z_SubTaskLogic subTask = childGo.transform.GetComponent<Z_SubTaskLogic>();
			// A row without Z_SubTaskLogic is laid out but neither listed nor bound to a task.
			if(subTask)
			{
				
				m_showtasklist.Add(subTask);
				subTask.SetDragPanel(LeftSubPabel);
				subTask.UpdateData(task_list[i] as Z_Task);
			}
		}
	}

	/// <summary>
	/// Same steps as UpdateCurrentTask_Main for the feeder list, except that m_showtasklist is
	/// appended to and not cleared.
	/// </summary>
	void UpdateCurrentTask_Feeder()
	{
		ArrayList task_list = new ArrayList();
		task_list = quest_info.GetFeederTaskList();

		UILabel label = Feeder_TaskPanel.transform.FindChild("wz_label").GetComponent<UILabel>();
		if(task_list.Count == 0) {
			label.text = string.Empty;
		}else {label.text = "("+task_list.Count.ToString()+")";}

		if(task_list == null || task_list.Count == 0)
		{
			for(int i = 0 ; i < feeder_tween_go.childCount ; i ++)
			{
				GameObject destory_go = feeder_tween_go.GetChild(i).gameObject;
				Destroy(destory_go);
			}
			Feeder_TaskPanel.SetActive(false);
		}else
		{
			for(int i = task_list.Count ; i < feeder_tween_go.childCount ; i ++)
			{
				GameObject destory_go = feeder_tween_go.GetChild(i).gameObject;
				Destroy(destory_go);
			}
			Feeder_TaskPanel.SetActive(true);
		}
		
		if(null == currentSubTaskGO)
		{
			currentSubTaskGO = Z_Tools.LoadResourcesPrefab("UI/Task/CurrentSubTask");
		}
		for(int i = 0 ; i < task_list.Count ; i ++)
		{
			string childname = "child"+i;
			GameObject childGo = null;
			if(feeder_tween_go.FindChild(childname))
				childGo = feeder_tween_go.FindChild(childname).gameObject;
			if(!childGo)
			{
				childGo = GameObject.Instantiate(currentSubTaskGO,Vector3.zero,Quaternion.identity) as GameObject;	
			}
			childGo.SetActive(true);
			childGo.transform.name = childname;
			childGo.transform.parent = feeder_tween_go;
			childGo.transform.localPosition = new Vector3(taskLabelFontSize , (startposition-rangey*i),0);
			childGo.transform.localScale = Vector3.one;
			
			BoxCollider box = childGo.GetComponent<BoxCollider>();
			box.size = new Vector3(box.size.x , taskLabelFontSize , box.size.z);
			box.center = new Vector3(box.center.x , -taskLabelFontSize/2 , box.center.z);
			Z_SubTaskLogic subTask = childGo.transform.GetComponent<Z_SubTaskLogic>();
			if(subTask)
			{
				m_showtasklist.Add(subTask);
				subTask.SetDragPanel(LeftSubPabel);
				subTask.UpdateData(task_list[i] as Z_Task);
			}
		}
	}
	
	/// <summary>
	/// Same steps for the challenge panel, filled from GetChinkonTaskList.
	/// </summary>
	void UpdateCurrentTask_Chinkon()
	{
		ArrayList task_list = new ArrayList();
		task_list = quest_info.GetChinkonTaskList();

		UILabel label = Challenge_TaskPanel.transform.FindChild("wz_label").GetComponent<UILabel>();
		if(task_list.Count == 0) {
			label.text = string.Empty;
		}else {label.text = "("+task_list.Count.ToString()+")";}

		if(task_list == null || task_list.Count == 0)
		{
			for(int i = 0 ; i < challenge_tween_go.childCount ; i ++)
			{
				GameObject destory_go = challenge_tween_go.GetChild(i).gameObject;
				Destroy(destory_go);
			}
			Challenge_TaskPanel.SetActive(false);
		}else
		{
			for(int i = task_list.Count ; i < challenge_tween_go.childCount ; i ++)
			{
				GameObject destory_go = challenge_tween_go.GetChild(i).gameObject;
				Destroy(destory_go);
			}
			Challenge_TaskPanel.SetActive(true);
		}
		
		if(null == currentSubTaskGO)
		{
			currentSubTaskGO = Z_Tools.LoadResourcesPrefab("UI/Task/CurrentSubTask");
		}
		for(int i = 0 ; i < task_list.Count ; i ++)
		{
			string childname = "child"+i;
			GameObject childGo = null;
			if(challenge_tween_go.FindChild(childname))
				childGo = challenge_tween_go.FindChild(childname).gameObject;
			if(!childGo)
			{
				childGo = GameObject.Instantiate(currentSubTaskGO,Vector3.zero,Quaternion.identity) as GameObject;	
			}
			childGo.SetActive(true);
			childGo.transform.name = childname;
			childGo.transform.parent = challenge_tween_go;
			childGo.transform.localPosition = new Vector3(taskLabelFontSize , (startposition-rangey*i),0);
			childGo.transform.localScale = Vector3.one;
			
			BoxCollider box = childGo.GetComponent<BoxCollider>();
			box.size = new Vector3(box.size.x , taskLabelFontSize , box.size.z);
			box.center = new Vector3(box.center.x , -taskLabelFontSize/2 , box.center.z);
			Z_SubTaskLogic subTask = childGo.transform.GetComponent<Z_SubTaskLogic>();
			if(subTask)
			{
				m_showtasklist.Add(subTask);
				subTask.SetDragPanel(LeftSubPabel);
				subTask.UpdateData(task_list[i] as Z_Task);
			}
		}
	}
	
	void UpdateCurrentTask_Daily()
	{
		ArrayList task_list = new ArrayList();
		UILabel label = Limit_TaskPanel.transform.FindChild("wz_label").GetComponent<UILabel>();
		if(task_list.Count == 0) {
			label.text = string.Empty;
		}else {label.text = "("+task_list.Count.ToString()+")";}

		if(task_list == null || task_list.Count == 0)
		{
			for(int i = 0 ; i < limit_tween_go.childCount ; i ++)
			{
				GameObject destory_go = limit_tween_go.GetChild(i).gameObject;
				Destroy(destory_go);
			}
			Limit_TaskPanel.SetActive(false);
		}else
		{
			for(int i = task_list.Count ; i < limit_tween_go.childCount ; i ++)
			{
				GameObject destory_go = limit_tween_go.GetChild(i).gameObject;
				Destroy(destory_go);
			}
			Limit_TaskPanel.SetActive(true);
		}
		
		if(null == currentSubTaskGO)
		{
			currentSubTaskGO = Z_Tools.LoadResourcesPrefab("UI/Task/CurrentSubTask");
		}
		for(int i = 0 ; i < task_list.Count ; i ++)
		{
			string childname = "child"+i;
			GameObject childGo = null;
			if(limit_tween_go.FindChild(childname))
				childGo = limit_tween_go.FindChild(childname).gameObject;
			if(!childGo)
			{
				childGo = GameObject.Instantiate(currentSubTaskGO,Vector3.zero,Quaternion.identity) as GameObject;	
			}
			childGo.SetActive(true);
			childGo.transform.name = childname;
			childGo.transform.parent = limit_tween_go;
			childGo.transform.localPosition = new Vector3(taskLabelFontSize , (startposition-rangey*i),0);
			childGo.transform.localScale = Vector3.one;
			
			BoxCollider box = childGo.GetComponent<BoxCollider>();
			box.size = new Vector3(box.size.x , taskLabelFontSize , box.size.z);
			box.center = new Vector3(box.center.x , -taskLabelFontSize/2 , box.center.z);
			Z_SubTaskLogic subTask = childGo.transform.GetComponent<Z_SubTaskLogic>();
			if(subTask)
			{
				m_showtasklist.Add(subTask);
				subTask.SetDragPanel(LeftSubPabel);
				subTask.UpdateData(task_list[i] as Z_Task);
			}
		}
	}
	/// <summary>
	/// Weijie rows list Weijie_MainTask first, then GetWeijieTaskList. The first list is copied
	/// into a new ArrayList, so the appends leave quest_info's own list unchanged.
	/// </summary>
	void UpdateCurrentTask_Weijie()
	{
		ArrayList task_list = new ArrayList(quest_info.Weijie_MainTask);
		ArrayList task_list1 = quest_info.GetWeijieTaskList();
		for(int i = 0 ; i < task_list1.Count ; i ++ )
		{
			task_list.Add(task_list1[i]);
		}
		UILabel label = Weijie_TaskPanel.transform.FindChild("wz_label").GetComponent<UILabel>();
		if(task_list.Count == 0) {
			label.text = string.Empty;
		}else {label.text = "("+task_list.Count.ToString()+")";}

		if(task_list == null || task_list.Count == 0)
		{
			for(int i = 0 ; i < weijie_tween_go.childCount ; i ++)
			{
				GameObject destory_go = weijie_tween_go.GetChild(i).gameObject;
				Destroy(destory_go);
			}
			Weijie_TaskPanel.SetActive(false);
		}else
		{
			for(int i = task_list.Count ; i < weijie_tween_go.childCount ; i ++)
			{
				GameObject destory_go = weijie_tween_go.GetChild(i).gameObject;
				Destroy(destory_go);
			}
			Weijie_TaskPanel.SetActive(true);
		}
		
		if(null == currentSubTaskGO)
		{
			currentSubTaskGO = Z_Tools.LoadResourcesPrefab("UI/Task/CurrentSubTask");
		}
		for(int i = 0 ; i < task_list.Count ; i ++)
		{
			string childname = "child"+i;
			GameObject childGo = null;
			if(weijie_tween_go.FindChild(childname))
				childGo = weijie_tween_go.FindChild(childname).gameObject;
			if(!childGo)
			{
				childGo = GameObject.Instantiate(currentSubTaskGO,Vector3.zero,Quaternion.identity) as GameObject;	
			}
			childGo.SetActive(true);
			childGo.transform.name = childname;
			childGo.transform.parent = weijie_tween_go;
			childGo.transform.localPosition = new Vector3(taskLabelFontSize , (startposition-rangey*i),0);
			childGo.transform.localScale = Vector3.one;
			
			BoxCollider box = childGo.GetComponent<BoxCollider>();
			box.size = new Vector3(box.size.x , taskLabelFontSize , box.size.z);
			box.center = new Vector3(box.center.x , -taskLabelFontSize/2 , box.center.z);
			Z_SubTaskLogic subTask = childGo.transform.GetComponent<Z_SubTaskLogic>();
			if(subTask)
			{
				m_showtasklist.Add(subTask);
				subTask.SetDragPanel(LeftSubPabel);
				subTask.UpdateData(task_list[i] as Z_Task);
			}
		}
	}
}

/*
 * Drives one NPC in the city or arena. Start builds its name plate, dialog bubble and task marker,
 * reads its function list and computes the first marker. Each frame, Update runs the voice
 * cooldown, switches between two animator states and hides the model when the main player is far
 * away. UpdateMyTask scans the task ids in taskIndexList and stores the strongest state for this
 * NPC in taskState; SetNPCTaskState turns that value into marker visibility, so it must run after
 * UpdateMyTask. Clicks go to the current level's manager, and a talk leads either into task
 * dialogs chosen by SetCurrentTask or into the NPC's shop or plain dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
public class Z_Npc_Manager : MonoBehaviour
{
	/*
	 * Task Settings
	 * 
	 * */

	public ArrayList taskIndexList = new ArrayList();
	
	public int npcState = 0;
	
	public GameObject FuncMenuGo = null;
	public GameObject Rw_pop_go = null;
	private Z_Npc_Dialogs_control npc_Dialogs_Control;
	
	public Z_Npc npc;
	private Z_Npc_Manager myInstants;
	
	/// <summary>
	/// Marker state for this NPC: 0 means no relevant task, otherwise one of the task_state_*
	/// values below. UpdateMyTask only ever raises it while scanning, and Update resets it to 0
	/// when taskIndexList is empty.
	/// </summary>
	private int taskState = 0;
	private int Main_Task_ID = 0;
	/// <summary>
	/// Function type taken from npc.function_list by InitFuncMenu. It picks the shop icon in
	/// HideTaskStateGo and the action in executeNpcFunction; it stays 0 when the list holds nothing
	/// other than 1 and 10.
	/// </summary>
	private int m_type = 0;
	/// <summary>
	/// Seconds that must pass after a voice clip before NpcEventDetected plays it again.
	/// </summary>
	private float m_talkrange = 15.0f;

	private GameObject Name_go = null;
	private GameObject duihua_go = null;
	
	private UILabel name_label = null;
	
	private Animator animator_controller = null;
	/// <summary>
	/// Seconds spent in the current animator state, read by UpdateAni.
	/// </summary>
	private float stand_change_time = 0f;
	
	
	//-----------------------
	private int state = 0;//0 idel 1 stand 
	
	/// <summary>
	/// Marker states are ranked by value, so comparisons such as "taskState &lt; task_state_accept"
	/// let a stronger state win over a weaker one.
	/// </summary>
	private int task_state_uncomplete = 1;
	private int task_state_accept = 2;
	private int task_state_condition_complete = 3; 
	private int task_state_complete = 4;
	
	private bool m_istalk = false;
	private float m_talktime = 0f;
	
	private Transform myTransform = null;
	
	private GameObject npc_task_state_go = null;
	private Transform npc_task_state_00 = null;
	private Transform npc_task_state_01 = null;
	private Transform npc_task_state_02 = null;
	
	private Transform npc_task_shop_icon = null;
	private UISprite npc_task_shop_icon_sp = null;

	public Transform shadow_tran = null;
	public Transform MainBone_tran = null;
	
	private SkinnedMeshRenderer[] skin_mesh_renderers = null;
	
	private Vector3 function_btn_pos = new Vector3(0f, 0.0f, 0f);
	
	public float fun_button_movespeed = 500.0f;
	
	private ArrayList Fun_Button_EndP_List = new ArrayList();
	
	public bool isTalkHead = false;
	
	Z_Player_Model_TouchController player_monomanager = null;
	
	private float detectTimePass = 0f;
	
	private float count_rw_pop_time = 0f;
	
	private Z_Task current_task = null;
	// Use this for initialization
	
	void Start ()
	{
		// Talk-head instances skip all setup, and Update also returns at once for them, so none of
		// the fields below are filled.
		if(isTalkHead)
		{
			return;
		}
		myTransform = transform;
		
		// Before Start runs, Rw_pop_go, FuncMenuGo, npc and a child named MainBone with an
		// Animator must already be present, because each is used here without a null check.
		duihua_go = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/NPC/NpcDuihua")) as GameObject;
		duihua_go.transform.parent = Rw_pop_go.transform;
		duihua_go.transform.localPosition = Vector3.zero;
		duihua_go.transform.localScale = Vector3.one;
		
		// Reuses an NpcName object already under the menu if one exists, so that calling Start
		// again does not stack a second name plate.
		Transform npc_name_transform = FuncMenuGo.transform.FindChild("NpcName");
		if(npc_name_transform == null)
		{
			Name_go = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/NPC/NpcName")) as GameObject;
		}
		else
		{
			Name_go = npc_name_transform.gameObject;
		}
		
		Name_go.name = "NpcName";
		Name_go.transform.parent = FuncMenuGo.transform;
		Name_go.transform.localPosition = Vector3.zero;
		Name_go.transform.localScale = Vector3.one;
		
		
		animator_controller = transform.FindChild("MainBone").GetComponent<Animator>();
		animator_controller.speed = 1.0f;
		
		MainBone_tran = transform.FindChild("MainBone");
		
		if(MainBone_tran == null)
		{
			MainBone_tran = transform.FindChild("MainBone");
		}
		
		shadow_tran = transform.FindChild("shadow");
		
		if(MainBone_tran != null)
		{
			// Skinned meshes stop casting real-time shadows, and the separate shadow object is
			// switched on in their place. This only happens when at least one renderer is found.
			skin_mesh_renderers = MainBone_tran.GetComponentsInChildren<SkinnedMeshRenderer>();
			
			if(skin_mesh_renderers != null)
			{
				for (int i = 0; i < skin_mesh_renderers.Length; i++)
				{
					SkinnedMeshRenderer sp = skin_mesh_renderers[i];
					
					sp.castShadows = false;
					if(shadow_tran)
					{
						shadow_tran.gameObject.SetActive(true);
					}
				}
			}
		}
		
		// Returns this component. It is passed to the level managers and talk starters as the
		// NPC's handle.
		myInstants = GetComponent<Z_Npc_Manager>();
		
		name_label = Name_go.transform.FindChild("name_label").GetComponent<UILabel>();
		name_label.transform.localPosition = new Vector3(name_label.transform.localPosition.x, name_label.transform.localPosition.y ,-20.0f);
		
		string[] tmp = Z_Tools.SplitStringToArray(npc.npc_data.Npc_function);
		
		name_label.text = Z_Tools.dialog_text_get(npc.npc_data.Npc_name);
		// Npc_function is split into parts; when it has exactly three, the third is shown on a
		// second line in angle brackets under the name.
		if(tmp.Length == 3)
		{
			name_label.text = name_label.text + "\n<" + tmp[2] + ">";
		}
		
		name_label.color = new Color(214f/255f, 193f/255f, 126f/255f);
		
		npc_task_state_go = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/NPC/NPCTaskState")) as GameObject;
		
		npc_task_state_go.transform.parent = myTransform;
		// The task marker sits 50 units above the function menu's local position, in this NPC's
		// local space.
		npc_task_state_go.transform.localPosition = new Vector3(FuncMenuGo.transform.localPosition.x, FuncMenuGo.transform.localPosition.y  + 50f, FuncMenuGo.transform.localPosition.z);
		npc_task_state_go.transform.localScale = Vector3.one;
		
		npc_task_state_00 = npc_task_state_go.transform.FindChild("00");
		npc_task_state_01 = npc_task_state_go.transform.FindChild("01");
		npc_task_state_02 = npc_task_state_go.transform.FindChild("02");
		
		npc_task_shop_icon = npc_task_state_go.transform.FindChild("Shop_icon");
		npc_task_shop_icon_sp = npc_task_shop_icon.FindChild("Sprite").GetComponent<UISprite>();
		// m_type is still 0 here, so this call only hides the marker. The SetNPCTaskState call
		// after InitFuncMenu reapplies the shop icon for shop NPCs when taskState is 0 or 3.
		HideTaskStateGo();
		
		InitFuncMenu();
		UpdateMyTask();
		SetNPCTaskState();
	}
	
	void OnClick()
	{
		// Clicks in level types other than city and arena are ignored.
		if(G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY)
		{
			player_monomanager = G_CityManager.getInstance().NPCOnClick(myInstants);	
		}
		else if(G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_ARENA)
		{
			player_monomanager = G_ArenaManager.getInstance().NPCOnClick(myInstants);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(isTalkHead)
		{
			return;
		}
		if(m_istalk)
		{
			// The talk flag clears once m_talktime passes m_talkrange (15 s). This limits the
			// voice clip in NpcEventDetected to roughly one play per 15 seconds.
			if(m_talktime > m_talkrange)
			{
				m_istalk = false;
				m_talktime = 0f;
			}
			else
			{
				m_talktime += Time.deltaTime;	
			}
		}
		
		// Only taskState is reset here. The marker objects keep their look until SetNPCTaskState
		// is called again.
		if(!NpcHasTask())
		{
			taskState = 0;
		}
		
		PlayerOutOffZoneLogic();
		
		UpdateAni();
	}
	
	private void ChangeState(int m_state)
	{
		state = m_state;
		animator_controller.SetInteger("state", state);
	}
	
	private void UpdateAni()
	{
		stand_change_time += Time.deltaTime;
		// The animator cycles between idle (0) for 10 s and stand (1) for 1 s, so one full cycle
		// takes about 11 s.
		if(state == 0)
		{
			if(stand_change_time >= 10f)
			{
				ChangeState(1);
				stand_change_time = 0f;
			}
		}
		else if(state == 1)
		{
			if(stand_change_time >= 1f)
			{
				ChangeState(0);
				stand_change_time = 0f;
			}
		}
	}
	
	public void PlayerOutOffZoneLogic()
	{
		// The distance check is skipped entirely when Const.Effect_Level_Scene is 3. Otherwise it
		// runs about every 0.5 s instead of every frame.
		if(Const.Effect_Level_Scene != 3)
		{
			detectTimePass += Time.deltaTime;
			if(detectTimePass > 0.5f)
			{
				// This early return leaves detectTimePass unreset, so the check is tried again on
				// the next frame rather than after another 0.5 s.
				if(G_GameDataCentre.mainPlayer == null || G_GameDataCentre.mainPlayer.transform == null || MainBone_tran == null || MainBone_tran.gameObject == null || Name_go == null)
				{
					return;
				}
				
				float distence = Vector3.Distance(G_GameDataCentre.mainPlayer.transform.localPosition, myTransform.localPosition);
				
				// Beyond 2000 units of local-position distance, the model and name plate are
				// hidden. They are shown again once the player comes back within range, and
				// activeInHierarchy keeps SetActive from being called on every check.
				if(distence > 2000f)
				{
					if(MainBone_tran.gameObject.activeInHierarchy)
					{
						MainBone_tran.gameObject.SetActive(false);
						Name_go.SetActive(false);
					}
				}
				else
				{
					if(!MainBone_tran.gameObject.activeInHierarchy)
					{
						MainBone_tran.gameObject.SetActive(true);
						Name_go.SetActive(true);
					}
				}
				detectTimePass = 0f;
			}
		}
	}
	
	public bool CheckInMyArea(Transform target_tran)
	{
		// Uses a strict 150-unit radius on local positions: a target 149.9 units away counts as
		// inside, and one 150 units away does not.
		float distence = Vector3.Distance(target_tran.localPosition, myTransform.localPosition);
		
		if(distence < 150f)
		{
			return true;
		}
		return false;
	}
	
	public void UpdateMyTask()
	{
		ArrayList removeIndexList = new ArrayList();
		taskState = 0;
		
		// Each task is looked up first in the player's quest info and then in the home scene
		// manager.
		foreach(int index in taskIndexList)
		{
			Z_Task mtask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskByID(index);
			if(mtask == null)
			{
				mtask = Z_Scene_AtHome_Manager.getInstants().GetTaskById(index);
			}
			if(mtask == null)
			{
				// If a task is missing from both sources, the whole scan stops here. taskState
				// keeps what it has reached so far, and finished ids collected so far are not
				// removed.
				return;
			}
			if(mtask.m_TaskState == (int)TaskStateType.Guide)
			{
				if(!Z_Scene_AtHome_Manager.getInstants().CheckTaskCanAccept(mtask))
				{
					continue;
				}
			}
			if(mtask.m_TaskState == (int)TaskStateType.Finish)
			{
				removeIndexList.Add(index);
			}
			
			int obtain_con_par = 0;
			
			{
				// For Extendevent1 triggers, the NPC that offers the task is the completion target
				// of the parent task named by Obtain_sort_par. obtain_con_par holds that NPC id.
				if((mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_sort == (int)MaintaskObtainSortType.Extendevent1)
				{
					int parent_task_id = (mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_sort_par;
					
					Z_Task parent_task = Z_Scene_AtHome_Manager.getInstants().GetTaskById(parent_task_id);
					
					obtain_con_par = parent_task.task_data.getComplete_par();
				}
			}
			
			if(mtask.m_TaskState == (int)TaskStateType.Guide)
			{
				// Because && binds tighter than ||, this matches either a Talk2Npc trigger whose
				// Obtain_sort_par is this NPC, or an Extendevent1 trigger whose parent task
				// completes at this NPC.
				if((mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_sort_par == npc.npc_data.NpcID && (mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_sort == (int)MaintaskObtainSortType.Talk2Npc || (mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_sort == (int)MaintaskObtainSortType.Extendevent1 && npc.npc_data.NpcID == obtain_con_par)
				{
					// Obtain_condition 1 requires the prerequisite task Obtain_con_par to be
					// finished, unless the trigger is the Extendevent1 kind. Obtain_condition 2
					// offers the task without that check.
					if((mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_condition == 1)
					{
						if((mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_sort == (int)MaintaskObtainSortType.Extendevent1 && npc.npc_data.NpcID == obtain_con_par)
						{
							if(taskState < task_state_accept)
							{
								taskState = task_state_accept;
							}
						}
						else if(Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID((mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_con_par))
						{
							if(taskState < task_state_accept)
							{
								taskState = task_state_accept;
							}
						}
					}
					else if((mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_condition == 2)
					{
						if(taskState < task_state_accept)
						{
							taskState = task_state_accept;
						}
					}
					continue;
				}
			}
			if(mtask.m_TaskState == (int)TaskStateType.Going)
			{
				List<Z_Task_Conditions> m_task_conditions_list = mtask.m_TaskConditionsList;
				
				foreach(Z_Task_Conditions task_cond in m_task_conditions_list)
				{
					// A Going task whose condition names this NPC and reports detectedCond() <= 0
					// marks the NPC as condition-complete (3). A Going task that only completes at
					// this NPC gives the weaker uncomplete state (1).
					if((int)task_cond.Process_sort_par_List[0] == npc.npc_data.NpcID)
					{
						if(task_cond.detectedCond() <= 0)
						{
							if(taskState < task_state_condition_complete)
							{
								taskState = task_state_condition_complete;
							}	
						}
					}
				}
				
				// Example of the ranking: if one task is Going and completes here (1) and another
				// is Prefinish here (4), the loop ends with taskState 4, whatever order the tasks
				// come in.
				if((mtask.m_TaskCompleteList[0] as Z_Task_Complete).Complete_par == npc.npc_data.NpcID)
				{
					if(taskState < task_state_uncomplete)
					{
						taskState = task_state_uncomplete;
					}
				}
			}
			else if(mtask.m_TaskState == (int)TaskStateType.Prefinish)
			{
				if((mtask.m_TaskCompleteList[0] as Z_Task_Complete).Complete_par == npc.npc_data.NpcID)
				{
					if(taskState < task_state_complete)
					{
						taskState = task_state_complete;
						count_rw_pop_time = 0f;
					}
				}
			}
		}
		
		if(removeIndexList.Count >= 0)
		{
			foreach(int removeIndex in removeIndexList)
			{
				taskIndexList.Remove(removeIndex);
			}
		}
	}
	
	public void UpdateRwPop()
	{
	}
	
	public void HideTaskStateGo()
	{
		// Despite its name, this shows the shop icon for shop NPCs (m_type 2 to 9) and hides all
		// task markers. Type 3 uses shop_icon01, type 7 uses shop_icon02, and the other types use
		// shop_icon03.
		npc_task_state_go.SetActive(false);
		
		switch(m_type)
		{
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
				if(m_type == 3)
				{
					npc_task_shop_icon_sp.spriteName = "shop_icon01";
				}
				else if(m_type == 7)
				{
					npc_task_shop_icon_sp.spriteName = "shop_icon02";
				}
				else
				{
					npc_task_shop_icon_sp.spriteName = "shop_icon03";
				}
				npc_task_state_go.SetActive(true);
				npc_task_state_00.gameObject.SetActive(false);
				npc_task_state_01.gameObject.SetActive(false);
				npc_task_state_02.gameObject.SetActive(false);
				npc_task_shop_icon.gameObject.SetActive(true);
				break;
		}
	}
	
	public void SetNPCTaskState()
	{
		// State 0 and condition-complete (3) both fall back to the shop icon. State 3 also shows
		// the reward bubble; accept, uncomplete and complete each show one of the marker children
		// 00, 01 and 02.
		if(taskState == 0)
		{
			Rw_pop_go.SetActive(false);
			HideTaskStateGo();
		}
		else if(taskState == task_state_accept)
		{
			Rw_pop_go.SetActive(false);
			npc_task_state_go.SetActive(true);
			npc_task_state_00.gameObject.SetActive(true);
			npc_task_state_01.gameObject.SetActive(false);
			npc_task_state_02.gameObject.SetActive(false);
			npc_task_shop_icon.gameObject.SetActive(false);
		}
		else if(taskState == task_state_uncomplete)
		{
			Rw_pop_go.SetActive(false);
			npc_task_state_go.SetActive(true);
			npc_task_state_00.gameObject.SetActive(false);
			npc_task_state_01.gameObject.SetActive(true);
			npc_task_state_02.gameObject.SetActive(false);
			npc_task_shop_icon.gameObject.SetActive(false);
		}
		else if(taskState == task_state_complete)
		{
			Rw_pop_go.SetActive(false);
			npc_task_state_go.SetActive(true);
			npc_task_state_00.gameObject.SetActive(false);
			npc_task_state_01.gameObject.SetActive(false);
			npc_task_state_02.gameObject.SetActive(true);
			npc_task_shop_icon.gameObject.SetActive(false);
		}
		else if(taskState == task_state_condition_complete)
		{
			Rw_pop_go.SetActive(true);
			HideTaskStateGo();
		}
	}
	
	public void insertTask(int task_id)
	{
		taskIndexList.Add(task_id);
	}
	
	public void getNpcTask(int type, int index)
	{
		
	}
	
	public bool NpcHasTask()
	{
		if(taskIndexList.Count > 0)
		{
			return true;
		}
		return false;
	}
	
	public void showshop()
	{
		if(m_type != 1)
		{
			executeNpcFunction();
		}
	}
	
	public void NpcEventDetected(int type, int arg)
	{
		// Only event type 1 is handled. It plays the voice clip if the cooldown has ended, then
		// starts a task talk for states 2 to 4. State 0 or 1 runs the NPC function instead.
		if(type == 1)
		{
			if(!m_istalk)
			{
				m_talktime = 0f;
				m_istalk = true;
				G_MusicManager.playEffectMusic(npc.npc_data.Npc_graphic, true, false, 0, 0);
			}
			
			if(taskState > 1)
			{
				StartTalk();
				return;
			}
			
			executeNpcFunction();
			return;
		}
	}
	
	public void SetCurrentTask()
	{
		int npc_state_temp = 0; 
		// Picks the task that drives the talk, going through taskIndexList in order. The first
		// matching Prefinish or offerable Guide task ends the scan. A Going match only leaves the
		// inner loop, so a later Prefinish task can still replace it.
		foreach(int index in taskIndexList)
		{
			Z_Task mtask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskByID(index);
			if(mtask == null)
			{
				mtask = Z_Scene_AtHome_Manager.getInstants().GetTaskById(index);
			}
			
			// Unlike UpdateMyTask, this has no null check on mtask, so every id in the list must
			// resolve in one of the two sources.
			if(mtask.m_TaskState == (int)TaskStateType.Guide)
			{
				if(!Z_Scene_AtHome_Manager.getInstants().CheckTaskCanAccept(mtask))
				{
					continue;
				}
			}
			
			int obtain_con_par = 0;
			
			{
				if((mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_sort == (int)MaintaskObtainSortType.Extendevent1)
				{
					int parent_task_id = (mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_sort_par;
					
					Z_Task parent_task = Z_Scene_AtHome_Manager.getInstants().GetTaskById(parent_task_id);
					
					obtain_con_par = parent_task.task_data.getComplete_par();
				}
			}	
			
			if(mtask.m_TaskState == (int)TaskStateType.Prefinish)
			{
				
				if((mtask.m_TaskCompleteList[0] as Z_Task_Complete).Complete_par == npc.npc_data.NpcID)
				{
					if(npc_state_temp < task_state_complete)
					{
						npc_state_temp = task_state_complete;
						Main_Task_ID = index;
						break;
					}
				}
			}
			else if(mtask.m_TaskState == (int)TaskStateType.Going)
			{
				List<Z_Task_Conditions> m_task_conditions_list = mtask.m_TaskConditionsList;
				
				foreach(Z_Task_Conditions task_cond in m_task_conditions_list)
				{
					// Only conditions of Process_sort 9 count here. That is the same event kind
					// EndTalk reports through updataWorldEvent(9, ...) after a talk.
					if(task_cond.Process_sort == 9 && (int)task_cond.Process_sort_par_List[0] == npc.npc_data.NpcID)
					{
						if(task_cond.detectedCond() <= 0)
						{
							if(npc_state_temp < task_state_condition_complete)
							{
								npc_state_temp = task_state_condition_complete;
								Main_Task_ID = index;
								break;
							}
						}
					}
				}
			}
			else if(mtask.m_TaskState == (int)TaskStateType.Guide)
			{
				if((mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_sort_par == npc.npc_data.NpcID && (mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_sort == (int)MaintaskObtainSortType.Talk2Npc || (mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_sort == (int)MaintaskObtainSortType.Extendevent1 && npc.npc_data.NpcID == obtain_con_par)
				{
					if((mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_condition == 1)
					{
						if((mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_sort == (int)MaintaskObtainSortType.Extendevent1)
						{
							if(npc_state_temp < task_state_accept)
							{
								npc_state_temp = task_state_accept;
								Main_Task_ID = index;
								break;
							}
						}
						else if(Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID((mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_con_par))
						{
							if(npc_state_temp < task_state_accept)
							{
								npc_state_temp = task_state_accept;
								Main_Task_ID = index;
								break;
							}
						}
					}
					else if((mtask.m_TaskTriggerList[0] as Z_Task_Trigger).Obtain_condition == 2)
					{
						if(npc_state_temp < task_state_accept)
						{
							npc_state_temp = task_state_accept;
							Main_Task_ID = index;
							break;
						}
					}
				}
			}
		}
		// If nothing matched, Main_Task_ID keeps the value from an earlier call (0 at first), and
		// that task is looked up again.
		current_task = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskByID(Main_Task_ID);
		if(current_task == null)
		{
			current_task = Z_Scene_AtHome_Manager.getInstants().GetTaskById(Main_Task_ID);
		}
	}
	
	public void StartTalk()
	{
		// No new task talk starts while a task completion is in progress.
		if(Z_TaskCompleteManager.getInstants().m_isStartComplete)
		{
			return;
		}
		
		if(taskState > 1)
		{
			SetCurrentTask();
			if(current_task != null)
			{
				ArrayList ret = current_task.GetTaskCurrentDialogList(npc.npc_data.NpcID);
				
				// The dialog list for this NPC is sent to the city manager, whatever the current
				// level type.
				G_CityManager.getInstance().Talk_Task_Start(ret, 0, myInstants, current_task, 0);
			}
			
			return;
		}
	}
	
	public void EndTalk(out bool isnext)
	{
		isnext = false;
		
		if(taskState > 1)
		{
			Z_Player_QuestInfo m_quest_info = Z_Player_Manager.getInstants().getPlayer_QuestInfo();
			SetCurrentTask();
			
			// Guide tasks are accepted, and Prefinish tasks are handed in. Any other state reports
			// a talk event for this NPC, clears Const.talk_link and sets isnext from nexttalk,
			// which tells the caller whether another dialog follows.
			if(current_task.m_TaskState == (int)TaskStateType.Guide)
			{
				Z_TaskCompleteManager.getInstants().StartTaskAdd(current_task, npc.npc_data.NpcID);
			}
			else if(current_task.m_TaskState == (int)TaskStateType.Prefinish)
			{
				Z_TaskCompleteManager.getInstants().StartTaskComplete(current_task.task_data.ID, current_task.task_data.Complete_sort, 0, current_task.task_data.Complete_par);
			}
			else
			{
				m_quest_info.updataWorldEvent(9, npc.npc_data.NpcID, 1, 0);
				Const.talk_link = false;
				bool talks = Z_TaskCompleteMonoManager.nexttalk(current_task, npc.npc_data.NpcID);
				isnext = talks;
			}
		}
		else
		{
			// Outside task talks, an NPC with function 10 starts the hire talk. Otherwise the talk
			// link is simply cleared.
			if(npc.function_list.Contains(10))
			{
				Z_TaskCompleteManager.getInstants().StartHireTalk(npc.npc_data.NpcID);
			}
			else
			{
				Const.talk_link = false;
			}
		}
	}
	
	public void InitFuncMenu()
	{
		// Button positions are computed for every function, including types 1 and 10, which are
		// skipped when m_type is chosen below.
		Fun_Button_EndP_List = FuncMenuButtonCal(npc.function_list.Count);
		
		foreach(int i in npc.function_list)
		{
			// m_type ends up as the last function that is neither 1 nor 10. For example, [1, 3,
			// 10] gives 3, and [3, 7] gives 7.
			if(i == 1 || i == 10)
			{
				continue;
			}
			m_type = i;
		}
	}
	
	public ArrayList FuncMenuButtonCal(int button_num)
	{
		float cir_len = 80.0f;
		
		ArrayList r_res = new ArrayList();
		
		float btn_r = 0f;
		
		if(button_num > 1)
		{
			// This is integer division: 3 buttons give 90 and 8 buttons give 25, so the spread can
			// fall short of 180 degrees.
			btn_r = 180/(button_num - 1);
		}
		else
		{
			btn_r = 90f;
		}
		
		for(int i = 0; i < button_num; i++)
		{
			
			float r = 0.0f;
			
			if(button_num > 1)
			{
				r = (i * btn_r) * Mathf.PI / 180.0f;
			}
			else
			{
				r = (btn_r) * Mathf.PI / 180.0f;
			}
			
			// sin(90°) is 1, so every button has y = 80. Only x varies: for 3 buttons the angles
			// 0, 90 and 180 give x = 80, about 0 and -80.
			float cir_len_y = 90f * Mathf.PI / 180.0f;
			
			float _x = Mathf.Cos(r) * cir_len;
			float _y = Mathf.Sin(cir_len_y) * cir_len;
		
			Vector3 ttp = new Vector3(_x, _y, function_btn_pos.z);
			r_res.Add(ttp);
		}
		return r_res;
	}
	
	public void executeNpcFunction()
	{
		// Types 2, 3 and 99 open the normal equipment shop, types 4 to 9 open the exchange shop,
		// and 11 opens the escort panel. Any other type, including 0, falls to the default branch.
		switch(m_type)
		{
			case 2:
			case 3:
				G_ShopPanelManager.getInstance().showNormalEquipPanel(m_type, npc.npc_data.NpcID);
				break;
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
				G_ShopPanelManager.getInstance().showExchangeEquipPanel(m_type, npc.npc_data.NpcID);
				break;
			case 11:
				OpenHuSongPanel();
			break;
			case 99:
				G_ShopPanelManager.getInstance().showNormalEquipPanel(m_type, npc.npc_data.NpcID);
				break;
			default:
					ArrayList r = new ArrayList();
					// The default branch builds a single dialog from the text key
					// "<NpcID>_dialog", for example "1203_dialog" for NPC 1203, and starts a plain
					// talk with it.
					string diaId = npc.npc_data.NpcID + "_dialog";
					Z_Dialogs dia = new Z_Dialogs();
					dia.init(Z_Tools.dialog_text_get(diaId));
					r.Add(dia);
					G_CityManager.getInstance().Talk_Start(r, 0, this);
				break;
		}
	}
	
	private void OpenHuSongPanel(){
		Z_Hall_MonoManager.Instance.ShowHuSong();
	}
	
}

/*
 * Drives a popup that either shows a finished task or offers a new one, then sends the player's
 * choice to the server and applies the reply. Update polls flags on the shared
 * Z_TaskCompleteManager and calls show or showAdd, which fill the labels, reward slots and speaker
 * icon and move the panel on-screen. The panel is hidden by parking it at 10000,10000.
 * CompleteButton sends an accept or finish request, parks the panel and starts RefreshRecive. That
 * coroutine waits for static reply flags, then adds or finishes the task locally and starts any
 * follow-up NPC dialogue. Player control stays locked from show until a reply is resolved or hide
 * runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Z_TaskCompleteMonoManager:MonoBehaviour
{
	/// <summary>
	/// Singleton taken in Start. Update reads its start flags, and show, showAdd and CompleteButton
	/// read the task IDs, NPC ID and finish parameters it holds.
	/// </summary>
	private Z_TaskCompleteManager task_complete_manager;

	public UILabel rw_name_label = null;

	public UILabel rw_des_label = null;

	public UISprite m_btnbg;

	public UISprite m_btnwenzi;

	public UISprite icon;
	//任务图标
	// 任务类型图标
	public UISprite name_ico;

	public C_Task_Jiangli[] m_jianglis;

	/// <summary>
	/// Static reply flags that RefreshRecive waits on. This class only reads and clears them.
	/// g_reciveaddtask answers an accept request, and g_recivefinishtask answers a finish request.
	/// </summary>
	public static bool g_reciveaddtask;

	public static bool g_recivegiveup;

	public static bool g_recivefinishtask;

	/// <summary>
	/// Success flag for an accept reply. The accept branch of RefreshRecive checks and resets it,
	/// and CompleteButton clears it when sending a finish request.
	/// </summary>
	public static bool g_result;

	/// <summary>
	/// Starts at -1. CompleteButton sets it to 1, and RefreshRecive handles a reply only while it
	/// equals 1.
	/// </summary>
	public static int g_status = -1;

    /// <summary>
    /// Outcome of a finish reply. 1 applies the finish locally, 2 shows the full-pack tip, and any
    /// other value takes the error branch. It is reset to -1 only in the branch for 1.
    /// </summary>
    public static int g_resulttype = -1;


	/// <summary>
	/// Start gives these the scene camera and disables them. show and showAdd enable them after
	/// moving the panel to the origin, and hide and zanhide disable them again when the panel is
	/// parked.
	/// </summary>
	public UIAnchor[] m_anchors;

	/// <summary>
	/// Task the panel is showing: the finished task in show, or the offered task in showAdd.
	/// CompleteButton and RefreshRecive act on it.
	/// </summary>
	public Z_Task complete_task;

	public C_FinishAnimal m_finish;

	public GameObject m_jiantoutexiao;

    public GameObject m_huimeng;

	public Talk_3DNPCIcon talkNpc3dIcon;

	/// <summary>
	/// Task IDs for which RefreshRecive skips the automatic next task or pending-NPC dialogue after
	/// a finish. Membership is tested by CheckIsGuideFunc.
	/// </summary>
	private int[] guidetaskrlist = new int[] {100044};

	// Use this for initialization
	void Start ()
	{
		// Cached so repositioning can keep the current z while changing x and y.
		myTransform = transform;
		this.task_complete_manager = Z_TaskCompleteManager.getInstants ();

		// GameObject.Find returns null if no object named "Camera" exists, so one must be present
		// when Start runs.
		Camera cc = GameObject.Find ("Camera").camera;
		for (int i = 0; i < m_anchors.Length; i++) {
			m_anchors [i].uiCamera = cc;
			m_anchors [i].enabled = false;
		}
	}

	public void show ()
	{
		// Locks player control while the popup is open. hide gives it back.
		Const.setGameActorControl (false);

		Const.talk_link = false;

		// If the ID is not in the player's quest list, m_canhide is forced true so that hide
		// really closes the panel.
		complete_task = Z_Player_Manager.getInstants ().getPlayer_QuestInfo ().GetTaskByID (task_complete_manager.complete_task_id);

		if (complete_task == null) {
			m_canhide = true;
			hide ();
			return;
		}

           // Tasks 100000 and 100001 make the panel non-closable through hide and show the overlay
           // and arrow effect. Other tasks are closable and show the arrow only until task 100008
           // is finished.
           if (complete_task.task_data.getID() == 100000 || complete_task.task_data.getID() == 100001)
            {
                m_jiantoutexiao.SetActive(true);
                m_canhide = false;
                m_huimeng.SetActive(true);
            }

        else
                {
                    m_huimeng.SetActive(false);
                    m_canhide = true;
                    if (!Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID(100008))
                    {
                        m_jiantoutexiao.SetActive(true);
                    }
                    else
                    {
                        m_jiantoutexiao.SetActive(false);
                    }

                }
		
		
		rw_name_label.text = Z_Tools.dialog_text_get (complete_task.task_data.Quest_name);
		rw_des_label.text = Z_Task.GetTaskDes (complete_task);


		// The sprite name is built from the task type. For example, type 1 gives "task_status_1".
		name_ico.spriteName = "task_status_" + complete_task.type;

		// The speaker is the NPC named by the task's completion parameter. Its graphic name is
		// upper-cased before it is passed to the 3D icon.
		Z_Npc_data npcdata = Z_Npc_control.getInstants ().getNpcDataForID (complete_task.task_data.getComplete_par ());
		string npc3dgraph = npcdata.Npc_graphic;
		talkNpc3dIcon.Set3dSpeakerIcon (npc3dgraph.ToUpper ());

		UpdateSelectTaskInfo ();
		// Moving to x=0, y=0 while keeping z is what brings the panel into view. The hide paths
		// move it back to 10000,10000.
		transform.localPosition = new Vector3 (0, 0, myTransform.localPosition.z);
		for (int i = 0; i < m_anchors.Length; i++) {
			m_anchors [i].enabled = true;
		}
		// Sets the button text sprite for finishing. showAdd uses "wz_jieshou" instead.
		// CompleteButton picks its request by task state, not by this sprite.
		m_btnwenzi.spriteName = "wz_wancheng";
		m_finish.init ();

		talkNpc3dIcon.gameObject.SetActive (true);

		G_MusicManager.playEffectMusic("sys108", true, false, 0, 0);
	}

	/// <summary>
	/// Same flow as show, but for offering the manager's m_addtask. A null task calls hide without
	/// first setting m_canhide, so hide only closes the panel if m_canhide is already true.
	/// </summary>
	public void showAdd ()
	{
		Const.setGameActorControl (false);

		Const.talk_link = false;

		complete_task = task_complete_manager.m_addtask;

		if (complete_task == null) {
			hide ();
			return;
		}


    if (complete_task.task_data.getID() == 100000 || complete_task.task_data.getID() == 100001)
    {
        m_jiantoutexiao.SetActive(true);
        m_canhide = false;
        m_huimeng.SetActive(true);
    }

    else
            {
                m_huimeng.SetActive(false);
                m_canhide = true;
                if (!Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID(100008))
                {
                    m_jiantoutexiao.SetActive(true);
                    // While task 100008 is unfinished, offering tasks 200001 or 200002 also makes
                    // the panel non-closable.
                    if (complete_task.task_data.getID() == 200001 || complete_task.task_data.getID() == 200002)
                    {
                        m_canhide = false;
                    }
                }
                else
                {
                    m_jiantoutexiao.SetActive(false);
                }

            }
		
		rw_name_label.text = Z_Tools.dialog_text_get (complete_task.task_data.Quest_name);
		rw_des_label.text = Z_Task.GetTaskDes (complete_task);


		name_ico.spriteName = "task_status_" + complete_task.type;

		// With obtain sort 20, the offering NPC is found through another task: the first trigger's
		// Obtain_sort_par gives its ID, and that task's completion NPC speaks. Otherwise the
		// obtain parameter is the NPC ID itself. Either way m_addnpcid keeps the NPC for the
		// accept dialogue in RefreshRecive.
		if (complete_task.task_data.getObtain_sort () == 20) {
			int taskid = (complete_task.m_TaskTriggerList [0] as Z_Task_Trigger).Obtain_sort_par;
			Z_Task starttask = Z_Scene_AtHome_Manager.getInstants ().GetTaskById (taskid);
			Z_Npc_data npcdata = Z_Npc_control.getInstants ().getNpcDataForID (starttask.task_data.getComplete_par ());

			string npc3dgraph = npcdata.Npc_graphic;

			m_addnpcid = npcdata.NpcID;

			talkNpc3dIcon.Set3dSpeakerIcon (npc3dgraph.ToUpper ());

		} else {
			Z_Npc_data npcdata = Z_Npc_control.getInstants ().getNpcDataForID (complete_task.task_data.getObtain_sort_par ());
			string npc3dgraph = npcdata.Npc_graphic;
			m_addnpcid = npcdata.NpcID;
			talkNpc3dIcon.Set3dSpeakerIcon (npc3dgraph.ToUpper ());
		}

		UpdateSelectTaskInfo ();
		transform.localPosition = new Vector3 (0, 0, myTransform.localPosition.z);
		for (int i = 0; i < m_anchors.Length; i++) {
			m_anchors [i].enabled = true;
		}
		m_btnwenzi.spriteName = "wz_jieshou";
		m_finish.init ();

		talkNpc3dIcon.gameObject.SetActive (true);
	    
	}

	/// <summary>
	/// Hides every reward slot, then lays out 1 to 3 rewards by count: one at x=15, two at -20 and
	/// 50, three at -40, 15 and 70. A reward ID of 0 leaves its slot hidden, and other counts show
	/// nothing. The code expects Reward_Num_List to run parallel to Reward_ID_List and at least as
	/// many slots as rewards.
	/// </summary>
	public void UpdateSelectTaskInfo ()
	{
		for (int i = 0; i < m_jianglis.Length; i++) {
			m_jianglis [i].hide ();
		}
		if (complete_task.Reward.Reward_ID_List.Count == 1) {
			int rewardid = (int)complete_task.Reward.Reward_ID_List [0];

			int rewardNum = (int)complete_task.Reward.Reward_Num_List [0];
			if (rewardid != 0) {
				m_jianglis [0].show (rewardid, rewardNum);
				m_jianglis [0].transform.localPosition = new Vector3 (15, m_jianglis [0].transform.localPosition.y, m_jianglis [0].transform.localPosition.z);


			}
		} else if (complete_task.Reward.Reward_ID_List.Count == 2) {
			int rewardid = (int)complete_task.Reward.Reward_ID_List [0];
			int rewardNum = (int)complete_task.Reward.Reward_Num_List [0];
			if (rewardid != 0) {
				m_jianglis [0].show (rewardid, rewardNum);
				m_jianglis [0].transform.localPosition = new Vector3 (-20, m_jianglis [0].transform.localPosition.y, m_jianglis [0].transform.localPosition.z);


			}
			rewardid = (int)complete_task.Reward.Reward_ID_List [1];
			rewardNum = (int)complete_task.Reward.Reward_Num_List [1];
			if (rewardid != 0) {
				m_jianglis [1].show (rewardid, rewardNum);
				m_jianglis [1].transform.localPosition = new Vector3 (50, m_jianglis [1].transform.localPosition.y, m_jianglis [1].transform.localPosition.z);
			}

		} else if (complete_task.Reward.Reward_ID_List.Count == 3) {
			int rewardid = (int)complete_task.Reward.Reward_ID_List [0];
			int rewardNum = (int)complete_task.Reward.Reward_Num_List [0];
			if (rewardid != 0) {


				m_jianglis [0].show (rewardid, rewardNum);
				m_jianglis [0].transform.localPosition = new Vector3 (-40, m_jianglis [0].transform.localPosition.y, m_jianglis [0].transform.localPosition.z);
			}
			rewardid = (int)complete_task.Reward.Reward_ID_List [1];
			rewardNum = (int)complete_task.Reward.Reward_Num_List [1];
			if (rewardid != 0) {
				m_jianglis [1].show (rewardid, rewardNum);
				m_jianglis [1].transform.localPosition = new Vector3 (15, m_jianglis [1].transform.localPosition.y, m_jianglis [1].transform.localPosition.z);
			}

			rewardid = (int)complete_task.Reward.Reward_ID_List [2];
			rewardNum = (int)complete_task.Reward.Reward_Num_List [2];
			if (rewardid != 0) {
				m_jianglis [2].show (rewardid, rewardNum);
				m_jianglis [2].transform.localPosition = new Vector3 (70, m_jianglis [2].transform.localPosition.y, m_jianglis [2].transform.localPosition.z);	
			}

		}

	}

	/// <summary>
	/// Parks the panel while a server reply is pending. Unlike hide, it ignores m_canhide, keeps
	/// player control locked and leaves m_isStartComplete unchanged.
	/// </summary>
	public void zanhide ()
	{
		m_jiantoutexiao.SetActive (false);
		transform.localPosition = new Vector3 (10000, 10000, myTransform.localPosition.z);
		for (int i = 0; i < m_anchors.Length; i++) {
			m_anchors [i].enabled = false;
		}
		for (int i = 0; i < m_jianglis.Length; i++) {
			m_jianglis [i].gameObject.SetActive (false);
		}

		talkNpc3dIcon.gameObject.SetActive (false);
	}

	/// <summary>
	/// When false, hide returns at once. show and showAdd set it per task, and the full-pack reply
	/// sets it true.
	/// </summary>
	private bool m_canhide = false;

	public void hide ()
	{
		if (m_canhide == false)
			return;

		// Closing restores control and clears the manager's m_isStartComplete.
		m_jiantoutexiao.SetActive (false);
		Const.setGameActorControl (true);
		transform.localPosition = new Vector3 (10000, 10000, myTransform.localPosition.z);
		for (int i = 0; i < m_anchors.Length; i++) {
			m_anchors [i].enabled = false;
		}
		for (int i = 0; i < m_jianglis.Length; i++) {
			m_jianglis [i].gameObject.SetActive (false);
		}

		Z_TaskCompleteManager.getInstants ().m_isStartComplete = false;

		talkNpc3dIcon.gameObject.SetActive (false);
	}

	/// <summary>
	/// True from CompleteButton until a reply is handled. It blocks repeated presses and keeps
	/// RefreshRecive looping.
	/// </summary>
	private bool m_isstart = false;

	private float m_waitetime = 0f;

	private int m_addnpcid = 0;

	private Transform myTransform;

	// Update is called once per frame
	void Update ()
	{
		// Each flag is cleared right after its show call, so the popup opens once per request. If
		// both flags are set in the same frame, show runs first and showAdd then replaces
		// complete_task.
		if (task_complete_manager != null && task_complete_manager.IsStartTaskComplete) {
			show ();
			task_complete_manager.IsStartTaskComplete = false;
		}

		if (task_complete_manager != null && task_complete_manager.m_IsStartTaskAdd) {
			showAdd ();
			task_complete_manager.m_IsStartTaskAdd = false;
		}

	}

	private void CompleteButton ()
	{
		// Ignores presses while a request is still pending.
		if (m_isstart == true) {
			return;
		}
		m_isstart = true;

		C_WaiteControl.ShowDialog ();

		m_waitetime = 0;

		g_status = 1;

		// 任务状态为可接取
		if (complete_task.m_TaskState == (int)TaskStateType.Guide) {
			// A task in Guide state is being offered, so an accept request goes out with the
			// offered task's ID and {9, manager NPC ID}. The same array is reused when the task is
			// added locally.
			NetworkManager.getInstants ().checkTaskInfo ("PlayerAddTask", task_complete_manager.m_addtask.task_data.ID, new int[] { 9, task_complete_manager.m_npcid });
		} else {
			// Any other state sends a finish request carrying the manager's type, changeType and
			// cond. PlayerFinishTask later receives the same three values.
			NetworkManager.getInstants ().checkTaskInfo ("FinishLogic", complete_task.task_data.ID, new int[] {
				task_complete_manager.type,
				task_complete_manager.changeType,
				task_complete_manager.cond
			});

			// Clears leftover accept flags so that a stale accept reply is not acted on while
			// waiting for this finish reply.
			g_reciveaddtask = false;
			g_result = false;
		}

		// The panel is parked, but control stays locked until RefreshRecive resolves the reply.
		zanhide ();

		Const.setGameActorControl (false);

		StartCoroutine ("RefreshRecive");
	}

	IEnumerator RefreshRecive ()
	{
		// Polls every 0.02 s while m_isstart is true. Each pass checks the accept reply first and
		// then the finish reply. Handling either one clears m_isstart, so the loop ends after that
		// pass.
		while (m_isstart) {
			if (g_status == 1 && g_reciveaddtask) 
		{

				Debug.Log ("g_reciveaddtask==================");
				Z_TaskCompleteManager.getInstants ().m_isStartComplete = false;

				C_WaiteControl.HideDialog ();

				m_isstart = false;

				m_waitetime = 0;

				g_reciveaddtask = false;


				// On success the offered task is added locally, fetched back by ID, and its accept
				// dialogue is tried with the NPC chosen in showAdd.
				if (g_result) {
					g_result = false;
				Z_Player_Manager.getInstants ().getPlayer_QuestInfo ().PlayerAddTask (task_complete_manager.m_addtask, new int[] { 9, task_complete_manager.m_npcid });

					Z_Task addnexttask = Z_Player_Manager.getInstants ().getPlayer_QuestInfo ().GetTaskByID (task_complete_manager.m_addtask.task_data.ID);

					//新任务接取对话开始
					bool nexttalkb = nexttalk (addnexttask, m_addnpcid);

					// If no dialogue started and the added task has type 1, the first pending task
					// in Weijie_Task decides what happens next. Sort 9 talks to the NPC in its
					// obtain parameter. Sort 20 talks to the completion NPC of the task named by
					// that parameter. A scene NPC talks directly, or G_CityManager starts the
					// dialogue if no scene NPC is found. Every other path restores control.
					if (nexttalkb == false) {

					if (task_complete_manager.m_addtask.type == 1) {
						if (Z_Player_Manager.getInstants ().getPlayer_QuestInfo ().Weijie_Task.Count > 0) {
							Z_Task uptask = Z_Player_Manager.getInstants ().getPlayer_QuestInfo ().Weijie_Task [0] as Z_Task;

							if (uptask.task_data.getObtain_sort () == 9) {

								int npcid = uptask.task_data.getObtain_sort_par ();

								Z_Npc_Manager shownpc = C_AutoFindPath.GetToNPC (npcid);

								if (shownpc != null) {
									shownpc.UpdateMyTask ();

									shownpc.StartTalk ();
								} else {
									ArrayList ntemp_dialogsList = uptask.GetTaskCurrentDialogList (npcid);//真是现实npcid
									G_CityManager.getInstance ().Talk_Task_Start (ntemp_dialogsList, 2, null, uptask, npcid);
								}

							} else if (uptask.task_data.getObtain_sort () == 20) {
								int taskid = uptask.task_data.getObtain_sort_par ();

								Z_Task_Data temp = Z_Task_Control.getInstants ().getTaskDataByID (taskid);

								int npcid = temp.getComplete_par ();

								Z_Npc_Manager shownpc = C_AutoFindPath.GetToNPC (npcid);

								if (shownpc != null) {
									shownpc.UpdateMyTask ();

									shownpc.StartTalk ();
								} else {
									ArrayList ntemp_dialogsList = uptask.GetTaskCurrentDialogList (npcid);//真是现实npcid
									G_CityManager.getInstance ().Talk_Task_Start (ntemp_dialogsList, 2, null, uptask, npcid);
								}
							} else {
								Const.setGameActorControl (true);
							}
						} else {
							Const.setGameActorControl (true);
						}
					} else {
						Const.setGameActorControl (true);
					}
				}

				} else {
					// On a failed accept, "11" is passed to C_NewbieGuideManager.SetBreakLine.
					C_NewbieGuideManager.SetBreakLine (2, "11");
				}

			}

			if (g_status == 1 && g_recivefinishtask) {
				Debug.Log ("g_recivefinishtask==================");
				C_WaiteControl.HideDialog ();

				m_isstart = false;

				m_waitetime = 0;

				g_recivefinishtask = false;

				// Result 1 applies the finish locally. If PlayerFinishTask returns false, this
				// branch does nothing more.
				if (g_resulttype == 1) {
					g_resulttype = -1;
					g_result = false;
					Z_TaskCompleteManager.getInstants ().m_isStartComplete = false;

					int taskid = complete_task.task_data.getID ();

					if (Z_Player_Manager.getInstants ().getPlayer_QuestInfo ().PlayerFinishTask (complete_task, task_complete_manager.type, task_complete_manager.changeType, task_complete_manager.cond)) {
						Const.isShowEff_RW = true;

						G_MusicManager.playEffectMusic ("sys06", true, false, 0, 0);

						//旧任务交任务之后 判断是否有下一个任务
						if (Z_Player_Manager.getInstants ().getPlayer_QuestInfo ().CheckHaveNext (taskid) && !CheckIsGuideFunc(taskid)) {
							// Pauses 1 s and then adds the next chained task. Tasks in
							// guidetaskrlist skip this step and the pending-task talk, and control
							// is restored instead.
							yield return new WaitForSeconds (1.0f);
							//现在主线任务都可以直线接取
							Z_Player_Manager.getInstants ().getPlayer_QuestInfo ().PlayerAddNextTask (taskid);
						} else if (Z_Player_Manager.getInstants ().getPlayer_QuestInfo ().Weijie_Task.Count > 0 && !CheckIsGuideFunc(taskid)) {
							yield return new WaitForSeconds (1.0f);
							Z_Task uptask = Z_Player_Manager.getInstants ().getPlayer_QuestInfo ().Weijie_Task [0] as Z_Task;
							// Picks the NPC for the first pending task. Sort 20 uses the
							// completion NPC of the task named by the obtain parameter, sort 9
							// uses the obtain parameter itself, and any other sort uses the task's
							// own completion NPC. For example, sort 9 with parameter 42 talks to
							// NPC 42.
							int npcid = uptask.task_data.getObtain_sort () == 20
								? Z_Task_Control.getInstants ().getTaskDataByID (uptask.task_data.getObtain_sort_par ()).getComplete_par ()
								: uptask.task_data.getObtain_sort () == 9 ? uptask.task_data.getObtain_sort_par () : uptask.task_data.getComplete_par ();

							Z_Npc_Manager shownpc = C_AutoFindPath.GetToNPC (npcid);

							if (shownpc != null) {
								shownpc.UpdateMyTask ();

								shownpc.StartTalk ();
							} else {
								ArrayList ntemp_dialogsList = uptask.GetTaskCurrentDialogList (npcid);//真是现实npcid
								G_CityManager.getInstance ().Talk_Task_Start (ntemp_dialogsList, 2, null, uptask, npcid);
							}
						} else {
							Const.setGameActorControl (true);

						}
					}

				

				} else if (g_resulttype == 2) {
                    //播放满仓提示

                    m_canhide = true;
                    // Result 2 shows the localized "packageisfull" tip and restores control.
                    // m_canhide was set true just before, so a later hide can close the panel.
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"), 0f, false);

					Z_TaskCompleteManager.getInstants ().m_isStartComplete = false;

					Const.setGameActorControl (true);
				} else {
					// Any other result code clears the manager flag and passes "16" to
					// SetBreakLine. Control is not restored on this path.
					Z_TaskCompleteManager.getInstants ().m_isStartComplete = false;
					C_NewbieGuideManager.SetBreakLine (2, "16");
				}

			}

			// Sets the 0.02 s polling interval between passes.
			yield return new WaitForSeconds (0.02f);
	
		}
	}

	/// <summary>
	/// Creates the popup under the TalkManager at most once. An existing child named
	/// "TaskCompletePop" ends the call. Otherwise the prefab is instantiated, given that name so
	/// the next call finds it, and parked off-screen at z -100.
	/// </summary>
	public static void ShowTaskComplete ()
	{
		Transform TalkManagerT = G_LevelManager.instance.TalkManager.transform;

		Transform rootT = TalkManagerT.FindChild ("TaskCompletePop");
		if (rootT == null) {
			GameObject tempPrefab = Instantiate (Z_Tools.LoadResourcesPrefab ("UI/Base/TaskCompletePop")) as GameObject;		
			rootT = tempPrefab.transform;
			rootT.name = "TaskCompletePop";
			rootT.parent = TalkManagerT;		
			rootT.localScale = new Vector3 (1f, 1f, 1f);
			rootT.localPosition = new Vector3 (10000f, 10000f, -100f);
		}
	}

	/// <summary>
	/// Linear scan of guidetaskrlist. It is true only for IDs listed there.
	/// </summary>
	public bool CheckIsGuideFunc(int taskid)
	{
		for (int i = 0; i < guidetaskrlist.Length; i++)
		{
			if (guidetaskrlist[i] == taskid)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Tries to start the dialogue that task currtask needs with NPC curnpcid, and returns true if
	/// one started. In Going state, met conditions (detectedCond() == 1) are skipped, and the first
	/// unmet sort-9 condition naming this NPC triggers the dialogue. In Prefinish state, a task
	/// completed by talking to this NPC triggers it. A scene NPC uses mode 0; without one, mode 2
	/// is used with the NPC ID.
	/// </summary>
	public static bool nexttalk (Z_Task currtask, int curnpcid)
	{
		if (currtask.m_TaskState == (int)TaskStateType.Going) { //接取任务之前检查对话
			for (int i = 0; i < currtask.m_TaskConditionsList.Count; i++) {
				Z_Task_Conditions conditon = currtask.m_TaskConditionsList [i];
				int complete = conditon.detectedCond ();
				if (complete == 1) {
					continue;
				}
				if (conditon.Process_sort == 9) { //如果是与NPC交谈任务

					int npcid = (int)conditon.Process_sort_par_List [0];
					if (npcid == curnpcid) { //参数是与本NPC交谈
						Z_Npc_Manager shownpc = C_AutoFindPath.GetToNPC (curnpcid);//查找场景中是否有实体NPC
						if (null == shownpc) {
							ArrayList ntemp_dialogsList = currtask.GetTaskCurrentDialogList (curnpcid);//真是现实npcid
							G_CityManager.getInstance ().Talk_Task_Start (ntemp_dialogsList, 2, null, currtask, curnpcid);
							return true;
						} else {
							ArrayList ntemp_dialogsList = currtask.GetTaskCurrentDialogList (curnpcid);//真是现实npcid
							G_CityManager.getInstance ().Talk_Task_Start (ntemp_dialogsList, 0, shownpc, currtask, 0);	
							return true;
						}
					}
				}
			}
		} else if (currtask.m_TaskState == (int)TaskStateType.Prefinish) { // 完成任务之前检查对话
			if (currtask.task_data.Complete_sort == (int)CompleteSortType.Talk2Npc && curnpcid == currtask.task_data.Complete_par) {


				Z_Npc_Manager shownpc = C_AutoFindPath.GetToNPC (curnpcid);
				if (null == shownpc) {

					ArrayList ntemp_dialogsList = currtask.GetTaskCurrentDialogList (curnpcid);//真是现实npcid
					G_CityManager.getInstance ().Talk_Task_Start (ntemp_dialogsList, 2, null, currtask, curnpcid);
					return true;
				} else {


					ArrayList ntemp_dialogsList = currtask.GetTaskCurrentDialogList (curnpcid);//真是现实npcid
					G_CityManager.getInstance ().Talk_Task_Start (ntemp_dialogsList, 0, shownpc, currtask, 0);	
					return true;
				}
			}
		}
		return false;
	}


}

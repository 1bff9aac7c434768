/*
 * Runs the level-info popup on the hall map. show() loads a level's status, static info and the
 * player's saved state, picks a starting difficulty, and fills the labels, difficulty buttons,
 * rewards and task lists. changeSelectDifficulty keeps currentDifficulty (1-based) and mirrors it
 * to G_GameDataCentre, and most other methods index per-difficulty arrays with currentDifficulty -
 * 1. One Animator moves between the info, task, employ and sweep sub-panels recorded in
 * currentType, and animFinishBackCall chains the reward hide/show clips. The enter flow goes from
 * onEnterBtnClick through the employ panel or tongguan to Enter, which loads the level; hide()
 * resets all per-level state.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Sfs2X.Entities.Data;

public class G_LevelInfoPanelManager : MonoBehaviour 
{
	public Transform uiPanel;
	public UILabel levelName;
	public UILabel LabelSuggestLv;
	public UISprite levelTypeIcon;
	public UILabel levelType;
	public UILabel enterCount;
	public UILabel labelSuggestFight;
	public UILabel m_suggestmy;
	public UILabel labelEvaluate;
	public UISprite awardPanelBg;
	/// <summary>
	/// Six reward slots that changeAwardInfo refills from the level's flat special-equip list.
	/// </summary>
	public G_AwardInfoItemManager[] awardInfoItemArr;
	/// <summary>
	/// Button i stands for difficulty i+1; difficultyBtnInitHandler hides buttons beyond
	/// maxDifficulty.
	/// </summary>
	public G_DifficultyButtonHandler[] difficultyBtnArr;
	
	public UIDraggablePanel taskListDragPanel;
	public GameObject taskItemPrefab;
	public UILabel m_taskzhuxinjinxing;
	public Transform taskZhiXianTitle;
	public GameObject zhuXianZanWu;
	public GameObject zhiXianZanwu;
	
	public GameObject sweepBtn;
	public UISprite sweepBtnBg;
	public UISprite sweepBtnFg;

	public UISprite enterBtnBg;
	public UISprite enterBtnFg;
	public GameObject employBtn;
	/// <summary>
	/// Set by show(): true only when the index-7 function flag is on, the player is not in a team,
	/// and the level type is neither PAOKU nor HUSONG; onEnterBtnClick then opens the employ panel
	/// instead of going to tongguan.
	/// </summary>
	public bool m_ishwoemploybtn;
	public UISprite btnTaskBg;
	public UISprite btnEmployBg;
	
	public Animator levelInfoAnimator;
	
	public C_SweepPanelManager m_sweepPanelManager;
	public G_EmployFriendManager employFriendManager;
	public Transform diffBtnPanel;

	public GameObject m_chongzhiobj;

	public GameObject m_sweeptip;
	/// <summary>
	/// changePanelType rewrites its functionName, so one hide button calls hidemploy,
	/// cancelBtnHandler or onBackBtnClick depending on the open sub-panel.
	/// </summary>
	public UIButtonMessage m_hidemessage;

	public GameObject m_saodangvipobj;
	public UILabel m_saodang_label;
	//进入按钮相关
	public GameObject Enter_go;
	public UILabel Enter_Label;
	//消耗体力相关
	public GameObject cost_power_go;
	public UILabel cost_label;

	private int levelID;
	private C_Level_Status status;
	private G_LevelInformation levelInfo;
	private G_LevelStateData levelStateData;
	/// <summary>
	/// 1-based selected difficulty; 0 means nothing is selected, which changeSelectDifficulty and
	/// changeAwardInfo both handle as a special case.
	/// </summary>
	private int currentDifficulty = 0;
	private int maxDifficulty;
	private int unlockDifficulty;
	/// <summary>
	/// suggestLvArr and suggestPowerArr come from splitting the level info strings and are indexed
	/// by difficulty - 1.
	/// </summary>
	private string[] suggestLvArr;
	private string[] suggestPowerArr;
	private int[] evaluateArr;
	/// <summary>
	/// Next step run by animFinishBackCall; it drives the hide, swap and show sequence of the
	/// reward panel.
	/// </summary>
	private System.Action animFinishHandler = null;
	private bool playAnimation = false;
	
	private Color32 sweepBtnShowColor = new Color32(255,255,255,255);
	private Color32 sweepBtnHideColor = new Color32(128,128,128,255);
	/// <summary>
	/// Task list layout: the first anchor is at y -25, each task row goes 60 units lower, and the
	/// branch title and empty placeholders each add 30.
	/// </summary>
	private Vector3 taskListFirstPos = new Vector3(0,-25f,0);
	private Vector3 taskItemIncrement = new Vector3(0,-60f,0);
	private Vector3 taskZhiXianIncrement = new Vector3(0,-30f,0);
	private Vector3 zanWuIncrement = new Vector3(0,-30f,0);
	private Vector3 diffBtnPanelOne = new Vector3(122,-95,-10);
	private Vector3 diffBtnPanelNormal = new Vector3(-5,-95,-10);
	private Vector3 clickPos = Vector3.zero;
	private bool isShowAwardPanel = true;
	private ArrayList taskList;
	/// <summary>
	/// Four slots, one per difficulty button; only the first maxDifficulty entries are filled.
	/// </summary>
	private bool[] hasTaskArr = new bool[4];
	
	/// <summary>
	/// Pool of task rows reused by initTaskInfo. Rows are deactivated but never destroyed.
	/// </summary>
	private List<G_TaskInfoItemManager> taskInfoItemList = new List<G_TaskInfoItemManager>();
	
	/// <summary>
	/// Animator state saved while the employ list is requested; acceptServerEmployListResponse
	/// plays it when the data arrives.
	/// </summary>
	private string needShowAnim = string.Empty;
	private int maxEnterCount;
	private int currentEnterCount;
	
	private panelType currentType;
	
	private List<PlayerApcPageInfo> goldList;
	private List<PlayerApcPageInfo> diamondList;
	
	private static G_LevelInfoPanelManager instance;

	/// <summary>
	/// changeSelectDifficulty clears this when the suggested power is above the player's total
	/// score; tongguan then prompts before entering.
	/// </summary>
	private bool is_enough_zhandouli = true;

	public static G_LevelInfoPanelManager getInstance()
	{
		return instance;
	}

	private void Awake()
	{
		// Registers the singleton, then calls hide so the panel starts off-screen with its state
		// reset.
		instance = this;
		this.hide();
	}

	private void OnDestroy()
	{
		// Clears the static reference only if it still points to this object, so a newer instance
		// is not dropped.
		if (this == instance)
		{
			instance = null;
		}
	}
	
	public void hide()
	{
		// Removes the hide callback that show() added to the hall's hide-action list.
		Z_Hall_MonoManager.Instance.ClearHideActionList(G_LevelManager.instance.hideLevelInfo);

		levelInfoAnimator.Play("levelInfoDefaultAnim");
		employFriendManager.cancelSpring();
		employFriendManager.clearEmployPlayer();
		// The panel is moved off-screen rather than deactivated.
		this.transform.localPosition = Const.COMMON_HIDE_POSITION;
		
		levelID = 0;
		currentDifficulty = 0;
		maxDifficulty = 0;
		unlockDifficulty = 0;
		clickPos = Vector3.zero;
		isShowAwardPanel = true;
		suggestLvArr = null;
		suggestPowerArr = null;
		evaluateArr = null;
		animFinishHandler = null;
		playAnimation = false;
		
		zhuXianZanWu.SetActive(false);
		zhiXianZanwu.SetActive(false);
		
		for (int i = 0; i < hasTaskArr.Length; i++)
		{
			hasTaskArr[i] = false;
		}
		
		// Pooled task rows are only hidden here; initTaskInfo reactivates them in order.
		for (int i = 0; i < taskInfoItemList.Count; i++)
		{
			taskInfoItemList[i].gameObject.SetActive(false);
		}
		if(Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow(110))
		{
			C_MiddleGuide.destroyguideframe();
		}
	}
	
	public void show(int levelID, Vector3 clickPos)
	{
		// Registers the hide callback so the hall can close this panel; hide() removes it.
		Z_Hall_MonoManager.Instance.AddHideActionToList(G_LevelManager.instance.hideLevelInfo);
		
		this.levelID = levelID;
		this.clickPos = clickPos;
		currentType = panelType.infoPanel;
		
		// Status is fetched for difficulty 1 here. changeSelectDifficulty fetches it again for the
		// chosen difficulty; after hide() currentDifficulty is 0, so that change always happens.
		status = C_Level_Status_Control.getInstance().getLevelStatusForID(levelID,1);

		levelInfo = G_LevelInformationControl.getInstance().getLevelInformationForID(levelID);
		levelStateData = Z_Player_Manager.getInstants().getLevelStateData().getLevelStateDataForID(levelID);
		
		maxDifficulty = C_Level_Status_Control.getInstance().getLevelMaxDifficulty(levelID);

		unlockDifficulty = levelStateData.getLevelCurrentDifficulty();
		
		evaluateArr = levelStateData.getLevelEvaluate();
		// Assumes maxDifficulty is at most 4, the length of hasTaskArr.
		for (int i = 0; i < maxDifficulty; i++)
		{
			hasTaskArr[i] = Z_Player_Manager.getInstants().getPlayer_QuestInfo().CheckTaskBylevelidandnadu(levelID, i+1);
		}
		
		suggestLvArr = Z_Tools.SplitStringToArray(levelInfo.getSuggestLevel());
		
		suggestPowerArr = Z_Tools.SplitStringToArray(levelInfo.getSuggestPower());
		
		// Must run after hasTaskArr and evaluateArr are filled, because each button reads both.
		difficultyBtnInitHandler();
		//找到有任务的最高难度
		ArrayList Res=Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskByLevelID(levelID);
		// Picks the highest unlocked difficulty that has a task. For example, with unlock 3 and
		// tasks only on difficulty 1, it scans 3, then 2, then 1 and selects 1. If the level has
		// no tasks, or none match, the highest unlocked difficulty is used.
		if(Res.Count>0)
		{
			bool isfind=false;
			Z_Task task=Res[0] as Z_Task;
			for(int i=unlockDifficulty;i>0;i--)
			{
				if(Z_Player_Manager.getInstants().getPlayer_QuestInfo().CheckTaskBylevelidandnadu(levelID, i))
				{
					// showAnim is false, so rewards are not refreshed here; changeAwardInfo is
					// called explicitly below.
					this.changeSelectDifficulty(i,false);
					isfind=true;
					break;
				}
			}
			if(isfind==false)
			{
				this.changeSelectDifficulty(this.unlockDifficulty,false);
			}
		}
		else
		{
			this.changeSelectDifficulty(this.unlockDifficulty,false);
		}
		changeAwardInfo();
		// Depends on LabelSuggestLv, which changeSelectDifficulty has just set.
		initBaseInfo();
		// The sweep button is shown only when the index-26 function flag is positive.
		if(Z_Player_Function.getInstants().function_other_open[26] > 0){
			sweepBtn.SetActive(true);
		}else{
			sweepBtn.SetActive(false);	
		}
		if(Z_Player_Function.getInstants().function_other_open[7] > 0 && !G_SceneManager.isTeam() )
		{
			if(status.getLevelType() == Const.LEVEL_STATUS_TYPE_PAOKU || status.getLevelType() == Const.LEVEL_STATUS_TYPE_HUSONG)
			{
				m_ishwoemploybtn = false;
			}
			else
			{
				m_ishwoemploybtn = true;
			}
			// Until guide 150 is finished, guides 147 to 150 are reset and the employ guide event
			// fires each time the panel opens.
			if(!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(150))
			{
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(147);
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(148);
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(149);
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(150);
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10","canguyong");	
			}
		}
		else
		{
			m_ishwoemploybtn = false;
		}
		if(status.getExpendPower() > 0)
		{
			cost_power_go.SetActive(true);
			cost_label.text = status.getExpendPower() + "";
		}
		else
		{
			cost_power_go.SetActive(false);	
		}
	//雇佣好友初始化
		employFriendManager.init();
		// Sets maxEnterCount and currentEnterCount, which the remaining-count text below reads.
		refreshEnterCount();
		// The remaining count is clamped at 0, so a limit of 5 with 7 entries used shows 0. A
		// limit of 0 means no limit; in that case the VIP sweep hint is shown, with the VIP level
		// from GetVipBySaoDang put in place of [XXX].
		if(maxEnterCount > 0)
		{
			int shengyu = maxEnterCount - currentEnterCount;
			if(shengyu <= 0)
			{
				shengyu = 0;
			}
			Enter_Label.text = Z_Tools.ui_chars_get("shengyutiaozhancishuxci").Replace("X",shengyu.ToString());
			Enter_go.SetActive(true);
			m_saodangvipobj.SetActive(false);
		}
		else 
		{
			Enter_go.SetActive(false);
	//saodang
			m_saodangvipobj.SetActive(true);
			int vipint = VipControl.getInstance().GetVipBySaoDang();
			m_saodang_label.text = Z_Tools.ui_chars_get("vipxxxsaodangkewanchengrenwu").Replace("[XXX]",vipint+"");
			
		}

		// Clears employ selections and costs left from any earlier entry.
		G_GameDataCentre.employPlayerUidList.Clear();
		G_GameDataCentre.employGoldNum = 0;
		G_GameDataCentre.employDiamondNum = 0;

		btnEmployBg.spriteName = "bg_btn_employ_01";
		btnTaskBg.spriteName = "bg_btn_task_01";
			
		// The show position is moved 800 units further along -z.
		this.transform.localPosition = Const.COMMON_SHOW_POSITION + new Vector3(0,0,-800);
		
		// showAnimEnd is called directly, so its guide events fire as soon as the panel opens.
		showAnimEnd();
	}
	
	/// <summary>
	/// Reads the daily limit from status, which depends on the selected difficulty. Example: limit
	/// 3 with 1 used shows 2/3; with 3 used it shows red 0/3 and greys the enter button. Both
	/// colours are reset to full first so an earlier grey state does not persist. A limit of 0
	/// clears the label.
	/// </summary>
	public void refreshEnterCount()
	{
		maxEnterCount = status.getLevelEntries();
		currentEnterCount = ZhenHunManager.getInstance().getEnterCountByLevelID(levelID);
		
		enterBtnBg.color = sweepBtnShowColor;
		enterBtnFg.color = sweepBtnShowColor;
		
		if (maxEnterCount == 0)
		{
			enterCount.text = string.Empty;
		}
		else
		{
			string showStr = Z_Tools.ui_chars_get("jinritiaozhancishu");
			if (currentEnterCount >= maxEnterCount)
			{
				showStr = showStr + "[ff0000]" + 0 + "/" + maxEnterCount;
				enterBtnBg.color = sweepBtnHideColor;
				enterBtnFg.color = sweepBtnHideColor;
			}
			else
			{
				showStr = showStr + (maxEnterCount - currentEnterCount) + "/" + maxEnterCount;
			}
			enterCount.text = showStr;
		}
		refreshSweepBtn();
	}

	public void refreshSweepBtn()
	{
		// Greyed when in a team, when the selected difficulty's evaluation is below 7, or when the
		// daily limit is used up. onSweepBtnClick checks the same conditions. Requires
		// currentDifficulty of at least 1.
		if (G_SceneManager.isTeam() || levelStateData.getLevelEvaluate()[currentDifficulty - 1] < 7 || (maxEnterCount > 0 && currentEnterCount >= maxEnterCount))
		{
			sweepBtnBg.color = sweepBtnHideColor;
			sweepBtnFg.color = sweepBtnHideColor;
		}
		else
		{
			sweepBtnBg.color = sweepBtnShowColor;
			sweepBtnFg.color = sweepBtnShowColor;
		}
	}
	
	/// <summary>
	/// Scales uiPanel from 0.01 to full size while moving it from the click point to its resting
	/// position over 0.4 s, then calls showAnimEnd after the same delay.
	/// </summary>
	private void showAnim()
	{
		Vector3 originalPos = uiPanel.localPosition;
		Vector3 changepos = new Vector3(clickPos.x,clickPos.y,originalPos.z);
		
		Z_Tools.playScaleAnim(uiPanel.gameObject,0.4f,Vector3.one*0.01f,Vector3.one,0);
		Z_Tools.playPositionAnim(uiPanel.gameObject,0.4f,changepos,originalPos,0);
		
		this.Invoke("showAnimEnd",0.4f);
	}
	
	private void showAnimEnd()
	{
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10","firstdaditu");
		// The first-sweep guide fires only if the sweep button is active, the player is not in a
		// team, and difficulty 1 already has an evaluation.
		if(sweepBtn.activeInHierarchy && !G_SceneManager.isTeam() && levelStateData.getLevelEvaluate()[0] != 0)
			Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10","firstsaodang");
		
		
		if(G_GameDataCentre.isShowFastTeamUI)
		{
			G_GameDataCentre.isShowFastTeamUI = false;
		}
	}
	
	/// <summary>
	/// Splits the level's tasks for G_GameDataCentre.currentDifficulty into two groups: type 1
	/// tasks at the top, all others below the branch title. Example with 2 type-1 tasks and 1
	/// other: rows at y -85 and -145, title at -175, other row at -235. Pool index j runs across
	/// both sections.
	/// </summary>
	public void initTaskInfo()
	{
		taskList = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetAllTaskByLeveid(levelID);
		
		// Turned back on only if a type-1 task is in the Going state.
		m_taskzhuxinjinxing.enabled = false;
		
		List<Z_Task> taskList1 = new List<Z_Task>();
		List<Z_Task> taskList2 = new List<Z_Task>();
		
		int count = taskInfoItemList.Count;
		
		int j = 0;
		
		int length = taskList.Count;
		for (int i = 0; i < length; i++)
		{
			Z_Task t = taskList[i] as Z_Task;
			if (t.type == 1)
			{
				if (t.CheckLevelidAndNandu(levelID,G_GameDataCentre.currentDifficulty))
				{
					taskList1.Add(t);
				}
			}
			else
			{
				if (t.CheckLevelidAndNandu(levelID,G_GameDataCentre.currentDifficulty))
				{
					taskList2.Add(t);
				}
			}
		}
		
		Vector3 currentpos = taskListFirstPos;
		
		length = taskList1.Count;
		// An empty first section shows its placeholder and uses 30 units instead of rows.
		if (length == 0)
		{
			zhuXianZanWu.SetActive(true);
			currentpos += zanWuIncrement;
		}
		else
		{
			zhuXianZanWu.SetActive(false);
			for (int i = 0; i < length; i++)
			{
				currentpos += taskItemIncrement;
				
				G_TaskInfoItemManager itemManager;
				// Reuses a pooled row while any remain and instantiates a new one only when the
				// pool is exhausted.
				if (j < count)
				{
					itemManager = taskInfoItemList[j];
					itemManager.gameObject.SetActive(true);
				}
				else
				{
					itemManager = (Instantiate(taskItemPrefab) as GameObject).GetComponent<G_TaskInfoItemManager>();
					itemManager.transform.parent = taskListDragPanel.transform;
					// Scale is reset after reparenting so new rows match the pooled ones.
					itemManager.transform.localScale = Vector3.one;
					taskInfoItemList.Add(itemManager);
				}
				
				itemManager.init(taskList1[i], taskListDragPanel);
				itemManager.transform.localPosition = currentpos;
				
				if(taskList1[i].m_TaskState == (int)TaskStateType.Going)
				{
					m_taskzhuxinjinxing.enabled = true;
				}
				
				j++;
			}
		}
		
		currentpos += taskZhiXianIncrement;
		taskZhiXianTitle.localPosition = currentpos;
		
		// length is the count plus one, so a value of 1 means the section is empty.
		length = taskList2.Count + 1;
		if (length == 1)
		{
			zhiXianZanwu.SetActive(true);
		}
		else
		{
			zhiXianZanwu.SetActive(false);
			for (int i = 0; i < taskList2.Count; i++)
			{
				currentpos += taskItemIncrement;
				
				G_TaskInfoItemManager itemManager;
				if (j < count)
				{
					itemManager = taskInfoItemList[j];
					itemManager.gameObject.SetActive(true);
				}
				else
				{
					itemManager = (Instantiate(taskItemPrefab) as GameObject).GetComponent<G_TaskInfoItemManager>();
					itemManager.transform.parent = taskListDragPanel.transform;
					itemManager.transform.localScale = Vector3.one;
					
					taskInfoItemList.Add(itemManager);
				}
				
				itemManager.init(taskList2[i], taskListDragPanel);
				itemManager.transform.localPosition = currentpos;
				j++;
			}
		}
		
		length = taskInfoItemList.Count;
		// Hides pooled rows past the number used this time.
		for (int i = (taskList1.Count + taskList2.Count); i < length; i++)
		{
			taskInfoItemList[i].gameObject.SetActive(false);
		}
	}
	
	public void initBaseInfo()
	{
		// In sweep mode the name shows the difficulty word for 1 to 4, and an empty word
		// otherwise. In other modes it appends the suggested-level text.
		if(currentType == panelType.sweepPanel)
		{
			string nanDuStr = string.Empty;
			switch(currentDifficulty) 
			{
				case 1:
					nanDuStr = Z_Tools.ui_chars_get("nanduputong");
					break;
				case 2:
					nanDuStr = Z_Tools.ui_chars_get("nandukunnan");
					break;
				case 3:
					nanDuStr = Z_Tools.ui_chars_get("nandujingying");
					break;
				case 4:
					nanDuStr = Z_Tools.ui_chars_get("nandulingzhu");
					break;
			}
			levelName.text = status.getLevelName() +"(" + nanDuStr + ")";
		}
		else
		{
			levelName.text = status.getLevelName() + LabelSuggestLv.text ;
		}
	
		levelType.text = "["+ Z_Tools.ui_chars_get(levelInfo.getLevelType()) +"]";
		levelTypeIcon.spriteName = levelInfo.getLevelType();

		int levelNameWidth = Z_Tools.GetLabelTextLength(levelName);
		levelName.transform.localPosition = new Vector3(195,levelName.transform.localPosition.y,levelName.transform.localPosition.z);
		// Places the type icon to the left of the name label: x = 195 - width/2 - 18. For example,
		// a width of 100 gives 127.
		levelTypeIcon.transform.localPosition = new Vector3(levelName.transform.localPosition.x-levelNameWidth/2-18,levelTypeIcon.transform.localPosition.y,levelTypeIcon.transform.localPosition.z);
	}
	
	public void difficultyBtnInitHandler()
	{
		for (int i = 0; i < difficultyBtnArr.Length; i++)
		{
			if (i < maxDifficulty)
			{
				// evaluateArr must have at least maxDifficulty entries.
				difficultyBtnArr[i].refreshShow(i+1, unlockDifficulty, hasTaskArr[i], evaluateArr[i]);
				difficultyBtnArr[i].gameObject.SetActive(true);
			}
			else
			{
				difficultyBtnArr[i].gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Re-reads the task flags for each shown difficulty and updates only the task marker on each
	/// button.
	/// </summary>
	public void refreshBtnHasTaskState()
	{
		for (int i = 0; i < maxDifficulty; i++)
		{
			hasTaskArr[i] = Z_Player_Manager.getInstants().getPlayer_QuestInfo().CheckTaskBylevelidandnadu(levelID, i+1);
			difficultyBtnArr[i].refreshHasTask(hasTaskArr[i]);
		}
	}
	
	/// <summary>
	/// Replaces the first taskList entry equal to currentData. If there is no match, nothing
	/// changes. The rows are not laid out again.
	/// </summary>
	public void updateTaskData(Z_Task currentData, Z_Task newData)
	{
		int length = taskList.Count;
		for (int i = 0; i < length; i++)
		{
			if (currentData.Equals(taskList[i]))
			{
				taskList[i] = newData;
				break;
			}
		}
	}
	
	public void changeAwardInfo()
	{
		// Rewards are stored six per difficulty: difficulty 2 reads indices 6 to 11, and
		// difficulty 0 is clamped to 0 to 5.
		int start = (currentDifficulty - 1) * 6;
		if (start < 0)
		{
			start = 0;
		}
		
		int level;
		ArrayList levelSpecialEquipID = levelInfo.getLevelSpecialEquipID();
		for (int i = 0; i < 6; i++)
		{
			level = int.Parse(levelSpecialEquipID[start + i].ToString());
			// The first argument is false when ID/100000 equals 1 (for example 123456) and true
			// otherwise (for example 234567).
			awardInfoItemArr[i].refreshShow(!(1 == (level/100000)), level, currentDifficulty);
		}
		awardPanelBg.spriteName = "bg_award_difficulty_0" + currentDifficulty;
	}
	
	public void changeSelectDifficulty(int difficulty, bool showAnim)
	{
		// In sweep mode a difficulty with evaluation 0 is refused with a tip, and
		// currentDifficulty stays unchanged.
		if (currentType == panelType.sweepPanel && levelStateData.getLevelEvaluate()[difficulty - 1] == 0)
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dangqianguanqianweitongguan"), 0f, false);
			return;
		}

		is_enough_zhandouli = true;
		
		// Everything in this block runs only when the difficulty actually changes. initTaskInfo
		// below always runs.
		if (this.currentDifficulty != difficulty)
		{
			if (this.currentDifficulty > 0)
			{
				difficultyBtnArr[currentDifficulty - 1].changeSeleteState(false);
			}
			
			this.currentDifficulty = difficulty;
			// Mirrored globally so initTaskInfo and EnterLevel read the same value.
			G_GameDataCentre.currentDifficulty = this.currentDifficulty;
			difficultyBtnArr[currentDifficulty - 1].changeSeleteState(true);

			// int.Parse throws if the suggested-power entry for this difficulty is not a number.
			int suggestPower = int.Parse(suggestPowerArr[difficulty - 1]);
			int m_divalue =  Z_Player_Manager.getInstants().getPlayer_fight_battleValue().total_score;
			string ysx_num = "[ffffff]";
			// Red text and a false is_enough_zhandouli when the suggested power is above the
			// player's total score. For example, 5000 against 4000 is red.
			if(suggestPower > m_divalue)
			{
				float chaju = (suggestPower-m_divalue)/(float)m_divalue;

				ysx_num = "[ff0000]";
				is_enough_zhandouli = false;
			}
			else
			{
				ysx_num = "[ffffff]";
			}
			
			string shi = Z_Tools.ui_chars_get("ji");
			LabelSuggestLv.text = "(" + suggestLvArr[difficulty-1].Replace("-","-") + shi + ")";
			
			levelName.text = status.getLevelName() + LabelSuggestLv.text ;
			labelSuggestFight.text = ysx_num + Z_Tools.ui_chars_get("tuijianzhanli") + suggestPower + "[-]";
			m_suggestmy.text = Z_Tools.ui_chars_get("wodezhanli") + Z_Player_Manager.getInstants().getPlayer_fight_battleValue().total_score;

			labelEvaluate.text = this.getEvaluateStr(evaluateArr[currentDifficulty - 1]);
			
			// In sweep mode rewards switch at once. Otherwise a visible panel is hidden first and
			// hideAwardFinish swaps the rewards. A hidden panel is shown first, then
			// showAwardFinish hides it, and then the swap follows.
			if (showAnim)
			{
				if(currentType == panelType.sweepPanel)
				{
					changeAwardInfo();
				}
				else
				{
					if (isShowAwardPanel)
					{
						hideAwardInfo();
						animFinishHandler = this.hideAwardFinish;
					}
					else
					{
						playAnimation = true;
						isShowAwardPanel = true;
						levelInfoAnimator.Play("showAwardInfo");
						animFinishHandler = this.showAwardFinish;
					}
				}
			}
				
			// Fetched again so status-based reads such as sweep, level type and cost match the new
			// difficulty.
			status = C_Level_Status_Control.getInstance().getLevelStatusForID(levelID,currentDifficulty);
			
			refreshSweepBtn();
		}
		
		// Runs even when the difficulty did not change, so the task list is refreshed on every
		// call.
		initTaskInfo();
		
	}
	
	private string getEvaluateStr(int evaluateValue)
	{
		string showStr = Z_Tools.ui_chars_get("tongguanpingjia") + "[ffcb3b]";
		// Evaluations are paired: 7-8, 5-6, 3-4 and 1-2 each map to one grade word. For example, 6
		// maps to yi. Any other value, including 0, gives the no-evaluation text without the
		// colour tag.
		switch (evaluateValue)
		{
			case 8: 
			case 7: 
				showStr = showStr + Z_Tools.ui_chars_get("jia") + "[-]";
				break;
			case 6:
			case 5:
				showStr = showStr + Z_Tools.ui_chars_get("yi") + "[-]";
				break;
			case 4:
			case 3:
				showStr = showStr + Z_Tools.ui_chars_get("bing") + "[-]";
				break;
			case 2:
			case 1:
				showStr = showStr + Z_Tools.ui_chars_get("ding") + "[-]";
				break;
			default:
				showStr = Z_Tools.ui_chars_get("tongguanpingjia") + Z_Tools.ui_chars_get("wu");
				break;
		}
		return showStr;
	}
	
	private void showSweepPanelHandler()
	{
		m_sweepPanelManager.show(status, currentDifficulty);
	}
	
	public void sweepToLevelPanel()
	{
		changePanelType(panelType.sweepPanel);
	}

	private void showAwardFinish()
	{
		hideAwardInfo();
		animFinishHandler = this.hideAwardFinish;
	}
	
	/// <summary>
	/// Last step of the reward swap: it loads the new rewards while hidden, shows them, and ends
	/// the chain.
	/// </summary>
	private void hideAwardFinish()
	{
		changeAwardInfo();
		
		showAwardInfo();
		animFinishHandler = null;
	}
	
	private void hideAwardInfo()
	{
		playAnimation = true;
		levelInfoAnimator.Play("hideAwardInfo");
	}
	
	private void showAwardInfo()
	{
		playAnimation = true;
		levelInfoAnimator.Play("showAwardInfo");
	}
	
	private void showEmployHandler(string loadAnim)
	{
		// Uses the cached gold list unless it is null or empty, or a friend was deleted. Otherwise
		// it shows the wait dialog, saves the animation name and requests the list from the
		// server.
		if (goldList != null && !G_GameDataCentre.isDeleteFriend && goldList.Count != 0)
		{
			employFriendManager.goldList = goldList;
			employFriendManager.ChangeGuYongType(0);
			levelInfoAnimator.Play(loadAnim);
		}
		else
		{
			needShowAnim = loadAnim;
			C_WaiteControl.ShowDialog();
			NetworkManager.getInstants().getEmployPlayerList();
		}
		
	}
	
	private void changePanelType(panelType type)
	{
		// Each type acts as a toggle: choosing the current panel again returns to info, and other
		// panels switch directly. The hide button target is changed only on the transitions shown
		// below.
		employFriendManager.cancelSpring();
		switch (type)
		{
			case panelType.infoPanel:	
				break;
			case panelType.taskPanel:
				if (currentType == panelType.infoPanel)
				{
					levelInfoAnimator.Play("showTaskInfoAinm");
					currentType = panelType.taskPanel;
				}
				else if (currentType == panelType.taskPanel)
				{
					levelInfoAnimator.Play("hideTaskInfoAnim");
					currentType = panelType.infoPanel;
				}
				else if (currentType == panelType.employPanel)
				{
					levelInfoAnimator.Play("employToTask");
					currentType = panelType.taskPanel;
				}
				break;
			case panelType.employPanel:
				if (currentType == panelType.infoPanel)
				{
					showEmployHandler("showEmployAnim");
					currentType = panelType.employPanel;
					this.m_hidemessage.functionName = "hidemploy";
				}
				else if (currentType == panelType.taskPanel)
				{
					showEmployHandler("taskToEmploy");	
					currentType = panelType.employPanel;
				}
				else if (currentType == panelType.employPanel)
				{
					levelInfoAnimator.Play("hideEmployAnim");
					currentType = panelType.infoPanel;
					this.m_hidemessage.functionName = "onBackBtnClick";
				}
				break;
			case panelType.sweepPanel:
				if (currentType == panelType.infoPanel)
				{
					levelInfoAnimator.Play("showSweepAnim");
					currentType = panelType.sweepPanel;
					this.m_hidemessage.functionName = "cancelBtnHandler";
				}
				else if (currentType == panelType.taskPanel)
				{
					levelInfoAnimator.Play("taskToSweep");	
					currentType = panelType.sweepPanel;
				}
				else if (currentType == panelType.employPanel)
				{
					levelInfoAnimator.Play("employToSweep");
					currentType = panelType.sweepPanel;
				}
				else if (currentType == panelType.sweepPanel)
				{
					levelInfoAnimator.Play("hideSweepAnim");
					currentType = panelType.infoPanel;
					this.m_hidemessage.functionName = "onBackBtnClick";
				}
								
				// Runs after every sweep transition so the name switches between the difficulty
				// format and the suggested-level format.
				initBaseInfo();
				break;
		}
		
		// The employ and task button sprites reflect the panel type reached after the transition.
		if(currentType == panelType.employPanel)
		{
			btnEmployBg.spriteName = "bg_btn_employ_02";
		}
		else
		{
			btnEmployBg.spriteName = "bg_btn_employ_01";
		}
		
		if(currentType == panelType.taskPanel)
		{
			btnTaskBg.spriteName = "bg_btn_task_02";
		}
		else
		{
			btnTaskBg.spriteName = "bg_btn_task_01";
		}
	}
	
	/// <summary>
	/// Clears playAnimation and runs the pending step. A step may set the next one, which runs on
	/// the following call.
	/// </summary>
	public void animFinishBackCall()
	{
		playAnimation = false;
		if (animFinishHandler != null)
		{
			animFinishHandler();
		}
	}
	
	public void onBackBtnClick()
	{
		G_LevelManager.instance.hideLevelInfo();
	}
	
	public void onTaskBtnClick()
	{
		changePanelType(panelType.taskPanel);
	}
	
	public void onEmployBtnClick()
	{
		changePanelType(panelType.employPanel);
		// Clears any chosen employ player each time the employ panel is toggled.
		employFriendManager.clearEmployPlayer();
	}
	public void hidemploy()
	{
		onEmployBtnClick();
	}
	public void onSweepBtnClick()
	{
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12","saodang");
		// Shows a tip instead of sweeping in the same three cases where refreshSweepBtn greys the
		// button.
		if (G_SceneManager.isTeam())
		{
			m_sweeptip.SetActive(true);
		}
		else if (levelStateData.getLevelEvaluate()[currentDifficulty - 1] < 7)
		{
			m_sweeptip.SetActive(true);
		}
		else if (maxEnterCount != 0 && currentEnterCount >= maxEnterCount)
		{
			m_sweeptip.SetActive(true);
		}
		else
		{
			changePanelType(panelType.sweepPanel);
		}
	}
	public void hidesweeptip()
	{
		m_sweeptip.SetActive(false);
	}
	public void onEnterBtnClick()
	{
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12","fubenjinru");
		// A limit of 0 means no limit, so only a positive limit that is used up blocks entry.
		if (maxEnterCount != 0 && currentEnterCount >= maxEnterCount)	
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("jinritiaozhancishuyidashangxian"),0f, false);
		}
		else
		{
			if (G_SceneManager.isTeam())
			{
				// A team needs every member ready to fight, and PAOKU or HUSONG levels cannot be
				// entered as a team. If both pass, the team loads the level right away, without
				// the employ step.
				if (!ChatManager.getInstance().m_teamCurrent.checkCanToFight())
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dangqianduiwuyouduiyuanweilikaifubenqingnaixindengdaiqudingduiyuanquanbufanhuizhuchenghouzaichangshi"),0f, false);
					return;
				}
				
				if (status.getLevelType() == Const.LEVEL_STATUS_TYPE_PAOKU || status.getLevelType() == Const.LEVEL_STATUS_TYPE_HUSONG)
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("cangbaozuduibunengjin"),0f, false);
					return;
				}
				
				C_WaiteControl.ShowDialog();
				G_LevelManager.instance.hideLevelInfo();
				G_SceneManager.loadLevel(levelInfo.getLevelID(), levelInfo.getStartDistrictID(),0);
			}
			else
			{
				ArrayList expendChecked = G_SceneManager.levelExpendCheck(levelInfo.getLevelID(), 1);
				// The first element of the expend check is a bit field. If the bit with value 2 is
				// clear, auto-pathing flags are reset and the not-enough-activity handling runs.
				int enterLevelCanBuy = int.Parse(expendChecked[0].ToString());
				if ((enterLevelCanBuy & 2) == 0)
				{
					G_GameDataCentre.g_isautofindpath = false;
					G_GameDataCentre.isFututa = false;
					G_SceneManager.activityNotEnough();
					return;
				}
				if(m_ishwoemploybtn)
				{
					this.onEmployBtnClick();
				}
				else
				{
					this.tongguan();
				}
			}
		}
	}
	/// <summary>
	/// With an employed player, it records the uid, adds the fee and saves the money type. A
	/// non-friend is added to the temporary friend list and to needAddFiendList once per uid. With
	/// no employed player and too little power, a prompt offers Enter or BianQiang.
	/// </summary>
	public void tongguan()
	{
		//是否有足够战斗力
		bool show_now = true;
		PlayerApcPageInfo player = employFriendManager.getEmployPlayer();
		if (player != null)
		{
			G_GameDataCentre.employPlayerUidList.Add(player.getU_id());
			G_GameDataCentre.employGoldNum += (int)player.getNeedMoney();
			G_GameDataCentre.employMoneyType = player.getMoneyType();
			if (player.getIsFriend() && player.getMoneyType() == 1)
			{
				// For a friend paid with money type 1, the running total is halved and truncated:
				// 101 becomes 50.
				G_GameDataCentre.employGoldNum = (int)(G_GameDataCentre.employGoldNum * .5f);
			}
			if(!Z_Player_Manager.getInstants().getFriendManager().CheckUserId(player.getU_id()))
			{
				Friend friend = Z_Player_Manager.getInstants().getFriendManager().addTmpFriendList(player,3);
				if(friend != null)
				{
					bool IsHave = false;
					for(int i=0;i<G_GameDataCentre.needAddFiendList.Count;i++)
					{
						if(friend.getU_id().Equals(G_GameDataCentre.needAddFiendList[i].getU_id()))
						{
							IsHave = true;
							break;
						}
					}
					if(!IsHave)
					{
						G_GameDataCentre.needAddFiendList.Add(friend);
					}
				}
			}
		}
		else
		{
			if(!this.is_enough_zhandouli)
			{
				//提示战斗力低是否变强
				Z_ZhanDouLiLow.ShowBaseTip01(this.Enter,this.BianQiang,null,Z_Tools.ui_chars_get("zhandoulitaidibianqiang"),Z_Tools.ui_chars_get("zhandoulitairuo"));
				show_now = false;
			}
		}
		if(show_now)
		{
			this.Enter();
		}
	}
	public void BianQiang()
	{
		//变强
		C_GameHelper.g_selecttype = 0;

		Z_Hall_MonoManager.Instance.bianqiang();
	}

	public void Enter()
	{
		G_LevelManager.instance.hideLevelInfo();
		G_SceneManager.loadLevel(levelInfo.getLevelID(), levelInfo.getStartDistrictID(),0);
	}

	public void EnterLevel()
	{
		// Uses the target level, district and difficulty stored in G_GameDataCentre.
		ChatManager.getInstance().enterbattal(G_GameDataCentre.willEnterLevelID, G_GameDataCentre.willEnterDistrictID, G_GameDataCentre.currentDifficulty);
	}
	
	/// <summary>
	/// Each array starts with a count, followed by that many nested arrays. Only entries whose type
	/// is "player" are kept. Both lists are reused and cleared before filling.
	/// </summary>
	public void acceptServerEmployListResponse(ISFSArray data,ISFSArray data2)
	{
		G_GameDataCentre.isDeleteFriend = false;
		int index = 0;
		int size = data.GetInt(index++);
		if (goldList == null)
		{
			goldList = new List<PlayerApcPageInfo>();
		}
		goldList.Clear();
		for (int i = 0; i < size; i++)
		{
			ISFSArray itemaz = data.GetSFSArray(index++);
			PlayerApcPageInfo temp = new PlayerApcPageInfo();
			temp.getData(itemaz, 0);
			if ("player".Equals(temp.getType()))
			{
				goldList.Add(temp);
			}
		}

		index = 0;
		size = data2.GetInt(index++);
		if (diamondList == null)
		{
			diamondList = new List<PlayerApcPageInfo>();
		}
		diamondList.Clear();
		for (int i = 0; i < size; i++)
		{
			ISFSArray itemaz = data2.GetSFSArray(index++);
			PlayerApcPageInfo temp = new PlayerApcPageInfo();
			temp.getData(itemaz, 0);
			if ("player".Equals(temp.getType()))
			{
				diamondList.Add(temp);
			}
		}

		C_WaiteControl.HideDialog();
		employFriendManager.goldList = goldList;
		employFriendManager.diamondList = diamondList;
		employFriendManager.ChangeGuYongType(0);
		// Plays the animation saved by showEmployHandler before the request.
		levelInfoAnimator.Play(needShowAnim);
	}
	
	public void acceptSweepResultForOne(int exp, int gold)
	{

	}
	
	public void acceptSweepResultForMutiple(int exp, int gold, int num)
	{
	}
	
	public void acceptStartSweep(bool needStart, long time)
	{
	}
	public void chongzhihide()
	{
		m_chongzhiobj.SetActive(false);
	}
	public void chongzhibtn()
	{
		m_chongzhiobj.SetActive(false);
		G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot,null,false);
	}
	/// <summary>
	/// changePanelType toggles back to the info panel when the sweep panel is already open.
	/// </summary>
	public void cancelBtnHandler()
	{
		this.sweepToLevelPanel();
	}

	/// <summary>
	/// Values for currentType; changePanelType moves between these four.
	/// </summary>
	private enum panelType
	{
		infoPanel = 0,
		taskPanel = 1,
		employPanel = 2,
		sweepPanel = 3
	}
}

/*
 * Drives a panel for a tower of numbered floors (at most 20), kept as a single lazily created
 * instance. show() opens the panel and calls UpdateAll, which reads tier progress from
 * G_FuTuTaBaseData, caps the top floor, picks which floor to show, builds the list of floors that
 * can be swept, then calls SetCengNum. SetCengNum clamps the floor and refreshes every sub-view in
 * a fixed order. UpdateCurrentCengInfo sets current_ls, which the later steps read. Other code can
 * set the static isUpdateAll flag to ask for a refresh on the next frame. Sweeping is two steps:
 * SaoDangBtn works out the item shortfall and diamond cost for a confirm tip, and SaoDangOKBtn
 * sends the request using the values SaoDangBtn stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Z_DiYu_NewUIManager : MonoBehaviour
{
	/// <summary>
	/// Shown floor, 1-based; SetCengNum keeps it between 1 and max_ceng_num.
	/// </summary>
	public int current_ceng_num;

	/// <summary>
	/// Comes from getTierNum and is clamped to 1..20 in UpdateAll.
	/// </summary>
	public int max_ceng_num;

	public UISprite best_player_icon_sp;

	public UILabel best_player_name_label;

	public Transform best_num_tran;

	public UISprite best_ceng_num01;

	public UISprite best_ceng_num02;

	public UILabel best_time_label;

	public GameObject left_btn_go;

	public GameObject right_btn_go;

	public UILabel my_best_ceng_label;

	public UILabel my_best_time_label;

	public Z_DiYu_NewCengInfo ceng_info;

	public GameObject tiaozhan_btn_go;

	public GameObject tiaozhan_cd_go;

	public UILabel tiaozhan_cd_label;

	public UISprite tiaozhan_bg_sp;

	public UISprite task_sp;

	public GameObject unlock_ceng_go;

	public Z_DiYu_CengDianManager ceng_dian_manager;

	public GameObject suolunzhiyan_go;

	public GameObject suolunzhiyan02_go;

	public GameObject[] suolunzhiyan;

	public GameObject[] suolunzhiyan02;

	public Transform my_ceng_num_tran;

	public UISprite my_ceng_num01;

	public UISprite my_ceng_num02;

	public GameObject saodang_gray;

	/// <summary>
	/// UpdateAll resets it to 0; UpdateTiaoZhanCD lowers it by the frame time.
	/// </summary>
	private float tiaozhan_cd;

	/// <summary>
	/// Floor ids from quest info; the task marker shows when the current floor's id is in this
	/// list.
	/// </summary>
	public List<int> task_cenglist;

	/// <summary>
	/// Resets left today: the buy limit minus today's purchases. Reset only spends a reset item
	/// while this is above 0.
	/// </summary>
	public int chongzhi_last_num;

	/// <summary>
	/// Id of the first level whose bounsStatus is 1, or 0 when there is none.
	/// </summary>
	private int unlock_ceng_num;

	/// <summary>
	/// Status of the shown floor, set by UpdateCurrentCengInfo and read by the steps after it in
	/// SetCengNum.
	/// </summary>
	public G_FuTuTaBaseData.levelStatus current_ls;

	/// <summary>
	/// Static request flag that Update reads and clears, so a refresh can be asked for without
	/// holding the instance.
	/// </summary>
	public static bool isUpdateAll;

	public static bool isShowDefaultCeng;

	private int need_other_item_num;

	private int need_diamond_num;

	private int saodang_item_have_num;

	private int total_need_saodang_item_num;

	private int need_saodang_item_id;

	/// <summary>
	/// Levels with bounsStatus 0 whose id is at or below the sweep cap taken from the top floor's
	/// data.
	/// </summary>
	public List<G_FuTuTaBaseData.levelStatus> saodang_cenglist = new List<G_FuTuTaBaseData.levelStatus>();

	private List<int> saodang_ceng_index = new List<int>();

	private static Z_DiYu_NewUIManager instance = null;

	/// <summary>
	/// The first call loads the prefab, parents it under the hall background at unit scale with z
	/// -15, and caches the component. OnDestroy clears the cache, so the next call after
	/// destruction builds a new panel.
	/// </summary>
	public static Z_DiYu_NewUIManager getInstance()
	{
		if (null == instance)
		{
			GameObject panelObject = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/UI/DiYuNewPanel")) as GameObject;
			panelObject.transform.parent = Z_Hall_MonoManager.Instance.ComMainBg_tran;
			panelObject.transform.localScale = Vector3.one;
			panelObject.transform.localPosition = new Vector3(0f, 0f, -15f);
			panelObject.name = "DiYuNewPanel";
			instance = panelObject.GetComponent<Z_DiYu_NewUIManager>();
		}
		return instance;
	}

	private void OnDestroy()
	{
		instance = null;
	}

	private void Start()
	{
	}

	/// <summary>
	/// Hides the guide step, hides the shared background, disables actor control and runs a full
	/// refresh that may choose a new default floor.
	/// </summary>
	public void show()
	{
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("14", "fututashow");
		C_CommMainbgManager.SetShow(2, false);
		base.gameObject.SetActive(true);
		Const.setGameActorControl(false);
		UpdateAll(true);
	}

	/// <summary>
	/// With isShow false, the floor chosen in the loop is thrown away and current_ceng_num is
	/// redrawn, so refreshes keep the player's place.
	/// </summary>
	public void UpdateAll(bool isShow = false)
	{
		task_cenglist = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetDiYuCeng();
		tiaozhan_cd = 0f;
		max_ceng_num = G_FuTuTaBaseData.getInstants().getTierNum();
		if (max_ceng_num <= 0)
		{
			max_ceng_num = 1;
		}
		if (max_ceng_num > 20)
		{
			max_ceng_num = 20;
		}
		int challengeNumBuyLimitCount = Const.getChallengeNumBuyLimitCount();
		chongzhi_last_num = challengeNumBuyLimitCount - G_FuTuTaBaseData.getInstants().getBuyChallengeNumForDay();
		saodang_cenglist.Clear();
		Fututa_OutPut_Data fututaDataById = Fututa_OutPut_Data_Control.getInstance().getFututaDataById(max_ceng_num);
		int saodangMaxCeng = 0;
		// Index 0 of the top floor's unlocked-type numbers is the highest floor that may be swept.
		int[] unlockedTypes = Z_Tools.SplitStringToIntArray(fututaDataById.getUnlockedType());
		saodangMaxCeng = unlockedTypes[0];
		int showCeng = 0;
		ArrayList levelStatuslist = G_FuTuTaBaseData.getInstants().levelStatuslist;
		// showCeng ends as the id of the first level whose bounsStatus is 1 or 0. For example,
		// statuses 2,2,1,0 on ids 1..4 give 3.
		for (int i = 0; i < levelStatuslist.Count; i++)
		{
			G_FuTuTaBaseData.levelStatus levelStatus = (G_FuTuTaBaseData.levelStatus)levelStatuslist[i];
			if (levelStatus.bounsStatus == 1 && showCeng == 0)
			{
				showCeng = levelStatus.id;
			}
			if (levelStatus.id < G_FuTuTaBaseData.getInstants().getTierNum() && levelStatus.bounsStatus == 0 && showCeng == 0)
			{
				showCeng = levelStatus.id;
			}
			if (levelStatus.bounsStatus == 0 && showCeng == 0)
			{
				showCeng = levelStatus.id;
			}
			if (levelStatus.id <= saodangMaxCeng && levelStatus.bounsStatus == 0)
			{
				saodang_cenglist.Add(levelStatus);
			}
		}
		if (showCeng <= 0)
		{
			showCeng = 1;
		}
		if (showCeng > 20)
		{
			showCeng = 20;
		}
		// A floor requested by the hall wins over the computed one and is used only once, because
		// it is reset to 0.
		if (Z_Hall_MonoManager.ShowDiYuCengNum != 0)
		{
			showCeng = Z_Hall_MonoManager.ShowDiYuCengNum;
			Z_Hall_MonoManager.ShowDiYuCengNum = 0;
		}
		if (!isShow)
		{
			showCeng = current_ceng_num;
		}
		// Must run after saodang_cenglist is rebuilt above, since it sums item costs over that
		// list.
		getSaoDangNeedItemNum();
		int tierNum = G_FuTuTaBaseData.getInstants().getTierNum();
		// tierNum - 1 is taken as the best cleared floor, so 0 means none. The sweep button is
		// grayed when nothing is sweepable or nothing is cleared.
		int myBestCeng = tierNum - 1;
		if (saodang_cenglist.Count == 0 || myBestCeng == 0)
		{
			saodang_gray.SetActive(true);
		}
		else
		{
			saodang_gray.SetActive(false);
		}
		SetCengNum(showCeng);
	}

	/// <summary>
	/// Removes itself from the hall's hide-action list when the level manager and hall exist, then
	/// restores the background and actor control.
	/// </summary>
	public void hide()
	{
		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
		{
			Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
		}
		if (null != base.gameObject)
		{
			C_CommMainbgManager.SetHide();
			base.gameObject.SetActive(false);
			Const.setGameActorControl(true);
		}
	}

	/// <summary>
	/// Clamps before storing, e.g. with max 12, 15 becomes 12 and 0 becomes 1.
	/// UpdateCurrentCengInfo must come before UpdateTiaoZhanBtn, UpdateTask and UpdateSuolunZhiYan,
	/// because they read current_ls.
	/// </summary>
	public void SetCengNum(int ceng_num)
	{
		if (ceng_num <= 0)
		{
			ceng_num = 1;
		}
		else if (ceng_num >= max_ceng_num)
		{
			ceng_num = max_ceng_num;
		}
		current_ceng_num = ceng_num;
		UpdateCengBest();
		UpdateLeftRightBtn();
		UpdateMyBest();
		UpdateCurrentCengInfo();
		UpdateTiaoZhanBtn();
		UpdateTask();
		UpdateUnLockCeng();
		UpdateCengDianEff();
		UpdateSuolunZhiYan();
	}

	public void UpdateSuolunZhiYan()
	{
		// Height over width as a whole percent, e.g. 1080/1920 gives 56 (variant 0), 1200/1920
		// gives 62 (variant 1), 1536/2048 gives 75 (variant 2). Both arrays need at least three
		// entries.
		int aspectPercent = (int)((float)Screen.height / (float)Screen.width * 100f);
		for (int i = 0; i < suolunzhiyan.Length; i++)
		{
			suolunzhiyan[i].SetActive(value: false);
		}
		for (int j = 0; j < suolunzhiyan02.Length; j++)
		{
			suolunzhiyan02[j].SetActive(value: false);
		}
		if (aspectPercent > 70 && aspectPercent <= 75)
		{
			suolunzhiyan[2].SetActive(value: true);
			suolunzhiyan02[2].SetActive(value: true);
		}
		else if (aspectPercent > 58 && aspectPercent <= 70)
		{
			suolunzhiyan[1].SetActive(value: true);
			suolunzhiyan02[1].SetActive(value: true);
		}
		else
		{
			suolunzhiyan[0].SetActive(value: true);
			suolunzhiyan02[0].SetActive(value: true);
		}
		// An open floor (bounsStatus 0) shows the first group, and any other status shows the
		// second.
		if (current_ls.bounsStatus == 0)
		{
			suolunzhiyan_go.SetActive(value: true);
			suolunzhiyan02_go.SetActive(value: false);
		}
		else
		{
			suolunzhiyan_go.SetActive(value: false);
			suolunzhiyan02_go.SetActive(value: true);
		}
	}

	public void UpdateCengDianEff()
	{
		ceng_dian_manager.UpdateDian(max_ceng_num);
	}

	/// <summary>
	/// The jump-to-unlocked button appears only when such a floor exists and is not the one shown.
	/// </summary>
	public void UpdateUnLockCeng()
	{
		unlock_ceng_num = 0;
		unlock_ceng_go.SetActive(value: false);
		ArrayList levelStatuslist = G_FuTuTaBaseData.getInstants().levelStatuslist;
		for (int i = 0; i < levelStatuslist.Count; i++)
		{
			G_FuTuTaBaseData.levelStatus levelStatus = (G_FuTuTaBaseData.levelStatus)levelStatuslist[i];
			if (levelStatus.bounsStatus == 1)
			{
				unlock_ceng_num = levelStatus.id;
				break;
			}
		}
		if (unlock_ceng_num != 0 && unlock_ceng_num != current_ceng_num)
		{
			unlock_ceng_go.SetActive(value: true);
		}
	}

	public void UpdateTask()
	{
		task_sp.gameObject.SetActive(value: false);
		if (task_cenglist.Contains(current_ls.id))
		{
			task_sp.gameObject.SetActive(value: true);
		}
	}

	/// <summary>
	/// Status 0 uses the first button sprite and may show guide step "10" if guide 118 is
	/// unfinished. Other statuses use the second sprite and finish guide series 24.
	/// </summary>
	public void UpdateTiaoZhanBtn()
	{
		if (current_ls.bounsStatus == 0)
		{
			tiaozhan_bg_sp.spriteName = "dy_btn01";
			if (tiaozhan_btn_go.activeSelf && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(118))
			{
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canjinrufututa");
			}
		}
		else
		{
			tiaozhan_bg_sp.spriteName = "dy_btn02";
			if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(118))
			{
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(24);
				C_NewbieGuideManager.g_next_is_hide_valuebg = false;
			}
		}
	}

	/// <summary>
	/// Takes the list entry at index current_ceng_num - 1. If the list is shorter, current_ls keeps
	/// its old value. ceng_info.Init runs only after current_ls is set.
	/// </summary>
	public void UpdateCurrentCengInfo()
	{
		ArrayList levelStatuslist = G_FuTuTaBaseData.getInstants().levelStatuslist;
		for (int i = 0; i < levelStatuslist.Count; i++)
		{
			if (i == current_ceng_num - 1)
			{
				current_ls = (G_FuTuTaBaseData.levelStatus)levelStatuslist[i];
			}
		}
		ceng_info.Init(this);
		string cengStr = current_ceng_num.ToString();
		// Two digits map to two sprites, e.g. 14 gives "zhandouli_1" and "zhandouli_4", and the
		// group shifts to x -58. One digit uses x -46 and hides the second sprite.
		if (current_ceng_num >= 10)
		{
			my_ceng_num_tran.localPosition = new Vector3(-58f, my_ceng_num_tran.localPosition.y, my_ceng_num_tran.localPosition.z);
			my_ceng_num01.spriteName = "zhandouli_" + cengStr.Substring(0, 1);
			my_ceng_num02.spriteName = "zhandouli_" + cengStr.Substring(1, 1);
			my_ceng_num02.enabled = true;
		}
		else
		{
			my_ceng_num_tran.localPosition = new Vector3(-46f, my_ceng_num_tran.localPosition.y, my_ceng_num_tran.localPosition.z);
			my_ceng_num01.spriteName = "zhandouli_" + cengStr.Substring(0, 1);
			my_ceng_num02.enabled = false;
		}
	}

	public void UpdateMyBest()
	{
		// Shows "--" when nothing is cleared. The time comes from level state 2800000's finish
		// times at index floor - 1, and 0 there also shows "--".
		int myBestCeng = G_FuTuTaBaseData.getInstants().getTierNum() - 1;
		string myBestCengStr = myBestCeng.ToString();
		if (myBestCeng == 0)
		{
			myBestCengStr = "--";
		}
		my_best_ceng_label.text = Z_Tools.ui_chars_get("diyuwodezuigaoceng") + " " + myBestCengStr;
		G_LevelStateData levelStateData = Z_Player_Manager.getInstants().getLevelStateData().getLevelStateDataForID(2800000);
		int[] levelFinishTime = levelStateData.getLevelFinishTime();
		int finishTime = levelFinishTime[current_ceng_num - 1];
		if (finishTime == 0)
		{
			my_best_time_label.text = "--";
		}
		else
		{
			my_best_time_label.text = Z_Tools.GetWZTimeStr(finishTime);
		}
	}

	/// <summary>
	/// Left hides on floor 1 and right hides on the top floor; both hide when the top floor is 1.
	/// </summary>
	public void UpdateLeftRightBtn()
	{
		left_btn_go.SetActive(value: true);
		right_btn_go.SetActive(value: true);
		if (current_ceng_num == 1)
		{
			left_btn_go.SetActive(value: false);
		}
		if (current_ceng_num == max_ceng_num)
		{
			right_btn_go.SetActive(value: false);
		}
	}

	public void UpdateCengBest()
	{
		ArrayList levelPassTimeList = G_FuTuTaBaseData.getInstants().levelPassTimeList;
		Debug.Log("current_ceng_num:" + current_ceng_num + "  pass_time_list.Count:" + levelPassTimeList.Count);
		// Pass-time records are indexed by floor - 1; a pass time of 0 means no record, so the
		// icon is hidden and "--" is shown.
		LevelSoonestPassInfo levelSoonestPassInfo = (LevelSoonestPassInfo)levelPassTimeList[current_ceng_num - 1];
		if (levelSoonestPassInfo.getPassTime() != 0)
		{
			// The profession is padded to two digits, e.g. 3 gives "icon_03".
			best_player_icon_sp.spriteName = "icon_" + levelSoonestPassInfo.getProfession().ToString("d2");
			best_player_name_label.text = levelSoonestPassInfo.getName();
			best_time_label.text = Z_Tools.GetWZTimeStr(levelSoonestPassInfo.getPassTime());
			best_player_icon_sp.enabled = true;
			best_player_name_label.enabled = true;
		}
		else
		{
			best_player_icon_sp.enabled = false;
			best_player_name_label.text = "--";
			best_time_label.text = "--";
		}
		string cengStr = current_ceng_num.ToString();
		if (current_ceng_num >= 10)
		{
			best_num_tran.localPosition = new Vector3(-239f, best_num_tran.localPosition.y, best_num_tran.localPosition.z);
			best_ceng_num01.spriteName = "zhandouli_" + cengStr.Substring(0, 1);
			best_ceng_num02.spriteName = "zhandouli_" + cengStr.Substring(1, 1);
			best_ceng_num01.enabled = true;
			best_ceng_num02.enabled = true;
		}
		else
		{
			best_num_tran.localPosition = new Vector3(-233f, best_num_tran.localPosition.y, best_num_tran.localPosition.z);
			best_ceng_num01.spriteName = "zhandouli_" + cengStr.Substring(0, 1);
			best_ceng_num01.enabled = true;
			best_ceng_num02.enabled = false;
		}
	}

	private void Update()
	{
		if (isUpdateAll)
		{
			// The default-floor flag is used once and cleared along with the request.
			UpdateAll(isShowDefaultCeng);
			isShowDefaultCeng = false;
			isUpdateAll = false;
		}
	}

	/// <summary>
	/// While time remains, the challenge button swaps for a countdown label; at or below 0 the
	/// button returns.
	/// </summary>
	public void UpdateTiaoZhanCD()
	{
		tiaozhan_cd -= Time.deltaTime;
		if (tiaozhan_cd > 0f)
		{
			tiaozhan_btn_go.SetActive(value: false);
			tiaozhan_cd_go.SetActive(value: true);
			tiaozhan_cd_label.text = Z_Tools.GetWZTimeStr(tiaozhan_cd);
		}
		else
		{
			tiaozhan_btn_go.SetActive(value: true);
			tiaozhan_cd_go.SetActive(value: false);
		}
	}

	private void BackBtn()
	{
		hide();
	}

	/// <summary>
	/// SetCengNum clamps any step past either end, and the arrow buttons are hidden there as well.
	/// </summary>
	private void LeftBtn()
	{
		current_ceng_num--;
		SetCengNum(current_ceng_num);
	}

	private void RightBtn()
	{
		current_ceng_num++;
		SetCengNum(current_ceng_num);
	}

	/// <summary>
	/// Acts only on an open floor (bounsStatus 0); a player in a team gets a tip instead of the
	/// enter request.
	/// </summary>
	public void TiaoZhanBtn()
	{
		if (current_ls.bounsStatus == 0)
		{
			Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "jinrufututa");
			if (ChatManager.getInstance().isInTeam())
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("cangbaozuduibunengjin"), 0f, isencrypt: false);
			}
			else
			{
				NetworkManager.getInstants().enterFututa(current_ls.id);
			}
		}
	}

	/// <summary>
	/// When nothing can be swept, a tip shows the best floor and sweep cap. tipType 0 (nothing
	/// cleared) picks text 03 and shows "--" for both numbers; otherwise it picks text 04.
	/// </summary>
	public void SaoDangBtn()
	{
		int tierNum = G_FuTuTaBaseData.getInstants().getTierNum();
		int myBestCeng = tierNum - 1;
		if (saodang_cenglist.Count == 0 || myBestCeng == 0)
		{
			string myBestCengStr = myBestCeng.ToString();
			string saodangMaxCengStr = "--";
			int tipType = 1;
			Fututa_OutPut_Data fututaDataById = Fututa_OutPut_Data_Control.getInstance().getFututaDataById(max_ceng_num);
			if (fututaDataById != null)
			{
				int[] unlockedTypes = Z_Tools.SplitStringToIntArray(fututaDataById.getUnlockedType());
				int saodangMaxCeng = unlockedTypes[0];
				saodangMaxCengStr = saodangMaxCeng.ToString();
			}
			if (myBestCeng == 0)
			{
				myBestCengStr = "--";
				saodangMaxCengStr = "--";
				tipType = 0;
			}
			string tipStr01 = Z_Tools.ui_chars_get("diyusaodangnotipstr01").Replace("XX", myBestCengStr);
			string tipStr02 = Z_Tools.ui_chars_get("diyusaodangnotipstr02").Replace("XX", saodangMaxCengStr);
			string tipStr03 = string.Empty;
			tipStr03 = ((tipType != 0) ? Z_Tools.ui_chars_get("diyusaodangnotipstr04") : Z_Tools.ui_chars_get("diyusaodangnotipstr03"));
			Z_DiYuSaoDangNoTip.ShowTip(null, null, tipStr01, tipStr02, tipStr03);
		}
		else
		{
			saodang_ceng_index.Clear();
			need_other_item_num = 0;
			need_diamond_num = 0;
			for (int i = 0; i < saodang_cenglist.Count; i++)
			{
				G_FuTuTaBaseData.levelStatus levelStatus = saodang_cenglist[i];
				saodang_ceng_index.Add(levelStatus.id);
			}
			saodang_item_have_num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(need_saodang_item_id, Z_Player_Manager.getInstants());
			// Only the shortfall is paid in diamonds. For example, needing 6 items with 4 held
			// leaves 2, costing 2 times the configured diamond price; holding more than needed
			// costs 0.
			need_other_item_num = total_need_saodang_item_num - saodang_item_have_num;
			if (need_other_item_num <= 0)
			{
				need_other_item_num = 0;
			}
			need_diamond_num = need_other_item_num * ClientConst.getInstants().getHell_wipeout_diamond_num();
			Z_DiYuSaoDangTip.ShowTip(SaoDangOKBtn, null, saodang_ceng_index, total_need_saodang_item_num, need_other_item_num, need_diamond_num, need_saodang_item_id, max_ceng_num);
		}
	}

	/// <summary>
	/// Items sent are the smaller of held and needed, e.g. need 6 and hold 4 sends 4, while need 6
	/// and hold 9 sends 6. Without enough diamonds, a tip and the diamond shop open instead.
	/// </summary>
	public void SaoDangOKBtn()
	{
		if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() >= need_diamond_num)
		{
			int[] cengIds = new int[saodang_ceng_index.Count];
			for (int i = 0; i < cengIds.Length; i++)
			{
				cengIds[i] = saodang_ceng_index[i];
			}
			int item_num = 0;
			if (total_need_saodang_item_num >= saodang_item_have_num)
			{
				item_num = saodang_item_have_num;
			}
			else
			{
				item_num = total_need_saodang_item_num;
			}
			NetworkManager.getInstants().hangUpFututa(cengIds, item_num, need_diamond_num);
		}
		else
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"), 0f, isencrypt: false);
			G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null, false);
		}
	}

	private void ResetBtn()
	{
		Z_DiYuChongZhiTip.ShowChongZhiTip(Reset, null);
	}

	/// <summary>
	/// With resets left and at least one item 950007, sends the refresh. Without the item, it opens
	/// the store's item page and shows a shortage tip. With no resets left, it opens the VIP panel.
	/// </summary>
	private void Reset()
	{
		if (chongzhi_last_num > 0)
		{
			int resetItemId = 950007;
			bool hasResetItem = Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasItem(resetItemId, 1, Z_Player_Manager.getInstants());
			if (hasResetItem)
			{
				NetworkManager.getInstants().refreshFututa();
			}
			else
			{
				if (null != Z_Hall_MonoManager.Instance)
				{
					Z_Hall_MonoManager.Instance.hideAllAction();
					Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_DAOJU);
					Z_Hall_MonoManager.Instance.ShangCheng();
				}
				string goodsName = Z_Tools.GetGoodsNameByID(resetItemId, isHaveColor: true);
				Z_Tip_Manager.getInstants().StartTipLabel(goodsName + Z_Tools.ui_chars_get("cailiaobuzu"), 0f, isencrypt: false);
			}
		}
		else if (null != Z_Hall_MonoManager.Instance)
		{
			Z_Hall_MonoManager.Instance.hideAllAction();
			Z_Hall_MonoManager.Instance.ShowVip(0);
		}
	}

	/// <summary>
	/// If no unlocked floor was found (0), SetCengNum clamps this to floor 1.
	/// </summary>
	private void UnlockCengBtn()
	{
		SetCengNum(unlock_ceng_num);
	}

	/// <summary>
	/// Sums index 2 of each sweepable level's unlocked-type numbers. The item id is read from index
	/// 1 on every pass, so the last level's id is the one kept. An empty list gives 0 and leaves
	/// the id unchanged.
	/// </summary>
	public void getSaoDangNeedItemNum()
	{
		total_need_saodang_item_num = 0;
		for (int i = 0; i < saodang_cenglist.Count; i++)
		{
			G_FuTuTaBaseData.levelStatus levelStatus = saodang_cenglist[i];
			int[] unlockedTypes = Z_Tools.SplitStringToIntArray(levelStatus.data.getUnlockedType());
			need_saodang_item_id = unlockedTypes[1];
			int itemNum = unlockedTypes[2];
			total_need_saodang_item_num += itemNum;
		}
	}
}

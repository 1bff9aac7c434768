/*
 * Drives the level-end settlement screen built from NGUI widgets. init fills every label from the
 * settlement info and from the player, VIP, friend and team managers. The caller then runs the
 * phases through showFinishTimeAnimHandler, showBaseAwardAnim or showOtherAwardAnim, and
 * showSkillAwardAnim; each phase takes a callback that fires once and is then cleared. Steps chain
 * to each other with MonoBehaviour.Invoke by method name, and currentAnimStep records how far they
 * got, so skipAnim can cancel the pending Invoke and jump ahead. showAwardExp and showAwardGold
 * are running totals: every reward step adds its share and pushes the new totals to the number
 * widgets and the exp slider.
 */
using UnityEngine;

/// <summary>
/// The public fields are serialized scene references. init and the animation steps dereference them
/// without null checks, so each one must be set before init runs.
/// </summary>
public class G_SettleAccountInfoHandler : MonoBehaviour {
	public UISprite m_touxiang;			// 头像
	public UILabel m_nandu;				// 难度文字
	public C_ExpSlider m_expslider;		// 进度条
	/// <summary>
	/// SetPingJia hides every entry but only ever shows index 1, so the array needs at least two
	/// elements.
	/// </summary>
	public UISprite[] icon_evaluates;	// 评价
	/// <summary>
	/// SetPingJia only switches these effects off, never on. Lower grades switch off more of them,
	/// starting with the first.
	/// </summary>
	public GameObject m_texiaoyi;		// 特效一
	public GameObject m_texiaobing;		// 特效二
	public GameObject m_texiaoding;		// 特效三
	public UILabel label_finishTime;	// 通关时间
	public UILabel m_jilu_time;			// 历史最快纪录时间
	public UILabel label_hitCount;		// 攻击数
	public UILabel label_comboRatio;	// 连击率

	public UILabel label_openLevelInfo1;// 开放玩法提示信息1
	public GameObject labelOpen1_1;		// 开放玩法提示信息1-1
	public UILabel label_openLevelInfo2;// 开放玩法提示信息2
	public GameObject labelOpen2_1;		// 开放玩法提示信息2-1

	// -------------金币数值动画--------------
	public G_Number baseAwardGoldNum;
	/// <summary>
	/// All four widgets start at the base amounts in init. Only the otherAward pair is raised later
	/// by the reward steps; the base pair keeps showing the base reward.
	/// </summary>
	public G_Number baseAwardExpNum;
	public G_Number otherAwardGoldNum;
	public G_Number otherAwardExpNum;
	/// <summary>
	/// These receive refreshnum with the running totals at each reward step. skipnum is called on
	/// them when a step is skipped while its numbers are still rolling.
	/// </summary>
	public C_LabelNumber m_goldnum;	// 金币
	public C_LabelNumber m_expnum;	// 经验

	// -------------其它奖励------
	public UILabel labelMapNum;
	/// <summary>
	/// Each label gets a percentage line in init. The matching effect object is switched on only
	/// when its reward step adds a non-zero exp amount.
	/// </summary>
	public UILabel labelEvaluateAward;
	public UILabel labelVIPAward;
	public UILabel labelTeamAward;
	public UILabel labelFriendAward;
	public UILabel labelEquipAward;
	public GameObject effectMapNum;
	public GameObject effectEvaluateAward;
	public GameObject effectVIPAward;
	public GameObject effectTeamAward;
	public GameObject effectFriendAward;
	public GameObject effectEquipAward;

	public GameObject m_skill_bg;

	/// <summary>
	/// Panel 1 and m_awardNum1 show the first-clear skill points. Panel 2 and m_awardNum2 show the
	/// evaluation skill points.
	/// </summary>
	public GameObject skillPointPanel1;
	public UILabel m_awardNum1;

	public GameObject skillPointPanel2;
	public UILabel m_awardNum2;

	public GameObject m_bg;
	/// <summary>
	/// Set only in init and read by every phase and by skipAnim, so init must run before any of
	/// them.
	/// </summary>
	private G_SettleAccountsInfo settleAccountsInfo;
		
	private int finishTime;
	private int hitCount;
	private int comboRatio;

	/// <summary>
	/// Update counts a value up only while its flag is set. Reaching the target clears the flag and
	/// queues the next stage, and the last stage fires the phase-one callback.
	/// </summary>
	private bool executeFinishTimeAnim;
	private bool executeHitCountAnim;
	private bool executeComboRatioAnim;

	/// <summary>
	/// init sets these to the final values, so the phase-one steps print the finished numbers
	/// straight away.
	/// </summary>
	private float currentShowFinishTime;
	private float currentShowHitCount;
	private float currentShowComboRatio;

	/// <summary>
	/// Units per second needed to reach the target within totalAnimTime. For example, a 90 s finish
	/// time over 0.5 s gives 180 per second.
	/// </summary>
	private float finishTimePerOne;
	private float hitCountPerOne;
	private float comboRatioPerOne;

	/// <summary>
	/// Accumulated frame time. Update spends it in 0.05 s ticks.
	/// </summary>
	private float finishTimeDeltaTime;
	private float hitCountDeltaTime;
	private float comboRatioDeltaTime;

	/// <summary>
	/// Running totals. They start at the base reward and grow as each reward step adds its
	/// district, evaluation, VIP, team, friend or equipment share.
	/// </summary>
	private int showAwardGold;
	private int showAwardExp;
	
	private string evaluateJia = "icon_jia";
	private string evaluateYi = "icon_yi";
	private string evaluateBing = "icon_bing"; 
	private string evaluateDing = "icon_ding";
	
    private Vector3 evaluateMinX = new Vector3(-80f, -44f, 0f);
    private Vector3 evaluateCenter = new Vector3(-10f, -5f, 0f);
	
	/// <summary>
	/// Localisation keys and NGUI colour tags used by getDifficultyStr, one pair for each
	/// difficulty from 1 to 4.
	/// </summary>
	private string labelPuTongKey = "nanduputong";
	private string labelKunNanKey = "nandukunnan";
	private string labelJingYingKey = "nandujingying";
	private string labelLingZhuKey = "nandulingzhu";
	private string colorPuTong = "[e7d8cb]";
	private string colorKunNan = "[288eed]";
	private string colorJingYing = "[fff112]";
	private string colorLingZhu = "[ff0000]";
	private string colorName = "[cec2b7]";

	/// <summary>
	/// Label positions for the open-level notice. The layout depends on whether one or two newly
	/// opened levels are listed.
	/// </summary>
	private Vector3 openLevelPosUp = new Vector3(40f, 40f, -50f);
	private Vector3 openLevelPosCenter = new Vector3(40f, 15f, -50f);
	private Vector3 openLevelPosDown = new Vector3(40f, -10f, -50f);

	/// <summary>
	/// Green marks a reward line with a non-zero value; grey marks a zero value.
	/// </summary>
	private string colorGreen = "[00ff00]";
	private string colorGrey = "[c8c8c8]";

	private string firstFinishAwardSpriteName = "icon_firstFinish";
	private string evaluateAwardSpriteName = "icon_firstJiaShang";
	private System.Action showFinishTimeAnimFinish;
	private System.Action showOtherAwardFinish;
	private System.Action skillPointAwardFinish;

	/// <summary>
	/// totalAnimTime sets the count-up rates. showNumAnimTime is both the gap between phase-one
	/// steps and the length of a label's scale-in. waitNumTime is the pause after a reward that
	/// added exp, and waitEmptyTime is the pause after one that added none.
	/// </summary>
	private float totalAnimTime = 0.5f;
	private float showNumAnimTime = 0.15f;
	private float waitEmptyTime = 0f;
	private float waitNumTime = 0.8f;
	/// <summary>
	/// Delay before the next reward step applies its amount. It is showNumAnimTime after a step
	/// that added exp and 0 after one that added none. A 0 here makes the VIP, friend and equipment
	/// steps snap their label in and finish at once.
	/// </summary>
	private float m_shownextanim = 0f;

	/// <summary>
	/// Step reached. 0 means not started; 1 to 3 are finish time, hit count and combo; 4 and 5 are
	/// map and evaluation; 6 is VIP; 7 is team; 8 is friend; 9 is equipment; 10 means other awards
	/// are done; 11 is the skill award; 12 means the skill award is done.
	/// </summary>
	private int currentAnimStep = 0;
	/// <summary>
	/// Set by each reward Finish method once it has added its amount. skipAnim compares it with
	/// currentAnimStep to tell whether the current step's reward is already counted.
	/// </summary>
	private int showNumStep = 0;

	void Awake() {
		// Integer height-to-width ratio times 100. For example, 1080 by 1920 gives 56, which is
		// below 57, so the background is stretched 1.5 times.
		int curRatio = Screen.height * 100 / Screen.width;
		if(curRatio < 57) {
			m_bg.transform.localScale = new Vector3(1.5f, 1f, 1f);
		}
		else if(curRatio > 60 && curRatio <= 63) {
			m_bg.transform.localScale = new Vector3(1.3f, 1f, 1f);
		}
		else if(curRatio > 70 && curRatio <= 75) {
			m_bg.transform.localScale = new Vector3(1.1f, 1f, 1f);
		}
		else {
			m_bg.transform.localScale = new Vector3(1.3f, 1f, 1f);
		}
	}

	public void init() {
		// init must run before any phase method or skipAnim, because all of them read
		// settleAccountsInfo.
		settleAccountsInfo = G_SettleAccountsInfoControl.getInstance().getSettleAccountsInfo();

		// The avatar sprite name is "icon_0" followed by the profession value.
		m_touxiang.spriteName ="icon_0"+ Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
		SetPingJia (settleAccountsInfo.getEvaluate ());
		label_finishTime.text = string.Empty;
		m_jilu_time.text = string.Empty;
		label_hitCount.text = string.Empty;
		label_comboRatio.text = string.Empty;
		
		// Base exp is the divisor for every percentage below, so those figures only make sense
		// when it is above zero.
		showAwardGold = settleAccountsInfo.getBaseGoldAward();
		showAwardExp = settleAccountsInfo.getBaseExpAward();
		
		baseAwardGoldNum.refreshShow(showAwardGold);
		baseAwardExpNum.refreshShow(showAwardExp);
		// The other-award pair starts at the base amounts, and the reward steps raise it from
		// there.
		otherAwardGoldNum.refreshShow(showAwardGold);
		otherAwardExpNum.refreshShow(showAwardExp);
        m_goldnum.show(showAwardGold);
        m_expnum.show(showAwardExp);
        // The slider starts from the current exp plus the base reward, so the later addexp calls
        // add only the bonus exp on top.
        m_expslider.init(
            settleAccountsInfo.getqianlv(),
            settleAccountsInfo.getexp() + showAwardExp);

		// 增加其它奖励列表初始化数据
		string colorString = string.Empty;

		// 副本进度
		int mapNum = (int)((float)settleAccountsInfo.getDistrictAwardExp() * 10 / showAwardExp + 0.5f) * 10;
		// Zero shows grey and anything else shows green. The [-] after the percent sign closes the
		// colour, so the bracketed detail uses the label's own colour.
		if(mapNum == 0) {
			colorString = colorGrey;
		}
		else {
			colorString = colorGreen;
		}
		labelMapNum.text = colorString + mapNum + "%[-](" + G_GameDataCentre.currentDistrictCount + Z_Tools.ui_chars_get("zhang") + ")";
		
		// 评价
		int evaluateAwardNum = (int)((float)settleAccountsInfo.getEvaluateAwardExp() * 100 / showAwardExp + 0.5f);
		if(evaluateAwardNum == 0) {
			colorString = colorGrey;
		}
		else {
			colorString = colorGreen;
		}
		labelEvaluateAward.text = colorString + evaluateAwardNum + "%[-](" + G_EvaluateShowHandler.getTextByEvaluate(settleAccountsInfo.getEvaluate()) + ")";
		
		// 开卡奖励
		int vipAwardNum = Z_Player_Manager.getInstants().GetVIPManager().getAdd_level_exp();
		if(vipAwardNum == 0) {
			colorString = colorGrey;
		}
		else {
			colorString = colorGreen;
		}
		int vipNum = Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();
		// Below VIP 4 the bracket reads "<VIP 4"; otherwise it shows the actual VIP level.
		labelVIPAward.text = colorString + vipAwardNum + (vipNum < 4 ? "%[-](<VIP 4)":"%[-](VIP " + vipNum + ")");
		
		// 队伍加成
		int teamAwardNum = (int)((float)settleAccountsInfo.getTeamAwardExp() * 100 / showAwardExp + 0.5f);
		if(teamAwardNum == 0) {
			colorString = colorGrey;
		}
		else {
			colorString = colorGreen;
		}
		// The team size counts only in server mode 1 with a current team; otherwise the bracket
		// shows 0.
		int teamNum = 0;
		if(BattleZoneManager.getInstants().isServerMode == 1 && ChatManager.getInstance().m_teamCurrent != null) {
			teamNum = ChatManager.getInstance().m_teamCurrent.listTeamPlayer.Count;
		}
		labelTeamAward.text = colorString +  teamAwardNum + "%[-](" + teamNum + Z_Tools.ui_chars_get("ren") + ")";

		// 好友加成
		int friendAwardNum = (int)((float)settleAccountsInfo.getFriendAwardExp() * 100 / showAwardExp + 0.5f);
		if(friendAwardNum == 0) {
			colorString = colorGrey;
		}
		else {
			colorString = colorGreen;
		}
		// The friend count shown in brackets is the size of the player's friend list, and anything
		// above 10 is shown as ">10".
		int friendNum = Z_Player_Manager.getInstants().getFriendManager().getFriends().Count;
		labelFriendAward.text = colorString +  friendAwardNum + "%[-](" + (friendNum > 10 ? ">10" : friendNum + "")+ Z_Tools.ui_chars_get("ren") + ")";
		
		// 装备加成
		int equipAward = (int)((float)settleAccountsInfo.getEquipAwardExp() * 10 / showAwardExp + 0.5f) * 10;
		string equipAwardStr = string.Empty;
		if(equipAward == 0) {
			colorString = colorGrey;
			equipAwardStr = Z_Tools.ui_chars_get("wushizhuang");
		}
		else {
			colorString = colorGreen;
			equipAwardStr = Z_Tools.ui_chars_get("youshizhuang");
		}
		labelEquipAward.text = colorString + equipAward + "%[-](" + equipAwardStr + ")";

		label_openLevelInfo1.text = string.Empty;
		label_openLevelInfo2.text = string.Empty;
		// fubenOpenLevel maps a level id to a difficulty. At most the first two entries it
		// enumerates are written into the two notice labels.
		if(G_GameDataCentre.fubenOpenLevel.Count > 0) {
			int index = 0;
			foreach(int levelId in G_GameDataCentre.fubenOpenLevel.Keys) {
				// Level status is always looked up with 1 as the second argument, whatever the
				// entry's difficulty.
				C_Level_Status info =  C_Level_Status_Control.getInstance().getLevelStatusForID(levelId, 1);
				int difficutureStatus = (int)G_GameDataCentre.fubenOpenLevel[levelId];
				string label1 = colorName + info.getLevelName() + "[-] " + getDifficultyStr(difficutureStatus);
				if(index == 0) {
					label_openLevelInfo1.text = label1;
				}
				else if(index == 1) {
					label_openLevelInfo2.text = label1;
				}

				// Only entries with difficulty 1 ask for a chapter to announce. A negative result
				// means there is none to show.
				if(difficutureStatus == 1) {
					int toZhang = ZhangjieYugaoDataControl.getInstance().getWillOpenZhang(levelId);
					if(toZhang >=0) {
						Z_Hall_MonoManager.SetShowNewZhang(toZhang);
					}
				}
				// Incrementing before the test stops the loop after the second entry. Because
				// Count is above zero, index ends at 1 or 2.
				if(++index > 1) {
					break;
				}
			}
			// With one entry, its line moves to the centre, the line at labelOpen1_1 drops below
			// it, and the second notice is hidden. With two entries, the lines stack upward and
			// the second notice is shown.
			if(index == 1) {
				label_openLevelInfo1.transform.localPosition = openLevelPosCenter;
				labelOpen1_1.transform.localPosition = openLevelPosDown;
				labelOpen2_1.SetActive(false);
			}
			else {
				label_openLevelInfo1.transform.localPosition = openLevelPosUp;
				labelOpen1_1.transform.localPosition = openLevelPosCenter;
				labelOpen2_1.SetActive(true);
			}
		}

		finishTime = settleAccountsInfo.getFinishTime();
		Z_Collider_Manager colliderMananger = G_GameDataCentre.mainPlayer.GetComponent<Z_Collider_Manager>(); 
		// The hit count comes from the main player's collider manager rather than from the
		// settlement info.
		hitCount = colliderMananger.count_my_hitted_num;
		comboRatio = settleAccountsInfo.getComboRate();

		// int divided by float gives float per-second rates for the count-up in Update.
		finishTimePerOne = finishTime / totalAnimTime;
		hitCountPerOne = hitCount / totalAnimTime;
		comboRatioPerOne = comboRatio / totalAnimTime;

		// Starting at the final values means the phase-one steps show the finished numbers without
		// counting.
		currentShowFinishTime = (float)finishTime;
		currentShowHitCount = (float)hitCount;
		currentShowComboRatio = 	(float)comboRatio;

		// 显示最新时间
		int needShowTime = G_SettleAccountsInfoControl.getInstance().getlevelsoonestpassinfo().getPassTime();
		// Minutes and seconds are each padded to two digits. For example, 125 s shows as "02 :
		// 05"; minutes are not capped, so 6000 s shows as "100 : 00".
		int m = (int)currentShowFinishTime / 60;
		int s = (int)currentShowFinishTime % 60;
		label_finishTime.text = (m < 10 ?  "0" : string.Empty) + m + " : " + (s < 10 ? "0" : string.Empty) + s;
		// A stored best time of 0 means no record yet. In that case, or when the new time is
		// faster, the new-record text is appended and the record line shows this run's time.
		if(G_SettleAccountsInfoControl.getInstance().getlevelsoonestpassinfo().getPassTime() == 0 ||
			G_SettleAccountsInfoControl.getInstance().getlevelsoonestpassinfo().getPassTime() > finishTime) {
			label_finishTime.text = label_finishTime.text + Z_Tools.ui_chars_get("xinjilu");
			needShowTime = finishTime;
		}
		m = needShowTime / 60;
		s = needShowTime % 60;
		m_jilu_time.text = (m < 10 ?  "0" : string.Empty) + m + " : " + (s < 10 ? "0" : string.Empty) + s;
		
		// Only difficulties 1 to 4 set the label. Any other value leaves its text as it was.
		if(G_GameDataCentre.currentDifficulty == 1){
			m_nandu.text = Z_Tools.ui_chars_get("nanduputong");
		}else if(G_GameDataCentre.currentDifficulty == 2){
			m_nandu.text = Z_Tools.ui_chars_get("nandukunnan");
		}else if(G_GameDataCentre.currentDifficulty == 3){
			m_nandu.text = Z_Tools.ui_chars_get("nandujingying");
		}else if(G_GameDataCentre.currentDifficulty == 4){
			m_nandu.text = Z_Tools.ui_chars_get("nandulingzhu");
		}

	}


	/// <summary>
	/// Hides all evaluation icons and shows one grade sprite on icon_evaluates[1]. Grades pair up:
	/// 8 and 7 give jia, 6 and 5 give yi, 4 and 3 give bing, and 2 and 1 give ding.
	/// </summary>
	public void SetPingJia(int evaluateNum)
	{
		for (int i=0; i<icon_evaluates.Length; i++) {
			icon_evaluates[i].gameObject.SetActive(false);
		}
				// Each lower pair switches off one more effect. 8 and 7 turn none off; 1 and 2
				// turn off all three.
				switch (evaluateNum) {
				case 8:
					icon_evaluates [1].spriteName = evaluateJia;
						icon_evaluates [1].gameObject.SetActive (true);
						break;
				case 7:
					icon_evaluates [1].spriteName = evaluateJia;
					icon_evaluates [1].gameObject.SetActive (true);
						break;
				case 6:
					icon_evaluates [1].spriteName = evaluateYi;
						icon_evaluates [1].gameObject.SetActive (true);
						m_texiaoyi.SetActive (false);
    				break;
				case 5:
					icon_evaluates [1].spriteName = evaluateYi;
						icon_evaluates [1].gameObject.SetActive (true);
						m_texiaoyi.SetActive (false);
    				break;
				case 4:
					icon_evaluates [1].spriteName = evaluateBing;
						icon_evaluates [1].gameObject.SetActive (true);
						m_texiaoyi.SetActive (false);
						m_texiaobing.SetActive (false);
    				break;
				case 3:
					icon_evaluates [1].spriteName = evaluateBing;
						icon_evaluates [1].gameObject.SetActive (true);
						m_texiaoyi.SetActive (false);
						m_texiaobing.SetActive (false);
    				break;
				case 2:
					icon_evaluates [1].spriteName = evaluateDing;
						icon_evaluates [1].gameObject.SetActive (true);
						m_texiaoyi.SetActive (false);
						m_texiaobing.SetActive (false);
						m_texiaoding.SetActive (false);
						break;
				case 1:
					icon_evaluates [1].spriteName = evaluateDing;
						icon_evaluates [1].gameObject.SetActive (true);
						m_texiaoyi.SetActive (false);
						m_texiaobing.SetActive (false);
						m_texiaoding.SetActive (false);
    				break;
				// Any other value, such as 0 or 9, leaves every icon hidden and the effects
				// untouched.
				default:
					break;
				}

	}
	
	/// <summary>
	/// Gets the difficulty str.
	/// </summary>
	/// <returns>
	/// The difficulty str.
	/// </returns>
	/// <param name='difficulty'>
	/// Difficulty.
	/// </param>
	private string getDifficultyStr(int difficulty) {
		// Builds the colour tag plus the localised name in brackets, for example the tag for
		// difficulty 2 followed by "(name)". No closing [-] is added. Any value outside 1 to 4
		// returns an empty string.
		string diffcultyStr = string.Empty;
		if(difficulty == 1) {
			diffcultyStr = colorPuTong + "(" + Z_Tools.ui_chars_get(labelPuTongKey) + ")";
		}
		else if(difficulty == 2) {
			diffcultyStr = colorKunNan + "(" + Z_Tools.ui_chars_get(labelKunNanKey)  + ")";
		}
		else if(difficulty == 3) {
			diffcultyStr = colorJingYing + "(" + Z_Tools.ui_chars_get(labelJingYingKey)  + ")";
		}
		else if(difficulty == 4) {
			diffcultyStr =colorLingZhu + "(" + Z_Tools.ui_chars_get(labelLingZhuKey) + ")";
		}
		return diffcultyStr;
	}

	/// <summary>
	/// Count-up animation for the three phase-one numbers. Each one advances in 0.05 s ticks, then
	/// hands on to the next through Invoke after showNumAnimTime.
	/// </summary>
	void Update() {
		if(executeFinishTimeAnim) {
			finishTimeDeltaTime += Time.deltaTime;
			// Time builds up until it passes 0.05 s. The value then jumps by the whole built-up
			// time times the rate, and only 0.05 s is taken off, so any remainder carries into the
			// next frame.
			if(finishTimeDeltaTime > 0.05f) {
				currentShowFinishTime += (finishTimeDeltaTime * finishTimePerOne);
				// Clamped to the target, so the last tick never overshoots the final number.
				if(currentShowFinishTime >= finishTime) {
					currentShowFinishTime = (float)finishTime;
					executeFinishTimeAnim = false;
					Invoke("showHitCountAnim", showNumAnimTime);
				}
				int m = (int)currentShowFinishTime / 60;
				int s = (int)currentShowFinishTime % 60;
				label_finishTime.text = (m < 10 ?  "0" : string.Empty) + m + " : " + (s < 10 ? "0" : string.Empty) + s;
				finishTimeDeltaTime -= 0.05f;
			}
		}

		if(executeHitCountAnim) {
			hitCountDeltaTime += Time.deltaTime;
			if(hitCountDeltaTime > 0.05f) {
				currentShowHitCount += (hitCountDeltaTime * hitCountPerOne);
				if(currentShowHitCount >= hitCount) {
					currentShowHitCount = (float)hitCount;
					executeHitCountAnim = false;
					Invoke("showComboRatioAnim", showNumAnimTime);
				}
				label_hitCount.text = (int)(currentShowHitCount) + string.Empty;
				hitCountDeltaTime -= 0.05f;
			}
		}

		if(executeComboRatioAnim) {
			comboRatioDeltaTime += Time.deltaTime;
			if(comboRatioDeltaTime > 0.05f) {
				currentShowComboRatio += (comboRatioDeltaTime * comboRatio);
				if(currentShowComboRatio >= comboRatio) {
					currentShowComboRatio = (float)comboRatio;
					executeComboRatioAnim = false;
					// Cleared after the call, so the callback runs at most once even if skipAnim
					// also reaches it.
					if(showFinishTimeAnimFinish != null) {
						showFinishTimeAnimFinish();
						showFinishTimeAnimFinish = null;
					}
				}
				label_comboRatio.text = (int)(currentShowComboRatio) + "%";
				comboRatioDeltaTime -= 0.05f;
			}
		}
	}

	/// <summary>
	/// Skips to the end of whatever step currentAnimStep names. It cancels that step's pending
	/// Invoke, brings the numbers to their final state, and calls the next step directly, so the
	/// chain then goes on as normal.
	/// </summary>
	public void skipAnim() {
		switch(currentAnimStep) {
		// Step 0, 10 and 12 mean nothing is playing, so there is nothing to skip.
		case 0:
				break;
		// Finishes the time label at once and starts the hit-count step immediately instead of
		// waiting for the queued Invoke.
		case 1:	// 跳到第二阶段
				CancelInvoke("showHitCountAnim");
				currentShowFinishTime = (float)finishTime;
				executeFinishTimeAnim = false;
				int m = (int)currentShowFinishTime / 60;
				int s = (int)currentShowFinishTime % 60;
				label_finishTime.text = (m < 10 ?  "0" : string.Empty) + m + " : " + (s < 10 ? "0" : string.Empty) + s;
				showHitCountAnim();
				break;
		case 2:	// 跳到第三阶段
				CancelInvoke("showComboRatioAnim");
				currentShowHitCount = (float)hitCount;
				executeHitCountAnim = false;
				label_hitCount.text = (int)(currentShowHitCount) + string.Empty;
				showComboRatioAnim();
				break;
		// The combo callback may already have fired in showComboRatioAnim and been cleared; in
		// that case only the label is rewritten.
		case 3: // 跳到下一个模块，跳过数字滚动过程
				currentShowComboRatio = (float)comboRatio;
				executeComboRatioAnim = false;
				label_comboRatio.text = (int)(currentShowComboRatio) + "%";
				if(showFinishTimeAnimFinish != null) {
					showFinishTimeAnimFinish();
					showFinishTimeAnimFinish = null;
				}
				break;
		// A zero-length scale animation snaps the label to full size. If showNumStep equals this
		// step, the reward was already added and only its rolling numbers are finished. Otherwise
		// it is added here with refreshShow, which does not animate.
		case 4:	// 跳到第二个模块，跳过数字滚动过程
				CancelInvoke("showMapNumAnimFinish");
				CancelInvoke("showEvaluateAnim");
				Z_Tools.playScaleAnim(labelMapNum.gameObject, 0f, new Vector3(20f, 0f, 1f), new Vector3(20f, 20f, 1f), 0);
				if(showNumStep == 4) {
					// 防止中途播放动画过程跳过，不足情况下补齐数据
					otherAwardExpNum.skipRefreshAnim();
					otherAwardGoldNum.skipRefreshAnim();
                    m_expnum.skipnum();
                    m_goldnum.skipnum();
				}
				else {
					// 防止中途播放动画过程跳过，不足情况下补齐数据
					if(settleAccountsInfo.getDistrictAwardExp() > 0) {
						effectMapNum.SetActive(true);
						showAwardExp += settleAccountsInfo.getDistrictAwardExp();
						otherAwardExpNum.refreshShow(showAwardExp);
						showAwardGold += settleAccountsInfo.getDistrictAwardGold();
						otherAwardGoldNum.refreshShow(showAwardGold);
						m_expnum.refreshnum(showAwardExp);
						m_goldnum.refreshnum(showAwardGold);

		                // A null callback here means the slider's completion does not drive the
		                // chain; the next step is called directly below.
		                m_expslider.addexp(settleAccountsInfo.getDistrictAwardExp(), null);
					}
				}
                showEvaluateAnim();
				break;
		case 5:  // 跳到第三个模块，跳过数字滚动过程
				CancelInvoke("showEvaluateAnimFinish");
				CancelInvoke("showVIPAnim");
				Z_Tools.playScaleAnim(labelEvaluateAward.gameObject, 0f, new Vector3(20f, 0f, 1f), new Vector3(20f, 20f, 1f), 0);
				if(showNumStep == 5) {
					// 防止中途播放动画过程跳过，不足情况下补齐数据
					otherAwardExpNum.skipRefreshAnim();
					otherAwardGoldNum.skipRefreshAnim();
                    m_expnum.skipnum();
                    m_goldnum.skipnum();
				}
				else {
					// 防止中途播放动画过程跳过，不足情况下补齐数据
					if(settleAccountsInfo.getEvaluateAwardExp() > 0) {
						effectEvaluateAward.SetActive(true);
						showAwardExp += settleAccountsInfo.getEvaluateAwardExp();
						otherAwardExpNum.refreshShow(showAwardExp);
						showAwardGold += settleAccountsInfo.getEvaluateAwardGold();
						otherAwardGoldNum.refreshShow(showAwardGold);
						m_expnum.refreshnum(showAwardExp);
						m_goldnum.refreshnum(showAwardGold);

                        m_expslider.addexp(settleAccountsInfo.getEvaluateAwardExp(), null);
					}
				}
				showVIPAnim();
				break;
		case 6:  // 跳到第四个模块，跳过数字滚动过程
				CancelInvoke("showVIPAnimFinish");
				CancelInvoke("showEquipAnim");
				Z_Tools.playScaleAnim(labelVIPAward.gameObject, 0f, new Vector3(20f, 0f, 1f), new Vector3(20f, 20f, 1f), 0);
				if(showNumStep == 6) {
					// 防止中途播放动画过程跳过，不足情况下补齐数据
					otherAwardExpNum.skipRefreshAnim();
					otherAwardGoldNum.skipRefreshAnim();
                    m_expnum.skipnum();
                    m_goldnum.skipnum();
				}
				else {
					// 防止中途播放动画过程跳过，不足情况下补齐数据
					if(settleAccountsInfo.getVipAwardExp() > 0) {
						effectVIPAward.SetActive(true);
						showAwardExp += settleAccountsInfo.getVipAwardExp();
						otherAwardExpNum.refreshShow(showAwardExp);
						showAwardGold += settleAccountsInfo.getVipAwardGold();
						otherAwardGoldNum.refreshShow(showAwardGold);
						m_expnum.refreshnum(showAwardExp);
						m_goldnum.refreshnum(showAwardGold);

                        m_expslider.addexp(settleAccountsInfo.getVipAwardExp(), null);
					}
				}
				// The skip jumps from VIP to equip, matching showVIPAnimFinish. The reward order is
				// team, friend, VIP, equip, and each case hands on to the step that follows it in
				// that order.
				showEquipAnim();
				break;
		case 7:  // 跳到第五个模块，跳过数字滚动过程
				// The same pattern as the cases above, applied to the team step, which starts the
				// other-award chain.
				CancelInvoke("showTeamAnimFinish");
				CancelInvoke("showFriendAnim");
				Z_Tools.playScaleAnim(labelTeamAward.gameObject, 0f, new Vector3(20f, 0f, 1f), new Vector3(20f, 20f, 1f), 0);
				if(showNumStep == 7) {
					// 防止中途播放动画过程跳过，不足情况下补齐数据
					otherAwardExpNum.skipRefreshAnim();
					otherAwardGoldNum.skipRefreshAnim();
                    m_expnum.skipnum();
                    m_goldnum.skipnum();
				}
				else {
					// 防止中途播放动画过程跳过，不足情况下补齐数据
					if(settleAccountsInfo.getTeamAwardExp() > 0) {
						effectTeamAward.SetActive(true);
						showAwardExp += settleAccountsInfo.getTeamAwardExp();
						otherAwardExpNum.refreshShow(showAwardExp);
						showAwardGold += settleAccountsInfo.getTeamAwardGold();
						otherAwardGoldNum.refreshShow(showAwardGold);
						m_expnum.refreshnum(showAwardExp);
						m_goldnum.refreshnum(showAwardGold);

                        m_expslider.addexp(settleAccountsInfo.getTeamAwardExp(), null);
					}
				}
				showFriendAnim();
				break;
		case 8:  // 跳到第六个模块，跳过数字滚动过程
				// The friend step queues showVIPAnim, so that is the pending Invoke cancelled here
				// before VIP is called directly.
				CancelInvoke("showFriendAnimFinish");
				CancelInvoke("showVIPAnim");
				Z_Tools.playScaleAnim(labelFriendAward.gameObject, 0f, new Vector3(20f, 0f, 1f), new Vector3(20f, 20f, 1f), 0);
				if(showNumStep == 8) {
					// 防止中途播放动画过程跳过，不足情况下补齐数据
					otherAwardExpNum.skipRefreshAnim();
					otherAwardGoldNum.skipRefreshAnim();
                    m_expnum.skipnum();
                    m_goldnum.skipnum();
				}
				else {
					// 防止中途播放动画过程跳过，不足情况下补齐数据
					if(settleAccountsInfo.getFriendAwardExp() > 0) {
						effectFriendAward.SetActive(true);
						showAwardExp += settleAccountsInfo.getFriendAwardExp();
						otherAwardExpNum.refreshShow(showAwardExp);
						showAwardGold += settleAccountsInfo.getFriendAwardGold();
						otherAwardGoldNum.refreshShow(showAwardGold);
						m_expnum.refreshnum(showAwardExp);
						m_goldnum.refreshnum(showAwardGold);

                        m_expslider.addexp(settleAccountsInfo.getFriendAwardExp(), null);
					}
				}
				showVIPAnim();
				break;
		case 9:	// 跳到最后一个模块，跳过数字滚动过程
				// Cancels the queued end of the chain and calls it directly, so the other-award
				// callback fires at once.
				CancelInvoke("showEquipAnimFinish");
				CancelInvoke("otherAnimFinish");
				Z_Tools.playScaleAnim (labelEquipAward.gameObject, 0f, new Vector3(20f, 0f, 1f), new Vector3(20f, 20f, 1f), 0);
				if(showNumStep == 9) {
					// 防止中途播放动画过程跳过，不足情况下补齐数据
					otherAwardExpNum.skipRefreshAnim();
					otherAwardGoldNum.skipRefreshAnim();
                    m_expnum.skipnum();
                    m_goldnum.skipnum();
				}
				else {
					// 防止中途播放动画过程跳过，不足情况下补齐数据
					if(settleAccountsInfo.getEquipAwardExp() > 0) {
						effectEquipAward.SetActive(true);
						showAwardExp += settleAccountsInfo.getEquipAwardExp();
						otherAwardExpNum.refreshShow(showAwardExp);
						showAwardGold += settleAccountsInfo.getEquipAwardGold();
						otherAwardGoldNum.refreshShow(showAwardGold);
						m_expnum.refreshnum(showAwardExp);
						m_goldnum.refreshnum(showAwardGold);
						
                        m_expslider.addexp(settleAccountsInfo.getEquipAwardExp(), null);
					}
				}
				otherAnimFinish();
				break;
		case 10:
				break;
		// Cancels the queued finish and fires the skill callback immediately.
		case 11:
				CancelInvoke("skillAwardFinishHandler");
				skillAwardFinishHandler();
				break;
		case 12:
				break;
		}
	}

	/// <summary>
	/// Entry point for phase one. It stores the callback and starts the finish-time step after
	/// showNumAnimTime.
	/// </summary>
	public void showFinishTimeAnimHandler(System.Action showFinishTimeAnimBackcall) {
		showFinishTimeAnimFinish = showFinishTimeAnimBackcall;
		Invoke("showFinishTimeAnim", showNumAnimTime);
	}


	/// <summary>
	/// Chain: finish time, then after showNumAnimTime the hit count, then after the same delay the
	/// combo ratio, which fires the stored callback.
	/// </summary>
	public void showFinishTimeAnim() {
		currentAnimStep = 1;
		int m = (int)currentShowFinishTime / 60;
		int s = (int)currentShowFinishTime % 60;
		label_finishTime.text = (m < 10 ?  "0" : string.Empty) + m + " : " + (s < 10 ? "0" : string.Empty) + s;
		Invoke("showHitCountAnim", showNumAnimTime);
	}

	public void showHitCountAnim() {
		currentAnimStep = 2;
		label_hitCount.text = (int)(currentShowHitCount) + string.Empty;
		Invoke("showComboRatioAnim", showNumAnimTime);
	}

	public void showComboRatioAnim() {
		currentAnimStep = 3;
		label_comboRatio.text = (int)(currentShowComboRatio) + "%";
		if(showFinishTimeAnimFinish != null) {
			showFinishTimeAnimFinish();
			showFinishTimeAnimFinish = null;
		}
	}

	/// <summary>
	/// Shares the showOtherAwardFinish field with showBaseAwardAnim, so only one of these phases
	/// should be running at a time. The chain is team, friend, VIP, equipment, then
	/// otherAnimFinish.
	/// </summary>
	public void showOtherAwardAnim(System.Action showOtherAwardFinish) {
		this.showOtherAwardFinish = showOtherAwardFinish;
		// 播放其它奖励界面动画
		showTeamAnim();
	}

	/// <summary>
	/// Adds the district and evaluation rewards in a single step. currentAnimStep is not changed
	/// here, so a skipAnim during this phase runs the branch of whichever step was set last.
	/// </summary>
	public void showBaseAwardAnim(System.Action showOtherAwardFinish) {
		this.showOtherAwardFinish = showOtherAwardFinish;
		// With neither reward present, the callback fires at once through baseAnimFinish.
		if(settleAccountsInfo.getDistrictAwardExp() > 0 || settleAccountsInfo.getEvaluateAwardExp() > 0) {
			showAwardExp += settleAccountsInfo.getDistrictAwardExp() + settleAccountsInfo.getEvaluateAwardExp();
			otherAwardExpNum.numAddTo(showAwardExp);

            showAwardGold += settleAccountsInfo.getDistrictAwardGold() + settleAccountsInfo.getEvaluateAwardGold();
            otherAwardGoldNum.numAddTo(showAwardGold);

			m_expnum.refreshnum(showAwardExp);
			m_goldnum.refreshnum(showAwardGold);

            // baseAnimFinish is handed to the slider as its callback, so the caller's continuation
            // is tied to the slider's exp animation.
            m_expslider.addexp(settleAccountsInfo.getDistrictAwardExp() + settleAccountsInfo.getEvaluateAwardExp(), new System.Action(baseAnimFinish));
		}
		else {
			baseAnimFinish();
		}
	}

	/// <summary>
	/// Starts the map step. The label scales in over showNumAnimTime and the reward is applied when
	/// the scale ends.
	/// </summary>
	private void showMapNumAnim() {
		currentAnimStep = 4;
		Z_Tools.playScaleAnim(labelMapNum.gameObject, showNumAnimTime, new Vector3(20f, 0f, 1f), new Vector3(20f, 20f, 1f), 0);
		Invoke("showMapNumAnimFinish", showNumAnimTime);
	}

	/// <summary>
	/// numAddTo animates the other-award numbers up to the new totals. After a non-empty reward the
	/// next step waits waitNumTime; after an empty one it follows with waitEmptyTime.
	/// </summary>
	private void showMapNumAnimFinish() {
		showNumStep = 4;
		if(settleAccountsInfo.getDistrictAwardExp() > 0) {
			effectMapNum.SetActive(true);
			showAwardExp += settleAccountsInfo.getDistrictAwardExp();
			otherAwardExpNum.numAddTo(showAwardExp); 
			showAwardGold += settleAccountsInfo.getDistrictAwardGold();
			otherAwardGoldNum.numAddTo(showAwardGold);
			m_expnum.refreshnum(showAwardExp);
			m_goldnum.refreshnum(showAwardGold);	

			m_expslider.addexp(settleAccountsInfo.getDistrictAwardExp(),null);
			m_shownextanim = showNumAnimTime;
			Invoke("showEvaluateAnim", waitNumTime);
		}
		else {
			// 不用立刻播放新数据滚动，等待此段等待时间播放
			m_shownextanim = 0f;
			Invoke("showEvaluateAnim", waitEmptyTime);
		}
	}

	/// <summary>
	/// The delay comes from the map step: showNumAnimTime after a map reward, or 0 with none.
	/// </summary>
	private void showEvaluateAnim() {
		currentAnimStep = 5;
		Z_Tools.playScaleAnim(labelEvaluateAward.gameObject, showNumAnimTime, new Vector3(20f, 0f, 1f), new Vector3(20f, 20f, 1f), 0);
		Invoke("showEvaluateAnimFinish", m_shownextanim);
	}

	private void showEvaluateAnimFinish() {
		showNumStep = 5;
		if(settleAccountsInfo.getEvaluateAwardExp() > 0) {
			effectEvaluateAward.SetActive(true);
			showAwardExp += settleAccountsInfo.getEvaluateAwardExp();
			otherAwardExpNum.numAddTo(showAwardExp); 
			showAwardGold += settleAccountsInfo.getEvaluateAwardGold();
			otherAwardGoldNum.numAddTo(showAwardGold);
			m_expnum.refreshnum(showAwardExp);
			m_goldnum.refreshnum(showAwardGold);	
			
			m_expslider.addexp(settleAccountsInfo.getEvaluateAwardExp(),null);
			Invoke("baseAnimFinish", waitNumTime);
		}
		else {
			// 不用立刻播放新数据滚动，等待此段等待时间播放
			Invoke("baseAnimFinish", waitEmptyTime);
		}
	}

	/// <summary>
	/// Fires the stored phase callback once and clears it. It is the end of the map and evaluation
	/// chain as well as the slider callback from showBaseAwardAnim.
	/// </summary>
	public void baseAnimFinish() {
		if(showOtherAwardFinish != null) {
			showOtherAwardFinish();
			showOtherAwardFinish = null;
		}
	}

	/// <summary>
	/// If the previous reward added nothing, the label snaps to full scale and the reward is
	/// applied in the same call. Otherwise it scales in and the reward is applied after
	/// m_shownextanim.
	/// </summary>
	private void showVIPAnim() {
		currentAnimStep = 6;
		if(m_shownextanim == 0f) {
			labelVIPAward.gameObject.transform.localScale = new Vector3(20f, 20f, 20f);
			showVIPAnimFinish();
		}
		else {
			Z_Tools.playScaleAnim(labelVIPAward.gameObject, showNumAnimTime, new Vector3(20f, 0f, 1f), new Vector3(20f, 20f, 1f), 0);
			Invoke("showVIPAnimFinish", m_shownextanim);
		}
	}

	private void showVIPAnimFinish() {
		showNumStep = 6;
		if(settleAccountsInfo.getVipAwardExp() > 0) {
			effectVIPAward.SetActive(true);
			showAwardExp += settleAccountsInfo.getVipAwardExp();
			otherAwardExpNum.numAddTo(showAwardExp); 
			showAwardGold += settleAccountsInfo.getVipAwardGold();
			otherAwardGoldNum.numAddTo(showAwardGold);
			m_expnum.refreshnum(showAwardExp);
			m_goldnum.refreshnum(showAwardGold);		
			
			m_expslider.addexp(settleAccountsInfo.getVipAwardExp(),null);
			m_shownextanim = showNumAnimTime;
			Invoke("showEquipAnim", waitNumTime);
		}
		else {
			// 不用立刻播放新数据滚动，等待此段等待时间播放
			m_shownextanim = 0f;
			Invoke("showEquipAnim", waitEmptyTime);
		}
	}

	/// <summary>
	/// First step of the other-award chain. It always scales in and applies its reward after
	/// showNumAnimTime.
	/// </summary>
	private void showTeamAnim() {
		currentAnimStep = 7;
		Z_Tools.playScaleAnim(labelTeamAward.gameObject, showNumAnimTime, new Vector3(20f, 0f, 1f), new Vector3(20f, 20f, 1f), 0);
		Invoke("showTeamAnimFinish", showNumAnimTime);
	}

	private void showTeamAnimFinish() {
		showNumStep = 7;
		if(settleAccountsInfo.getTeamAwardExp() > 0) {
			effectTeamAward.SetActive(true);
			showAwardExp += settleAccountsInfo.getTeamAwardExp();
			otherAwardExpNum.numAddTo(showAwardExp); 
			showAwardGold += settleAccountsInfo.getTeamAwardGold();
			otherAwardGoldNum.numAddTo(showAwardGold);
			m_expnum.refreshnum(showAwardExp);
			m_goldnum.refreshnum(showAwardGold);	

			m_expslider.addexp(settleAccountsInfo.getTeamAwardExp(),null);
			m_shownextanim = showNumAnimTime;
			Invoke("showFriendAnim", waitNumTime);
		}
		else {
			// 不用立刻播放新数据滚动，等待此段等待时间播放
			m_shownextanim = 0f;
			Invoke("showFriendAnim", waitEmptyTime);
		}
	}

	/// <summary>
	/// Same snap-or-animate choice as showVIPAnim, driven by what the team step added.
	/// </summary>
	private void showFriendAnim() {
		currentAnimStep = 8;
		if(m_shownextanim == 0f) {
			labelFriendAward.gameObject.transform.localScale = new Vector3(20f, 20f, 20f);
			showFriendAnimFinish();
		}
		else {
			Z_Tools.playScaleAnim(labelFriendAward.gameObject, showNumAnimTime, new Vector3(20f, 0f, 1f), new Vector3(20f, 20f, 1f), 0);
			Invoke("showFriendAnimFinish", m_shownextanim);
		}
	}

	/// <summary>
	/// Hands on to the VIP step, which keeps the team, friend, VIP, equipment order.
	/// </summary>
	private void showFriendAnimFinish() {
		showNumStep = 8;
		if(settleAccountsInfo.getFriendAwardExp() > 0) {
			effectFriendAward.SetActive(true);
			showAwardExp += settleAccountsInfo.getFriendAwardExp();
			otherAwardExpNum.numAddTo(showAwardExp); 
			showAwardGold += settleAccountsInfo.getFriendAwardGold();
			otherAwardGoldNum.numAddTo(showAwardGold);
			m_expnum.refreshnum(showAwardExp);
			m_goldnum.refreshnum(showAwardGold);	

			m_expslider.addexp(settleAccountsInfo.getFriendAwardExp(),null);
			m_shownextanim = showNumAnimTime;
			Invoke("showVIPAnim", waitNumTime);
		}
		else {
			// 不用立刻播放新数据滚动，等待此段等待时间播放
			m_shownextanim = 0f;
			Invoke("showVIPAnim", waitEmptyTime);
		}
	}

	/// <summary>
	/// Same snap-or-animate choice as showVIPAnim, driven by what the VIP step added.
	/// </summary>
	private void showEquipAnim() {
		currentAnimStep = 9;
		if(m_shownextanim == 0f) {
			labelEquipAward.gameObject.transform.localScale = new Vector3(20f, 20f, 20f);
			showEquipAnimFinish();
		}
		else {
			Z_Tools.playScaleAnim(labelEquipAward.gameObject, showNumAnimTime, new Vector3(20f, 0f, 1f), new Vector3(20f, 20f, 1f), 0);
			Invoke("showEquipAnimFinish", m_shownextanim);
		}
	}

	/// <summary>
	/// Last reward step. It queues otherAnimFinish instead of another reward.
	/// </summary>
	private void showEquipAnimFinish() {
		showNumStep = 9;
		if(settleAccountsInfo.getEquipAwardExp() > 0) {
			effectEquipAward.SetActive(true);
			showAwardExp += settleAccountsInfo.getEquipAwardExp();
			otherAwardExpNum.numAddTo(showAwardExp); 
			showAwardGold += settleAccountsInfo.getEquipAwardGold();
			otherAwardGoldNum.numAddTo(showAwardGold);
			m_expnum.refreshnum(showAwardExp);
			m_goldnum.refreshnum(showAwardGold);	
			
			m_expslider.addexp(settleAccountsInfo.getEquipAwardExp(),null);
			m_shownextanim = showNumAnimTime;
			Invoke("otherAnimFinish", waitNumTime);
        }
        else {
			// 不用立刻播放新数据滚动，等待此段等待时间播放
			m_shownextanim = 0f;
			Invoke("otherAnimFinish", waitEmptyTime);
		}
	}

	/// <summary>
	/// Marks the other-award phase as done and fires its callback once.
	/// </summary>
	private void otherAnimFinish() {
		currentAnimStep = 10;
		if(showOtherAwardFinish != null) {
			showOtherAwardFinish();
			showOtherAwardFinish = null;
		}
	}

	/// <summary>
	/// Shows the skill-point panels, then hands on to the next module.
	/// </summary>
	public void showSkillAwardAnim(System.Action skillPointAwardFinish) {
		currentAnimStep = 11;
		this.skillPointAwardFinish = skillPointAwardFinish;
		int firstFinishAwardNum = settleAccountsInfo.getFirstFinishAwardNum();
		int evaluateAwardNum = settleAccountsInfo.getEvaluateAwardNum();
		// If both counts are zero, no panel is shown and the callback fires immediately.
		if((firstFinishAwardNum + evaluateAwardNum) == 0) {
			// 当加的技能点都为0时，直接转移到下一模块
			skillAwardFinishHandler();
		}
		else {
			m_skill_bg.SetActive(true);
			// With both rewards present, the panels keep their scene positions. With only one,
			// that panel is moved to x 130 and keeps its y and z.
			if(firstFinishAwardNum > 0 && evaluateAwardNum > 0) {
				skillPointPanel1.SetActive(true);
				skillPointPanel2.SetActive(true);
				m_awardNum1.text = firstFinishAwardNum.ToString();
				m_awardNum2.text = evaluateAwardNum.ToString();
			}
			else if(firstFinishAwardNum > 0) {
				m_awardNum1.text = firstFinishAwardNum.ToString();
				skillPointPanel1.SetActive(true);
				skillPointPanel2.SetActive(false);
				skillPointPanel1.transform.localPosition = new Vector3(130f, skillPointPanel1.transform.localPosition.y, skillPointPanel1.transform.localPosition.z);
			}
			else {
				// Only the evaluate award exists here. Its count is written into m_awardNum2, the
				// label of panel 2, which is the one shown.
				m_awardNum2.text = evaluateAwardNum.ToString();
				skillPointPanel1.SetActive(false);
				skillPointPanel2.SetActive(true);
				skillPointPanel2.transform.localPosition = new Vector3(130f, skillPointPanel2.transform.localPosition.y, skillPointPanel2.transform.localPosition.z);
			}
			
			// waitEmptyTime is 0, so the callback is queued with no delay while the panels stay
			// visible.
			Invoke("skillAwardFinishHandler", waitEmptyTime);
		}
	}
	
	/// <summary>
	/// Marks the skill phase as done and fires its callback once.
	/// </summary>
	private void skillAwardFinishHandler() {
		currentAnimStep = 12;
		if(skillPointAwardFinish != null) {
			skillPointAwardFinish();
			skillPointAwardFinish = null;
		}
	}
}

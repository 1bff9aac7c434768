/*
 * Keeps shared game state in static fields that any scene can read or write: level and district
 * IDs, lists of live objects and loaded assets, movement and camera borders, and path-finding and
 * reward flags. Badge counts come from three sources (the activity table, the daily login bonus
 * and daily activity rewards) and are pushed to the hall and daily-award UI after each change.
 * clearAllInstance resets the state in a fixed order: references, base values, scene objects, then
 * unused audio and assets. Server hosts and ports are read from the current zone's "host:port"
 * strings, or from config when there is no zone. A lazily created GameData_Trailer forwards
 * incident start and end events to the newbie manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using Newbie;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using UI;
using UnityEngine;

/// <summary>
/// Has only static members, so every caller shares one copy of this state until clearAllInstance or
/// the clear methods reset it.
/// </summary>
public class G_GameDataCentre
{
	// currentLevelType values under another name: a battle level is Const.LEVEL_TYPE_FIGHT.
	public class ENUM_LEVEL_TYPE { public const int BATTLE = Const.LEVEL_TYPE_FIGHT; }
	public static int defaultCityID;

	public static int defaultCityDistrictID;

	public static int prveLevelID;

	public static int prveLevelDistrictID;

	public static int prveLevelPortalID;

	public static GameObject cameraPlayer;

	public static GameObject mainPlayer;

	public static GameObject sceneManager;

	public static float startTime;

	public static int willEnterLevelID;

	public static int willEnterDistrictID;

	public static int willEnterPortalID;

	public static List<GameObject> instanceList = new List<GameObject>();

	public static List<Texture> textureAssetList = new List<Texture>();

	public static Hashtable animationAssetList = new Hashtable();

	public static List<GameObject> prefabAssetList = new List<GameObject>();

	public static List<Z_Npc_Manager> npcList = new List<Z_Npc_Manager>();

	public static List<GameObject> portalList = new List<GameObject>();

	public static List<Z_Collider_Manager> cityApcList = new List<Z_Collider_Manager>();

	public static List<GameObject> sceneList = new List<GameObject>();

	public static List<Z_Collider_Manager> employApcList = new List<Z_Collider_Manager>();

	public static List<Z_Collider_Manager> actorList = new List<Z_Collider_Manager>();

	public static List<Z_Collider_Manager> teammateList = new List<Z_Collider_Manager>();

	public static List<Z_Collider_Manager> enemyList = new List<Z_Collider_Manager>();

	public static List<Z_Collider_Manager> temp_remove_list = new List<Z_Collider_Manager>();

	/// <summary>
	/// Counter behind getEnemyID. It starts at 0, so the first ID handed out is "1", and
	/// clearBaseData sets it back to 0.
	/// </summary>
	private static int enemyMaxID = 0;

	public static bool isNewPlayer = false;

	public static int currentLevelID = 0;

	public static int currentDistrictID = 0;

	public static int currentDifficulty = 1;

	public static int entrePortalID = 0;

	public static int currentStatusLevelType = 0;

	public static int currentLevelType = 0;

	public static bool isArenaToFight = true;

	public static bool isFirstDistrict = true;

	/// <summary>
	/// Districts already entered in the current level. entreDistrict appends and
	/// checkAlreadyIntoDistrict reads it.
	/// </summary>
	public static List<int> districtIDList = new List<int>();

	public static string levelName = string.Empty;

	/// <summary>
	/// Movement bounds for the district. They start wide open (-1000 to 10000), but clearBaseData
	/// sets all of them to 0, not back to these values.
	/// </summary>
	public static float districtBorderMinX = -1000f;

	public static float districtBorderMinZ = -1000f;

	public static float districtBorderMaxX = 10000f;

	public static float districtBorderMaxZ = 10000f;

	/// <summary>
	/// Camera limits. incidentSetDistrictBorder and IncidentSetDynamicBorder clamp the right edge
	/// to cameraBorderMaxX before passing it to the camera.
	/// </summary>
	public static float cameraBorderMinX = 0f;

	public static float cameraBorderMinZ = 0f;

	public static float cameraBorderMaxX = 0f;

	public static float cameraBorderMaxZ = 0f;

	public static float cameraBorderMaxY = 1000f;

	/// <summary>
	/// Temporary right edges set by incident code. When their flags are set, getRightBorder uses
	/// them in place of districtBorderMaxX.
	/// </summary>
	public static float tempDistrictLeftBorder = 0f;

	public static float tempDistrictRightBorder = 0f;

	public static bool isUseTempDistrictBorder = false;

	public static float tempPlayerLeftBorder = 0f;

	public static float tempPlayerRightBorder = 0f;

	public static bool isUseTempPlayerBorder = false;

	public static GameObject levelInfoPanel = null;

	public static bool g_canstopfindpath = true;

	public static bool g_isautofindpath = false;

	public static bool g_change = false;

	public static bool g_stopfindpath = false;

	public static int g_findpathtype = -1;

	public static Z_Npc_Manager g_pathnpc = null;

	public static Vector3 g_pathposition = new Vector3(0f, 1f, 1f);

	public static int g_showid = -1;

	public static int g_difficulty = 1;

	public static G_PortalBaseInfo g_portalbaseinfo = null;

	public static int g_curentfindlevel = -1;

	public static ArrayList g_pathtypes = new ArrayList();

	public static ArrayList g_pathvalues = new ArrayList();

	public static bool g_isguanka = false;

	public static List<int> deadEnemyList = new List<int>();

	public static ArrayList luckyDrawList = new ArrayList();

	public static int currentCurrency = 0;

	public static ArrayList deleteNpcList = new ArrayList();

	public static ArrayList createNpcList = new ArrayList();

	public static int bossBasicID = 0;

	public static bool isCheckFinish = false;

	public static int enmeyNum = 0;

	public static bool isHaveEnemy = false;

	public static bool playerReBorn = false;

	public static bool isAcceptServerResponce = false;

	public static int interruptUI = -1;

	public static int killEnemyNumForLevel = 0;

	private static bool isTeachLevel = false;

	public static int loadBaseDataProgress = 0;

	public static int currentLoadStartValue = 0;

	public static int currentDistrictCount = 1;

	public static int fututaFinishTime = 0;

	public static bool isFututa = false;

	public static bool isContinueFututa = false;

	public static int currentFututaType = 0;

	public static int fututaContinueHp = 0;

	public static int fututaContinueMp = 0;

	/// <summary>
	/// When true, getPlayerPositionAtCity starts from the saved position in player prefs instead of
	/// the entry portal.
	/// </summary>
	public static bool isUseLocalPos = true;

	public static bool needInitStartGameInfo = false;

	/// <summary>
	/// Keyed by activity ID, holding boxed int counts that are never negative.
	/// getActivityTotalNumberTips sums these values.
	/// </summary>
	public static Hashtable apcObjTabel = new Hashtable();

	private static bool needLoadAsset = false;

	public static int kuangdong_killshizhu_count = 0;

	public static Hashtable prefabTable = new Hashtable();

	public static List<GameObject> levelMapInstance = new List<GameObject>();

	public static ArrayList loopMusic = new ArrayList();

	public static string loadingTips = string.Empty;

	public static int loadPlayerIconIndex = 0;

	public static bool isAlreadyPromGetAward = false;

	public static bool needShowLevelMap = false;

	public static int showLevelMapPortalId = -1;

	public static bool isPermitShowTimer = true;

	public static bool isPermitShowStatistics = true;

	public static bool isWaitSettleAccountsInfo = false;

	public static bool isCompleteEnterScene = false;

	public static bool isLoadBaseData = false;

	public static bool inGame = false;

	public static bool isShowFastTeamUI = false;

	public static int fastTeamLevelID = 0;

	public static List<Friend> needAddFiendList = new List<Friend>();

	public static Hashtable activityNumberTips = new Hashtable();

	public static bool isSinglePlayer = false;

	public static bool isRequestLeaveTeam = false;

	/// <summary>
	/// Task IDs finished while in a fight level, stored once each by taskFinish.
	/// </summary>
	public static List<int> finishTaskAtFight = new List<int>();

	public static Hashtable fubenOpenLevel = new Hashtable();

	public static string gongGaoLoginMSG = string.Empty;

	public static string gongGaoActiveTitleMSG = string.Empty;

	public static string gongGaoActiveContentMSG = string.Empty;

	public static List<string> employPlayerUidList = new List<string>();

	public static int employGoldNum = 0;

	public static int employDiamondNum = 0;

	public static int employMoneyType = 0;

	public static int leaveCityID = 0;

	public static bool isSendFututaEnd = false;

	public static bool isFututaEnd = false;

	public static bool isFightToCity = false;

	public static bool executeLeaveFight = false;

	public static bool toCityCountDown = false;

	public static bool isShowActivityButton = true;

	public static int createEnemyWaveAtDistrict = 0;

	public static bool isZhenHunFuBen = false;

	public static List<Z_TempPlayer> tempPlayerList = new List<Z_TempPlayer>();

	public static bool isDeleteFriend = false;

	public static bool isCheckLocalDataFinish = false;

	/// <summary>
	/// Forces getPlayerPositionAtCity to return the default city position once. That method clears
	/// the flag on every call.
	/// </summary>
	public static bool needChangeDefaultCity = false;

	public static int kill_boss_by_du = 0;

	public static int kill_boss_by_guyong = 0;

	public static int player_reborn_num = 0;

	public static int player_du_ceng_num = 0;

	public static int player_hunluan = 0;

	public static int husong_mache_full_hp = 0;

	public static int paoku_eat_all_gold = 0;

	public static int kuangdong_zhuzi_num = 0;

	public static int player_no_equip = 0;

	public static int longxue_hitted_num = 0;

	public static int longxue_gold_num = 0;

	private static GameData_Trailer trailer_Data;

	public static bool GetNeedLoadAsset()
	{
		return needLoadAsset;
	}

	/// <summary>
	/// Logs only when a download becomes needed. Setting false changes the flag silently.
	/// </summary>
	public static void SetNeedLoadAsset(bool isNeed)
	{
		if (isNeed)
		{
			Debug.Log("============dev============ need down load res");
		}
		needLoadAsset = isNeed;
	}

	/// <summary>
	/// Created on first read. clearReference sets the field to null, so the next read after a clear
	/// builds a fresh instance.
	/// </summary>
	public static GameData_Trailer Trailer_Data
	{
		get
		{
			if (trailer_Data == null)
			{
				trailer_Data = new GameData_Trailer();
			}
			return trailer_Data;
		}
	}

	/// <summary>
	/// Uses the stored login notice if there is one, otherwise the localized disconnect text, and
	/// appends ";" plus call. For example, call "E7" with no notice gives "&lt;disconnect
	/// text&gt;;E7".
	/// </summary>
	public static string getLoginGongGaoMSG(string call = "")
	{
		string text = string.Empty;
		string errorCodeText = Z_Tools.ui_chars_get("cuowudaima");
		if (string.IsNullOrEmpty(gongGaoLoginMSG))
		{
			text = Z_Tools.ui_chars_get("wangluolianjieduankaiqingchongxindenglu") + ";" + call;
		}
		else
		{
			text = gongGaoLoginMSG + ";" + call;
		}
		if (string.IsNullOrEmpty(text))
		{
			text = Z_Tools.ui_chars_get("fuwuqiweihuqingchongshi") + ";" + call;
		}
		return text;
	}

	/// <summary>
	/// Records a task only while the level type is a fight level, and only the first time its ID is
	/// seen. Calls in other level types are ignored.
	/// </summary>
	public static void taskFinish(int taskID)
	{
		if (currentLevelType == Const.LEVEL_TYPE_FIGHT && !finishTaskAtFight.Contains(taskID))
		{
			finishTaskAtFight.Add(taskID);
		}
	}

	/// <summary>
	/// The array holds flat pairs: activity ID at even indexes, count at the odd index that
	/// follows. For example, [3, 2, 7, -1] sets activity 3 to 2 and activity 7 to 0. An odd-sized
	/// array is rejected before anything changes.
	/// </summary>
	public static void updateActivityNumberForServer(ISFSArray activityArray)
	{
		int size = activityArray.Size();
		if (size % 2 != 0)
		{
			return;
		}
		// Switches the hall's activity button on only when there is at least one pair and a city
		// manager exists.
		if (size != 0 && null != G_CityManager.getInstance())
		{
			Z_Hall_MonoManager.Instance.changeHuoDongButtonState(true);
		}
		int index = 0;
		while (index < size)
		{
			int activityID = activityArray.GetInt(index++);
			int count = activityArray.GetInt(index++);
			if (count < 0)
			{
				count = 0;
			}
			if (activityNumberTips.ContainsKey(activityID))
			{
				activityNumberTips[activityID] = count;
			}
			else
			{
				activityNumberTips.Add(activityID, count);
			}
		}
		refreshNumberTipsShow();
	}

	/// <summary>
	/// Same upsert as the server update for a single activity: a negative num is stored as 0 and
	/// the badges refresh.
	/// </summary>
	public static void updateActivityNumberTips(int activityID, int num)
	{
		if (num < 0)
		{
			num = 0;
		}
		if (activityNumberTips.ContainsKey(activityID))
		{
			activityNumberTips[activityID] = num;
		}
		else
		{
			activityNumberTips.Add(activityID, num);
		}
		refreshNumberTipsShow();
	}

	public static int getTotalNumberTips()
	{
		return getLoginNumberTips() + getEveryDayAwardNumberTips() + getActivityTotalNumberTips();
	}

	public static int getLoginNumberTips()
	{
		return playerDailyBouns.getInstants().getLoginCanGetNumber();
	}

	/// <summary>
	/// Counts every reward slot whose state is 0, whether or not its activity threshold has been
	/// reached. getEveryDayAwardNumberTips adds that threshold check.
	/// </summary>
	public static int GetEveryDayAwardState()
	{
		int result = 0;
		int[] daily_ActiveyBounsState = Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().getDaily_ActiveyBounsState();
		for (int i = 0; i < daily_ActiveyBounsState.Length; i++)
		{
			if (daily_ActiveyBounsState[i] == 0)
			{
				result++;
			}
		}
		return result;
	}

	/// <summary>
	/// Activity points plus the VIP bonus are tested against four thresholds (40, 60, 80, 100) for
	/// slots 0 to 3. Only unclaimed slots (state 0) count. For example, 55 points plus 10 bonus
	/// gives 65, which is 2 when all slots are 0. The state array must hold at least four entries.
	/// </summary>
	public static int getEveryDayAwardNumberTips()
	{
		int result = 0;
		int[] daily_ActiveyBounsState = Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().getDaily_ActiveyBounsState();
		int num = Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().getCurrentActivity() + Z_Player_Manager.getInstants().GetVIPManager().getAdd_huoyue_num();
		if (daily_ActiveyBounsState[0] == 0 && num >= 40)
		{
			result++;
		}
		if (daily_ActiveyBounsState[1] == 0 && num >= 60)
		{
			result++;
		}
		if (daily_ActiveyBounsState[2] == 0 && num >= 80)
		{
			result++;
		}
		if (daily_ActiveyBounsState[3] == 0 && num >= 100)
		{
			result++;
		}
		return result;
	}

	/// <summary>
	/// Returns 0 for an activity that has never been reported.
	/// </summary>
	public static int getAcitityNumberTipsByID(int activityID)
	{
		if (activityNumberTips.ContainsKey(activityID))
		{
			return (int)activityNumberTips[activityID];
		}
		return 0;
	}

	public static int getActivityTotalNumberTips()
	{
		int num = 0;
		foreach (int value in activityNumberTips.Values)
		{
			num += value;
		}
		return num;
	}

	/// <summary>
	/// The daily-award panel refreshes only if it exists. Hall badges refresh only when both the
	/// level manager and the hall are present: the sign-in badge shows login plus daily rewards,
	/// and the activity badge shows the activity total.
	/// </summary>
	public static void refreshNumberTipsShow()
	{
		if (G_EvertDayAwardManager.isExist())
		{
			G_EvertDayAwardManager.getInstance().refreshNumberTips();
		}
		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
		{
			Z_Hall_MonoManager.Instance.qiandaoNumberTips.refreshNumber(getLoginNumberTips() + getEveryDayAwardNumberTips(), false);
			Z_Hall_MonoManager.Instance.huodongNumberTips.refreshNumber(getActivityTotalNumberTips(), false);
		}
	}

	public static void setTeachLevel(bool techlevel)
	{
		isTeachLevel = techlevel;
	}

	public static bool IsTeachLevel()
	{
		if (isTeachLevel)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// References are dropped and objects destroyed before Resources.UnloadUnusedAssets runs, so
	/// assets that were held only by these lists can be unloaded.
	/// </summary>
	public static void clearAllInstance()
	{
		clearReference();
		clearBaseData();
		clearAssetAndObject();
		G_MusicManager.clearUnuseAudio();
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Only empties the tracking lists and drops the trailer data. Objects in them are not
	/// destroyed here; clearAssetAndObject destroys the instances and portals.
	/// </summary>
	public static void clearReference()
	{
		npcList.Clear();
		cityApcList.Clear();
		sceneList.Clear();
		actorList.Clear();
		teammateList.Clear();
		employApcList.Clear();
		enemyList.Clear();
		temp_remove_list.Clear();
		deadEnemyList.Clear();
		luckyDrawList.Clear();
		deleteNpcList.Clear();
		createNpcList.Clear();
		CreateManager.getInstance().clearAll();
		trailer_Data = null;
		tempPlayerList.Clear();
	}

	public static void clearBaseData()
	{
		enemyMaxID = 0;
		entrePortalID = 0;
		cameraPlayer = null;
		// Moves the player to the scene root so that destroying the objects below does not also
		// destroy it as a child.
		if (null != mainPlayer)
		{
			mainPlayer.transform.parent = null;
		}
		UnityEngine.Object.Destroy(sceneManager);
		districtBorderMinX = 0f;
		districtBorderMinZ = 0f;
		districtBorderMaxX = 0f;
		districtBorderMaxZ = 0f;
		cameraBorderMinX = 0f;
		cameraBorderMinZ = 0f;
		cameraBorderMaxX = 0f;
		cameraBorderMaxZ = 0f;
		tempDistrictLeftBorder = 0f;
		tempDistrictRightBorder = 0f;
		isUseTempDistrictBorder = false;
		tempPlayerLeftBorder = 0f;
		tempPlayerRightBorder = 0f;
		isUseTempPlayerBorder = false;
		// cameraBorderMaxY and the level and district IDs are not reset here.
		UnityEngine.Object.Destroy(levelInfoPanel);
		bossBasicID = 0;
		interruptUI = -1;
		isShowFastTeamUI = false;
		fastTeamLevelID = 0;
		isSendFututaEnd = false;
		isFututaEnd = false;
	}

	public static void clearLevelMapInstance()
	{
		int count = levelMapInstance.Count;
		// Walks from the end, clears each slot, then destroys its object. Unity runs Destroy at
		// the end of the frame, so objects may still be visible until then.
		for (int num = count - 1; num > -1; num--)
		{
			GameObject gameObject = levelMapInstance[num];
			levelMapInstance[num] = null;
			UnityEngine.Object.Destroy(gameObject);
		}
		levelMapInstance.Clear();
	}

	public static void clearAssetAndObject()
	{
		clearLevelMapInstance();
		int count = instanceList.Count;
		for (int i = count - 1; i > -1; i--)
		{
			GameObject gameObject = instanceList[i];
			instanceList[i] = null;
			UnityEngine.Object.Destroy(gameObject);
		}
		instanceList.Clear();
		count = portalList.Count;
		for (int i = count - 1; i > -1; i--)
		{
			GameObject portal = portalList[i];
			portalList[i] = null;
			UnityEngine.Object.Destroy(portal);
		}
		portalList.Clear();
		// Asset tables are only emptied, not destroyed. They are freed later by UnloadUnusedAssets
		// in clearAllInstance.
		prefabTable.Clear();
		prefabAssetList.Clear();
		textureAssetList.Clear();
		animationAssetList.Clear();
	}

	/// <summary>
	/// Portals and enemies are hidden, not destroyed. Once both lists are cleared, those objects
	/// can no longer be reached through this class, and clearAssetAndObject will not destroy them.
	/// </summary>
	public static void fututaBalanceHandler()
	{
		G_FututaUIManager.instance.cancelCountDown();
		int count = portalList.Count;
		for (int i = 0; i < count; i++)
		{
			G_ConveyManager g_ConveyManager = portalList[i].GetComponent<G_ConveyManager>();
			if (null != g_ConveyManager)
			{
				g_ConveyManager.hideMainBody();
			}
		}
		hideAllEnemy();
		enemyList.Clear();
		portalList.Clear();
	}

	/// <summary>
	/// When min equals max, the temporary border is removed, the edges go back to the district
	/// bounds and the camera goes back to its full range. Otherwise the right edge sent to the
	/// camera is clamped: with cameraBorderMaxX 2000 and max 2500, the camera gets 2000 while
	/// tempDistrictRightBorder keeps 2500.
	/// </summary>
	public static void incidentSetDistrictBorder(float min, float max)
	{
		if (min == max)
		{
			isUseTempDistrictBorder = false;
			tempDistrictLeftBorder = districtBorderMinX;
			tempDistrictRightBorder = districtBorderMaxX;
			G_CameraController.instance.resetBordersInfo(cameraBorderMinX, cameraBorderMaxX);
			return;
		}
		isUseTempDistrictBorder = true;
		tempDistrictLeftBorder = min;
		tempDistrictRightBorder = max;
		float left = min;
		float right = max;
		if (left < cameraBorderMinX)
		{
			left = cameraBorderMinX;
		}
		if (right > cameraBorderMaxX)
		{
			right = cameraBorderMaxX;
		}
		G_CameraController.instance.resetBordersInfo(cameraBorderMinX, right);
	}

	/// <summary>
	/// The right edge is measured from the actor. With the actor at local x 800 and max 300, the
	/// border is 1100, then clamped to cameraBorderMaxX for the camera. Unlike
	/// incidentSetDistrictBorder, equal min and max does not clear the border.
	/// </summary>
	public static void IncidentSetDynamicBorder(float min, float max, RENLETEC_ActorControl belong_actor)
	{
		if (belong_actor == null)
		{
			return;
		}
		if (null == belong_actor.myTransform)
		{
			return;
		}
		isUseTempDistrictBorder = true;
		tempDistrictLeftBorder = min;
		tempDistrictRightBorder = belong_actor.myTransform.localPosition.x + max;
		float left = min;
		float right = tempDistrictRightBorder;
		if (left < cameraBorderMinX)
		{
			left = cameraBorderMinX;
		}
		if (right > cameraBorderMaxX)
		{
			right = cameraBorderMaxX;
		}
		G_CameraController.instance.resetBordersInfo(cameraBorderMinX, right);
	}

	/// <summary>
	/// Affects only the movement limits from getRightBorder. The camera is not updated.
	/// </summary>
	public static void incidentSetPlayerBorder(float min, float max)
	{
		if (min == max)
		{
			isUseTempPlayerBorder = false;
			tempPlayerLeftBorder = districtBorderMinX;
			tempPlayerRightBorder = districtBorderMaxX;
		}
		else
		{
			isUseTempPlayerBorder = true;
			tempPlayerLeftBorder = min;
			tempPlayerRightBorder = max;
		}
	}

	/// <summary>
	/// Always the district minimum. The temporary borders do not affect the left edge.
	/// </summary>
	public static float getLeftBorder()
	{
		return districtBorderMinX;
	}

	/// <summary>
	/// The player border wins over the district incident border, which wins over the district
	/// bound.
	/// </summary>
	public static float getRightBorder()
	{
		if (isUseTempPlayerBorder)
		{
			return tempPlayerRightBorder;
		}
		if (isUseTempDistrictBorder)
		{
			return tempDistrictRightBorder;
		}
		return districtBorderMaxX;
	}

	public static float getUpBorder()
	{
		return districtBorderMaxZ;
	}

	public static float getDownBorder()
	{
		return districtBorderMinZ;
	}

	public static void changeEnemyAndApcAIState(bool isPauseAI)
	{
		RENLETEC_WorldManager.getInstance().setPauseAiOnOff(isPauseAI);
	}

	public static void changeEnemyAIState(bool isPauseAI)
	{
	}

	public static void changeAPCAIState(bool isPauseAI)
	{
	}

	public static void hideAllEnemy()
	{
		int count = enemyList.Count;
		for (int i = 0; i < count; i++)
		{
			if (enemyList[i] != null)
			{
				enemyList[i].gameObject.SetActive(false);
			}
		}
	}

	public static void hideUI()
	{
		Z_FightUI_Manager.ishideAllDownBtns = true;
		Const.InputBtns.IsShowAttackTouchPad = false;
		Const.InputBtns.IsShowMoveJoystick = false;
	}

	public static void showUI()
	{
		Z_FightUI_Manager.ishideAllDownBtns = false;
		Const.InputBtns.IsShowAttackTouchPad = true;
		Const.InputBtns.IsShowMoveJoystick = true;
	}

	/// <summary>
	/// Contains still gives the right answer if entreDistrict has added the same ID more than once.
	/// </summary>
	public static bool checkAlreadyIntoDistrict()
	{
		return districtIDList.Contains(currentDistrictID);
	}

	/// <summary>
	/// Appends without checking for duplicates.
	/// </summary>
	public static void entreDistrict()
	{
		districtIDList.Add(currentDistrictID);
	}

	public static void clearDistrictList()
	{
		districtIDList.Clear();
	}

	/// <summary>
	/// Increments before returning, so IDs are "1", "2" and so on, and are unique only until
	/// clearBaseData resets the counter.
	/// </summary>
	public static string getEnemyID()
	{
		enemyMaxID++;
		return enemyMaxID.ToString();
	}

	public static void destroyPlayerByID(string pID)
	{
	}

	/// <summary>
	/// Returns the first actor whose p_id matches, or null. Unlike getEnemyByPID, it does not skip
	/// null entries.
	/// </summary>
	public static Z_Collider_Manager getActorByPID(string pID)
	{
		Z_Collider_Manager z_Collider_Manager = null;
		int count = actorList.Count;
		if (count > 0)
		{
			for (int i = 0; i < count; i++)
			{
				z_Collider_Manager = actorList[i];
				if (z_Collider_Manager.p_id.Equals(pID))
				{
					return z_Collider_Manager;
				}
				z_Collider_Manager = null;
			}
		}
		return null;
	}

	/// <summary>
	/// Skips null slots and returns the first matching enemy, or null if none match.
	/// </summary>
	public static Z_Collider_Manager getEnemyByPID(string pID)
	{
		Z_Collider_Manager z_Collider_Manager = null;
		int count = enemyList.Count;
		if (count > 0)
		{
			for (int i = 0; i < count; i++)
			{
				z_Collider_Manager = enemyList[i];
				if (null != z_Collider_Manager && z_Collider_Manager.p_id.Equals(pID))
				{
					return z_Collider_Manager;
				}
				z_Collider_Manager = null;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the first portal whose component matches the ID from the given info. Portals without
	/// a G_ConveyManager are skipped.
	/// </summary>
	public static G_ConveyManager GetMyConvey(G_PortalBaseInfo myshowport)
	{
		for (int i = 0; i < portalList.Count; i++)
		{
			GameObject gameObject = portalList[i];
			G_ConveyManager g_ConveyManager = gameObject.GetComponent("G_ConveyManager") as G_ConveyManager;
			if (null != g_ConveyManager && g_ConveyManager.isThisPortal(myshowport.getID()))
			{
				return g_ConveyManager;
			}
		}
		return null;
	}

	/// <summary>
	/// Only active portals take part. The winner has the highest base priority plus
	/// priorityIncrement, and ties keep the earlier portal. For example, totals 3 and 2+2 pick the
	/// second. If nothing scores above -1, the fixed fallback position (23650, 0, 255) is returned.
	/// </summary>
	public static Vector3 getTargetConveyPosition()
	{
		Vector3 position = Vector3.zero;
		position.x = 23650f;
		position.z = 255f;
		int maxPriority = -1;
		for (int i = 0; i < portalList.Count; i++)
		{
			GameObject gameObject = portalList[i];
			if (gameObject.active)
			{
				G_ConveyManager g_ConveyManager = gameObject.GetComponent<G_ConveyManager>();
				if (null != g_ConveyManager)
				{
					int priority = g_ConveyManager.portalBaseInfo.getPriority() + g_ConveyManager.priorityIncrement;
					if (priority > maxPriority)
					{
						position = g_ConveyManager.portalBaseInfo.getPosition();
						maxPriority = priority;
					}
				}
			}
		}
		return position;
	}

	/// <summary>
	/// Same priority pick as getTargetConveyPosition, but it returns the object, includes inactive
	/// portals and skips null slots. It returns null when nothing scores above -1.
	/// </summary>
	public static GameObject getTargetPortalObj()
	{
		GameObject result = null;
		int maxPriority = -1;
		for (int i = 0; i < portalList.Count; i++)
		{
			GameObject gameObject = portalList[i];
			if (null != gameObject)
			{
				G_ConveyManager g_ConveyManager = gameObject.GetComponent<G_ConveyManager>();
				if (null != g_ConveyManager)
				{
					int priority = g_ConveyManager.portalBaseInfo.getPriority() + g_ConveyManager.priorityIncrement;
					if (priority > maxPriority)
					{
						result = gameObject;
						maxPriority = priority;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the ID of the first portal whose type is 110 or 120, or -1 if there is none.
	/// </summary>
	public static int GetUIid()
	{
		for (int i = 0; i < portalList.Count; i++)
		{
			GameObject gameObject = portalList[i];
			G_ConveyManager g_ConveyManager = gameObject.GetComponent("G_ConveyManager") as G_ConveyManager;
			if (null != g_ConveyManager && (g_ConveyManager.portalBaseInfo.getType() == 110 || g_ConveyManager.portalBaseInfo.getType() == 120))
			{
				return g_ConveyManager.portalBaseInfo.getID();
			}
		}
		return -1;
	}

	/// <summary>
	/// Returns an empty string for a null or empty uID, or when no actor matches.
	/// </summary>
	public static string getPlayerNameForID(string uID)
	{
		string result = string.Empty;
		if (!string.IsNullOrEmpty(uID))
		{
			int count = actorList.Count;
			for (int i = 0; i < count; i++)
			{
				Z_Collider_Manager z_Collider_Manager = actorList[i];
				if (uID.Equals(z_Collider_Manager.getPID()))
				{
					result = z_Collider_Manager.my_name;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Checked in order: the PK spawn for those two sub-states outside server mode, then the entry
	/// portal's x and z at ground level, then the district's "x,y,z" start position. The default
	/// from ClientConst is kept when a lookup fails or the district string does not split into
	/// exactly three parts.
	/// </summary>
	public static Vector3 getPlayerPositionAtFight()
	{
		Vector3 result = Z_Tools.createVector3FromString(ClientConst.getInstants().getPlayerDefaultPositionAtFight());
		if (BattleZoneManager.getInstants().isServerMode == 0 && (BattleZoneManager.getInstants().subState == 15 || BattleZoneManager.getInstants().subState == 16))
		{
			result = new Vector3(Const.PK_BIRTH_POSITION_X_LEFT, 0f, Const.PK_BIRTH_POSITION_Y);
		}
		else if (entrePortalID != 0)
		{
			G_PortalBaseInfo portalBaseInfoForID = G_PortalBaseInfoControl.getInstance().getPortalBaseInfoForID(entrePortalID);
			if (portalBaseInfoForID != null)
			{
				result = new Vector3(portalBaseInfoForID.getPosition().x, 0f, portalBaseInfoForID.getPosition().z);
			}
		}
		else
		{
			G_DistrictBaseInfo districtBaseInfoForID = G_DistrictBaseInfoControl.getInstance().getDistrictBaseInfoForID(currentDistrictID);
			if (districtBaseInfoForID != null)
			{
				ArrayList arrayList = Z_Tools.createStringListFromString(districtBaseInfoForID.getPlayerInitialPosition());
				if (arrayList.Count == 3)
				{
					// float.Parse throws on text that is not a number.
					result = new Vector3(float.Parse((string)arrayList[0]), float.Parse((string)arrayList[1]), float.Parse((string)arrayList[2]));
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Starts from the saved position or the entry portal's position plus its display offset. For
	/// example, a portal at (1000, _, 200) with offset (50, -30) gives (1050, 0, 170). The default
	/// is used when forced, when the result is zero, or when it lies outside the district bounds.
	/// </summary>
	public static Vector3 getPlayerPositionAtCity()
	{
		Vector3 vector = Vector3.zero;
		if (isUseLocalPos)
		{
			vector = G_PlayerPrefsHandler.getInstance().getPlayerPos();
		}
		else if (entrePortalID != 0)
		{
			G_PortalBaseInfo portalBaseInfoForID = G_PortalBaseInfoControl.getInstance().getPortalBaseInfoForID(entrePortalID);
			if (portalBaseInfoForID != null)
			{
				Vector2 displayPosition = portalBaseInfoForID.getDisplayPosition();
				vector = new Vector3(displayPosition.x + portalBaseInfoForID.getPosition().x, 0f, displayPosition.y + portalBaseInfoForID.getPosition().z);
			}
		}
		// After clearBaseData has set all bounds to 0, any non-zero position fails this test and
		// falls back to the default.
		if (needChangeDefaultCity || vector.Equals(Vector3.zero) || vector.x < districtBorderMinX || vector.x > districtBorderMaxX || vector.z < districtBorderMinZ || vector.z > districtBorderMaxZ)
		{
			vector = Z_Tools.createVector3FromString(ClientConst.getInstants().getPlayerDefaultPositionAtCity());
		}
		// Only a positive y is flattened to 0. A negative y is kept.
		if (vector.y > 0f)
		{
			vector = new Vector3(vector.x, 0f, vector.z);
		}
		needChangeDefaultCity = false;
		return vector;
	}

	/// <summary>
	/// The district's "x,y,z" start position replaces the arena default only when it splits into
	/// exactly three parts.
	/// </summary>
	public static Vector3 getPlayerPositionAtArena()
	{
		Vector3 result = Z_Tools.createVector3FromString(ClientConst.getInstants().getPlayerDefaultPositionAtArena());
		G_DistrictBaseInfo districtBaseInfoForID = G_DistrictBaseInfoControl.getInstance().getDistrictBaseInfoForID(currentDistrictID);
		if (districtBaseInfoForID != null)
		{
			ArrayList arrayList = Z_Tools.createStringListFromString(districtBaseInfoForID.getPlayerInitialPosition());
			if (arrayList.Count == 3)
			{
				result = new Vector3(float.Parse((string)arrayList[0]), float.Parse((string)arrayList[1]), float.Parse((string)arrayList[2]));
			}
		}
		return result;
	}

	/// <summary>
	/// levelID is not used. For example, 280003 gives 3. A negative districtID gives a negative
	/// result, because C# % keeps the sign.
	/// </summary>
	public static int getLayerForLevelIDAndDistrictID(int levelID, int districtID)
	{
		int result = districtID % 280000;
		return result;
	}

	public static string getLoginZoneServer()
	{
		return Config2Loader.Instance.getvalue("loginZone");
	}

	/// <summary>
	/// Returns 0 when the "port" value is missing or not a number.
	/// </summary>
	public static int getLoginZonePort()
	{
		string s = Config2Loader.Instance.getvalue("port");
		int result = 0;
		int.TryParse(s, out result);
		return result;
	}

	/// <summary>
	/// Takes the host from the zone's "host:port" string. Strings without exactly one colon, or no
	/// zone at all, fall back to the config "loginZone" value.
	/// </summary>
	public static string getBattleZoneServer()
	{
		Zone zone = PlayerDevID.getInstants().zone;
		if (zone != null)
		{
			string[] array = zone.getBattleserver().Split(':');
			if (array.Length == 2)
			{
				return array[0];
			}
		}
		return FileManager.getConfigInfoForKey("loginZone");
	}

	/// <summary>
	/// For example, "host:9933" gives 9933. int.Parse throws when the port text, or the config
	/// fallback, is not a number.
	/// </summary>
	public static int getBattleZonePort()
	{
		Zone zone = PlayerDevID.getInstants().zone;
		if (zone != null)
		{
			string[] array = zone.getBattleserver().Split(':');
			if (array.Length == 2)
			{
				return int.Parse(array[1]);
			}
		}
		return int.Parse(FileManager.getConfigInfoForKey("port"));
	}

	/// <summary>
	/// Same split and fallback as the battle server, using the chat address.
	/// </summary>
	public static string getChatServer()
	{
		Zone zone = PlayerDevID.getInstants().zone;
		if (zone != null)
		{
			string[] array = zone.getChatserver().Split(':');
			if (array.Length == 2)
			{
				return array[0];
			}
		}
		return FileManager.getConfigInfoForKey("loginZone");
	}

	public static int getChatZonePort()
	{
		Zone zone = PlayerDevID.getInstants().zone;
		if (zone != null)
		{
			string[] array = zone.getChatserver().Split(':');
			if (array.Length == 2)
			{
				return int.Parse(array[1]);
			}
		}
		return int.Parse(FileManager.getConfigInfoForKey("port"));
	}

	/// <summary>
	/// Same split and fallback, using the main-server address.
	/// </summary>
	public static string getMainZoneServer()
	{
		Zone zone = PlayerDevID.getInstants().zone;
		if (zone != null)
		{
			string[] array = zone.getMainserver().Split(':');
			if (array.Length == 2)
			{
				return array[0];
			}
		}
		return FileManager.getConfigInfoForKey("loginZone");
	}

	public static int getMainZonePort()
	{
		Zone zone = PlayerDevID.getInstants().zone;
		if (zone != null)
		{
			string[] array = zone.getMainserver().Split(':');
			if (array.Length == 2)
			{
				return int.Parse(array[1]);
			}
		}
		return int.Parse(FileManager.getConfigInfoForKey("port"));
	}

	/// <summary>
	/// Each of the four name getters returns a fixed default name when no zone is selected.
	/// </summary>
	public static string getLoginName()
	{
		Zone zone = PlayerDevID.getInstants().zone;
		if (zone != null)
		{
			return zone.getLoginname();
		}
		return "LoginZone";
	}

	public static string getMainName()
	{
		Zone zone = PlayerDevID.getInstants().zone;
		if (zone != null)
		{
			return zone.getMainname();
		}
		return "MainZone";
	}

	public static string getBattleName()
	{
		Zone zone = PlayerDevID.getInstants().zone;
		if (zone != null)
		{
			return zone.getBattlename();
		}
		return "BattleZone";
	}

	public static string getChatName()
	{
		Zone zone = PlayerDevID.getInstants().zone;
		if (zone != null)
		{
			return zone.getChatname();
		}
		return "Chat";
	}
}
/// <summary>
/// Holds the trailer object and playback flags, and passes incident events on to the newbie manager
/// when one is attached.
/// </summary>
public class GameData_Trailer
{
	public GameObject go_trailer;
	public GameObject Newbie_GO;
	public Talk2 t2;
	public bool IsPlaying { get; set; }

	public bool IsControlingTrailer { get; set; }

	public GameData_Trailer()
	{
		this.IsControlingTrailer = false;
		this.IsPlaying = false;
		this.go_trailer = null;
	}

	/// <summary>
	/// Sends ("endincident", p) to CheckAll. Does nothing when no newbie object has been attached.
	/// </summary>
	internal void onFinishIncident(string p)
	{
		if (Newbie_GO != null)
		{
			Newbie_GO.GetComponent<NewBieManager>().CheckAll(new string[2] { "endincident", p });
		}
	}

	/// <summary>
	/// Sends ("startincident", p) to CheckAll, the counterpart of onFinishIncident.
	/// </summary>
	internal void onStartIncident(string p)
	{
		if (Newbie_GO != null)
		{
			Newbie_GO.GetComponent<NewBieManager>().CheckAll(new string[2] { "startincident", p });
		}
	}
}

/*
 * Runs the fight scene of a level, from the loading screen to handing control to the player, then
 * applies server updates while the fight goes on. Start shows the loading animation, and its
 * callback picks a loading coroutine by BattleZoneManager.isServerMode. Mode 0 is single player, 1
 * is team and 3 is PK. The single-player path loads the scene, portals, main player, enemies, an
 * optional world boss and allies, in that order, reporting progress to G_LevelLoadingManager. It
 * then calls loadFinishStartGame, which opens UI, raises activity events and grants control two
 * seconds later. Most shared state lives in static fields of G_GameDataCentre, such as mainPlayer,
 * actorList and apcObjTabel, which later districts reuse, while Update disables input until
 * control is granted and then runs per-frame upkeep.
 */
using UnityEngine;
using System.Collections;
using Newbie;
using System.Collections.Generic;
using System;
using Sfs2X.Entities.Data;

public class G_FightManager : G_LevelManager
{
	/// <summary>
	/// 挖宝下一关专用
	/// </summary>
	public static float hide_scene_time = 0;

	/// <summary>
	/// Casts the shared base-class instance with "as", so this returns null when the current level
	/// manager is not a G_FightManager.
	/// </summary>
	public static G_FightManager getInstance ()
	{
		return instance as G_FightManager;
	}

	/// <summary>
	/// Registers this object as the shared instance and scene manager during Awake, so Start
	/// methods elsewhere can already reach it; only districts after the first clear stale AI
	/// targets and raise the guide event.
	/// </summary>
	void Awake ()
	{
		instance = this;
		G_GameDataCentre.sceneManager = gameObject;
		G_GameDataCentre.isHaveEnemy = true;
		if (!G_GameDataCentre.isFirstDistrict) {
			RENLETEC_WorldManager.getInstance ().clearAiTarget ();

			//新手引导
			Z_Player_Manager.getInstants ().getPlayer_GuideInfo ().UpdateGuideHideEvent ("12", "chuansong");
		}

	
	}

	/// <summary>
	/// Clears world boss state before the base teardown runs.
	/// </summary>
	void OnDestroy ()
	{
		WorldBossBattleManager.Clear ();
		base.OnDestroy ();
	}

	[HideInInspector]
	public Z_Player_Model_PressController press_controller;
	/// <summary>
	/// Target of FallDownItem, PickUpItem and RollItem; FallDownItem returns early while it is
	/// null, and the other two call through it directly.
	/// </summary>
	public Z_FightUI_ItemManager item_manager;

	private GameObject attckControl;
	public GameObject self_hp_go;

	private static System.Action jj;

	/// <summary>
	/// Stays true from Start until changeGameActorHandler runs; while it is true, Update turns off
	/// actor control every frame, so input cannot leak in during loading.
	/// </summary>
	public bool isLostControl = true;

	/// <summary>
	/// Pauses background music and notifies the incident manager of the district change, then
	/// starts the loading animation; the rest of the load continues in loadingAnimFinish once that
	/// animation completes.
	/// </summary>
	void Start ()
	{
		isLostControl = true;

		G_MusicManager.pauseBgMusic ();
		T_IncidentManager.getInstance ().changeDistrict ();
		G_LevelLoadingManager.getInstance ().showLoadingWaitAnim (loadingAnimFinish);
		if (G_GameDataCentre.IsTeachLevel ()) {
			C_NewbieGuideManager.g_updateshow = true;
		}
		// On world boss levels, the boss manager is checked on entry; actual boss creation waits
		// for loadWorldBossHandler later in loadHandler.
		if (G_GameDataCentre.currentStatusLevelType.Equals(Const.LEVEL_STATUS_TYPE_WORLDBOSS)) {
			WorldBossBattleManager.CheckWhenEnterFightScene();
		}
		// Resets the leave-fight flag for this scene and makes sure the manager object is active
		// before the loading coroutines run on it.
		G_GameDataCentre.executeLeaveFight = false;
		this.gameObject.SetActive (true);
	}

	/// <summary>
	/// 关卡日常活动执行
	/// </summary>
	private void dailyActiveHandler ()
	{
		// On the fututa mode, event 1022 fires only on its first district, so later floors of the
		// same run do not count again.
		if (G_GameDataCentre.isFututa && G_GameDataCentre.isFirstDistrict) {
			Z_Player_Manager.getInstants ().getPlayer_Activiybouns_Manager ().recivedEvent (1022, 0, 1);
		}

		// Both ID ranges are inclusive pairs from Const; for example, with KuangDong_ID = {a, b},
		// any currentLevelID from a to b raises event 1013, and only the first matching branch
		// fires.
		if (G_GameDataCentre.currentLevelID >= Const.KuangDong_ID [0] && G_GameDataCentre.currentLevelID <= Const.KuangDong_ID [1]) {
			Z_Player_Manager.getInstants ().getPlayer_Activiybouns_Manager ().recivedEvent (1013, 0, 1);
		} else if (G_GameDataCentre.currentLevelID >= Const.LongXue_ID [0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID [1]) {
			Z_Player_Manager.getInstants ().getPlayer_Activiybouns_Manager ().recivedEvent (1014, 0, 1);
		} else if (G_GameDataCentre.currentLevelID == 2090303) {
			Z_Player_Manager.getInstants ().getPlayer_Activiybouns_Manager ().recivedEvent (1015, 0, 1);
		}

		//pk怪物副本活动
		if (BattleZoneManager.getInstants ().isServerMode == 3) {
			// In server mode 3 the sub-state picks the event: 0 raises 1024, 1 raises 1026 and 2
			// raises 1025; any other sub-state raises nothing.
			int friendPkActiveType = BattleZoneManager.getInstants ().subState;
			if (friendPkActiveType == 0) {
				Z_Player_Manager.getInstants ().getPlayer_Activiybouns_Manager ().recivedEvent (1024, 0, 1);
			} else if (friendPkActiveType == 1) {
				Z_Player_Manager.getInstants ().getPlayer_Activiybouns_Manager ().recivedEvent (1026, 0, 1);
			} else if (friendPkActiveType == 2) {
				Z_Player_Manager.getInstants ().getPlayer_Activiybouns_Manager ().recivedEvent (1025, 0, 1);
			}

		}
	}

	/// <summary>
	/// 加载动画完成
	/// </summary>
	void loadingAnimFinish ()
	{
		// Modes 0, 1 and 3 all go on to playerDataReadyFinish; any other isServerMode value stops
		// here, and no loading coroutine starts.
		if (BattleZoneManager.getInstants ().isServerMode == 0) {
			playerDataReadyFinish ();
		} else if (BattleZoneManager.getInstants ().isServerMode == 1) {
			playerDataReadyFinish ();
		} else if (BattleZoneManager.getInstants ().isServerMode == 3) {
			playerDataReadyFinish ();
		}
	}

	/// <summary>
	/// Dispatches to the loader for the current server mode; only mode 0 also sets isSinglePlayer
	/// before its coroutine starts.
	/// </summary>
	public void playerDataReadyFinish ()
	{
		if (BattleZoneManager.getInstants ().isServerMode == 0) {
			G_GameDataCentre.isSinglePlayer = true;
			StartCoroutine (loadHandler ());
		} else if (BattleZoneManager.getInstants ().isServerMode == 1) {
			StartCoroutine (loadHandlerOnTeam ());
		} else if (BattleZoneManager.getInstants ().isServerMode == 3) {
			StartCoroutine (loadHandlerOnPK ());
		}
	}

	/// <summary>
	/// 载入后人物彩现代码
	/// </summary>
	public void loadFinishStartGame ()
	{
		// Called at the end of loadHandler once all actors exist; it hides the loading screen
		// first, so everything below happens with the scene visible.
		G_LevelLoadingManager.getInstance ().hideLoading ();

		if (G_GameDataCentre.IsTeachLevel ()) {
			//关闭走马灯
			C_ZouMaDengMonoManager c_DengMonoManager = FindObjectOfType<C_ZouMaDengMonoManager> ();
			if (c_DengMonoManager != null) {
				c_DengMonoManager.gameObject.SetActive (false);
				c_DengMonoManager.transform.localScale = Vector3.zero;
			}
		}

		// When a fututa run continues, stored HP and SP are applied only if they are below the
		// current maximum; for example, with max HP 1000 and stored 600 the player starts at 600,
		// while a stored 1200 leaves current HP untouched.
		if (G_GameDataCentre.isContinueFututa) {
			G_GameDataCentre.isContinueFututa = false;
			Player_BattleValue_Manager value = Z_Player_Manager.getInstants ().getPlayer_fight_battleValue ();
			if (Z_Player_Manager.getInstants ().GetMaxHp () > G_GameDataCentre.fututaContinueHp) {
				value.current_hp = G_GameDataCentre.fututaContinueHp;
			}
			if (Z_Player_Manager.getInstants ().GetMaxSp () > G_GameDataCentre.fututaContinueMp) {
				value.current_sp = G_GameDataCentre.fututaContinueMp;
			}
		}
		// Order matters here: the entry animation plays, then loadEndHandler opens the level UI
		// and music, and only then are daily activity events raised.
		showEnterAnim ();
		loadEndHandler ();
		dailyActiveHandler ();
		// Only the single-player mode sets the battle zone state here; team and PK modes set
		// theirs through sceneChangedOver in their own loaders.
		if (BattleZoneManager.getInstants ().isServerMode == 0) {
			BattleZoneManager.getInstants ().state = 6;
		}
		//统计
		SL_DataStatistics.onLevelBegin (G_GameDataCentre.currentLevelID + string.Empty);
		//新手引导开始本关的触发事件执行
		if (G_GameDataCentre.IsTeachLevel ()) {
			//新手引导进关后开始对话
			NewBieManager c_DengMonoManager = NewBieManager.CreateNewbie ("NewBie_TrailerLevel");
			c_DengMonoManager.isCheck = true;
			// The guide with ID 1 is marked finished only when the newbie dialogue reports
			// completion, not when it is created.
			c_DengMonoManager.onFinish += delegate() {
				Z_Player_Manager.getInstants ().getPlayer_GuideInfo ().FinishGuideById (1);
			};
		}

		//载入后合并模型
		Z_Tools.combineMesh ();

		//离线关卡,打完第一关才算
		if (BattleZoneManager.getInstants ().isServerMode == 0) {
			// In offline mode, sub-state 17 raises event 1026, the same event server mode 3 raises
			// for sub-state 1 in dailyActiveHandler.
			if (BattleZoneManager.getInstants ().subState == 17) {
				Z_Player_Manager.getInstants ().getPlayer_Activiybouns_Manager ().recivedEvent (1026, 0, 1);
			}
		}

		// Both are invoked by method name after a two-second delay, so renaming
		// changeGameActorHandler or UnloadUnusedAssets silently stops them from running.
		Invoke ("changeGameActorHandler", 2f);
		Invoke ("UnloadUnusedAssets", 2f);
	}

	//玩家完全载入入场动画
	public void changeGameActorHandler ()
	{
		// Marks entry complete, which lets Update start running UpdateBase, and clears
		// isLostControl so Update stops forcing control off.
		G_GameDataCentre.isCompleteEnterScene = true;
		// startTime is recorded only while districtIDList holds exactly one entry, so the level
		// timer starts in the first district and is not reset on later ones.
		if (G_GameDataCentre.districtIDList.Count == 1) {
			G_GameDataCentre.startTime = Time.time;
		}
		isLostControl = false;
		// Player control is granted only when no trailer is playing or controlling; otherwise it
		// stays off even though isLostControl is now false.
		if (!G_GameDataCentre.Trailer_Data.IsPlaying && !G_GameDataCentre.Trailer_Data.IsControlingTrailer) {
			Const.setGameActorControl (true);
		} else {
			Const.setGameActorControl (false);
		}
		RENLETEC_WorldManager.getInstance ().setGamePause (false);
		G_guideManager.createGuideForEnemyAndPortal ();
	}

	//区域载入执行完成
	public void loadEndHandler ()
	{
		// Sound effects are allowed from here on; the UI opened next depends first on PK mode,
		// then on level ID, then on sub-state and fututa mode.
		G_MusicManager.isCanPlayEffect = true;
		if (BattleZoneManager.getInstants ().isServerMode == 3) {
			openUI (7, 0, false);
		} else if ((G_GameDataCentre.currentLevelID >= Const.KuangDong_ID [0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID [1]) || G_GameDataCentre.currentLevelID == 2090303) {
			openUI (99, 0, true);
		} else {
			// Sub-states 15 and 16 skip the district-name UI entirely; otherwise UI 8 opens on the
			// first district, and again for fututa floors that have output data.
			if (!(BattleZoneManager.getInstants ().subState == 15
			      || BattleZoneManager.getInstants ().subState == 16)) {
				if (G_GameDataCentre.isFirstDistrict) {
					openUI (8, 0, false);
				}
				if (G_GameDataCentre.isFututa) {
					Fututa_OutPut_Data tempFoD = Fututa_OutPut_Data_Control.getInstance ().getdataByCurrentDistricID (G_GameDataCentre.currentDistrictID);
					int type = 0;
					int count = 0;
					if (tempFoD != null) {
						type = tempFoD.getId ();
						// The floor within a group of five comes from the district ID modulo 5,
						// with 0 mapped to 5, giving 1 to 5; for example, district 12 gives 2 and
						// district 15 gives 5.
						count = G_GameDataCentre.currentDistrictID % 5;
						if (count == 0) {
							count = 5;
						}
					}
					// type stays 0 when no fututa output data matches the district, so no level
					// name is set and UI 8 is not opened for it.
					if (type > 0) {
						// The "d2" format pads the type to two digits, so type 3 looks up key
						// "diyu03"; the XX placeholder in the second string is replaced by the
						// floor count.
						G_GameDataCentre.levelName = Z_Tools.ui_chars_get ("diyu" + type.ToString ("d2")) + " " + Z_Tools.ui_chars_get ("diyuxxguan").Replace ("XX", count.ToString ());
						openUI (8, 0, false);
					}
				}
			}
		}

		G_MusicManager.playBgMusic (Z_Tools.getMusicName(G_GameDataCentre.currentDistrictID + ""));
		// The login statistic is sent only once, because the flag is cleared before sending.
		if (G_GameDataCentre.needInitStartGameInfo) {
			G_GameDataCentre.needInitStartGameInfo = false;
			Dictionary<string, string> otherGameData = new Dictionary<string, string> ();
			otherGameData.Add (Z_Tools.getTalkingdataChars ("qidongjindu"), Z_Tools.getTalkingdataChars ("jinruyouxijiemian"));
			SL_DataStatistics.SendGameDataWhenLoginIN (Z_Tools.getTalkingdataChars ("qidongyouxi"), otherGameData);
		}

		// On the fututa mode, the floor banner shows currentDistrictCount in place of XX.
		if (G_GameDataCentre.isFututa) {
			G_FututaUIManager.instance.showFututaTire (Z_Tools.ui_chars_get ("fututadiXXceng").Replace ("XX", G_GameDataCentre.currentDistrictCount.ToString ()));
		}
	}

	//世界BOSS载入
	public IEnumerator loadWorldBossHandler ()
	{
		// Waits for the server's boss info by polling once a second; the post-increment allows at
		// most five waits, about five seconds, before giving up.
		int trycount = 0;
		while (!WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.hasReveiveBossInfo && trycount++ < 5) {
			yield return new WaitForSeconds (1);
		}

		// The boss is created only when the info arrived and allows creation; if the wait timed
		// out, nothing is created and loading goes on.
		if (WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.hasReveiveBossInfo
		    && WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.canCreateBoss) {
			WorldBossBattleManager.GetOrCreateInstance.CreateBossAndInitWorldBoss ();
		}
		Debug.Log ("没错，这次，在这里，我是要创建boss");
		Debug.Log ("没错，boss的信息是\nboss hp:"
		+ WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.bosshp + "\nbossid"
		+ WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.bossid + "\n boss spawn point"
		+ WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.bossSpawnPos
		+ "\n buffid" + WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.buffid + "\n buff lv"
		+ WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.bufflv);
		yield return null;
	}
	//敌人载入
	public IEnumerator loadEnemyHandler (string uid, float progress)
	{
		// Spreads the given progress share across all enemies of the district and reports it step
		// by step under uid.
		float progressPerEnemy = 0;
		IEnumerator temp_ie = null;
		// Spawn data is keyed by level, district and difficulty; when none exists, the whole
		// progress share is reported at once.
		G_LevelMonsterInfo levelMonsterInfo = G_LevelMonsterInfoControl.getInstance ().getLevelMonsterInfoForID (G_GameDataCentre.currentLevelID, G_GameDataCentre.currentDistrictID, G_GameDataCentre.currentDifficulty);
		if (null == levelMonsterInfo) {
			G_LevelLoadingManager.getInstance ().addProgressForUID (uid, progress);
		} else {
			ArrayList eliteMonsterIDList = levelMonsterInfo.getEliteMonsterID ();
			ArrayList elitePositionList = levelMonsterInfo.getLocalPosition ();
			ArrayList commonMonsterIDList = levelMonsterInfo.getCommonMonsterID ();
			ArrayList commonNumList = levelMonsterInfo.getNumber ();
			ArrayList commonBundList = levelMonsterInfo.getBundOfPosition ();

			int count_elite = 0;
			int count_common = 0;
			int count_total = 0;

			if (null != eliteMonsterIDList) {
				count_elite = eliteMonsterIDList.Count;
			}
			if (null != commonMonsterIDList) {
				count_common = commonMonsterIDList.Count;
			}
			count_total = count_elite + count_common;
			if (count_total == 0) {
				G_LevelLoadingManager.getInstance ().addProgressForUID (uid, progress);
			} else {
				// Each enemy entry gets an equal share; for example, progress 20 with three common
				// entries and one elite entry gives 5 per entry.
				progressPerEnemy = progress / count_total;
				for (int i = 0; i < count_common; i++) {
					// Elements are parsed by converting them to text first, so each ArrayList item
					// must print as a plain integer, or int.Parse throws.
					int id = int.Parse (commonMonsterIDList [i] + string.Empty);

					Monster_Info_Data data = Monster_Info_Data_control.getInstants ().GetDataByID (id);
					if (data != null) {
						// The prefab enumerator is drained synchronously within this frame, and
						// its final Current is taken as the prefab.
						temp_ie = G_CreateEnemyTools.getInstance ().getEnemyPrefab (data);
						while (temp_ie.MoveNext ()) {
						}
						GameObject prefab = temp_ie.Current as GameObject;
						if (null != prefab) {
							// commonNumList and commonBundList are read at the same index as
							// commonMonsterIDList, so the three lists are parallel.
							int num = int.Parse (commonNumList [i] + string.Empty);
							if (i >= commonBundList.Count) {
								// This ends the whole coroutine, so the remaining common entries,
								// all elite entries and their progress shares are skipped.
								yield break;
							}
							ArrayList bund = commonBundList [i] as ArrayList;
							for (int j = 0; j < num; j++) {
								// Each of the num copies gets its own random position inside the
								// rectangle described by bund.
								G_CreateEnemyTools.getInstance ().createEnemyHandler (prefab, data, Z_Tools.randomPositionFromRect (bund));
							}
						} else {
							Z_Tools.DebugLogError ("(-_-)!!! add by lmk get enemy prefab is null enemyID:" + id);
						}
					}
					// Progress is added even when the monster data or the prefab is missing, so
					// every entry reports its share once.
					G_LevelLoadingManager.getInstance ().addProgressForUID (uid, progressPerEnemy);
				}
				for (int i = 0; i < count_elite; i++) {
					int id = int.Parse (eliteMonsterIDList [i] + string.Empty);
					// An elite ID of 0 spawns nothing but still reports its progress share below.
					if (id != 0) {
						Monster_Info_Data data = Monster_Info_Data_control.getInstants ().GetDataByID (id);
						if (data != null) {
							temp_ie = G_CreateEnemyTools.getInstance ().getEnemyPrefab (data);
							while (temp_ie.MoveNext ()) {
							}
							GameObject prefab = temp_ie.Current as GameObject;
							if (null != prefab) {
								// Elites use the fixed position stored at the same index in
								// elitePositionList, instead of a random one.
								G_CreateEnemyTools.getInstance ().createEnemyHandler (prefab, data, elitePositionList [i] as ArrayList);
							} else {
								Z_Tools.DebugLogError ("(-_-)!!! add by lmk get enemy prefab is null enemyID:" + id);
							}
						}
					}
					G_LevelLoadingManager.getInstance ().addProgressForUID (uid, progressPerEnemy);
				}
			}

		}
		yield break;
	}

	//npc载入
	public override IEnumerator loadNpcHandler (string uid, float progress)
	{
		// No NPCs are created in fights; the whole share is reported at once so the progress total
		// still adds up.
		G_LevelLoadingManager.getInstance ().addProgressForUID (uid, progress);
		yield break;
	}

	//盟友数据载入
	public IEnumerator loadApcHandler ()
	{
		// Places allies around the main player, then creates PK opponents; it depends on
		// loadPlayer having set mainPlayer first.
		int apcCount = TeamManager.getInstants ().apcpmList.Count;
		// These offsets are indexed by the ally's list position, so allies must number four or
		// fewer.
		List<Vector3> positionAddList = new List<Vector3> ();
		positionAddList.Add (new Vector3 (50, 0, 0));
		positionAddList.Add (new Vector3 (-50, 0, 0));
		positionAddList.Add (new Vector3 (50, 0, 50));
		positionAddList.Add (new Vector3 (-50, 0, 50));
		for (int i = 0; i < apcCount; i++) {
			Z_Player_Manager tempPlayer = TeamManager.getInstants ().apcpmList [i];
			// Dead allies are skipped, and their offset slot stays unused.
			if (tempPlayer.isAPCDead) {
				continue;
			}
			GameObject tempObj = null;
			// Allies are rebuilt on the first district or when not cached; otherwise the cached
			// object from an earlier district is reused and only repositioned.
			if (G_GameDataCentre.isFirstDistrict || !G_GameDataCentre.apcObjTabel.ContainsKey (tempPlayer.getU_id ())) {
				G_GameDataCentre.apcObjTabel.Remove (tempPlayer.getU_id ());
				GameObject pre_go = null;
				// A profession outside these four cases leaves pre_go null.
				switch (tempPlayer.getPlayeInfo().getProfession ()) {
				case Const.PLAYER_KIND_XSS:
					pre_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Xingshushi");
					break;
				case Const.PLAYER_KIND_CK:
					pre_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Chikuang");
					break;
				case Const.PLAYER_KIND_WD:
					pre_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Wudao");
					break;
				case Const.PLAYER_KIND_MX:
					pre_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Moxia");
					break;
				}

				tempObj = RENLETEC_WorldManager.getInstance ().createGameobject (string.Empty, pre_go);
				tempObj.transform.parent = transform;
				RENLETEC_ActorControl player_control = RENLETEC_WorldManager.getInstance ().createActor (tempObj, 
				                                                                               3, 
				                                                                               Const.PLAYER_KIND, 
				                                                                               "stand1", 
				                                                                               0, 
				                                                                               tempPlayer.getU_id (), 
				                                                                               2, 
				                                                                               null);
				// Binds the ally's own player data to the newly created actor.
				player_control.InitPlayerControl (tempPlayer, -1);

				G_GameDataCentre.apcObjTabel.Add (tempPlayer.getU_id (), tempObj);

				// After each ally is created, the main player's MainBone combiner is added if
				// missing and run again.
				Transform tr_mainbone = G_GameDataCentre.mainPlayer.transform.Find ("MainBone");
				if (tr_mainbone != null) {
					Tool_CombinForMainBone tc = tr_mainbone.GetComponent<Tool_CombinForMainBone>();
					if (tc == null) {
						tc = tr_mainbone.gameObject.AddComponent<Tool_CombinForMainBone>();
					}
					tc.Combine();
				}

				// Yields the new object, so at most one new ally is created per frame.
				yield return tempObj;
			} else {
				tempObj = G_GameDataCentre.apcObjTabel [tempPlayer.getU_id ()] as GameObject;
			}
			tempObj.transform.parent = transform;
			// Each ally sits at its offset from the main player; for example, a player at (100, 0,
			// 200) with i = 1 puts that ally at (50, 0, 200).
			tempObj.transform.localPosition = G_GameDataCentre.mainPlayer.transform.localPosition + positionAddList [i];
			tempObj.transform.name = "apc" + tempPlayer.getPlayeInfo().getName ();
			tempObj.transform.localScale = new Vector3 (1, 1, 1);
			Z_Collider_Manager player_collider_manager = tempObj.GetComponent<Z_Collider_Manager>();
			if (null == player_collider_manager) {
				player_collider_manager = tempObj.AddComponent<Z_Collider_Manager>();
			}
			// Allies are registered as actors, teammates and hired allies, and in all three lists.
			G_GameDataCentre.actorList.Add (player_collider_manager);
			G_GameDataCentre.teammateList.Add (player_collider_manager);
			G_GameDataCentre.employApcList.Add (player_collider_manager);
		}

		//暂时pk模拟盟友数据

		int opcount = TeamManager.getInstants().opplist.Count;
		// Opponents in opplist are always created fresh, with no cache lookup.
		for (int i = 0; i < opcount; i++) {
			Z_Player_Manager tempPlayer = TeamManager.getInstants ().opplist [i];
			// In sub-state 15, every opponent after the first is renamed; the name depends on
			// whether there are 2 or 3 opponents, and any other count gives an empty name.
			if (i > 0 && BattleZoneManager.getInstants ().subState == 15) {  //假如是乱斗,改名字
				string other_pl_name = string.Empty;
				if (opcount == 2) {
					other_pl_name = Z_Tools.ui_chars_get ("luandouotherplayername01");
				} else if (opcount == 3) {
					other_pl_name = Z_Tools.ui_chars_get ("luandouotherplayername02");
				}
				tempPlayer.getPlayeInfo ().setName (other_pl_name);
			}
			
			GameObject tempObj = null;
			GameObject pre_go = null;
			switch (tempPlayer.getPlayeInfo().getProfession ()) {
			case Const.PLAYER_KIND_XSS:
				pre_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Xingshushi");
				break;
			case Const.PLAYER_KIND_CK:
				pre_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Chikuang");
				break;
			case Const.PLAYER_KIND_WD:
				pre_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Wudao");
				break;
			case Const.PLAYER_KIND_MX:
				pre_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Moxia");
				break;
			}
			
			tempObj = RENLETEC_WorldManager.getInstance ().createGameobject (string.Empty, pre_go);
			tempObj.transform.parent = transform;
			RENLETEC_ActorControl player_control = RENLETEC_WorldManager.getInstance ().createActor (tempObj, 
			                                                                               5, 
			                                                                               tempPlayer.getPlayeInfo().getProfession (), 
			                                                                               "stand1", 
			                                                                               401, 
			                                                                               tempPlayer.getU_id (), 
			                                                                               2, 
			                                                                               null);
			player_control.InitPlayerControl (tempPlayer, -1);
			// Direction 1 is applied right away through updataDirection, so opponents start facing
			// the other way from allies.
			player_control.direction = 1;
			player_control.updataDirection ();

			Transform tr_mainbone = G_GameDataCentre.mainPlayer.transform.Find ("MainBone");
			if (tr_mainbone != null) {
				Tool_CombinForMainBone tc = tr_mainbone.GetComponent<Tool_CombinForMainBone>();
				if (tc == null) {
					tc = tr_mainbone.gameObject.AddComponent<Tool_CombinForMainBone>();
				}
				tc.Combine();
			}

			// Placement below runs only when the coroutine resumes after this yield.
			yield return tempObj;

			tempObj.transform.parent = transform;
			// Opponents are staggered from the PK spawn point by 30 on x and 150 on z per index;
			// for example, i = 2 sits at X_RIGHT + 60 and Y + 300.
			tempObj.transform.localPosition = new Vector3 (Const.PK_BIRTH_POSITION_X_RIGHT + i * 30, 0, Const.PK_BIRTH_POSITION_Y + i * 150);
			tempObj.transform.localScale = new Vector3 (1, 1, 1);
			tempObj.transform.name = "opp_" + tempPlayer.getPlayeInfo().getName ();
			Z_Collider_Manager player_collider_manager = tempObj.GetComponent<Z_Collider_Manager>();
			if (null == player_collider_manager) {
				player_collider_manager = tempObj.AddComponent<Z_Collider_Manager>();
			}
			// Opponents go only into actorList, not into the teammate or ally lists.
			G_GameDataCentre.actorList.Add (player_collider_manager);
		}
	}

	//在造娱城中,创建假玩家之用
	public RENLETEC_ActorControl CreateZaoyuDuishou (Z_Player_Manager playerManager)
	{
		GameObject tempObj = null;
		GameObject pre_go = null;

		int profession = playerManager.getPlayeInfo().getProfession ();

		switch (profession) {
		case Const.PLAYER_KIND_XSS:
			pre_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Xingshushi");
			break;
		case Const.PLAYER_KIND_CK:
			pre_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Chikuang");
			break;
		case Const.PLAYER_KIND_WD:
			pre_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Wudao");
			break;
		case Const.PLAYER_KIND_MX:
			pre_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Moxia");
			break;
		}
		
		tempObj = RENLETEC_WorldManager.getInstance ().createGameobject (string.Empty, pre_go);
		RENLETEC_ActorControl player_control = null;

		{   //非主角添加方式
			player_control = RENLETEC_WorldManager.getInstance ().createActor (tempObj, 
			                                                              5, 
			                                                              profession, 
			                                                              "pickUp", 
			                                                              401, 
			                                                              RENLETEC_WorldManager.getInstance ().createPid (), 
			                                                              2, 
			                                                              null);
		}

		// Links the manager back to its new actor before InitPlayerControl reads the manager.
		playerManager.actor_control = player_control;

		player_control.ActorKind = profession;
		player_control.isZaoYuCreate = true;
		player_control.InitPlayerControl (playerManager, profession);
		player_control.direction = 0;
		player_control.updataDirection ();

		// AI is paused so the figure stays in the "pickUp" state set on the next line.
		player_control.Aicontrol.setPauseAI (true);
		player_control.changeState ("pickUp");

		tempObj.transform.parent = transform;
		tempObj.transform.name = "opp_" + playerManager.getPlayeInfo().getName ();
		tempObj.transform.localScale = new Vector3 (1, 1, 1);
		tempObj.transform.localPosition = new Vector3 (G_GameDataCentre.cameraPlayer.transform.localPosition.x - 270, 
		                                               G_GameDataCentre.cameraPlayer.transform.localPosition.y, 
		                                               G_GameDataCentre.cameraPlayer.transform.localPosition.z);
		Z_Collider_Manager player_collider_manager = tempObj.GetComponent<Z_Collider_Manager>();
		if (null == player_collider_manager) {
			player_collider_manager = tempObj.AddComponent<Z_Collider_Manager>();
		}
		// Only actorList holds this figure; it is not added to the enemy or teammate lists.
		G_GameDataCentre.actorList.Add (player_collider_manager);

		return player_control;
	}

	//随机创建一个对手
	public RENLETEC_ActorControl createOpp (int profesion, bool opp)
	{
		// Uses the local player's own manager as the data source, and overwrites its actor_control
		// with the new actor further down.
		Z_Player_Manager tempPlayer = Z_Player_Manager.getInstants ();
		GameObject tempObj = null;
		GameObject pre_go = null;
		// Professions here are literal numbers: 1 loads Chikuang, 2 Xingshushi, 3 Wudao and 4
		// Moxia; any other value leaves the prefab null.
		switch (profesion) {
		case 2:
			pre_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Xingshushi");
			break;
		case 1:
			pre_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Chikuang");
			break;
		case 3:
			pre_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Wudao");
			break;
		case 4:
			pre_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Moxia");
			break;
		}
		
		tempObj = RENLETEC_WorldManager.getInstance ().createGameobject (string.Empty, pre_go);
		tempObj.transform.parent = transform;
		tempObj.transform.name = "opp_" + tempPlayer.getPlayeInfo().getName ();
		RENLETEC_ActorControl player_control = null;
		// opp only picks the second createActor argument, 3 or 5; every other setting is the same.
		if (opp) {
			player_control = RENLETEC_WorldManager.getInstance ().createActor (tempObj, 
			                                                              3, 
			                                                              profesion, 
			                                                              "stand1", 
			                                                              401, 
			                                                              RENLETEC_WorldManager.getInstance ().createPid (), 
			                                                              2, 
			                                                              null);
		} else {
			player_control = RENLETEC_WorldManager.getInstance ().createActor (tempObj, 
			                                                              5, 
			                                                              profesion, 
			                                                              "stand1", 
			                                                              401, 
			                                                              RENLETEC_WorldManager.getInstance ().createPid (), 
			                                                              2, 
			                                                              null);
		}

		player_control.ActorKind = profesion;
		player_control.InitPlayerControl (tempPlayer, profesion);
		tempPlayer.actor_control = player_control; //给主角复制一个假玩家
		// The pid created for the actor is replaced by this fixed string, so every actor from
		// createOpp shares one pid.
		player_control.p_id = "xxxxxfsdsaffsad";
		player_control.direction = 1;
		player_control.updataDirection ();
		// The same spot as opponent index 1 in loadApcHandler: X_RIGHT + 30 on x and Y + 150 on z.
		tempObj.transform.localPosition = new Vector3 (Const.PK_BIRTH_POSITION_X_RIGHT + 30, 0, Const.PK_BIRTH_POSITION_Y + 150);
		tempObj.transform.localScale = new Vector3 (1, 1, 1);
		Z_Collider_Manager player_collider_manager = tempObj.GetComponent<Z_Collider_Manager>();
		if (null == player_collider_manager) {
			player_collider_manager = tempObj.AddComponent<Z_Collider_Manager>();
		}
		G_GameDataCentre.actorList.Add (player_collider_manager);
		return player_control;
	}

	//主角载入
	public IEnumerator loadPlayer ()
	{
		// The main player object persists across districts; it is rebuilt only on the first
		// district or when mainPlayer is null.
		if (G_GameDataCentre.isFirstDistrict || null == G_GameDataCentre.mainPlayer) {
			G_GameDataCentre.mainPlayer = null;
			GameObject p_go = null;
			switch (Const.PLAYER_KIND) {
			case Const.PLAYER_KIND_XSS:
				p_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Xingshushi");
				break;
			case Const.PLAYER_KIND_CK:
				p_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Chikuang");
				break;
			case Const.PLAYER_KIND_WD:
				p_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Wudao");
				break;
			case Const.PLAYER_KIND_MX:
				p_go = Z_Tools.LoadResourcesPrefab ("Actor/Players/Moxia");
				break;
			}
			G_GameDataCentre.mainPlayer = RENLETEC_WorldManager.getInstance ().createGameobject (string.Empty, p_go);
			G_GameDataCentre.mainPlayer.transform.parent = transform;
			G_GameDataCentre.mainPlayer.transform.localScale = Vector3.one;
			G_GameDataCentre.mainPlayer.transform.localEulerAngles = Vector3.zero;
			RENLETEC_ActorControl player_control = RENLETEC_WorldManager.getInstance ().createActor (G_GameDataCentre.mainPlayer, 
			                                                                               0, 
			                                                                               Const.PLAYER_KIND, 
			                                                                               "stand1", 
			                                                                               0, 
			                                                                               Z_Player_Manager.getInstants ().getU_id (), 
			                                                                               1, 
			                                                                               null);
			player_control.InitPlayerControl (Z_Player_Manager.getInstants ());
			// Teaching levels give the player very high HP and MP so the tutorial cannot be lost.
			if (G_GameDataCentre.IsTeachLevel ()) {
				player_control.setMyMaxHp (10000000);
				player_control.setMyHp (10000000);
				player_control.setMyMp (1000000);
				player_control.setMyMaxMp (1000000);
			}
			G_GameDataCentre.mainPlayer.transform.name = "player";
			// In parkour levels the player starts mounted and gets the charge attack box.
			if (Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType) { //如果是跑酷
				player_control.changeState ("PaoKuShangMa");  //设置站姿
				player_control.colliderBox.setPaoKuAttackBoxInfo ();	//设置冲撞碰撞体
			}

			GameObject go_player = G_GameDataCentre.mainPlayer;
			// The yield happens only when the player was just built; in both cases the placement
			// below runs afterwards.
			yield return go_player;
		}
		// Every district re-parents and resets the player, places it at the fight position, makes
		// it the camera target and centres the camera there.
		G_GameDataCentre.cameraPlayer = G_GameDataCentre.mainPlayer;
		G_GameDataCentre.mainPlayer.transform.parent = transform;
		G_GameDataCentre.mainPlayer.transform.localScale = Vector3.one;
		G_GameDataCentre.mainPlayer.transform.localEulerAngles = Vector3.zero;
		G_GameDataCentre.mainPlayer.transform.localPosition = G_GameDataCentre.getPlayerPositionAtFight ();
		G_CameraController.instance.initCamera (G_GameDataCentre.mainPlayer.transform.localPosition, G_GameDataCentre.currentLevelID);

		// The prefab must already carry a Z_Collider_Manager, because none is added here before
		// ShowBodyCollider is called.
		Z_Collider_Manager player_collider_manager = G_GameDataCentre.mainPlayer.GetComponent<Z_Collider_Manager>();
		player_collider_manager.ShowBodyCollider ();
	}

	//同步角色的数据
	public void updateEnemyInfo (ISFSArray sfsa)
	{
		// One NetworkTransform is reused for every entry; formSFSArray reads its fields and
		// returns the next index into the array.
		NetworkTransform networkTransform = new NetworkTransform ();
		string pid;
		Z_Collider_Manager m_enemy;
		int ret = 0;
		// Layout: an entry count, then per entry a pid string followed by the transform fields;
		// ret walks this flat array.
		int length = sfsa.GetInt (ret++);
		for (int i = 0; i < length; i++) {
			pid = sfsa.GetUtfString (ret++);
			ret = networkTransform.formSFSArray (sfsa, ret);
			m_enemy = G_GameDataCentre.getEnemyByPID (pid);
			// Unknown pids are skipped, but their fields were already read, so ret stays aligned
			// for the next entry.
			if (null != m_enemy) {
				m_enemy.myTransformServerFixed = networkTransform.Position - m_enemy.transform.localPosition;
				// The gap is measured as |x| + |z|: above 150 the enemy snaps to the server
				// position, above 10 the frame counter resets and the offset is kept, and 10 or
				// less is dropped; for example, (100, 0, 60) gives 160 and snaps, (6, 0, 8) gives
				// 14, and (3, 0, 4) gives 7 and is ignored.
				if (Mathf.Abs (m_enemy.myTransformServerFixed.x) + Mathf.Abs (m_enemy.myTransformServerFixed.z) > 150f) {
					m_enemy.myTransform.localPosition = networkTransform.Position;
					m_enemy.myTransformServerFixed = Vector3.zero;
				} else if (Mathf.Abs (m_enemy.myTransformServerFixed.x) + Mathf.Abs (m_enemy.myTransformServerFixed.z) > 10f) {
					m_enemy.myTransformServerFixedFrame = 0;
				} else {
					m_enemy.myTransformServerFixed = Vector3.zero;
				}
			}
		}
	}

	//从单个敌人服务器数据更新矫正
	public void changeMissColliderEnemyInfoFromServer (ISFSObject dt)
	{
		string enemyPid, errorType;
		int currentX, currentY, currentZ;
		int enemy_State, forceID;
		long enemy_Status;
		float forceTimeLeft;
		enemyPid = dt.GetUtfString ("enemypid");
		currentX = dt.GetInt ("currentX");
		currentY = dt.GetInt ("currentY");
		currentZ = dt.GetInt ("currentZ");
		enemy_Status = dt.GetLong ("enemy_Status");
		errorType = dt.GetUtfString ("errorType");
		enemy_State = dt.GetInt ("enemy_State");
		forceID = dt.GetInt ("forceID");
		forceTimeLeft = dt.GetFloat ("forceTimeLeft");
		
		// The server sends whole-number coordinates, turned here into a local position.
		Vector3 targetPos = new Vector3 (currentX, currentY, currentZ);
		Z_Collider_Manager m_enemy = G_GameDataCentre.getEnemyByPID (enemyPid);
		if (null != m_enemy) {
			
			// Uses the same snap, smooth or ignore thresholds as updateEnemyInfo.
			m_enemy.myTransformServerFixed = targetPos - m_enemy.transform.localPosition;
			if (Mathf.Abs (m_enemy.myTransformServerFixed.x) + Mathf.Abs (m_enemy.myTransformServerFixed.z) > 150f) {
				m_enemy.myTransform.localPosition = targetPos;
				m_enemy.myTransformServerFixed = Vector3.zero;
			} else if (Mathf.Abs (m_enemy.myTransformServerFixed.x) + Mathf.Abs (m_enemy.myTransformServerFixed.z) > 10f) {
				m_enemy.myTransformServerFixedFrame = 0;
			} else {
				m_enemy.myTransformServerFixed = Vector3.zero;
			}
			// A direct cast, so it throws if the enemy's obj is not a Z_Enemy_MonoManager.
			Z_Enemy_MonoManager enemy_MonoManager = (Z_Enemy_MonoManager)m_enemy.obj;
			// Tests a single status bit (value 268435456): when the server reports it clear, the
			// local state is cleared too; when it is set, nothing changes here.
			if ((enemy_Status & 268435456L) == 0) {
				enemy_MonoManager.enemy_manager.getBattleValue().ClearSpecialState (268435456L);
			}
			// Forced movement and animation state are copied from the server after the position
			// correction.
			m_enemy.my_force_manager.changeForceMove (forceID, forceTimeLeft);
			enemy_MonoManager.SetAnimState (enemy_State);
		}
	}

	//生成怪物
	public void createEnemyInfo (ISFSArray sfsa, bool isIncident)
	{
		NetworkTransform networkTransform = new NetworkTransform ();
		string pid, pid1;
		int enemyID;
		int ret = 0;
		// Layout per entry: pid, enemy ID, transform fields, then a second pid; each entry is read
		// in full even when its actor already exists.
		int length = sfsa.GetInt (ret++);
		for (int i = 0; i < length; i++) {
			pid = sfsa.GetUtfString (ret++);
			enemyID = sfsa.GetInt (ret++);
			
			ret = networkTransform.formSFSArray (sfsa, ret);
			pid1 = sfsa.GetUtfString (ret++);
			RENLETEC_ActorControl actor_control = RENLETEC_WorldManager.getInstance ().getActorByPid (pid);
			if (null == actor_control) {
				// Only pids with no existing actor are spawned, so a repeated message does not
				// duplicate enemies; controlMode 5 is passed on.
				updateEnemyHandler (pid, enemyID, networkTransform.Position, pid1, 5);
			}
		}
		// The wave counter rises once per call, even when the array holds no entries or every pid
		// already exists.
		G_GameDataCentre.createEnemyWaveAtDistrict ++;
	}

	//怪物数据更新
	public void updateEnemyHandler (string pID, int enemyID, Vector3 position, string tarPid, int controlMode)
	{
		// Spawns one enemy; unknown IDs are logged, and nothing is created for them.
		Monster_Info_Data data = Monster_Info_Data_control.getInstants ().GetDataByID (enemyID);
		if (data == null) {
			Z_Tools.DebugLogError ("id " + enemyID + " don't exist");
			return;
		}
		string prefabName = data.getResource_name ();
		GameObject prefab = null;
		
		//取资源
		if (G_GameDataCentre.prefabTable.ContainsKey (prefabName)) {
			prefab = G_GameDataCentre.prefabTable [prefabName] as GameObject;
		} else {
			string resName = data.getResource_name ();
			string animtionResname = data.getRelated_animation ();
			if (!G_GameDataCentre.prefabTable.ContainsKey (resName)) {
				prefab = G_CreateEnemyTools.getInstance ().getEnemyPrefabSyn (animtionResname, resName);
			}
		}
		
		if (null != prefab) {
			G_CreateEnemyTools.getInstance ().createEnemyHandler (pID, prefab, data, position, controlMode);
		} else {
			Z_Tools.DebugLogError ("(-_-)!!! add by lmk get enemy prefab is null enemyID:" + enemyID);
		}
	}

	/// <summary>
	/// Drops items by mode: 2 at m_enemy_pos, 0 at the recorded death position of p_id, and 1 at
	/// per-item random offsets; gold and experience are granted afterwards.
	/// </summary>
	public void FallDownItem (string p_id, int gold_num, int exp_num, ArrayList item_list, int mode, Vector3 m_enemy_pos, ArrayList random_v2_list = null)
	{
		Z_Player_Manager player_manager = Z_Player_Manager.getInstants ();
		// Nothing is dropped or granted while the local player has no actor or item_manager is
		// unset.
		if (player_manager.actor_control == null || item_manager == null) {
			return;
		}
		
		if (mode == 2) {   //掉在人的脚下
			int index = 0;
			foreach (dropItemID di_id in item_list) {
				item_manager.FallDownItem (index, mode, di_id, 1, m_enemy_pos, this, p_id, 0, 0, 0);
				index++;
			}
		} else if (mode == 0) {
			// The drop spot comes from DeadActorInfoList; if several entries share the pid the
			// last one wins, and with no match it stays at the origin.
			Vector3 enemy_pos = new Vector3 (0, 0, 0);
			foreach (RENLETEC_ActorDeadInfo item in RENLETEC_WorldManager.getInstance().DeadActorInfoList) {
				if (item.p_id.Equals (p_id)) {
					enemy_pos = item.localPosition;
				}
			}
			int index1 = 0;
			foreach (dropItemID di_id in item_list) {
				// An x of exactly 0 is logged as an error, but the items are still dropped there.
				if (enemy_pos.x == 0) {
					Debug.LogError ("enemy_pos:" + enemy_pos);
				}
				item_manager.FallDownItem (index1, mode, di_id, 1, enemy_pos, this, p_id, 0, 0, 0);
				index1++;
			}
			
		} else if (mode == 1) {   //随机掉落 一人一半
			int index = 0;
			foreach (dropItemID di_id in item_list) {
				// random_v2_list must hold a boxed Vector3 for each item, in the same order; its
				// components are truncated to int.
				Vector3 random_pos = (Vector3)random_v2_list [index];
				item_manager.FallDownItem (index, mode, di_id, 1, m_enemy_pos, this, p_id, (int)random_pos.x, (int)random_pos.y, (int)random_pos.z);
				index++;
			}
		}

		// Items are already dropped by this point; a dead player only loses the gold and
		// experience.
		if (player_manager!=null && player_manager.actor_control!=null && player_manager.actor_control.isDead()){
			return;  //马上死亡,就不给资源
		}
		
		//给钱给属性
		if (gold_num > 0 && gold_num < 99000000) {
			player_manager.getPlayeInfo ().AddActorGold (gold_num);
		}
		if (exp_num > 0 && exp_num < 99000000) {
			player_manager.getPlayeInfo ().AddExp (exp_num);
		}
	}

	public void  PickUpItem (Z_Collider_Manager picker_col_manager, string item_pid)
	{
		// Calls item_manager directly, with no null check, unlike FallDownItem.
		item_manager.PickUpItem (picker_col_manager, item_pid);
	}

	public void  RollItem (string item_pid)
	{
		item_manager.RollItem (item_pid);
	}

	public bool CheckFinishTask (int task_id)
	{
		// A linear scan of finished tasks, returning true on the first ID match.
		Z_Player_QuestInfo pal = Z_Player_Manager.getInstants ().getPlayer_QuestInfo ();
		
		foreach (Z_Task zt in pal.Finish_Task) {
			if (zt.task_data.ID == task_id) {
				return true;
			}
		}
		return false;
	}
	
	//每次update
	void Update ()
	{
		//当没有接收到服务器返回的数据之前，控件禁止
		if (isLostControl) {
			//设置为服务器还没返回数据之前，客户端模型不可操作
			Const.setGameActorControl (false);
		}
		// Upkeep runs only after changeGameActorHandler has marked entry complete: the base update
		// first, then removals, then the hide timer.
		if (G_GameDataCentre.isCompleteEnterScene) {
			UpdateBase ();
			
			// Queued actors are taken out of actorList and enemyList here, after UpdateBase, and
			// the queue is cleared so each entry is processed once.
			if (G_GameDataCentre.temp_remove_list.Count > 0) {
				foreach (var mcm in G_GameDataCentre.temp_remove_list) {
						if (G_GameDataCentre.actorList.Contains (mcm))
								G_GameDataCentre.actorList.Remove (mcm);
						if (G_GameDataCentre.enemyList.Contains (mcm))
								G_GameDataCentre.enemyList.Remove (mcm);
				}
				G_GameDataCentre.temp_remove_list.Clear ();
			}
			
			UpdateHideScene ();
		}
	}

	/// <summary>
	/// While the static timer is positive, the scene is hidden each frame; on the frame it reaches
	/// zero or below it is shown once, and for example 0.5 seconds at 60 fps hides about 30 frames.
	/// </summary>
	public void UpdateHideScene ()
	{
		if (hide_scene_time > 0) {
			hide_scene_time -= Time.deltaTime;
			ShowScene (false);
			if (hide_scene_time <= 0) {
				ShowScene (true);
			}
		}
	}

	/// <summary>
	/// Sets scene_go to the requested state only when it differs; the loop runs once per
	/// prefabAssetList entry, so with an empty list nothing changes.
	/// </summary>
	public void ShowScene (bool isShow)
	{
		for (int i = 0; i < G_GameDataCentre.prefabAssetList.Count; i++) {
			if (scene_go != null && scene_go.activeSelf != isShow) {
				scene_go.SetActive (isShow);
			}
		}
	}

	/// <summary>
	/// Single-player loading: the game stays paused until changeGameActorHandler, and every
	/// progress share is scaled by the room left after the start value.
	/// </summary>
	public override IEnumerator loadHandler ()
	{
		RENLETEC_WorldManager.getInstance ().setGamePause (true);
		string uid = Z_Player_Manager.getInstants ().getU_id ();
		// progressRate is the fraction of the bar still free; for example, a start value of 20
		// gives 0.8, so the first report below is 20 + 4 = 24.
		float progressRate = (100 - G_GameDataCentre.currentLoadStartValue) / 100f;
		initBaseData ();

		// 加载area
		G_LevelLoadingManager.getInstance ().addProgressForUID (uid, G_GameDataCentre.currentLoadStartValue + progressRate * 5f);
		yield return StartCoroutine (loadSceneHandler (uid, progressRate * 50f));
		yield return StartCoroutine (loadPortalHandler (uid, progressRate * 50f));
		if (Const.LEVEL_STATUS_TYPE_PAOKU != G_GameDataCentre.currentStatusLevelType) {
			// Outside parkour levels, the first child whose name starts with "MAP_" is detached
			// and static-batched, and the search stops there.
			for (int i = 0; i < transform.childCount; i++) {
				Transform tr = transform.GetChild (i);
				if (tr.name.StartsWith ("MAP_")) {
					tr.parent = null;

					Transform[]  trs =  tr.GetComponentsInChildren<Transform>();
					if (!trs [i].gameObject.isStatic) {
						trs [i].gameObject.isStatic = true;
					}
					StaticBatchingUtility.Combine (tr.gameObject);
					break;
				}
			}
		}

		// 如果检测玩家已经载入的场景ID列表中存在则不需要再加载敌人
		if (G_GameDataCentre.checkAlreadyIntoDistrict ()) {
			// A district already visited skips enemy creation and reports 15 at once; a new
			// district loads enemies and is then recorded by entreDistrict.
			yield return StartCoroutine (loadPlayer ());
			G_LevelLoadingManager.getInstance ().addProgressForUID (uid, progressRate * 15);
		} else {
			yield return StartCoroutine (loadPlayer ());
			G_LevelLoadingManager.getInstance ().addProgressForUID (uid, progressRate * 5);
			yield return StartCoroutine (loadEnemyHandler (uid, progressRate * 20));
			G_GameDataCentre.entreDistrict ();
		}
		
		// Sub-state 4 waits for the world boss to load before allies are created.
		if (BattleZoneManager.getInstants ().subState == 4)
			yield return StartCoroutine (loadWorldBossHandler ());
		yield return StartCoroutine (loadApcHandler ());
		
		G_LevelLoadingManager.getInstance ().addProgressForUID (uid, progressRate * 10);

		// Settlement and teaching-level data are set up before loadFinishStartGame hides the
		// loading screen.
		InitSettleAccouts ();
		if (G_GameDataCentre.IsTeachLevel ()) {
			initOtherData ();
		}
		loadFinishStartGame ();

		// Parkour and escort managers are started only after the shared start-game steps.
		if (Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType) {  //如果是跑酷
			GL_PaoKu_Manager.GetInstance ().Instance (G_GameDataCentre.currentLevelID);
		}
		if (Const.LEVEL_STATUS_TYPE_HUSONG == G_GameDataCentre.currentStatusLevelType) { //如果是护送
			GL_HuSong_Manger.GetInstance ().Instance (G_GameDataCentre.currentLevelID);
		}

		// Resets the start value so the next load begins from 0.
		G_GameDataCentre.currentLoadStartValue = 0;
		yield break;
	}
	
	// 创建玩家 怪物 npc 
	public IEnumerator loadHandlerOnTeam ()
	{
		// The team loader creates no player or enemies here; it records the district before
		// loading the scene, then reports the change through sceneChangedOver.
		string uid = Z_Player_Manager.getInstants ().getU_id ();
		initBaseData ();
		G_LevelLoadingManager.getInstance ().addProgressForUID (uid, 5);

		if (!G_GameDataCentre.checkAlreadyIntoDistrict ()) {
			G_GameDataCentre.entreDistrict ();
		}
		yield return StartCoroutine (loadSceneHandler (uid, 65));
		yield return StartCoroutine (loadPortalHandler (uid, 50));
		
		BattleZoneManager.getInstants ().sceneChangedOver ();
		yield break;
	}

	/// <summary>
	/// The PK loader loads only the scene and portals before reporting through sceneChangedOver.
	/// </summary>
	public IEnumerator loadHandlerOnPK ()
	{
		string uid = Z_Player_Manager.getInstants ().getU_id ();
		initBaseData ();
		G_LevelLoadingManager.getInstance ().addProgressForUID (uid, 5);
		yield return StartCoroutine (loadSceneHandler (uid, 80));
		yield return StartCoroutine (loadPortalHandler (uid, 50));
		
		BattleZoneManager.getInstants ().sceneChangedOver ();
		yield break;
	}

	//显示加载
	public void showPortalCountDown (Action finishBackCall)
	{
		// Without a countdown instance this does nothing; on the fututa mode it also pauses the
		// fututa UI until hidePortalCountDown runs.
		if (null != G_PortalCountDownManager.instance) {
			G_PortalCountDownManager.instance.showCountDown (finishBackCall);
			if (G_GameDataCentre.isFututa) {
				G_FututaUIManager.instance.isPause = true;
			}
		}
	}
	//隐藏加载
	public void hidePortalCountDown ()
	{
		// Mirrors showPortalCountDown: it hides the countdown and resumes the fututa UI.
		if (null != G_PortalCountDownManager.instance) {
			G_PortalCountDownManager.instance.hideCountDown ();
			if (G_GameDataCentre.isFututa) {
				G_FututaUIManager.instance.isPause = false;
			}
		}
	}
}

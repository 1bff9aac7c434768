/*
 * Static helpers that move the player between city, fight and arena scenes. loadLevel is the usual
 * entry point: it splits the level id into a level type, checks entry costs through
 * levelExpendCheck, and either shows a purchase or refusal dialog, asks the server to verify
 * entry, or calls changeScene. changeScene tears down or keeps actors, records the previous and
 * new level in G_GameDataCentre, and loads the scene. Server refusals come back through
 * chargebackFailure and chargebackApcEmployFailure, which show dialogs whose OK handler restores
 * the actor-control flag saved before they opened. leaveFight, excuteLeaveFight and the toMainMenu
 * family handle the way out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class G_SceneManager
{
	/// <summary>
	/// Holds Const.GameActorControl as it was when a dialog was opened; okHandler writes the last
	/// saved value back, so callers that want it restored must save it before showing the dialog.
	/// </summary>
	private static bool gameActorControlStateWhenShowAffirm = true;
	/// <summary>
	/// When true, changeScene takes the full teardown path even if the target level id equals the
	/// current one. reLoadLevel and loadLevel set it; changeScene reads it but does not reset it.
	/// </summary>
	private static bool isReLoadLevel = false;
	/// <summary>
	/// Receives the item id list from a failed item check (index 2 of the levelExpendCheck result)
	/// before the purchase dialog is shown.
	/// </summary>
	public static System.Collections.ArrayList itemList=new System.Collections.ArrayList();
	
	/// <summary>
	/// Set to true by openAllLevel.
	/// </summary>
	public static bool isOpenAllLevel = false;
                          
	/// <summary>
	/// Reloads the current city in place. It does nothing outside a city or when no level is loaded
	/// (currentLevelID 0). It leaves the city room before changing scene, and it forces
	/// isReLoadLevel so changeScene rebuilds the scene rather than treating it as a district move.
	/// </summary>
	public static void reLoadLevel()
	{
		if(G_GameDataCentre.currentLevelType==Const.LEVEL_TYPE_CITY&&G_GameDataCentre.currentLevelID != 0)
		{
			isReLoadLevel = true;
			NetworkManager.getInstants().leaveMainCityRoom(G_GameDataCentre.currentLevelID,true,false);
			changeScene(G_GameDataCentre.currentLevelID,G_GameDataCentre.currentDistrictID,G_GameDataCentre.entrePortalID);
		}
	}
                          
	public static void loadLevel(int loadLevelID,int loadDistrictID,int enterPortalID = 0)
	{
		
		// Loading the same level and district counts as a reload, so changeScene will tear
		// everything down again.
		if(G_GameDataCentre.currentLevelID==loadLevelID&&G_GameDataCentre.currentDistrictID == loadDistrictID)
		{
			isReLoadLevel = true;
		}else
		{
			isReLoadLevel = false;
		}
		
		// The level type is the id integer-divided by one million, e.g. 2001005 / 1000000 = 2,
		// which selects the fight branch below.
		int type=loadLevelID/1000000;
		switch(type)
		{
		case 1:
			G_GameDataCentre.isFututa = false;
			// The server room is left only when coming from a city or arena with a real level id;
			// coming from a fight there is no city room to leave.
			if(G_GameDataCentre.currentLevelType==Const.LEVEL_TYPE_CITY||G_GameDataCentre.currentLevelType==Const.LEVEL_TYPE_ARENA)
			{
				
				if(G_GameDataCentre.currentLevelID != 0)
				{
					NetworkManager.getInstants().leaveMainCityRoom(G_GameDataCentre.currentLevelID,true,false);
				}
			}
			
			// Local position use is turned off only when leaving the "Level" scene. When coming
			// from a fight, the flag set by toCity stays true.
			if(Application.loadedLevelName.Equals("Level"))
			{
				G_GameDataCentre.isUseLocalPos = false;
			}
			changeScene(loadLevelID,loadDistrictID,enterPortalID);
			break;
			
		case 2:
			// Moving to another district of the fight already loaded skips the cost checks and
			// goes straight to joining the battle with the stored district and portal.
			if(G_GameDataCentre.currentLevelID==loadLevelID)
			{
				G_GameDataCentre.willEnterDistrictID = loadDistrictID;
				G_GameDataCentre.willEnterPortalID = enterPortalID;
				loadLevelHandler(loadLevelID);
			}else
			{
				
				C_WaiteControl.HideDialog();
				// The checks are tested in order: power (bit 2), then the zhenHun challenge count
				// (bit 256), then items (bit 32). Only the first failing check shows a dialog. For
				// example, state 258 (2|256) reaches the item branch.
				System.Collections.ArrayList checkResult=levelExpendCheck(loadLevelID,G_GameDataCentre.currentDifficulty);
				
				int checkState=int.Parse(checkResult[0].ToString());
				if((checkState&2)==0)
				{
					
					G_GameDataCentre.g_isautofindpath = false;
					G_GameDataCentre.isFututa = false;
					activityNotEnough();
				}else if((checkState&256)==0)
				{
					G_GameDataCentre.g_isautofindpath = false;
					G_GameDataCentre.isFututa = false;
					zhenHunChallengeNotEnough();
				}else if((checkState&32)==0)
				{
					G_GameDataCentre.g_isautofindpath = false;
					G_GameDataCentre.isFututa = false;
					itemList.Clear();
					// When the item bit is clear, power passed and no power tip was added, so
					// index 1 is the item tip text and index 2 is the item id list.
					itemList=checkResult[2] as System.Collections.ArrayList;
					C_AffirmManager.ShowAffirm(checkResult[1].ToString(),showBuyItem);
				}else 
				{
					// District and portal are stored here because the battle join happens later,
					// after the server verifies entry, and loadLevelHandler reads
					// willEnterDistrictID.
					G_GameDataCentre.willEnterDistrictID = loadDistrictID;
					G_GameDataCentre.willEnterPortalID = enterPortalID;
					C_WaiteControl.ShowDialog();
					NetworkManager.getInstants().verifyEnterBattle(loadLevelID,G_GameDataCentre.currentDifficulty);
				}
				
				
			}
			break;
			
		case 3:
			
			G_GameDataCentre.isFututa = false;
			NetworkManager.getInstants().leaveMainCityRoom(G_GameDataCentre.currentLevelID,true,false);
			// Arena selection 2 goes to a fixed arena level and district. Any other value uses the
			// defaults from ClientConst.
			if(C_Player_ArenaInfo.m_selectarena==2)
			{
				changeScene(3999998,399998,enterPortalID);
			}else
			{
				changeScene(ClientConst.getInstants().getDefaultArenaID(),ClientConst.getInstants().getDefaultArenaDistrictID(),enterPortalID);
			}
			break;
		}
	}
	
	public static void activityNotEnough()
	{
		// The dialog depends on whether the daily power purchases are used up. If they are, a
		// player at the top VIP level gets a plain notice, and anyone else is offered a recharge.
		// Otherwise a power purchase is offered.
		int buyPowerNum = Z_Player_Manager.getInstants().getPlayeInfo().getBuyPowerNum();
		if(buyPowerNum==Const.getPowerBuyLimitCount())
		{
			if(Z_Player_Manager.getInstants().GetVIPManager().GetVipNum()==VipControl.getInstance().getMaxVipLv())
			{
				// Only this branch saves the control state; the other two dialogs use different
				// handlers and never call okHandler.
				gameActorControlStateWhenShowAffirm =Const.GameActorControl;
				C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("dangqianxingdonglibuzuqingdengdai"), okHandler);
			}else
			{
				C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("dangqianxingdonglibuzuqingchongzhi"), executeChongZhi,null,string.Empty,string.Empty,true);
			}
		}else
		{
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("dangqianxingdonglibuzushifougoumai"), showBuyActivity,null,string.Empty,string.Empty,true);
		}
	}
	public static void zhenHunChallengeNotEnough()
	{
		int maxZhenhunTimes=ClientConst.getInstants().getEveryDayCanBuyZhenhunTimes();
		int buyZhenhunTimes=Z_Player_Manager.getInstants().getPlayeInfo().getBuyZhenHunTimes();
		// Once the bought count equals the daily maximum, only a notice is shown; below it, the
		// player is offered to buy more challenges.
		if(buyZhenhunTimes==maxZhenhunTimes)
		{
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("zhenhunfubengoumaicishudashangxian"), okHandler);
		}else
		{
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("zhenghunfubentiaozhancishubuzu"), showBuyZhenHunChallengeNum,null,string.Empty,string.Empty,true);
		}
	}
	
	public static void executeChongZhi()
	{
		G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot,null,false);
	}
	public static void showBuyActivity()
	{
		G_BuyActivityHandler.getInstance().show(true);
	}
	public static void showBuyZhenHunChallengeNum()
	{
		G_BuyZHChallengeManager.getInstance().show();
	}
	
	public static void showBuyItem()
	{
	}
	
	/// <summary>
	/// result, uidArr and the two limit arrays are read by index, so result[i] belongs to the
	/// player uidArr[i]. For each code, one localized line is added, prefixed by "you" for the
	/// local player or by a team member's name in colour markup. Codes without a branch here add
	/// nothing. If no line was built, a generic retry message is used.
	/// </summary>
	public static void chargebackFailure(ArrayList result,ArrayList uidArr,ArrayList canEnterMaxLevelArr,ArrayList canEnterMaxDifficultyArr)
	{
		C_WaiteControl.HideDialog();
		G_GameDataCentre.g_isautofindpath = false;
		G_GameDataCentre.isFututa = false;
		string tipStr=string.Empty;
		bool checkZhenHun=false;
		for(int i=0;i<result.Count;i++)
		{
			int r=(int)result[i];
			string str=Z_Tools.ui_chars_get("nin");
			if(!Z_Player_Manager.getInstants().getU_id().Equals(uidArr[i]))
			{
				// Another player's name can only be resolved while a current team exists;
				// otherwise the line keeps the default prefix.
				if(ChatManager.getInstance().m_teamCurrent!=null)
				{
					str="[00ff00]"+ChatManager.getInstance().m_teamCurrent.getUserNameByID(uidArr[i] as string)+"[-]";
				}
				
			}
			if(r==1)			
			{
				tipStr=tipStr+"\n"+str+Z_Tools.ui_chars_get("jinrucishudadaoshangxian");
			}else if(r==2)
			{
				tipStr=tipStr+"\n"+str+Z_Tools.ui_chars_get("jinrufubensuoxutongqianbuzu");
			}else if(r==3)
			{
				tipStr=tipStr+"\n"+str+Z_Tools.ui_chars_get("jinrufubensuoxuxingdonglibuzu");
			}else if(r==4)
			{
				tipStr=tipStr+"\n"+str+Z_Tools.ui_chars_get("jinrufubensuoxuxuanshibuzu");
			}else if(r==5)
			{
				tipStr=tipStr+"\n"+str+Z_Tools.ui_chars_get("jinrufubensuoxuwupinbuzu"); 
			}else if(r==8)
			{
				tipStr=tipStr+"\n"+str+Z_Tools.ui_chars_get("wanjiaweijiesuogaiguanqia");
			}else if(r==9)
			{
				tipStr=tipStr+"\n"+str+Z_Tools.ui_chars_get("jinrufubencishudadaoshangxian");
			}else if(r==10)
			{
				// Code 10 is handled separately: instead of the combined text, the zhenHun
				// purchase or limit dialog is shown.
				checkZhenHun=true;
				tipStr=tipStr+"\n"+str+Z_Tools.ui_chars_get("jinruzhenhunfubencishudadaoshangxian");
			}else if(r==11)
			{
				tipStr=tipStr+"\n"+str+Z_Tools.ui_chars_get("wanjiaweijiesuogainandu");
			}else if(r==12)
			{
				tipStr=tipStr+"\n"+str+Z_Tools.ui_chars_get("zhenhunweikaiqi");
			}
			
		}
		if(string.IsNullOrEmpty(tipStr))
		{
			tipStr=Z_Tools.ui_chars_get("jinrufubenshibaiqingchongshi");
		}
		// The control state is saved before either dialog so okHandler can restore it.
		gameActorControlStateWhenShowAffirm=Const.GameActorControl;
		if(checkZhenHun)
		{
			zhenHunChallengeNotEnough();
		}else
		{
			C_AffirmManager.ShowAffirm(tipStr, okHandler);
		}
		// Hired-player data is cleared whatever the failure, so the next attempt starts without
		// hires.
		G_GameDataCentre.employPlayerUidList.Clear();
		G_GameDataCentre.employGoldNum =0;
		G_GameDataCentre.employDiamondNum=0;
		
	}
	
	/// <summary>
	/// Builds a message from hire failure codes 6 and 7; other codes add nothing. An empty message
	/// falls back to the generic retry text. Unlike chargebackFailure, this leaves isFututa and the
	/// hire data as they are.
	/// </summary>
	public static void chargebackApcEmployFailure(ArrayList employResult)
	{
		C_WaiteControl.HideDialog();
		G_GameDataCentre.g_isautofindpath = false;
		string tipStr=string.Empty;
		for(int i=0;i<employResult.Count;i++)
		{
			int r=(int)employResult[i];
			if(r==6)
			{
				tipStr=tipStr+"\n"+Z_Tools.ui_chars_get("guyongsuoxujinbibuzu");
			}else if(r==7)
			{
				tipStr=tipStr+"\n"+Z_Tools.ui_chars_get("guyongsuoxuxuanshibuzu");
			}
		}
		if(string.IsNullOrEmpty(tipStr))
		{
			tipStr=Z_Tools.ui_chars_get("jinrufubenshibaiqingchongshi");
		}
		gameActorControlStateWhenShowAffirm=Const.GameActorControl;
		C_AffirmManager.ShowAffirm(tipStr, okHandler);
	}
	
	/// <summary>
	/// OK callback shared by the notice dialogs. It puts back the actor-control state saved in
	/// gameActorControlStateWhenShowAffirm.
	/// </summary>
	private static void okHandler()
	{
		Const.setGameActorControl(gameActorControlStateWhenShowAffirm);
	}
	
	/// <summary>
	/// Joins the battle for levelID using willEnterDistrictID and the current difficulty. First it
	/// refreshes currentStatusLevelType (0 when the level has no status) and sets isFututa from the
	/// level type "fututaguanqia".
	/// </summary>
	public static void loadLevelHandler(int levelID)
	{
		// The isFututa value from before this call decides whether the wait dialog is shown and
		// the fututa panel hidden.
		if(G_GameDataCentre.isFututa)
		{
			C_WaiteControl.ShowDialog();
			G_FuTuTaPanelManager.getInstance().hide();
		}
		
		C_Level_Status levelStatus=C_Level_Status_Control.getInstance().getLevelStatusForID(levelID);
		if(levelStatus!=null)
		{
			G_GameDataCentre.currentStatusLevelType = levelStatus.getLevelType();
			G_LevelInformation levelInfo=G_LevelInformationControl.getInstance().getLevelInformationForID(levelID);
			if(levelInfo!=null)
			{
				G_GameDataCentre.isFututa = "fututaguanqia".Equals(levelInfo.getLevelType());
			}
		}else
		{
			G_GameDataCentre.currentStatusLevelType= 0;	
		}
		
		if(isTeam())
		{
			int header=ChatManager.getInstance().IsHeader();
			//队长
			if(header==2)
			{
				if(ChatManager.getInstance().m_teamCurrent.listTeamPlayer.Count==1)
				{
					BattleZoneManager.getInstants().playerJoinBattle(0,levelID,G_GameDataCentre.willEnterDistrictID,string.Empty,G_GameDataCentre.currentDifficulty,G_GameDataCentre.currentStatusLevelType,0);
				}else
				{
					C_WaiteControl.HideDialog();
					G_GameDataCentre.willEnterLevelID = levelID;
				}
			}else if(header==1)
			{
				ChatManager.getInstance().m_teamCurrent = null;
				
				BattleZoneManager.getInstants().playerJoinBattle(0,levelID,G_GameDataCentre.willEnterDistrictID,string.Empty,G_GameDataCentre.currentDifficulty,G_GameDataCentre.currentStatusLevelType,0);
			}
		}else
		{
			BattleZoneManager.getInstants().playerJoinBattle(0,levelID,G_GameDataCentre.willEnterDistrictID,string.Empty,G_GameDataCentre.currentDifficulty,G_GameDataCentre.currentStatusLevelType,0);
		}
	}
	
	/// <summary>
	/// Switches to levelID/districtID. A level id of 0 means the default city. The current level
	/// fields are still the old ones until near the end, so the previous-level and transition flags
	/// are computed from them first. If the level changes, is 0 or a reload is forced, every actor
	/// and level-scoped system is cleared. Otherwise it is a district change: the player and hired
	/// objects are kept alive across the scene load.
	/// </summary>
	public static void changeScene(int levelID,int districtID,int enterPortalID)
	{
		// The city position is saved before anything is destroyed, while mainPlayer still exists.
		if(G_GameDataCentre.currentLevelType==Const.LEVEL_TYPE_CITY&& null != G_GameDataCentre.mainPlayer)
		{
			G_PlayerPrefsHandler.getInstance().updatePlayerPos(G_GameDataCentre.mainPlayer.transform.localPosition);
		}
		C_WaiteControl.HideDialog();
		// Cached asset bundles, looping sounds, countdowns, wave state and camera time scale are
		// reset on every scene change, including a district move.
		Caching.CleanCache();
		cancelMusicLoop();
		G_GameDataCentre.toCityCountDown = false;
		G_GameDataCentre.createEnemyWaveAtDistrict = 0;
		if(null != G_CameraController.instance)
		{
			G_CameraController.instance.resetTimeScale();
		}
		if(G_GameDataCentre.g_isautofindpath)
		{
			G_GameDataCentre.g_change=true;
		}
		if(levelID==0)
		{
			levelID = G_GameDataCentre.defaultCityID;
			districtID = G_GameDataCentre.defaultCityDistrictID;
		}
		
		// Before leaving a city, the player's city and district are stored on the basic info.
		if(G_GameDataCentre.currentLevelType==Const.LEVEL_TYPE_CITY && G_GameDataCentre.currentLevelID != 0)
		{
			Z_Player_basicInfo playerBasicInfo=Z_Player_Manager.getInstants().getPlayeInfo();
			playerBasicInfo.setCityId(G_GameDataCentre.currentLevelID);
			playerBasicInfo.setCityDistrictId(G_GameDataCentre.currentDistrictID);
		}
		
		int type=levelID/1000000;
		// A currentLevelID of 0, as set by leaveFight and reloadClean, always forces the full
		// teardown.
		if(isReLoadLevel || G_GameDataCentre.currentLevelID!=levelID || G_GameDataCentre.currentLevelID == 0)
		{
			G_GameDataCentre.prveLevelID = G_GameDataCentre.currentLevelID;
			G_GameDataCentre.prveLevelDistrictID = G_GameDataCentre.currentDistrictID;
			G_GameDataCentre.isFirstDistrict = true;
			
			
			GameObject.Destroy(G_GameDataCentre.mainPlayer);
			
			// The hired objects are copied out first so the table can be cleared before they are
			// destroyed.
			System.Collections.Generic.List<UnityEngine.GameObject> temps=new System.Collections.Generic.List<GameObject>();
			foreach(string key in G_GameDataCentre.apcObjTabel.Keys)
			{
				UnityEngine.GameObject obj=G_GameDataCentre.apcObjTabel[key] as UnityEngine.GameObject;
				temps.Add(obj);
			}
			G_GameDataCentre.apcObjTabel.Clear();
			for(int i=0;i<temps.Count;i++)
			{
				UnityEngine.GameObject del=temps[i];
				temps[i]=null;
				GameObject.Destroy(del);
			}
			temps.Clear();
			
			RENLETEC_WorldManager.getInstance().clearAllRes();
			
			G_GameDataCentre.clearDistrictList();
			
			T_IncidentManager.getInstance().clearAll();
			G_StatisticsControl.getInstance().clearAll();
			G_TimerControl.getInstance().clearAll();
			G_GameDataCentre.finishTaskAtFight.Clear();
			G_GameDataCentre.fubenOpenLevel.Clear();
			G_GameDataCentre.killEnemyNumForLevel=0;
			
			// These compare the old level type with the new type computed from levelID;
			// currentLevelType is only overwritten further down. excuteLeaveFight later reads
			// isArenaToFight.
			G_GameDataCentre.isArenaToFight = G_GameDataCentre.currentLevelType==Const.LEVEL_TYPE_ARENA&&type==Const.LEVEL_TYPE_FIGHT;
			G_GameDataCentre.isFightToCity =G_GameDataCentre.currentLevelType==Const.LEVEL_TYPE_FIGHT &&type==Const.LEVEL_TYPE_CITY;
			if(G_GameDataCentre.currentLevelType==Const.LEVEL_TYPE_FIGHT)
			{
				Z_Player_Manager.getInstants().SetAI(false);
				Const.SetAiControl(false);
				Const.isGuajiThisLevel = false;
			}
			
			// The district counter restarts at 1 unless a fututa run continues; a district move
			// within the same level adds one instead.
			if(!G_GameDataCentre.isContinueFututa)
			{
				G_GameDataCentre.currentDistrictCount = 1;
			}
			G_LevelInformation levelInfo=G_LevelInformationControl.getInstance().getLevelInformationForID(levelID);
			G_GameDataCentre.isZhenHunFuBen = levelInfo!=null&&"zhenhunguanqia".Equals(levelInfo.getLevelType());
		}else
		{
			G_GameDataCentre.currentDistrictCount ++;
			G_GameDataCentre.isFirstDistrict = false;
			
			// Only in server mode 0 are the player and hired objects detached from their parents.
			// Unity's DontDestroyOnLoad keeps only root objects across a scene load.
			if(BattleZoneManager.getInstants().isServerMode==0)
			{
				G_GameDataCentre.mainPlayer.transform.parent = null;
				GameObject.DontDestroyOnLoad(G_GameDataCentre.mainPlayer);
				
				foreach(string key in G_GameDataCentre.apcObjTabel.Keys)
				{
					UnityEngine.GameObject obj=G_GameDataCentre.apcObjTabel[key] as UnityEngine.GameObject;
					obj.transform.parent = null;
					GameObject.DontDestroyOnLoad(obj);
				}
				System.Collections.ArrayList reserveActorList = new System.Collections.ArrayList();
				// Only actors of types 3, 0 and 5 survive the district change. They are reset to
				// "stand1" and become the new actor list. The player and enemy lists are nulled
				// and then requested again from the new actor list.
				foreach(RENLETEC_ActorControl actor in RENLETEC_WorldManager.getInstance().ActorList)
				{
					if(actor.ActorType==3 ||actor.ActorType==0 || actor.ActorType==5)
					{
						actor.changeState("stand1");
						reserveActorList.Add(actor);
					}
				}
				RENLETEC_WorldManager.getInstance().ActorList.Clear();
				RENLETEC_WorldManager.getInstance().ActorList = reserveActorList;
				
				RENLETEC_WorldManager.getInstance().player_list = null;
				RENLETEC_WorldManager.getInstance().enemy_list = null;
				RENLETEC_WorldManager.getInstance().GetPlayerList();
				RENLETEC_WorldManager.getInstance().GetEnemyList();
				
				if(isTeam())
				{
					RENLETEC_WorldManager.getInstance().clearAiTarget();
				}else
				{
					RENLETEC_WorldManager.getInstance().clearAiTarget();
				}
			}
		}
		
		Z_Player_Manager.getInstants().ClearPlayerSpecialState();
		
		T_ResCache.getPlayerSkillResInstants().clearAllRes();
		G_GameDataCentre.clearAllInstance();
		
		// With no previous level recorded, the previous level defaults to the default city.
		// Leaving to the previous level then has a valid target.
		if(G_GameDataCentre.prveLevelID == 0)
		{
			G_GameDataCentre.prveLevelID = G_GameDataCentre.defaultCityID;
			G_GameDataCentre.prveLevelDistrictID= G_GameDataCentre.defaultCityDistrictID;
		}
		
		C_Level_Status levelStatus=C_Level_Status_Control.getInstance().getLevelStatusForID(levelID);
		// The status lookup has no null check here, so levelID must have a status entry.
		G_GameDataCentre.currentStatusLevelType = levelStatus.getLevelType();
		G_GameDataCentre.currentLevelID = levelID;
		G_GameDataCentre.currentDistrictID = districtID;
		G_GameDataCentre.entrePortalID = enterPortalID;
		G_GameDataCentre.currentLevelType =type;
		
		Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(8,G_GameDataCentre.currentDistrictID,1,0);
		// The new level type picks the scene name. City and arena reset the difficulty to 1; only
		// a fight keeps it and clears the show-info manager.
		switch (G_GameDataCentre.currentLevelType)
		{
		case 1:
			Const.LastLevelIsFight=false;
			Const.LoadName = "Level";
			G_GameDataCentre.currentDifficulty=1;
			break;
		case 2:
			C_Player_showInfoManager.getInstants().clearAll();
			Const.LoadName = "Fight";
			break;
		case 3:
			Const.LastLevelIsFight=false;
			Const.LoadName = "Arena";
			G_GameDataCentre.currentDifficulty=1;
			break;
		}
		setLevelNameHandler();
		G_MusicManager.isCanPlayEffect =false;
		
		G_GameDataCentre.isPermitShowTimer = true ;
		G_GameDataCentre.isPermitShowStatistics = true;
		G_GameDataCentre.isCompleteEnterScene = false;
		
		Z_TaskCompleteManager.getInstants().m_isStartComplete = false;
		
		if(null != Z_LevelLoadingBlack.getInstance())
		{
			Z_LevelLoadingBlack.getInstance().show();
		}
		// Fight and city scenes are reached through the "Loading" scene; the arena loads directly.
		if(Const.LoadName.Equals("Fight")||Const.LoadName.Equals("Level"))
		{
			Application.LoadLevel("Loading");	
		}else
		{
			Application.LoadLevel(Const.LoadName);	
		}
		
	}
	
	/// <summary>
	/// Keeps G_GameDataCentre.levelName in step with the current level and difficulty. A level id
	/// of 0 falls back to the default city and difficulty 0 to 1. The name is left unchanged when
	/// no status exists.
	/// </summary>
	public static void setLevelNameHandler()
	{
		if(G_GameDataCentre.currentLevelID==0)
		{
			G_GameDataCentre.currentLevelID=G_GameDataCentre.defaultCityID;
		}
		if(G_GameDataCentre.currentDifficulty==0)
		{
			G_GameDataCentre.currentDifficulty=1;
		}
		C_Level_Status levelStatus=C_Level_Status_Control.getInstance().getLevelStatusForID(G_GameDataCentre.currentLevelID,G_GameDataCentre.currentDifficulty);
		if(levelStatus!=null)
		{
			string levelName=levelStatus.getLevelName();
			if(!levelName.Equals(G_GameDataCentre.levelName))
			{
				G_GameDataCentre.levelName = levelName;
			}
		}
	}
	
	/// <summary>
	/// In a team, fututa is refused with a tip and actor control is handed back. Solo play shows
	/// the wait dialog.
	/// </summary>
	public static void showFututaHandler()
	{
		if(isTeam())
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("zuduizhuangtaixiabunengjinrufututa"),0,false);
			Const.setGameActorControl(true);
			
		}else
		{
			C_WaiteControl.ShowDialog();
		}
	}
	
	/// <summary>
	/// The loop ids are stored as objects and parsed through ToString. The list is emptied after
	/// each loop is cancelled.
	/// </summary>
	public static void cancelMusicLoop()
	{
		int count=G_GameDataCentre.loopMusic.Count;
		for(int i=0;i<count;i++)
		{
			int id=int.Parse(G_GameDataCentre.loopMusic[i].ToString());
			G_MusicManager.cancleLoop(id);
		}
		G_GameDataCentre.loopMusic.Clear();
	}
	
	public static void initShader(Transform obj)
	{
	}
	
	/// <summary>
	/// Runs only in a city. Among the levels in state 3 whose type is "zhenhunguanqia", the first
	/// one not yet prompted gets the unlock notice. It is then recorded in player prefs. The break
	/// limits this to one notice per call.
	/// </summary>
	public static void zhenHunLevelOpenCheck()
	{
		if(G_GameDataCentre.currentLevelType!= Const.LEVEL_TYPE_CITY)
		{
			return;
		}
		Z_Player_QuestInfo Player_QuestInfo =Z_Player_Manager.getInstants().getPlayer_QuestInfo();
		ArrayList levelStateList=Z_Player_Manager.getInstants().getLevelStateData().getLevelStateDataList();
		int count=levelStateList.Count;
		for(int i=0;i<count;i++)
		{
			G_LevelStateData levelData = levelStateList[i] as G_LevelStateData;
			int key=levelData.getLevelID();
			int state=levelData.getLevelState();
			if(state == 3)
			{
				G_LevelInformation levelInfo=G_LevelInformationControl.getInstance().getLevelInformationForID(key);
				if(levelInfo!=null &&"zhenhunguanqia".Equals(levelInfo.getLevelType()) && !G_PlayerPrefsHandler.getInstance().checkAlreadyZhenHunPrompt(key))
				{
					
					C_Level_Status levelStatus= C_Level_Status_Control.getInstance().getLevelStatusForID(key);
					Z_ZhenHunUnLock.SetZhunHunUnLock("[00ff00]"+levelStatus.getLevelName()+"[-]"+Z_Tools.ui_chars_get("hasunlocked"));
					G_PlayerPrefsHandler.getInstance().updateZhenHunOpenLevelPrompt(key);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Returns a list whose index 0 is a bitmask: 2 = power ok, 256 = zhenHun count ok, 32 = items
	/// ok. A power tip string may follow. When items are lacking, an item tip and an id list are
	/// appended after that. A level with no status passes everything (state 290).
	/// </summary>
	public static ArrayList levelExpendCheck(int levelID,int difficulty)
	{
		ArrayList checkResult=new ArrayList();
		
		int checkState=0;
		G_LevelInformation levelInfo=G_LevelInformationControl.getInstance().getLevelInformationForID(levelID);
		C_Level_Status levelStatus =C_Level_Status_Control.getInstance().getLevelStatusForID(levelID,difficulty);
		Z_Player_Manager playerManager=Z_Player_Manager.getInstants();
		Z_Player_basicInfo playerInfo = playerManager.getPlayeInfo();
		
		Player_PackageInfo playerPackInfo=playerManager.getPlayer_PackageInfo();
		if(levelStatus!=null)
		{
			
			
			// 检测行动力
			int expendPower=levelStatus.getExpendPower();
			// A power cost of 0 always passes. Otherwise the player's power must be at least the
			// cost, e.g. 12 against a cost of 10 passes.
			if(expendPower==0)
			{
				checkState= checkState | 2;
			}else
			{
				
				if(playerInfo.getPower() >= expendPower)
				{
					checkState= checkState | 2;
				}else 
				{
					checkResult.Add( Z_Tools.ui_chars_get("dangqianxingdonglibuzukeyijinrushangdiangoumaixingdongli"));
				}
			}
			
			// 检测镇魂副本挑战次数
			if(levelInfo!=null&&levelInfo.getLevelType()=="zhenhunguanqia")
			{
				// In a team, server event 6 lifts the daily limit. Otherwise the count must be
				// below the base entries plus the VIP extra: with 3 + 2, a count of 4 passes and 5
				// fails.
				if(isTeam()&&RENLETEC_WorldManager.getInstance().getSeverEventOnOff(6))
				{
					checkState= checkState | 256;
				}else if(Z_Player_Manager.getInstants().getPlayeInfo().getEveryDayZhenHunTimes()<ClientConst.getInstants().getEveryDayZhenHunEnterTimes()+Z_Player_Manager.getInstants().GetVIPManager().Getzhenhun_da_num())
				{
					checkState= checkState | 256;
				}
			}else
			{
				checkState= checkState | 256;
			}
			
			string tip=string.Empty;
			ArrayList items=new ArrayList();
			// 检测道具
			ArrayList checkItems=Z_Tools.createIntListFromString(levelStatus.getExpendItem());
			if(checkItems.Count==1 && int.Parse(checkItems[0].ToString())==0)
			{
				checkState= checkState | 32;
			}else
			{
				bool hasItems=true;
				int i=0;
				while(i<checkItems.Count)
				{
					int id=int.Parse(checkItems[i++].ToString());
					int countLack=int.Parse(checkItems[i++].ToString());
					if(playerPackInfo.hasItem(id,countLack,playerManager))
					{
						hasItems=hasItems &&true;
					}else
					{
						hasItems=false;
						// The id's type picks the name table (equip, item or hun attribute) used
						// for the "missing" line. Every missing id is recorded whatever its type.
						int type=Z_Tools.checkTypeById(id+string.Empty);
						switch(type)
						{
						case 1:
							tip+=Z_Equip_data_Control.getInstants().getEquipDataByID(id).getName(true) +Z_Tools.ui_chars_get("buzu")+"\n";
							break;
						case 2:
							tip+=Z_Item_data_Control.getInstants().getItemDataByID(id).getName(true)+Z_Tools.ui_chars_get("buzu")+"\n";
							break;
						case 3:
							tip+=hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(id).getName(true)+Z_Tools.ui_chars_get("buzu")+"\n";
							break;
						}
						items.Add(id);
					}
				}
				if(hasItems)
				{
					checkState= checkState | 32;
				}
			}
			// A non-empty id list means at least one item was missing, so the tip and list are
			// added only when the item bit is clear.
			if(items.Count>0)
			{
				checkResult.Add(tip);
				checkResult.Add(items);
			}
		}else
		{
			checkState= checkState | 2|256|32;
		}
		checkResult.Insert(0,checkState);
		return checkResult;
	}
	
	public static void awardAccount(int levelID,int difficulty)
	{
		C_Level_Status levelStatus=C_Level_Status_Control.getInstance().getLevelStatusForID(levelID,difficulty);
		if(levelStatus!=null)
		{
			ArrayList awardGold = levelStatus.getAwardGold();

		}
	}

	/// <summary>
	/// Updates level open data from the server's "levelState" array when the key is present.
	/// Otherwise nothing changes.
	/// </summary>
	public static void handleLevelOpenCheck (ISFSObject dt)
	{
		if(dt.ContainsKey("levelState"))
		{
			ISFSArray levelState = dt.GetSFSArray("levelState");
			Z_Player_Manager.getInstants().getLevelStateData().updateLevelOpenInfo(levelState);
		}
	}
	
	/// <summary>
	/// Leaves the current fight. The executeLeaveFight flag makes repeat calls return at once; this
	/// method only sets it. Zeroing currentLevelID makes the next changeScene do a full teardown.
	/// The PK zone is kept only when toBallte is true.
	/// </summary>
	public static void leaveFight(bool toBallte=false)
	{
		if(G_GameDataCentre.executeLeaveFight)
		{
			return;
		}
		if(G_GameDataCentre.isFututa)
		{
			Z_Hall_MonoManager.isShowDiYu = true;
		}
		G_GameDataCentre.executeLeaveFight = true;
		
		G_GameDataCentre.currentLevelID = 0;
		Const.setGameActorControl(false);
		Z_Player_Manager.getInstants().SetAI(false);
		G_GameDataCentre.isUseLocalPos = false;
		// AI control is switched off except in server mode 3.
		if(BattleZoneManager.getInstants().isServerMode != 3)
		{
			Const.SetAiControl(false);
		}
		
		G_GameDataCentre.hideUI();
		
		BattleZoneManager.getInstants().playerLefeBattle(toBallte);
		if(!toBallte)
		{
			ChatManager.getInstance().m_pkZone = null;
		}
		
		
		G_GameDataCentre.employPlayerUidList.Clear();
		G_GameDataCentre.employGoldNum =0;
		G_GameDataCentre.employDiamondNum= 0;
		G_CreateEnemyTools.getInstance().isLoopCreateEnemy = false;
		RENLETEC_WorldManager.getInstance().clearAllRes();
		T_IncidentManager.getInstance().clearAll();
		
		
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "gtuichu");
		
		// The teach-level finish runs only when the level is a teach level and the login state
		// machine is in its teachlevel state.
		if(G_GameDataCentre.IsTeachLevel()&&GameLoginManager.getInstane().CurrentStateName==GameLoginManager.enum_statename.teachlevel)
		{
			GameLoginManager.getInstane().onTeachLevelFinish();
		}
	}
	
	
	/// <summary>
	/// isArenaToFight was set by changeScene when this fight was entered from the arena, so the
	/// player goes back there; otherwise to the city.
	/// </summary>
	public static void excuteLeaveFight()
	{
		if(G_GameDataCentre.isArenaToFight)
		{
			toArena();
		}else
		{
			toCity();
		}
	}
	
	/// <summary>
	/// From a city, go to the default arena. From anything else, return to the level and district
	/// recorded as previous in changeScene.
	/// </summary>
	public static void toArena()
	{
		if(isTeam())
		{
			ChatManager.getInstance().someoneLeave(0);
		}
		if(G_GameDataCentre.currentLevelType==Const.LEVEL_TYPE_CITY)
		{
			loadLevel(ClientConst.getInstants().getDefaultArenaID(),ClientConst.getInstants().getDefaultArenaDistrictID(),0);
		}else
		{
			loadLevel(G_GameDataCentre.prveLevelID,G_GameDataCentre.prveLevelDistrictID,0);
		}
	}
	
	/// <summary>
	/// Sets local-position use before loading; loadLevel clears it only if the current scene is
	/// "Level". The portal is the one stored in prveLevelPortalID.
	/// </summary>
	public static void toCity()
	{
		G_GameDataCentre.isUseLocalPos=true;
		loadLevel(G_GameDataCentre.defaultCityID,G_GameDataCentre.defaultCityDistrictID,G_GameDataCentre.prveLevelPortalID);
	}
	
	/// <summary>
	/// An empty channel id or "apple_ios" returns to the main menu directly. Other channels go
	/// through LocalApi.SwitchAccount.
	/// </summary>
	public static void logoutGame()
	{
		string channelID=PlayerDevID.getInstants().channelID;
		if(string.Empty.Equals(channelID) || "apple_ios".Equals(channelID))
		{
			toMainMenu();
		}else
		{
			LocalApi.SwitchAccount();
		}
	}
	
	/// <summary>
	/// The last city is stored before reloadClean zeroes currentLevelID. The server is reset and
	/// the unlock info dropped before the main menu loads and login restarts.
	/// </summary>
	public static void toMainMenu()
	{
		LocalApi.startSwitchAcc = true;
		if(G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY)
		{
			G_GameDataCentre.leaveCityID = G_GameDataCentre.currentLevelID;
		}
		reloadClean(true);
		GameServerManager.getInstance().resetServer();
		
		Player_JieSuoInfo.Instants = null;
		
		Application.LoadLevel("MainMenu");
		
		GameLoginManager.getInstane().reloadGame();
		
		SL_DataStatistics.logOutPlayer();
	}
	/// <summary>
	/// Runs the same steps as toMainMenu.
	/// </summary>
	public static void toMainMenuSwitchSdk()
	{
		LocalApi.startSwitchAcc = true;
		if(G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY)
		{
			G_GameDataCentre.leaveCityID = G_GameDataCentre.currentLevelID;
		}
		reloadClean(true);
		GameServerManager.getInstance().resetServer();
		
		Player_JieSuoInfo.Instants = null;
		
		Application.LoadLevel("MainMenu");
		
		GameLoginManager.getInstane().reloadGame();
		
		SL_DataStatistics.logOutPlayer();
	}
	
	/// <summary>
	/// Clears level, district and portal ids, destroys the incident manager object and the main
	/// player, and marks the client as not in game. The loading panel is shown only if asked and
	/// the current scene is not Skill, Store or Loading.
	/// </summary>
	public static void reloadClean(bool showLoading)
	{
		
		Z_Player_Function.destoryInstants();
		if(showLoading && !Application.loadedLevelName.Equals("Skill") && !Application.loadedLevelName.Equals("Store") && !Application.loadedLevelName.Equals("Loading"))
		{
			G_LevelLoadingManager.getInstance().showLoading();
		}
		Const.isNormalUpCD = true;
		Const.isNormalDownCD = true;
		
		Caching.CleanCache();
		cancelMusicLoop();
		G_GameDataCentre.clearAllInstance();
		G_GameDataCentre.clearDistrictList();
		
		T_IncidentManager.getInstance().clearAll();
		
		G_GameDataCentre.currentLevelID = 0;		
		G_GameDataCentre.currentDistrictID = 0;	
		G_GameDataCentre.entrePortalID = 0;
		
		if(null != T_IncidentManager.getInstance())
		{
			GameObject.Destroy(T_IncidentManager.getInstance().gameObject);
		}
		
		GameObject.Destroy(G_GameDataCentre.mainPlayer);
		TimeManager.clientOnlineTime = 0;
		G_GameDataCentre.inGame = false;
		G_GameDataCentre.levelName = string.Empty;
		
		
	}
	
	
	/// <summary>
	/// Null-safe: false when there is no ChatManager instance.
	/// </summary>
	public static bool isTeam()
	{
		return null != ChatManager.getInstance() && ChatManager.getInstance().isInTeam();
	}
	public static bool isHeader()
	{
		return 2 == ChatManager.getInstance().IsHeader();
	}
	
	public static bool outTeam()
	{
		return  1 == ChatManager.getInstance().IsHeader();
	}
	
	/// <summary>
	/// True when the header value is neither 1 (outTeam) nor 2 (isHeader).
	/// </summary>
	public static bool isMember()
	{
		return ChatManager.getInstance().IsHeader()!=1&&!(2 == ChatManager.getInstance().IsHeader());
	}
	/// <summary>
	/// Returns an empty string when entry is allowed. Otherwise it returns the localized refusal:
	/// the feature is closed, or the player is in a team without being its leader.
	/// </summary>
	public static string showZhenHunCheck()
	{
		string result=string.Empty;
		if(Z_Player_Function.getInstants().function_other_open[13]== 0)
		{
			result=Z_Tools.ui_chars_get("zhenhunweikaiqi");
		}else if(isTeam() && !isHeader())
		{
			result=Z_Tools.ui_chars_get("zuduimoshizhiyouduizhangnengdakaifubenditu");
		}
		return result;
	}

	/// <summary>
	/// Every level referenced by a district is raised to state 3. Levels with no state record get a
	/// new record added only to the local list. Existing records below state 3 also get their
	/// maximum difficulty and are the only ones sent through UpdateLevelState; nothing is sent when
	/// none changed.
	/// </summary>
	public static void openAllLevel()
	{
		List<G_LevelDistrictInfo> list = G_LevelDistrictInfoControl.getInstance().getLevelDistrictInfoList();
		G_LevelStateDataControl lsdc = Z_Player_Manager.getInstants().getLevelStateData();
		ArrayList submitList = new ArrayList();
		foreach(G_LevelDistrictInfo info in list)
		{
			int id = info.getLevelID();
			G_LevelStateData stateData = lsdc.getLevelStateDataForID(id);
			if(stateData == null)
			{
				stateData = new G_LevelStateData();
				stateData.setLevelID(id);
				int maxDiff = C_Level_Status_Control.getInstance().getLevelMaxDifficulty(id);
				stateData.setLevelCurrentDifficulty(maxDiff);
				stateData.setLevelCurrentDifficulty(1);
				stateData.setLevelState(3);
				lsdc.getLevelStateDataList().Add(stateData);
			}
			else if(stateData.getLevelState() < 3)
			{
				stateData.setLevelState(3);
				int maxDiff = C_Level_Status_Control.getInstance().getLevelMaxDifficulty(id);
				stateData.setLevelCurrentDifficulty(maxDiff);
				submitList.Add(stateData);
			}
		}
		isOpenAllLevel = true;
		if(0 < submitList.Count)
		{
			Z_Player_Manager.getInstants().getLevelStateData().UpdateLevelState(submitList,false);
		}
	}
}

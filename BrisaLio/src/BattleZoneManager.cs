/*
 * Runs the client side of a battle over a SmartFox connection: connecting, logging in, joining a
 * battle room, loading the fight scene, exchanging fight messages and leaving again. StartConnect
 * creates the client and subscribes the handlers. A successful connection logs in, login starts
 * UDP, and UDP success asks the main zone to switch. The SwichZone reply calls playerJoinRoom, and
 * the OnUserJoinRoom reply loads the scene and joins the SmartFox room. The public int state
 * records how far entry has got and is read by other classes, while isServerMode and subState
 * choose which fields each request carries and how replies are handled. Update pumps queued
 * SmartFox events, so every handler, including the OnExtensionResponse dispatcher, runs on Unity's
 * main thread.
 */
using UnityEngine;
using System;
using System.Collections;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities.Variables;
using Sfs2X;
using Sfs2X.Logging;
using Sfs2X.Requests;

public class BattleZoneManager : MonoBehaviour
{
	/// <summary>
	/// Values of state in the order battle entry reaches them: 1 when playerJoinBattle starts from
	/// 0, 2 once connected (playerJoinBattle or OnUdpInit), 3 after the join request is sent, 4
	/// while a server scene loads, 5 when sceneChangedOver reports the load, and 6 when enemies are
	/// created or a single-player level is entered.
	/// </summary>
	public const int BATTLE_ZONE_START_CONNECT_SERVER = 1;
	public const int BATTLE_ZONE_CONNECT_SERVER_OVER = 2;
	public const int BATTLE_ZONE_START_JOIN_ROOM = 3;
	public const int BATTLE_ZONE_START_CRATEBTSCENE = 4;
	public const int BATTLE_ZONE_START_CRATEBTSCENEOVER = 5;
	public const int BATTLE_ZONE_START_INITOVER = 6;
	
	/// <summary>
	/// 0 means no battle is in progress; clear, playerLefeBattle, OnLoginError and OnLogout return
	/// it to 0.
	/// </summary>
	public int state = 0;

	/// <summary>
	/// Modes sent as isServerMode in the join request; isPvpMode treats mode 3 as PvP.
	/// </summary>
	public const int BATTLE_ZONE_TYPE_SINGLEPLAY = 0;
	public const int BATTLE_ZONE_TYPE_IN_MUTILY_BATTLE = 1;
	public const int BATTLE_ZONE_TYPE_IN_ONGUARD = 2;
	public const int BATTLE_ZONE_TYPE_IN_PKZONE = 3;

	/// <summary>
	/// Sub types held in subState; they choose the extra join-request fields in playerJoinRoom and
	/// the reply handling in HandlePlayerJoinRoomOK.
	/// </summary>
	public const int BATTLE_ZONE_SUBTYPE_NONE = 0;
	public const int BATTLE_ZONE_SUBTYPE_PTJJC = 1;
	public const int BATTLE_ZONE_SUNTYPE_JIANGE = 2;
	public const int BATTLE_ZONE_SUBTYPE_WORLDBOSS = 4;
	public const int BATTLE_ZONE_SUBTYPE_PAOKU = 5;
	public const int BATTLE_ZONE_SUBTYPE_HUSONG = 6;

	public const int BATTLE_ZONE_SUBTYPE_FASTTEAM = 14;
	public const int BATTLE_ZONE_SUBTYPE_LUANDOU = 15;
	public const int BATTLE_ZONE_SUBTYPE_LIANQIGE = 16;
	public const int BATTLE_ZONE_SUBTYPE_ZHENWUPKAI = 17;
	public const int BATTLE_ZONE_SUBTYPE_HOLYBATTLE = 18;

	// The server modes and local sub types above under the names the fight UI uses.
	public const int BattleModel_LOCAL = BATTLE_ZONE_TYPE_SINGLEPLAY;			// 本地
	public const int BattleModel_SERVER = BATTLE_ZONE_TYPE_IN_MUTILY_BATTLE;
	public const int BattleModel_ARENA = BATTLE_ZONE_TYPE_IN_PKZONE;			// 竞技场
	public const int BattleSubModel_LOCALLDTD = BATTLE_ZONE_SUBTYPE_LUANDOU;		// 乱斗土地
	public const int BattleSubModel_LOCALLDJXL = BATTLE_ZONE_SUBTYPE_LIANQIGE;
	public const int BattleSubModel_LOCALLDSOK = BATTLE_ZONE_SUBTYPE_ZHENWUPKAI;

	// Values of state compared by other classes: 0 is no battle zone, as clear() and playerLefeBattle set it and the
	// literal tests of state == 0 read it (the BATTLE_ZONE_START_* values follow), so None, INITIAL and the hall's
	// Ready are 0. Nothing fixes arena, youbian or PVP: their callers pick the same parent on both branches, so they keep 0.
	public class BattleZoneState { public const int None = 0; public const int INITIAL = 0; }
	public class ZoneState { public const int Ready = 0; }
	public class BattleState { public const int arena = 0; }
	public class ENUM_BattleZone_state { public const int youbian = 0; }
	public enum BattlezoneType { PVP }
	// G_GameDataCentre.currentLevelType of a city (Const.LEVEL_TYPE_CITY).
	public enum MapType { IS_CITY = Const.LEVEL_TYPE_CITY }


	/// <summary>
	/// Reset to single player by clear and playerLefeBattle; read by most senders to decide whether
	/// a server-side battle is running.
	/// </summary>
	[HideInInspector]
	public int isServerMode = BATTLE_ZONE_TYPE_SINGLEPLAY;
	/// <summary>
	/// Set by OnJoinRoom and OnRoomAdded, cleared by playerLefeBattle.
	/// </summary>
	public Room currentRoom;
	/// <summary>
	/// Registered in Start and cleared in OnDestroy only by the instance that registered; use
	/// getInstants to read it.
	/// </summary>
	public static BattleZoneManager Instants = null;
	/// <summary>
	/// Read once during static initialisation, so later changes in G_GameDataCentre are not seen;
	/// StartConnect and OnLogin's UDP setup both use these values.
	/// </summary>
	public static string serverName = G_GameDataCentre.getBattleZoneServer();
	public static int serverPort = G_GameDataCentre.getBattleZonePort ();
	private string[] roomStrings;

	/// <summary>
	/// pIDs of type-1 items picked up in the current battle, emptied at every playerJoinBattle.
	/// </summary>
	public List<string> PlayerGetdropEquipList = new List<string>();
	/// <summary>
	/// These three join arguments are cached by playerJoinBattle so HandleSwichZone can send the
	/// room request once the server confirms the zone switch.
	/// </summary>
	int disStrictID = 0;
	int levelID = 0;
	int difficult = 0;
	public int subState = 0;
	/// <summary>
	/// Sent with the join request and again with changeSceneOver.
	/// </summary>
	public int team_id = 0;
	/// <summary>
	/// Set when a server scene load starts, in HandlePlayerJoinRoomOK or the enterWayPint reply;
	/// sceneChangedOver reports only while it is set, then clears it.
	/// </summary>
	private bool startLoadScene = false;
	public int rkey;
	public int index;
	/// <summary>
	/// Found by name on the first allocBullet reply and then reused.
	/// </summary>
	private GameObject bullet_manager;
	/// <summary>
	/// Replaced by playerJoinBattle; also sent in JoinRoomRequest and in world-boss damage reports.
	/// </summary>
	public string roomName = "ttt";

	/// <summary>
	/// Gives null instead of an instance whose GameObject Unity reports as destroyed; before any
	/// Start has run it gives the null static.
	/// </summary>
	public static BattleZoneManager getInstants()
	{
		if(Instants!=null && Instants.gameObject==null)
		{
			return null;
		}
		
		return Instants;
	}
	
	/// <summary>
	/// Kept across scene loads so the connection and its state outlive the change from city to
	/// fight scenes.
	/// </summary>
	void Start ()
	{
		Instants = this;
		DontDestroyOnLoad(gameObject);
	}
	
	/// <summary>
	/// Only the registered instance clears the static, so destroying a second copy leaves the live
	/// one registered.
	/// </summary>
	void OnDestroy()
	{
		if(this == Instants)
		{
			Instants = null;
		}
	}
	
	void Update () {
		// As Unity is not thread safe, we process the queued up callbacks
		if(smartFox != null)
		{
			smartFox.ProcessEvents();
		}
		// The battle-zone timer only ticks while connected; it is created in playerJoinBattle or
		// OnUdpInit, both of which run after the connection exists.
		if(smartFox != null && smartFox.IsConnected)
		{
			//Synchronize timer
			TimeManager.battleZoneInstance.Update();
		}
	}

	/// <summary>
	/// Null when there is no connection: created by StartConnect and set back to null by
	/// dectorySmart. The senders check it before use.
	/// </summary>
	public Sfs2X.SmartFox smartFox;
	public LogLevel logLevel = LogLevel.DEBUG;
	/// <summary>
	/// Filled by loginInUser with the zone name used for login.
	/// </summary>
	public string zone = string.Empty;
	private int roomSelection = -1;
	
	/// <summary>
	/// In the web player a socket policy must be prefetched first; a failure is only logged and the
	/// connect is still attempted. Handlers are subscribed before Connect so the CONNECTION event
	/// cannot arrive unhandled, and the reply continues in OnConnection.
	/// </summary>
	public void StartConnect()
	{
		if (Application.isWebPlayer)
		{
			if (!Security.PrefetchSocketPolicy(serverName, serverPort, 500))
			{
				Z_Tools.DebugLogError("Security Exception. Policy file load failed!");
			}
		}

		smartFox = new SmartFox();
		SubscribeDelegates();
		smartFox.Connect(serverName, serverPort);
		Debug.Log ("connect battlezone:" + serverName + " :" + serverPort);
	}
	
	
	#region Event Handlers
	
	/// <summary>
	/// On success the player's u_id is used to log in, and OnLogin follows. On failure the client
	/// is torn down, which also resets state to 0, so the next playerJoinBattle starts again from
	/// the connect step.
	/// </summary>
	public void OnConnection(BaseEvent evt)
	{
		bool success = (bool)evt.Params["success"];
		string error = (string)evt.Params["errorMessage"];
		if (success)
		{
			loginInUser(Z_Player_Manager.getInstants().getU_id());
		}else{
			dectorySmart();
		}
	}
	
	/// <summary>
	/// Tears the client down and frees the cursor so the player can work the menus after the battle
	/// link drops.
	/// </summary>
	private void OnConnectionLost(BaseEvent evt)
	{
		string reason = (string)evt.Params["reason"];
		Z_Tools.DebugLogError("BattleZone OnConnectLost:" + reason);
		dectorySmart ();
		Screen.lockCursor = false;
		Screen.showCursor = true;
	}
	/// <summary>
	/// Resets only mode, state and subState; the room, the client and the cached join arguments are
	/// kept.
	/// </summary>
	public void clear()
	{
		isServerMode = BATTLE_ZONE_TYPE_SINGLEPLAY;
		state = 0;
		subState = 0;
	}

	/// <summary>
	/// IsConnected is read before Disconnect, which changes it. Listeners are removed first so the
	/// disconnect raises no events into this class's handlers, which would otherwise call back in
	/// here. HandleClientDisconnection runs only for a connection that was live. The field is
	/// nulled last so every sender afterwards skips sending.
	/// </summary>
	public void dectorySmart()
	{
		clear ();
		if (smartFox != null) {
			bool isConnected = smartFox.IsConnected;
			smartFox.RemoveAllEventListeners();
			smartFox.Disconnect();
			if(isConnected)
			{
				smartFox.HandleClientDisconnection("kill");
			}
			smartFox = null;
		}
	}

	void OnApplicationQuit()
	{
		dectorySmart ();
	}
	
	public void OnDebugMessage(BaseEvent evt)
	{
	}

	#endregion
	
	
	/// <summary>
	/// User-variable updates go straight to RENLETEC_BattleNetWork, so its instance must exist when
	/// the client is created.
	/// </summary>
	private void SubscribeDelegates()
	{
		smartFox.AddEventListener(SFSEvent.CONNECTION, OnConnection);
		smartFox.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
		smartFox.AddEventListener(SFSEvent.LOGIN, OnLogin);
		smartFox.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
		smartFox.AddEventListener(SFSEvent.LOGOUT, OnLogout);
		smartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
		smartFox.AddEventListener(SFSEvent.UDP_INIT, OnUdpInit);
		smartFox.AddEventListener(SFSEvent.USER_VARIABLES_UPDATE, RENLETEC_BattleNetWork.getInstants().OnUserVariableUpdate);
	}

	/// <summary>
	/// Returns the SmartFox user id of this client, or 0 when there is no client.
	/// </summary>
	public int getMySeflNetID()
	{
		if (smartFox != null) {
			return smartFox.MySelf.Id;		
		}else{
			return 0;
		}
	}

	public void onRoomVariableUpdata(BaseEvent evt)
	{
		
	}

	/// <summary>
	/// True for PK-zone mode, or for single-player mode with the LIANQIGE or LUANDOU sub type. For
	/// example mode 0 with subState 15 gives true, while mode 1 with any sub type gives false. It
	/// reads the registered instance, not this.
	/// </summary>
	public bool isPvpMode()
	{ 
		if (getInstants().isServerMode == BATTLE_ZONE_TYPE_IN_PKZONE) {
			return true;
		}else if(getInstants().isServerMode == BATTLE_ZONE_TYPE_SINGLEPLAY){
			if(getInstants ().subState == BATTLE_ZONE_SUBTYPE_LIANQIGE || getInstants().subState == BATTLE_ZONE_SUBTYPE_LUANDOU)
			{
				return true;
			}
		}

		return false;
	}
	#region 和surver的通信逻辑
	/// <summary>
	/// Starts or restarts battle entry. From state 0 it moves to 1; from state 6 it leaves the
	/// current fight first but keeps 6, so the room is joined directly below without a new zone
	/// switch. Any other state is kept as it is.
	/// </summary>
	public void playerJoinBattle(int iserverMode1,int levelID1,int disStrictID1,string roomname1,int difficult1, int subState1 = 0, int team_id1 = 0 )
	{
		if (state != 0) {
			if(state == BATTLE_ZONE_START_INITOVER)
			{
				G_SceneManager.leaveFight(true);
			}
		}else{
			state = BATTLE_ZONE_START_CONNECT_SERVER;
		}
		// The arguments are cached before any network step because HandleSwichZone later reads
		// them to build the room request.
		subState = subState1;
		levelID = levelID1;
		disStrictID = disStrictID1;
		difficult = difficult1;
		isServerMode = iserverMode1;
		team_id = team_id1;
		// Single-player levels other than the world boss get a private room named after the
		// player's u_id plus "SINGLE", so the caller's room name is ignored there.
		if (isServerMode == BATTLE_ZONE_TYPE_SINGLEPLAY && subState1 != BATTLE_ZONE_SUBTYPE_WORLDBOSS) {
			roomName = string.Empty + Z_Player_Manager.getInstants().getU_id() + "SINGLE";
		}else{
			roomName = roomname1;
		}
		PlayerGetdropEquipList.Clear ();

        // The main city room is left and the chat battle is joined before the battle-zone traffic
        // begins.
        NetworkManager.getInstants().leaveMainCityRoom(G_GameDataCentre.currentLevelID, true, false);

        //加入聊天系统的战局
        ChatManager.getInstance().joinBattle(Z_Player_Manager.getInstants().getU_id());

		// Below state 6, a live connection moves straight to state 2, starts a new timer with a 2
		// second period and asks the main zone to switch, and the SwichZone reply joins the room.
		// With no connection nothing is sent here; OnUdpInit does the same work once a connection
		// started by StartConnect has logged in.
		if (state != BATTLE_ZONE_START_INITOVER) 
		{
			if (smartFox != null && smartFox.IsConnected) {
				state = BATTLE_ZONE_CONNECT_SERVER_OVER;
				
				TimeManager.battleZoneInstance = new TimeManager();
				TimeManager.battleZoneInstance.period = 2f;

                NetworkManager.getInstants().sendSwichZone("MainZone", "BattleZone");
                TimeManager.battleZoneInstance.startSyn();
			}
		}
		else {
			// Already in the battle zone, so the room request goes out at once with the values
			// cached above.
			playerJoinRoom(roomName, levelID, disStrictID, difficult);
		}
	}
	/// <summary>
	/// Only items of type 1 are recorded in the drop list.
	/// </summary>
	public void playerGetItem(itemObject io)
	{
		if (io.type == 1) {
			PlayerGetdropEquipList.Add (io.propID);
		}
	}
	/// <summary>
	/// With toBattle true, state and zone are kept for moving straight into another battle.
	/// Otherwise state returns to 0, the chat battle is left and the server is asked to switch back
	/// to MainZone. Both paths then reset mode, room, player info and team, and the chat team view
	/// is refreshed before TeamManager is cleared so it still sees the old team.
	/// </summary>
	public void playerLefeBattle(bool toBattle = false)
	{
		if (toBattle) {
		}else{
			state = 0;
			ChatManager.getInstance().leftBattle(Z_Player_Manager.getInstants().getU_id());
			battleSwichZone("BattleZone","MainZone");
		}
		isServerMode = BATTLE_ZONE_TYPE_SINGLEPLAY;
		currentRoom = null;
		Z_Player_Manager.getInstants().ClearAllInfo();
		if (ChatManager.getInstance().isInTeam()) {
			ChatManager.getInstance().m_teamCurrent.refreshPlayerInfo(TeamManager.getInstants());
		}
		TeamManager.getInstants().clearALL();
	}

	/// <summary>
	/// Sends whenever a client exists, without the IsConnected check of the two-argument overload;
	/// passing true sends over UDP, which SendPlayerTransform uses. The null room makes it a
	/// zone-level request.
	/// </summary>
	public void sendMessage(string method,ISFSObject so,bool udp)
	{
		if (smartFox != null) {
			smartFox.Send(new ExtensionRequest(method, so,null,udp));		
		}
	}

	/// <summary>
	/// Drops the message silently when there is no client or it is not connected.
	/// </summary>
	public void sendMessage(string method,ISFSObject so)
	{
		if (smartFox != null && smartFox.IsConnected) {
			smartFox.Send(new ExtensionRequest(method, so));		
		}
	}
	/// <summary>
	/// Only the BattleZone to MainZone pair and its reverse produce a SwichZone request; equal
	/// names or any other pair send nothing.
	/// </summary>
	public void battleSwichZone(string fromZoneName, string toZoneName)
	{
		if (fromZoneName.Equals (toZoneName)) {
			return;
		}
		if (fromZoneName.Equals ("BattleZone") && toZoneName.Equals ("MainZone") 
			|| fromZoneName.Equals ("MainZone") && toZoneName.Equals ("BattleZone")) {
			ISFSObject so = new SFSObject ();
			so.PutUtfString("u_id",Z_Player_Manager.getInstants().getU_id());
			so.PutUtfString("fromZoneName",fromZoneName);
			so.PutUtfString("toZoneName",toZoneName);
			sendMessage ("SwichZone",so);
		}else{
		}
	}	
	/// <summary>
	/// Builds the OnUserJoinRoom request. Team battles allow 4 users and report the team size, or 1
	/// with no team. PK allows 2 and reports 2. Single player allows 1, or 9999 for the world boss.
	/// Some single-player sub types also name their opponents. The reply is handled by
	/// HandlePlayerJoinRoomOK.
	/// </summary>
	public void playerJoinRoom(string roomName,int levelID,int districtID,int difficult)
	{
		SFSObject param = new SFSObject();
		param.PutUtfString("u_id",Z_Player_Manager.getInstants().getU_id());
		if (isServerMode == BATTLE_ZONE_TYPE_IN_MUTILY_BATTLE)
		{
			param.PutInt ("MaxUsers", 4);
			if(ChatManager.getInstance().m_teamCurrent!=null)
			{
				param.PutInt("UserCount", ChatManager.getInstance().m_teamCurrent.teamNum);
				param.PutUtfString("teamLeader", ChatManager.getInstance().m_teamCurrent.TeamLeader);
			}else{
				param.PutInt("UserCount", 1);
			}
			param.PutInt("subState",subState);
		}else if(isServerMode == BATTLE_ZONE_TYPE_IN_PKZONE)
		{
			param.PutInt ("MaxUsers", 2);
			param.PutInt("UserCount", 2);
			param.PutInt("subState",subState);
		}else{
			if(subState == BATTLE_ZONE_SUBTYPE_WORLDBOSS){
				param.PutInt ("MaxUsers", 9999);
				param.PutInt("UserCount", 9999);
			}else{
				param.PutInt ("MaxUsers", 1);
				param.PutInt("UserCount", 1);
			}
            if (subState == BATTLE_ZONE_SUBTYPE_LUANDOU)
            {
                // Luandou type 0 names the known opponent, or the player's own u_id when none is
                // set; type 1 names the chosen opponent and sends that opponent's medal count.
                if (Z_Luandou_type.getInstance().type == 0)
                {
                    if (Z_Luandou.getInstants().getOther_player_uid() == null)
                    {
                        Debug.Log("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx");
                        param.PutUtfString("Other_player_uid", Z_Player_Manager.getInstants().getU_id());
                    }
                    else
                    {
                        param.PutUtfString("Other_player_uid", Z_Luandou.getInstants().getOtherPlayerUID1());
                    }
                }
                else if (Z_Luandou_type.getInstance().type == 1) 
                {
                    param.PutUtfString("Other_player_uid", Z_Luandou_type.getInstance().opp_uid);
                    param.PutInt("opp_get_jiangpai_num",Z_Luandou_type.getInstance().opp_get_jiangpai_num);
                }
                param.PutInt("playerCount", Z_Luandou_type.getInstance().playerCount);

                param.PutInt("type", Z_Luandou_type.getInstance().type);
            }
            else if (subState == BATTLE_ZONE_SUBTYPE_LIANQIGE)
            {
                // With no LIANQIGE opponents the player's own u_id stands in the single-opponent
                // key; otherwise every opponent goes in the array key.
                List<string> other_uids = C_LianQiGeManager.getInstance().getuids();
                if (other_uids == null ||other_uids.Count == 0)
                {
                    Debug.Log("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx");
                    param.PutUtfString("Other_player_uid", Z_Player_Manager.getInstants().getU_id());
                }
                else
                {
                    param.PutUtfStringArray("Other_player_uids", other_uids.ToArray());
                }
            }
            else if (subState == BATTLE_ZONE_SUBTYPE_ZHENWUPKAI)
            {
                param.PutUtfString("Other_player_uid",C_JianGeMonomanager.g_arenainfo.getM_uid());
            }
		}
		param.PutUtfString ("roomName", roomName);

		param.PutInt ("levelID", levelID);
		param.PutInt ("districtID", districtID);
		param.PutInt ("difficult", difficult);
		param.PutInt ("isServerMode", isServerMode);
		// subState is written again here for every mode; putting an existing key into an SFSObject
		// replaces its value.
		param.PutInt ("subState", subState);
		param.PutInt ("team_id", team_id);
		param.PutUtfString ("areanName",string.Empty) ;
		// Hired players are sent as a count followed by their uids, so two hires give [2, uidA,
		// uidB]; with none the apcs key is left out.
		int employCount = G_GameDataCentre.employPlayerUidList.Count;
		if (employCount != 0) {
			ISFSArray sfsArray = new SFSArray();
			sfsArray.AddInt(employCount);
			for (int i = 0; i < employCount; i++) {
				sfsArray.AddUtfString(G_GameDataCentre.employPlayerUidList[i]);				
			}
			param.PutSFSArray ("apcs", sfsArray);
		}
		
		sendMessage ("OnUserJoinRoom", param);		
		// State moves to 3 as soon as the request is handed to sendMessage.
		state = BATTLE_ZONE_START_JOIN_ROOM;//OnUserJoinRoom
	}
	/// <summary>
	/// The waiting dialog shown here is hidden by the Reborn reply in handleStageInfo.
	/// </summary>
	public void playerReborn()
	{
		ISFSObject so = new SFSObject ();
		so.PutUtfString("method","Reborn");
		so.PutUtfString("u_id",Z_Player_Manager.getInstants ().getU_id());
		sendMessage ("StageInfoHandler", so);
		C_WaiteControl.ShowDialog();
	}

	public void singerPlayerEnterWayPoint(string u_id, int level,int districID,int enterPortalID, int difficult)
	{
		SFSObject so = new SFSObject ();
		so.PutUtfString("u_id",u_id);
		so.PutUtfString("method","singerPlayerEnterWayPoint");
		so.PutInt("level", level);
		so.PutInt("districID", districID);
		so.PutInt("enterPortalID", enterPortalID);
		so.PutInt("difficult", difficult);
		sendMessage ("StageInfoHandler", so);
	}
	/// <summary>
	/// The enterWayPint reply in handleStageInfo performs the scene change and sets state.
	/// </summary>
	public void playerEnterWayPint(int levelID,int districtID,int enterPortalID, int difficult)
	{
		SFSObject so = new SFSObject ();
		so.PutUtfString("method","enterWayPint");
		so.PutInt("levelID", levelID);
		so.PutInt("districtID", districtID);
		so.PutInt("difficult", difficult);
		so.PutInt("enterPortalID", enterPortalID);
		sendMessage ("StageInfoHandler", so);
	}
	/// <summary>
	/// player_hp_per is current HP divided by max HP. The FinishStage reply is handled in
	/// handleStageInfo.
	/// </summary>
	public void playerFinishStage(int max_hitted_num,int max_combo,int attack_num, int combo_attack_num, int finishTime)
	{
		SFSObject so = new SFSObject ();
		so.PutUtfString("method","FinishStage");
		so.PutInt ("max_hitted_num", max_hitted_num);
		so.PutInt ("max_combo", max_combo);
		so.PutInt ("attack_num", attack_num);
		so.PutInt ("combo_attack_num", combo_attack_num);
		so.PutInt ("finishTime", finishTime);
		so.PutUtfString("u_id",Z_Player_Manager.getInstants().getU_id());
		float last_HP = Z_Player_Manager.getInstants().actor_control.getMyHp () / Z_Player_Manager.getInstants().actor_control.getMaxHp ();
		so.PutFloat ("player_hp_per", last_HP);
		sendMessage ("StageInfoHandler", so);
	}

	/// <summary>
	/// Sent to the lianqige handler; replies with that command go to ServerSendList.HandleLianqige.
	/// </summary>
	public void updateGrapResult(string guardId, int guardResult)
	{
		SFSObject so = new SFSObject ();
		so.PutUtfString("method","updateGrapResult");
		so.PutUtfString("guardId", guardId);
		so.PutInt("guardResult", guardResult);
		sendMessage ("lianqige", so);
	}

	public void grabBack(string guardId, int grabResult)
	{
		SFSObject so = new SFSObject ();
		so.PutUtfString("method","grabBack");
		so.PutUtfString("guardId", guardId);
		so.PutInt("grabResult", grabResult);
		sendMessage ("lianqige", so);
	}

	public void disAllocBullet(string pid)
	{
	}
	/// <summary>
	/// Z_Bullet_ServerInfo writes its own fields into the array; the server's allocBullet reply
	/// makes the bullet through handleAllocBullet.
	/// </summary>
	public void allocBullet(Z_Bullet_ServerInfo bullet_server_info)
	{
		ISFSObject so = new SFSObject ();
		ISFSArray bullet_info_array = new SFSArray();
		bullet_server_info.send (bullet_info_array);
		so.PutSFSArray ("bullet_server_info", bullet_info_array);
		so.PutUtfString("method","allocBullet");
		sendMessage ("AllocBulletHandler", so);		
	}
	
	/// <summary>
	/// Only the getSpecialDrop method fills the payload; any other method sends an empty object to
	/// enemyDropItemHandler.
	/// </summary>
	public void ItemDropMessageSpecial(string method, string u_id, string basicID, string p_id, int count, int x, int z,int w, int h, string stage, int killCount)
	{
		ISFSObject so = new SFSObject ();
		if (method.Equals ("getSpecialDrop")) {
			so.PutUtfString("u_id",u_id);
			so.PutUtfString("basicID",basicID);
			so.PutUtfString("method",method);
			so.PutUtfString("pID", p_id);
			so.PutInt ("count", count);
			so.PutUtfString ("stage",stage);
			so.PutInt ("killCount", killCount);
			so.PutInt ("x",x);
			so.PutInt ("z",z);
			so.PutInt ("w",w);
			so.PutInt ("h",h);
		}
		sendMessage ("enemyDropItemHandler", so);
	}
	
	/// <summary>
	/// For pickItem the basicID argument travels under enemyPID and p_id under itemPid, while
	/// killmonster and killduishou use basicID and pID. An unknown method sends an empty object.
	/// </summary>
	public void ItemDropMessage(string method, string u_id, string basicID, string p_id)
	{
		ISFSObject so = new SFSObject ();
		if (method.Equals ("killmonster")) {
			so.PutUtfString("u_id",u_id);
			so.PutUtfString("basicID",basicID);
			so.PutUtfString("method",method);
			so.PutUtfString("pID", p_id);
		}else if(method.Equals("pickItem"))
		{
			so.PutUtfString("u_id",u_id);
			so.PutUtfString("enemyPID",basicID);
			so.PutUtfString("method",method);
			so.PutUtfString("itemPid", p_id);
		}else if(method.Equals("killduishou"))
		{
			so.PutUtfString("u_id",u_id);
			so.PutUtfString("basicID",basicID);
			so.PutUtfString("method",method);
			so.PutUtfString("pID", p_id);
		}
		sendMessage ("enemyDropItemHandler", so);

	}
	
	public void playerRolled(string pid)
	{
		ISFSObject so = new SFSObject ();
		so.PutUtfString("u_id",Z_Player_Manager.getInstants ().getU_id());
		so.PutUtfString("pid", pid);
		so.PutUtfString("method","Roll");
		sendMessage ("enemyDropItemHandler", so);
	}
	
	/// <summary>
	/// Replies with method luckDraw come back through handleItemDrp.
	/// </summary>
	public void luckDrawMessage(int position,int time = 0)
	{
		ISFSObject so = new SFSObject ();
		so.PutUtfString("u_id",Z_Player_Manager.getInstants ().getU_id());
		so.PutUtfString("method","luckDraw");
		so.PutInt("position",position);
		so.PutInt ("time", time);
		sendMessage ("enemyDropItemHandler", so);
	}
	
	public void randomLuckDraw()
	{
		ISFSObject so = new SFSObject ();
		so.PutUtfString ("u_id", Z_Player_Manager.getInstants ().getU_id ());
		so.PutUtfString ("method", "randomLuckDraw");
		sendMessage ("enemyDropItemHandler", so);
	}
	
	/// <summary>
	/// Level, district and tower type are read from G_GameDataCentre at call time; the playerFututa
	/// reply goes to ServerSendList.
	/// </summary>
	public void changeFututaLayer()
	{
		ISFSObject so = new SFSObject ();
		so.PutUtfString ("u_id", Z_Player_Manager.getInstants ().getU_id ());
		so.PutUtfString ("method", "fututaChangeLayer");
		so.PutInt ("districtID", G_GameDataCentre.currentDistrictID);
		so.PutInt ("levelID", G_GameDataCentre.currentLevelID);
		so.PutInt ("type", G_GameDataCentre.currentFututaType);
		sendMessage ("playerFututa", so);
	}
	
	/// <summary>
	/// Only playerSendControl carries the key-state array; playerSendForceMove sends u_id and
	/// sendID only, and any other method sends just the method name.
	/// </summary>
	public void playerSendControl(string method,SFSArray sfsa,int sendMessageID)
	{
		SFSObject sfso = new SFSObject ();
		sfso.PutUtfString ("method", method);
		if (method.Equals ("playerSendControl")) {
			sfso.PutUtfString("u_id",Z_Player_Manager.getInstants ().getU_id());
			sfso.PutInt ("sendID", sendMessageID);
			sfso.PutUtfString("method",method);
			sfso.PutSFSArray ("keyState", sfsa);
		}else if(method.Equals("playerSendForceMove"))
		{
			sfso.PutUtfString("u_id",Z_Player_Manager.getInstants ().getU_id());
			sfso.PutInt ("sendID", sendMessageID);
			sfso.PutUtfString("method",method);
		}
		sendMessage ("playerSendControl", sfso);
	}
	/// <summary>
	/// Each element of server_random_list must be a boxed float, since the unboxing cast throws for
	/// any other boxed type. The list is written as its count followed by the values, so two rolls
	/// give [2, 0.3, 0.8].
	/// </summary>
	public void playerSendColliderInfo(string user_p_id,string atkuser_p_id,Z_Collider_Info attacker_info,Z_ServerSendCollider ss_collider,ArrayList server_random_list,float cut_hp,bool isBullet,int messageID = 0,string bullet_pid = "")
	
	{
		SFSArray attacker_info_s = new SFSArray();
		attacker_info.send(attacker_info_s);
		SFSArray ss_collider_s = new SFSArray ();
		ss_collider.send (ss_collider_s);
		SFSObject sfso = new SFSObject ();
		sfso.PutInt ("messageID", messageID);
		sfso.PutUtfString ("method", "playerSendColliderInfo");
		sfso.PutUtfString("userID",user_p_id);
		sfso.PutUtfString("atkUserID",atkuser_p_id);
		sfso.PutSFSArray ("Attacker_info", attacker_info_s);
		sfso.PutSFSArray ("ServerSendCollider", ss_collider_s);
		SFSArray random_list = new SFSArray ();
		random_list.AddInt (server_random_list.Count);
		for (int i = 0; i < server_random_list.Count; i ++) {
			float f = (float)server_random_list[i];
			random_list.AddFloat(f);
		}

		sfso.PutSFSArray("server_random_list",random_list);
		sfso.PutBool ("isBullet", isBullet);
		sfso.PutUtfString ("bullet_pid", bullet_pid);
		sfso.PutInt ("messageID", messageID);
		sendMessage ("playerSendCollider", sfso);
	}
    
	
	#endregion
	
	#region 房间收到的回复
	
	private void OnJoinRoom(BaseEvent evt)
	{
		Room room = (Room) evt.Params["room"];
		currentRoom = room;
	}
	#endregion
	
	#region 网络同步
	/// <summary>
	/// Transforms go over UDP through the three-argument overload; state changes below use the
	/// reliable overload that requires a live connection.
	/// </summary>
	public void SendPlayerTransform(NetworkTransform lastState)
	{
		SFSObject so = new SFSObject ();
		SFSArray params_array = new SFSArray ();
		lastState.toSFSArray (params_array);
		so.PutSFSArray ("Data", params_array);
		sendMessage ("playerSendTransform", so, true);

	}
	public void SendChangeState(NetworkStateInfo info)
	{
		SFSObject so = new SFSObject ();
		SFSArray params_array = new SFSArray ();
		info.toSFSArray (params_array);
		so.PutSFSArray ("Data", params_array);
		sendMessage ("playerSendState", so);
		
	}
	
	#endregion

	/// <summary>
	/// Sends the player's level; the zaoyuzhanshuaxin reply is handled by
	/// handleZaoyuShuaxinDuishou.
	/// </summary>
	public void ShuaxinDuishou()
	{
		SFSObject so = new SFSObject ();
		so.PutUtfString ("method", "shuaxinduishou");
		so.PutUtfString ("u_id", Z_Player_Manager.getInstants ().getU_id ());
		so.PutInt ("level", Z_Player_Manager.getInstants ().getPlayeInfo ().getActorlv ());
		sendMessage ("StageInfoHandler", so);
	}
	/// <summary>
	/// Reports the finished load once per load: only while startLoadScene is set, which is then
	/// cleared, so repeated calls send nothing. State moves to 5.
	/// </summary>
	public void sceneChangedOver()
	{
		if (startLoadScene) {
			SFSObject so = new SFSObject ();
			so.PutUtfString ("u_id", Z_Player_Manager.getInstants ().getU_id ());
			so.PutInt ("team_id", team_id);
			so.PutUtfString ("method", "changeSceneOver");
			sendMessage ("BattleZoneUserInit", so);
			startLoadScene = false;
			state = BATTLE_ZONE_START_CRATEBTSCENEOVER;
		}
	}

	/// <summary>
	/// The AiSwitch reply in handleStageInfo applies the new AI flag and, on success, gold and idle
	/// counts.
	/// </summary>
	public void sendAiSwitch(bool on)
	{
		SFSObject so = new SFSObject ();
		so.PutUtfString ("u_id", Z_Player_Manager.getInstants ().getU_id ());
		so.PutBool("AiOn", on);
		so.PutUtfString ("method", "AiSwitch");
        sendMessage ("StageInfoHandler", so);
	}

    /// <summary>
    /// The luandouUpload reply is handled at the end of handleStageInfo.
    /// </summary>
    public void luandouUpload(int use_skill_id_count, int count_my_hitted_num, int count_my_max_combo, float cur_per, float timeLeft,int reslut)
    {
        SFSObject so = new SFSObject();
        so.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
        so.PutUtfString("method", "luandouUpload");
        so.PutInt("use_skill_id_count", use_skill_id_count);
        so.PutInt("count_my_hitted_num", count_my_hitted_num);
        so.PutInt("count_my_max_combo", count_my_max_combo);
        so.PutFloat("cur_per", cur_per);
        so.PutFloat("timeLeft", timeLeft);
        so.PutInt("reslut",reslut);
        sendMessage("StageInfoHandler", so);
    }

	/// <summary>
	/// In server modes the enemies come from the server: the sendCreateEnemyInfoToPlayer reply
	/// creates them and EnemyCreateOver then sets state 6. Single player needs no server enemies
	/// and reaches state 6 here.
	/// </summary>
	public void getEnemyCreateInfo(string u_id)
	{
		if (getInstants().isServerMode != BATTLE_ZONE_TYPE_SINGLEPLAY) {
			SFSObject so = new SFSObject ();
			so.PutUtfString ("u_id", u_id);
			so.PutUtfString ("method", "createEnemy");
			sendMessage ("BattleZoneUserInit", so);
			Z_Tools.DebugLog("getEnemyCreateInfo!!!");
		}else{
			state = BATTLE_ZONE_START_INITOVER;
		}
	}
	/// <summary>
	/// Tells the server local enemy creation is done and marks the battle fully started, which
	/// opens the skill and SP sync gates.
	/// </summary>
	public void EnemyCreateOver()
	{
		SFSObject so = new SFSObject ();
		so.PutUtfString ("method", "createEnemyFinish");
		sendMessage ("BattleZoneUserInit", so);
		state = BATTLE_ZONE_START_INITOVER;
	}
	/// <summary>
	/// Sent only after full start (state 6) and outside single player; otherwise dropped.
	/// </summary>
	public void playerSynSkill(string u_id,string skill_canUse_list)
	{
		if (getInstants ().state == BATTLE_ZONE_START_INITOVER && getInstants().isServerMode != BATTLE_ZONE_TYPE_SINGLEPLAY) {
			SFSObject so = new SFSObject ();
			so.PutUtfString ("u_id", u_id);
			so.PutUtfString ("method", "SynSkill");
			so.PutUtfString ("CanUseSkill", skill_canUse_list);
			sendMessage ("StageInfoHandler", so);
		}
	}

	public void sendPlayerDeadInfo(string u_id)
	{
		SFSObject so = new SFSObject ();
		so.PutUtfString ("u_id", u_id);
		so.PutUtfString ("method", "playerDead");
		sendMessage ("StageInfoHandler", so);
	}

    public void sendPlayerComboInfo(string u_id,int max_combo)
    {
        SFSObject so = new SFSObject();
        so.PutUtfString("u_id", u_id);
        so.PutUtfString("method", "playerCombo");
        so.PutInt("max_combo",max_combo);
        sendMessage("StageInfoHandler", so);
    }

	/// <summary>
	/// Every counter is read from G_GameDataCentre at call time.
	/// </summary>
	public void sendPlayerClientInfoCount(string u_id)
	{
		SFSObject so = new SFSObject ();
		so.PutUtfString ("u_id", u_id);
		so.PutUtfString ("method", "playerClientInfoCount");
		so.PutInt ("kill_boss_by_du", G_GameDataCentre.kill_boss_by_du);
		so.PutInt ("kill_boss_by_guyong", G_GameDataCentre.kill_boss_by_guyong);
		so.PutInt ("player_reborn_num", G_GameDataCentre.player_reborn_num);
		so.PutInt ("player_du_ceng_num", G_GameDataCentre.player_du_ceng_num);
		so.PutInt ("player_hunluan", G_GameDataCentre.player_hunluan);
		so.PutInt ("husong_mache_full_hp", G_GameDataCentre.husong_mache_full_hp);
		so.PutInt ("paoku_eat_all_gold", G_GameDataCentre.paoku_eat_all_gold);
		so.PutInt ("kuangdong_zhuzi_num", G_GameDataCentre.kuangdong_zhuzi_num);
		so.PutInt ("player_no_equip", G_GameDataCentre.player_no_equip);
		so.PutInt ("longxue_hitted_num", G_GameDataCentre.longxue_hitted_num);
		so.PutInt ("longxue_gold_num", G_GameDataCentre.longxue_gold_num);
		sendMessage ("StageInfoHandler", so);
	}
	
	/// <summary>
	/// Same gate as playerSynSkill: state 6 and not single player.
	/// </summary>
	public void playerSynSp(string u_id, float sp)
	{
		if (getInstants ().state == BATTLE_ZONE_START_INITOVER && getInstants().isServerMode != BATTLE_ZONE_TYPE_SINGLEPLAY) {
			SFSObject so = new SFSObject ();
			so.PutUtfString ("u_id", u_id);
			so.PutUtfString ("method", "SynSp");
			so.PutFloat ("sp", sp);
			sendMessage ("StageInfoHandler", so);
		}
	}
    /// <summary>
    /// Every world-boss request goes out through this one handler name.
    /// </summary>
    public void c2s_WorldBoss(SFSObject so)
    {
        sendMessage("WorldBossHandler", so);
    }
	public void c2s_WorldBoss_sycnPlayerHP(int hp)
	{
        SFSObject so = new SFSObject();
		so.PutUtfString("method","sycnplayerhp");
		so.PutInt("hp",hp);
		c2s_WorldBoss(so);
	}
	public void c2s_WorldBoss_playerallocDam(float dam)
	{
        SFSObject so = new SFSObject();
		so.PutUtfString ("u_id", Z_Player_Manager.getInstants().getU_id());
		so.PutUtfString ("method", "allocDamager");
		so.PutFloat("dam",dam);
		so.PutUtfString ("roomName", roomName);
		c2s_WorldBoss(so);
	}
	/// <summary>
	/// Sent only at state 6; before that the purchase request is dropped without notice.
	/// </summary>
	public void c2s_buyWorldBossBuffer(string roomId,int bufferId){
        SFSObject so = new SFSObject();
		so.PutUtfString ("u_id", Z_Player_Manager.getInstants().getU_id());
		so.PutUtfString ("method", "buyWorldBossBuffer");

		so.PutUtfString("roomId",roomId);
		so.PutInt("bufferId",bufferId);

		if (getInstants ().state == BATTLE_ZONE_START_INITOVER) {
			so.PutInt ("sendMessageID", 0);
			getInstants ().sendMessage ("WorldBossHandler",so);
		}
	
	}
	//通知服务器你已经死亡
	public void c2s_Worldboss_Dead(){
        SFSObject so = new SFSObject();
		so.PutUtfString("method","playerdead");
		c2s_WorldBoss(so);
	}
	//询问是否允许复活
	public void c2s_Worldboss_askForReborn(){
        SFSObject so = new SFSObject();
		so.PutUtfString("method","askreborn");
		c2s_WorldBoss(so);
	}

	/// <summary>
	/// Copies the boss data into WorldBossBattleManager's creation record. spawnpos must be two
	/// integers separated by ';', so "12;-40" gives (12, 0, -40); int.Parse throws on any other
	/// form. hasReveiveBossInfo is set last, after every other field is filled.
	/// </summary>
	private void handleRecivedWorldBossInfo(ISFSObject infoObj){
		WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.roomname = infoObj.GetUtfString ("roomname");
		WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.bossid= infoObj.GetInt("bossid");
		WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.bosshp= infoObj.GetLong("bosshp");
		WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.bossmaxhp= infoObj.GetLong("bossmaxhp");
		WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.buffid= infoObj.GetInt("buffid");
		WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.bufflv= infoObj.GetInt("bufflv");
		WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.bossAttSFSObj = infoObj.GetSFSObject("bossattribute");
		string pos = infoObj.GetUtfString ("spawnpos");
		Vector3 spawnpos = new Vector3 (int.Parse(pos.Split(';')[0]),0,int.Parse(pos.Split(';')[1]));
		Debug.Log ("没错，我收到了世界boss的信息roomname"+WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.roomname+"/nbossid"+WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.bossid
			+"/nbosshp"+WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.bosshp
			+"/nbuffid"+WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.buffid+"/nbufflv"+WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.bufflv);
		WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.bossSpawnPos = spawnpos;
		WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.buyBuffData =  infoObj.GetUtfString ("buffBuffForSellObject");
		WorldBossBattleManager.GetOrCreateInstance.Data_forCreateBoss.hasReveiveBossInfo = true;
	}
	
	
	/// <summary>
	/// The playerRefreshPower reply goes to ServerSendList.HandleRefreshPowerEvent.
	/// </summary>
	public void PlayerRefreshPower()
	{
		SFSObject so = new SFSObject ();
		so.PutUtfString("u_id",Z_Player_Manager.getInstants().getU_id());
		sendMessage ("playerRefreshPower", so);
	}

	public void handlerSingerPlayerEnterWayPoint(ISFSObject dt)
	{
	}


	public void OnRoomAdded(BaseEvent evt)
	{
		Room room = (Room) evt.Params["room"];
		currentRoom = room;
		SetupRoomList();
	}
	
	public void OnRoomDeleted(BaseEvent evt)
	{
		SetupRoomList();
	}
	
	private void SetupRoomList()
	{
	}
	
	public void OnUserLeaveRoom(BaseEvent evt)
	{
		User user = (User)evt.Params["user"];
		Room room = (Room)evt.Params["room"];
	}
	
	/// <summary>
	/// Only an explicit success of false counts as failure; a missing key is treated as success. A
	/// failure is only logged and state is left unchanged. Success repeats the connected branch of
	/// playerJoinBattle: state 2, a new 2 second timer, the zone-switch request and timer sync.
	/// </summary>
	public void OnUdpInit(BaseEvent evt)
	{
		if(evt.Params.Contains("success") && ((bool)evt.Params["success"] == false))
		{
			string error = (string)evt.Params["errorMessage"];
			Debug.LogError("UDP error: " + evt.ToString() + " loginErrorMessage:" + error);
		}else{

		SetupRoomList();
		Debug.Log("UDP ok");
				state = BATTLE_ZONE_CONNECT_SERVER_OVER;
				
				TimeManager.battleZoneInstance = new TimeManager ();
				TimeManager.battleZoneInstance.period = 2f;
                
                NetworkManager.getInstants().sendSwichZone("MainZone", "BattleZone");


				TimeManager.battleZoneInstance.startSyn ();
		}
	}
	/// <summary>
	/// UDP is set up against the same host and port used for TCP; OnUdpInit continues the chain.
	/// </summary>
	public void OnLogin(BaseEvent evt)
	{
		smartFox.InitUDP (serverName, serverPort);
	}
	
	/// <summary>
	/// Login failure drops back to no battle so a later playerJoinBattle starts over.
	/// </summary>
	public void OnLoginError(BaseEvent evt)
	{
		state = 0;
	}
	
	public void OnRoomJoin(BaseEvent evt)
	{
	}
	public void OnLogout(BaseEvent evt)
	{
		state = 0;
	}
	private void JoinRoom(){
	}

	// Player Events
	public void loginInUser(string dev_id)
	{
		zone = G_GameDataCentre.getBattleName();
		smartFox.Send(new LoginRequest(dev_id,"123",zone));	
	}

	/// <summary>
	/// A live_time of 0 is derived as speed divided by a, so speed 10 and a 5 give 2 seconds; with
	/// a also 0 the float division yields infinity or NaN rather than throwing.
	/// </summary>
	public void sendForceMoveInfo(int direction,float start_dis,float speed,float a, float live_time, Vector3 end_pos)
	{
		SFSObject so = new SFSObject ();
		if (live_time == 0) {
			live_time = speed/a;		
		}
		so.PutUtfString ("uid", Z_Player_Manager.getInstants ().getU_id ());
		so.PutInt ("direction", direction);
		so.PutFloat ("start_dis",start_dis);
		so.PutFloat ("speed", speed);
		so.PutFloat ("a", a);
		so.PutFloat ("live_time", live_time);
		so.PutFloat ("end_pos_x", end_pos.x);
		so.PutFloat ("end_pos_y", end_pos.y);
		so.PutFloat ("end_pos_z", end_pos.z);
		sendMessage ("sendForceMoveInfo", so);
	}

	public void handleFoceMoveInfo(ISFSObject dt)
	{
	}

	/// <summary>
	/// The getLoadingProgress reply is read by handleLoadingProgress.
	/// </summary>
	public void getPlayerLoadingProgress()
	{
		SFSObject so = new SFSObject();
		so.PutUtfString("method","getLoadingProgress");
		sendMessage("BattleZoneUserInit", so);
	}

	/// <summary>
	/// Entries are flat numbered keys: size 2 reads u_id0, progress0, u_id1 and progress1. Without
	/// a loading screen each entry is read and discarded.
	/// </summary>
	public void handleLoadingProgress(ISFSObject dt)
	{
		int count = dt.GetInt("size");
		for (int i = 0 ; i < count ; i ++)
		{
			string u_id = dt.GetUtfString("u_id"+i);
			int progress = dt.GetInt("progress"+i);
			if (G_LevelLoadingManager.isExist()) {

				G_LevelLoadingManager.getInstance().acceptServerResponse(u_id, progress);
			}
		}

	}
	/// <summary>
	/// Every reply first resets the main-zone timer's lastResponesdTime to 0. The command is then
	/// matched by string equality down one chain, and the first match wins. leaveBattle is matched
	/// and ignored, and unmatched commands are only logged as warnings.
	/// </summary>
	public void OnExtensionResponse (BaseEvent evt)
	{
		TimeManager.InstanceForMainZone.lastResponesdTime = 0;
		string cmd = (string)evt.Params ["cmd"];
		ISFSObject dt = (SFSObject)evt.Params ["params"];
		if (cmd.Equals ("OnUserJoinRoom")) {
			HandlePlayerJoinRoomOK(dt);
		}else if(cmd.Equals("sendCreateEnemyInfoToPlayer"))
		{
			HandleSendCreateEnemyInfoToPlayer(dt);
		}else if(cmd.Equals("sendCreateEnemyByIncident"))
		{
			HandleSendCreateEnemyByIncident(dt);
		}else if(cmd.Equals("sendIncidentChange"))
		{
			HandleSendIncidentChange(dt);
		}else if(cmd.Equals ("sendAICommand"))
		{
			handleSendAICommand(dt);
		}
		else if(cmd.Equals("sendEnemyTarget"))
		{
			handleRecivedEnemyTarget(dt);
		}
		else if(cmd.Equals ("enemyDropItemHandler")) {
			handleItemDrp(dt);
		}else if(cmd.Equals("AllocBulletHandler")) {
			handleAllocBullet(dt);
		}else if(cmd.Equals ("StageInfoHandler")) {
			handleStageInfo(dt);
		}else if(cmd.Equals("sendStageInfo")) {
			handleSendStageInfo(dt);
		}else if(cmd.Equals("leaveBattle")) {
		}else if(cmd.Equals("PlayerLevelState")) {
			Z_Player_Manager.getInstants().getLevelStateData().ReceiveCallBack(dt);
		}
		//这一段是出来所有与本地连接时需要收到的各种信息		
		else if(cmd.Equals ("SwichZone")) {
			HandleSwichZone(dt);
		}else if(cmd.Equals("TaskInfo")) {
			//接受任务相关的通知
			ServerSendList.getInstants ().HandleTaskInfo (dt);
		}
		else if(cmd.Equals ("sendForceMoveInfo")) {
			handleFoceMoveInfo(dt);
		}else if(cmd.Equals ("GameBounsSystem")) {
			ServerSendList.getInstants ().handleGameBounsSystem (dt);
		}else if(cmd.Equals ("lianqige")) {
			ServerSendList.getInstants ().HandleLianqige (dt);
		}else if(cmd.Equals ("userInfoSendHandler")) {
			ServerSendList.getInstants ().handleTeamUserInfoRecive (dt);
		}else if(cmd.Equals ("playerPkMode")) {
			handlePlayerPkMode (dt);
		}else if(cmd.Equals("playerUseBattleItem")){
			ServerSendList.getInstants().HandleUseBattleItemInfo(dt);
		}else if(cmd.Equals("playerOpenIconInBattle")){
			ServerSendList.getInstants().HandleOpenIconEvent(dt);
		}else if(cmd.Equals("ShopEvent")){
			ServerSendList.getInstants().HandleShopEvent(dt);
		}else if(cmd.Equals("playerUseItem")){
			ServerSendList.getInstants().HandleUseItemInfo(dt);
		}else if(cmd.Equals("userDisConnect")){
			userDisconnect(dt);
		}else if(cmd.Equals("time")){
			// Server time arrives as a long under t and is passed to the battle-zone timer.
			long time  = dt.GetLong("t");
			TimeManager.battleZoneInstance.Synchronize(time);
		}else if(cmd.Equals("verfiyBuyIapStore")){
			ServerSendList.getInstants().handleVerfiyBuyIapStore(dt);
		}else if(cmd.Equals("getLoadingProgress")){
			handleLoadingProgress(dt);
		}else if(cmd.Equals("playerFututa")){
			ServerSendList.getInstants().handlePlayerFututa(dt);
		}else if(cmd.Equals("levelOpenCheck")){
			G_SceneManager.handleLevelOpenCheck(dt);
		}else if(cmd.Equals("costLevelExpense")){
			handleCostLevelExpense(dt);
		}else if(cmd.Equals("updataPlayerInfo")){
			ServerSendList.getInstants().handleupdataPlayerInfo (dt);
		}else if(cmd.Equals("ServerPushInfo")){
			ServerSendList.getInstants().handleServerPushInfoUpdata (dt);
		}else if(cmd.Equals("sendLoadingProgress")){
			ChatManager.getInstance().handleUpdataLoadingProgress(dt);
		}else if(cmd.Equals("gamestart")){
			handleGameStart(dt);
		}else if(cmd.Equals("activityNotifyInBattle")){
			ServerSendList.getInstants().HandleActivityNotify(dt);
		}else if(cmd.Equals("equipItem")){
			ServerSendList.getInstants().HandleEquipItemEvent(dt);
		}else if(cmd.Equals("playerPulseInfo")){
			ServerSendList.getInstants().HandlePlayerPulseInfo(dt);
		}else if(cmd.Equals("forceOffLine")){
			ServerSendList.getInstants().handleForceOffLine(dt);
		}else if(cmd.Equals("equipItemWhenRemove")){
			ServerSendList.getInstants().handleEquipItemWhenRemove(dt);
		}else if(cmd.Equals("PlayerEquip")){
			ServerSendList.getInstants().HandlePlayerEquip(dt);
		}else if(cmd.Equals("playerMail")){
			ServerSendList.getInstants().HandlePlayerMail(dt);
		}
		
		//接受对手的操作信息
		else if(cmd.Equals ("sendEnemyBehavior")) {
			//控制单位

			RENLETEC_BattleNetWork.getInstants().handleRecivedAIBehavior(dt);
		}else if(cmd.Equals ("sendActorTransform")) {

			RENLETEC_BattleNetWork.getInstants().handleRecivedTransform(dt);
		}else if(cmd.Equals ("sendColliderInfo")) {
			//接受碰撞信息
			RENLETEC_BattleNetWork.getInstants().handleReciveCollider(dt);
		}else if(cmd.Equals ("sendCreateBulletInfo")) {
			//创建子弹
			RENLETEC_BattleNetWork.getInstants().handleReciveCreateBulletInfo(dt);
		}else if(cmd.Equals ("sendInfoToOtherPlayers")) {
			RENLETEC_BattleNetWork.getInstants().handleReciveInfoToOtherPlayers(dt);
		}else if(cmd.Equals ("sendAllPlayerInfoToMe")) {
			RENLETEC_BattleNetWork.getInstants().handleReciveAllPlayerInfoToMe(dt);
		}
		else if(cmd.Equals ("worldbossmethod")) {
			WorldBossBattleManager.GetOrCreateInstance.HandleMethod(dt);
		}
		else if(cmd.Equals ("WorldBossHandler")) {
			WorldBossBattleManager.GetOrCreateInstance.HandleWorldBossHandler(dt);
		}

        else if(cmd.Equals ("playerRefreshPower")) {
			ServerSendList.getInstants().HandleRefreshPowerEvent(dt);
		}

        //剪革路打完了 到等候区 等候区要刷新看看有没人踢馆
        else if( "zaoyuzhanshuaxin".Equals( cmd ) ) {
            handleZaoyuShuaxinDuishou( dt );
        }
        else if(cmd.Equals ("playerUseItemCommon")) {
			BonusMessageHandler.INSTANCE.HandleplayerUseItemCommon (dt);
        }
        
        // 活动通告消息
        else if( cmd.Equals( "BMB_MSG_HANDLER" ) ) {
            BonusMessageHandler.INSTANCE.execute( dt );
        }
		else{
			Debug.LogWarning("检查这个协议有没有用,cmd:" + cmd);
		}
		
	}
	/// <summary>
	/// A notice about this player marks a newbie-guide break. For others, while a loading screen
	/// exists, a non-empty u_id is reported as left (true); otherwise joinU_id is reported with
	/// false. When both are empty nothing is reported.
	/// </summary>
	public void userDisconnect(ISFSObject dt)
	{
		string u_id = dt.GetUtfString("u_id");
		string u_joinID = dt.GetUtfString("joinU_id");
		if (u_id.Equals (Z_Player_Manager.getInstants ().getU_id ())) {
			C_NewbieGuideManager.SetBreakLine(1,"20");
		}else{
			if(G_LevelLoadingManager.isExist())
			{
				if(string.IsNullOrEmpty(u_id))
				{
					if(!string.IsNullOrEmpty(u_joinID))
					{
						G_LevelLoadingManager.getInstance().acceptPlayerLeftBattle(false, u_joinID);
					}
				}else{
					G_LevelLoadingManager.getInstance().acceptPlayerLeftBattle(true, u_id);
				}
			}
		}
	}

    /// <summary>
    /// Records the world event, then enters a single-player ZHENWUPKAI battle at a fixed level,
    /// district and difficulty 1; the empty room name is replaced in playerJoinBattle by the
    /// player's private room name.
    /// </summary>
    public void ZhenwuPK(string Uid)
    {
        Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(BattleZoneManager.BATTLE_ZONE_SUBTYPE_LUANDOU, 3, 1, 0);
        BattleZoneManager.getInstants().playerJoinBattle(0, 2090101, 290101, string.Empty, 1, BattleZoneManager.BATTLE_ZONE_SUBTYPE_ZHENWUPKAI, 0);
    }

	/// <summary>
	/// A reply whose destination contains BattleZone sends the room request with the values cached
	/// by playerJoinBattle.
	/// </summary>
	public void HandleSwichZone(ISFSObject dt)
	{
		if (dt.GetUtfString ("fromZoneName").Contains ("BattleZone") && smartFox != null) {
		}
		if (dt.GetUtfString ("toZoneName").Contains ("BattleZone")) {
			playerJoinRoom (roomName, levelID, disStrictID, difficult);
		}
	}
	
	/// <summary>
	/// Enemies from the initial list are created first (false marks them as not incident-made), and
	/// only then is the server told creation finished, which sets state 6.
	/// </summary>
	public void HandleSendCreateEnemyInfoToPlayer(ISFSObject dt)
	{
		ISFSArray data_array = dt.GetSFSArray ("Data");
		
		G_FightManager.getInstance ().createEnemyInfo (data_array,false);
		
		EnemyCreateOver ();
	}
	/// <summary>
	/// Incident-spawned enemies are created with the flag true and leave state unchanged.
	/// </summary>
	public void HandleSendCreateEnemyByIncident(ISFSObject dt)
	{
		ISFSArray data_array = dt.GetSFSArray ("Data");
		
		G_FightManager.getInstance ().createEnemyInfo (data_array,true);
	}
	/// <summary>
	/// The Data array holds [isInit, incident id, param]; isInit chooses between first delivery and
	/// a state change of the incident.
	/// </summary>
	public void HandleSendIncidentChange(ISFSObject dt)
	{
		ISFSArray data_array = dt.GetSFSArray ("Data");
		bool isInit = data_array.GetBool (0);
		int incident_id = data_array.GetInt (1);
		int param = data_array.GetInt (2);

		if (isInit) {
			T_IncidentManager.getInstance().reciveEventByServer(incident_id, param);
		}else{
			T_IncidentManager.getInstance().changeStateByServer(incident_id, param);
		}
	}
	/// <summary>
	/// Only result 1 (read from the reslut key) loads anything. A team battle with no current team,
	/// or with a leave requested, returns to the main menu and exits before the room join at the
	/// end.
	/// </summary>
	public void HandlePlayerJoinRoomOK(ISFSObject dt)
	{
		int result = dt.GetInt ("reslut");
		if (result == 1) {
			if (isServerMode == BATTLE_ZONE_TYPE_IN_MUTILY_BATTLE)
			{
				if(ChatManager.getInstance().m_teamCurrent == null || G_GameDataCentre.isRequestLeaveTeam)
				{
					G_SceneManager.toMainMenu();
					Debug.LogError ("看到这行报错的时候，通知一下张三");
					return;
				}
			}
			// These locals hide the fields of the same names, so the scene change below uses the
			// server's level and district rather than the cached ones.
			int levelID = dt.GetInt("levelID");
			int districtID = dt.GetInt ("districtID");
			int difficult = dt.GetInt ("difficult");
			bool isDounbleItem = dt.GetBool("doubleItem");
			RENLETEC_WorldManager.getInstance().setDounbleDrop(isDounbleItem);
			//基本信息
			if (dt.ContainsKey("playerData")) {
				ISFSObject player_data = dt.GetSFSObject ("playerData");
				Z_Player_Manager player_manager = ServerSendList.HandlePlayerInfo(player_data,false);
			}
			// The hired-player list is emptied here for every successful join and refilled only by
			// the single-player branch.
			TeamManager.getInstants().apcpmList.Clear ();
			if (isServerMode == BATTLE_ZONE_TYPE_IN_MUTILY_BATTLE || isServerMode == BATTLE_ZONE_TYPE_IN_PKZONE) {
				startLoadScene = true;
				Debug.Log ("HandlePlayerJoinRoomOK0:success" + "   levelID:" + levelID + "   disctricID:" + districtID);
				state = BATTLE_ZONE_START_CRATEBTSCENE;
				// this.difficult is the value cached by playerJoinBattle, not the difficult just
				// read from the reply.
				G_GameDataCentre.currentDifficulty = this.difficult;
				G_SceneManager.changeScene(levelID,districtID,0);
				// loadProgress is a count followed by uid and progress pairs, so [2, "a", 50, "b",
				// 100] reports two players.
				ISFSArray progressTable = dt.GetSFSArray("loadProgress");
				int loadIndex = 0;
				int size = progressTable.GetInt(loadIndex++);
				for (int i = 0; i < size; ++i )
				{
					string u_id = progressTable.GetUtfString(loadIndex++);
					int progress = progressTable.GetInt(loadIndex++);
					ChatManager.getInstance().handleUpdataLoadingProgress(u_id, progress);
				}
				// The PvP duration stored here is what the PK win and lose handling subtracts
				// elapsed time from.
				Const.PK_TOTAL_TIME = dt.GetInt ("pvpTime");
			} else {



				//如果还有APC人员数据，就当派遣为这种人
				if (dt.ContainsKey("apcCount")) {
					// Hired players arrive under apcData0, apcData1 and so on; each one that
					// parses is marked as a living hired player.
					int employCount = dt.GetInt ("apcCount");
					for(int i = 0 ; i < employCount ; ++ i)
					{
						ISFSObject apc_data = dt.GetSFSObject("apcData"+i);
						if (apc_data != null) {
							Z_Player_Manager p_m = ServerSendList.HandlePlayerInfo(apc_data,false);
							if (p_m != null) {
								p_m.isAPC = true;
								p_m.isAPCDead = false;
								TeamManager.getInstants().apcpmList.Add (p_m);
							}
						}
					}	
				}
				if(subState == BATTLE_ZONE_SUBTYPE_LUANDOU || subState == BATTLE_ZONE_SUBTYPE_LIANQIGE)
				{
					LuandouInfo ldInfo = null;
					if (dt.ContainsKey ("luandouData")) {
						ISFSArray syn_skill_data2 = dt.GetSFSArray ("luandouData");
						ldInfo = LuandouInfo.getInstance();
						ldInfo.GetData(syn_skill_data2,0);
					}

					ISFSObject player_data;
					if (dt.ContainsKey ("luandouplayerData")) {
						player_data = dt.GetSFSObject ("luandouplayerData");				
						if(player_data != null)
						{
							// The number of entries comes from the luandouData player count when
							// that key was present, otherwise 1; entries are keyed 0uid, 1uid and
							// so on.
							int index = 1;
							if (ldInfo != null) {
								index = ldInfo.playerCount;	
							}

							for(int i = 0 ; i < index ; ++ i)
							{
								ISFSObject u_data = player_data.GetSFSObject(i+"uid");
								
								Z_Player_Manager p_m = ServerSendList.HandlePlayerInfo(u_data,false);
								if (p_m != null) {
									Z_Luandou.getInstants().SetLuandouPlayer(p_m);
								}

								TeamManager.getInstants().opplist.Add(p_m);
							}
						}
					}else if(dt.ContainsKey("oppentUids")){

						// In this form each opponent sits under oppUid0, oppUid1 and so on,
						// wrapped in an oppentUid object; only LUANDOU registers them with
						// Z_Luandou, while LIANQIGE adds them only to the opponent list.
						int luandou_player_size = dt.GetInt("oppentUidCount");
						ISFSObject oppents = dt.GetSFSObject("oppentUids");
						for(int i = 0 ; i < luandou_player_size ; ++ i)
						{
							ISFSObject temp_sfs = oppents.GetSFSObject("oppUid"+i);
							ISFSObject luandouPlayer_data = temp_sfs.GetSFSObject("oppentUid");
							if(luandouPlayer_data != null)
							{
								Z_Player_Manager p_m = ServerSendList.HandlePlayerInfo(luandouPlayer_data,false);
								if (p_m != null  && subState == BATTLE_ZONE_SUBTYPE_LUANDOU) {
									Z_Luandou.getInstants().SetLuandouPlayer(p_m);
								}
								TeamManager.getInstants().opplist.Add(p_m);
							}
						}

					}
				}else if(subState == BATTLE_ZONE_SUBTYPE_ZHENWUPKAI)
				{
					if(dt.ContainsKey("oppData"))
					{
						ISFSObject temp_sfs = dt.GetSFSObject("oppData");
						Z_Player_Manager p_m = ServerSendList.HandlePlayerInfo(temp_sfs, false);
						TeamManager.getInstants().opplist.Add(p_m);
					}
				}else if(subState == BATTLE_ZONE_SUBTYPE_WORLDBOSS){
					ISFSObject infoObj = dt.GetSFSObject("worldbosssfsobject");
					if(infoObj != null){
							handleRecivedWorldBossInfo(infoObj);
					}else{
						Debug.LogError("没有获取到世界boss信息");
					}

				}
				// The scene change starts only after opponent and boss data are stored.
				G_SceneManager.changeScene(levelID,districtID,0);

				if(subState == BATTLE_ZONE_SUBTYPE_LIANQIGE)
				{
				}else if(subState == BATTLE_ZONE_SUBTYPE_LUANDOU){
					Z_Player_Manager.getInstants ().getPlayer_Activiybouns_Manager ().recivedEvent (GL_EventEnum.Event_LuanDou);
				}else if(getInstants().subState == BATTLE_ZONE_SUBTYPE_WORLDBOSS){
					Z_Player_Manager.getInstants ().getPlayer_Activiybouns_Manager ().recivedEvent (GL_EventEnum.Event_worldboss);
				}
			}
		} else {
		}
		// Reached for every result except the early return above, so the SmartFox room is joined
		// and timer sync restarted even when the result is not 1.
		smartFox.Send(new JoinRoomRequest(roomName));
		TimeManager.battleZoneInstance.startSyn();
	}
	//怪物专用攻击
	public void handleSendAICommand(ISFSObject dt)
	{
		int userID = dt.GetInt ("userID");
		string pid = dt.GetUtfString ("pid");
		string comand = dt.GetUtfString ("command");
		string comand_type = dt.GetUtfString ("commandType");
		
		RENLETEC_ActorControl ac = RENLETEC_WorldManager.getInstance ().getActorByPid (pid);
		//客户端，如果是自己的，计算操作命令
		if (ac != null && ac.isSelf()) {

			if(comand.Equals("useItem"))
			{
				int itemid = int.Parse(comand_type);
				bool canUse = Z_FightUI_Manager.instance.equip_item_manager.isCanUseItem(itemid);
				if(canUse)
				{
					Z_FightUI_Manager.instance.equip_item_manager.UseItem(itemid);
				}
			}else if(comand == "reborn")
			{
				ac.actor_control_ui.Reborn(null);
			}
		}		
	}
	/// <summary>
	/// An unknown target pid clears the enemy's target instead of keeping the old one.
	/// </summary>
	public void handleRecivedEnemyTarget(ISFSObject dt)
	{
		string EnemyPid = dt.GetUtfString ("EnemyPid");
		string TargetPid = dt.GetUtfString ("TargetPid");

		RENLETEC_ActorControl acEnemy = RENLETEC_WorldManager.getInstance ().getActorByPid (EnemyPid);
		RENLETEC_ActorControl acTarget = RENLETEC_WorldManager.getInstance ().getActorByPid (TargetPid);
		if (acEnemy != null) {
			if (acTarget != null) {
				acEnemy.Aicontrol.SetMyTarget(acTarget);
			}else{
				acEnemy.Aicontrol.SetMyTarget(null);
			}
		}
	}
	/// <summary>
	/// Every branch runs inside one try block; an exception is logged to LogSender and the debug
	/// log and is not rethrown, so a bad packet stops only its own handling.
	/// </summary>
	public void handleItemDrp(ISFSObject dt)
	{
		try {
			string method = dt.GetUtfString ("method");
			if (method.Equals ("getSpecialDrop")) {
				int count = dt.GetInt ("count");
				for (int i = 0; i < count; ++i) {
					// Each drop is item0, item1 and so on. Its itemData array starts with a count
					// and dropItemID.getData returns the next read index. Money, Exp and pID come
					// from the outer object, so every drop gets the same values.
					ISFSObject item = dt.GetSFSObject("item" + i);
					//物品渲染数据
					ISFSArray DropItemIDArray = item.GetSFSArray ("itemData");
					int dropItem_index = 0;
					int itemDropList_size = DropItemIDArray.GetInt (dropItem_index ++);
					ArrayList itemDropList = new ArrayList ();									
					for(int j = 0 ; j < itemDropList_size ; ++ j)
					{
						dropItemID dID = new dropItemID();
						dropItem_index = dID.getData(DropItemIDArray,dropItem_index);
						itemDropList.Add(dID);
					}
					
					int money = 0;
					if (dt.ContainsKey("Money")) {
						money = dt.GetInt ("Money");
					}
					int exp = dt.GetInt ("Exp");
					
					string p_id = dt.GetUtfString ("pID");
					
					RENLETEC_ActorControl ac = RENLETEC_WorldManager.getInstance ().getActorByPid (p_id);
					
					if (ac != null) {
						ac.SetActorDead (-1);		
					}
					
					float floatItem_Pos_x = item.GetFloat ("x");
					float floatItem_Pos_z = item.GetFloat ("z");
					G_FightManager.getInstance ().FallDownItem (p_id, money, exp, itemDropList, 2, new Vector3 (floatItem_Pos_x,0 ,floatItem_Pos_z),null);
				}
			} else if (method.Equals ("killmonster")) {
				//物理飞出去掉落动画
				string p_id = dt.GetUtfString ("pID");
				// With dontDrop the monster is only killed and nothing falls.
				bool dontDrop = dt.GetBool("dontDrop");
				if (dontDrop) {
					RENLETEC_ActorControl ac = RENLETEC_WorldManager.getInstance ().getActorByPid (p_id);
					
					if (ac != null) {
						ac.SetActorDead (-1);		
					}
				}else{
					//物品渲染数据
					ISFSArray DropItemIDArray = dt.GetSFSArray ("itemData");
					int dropItem_index = 0;
					int itemDropList_size = DropItemIDArray.GetInt (dropItem_index ++);
					ArrayList itemDropList = new ArrayList ();									
					for(int j = 0 ; j < itemDropList_size ; ++ j)
					{
						dropItemID dID = new dropItemID();
						dropItem_index = dID.getData(DropItemIDArray,dropItem_index);
						itemDropList.Add(dID);
					}
					
					int money = 0;
					if (dt.ContainsKey("Money")) {
						money = dt.GetInt ("Money");
					}
					int exp = dt.GetInt ("Exp");
					
					ArrayList p_close_list = new ArrayList ();
					int isRandomPos = 0;
					int pos_x = 0;
					int pos_z = 0;
					int rr = 0;
					// With a Random seed, drop offsets are derived by getDropRandom so every
					// client computes the same layout. Position is "x,z" with both parts truncated
					// to int. Each item takes three indices in turn, so item 0 uses 1 to 3 and
					// item 1 uses 4 to 6.
					if (dt.ContainsKey("Random")) {
						isRandomPos = 1;
						rr = dt.GetInt("Random");
						string Position = dt.GetUtfString("Position");
						
						string [] Position_List = Position.Split(',');
						pos_x = (int)float.Parse(Position_List[0]);
						pos_z = (int)float.Parse(Position_List[1]);
						
						int dropItem_index2 = 1;
						for(int i = 0 ; i < itemDropList_size ; ++ i)
						{
							Vector3 item_p = new Vector3();
							item_p.x = getDropRandom(dropItem_index2 ++,rr,-349,349);
							item_p.y = getDropRandom(dropItem_index2 ++,rr,0,399);
							item_p.z = getDropRandom(dropItem_index2 ++,rr,-349,349);
							p_close_list.Add(item_p);
						}
					}
					dropItem_index = 0;
					
					
					// Without a seed the drop falls with no position list and the actor is not
					// killed here.
					if (isRandomPos == 0) {
						G_FightManager.getInstance ().FallDownItem (p_id, money, exp, itemDropList, isRandomPos,Vector3.zero,null);				
					} else if (isRandomPos == 1) {
						RENLETEC_ActorControl ac = RENLETEC_WorldManager.getInstance ().getActorByPid (p_id);

						if (ac != null) {
							ac.SetActorDead (-1);		
						}
						G_FightManager.getInstance ().FallDownItem (p_id, money, exp, itemDropList, isRandomPos,new Vector3(pos_x,0,pos_z),p_close_list);
						// Level updates for teammates arrive keyed by each teammate's u_id.
						for(int i = 0 ; i < TeamManager.getInstants().getPlayerList().Count; i ++)
						{
							TeamPlayer temppp = TeamManager.getInstants().getPlayerList()[i];
							if(dt.ContainsKey(temppp.getPlayerManager().getU_id()))
							{
								ISFSObject t_o = dt.GetSFSObject(temppp.getPlayerManager ().getU_id());
								int t_lv = t_o.GetInt("currentLv");
								temppp.getPlayerManager ().getPlayeInfo ().setActorlv(t_lv);
							}
						}
					}


				}
			} else if (method.Equals ("pickItem")) {
				string i_type = dt.GetUtfString ("type");
				
				// A missing itemObject array is marked basicID -1, meaning nothing is added and
				// the drop is only removed from the ground. Otherwise immediate-use items are
				// consumed, and the rest go to the package unless it is full, in which case a tip
				// is shown. The drop is removed, a sound plays and a system message shows the item
				// name in its rank colour.
				if (i_type.Equals ("notRoll")) {
					bool reslut = dt.GetBool ("reslut");
					bool backsapce_full = dt.GetBool ("packageFull");
					string dropitemPid = dt.GetUtfString ("dropitemPid");
					if (reslut) {				
						
						ISFSArray item_data = dt.GetSFSArray ("itemObject");
						itemObject drop_item = new itemObject ();
						if (item_data != null) {
							drop_item.GetData (item_data, 0);
						}else{
							drop_item.basicID = -1;
						}
						if(drop_item.basicID < 0)
						{
							//表示没有东西，可以拾取
							G_FightManager.getInstance().PickUpItem(Z_Player_Manager.getInstants().actor_control.collider_manager,dropitemPid);
						}else{
							
							bool can_use = canUseImmediteItem(drop_item,dropitemPid);
							
							if(!can_use)
							{
								if(!backsapce_full)
								{
									Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(drop_item,Z_Player_Manager.getInstants(),true);
									playerGetItem(drop_item);
								}else{
									Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageFullSendToM"),0);
								}
								G_FightManager.getInstance().PickUpItem(Z_Player_Manager.getInstants().actor_control.collider_manager,dropitemPid);
								G_MusicManager.playEffectMusic("sys23",true);
								string rank_color = Const.item_rank_colors[drop_item.Rank] + drop_item.item_name + "[-]";
								string text = Z_Tools.ui_chars_get("zhandouzhonghuodewupin")+rank_color;
								MessageManager.getInstants().AddSystemMessage(text,1);
							}
						}
					}else{
						// A false result still removes the drop from the ground, then shows the
						// package-space tip.
						G_FightManager.getInstance().PickUpItem(Z_Player_Manager.getInstants().actor_control.collider_manager,dropitemPid);
						Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"),new Color(1,1,1,1),0);
						//提示包裹位置不足
					}
				} else if (i_type.Equals ("autoRoll")) {
					//roll
					TeamManager.getInstants ().playerAutoRolledItem (dt);
				} else if (i_type.Equals ("PlayerRoll")) {
					TeamManager.getInstants ().playerRolledItem (dt);
				}else if(i_type.Equals("playerRollFinish"))
				{
					TeamManager.getInstants ().playerRollFinish(dt);
				}
				
				
			} else if (method.Equals ("luckDraw")) {
				//关卡幸运翻牌结果
				Z_Player_Manager player = Z_Player_Manager.getInstants();
				string u_id2 = dt.GetUtfString ("u_id");
				string showname = dt.GetUtfString("userName");
				if (string.IsNullOrEmpty(showname)) {
					showname = G_GameDataCentre.getPlayerNameForID(u_id2);
				}
				if(u_id2.Equals(Z_Player_Manager.getInstants().getU_id())){
					C_LuckDataManager.getInstance ().m_isopen = true;
				}
				int position = dt.GetInt ("position");
				int time = dt.GetInt ("time");
				//state : 1成功 -1 消失 -2证明数据找不到
				int state = dt.GetInt ("result");
				if (state < 0) {
					return;
				}
				int gold = dt.GetInt ("actorGold");
				int diamond = dt.GetInt ("actorDiamond");
				if (dt.ContainsKey ("xuanshifanpai")) {
					int t_count = dt.GetInt("xuanshifanpai");
					Z_Player_Manager.getInstants().getPlayeInfo().setFanpaiNum(t_count);
				}
				C_LuckDataManager.getInstance().m_opencount = dt.GetInt("time");
				if (state == 1) {
					C_LuckData ld = new C_LuckData();
					ISFSArray item_data = dt.GetSFSArray ("itemObject");
					int itemObj_index = 0;
					int size = item_data.GetInt (itemObj_index++);
					itemObject item_c = null;
					// The array is a count, then the items, then one more int that replaces the
					// num of the last item. Rewards are granted only when the draw is the local
					// player's. Negative basicIDs are currencies: type 8 is gold, with m_basid 2
					// unless basicID is -2; type 7 is exp with m_basid 1; type 10 is diamonds with
					// m_basid 3. Positive basicIDs go to the package.
					for (int i = 0; i < size; ++i) {
						item_c = new itemObject ();
						itemObj_index = item_c.GetData (item_data, itemObj_index);
						ld.m_basid = item_c.basicID;
						if(u_id2.Equals(player.getU_id()))
						{
							if(0>item_c.basicID)
							{							
								switch(item_c.type)
								{
								case 6:
									break;
								case 8:
									player.getPlayeInfo().AddActorGold(item_c.num);
									if(item_c.basicID != -2)
									{
										ld.m_basid = 2;
									}
									break;
								case 7:
									player.getPlayeInfo().AddExp(item_c.num);
									ld.m_basid = 1;
									break;
								case 10:
									player.getPlayeInfo().AddActorDiamond(item_c.num);
									ld.m_basid = 3;
									break;
								}
							}else if(item_c.basicID > 0)
							{
								player.getPlayer_PackageInfo().getGoods(item_c,player, true);
							}
						}
					}
					if (item_c != null) {
						item_c.num = item_data.GetInt(itemObj_index ++);
					}
					ld.m_itemobj = item_c;
					ld.m_uid = u_id2;
					ld.m_showname = showname;
					ld.m_isopen = true;
					C_LuckDataManager.getInstance().setdata(position,ld);
					// With the settlement screen open the card is flipped now; otherwise [item,
					// position, uid, name] is queued in luckyDrawList.
					if(null != G_SettleAccountsManager.instance)
					{					
						G_SettleAccountsManager.instance.fankai(position,state);
					}else{
						ArrayList list = new ArrayList();
						list.Add(item_c);
						list.Add(position);
						list.Add(u_id2);
						list.Add(showname);
						G_GameDataCentre.luckyDrawList.Add(list);
					}
				} else if (state == 2) {
					C_LuckData ld = new C_LuckData();
					ISFSArray item_data = dt.GetSFSArray ("itemObject");
					int itemObj_index = 0;
					int size = item_data.GetInt (itemObj_index++);
					itemObject item_c = null;
					for (int i = 0; i < size; ++i) {
						item_c = new itemObject ();
						itemObj_index = item_c.GetData (item_data, itemObj_index);
					}
					
					if (item_c != null) {
						item_c.num = item_data.GetInt(itemObj_index ++);
					}
					ld.m_basid = item_c.basicID;
					ld.m_itemobj = item_c;
					ld.m_uid = u_id2;
					ld.m_showname = showname;
					ld.m_isopen = true;
					C_LuckDataManager.getInstance().setdata(position,ld);
					if(null != G_SettleAccountsManager.instance)
					{
						
						G_SettleAccountsManager.instance.fankai(position,state);
						string name = Z_Tools.GetGoodsNameByID(item_c.basicID, true);
						Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("beibaoyimanwupiantongguoyoujianfasong").Replace("XXX",name));
					}else{
						ArrayList list = new ArrayList();
						list.Add(item_c);
						list.Add(position);
						list.Add(u_id2);
						list.Add(showname);
						G_GameDataCentre.luckyDrawList.Add(list);
					}
				}else{
					if(null!=G_SettleAccountsManager.instance)
					{
						G_SettleAccountsManager.instance.acceptLuckyDrawFail(state,u_id2);
					}
				}
				// Gold and diamonds are overwritten with the server's totals, after any additions
				// made above.
				player.getPlayeInfo ().setActorgold (gold);
				player.getPlayeInfo ().setActordiamond (diamond);
			} else if (method.Equals ("pckItemFailed")) {
				string dpid = dt.GetUtfString ("pid");
				string u_id2 = dt.GetUtfString ("enemyPID");
				G_FightManager.getInstance ().item_manager.DestoryItem (dpid);
				//拾取物品失败，若是自己的显示拾取失败
				//若是别人就不渲染UI, 物理飞出去
			}

		}catch(Exception e) {
			LogSender.getInstants().sendLogError("Excption","BattleZone: " + e.Message + " >>> " + e.StackTrace);
			Z_Tools.DebugLogError ("BattleZone: " + e.Message + " >>> " + e.StackTrace);
		}
	}

	/// <summary>
	/// Only type-2 items are consumed on pickup: gold stacks add their Price, hourglass items go to
	/// the timer, and add-buff items apply a buff when their effect list starts with 16, using the
	/// next two numbers. A consumed item is removed from the ground and true is returned; false
	/// tells the caller to store it instead.
	/// </summary>
	public static bool canUseImmediteItem(itemObject item, string dropitemPid)
	{
		if (item.type == 2) {

			if(((Z_Item_data)item.Data).getItem_type() == Const.ITEM_TYPE_JINBIDUI)
			{
				Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(((Z_Item_data)item.Data).Price);
				G_FightManager.getInstance().PickUpItem(Z_Player_Manager.getInstants().actor_control.collider_manager,dropitemPid);
				return true;
			}else if(((Z_Item_data)item.Data).getItem_type() == Const.ITEM_TYPE_SHALOU)
			{
				G_TimerControl.getInstance().pickUpTimerItem((Z_Item_data)item.Data);
				G_FightManager.getInstance().PickUpItem(Z_Player_Manager.getInstants().actor_control.collider_manager,dropitemPid);
				return true;
			}else if(((Z_Item_data)item.Data).getItem_type() == Const.ITEM_TYPE_ADDBUF)
			{
				Z_Item_data data = (Z_Item_data)item.Data;
				int[] buffinfo = Z_Tools.SplitStringToIntArray(data.getEffect());
				if(buffinfo[0]==16)
				{
						if(Z_Player_Manager.getInstants().actor_control != null)
						{
							Z_Player_Manager.getInstants().actor_control.buffManager.recivebuf(null,buffinfo[1],buffinfo[2],1,false);
						}
				}
				G_FightManager.getInstance().PickUpItem(Z_Player_Manager.getInstants().actor_control.collider_manager,dropitemPid);
				return true;
			}
		}

		return false;
	} 
	/// <summary>
	/// Returns a + |rkey * index * index| mod (b - a + 1). For rkey 7, index 2 and range -349..349:
	/// 28 mod 699 is 28, giving -321. The product wraps silently on int overflow, and Math.Abs
	/// throws OverflowException if it lands on int.MinValue.
	/// </summary>
	public int getDropRandom(int index,int rkey,int a,int b)
	{
		int total = Math.Abs(rkey * index * index);
		int dd = b - a + 1;
		dd = total % dd;
		return a + dd;
	}
	/// <summary>
	/// Loads the prefab "bullet" plus the effect id from Effect/Bullet. A move value of 99999
	/// attaches it to the firing actor, the parent name "none" puts it under BulletManager, and any
	/// other name attaches it to that bone. No parent is set when BulletManager is not found.
	/// </summary>
	public void handleAllocBullet(ISFSObject dt)
	{
		string method_name = dt.GetUtfString ("method");
		if (method_name.Equals ("allocBullet")) {
			ISFSArray sfsa = dt.GetSFSArray("bullet_server_info");
			Z_Bullet_ServerInfo bullet_server_info = new Z_Bullet_ServerInfo();
			bullet_server_info.GetData(sfsa);
			Z_Skill_bullet_data_Info bdata = Z_Skill_bullet_data_control.getInstants().GetDataByID(bullet_server_info.getBullet_data_id());
			string bulle_res = "bullet"+bdata.getBulleteffect();
			string p_r = bdata.getParent_res();
			
			GameObject Game_prefab = (GameObject)Instantiate(Z_Tools.LoadResourcesPrefab("Effect/Bullet/"+bulle_res));
			if(bullet_manager == null)
			{
				bullet_manager = GameObject.Find ("BulletManager");
			}
			
			Z_Bullet_MonoManager bm = Game_prefab.GetComponent<Z_Bullet_MonoManager>();
			string fpid = bullet_server_info.getFather_pid();
			Z_Collider_Manager father_Collider_m = null;
			// The loop does not stop at a match, so the last actor with the firing pid wins; with
			// no match the owner stays null.
			foreach (Z_Collider_Manager col_mangaer in G_GameDataCentre.actorList) {
				if (fpid.Equals (col_mangaer.p_id)) {
					father_Collider_m = col_mangaer;
				}
			}
			if(bullet_manager != null)
			{
				if(bdata.getBulletmove1() == 99999)
				{
					Game_prefab.transform.parent = father_Collider_m.myTransform;
				}else if(p_r.Equals("none"))
				{
					Game_prefab.transform.parent = bullet_manager.transform;
				}else{
					Game_prefab.transform.parent = father_Collider_m.MainBone_tran.FindChild(p_r);
				}
			}
			
			string my_pid = bullet_server_info.getMy_pid();
			int st_direction = bullet_server_info.getDirection();
			Vector3 start_pos = bullet_server_info.getStart_pos();
			Vector3 offset_pos = bullet_server_info.getOffset_pos();
			Vector3 start_size = bullet_server_info.getStart_size();
			int ateam = bullet_server_info.getM_team();
			
			float attacke_damage = bullet_server_info.getAttacke_damage();
			float attacker_nu = bullet_server_info.getAttacker_nu();
			float attacker_wsdef = bullet_server_info.getAttacker_wsdef();
			float attacker_truedamage = bullet_server_info.getAttacker_truedamage();
			float attacker_defdamage = bullet_server_info.getAttacker_defdamage();
			float attacker_crt = bullet_server_info.getAttacker_crt();
			float attacker_crt1 = bullet_server_info.getAttacker_crt1();
			float attacker_hit = bullet_server_info.getAttacker_hit();
			float attacker_lv = bullet_server_info.getAttacker_lv();



			bm.Init(father_Collider_m,st_direction, bdata, start_pos,offset_pos,start_size,ateam, attacke_damage, attacker_nu, attacker_wsdef, attacker_truedamage, attacker_defdamage, attacker_crt, attacker_crt1, attacker_hit, attacker_lv,null);
			
		} else if (method_name.Equals ("disAllocBullet")) {
			
		}
	}
	/// <summary>
	/// In server modes, player HP arrives keyed by p_id as [maxHp, hp, maxMp] after battle values
	/// are initialised. Without that data the network maxima are set to 0. The local game starts
	/// only when gamestart is true.
	/// </summary>
	public void handleGameStart(ISFSObject dt)
	{
		bool gameStart = dt.GetBool ("gamestart");
		if (gameStart) {
			if(isServerMode != BATTLE_ZONE_TYPE_SINGLEPLAY)
			{
				if(dt.ContainsKey("playerHpData"))
				{
					ISFSObject playerHpList = dt.GetSFSObject("playerHpData");
					ArrayList playerList = RENLETEC_WorldManager.getInstance().GetPlayerList();
					for(int i = 0; i < playerList.Count;++i)
					{
						RENLETEC_ActorControl ai = (RENLETEC_ActorControl)playerList[i];
						ai.battleInfo.battleValue.initPlayerBattleValue(ai.getPlayerManager().getPlayeInfo().getActorlv(),ai,ai.getPlayerManager());
						if(playerHpList.ContainsKey(ai.p_id))
						{
							ISFSArray playerHp = playerHpList.GetSFSArray(ai.p_id);
							ai.setMyMaxHp(playerHp.GetFloat(0));
							ai.setMyHp(playerHp.GetFloat(1));
							ai.setMyMaxMp(playerHp.GetFloat(2));
							ai.battleInfo.netWorkMaxhp=playerHp.GetFloat(0);
							ai.battleInfo.netWorkMaxMp=playerHp.GetFloat(2);
						}
					}
				}else{
					ArrayList playerList = RENLETEC_WorldManager.getInstance().GetPlayerList();
					for(int i = 0; i < playerList.Count;++i)
					{
						RENLETEC_ActorControl ai = (RENLETEC_ActorControl)playerList[i];
						//NetworkMaxhp代表我老家不是没有这个数据的网络提供来的属性
						//对于联机玩家不会显示旧生命条
						ai.battleInfo.netWorkMaxhp=0;
						ai.battleInfo.netWorkMaxMp=0;
					}
				}
			}
			G_FightManager.getInstance().loadFinishStartGame();
		}
	}
	/// <summary>
	/// Dispatches on the reply's method; the luandouUpload check after the chain is a separate if
	/// and runs on its own match.
	/// </summary>
	public void handleStageInfo(ISFSObject dt)
	{
		string method = dt.GetUtfString ("method");
		if (method.Equals ("singerPlayerEnterWayPoint")) {
			int level = dt.GetInt("level");
			int districID = dt.GetInt("districID");
			int difficult = dt.GetInt("difficult");
			int enterPortalID = dt.GetInt("enterPortalID");
			C_Level_Status cls = C_Level_Status_Control.getInstance().getLevelStatusForID(level,difficult);
			int exPower = cls.getExpendPower();
			G_SceneManager.changeScene(level,districID,enterPortalID);
		} else if(method.Equals ("enterWayPint")){

			int level = dt.GetInt("levelID");
			int districID = dt.GetInt("districtID");
			int enterPortalID = dt.GetInt("enterPortalID");
			// Scene entry by portal marks the load as pending; single player goes straight to
			// state 6, server modes to 4 until sceneChangedOver and enemy creation follow.
			startLoadScene = true;
			//如果本地游戏
			if (getInstants().isServerMode == BATTLE_ZONE_TYPE_SINGLEPLAY) {
				state = BATTLE_ZONE_START_INITOVER;
			}else{
				state = BATTLE_ZONE_START_CRATEBTSCENE;
				C_Level_Status cls = C_Level_Status_Control.getInstance().getLevelStatusForID(level,G_GameDataCentre.currentDifficulty);
			}
			G_MusicManager.playEffectMusic ("sys11", true);
			G_SceneManager.changeScene(level,districID,enterPortalID);
			if(ChatManager.getInstance().m_teamCurrent != null)
			{
				ChatManager.getInstance().enterWayPoint();
			}

		} else if(method.Equals ("FinishStage")) {
			
			// FinishStage applies level-open data, fastest-pass data and the settlement record
			// when their keys are present. Skill points equal the first-finish award plus the
			// evaluation award, so 2 and 1 add 3. Rewards then follow the level type: escort,
			// parkour, or otherwise the main storyline with its luck draw.
			ISFSArray settle_data = dt.GetSFSArray("settleData");


			if(dt.ContainsKey("levelState")){
				ISFSArray openStatus = dt.GetSFSArray("levelState");
			    Z_Player_Manager.getInstants().getLevelStateData().updateLevelOpenInfo(openStatus);
			}
			if(dt.ContainsKey("levelPassTimeInfo"))
			{
				
				LevelSoonestPassInfo lspi = new LevelSoonestPassInfo ();
				ISFSArray pti = dt.GetSFSArray("levelPassTimeInfo");
				lspi.getData (pti,0);
				G_SettleAccountsInfoControl.getInstance().setlevelsoonestpassinfo(lspi);
			}
			if (settle_data != null) {
				G_SettleAccountsInfoControl.getInstance().createSettleAccountsInfo().init(settle_data,0);
			}
			G_SettleAccountsInfo sa = G_SettleAccountsInfoControl.getInstance().getSettleAccountsInfo();
			if (sa != null)
			{
				//添加技能点
				int readySkillPoint = sa.getFirstFinishAwardNum() + sa.getEvaluateAwardNum();
				if(readySkillPoint > 0)
				{
					Z_Player_Manager.getInstants().getSkillManager().m_currentpoint += readySkillPoint;
				}
				int finishTime = dt.GetInt("PassTime");
				int selfFinishTime = dt.GetInt("selfPassTime");
				sa.setFinishTime(finishTime);
				sa.setBestTime(selfFinishTime);
				sa.setqianlv(Z_Player_Manager.getInstants().getPlayeInfo().getActorlv());
				sa.setexp(Z_Player_Manager.getInstants().getPlayeInfo().getActorexp());
				G_LevelManager.instance.acceptSettleAccountsInfo(true);
			}

            //护送
			if(Const.LEVEL_STATUS_TYPE_HUSONG == G_GameDataCentre.currentStatusLevelType)
			{
				int reward_gold = dt.GetInt("rewardGold");
				int reward_exp = dt.GetInt("rewardEXP");
				int reward_xuanshi = dt.GetInt("rewardZhenQi");
				int reward_stone = dt.GetInt("rewardXuanShi");
				Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(reward_gold);
				Z_Player_Manager.getInstants().getPlayeInfo().AddExp(reward_exp);
				Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(reward_stone);
				// rewardItem is a count followed by items read by itemObject.GetData; an empty
				// array adds nothing.
				ISFSArray rewardItem = dt.GetSFSArray("rewardItem");
				int rItem_index = 0;
				ArrayList t_list = new ArrayList();
				if(rewardItem.Size()>0){
					int item_number = rewardItem.GetInt(rItem_index++);
					for(int j = 0; j < item_number ; ++ j)
					{
						itemObject ttttttttt = new itemObject();
						rItem_index = ttttttttt.GetData(rewardItem,rItem_index);
						
						Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(ttttttttt,Z_Player_Manager.getInstants(), true);
					}
				}
				
			}

			else if (G_GameDataCentre.currentStatusLevelType == Const.LEVEL_STATUS_TYPE_PAOKU)
			{
				int addGold = dt.GetInt("addGold");
				int addDiamond = dt.GetInt("addDiamond");
				int aliveTime = dt.GetInt("aliveTime");
				GL_PaoKu_Manager.GetInstance().m_UIData.gameObject.SetActive(false);
				GameObject go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/SettleAccounts/SettleAccounts_PaoKu")) as GameObject;
				GameObject Obj = GameObject.Find("FightUI");
				go.transform.parent = Obj.transform.parent;
				go.transform.localPosition = Vector3.zero;
				go.GetComponent<GL_PaoKuUI_SettleAccounts>().SetHuoBiNum(addGold,addDiamond,GL_PaoKu_Manager.GetInstance().m_iGoldNum,GL_PaoKu_Manager.GetInstance().m_iXuanNum);
				Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(addGold);
				Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(addDiamond);
			}

            //主线剧本
			else{
				// The luck-draw record is reset before the new cards are read; luckDraw is a count
				// followed by basicID, type and num for each card.
				Z_Player_Manager.getInstants().getPlayeInfo().AddExp(sa.getTotalExpAward());
				C_LuckDataManager.getInstance().m_type = -1;
				C_LuckDataManager.getInstance().m_value = -1;
				C_LuckDataManager.getInstance().m_opencount = 0;
				C_LuckDataManager.getInstance().m_isopen = false;
				ISFSArray luck_data =  dt.GetSFSArray ("luckDraw");
				int luck_index = 0;
				ArrayList x_list = new ArrayList();
				if(luck_data.Size()>0){
					int item_num = luck_data.GetInt(luck_index++);
					for(int i = 0 ; i < item_num ; ++ i){
						itemObject ttttttttt = new itemObject();
						ttttttttt.basicID = luck_data.GetInt(luck_index++);
						ttttttttt.type = luck_data.GetInt(luck_index++);
						ttttttttt.num = luck_data.GetInt(luck_index++);
						C_LuckDataManager.getInstance().setluckdata(i,ttttttttt);
						x_list.Add(ttttttttt);
					}
				}
				
				// isServerMode 0 is single player; only there do hired players trigger the world
				// event.
				if(getInstants().isServerMode == BATTLE_ZONE_SUBTYPE_NONE)
				{
					if(G_GameDataCentre.employApcList.Count > 0){

						Z_Player_Manager.getInstants ().getPlayer_QuestInfo ().updataWorldEvent (
							BattleZoneManager.BATTLE_ZONE_SUBTYPE_LUANDOU,
							BattleZoneManager.BATTLE_ZONE_SUBTYPE_LUANDOU,1,0);
					}
				}else{
					LogSender.getInstants().sendLog("FinishStage;mutily_battle");
				}
			}

			SL_DataStatistics.onLevelEnd(G_GameDataCentre.currentLevelID + "", true);

		} else if(method.Equals ("FinishStageForZhenHun")) {
			int reward_exp = dt.GetInt ("awardExp");
			int reward_gold = dt.GetInt ("awardGold");
			int reward_zhenHun = dt.GetInt ("awardZhenQi");
			
			Z_Player_Manager.getInstants ().getPlayeInfo ().AddExp (reward_exp);
			Z_Player_Manager.getInstants ().getPlayeInfo ().AddActorGold (reward_gold);
			
			//添加甄魂
			G_PulseBaseData p_data = (Z_Player_Manager.getInstants ().getGAcupointDynamicDataControl ().getgPulseBaseDataControl ().GetPluseBaseDataList ()[0]) as G_PulseBaseData;
			p_data.AddEnergy(reward_zhenHun, p_data.getEnergy()+reward_zhenHun);

			//显示经验和
			G_LevelManager.instance.acceptZhenHunSettleAccounts(reward_exp,reward_gold,reward_zhenHun);
			SL_DataStatistics.onLevelEnd(G_GameDataCentre.currentLevelID + "", true);
		} else if(method.Equals ("Reborn")) {

			C_WaiteControl.HideDialog();
			string u_id = dt.GetUtfString ("u_id");
			int result = dt.GetInt ("result");
			int reborn_type = dt.GetInt("reborn_type");
			int price = dt.GetInt("price");
			float pos_x = dt.GetFloat("reborn_pos_x");
			float pos_y = dt.GetFloat("reborn_pos_y");
			float pos_z = dt.GetFloat("reborn_pos_z");
			int aliveTime = dt.GetInt("aliveTime");
			
			Z_Player_Manager zp = null;
			Z_Collider_Manager zc = null;
			RENLETEC_ActorControl acontrol = null;
			if(getInstants().isServerMode == 0)
			{
				zp = Z_Player_Manager.getInstants();
				acontrol = zp.actor_control;
			}else{
				RENLETEC_ActorControl co_ac = RENLETEC_WorldManager.getInstance().getActorByPid(u_id);
				zp = co_ac.getPlayerManager();

				if (u_id.Equals(Z_Player_Manager.getInstants().getU_id()))
				{
					zp = Z_Player_Manager.getInstants();
				}

				acontrol = co_ac;
				acontrol.myTransform.localPosition = new Vector3 (pos_x,pos_y,pos_z);
			}
			
			Z_Tools.DebugLog("result:"+result+" reborn_type:"+reborn_type+" price:"+price);
			// Only the player's own revival is paid for: type 0 adds one relive coin and type 1
			// deducts the price in diamonds and sets the alive time. Every success applies buff
			// 281 at level 1 and runs the Reborn UI.
			if(result == 1)
			{
				if(zp!= null && u_id.Equals(Z_Player_Manager.getInstants().getU_id()))
				{
					if(reborn_type == 0)
					{
						zp.getPlayeInfo().AddReliveCoin (1);
					}else if(reborn_type == 1)
					{
						//扣钻石
						zp.getPlayeInfo().AddActorDiamond(-price);
						zp.actor_control.actor_control_ui.aliveTime = aliveTime;
						LogSender.getInstants().sendLog("Reborn;"+price);
					}
				}

				zp.actor_control.buffManager.recivebuf(zp.actor_control,281,1,0);
				zp.actor_control.actor_control_ui.Reborn(zp);
				Const.setGameActorControl(true);
			}else{
				//提示玄石不足，无法复活
				if(zp != null && u_id.Equals(Z_Player_Manager.getInstants().getU_id()))
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("xuanshibuzuwuffh"),0);
					if(getInstants().isServerMode == 0)
					{
						zp.actor_control.actor_control_ui.RebornCancel();
					}else{
					}
				}
			}
		} else if(method.Equals ("SynSp")) {
			string id = dt.GetUtfString ("u_id");
			TeamPlayer tp = TeamManager.getInstants ().getTeamPlayerByU_id (id);
			
			if (tp != null) {
				float tempSp = dt.GetFloat ("sp");
				tp.getPlayerManager ().getPlayer_fight_battleValue ().current_sp = tempSp;
				Z_FightUI_Team.isUpdateTeamHp = true;
			}
		}else if(method.Equals ("StageLose")) {

			G_LevelManager.instance.openUI(1,0);
			
		}else if(method.Equals ("AiSwitch")) {
			string u_id = dt.GetUtfString ("u_id");
			bool isAi = dt.GetBool ("isai");
			int result = dt.GetInt("reslut");
			RENLETEC_ActorControl ac = RENLETEC_WorldManager.getInstance().getActorByPid(u_id);
			if(ac != null)
			{
				ac.setAi(isAi);
			}
			
			if (result == 1) {
				int gold = dt.GetInt ("gold");
				int guaji_level = dt.GetInt("guaji");
				if(isAi && Z_Player_Manager.getInstants().getU_id().Equals(u_id))
				{
					Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(gold);
					Z_Player_Manager.getInstants().getPlayeInfo().setGuajiNum(guaji_level);
				}
			} else {
				if (Z_Player_Manager.getInstants().getU_id().Equals(u_id)) {
				}
			}
		}
        // Stone, medal count and gold are overwritten with server totals, special states are
        // cleared, and the result tip is shown.
        if ("luandouUpload".Equals(method)) {
            int tpp = dt.GetInt("type");
            int tpp1 = dt.GetInt("moneyAdd");
            int tpp2 = dt.GetInt("actorGold");
            int tpp3 = dt.GetInt("selfCup");
            int tpp4 = dt.GetInt("oppCup");
            int tpp5 = dt.GetInt("reslut");
            int timeCheckDacheng = dt.GetInt("dacheng_result");

            int tpp6 = dt.GetInt("selfCupAddCount");
            int tpp7 = dt.GetInt("oppCupAddCount");
            int tpp8 = dt.GetInt("actorStone");
            Z_Player_Manager.getInstants().getPlayeInfo().setActorStone(tpp8);
            Z_Luandou.getInstants().setLuandou_jiangpai_num(tpp3);
            LuandouInfo.getInstance().player_jiangpai_num = tpp6;

            Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(tpp2);

            
            if(Z_Player_Manager.getInstants().actor_control != null && Z_Player_Manager.getInstants().actor_control.buffManager != null)
            {
                Z_Player_Manager.getInstants().actor_control.buffManager.ClearAllSpecialState();
            }
			Z_FightUI_LuanDouTip.ShowLuanDouTip(tpp, tpp5, tpp1, tpp2, tpp3, tpp4, timeCheckDacheng,tpp6,tpp7);

        }
	}
	
	/// <summary>
	/// Dispatches on method: FinishInfo opens a UI for a duration, WayPoint shows or hides a
	/// portal, and userLeftBattle marks a departed player.
	/// </summary>
	public void handleSendStageInfo(ISFSObject dt)
	{
		string method = dt.GetUtfString ("method");
		if (method.Equals ("FinishInfo")) {
			int UIID = dt.GetInt ("uiID");
			float timeDur = dt.GetFloat ("timeDur");
			G_LevelManager.instance.openUI(UIID,timeDur);
		} else if (method.Equals ("WayPoint")) {
			
			int pointID = dt.GetInt ("pointID");
			bool visable = dt.GetBool ("visable");
			G_LevelManager.instance.changePortalState(pointID, visable);
			
		} else if (method.Equals ("userLeftBattle")) {
			string u_id = dt.GetUtfString ("u_id");
			string u_joinID = dt.GetUtfString ("joinU_id");
			// In PK mode the actor is not marked; in other modes it is flagged as leaving with
			// state 520. The loading-screen report that follows uses the same rules as
			// userDisconnect.
			if (getInstants ().isServerMode == BATTLE_ZONE_TYPE_IN_PKZONE) {
			} else {
				RENLETEC_ActorControl ac = RENLETEC_WorldManager.getInstance ().getActorByPid (u_id);
				if (ac != null) {
					ac.isLeave = true;
					ac.currentState = 520;
				}
				
			}
			if(G_LevelLoadingManager.isExist())
			{
				if(string.IsNullOrEmpty(u_id))
				{
					if(!string.IsNullOrEmpty(u_joinID))
					{
						G_LevelLoadingManager.getInstance().acceptPlayerLeftBattle(false, u_joinID);
					}
				}else{
					G_LevelLoadingManager.getInstance().acceptPlayerLeftBattle(true, u_id);
				}
			}
		}
	}
	
	/// <summary>
	/// Any missing actor returns early, which also skips the log and chat notice at the end. The
	/// winner's winType picks PK_SUC for 0, PK_SUC_WAN for 1 and PK_SUC_XIAN for 2, and the camera
	/// centres on the winner.
	/// </summary>
	public void handlePlayerPkMode(ISFSObject dt)
	{
		string method = dt.GetUtfString ("method");
		if (method.Equals ("userDead")) {
			string luser_id = dt.GetUtfString ("dead_uid");
			
			RENLETEC_ActorControl ac = RENLETEC_WorldManager.getInstance().getActorByPid(luser_id);
			
			if (ac == null)
				return;
			ac.SetActorDead (-1);


		} else if (method.Equals ("Win")) {
			
			string wuser_id = dt.GetUtfString ("win_uid");
			string wopp_id = dt.GetUtfString ("opponentID");
			int subState = dt.GetInt ("subState");
			int winType = dt.GetInt ("winType");


			RENLETEC_ActorControl ac = RENLETEC_WorldManager.getInstance().getActorByPid(wuser_id);
			
			if (ac == null)
				return;

			if (ac.myTransform != null) {
				G_CameraController.instance.setPosition(ac.myTransform.localPosition,7,subState,ac.getPlayerManager().getPlayeInfo().getProfession());
			}
			if (ac.p_id.Equals(Z_Player_Manager.getInstants().getU_id())) {
				if(winType == 0)
				{
					ac.PK_State(RENLETEC_ActorControl.PK_STATE.PK_SUC);
				}else if(winType == 2)
				{
					ac.PK_State(RENLETEC_ActorControl.PK_STATE.PK_SUC_XIAN);
				}else if(winType == 1)
				{
					ac.PK_State(RENLETEC_ActorControl.PK_STATE.PK_SUC_WAN);
				}
				if(Z_Player_Manager.getInstants().getPlayer_ArenaInfo() != null
				   && Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_selectmodel != null)
				{
				}
				C_JiangeJiesuanManager.ShowJieSuan(G_PanelRoot.instance.promptRoot,subState);
			}
			
			RENLETEC_ActorControl ac2 = RENLETEC_WorldManager.getInstance().getActorByPid(wopp_id);
			
			if (ac2 == null)
				return;
			
			ac2.PK_State(RENLETEC_ActorControl.PK_STATE.PK_FAIL);
			if(dt.ContainsKey("PK_time"))
			{
				float PK_time = dt.GetFloat("PK_time");
				// The shown time is the total PvP time minus elapsed plus 6, e.g. 180 and 60 give
				// 126, then the timer pauses; the lose path adds 5 instead.
				Const.PK_TIME = Const.PK_TOTAL_TIME - PK_time + 6;
				Const.PK_TIME_PAUSE = true;
			}
			
			LogSender.getInstants().sendLog("PkMode;QieCuo;win");
			ChatManager.getInstance().someoneLeave(1);
		
			return;
		} else if (method.Equals ("Lose")) {
			
			string luser_id = dt.GetUtfString ("lose_uid");
			string lopp_id = dt.GetUtfString ("opponentID");
			int subState = dt.GetInt ("subState");
			int winType = dt.GetInt ("winType");
			
			
			RENLETEC_ActorControl lac = RENLETEC_WorldManager.getInstance().getActorByPid(luser_id);
			
			if (lac == null)
				return;
			
			if (lac.isSelf()) {
				Z_Hall_MonoManager.isShowGameHelper = true;
				lac.PK_State(RENLETEC_ActorControl.PK_STATE.PK_FAIL);
				C_JiangeJiesuanManager.ShowJieSuan(G_PanelRoot.instance.promptRoot,subState);

            }


			RENLETEC_ActorControl wac = RENLETEC_WorldManager.getInstance().getActorByPid(lopp_id);
			if (G_CameraController.instance != null && wac != null && wac.myTransform != null) {
				G_CameraController.instance.setPosition(wac.myTransform.localPosition,7,subState,wac.getPlayerManager().getPlayeInfo().getProfession());
			}
			if(winType == 0)
			{
				wac.PK_State(RENLETEC_ActorControl.PK_STATE.PK_SUC);
			}else if(winType == 2)
			{
				wac.PK_State(RENLETEC_ActorControl.PK_STATE.PK_SUC_XIAN);
			}else if(winType == 1)
			{
				wac.PK_State(RENLETEC_ActorControl.PK_STATE.PK_SUC_WAN);
			}
            

			if(dt.ContainsKey("PK_time"))
			{
				float PK_time = dt.GetFloat("PK_time");
				Const.PK_TIME = Const.PK_TOTAL_TIME - PK_time + 5;
				Const.PK_TIME_PAUSE = true;
			}

			LogSender.getInstants().sendLog("PkMode;QieCuo;lose");
			ChatManager.getInstance().someoneLeave(1);
		
			return;
		}
	}
	/// <summary>
	/// Falls back to the two lower difficulties when no status exists, so difficulty 3 tries 3,
	/// then 2, then 1. Gold, power, diamonds and hiring costs are deducted locally, and the energy
	/// use is reported as an event.
	/// </summary>
	public void handleCostLevelExpense(ISFSObject dt)
	{
		int levelID = dt.GetInt("levelID");
		int diff = dt.GetInt("difficulty");
		
		G_LevelInformation li = G_LevelInformationControl.getInstance ().getLevelInformationForID (levelID);
		
		C_Level_Status cs = C_Level_Status_Control.getInstance ().getLevelStatusForID (levelID, diff);
		if (cs == null) {
			cs = C_Level_Status_Control.getInstance ().getLevelStatusForID (levelID, diff - 1);
			if (cs == null) {
				cs = C_Level_Status_Control.getInstance ().getLevelStatusForID (levelID, diff - 2);				
			}
		}

		Z_Player_Manager zz = Z_Player_Manager.getInstants ();
		
		zz.getPlayeInfo ().AddActorGold (-cs.getExpendGold ());
		zz.getPlayeInfo ().addPower (-cs.getExpendPower ());	
		Z_Player_Manager.getInstants ().getPlayer_Activiybouns_Manager ().recivedEvent (GL_EventEnum.Event_Consume_Energy, 0, cs.getExpendPower ());

		zz.getPlayeInfo ().AddActorDiamond (-cs.getExpendDiamond ());
		zz.getPlayeInfo ().AddActorGold (-G_GameDataCentre.employGoldNum);
		zz.getPlayeInfo ().AddActorDiamond (-G_GameDataCentre.employDiamondNum);
		LogSender.getInstants ().sendLog ("guyong;tongqian;"+G_GameDataCentre.employGoldNum+";xuanshi;"+G_GameDataCentre.employDiamondNum);


        if (subState == BattleZoneManager.BATTLE_ZONE_SUBTYPE_LUANDOU || subState == BattleZoneManager.BATTLE_ZONE_SUBTYPE_LIANQIGE)
        {

        }
		else if("zhenhunguanqia".Equals(li.getLevelType())){
			// The daily soul-level count rises except in team battles while server event 6 is on;
			// luandou and lianqige never count.
			if(isServerMode != BattleZoneManager.BATTLE_ZONE_TYPE_IN_MUTILY_BATTLE || !RENLETEC_WorldManager.getInstance().getSeverEventOnOff(6))
			{
				zz.getPlayeInfo().AddEveryDayZhenHunTimes(1);
			}
		}
		if (G_GameDataCentre.isFututa == true) {
			G_FuTuTaBaseData.getInstants ().addChallengeNumForDay(-1);
		}
		
		string actorUseCailiao = cs.getExpendItem ();
		ArrayList cailiaoList = Z_Tools.createIntListFromString (actorUseCailiao);
		// When the level's material list has more than one entry, the server's usedCailiao array
		// (a count followed by items) is passed item by item to getGoods.
		if (cailiaoList.Count > 1) {
			ISFSArray cailiao = dt.GetSFSArray("usedCailiao");
			int cIndex = 0;
			int cSize = cailiao.GetInt(cIndex++);
			for(int i = 0 ; i < cSize ; ++ i)
			{
				itemObject cailiaoChara = new itemObject();
				cIndex = cailiaoChara.GetData(cailiao,cIndex);
				zz.getPlayer_PackageInfo().getGoods(cailiaoChara,Z_Player_Manager.getInstants(),true);
			}
		}
		
	}
	/// <summary>
	/// A null payload goes to settlement; otherwise the panel opens and the opponent is brought in
	/// by the coroutine.
	/// </summary>
	private void handleZaoyuShuaxinDuishou( ISFSObject dt ) {
		if ( dt == null ) {
            GL_ZaoyuzhanManager.GetInstance().ChuFaJieSuan();
		}
		else {
			GL_ZaoyuzhanManager.GetInstance().ChuFaPanel();
			StartCoroutine( ShuaxinDuishou( dt ) );
		}
	}
	/// <summary>
	/// The opponent's data is parsed at once; the actor appears after 3 seconds, which starts the
	/// fight, and the dialogue follows 1.5 seconds later.
	/// </summary>
	private IEnumerator ShuaxinDuishou( ISFSObject dt ) {
		Z_Player_Manager duishou = ServerSendList.HandlePlayerInfo( dt, false );
		yield return new WaitForSeconds( 3 );
		RENLETEC_ActorControl control = G_FightManager.getInstance().CreateZaoyuDuishou(duishou);
		GL_ZaoyuzhanManager.GetInstance().ChuFaZhanDou(control);
		yield return new WaitForSeconds( 1.5f );
		GL_ZaoyuzhanManager.GetInstance().ChuFaDuiHua();
		yield return null;
	}
}

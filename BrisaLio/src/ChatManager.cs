/*
 * Runs the client side of the chat-zone connection as a singleton MonoBehaviour. start() creates a
 * SmartFox client, OnConnect logs in, and Update pumps queued events on the main thread. Outgoing
 * requests are SFSObjects built by many small methods and sent as extension requests through
 * sendMessage. Most use the ClientChatRequest command with a RequestType key inside, while the
 * arena and fengsheng paths use their own command names. Incoming extension responses reach
 * onExtensionResponse, which routes on the cmd string to handlers that update the shared team
 * state in m_teamCurrent, m_pkZone, m_fastTeam and teamList, or pass the data to other managers.
 * Handlers report to the UI mostly by setting static g_ flags and fields on panel classes, and a
 * lost connection tears everything down through dectorySmart.
 */
using UnityEngine;
using System.Collections;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Core;
using Sfs2X.Util;
using Sfs2X.Entities.Data;
using System.Collections.Generic;
using System.Text;

public class ChatManager : MonoBehaviour {
	/// <summary>
	/// Same value that OnLogin stores in state once the zone login completes; clear puts state back
	/// to 0.
	/// </summary>
	public const int CHATZONE_INIT_OVER = 1;

	/// <summary>
	/// Extension command used by most requests in this class; the server tells them apart by the
	/// RequestType string each payload carries.
	/// </summary>
	private const string banonchatrequest = "ClientChatRequest" ;

	/// <summary>
	/// 0 after clear, 1 after OnLogin; nothing else in this class writes it.
	/// </summary>
	public int state;
	/// <summary>
	/// Created in start and set to null by dectorySmart. sendMessage and Update check it before any
	/// use, so calls made while it is null are skipped.
	/// </summary>
	public SmartFox m_sfManager;
	/// <summary>
	/// Team the local player belongs to or is creating. bulidTeam leaves it at state 1 while the
	/// create request is pending, and isInTeam treats that state as "no team".
	/// handleTeamCreateSUccess and handleInvteToTeam set state 2.
	/// </summary>
	public Team m_teamCurrent;
	/// <summary>
	/// Team for a PvP battle room. It is built on a pvpSystem accept or an arena reply 65547, and
	/// cleared by leftBattle in server mode 3.
	/// </summary>
	public Team m_pkZone;
	/// <summary>
	/// Team for the fast-matching path. This class reads it, sets its leader and nulls it in clear
	/// and after a successful leave, but never creates it.
	/// </summary>
	public Team m_fastTeam;
	/// <summary>
	/// Teams known from the server's list. HandleListUpdata replaces the whole list, created teams
	/// are added, and teams whose member count reaches zero are removed.
	/// </summary>
	private List<Team> teamList = new List<Team>();

	/// <summary>
	/// Set by PVPSystemTip from the last incoming prompt. The PVP_Request callbacks send their
	/// reply to this id and do nothing while it is empty.
	/// </summary>
	private string opponentID = string.Empty;

	/// <summary>
	/// Used both as the command name for outgoing arena and tishi requests and as the cmd value
	/// that onExtensionResponse matches for arena replies.
	/// </summary>
	private string m_arenasystem = "arenaSystem";
	/// <summary>
	/// Responses with this cmd go to GL_HolyBattleHandler; fengshengArena sends its requests under
	/// the same name.
	/// </summary>
	private string m_fengshengSystem = "fengshengSystem";
	/// <summary>
	/// Only matched on incoming responses, which are routed to handleTiShiMessageSystem.
	/// </summary>
	private string m_messagesystem = "messageSystem";
	/// <summary>
	/// Unity creates this component, and Awake then registers the instance as the singleton.
	/// </summary>
	private ChatManager()
	{

	}
	/// <summary>
	/// These statics are read from G_GameDataCentre once, when the class's static fields are
	/// initialised. Later changes to the server or port there do not reach start; only zone is read
	/// again, in OnConnect.
	/// </summary>
	public static string m_strServerIP = G_GameDataCentre.getChatServer();
	public static int m_nPort = G_GameDataCentre.getChatZonePort();
	public static string zone = G_GameDataCentre.getChatName();
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy only while it still refers to the object being
	/// destroyed.
	/// </summary>
	private static ChatManager s_instance = null;
	/// <summary>
	/// Returns null before any Awake or after the registered instance is destroyed. Many methods
	/// here call getInstance() rather than using this, which is the same object while the singleton
	/// is live.
	/// </summary>
	public static ChatManager getInstance()
	{
		return s_instance;
	}
	
	/// <summary>
	/// Requests made with no client, or while disconnected, are dropped without queueing or error,
	/// so callers get no sign that nothing was sent.
	/// </summary>
	public void sendMessage(string method, ISFSObject so)
	{
		if (m_sfManager != null && this.m_sfManager.IsConnected)
		{
			ExtensionRequest er = new ExtensionRequest (method, so);
			m_sfManager.Send (er); 
		}
	}

	/// <summary>
	/// Does nothing unless isInTeam is true. Every entry whose uid matches pid receives the same
	/// manager, so duplicate entries are all updated.
	/// </summary>
	public void SetPlayer_BattleValue_Manager(string pid, Player_BattleValue_Manager setdata)
	{
		if(!isInTeam())
		{
			return;
		}
		for(int i = 0;i <m_teamCurrent.listTeamPlayer.Count;i++)
		{
			if(pid.Equals(m_teamCurrent.listTeamPlayer[i].getM_uid()))
			{
				m_teamCurrent.listTeamPlayer[i].m_tempbattle = setdata;
			}
		}
	}

	/// <summary>
	/// False both with no team and with a team still at state 1, which is the pending state
	/// bulidTeam sets before the server confirms creation.
	/// </summary>
	public bool isInTeam()
	{
		if(m_teamCurrent == null || m_teamCurrent.state == 1)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Follows the same rule as isInTeam: a missing or pending team counts as zero members.
	/// </summary>
	public int getTeamMeberCount()
	{
		if(m_teamCurrent != null && m_teamCurrent.state != 1)
		{
			return m_teamCurrent.listTeamPlayer.Count;
		}
		return 0;
	}

	/// <summary>
	/// Returns false only when there is a current team and u_id is found among its players. In
	/// every other case, including when there is no current team, it returns true.
	/// </summary>
	public bool isInTeamOrPlayerInTeam(string u_id)
	{
		if(m_teamCurrent != null)
		{
			C_Player_showInfo showInfoTemp = m_teamCurrent.getPlayerShowInfoByID(u_id);
			if(showInfoTemp != null)
			{
				return false;
			}
		}
		return true;
	}

	public List<Team> getTeamList()
	{
		return teamList;
	}

	/// <summary>
	/// Linear search of teamList using case-sensitive string Equals. It returns the first match, or
	/// null when no team has that name.
	/// </summary>
	public Team getTeamByName(string teamName)
	{
		foreach (Team t in teamList)
		{
			if (t.m_strTeamName.Equals(teamName))
				return t;
		}
		return null;
	}
	
	// Use this for initialization
	void Awake()
	{
		// If more than one instance wakes, the last one to run Awake becomes the singleton.
		s_instance = this;
	}
	
	void OnDestroy()
	{
		// Keeps the destruction of a second copy from clearing the reference to the live
		// singleton.
		if (this == s_instance)
		{
			s_instance = null;
		}
	}

	/// <summary>
	/// Unity does not call this lowercase method by itself, so the connection starts only when
	/// other code invokes it. The listeners are attached before Connect so that the asynchronous
	/// connection result is caught when Update processes events.
	/// </summary>
	public void start()
	{
		m_sfManager = new SmartFox(false);
		
		m_sfManager.AddEventListener(SFSEvent.CONNECTION, OnConnect);
		m_sfManager.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectLost);
		m_sfManager.AddEventListener(SFSEvent.LOGIN, OnLogin);
		
		m_sfManager.AddEventListener(SFSEvent.EXTENSION_RESPONSE, onExtensionResponse);
		// Connect returns at once; the outcome arrives as a CONNECTION event handled by OnConnect
		// during a later ProcessEvents.
		m_sfManager.Connect(m_strServerIP, m_nPort);
		Debug.Log ("connect chatZone:" + m_strServerIP + " :" + m_nPort);
	}


	// Update is called once per frame
	void Update ()
	{ 
		if (m_sfManager != null)
		{
			// Queued client events are dispatched here on the main thread whenever a client
			// exists; the time sync runs only while connected.
			m_sfManager.ProcessEvents();
			if (m_sfManager != null && this.m_sfManager.IsConnected)
			{
	            TimeManager.ChatZoneInstance.Update();
			}
		}
		
	}

	/// <summary>
	/// Drops all three team references, resets state to 0 and clears the team status data. It does
	/// not touch teamList or the connection.
	/// </summary>
	public void clear()
	{
		m_teamCurrent = null;
		m_pkZone = null;
		m_fastTeam = null;
		C_TeamPanelManager.g_refreshmyteam = true;
		state = 0;
		C_TeamStatusData.getInstants().cleardata();
	}
	
	/// <summary>
	/// clear runs first so the team state is gone even if the client is already null. Afterwards
	/// m_sfManager is null, so sendMessage and Update do nothing until start is called again.
	/// </summary>
	public void dectorySmart()
	{
		clear();
		if (m_sfManager != null)
		{
			m_sfManager.Disconnect();
			m_sfManager.HandleClientDisconnection("kill");
			m_sfManager.RemoveAllEventListeners();
			m_sfManager = null;
		}
	}
	
	public int IsHeader() //1  not in team      2  is team leader   3  is not team leader
	{	
		// Compares the local player's uid with the current team's TeamLeader string; a pending
		// team at state 1 gives 1.
		if (getInstance().isInTeam()) {
			if (Z_Player_Manager.getInstants ().getU_id ().Equals (getInstance ().m_teamCurrent.TeamLeader))
					return 2;
			return 3;
		}
		return 1;
	}


	/// <summary>
	/// success and errorMessage are read from the event, but whether to log in depends only on
	/// IsConnected. The login uses the device id from PlayerDevID as the user name with an empty
	/// password, in the zone name re-read from G_GameDataCentre.
	/// </summary>
	public void OnConnect(BaseEvent evt) {
		bool success = (bool)evt.Params["success"];
		string error = (string)evt.Params["errorMessage"];
		
		if (this.m_sfManager.IsConnected)
		{
			zone = G_GameDataCentre.getChatName();
			this.m_sfManager.Send(new LoginRequest(PlayerDevID.getInstants().u_id, string.Empty, zone));   
		}
	}

	/// <summary>
	/// A dropped connection tears down the client and all team state through dectorySmart, then
	/// reports to C_NewbieGuideManager with the fixed arguments shown.
	/// </summary>
	public void OnConnectLost(BaseEvent e) {
		string reason = (string)e.Params["reason"];
		Z_Tools.DebugLogError("chatzone OnConnectLost:"+reason);
		dectorySmart();
		C_NewbieGuideManager.SetBreakLine(1,"42");
	}


	/// <summary>
	/// Each login replaces TimeManager.ChatZoneInstance with a fresh instance and starts syncing.
	/// Server "time" replies are fed into it by onExtensionResponse, and Update drives it each
	/// frame while connected.
	/// </summary>
	public void OnLogin(BaseEvent e) 
	{
		this.state = 1;

        TimeManager.ChatZoneInstance = new TimeManager();
        TimeManager.ChatZoneInstance.startSyn();
    }

	//joinCity
	public void joinCity(int levelID,int districtID,int showNum)
	{
		SFSObject so = new SFSObject();
		so.PutUtfString("u_id",Z_Player_Manager.getInstants().getU_id());
		// Only two level ids are sent as given: 3999996 and 3999998 both go out as 3999996, and
		// every other id goes out as 110110. For example, joinCity(3999998, 2, 10) sends levelID
		// 3999996 with districtID 2 and showNum 10.
		if (levelID == 3999996 || levelID == 3999998)
		{
			so.PutInt("levelID",3999996);
		}
		else 
		{
			so.PutInt("levelID",110110);
		}
		so.PutInt("districtID",districtID);
		so.PutUtfString("zoneID",PlayerDevID.getInstants().zone.getId());
		so.PutInt("showNum",showNum);
		so.PutUtfString("RequestType", "joinMainCityRoom");
		// teamName is added only when the player is in a confirmed team, so a pending team is not
		// reported.
		if(getInstance().isInTeam())
		{
			so.PutUtfString("teamName",getInstance().m_teamCurrent.m_strTeamName);
		}
		getInstance().sendMessage(banonchatrequest,so);
	}


	public void OnJoinRoom(BaseEvent e)
	{
	}
	
	public void OnJoinRoomError(BaseEvent e)
	{
	}
	
	public void OnRoomAdded(BaseEvent e)
	{
	}
	
	public void OnRoomCreationError(BaseEvent e)
	{
		// Sets the same two flags that the createFailed branch of handleTeamCreateSUccess sets.
		C_CreateTeamPanelManager.g_result = false;
		C_CreateTeamPanelManager.g_recivecreate = true;
	}
	
	public void OnUserExitRoom(BaseEvent e)
	{
	}

	/// <summary>
	/// Sent under its own "serverNotice" command with an empty payload; the reply carries the same
	/// cmd and is handled by handleServerNotice.
	/// </summary>
	public void getServerNotice()
	{
		ISFSObject so = new SFSObject();
		getInstance().sendMessage("serverNotice",so);
	}


	//on respond
	public void onExtensionResponse(BaseEvent e)
	{
		string cmd = (string)e.Params["cmd"];
		// The payload is cast to SFSObject, so each handler below receives the concrete server
		// object through the ISFSObject interface.
		ISFSObject dt = (SFSObject)e.Params["params"];
		// The chain tests cmd in order and runs only the first match; any cmd not listed is
		// ignored. Several commands share a handler that branches on cmd again inside.
		if (cmd.Equals("createSuccess")||cmd.Equals("createFailed"))
		{
			handleTeamCreateSUccess(dt,cmd);
		}else if (cmd.Equals("playerJoinFailed")||cmd.Equals("joinTeamFailed"))
		{
			handleJoinTeamFailed(dt,cmd);
		}else if (cmd.Equals("toJoinTeamSuccess")||cmd.Equals("joinTeamSuccess"))
		{
			handleJoinTeamSuccess(dt,cmd);
		}else if (cmd.Equals("requesttoJoinTeam")||cmd.Equals("requestjoinTeamSuccess"))
		{
			handleRequestRecived(dt,cmd);
		}else if (cmd.Equals("sendRequestSuccess"))
		{
			handlesendRequestSuccess(dt);
		}else if (cmd.Equals("listUpdate"))
		{
			HandleListUpdata(dt);
		}else if (cmd.Equals("beKicked")||cmd.Equals("kickUserSuccess"))
		{
			handleKickFromTeam(dt,cmd);
		}else if (cmd.Equals("changeLeader"))
		{
			handleChangeLeader(dt,cmd);
		}else if (cmd.Equals("userLevelTeamSuccess")||cmd.Equals("userLevelTeam"))
		{
			handleUserLevelTeam(dt,cmd);
		}else if (cmd.Equals("inviteToTeamSuccess")||cmd.Equals("inviteUserToTeam"))
		{
			handleInvteToTeam(dt,cmd);
		}
		else if(cmd.Equals("refreshTeamPlayerInfo"))
		{
			// Applied only to a confirmed team; updates for a pending or missing team are ignored.
			if(isInTeam())
			{
				m_teamCurrent.refreshPlayerInfo(dt);
			}
			
		}
		else if(cmd.Equals("enterbattle"))
		{
			HandleEnterBattle(dt);
		}else if (cmd.Equals("sendWorldMessage")||cmd.Equals("sendTeamMessage")||cmd.Equals("sendPrivateMessage")||cmd.Equals("sendGuildMessage"))
		{
			reciveMessage(dt,cmd);
		}else if (cmd.Equals("joinBattle")||cmd.Equals("leftBattle"))
		{
			handlePlayerStateChange(dt,cmd);
		}else if (cmd.Equals("pvpSystem"))
		{
			handlePvpSystem(dt);
		}else if (cmd.Equals("PlayerArenaSystem"))
		{
			handlePlayerArenaSystem(dt);
		}else if (cmd.Equals("userInfoSendHandler"))
		{
			userInfoSendHandler(dt);
		}else if (cmd.Equals("GMToolsHandler"))
		{
			GMToolsHandler(dt);
		}else if (cmd.Equals("sendplayerMsg"))
		{
			recivePlayerSystemMsg(dt);
		}else if (cmd.Equals("sendplayerCBMsg"))
		{
			BulletCurtain.getInstance().receiveFromServer(dt);
		}
		else if (cmd.Equals("playerFastTeamManager"))
		{
			handlePlayerAutoFindTeam(dt);
		}
		else if(cmd.Equals(m_arenasystem))
		{
			handleNewPlayerArenaSystem(dt);
		}else if(cmd.Equals(m_fengshengSystem))
		{

			GL_HolyBattleHandler.GetInstance().HandleSystem(dt);
		}else if(cmd.Equals(m_messagesystem))
		{
			handleTiShiMessageSystem(dt);
		}else if(cmd.Equals("playerFriendInfo"))
		{
			ServerSendList.getInstants().handlePlayerFriendInfo(dt);
		}else if(cmd.Equals("enterTeamBattle"))
		{
			// Both enterTeamBattle and teamJoinBattle lead to the same handler, which records the
			// level and difficulty in C_TeamStatusData.
			handlerecivelevelenter(dt);
		}else if(cmd.Equals("teamJoinBattle"))//queren
		{
			handlerecivelevelenter(dt);
		}else if(cmd.Equals("updateTeamState"))//shuxinstate
		{
			handleteamstatus(dt);
		}else if(cmd.Equals("sendToTeamLeader"))//quxiao
		{
			handlelevelenter(dt);
		}else if(cmd.Equals("teamLeaderCancleJoinBattle"))//zhudongquxiao
		{
			leaderquxiao(dt);
		}else if(cmd.Equals("teamMessage"))
		{
			UpdateMyTeam(dt);
		}
		else if(cmd=="ServerPushInfo")
		{
			ServerSendList.getInstants().handleServerPushInfoUpdata(dt);
		}
		else if (cmd == "time")
		{
			// The server timestamp "t" is handed to the time synchroniser that OnLogin created.
			long t = dt.GetLong("t");
			TimeManager.ChatZoneInstance.Synchronize(t);
		}
		else if(cmd == "updateUserLimit")
		{
			handleUserLimit(dt);
		}else if(cmd == "serverNotice")
		{
			handleServerNotice(dt);
		}
		else if(cmd == "reset")
		{
			handleResetTableName(dt);
		}
		else if(cmd == "playerPkMode")
		{
			BattleZoneManager.getInstants().handlePlayerPkMode(dt);
		}else if (cmd == "playerMail")
		{
			ServerSendList.getInstants().HandlePlayerMail(dt);
		}else if(cmd == "GUILDMESSAGE")
		{
			GuildMessageHandler.INSTANCE.GuildTransition(dt);
		}else if (cmd == "getGuildRanklist") //guild rank 
		{
			ServerSendList.getInstants().HandlePaihang(dt);
		}else if(cmd == "serverEvent")
		{
			RENLETEC_WorldManager.getInstance().setServerEvent(dt.GetInt("serverEvent"));
		}

	}

	/// <summary>
	/// The reply arrives with cmd "serverEvent" and its integer is passed to RENLETEC_WorldManager.
	/// </summary>
	public void getServerEvent()
	{
		SFSObject so = new SFSObject();
		so.PutUtfString("RequestType", "getServerEvent");
		sendMessage(banonchatrequest, so);
	}


	/// <summary>
	/// The reply, cmd getGuildRanklist, is routed by onExtensionResponse to
	/// ServerSendList.HandlePaihang.
	/// </summary>
	public void getGuildRankList(int requestPage,string guildId)
	{
		SFSObject so = new SFSObject();
		so.PutInt("requestPage",requestPage);
		so.PutUtfString("guildId",guildId);
		so.PutUtfString("RequestType","getGuildRanklist");
		sendMessage(banonchatrequest,so);
	}

	/// <summary>
	/// responseData is count-prefixed. The first int is the number of entries, and each
	/// PaiHang.getData reads one entry from the cursor and returns the index just past it. For
	/// example, [2, A…, B…] appends two entries. Entries are appended to GuildRankInfo.ranklist,
	/// which is not cleared here.
	/// </summary>
	public void responesGuildRankList( ISFSObject dt)
	{
		int ownrank = dt.GetInt("ownIndex");
		int hbeginIndex = dt.GetInt("beginIndex");
		int beginIndex = dt.GetInt("beginIndex");
		int reqpage = dt.GetInt("requestPage");
		int reqpage2 = dt.GetInt("requestPage");
		int sumpage = dt.GetInt("sumPage");
		ISFSArray grouparray = dt.GetSFSArray("responseData");

		int beginIndex2 = 0;
		int arrByteSize2 = grouparray.GetInt(beginIndex2++);
		for (int m = 0; m < arrByteSize2; m++) {
			PaiHang rankinfo = new PaiHang();
			beginIndex2 = rankinfo.getData(grouparray,beginIndex2);
			GuildRankInfo.ranklist.Add(rankinfo);
		}
	}

	/// <summary>
	/// Only "LevelUP" sends anything, and only when m_teamCurrent exists, pending or not. Teammates
	/// receive it as userInfoSendHandler, which writes para1 into that player's m_actorlv.
	/// </summary>
	public void updataUserInfo(string method,int para1)
	{
		if(method.Equals("LevelUP"))
		{
			if(m_teamCurrent != null)
			{
                SFSObject so = new SFSObject();
                so.PutUtfString("method", method);
                so.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
                so.PutUtfString("RequestType", "updataUserInfo");
                so.PutInt("para1", para1);
                so.PutUtfString("teamName", ChatManager.getInstance().m_teamCurrent.m_strTeamName);
                sendMessage(ChatManager.banonchatrequest, so);
            }
		}else if(method.Equals("AreanUP"))
		{
		}
		
	}

	/// <summary>
	/// Looks up u_id in the current team and writes para1 as the player's level. If either the team
	/// or the player is missing, nothing changes and no refresh flag is raised.
	/// </summary>
	public void userInfoSendHandler(ISFSObject dt)
	{
		if (m_teamCurrent != null)
		{
			string uid = dt.GetUtfString("u_id");
			C_Player_showInfo showInfoTemp = m_teamCurrent.getPlayerShowInfoByID(uid);
			if(showInfoTemp != null)
			{
				showInfoTemp.m_actorlv = dt.GetInt("para1");
				C_TeamUsers.g_refresh = true;
				C_MyTeamPanelManager.g_refreshmyteam = true;
			}
		}
	}

	//player joinArena
	public void playerAreanSystem(string method)
	{
		// Each short overload forwards to the seven-argument version, filling index 0, empty
		// opponent and winner strings and a null invite list.
		playerAreanSystem (method, string.Empty, 8, 0, string.Empty, string.Empty, null);
	}

	public void playerAreanSystem(string method , string par1)
	{
		playerAreanSystem (method, par1, 8, 0, string.Empty, string.Empty, null);
	}
    
    public void playerAreanSystem(string method, string par1, string opponentID, string winner)
    {
        playerAreanSystem(method, par1, 8, 0, opponentID, winner, null);
    }

    public void playerAreanSystem(string method , string par1,int layerCount,int index)
	{
        playerAreanSystem (method, par1, layerCount, index, string.Empty, string.Empty, null);
	}

    /// <summary>
    /// Every request built here carries method, u_id and RequestType PlayerArenaSystem. ArenaName
    /// is added only for a non-empty par1, and the extra keys depend on method as below.
    /// </summary>
    public void playerAreanSystem(string method , string par1,int layerCount,int index,string opponentID,string winner,string[] inviteList = null)
	{
		// Whatever the caller passes, layerCount is replaced by 8 here, so every payload that
		// includes it sends 8.
		layerCount = 8;
		SFSObject so = new SFSObject();
		so.PutUtfString("method", method);
		so.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		if (!string.IsNullOrEmpty(par1)) {
						so.PutUtfString ("ArenaName", par1);
				}
		if (method.Equals("joinArena"))
		{
			// A joinArena request carries layerCount only for practiseArena.
			if(par1.Equals("practiseArena"))
			{
				so.PutInt("layerCount",layerCount);
			}
		}else if(method.Equals("leftArena"))
		{

		}else if(method.Equals("getMoreArenaPlayer"))
		{
			so.PutInt("layerCount",layerCount);
			so.PutInt("index",index);
		}
		else if(method.Equals("findOpponent"))
		{

		}
		else if(method.Equals("playerGetReady"))
		{

		}
		else if(method.Equals("playerCancelMatch"))
		{
			
		}
		else if(method.Equals("endMatch"))
		{
			// For endMatch, the index parameter carries the value sent as shengfu.
			so.PutInt("shengfu", index);
			so.PutUtfString("opponentID",opponentID);
			so.PutUtfString("winnerID",winner);
		}
		else if(method.Equals("invite"))
        {
            // The invite list is sent as a UTF string array; the short overloads pass null here.
            so.PutUtfStringArray("inviteUserList", inviteList);


        }
		else if(method.Equals("acceptInvite"))
        {
			so.PutUtfString("opponentID",opponentID);
        }
		else if(method.Equals("cancelInvite"))
        {
			so.PutUtfString("opponentID",opponentID);
        }
		else if (method.Equals("getPlayerStatus"))
		{
			so.PutInt("layerCount",layerCount);
			so.PutInt("index",index);
		}
		else if(method.Equals("getPlayerArenaData"))
		{
		}
		so.PutUtfString("RequestType", "PlayerArenaSystem");
		sendMessage(banonchatrequest, so);

	}

	/// <summary>
	/// Branches on the method string of a PlayerArenaSystem reply. Most branches store arena data
	/// on Z_Player_Manager or set static flags on the arena and matching panels.
	/// </summary>
	public void handlePlayerArenaSystem(ISFSObject dt)
	{
		string method = dt.GetUtfString("method");
		if (method.Equals("getPlayerArenaData"))
		{
			ISFSArray playerInfo = dt.GetSFSArray("Data");
			 C_Player_ArenaInfo m_playerArenaInfo =new C_Player_ArenaInfo();
			m_playerArenaInfo.getData(playerInfo,0);
			Z_Player_Manager.getInstants().setPlayer_ArenaInfo(m_playerArenaInfo);
		}
		else if(method.Equals("joinArenaSystem")) //reciv progress info
		{
			ISFSArray playerInfo = dt.GetSFSArray("Data");
			C_Player_ArenaInfo m_playerArenaInfo = new C_Player_ArenaInfo();
			m_playerArenaInfo.getData(playerInfo,0);
			Z_Player_Manager.getInstants().setPlayer_ArenaInfo(m_playerArenaInfo);
			// The four mode counts are written after setPlayer_ArenaInfo, onto the object just
			// stored, so they are not lost when the info object is replaced.
			Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_model1num = dt.GetInt("practiseArena");
			Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_model2num = dt.GetInt("basicArena");
			Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_model3num = dt.GetInt("intermediateArean");
			Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_model4num = dt.GetInt("professionArean");
			Z_Hall_MonoManager.g_recivearena = true;
			C_ZhenwuInfo.g_refreshinfo = true;
		}
		else if(method.Equals("LeftArenaSystem"))
		{
			
		}
		else if(method.Equals("joinArena") ||method.Equals("getMoreArenaPlayer"))  //join playerlist info
		{
			// Data holds a count followed, for each player, by a player record and then an int hot
			// count. For example, [2, P1…, 5, P2…, 0] gives P1 with 5 and P2 with 0. The local
			// player is skipped, and the online list is cleared only when Data is present.
			int count = dt.GetInt("playerCount");
			if(dt.ContainsKey("Data"))
			{
				
				int beginIndex2 = 0;
				ISFSArray myZoneData = dt.GetSFSArray("Data");
				int arrByteSize = myZoneData.GetInt(beginIndex2++);
				Z_Player_Manager.getInstants().getPlayer_ArenaInfo().ClearOnlinePerson();
				for(int i = 0;i < arrByteSize;i++)
				{
					C_Player_showInfo player_showInfo =new C_Player_showInfo();
					beginIndex2 = player_showInfo.getData(myZoneData,beginIndex2);
					int hotCount = myZoneData.GetInt(beginIndex2++);
					if(!player_showInfo.getM_uid().Equals(Z_Player_Manager.getInstants().getU_id()))
					{
						Z_Player_Manager.getInstants().getPlayer_ArenaInfo().AddOnlinePerson(player_showInfo,hotCount);
					}
				}
			}
			// Only joinArena raises the result flags; getMoreArenaPlayer just refills the list.
			if(method.Equals("joinArena"))
			{
				C_ArenaMonoManager.g_result = true;
				C_ArenaMonoManager.g_reciveaddmodel = true;
			}
		}else if(method.Equals("leftArena"))
		{
			
		}else if(method.Equals("findOpponent"))
		{
			C_Player_ArenaInfo.SetXuning(true);
			C_Player_ArenaInfo.m_xunstatus = 0;   //reciv find match
			C_ZhenwuInfo.g_recivexun = true;
		}else if(method.Equals("playerCancelBaoMing"))
		{
			C_Player_ArenaInfo.SetXuning(false);
			C_Player_ArenaInfo.m_xunstatus = 0;
			C_ZhenwuInfo.g_recivexun = true;
			C_PiPeiManager.g_selfquxiaobaoming = true;
		}else if(method.Equals("matchSuccess"))
		{
			// Only a "success" result records the opponent. Every result, including timeOut, sets
			// m_xunstatus to 1 and raises g_recivepipei.
			string reslut = dt.GetUtfString("searchReslut");
			if (reslut.Equals("success"))  //reciv match
			{
				ISFSArray playerlist = dt.GetSFSArray("opponent");
				C_Player_showInfo player_showInfo =new C_Player_showInfo();
				player_showInfo.getData(playerlist,0);
				C_JianGeMonomanager.g_arenainfo = player_showInfo;
				LogSender.getInstants().sendLog("zhenwu;pipeidao");
			}else if(reslut.Equals("timeOut"))
			{

			}
			C_Player_ArenaInfo.m_xunstatus = 1; //reciv match
			C_PiPeiManager.g_recivepipei = true;
		}else if(method.Equals("playerGetReady"))
		{
			string opp = dt.GetUtfString("opponentID");
			// If opponentID equals the local uid, this client moves to status 2 through the self
			// flag; otherwise only the other-side flag is raised.
			if(opp.Equals(Z_Player_Manager.getInstants().getU_id()))
			{
				C_Player_ArenaInfo.m_xunstatus = 2;
				C_PiPeiManager.g_selfqueren = true;
			}
			else
			{
				C_PiPeiManager.g_otherqueren = true;
			}
		}else if(method.Equals("playerCancelMatch"))
		{
			string opp = dt.GetUtfString("opponentID");
			if(opp.Equals(Z_Player_Manager.getInstants().getU_id()))
			{
				
			}
			else
			{
				C_Player_ArenaInfo.m_xunstatus = 2;
				C_PiPeiManager.g_otherquxiao = true;
			}
		}else if(method.Equals("startMatch"))
		{
			string opp = dt.GetUtfString("opponentID");
			// Answers with the same pvpSystem arenaPK accept, from 2, that the acceptInvite
			// success branch below sends.
			pvpSystem("arenaPK","accept",opp,2);
		}else if(method.Equals("endMatch")) //send result
		{
			// The local player's stored arena info is replaced by the winner or loser record,
			// whichever is theirs. m_selectmodel is saved first and written back after, so the
			// selected mode survives the swap.
			string winner = dt.GetUtfString("winnerID");
			string loser = dt.GetUtfString("loserID");
			C_Player_ArenaInfo winnerInfo = new C_Player_ArenaInfo();
			ISFSArray playerInfo = dt.GetSFSArray("winnerInfo");
			winnerInfo.getData(playerInfo,0);
			C_Player_ArenaInfo loserInfo = new C_Player_ArenaInfo();
			playerInfo = dt.GetSFSArray("loserInfo");
			loserInfo.getData(playerInfo,0);
			int winnerrank = winnerInfo.GetArenaPoint();
			int loserank = loserInfo.GetArenaPoint();
			int addpoint = dt.GetInt("pointAdd");
			int decpoint = dt.GetInt("pointDec");
			string winnerName = dt.GetUtfString("winnerName");
			int winnerProfession = dt.GetInt("winnerProfession");
			int winnerLv = dt.GetInt("winnerLv");
			string loserName = dt.GetUtfString("loserName");
			int loserProfession = dt.GetInt("loserProfession");
			int loserLv = dt.GetInt("loserLv");

			string lastModel = Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_selectmodel;
			if(Z_Player_Manager.getInstants().getU_id().Equals(winner))
			{
				Z_Player_Manager.getInstants().setPlayer_ArenaInfo(winnerInfo);
				Z_Player_Manager.getInstants().getPlayeInfo().setArenaPoint(winnerInfo.GetArenaPoint());
				int currentlv = Arena_Data_Control.getInstance().getLv(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetArenaPoint());
				// The previous level is computed from the new point minus pointAdd. For example,
				// with a new point of 1050 and pointAdd 60, lastlv is the level of 990. The world
				// message is sent only when the level rose and the new level is above 1.
				int lastlv = Arena_Data_Control.getInstance().getLv(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetArenaPoint() - addpoint);
				if(currentlv > lastlv &&currentlv > 1)
				{
					string s_chenghao = Arena_Data_Control.getInstance().getChenghao(Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetArenaPoint());
					string needchengjiu =  Z_Tools.ui_chars_get("zhenwuzhirenxxxzaiheilaohuodexxchenghao");
					needchengjiu = needchengjiu.Replace("[XXX]",MessageManager.GetColorSelfName());
					needchengjiu = needchengjiu.Replace("[XX]",s_chenghao);
					MessageManager.getInstants().SendWordMessage(needchengjiu,3);
				}
			}else
			{
				Z_Player_Manager.getInstants().setPlayer_ArenaInfo(loserInfo);
				Z_Player_Manager.getInstants().getPlayeInfo().setArenaPoint(loserInfo.GetArenaPoint());
			}
			Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_selectmodel = lastModel;


			// The settle data holds two parallel rows, index 0 for the winner and index 1 for the
			// loser. m_chenghaos receives the arena point values read above.
			C_SettleAccountData.getInstants().ClearData();
			C_SettleAccountData.getInstants().m_uid.Add(winner);
			C_SettleAccountData.getInstants().m_names.Add(winnerName);
			C_SettleAccountData.getInstants().m_professions.Add(winnerProfession);
			C_SettleAccountData.getInstants().m_chenghaos.Add(winnerrank);
			C_SettleAccountData.getInstants().m_points.Add(addpoint);
			C_SettleAccountData.getInstants().m_wins.Add(true);
			C_SettleAccountData.getInstants().m_uid.Add(loser);
			C_SettleAccountData.getInstants().m_names.Add(loserName);
			C_SettleAccountData.getInstants().m_professions.Add(loserProfession);
			C_SettleAccountData.getInstants().m_chenghaos.Add(loserank);
			C_SettleAccountData.getInstants().m_points.Add(decpoint);
			C_SettleAccountData.getInstants().m_wins.Add(false);

			C_Player_ArenaInfo.SetXuning(false);
			C_Player_ArenaInfo.m_xunstatus = 0;
			C_ArenaMonoManager.g_showisjixu = true;
		}else if(method.Equals("recivedInvite"))
		{
			string opp = dt.GetUtfString("opponentID");
			C_Player_showInfo player_showInfo = new C_Player_showInfo();
			ISFSArray playerlist = dt.GetSFSArray("Data");
			player_showInfo.getData(playerlist,0);
			// The inviter's record is added to the invite list.
			Z_Player_Manager.getInstants().getPlayer_ArenaInfo().AddInvatePerson(player_showInfo);
		}else if(method.Equals("inviteRespond"))
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("yifasong"),0.0f,false);
		}else if(method.Equals("acceptInvite"))
		{
			string opp = dt.GetUtfString("opponentID");
			string reslut = dt.GetUtfString("reslut");
			if(reslut.Equals("success"))
			{
				pvpSystem("arenaPK","accept",opp ,2);
			}else
			{

			}
		}else if(method.Equals("cancelInvite"))
		{
			string opp = dt.GetUtfString("opponentID");
			string reson = dt.GetUtfString("reson");
		}else if(method.Equals("getPlayerStatus"))
		{
			ISFSArray playerInfo = dt.GetSFSArray("Data");
			int beginIndex = 0;
			int count = playerInfo.GetInt(beginIndex++);
			for(int i = 0 ;i < count;i++)
			{
				string uid = playerInfo.GetUtfString(beginIndex++);
			}
		}else if(method.Equals("acceptInviteRespond"))
		{
			string opp = dt.GetUtfString("opponentID");
			string reslut = dt.GetUtfString("reslut");
			if(reslut.Equals("success"))
			{

			}else
			{

			}
		}else if(method.Equals("zhenwuAiOpp"))
		{
			// Stores the opponent the same way matchSuccess does, but raises the AI-match flag and
			// closes the waiting dialog.
			ISFSArray playerlist = dt.GetSFSArray("opponent");
			C_Player_showInfo player_showInfo =new C_Player_showInfo();
			player_showInfo.getData(playerlist,0);
			C_JianGeMonomanager.g_arenainfo = player_showInfo;
			C_PiPeiManager.g_recivepipeiai = true;
			C_WaiteControl.HideDialog();
		}
	}

	//for pk

	//send pk request
	//from 0 = normal from! 1 = duel from! 2 arenaPK from!
	public void pvpSystem(string method ,string command ,string opponent_uid, int from)
	{
		// Every call, including accept and cancel replies, also sends the click;QieCuo log line.
		SFSObject so = new SFSObject();
		so.PutUtfString("method", method);
		so.PutUtfString("command", command);
		so.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		so.PutUtfString("opponent_uid", opponent_uid);
		so.PutInt("from",from);
		so.PutUtfString("RequestType", "pvpSystem");
		sendMessage(banonchatrequest, so);
		LogSender.getInstants().sendLog("click;QieCuo");
	}
	
	public void GMToolsHandler(ISFSObject dt)
	{
		// LoginMsg and ActiveMsg store the sent texts in G_GameDataCentre statics; nothing here
		// displays them.
		string method = dt.GetUtfString("method");
		if (method.Equals("GMMsg"))
		{

		}else if(method.Equals("LoginMsg")) //GM make a chat  //USE GM USE OF BULLETIN
		{
			string msg = dt.GetUtfString("sendMsg");
			G_GameDataCentre.gongGaoLoginMSG = msg;

		}else if(method.Equals("ActiveMsg")) //GM make a chat  //USE GM USE OF BULLETIN
		{
			string title = dt.GetUtfString("title");
			string msg = dt.GetUtfString("sendMsg");
			G_GameDataCentre.gongGaoActiveTitleMSG = title;
			G_GameDataCentre.gongGaoActiveContentMSG = msg;
		}
	}

	/// <summary>
	/// The same string used as RequestType is the cmd that onExtensionResponse routes to
	/// recivePlayerSystemMsg.
	/// </summary>
	public void SendSystemWorldMsg(int type, string msg)
	{
		SFSObject so = new SFSObject();

		so.PutUtfString("RequestType", "sendplayerMsg");
		so.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		so.PutInt("type",type);
		so.PutUtfString("sendMsg",msg);
		sendMessage(banonchatrequest, so);
	}

	public void recivePlayerSystemMsg(ISFSObject dt)
	{

		string u_id = dt.GetUtfString("u_id");
		int type = dt.GetInt("type");
		string msg = dt.GetUtfString("sendMsg");
		// The GMMsg flag chooses between the system and the user ZouMaDeng list; type and text are
		// passed through unchanged.
		bool isSystem = dt.GetBool("GMMsg");  //used GM Or Simulate User
		if(isSystem)
		{
			MessageManager.getInstants().AddSystemZouMaDeng(type,msg);
		}else
		{
			MessageManager.getInstants().AddUserZouMaDeng(type,msg);
		}
	}

	//发送公共聊天消息
	public void SendWorldMsg(List<string> WorldMsgList)
	{
		// Messages are not added to the local MessageManager here, unlike SendPrivateMsg. Any
		// local display depends on what comes back as sendWorldMessage.
		SFSObject so = new SFSObject();
		so.PutUtfString ("u_id", Z_Player_Manager.getInstants ().getU_id ());

		SFSArray Message = new SFSArray();
		sendPlayerMessageInfo(Message,WorldMsgList);
		so.PutSFSArray("Message", Message);

		so.PutUtfString ("RequestType", "SendWorldMsg");
		sendMessage(banonchatrequest, so);
		TongJiMessage(WorldMsgList);
	}

	//发送队伍聊天消息
	public void sendTeamMsg(List<string> TeamMsgList)
	{
		// Sends only when m_teamCurrent exists, which includes a pending team at state 1.
		if(m_teamCurrent != null)
		{
			SFSObject so = new SFSObject();
			so.PutUtfString("Team", m_teamCurrent.m_strTeamName);
			so.PutUtfString("u_id", Z_Player_Manager.getInstants ().getU_id ());

			SFSArray Message = new SFSArray();
			sendPlayerMessageInfo(Message,TeamMsgList);
			so.PutSFSArray("Message", Message);
			
			so.PutUtfString("RequestType", "sendTeamMsg");
			sendMessage(banonchatrequest, so);
			TongJiMessage(TeamMsgList);
		}
	}

	//发送公会聊天消息
	public void sendGuildMsg(List<string> guildMsgList , string guild)
	{

			// No team or guild check is made; the guild id is sent as given.
			SFSObject so = new SFSObject();
		so.PutUtfString("guildID", guild);
			so.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id ());
			SFSArray Message = new SFSArray();
			sendPlayerMessageInfo(Message,guildMsgList);
			so.PutSFSArray("Message", Message);
			
			so.PutUtfString("RequestType", "SendGuildMsg");
			sendMessage(banonchatrequest, so);			
			TongJiMessage(guildMsgList);

	}

	//发送私人聊天消息
	public void SendPrivateMsg(string reciver, List<string> PrivateMsgList)
	{
		SFSObject so = new SFSObject();
		so.PutUtfString ("u_id", Z_Player_Manager.getInstants ().getU_id ());
		so.PutUtfString ("reciver", reciver);

		SFSArray Message = new SFSArray();
		sendPlayerMessageInfo(Message,PrivateMsgList);
		so.PutSFSArray("Message", Message);
		
		so.PutUtfString ("RequestType", "SendPrivateMsg");
		sendMessage(banonchatrequest, so);
		// The private sender adds its own lines to MessageManager, which the world, team and guild
		// senders do not.
		MessageManager.getInstants().AddMessage(PrivateMsgList);
		TongJiMessage(PrivateMsgList);

	}

	/// <summary>
	/// Scans entries from index 7 to the end, and the first character of each picks a counter. '1'
	/// or '2' sets private_send, '4' sets voice, and '3' sets gps when the text after the tag has a
	/// comma and the part before the first comma is not an integer. For example, "3abc,12,5" sets
	/// gps, but "312,5" does not. Each counter is 0 or 1, however many entries match, and entries 0
	/// to 6 are never inspected.
	/// </summary>
	public void TongJiMessage(List<string> chatlist)
	{
		int private_send = 0;
		int gps =0;
		int voice = 0;
	    for (int i = 7; i < chatlist.Count; i++)
		{
			char h = chatlist[i][0];
			switch(h)
			{
			case '1':
			case '2':
				private_send = 1;
				break;
			case '3':
				string w = chatlist[i].Substring(1, chatlist[i].Length - 1);
				int id = w.IndexOf(",");
				bool hasComma = id != -1;
				if (hasComma)
				{
					int secondComma = w.IndexOf(",", id + 1, w.Length - id - 1);
					string gpsx = w.Substring(0, id);
					int gpsValue = 0;
					bool notNumber = !int.TryParse(gpsx, out gpsValue);
					if (notNumber)
					{
						gps = 1;
					}
				}
				break;
			case '4':
				voice = 1;
				break;
			default:
				break;
			}
		}
		NetworkManager.getInstants().PlayerInfoCountOther(private_send, gps, voice);
		
	}

	/// <summary>
	/// Each string becomes one UTF-8 byte-array element, in list order; reciveMessage decodes the
	/// elements back in the same order.
	/// </summary>
	public void sendPlayerMessageInfo(SFSArray sfsa, List<string> msglist)
	{
		for (int i = 0 ; i < msglist.Count; i++)
		{
			sfsa.AddByteArray(new ByteArray(Encoding.UTF8.GetBytes(msglist[i])));
		}
	}

	/// <summary>
	/// Decodes every byte-array element to a string and adds the whole list to MessageManager. For
	/// private messages, it also adds the sender to the temporary friend list with type 1.
	/// </summary>
	public void reciveMessage(ISFSObject dt , string cmd)
	{
		string u_id = dt.GetUtfString("u_id");
		string Name = dt.GetUtfString("Name");
		
		ISFSArray Message = dt.GetSFSArray("Message");
		
		List<string> msglist = new List<string>();
		int count = Message.Size();
		for (int i = 0 ; i < count; i++)
		{
			msglist.Add(Encoding.UTF8.GetString(Message.GetByteArray(i).Bytes));
		}
		MessageManager.getInstants().AddMessage(msglist);
		if (cmd.Equals("sendWorldMessage"))
		{
			
		}else if(cmd.Equals("sendTeamMessage"))
		{
			
		}else if(cmd.Equals("sendPrivateMessage"))
		{
			Z_Player_Manager.getInstants().getFriendManager().addTmpFriendList(u_id,Name, 1);
		}else if(cmd.Equals("sendGuildMessage"))
		{
			
		}
	}

	//create team
	public void bulidTeam(string teamName ,int type,string stageName,short maxNum,string leaderName,string showteamname)
	{
		// An existing m_teamCurrent object is reused and overwritten rather than replaced.
		if (m_teamCurrent == null) {
			m_teamCurrent = new Team ();
		}
		
		C_TeamStatusData.getInstants ().cleardata ();
		m_teamCurrent.m_strTeamName = teamName;
		m_teamCurrent.teamType = type;
		m_teamCurrent.stageName = stageName;
		m_teamCurrent.maxNum = maxNum;
		m_teamCurrent.TeamLeader = Z_Player_Manager.getInstants ().getU_id ();
		m_teamCurrent.m_showTeamName = showteamname;
		// State 1 keeps isInTeam false until handleTeamCreateSUccess confirms the team and sets
		// state 2.
		m_teamCurrent.state = 1;
		
		SFSObject so = new SFSObject();
		so.PutUtfString("RequestType", "createroom");
		so.PutUtfString("teamName", m_teamCurrent.m_strTeamName);
		so.PutUtfString("showTeamName", m_teamCurrent.m_showTeamName);
		so.PutUtfString("stageName", m_teamCurrent.stageName);
		so.PutInt("teamType", m_teamCurrent.teamType);
		so.PutInt("maxNum", m_teamCurrent.maxNum);
		so.PutUtfString("u_id",Z_Player_Manager.getInstants().getU_id());
		
		sendMessage(banonchatrequest, so);
		C_TeamUsers.g_refresh = true;
	}
	
	 /// <summary>
	 /// The team must be in teamList, because its teamType picks the request. Type 0 sends
	 /// userJoinTeam, type 1 sends requestJoinTeam, and any other type sends no RequestType key.
	 /// </summary>
	 public void requestJoinTeam(string teamName,string myName)
	 {
		Team team = getTeamByName (teamName);
		SFSObject so = new SFSObject();
		if (team.teamType == 0)
			so.PutUtfString ("RequestType", "userJoinTeam");
		else if (team.teamType == 1)
			so.PutUtfString ("RequestType", "requestJoinTeam");
		so.PutUtfString("teamName", teamName);
		so.PutUtfString ("u_id", Z_Player_Manager.getInstants ().getU_id ());
		sendMessage(banonchatrequest, so);
	 }
	 
	 /// <summary>
	 /// Sent by the current team's leader to answer an applicant; it needs m_teamCurrent.
	 /// </summary>
	 public void AgreePlayerRequest(bool isAgreeToJoin,  string player_uid)
	 {
		SFSObject so = new SFSObject();
		so.PutUtfString("RequestType", "AgreePlayerRequest");
		so.PutUtfString("teamName",m_teamCurrent.m_strTeamName);
		so.PutUtfString("requestPlayer_uid", player_uid);
		so.PutBool("agree", isAgreeToJoin);
		sendMessage(banonchatrequest, so);
	 }

	/// <summary>
	/// The reply comes back through playerFastTeamManager with method AddAutoFindTeam. teamName is
	/// included only for a confirmed team.
	/// </summary>
	public void playerAddAutoFindTeam(int levelid,int districtid,int difficult)
	{
		SFSObject so = new SFSObject();
		so.PutInt("levelid",levelid);
		so.PutInt("districtid",districtid);
		so.PutInt("difficult",difficult);
		so.PutUtfString("RequestType", "playerFastTeamManager");
		so.PutUtfString("method", "AddAutoFindTeam");
		if(isInTeam())
		{
			so.PutUtfString("teamName",getInstance().m_teamCurrent.m_strTeamName);
		}
		sendMessage(banonchatrequest,so);
	}

	public void playerStartBattle()
	{
		SFSObject so = new SFSObject();
		so.PutUtfString("RequestType", "playerFastTeamManager");
		so.PutUtfString("method", "playerStartBattle");
		sendMessage(banonchatrequest,so);
	}

	public void playerleftFastTeam()
	{
		SFSObject so = new SFSObject();
		so.PutUtfString("RequestType", "playerFastTeamManager");
		so.PutUtfString("method", "playerleftFastTeam");
		sendMessage(banonchatrequest,so);
	}

	/// <summary>
	/// Branches on the method string of a playerFastTeamManager reply. The new-player, other-left
	/// and start-battle branches use m_fastTeam without a null check.
	/// </summary>
	public void handlePlayerAutoFindTeam(ISFSObject dt)
	{
		string method = dt.GetUtfString("method");
		if(method.Equals("AddAutoFindTeam"))
		{
			C_WaiteControl.HideDialog();
			int reslut = dt.GetInt("reslut");
			// Only result 1 stores the level id and creates the fast team; any other result just
			// closes the waiting dialog.
			if (reslut ==1)
			{
				G_GameDataCentre.fastTeamLevelID = dt.GetInt("levelID");
				G_FastTeamHandler.createFastTeam();
			}
		}else 
		{
			if(method.Equals("sendNewTeamPlayerToPlayer"))
			{
				int beginIndex = 0;
				string leader = dt.GetUtfString("leader");
				float passtime = dt.GetFloat("timePass");
				ISFSArray playerInfo = dt.GetSFSArray("Data");
				List<C_Player_showInfo> newplayers = new List<C_Player_showInfo>();
				// Data is a count followed by that many player records, read with the usual cursor
				// that each getData call advances.
				int arrByteSize = playerInfo.GetInt(beginIndex++);
				for(int m = 0; m <arrByteSize;m++)
				{
					C_Player_showInfo playerinfo = new C_Player_showInfo();
					beginIndex = playerinfo.getData(playerInfo,beginIndex);
					newplayers.Add(playerinfo);
				}
				G_FastTeamHandler.serverTime = passtime;
				getInstance().m_fastTeam.TeamLeader = leader;
				G_FastTeamHandler.addTeamPlayer(newplayers);
			}else if(method.Equals("otherPlayerLeftFastTeam"))
			{
				int beginIndex = 0;
				string leader = dt.GetUtfString("leader");
				ISFSArray TeamData = dt.GetSFSArray("Data");
				List<string> newowners = new List<string>();
				int arrByteSize = TeamData.GetInt(beginIndex++);
				for(int i = 0; i <arrByteSize;i++)
				{
					string uid = TeamData.GetUtfString(beginIndex++);
					newowners.Add(uid);
				}
                // When type is 1, each listed uid is also removed from m_teamCurrent. The team is
                // dropped from teamList and released once its count reaches zero or less, and the
                // panel flags are raised once per uid.
                foreach (var user in newowners)
                {
                    int tye = dt.GetInt("type");
                    if(tye == 1)
                    {
                        if (getInstance().m_teamCurrent != null)
                        {
                            C_TeamPanelManager.g_leaveUserName = getInstance().m_teamCurrent.getUserNameByID(user);
					    
						    getInstance().m_teamCurrent.removePlayerInfo(user);
						    if(getInstance().m_teamCurrent.teamNum <=0)
						    {
							    getInstance().teamList.Remove(getInstance().m_teamCurrent);
							    getInstance().m_teamCurrent = null;
						    }
					    }
					    C_TeamPanelManager.g_reciveexit = true;
					    C_TeamPanelManager.g_result = true;
					    C_TeamPanelManager.g_refreshmyteam = true;
					    C_MyTeamPanelManager.g_refresh = true;
					    C_MyTeamPanelManager.g_refreshmyteam = true;
                    }
                }

				getInstance().m_fastTeam.TeamLeader = leader;
				G_FastTeamHandler.removeTeamPlayer(newowners);
			}else if(method.Equals("playerleftFastTeam"))
			{
				C_WaiteControl.HideDialog();
				int reslut = dt.GetInt("reslut");
				// Only result 1 changes state. Type 1 also leaves the normal team and hides the
				// level UI. Other types hide the level UI only for a player who is not the current
				// team's leader.
				if (reslut == 1)
				{
					int type = dt.GetInt("type");
					if(type == 1)
					{
						C_TeamPanelManager.g_leaveUserName = string.Empty;
						getInstance().m_teamCurrent.removePlayerInfo(Z_Player_Manager.getInstants().getU_id());
						if(getInstance().m_teamCurrent.teamNum == 0)
						{
							getInstance().teamList.Remove(getInstance().m_teamCurrent);
						}
						getInstance().m_teamCurrent = null;
						C_TeamPanelManager.g_reciveexit = true;
						C_TeamPanelManager.g_result = true;
						C_TeamPanelManager.g_refreshmyteam = true;
						C_MyTeamPanelManager.g_refresh = true;
						C_MyTeamPanelManager.g_refreshmyteam = true;
						G_LevelManager.instance.hideLevelInfo();
						G_LevelManager.instance.hideLevelMap();
					}else
					{
						if(getInstance().m_teamCurrent != null && !getInstance().m_teamCurrent.TeamLeader.Equals(Z_Player_Manager.getInstants().getU_id()))
						{
							G_LevelManager.instance.hideLevelInfo();
							G_LevelManager.instance.hideLevelMap();
						}
					}
					getInstance().m_fastTeam = null;
				}
			}else if(method.Equals("playerStartBattle"))
			{
				int levelid = dt.GetInt("levelid");
				int districtid = dt.GetInt("districtid");
				int difficult = dt.GetInt("difficult");
				string teamName = dt.GetUtfString("teamName");
				int isServerMode = dt.GetInt("isServerMode");
				
				int subState = dt.GetInt("subState");
				// After joining the battle, every fast-team member is made a temporary friend with
				// type 3. Each returned friend is queued in needAddFiendList unless an entry with
				// the same uid is already there.
				BattleZoneManager.getInstants().playerJoinBattle(isServerMode,levelid,districtid ,teamName,difficult,subState,0);
				//as friend
				for(int i = 0;i <getInstance().m_fastTeam.listTeamPlayer.Count;i++)
				{
					Friend friend = Z_Player_Manager.getInstants().getFriendManager().addTmpFriendList(getInstance().m_fastTeam.listTeamPlayer[i],3);
					if(friend != null)
					{
						bool add = false;
						for(int j = 0;j < G_GameDataCentre.needAddFiendList.Count;j++)
						{
							if(friend.getU_id().Equals(G_GameDataCentre.needAddFiendList[j].getU_id()))
							{
								add = true;
								break;
							}
						}
						if(!add)
						{
							G_GameDataCentre.needAddFiendList.Add(friend);
						}
					}
					
					
				}
			}
			
			
		}
	}

	//team
	public void enterbattal(int levelid,int districtid,int difficult)
	{
		// Uses m_teamCurrent's name, so a current team must exist. The server's "enterbattle"
		// reply is handled by HandleEnterBattle.
		SFSObject so = new SFSObject();
		so.PutInt("levelid", levelid);
		so.PutInt("districtid" , districtid);
		so.PutInt("difficult" , difficult);
		so.PutUtfString("RequestType", "enterbattle");
		so.PutUtfString("teamName", getInstance().m_teamCurrent.m_strTeamName);
		sendMessage(banonchatrequest, so);
	}

	/// <summary>
	/// Server modes 0 and 1 report through m_teamCurrent and mode 3 through m_pkZone. Any other
	/// mode, or a missing team, sends nothing.
	/// </summary>
	public void joinBattle(string u_id)
	{
		if(BattleZoneManager.getInstants().isServerMode == 1 || BattleZoneManager.getInstants().isServerMode == 0)
		{
			if(m_teamCurrent != null)
			{
				m_teamCurrent.playerJoinBattle(string.Empty); //默认为不在座位上
				SFSObject so = new SFSObject();
				so.PutUtfString("RequestType", "joinBattle");
				so.PutUtfString("teamName", getInstance().m_teamCurrent.m_strTeamName);
				so.PutUtfString("u_id",u_id);
				sendMessage(banonchatrequest, so);
			}
			
		}else if(BattleZoneManager.getInstants().isServerMode == 3)
		{
			if(m_pkZone != null)
			{
				m_pkZone.playerJoinBattle(string.Empty); //默认为不在座位上
				Debug.LogWarning ("m_pkZone.m_strTeamName = " + m_pkZone.m_strTeamName + "   m_uid = " + u_id);
				SFSObject so = new SFSObject();
				so.PutUtfString("RequestType", "joinBattle");
				so.PutUtfString("teamName", m_pkZone.m_strTeamName);
				so.PutUtfString("u_id",u_id);
				sendMessage(banonchatrequest, so);
			}
		}
		
	}

	/// <summary>
	/// Unlike joinBattle, only server mode 1 uses m_teamCurrent. In mode 3, m_pkZone is cleared
	/// before sending, and the team name is the fixed string PKZone.
	/// </summary>
	public void leftBattle(string u_id)
	{
		if(BattleZoneManager.getInstants().isServerMode == 1)
		{
			if(m_teamCurrent != null)
			{
				SFSObject so = new SFSObject();
				so.PutUtfString("RequestType", "leftBattle");
				so.PutUtfString("teamName", getInstance().m_teamCurrent.m_strTeamName);
				so.PutUtfString("u_id",u_id);
				sendMessage(banonchatrequest, so);
			}
			
		}else if(BattleZoneManager.getInstants().isServerMode == 3)
		{
			if(m_pkZone != null)
			{
				m_pkZone = null;
				SFSObject so = new SFSObject();
				so.PutUtfString("RequestType", "leftBattle");
				so.PutUtfString("teamName", "PKZone");
				so.PutUtfString("u_id",u_id);
				sendMessage(banonchatrequest, so);
			}
		}
		
	}


	/// <summary>
	/// Updates only local team state; no message is sent.
	/// </summary>
	public void enterWayPoint()
	{
		if(BattleZoneManager.getInstants().isServerMode == 1)
		{
			if(m_teamCurrent != null)
			{
				m_teamCurrent.playerEnterWayPoint(Z_Player_Manager.getInstants().getU_id());
			}
		}
		
	}

	/// <summary>
	/// handleKickFromTeam calls this right after the local player is removed from a team.
	/// </summary>
	public void requsetToTeam()
	{
		SFSObject so = new SFSObject();
		so.PutUtfString("RequestType", "requestToTeamInfo");
		sendMessage(banonchatrequest, so);
	}
	
	/// <summary>
	/// With no current team, an empty teamName is sent, so the request always carries the key.
	/// </summary>
	public void someoneLeave(int mode = 0)
	{
		SFSObject so = new SFSObject();
		so.PutUtfString("RequestType", "leaveroom");
		so.PutInt("mode",mode);
		if(m_teamCurrent == null)
		{
			so.PutUtfString("teamName", string.Empty);
		}else
		{
			so.PutUtfString("teamName", m_teamCurrent.m_strTeamName);
		}
		so.PutUtfString("u_id",Z_Player_Manager.getInstants().getU_id());
		sendMessage(banonchatrequest, so);
	}

	/// <summary>
	/// Both kickfromroom and changeLeader read m_teamCurrent's name, so a current team must exist;
	/// results come back as kickUserSuccess and changeLeader.
	/// </summary>
	public void kickfromroom(string kickUid)
	{
		SFSObject so = new SFSObject();
		so.PutUtfString("RequestType", "kickfromroom");
		so.PutUtfString("teamName", getInstance().m_teamCurrent.m_strTeamName);
		so.PutUtfString("kick_uid", kickUid);
		sendMessage(banonchatrequest, so);
	}
	
	public void changeLeader(string newLeaderId)
	{
		SFSObject so = new SFSObject();
		so.PutUtfString("RequestType", "changeLeader");
		so.PutUtfString("teamName", getInstance().m_teamCurrent.m_strTeamName);
		so.PutUtfString("newLeader", newLeaderId);
		sendMessage(banonchatrequest, so);
	}

	/// <summary>
	/// Reads each element by position as a UTF string; changeToIntList does the same with ints.
	/// </summary>
	public List<string> changeToList(ISFSArray arr)
	{
		List<string> tmpList = new List<string>();
		for (int i =0 ;i <arr.Size (); i++)
		{
			tmpList.Add(arr.GetUtfString(i));
		}
		return tmpList;
	}

	public List<int> changeToIntList(ISFSArray arr)
	{
		List<int> tmpList = new List<int>();
		for (int i =0 ;i <arr.Size (); i++)
		{
			tmpList.Add(arr.GetInt(i));
		}
		return tmpList;
	}
	
	/// <summary>
	/// hasTeam is first taken from isInTeam, then forced to false whenever m_teamCurrent is null. A
	/// pending team at state 1 therefore sends hasTeam false with its own name.
	/// </summary>
	public void inviteToTeam(string inviteu_id)
	{
		SFSObject so = new SFSObject();
		so.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		so.PutUtfString("RequestType", "inviteToTeam");
		so.PutBool("hasTeam", isInTeam());
		if (m_teamCurrent == null){
			so.PutBool("hasTeam", false);
			// With no team, the request also carries everything needed to create one: the local
			// uid as teamName, the player's name plus a localized suffix as the shown name, the
			// name of the first open level, type 0 and a maximum of 4.
			string showTeamName = Z_Player_Manager.getInstants().getPlayeInfo().getName(true) + Z_Tools.ui_chars_get("deduiwu");
			ArrayList levelList = Z_Player_Manager.getInstants().getLevelStateData().getAllOpenLevel();
			// Relies on getAllOpenLevel returning at least one level id.
			int levelId = (int)(levelList[0]);
			string stageName = C_Level_Status_Control.getInstance().GetLevelNameByLevelID(levelId);

			//新建组队的时候teamname改为无汉字，纯粹uid
			so.PutUtfString("teamName",   Z_Player_Manager.getInstants ().getU_id ());
			so.PutUtfString("showTeamName",  showTeamName);
			so.PutUtfString("stageName",  stageName);
			so.PutInt("teamType", 0);
			so.PutInt("maxNum",4);
			so.PutUtfString("u_id",Z_Player_Manager.getInstants().getU_id());
		}
		else
			so.PutUtfString("teamName",   m_teamCurrent.m_strTeamName );
		so.PutUtfString("inviteu_id", inviteu_id);
		sendMessage(banonchatrequest, so);
	}
	
	/// <summary>
	/// The invitee's answer to an inviteUserToTeam prompt, addressed back to the inviter's uid.
	/// </summary>
	public void sendInviteResult(bool isAgree,  string teamname, string inviter_uid)
	{
		SFSObject so = new SFSObject();
		so.PutUtfString("RequestType", "AgreeJointTeamRequest");
		so.PutUtfString("teamName", teamname);
		so.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		so.PutUtfString("inviter_uid", inviter_uid);
		so.PutBool("agree",isAgree);
		sendMessage(banonchatrequest, so);
	}

	public void updataLoadingProgress(int loadProgress)
	{
	}

	/// <summary>
	/// Picks the team that receives the progress. Server mode 3 uses m_pkZone; otherwise subState
	/// 14 uses m_fastTeam; otherwise m_teamCurrent is used. Because mode 3 is tested first, it wins
	/// even when subState is 14. The loading screen is told only if it currently exists.
	/// </summary>
	public void handleUpdataLoadingProgress(string load_uid,int loadprogress) //handIe OTHER player send  mysel
	{
		if(BattleZoneManager.getInstants().isServerMode == 3)
		{
			if(m_pkZone != null )
			{
				m_pkZone.updataLoadingProgress(loadprogress,load_uid); 
				if(G_LevelLoadingManager.isExist())
				{
					G_LevelLoadingManager.getInstance().acceptServerResponse(load_uid,loadprogress);
				}
			}
		}else if(BattleZoneManager.getInstants().subState == 14)
		{
			if(m_fastTeam != null)
			{
				m_fastTeam.updataLoadingProgress(loadprogress,load_uid); 
				if(G_LevelLoadingManager.isExist())
				{
					G_LevelLoadingManager.getInstance().acceptServerResponse(load_uid,loadprogress);
				}
			}
		}else
		{
			if(m_teamCurrent != null)
			{
				m_teamCurrent.updataLoadingProgress(loadprogress,load_uid); 
				if(G_LevelLoadingManager.isExist())
				{
					G_LevelLoadingManager.getInstance().acceptServerResponse(load_uid,loadprogress);
				}
			}
		}
		
	}
	/// <summary>
	/// Unpacks u_id and loadProgress and forwards them to the overload above.
	/// </summary>
	public void handleUpdataLoadingProgress(ISFSObject dt)
	{
		string u_id = dt.GetUtfString("u_id");
		int loadprogress = dt.GetInt("loadProgress");
		handleUpdataLoadingProgress(u_id,loadprogress);

	}

	/// <summary>
	/// The room passed to playerJoinBattle is battleRoom, not teamName. The mode is 1, and the
	/// level type comes from G_GameDataCentre.
	/// </summary>
	public void HandleEnterBattle(ISFSObject dt)
	{
		int levelid = dt.GetInt("levelid");
		int districtid = dt.GetInt("districtid");
		int difficult = dt.GetInt("difficult");
		string teamName = dt.GetUtfString("teamName");
		string battleRoom = dt.GetUtfString("battleRoom");
		BattleZoneManager.getInstants().playerJoinBattle(1,levelid, districtid,battleRoom,difficult,G_GameDataCentre.currentStatusLevelType,0);
		C_TeamStatusData.getInstants().cleardata();
	}

	/// <summary>
	/// TeamData is a count followed by team records, each read by getTeamInfo from the cursor.
	/// teamList then holds fresh Team objects, and m_teamCurrent stays a separate object even when
	/// a name matches.
	/// </summary>
	public void HandleListUpdata(ISFSObject dt)
	{
			
			ISFSArray teamList = dt.GetSFSArray ("TeamData");

			int beginIndex = 0;
			int arrByteSize = teamList.GetInt (beginIndex++);

			this.teamList.Clear ();
			for (int i = 0; i < arrByteSize ; i++)
			{
				Team team = new Team ();

				beginIndex = team.getTeamInfo (teamList,beginIndex);
				this.teamList.Add (team);

				if (m_teamCurrent != null && m_teamCurrent.m_strTeamName.Equals (team.m_strTeamName))
				{
					team = m_teamCurrent;
				}
			}

		C_MyTeamPanelManager.g_refresh = true;
	}

	/// <summary>
	/// On "createFailed" the panel is told for every failure result.
	/// </summary>
	public void handleTeamCreateSUccess(ISFSObject dt,string cmd)
	{
		// A createSuccess with a non-zero reslut, or one that arrives with no pending team,
		// changes nothing and raises no flag.
		if (cmd.Equals("createFailed"))
		{
			C_CreateTeamPanelManager.g_result = false;
			C_CreateTeamPanelManager.g_recivecreate = true;
		}else 
		{
			int reslut = dt.GetInt("reslut");
			if (reslut ==0 && m_teamCurrent != null)
			{
				// The server may rename the team; its name replaces the one bulidTeam set.
				if (dt.ContainsKey("teamName"))
				{
					string teamname = dt.GetUtfString("teamName");
					m_teamCurrent.m_strTeamName = teamname;
				}
				m_teamCurrent.state = 2;
				teamList.Add(m_teamCurrent);
				m_teamCurrent.teamNum = 1;
				
				ISFSArray myZoneData = dt.GetSFSArray("TeamData");
				C_Player_showInfo myinfo =new C_Player_showInfo();
				myinfo.getData(myZoneData,0);

				// A cached PlayerShowInfo for the same uid takes precedence over the freshly
				// parsed record; the same choice is made wherever a player is added to a team
				// below.
				PlayerShowInfo old = PlayerShowInfo.getPlayerShowInfo(myinfo.getM_uid());
				if(old != null)
				{
					m_teamCurrent.listTeamPlayer.Add(old.getcPlayerShowInfo());
				}else
				{
					m_teamCurrent.listTeamPlayer.Add(myinfo);
				}
				C_CreateTeamPanelManager.g_recivecreate = true;
				C_CreateTeamPanelManager.g_result = true;
				C_TeamPanelManager.g_refreshmyteam = true;
				C_MyTeamPanelManager.g_refresh = true;
				C_MyTeamPanelManager.g_refreshmyteam = true;
				LogSender.getInstants().sendLog("team;createteam");

			
			}
		}
	}

	/// <summary>
	/// Replaces m_teamCurrent with a new Team built from TeamData. The data holds the team info
	/// first, then a count of player records; the count becomes teamNum. The new team is not added
	/// to teamList.
	/// </summary>
	public void UpdateMyTeam(ISFSObject dt)
	{
		ISFSArray teamList = dt.GetSFSArray ("TeamData");
		
		int beginIndex = 0;
		Team team = new Team ();
		
		beginIndex = team.getTeamInfo (teamList,beginIndex);
		this.m_teamCurrent = team;
		
		int arrByteSize = teamList.GetInt (beginIndex ++);
		for(int i = 0 ; i < arrByteSize ; i ++)
		{
			C_Player_showInfo player =new C_Player_showInfo();
			
			beginIndex = player.getData(teamList,beginIndex);
			PlayerShowInfo old =PlayerShowInfo.getPlayerShowInfo(player.getM_uid());
			if(old != null)
			{
				m_teamCurrent.listTeamPlayer.Add(old.getcPlayerShowInfo());
			}else
			{
				m_teamCurrent.listTeamPlayer.Add(player);
			}

		}
		m_teamCurrent.teamNum = arrByteSize;

		C_TeamPanelManager.g_refreshmyteam = true;
		C_MyTeamPanelManager.g_refresh = true;
		C_MyTeamPanelManager.g_refreshmyteam = true;
	}
	
	/// <summary>
	/// Maps failure codes to panel types. For playerJoinFailed, 3 gives type 4 with the invite flag
	/// and anything else gives 5. For joinTeamFailed, 1 gives 2, 2 or 4 give 3 with the refuser's
	/// id and name, 3 gives 6, 5 gives 7 and 6 gives 8. Other codes raise no flag.
	/// </summary>
	public void handleJoinTeamFailed(ISFSObject dt,string cmd)
	{
		int reslut = dt.GetInt("reslut");
		if(cmd.Equals("playerJoinFailed"))
		{
			if(reslut == 3)
			{
				C_TeamPanelManager.g_finistinvited = true;
				C_TeamPanelManager.g_type = 4;
			}else
			{
				C_TeamPanelManager.g_myapply = true;
				C_TeamPanelManager.g_type = 5;
			}

		}else if(cmd.Equals("joinTeamFailed"))
		{
			if(reslut == 1)
			{
				C_TeamPanelManager.g_myapply = true;
				C_TeamPanelManager.g_type = 2;
			}else if(reslut == 2 || reslut ==4)
			{
				string refuseid = dt.GetUtfString("refuseId");
				string refusename = dt.GetUtfString("refuseName");
				C_TeamPanelManager.g_waibuuserid = refuseid;
				C_TeamPanelManager.g_waibuusername = refusename;
				C_TeamPanelManager.g_myapply = true;
				C_TeamPanelManager.g_type = 3;
			}else if(reslut == 3)
			{
				C_TeamPanelManager.g_myapply = true;
				C_TeamPanelManager.g_type = 6;
			}
			else if(reslut == 5)
			{
				C_TeamPanelManager.g_myapply = true;
				C_TeamPanelManager.g_type = 7;
			}
			else if(reslut == 6)
			{
				C_TeamPanelManager.g_myapply = true;
				C_TeamPanelManager.g_type = 8;
			}
		}
	}
	
	//myself join success
	//同意请求加入组队成功
	public void handleJoinTeamSuccess(ISFSObject dt,string cmd)
	{
		// A non-zero reslut is only logged, and the team update below still runs.
		int reslut = dt.GetInt("reslut");
		if(reslut != 0)
		{
			Z_Tools.DebugLogError("<debug> handleJoinTeamSuccess"+reslut,null);
		}else
        {
            G_MusicManager.playEffectMusic("sys18", true, false, 0, 0);
        }

		// toJoinTeamSuccess adds one player to the existing m_teamCurrent, which must not be null.
		// It also raises teamNum, adds the player as a temporary friend with type 2 and records
		// their name for the panel.
		if(cmd.Equals("toJoinTeamSuccess"))
		{
			
			C_Player_showInfo player =new C_Player_showInfo();
			ISFSArray playerdata = dt.GetSFSArray("TeamData");
			player.getData(playerdata,0);
			PlayerShowInfo old =PlayerShowInfo.getPlayerShowInfo(player.getM_uid());

			if(old != null)
			{
				m_teamCurrent.listTeamPlayer.Add(old.getcPlayerShowInfo());
			}else
			{
				m_teamCurrent.listTeamPlayer.Add(player);
			}
			m_teamCurrent.teamNum ++;

			Z_Player_Manager.getInstants().getFriendManager().addTmpFriendList(player,2);
			C_TeamPanelManager.g_addUserName = player.getM_username(true);

		}else if(cmd.Equals("joinTeamSuccess"))
		{
			List<C_Player_showInfo> playerlist = new List<C_Player_showInfo>();
			string teamname = dt.GetUtfString("TeamName");
			ISFSArray dataList = dt.GetSFSArray("TeamData");
			int beginIndex = 0;
			// For joinTeamSuccess, the team must already be in teamList. When it is not found,
			// m_teamCurrent becomes null. Otherwise team info and players are read from one
			// cursor, in that order.
			m_teamCurrent = getTeamByName(teamname);
			if(m_teamCurrent != null)
			{
				beginIndex = m_teamCurrent.getTeamInfo(dataList,beginIndex);
				beginIndex = m_teamCurrent.getTeamPlayer(dataList,beginIndex);
			}else
			{
				Z_Tools.DebugLogError("Team no isexsit!!!!",null);
			}

			LogSender.getInstants().sendLog("team;jiaru");
			
		}
		C_TeamPanelManager.g_myapply = true;
		C_TeamPanelManager.g_type = 4;
		C_TeamPanelManager.g_refreshmyteam = true;
		C_MyTeamPanelManager.g_refresh = true;
		C_MyTeamPanelManager.g_refreshmyteam = true;
	}

	//request been recived
	//----------------------
	public void handleRequestRecived(ISFSObject dt ,string cmd)
	{
		// requesttoJoinTeam shows an applicant to this client with clicktype 1;
		// requestjoinTeamSuccess reports that this client's own application was sent.
		int reslut = dt.GetInt("reslut");
	
		if(cmd.Equals("requesttoJoinTeam"))
		{
			int username_Level = dt.GetInt("Level");
			string username = dt.GetUtfString("Name");
			string usieid = dt.GetUtfString("u_id");

			C_TeamPanelManager.g_reciveapply = true;
			C_TeamPanelManager.g_clicktype = 1;
			C_TeamPanelManager.g_username = username;
			C_TeamPanelManager.g_usieid = usieid;
			if(m_teamCurrent != null)
			{
				C_TeamPanelManager.g_clickteamname = m_teamCurrent.m_strTeamName;
				C_TeamPanelManager.g_showteamname = m_teamCurrent.m_showTeamName;
			}
		}else if(cmd.Equals("requestjoinTeamSuccess"))
		{
			C_TeamPanelManager.g_myapply = true;
			C_TeamPanelManager.g_type = 1;
		}
	}

	/// <summary>
	/// userLevelTeam reports another player leaving. The PKZone flag sends the removal to m_pkZone
	/// or to the current team. userLevelTeamSuccess removes the local player, drops the team from
	/// teamList only when it is then empty, and always releases m_teamCurrent.
	/// </summary>
	public void handleUserLevelTeam(ISFSObject dt,string cmd)
	{
		int reslut = dt.GetInt ("reslut");
		if(reslut != 0)
		{
			Z_Tools.DebugLogError("handleUserLevelTeam!!"+reslut,null);
		}
		if(cmd.Equals("userLevelTeam"))
		{
			string levelUserID = dt.GetUtfString("leftUserID");
			bool isPkZone = dt.GetBool("PKZone");
			if(isPkZone)
			{
				if(m_pkZone != null)
				{
					m_pkZone.playerLeftBattle(levelUserID);
				}
			}else
			{
				 bool isTeamLeader = dt.GetBool ("isTeamLeader");
				if(m_teamCurrent != null)
				{
					C_TeamPanelManager.g_leaveUserName = m_teamCurrent.getUserNameByID(levelUserID);
					m_teamCurrent.removePlayerInfo(levelUserID);
					if(m_teamCurrent.teamNum > 0)
					{
						// If members remain and the leaver was the leader, TeamData is read again
						// to refresh the team info. A team left empty is removed from teamList and
						// released.
						if(isTeamLeader)
						{
							
							ISFSArray room = dt.GetSFSArray ("TeamData");
							m_teamCurrent.getTeamInfo(room,0);
							
						}
					}else
					{
						teamList.Remove(m_teamCurrent);
						m_teamCurrent = null;
					}
				}
				// In the non-PK branch, the leaver is also removed from m_pkZone whenever one
				// exists.
				if(m_pkZone != null)
				{
					m_pkZone.removePlayerInfo(levelUserID);
				}
			}
			
		}else if(cmd.Equals("userLevelTeamSuccess"))
		{
			
			C_TeamPanelManager.g_leaveUserName = string.Empty;
			m_teamCurrent.removePlayerInfo(Z_Player_Manager.getInstants().getU_id());
			if(m_teamCurrent.teamNum == 0)
			{
				teamList.Remove(m_teamCurrent);
			}
			m_teamCurrent = null;
			
			C_TeamStatusData.getInstants().cleardata();
		}
		C_TeamPanelManager.g_reciveexit = true;
		C_TeamPanelManager.g_result = true; 
		C_TeamPanelManager.g_refreshmyteam = true;
		C_MyTeamPanelManager.g_refresh = true;
		C_MyTeamPanelManager.g_refreshmyteam = true;

	}

	/// <summary>
	/// inviteToTeamSuccess with method create and reslut 0 builds a new current team, ending with
	/// g_type 1. Its TeamData holds team info followed by one player record, with no count, unlike
	/// UpdateMyTeam. inviteUserToTeam only fills the invitee's prompt, with clicktype 2 and an
	/// empty team name.
	/// </summary>
	public void handleInvteToTeam(ISFSObject dt,string cmd)
	{
		int reslut = dt.GetInt ("reslut");
		
		if (cmd.Equals("inviteToTeamSuccess"))
		{
			C_TeamPanelManager.g_myapply = true;
			C_TeamPanelManager.g_type = 1;
			string method = dt.GetUtfString("method");
			
			if(reslut ==0 && method.Equals("create"))
			{
				m_teamCurrent = new Team ();
				m_teamCurrent.state = 2;
				teamList.Add(m_teamCurrent);
				m_teamCurrent.teamNum = 1;
				int beginIndex = 0;
				ISFSArray myZoneData = dt.GetSFSArray("TeamData");
				beginIndex = m_teamCurrent.getTeamInfo(myZoneData,beginIndex);
				C_Player_showInfo myinfo =new C_Player_showInfo();
				myinfo.getData(myZoneData,beginIndex);

				PlayerShowInfo old = PlayerShowInfo.getPlayerShowInfo(myinfo.getM_uid());
				if(old != null)
				{
					m_teamCurrent.listTeamPlayer.Add(old.getcPlayerShowInfo());
				}else
				{
					m_teamCurrent.listTeamPlayer.Add(myinfo);
				}
				
				C_CreateTeamPanelManager.g_recivecreate = true;
				C_CreateTeamPanelManager.g_result = true;
				C_TeamPanelManager.g_refreshmyteam = true;
				C_MyTeamPanelManager.g_refresh = true;
				C_MyTeamPanelManager.g_refreshmyteam = true;
				LogSender.getInstants().sendLog("team;createteam");
			}
			C_TeamPanelManager.g_finistinvited = true;
			C_TeamPanelManager.g_type = 1;
		}else if (cmd.Equals("inviteUserToTeam"))
		{
			string teamName = string.Empty;
			string showname = dt.GetUtfString("teamShowName");
			string username = dt.GetUtfString("inviterName");
			string usieid = dt.GetUtfString("inviter_uid");
			C_TeamPanelManager.g_reciveapply = true;
			C_TeamPanelManager.g_clicktype = 2;
			C_TeamPanelManager.g_username = username;
			C_TeamPanelManager.g_usieid = usieid;
			C_TeamPanelManager.g_clickteamname = teamName;
			C_TeamPanelManager.g_showteamname = showname;
		}
	}

	public void handlesendRequestSuccess(ISFSObject dt)
	{
		int reslut = dt.GetInt("reslut");
		
		if(reslut == 0)
		{
			
		}else if(reslut ==3)
		{

		}
		// The agree flag is raised for every result value.
		C_TeamPanelManager.g_reciveagree = true;
		
	}

	/// <summary>
	/// beKicked releases the current team even if others remain, removes it from teamList and asks
	/// the server for team info again. kickUserSuccess removes only the kicked uid.
	/// </summary>
	public void handleKickFromTeam(ISFSObject dt ,string cmd)
	{
		int reslut = dt.GetInt("reslut");
		if(cmd.Equals("beKicked"))
		{
			if(m_teamCurrent!= null)
			{
				m_teamCurrent.removePlayerInfo(Z_Player_Manager.getInstants().getU_id());
				teamList.Remove(m_teamCurrent);
				m_teamCurrent = null;
				C_TeamStatusData.getInstants().cleardata();
			}
			
			getInstance().requsetToTeam();

		}else if(cmd.Equals("kickUserSuccess"))
		{
			if (m_teamCurrent != null)
			{
				string kickUid = dt.GetUtfString("kickUid");
				m_teamCurrent.removePlayerInfo(kickUid);

			}
		}
		
		C_TeamPanelManager.g_result = true;
		C_TeamPanelManager.g_removeuser = true;
		C_TeamPanelManager.g_refreshmyteam = true;
		C_MyTeamPanelManager.g_refresh = true;
		C_MyTeamPanelManager.g_refreshmyteam = true;

	}

	public void handleChangeLeader(ISFSObject dt ,string cmd)
	{
		int reslut = dt.GetInt("reslut");
		string newLeaderId = dt.GetUtfString("newLeader");

		// The change is accepted only when reslut is 0, a current team exists and the new leader
		// is one of its members; the member's name fills the tip text.
		C_Player_showInfo info = m_teamCurrent != null ? m_teamCurrent.getPlayerShowInfoByID(newLeaderId) : null;
		if (reslut == 0 && m_teamCurrent != null && info != null)
		{

			m_teamCurrent.TeamLeader = newLeaderId;
			C_TeamPanelManager.g_result = true;
			C_TeamPanelManager.g_giveupheader = true;
			C_TeamPanelManager.g_refreshmyteam = true;
			C_MyTeamPanelManager.g_refresh = true;
			C_MyTeamPanelManager.g_refreshmyteam = true;
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duizhangyigenghuanweixxx").Replace("[XXX]",info.m_username),0.0f,false);
		}
		else
		{
			C_TeamPanelManager.g_result = false;
			C_TeamPanelManager.g_giveupheader = true;
		}


	}
	
	/// <summary>
	/// Ignored with no current team. Otherwise it marks the given player as joined or left and
	/// refreshes both team panels.
	/// </summary>
	public void handlePlayerStateChange(ISFSObject dt ,string cmd)
	{
		if(m_teamCurrent != null)
		{
			string u_id = dt.GetUtfString("u_id");
			if(cmd.Equals("joinBattle"))
			{
				m_teamCurrent.playerJoinBattle(u_id);
			}else if (cmd.Equals("leftBattle"))
			{
				m_teamCurrent.playerLeftBattle(u_id);
			}

			C_TeamPanelManager.g_refreshmyteam = true;
			C_MyTeamPanelManager.g_refreshmyteam = true;
		}
		

	}



	//pvp
	public void handlePvpSystem(ISFSObject dt)
	{
		// Nothing happens unless reslut is true. normalpk and arenaPK handle request,
		// requestSucces, cancel and accept, while duelpk handles only the two prompt commands.
		string method = dt.GetUtfString("method");
		string command = dt.GetUtfString("command");
		bool reslut = dt.GetBool("reslut");
		if(reslut)
		{
			if(method.Equals("normalpk")||method.Equals("arenaPK"))
			{
				if(command.Equals("request"))
				{
					PVPSystemTip(method,command,dt);
				}else if(command.Equals("requestSucces"))
				{
					PVPSystemTip(method,command,dt);
				}else if(command.Equals("cancel"))
				{
					C_PVPQueRen.HidePVP01Send();
					string name = dt.GetUtfString("opponentName");
					// The refusal tip appears only while BattleZoneManager.state is 0.
					if (BattleZoneManager.getInstants().state == 0) 
					{
                        string text = Z_Tools.ui_chars_get("xxxjujueqiecuo");
                        text = text.Replace("XX", name);
                        Z_Tip_Manager.getInstants().StartTipLabel(text, 0.0f, false);
					}
				}else if(command.Equals("accept"))
				{
					string roomName = dt.GetUtfString("roomName");
					int levelID = dt.GetInt("levelID");
					int districtID = dt.GetInt("districtID");
					string opponentID = dt.GetUtfString("opponentID");

					int team_id = dt.GetInt("team_id");

					// On accept, a new m_pkZone is filled from TeamData and the local player
					// leaves any confirmed team before joining. A from value other than 0 passes 1
					// as the sixth join argument and also updates the quest event; from 0 passes
					// 0.
					m_pkZone = new Team ();
					m_pkZone.m_strTeamName = roomName;
					ISFSArray teamData = dt.GetSFSArray("TeamData");
					m_pkZone.getTeamPlayer(teamData,0);

					int from = dt.GetInt("from");
					if(isInTeam())
					{
						getInstance().someoneLeave(0);
					}
					if(from != 0)
					{
						BattleZoneManager.getInstants().playerJoinBattle(3,levelID,districtID,roomName,G_GameDataCentre.currentDifficulty,1, team_id);
						Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15,3,1,0);
					}else
					{
						BattleZoneManager.getInstants().playerJoinBattle(3,levelID,districtID ,roomName,G_GameDataCentre.currentDifficulty,0, team_id);
					}
				}
			}else if(method.Equals("duelpk"))
			{
				if(command.Equals("request"))
				{
					PVPSystemTip(method,command,dt);
				}else if(command.Equals("requestSucces"))
				{
					PVPSystemTip(method,command,dt);
				}
			}
		}
	}

	/// <summary>
	/// Stores opponentID for the PVP_Request callbacks, then builds the prompt text. An unknown
	/// profession value keeps the kchikuang key.
	/// </summary>
	public void PVPSystemTip(string method,string command,ISFSObject dt)
	{
		string showmessage = string.Empty;
		opponentID = dt.GetUtfString("opponentID");
		int opponentlv = dt.GetInt("opponentLV");
		string opponentname = dt.GetUtfString("opponentName");
		int opponentprofession = dt.GetInt("Profession");
		string profession = "kchikuang";
		if(opponentprofession == Const.PLAYER_KIND_CK)
		{
			profession = "kchikuang";
		}else if(opponentprofession == Const.PLAYER_KIND_XSS)
		{
			profession = "kxingshushi";
		}else if(opponentprofession == Const.PLAYER_KIND_WD)
		{
			profession = "kwudao";
		}else if(opponentprofession == Const.PLAYER_KIND_MX)
		{
			profession = "kmoxia";
		}
		if(method.Equals("normalpk"))
		{
			
			// A normalpk request is shown only while BattleZoneManager.state is 0. While an arena
			// search is running, it is declined at once through PVP_RequestNO.
			if(command.Equals("request") && BattleZoneManager.getInstants().state == 0)
			{
				string first = "[2af1f4]"+opponentname+"[-][ff0000]"+Z_Tools.ui_chars_get(profession) + opponentlv + Z_Tools.ui_chars_get("jik")+"[-]";
				string third = Z_Tools.ui_chars_get("yaoqingnijinyin");
				string fouth = "[c9b076]" + Z_Tools.ui_chars_get("qiecuobuhuigei") + "[-]";
				// normalpk prompts join their three parts with ';', while the duelpk prompts below
				// join two parts with a line break.
				showmessage = first+";"+third+";"+fouth;
				if(C_Player_ArenaInfo.GetXuning())
				{
					PVP_RequestNO();
				}else
				{
					C_PVPQueRen.ShowPVP01Reciv(showmessage,new System.Action(PVP_RequestYES),new System.Action(PVP_RequestNO),30);
				}
			}else if(command.Equals("requestSucces"))
			{
				string first = Z_Tools.ui_chars_get("nixiang")+"[2af1f4]"+opponentname+"[-][ff0000]"+Z_Tools.ui_chars_get(profession) + opponentlv + Z_Tools.ui_chars_get("jik")+"[-]";
				string third = Z_Tools.ui_chars_get("tishuleqiecuo");
				string fouth = string.Empty;
				showmessage = first+";"+third+";"+fouth;
				C_PVPQueRen.ShowPVP01Send(showmessage,new System.Action(PVP_RequestSuccesNO),30);
			}else if(command.Equals("cancel"))
			{
				
			}else if(command.Equals("accept"))
			{
				
			}
		}else if(method.Equals("duelpk"))
		{
			if(command.Equals("request")&& BattleZoneManager.getInstants().state == 0)
			{
				string first = "[2af1f4]"+opponentname+"[-][ff0000]" + Z_Tools.ui_chars_get(profession) + opponentlv + Z_Tools.ui_chars_get("jik")+"[-]"+Z_Tools.ui_chars_get("yaoqingnijinxingsidou");
				string second = "\n[c9b076]"+Z_Tools.ui_chars_get("sidoujujueyaoqiu") + "[-]";
				showmessage = first+second;
				C_PVPQueRen.ShowPVP01Reciv(showmessage,new System.Action(PVP_RequestYES),new System.Action(PVP_RequestNO),30);
			}else if(command.Equals("requestSucces"))
			{
				int mylv = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
				string tishi = string.Empty;
				// Warns when the level gap is 10 or more either way. For example, an opponent at
				// 45 against the player's 33 gives 12 and selects sidoulvupten.
				if(opponentlv - mylv >= 10)
				{
					tishi = Z_Tools.ui_chars_get("sidoulvupten");
				}
				else if (mylv - opponentlv >= 10)
				{
					tishi = Z_Tools.ui_chars_get("sidoulvdownten");
				}
				else
				{
					tishi = string.Empty;
				}
				string first = Z_Tools.ui_chars_get("nixiang")+"[2af1f4]"+opponentname+"[-][ff0000]"+Z_Tools.ui_chars_get(profession) + opponentlv + Z_Tools.ui_chars_get("jik")+"[-]"+Z_Tools.ui_chars_get("sidoudengdaihuiying");
				string second = "\n[c9b076]" + Z_Tools.ui_chars_get(tishi)+ "[-]";
				showmessage = first+second;

				C_PVPQueRen.ShowPVP01Send(showmessage,new System.Action(PVP_RequestSuccesNO),30);
			}
		}
	}

	//my call
	public void PVP_RequestYES()
	{
		// All three callbacks reply with method normalpk and from 0, whichever prompt invoked
		// them.
		if(!string.IsNullOrEmpty(opponentID))
		{
			pvpSystem("normalpk","accept",opponentID,0);
		}
	}
	public void PVP_RequestNO()
	{
		if(!string.IsNullOrEmpty(opponentID))
		{
			pvpSystem("normalpk","cancel",opponentID,0);
		}
	}
	public void PVP_RequestSuccesNO()
	{
		if(!string.IsNullOrEmpty(opponentID))
		{
			pvpSystem("normalpk","cancel",opponentID,0);
		}
	}


	
	
	/// <summary>
	/// Arena requests send RequestType as an int under the arenaSystem command, unlike the string
	/// RequestType used with ClientChatRequest. Replies come back with the same command and are
	/// handled by handleNewPlayerArenaSystem.
	/// </summary>
	public void newplayerarena(int requesttype)
	{
		SFSObject dt = new SFSObject();
		dt.PutUtfString("method",m_arenasystem);
		dt.PutUtfString("u_id",Z_Player_Manager.getInstants().getU_id());
		dt.PutInt("RequestType",requesttype);
		sendMessage(m_arenasystem,dt);
	}

	/// <summary>
	/// Asks for one page of the ranking with request type 65553; the reply is handled by the 65553
	/// branch below.
	/// </summary>
	public void getjiangerank(int page)
	{
		SFSObject dt = new SFSObject ();
		dt.PutUtfString ("method", m_arenasystem);
		dt.PutUtfString ("u_id", Z_Player_Manager.getInstants ().getU_id ());
		dt.PutInt ("RequestType", 65553);
		dt.PutInt ("page", page);
		sendMessage(m_arenasystem,dt);
	}
	
	public void JifensaiBaoxiang(int requesttype ,int index)
	{
		SFSObject dt = new SFSObject();
		dt.PutUtfString("method",m_arenasystem);
		dt.PutUtfString("u_id",Z_Player_Manager.getInstants().getU_id());
		dt.PutInt("RequestType",requesttype);
		dt.PutInt("BaoxiangIndex",index);
		sendMessage(m_arenasystem,dt);
	}
	
	
	public void newplayerarena(int requesttype,string winid ,string failid)
	{
		SFSObject dt = new SFSObject();
		dt.PutUtfString("method",m_arenasystem);
		dt.PutUtfString("u_id",Z_Player_Manager.getInstants().getU_id());
		dt.PutInt("RequestType",requesttype);
		dt.PutUtfString("winUid", winid);
		dt.PutUtfString("failUid", failid);
		sendMessage(m_arenasystem,dt);
	}

	/// <summary>
	/// Branches on the numeric RequestType of an arenaSystem reply. Most branches write to the
	/// player's Jiange info and then raise panel flags or show a dialog.
	/// </summary>
	public void handleNewPlayerArenaSystem(ISFSObject dt)
	{
		int requestType = dt.GetInt("RequestType");
		if(requestType == 65537)
		{
			int reslut = dt.GetInt("result");
			int fshuoyan = dt.GetInt("ishuoyan");
			// ishuoyan 0 turns the hall's FengShengHuo state off, and any other value turns it on;
			// both skip the call when the hall instance is absent.
			if(fshuoyan == 0)
			{
				if(null != Z_Hall_MonoManager.Instance)
					Z_Hall_MonoManager.Instance.SetFengShengHuo(false);

			}else
			{
				if(null != Z_Hall_MonoManager.Instance)
					Z_Hall_MonoManager.Instance.SetFengShengHuo(true);
			}
			if(reslut == 1)
			{
				// The time arrives in milliseconds and is split into hours, minutes and seconds.
				// For example, 3,723,000 ms is 3723 s, giving h = 1, m = (3723 − 3600) / 60 = 2
				// and s = 123 % 60 = 3, shown as 01:02:03.
				long time = dt.GetLong("time")/1000;
				int h = (int)time/3600;
				int m = (int)(time - h * 3600)/60;
				int s = (int)(time - h *3600)%60;
				string h_time = h.ToString("d2")+":"+m.ToString("d2")+":"+s.ToString("d2");
				string needtime = Z_Tools.ui_chars_get("fengshengzhizhanjijiangkaiqishifoujinru").Replace("[XXX]",h_time);
				C_AffirmManager.ShowAffirm(needtime,new System.Action(Z_Hall_MonoManager.Instance.fengsheng));
			}else if(reslut == 2)
			{
				string needtime = Z_Tools.ui_chars_get("fengshengzhizhanyikaiqi");
				C_AffirmManager.ShowAffirm(needtime,new System.Action(Z_Hall_MonoManager.Instance.fengsheng));
			}else if(reslut ==3)
			{
				string needtime = Z_Tools.ui_chars_get("fengshengzhizhanqingnibaoming");
				C_AffirmManager.ShowAffirm(needtime,new System.Action(Z_Hall_MonoManager.Instance.fengsheng));
			}
		}else if(requestType == 65538)
		{
			int reslut = dt.GetInt("result");
			int arenatype = dt.GetInt("arenaType");
			Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_arenatype = arenatype;
			long endtime = dt.GetLong("jianGeEndTime");
			long statetime = dt.GetLong("LeftTime");
			int fengshengjieshu = dt.GetInt("periodIndex");
			Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_fengshengjieshu = fengshengjieshu;
			// A LeftTime of -1 is stored unchanged, and any other value is converted from
			// milliseconds to whole seconds; for example, 90,500 becomes 90. The 65549 branch
			// applies the same rule.
			if(statetime == -1)
			{
				Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime = statetime;
			}else
			{
				Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime = statetime/1000;
			}
			
			Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_endtime = endtime/1000;
			Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_isbaoming = reslut;
			// Results 1 and 2 store the same rank, mark, count and box-state fields, while result
			// 0 keeps only the fields set above.
			if(reslut == 0)
			{
				
			}else if(reslut ==1)
			{
				int rank = dt.GetInt("playerRank");
				int jifen = dt.GetInt("playerMark");
				int canjia = dt.GetInt("leftArenaTimes");
				string baoxiang = dt.GetUtfString("baoxiangState");
				Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_ranking = rank;
				Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_integrals = jifen;
				Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_failcount = canjia;
				Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_baoxiangState = baoxiang;
			}else if(reslut ==2)
			{
				int rank = dt.GetInt("playerRank");
				int jifen = dt.GetInt("playerMark");
				int canjia = dt.GetInt("leftArenaTimes");
				string baoxiang = dt.GetUtfString("baoxiangState");
				Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_ranking = rank;
				Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_integrals = jifen;
				Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_failcount = canjia;
				Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_baoxiangState = baoxiang;
			}
			C_FengShengPanelManager.getInstance().show();
			C_WaiteControl.HideDialog();
		}else if(requestType == 65541)
		{
			// Builds the opponent record field by field; the 65547 branch later uses it as the
			// second player.
			C_JianGeMonomanager.g_arenainfo = new C_Player_showInfo();
			C_JianGeMonomanager.g_arenainfo.m_uid = dt.GetUtfString("enemyUid");
			C_JianGeMonomanager.g_arenainfo.m_username = dt.GetUtfString("enemyName");
			C_JianGeMonomanager.g_arenainfo.m_profession = dt.GetInt("enemyJob");
			C_JianGeMonomanager.g_arenainfo.m_actorlv = dt.GetInt("enemyLevel");
			C_JianGeMonomanager.g_arenainfo.ArenaExp =  dt.GetInt("enemyTitle");
			C_JianGeMonomanager.g_arenainfo.total_score = dt.GetInt("enemyTotal_score");
			C_JianGeMonomanager.g_result = true;
			C_JianGeMonomanager.g_xunzhao = true;
			LogSender.getInstants().sendLog("jiange;pipeidao");
		}else if(requestType == 65542)
		{
			C_JianGeMonomanager.g_result = false;
			C_JianGeMonomanager.g_xunzhao = true;
		}else if(requestType == 65543)
		{
			string winUid = dt.GetUtfString("winUid");
			string winName = dt.GetUtfString("winName");
			int winJob= dt.GetInt("winJob");
			int winPoint = dt.GetInt("winPoint");
			int winlv = dt.GetInt("winPlayerActorlv");
			string failUid = dt.GetUtfString("failUid");
			string failName = dt.GetUtfString("failName");
			int failJob= dt.GetInt("failJob");
			int failPoint = dt.GetInt("failPoint");
			int failcount = dt.GetInt("leftArenaTimes");
			int faillv = dt.GetInt("failPlayerActorlv");
			// Fills the settle data as two rows, winner first and loser second, each with a level,
			// and sets m_type 0. leftArenaTimes then updates the local remaining count.
			C_SettleAccountData.getInstants().ClearData();
			C_SettleAccountData.getInstants().m_uid.Add(winUid);
			C_SettleAccountData.getInstants().m_names.Add(winName);
			C_SettleAccountData.getInstants().m_levels.Add(winlv);
			C_SettleAccountData.getInstants().m_professions.Add(winJob);
			C_SettleAccountData.getInstants().m_points.Add(winPoint);
			C_SettleAccountData.getInstants().m_wins.Add(true);
			C_SettleAccountData.getInstants().m_uid.Add(failUid);
			C_SettleAccountData.getInstants().m_names.Add(failName);
			C_SettleAccountData.getInstants().m_levels.Add(faillv);
			C_SettleAccountData.getInstants().m_professions.Add(failJob);
			C_SettleAccountData.getInstants().m_points.Add(failPoint);
			C_SettleAccountData.getInstants().m_wins.Add(false);
			C_SettleAccountData.getInstants().m_type = 0;

			Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_failcount = failcount;

			C_FengShengPanelManager.g_isfengsheng = true;
			C_FengShengJieSuan.getInstance().show();
		}else if(requestType == 65544)
		{
			string arenaZhanJi = dt.GetUtfString("arenaZhanJi");
			// A missing history string is stored as empty so the rank panel never sees null.
			if (arenaZhanJi == null)
				arenaZhanJi = string.Empty;
			Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_history = arenaZhanJi;
			C_JianGe_RankManager.g_result = true;
			C_JianGe_RankManager.g_reciverank = true;
		}else if(requestType == 65553)
		{
			// Each page replaces the previous list. arenaRank is count-prefixed and read with the
			// cursor, and totalNum becomes the panel's page total.
			Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_jiangelist.Clear();
			int beginIndex = 0;
			int page = dt.GetInt("page");
			int totalNum = dt.GetInt("totalNum");
			ISFSArray myZoneData = dt.GetSFSArray("arenaRank");
			int arrByteSize = myZoneData.GetInt(beginIndex ++);
			for (int i = 0 ; i < arrByteSize; i++)
			{
				C_Jiange_RankInfo info = new C_Jiange_RankInfo();
				beginIndex = info.getData(myZoneData,beginIndex);
				Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_jiangelist.Add(info);
			}
			C_JianGe_RankManager.g_currentpage = page;
			C_JianGe_RankManager.g_totalpage = totalNum;
			C_JianGe_RankManager.g_recivepagelist = true;
		}else if(requestType == 65545)
		{
			int reslut = dt.GetInt("result");
			// Result 1 stores the new box state, 0 shows the package-full tip and any other value
			// shows the retry tip. The box display is refreshed in every case.
			if(reslut == 1)
			{
				string baoxiang = dt.GetUtfString("baoxiangState");
				Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_baoxiangState = baoxiang;
			}else if(reslut ==0)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"),0.0f,false);
			}else
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("lingqushibaiqingchongshi"),0.0f,false);
			}
			C_FengShengPanelManager.getInstance().m_fsjifenmanager.refreshbaoxiang();
			C_WaiteControl.HideDialog();
		}else if(requestType == 65552)
		{
			int reslut = dt.GetInt("result");
			if(reslut ==1)
			{
				int jifen = dt.GetInt("jifen");
				// Only result 1 with a positive jifen shows the score dialog; jifen is
				// concatenated with string.Empty to become text.
				if(jifen >0)
				{
					C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("nijianghuodechushijifen").Replace("[XXX]",jifen+string.Empty));
				}
			}else
			{
				C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("baomingshibai"));
			}
			C_WaiteControl.HideDialog();
		}else if(requestType == 65551)
		{
			int reslut = dt.GetInt("result");
			// Result 1 updates the remaining count, while -1, 2 and 0 show their tips and 3 does
			// nothing. The claim display is refreshed in every case.
			if(reslut == -1)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("lingqushibaiqingchongshi"),0.0f,false);
			}else if(reslut ==1)
			{
				int failcount = dt.GetInt("leftArenaTimes");
				Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_failcount = failcount;
			}else if(reslut == 2)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("cancaicishubuzu"),0.0f,false);
			}
			else if(reslut == 3)
			{
			}else if(reslut == 0)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"),0.0f,false);
			}
			C_FengShengPanelManager.getInstance().m_fsjifenmanager.refreshlingqu();
			C_WaiteControl.HideDialog();
		}else if(requestType == 65547)
		{
			// Builds m_pkZone locally from two players: the local player, from Z_Player_Manager,
			// and the opponent stored by the 65541 branch. The level comes from the key lvelID as
			// spelled, and the local player leaves any confirmed team before joining.
			string roomName = dt.GetUtfString("roomId");
			int levelID = dt.GetInt("lvelID");
			int districtID = dt.GetInt("districtID");
			int team_id = dt.GetInt("team_id");

			m_pkZone = new Team ();
			m_pkZone.m_strTeamName = roomName;
			List<C_Player_showInfo> players = new List<C_Player_showInfo>();
			C_Player_showInfo me =new C_Player_showInfo();
			me.m_uid = Z_Player_Manager.getInstants().getU_id();
			me.m_username = Z_Player_Manager.getInstants().getPlayeInfo().getName(true);
			me.m_profession = Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
			me.m_actorlv = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
			me.ArenaExp = Z_Player_Manager.getInstants().getPlayeInfo().getArenaPoint();
			me.total_score = Z_Player_Manager.getInstants().getPlayeInfo().getTotalScore();
			players.Add(me);
			players.Add(C_JianGeMonomanager.g_arenainfo);
			m_pkZone.getTeamPlayer (players);
			m_pkZone.teamNum = 2;
			if(isInTeam())
			{
				getInstance().someoneLeave(0);
			}
			BattleZoneManager.getInstants().playerJoinBattle(3,levelID,districtID,roomName,G_GameDataCentre.currentDifficulty,2, team_id);
		}else if(requestType == 65549)
		{
			long statetime = dt.GetLong("LeftTime");
			int prizeid = dt.GetInt("awardItemCode");
			bool canreceive = dt.GetBool("isCanAward");
			int myrank = dt.GetInt("playerRank");
			int myjifen = dt.GetInt("playerMark");
			// Request 65549 stores the award state, start time, rank and mark and turns
			// FengShengHuo off; 65550 below sets the start time to 0, stores the end time in
			// seconds and turns it on.
			Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_iscanaward = canreceive;
			Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_prize = prizeid;
			if(statetime == -1)
			{
				Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime = statetime;
			}else
			{
				Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime = statetime/1000;
			}
			Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_ranking = myrank;
			Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_integrals = myjifen;
			C_ArenaMonoManager.g_reciveend = true;
			C_HallJianGe.g_reciveend = true;
			if(null != Z_Hall_MonoManager.Instance)
				Z_Hall_MonoManager.Instance.SetFengShengHuo(false);
		}else if(requestType == 65550)
		{
			long statetime = dt.GetLong("LeftTime");
			Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime = 0;
			Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_endtime = statetime/1000;
			C_ArenaMonoManager.g_recivestart = true;
			C_HallJianGe.g_recivestart = true;
			if(null != Z_Hall_MonoManager.Instance)
				Z_Hall_MonoManager.Instance.SetFengShengHuo(true);
		}
	}
	
	/// <summary>
	/// Sent under the fengshengSystem command; replies with that cmd go to GL_HolyBattleHandler.
	/// </summary>
	public void fengshengArena(int requesttype)
	{
		SFSObject dt = new SFSObject();
		dt.PutUtfString("method",m_fengshengSystem);
		dt.PutUtfString("u_id",Z_Player_Manager.getInstants().getU_id());
		dt.PutInt("RequestType",requesttype);
		sendMessage(m_fengshengSystem,dt);
	}


	/// <summary>
	/// The leader proposes entering a level. Members answer with AgreeEnter or DisAgreeEnter, and
	/// the leader can withdraw with leaderdisagree. All four read m_teamCurrent's name, so a
	/// current team must exist.
	/// </summary>
	public void EnterLevel(int levelid,int nandu)// call confirm join team    queren
	{
		SFSObject so = new SFSObject();
		so.PutUtfString ("RequestType", "teamJoinBattle");
		so.PutInt ("guankaId", levelid);
		so.PutInt ("guankaNanDu", nandu);
		so.PutUtfString ("teamName", getInstance().m_teamCurrent.m_strTeamName);
		sendMessage (banonchatrequest, so);
	}
	
	public void AgreeEnter()
	{
		SFSObject so = new SFSObject();
		so.PutUtfString ("RequestType", "agreeJoinBattle");
		so.PutUtfString ("teamName", getInstance().m_teamCurrent.m_strTeamName);
		sendMessage (banonchatrequest, so);
	}
	
	public void DisAgreeEnter()
	{
		SFSObject so = new SFSObject();
		so.PutUtfString ("RequestType", "cancleJoinBattle");
		so.PutUtfString ("teamName", getInstance().m_teamCurrent.m_strTeamName);
		sendMessage (banonchatrequest, so);
		
	}

	public void leaderdisagree()  // have ben reject
	{
		SFSObject so = new SFSObject();
		so.PutUtfString ("RequestType", "teamLeaderCancleJoinBattle");
		so.PutUtfString ("teamName", getInstance().m_teamCurrent.m_strTeamName);
		sendMessage (banonchatrequest, so);
	}

	/// <summary>
	/// Records the proposed level and difficulty in C_TeamStatusData; both enterTeamBattle and
	/// teamJoinBattle lead here.
	/// </summary>
	public void handlerecivelevelenter(ISFSObject dt)  //jiande  queren send res
	{
		int levelid = dt.GetInt("levelID");
		int nandu = dt.GetInt("guankaNanDu");
		C_TeamStatusData.getInstants().enterlevel(levelid,nandu);
	}



	/// <summary>
	/// Every status is first reset to waite. The list then supplies a count followed by (uid,
	/// status) pairs, written into slots 0 upward, so the count must not exceed the length of the
	/// status arrays.
	/// </summary>
	public void handleteamstatus(ISFSObject dt) //send you isteamstauts     in team send other
	{
		for(int i = 0;i < C_TeamStatusData.getInstants().m_userstatus.Length;i++)
		{
			C_TeamStatusData.getInstants().m_userstatus[i] = (int)C_TeamStatusData.USERSTATUS.waite;
		}
		int beginIndex = 0;

		ISFSArray list =dt.GetSFSArray("updateTeamStateData");
		int arrbyte1 = list.GetInt(beginIndex++);
		for(int i = 0;i < arrbyte1;i++)
		{
			string tmp = list.GetUtfString(beginIndex++);
			C_TeamStatusData.getInstants().m_userids[i] = tmp;
			C_TeamStatusData.getInstants().m_userstatus[i] = list.GetInt(beginIndex++);
			Z_Tools.DebugLogError("i= "+i + "now status = "+list.GetInt(beginIndex -1),null);
		}
		C_TeamStatusManager.g_refreshuserstatus = true;
		C_TeamUsers.g_refreshuserstatus = true;
		C_MyTeamPanelManager.g_refreshuserstatus = true;
	}

	/// <summary>
	/// A non-empty list records those uids in m_quxiaouser and raises g_reciveend. An empty list
	/// instead makes this client call enterbattal with the level, district and difficulty held in
	/// G_GameDataCentre.
	/// </summary>
	public void handlelevelenter(ISFSObject dt) // man zhongtuij  quxiao
	{

		C_TeamStatusData.getInstants().m_quxiaouser.Clear();
		int beginIndex = 0;
		ISFSArray list =dt.GetSFSArray("sendToTeamLeaderData");
		int arrbyte1 = list.GetInt(beginIndex++);
		if(arrbyte1 > 0)
		{
			for(int i = 0;i < arrbyte1;i++)
			{
				string uidid = list.GetUtfString(beginIndex++);
				C_TeamStatusData.getInstants().m_quxiaouser.Add(uidid);
			}
			C_TeamStatusManager.g_reciveend = true;
		}else
		{
			enterbattal(G_GameDataCentre.willEnterLevelID,G_GameDataCentre.willEnterDistrictID,G_GameDataCentre.currentDifficulty);
		}

	}

	public void leaderquxiao(ISFSObject dt)
	{
		// The tip and flag appear only while a wait time is still running, but the status data is
		// cleared in every case.
		if(C_TeamStatusData.getInstants().m_waitetime > 0)
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duizhangquxiaojinru"),0.0f,false);
			C_TeamStatusManager.g_leadercancel = true;
		}
		C_TeamStatusData.getInstants().cleardata();
	}
	







	/// <summary>
	/// Only request type 196610 fills the two lists, which are cleared first. The update flag is
	/// raised for every request type.
	/// </summary>
	public void handleTiShiMessageSystem(ISFSObject dt)
	{
		int requestType = dt.GetInt ("RequestType");
		int tishiType = dt.GetInt ("type");
		if (requestType == 196610) {
			ISFSArray msgList = dt.GetSFSArray ("tishiMessage");
			int beginIndex = 0;
			int arrByteSize = msgList.GetInt (beginIndex ++);
			Z_FightUI_LittleGameInfo.time_list.Clear ();
			Z_FightUI_LittleGameInfo.des_list.Clear ();
			for (int i = 0; i < arrByteSize ; i ++) {
				int time = msgList.GetInt(beginIndex ++);
				string message = msgList.GetUtfString(beginIndex ++);
				string timeString = string.Empty;
				// The age arrives in milliseconds and is shown in the largest whole unit: seconds
				// under 60, minutes under 60, hours under 24, otherwise days. For example,
				// 7,500,000 ms is 7500 s, or 125 minutes, which becomes 2 hours.
				int secondsTime = time / 1000;
				if (secondsTime < 60) {
					timeString = secondsTime + Z_Tools.ui_chars_get("miao");
				} else {
					int minTime = secondsTime / 60;
					if (minTime < 60) {
						timeString = minTime + Z_Tools.ui_chars_get("fen");
					} else {
						int hourTime = minTime / 60;
						if (hourTime < 24) {
							timeString = hourTime + Z_Tools.ui_chars_get("baoguo_shi");
						} else {
							int dayTime = hourTime / 24;
							timeString = dayTime + Z_Tools.ui_chars_get("tian");
						}
					}
				}
				timeString = timeString + (Z_Tools.ui_chars_get("qian"));

				Z_FightUI_LittleGameInfo.time_list.Add (timeString);
				Z_FightUI_LittleGameInfo.des_list.Add (message);
			}

		}

		Z_FightUI_LittleGameInfo.isUpdateGameInfo = true;
	}

	/// <summary>
	/// Sent under the arenaSystem command with RequestType 196609; responseTiShiMessageByType sends
	/// 196610, the code the handler above fills its lists for.
	/// </summary>
	public void sendTiShiMessage(int type ,string message)
	{
		SFSObject so = new SFSObject();
		so.PutUtfString("message", message);
		so.PutInt("RequestType", 196609);
		so.PutInt ("type", type);
		sendMessage (m_arenasystem, so);
	}

	public void responseTiShiMessageByType(int type)
	{
		SFSObject so = new SFSObject();
		so.PutInt("RequestType", 196610);
		so.PutInt ("type", type);
		sendMessage (m_arenasystem, so);
	}

	public void handleUserLimit(ISFSObject dt)
	{
		// Each limit list is optional. After a list is loaded, the local device id or uid is
		// checked against it, and a match shows a dialog whose confirm action logs out.
		if (dt.ContainsKey ("deviceLimit")) {
			ISFSArray gmData = dt.GetSFSArray ("deviceLimit");
			GmManager.getInstance().initDeviceLimitList(gmData);
			if(GmManager.getInstance().DividInBlackList(PlayerDevID.getInstants().DevID))
			{
				C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("deviceidoutlogin"), new System.Action(G_SceneManager.logoutGame));
			}
		}

		if (dt.ContainsKey ("userLimit")) {
			ISFSArray gmDataUid = dt.GetSFSArray ("userLimit");
			GmManager.getInstance ().initUserLimitList (gmDataUid);
			if(GmManager.getInstance().UserInBlackList(Z_Player_Manager.getInstants().getU_id()))
			{
				C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("useridoutlogin"), new System.Action(G_SceneManager.logoutGame));
			}
		}

	}

	public void handleServerNotice(ISFSObject dt)
	{
		int reslut = dt.GetInt("result");
		// Only result 1 loads the notice data and flags the notice UI for refresh.
		if(reslut == 1)
		{
			ISFSArray notice = dt.GetSFSArray("data");
			ServerNoticeControl.getInstants().getData(notice,0);
			Z_GongGao_UIManager.g_refresh = true;
		}
	}

	public void handleResetTableName(ISFSObject dt)
	{
		string tablename = dt.GetUtfString("tablename");
		ISFSArray data = dt.GetSFSArray("data");
		// Only the zone and store tables are reloaded; the store reply may also carry a server
		// limit list for JsonCommonControl.
		if("zone".Equals(tablename))
		{
			Debug.Log("=========333333=======" + data.ToString());
			ZoneControl.getInstance().getData(data,0);
		}
		else if("store".Equals(tablename))
		{
			Store_Data_Control.getInstance().getData(data,0);
			if (dt.ContainsKey ("storeServerLimit"))
			{
				ISFSArray list =dt.GetSFSArray("storeServerLimit");
				JsonCommonControl.getInstance().getData(list ,0);
			}
		}
	}







	//reportPlayer
	public void ReportChatToServer(List<string> chatinfo,string reason)
	{
		// Each chat line is sent as a plain UTF string element, not as the UTF-8 byte arrays that
		// the chat senders use.
		SFSArray sfsa = new SFSArray();
		SFSObject so = new SFSObject();
		for (int i = 0; i < chatinfo.Count; i++)
		{
			sfsa.AddUtfString(chatinfo[i]);
		}
		so.PutSFSArray("chatinfoarray", sfsa);
		so.PutUtfString("RequestType","userreportchat");
		so.PutUtfString("reason",reason);
		sendMessage(banonchatrequest,so);
	}

	public void OnReportChatToServerCallback(ISFSObject dt)
	{

		// fail_cd and fail_count show their tips, while success and any other result show nothing.
		string result = dt.GetUtfString ("result");
		//success fail_cd fail_count
		
		switch (result) {
		case "success":
			int reportLeft = dt.GetInt ("reportleft");
			break;
		case "fail_cd":
			int secondleft = dt.GetInt("secondleft");
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("niyijubaoguowanjiaqingshaohoujifenzhongzaishi"));
			break;
		case "fail_count":
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("jinrinijubaocishuyiman"));
			break;
		default:
			break;
		}
	


	}
}

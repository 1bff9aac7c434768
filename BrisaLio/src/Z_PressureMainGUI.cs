/*
 * Draws the control panel for the pressure-test clients and drives their network loops. OnGUI
 * redraws connection settings and buttons on every pass. Buttons either act at once on each client
 * in the static lists of the login, main-zone, chat and battle classes, or set function_state or
 * command, which UpdateFunctionUI handles in the same pass. connectCreate tears down all clients
 * and builds a new set for the zone named in zoneName, using generated device ids for the login
 * zone and saved player ids elsewhere. FixedUpdate pumps events for every client, and
 * OnApplicationQuit disconnects and clears all four lists.
 */
using System;
using UnityEngine;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Util;
using Sfs2X.Entities.Data;
using Sfs2X.Logging;
using Sfs2X.Entities;
using System.Collections.Generic;
using Sfs2X.Core;

public class Z_PressureMainGUI : MonoBehaviour {
    /// <summary>
    /// Edited in the GUI; connectCreate and GoInto Game choose behaviour by substring, and login
    /// clients send it as their login zone.
    /// </summary>
    public static string zoneName = "LoginZone";

	Rect function_rect;
	/// <summary>
	/// Selects the sub-panel UpdateFunctionUI draws; 0 selects none, which is what lets pending
	/// command actions run.
	/// </summary>
	int function_state;

	int state_jingjie = 1;
	int state_jingmai = 2;
	int state_shop = 3;
	int state_soulEater = 4;
	int state_chat = 5;

	/// <summary>
	/// Action clicked in the current OnGUI pass; it is set and consumed within the pass where its
	/// button was clicked.
	/// </summary>
	string command = string.Empty;
	/// <summary>
	/// Armed by getSingleDB and cleared by Update once table loading starts.
	/// </summary>
	bool loadTableOnConnect = false;
			                                          
    void Start()
    {
		// Ids saved from earlier CreateNewPlayer replies; a missing or empty value leaves pids
		// untouched and isHavePlayer false.
		string players_ids = G_PlayerPrefsHandler.getInstance().getStringValue("DebugPressurePlayerPid");
		if(!string.IsNullOrEmpty(players_ids))
		{
			Z_PressureLoginMono.pids = Z_Tools.SplitStringToArray(players_ids);
			Z_PressureLoginMono.isHavePlayer = true;
		}else
		{
			Z_PressureLoginMono.isHavePlayer = false;
		}

		function_rect =  new Rect(100, 0, 100, 100);
    }
    void OnGUI()
    {
		// OnGUI can run several times per frame, so the command is reset each pass to make each
		// click act once.
		command = string.Empty;

		GUILayout.BeginHorizontal();

		GUILayout.BeginVertical();

        GUILayout.Label("ServerName");
		Z_PressureSConnectionGUI.serverName = GUILayout.TextField(Z_PressureSConnectionGUI.serverName);
        GUILayout.Label("ServerPort");
		string port = GUILayout.TextField(Z_PressureSConnectionGUI.serverPort.ToString ());
		int parsedPort;
		// The field is redrawn from serverPort, so text that fails to parse is lost on the next
		// pass; typing 80a keeps the last valid port.
		if(int.TryParse(port, out parsedPort))
		{
			Z_PressureSConnectionGUI.serverPort = parsedPort;
		}

		GUILayout.Label("connectCount");
		// Kept as raw text; connectCreate, LoginPlayers and CreatePlayers parse it later.
		Z_PressureLoginMono.m_login_num = GUILayout.TextField(Z_PressureLoginMono.m_login_num);

		GUILayout.Label("dev_id");
		Z_PressureLoginMono.mac_first_str = GUILayout.TextField(Z_PressureLoginMono.mac_first_str);

		if(Z_PressureLoginMono.pids != null && Z_PressureLoginMono.pids.Length > 0)
		{
			GUILayout.Label("HavePlayer:" + Z_PressureLoginMono.pids.Length + " " + Z_PressureLoginMono.pids[0]);
		}else
		{
			GUILayout.Label("not HavePlayer!");
		}

        GUILayout.Label("zoneName");
		zoneName = GUILayout.TextField(zoneName);
        
		if (GUILayout.Button("connectCreate"))
		{
			connectCreate();
		}
		if (GUILayout.Button("Login Players"))
		{
			// Resets the shared counter so the label below counts only this login round.
			Z_PressureLoginMono.logined_num = 0;
			Z_PressureLoginMono.LoginPlayers();
		}
		GUILayout.Label("Login PlayerNum:" + Z_PressureLoginMono.logined_num);
		if (GUILayout.Button("Create Players"))
		{
			Z_PressureLoginMono.CreatePlayers();
		}

		if (GUILayout.Button("getPids"))
		{
			// Re-reads saved ids, so players created by Create Players can be used without
			// restarting.
			Z_PressureLoginMono.pids = Z_Tools.SplitStringToArray(G_PlayerPrefsHandler.getInstance().getStringValue("DebugPressurePlayerPid"));
		}

		if (GUILayout.Button("GoInto Game"))
		{

			if(Z_PressureLoginMono.pids != null)
			{
				// MainZone sends getUserInfo on each main-zone connection; any other zone sends
				// each chat client into the main city room. Client j always uses pids[j].
				if(zoneName.Contains("MainZone"))
				{
					for(int j = 0 ; j < Z_PressureSConnectionGUI.sconnectList.Count ; j++)
					{
						Z_Tools.DebugLogError("players pid" + j + ":" + Z_PressureLoginMono.pids[j]);
						Z_PressureSConnectionGUI connect = Z_PressureSConnectionGUI.sconnectList[j];
						connect.zpn.getUserInfo(Z_PressureLoginMono.pids[j] , "getData.ALL" , 0);
					}
				}else
				{
					for(int j = 0 ; j < Z_PressureChatManager.chatlist.Count ; j++)
					{
						Z_PressureChatManager chat = Z_PressureChatManager.chatlist[j];
						chat.joinMainCityRoom(Z_PressureLoginMono.pids[j] , 110110 , 110110);
					}
				}
			}
			// Cleared whether or not pids exist.
			Z_PressureLoginMono.isGoIntoGame = false;
		}


		GUILayout.Label("GoIn PlayerNum:" + Z_PressureNetWorkManager.GoInto_num);
		GUILayout.Label("GoInCity PlayerNum:" + Z_PressureNetWorkManager.GoIntoCity_num);

		GUILayout.EndVertical();

		GUILayout.BeginVertical();

		GUILayout.Label("Function");

		if (GUILayout.Button("JingJie"))
		{
			function_state = state_jingjie;
		}
		if (GUILayout.Button("JingMai"))
		{
			function_state = state_jingmai;
		}
		if (GUILayout.Button("Shop"))
		{
			function_state = state_shop;
		}
		if (GUILayout.Button("Chat"))
		{
			function_state = state_chat;
		}

		if (GUILayout.Button("ConnectBattleZone"))
		{
			command = "ConnectBattleZone";
			function_state = 0;
		}
		if (GUILayout.Button("playerJoinBattle"))
		{
			command = "playerJoinBattle";
			function_state = 0;
		}
		if (GUILayout.Button("getSingleConnect"))
		{
			command = "getSingleConnect";
			function_state = 0;
		}
		if (GUILayout.Button("getSingleDB"))
		{
			command = "getSingleDB";
			function_state = 0;
		}
		if (GUILayout.Button("disconnectAll"))
		{
			command = "disconnectAll";
			// The counters are reset here because the disconnectAll command only tears clients
			// down.
			Z_PressureNetWorkManager.GoInto_num = 0;
			Z_PressureNetWorkManager.GoIntoCity_num = 0;
			function_state = 0;
		}
		if (GUILayout.Button("clearAll"))
		{
			command = "clearAll";
			function_state = 0;
			// Erases the saved ids in prefs; pids in memory stays until getPids or a restart.
			G_PlayerPrefsHandler.getInstance().clearDebugPressurePlayerPid();
		}
		
		if (GUILayout.Button("sendTransform"))
		{
			for(int j = 0 ; j < Z_PressureSConnectionGUI.sconnectList.Count ; j++)
			{
				// Only clients still holding a connection are flagged.
				if(Z_PressureSConnectionGUI.sconnectList[j].smartFox != null)
				{
					Z_PressureSConnectionGUI.sconnectList[j].zpn.state = 1;
				}
			}
		}
		if (GUILayout.Button ("huhuanFriend")) { 
			command = "huhuanFriend";
					function_state = 0;
				}
		GUILayout.EndVertical();

		UpdateFunctionUI();

		GUILayout.EndHorizontal();
    }
	public void UpdateFunctionUI()
	{

		GUILayout.BeginVertical();
		// The sub-panel checks come first, so a command branch runs only when function_state
		// matches none of them; every command button sets it to 0 for this reason.
		if(function_state == state_jingjie)
		{
			JingJieUI();
		}else if(function_state == state_jingmai)
		{
			JingMaiUI();
		}else if(function_state == state_shop)
		{
			if (GUILayout.Button("Buy Goods"))
			{
				int goodsID = 1;

				// Always uses store entry 1; its function string is split into integers, and the
				// first two become pType and subType.
				Store_Data tabData = Store_Data_Control.getInstance().GetDataByID(goodsID);

				int[] functions = Z_Tools.SplitStringToIntArray(tabData.getFunction());
				int pType = functions[0];
				int subType = functions[1];
				for(int j = 0 ; j < Z_PressureSConnectionGUI.sconnectList.Count ; j++)
				{
					Z_PressureSConnectionGUI.sconnectList[j].zpn.updataBuyDiscount(Z_PressureLoginMono.pids[j] , "BuyDiscount" ,pType , goodsID , subType );
				}
			}
		}else if(function_state == state_chat)
		{

			if(GUILayout.Button("Chat World"))
			{
				for(int j = 0 ; j < Z_PressureChatManager.chatlist.Count ; j++)
				{
					// The Insert(0) calls build the front in reverse, so the list ends as "3",
					// pid, pid, four empty strings, "0", message: nine entries.
					List<string> chatParam = new List<string>();
					chatParam.Add("0"); //聊天位置
					
					chatParam.Add("1world team chadsaffsdasfdsafsafsfasfafasdsafsfadt");  //聊天消息
					
					chatParam.Insert(0, string.Empty);
					chatParam.Insert(0, string.Empty);
					chatParam.Insert(0, string.Empty);
					chatParam.Insert(0, string.Empty);
					chatParam.Insert(0, Z_PressureLoginMono.pids[j]);
					chatParam.Insert(0, Z_PressureLoginMono.pids[j]);//玩家pid
					chatParam.Insert(0, "3");  //聊天类型  世界聊天
					Z_PressureChatManager.chatlist[j].SendWorldMsg1(chatParam);
				}

			}else if(GUILayout.Button ("Chat Team"))
			{
				
				for(int j = 0 ; j < Z_PressureChatManager.chatlist.Count ; j++)
				{
					// Same shape as world chat without the "0" slot: "5", pid, pid, four empty
					// strings, message.
					List<string> chatParam = new List<string>();
					chatParam.Add("1test team chasdffsadasfsfasfasfat"); //聊天消息
					
					chatParam.Insert(0, string.Empty);
					chatParam.Insert(0, string.Empty);
					chatParam.Insert(0, string.Empty);
					chatParam.Insert(0, string.Empty);
					chatParam.Insert(0, Z_PressureLoginMono.pids[j]);
					chatParam.Insert(0, Z_PressureLoginMono.pids[j]);//玩家pid
					chatParam.Insert(0, "5");  //聊天类型  队伍
					Z_PressureChatManager.chatlist[j].sendTeamMsg(chatParam);
				}
				
			}else if(GUILayout.Button ("Chat Private"))
			{
				for(int j = 0 ; j < Z_PressureChatManager.chatlist.Count ; j++)
				{
					// Next player in pids, wrapping to 0; with 3 pids, client 2 targets pids[0].
					int j1 = j + 1;
					if(j1 >= Z_PressureLoginMono.pids.Length)
					{
						j1 = 0;
					}
					List<string> chatParam = new List<string>();
					chatParam.Add("1test private chasafsafsafdsfsasafsafsaft"); //聊天消息
					
					// Final order is "4", target pid twice, sender pid twice, message.
					chatParam.Insert(0, Z_PressureLoginMono.pids[j]);
					chatParam.Insert(0, Z_PressureLoginMono.pids[j]);//玩家pid
					chatParam.Insert(0, Z_PressureLoginMono.pids[j1]);

					chatParam.Insert(0, Z_PressureLoginMono.pids[j1]);
					chatParam.Insert(0, "4");  //聊天类型  私聊
					// Same wrap as j1: the last client sends to pids[0], any other to pids[j + 1].
					if(Z_PressureLoginMono.pids.Length == j + 1)
					{
						Z_PressureChatManager.chatlist[j].SendPrivateMsg(Z_PressureLoginMono.pids[0], chatParam);
					}else
					{
						Z_PressureChatManager.chatlist[j].SendPrivateMsg(Z_PressureLoginMono.pids[j + 1], chatParam);
					}
				}
			}
		}else if(function_state == state_soulEater)
		{
			SoulEaterUI();
		}
		else if(command == "playerJoinBattle")
		{
			// Hands the whole pid array to the battle zone class.
			Z_PressureBattleZone.playersJoinBattle(Z_PressureLoginMono.pids);
		}else if(command == "getSingleConnect")
		{
			// Creates a connection only when none exists, so repeated clicks keep a single one.
			if(Z_PressureSConnectionGUI.sconnectList.Count == 0)
			{
				Z_PressureSConnectionGUI connect = new Z_PressureSConnectionGUI();
				connect.StartConnect();
				Z_PressureSConnectionGUI.sconnectList.Add(connect);
			}
		}else if(command == "getSingleDB")
		{
			// Sets the device id, then starts the login zone manager connection; table loading
			// waits for Update.
			PlayerDevID.getInstants().DevID = "xxxx";
			LoginZoneManager.getInstants().StartConnect();
			loadTableOnConnect = true;
		}
		else if(command == "disconnectAll")
		{
			// Reuses the quit teardown to disconnect every client.
			OnApplicationQuit();
		}else if(command == "huhuanFriend")
		{
			employPlayer();
		}
		GUILayout.EndVertical();
	}

	public void JingJieUI()
	{
		if (GUILayout.Button("Yi Jian Nian QI"))
		{
			for(int j = 0 ; j < Z_PressureSConnectionGUI.sconnectList.Count ; j++)
			{
				// Sends one request per main-zone connection, using the pid at the same index.
				Z_PressureSConnectionGUI.sconnectList[j].zpn.sendJingJieInfo(Z_PressureLoginMono.pids[j] , "oneButtonGenerateJingYuan" , 20 , null, 0 , 0,0);
			}
		}
		if (GUILayout.Button("Yi Jian Ti Zhen"))
		{
			for(int j = 0 ; j < Z_PressureSConnectionGUI.sconnectList.Count ; j++)
			{
				Z_PressureSConnectionGUI.sconnectList[j].zpn.sendJingJieInfo(Z_PressureLoginMono.pids[j] , "oneButtonGetExp" , 0 , null, 0 , 0,0);
			}
		}
	}
	public void employPlayer(){
		
		for(int j = 0 ; j < Z_PressureSConnectionGUI.sconnectList.Count ; j++)
		{
			Z_PressureSConnectionGUI.sconnectList[j].zpn.getEmployPlayerList(Z_PressureLoginMono.pids[j] , "oneButtonGenerateJingYuan" , 20 , null, 0 , 0,0);
		}
	}
	public void JingMaiUI()
	{
		GUILayout.Label("chongxue id");
		touch_pulse_str = GUILayout.TextField(touch_pulse_str);
		int parsedPulseId;
		// As with the port field, only text that parses replaces touch_pulse_id.
		if(int.TryParse(touch_pulse_str, out parsedPulseId))
		{
			touch_pulse_id = parsedPulseId;
		}

		if (GUILayout.Button("ChongXue"))
		{
			// Loops over the login client count but looks players up by pids[j]; a missing manager
			// or acupoint control is skipped.
			for(int j = 0 ; j < Z_PressureLoginMono.loginsmartlist.Count ; j++)
			{
				Z_Player_Manager Z_player_manager = (Z_Player_Manager)Z_PressureNetWorkManager.All_PlayerManagers[Z_PressureLoginMono.pids[j]];
				G_AcupointDynamicDataControl g_AcupointDynamicDataControl = null;
				if(Z_player_manager != null)
				{
					g_AcupointDynamicDataControl = Z_player_manager.getGAcupointDynamicDataControl();

					if(g_AcupointDynamicDataControl != null)
					{
						G_AcupointDynamicData g_AcupointDynamicData = g_AcupointDynamicDataControl.getAcupiontDynamicDataForId(touch_pulse_id);
					}
				}
			}
		}
	}
	/// <summary>
	/// Default acupoint id and its text, starting in step.
	/// </summary>
	int touch_pulse_id = 100301;
	string touch_pulse_str = "100301";
	public void SoulEaterUI()
	{
		if (GUILayout.Button("SoulEaterBtn"))
		{
			for(int j = 0 ; j < Z_PressureLoginMono.loginsmartlist.Count ; j++)
			{

			}
		}
	}
	void Update()
	{
		if(loadTableOnConnect)
		{
			// Tables load only after the login manager reaches onBeginConnectServer; the flag is
			// then cleared so loading starts once.
			if(LoginZoneManager.getInstants().state == LoginZoneManager.enum_state.onBeginConnectServer)
			{
				G_BaseTabelHandler.getInstance().startLoadTable(0);
				loadTableOnConnect = false;
			}
		}
	}	
	void FixedUpdate()
	{
		// Callbacks for all clients run here: battle and chat clients through their own
		// FixedUpdate, main-zone clients by processing queued events and then updating their
		// manager, and login clients by processing events only.
		for(int j = 0 ; j < Z_PressureBattleZone.smartlist.Count ; j++)
		{
			Z_PressureBattleZone.smartlist[j].FixedUpdate();
		}

		for(int j = 0 ; j < Z_PressureSConnectionGUI.sconnectList.Count ; j++)
		{
			if(Z_PressureSConnectionGUI.sconnectList[j].smartFox != null)
			{
				Z_PressureSConnectionGUI.sconnectList[j].smartFox.ProcessEvents();
				Z_PressureSConnectionGUI.sconnectList[j].zpn.UpdateManager();
			}
		}

		for(int j = 0 ; j < Z_PressureLoginMono.loginsmartlist.Count ; j++)
		{
			if(Z_PressureLoginMono.loginsmartlist[j].smartFox != null)
			{
				Z_PressureLoginMono.loginsmartlist[j].smartFox.ProcessEvents();
			}
		}
		
		for(int j = 0 ; j < Z_PressureChatManager.chatlist.Count ; j++)
		{
			Z_PressureChatManager.chatlist[j].FixedUpdate();
		}
	}
	void OnApplicationQuit() 
	{
		// Also called by connectCreate and disconnectAll. Each client disconnects before its list
		// is replaced by a new empty one, so old clients stop receiving FixedUpdate.
		for(int j = 0 ; j < Z_PressureSConnectionGUI.sconnectList.Count ; j++)
		{
			Z_PressureSConnectionGUI.sconnectList[j].dectorySmart();
		}
		Z_PressureSConnectionGUI.sconnectList = new List<Z_PressureSConnectionGUI>();
		for(int j = 0 ; j < Z_PressureBattleZone.smartlist.Count ; j++)
		{
			Z_PressureBattleZone.smartlist[j].dectorySmart();
		}
		Z_PressureBattleZone.smartlist = new List<Z_PressureBattleZone>();

		for(int j = 0 ; j < Z_PressureLoginMono.loginsmartlist.Count ; j++)
		{
			Z_PressureLoginMono.loginsmartlist[j].dectorySmart();
		}
		Z_PressureLoginMono.loginsmartlist = new List<Z_PressureLoginMono>();

		for(int j = 0 ; j < Z_PressureChatManager.chatlist.Count ; j++)
		{
			Z_PressureChatManager.chatlist[j].dectorySmart();
		}	
		Z_PressureChatManager.chatlist = new List<Z_PressureChatManager>();
    }
	public void connectCreate()
	{
		OnApplicationQuit();
		// Throws if the count text is not an integer, after all old clients are already torn down.
		int count = int.Parse(Z_PressureLoginMono.m_login_num);
		// Zone names are checked in this order, so the first matching substring wins.
		if(zoneName.Contains("LoginZone"))
		{
			for(int i = 0 ; i < count ; i++)
			{
				Z_PressureLoginMono login = new Z_PressureLoginMono();
				// Client i gets mac_first_str plus i as four digits, matching the ids LoginPlayers
				// and CreatePlayers build.
				string mac_adress = Z_PressureLoginMono.mac_first_str + i.ToString("d4");
				login.u_id = mac_adress;
				// Added to the list before connecting so FixedUpdate pumps its events from the
				// next step.
				Z_PressureLoginMono.loginsmartlist.Add(login);
				login.StartConnect();
			}
		}else if(zoneName.Contains ("BattleZone"))
		{
			if(Z_PressureLoginMono.pids != null)
			{
				// The battle zone class builds its own clients from pids and count.
				Z_PressureBattleZone.StartConnect(Z_PressureLoginMono.pids , count);
			}
		}else if(zoneName.Contains ("Chat"))
		{
			if(Z_PressureLoginMono.pids != null)
			{
				for(int i = 0 ; i < count ; i++)
				{
					Z_PressureChatManager chat = new Z_PressureChatManager();
					// Chat and main-zone clients take pids[i] for every i below count, so count
					// must not exceed the number of saved ids.
					chat.u_id = Z_PressureLoginMono.pids[i];
					Z_PressureChatManager.chatlist.Add(chat);
					chat.start();
				}
			}
		}else if(zoneName.Contains ("MainZone"))
		{
			if(Z_PressureLoginMono.pids != null)
			{
				for(int i = 0 ; i < count ; i++)
				{
					Z_PressureSConnectionGUI connect = new Z_PressureSConnectionGUI();
					connect.u_id = Z_PressureLoginMono.pids[i];
					Z_PressureSConnectionGUI.sconnectList.Add(connect);

					connect.StartConnect();
				}
			}
		}
	}
}

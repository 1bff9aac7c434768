/*
 * Drives a batch of login-zone test clients, each instance holding its own SmartFox connection
 * while all of them share static settings and counters. StartConnect opens a connection. When the
 * CONNECTION event reports success, the client logs in with its own u_id; on failure it tears
 * itself down. LoginPlayers and CreatePlayers walk loginsmartlist by index and send one extension
 * request per client, building each device id from mac_first_str plus a four-digit index. Server
 * replies reach OnExtensionResponse, which routes them by command name, and they only fire when
 * the caller pumps each client's ProcessEvents.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using Sfs2X.Logging;

public class Z_PressureLoginMono
{
	public SmartFox smartFox;
	public static bool isHavePlayer = false;
	/// <summary>
	/// Player ids loaded from prefs by the main GUI; several loops index it in step with client
	/// lists, so it needs at least as many entries as those lists.
	/// </summary>
	public static String[] pids;
	
	//logIn
	public string u_id = string.Empty;
	/// <summary>
	/// Every live login client; the main GUI's OnApplicationQuit disconnects them and swaps in a
	/// new empty list.
	/// </summary>
	public static List<Z_PressureLoginMono> loginsmartlist = new List<Z_PressureLoginMono>();
	public static string mac_first_str = "zzz_debug_pressure3_";
	/// <summary>
	/// Client count as typed in the GUI; it is parsed with int.Parse, so a non-numeric value throws
	/// there.
	/// </summary>
	public static string m_login_num = "10";
	public static int login_num = 0;
	/// <summary>
	/// Shared by all clients: each loadLoginInfo reply adds one, and reaching login_num sets
	/// isGoIntoGame.
	/// </summary>
	public static int logined_num = 0;
	
	public static bool isGoIntoGame = false;
	
	public void StartConnect()
	{
		// Tears down any earlier client first so the old connection is closed rather than orphaned
		// when the field is overwritten.
		if(smartFox != null)
		{
			dectorySmart();
		}
		smartFox = new SmartFox(false);
		// Listeners are attached before Connect so the CONNECTION result is delivered to
		// OnConnection.
		SubscribeDelegates();
		Z_Tools.DebugLog("serverName:" + Z_PressureSConnectionGUI.serverName);
		Z_Tools.DebugLog("serverPort:" + Z_PressureSConnectionGUI.serverPort);
		smartFox.Connect(Z_PressureSConnectionGUI.serverName,Z_PressureSConnectionGUI.serverPort);
	}
	
	private void SubscribeDelegates( )
	{
		smartFox.AddEventListener( SFSEvent.CONNECTION,			OnConnection);
		smartFox.AddEventListener( SFSEvent.CONNECTION_LOST,	OnConnectionLost);
		smartFox.AddEventListener( SFSEvent.LOGIN,				OnLogin);
		smartFox.AddEventListener( SFSEvent.LOGIN_ERROR,		OnLoginError);
        smartFox.AddEventListener( SFSEvent.LOGOUT, 			OnLogout);
        smartFox.AddEventListener( SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
	}
	// Called by the API, in response to the establishment of the TCP socket connection with the server.
	// This can be successful or not; in the case of a failed connection attempt the connection loss callback is invoked (OnConnectionLoss)
    //连接
	public void OnConnection(BaseEvent evt) 
	{
		bool success = (bool)evt.Params["success"];
		string error = (string)evt.Params["errorMessage"];
		
		Z_Tools.DebugLogError("On Connection callback got: " + success + " (error : <" + error + ">)");
		
		if (success)
		{
			setStart();
		}else
		{
			// A failed attempt discards the client; StartConnect must be called again to retry.
			dectorySmart();
		}
	}
	
	private void setStart()
	{
		// Guards against a client torn down between the connect callback and login.
		if(smartFox == null)
		{
			return;
		}
		loginInUser( u_id);
	}
	
	public void dectorySmart()
	{
		if(smartFox != null)
		{
			// Listeners go first so a CONNECTION_LOST raised by Disconnect is not later delivered
			// to OnConnectionLost for a client already torn down.
			smartFox.RemoveAllEventListeners();
			smartFox.Disconnect();
			// If the client still reports joining, connecting or connected after Disconnect,
			// KillConnection forces the socket closed before the reference is dropped.
			if (smartFox.IsJoining || smartFox.IsConnecting || smartFox.IsConnected)
			{
				smartFox.KillConnection();
			}
			smartFox = null;
		}
	}
	
	public void loginInUser(string dev_id)
	{
		// Logs in with the device id as user name, an empty password and whatever zoneName the GUI
		// holds at this moment.
		LoginRequest request = new LoginRequest(dev_id, string.Empty, Z_PressureMainGUI.zoneName);
		smartFox.Send( request );
	}
	// Called by the API, in response to the loss of the TCP socket connection with the server
	// Handling is mostly UI-related
    //连接丢失
	private void OnConnectionLost(BaseEvent evt) 
	{	
		dectorySmart();
		Screen.lockCursor = false;
		Screen.showCursor = true;
	}
	
	// Called by the API, in response to a successful login
    //登陆成功时触发
	public void OnLogin(BaseEvent evt)
	{
	}
	// Called by the API, in response to a failed login
    //登录失败时触发
	public void OnLoginError(BaseEvent evt) {
		Z_Tools.DebugLogError( "Login error: " + (string)evt.Params[ "errorMessage"]);
	}
	
	// Called by the API, in response to a successful logout
    //登出
	public void OnLogout(BaseEvent evt) {
	}
	
	// Called by the API, in response to a server notification with regards to an extension-generated event
	//系统触发
    public void OnExtensionResponse(BaseEvent evt)
    {
		// Any exception while reading or handling a reply is caught and discarded, so a bad
		// payload drops only that one message.
		try {
			
			string cmd = (string)evt.Params["cmd"];
			ISFSObject dt = (SFSObject)evt.Params["params"];
			
			// Replies are routed by the cmd string; resetMemcacheRequest and any command not
			// listed are ignored.
			if(cmd == "loadLoginInfo")
			{
				HandleLoginInEvent(dt);
			}else if(cmd == "CreateNewPlayer")
			{
				HandleCreateNewPlayer(dt);
			}else if(cmd == "resetMemcacheRequest")
			{
			}else if(cmd == "loadDevID")
			{
				HandleGetLoginDevID(dt);
			}else if(cmd == "upDataGameCenterID")
			{
				HandleupDataGameCenterID(dt);
			}
			
		} catch (System.Exception) {
			
		}
	}
	
	public void HandleLoginInEvent(ISFSObject dt)
	{
		ISFSArray people = dt.GetSFSArray("Data");
		ISFSObject equip = dt.GetSFSObject("z_Euip_Atrr_Info");
		PlayerAccountList.GetInstance().GetData(people, 0 , equip);
		
		ISFSArray zone = dt.GetSFSArray("Zone");
		ZoneControl.getInstance().getData(zone, 0);

		// With login_num 10, the tenth reply counted across all clients sets isGoIntoGame.
		logined_num ++;
		if(logined_num >= login_num)
		{
			isGoIntoGame = true;
		}
	}
	
	public void HandleCreateNewPlayer(ISFSObject dt)
	{
		int m_Reslut = dt.GetInt("m_Reslut");
		// Only a result of 0 stores the id; the local u_id here is the new player's id from the
		// reply, not this client's field.
		if(m_Reslut == 0)
		{	
			string u_id = dt.GetUtfString("u_id");
			G_PlayerPrefsHandler.getInstance().SetDebugPressurePlayerPid(u_id);
			Z_Tools.DebugLogError("u_id:" + u_id);
		}
	}
	
	public void HandleGetLoginDevID(ISFSObject dt)
	{
		ISFSArray result = dt.GetSFSArray("data");
		// Only the first string in data is used, and it is sent straight back as a loadLoginInfo
		// request.
		string devID = result.GetUtfString(0);
		
		startGetAccoutInfo(devID);
	}
	public void HandleupDataGameCenterID(ISFSObject dt)
	{
	}
	
	
	public static void LoginPlayers()
	{
		// Re-parsed on each call, which also resets the threshold HandleLoginInEvent compares
		// against.
		login_num = int.Parse(m_login_num);
		for(int i = 0 ; i < login_num ; i++)
		{
			// Index 7 yields mac_first_str followed by 0007, the same id connectCreate gave client
			// 7 as u_id.
			string dev_id = mac_first_str + i.ToString("d4");
			// Assumes loginsmartlist holds at least login_num entries, as connectCreate builds it
			// from the same count.
			Z_PressureLoginMono Z_login = loginsmartlist[i];

            Z_login.startGetAccoutInfo(dev_id);
		}
	}
	public static void CreatePlayers()
	{
		login_num = int.Parse(m_login_num);
		for(int i = 0 ; i < login_num ; i++)
		{
			string dev_id = mac_first_str + i.ToString("d4");
			Z_PressureLoginMono Z_login = loginsmartlist[i];
			// Each client creates a player whose dev id and name are both its device id, with type
			// 1, position 0 and sex 1.
			Z_login.createNewPlayer(dev_id , 1 , dev_id , 0 ,Z_PressureMainGUI.zoneName , 1);
		}
	}

	
	//动态取当前设备ID
	public void startGetDevID(string mac_adress)
	{
		SFSObject dt = new SFSObject();
		dt.PutUtfString("devID" , mac_adress);
		ExtensionRequest request = new ExtensionRequest("loadDevID",dt);
		smartFox.Send( request );
	}
	/*********登录协议组******/
	public void startGetAccoutInfo(string mac_adress)
	{
		SFSObject dt = new SFSObject();
		dt.PutUtfString("devID" , mac_adress);
		ExtensionRequest request = new ExtensionRequest("loadLoginInfo",dt);
		smartFox.Send( request );
	}
	
	//创建账户
	public void createNewPlayer(string mac_adress, int playType, string name, int postion, string zoneId , int sex)
	{
		SFSObject dt = new SFSObject();
		dt.PutUtfString("method", "CreateNewPlayer");
		dt.PutUtfString("dev_id", mac_adress);
		
		dt.PutInt("position", postion);
		dt.PutInt("type", playType);
		// The name is sent as a UTF-8 byte array rather than a UTF string.
		dt.PutByteArray("nameByteArray", new ByteArray(System.Text.Encoding.UTF8.GetBytes(name)));
		dt.PutUtfString("zoneId", zoneId);
		// Channel id and device model come from the PlayerDevID singleton, so every client sends
		// the same values.
		dt.PutUtfString("chanelID" , PlayerDevID.getInstants().channelID);
		dt.PutInt("devMod" , PlayerDevID.getInstants().player_dev_model);
		dt.PutInt("sex" , sex);
		ExtensionRequest request = new ExtensionRequest("CreateNewPlayer",dt);
		smartFox.Send( request );
	}
}

/*
 * Sends one GM command or one announcement over a short-lived SmartFox connection. Each static
 * entry point builds a new instance, takes host:port and zone name from the Zone found by name,
 * connects and adds the instance to chatServerList. The instance does nothing until an outside
 * caller runs Update each frame. Update pumps events until OnLogin sets state 1, then sends the
 * request(s) to the GMToolsHandler extension once. The matching reply tears the connection down.
 */
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Requests;
using Sfs2X.Logging;
using Sfs2X.Entities.Data;

public class GM_ChatManager
{
	private SmartFox smartFox;
	private string serverip = string.Empty;
	private int serverPort = 9933;
	private string zoneName = string.Empty;

	private string method = "sendMsg";
	private string sendMsg = string.Empty;
	private string u_id = string.Empty;
	private string zoneId = string.Empty;
	private string m_strSendType = string.Empty;

	private string m_strGongGaoType = string.Empty;
	private string m_strGongGaoContent = string.Empty;

	/// <summary>
	/// 0 means not logged in or torn down, 1 logged in and ready, 2 request sent, 3 reply received.
	/// </summary>
	public int state = 0;

	public GM_ChatManager()
	{

	}

	/// <summary>
	/// Every instance that starts connecting is added here; GM_ToolsManager.Update ticks each one.
	/// </summary>
	public static List<GM_ChatManager> chatServerList = new List<GM_ChatManager>();

	public static void SendLoginGongGaoInfo(string zonename, string type, string content)
	{
		GM_ChatManager gmChatManager = new GM_ChatManager();
		Zone theZone = ZoneControl.getInstance().getZoneForName(zonename);
		gmChatManager.zoneName = theZone.getLoginname();
		string serverIp = theZone.getLoginserver();
		// The server string is host:port, so gamehost:9933 gives host gamehost and port 9933; a
		// string without a colon makes splitArray[1] throw.
		string[] splitArray = serverIp.Split(new char[1] {':'});
		gmChatManager.serverip = splitArray[0];
		gmChatManager.serverPort = int.Parse(splitArray[1]);
		gmChatManager.method = "GongGao";
		gmChatManager.m_strGongGaoType = type;
		gmChatManager.m_strGongGaoContent = content;
		gmChatManager.zoneId = theZone.getId();
		gmChatManager.m_strSendType = "gonggao";

		if (gmChatManager.smartFox != null && gmChatManager.state == 1)
			return;
		gmChatManager.startConnect();
		chatServerList.Add(gmChatManager);
	}

	public static void sendGMCommand(string msg,string zoneName,string method1,string u_id1)
	{
		GM_ChatManager gmChatManager = new GM_ChatManager();
		Zone theZone = ZoneControl.getInstance().getZoneForName(zoneName);
		// GMMsg goes to the zone's chat server and chat zone name; every other command goes to its
		// main server.
		if(method1.Equals("GMMsg"))
		{
			gmChatManager.zoneName = theZone.getChatname();

			string serverIp = theZone.getChatserver();

			string[] splitArray = serverIp.Split(new char[1]{':'});
			gmChatManager.serverip = splitArray[0];
			gmChatManager.serverPort = int.Parse(splitArray[1]);
		}
		else
		{
			gmChatManager.zoneName = theZone.getMainname();
			string serverIp = theZone.getMainserver();

			string[] splitArray = serverIp.Split(new char[1]{':'});
			gmChatManager.serverip = splitArray[0];
			gmChatManager.serverPort = int.Parse(splitArray[1]);
		}
		gmChatManager.method = method1;
		gmChatManager.sendMsg = msg;
		gmChatManager.u_id = u_id1;
		gmChatManager.zoneId = theZone.getId();
		gmChatManager.m_strSendType = "other";

		if (gmChatManager.smartFox != null && gmChatManager.state == 1)
			return;
		gmChatManager.startConnect();
		chatServerList.Add(gmChatManager);
	}

	public void startConnect()
	{
		smartFox = new SmartFox();

		smartFox.AddEventListener(SFSEvent.CONNECTION, OnConnection);
		smartFox.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
		smartFox.AddEventListener(SFSEvent.LOGIN, OnLogin);
		smartFox.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
		smartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, onExtensionResponse);

		Z_Tools.DebugLog("serverName:"+serverip+" serverPort:"+serverPort+" zoneName:"+zoneName);

		smartFox.Connect(serverip, serverPort);
	}
		
	/// <summary>
	/// A successful connect logs in as GM_Tools_ChatManager plus a number from
	/// Z_Tools.getRandomATOB; a failed connect tears the client down.
	/// </summary>
	public void OnConnection(BaseEvent evt)
	{
		bool success = (bool)evt.Params["success"];
		string error = (string)evt.Params["errorMessage"];
		
		if (success)
		{

			loginInUser("GM_Tools_ChatManager"+Z_Tools.getRandomATOB(0,10000));
		}
		else{
			dectorySmart();
		}
	}

	private void OnConnectionLost(BaseEvent evt)
	{
		dectorySmart();
		UnityEngine.Screen.lockCursor = false;
		UnityEngine.Screen.showCursor = true;
	}

	public void loginInUser(string dev_id)
	{
		// The same string is used as both user name and password.
		LoginRequest request = new LoginRequest(dev_id, dev_id, zoneName);
		smartFox.Send(request);
	}

	public void OnLogin(BaseEvent evt)
	{
		state = 1;
	}

	public void OnLoginError(BaseEvent evt)
	{
		state = 0;
		dectorySmart();
	}

	/// <summary>
	/// Listeners are removed before Disconnect, so the teardown fires no callbacks back into this
	/// object. The connection is then killed if the client still reports joining, connecting or
	/// connected, and state returns to 0.
	/// </summary>
	public void dectorySmart()
	{
		if (smartFox != null)
		{
			smartFox.RemoveAllEventListeners();
			smartFox.Disconnect();
			
			if(smartFox.IsJoining || smartFox.IsConnecting || smartFox.IsConnected)
			{
				smartFox.KillConnection();
			}
			smartFox =null;
		}
		
		state = 0;
	}

	/// <summary>
	/// Must run every frame, because ProcessEvents dispatches the callbacks that move state to 1.
	/// The send happens on the first call after login, and moving to state 2 blocks any repeat.
	/// </summary>
	public void Update ()
	{
		if (state == 1)
		{
			if(m_strSendType.Equals("other"))
			{
				// A u_id containing a semicolon is split by Z_Tools.SplitStringToArray, and each
				// piece gets its own request with the same method, zone id and message.
				if(u_id.Contains(";"))
				{
					string[] strs = Z_Tools.SplitStringToArray(u_id);
					for(int i = 0;i<strs.Length;i++)
					{
						SFSObject updateReq = new SFSObject();
						updateReq.PutUtfString("method", method);
						updateReq.PutUtfString("u_id", strs[i]);
						updateReq.PutUtfString("zoneID", zoneId);
						updateReq.PutUtfString("sendMsg", sendMsg);
						smartFox.Send(new ExtensionRequest("GMToolsHandler", updateReq));
					}
				}
				else
				{
					SFSObject updateReq = new SFSObject();
					updateReq.PutUtfString("method", method);
					updateReq.PutUtfString("u_id", u_id);
					updateReq.PutUtfString("zoneID", zoneId);
					updateReq.PutUtfString("sendMsg", sendMsg);
					smartFox.Send(new ExtensionRequest("GMToolsHandler", updateReq));
				}
			}
			else if(m_strSendType.Equals("gonggao"))
			{
				SFSObject updateReq = new SFSObject();
				updateReq.PutUtfString("method", method);
				updateReq.PutUtfString("zoneID", zoneId);
				updateReq.PutUtfString("gonggaotype", m_strGongGaoType);
				updateReq.PutUtfString("gonggaocontent", m_strGongGaoContent);
				smartFox.Send(new ExtensionRequest("GMToolsHandler", updateReq));
			}

			state = 2;
		}

		if (smartFox != null)
			smartFox.ProcessEvents();
	}

	public void onExtensionResponse(BaseEvent e)
	{
		string cmd = (string)e.Params["cmd"];
		ISFSObject dt = (ISFSObject)e.Params["params"];

		if (cmd == "GMToolsHandler")
		{	
			// Any GMToolsHandler reply ends the job; dectorySmart then overwrites state 3 with 0
			// and drops the connection.
			state = 3;
			dectorySmart();
		}
	}
}

/*
 * Immediate-mode GM panel for a game server. The user types a login host, port and zone, and
 * getServerList starts a chain on loginSmartFox: connect, log in as resetDevID, call loadDevID,
 * then call loadLoginInfo with the returned real id. That last reply fills ZoneControl and the
 * zone-name grid. The execute and sendgonggao buttons pass the selected zone name and the typed
 * fields to GM_ChatManager, which opens a separate connection for each click. Update pumps the
 * login client and ticks every GM_ChatManager in the shared list, and destroy or quit tears
 * connections down.
 */
using System;
using System.Collections;
using UnityEngine;

using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Util;
using Sfs2X.Requests;
using Sfs2X.Logging;

public class GM_ToolsManager : MonoBehaviour
{
	private float panelMinX;
	private float panelMinY;
	private float panelWidth;
	private float panelHight;

	private SmartFox loginSmartFox;

	private int selectServerIndex = 0;
	private Vector2 scrollViewPosition = Vector2.zero;

    public string sendMsg = string.Empty;
	public string method = string.Empty;
	public string u_id = string.Empty;

	private Vector3 readMeScroll = Vector2.zero;

	/// <summary>
	/// True while the server fields can be edited. It is set false when a fetch starts and set back
	/// to true when connect or login fails or the connection drops, so the user can try again.
	/// </summary>
	private bool unLoadServer = true;
	private string loadServerResultStr = string.Empty;
    private string loginServerName = "127.0.0.1";
    private string loginPort = "9933";
	private string zoneName = "LoginZone";
	/// <summary>
	/// resetDevID starts as connectServerUser and is replaced by the first string of the loadDevID
	/// reply; because it is static, the new value carries over to later fetches in the same run.
	/// </summary>
	public static string resetDevID = "connectServerUser";
	public static string resetRealDevID = "connectServerUser";

	public string readMe = string.Empty;
	public string m_strGongGaoType = string.Empty;
	public string m_strGongGaoContent = string.Empty;

	/// <summary>
	/// Starts with one entry so the selection grid and index 0 are usable before any list loads;
	/// refreshServerList replaces the array.
	/// </summary>
	private static string[] serverNamelist = new string[]{string.Empty};

	private int scaleRatio = 1;

#region init
	void Awake()
	{
		// Screens wider than 1500 pixels double every scaled size; at 1920x1080 the panel is
		// 1100x800 and its left edge sits at 960-550=410.
		if (Screen.width > 1500)
		{
			scaleRatio = 2;
		}

		panelMinX = Screen.width/2-275*scaleRatio;
		panelMinY = Screen.height/2-200*scaleRatio;
		panelWidth = 550*scaleRatio;
		panelHight = 400*scaleRatio;
		// Help text for the left-hand area, listing each command with what goes in the uid and
		// value fields. For example, AddItem takes id:count, and AddMoney takes amount:type, where
		// type 0 or 1 picks one of the two currencies.
		readMe = "发送世界消息\nuid：GM\n命令：GMMsg\n值：你的信息\n\n";
		readMe+="增加行动力\nuid：角色id\n命令：AddPower\n值：增加值\n\n";
		readMe+="增加经验值\nuid：角色id\n命令：LevelUp\n值：经验值\n\n";
		readMe+="增加物品\nuid：角色id\n命令：AddItem\n值：id:个数\n\n";
		readMe+="增加钻石和铜币\nuid：角色id\n命令：AddMoney\n值：数量:类型\n说明：钻石0,铜币1\n\n";
	}
#endregion

#region gui
	void OnGUI()
	{
		GUILayout.BeginArea(new Rect(panelMinX, panelMinY-40, panelWidth, panelHight));
		GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        // While a fetch is running, the host, port and zone show as labels, so they cannot change
        // mid-chain.
        if (unLoadServer)
        {
            loginServerName = GUILayout.TextField(loginServerName, 25, GUILayout.Width(150 * scaleRatio), GUILayout.Height(40 * scaleRatio));
            loginPort = GUILayout.TextField(loginPort, 25, GUILayout.Width(100 * scaleRatio), GUILayout.Height(40 * scaleRatio));
            zoneName = GUILayout.TextField(zoneName, 25, GUILayout.Width(100 * scaleRatio), GUILayout.Height(40 * scaleRatio));
            if (GUILayout.Button("getServerList", GUILayout.Width(100 * scaleRatio), GUILayout.Height(40 * scaleRatio)))
            {
                unLoadServer = false;
                loadServerResultStr = "wait get result...";
                createConnection();
            }
        }
        else
        {
            GUILayout.Label(loginServerName, GUILayout.Width(100 * scaleRatio), GUILayout.Height(40 * scaleRatio));
            GUILayout.Label(loginPort, GUILayout.Width(100 * scaleRatio), GUILayout.Height(40 * scaleRatio));
            GUILayout.Label(zoneName, GUILayout.Width(100 * scaleRatio), GUILayout.Height(40 * scaleRatio));
            GUILayout.Label(loadServerResultStr, GUILayout.Width(150 * scaleRatio), GUILayout.Height(40 * scaleRatio));
        }
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("uid", GUILayout.Width(20*scaleRatio), GUILayout.Height(40*scaleRatio));
		// Allows up to 3200 characters; GM_ChatManager sends one request per id when the text
		// contains semicolons.
		u_id = GUILayout.TextField(u_id, 3200, GUILayout.Width(150*scaleRatio), GUILayout.Height(40*scaleRatio));

		GUILayout.Label("命令", GUILayout.Width(30*scaleRatio), GUILayout.Height(40*scaleRatio));
		method = GUILayout.TextField(method, 25, GUILayout.Width(150*scaleRatio), GUILayout.Height(40*scaleRatio));
		
		GUILayout.Label("值", GUILayout.Width(15*scaleRatio), GUILayout.Height(40*scaleRatio));
		sendMsg = GUILayout.TextField(sendMsg, 250, GUILayout.Width(120*scaleRatio), GUILayout.Height(40*scaleRatio));

		GUILayout.EndHorizontal();

		if (GUILayout.Button("execute", GUILayout.Width(100*scaleRatio), GUILayout.Height(40*scaleRatio)))
		{
			// Each click builds a new GM_ChatManager with its own connection, aimed at the zone
			// picked in the grid.
			GM_ChatManager.sendGMCommand(sendMsg, serverNamelist[selectServerIndex], method, u_id);
		}

		GUILayout.BeginHorizontal();
		GUILayout.Label("gonggaotype", GUILayout.Width(80*scaleRatio), GUILayout.Height(20*scaleRatio));
		// These two fields use fixed pixel sizes, not scaleRatio.
		m_strGongGaoType = GUILayout.TextField(m_strGongGaoType, 50, GUILayout.Width(100), GUILayout.Height(30));

		GUILayout.Label("gonggaocontent", GUILayout.Width(100*scaleRatio), GUILayout.Height(20*scaleRatio));
		m_strGongGaoContent = GUILayout.TextField(m_strGongGaoContent, 255, GUILayout.Width(400), GUILayout.Height(30));
		GUILayout.EndHorizontal();

		GUILayout.BeginVertical();
		if (GUILayout.Button("sendgonggao", GUILayout.Width(100*scaleRatio), GUILayout.Height(40*scaleRatio)))
		{
			GM_ChatManager.SendLoginGongGaoInfo(serverNamelist[selectServerIndex], m_strGongGaoType, m_strGongGaoContent);
		}
		GUILayout.EndVertical();


		GUILayout.EndVertical();
		GUILayout.EndArea();

		// A second area, 180 pixels below panelMinY, holds the zone list with one name per row.
		GUILayout.BeginArea(new Rect(panelMinX, panelMinY+180, panelWidth, panelHight));
		GUILayout.BeginVertical();
		scrollViewPosition = GUILayout.BeginScrollView(scrollViewPosition, GUIStyle.none);
		selectServerIndex = GUILayout.SelectionGrid(selectServerIndex, serverNamelist, 1);
		GUILayout.EndScrollView();
		GUILayout.EndVertical();
		GUILayout.EndArea();

		GUILayout.BeginArea(new Rect(0, panelMinY-40, 200*scaleRatio, 500*scaleRatio));
		GUILayout.BeginVertical();
		readMeScroll = GUILayout.BeginScrollView(readMeScroll, GUIStyle.none);
		GUILayout.Label(readMe);
		GUILayout.EndScrollView();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	/// <summary>
	/// GM_ChatManager instances get no Unity callbacks of their own, so this loop is what lets them
	/// process events, log in and send; ProcessEvents likewise dispatches the login client's
	/// events.
	/// </summary>
	void Update()
	{
		if (loginSmartFox != null)
			loginSmartFox.ProcessEvents();

		for (int i = 0; i < GM_ChatManager.chatServerList.Count; i++)
		{
			GM_ChatManager gm_chatManager = GM_ChatManager.chatServerList[i];
			gm_chatManager.Update();
		}
	}

	void OnDestroy()
	{
		dectorySmart();
	}
	
	/// <summary>
	/// Closes the login client and then every GM_ChatManager connection in the shared list.
	/// </summary>
	void OnApplicationQuit()
	{
		dectorySmart();
		
		for (int i = 0; i < GM_ChatManager.chatServerList.Count; i++)
		{
			GM_ChatManager gm_chatManager = GM_ChatManager.chatServerList[i];
			gm_chatManager.dectorySmart();
		}
	}
#endregion

#region loginServer
    private void createConnection()
    {
        loginSmartFox = new SmartFox();

        loginSmartFox.AddEventListener(SFSEvent.CONNECTION, OnConnection);
		loginSmartFox.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
		loginSmartFox.AddEventListener(SFSEvent.LOGIN, OnLogin);
        loginSmartFox.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
		loginSmartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);

        // The port text goes through int.Parse, so it must be a plain integer such as 9933.
        loginSmartFox.Connect(loginServerName, int.Parse(loginPort));
    }

	public void OnConnection(BaseEvent evt)
	{
		bool success = (bool)evt.Params["success"];
		string error = (string)evt.Params["errorMessage"];
		
		if (success)
		{
			// Step one of the chain: log in to the typed zone as resetDevID.
			LoginRequest loginRequest = new LoginRequest(resetDevID, string.Empty, zoneName);
			loginSmartFox.Send(loginRequest);
		}
		else
		{
			unLoadServer = true;
			dectorySmart();
		}
	}

	private void OnConnectionLost(BaseEvent evt)
	{
		unLoadServer = true;
		dectorySmart();
	}

	/// <summary>
	/// Step two asks loadDevID about the current resetDevID; its reply drives step three in
	/// OnExtensionResponse.
	/// </summary>
	public void OnLogin(BaseEvent evt)
	{
		SFSObject tempRequest = new SFSObject();
		tempRequest.PutUtfString("devID", resetDevID);
		loginSmartFox.Send(new ExtensionRequest("loadDevID", tempRequest));
	}

	public void OnLoginError(BaseEvent evt)
	{
		unLoadServer = true;
		dectorySmart();
	}

	public void OnExtensionResponse(BaseEvent e)
	{
		// A missing key or a wrong type in the reply throws inside this block and is swallowed, so
		// the status label keeps saying wait get result...
		try
		{
			string cmd = (string)e.Params["cmd"];
			ISFSObject dt = (ISFSObject)e.Params["params"];

			// The final step: ZoneControl receives the Zone array, and the zone list it then
			// returns fills the grid.
			if (cmd == "loadLoginInfo")
			{
				ISFSArray userList = dt.GetSFSArray("Zone");;
				ZoneControl.getInstance().getData(userList,0);
				refreshServerList(ZoneControl.getInstance().getZoneList());

			}
			else if (cmd == "loadDevID")
			{
				// The data array holds two strings in order: the new resetDevID, then
				// resetRealDevID, which is sent on to loadLoginInfo.
				ISFSArray userList = dt.GetSFSArray("data");
				int count = 0;
				resetDevID = userList.GetUtfString(count++);
				resetRealDevID = userList.GetUtfString(count++);

				SFSObject loadNoticeArg = new SFSObject();
				loadNoticeArg.PutUtfString("devID", resetRealDevID);
				loginSmartFox.Send(new ExtensionRequest("loadLoginInfo", loadNoticeArg));

			}
		}
		catch(Exception ex)
		{}
	}

	/// <summary>
	/// Same teardown order as GM_ChatManager.dectorySmart: listeners are removed, the client
	/// disconnects, then the connection is killed if still active. Unlike that version, there is no
	/// state to reset here.
	/// </summary>
	public void dectorySmart()
	{
		if (loginSmartFox != null)
		{
			loginSmartFox.RemoveAllEventListeners();
			loginSmartFox.Disconnect();
			
			if(loginSmartFox.IsJoining || loginSmartFox.IsConnecting || loginSmartFox.IsConnected)
			{
				loginSmartFox.KillConnection();
			}
			loginSmartFox =null;
		}
	}

	public void refreshServerList(ArrayList zoneList)
	{
		//server list
		int serverCount = zoneList.Count;

		// An empty reply keeps the old names, so the grid still has entries to show.
		if (serverCount > 0)
		{
			loadServerResultStr = "load success!";

			serverNamelist = new string[serverCount];
			for(int i = 0; i < serverCount; i++)
			{
				serverNamelist[i] = (zoneList[i] as Zone).getName();
			}
		}
		else
		{
			loadServerResultStr = "server count is 0!";
		}
	}
#endregion
}

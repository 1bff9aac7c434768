/*
 * Drives an in-game GM panel drawn with Unity IMGUI that talks to SmartFox servers. Pressing
 * getServerList makes createConnection open loginSmartFox, whose handlers log in as resetDevID,
 * send a loadDevID extension request, and pass the returned Zone array through ZoneControl into
 * serverNamelist, which the left panel shows as a selection grid. Update must pump loginSmartFox
 * every frame for those handlers to run. The create methods each append resetServer jobs for the
 * selected zone to serverList, and Update advances every job and rebuilds resetServerResultStr
 * from their states. dectorySmart tears the login client down on connection failure, lost
 * connection, login error, destroy and quit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Sfs2X;
using Sfs2X.Util;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Logging;
using Sfs2X.Entities;

public class GMToolsServer : MonoBehaviour {
	private float panelMinX;
	private float panelMinY;
	private float panelWidth;
	private float panelHight;

	private SmartFox loginSmartFox;
	private int selectServerIndex;
	public static string resetDevID = "GM";
	public static string resetRealDevID = "GM";
	private Zone resetZone;
	/// <summary>
	/// Set to 2 in Awake when the screen is wider than 1500 pixels; the panel sizes are multiplied
	/// by it.
	/// </summary>
	private int scaleRatio = 1;

	private string loadServerResultStr = string.Empty;
	private Vector2 scrollViewPosition = Vector2.zero;
	/// <summary>
	/// True while the ip, port and zone fields are editable; false from the moment getServerList is
	/// pressed until a failed connection, lost connection or login error sets it back.
	/// </summary>
	private bool unLoadServer = true;

	private string loginServerName = "203.0.113.10";
	private string loginPort = "9933";
	private string zoneName = "LoginZone";
	/// <summary>
	/// Static, so it is shared by every instance; starting with one empty entry keeps index 0 valid
	/// for OnGUI before any list has loaded.
	/// </summary>
	private static string[] serverNamelist = new string[]{ string.Empty };
	private string msg = "send world Msg";

	private bool showResetServerButton = true;
	private string resetServerResultStr = string.Empty;

	private string u_id = string.Empty;
	private string resetzoneName = "ALL";

    private string[] serveripList = new string[]{ "203.0.113.10", "203.0.113.11" };

    /// <summary>
    /// Jobs appended by the create methods; Update calls each job's Update every frame and reads
    /// its zoneName, state and msg.
    /// </summary>
    public List<resetServer>  serverList = new List<resetServer>();

	void Awake(){
		// The login server field starts at the settings' login zone (config.txt loginZone).
		loginServerName = FileManager.getConfigInfoForKey(FileManager.CONFIG_KEY_LOGIN_ZONE);
		if (Screen.width > 1500) {
			scaleRatio = 2;
		}

		// Centres a scaled 500 by 400 panel. Screen sizes are ints, so the halves use integer
		// division: at 1920 by 1080 the ratio is 2, giving x 460, y 140, width 1000 and height
		// 800.
		panelMinX = Screen.width / 2 - 250 * scaleRatio;
		panelMinY = Screen.height / 2 - 200 * scaleRatio;
		panelWidth = 500 * scaleRatio;
		panelHight = 400 * scaleRatio;
	}

    
	/// <summary>
	/// Draws a labelled text field in one row. isEditable only switches the style name between Box
	/// and Label; read-only callers keep their value fixed by discarding the returned text.
	/// </summary>
	private string guiTextField(string title, string value, bool isEditable)
	{
		GUILayout.BeginHorizontal ();
		GUILayout.Label (title, GUILayout.Width (50));
		string style = isEditable ? "Box" : "Label";
		string value2 = GUILayout.TextField (value, style,GUILayout.Width (100));
		GUILayout.EndHorizontal ();
		return value2;
	}

	private bool guiBtn(string title)
	{
		bool isClick = GUILayout.Button(title, GUILayout.Width(200));
		return isClick;
	}

	/// <summary>
	/// Writes the edited text back through ref every frame and reports whether the button was
	/// clicked this frame.
	/// </summary>
	private bool guiTextAndBtn(ref string text, string btntex)
	{
		bool isClick = false;
		GUILayout.BeginHorizontal ();
		text = GUILayout.TextField (text, GUILayout.Width (200));
		isClick = GUILayout.Button(btntex, GUILayout.Width(100));
		GUILayout.EndHorizontal ();
		return isClick;
	}
	void OnGUI () {

		GUILayout.BeginArea (new Rect(10, 10,Screen.width/2-10, Screen.height-20), "张总，这是左边的", "Box");
			GUILayout.Space (20);
		GUILayout.Label ("苹果正版："+serveripList[1]+"      越狱渠道："+serveripList[0]);
			// While unLoadServer is true the fields are editable. Pressing getServerList switches
			// to the read-only branch before connecting, and that branch draws no button, so a
			// second connection cannot be started.
			if (unLoadServer == true) {
				loginServerName = guiTextField ("ip:", loginServerName, true);
				loginPort = guiTextField ("port:", loginPort, true);
				zoneName = guiTextField ("zone:", zoneName, true);
				if (GUILayout.Button ("getServerList", GUILayout.MaxWidth (200))) {
					unLoadServer = false;
					loadServerResultStr = "wait get result...";
					createConnection ();
				}
			} else {
				guiTextField ("ip:", loginServerName, false);
				guiTextField ("port:", loginPort, false);
				guiTextField ("zone:", zoneName, false);
				guiTextField ("server result:", loadServerResultStr, false);
			}

			// Read before the grid, so it reflects the previous frame's choice; refreshServerList
			// keeps selectServerIndex below the array length.
			string serverSelectName = serverNamelist [selectServerIndex];
			GUILayout.Label ("Name:" + serverSelectName);
			GUILayout.Label (resetServerResultStr);

			if (serverNamelist.Length > 0) {
				// One column, so each zone name is its own row.
				selectServerIndex = GUILayout.SelectionGrid (selectServerIndex, serverNamelist, 1, GUILayout.MaxWidth(300));
			}
		GUILayout.EndArea ();
		GUILayout.BeginArea (new Rect(Screen.width / 2 + 10,10,Screen.width/2-40, Screen.height/2-20), "张总这是右边", "Box");
			GUILayout.Space (20);
			// The kick is queued only when a zone name is selected; u_id itself is not checked, so
			// an empty id is still passed to the job.
			if (guiTextAndBtn (ref u_id, "kickPlayer")) {
				if (!string.IsNullOrEmpty (serverSelectName)) {
					// This text lasts only until the next Update, which rebuilds
					// resetServerResultStr from serverList.
					resetServerResultStr = "wait ret result...";
						createKickSmartFox();
				}
			}
		GUILayout.EndArea ();
	}

	void Update(){
		// The handlers registered in createConnection are dispatched from this call, so they run
		// during Update on Unity's main thread.
		if (loginSmartFox != null) {
			loginSmartFox.ProcessEvents();
		}

        bool isFinish = true;

        // An empty list counts as unfinished, so the finished flag needs at least one job.
        if (serverList.Count == 0)
        {
            isFinish = false;
        }
        // Rebuilt from scratch every frame: one line per job, a zone tag chosen by the first
        // matching substring, then a state word. For example, a job whose zoneName is MainZone2 in
        // state 4 adds "reset MainZone wait respond".
        resetServerResultStr = string.Empty;
        for (int i = 0; i < serverList.Count; ++i)
        {
            serverList[i].Update();

            if(serverList[i].zoneName.Contains( "LoginZone"))
            {
                resetServerResultStr += "\n reset loginZone ";
            }
            
            else if (serverList[i].zoneName.Contains("MainZone"))
            {
                resetServerResultStr += "\n reset MainZone ";
            }
            else if (serverList[i].zoneName.Contains("BattleZone"))
            {
                resetServerResultStr += "\n reset BattleZone ";
            }
            else if (serverList[i].zoneName.Contains("Chat"))
            {
                resetServerResultStr += "\n reset Chat ";
            }
            
            // States 3 and 5 leave isFinish set; states 0, 1, 2 and 4 clear it, so one failed job
            // keeps the whole batch unfinished. Any other state adds no text and does not clear
            // it.
            if (serverList[i].state == 3)
            {
                
                resetServerResultStr += "success";

            }
            else if (serverList[i].state == 2)
            {
                resetServerResultStr += "failed";
                
                isFinish = false;
            }
            else if (serverList[i].state == 1)
            {
                resetServerResultStr += "Connect suceess";
                
                isFinish = false;
            }

            else if (serverList[i].state == 0)
            {
                resetServerResultStr += "start Connect";
               
                isFinish = false;
            }
            else if (serverList[i].state == 4)
            {
                resetServerResultStr += "wait respond";
                
                isFinish = false;
            }
            else if (serverList[i].state == 5)
            {
                resetServerResultStr += "finish  msg:" + serverList[i].msg;
            }
        }

		// Only ever sets the flag to true; executeResetServer also sets it when the selected name
		// is empty.
		if (isFinish) {
			showResetServerButton = true;
		}
    }

	void OnDestroy(){
		dectorySmart ();
	}

	/// <summary>
	/// Unlike OnDestroy, this also tears down the connection of every queued job.
	/// </summary>
	void OnApplicationQuit(){
		
		dectorySmart ();
		for (int i = 0; i < serverList.Count; ++i) {
			serverList [i].dectorySmart ();
		}
	}
	void createConnection(){
		int port;
		if (!int.TryParse(loginPort, out port)) {
			unLoadServer = true;
			return;
		}
		// Every handler is registered before Connect, so no event from the attempt is missed; each
		// failure path ends in dectorySmart.
		loginSmartFox = new SmartFox(false);
		loginSmartFox.AddEventListener(SFSEvent.CONNECTION, OnConnection);
		loginSmartFox.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
		loginSmartFox.AddEventListener(SFSEvent.LOGIN, OnLogin);
		loginSmartFox.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
		loginSmartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
		// The port was parsed above; a non-numeric port leaves the input fields editable.
		loginSmartFox.Connect(loginServerName, port);
	}

	public void OnConnection(BaseEvent evt)
	{
		// On failure the inputs become editable again and the client is torn down; the error
		// message is read but not shown.
		bool success = (bool)evt.Params["success"];
		string error = (string)evt.Params["errorMessage"];

		if (success)
		{
			// Log in providing just the user login name
			LoginRequest request = new LoginRequest(resetDevID, string.Empty, zoneName);
			loginSmartFox.Send(request);

		}
		else
		{
			// Connection failed
			unLoadServer = true;
			dectorySmart ();

		}

	}
	
	private void OnConnectionLost(BaseEvent evt)
	{
		unLoadServer = true;
		dectorySmart ();
	}

	public void OnLogin(BaseEvent evt)
	{
		// Sent only after a successful login; the reply arrives in OnExtensionResponse under the
		// loadDevID command.
		ISFSObject sfso = new SFSObject();
		sfso.PutUtfString("devID", resetDevID);
		loginSmartFox.Send(new ExtensionRequest("loadDevID", sfso));
	}

	public void OnLoginError(BaseEvent evt)
	{
		unLoadServer = true;
		dectorySmart ();
	}

	/// <summary>
	/// Handles loadLoginInfo and loadDevID the same way: the Zone array goes to ZoneControl, and
	/// the resulting zone list replaces the names. Any exception thrown while reading the reply is
	/// caught and ignored, leaving the previous list in place.
	/// </summary>
	public void OnExtensionResponse(BaseEvent evt) {
		try {
			string cmd = (string) evt.Params["cmd"];
			ISFSObject dataObj = (SFSObject) evt.Params["params"];
			
			if (cmd == "loadLoginInfo"){
				ISFSArray serverInfo = dataObj.GetSFSArray ("Zone");
				ZoneControl.getInstance().getDataForReset(serverInfo, 0);
				refreshServerList(ZoneControl.getInstance().getZoneList());
			}
			else if(cmd == "loadDevID"){
				ISFSArray serverInfo = dataObj.GetSFSArray ("Zone");
				ZoneControl.getInstance().getDataForReset(serverInfo, 0);
				refreshServerList(ZoneControl.getInstance().getZoneList());
			}
			
		} catch (Exception) {
		}
	}

	/// <summary>
	/// Listeners are removed before Disconnect, so the disconnect does not call back into
	/// OnConnectionLost. Setting the field to null stops Update from pumping it and makes further
	/// calls do nothing.
	/// </summary>
	public void dectorySmart(){
		if (loginSmartFox != null) {
			loginSmartFox.RemoveAllEventListeners();
			loginSmartFox.Disconnect();
			// KillConnection runs only if the client still reports joining, connecting or
			// connected after Disconnect.
			if(loginSmartFox.IsJoining || loginSmartFox.IsConnecting || loginSmartFox.IsConnected)
				loginSmartFox.KillConnection();
			loginSmartFox = null;
		}
	}

	/// <summary>
	/// An empty list keeps the old names and only changes the status text. A selection past the new
	/// end returns to 0: index 5 with 3 zones becomes 0.
	/// </summary>
	public void refreshServerList(ArrayList zoneList){
		int count = zoneList.Count;

		if (count > 0) {
			loadServerResultStr = "load success!";
			serverNamelist = new string[count];
			if (selectServerIndex >= count) selectServerIndex = 0;
			for(int i=0;i<count;++i){
				serverNamelist[i] = (zoneList[i] as Zone).getName();
			}
		} else {
			loadServerResultStr = "server count is 0!";
		}

	}

	/// <summary>
	/// Looks the selected name up in ZoneControl and queues the four reset jobs only if a Zone is
	/// found; an empty name only raises the button flag.
	/// </summary>
	public void executeResetServer(){
	   	string serverSelectName = serverNamelist [selectServerIndex];
		if (!string.IsNullOrEmpty (serverSelectName)) {
			resetZone = ZoneControl.getInstance ().getZoneForName (serverSelectName);
			if (resetZone != null) {
				createResetSmartFox ();
			}
		} else {
			showResetServerButton = true;
		}
	}
	
	/// <summary>
	/// All four jobs share one SFSObject holding the reset method, u_id GMRest and a tablename from
	/// resetzoneName, which defaults to ALL. The jobs target the login, main, battle and chat
	/// server and name of the selected zone, in that order.
	/// </summary>
	public void createRestZoneSmartFox(){
		string serverSelectName = serverNamelist [selectServerIndex];
		resetZone = ZoneControl.getInstance ().getZoneForName (serverSelectName);
		ISFSObject sfso = new SFSObject();
		sfso.PutUtfString ("u_id", "GMRest");
		sfso.PutUtfString("method", "reset");
		sfso.PutUtfString("tablename", resetzoneName);
		resetServer p_resetServer0 = new resetServer ();
		p_resetServer0.init (resetZone.getLoginserver (),
		                    resetZone.getLoginname (),
		                    sfso,
		                    "GMToolsHandler",
		                    "GM");
		serverList.Add (p_resetServer0);
		
		resetServer p_resetServer1 = new resetServer ();
		p_resetServer1.init (resetZone.getMainserver (),
		                    resetZone.getMainname (),
		                    sfso,
		                    "GMToolsHandler",
		                    "GM");
		serverList.Add (p_resetServer1);
		
		resetServer p_resetServer2 = new resetServer ();
		p_resetServer2.init (resetZone.getBattleserver (),
		                    resetZone.getBattlename (),
		                    sfso,
		                    "GMToolsHandler",
		                    "GM");
		serverList.Add (p_resetServer2);
		
		resetServer p_resetServer3 = new resetServer ();
		p_resetServer3.init (resetZone.getChatserver (),
		                    resetZone.getChatname (),
		                    sfso,
		                    "GMToolsHandler",
		                    "GM");
		serverList.Add (p_resetServer3);
	}
	/// <summary>
	/// Queues one job with method sendbulletcurtain and an info text ending in the current
	/// Time.time, using the zone's login server together with its chat name.
	/// </summary>
	public void createDanmu(){
		string serverSelectName = serverNamelist [selectServerIndex];
		resetZone = ZoneControl.getInstance ().getZoneForName (serverSelectName);
		ISFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "sendbulletcurtain");
		sfso.PutUtfString ("info", "没错，你阿爸我就是时光鸡："+Time.time);
		resetServer p_resetServer0 = new resetServer ();
		p_resetServer0.init (resetZone.getLoginserver (),
		                     resetZone.getChatname (),
		                     sfso,
		                     "GMToolsHandler",
		                     "GM");
		serverList.Add (p_resetServer0);
	}

	/// <summary>
	/// Queues one saveDataAndKickUser job for MainZone on the selected zone's main server.
	/// </summary>
	public void createKickAllSmartFox() {
		string serverSelectName = serverNamelist [selectServerIndex];
		resetZone = ZoneControl.getInstance ().getZoneForName (serverSelectName);
		ISFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "saveDataAndKickUser");
		sfso.PutUtfString ("Zone", "MainZone");
		resetServer p_resetServer0 = new resetServer ();
		p_resetServer0.init (resetZone.getMainserver (),
		                     resetZone.getMainname (),
		                     sfso,
		                     "GMToolsHandler",
		                     "GM");
		serverList.Add (p_resetServer0);

	}

	/// <summary>
	/// Same request shape as createKickAllSmartFox but with method resetMemcacheRequest, and the
	/// last init argument is the u_id typed in the right panel instead of GM.
	/// </summary>
	public void createKickSmartFox(){
		string serverSelectName = serverNamelist [selectServerIndex];
		resetZone = ZoneControl.getInstance ().getZoneForName (serverSelectName);
		ISFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "resetMemcacheRequest");
		sfso.PutUtfString ("Zone", "MainZone");
		resetServer p_resetServer0 = new resetServer ();
		p_resetServer0.init (resetZone.getMainserver (),
		                     resetZone.getMainname (),
		                     sfso,
		                     "GMToolsHandler",
                             u_id);
        serverList.Add(p_resetServer0);
	}

	/// <summary>
	/// Relies on resetZone already being set, as executeResetServer does first. The Zone value sent
	/// is the zone text field from the left panel, and the four jobs pass resetMemcacheRequest
	/// instead of GMToolsHandler as their handler argument.
	/// </summary>
	public void createResetSmartFox(){
		string tableName = string.Empty;
		ISFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "resetMemcacheRequest");
		sfso.PutUtfString ("Zone", zoneName);
		
		resetServer p_resetServer0 = new resetServer ();
		p_resetServer0.init (resetZone.getLoginserver (),
		                    resetZone.getLoginname (),
		                    sfso,
		                    "resetMemcacheRequest",
		                    "GM");
		serverList.Add (p_resetServer0);
		
		resetServer p_resetServer1 = new resetServer ();
		p_resetServer1.init (resetZone.getMainserver (),
		                    resetZone.getMainname (),
		                    sfso,
		                    "resetMemcacheRequest",
		                    "GM");
		serverList.Add (p_resetServer1);
		
		resetServer p_resetServer2 = new resetServer ();
		p_resetServer2.init (resetZone.getBattleserver (),
		                    resetZone.getBattlename (),
		                    sfso,
		                    "resetMemcacheRequest",
		                    "GM");
		serverList.Add (p_resetServer2);
		
		resetServer p_resetServer3 = new resetServer ();
		p_resetServer3.init (resetZone.getChatserver (),
		                    resetZone.getChatname (),
		                    sfso,
		                    "resetMemcacheRequest",
		                    "GM");
		serverList.Add (p_resetServer3);
	}
}

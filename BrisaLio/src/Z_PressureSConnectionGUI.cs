using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Logging;

/// <summary>
/// SmartFoxServer2x/Unity3D - Basic Connection Sample (C# version)
/// Lets you test a connection and a login to SmartFoxServer 2x
/// </summary>
public class Z_PressureSConnectionGUI
{
	/// <summary>
	/// Instance members of this class are not driven by Unity; the owner calls StartConnect and
	/// polls connectState.
	/// </summary>
	public GUISkin sfsSkin;              // Skin used to render GUI elements
	
	// Properties
	public SmartFox smartFox;	         // Our SmartFox client instance
	public string u_id = "test_debug";

    // state
    public const int CONNECTSTATE_CONNECTSUCCESS = 1;         // 连接服务器成功标记
    public const int CONNECTSTATE_CONNECTFAILED = 2;         // 连接服务器错误标记
    public const int CONNECTSTATE_LOGININ = 4;                // 登入标记
    public const int CONNECTSTATE_JOINROOM = 8;               // 进入房间标记
	
	
	/// <summary>
	/// dectorySmart and OnLogout reset this to 0, which clears every flag at once.
	/// </summary>
	public int connectState;
	public LogLevel logLevel = LogLevel.DEBUG;
	private string loginErrorMessage = string.Empty;
	
    public static string serverName = "192.168.1.98";
    public static int serverPort = 9933;
    public static ZoneServerBaseInfo serverBaseInfo = null;

    /// <summary>
    /// These static lists are shared by every simulated connection.
    /// </summary>
    public static ArrayList zoneList = new ArrayList();
    public static List<Z_PressureSConnectionGUI> sconnectList = new List<Z_PressureSConnectionGUI>();

	public Z_PressureNetWorkManager zpn = new Z_PressureNetWorkManager();
    public List<Z_PressureSConnectionGUI> networklist = new List<Z_PressureSConnectionGUI>();
	
	/// <summary>
	/// This wires the manager back to this connection so its handlers can reach smartFox, u_id and
	/// connectState.
	/// </summary>
	public Z_PressureSConnectionGUI()
	{
        zpn.sconnect = this;
	}


	// Use this for initialization
	public void StartConnect()
	{
		// Are we running in a WebPlayer
		if (Application.isWebPlayer && !Security.PrefetchSocketPolicy(serverName, serverPort, 500))
		{
            Z_Tools.DebugLogError("Security Exception. Policy file load failed!");
		}
		
		// Disconnect an eventual previous connection
		if (smartFox != null)
            dectorySmart();

		smartFox = new SmartFox(false);
		
		// Register callback delegates
		SubscribeDelegates();

        Z_Tools.DebugLog("serverName:" + serverName);
        Z_Tools.DebugLog("serverPort:" + serverPort);
        smartFox.Connect(serverName, serverPort);
	}
	

    /// <summary>
    /// Login, logout, extension and UDP events go to zpn. This must run before Connect so the
    /// CONNECTION event is not missed.
    /// </summary>
    private void SubscribeDelegates()
    {
        smartFox.AddEventListener(SFSEvent.CONNECTION, OnConnection);
        smartFox.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
        smartFox.AddEventListener(SFSEvent.LOGIN, zpn.OnLogin);
        smartFox.AddEventListener(SFSEvent.LOGIN_ERROR, zpn.OnLoginError);
        smartFox.AddEventListener(SFSEvent.LOGOUT, zpn.OnLogout);
        smartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, zpn.OnExtensionResponse);
        smartFox.AddEventListener(SFSEvent.UDP_INIT, zpn.OnUdpInit);
    }
	


	
	// When connection is established and approved (or rejected) this method will be called
    // All communication will be blocked until we get this callback
    public void OnConnection(BaseEvent evt)
	{
        bool success = (bool)evt.Params["success"];
        string error = (string)evt.Params["errorMessage"];

        // On success the login is sent at once. Nothing can be sent before this callback arrives.
        if (success)
		{
            zpn.setStart(u_id);
        }
        else
        {
            // dectorySmart resets connectState to 0, so the failure flag is set after it and
            // stays for the owner to see.
            dectorySmart();

            connectState |= CONNECTSTATE_CONNECTFAILED; 
        }
	}

    /// <summary>
    /// When connection is unsuccessful or when it is lost
    /// This method will be called.
    /// </summary>
    /// <param name="evt"></param>
    void OnConnectionLost(BaseEvent evt)
    {
        string reason = (string)evt.Params["errorMessage"];
        // Reset all SmartFox settings
        dectorySmart();

        Screen.lockCursor = false;
        Screen.showCursor = true;
        // After a lost connection the client reconnects immediately. This retries with no delay or
        // limit for as long as the connection keeps dropping.
        StartConnect();
    }

    /// <summary>
    /// swith to out login
    /// </summary>
    public void dectorySmart()
    {
        // Clearing the flags first means a reconnecting client is not treated as logged in or
        // joined.
        connectState = 0;           // 为了让重连无法执行发送消息的操作

        if (smartFox != null)
        {
            // Listeners are removed before disconnecting, so the disconnect does not re-enter
            // OnConnectionLost and start another reconnect.
            smartFox.RemoveAllEventListeners();
            smartFox.Disconnect();
            // KillConnection is used only if the client still reports an active or pending
            // connection after Disconnect.
            if (smartFox.IsJoining || smartFox.IsConnecting || smartFox.IsConnected)
            {
                smartFox.KillConnection();
            }
            smartFox = null;
        }
    }



}

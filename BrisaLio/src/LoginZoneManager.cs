/*
 * Runs the client side of the login zone over a SmartFox connection and turns its replies into
 * game state. StartConnect builds a fresh client, registers listeners and connects. Update pumps
 * the client's event queue every frame and abandons a pending connect or login after
 * CONNECT_TIMEOUT seconds. A successful connection chains straight into an anonymous zone login.
 * After that, each request method packs an SFSObject and goes through sendMessage, and
 * OnExtensionResponse sends each reply by command name to a handler that fills shared singletons
 * and notifies MainMenuManager. Every teardown path runs through dectorySmart, which resets the
 * timer and state and drops the client.
 */
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class LoginZoneManager : MonoBehaviour
{
    /// <summary>
    /// Singleton set by the first Awake and cleared in OnDestroy only while it still points at this
    /// object, so a destroyed duplicate cannot null out the live instance.
    /// </summary>
    private static LoginZoneManager Instants;

    /// <summary>
    /// No member has the value 4. Update's timeout only counts time in onBeginConnectServer and
    /// onBeginFirstLogin.
    /// </summary>
    public enum enum_state
    {
        none,
        onBeginConnectServer,
        onConnectServerSuccess,
        onBeginFirstLogin,
        onFirstLoginSuccess = 5,
    };

    /// <summary>
    /// Raised as the very last step of a full login-info reply. Replies that stop early, such as
    /// loginReslut or loadLoginUICharacter replies, never raise it.
    /// </summary>
    public event Action onLoadLoginInfoFinish;

    /// <summary>
    /// Seconds spent in a pending state; only StartConnect and dectorySmart reset it.
    /// startFirstLogin does not reset it, so connecting and logging in share one budget: if the
    /// connect takes 3 s, the login has about 4 s left.
    /// </summary>
    public float timePassed = 0;
    public const int LOGINERROR_VERSIONCHECK = 1;
    public const int LOGINERROR_SESSIONCHECK = 2;
    public const float CONNECT_TIMEOUT = 7; //连接超时时间，单位秒

    /// <summary>
    /// Host and port of the login zone, copied from G_GameDataCentre on every StartConnect.
    /// </summary>
    public static string serverName = string.Empty;
    public static int serverPort = 0;

    [HideInInspector]
    public string zone = string.Empty;

    /// <summary>
    /// Null whenever no session exists; dectorySmart sets it back to null, and every sender checks
    /// it first.
    /// </summary>
    public SmartFox smartFox;
    public enum_state state = enum_state.none;
    public Room currentRoom;


    public static LoginZoneManager getInstants()
    {
        return LoginZoneManager.Instants;
    }

    /// <summary>
    /// A duplicate returns before subscribing, so only the surviving instance handles zone changes.
    /// Choosing a zone then asks the server for that zone's characters.
    /// </summary>
    void Awake()
    {
        if (LoginZoneManager.Instants != null && LoginZoneManager.Instants != this) { 
            Destroy(gameObject);
            return;
        }
        LoginZoneManager.Instants = this;
        DontDestroyOnLoad(gameObject);
        PlayerDevID.getInstants().onZoneChange += C2S_LoginUICharacter;
    }

    void OnDestroy()
    {
        if (LoginZoneManager.Instants == this) { 
            LoginZoneManager.Instants = null;
        }
    }

    /// <summary>
    /// Drops the message silently when there is no connected client; nothing is queued or retried.
    /// Every request method in this class sends through here.
    /// </summary>
    public void sendMessage(string method, ISFSObject so)
    {
        if (smartFox != null && smartFox.IsConnected) { 
            smartFox.Send(new ExtensionRequest(method, so));
        }
    }


    void Update()
    {
        if (smartFox!=null) { 
            // Listeners added in SubscribeDelegates are invoked from inside ProcessEvents, so all
            // reply handlers run on Unity's main thread during Update.
            smartFox.ProcessEvents();
        }
        //连接中状态，7秒未连接上认为是超时
        if (state == enum_state.onBeginConnectServer || state == enum_state.onBeginFirstLogin)
        {
            // At 60 fps, deltaTime is about 0.0167 s, so roughly 420 frames pass before the
            // 7-second limit is reached.
            timePassed += Time.deltaTime;
            if (timePassed >= CONNECT_TIMEOUT)
            {
                // Passing null skips the reason log but still tears down the client and restores
                // the cursor; the notice coroutine then tells the player.
                OnConnectionLost(null);
                StartCoroutine(LoginManage.State_Notice.ShowNotice());
                state = enum_state.none;
            }
        }
    }


    /// <summary>
    /// Call this to start or restart a session; any earlier client is destroyed first so its
    /// listeners cannot fire into the new one.
    /// </summary>
    public void StartConnect()
    {
        UnityEngine.Debug.Log("开始执行连接服务器 ");
        serverName = G_GameDataCentre.getLoginZoneServer();
        serverPort = G_GameDataCentre.getLoginZonePort();
        zone = FileManager.getConfigInfoForKey("loginZoneName");

        if (smartFox != null) { 
            dectorySmart();
        }
        smartFox = new SmartFox(false);
        // Listeners must be attached before Connect, otherwise the CONNECTION event that starts
        // the login would have no handler.
        SubscribeDelegates();
        UnityEngine.Debug.Log(string.Format("=========login zone ip:{0}port:{1}", serverName, serverPort));
        smartFox.Connect(serverName, serverPort);
        timePassed = 0;
        state = enum_state.onBeginConnectServer;
    }

    /// <summary>
    /// Calling it with no client only resets the timer and state back to none.
    /// </summary>
    public void dectorySmart()
    {
        timePassed = 0;
        state = enum_state.none;

        if (smartFox != null) { 
            // IsConnected is read before Disconnect changes it, so the extra kill notification is
            // only sent for a session that was actually live.
            bool m_IsConnected = smartFox.IsConnected;
            // Listeners are removed before disconnecting, so the resulting connection-lost event
            // cannot re-enter OnConnectionLost, which itself calls this method.
            smartFox.RemoveAllEventListeners();
            smartFox.Disconnect();
            if (m_IsConnected) { 
                smartFox.HandleClientDisconnection("kill");
            }
            smartFox = null;
        }
    }
    
    private void SubscribeDelegates()
    {
        smartFox.AddEventListener(SFSEvent.CONNECTION, OnConnection);
        smartFox.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
        smartFox.AddEventListener(SFSEvent.LOGIN, OnLogin);
        smartFox.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
        smartFox.AddEventListener(SFSEvent.LOGOUT, OnLogout);
        smartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
    }


    /// <summary>
    /// The reply comes back under the CreateNewPlayer command and is handled by
    /// HandleCreateNewPlayer.
    /// </summary>
    public void createNewPlayer(int playType, string name, int postion,string zoneId, int sex)
    {

        ISFSObject initSO = new SFSObject();
        initSO.PutUtfString("method", "CreateNewPlayer");
        initSO.PutUtfString("dev_id", PlayerDevID.getInstants().DevID);
        initSO.PutInt("position", postion);
        initSO.PutInt("type", playType);

        // The name is sent as raw UTF-8 bytes rather than as a UTF string field.
        initSO.PutByteArray("nameByteArray", new Sfs2X.Util.ByteArray(Encoding.UTF8.GetBytes(name)));
        initSO.PutUtfString("zoneId", zoneId);
        // For the ronghe_android channel the SDK id is sent under the chanelID key instead of the
        // channel name.
        if (PlayerDevID.getInstants().channelID.Equals("ronghe_android"))           
            initSO.PutUtfString("chanelID", PlayerDevID.getInstants().sdkid);
        else
            initSO.PutUtfString("chanelID", PlayerDevID.getInstants().channelID);

        initSO.PutUtfString("idfaid", PlayerDevID.getInstants().idfaId);
        initSO.PutUtfString("devMac", SystemInfo.deviceUniqueIdentifier);

        initSO.PutUtfString("devModle", PlayerDevID.getInstants().dev_model);

        initSO.PutInt("sex", sex);
        sendMessage("CreateNewPlayer", initSO);
    }

    /// <summary>
    /// Travels on the CreateNewPlayer extension, so its reply also lands in HandleCreateNewPlayer,
    /// where result codes -1 and -2 go to deletePlayerHandler.
    /// </summary>
    public void deletePlayer(string u_id, string dev_id, int postion, string zoneID)
    {

        ISFSObject initSO = new SFSObject();
        initSO.PutUtfString("method", "deletePlayer");
        initSO.PutUtfString("u_id", u_id);
        initSO.PutUtfString("dev_id", PlayerDevID.getInstants().DevID);
        initSO.PutInt("position", postion);
        initSO.PutUtfString("name", name);
        initSO.PutUtfString("zoneId", zoneID);

        initSO.PutUtfString("chanelID", PlayerDevID.getInstants().channelID);
        initSO.PutInt("devMod", PlayerDevID.getInstants().player_dev_model);
        initSO.PutUtfString("devModle", PlayerDevID.getInstants().dev_model);

        sendMessage("CreateNewPlayer", initSO);
    }


    /// <summary>
    /// The reply under getDBInfo goes to ServerSendList.HandleDb.
    /// </summary>
    public void getDBInfo(int m_result, ISFSArray needChange)
    {
        ISFSObject initSO = new SFSObject();
        initSO.PutInt("m_result", m_result);
        initSO.PutSFSArray("needChange", needChange);
        sendMessage("getDBInfo", initSO);
    }


    public void startFirstLogin()
    {
        if (smartFox == null) { 
            return;
        }

        // The zone login carries no user name or password; device and account data are sent later
        // in extension requests such as loadLoginInfo.
        LoginRequest request = new LoginRequest(string.Empty,string.Empty, zone);
        smartFox.Send(request);

        state = enum_state.onBeginFirstLogin;
    }

    /// <summary>
    /// This and clearFristStageInfo share the uploadfristStage extension and differ only in the
    /// method field.
    /// </summary>
    public void finishFristStage()
    {
        ISFSObject obj = new SFSObject();
        obj.PutUtfString("method", "finishFristStage");
        sendMessage("uploadfristStage", obj);
    }

    public void clearFristStageInfo()
    {
        ISFSObject obj = new SFSObject();
        obj.PutUtfString("method", "debugclear");
        sendMessage("uploadfristStage", obj);
    }

    public void resetMemcacheRequest()
    {
        ISFSObject obj = new SFSObject();
        obj.PutUtfString("method", "resetMemcacheRequest");
        obj.PutUtfString("Zone", "LoginZone");
        sendMessage("resetMemcacheRequest", obj);
        // Local DB info is restarted right away without waiting for the server. The reply to
        // resetMemcacheRequest is matched in OnExtensionResponse but does nothing.
        NetworkManager.getInstants().restartDBInfo();
    }


    //=============call back handler==============
    public void OnConnection(BaseEvent evt)
    {
        bool success = (bool)evt.Params["success"];
        string error = (string)evt.Params["errorMessage"];
        
        // On success, state moves out of the pending set before startFirstLogin puts it back into
        // onBeginFirstLogin.
        if (success)
        {
            state = enum_state.onConnectServerSuccess;
            startFirstLogin();
        }
        else
        {
            if (!string.IsNullOrEmpty(error))
            {
                UnityEngine.Debug.Log("连接登录服失败，失败原因：" + error);
            }
            // On failure the client is discarded and break-line code "34" is recorded, distinct
            // from the "35" used when a live connection drops.
            dectorySmart();
            C_NewbieGuideManager.SetBreakLine(1, "34");
        }
    }

    void OnConnectionLost(BaseEvent evt)
    {
        // evt is null when Update's timeout calls this method, so the reason lookup is skipped.
        if (evt != null)
        {
            string reason = (string)evt.Params["reason"];
            Z_Tools.DebugLogError("LoginZone OnConnectLost:" + reason, null);

        }
        dectorySmart();
        // The cursor is unlocked and shown so the player can use any dialog that follows.
        Screen.lockCursor = false;
        Screen.showCursor = true;
        C_NewbieGuideManager.SetBreakLine(1, "35");
    }
    
    public void OnLogin(BaseEvent evt)
    {
        // Leaving the pending states stops the timeout. This handler sends no further request.
        state = enum_state.onFirstLoginSuccess;
    }

	void OnApplicationQuit ()
	{
		// Closes the socket on quit so the server sees the session end.
		dectorySmart();	
    }
    
    public void OnDebugMessage(BaseEvent evt)
    {
    }
    
    public void OnLoginError(BaseEvent evt)
    {
        // Only logs the error; state stays onBeginFirstLogin, so Update's timeout later tears the
        // session down and shows the notice.
        Z_Tools.DebugLogError("Login error: " + (string)evt.Params["errorMessage"], null);
    }
    
    public void OnLogout(BaseEvent evt)
    {
        // Logs only; state and client are left unchanged.
        Z_Tools.DebugLogError("Login zone OnLogout", null);
    }

    /// <summary>
    /// The reply is handled by HandleCheckActivation.
    /// </summary>
    public void getCheckActivation(string devId)
    {
        ISFSObject obj = new SFSObject();
        obj.PutUtfString("devId", devId);
        sendMessage("checkActivation", obj);
    }
    /// <summary>
    /// 请求兑换物品
    /// </summary>
    public void ExchangeGoods(string exchangecode)
    {
        // Wrapped by SendToServerMessage. The reply under ExchangeSystem goes to
        // SL_ExchangeManager.
        SFSObject Data = new SFSObject();
        Data.PutUtfString("devid", PlayerDevID.getInstants().DevID);
        Data.PutUtfString("exchangecode", exchangecode);
        Data.PutUtfString("zoneid", PlayerDevID.getInstants().zone.getId());
        SendToServerMessage("exchangegoods", Data);                 
    }

    public void SendToServerMessage(string strMethod, SFSObject objData)
    {
        // Wraps any exchange call in one envelope holding u_id, Method and Data, always sent on
        // the ExchangeSystem extension.
        ISFSObject objSend = new SFSObject();

        string u_id = Z_Player_Manager.getInstants().getU_id();
        objSend.PutUtfString("u_id", u_id);
        objSend.PutUtfString("Method", strMethod);
        objSend.PutSFSObject("Data", objData);

        sendMessage("ExchangeSystem", objSend);
    }

    //======发送加载账户=====
    public void startGetDevID()
    {
        // Sends the client version so the server can refuse an outdated build; HandleGetLoginDevID
        // shows an update prompt when loadReslut is 1.
        SFSObject toSend = new SFSObject();
        if (PlayerDevID.getInstants().channelID.Equals("ronghe_android"))
            toSend.PutUtfString("chanelID", PlayerDevID.getInstants().channelID);
        else
            toSend.PutUtfString("chanelID", PlayerDevID.getInstants().channelID);
        toSend.PutUtfString("version", PlayerDevID.getInstants().version);
        toSend.PutUtfString("idfaid", PlayerDevID.getInstants().idfaId);
        toSend.PutUtfString("devMac", SystemInfo.deviceUniqueIdentifier);
        sendMessage("loadDevID", toSend);
    }

    public void startGetAccoutInfo()
    {
        // Shows the waiting dialog, then runs the menu's login coroutine with a 0.05 s argument.
        C_WaiteControl.ShowDialog();        
        StartCoroutine(MainMenuManager.getInstance().loginHandler(0.05f));
    }

    //===========加载账户信息==========
    public void loadLoginInfo(string where)
    {
        UnityEngine.Debug.Log("from"+where+",loadLoginInfo,devId" + PlayerDevID.getInstants().DevID + ",chanelID:" + PlayerDevID.getInstants().channelID);
        SFSObject toSend = new SFSObject();
        toSend.PutUtfString("devID", PlayerDevID.getInstants().DevID);
        if (PlayerDevID.getInstants().channelID.Equals("ronghe_android"))
        {
            toSend.PutUtfString("chanelID", PlayerDevID.getInstants().channelID);            
        }
        else
        {
            toSend.PutUtfString("chanelID", PlayerDevID.getInstants().channelID);
            
        }
        toSend.PutUtfString("session", PlayerDevID.getInstants().session);        
        toSend.PutUtfString("token", PlayerDevID.getInstants().token);
        toSend.PutUtfString("sign", PlayerDevID.getInstants().sign);
        // On this channel the request needs AlsaVel.loginInfo. Without it the method returns and
        // nothing is sent. Visitors send dev2 in place of the account and password.
        if (PlayerDevID.getInstants().IsNorrenorChannel())
        {
            if (AlsaVel.loginInfo != null)
            {
                toSend.PutBool("isvisitor", AlsaVel.loginInfo.isVisitor);
                toSend.PutUtfString("aid", AlsaVel.loginInfo.Appid);
                if (!AlsaVel.loginInfo.isVisitor)
                {
                    toSend.PutUtfString("acc", AlsaVel.loginInfo.Account);
                    toSend.PutUtfString("pw", AlsaVel.loginInfo.Password);
                }
                else
                {
                    toSend.PutUtfString("dev2", AlsaVel.loginInfo.dev2id);
                }
            }
            else
            {
                return;
            }
        }

        sendMessage("loadLoginInfo", toSend);
    }

    //=================回调函数==================
    public void OnExtensionResponse(BaseEvent evt)
    {
        // Exceptions from any handler are logged and reported through LogSender, so one malformed
        // reply cannot stop later event processing.
        try
        {
            string cmd = (string)evt.Params["cmd"];
            ISFSObject dt = (SFSObject)evt.Params["params"];

            if (cmd == "loadLoginInfo")
            {
                HandleLoginInEvent(dt);
            }
            else if (cmd == "CreateNewPlayer")
            {
                HandleCreateNewPlayer(dt);
            }
            else if (cmd == "resetMemcacheRequest")
            {
                
            }
            else if (cmd == "loadDevID")
            {
                HandleGetLoginDevID(dt);
            }
            else if (cmd == "upDataGameCenterID")
            {
                HandleupDataGameCenterID(dt);
            }
            else if (cmd == "checkActivation")
            {
                HandleCheckActivation(dt);
            }
            else if (cmd == "ExchangeSystem")
            {
                SL_ExchangeManager.GetInstance().RecvServerCallBack(dt);
            }
            else if (cmd == "getDBInfo")
            {
                ServerSendList.getInstants().HandleDb(dt);
            }
            else if (cmd.Equals("alsavel"))
            {
                AlsaVel.S2C_Handle(dt);
            }
            else
            {
                // Unknown commands are only logged as warnings.
                UnityEngine.Debug.LogWarning("检查这个协议有没有用,cmd:" + cmd);
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("Exception handling response: " + e.Message + " >>> " + e.StackTrace);
            LogSender.getInstants().sendLogError("Excption", "LoginZone: "+e.Message + " >>> " + e.StackTrace);
        }
    }

    /// <summary>
    /// Reads the account list from offset 0 and tells the menu with true. A full login reply calls
    /// this and later calls loadMyPlayerDataFinish(false).
    /// </summary>
    private void HandleLoginUICharacter(ISFSObject dt)
    {
        ISFSArray accountdata = dt.GetSFSArray("Data");
        ISFSObject zEquipAttrInfo = dt.GetSFSObject("z_Euip_Atrr_Info");

        PlayerAccountList.GetInstance().GetData(accountdata, 0, zEquipAttrInfo);
        if (MainMenuManager.getInstance() != null) { 
            MainMenuManager.getInstance().loadMyPlayerDataFinish(true);
        }
        
    }

    //====请求连接游戏的区的信息=======
    public void C2S_LoginUICharacter(Zone zone)
    {
        // A null zone still sends a request, with an empty zone name, instead of skipping it.
        if (zone == null)
        {
            C2S_RequestZoneInfoAndEquipInfo(string.Empty);
            return;
        }
        string zonename = zone.getId();
        C2S_RequestZoneInfoAndEquipInfo(zonename);
    }

    public void C2S_RequestZoneInfoAndEquipInfo(string zonename)
    {
        GameLoginManager.enum_statename stateName = GameLoginManager.getInstane().CurrentStateName;
        // Requests are sent only while GameLoginManager is in the game state; otherwise the zone
        // change is ignored.
        if (stateName != GameLoginManager.enum_statename.game)
        {
            return;
        }
        string method;

        method = "loadLoginUICharacter";
        SFSObject obj = new SFSObject();
        obj.PutUtfString("method", method);
        obj.PutUtfString("zonename", zonename);
        obj.PutUtfString("dev_id", PlayerDevID.getInstants().DevID);
        // Sent on the loadLoginInfo extension with method loadLoginUICharacter, so the reply
        // returns as a loadLoginInfo command and HandleLoginInEvent diverts it by that method
        // field.
        sendMessage("loadLoginInfo", obj);
    }


    public void HandleCheckActivation(ISFSObject dt)
    {
        // The dialog is hidden whatever the result, and whether or not the menu exists.
        C_WaiteControl.HideDialog();
        bool result = dt.GetBool("result");
        if (null != MainMenuManager.getInstance())
        {
            MainMenuManager.getInstance().acceptServerActivationCheck(result);
        }
    }

    public void HandleLoginInEvent(ISFSObject dt)
    {
        // Character-list replies share this command and leave here before any other login-info
        // processing.
        if (dt.ContainsKey("method"))
        {
            string method = dt.GetUtfString("method");
            if (method.Equals("loadLoginUICharacter")) { 
                HandleLoginUICharacter(dt);
                return;
            }
        }
        
        // The login notice is saved to preferences before the loginReslut check, so it is kept
        // even when login is refused.
        if (dt.ContainsKey("logingonggao"))
        {
            string gongaogao = dt.GetUtfString("logingonggao");
            SL_GongGaoManager.GetInstance().SetGongGaoInfoByType("logingonggao", gongaogao);
            G_PlayerPrefsHandler.getInstance().updateStringValue(G_PlayerPrefsHandler.key_loginGongGao, gongaogao);
        }
        
        // When loginReslut is present, processing stops here for every value; only 2 also shows a
        // dialog that logs out.
        if (dt.ContainsKey("loginReslut"))
        {
            int result = dt.GetInt("loginReslut");

            if (result == 2)
            {
                C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("nidedenglushujuyouwentiqianglianxikefu"), G_SceneManager.logoutGame); //登录数据错误，联系客服
            }            
            return;
        }

        ISFSArray accountdata = dt.GetSFSArray("Data");
        HandleLoginUICharacter(dt);

        ISFSArray zone = dt.GetSFSArray("Zone");
        ZoneControl.getInstance().getData(zone, 0);

        // DevID is updated before the blacklist check below, so that check uses the id returned by
        // the server.
        if (dt.ContainsKey("devid"))
        {
            string devid = dt.GetUtfString("devid");
            PlayerDevID.getInstants().DevID = devid;
        }

        if (dt.ContainsKey("def_info"))
        {
            string def_info = dt.GetUtfString("def_info");
            LocalApi.getInstants().callBackUserDefInfo(def_info);
        }

        // If the device id is on the blacklist, a dialog with a logout callback is shown;
        // processing continues behind it.
        if (dt.ContainsKey("deviceLimit")) { 
            ISFSArray deviceLimit = dt.GetSFSArray("deviceLimit");
            GmManager.getInstance().initDeviceLimitList(deviceLimit);
            if (GmManager.getInstance().DividInBlackList(PlayerDevID.getInstants().DevID))
            {
                C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("deviceidoutlogin"), G_SceneManager.logoutGame); //你的设备已经被删号，请更换设备重新注册玩家
            }            
        }

        if (dt.ContainsKey("userLimit")) { 
            ISFSArray userLimit = dt.GetSFSArray("userLimit");
            GmManager.getInstance().initUserLimitList(userLimit);
        }

        Dictionary<string, string> ProgressData = new Dictionary<string, string>();
        ProgressData.Add(Z_Tools.getTalkingdataChars("qidongjindu"), Z_Tools.getTalkingdataChars("lianjieyouxizhanghaofuwuqi"));
        SL_DataStatistics.SendGameDataWhenLoginIN(Z_Tools.getTalkingdataChars("qidongyouxi"), ProgressData);

        string gongGao = dt.GetUtfString("noticeContent");
        G_GameDataCentre.gongGaoLoginMSG = gongGao;

        if (dt.ContainsKey("activityContent"))
        {
            ISFSObject activeTitleDt = dt.GetSFSObject("activityContent");

            string gongGaoActiveTitle = activeTitleDt.GetUtfString("title");
            string gongGaoActiveContent = activeTitleDt.GetUtfString("content");
            G_GameDataCentre.gongGaoActiveTitleMSG = gongGaoActiveTitle;
            G_GameDataCentre.gongGaoActiveContentMSG = gongGaoActiveContent;

            if (null != MainMenuManager.getInstance())
            {
                MainMenuManager.getInstance().setgonggao(G_GameDataCentre.gongGaoActiveContentMSG);
            }
        }



        if (LocalApi.getInstants() != null) {
            LocalApi.getInstants().initSetting();
        }

        int serverStatus = dt.GetInt("serverStatus");
        bool whiteListStatus = dt.GetBool("whiteListStatus");
        // Server status 1 shows the login notice with a logout callback unless this account is
        // whitelisted; the rest of the handler still runs.
        if (serverStatus == 1 && !whiteListStatus)
        {
            C_AffirmManager.ShowAffirm(G_GameDataCentre.getLoginGongGaoMSG(string.Empty), G_SceneManager.logoutGame);           
            
        }

        if (PlayerDevID.getInstants().IsNorrenorChannel() && C_DengLuXiTongManager.getInstance() != null)
        {
            C_DengLuXiTongManager.getInstance().hide();
        }
        if (MainMenuManager.getInstance() != null) { 
            MainMenuManager.getInstance().loadMyPlayerDataFinish(false);
        }
        // The event fires last so subscribers see all the state set above.
        if (onLoadLoginInfoFinish != null) { 
            onLoadLoginInfoFinish();
        }
    }

    /// <summary>
    /// 0 means created: u_id is stored and the menu is told. -1 and -2 are delete replies. Any
    /// other value is a creation failure.
    /// </summary>
    public void HandleCreateNewPlayer(ISFSObject dt)
    {
        int resule = dt.GetInt("m_Reslut");

        if (resule == 0)
        {
            string u_id = dt.GetUtfString("u_id");
            PlayerDevID.getInstants().u_id = u_id;
                         
           MainMenuManager.getInstance().createPlayerHandler();

        }
        else if (resule == -1 || resule == -2)
        {
            MainMenuManager.getInstance().deletePlayerHandler(resule);
        }
        else
        {
            MainMenuManager.getInstance().createPlayerFailHandler();
        }
    }
    public void HandleGetLoginDevID(ISFSObject dt)
    {
        // A reply carrying loadReslut ends here; only value 1 shows the version prompt, with its
        // own text for the apple_ios channel.
        if (dt.ContainsKey("loadReslut"))
        {
            int result = dt.GetInt("loadReslut");

            if (result == 1)
            {
                if (PlayerDevID.getInstants().channelID.Equals("apple_ios"))
                    C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("pingguobanbenhaoguodi"), G_SceneManager.logoutGame); //请检查更新苹果渠道应用
                else
                    C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("nideyouxibanbenhaoguodiqinggengxinyouxibanben"), G_SceneManager.logoutGame);
            }
            return;
        }
        ISFSArray data = dt.GetSFSArray("Version");
        // Server versions are loaded first, then the local version.txt if it exists, and
        // GetNeedChange compares the two; the order matters for that comparison.
        Version_Data_Control.GetInstance().GetData_Server(data);

        ISFSArray clientVersionData = SL_FileManager.GetInstance().ReadFileSFSArray("version.txt");
        if (clientVersionData != null)
            Version_Data_Control.GetInstance().GetData_Client(clientVersionData);

        Version_Data_Control.GetInstance().GetNeedChange();
        ISFSArray clientCostDt = dt.GetSFSArray("clientConst");
        ClientConst.getInstants().getData(clientCostDt, 0);

        bool firstState=dt.GetBool("fristStage");
        UnityEngine.Debug.Log("=====xxx firstState xxx====="+firstState);
        // The first-stage flag is stored before startGetAccoutInfo, so the coroutine it starts can
        // read it.
        PlayerDevID.getInstants().fristStage = firstState;

        C_WaiteControl.ShowDialog();

        startGetAccoutInfo();
    }

    /// <summary>
    /// Replies under upDataGameCenterID are routed here and discarded.
    /// </summary>
    public void HandleupDataGameCenterID(ISFSObject dt)
    {
    }
}

/*
 * Copies device, channel and session data from semicolon-separated strings into the PlayerDevID
 * singleton, and moves purchases between the game, NetworkManager and the store callbacks. Awake
 * registers the component in the static Instatns field and OnDestroy clears it, so the instance
 * methods need that component to exist. A purchase starts at buyIapFromStore, goes through
 * BuyAysn, which packs order and role fields into two strings for requestOrderID, and comes back
 * through BuyAysnCallBack, callBackFromAppStore or requestBuyInfoOnceMore. iAPverfiySuccess then
 * grants the goods. initSetting, setDevID and startLogin all read the player_dev_model that
 * setDevModel stores.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using Sfs2X.Entities.Data;
using UnityEngine;
using System.Linq;

public class LocalApi : MonoBehaviour
{
	/// <summary>
	/// Set once the lost-network tip has been raised, so refreshNetState raises it only for the
	/// first zero state it sees. Awake resets it to false, and nothing else in this class clears
	/// it.
	/// </summary>
	public bool isShowLostNetTip;

	/// <summary>
	/// Becomes true only after setDevModel has parsed the model number. It is read through
	/// IsFinishInitLocalApi and is never reset here.
	/// </summary>
	static bool isFinishInitLocalApi = false;

	/// <summary>
	/// Points at the most recent instance to run Awake. It is null before the first Awake and after
	/// that instance is destroyed, and getInstants returns it unchanged.
	/// </summary>
	public static LocalApi Instatns;

	/// <summary>
	/// Counts initLocalApi calls that get past the guard. Once it is 1, every later call returns at
	/// once, so the stack-trace log is written only once per process.
	/// </summary>
	static int initcount = 0;
	
	/// <summary>
	/// Pending purchase string. setCurrentBuyInfo mirrors it to the currentBuyInfo prefs key and
	/// clearCurrentBuyInfo empties it.
	/// </summary>
	public string currentBuyInfo = string.Empty;


	void Awake ()
	{
		// The last instance to wake wins. OnDestroy clears the field only if it still points at
		// this instance, so destroying an older copy leaves the newer one reachable.
		Instatns = this;
		isShowLostNetTip = false;
	}

	void OnDestroy ()
	{
		if(Instatns == this)
		{
			Instatns = null;
		}
		// Statistics are torn down on every destroy, including the destroy of a copy that is no
		// longer Instatns. setDevID and setDevIdRongHe call Init again.
		SL_DataStatistics.Destroy();
	}
	
	/// <summary>
	/// Only logs the pause flag and changes no state.
	/// </summary>
	void OnApplicationPause( bool pauseStatus )
	{
        Debug.Log("XXX add by xyz OnApplicationPause pauseStatus : "+pauseStatus );
	}

	#region 获取实例
	public static LocalApi getInstants ()
	{
		return Instatns;
	}
    #endregion

 	public static bool IsFinishInitLocalApi 
 	{
 		get { return isFinishInitLocalApi;}
 	}

	public static long enterBackgroundTicks = 0;
    /// <summary>
    /// The initcount guard lets only the first call log its stack trace. The method sets no other
    /// state and does not touch isFinishInitLocalApi.
    /// </summary>
    public static void initLocalApi()
    {
        Debug.Log("initLocalApi start");
        if (initcount > 0)
        {
            return;
        }
        initcount ++;
        Debug.Log("initLocalApi "+UnityEngine.StackTraceUtility.ExtractStackTrace().ToString());

    }
    public void refreshLocalNetState()
    {
        if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
    }
    public void sendRefreshNetStateRequire()
    {
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{}
    }
    /// <summary>
    /// int.Parse throws on anything that is not a decimal integer, and it does so before
    /// Const.currentNetState changes. The first 0 sets the flag and calls SetBreakLine; later zeros
    /// only log.
    /// </summary>
    public void refreshNetState(string netState)
    {
	
        Const.currentNetState = int.Parse(netState);
        Debug.Log("Const.currentNetState:" + Const.currentNetState);
        if (Const.currentNetState == 0 && !isShowLostNetTip)
        {
            isShowLostNetTip = true;
            C_NewbieGuideManager.SetBreakLine(1, "26");
        }
    }

    public void setDevModel(string model)
    {
        // array[0] must parse as an integer or the call throws before isFinishInitLocalApi is set.
        // Optional second and third elements go to idfaId and version. A one-element result leaves
        // the old idfaId and version in place.
        string[] array = Z_Tools.SplitStringToArray(model);
        PlayerDevID.getInstants().player_dev_model = int.Parse(array[0]);
        if (array.Length > 1)
        {
            PlayerDevID.getInstants().idfaId = array[1];
        }
        if (array.Length > 2)
        {
            PlayerDevID.getInstants().version = array[2];
        }
        Debug.Log("finish init local api:" + PlayerDevID.getInstants().idfaId + "   mode:" + array[0]);
        isFinishInitLocalApi = true;
    }

    public void initSetting()
    {
        // The block runs only when the prefs handler reports the setting as uninitialised. It
        // writes the player-count, fight-effect and scene-effect values, sets key_initSetting to 1
        // and then calls Const.SetEffectLevel.
        if(G_PlayerPrefsHandler.getInstance().checkUnInitSetting())
        {
            int showPlayer = ClientConst.getInstants().getMinCountOfShowPlayer();
            int fightEffect = 1;
            int sceneEffectLevel = 1;
            switch (PlayerDevID.getInstants().player_dev_model)
            {
                case 1:
                    showPlayer = ClientConst.getInstants().getMinCountOfShowPlayer();
                    fightEffect = 1;
                    sceneEffectLevel = 1;
                    break;
                case 2:
                    showPlayer = ClientConst.getInstants().getMinCountOfShowPlayer();
                    fightEffect = 1;
                    sceneEffectLevel = 1;
                    break;
                case 3:
                    showPlayer = ClientConst.getInstants().getMinCountOfShowPlayer();
                    fightEffect = 1;
                    sceneEffectLevel = 1;
                    break;
                case 4:
					// Models 4, 23 and 30 get a confirm dialog whose callback quits the
					// application. setDevID and startLogin block the same three models.
					C_WaiteControl.HideDialog ();
					C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("zanbuzhichicijixing"),delegate() {
						Application.Quit();
					});
                    break;
                case 5:
				case 22:
				case 24:
				case 32:
				case 33:
                case 34:
                    showPlayer = 10;
                    fightEffect = 1;
                    sceneEffectLevel = 1;
                    break;
                case 0:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
				case 35:
				case 36:
				case 37:
				case 50:
                    showPlayer = 25;
                    fightEffect = 3;
                    sceneEffectLevel = 3;
                    break;
                case 20:
                    showPlayer = ClientConst.getInstants().getMinCountOfShowPlayer();
                    fightEffect = 1;
                    sceneEffectLevel = 1;
                    break;
                case 21:
                    showPlayer = ClientConst.getInstants().getMinCountOfShowPlayer();
                    fightEffect = 1;
                    sceneEffectLevel = 1;
                    break;
                case 23:
					C_WaiteControl.HideDialog();
					C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("zanbuzhichicijixing"),delegate() {
						Application.Quit();
					});
                    break;
                case 30:
					C_WaiteControl.HideDialog();
					C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("zanbuzhichicijixing"),delegate() {
						Application.Quit();
					});
                    break;
                case 31:
                    showPlayer = ClientConst.getInstants().getMinCountOfShowPlayer();
                    fightEffect = 1;
                    sceneEffectLevel = 1;
                    break;
            }
            showPlayer = 15;
            fightEffect = 1;
            sceneEffectLevel = 1;

            // All four prefs writes happen together, so key_initSetting is 1 only once the three
            // values have been stored.
            G_PlayerPrefsHandler.getInstance().updateIntValue(G_PlayerPrefsHandler.key_showPlayerCountForScreen, showPlayer);
            G_PlayerPrefsHandler.getInstance().updateIntValue(G_PlayerPrefsHandler.key_fightEffectSetting, fightEffect);
            G_PlayerPrefsHandler.getInstance().updateIntValue(G_PlayerPrefsHandler.key_sceneEffectSetting, sceneEffectLevel);
            G_PlayerPrefsHandler.getInstance().updateIntValue(G_PlayerPrefsHandler.key_initSetting, 1);
            Const.SetEffectLevel();
        }
    }

    public void setChannelID(string chanel)
    {
        PlayerDevID.getInstants().channelID = chanel;
		Debug.Log ("LocalApi setChannelID:" + chanel);
        // The channel is stored even when it is null or empty. Only a non-empty channel sends the
        // log and sets the logo flag, which is true only for an exact, case-sensitive match with
        // ky_ios.
        if ( !string.IsNullOrEmpty(chanel))
        {
            LogSender.getInstants().sendLog("getChannelID");
			if(chanel.Equals("ky_ios")){
				Z_MainMenu_Logo.SetShowLogo(true);
			}else{
				Z_MainMenu_Logo.SetShowLogo(false);
			}
        }
    }
    /// <summary>
    /// 设置融合平台的状态及获取session id
    /// </summary>
    /// <param name="data"></param>
    public void setDevIdRongHe(string data)
    {
        Debug.LogError("XXXXXXXXXXX localApi->setDevIdRongHe:" + data);
		// Format is "session;sdkid;deviceId[;token[;version[;sign]]]". The first three fields are
		// required, and fewer than three throws. Token, version and sign are stored only when present.
		string[] array = data.Split(new char[] { ';' });
		string _session = array[0];
		string _sdkid = array[1];
		string _deviceId = array[2];
		string _token = array.Length >= 4 ? array[3] : null;
		string _version = array.Length >= 5 ? array[4] : null;

		PlayerDevID.getInstants().DevID = _deviceId;
		// Here the channel is always ronghe_android, whatever the input. setDevID takes the
		// channel from the second field instead.
		PlayerDevID.getInstants().channelID = "ronghe_android";
		PlayerDevID.getInstants().sdkid = _sdkid;       // 用于上报使用

		// The checks follow the fixed field order. For example, "s;k;d;t" stores the token, while
		// version and sign keep their previous values.
		if(array.Length >= 5)
		{
			PlayerDevID.getInstants().version = _version;
		}
		if(array.Length >= 3)
		{
			PlayerDevID.getInstants().session = _session;
		}
		if(array.Length >= 4)
		{
			PlayerDevID.getInstants().token = _token;
		}
		if(array.Length >= 6)
		{
			PlayerDevID.getInstants().sign = array[5];
		}

		// Once the ids are stored, the steps run in this order: hide the confirm dialog, load
		// login info with the rongHe tag, refresh the main menu's version info when a
		// MainMenuManager exists, then initialise statistics.
		C_AffirmManager.hideAffirm();
		Debug.Log("=======load Login Info 1111111111======");
		LoginZoneManager.getInstants().loadLoginInfo("rongHe");
        if(null != MainMenuManager.getInstance())
        {
            MainMenuManager.getInstance().refreshVersionInfo();
        }
		
		SL_DataStatistics.Init();
    }

	/// <summary>
	/// 设置设备信息，同时也是登录切换账号接口
	/// </summary>
	/// <param name="data"></param>
	public void setDevID(string data)
	{
		// Models 4, 23 and 30 show Z_CantGamePanel and return without touching any id.
		if(PlayerDevID.getInstants().player_dev_model==30||PlayerDevID.getInstants().player_dev_model==4||PlayerDevID.getInstants().player_dev_model==23)
		{
			Z_CantGamePanel.instance.show();
			return;
		} 
		else{
			Debug.LogError("XXXXXXXXXXX localApi->setDevID:" + data);
			// Format is "deviceId;channelId[;token[;session[;version[;sign]]]]", and fewer than
			// two fields throws IndexOutOfRangeException. setDevIdRongHe puts session first and
			// token fourth, so strings are not interchangeable between the two.
			string[] array = data.Split(new char[] { ';' });
			string _deviceId = array[0];
			string _channelId = array[1];
			PlayerDevID.getInstants().DevID = _deviceId;
			PlayerDevID.getInstants().channelID = _channelId;

			if(array.Length >= 3)
			{
				PlayerDevID.getInstants().token = array[2];
			}
			if(array.Length >= 4)
			{
				PlayerDevID.getInstants().session = array[3];
			}
			if (array.Length >= 5)
			{
				PlayerDevID.getInstants().version = array[4];
			}
			if(array.Length >= 6)
			{
				PlayerDevID.getInstants().sign = array[5];
			}

			//隐藏提示面板
			C_AffirmManager.hideAffirm ();

            // Unlike setDevIdRongHe, this path does not call loadLoginInfo; it only refreshes the
            // version info and initialises statistics.
            if (null != MainMenuManager.getInstance())
            {
                MainMenuManager.getInstance().refreshVersionInfo();
            }
			SL_DataStatistics.Init();
		}
    }

    public static void setLocalPara()
    {
        // Runs only on the iOS player. It logs each product string listed for the apple_ios
        // channel and changes no state.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string[] productStrs = DemonStore_Data_Control.getInstance().getProductStringlistByChannelID("apple_ios");
            for (int i = 0; i < productStrs.Length; i++)
            {
                Debug.Log("xxxx:" + productStrs[i]);
            }
        }
    }

    public void setGameCenterID(string gameCenterID)
    {
        PlayerDevID.getInstants().updataGameCenterID(gameCenterID);
    }

    public void callBackUserDefInfo(string info)
    {
        _callBackUserDefInfo(info);
    }

    public void setUserPushInfo()
    {
    }

    static void _ShowLogin()
    {}

    public static void _BuyAysn(string buyinfo)
    {}

    static void _SwitchAccount()
    {}

    static void _ShowUserCenter()
    {}

    static void _setUserPushInfo(string info)
    {}

    static void _playMovie(string path)
    {
    }

    static void _GetLocationInfo()
    {
    }
    static void _StartRecording()
    {
    }
    static void _StopRecording()
    {
    }
    static void _StartPlayingByAudioInfo(string audioinfo)
    {
    }
    static void _StopPlaying()
    {    }
    static void _StartLogin()
    {}
    static void _callBackUserDefInfo(string info)
    {}
    
    public static void ShowLogin()
    {
        try
        {
            // Channels for which IsNorrenorChannel is true get the C_DengLuXiTongManager panel,
            // shown only when its instance exists. Other channels go to _ShowLogin. Any exception
            // is logged and swallowed, so callers never see a failure.
            if(PlayerDevID.getInstants().IsNorrenorChannel())
            {
                C_DengLuXiTongManager norrenorLogin = C_DengLuXiTongManager.getInstance();
                if(norrenorLogin != null)
                {
                    norrenorLogin.show();
                }
            }else
            {
                _ShowLogin();
            }
        }catch(Exception e)
        {
            Debug.LogError(e.ToString());
        }

    }

    public static quicksdk.OrderInfo getOrderInfo(DemonStore_Data dsd)
    {
        quicksdk.OrderInfo info = new quicksdk.OrderInfo();
        // goodsID and extrasParams both carry the product id, amount is the entry's price and
        // count is 1. Entries whose function is diamond take their name from the ui_chars_get text
        // for xuanshi rather than from the entry name.
        info.goodsID = dsd.getProductID();

        if(dsd.getFunction().Equals("diamond"))
        {
            info.goodsName = Z_Tools.ui_chars_get("xuanshi");
        }else
        {
            info.goodsName = dsd.getName();
        }
        info.amount = dsd.getPrice();
        info.count = 1;
        info.cpOrderID = "cporderidzzw";
        info.extrasParams = dsd.getProductID();
        info.goodsDesc = "无用";
        info.quantifier = "个";
        info.price = 0.1f;
        info.callbackUrl = string.Empty;
        return info;
    }

    public static quicksdk.GameRoleInfo getGameRoleInfo()
    {
        // Reads the player, VIP manager and PlayerDevID.zone, so a player must be loaded and zone
        // set, or a null reference is thrown. Numeric values are turned into strings, and the
        // creation time is formatted by Z_Tools.ChinaDate.
        quicksdk.GameRoleInfo info = new quicksdk.GameRoleInfo();
        info.gameRoleBalance = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond().ToString();
        info.gameRoleID = Z_Player_Manager.getInstants().getU_id();
        info.gameRoleLevel = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv().ToString();
        info.gameRoleName = Z_Player_Manager.getInstants().getPlayeInfo().getName(true);
        info.partyName = string.Empty;
        info.serverID = PlayerDevID.getInstants().zone.getId();
        info.serverName = PlayerDevID.getInstants().zone.getName();
        info.vipLevel = Z_Player_Manager.getInstants().GetVIPManager().GetRealVipNum().ToString();
        info.roleCreateTime = Z_Tools.ChinaDate(Z_Player_Manager.getInstants().getPlayeInfo().getCreateTime());

        return info;
    }

    public static void BuyAysn(DemonStore_Data dsd)
    {

        // A null entry or a disconnected SmartFox client ends the call with no request sent.
        if (dsd == null)
        {
            return;
        }

        if (!SConnectionGUI.smartFox.IsConnected)
            return;

        quicksdk.OrderInfo info = getOrderInfo(dsd);

        quicksdk.GameRoleInfo roleInfo = getGameRoleInfo();

        // Fields are joined with ';' in a fixed order, so a ';' inside a name would add a field.
        // For example, id p1, name "60 gems", amount 6 and count 1 give "p1;60 gems;6;1;p1".
        string param = info.goodsID + ";" + info.goodsName + ";" + info.amount + ";" + info.count + ";" + info.extrasParams;
        string paramRole = roleInfo.gameRoleBalance + ";" + roleInfo.gameRoleID + ";"
            + roleInfo.gameRoleLevel + ";" + roleInfo.gameRoleName + ";"
            + roleInfo.serverID + ";" + roleInfo.serverName + ";"
            + roleInfo.vipLevel + ";" + roleInfo.roleCreateTime;
        NetworkManager.getInstants().requestOrderID(param, paramRole);
    }

    public static void SwitchAccount()
    {
        _SwitchAccount();
    }

    public static void ShowUserCenter()
    {
        _ShowUserCenter();
    }

    /// <summary>
    /// Used only by startLogin, which clears it on every call for a model that is not blocked.
    /// </summary>
    public static bool startSwitchAcc = false;
    public static void startLogin()
    {
        // Same model block as setDevID. For other models the flag is cleared whether or not it was
        // set; the flag only decides whether the extra log line appears.
        if(PlayerDevID.getInstants().player_dev_model==30||PlayerDevID.getInstants().player_dev_model==4||PlayerDevID.getInstants().player_dev_model==23)
        {
            Z_CantGamePanel.instance.show();
            return;
        } 
        else{
                if (startSwitchAcc)
                {
                    startSwitchAcc = false;
                    Debug.Log("startLogin!!!!!");
                }

                startSwitchAcc = false;
                Debug.Log("LocalApi:startLogin()    init SDK!!!!");
        }
      
    }

    public static void SendToAndroid(string classname, string objectname, string methodname, string param)
    {
    }

    public static void SendToAndroid(string methodname, string param)
    {
    }
    public static string SendToAndroidAndGetResult(string methodname, string param)
    {
        // A null or empty method name returns null without touching Java. Otherwise the call goes
        // through the JNI bridge to UnityPlayer.currentActivity, passing param only when it is
        // non-null. The using blocks dispose both Java references after the call.
        if (methodname != null && methodname.Length > 0)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    if (param == null)
                        return jo.Call<string>(methodname);
                    else
                        return jo.Call<string>(methodname, param);
                }
            }
        }
        return null;
    }
    void BuyAysnCallBack(string buyinfo)
    {
        Debug.Log("XXX add by xyz BuyAysnCallBack " +buyinfo, null);
        // The first ';' field is a state code, and a non-integer there throws. State 1 sets
        // timepass to 10, state 0 cancels the order and hides the wait dialog, and state -1 saves
        // it; other codes are ignored. The whole string goes to cancalOrderInfo and saveOrderInfo,
        // not just its fields.
        if (buyinfo != null)
        {
            string[] array = buyinfo.Split(new char[] { ';' });
            int state = int.Parse(array[0]);
            if (state == 1)
            {
                OrderCheckControl.getInstance().timepass = 10;
            }
            else if (state == 0)
            {
                NetworkManager.getInstants().cancalOrderInfo(buyinfo);
                C_WaiteControl.HideDialog();
            }
            else if (state == -1)
            {
                NetworkManager.getInstants().saveOrderInfo(buyinfo);
            }
        }
    }
    public void setCurrentBuyInfo(string buyInfo)
    {
        Debug.LogError("setCurrentBuyInfo:" + buyInfo);
        // Writing the prefs key as well as the field keeps the pending purchase string after a
        // restart, since PlayerPrefs persist.
        currentBuyInfo = buyInfo;
        G_PlayerPrefsHandler.getInstance().updateStringValue("currentBuyInfo", currentBuyInfo);
    }

    public void clearCurrentBuyInfo()
    {
        Debug.LogError("clearCurrentBuyInfo:" + getInstants().currentBuyInfo);
        currentBuyInfo = string.Empty;
        G_PlayerPrefsHandler.getInstance().updateStringValue("currentBuyInfo", string.Empty);

    }

    public void callBackFromAppStore(string reslutJson)
    {
        verifyAppStoreInfo(reslutJson, true);
    }
    
    public void verifyAppStoreInfo(string reslutJson, bool needSave)
    {
        // Only didCompleteTransaction acts. It logs the whole string with a timestamp and, when
        // bit 0 of connectState is set and SmartFox is connected, sends fields 1 and 2 for
        // verification. Failed and restore events are ignored. Fields 1 and 2 are read only when
        // connected, so a short string throws only then.
        string[] array = reslutJson.Split(new char[] { ';' });
        if (array[0].Equals("didFailedTransaction"))
        {}else if (array[0].Equals("didRestoreTransaction"))
        {}else if (array[0].Equals("didCompleteTransaction"))
        {
            string purchaseTime = Z_Tools.getCurrentTimeByFormat(0L, "yyyy-MM-dd hh:mm:ss");
            LogRec.GetInstance().PayLog(purchaseTime, reslutJson);
            if ((SConnectionGUI.connectState & 1) != 0 && SConnectionGUI.smartFox.IsConnected)
            {
                NetworkManager.getInstants().verfiyBuyIapStore(array[1], array[2], purchaseTime);
            }
        }
    }

    public void requestBuyInfoOnceMore(string buyInfo)
    {
        // Null or empty input is ignored. apple_ios reuses the App Store path. Other channels need
        // at least three fields and pass field 2 and then field 1, the reverse of
        // verifyAppStoreInfo's order, without checking the connection.
        if (buyInfo != null && buyInfo.Length > 0)
        {
			if (PlayerDevID.getInstants().channelID.Equals("apple_ios")) {
                verifyAppStoreInfo(buyInfo, true);
            }else
			{
			if(null != buyInfo)
				{
				string[] array = buyInfo.Split(new char[] { ';' });
				if(array.Length > 2){
					string purchaseTime = Z_Tools.getCurrentTimeByFormat(0L, "yyyy-MM-dd hh:mm:ss");
					LogRec.GetInstance().PayLog(purchaseTime, buyInfo);
					NetworkManager.getInstants().verfiyBuyRequestiOSChanel(array[2], array[1], purchaseTime);
				}
				}
			}
        }
    }

    public void iAPverfiySuccess(int reslut, string storeID, string orderid, ISFSObject dt = null)
    {
		
        // Result 0 returns with no effect, and codes other than 0, 1 or 2 hide the wait dialog as
        // a failure. Codes 1 and 2 both clear the order from local tracking and reset the recheck
        // state; only code 1 goes on to grant goods.
        if (reslut == 0)
        {}
        else if (reslut == 2)
        {
			if(EventHandle.instance.oAODic != null && EventHandle.instance.oAODic.ContainsKey(orderid))
			{
				EventHandle.instance.oAODic.Remove(orderid);
			}
			
			// The orderArray pref is rewritten from the values left in oAODic after the removal.
			// When none remain, it is written from a JsonData with no elements added.
			JsonData dicJD = new JsonData();
			if(EventHandle.instance.oAODic != null && EventHandle.instance.oAODic.Count > 0)
			{
				foreach(KeyValuePair<string, JsonData> iter in EventHandle.instance.oAODic)
				{
					dicJD.Add(iter.Value);
				}
			}
			PlayerPrefs.SetString("orderArray",dicJD.ToJson());

            EventHandle.instance.currntOrderList.Remove(orderid);

            EventHandle.instance.currentOrderId = string.Empty;
            EventHandle.instance.orderData = null;
            Z_Tools.payRecheck = Z_Tools.PayStatus.RequestFinish;
            Z_Tools.timeCount = 0;
        }
        else if (reslut == 1)
        {
			if(EventHandle.instance.oAODic != null && EventHandle.instance.oAODic.ContainsKey(orderid))
			{
				EventHandle.instance.oAODic.Remove(orderid);
			}
			
			JsonData dicJD = new JsonData();
			if(EventHandle.instance.oAODic != null && EventHandle.instance.oAODic.Count > 0)
			{
				foreach(KeyValuePair<string, JsonData> iter in EventHandle.instance.oAODic)
				{
					dicJD.Add(iter.Value);
				}
			}
			PlayerPrefs.SetString("orderArray",dicJD.ToJson());

            EventHandle.instance.currntOrderList.Remove(orderid);

			
			EventHandle.instance.currentOrderId = string.Empty;
			EventHandle.instance.orderData = null;
            Z_Tools.payRecheck = Z_Tools.PayStatus.RequestFinish;
            Z_Tools.timeCount = 0;
			// The entry is looked up by storeID within the current channel. When none matches, no
			// goods, tips or VIP changes apply, but the wait dialog is still hidden.
			DemonStore_Data demonStore_Data = DemonStore_Data_Control.getInstance().GetDataByProductID(storeID, PlayerDevID.getInstants().channelID);
            if (demonStore_Data != null)
            {
                bool shouChong = false;
                if (demonStore_Data.getFunction().Equals("yueka"))
                {
					// The remaining-day count comes from dt under shengyuday, so dt must be
					// non-null on this path. The yueka list for the channel must have at least one
					// element that unboxes to int, or the cast throws.
					int shengYueDay = dt.GetInt("shengyuday");
					C_LiBaoDataManager.getInstants().m_shengyuday = shengYueDay;
					C_LiBaoDataManager.getInstants().m_canling[4] = true;
                    C_LiBaoDataManager.getInstants().isYuekaFirstGet = 0;
                    Z_StoreNew_YueKa.isUpdateYueKa = true;
                    LogSender.getInstants().sendLog("Yueka;BuyCount");
                    string tipNameyueka = demonStore_Data.getName();
                    Z_Tip_Manager.getInstants().StartTipLabel(tipNameyueka + Z_Tools.ui_chars_get("storebuyend01"), new Color(1, 1, 1, 1), 0);
                    string channelid = PlayerDevID.getInstants().channelID;
                    ArrayList yueKaIDList = DemonStore_Data_Control.getInstance().GetIDListByChannel(channelid, "yueka");
                    int id = (int)yueKaIDList[0];
                    DemonStore_Data data = DemonStore_Data_Control.getInstance().GetDataByID(id);
                    LingJiangData ljd_ = LingJiangDataControl.getInstance().getLingJiangDataByID(LingJiangDataControl.getInstance().getYueKaID());
                    // Element 1 of the split item2 replaces Y in the broadcast. For example, item2
                    // splitting to [x, 300] puts 300 into the message.
                    int[] item2 = Z_Tools.SplitStringToIntArray(ljd_.getItem2());
                    int yuanbao = item2[1];
                    string colorName = MessageManager.GetColorSelfName();
                    string message = Z_Tools.ui_chars_get("zoumadengvipnumtipstr03").Replace("XX", colorName);
                    message = message.Replace("Y", yuanbao.ToString());
                    MessageManager.getInstants().SendWordMessage(message, 3);
                }
                else if (demonStore_Data.getFunction().Contains("touzi"))
                {
					// Any function containing touzi takes four values from dt. The diamond total
					// overwrites the balance with setActordiamond instead of adding to it.
					int diomnad_num = dt.GetInt("diamond_num");
					int lingjiang_get_d_num = dt.GetInt("lingjiang_get_d_num");
					int lingjiang_id = dt.GetInt("lingjiang_id");
					string touzi_info = dt.GetUtfString("touzi_info");
                    Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(diomnad_num);
                    Z_Player_Manager.getInstants().getPlayeInfo().setTouZiInfo(touzi_info);
                    Z_BaoHeTip.ShowBaoHeTip("touzi", new ArrayList(), null, 0, 0, lingjiang_get_d_num, 0, 0, 0, false);
                    Z_StoreNew_TouZi.isUpdateBuyTZ = true;
                    LogSender.getInstants().sendLog("TouZi;BuyCount");
                    string tipNametouzi = demonStore_Data.getName();
                    Z_Tip_Manager.getInstants().StartTipLabel(tipNametouzi + Z_Tools.ui_chars_get("storebuyend01"), new Color(1, 1, 1, 1), 0);
                    LingJiangData ljd = LingJiangDataControl.getInstance().getLingJiangDataByID(lingjiang_id);
                    // The reward entry's describe text picks the broadcast key: touzi02 and
                    // touzi03 select keys 05 and 06, while touzi01 or anything else keeps key 04.
                    string messagebyname = "zoumadengvipnumtipstr04";
                    if (ljd.getDescribe().Equals("touzi01"))
                    {
                        messagebyname = "zoumadengvipnumtipstr04";
                    }
                    else if (ljd.getDescribe().Equals("touzi02"))
                    {
                        messagebyname = "zoumadengvipnumtipstr05";
                    }
                    else if (ljd.getDescribe().Equals("touzi03"))
                    {
                        messagebyname = "zoumadengvipnumtipstr06";
                    }
                    int[] item2 = Z_Tools.SplitStringToIntArray(ljd.getItem2());
                    int yuanbao = item2[1];
                    string colorName = MessageManager.GetColorSelfName();
                    string message = Z_Tools.ui_chars_get(messagebyname).Replace("XX", colorName);
                    message = message.Replace("Y", yuanbao.ToString());
                    MessageManager.getInstants().SendWordMessage(message, 3);
                }
                else
                {
                    // Other entries add getCount diamonds, doubled when payTimes is still 0. For
                    // example, a 60-count entry on a first payment adds 120 and sets shouChong.
                    // payTimes is incremented after the check, so only the first such purchase
                    // doubles.
                    int diamondCount = demonStore_Data.getCount();
                    if (Z_Player_Manager.getInstants().getPlayeInfo().getPayTimes() == 0)
                    {
                        diamondCount = diamondCount * 2;
                        shouChong = true;
                    }
                    Z_Player_Manager.getInstants().getPlayeInfo().setPayTimes(Z_Player_Manager.getInstants().getPlayeInfo().getPayTimes() + 1);
                    Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(diamondCount);
                    string tips = diamondCount + Z_Tools.ui_chars_get("ge") + Z_Tools.ui_chars_get("xuanshi");
                    Z_Tip_Manager.getInstants().StartTipLabel(tips + Z_Tools.ui_chars_get("storebuyend01"), new Color(1, 1, 1, 1), 0);
                    G_BuyDiamondComponent.isUpdateItemInfoLabel = true;
                    G_BuyDiamondComponent.g_otherbuyenddiamond = true;
                }
                C_AffirmManager.showChongZhiTips(demonStore_Data, chongzhiOkBtn, shouChong);
                if (!string.IsNullOrEmpty(storeID))
                {

                    SL_DataStatistics.SendChargeSuccess(storeID,demonStore_Data.getProductID(),demonStore_Data.getPrice());
                }
                // UpdateVip gets the price truncated to int together with the total and VIP exp
                // read before AddTotalChargeRMB adds this purchase.
                Z_Player_Manager.getInstants().GetVIPManager().UpdateVip((int)demonStore_Data.getPrice(), Z_Player_Manager.getInstants().getPlayeInfo().getTotalChargeRMB(), Z_Player_Manager.getInstants().getPlayeInfo().getVipExp());
                Z_Player_Manager.getInstants().getPlayeInfo().AddTotalChargeRMB((int)demonStore_Data.getPrice());
				
                int vipNum = Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();
                // Only a positive VIP level sends broadcasts. One goes out when IsNewBuff returns
                // 1, using element 1 of the split title list, and another when a title name exists
                // for the level; both can fire for one purchase.
                if (vipNum > 0)
                {
                    Vip vipT = VipControl.getInstance().getVipByVipNum(vipNum);
                    int newBuffType = vipT.IsNewBuff();
                    if (newBuffType == 1)
                    {
                        string[] vipChenghao = Z_Tools.SplitStringToArray(vipT.getVipchenghao());
                        string colorName = MessageManager.GetColorSelfName();
                        string message = Z_Tools.ui_chars_get("zoumadengvipnumtipstr01").Replace("XX", colorName);
                        message = message.Replace("Y", vipNum.ToString());
                        message = message.Replace("Z", vipChenghao[1]);
                        MessageManager.getInstants().SendWordMessage(message, 3);
                    }

                    string chenghaoName= ChenghaoDataControl.getInstance().getChengHaoNameByVipNum(vipNum);
                    				if(!string.IsNullOrEmpty(chenghaoName)){
					string[] vipChenghao = Z_Tools.SplitStringToArray(vipT.getVipchenghao());
					string colorName = MessageManager.GetColorSelfName();
					string message = Z_Tools.ui_chars_get("zoumadengvipnumtipstr02").Replace("XX", colorName);
					message = message.Replace("Y", vipNum.ToString());
					message = message.Replace("Z", chenghaoName);
					MessageManager.getInstants().SendWordMessage(message, 3);
				}
                }
                
                // Static update flags are raised for the first-charge UI, the VIP gift and the
                // hall button. Z_CangBao_Tip and the settle panel are refreshed directly, but only
                // when their instances exist.
                Z_ShouChongUIManager.isUpdateShouChongUI = true;
                Z_ShouChongVipLiBao.isUpdate = true;
                Z_Hall_MonoManager.isUpdateShouChongBtn = true;
                if(null != Z_CangBao_Tip.getInstance())
                {
                    Z_CangBao_Tip.getInstance().ShuaxinBtn();
                }
                Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(1029, 0, 1);
				if(null != G_SettleAccountsManager.instance)
				{
					G_SettleAccountsManager.instance.settleLuckyDrawPanel.changeDiamondNum();
				}

                if (!string.IsNullOrEmpty(orderid))
                {
                    OrderCheckControl.getInstance().setOrderSuccess(orderid);
                }
				// The pay log uses dt's curTime and is written only when dt contains that key.
				if(dt.ContainsKey("curTime")){
					string curTime = dt.GetUtfString("curTime");
					string logstr = "storeID:" + storeID + " orderId:" + orderid + " productName:" + demonStore_Data.getName() + " price:" + demonStore_Data.getPrice();
					LogRec.GetInstance().PayLog(curTime, logstr);
				}
				Z_Tools.DebugLog("iAPverfiySuccess:" + storeID);
            }
			C_WaiteControl.HideDialog();
        }else{
			Z_Tools.DebugLog("iAPverfiyfailed!" + storeID);
			C_WaiteControl.HideDialog();
		}
    }

    public void chongzhiOkBtn()
    {
        
    }

    public void requestOrderSuccess(string buyInfo)
    {
        _BuyAysn(buyInfo);
    }

    public static void buyIapFromStore(int id)
    {
        // Any wait dialog already showing is hidden and replaced by one that skips the timeout
        // check. BuyAysnCallBack state 0, iAPverfiySuccess and UpdateWaitControl can hide it
        // later.
        LogSender.getInstants().sendLog("click;BuyDiamond");
        C_WaiteControl.HideDialog();
        C_WaiteControl.ShowDialogNotCheckTimeOut();
        DemonStore_Data dsd = DemonStore_Data_Control.getInstance().GetDataByID(id);
        BuyAysn(dsd);
    }
    public void ChangeMainMenu()
    {
        G_SceneManager.toMainMenu();
    }

    public void UpdateWaitControl(string result)
    {
        // Only the exact strings true and false act; any other value leaves the dialog as it is,
        // and null throws.
        if (result.Equals("true"))
        {
            C_WaiteControl.ShowDialog();
        }
        else if (result.Equals("false"))
        {
            C_WaiteControl.HideDialog();
        }

    }

    public static void GetLocationInfo()
    {
        _GetLocationInfo();
    }
    void GetLocationInfoCallBack(string locationinfo)
    {
        double latitude = 0;
        double longitude = 0;
        string[] data = locationinfo.Split(new char[] { ';' });
        double.TryParse(data[0], out latitude);
        double.TryParse(data[1], out longitude);
    }
    public static void StartRecording()
    {
        _StartRecording();
    }
    public static void StopRecording()
    {
        _StopRecording();
    }
    public static void StartPlayingByAudioInfo(string audioinfo)
    {
        // Music drops to 0.1 for playback, and AudioPlayFinishCallBack and
        // AudioRecordFinishedCallBack set it back to 1.
        G_MusicManager.setMusicVolume(0.1f);
        _StartPlayingByAudioInfo(audioinfo);
    }
    public static void StopPlaying()
    {
        _StopPlaying();
    }
    void AudioRecordFinishedCallBack(string audioinfo)
    {
        // The volume is restored first. Then either the g_quxiao flag is consumed and the
        // recording dropped, or audioinfo is handed to the chat manager and g_endvoice is raised.
        G_MusicManager.setMusicVolume(1);
        if (C_VoiceManager.g_quxiao)
        {
            C_VoiceManager.g_quxiao = false;
            return;
        }
        C_ChatManager.g_voicename = audioinfo;
        C_ChatManager.g_endvoice = true;
    }
    void AudioPlayFinishCallBack()
    {
		G_MusicManager.setMusicVolume(1);
        C_VoiceManager.g_endvoice = true;
    }
    public static void playerMovie(string name)
    {
		string dicPath = string.Empty;

		// dicPath stays empty, so the path is the data path with backslashes turned into slashes,
		// plus !/assets/ and the name. For example, /x/base.apk and intro.mp4 give
		// /x/base.apk!/assets/intro.mp4.
		string currentPath = Application.dataPath.Replace("\\", "/") + "!/assets/";
		_playMovie(currentPath + dicPath + name);
    }

    void HandleApplicationState(int state)
    {
        // Only logs the change: 1 logs foreground and 2 logs background, and any other value does
        // nothing.
        if (state == 1)
        {
            Debug.Log("Game Enter Foreground");
        }
        else if (state == 2)
        {
            Debug.Log("Game Enter Background");
        }
    }
}

/*
 * Builds SmartFox extension requests for registration, visitor lookup, verification codes and
 * password reset. It sends them under the "alsavel" extension with a "method" field, and
 * dispatches the server's replies by that same field. The static loginInfo holds the current
 * credentials: registration, login and reset save them to PlayerPrefs, while visitor login deletes
 * what was saved. Replies to "hasvisitor" reach subscribers through onCallBackHasVisitor, and
 * "logintipinfo" replies show a tip and may close the waiting dialog that C2S_Send opened.
 * Data_forAlsaVel keeps the account and password in DesEncrypt form in memory and decrypts them on
 * each read.
 */
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using LitJson;

public static class AlsaVel 
{
    public delegate void OnBool(bool isTrue);
    /// <summary>
    /// Raised from HasVisitor with the server's "has" flag; nothing happens when no handler is
    /// subscribed.
    /// </summary>
    public static event AlsaVel.OnBool onCallBackHasVisitor;

    public const string APPID = "YOUR_APP_ID";

    public static Data_forAlsaVel loginInfo;
    private const string LOGIN_SAVE_KEY_ACCOUNT = "hrlogon_hahahan";
    private const string LOGIN_SAVE_KEY_KEYWORD = "hrlogon_1154786";

    /// <summary>
    /// Reuses an existing loginInfo rather than replacing it and overwrites its fields with the
    /// given values. It saves the account and password locally before sending, so they stay saved
    /// even when C2S_Send finds no connection and sends nothing.
    /// </summary>
    public static void C2S_Regist(string account, string password, string messageCode, string dev2, bool isvisitor)
    {
        SFSObject dt = new SFSObject();
        if (loginInfo == null)
        {
            loginInfo = new Data_forAlsaVel();        
        }
        loginInfo.Appid = APPID;
        loginInfo.Account = account;
        loginInfo.Password = password;
        loginInfo.dev2id = dev2;
        loginInfo.isVisitor = isvisitor;
        dt.PutUtfString("aid", APPID);      //appid
        dt.PutUtfString("acc", account);    //login account
        dt.PutUtfString("pw", password);    //password
        // The "dev" key is sent only when dev2 is non-empty, but loginInfo.dev2id is assigned
        // either way.
        if (!string.IsNullOrEmpty(dev2))
        {
            dt.PutUtfString("dev", dev2);   //dev2id       当isvisitor你为真 这个字段必须有
        }
        dt.PutUtfString("mc", messageCode); //message code
        SaveLoginInfoToLocal();
        C2S_Send("regist", dt);
    }

    public static void C2S_CheckHasVisitor()
    {
        SFSObject dt = new SFSObject();
        dt.PutUtfString("dev", Z_Tools.getDeviceUniqueIdentifier());
        dt.PutUtfString("appid", APPID);
        C2S_Send("checkhasvisitor", dt);
    }

    /// <summary>
    /// Unlike registration, login always replaces loginInfo with a new instance and bypasses
    /// C2S_Send. It opens the waiting dialog itself and hands control to
    /// LoginZoneManager.loadLoginInfo with the "torbevanLogin" tag.
    /// </summary>
    public static void C2S_Login(string account, string password)
    {
        loginInfo = new Data_forAlsaVel();
        loginInfo.Account = account;
        loginInfo.Password = password;
        loginInfo.Appid = APPID;
        loginInfo.isVisitor = false;
        SaveLoginInfoToLocal();
        C_WaiteControl.ShowDialog();
        Debug.Log("=======load Login Info 4444444======");
        LoginZoneManager.getInstants().loadLoginInfo("torbevanLogin");
        Z_Tip_Manager.getInstants().StartTipLabel("正在请求登录");
    }

    /// <summary>
    /// Reads the reply's "method" string; any method not listed falls to default and is ignored.
    /// </summary>
    public static void S2C_Handle(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");
        switch (method)
        { 
            case "logintipinfo":        //登陆提示信息，				
				TipInfo(dt);
                break;
            case "registsuccess":                                       // 游客登陆
                Debug.Log("=======load Login Info 555555======");
                C_DengLuXiTongManager.getInstance().m_youkedengluingmanager.show(2);
                LoginZoneManager.getInstants().loadLoginInfo("torbevanHuidiao");
                break;
            case "hasvisitor":
                HasVisitor(dt);
                break;
            default:
                break;
        }
    }

    private static void HasVisitor(ISFSObject dt)
    {
        C_WaiteControl.HideDialog();
        bool has = dt.GetBool("has");
        //有原始账号
        if(onCallBackHasVisitor!=null)
        {
            onCallBackHasVisitor(has);
        }
    }

    /// <summary>
    /// An "error" code takes precedence over "msg2" and appends the UI text looked up under
    /// "alsavelcode_" plus the code, so error "3" appends the text for "alsavelcode_3". The waiting
    /// dialog is hidden unless the reply sends enabletouch as false, because a missing key counts
    /// as true.
    /// </summary>
    private static void TipInfo(ISFSObject dt)
    {
        string info = dt.GetUtfString("info");
        string errorCode = null;
        string msg2;
        if (dt.ContainsKey("error"))
        {
            errorCode = dt.GetUtfString("error");
            info += " " + Z_Tools.ui_chars_get("alsavelcode_" + errorCode);
        }
        else if (dt.ContainsKey("msg2"))
        {
            msg2 = dt.GetUtfString("msg2");
            info += "，" + msg2;
        }
        bool enableTouch = true;
        if (dt.ContainsKey("enabletouch"))
        {
            enableTouch = dt.GetBool("enabletouch");
        }
        if (enableTouch)
        {
            C_WaiteControl.HideDialog();
        }
        Z_Tip_Manager.getInstants().StartTipLabel(info);
    }

    /// <summary>
    /// Sending requires a connected smartFox; otherwise a network tip is shown, the dialog is not
    /// opened and nothing is sent. The method name is written into the caller's own object before
    /// sending.
    /// </summary>
    private static void C2S_Send(string methodname, SFSObject dt)
    {
        if (LoginZoneManager.getInstants() != null && LoginZoneManager.getInstants().smartFox != null && LoginZoneManager.getInstants().smartFox.IsConnected)
        {
            C_WaiteControl.ShowDialog();
            dt.PutUtfString("method", methodname);
            LoginZoneManager.getInstants().smartFox.Send(new ExtensionRequest("alsavel", dt));
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel("无法发送请求，请检查网络");
        }
    }

    /// <summary>
    /// registOrBinding is 1, so the following members are 2 through 5; C2S_GetVCode sends this
    /// integer as "type".
    /// </summary>
    public enum enum_vcodeType
    {
        registOrBinding = 1,
        resetPassword,
        changeBindingPhoneToOldPhone,
        changeBindingPhoneToNewPhone,
        none
    }

    #region post methods
    internal static void C2S_GetVCode(enum_vcodeType vcodeType, string phonenum, string yzphonenum = null)
    {
        SFSObject data = new SFSObject();
        data.PutUtfString("aid", APPID);
        data.PutInt("type", (int)vcodeType);
        data.PutUtfString("phone", phonenum);
        // "jid" is always included, as an empty string.
        data.PutUtfString("jid", string.Empty);
        if (!string.IsNullOrEmpty(yzphonenum))
        {
            data.PutUtfString("yzphone", yzphonenum);
        }
        C2S_Send("getvcode", data);
    }

    /// <summary>
    /// Does not update loginInfo, so SaveLoginInfoToLocal writes whatever loginInfo already holds,
    /// or nothing if it is null.
    /// </summary>
    internal static void C2S_ResetPassword(string yonghuming, string xinmima, string yanzhengma)
    {
        SFSObject data = new SFSObject();
        data.PutUtfString("aid", APPID);
        data.PutUtfString("acc", yonghuming);
        data.PutUtfString("npc", xinmima);
        data.PutUtfString("vc", yanzhengma);
    
        SaveLoginInfoToLocal();
        C2S_Send("restpassword", data);
    }
    #endregion

    /// <summary>
    /// Creates a fresh loginInfo carrying only the app id, the visitor flag and the device
    /// identifier. It deletes saved credentials, then hands control to LoginZoneManager with the
    /// "youkeDenglu" tag.
    /// </summary>
    internal static void C2S_LoginVisitor()
    {
        loginInfo = new Data_forAlsaVel();      
        loginInfo.Appid = APPID;
        loginInfo.isVisitor = true;
        loginInfo.dev2id = Z_Tools.getDeviceUniqueIdentifier();
        RemoveLocalSavedLoginInfo();
        Debug.Log("=======load Login Info 66666666======");
        LoginZoneManager.getInstants().loadLoginInfo("youkeDenglu");
    }

    /// <summary>
    /// Does nothing when loginInfo is null. Because the Password getter decrypts, the stored value
    /// is the plain password encrypted once by DesEncrypt.
    /// </summary>
    public static void SaveLoginInfoToLocal()
    {
        if (loginInfo != null)
        {
            PlayerPrefs.SetString(LOGIN_SAVE_KEY_ACCOUNT, loginInfo.Account);
            PlayerPrefs.SetString(LOGIN_SAVE_KEY_KEYWORD, Z_Tools.DesEncrypt(loginInfo.Password));
        }
    }
    /// <summary>
    /// Returns unchanged unless both keys exist. The stored password is decrypted here and then
    /// encrypted again by the Password setter.
    /// </summary>
    public static void GetLoginInfoFromLocal()
    {
        if (!HasSavedLoginInfo())
        {
            return;
        }
        if (loginInfo == null)
        {
            loginInfo = new Data_forAlsaVel();        
        }
        loginInfo.Account = PlayerPrefs.GetString(LOGIN_SAVE_KEY_ACCOUNT);
        loginInfo.Password = Z_Tools.DesDecrypt(PlayerPrefs.GetString(LOGIN_SAVE_KEY_KEYWORD));
    }
    public static bool HasSavedLoginInfo()
    {
        return PlayerPrefs.HasKey(LOGIN_SAVE_KEY_ACCOUNT) 
            && PlayerPrefs.HasKey(LOGIN_SAVE_KEY_KEYWORD);
    }

    public static void RemoveLocalSavedLoginInfo()
    {
        PlayerPrefs.DeleteKey(LOGIN_SAVE_KEY_ACCOUNT);
        PlayerPrefs.DeleteKey(LOGIN_SAVE_KEY_KEYWORD);
    }
}

/// <summary>
/// Account and Password keep DesEncrypt results in their backing fields and return DesDecrypt of
/// them on every read, so each get and set runs the cipher once.
/// </summary>
public class Data_forAlsaVel
{
    public bool isVisitor;

    private string account = string.Empty;
    private string password= string.Empty;
    public string Appid = string.Empty;
    public string dev2id = string.Empty;

    public string Password
    {
        get
        {
            return Z_Tools.DesDecrypt(password);
        }
        set
        {
            password = Z_Tools.DesEncrypt(value);
        }
    }

    public string Account
    {
        get
        {
            return Z_Tools.DesDecrypt(account);
        }
        set
        {
            account = Z_Tools.DesEncrypt(value);
        }
    }
}

/*
 * Tracks one pending Weibo request by name and, in WeiBoRequest, interprets the plain result
 * string reported for it. A logout success notifies C_ChangeTouXiang, and a users/show reply is
 * decoded from JSON and handed to NetworkManager. The player's own Weibo data is parsed lazily
 * from the stored profile string and cached in selfInfo.
 */
using UnityEngine;
using System.Collections;


public class WeiBoSDK : MonoBehaviour {
	public Hashtable selfInfo;
    public Hashtable weiboUserInfo;
    /// <summary>
    /// Each request method sets this name, and WeiBoRequest reads it and then clears it; a later
    /// request overwrites an earlier one that has no answer yet.
    /// </summary>
    public string weibo_current_request;
    string weibo_json;

    public void LoginIn() {
        weibo_current_request = "LoginIn";
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
        } 
        
    }

    public void LoginOut() {
        weibo_current_request = "LoginOut";
        
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
        } 
    }

    public void GetWeiBoInfo(string method){
        weibo_current_request = method;
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
        } 
    }

    public bool isWeiBoLoginIN() {
        return false;
    }
	// Use this for initialization
	void Start () {
        // Kept across scene loads, so results that arrive later still find this object.
        DontDestroyOnLoad(gameObject);
	}

    void OnDestroy()
    {

    }

    public void WeiBoRequest(string reslut)
    {
        if (weibo_current_request == null)
        {
            return;
        }
        // 1 login in
        // 2 login out
        // 3 user/show
        if (weibo_current_request.Equals("LoginOut"))
        {
            if (reslut.Equals("GetLoginOutSuccess"))
            {
                if (null != C_ChangeTouXiang.instance)
                {
                    C_ChangeTouXiang.instance.weiboLoginOutSuccess(true);
                }
            }
        }
        else if(weibo_current_request.Equals("LoginIn"))
        {
                if (reslut.Equals("GetLoginInSuccess"))
                {
                }
        }
        else if (weibo_current_request.Equals("users/show.json") && !reslut.Equals("failed"))
        {
            Hashtable table = MiniJSON.jsonDecode(reslut) as Hashtable;
            weiboUserInfo = table;
            string name = table["name"] as string;
            NetworkManager.getInstants().updataWeiBoInfo(weibo_current_request, table);

        }
        // Clearing the name means a repeated result for the same request is ignored.
        weibo_current_request = null;
    }

    public void refreashWeiboInfo()
    {
        if (selfInfo != null)
        {
            selfInfo.Clear();
            selfInfo = null;
        }
    }

    public string getPlayerWeiboInfo(string key)
    {
        if (selfInfo == null)
        {
            if (Z_Player_Manager.getInstants().getPlayeInfo().getWeibo().Length > 0)
            {
                // The first character of the stored string is dropped before decoding.
                string jsonstr = Z_Player_Manager.getInstants().getPlayeInfo().getWeibo().Substring(1);
                selfInfo = MiniJSON.jsonDecode(jsonstr) as Hashtable;

            }
            else
            {
                return null;
            }
        }

        // Decoding can fail and leave selfInfo null; a missing key or a non-string value also
        // returns null.
        if (selfInfo == null)
        {
            return null;
        }
        string temp_str = selfInfo[key] as string;
        return temp_str;
    }
  
}

/*
 * Drives one simulated client in a load test over the SmartFox connection held by sconnect.
 * setStart sends a login with a device ID; the login callback sets the login flag and starts UDP,
 * and the UDP callback sets the success flag in sconnect.connectState. OnExtensionResponse routes
 * server replies: a PlayerInfo reply, the command getUserInfo sends, is parsed into a player
 * manager kept in a static table and triggers joinMainCityRoom, whose reply bumps a static
 * counter. The static counters and table are shared by every instance, and the remaining methods
 * each build one extension request from their arguments.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Util;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Core;
using System;

public class Z_PressureNetWorkManager
{
    // 连接服务的实例
    public Z_PressureSConnectionGUI sconnect;
    // 逻辑
    public int InitOver;
    /// <summary>
    /// Only the value 1 turns on position sending in UpdateManager.
    /// </summary>
    public int state = 0;
    /// <summary>
    /// Seconds since the last position send, built up from Time.deltaTime.
    /// </summary>
    public float timepass = 0;
    /// <summary>
    /// First constructor argument of each NetworkTransform sent by UpdateManager; starts at 0.
    /// </summary>
    private int pos;
    public bool hasSend = true;
    /// <summary>发送间隔时间</summary>
    public float preSendTime = -1;
    public float sendTime = 0;
    public float maxTime = 1;

    public NetworkTransform preCurTransform = null;
    public NetworkTransform preDesTransform = null;
	public int sendNum;
    private string loginErrorMessage = string.Empty;
    public static int GoInto_num = 0;//压力测试 进入游戏（登陆成功）的计数器
    public static int GoIntoCity_num = 0;//压力测试 进入母城（拉取所有数据）的计数器

    /// <summary>
    /// Keyed by u_id; a later parse for the same u_id replaces the earlier entry.
    /// </summary>
    public static Hashtable All_PlayerManagers = new Hashtable();//压力测试 测试用Z_Player_Manager集合

    #region Login
    /// <summary>
    /// 登入服务器
    /// </summary>
    public void setStart(string mac_adress)
    {
        // Without a client instance nothing is sent and InitOver stays unchanged.
        if (sconnect.smartFox == null)
            return;

        this.loginInUser(mac_adress);
        
        // Set as soon as the login request is sent, not when the server accepts it.
        this.InitOver = 1;
    }
    public void loginInUser(string dev_id)
    {
        // Logs in with the device ID as user name, an empty password and the zone named in
        // Z_PressureMainGUI.
        LoginRequest request = new LoginRequest(dev_id, string.Empty, Z_PressureMainGUI.zoneName);
        sconnect.smartFox.Send(request);
    }
    #endregion

    #region OnLogin
    /// <summary>
    /// Called when LoginManager is ready to join the game
    /// </summary>
    public void OnLogin(BaseEvent evt)
    {
        // Bitwise OR adds the login flag (4) without clearing connection flags already set.
        sconnect.connectState |= Z_PressureSConnectionGUI.CONNECTSTATE_LOGININ;
        // UDP starts only after login succeeds; its result arrives in OnUdpInit.
        sconnect.smartFox.InitUDP(Z_PressureSConnectionGUI.serverName, Z_PressureSConnectionGUI.serverPort);
    }
    public void OnLoginError(BaseEvent evt)
    {
    }
    #endregion



    #region OnLogout
    /// <summary>
    /// Handle user logout events from SmartFoxServer
    /// </summary>
    /// <param name="evt"></param>
    public void OnLogout(BaseEvent evt)
    {
        // Clears every flag at once, success and failure included.
        sconnect.connectState = 0;
    }
    #endregion

    public void OnExtensionResponse(BaseEvent evt)
    {
        // Any extension reply resets this timer, whatever command it carries.
        TimeManager.InstanceForMainZone.lastResponesdTime = 0f;
        string cmd = (string)evt.Params["cmd"];
        // The cast assumes the params entry is an SFSObject; another type throws.
        ISFSObject dt = (SFSObject)evt.Params["params"];

        if (dt.ContainsKey("method"))
        {
            string method = dt.GetUtfString("method");
        }
        // At most one branch matches because the command names differ; getDBInfo replies are
        // handed whole to ServerSendList.
        if (cmd.Equals("getDBInfo"))
        {
            ServerSendList.getInstants().serverDidCallBack(evt);
        }



        else if (cmd.Equals("PlayerInfo"))
        {

            Z_Tools.DebugLogError("hhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhh_------serverDidCallBack cmd    " + cmd);

            // The u_id comes from the reply, so each simulated player is tracked under the
            // server's ID.
            string uid = dt.GetUtfString("u_id");
            PressureDebugGetPlayerManager(dt,uid);

            // Joins the main city with fixed level and district IDs right after parsing, so the
            // join waits on the PlayerInfo reply.
            joinMainCityRoom(uid, 1000101, 100101);
        }
        
        if (cmd.Equals("PlayerJoinCityInfoHandler"))
        {
            Z_Tools.DebugLogError("hhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhh_------serverDidCallBack cmd    " + cmd);

            // Counts city join replies for the test tally, repeats included.
            GoIntoCity_num++;

        }

    }

    /// <summary>
    /// 压力测松用的初始化玩家数据 1.2.0修改手机用的处理
    /// </summary>
    /// <param name="dt"></param>
    /// <param name="u_id"></param>
    /// <returns></returns>
    public static Z_Player_Manager PressureDebugGetPlayerManager(ISFSObject dt, string u_id)
    {
        // A fresh manager per call; Init runs before any section is parsed.
        Z_Player_Manager m_player = new Z_Player_Manager();
        m_player.setU_id(u_id);
        m_player.Init();

        //taskdata
        if (dt.ContainsKey("taskdata"))
        {
            // Each section is optional and parsed only when its key is present; every reader
            // starts at index 0 of its own array.
            ISFSArray sfsa_taskdata = dt.GetSFSArray("taskdata");
            m_player.getPlayer_QuestInfo().GetData(sfsa_taskdata, 0);
        }

        //Basicdata
        if (dt.ContainsKey("BasicData"))
        {
            ISFSArray sfsa_basic = dt.GetSFSArray("BasicData");
            m_player.getPlayeInfo().GetData(sfsa_basic, 0);
        }

        //Jingjiedata
        if (dt.ContainsKey("JingjieData"))
        {
            ISFSArray sfsa_jingjie = dt.GetSFSArray("JingjieData");
            m_player.getJingjieManager().GetData(sfsa_jingjie, 0);
        }

        //PackageData
        if (dt.ContainsKey("PackageData"))
        {
            ISFSArray sfsa_package = dt.GetSFSArray("PackageData");
            m_player.getPlayer_PackageInfo().GetData(sfsa_package, 0);
        }

        //itemData
        if (dt.ContainsKey("itemData"))
        {
            ISFSArray sfsa_package = dt.GetSFSArray("itemData");
            m_player.getPlayer_ItemInfo().GetData(sfsa_package, 0);
        }

        //pulseInfo
        if (dt.ContainsKey("pulseInfo"))
        {
            ISFSArray sfsa_pulseInfo = dt.GetSFSArray("pulseInfo");
            m_player.getGAcupointDynamicDataControl().getData(sfsa_pulseInfo, 0);
        }

        //LevelStateInfo
        if (dt.ContainsKey("LevelStateInfo"))
        {
            ISFSArray sfsa_LevelStateData = dt.GetSFSArray("LevelStateInfo");
            // This reader and the skill reader take SFSArray, so the arrays in the reply must be
            // that concrete type or the cast throws.
            m_player.getLevelStateData().GetData((SFSArray)sfsa_LevelStateData, 0);
        }

        //skillInfo
        if (dt.ContainsKey("skillInfo"))
        {
            ISFSArray sfsa = dt.GetSFSArray("skillInfo");
            m_player.getSkillManager().getData((SFSArray)sfsa, 0, m_player);
        }

        bool m_passOneDay = dt.GetBool("passOneDay");
        // Only a true value is copied to the shared PlayerDevID flag; false leaves an earlier true
        // in place.
        if (m_passOneDay)
        {
            PlayerDevID.getInstants().passOnDay = m_passOneDay;
        }

        ArrayList itemlist = m_player.getPlayer_ItemInfo().itemList;

        // Runs after itemData is loaded so equipment set-up sees the items; each element must be
        // an itemObject or the foreach cast throws, and only type 1 items get InitEquipInfo.
        foreach (itemObject item in itemlist)
        {
            if (item.type == 1)
            {
                item.InitEquipInfo();
            }
        }


        // Counted on every parse, repeat logins for the same u_id included.
        GoInto_num++;

        // Overwrites the stored manager for a known u_id instead of adding a duplicate key, which
        // Hashtable.Add would reject with an exception.
        if (All_PlayerManagers.ContainsKey(u_id))
        {
            All_PlayerManagers[u_id] = m_player;
        } else
        {
            All_PlayerManagers.Add(u_id, m_player);
        }

        return m_player;
    }

    public void OnUserLeaveRoom(BaseEvent evt)
    {

    }

    /// <summary>
    /// 创建房间失败时
    /// </summary>
    /// <param name="evt"></param>
    public void OnCreateRoomError(BaseEvent evt)
    {
        string error = (string)evt.Params["error"];
    }

    /// <summary>
    /// 进入房间
    /// </summary>
    /// <param name="evt"></param>
    public void OnUserEnterRoom(BaseEvent evt)
    {
        User user = (User)evt.Params["user"];
    }
    public void OnRoomAdded(BaseEvent evt)
    {
        Room room = (Room)evt.Params["room"];
    }
    /// <summary>
    /// 房间被删除
    /// </summary>
    /// <param name="evt"></param>
    public void OnRoomDeleted(BaseEvent evt)
    {
    }

    #region OnUdpInit
    /// <summary>
    /// Callback invoked after the UDP initialization request is completed
    /// </summary>
    public void OnUdpInit(BaseEvent evt)
    {
        // Check if there were UDP init errors
        if (evt.Params.Contains("success") && (bool)evt.Params["success"] == false)
            loginErrorMessage = (string)evt.Params["errorMessage"];

        else
        {
            // 标记成功
            sconnect.connectState |= Z_PressureSConnectionGUI.CONNECTSTATE_CONNECTSUCCESS;
        }
    }


    #endregion
    // Update compenent
    public void UpdateManager()
    {
        // Sends only while state is 1, once the accumulated time passes 1.5 seconds.
        if (state == 1)
        {
            if (timepass > 1.5f)
            {
                NetworkTransform tran = new NetworkTransform(pos, 0, 500, 0, 0, 0, 0);
                sendPlayerTransform(tran, tran);
                timepass = 0;
                // pos climbs by 10 per send until it passes 2000: from 0 it reaches 2010, drops to
                // 2000, climbs back to 2010, and keeps alternating between those two values.
                if (pos > 2000)
                    pos -= 10;
                else
                    pos += 10;
            }
            // Time is added after the check, so a send happens on the first frame after the total
            // exceeds 1.5 seconds.
            timepass += Time.deltaTime;

        }
    }




    /// <summary>
    /// Always sends the fixed method getEmployPlayerList with the given u_id to
    /// PlayerHireApcHandler; the other arguments are not put into the request.
    /// </summary>
    public void getEmployPlayerList(string uid, string method, int count = 0, ISFSArray sfsa = null, int buttonID = 0, int energy = 0, int lajiNum = 0)
    {
        ISFSObject sfso = new SFSObject();
        sfso.PutInt("sendMessageID", 0);
        sfso.PutUtfString("method", "getEmployPlayerList");
        sfso.PutUtfString("u_id", uid);
        sconnect.smartFox.Send(new ExtensionRequest("PlayerHireApcHandler", sfso));
    }



    /// <summary>
    /// 发送人物坐标
    /// </summary>
    /// <param name="transform"></param>
    public void sendPlayerTransform(NetworkTransform curTransform, NetworkTransform desTransform, int type = 0, int stickState = 0, bool isUpdate = false)
    {
        ISFSObject dt = new SFSObject();
        // The sender ID comes from sconnect, not from the arguments, and only curTransform is
        // serialized into the request.
        dt.PutUtfString("u_id", sconnect.u_id);
        dt.PutUtfString("method", "stick");
        dt.PutInt("stickState", stickState);//摇杆状态（用于标示是摇杆开始，还是摇杆移动，还是摇杆结束）
        SFSArray curT = new SFSArray();
        curTransform.toSFSArray(curT);
        dt.PutSFSArray("curTransform",curT);
        sconnect.smartFox.Send(new ExtensionRequest("TransformInfo", dt));
    }

    /// <summary>
    /// 用折扣券购买商品接口
    /// </summary>
    public void updataBuyDiscount(string pid, string method, int basicID, int item_id, int num)
    {
        // The method name is passed in, so the same payload serves any ShopEvent action that takes
        // basicID, itemid and num.
        Z_Tools.DebugLog("buy goods " + pid + " basicid:" + basicID);
        ISFSObject dt = new SFSObject();
        dt.PutInt("sendMessageID", 0);
        dt.PutUtfString("u_id", pid);
        dt.PutUtfString("method", method);
        dt.PutInt("basicID", basicID);
        dt.PutInt("itemid", item_id);
        dt.PutInt("num", num);
        sconnect.smartFox.Send(new ExtensionRequest("ShopEvent", dt));
    }

    //加入母城
    public void joinMainCityRoom(string u_id, int levelID, int districtID)
    {
        // 加入进入玩家信息
            Vector3 cur_pos = G_GameDataCentre.getPlayerPositionAtCity();
            // Start position and visible-player count come from shared game data and stored
            // preferences, not from the arguments.
            int showNum = G_PlayerPrefsHandler.getInstance().getShowPlayerCountForScreen();
            ISFSObject input2 = new SFSObject();
            input2.PutInt("sendMessageID", 0);
            input2.PutUtfString("u_id", u_id);
            input2.PutInt("levelID", levelID);
            input2.PutInt("districtID", districtID);
            input2.PutFloat("bornPositionX", cur_pos.x);
            input2.PutFloat("bornPositionY", cur_pos.y);
            input2.PutFloat("bornPositionZ", cur_pos.z);
            input2.PutInt("showNum", showNum);

            // Replies to this command are what OnExtensionResponse counts in GoIntoCity_num.
            sconnect.smartFox.Send(new ExtensionRequest("PlayerJoinCityInfoHandler", input2));
        

    }

    // 获得自己的信息
    public void getUserInfo(string u_id, string method, int sceneID)
    {
        ISFSObject dt = new SFSObject();
        dt.PutInt("sendMessageID", 0);
        dt.PutUtfString("u_id", u_id);
        dt.PutUtfString("method", method);
        // Device, channel and zone fields are sent empty, Key asks for getData.ALL, and the
        // PlayerInfo branch of OnExtensionResponse handles replies that carry that command name.
        dt.PutUtfString("devID", "");
        dt.PutUtfString("chanelID", "");
        dt.PutInt("devMod", 0);
        dt.PutUtfString("Key", "getData.ALL");
        dt.PutInt("SceneID", sceneID);//默认为母城，有地图的请求是随机不同的ID
        dt.PutUtfString("zoneId", "");//用于区分服务器，防止同一账号登录所有服务器
        sconnect.smartFox.Send(new Sfs2X.Requests.ExtensionRequest("PlayerInfo", dt));
    }


    //境界

    public void sendJingJieInfo(string uid, string method, int count = 0, ISFSArray sfsa = null, int buttonID = 0, int energy = 0, int lajiNum = 0)
    {
        ISFSObject dt = new SFSObject();
        dt.PutInt("sendMessageID", 0);
        dt.PutUtfString("method", method);
        dt.PutUtfString("Key", "playerJingJieInfo");
        dt.PutUtfString("u_id", uid);
        // Extra fields depend on method: count goes as randCount for innerButtonClick and
        // oneButtonGenerateJingYuan, buttonID for the two button actions, lajiNum as num or
        // lajiNum, and energy for freshJingJieEnergy; any other name sends only the common fields.
        switch (method)
        {
            case "innerButtonClick":
                dt.PutInt("randCount", count);
                break;

            case "outterButtonClick":
                dt.PutInt("buttonID", buttonID);
                break;

            case "composeJingYuan":
                dt.PutInt("buttonID", buttonID);
                dt.PutInt("num", lajiNum);
                break;

            case "lajiButtonClick":
                dt.PutInt("lajiNum", lajiNum);
                break;

            case "oneButtonGenerateJingYuan":
                dt.PutInt("randCount", count);
                break;

            case "oneButtonGetExp":

                break;
            case "freshJingJieEnergy":
                dt.PutInt("jingJieEnergy", energy);
                break;
            default:

                break;
        }
        sconnect.smartFox.Send(new ExtensionRequest("playerJingJieInfo", dt));
    }


//经脉
    public void sendPlayerPulseInfo(string uid, string method, int pulseID = 0, int chongXueRank = 0, string item_pid = "", int chongXueEnergy = 0)
    {
        ISFSObject dt = new SFSObject();
        dt.PutInt("sendMessageID", 0);
        dt.PutUtfString("method", method);
        dt.PutUtfString("Key", "playerPulseInfo");
        dt.PutUtfString("u_id", uid);
        // Only chongXue adds fields, the rank as curXueRank and the pulseID; useItem, freshEnergy
        // and any other method send just the common fields.
        switch (method)
        {
            case "chongXue":

                dt.PutInt("curXueRank", chongXueRank);
                dt.PutInt("pulseID", pulseID);

                break;

            case "useItem":
                break;

            case "freshEnergy":
                break;
        }
        sconnect.smartFox.Send(new ExtensionRequest("playerPulseInfo", dt));
    }


    /// <summary>
    /// 吞噬妖魂
    /// </summary>
    public void SwallSoulEaterinfo(string uid, string u_mainid, ISFSArray sfsa)
    {
        ISFSObject dt = new SFSObject();
        dt.PutInt("sendMessageID", 0);
        dt.PutUtfString("method", "SwallSoulEaterinfo");
        dt.PutUtfString("u_id", uid);
        dt.PutUtfString("u_mainid", u_mainid);
        // The caller's array goes in as soul_list exactly as given.
        dt.PutSFSArray("soul_list", sfsa);

        sconnect.smartFox.Send(new ExtensionRequest("SwallSoulEaterinfo", dt));
    }

    
}

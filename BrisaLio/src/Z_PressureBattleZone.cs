/*
 * Runs a batch of simulated SmartFox clients that put traffic on a battle-zone server. The static
 * StartConnect creates one instance per player ID in smartlist. Each instance then connects, logs
 * in and initialises UDP, and once state reaches BATTLE_ZONE_CONNECT_SERVER_OVER it streams a
 * synthetic position and a random state from FixedUpdate about every tenth of a second.
 * playersJoinBattle then asks the server to place the clients into rooms three at a time. Server
 * replies come through OnExtensionResponse, which picks a handler by command name; the handlers
 * advance state, spawn enemies, apply incidents and settle stages.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;

using UnityEngine;


// Import the SmartFoxClient API namespaces

using Sfs2X;

using Sfs2X.Core;
using Sfs2X.Logging;
using Sfs2X.Util;
using Sfs2X.Entities;

using Sfs2X.Entities.Data;

using Sfs2X.Requests;



/// <summary>
/// 将smartfox实例具象化。封装了，场景情况，网络线程管理者
/// </summary>
public class Z_PressureBattleZone 
{


    /// <summary>
    /// Connection and room-entry steps in the order they are reached; FixedUpdate sends traffic at
    /// any value from BATTLE_ZONE_CONNECT_SERVER_OVER upward, so steps 3 to 6 keep streaming too.
    /// </summary>
    public const int BATTLE_ZONE_START_CONNECT_SERVER = 1;
    public const int BATTLE_ZONE_CONNECT_SERVER_OVER = 2;
    public const int BATTLE_ZONE_START_JOIN_ROOM = 3;
    public const int BATTLE_ZONE_START_CRATEBTSCENE = 4;
    public const int BATTLE_ZONE_START_CRATEBTSCENEOVER =5;
    public const int BATTLE_ZONE_START_INITOVER = 6;
    /// <summary>
    /// Values for isServerMode; playerJoinRoom picks MaxUsers and UserCount from them, and
    /// HandlePlayerJoinRoomOK treats 1 and 3 as the modes that load a battle scene.
    /// </summary>
    public const int BATTLE_ZONE_TYPE_SINGLEPLAY = 0;
    public const int BATTLE_ZONE_TYPE_IN_MUTILY_BATTLE = 1;
    public const int BATTLE_ZONE_TYPE_IN_ONGUARD = 2;
    public const int BATTLE_ZONE_TYPE_IN_PKZONE = 3;

    //字段以及常量
    public SmartFox smartFox;
    /// <summary>
    /// Current step from the constants above; it is reset to 0 on logout or login error, which
    /// stops FixedUpdate from sending.
    /// </summary>
    public int state;
    /// <summary>
    /// Seconds accumulated since the last send in FixedUpdate.
    /// </summary>
    private float timePass =0;
    private bool udpOK = false;

    /// <summary>
    /// Direction of the synthetic sweep in SendPlayerTransform: 0 moves x up toward 1000, 1 moves
    /// it back toward 0.
    /// </summary>
    private int dir=0;

    private int roomSelection = -1;
    private string[] roomStrings;
    /// <summary>
    /// Overwritten by playerJoinBattle; playerJoinRoom takes its own roomName parameter and does
    /// not read this field.
    /// </summary>
    private String roomName = "ttt";


    private int disStrictID;
    private int levelID;
    private int difficult;
    /// <summary>
    /// Sent as subState by playerJoinRoom; nothing in this class assigns it, so it stays 0 unless
    /// set from outside.
    /// </summary>
    public int subState;
    public List<String> PlayerGetdropEquipList = new List<String>();



   public Room currentRoom;
    private TeamManager team = new TeamManager();

    private bool startLoadScene=false;
    /// <summary>
    /// Player ID used as the login name; the static StartConnect sets it before the instance
    /// connects.
    /// </summary>
    public String u_id = String.Empty;
    //--------------ctor-----------------
    public Z_PressureBattleZone()
    {




    }
    /// <summary>
    /// All simulated clients, shared by every instance and indexed in step with the pids arrays
    /// passed to StartConnect and playersJoinBattle.
    /// </summary>
    public static List<Z_PressureBattleZone> smartlist = new List<Z_PressureBattleZone>();
    /// <summary>
    /// Static, so one mode applies to every client in smartlist, and playerJoinRoom reads it for
    /// each request.
    /// </summary>
    public static int isServerMode = 0;//0:单机 1：网络联机 3：pk模式


    //---------------自定义函数----------
    public void FixedUpdate()
    {

        // The class is not a MonoBehaviour, so Unity never calls this; the owner must call it each
        // physics step, and the timing below relies on Time.deltaTime during those calls.
        if (smartFox != null)
        {
            //网络系统回调
            smartFox.ProcessEvents();

            // Checked again because ProcessEvents runs handlers such as OnConnection or
            // OnConnectionLost that can call dectorySmart and null the client.
            if (smartFox != null && state >= BATTLE_ZONE_CONNECT_SERVER_OVER)
            {
                timePass += Time.deltaTime;
                // Sends only once more than 0.1 s has built up, so each client emits roughly ten
                // transform and state pairs per second however often it is called.
                if (timePass > 0.1f)
                { 
                //发送坐标改变
				SendPlayerTransform();

				NetworkStateInfo info = new NetworkStateInfo();
                info.state = 0;
                // A fresh random key each time, so consecutive state messages differ.
                info.keyState = (int)Z_Tools.getRandomATOB(0, 10000);
				info.flag = 1;
				info.actionName = string.Empty;
                // Sent over the default TCP channel, unlike the UDP transform above.
                SendChangeState(info);


                    // Reset to zero rather than reduced by 0.1, so any time beyond 0.1 is dropped.
                    timePass = 0;
                
                }
                



            }



        }

    }


    public void SendChangeState(NetworkStateInfo info)
    {


        // Packs the state into an SFSArray under the key Data, the layout the playerSendState
        // command carries.
        ISFSObject dt = new SFSObject();
        SFSArray arr = new SFSArray();
        info.toSFSArray(arr);
        dt.PutSFSArray("Data", arr);

        smartFox.Send(new ExtensionRequest("playerSendState", dt,null));
    }





    //------------------------------------------网络函数---------
    /// <summary>
    /// 假如没有联网 直接开始联网 并且进入主城。
    /// </summary>
    public static void StartConnect(string[] pids,int count)
    {
        // Rebuilt on each call so list indexes line up with the new pids.
        smartlist.Clear();

        for (int i = 0; i < count; i++)
        {
            Z_PressureBattleZone smart = new Z_PressureBattleZone();
       
            smartlist.Add(smart);
            





        }

        // All instances are created first and connected in a second pass; pids must hold at least
        // count entries or the indexing throws.
        for(int i =0; i<smartlist.Count; i++)
        {

            Z_PressureBattleZone smart = smartlist[i];
            smart.u_id = pids[i];
            // Connecting is asynchronous; login follows in OnConnection once the server answers.
            smart.StartConnect();
			}

       

    }
    /// <summary>
    /// 自动尝试连接网络。
    /// </summary>
    public void StartConnect()
    {
        // Any previous client is torn down first so its listeners cannot fire into this instance
        // again.
        if (smartFox != null)
        {

            dectorySmart();
        }
        // The false argument turns off the client's debug output.
        smartFox = new SmartFox(false);
        // Listeners are attached before Connect so the CONNECTION event cannot be missed.
        SubscribeDelegates();

		Z_Tools.DebugLog ("serverName:" + Z_PressureSConnectionGUI.serverName);
		Z_Tools.DebugLog ("serverPort:" + Z_PressureSConnectionGUI.serverPort);


        smartFox.Connect(Z_PressureSConnectionGUI.serverName, Z_PressureSConnectionGUI.serverPort); 

    }
    /// <summary>
    /// 这个是本地多人的测试接口 因为目前还没有真正的联网系统 所以直接通过这个接口模拟网络
    /// 而当游戏里实例化这个角色的时候他们就会自动的连接 所以应该要做好让他们连接的方法	
    /// </summary>
    /// <param name="pids">每个连接的玩家ID</param>
    public static void playersJoinBattle(string[] pids)
    {
        // Switches every client to multi-battle mode, which makes playerJoinRoom ask for four-slot
        // rooms.
        isServerMode = 1;

        for (int i = 0; i < smartlist.Count; i++)
        {
            Z_PressureBattleZone battle = smartlist[i];
            // Integer division groups clients in threes under a room name taken from the first of
            // each three: with pids a,b,c,d,e,f, clients 0 to 2 ask for room pida and clients 3 to
            // 5 for room pidd. Each client must already be connected, since playerJoinRoom sends
            // at once.
            battle.playerJoinRoom("pid" + pids[i / 3], 2011101, 211101, pids[i], 3); 
        }
    }
    public void OnConnection(BaseEvent evt)
    {
        // On failure the client is simply torn down and state keeps its last value.
        bool success = (bool)evt.Params["success"];
        String error = (String)evt.Params["errorMessage"];


        if (success)
        {

            // Logs in with the player ID this instance was given; the LOGIN event then leads to
            // OnLogin.
            loginInUser(u_id);

        }
        else
        {

            dectorySmart();
        }


    }


    void OnConnectionLost(BaseEvent evt)
    {
        // Tears the client down first, then frees the cursor.
        dectorySmart();
        Screen.lockCursor = false;
        Screen.showCursor = true;

    }
    public void OnLogout(BaseEvent evt)
    {
        // Back to 0 stops FixedUpdate traffic until a later UDP init succeeds.
        state = 0;
    
    }

    private void JoinRoom()
    {



    }

    /// <summary>
    /// Every client logs in with the same fixed password and the zone named by
    /// Z_PressureMainGUI.zoneName; only the user name differs.
    /// </summary>
    public void loginInUser(string dev_id)
    {
      

		// Send login request 
		smartFox.Send(new LoginRequest(dev_id, "123",Z_PressureMainGUI.zoneName));
      

    }



    /// <summary>
    /// Can be called repeatedly: after the first call smartFox is null and the body is skipped.
    /// </summary>
    public void dectorySmart()
    {
        if (smartFox != null)
        {
            // Listeners are removed first so the disconnect below cannot dispatch CONNECTION_LOST
            // back into OnConnectionLost, which would re-enter this method.
            smartFox.RemoveAllEventListeners();
            smartFox.Disconnect();
            // If the socket is still joining, connecting or connected after Disconnect,
            // KillConnection forces it closed.
            if (smartFox.IsJoining || smartFox.IsConnecting || smartFox.IsConnected)
            {
                smartFox.KillConnection();
            }


            // Null makes FixedUpdate and the other guarded paths skip this client.
            smartFox = null;


        }
    }

    void OnApplicationQuit()
    {

        dectorySmart();

    }


    public void OnDebugMessage(BaseEvent evt)
    {

      

    }

    /// <summary>
    /// Wires the callbacks that carry a client from connect through login to UDP init, plus the
    /// single extension-response dispatcher.
    /// </summary>
    private void SubscribeDelegates()
    {


        // Add SFS event listeners

        smartFox.AddEventListener(SFSEvent.CONNECTION, OnConnection);
  

        smartFox.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);

        smartFox.AddEventListener(SFSEvent.LOGIN, OnLogin);
        smartFox.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
        smartFox.AddEventListener(SFSEvent.LOGOUT, OnLogout);



        smartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);


        // UDP_INIT ends the handshake; its success is what starts FixedUpdate traffic.
        smartFox.AddEventListener(SFSEvent.UDP_INIT, OnUdpInit);

    }
    public void OnRoomAdded(BaseEvent evt)
    {
        Room room=(Room)evt.Params["room"];
       
         currentRoom=room;
          



    }

    public void OnRoomDeleted(BaseEvent evt)
    {



    }


    public void OnUserLeaveRoom(BaseEvent evt)
    {

       User exitUser=(User)evt.Params["user"];
       Room gameRoom=(Room)evt.Params["room"];

      

    
    }
    
    public void OnUdpInit(BaseEvent evt)
    {
        // Counts as failure only when the event says success is false; a missing success key is
        // treated as success.
        if (evt.Params.Contains("success") && !(bool)evt.Params["success"])
        {

            String error = (String)evt.Params["errorMessage"];



        }
        else
        {

            udpOK = true;



            // From here FixedUpdate starts sending, which needs UDP because SendPlayerTransform
            // uses the UDP channel.
            state = BATTLE_ZONE_CONNECT_SERVER_OVER;

            // One static TimeManager shared by all clients; each successful UDP init replaces it,
            // and the time command later synchronizes it.
            TimeManager.battleZoneInstance = new TimeManager();
            TimeManager.battleZoneInstance.period = 2.0f;
       
          
        

          

        }

      
           
        

    }
    public void OnLogin(BaseEvent evt)
    {
		// UDP is opened only after login, against the same host and port as the TCP connection.
		smartFox.InitUDP(Z_PressureSConnectionGUI.serverName, Z_PressureSConnectionGUI.serverPort);
        
    }

    public void OnLoginError(BaseEvent evt)
    {


        // The client stays connected, but state 0 keeps it silent.
        state = 0;

    }

    public void OnRoomJoin(BaseEvent evt)
    {

       
   
    
    
    
    }

    public void OnCreateRoomError(BaseEvent evt)
    {

        String error = (String)evt.Params["error"];
    
         // Disconnects on room-creation failure; state keeps its last value.
         dectorySmart();
    
    }

    public void OnUserEnterRoom(BaseEvent evt)
    {

        

        User enterUser = (User)evt.Params["user"];
        Room gameRoom = (Room)evt.Params["room"];
         // Whichever user entered, the room from the event replaces currentRoom.
         currentRoom = (Room)evt.Params["room"];


    
    }




    public void onRoomVariableUpdata(BaseEvent evt)
    {


    }


    public void SendPlayerTransform()
    {
        // Sweeps x between 0 and 1000 at 500 units per second of this call's deltaTime, with z
        // fixed at 500. Only this call's deltaTime counts, not the 0.1 s since the last send: with
        // a 0.02 s step each send moves x by 10.
        lastState.position.z = 500f;
        if (dir == 0)
        {
            // The bound is checked before moving, so x can pass 1000 by one step (995 + 10 = 1005)
            // before dir flips on the next call; the turn at 0 can likewise dip below zero.
            if (lastState.position.x < 1000f)
            {
                lastState.position.x += 500f * Time.deltaTime;
            }
            else
            {
                // The call that flips dir does not move, so it resends the same position.
                dir = 1;
            }
        }
        else if (lastState.position.x > 0f)
        {
            lastState.position.x -= 500f * Time.deltaTime;
        }
        else
        {
            dir = 0;
        }
        ISFSObject dt = new SFSObject();
        SFSArray arr = new SFSArray();
        lastState.toSFSArray(arr);
        dt.PutSFSArray("Data",arr);
        // The fourth argument true sends this request over UDP.
        smartFox.Send(new ExtensionRequest("playerSendTransform", dt,null,true));
    }
    /// <summary>
    /// Kept across calls so each send continues the sweep from the last position.
    /// </summary>
    private NetworkTransform lastState = new NetworkTransform();
    public void playerJoinBattle(int iserverMode1,int levelID1, int disStrictID1, string roomname1, int difficult1,int subState1=0)
    {
        // Does nothing when already connected; otherwise it only records the battle settings and
        // sets the state, without connecting.
        if (smartFox != null && smartFox.IsConnected)
        {

            return;
        }

        // Leaves the main-city room before the battle settings are recorded.
        NetworkManager.getInstants().leaveMainCityRoom(G_GameDataCentre.currentLevelID, true, false);

        state = BATTLE_ZONE_START_CONNECT_SERVER;

        

        levelID = levelID1;
        disStrictID = disStrictID1;
        difficult = difficult1;

        isServerMode = iserverMode1;

        if (isServerMode == 0)
        {

            // Single play uses the player's own u_id as the room name, so each player gets a room
            // of their own.
            roomName = "" + Z_Player_Manager.getInstants().getU_id();

        }
        else
        {

            roomName = roomname1;
        }



    }
    /// <summary>
    /// The roomName, levelID and u_id parameters hide the fields of the same name, so the request
    /// uses the arguments, not the stored battle settings.
    /// </summary>
    public void playerJoinRoom(string roomName, int levelID, int districtID, string u_id, int userCount)
    {
        SFSObject data_od=new SFSObject();

        data_od.PutUtfString("u_id", u_id);
        // Room capacity by mode: multi-battle asks for 4 slots with the caller's userCount, PK for
        // 2 of 2, anything else 1 of 1. From playersJoinBattle this gives MaxUsers 4 with
        // UserCount 3.
        if (isServerMode == BATTLE_ZONE_TYPE_IN_MUTILY_BATTLE)
        {
            data_od.PutInt("MaxUsers", 4);
            data_od.PutInt("UserCount", userCount);
        }
        else if (isServerMode == BATTLE_ZONE_TYPE_IN_PKZONE)
        {
            data_od.PutInt("MaxUsers", 2);
            data_od.PutInt("UserCount", 2);
        }
        else
        {
            data_od.PutInt("MaxUsers", 1);
            data_od.PutInt("UserCount", 1);
        }
		data_od.PutUtfString("roomName", roomName);
        data_od.PutInt("levelID", levelID);
        data_od.PutInt("districtID", districtID);
        // difficult and isServerMode are sent as 1 whatever the stored values are.
        data_od.PutInt("difficult", 1);
        data_od.PutInt("isServerMode", 1);

		data_od.PutInt("subState", subState);

		data_od.PutUtfString("areanName", string.Empty);


	
		smartFox.Send(new ExtensionRequest("OnUserJoinRoom", data_od));

        // Still at or above BATTLE_ZONE_CONNECT_SERVER_OVER, so streaming continues while the join
        // is pending.
        state = BATTLE_ZONE_START_JOIN_ROOM;
    }



    /// <summary>
    /// 需要将怪杀死的信息以及捡起怪物的信息传到服务器的方法
    /// </summary>
    public void ItemDropMessage(string method, string u_id, string basicID,string p_id)
    {
        SFSObject _sf = new SFSObject();

        // The two methods use different keys: killmonster sends basicID and pID, while pickItem
        // sends the same arguments as enemyPID and itemPid. Any other method sends an empty
        // object.
        if (method.Equals("killmonster"))
        {
            _sf.PutUtfString("u_id", u_id);
            _sf.PutUtfString("basicID", basicID);  //传递信息到服务器端必定是已经死了的怪
            _sf.PutUtfString("method", method);
            _sf.PutUtfString("pID", p_id);

        }
        else if (method.Equals("pickItem"))
        {
            _sf.PutUtfString("u_id", u_id);
            _sf.PutUtfString("enemyPID", basicID); 
            _sf.PutUtfString("method", method);
            _sf.PutUtfString("itemPid", p_id);
        }

        smartFox.Send(new ExtensionRequest("enemyDropItemHandler", _sf));

    }

    public void OnExtensionResponse(BaseEvent evt)
    {

        // Any extension response counts as a sign of life and resets the idle timer of the
        // main-zone TimeManager, not the battle-zone one.
        TimeManager.InstanceForMainZone.lastResponesdTime = 0;

        string cmd = (string)evt.Params["cmd"];
        ISFSObject outdata = (SFSObject)evt.Params["params"];

        // Commands are matched as exact strings; an unknown command is ignored.
        if (cmd == "OnUserJoinRoom")
        {

            HandlePlayerJoinRoomOK(outdata);

        }

        else if (cmd == "removeTeamPlayer")
        {
            handleRemoveTeamPlayer(outdata);

        }
        else if (cmd == "playerSendTransform")
        {

            handleRecivedSendControl(outdata,false);
            return;
        }

		else if (cmd == "playerSendnotransform")
		{
			
			return;
		}

		else if (cmd == "playerSendState")
		{


			handleRecivedSendState(outdata);
		}



        else if (cmd == "sendEnemyTransform")
        {

            HandleSendEnemyInfoToPlayer(outdata);
            return;
        }

        else if (cmd == "sendCreateEnemyInfoToPlayer")
        {
            HandleSendCreateEnemyInfoToPlayer(outdata);
            return;
        }


        else if (cmd == "sendCreateEnemyByIncident")
        {

            HandleSendCreateEnemyByIncident(outdata);
            return;
        }
        else if (cmd == "sendIncidentChange")
        {

            HandleSendIncidentChange(outdata);
            return;
        }
        else if (cmd == "sendEnemyBehavior")//返回怪物行为以及怪物行为ID的号
        {
            handleRecivedEnemyBehavior(outdata);
        }


        else if (cmd == "sendEnemyTarget")//返回怪物目标
        {
            handleRecivedEnemyTarget(outdata);

        }


        else if (cmd == "enemyDropItemHandler")//返回怪物掉落物品信息  
        {
            handleItemDrp(outdata);

        }


        else if (cmd == "StageInfoHandler")
        {
            handleStageInfo(outdata);

        }
        else if (cmd == "sendStageInfo")
        {
            handleSendStageInfo(outdata);

        }
        else if (cmd == "leaveBattle")
        {


        }
        else if (cmd == "PlayerLevelState")
        {
            Z_Player_Manager.getInstants().getLevelStateData().ReceiveCallBack(outdata);
        }

        else if (cmd == "userInfoSendHandler")
        {

            ServerSendList.getInstants().handleTeamUserInfoRecive(outdata);

        }

        else if (cmd == "playerPkMode")
        {
            handlePlayerPkMode(outdata);
        }
        else if (cmd == "playerUseBattleItem")
        {
            ServerSendList.getInstants().HandleUseBattleItemInfo(outdata);
        }
        else if (cmd == "ShopEvent")
        {
            ServerSendList.getInstants().HandleShopEvent(outdata);
        }
        else if (cmd == "playerUseItem")
        {
            ServerSendList.getInstants().HandleUseItemInfo(outdata);
        }
        else if (cmd == "time")
        {

            // t is the server time as a long; it feeds battleZoneInstance, which exists only after
            // OnUdpInit has run.
            long serverTime = outdata.GetLong("t");

            TimeManager.battleZoneInstance.Synchronize(serverTime);

        }
		else if (cmd == "missHitCoillderTransform")
		{
			handlemissCoillderTransform(outdata);
		}
   



    }



    public void HandlePlayerJoinRoomOK(ISFSObject dt)
    {



     

        // The key is spelled reslut in the payload; 1 means the join worked, and any other value
        // leaves state unchanged here.
        int result = dt.GetInt("reslut");
        if (result == 1)
        {
            int levelID = dt.GetInt("levelID");
            int districtID = dt.GetInt("districtID");
            int enterPortalID = 0;
            // Modes 1 and 3 mark a scene load; other modes go straight to init-over.
            if ((isServerMode == 1)||(isServerMode == 3))
            {

                startLoadScene = true;

                state = BATTLE_ZONE_START_CRATEBTSCENE;
            }
            else
            {
                state = BATTLE_ZONE_START_INITOVER;
            }
        }
        else
        {
            
        
        
        
        }

       
        string u_id = dt.GetUtfString("u_id");
        // This runs whatever the result was, and it sets state to
        // BATTLE_ZONE_START_CRATEBTSCENEOVER, so the state chosen above lasts only until this
        // call.
        sceneChangedOver(u_id);


    }
   
    public void sceneChangedOver(string u_id)
    {
        SFSObject dt = new SFSObject();
        dt.PutUtfString("u_id", u_id);
        dt.PutUtfString("method", "changeSceneOver");


        // Reports changeSceneOver through BattleZoneUserInit, the same command that
        // getEnemyCreateInfo and EnemyCreateOver use with other method values.
        smartFox.Send(new ExtensionRequest("BattleZoneUserInit", dt));
        startLoadScene = false;
        state = BATTLE_ZONE_START_CRATEBTSCENEOVER;


    }

    /// <summary>
    /// 这个函数用来向服务器发送消息 消息内容 【1】敌人创建
    /// </summary>

    public void getEnemyCreateInfo(string u_id )
    {


        SFSObject dt = new SFSObject();

        dt.PutUtfString("u_id", u_id);
        dt.PutUtfString("method", "createEnemy");

        smartFox.Send(new ExtensionRequest("BattleZoneUserInit", dt));
    
    
    }



    public void HandleSendToSelfOther(ISFSObject dt)
    {
        

    }




    public void handleRecivedSendControl(ISFSObject dt,bool notrans)
    {


    }





    public void handleRecivedSendState(ISFSObject dt)
    {

    }

    public void handleRecivedEnemyBehavior(ISFSObject dt)
    {
        
        // Acts only after EnemyCreateOver has set init-over, so behaviour that arrives earlier is
        // dropped.
        if (state == BATTLE_ZONE_START_INITOVER)
        {




            string name = dt.GetUtfString("amin");


            ISFSArray dataArray = dt.GetSFSArray("Data");

            // Data is positional: 0 enemy PID, 1 behaviour PID, 2 sync key, 3 a flag, then x, y, z
            // as ints only when the flag is true. Example: [e1, b7, 42, true, 10, 0, 5] gives
            // wantedPos (10, 0, 5); with false the array ends at index 3 and wantedPos stays zero.
            int field = 0;

            string PID = dataArray.GetUtfString(field++);//第0个是敌人PID
            string BehaviorPID = dataArray.GetUtfString(field++);//第1个是敌人BahaviorPID
            int KEY = dataArray.GetInt(field++);//第2个是同步KEY
            float speed = 0.0F;
            float animationSpeed = 0.0F;

            bool ishasPos = dataArray.GetBool(field++);

            Vector3 wantedPos = Vector3.zero;

            if (ishasPos == true)
            {
                wantedPos.x = dataArray.GetInt(field++);
                wantedPos.y = dataArray.GetInt(field++);
                wantedPos.z = dataArray.GetInt(field++);


            }



          
                Z_Collider_Manager manager = G_GameDataCentre.getEnemyByPID(PID);
				if (null != manager) {
					Z_Enemy_MonoManager test_collider = (Z_Enemy_MonoManager)manager.obj;
					UnityEngine.Debug.LogError("怪物在主机上面执行的话，我可能得还原现在");
				}





        
        }

        
    }

    /// <summary>
    /// 这个函数将会处理：怪物目标PlayerID通讯传送过来的
    /// </summary>
    /// <param name="dt"></param>
    /// 
    public void handleRecivedEnemyTarget(ISFSObject dt)
    {
        string EnemyPID = dt.GetUtfString("EnemyPid");
        string TargetPID = dt.GetUtfString("TargetPid");

        Z_Collider_Manager collider = G_GameDataCentre.getActorByPID(EnemyPID);

		// The null and type checks guard the cast below, so actors with that PID that are not
		// enemies are ignored.
		if (null != collider && collider.obj != null && collider.obj_type == Z_Collider_Manager.Collider_Obj_Type.Collider_Obj_Type_Enemy)
		{
			Z_Enemy_MonoManager enemyMonoManager=(Z_Enemy_MonoManager)collider.obj;
			UnityEngine.Debug.LogError("怪物在主机上面执行的话，我可能得还原现在");
		}


    }

    /// <summary>
    /// 这个函数用来处理：物品信息掉落消息。
    /// </summary>
    /// <param name="dt"></param>
    public void handleItemDrp(ISFSObject dt)
    {


    }

   
    public void handleRemoveTeamPlayer(ISFSObject dt)
    {

        int user_id = dt.GetInt("userID");
 

    }




    public void HandleSendCreateEnemyInfoToPlayer(ISFSObject dt)
    {

        ISFSArray dataArray = dt.GetSFSArray("Data");

        // false marks these as the initial enemies; incident-spawned ones pass true.
        G_FightManager.getInstance().createEnemyInfo(dataArray,false);

        // Creation is acknowledged right after the local spawn, and that sets init-over, which
        // opens enemy behaviour handling.
        EnemyCreateOver();

       
    }

    public void HandleSendCreateEnemyByIncident(ISFSObject dt)
    { 
    
        ISFSArray dataArray = dt.GetSFSArray("Data");
        G_FightManager.getInstance().createEnemyInfo(dataArray,true);
    
    
    }

    public void EnemyCreateOver()
    {
        SFSObject dt = new SFSObject();
      
        dt.PutUtfString("method", "createEnemyFinish");


        smartFox.Send(new ExtensionRequest("BattleZoneUserInit", dt));

        state = BATTLE_ZONE_START_INITOVER;

    }
    public void HandleSendIncidentChange(ISFSObject dt)
    {
        ISFSArray dataArray = dt.GetSFSArray("Data");


        // Data layout: 0 create flag, 1 incident ID, 2 a value passed on as field. True routes to
        // reciveEventByServer and false to changeStateByServer; for example [false, 12, 3] changes
        // incident 12 with 3.
        bool isCreate = dataArray.GetBool(0);

        int incidentID = dataArray.GetInt(1);

        int field = dataArray.GetInt(2);

        if (isCreate)
        {

            T_IncidentManager.getInstance().reciveEventByServer(incidentID, field);

        }
        else
        {
            T_IncidentManager.getInstance().changeStateByServer(incidentID, field);

        }
        
    
    }

    public void HandleSendEnemyInfoToPlayer(ISFSObject dt)
    {

        ISFSArray dataArray = dt.GetSFSArray("Data");

    }

    /// <summary>
    /// 为了过关机制改变当传来【FinishStage】时查询和储存过关信息
    /// </summary>
    /// <param name="dt"></param>
    public void handleStageInfo(ISFSObject dt)
    {
        // The method string picks one of three stage events; any other value is ignored.
        string method = dt.GetUtfString ("method");//返回过关方式确认
		if (method.Equals ("singerPlayerEnterWayPoint")) {
			int level=dt.GetInt ("level");
			int districID=dt.GetInt ("districID");
			int difficult=dt.GetInt ("difficult");
			// The power cost here uses the difficulty sent by the server, whereas enterWayPint
			// below uses the locally stored currentDifficulty.
			C_Level_Status cls = C_Level_Status_Control.getInstance().getLevelStatusForID(level, difficult);
			int lewFatigueExpend = cls.getExpendPower();

			Z_Player_Manager.getInstants().getPlayeInfo().addPower(-lewFatigueExpend);
		} else if ( method.Equals ("enterWayPint") ) {

			int levelID = dt.GetInt("levelID");
			int districtID=dt.GetInt("districtID");
			int enterPortalID=dt.GetInt("enterPortalID");
			// Marks a scene load before changeScene starts it.
			startLoadScene = true;
			
			state = BATTLE_ZONE_START_CRATEBTSCENE;
			
			C_Level_Status cls = C_Level_Status_Control.getInstance().getLevelStatusForID(levelID, G_GameDataCentre.currentDifficulty);
			int lewFatigueExpend = cls.getExpendPower();
			
			Z_Player_Manager.getInstants().getPlayeInfo().addPower(-lewFatigueExpend);
			
			G_SceneManager.changeScene(levelID, districtID, enterPortalID);
			// Team chat is told about the waypoint only when a current team exists.
			if (ChatManager.getInstance().m_teamCurrent != null)
			{
				ChatManager.getInstance().enterWayPoint();
			}

		} else if (method.Equals ("FinishStage")) {

			ISFSArray settleData=dt.GetSFSArray("settleData");
			// levelState is optional; level unlock data is updated only when it is present.
			if(dt.ContainsKey("levelState"))
			{
				ISFSArray array=dt.GetSFSArray("levelState");
				Z_Player_Manager.getInstants().getLevelStateData().updateLevelOpenInfo(array);
			} 
			G_SettleAccountsInfoControl.getInstance().createSettleAccountsInfo().init(settleData,0);
			
			G_SettleAccountsInfo ssa = G_SettleAccountsInfoControl.getInstance().getSettleAccountsInfo();
			// Level and exp are captured before AddExp and AddActorGold, so the settlement records
			// the values from before this award.
			ssa.setqianlv(Z_Player_Manager.getInstants().getPlayeInfo().getActorlv());
			ssa.setexp(Z_Player_Manager.getInstants().getPlayeInfo().getActorexp());

			Z_Player_Manager.getInstants().getPlayeInfo().AddExp(ssa.getTotalExpAward());
			Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(ssa.getTotalGoldAward());
			G_LevelManager.instance.acceptSettleAccountsInfo(true);
		}

	}

    public void handleSendStageInfo(ISFSObject dt)
    { 
        string method = dt.GetUtfString("method");//返回过关方式确认
		if ( method.Equals ("FinishInfo") ) {

			int uiID=dt.GetInt("uiID");
			float timeDur=dt.GetFloat("timeDur");
			G_LevelManager.instance.openUI(uiID,timeDur,false);
		}
		else if( method.Equals ("WayPoint") )
		{

			int pointID=dt.GetInt ("pointID");
			bool visable=dt.GetBool("visable");
			G_LevelManager.instance.changePortalState(pointID,visable);
		}
		else if( method.Equals ("userLeftBattle") )
		{
			string u_id = dt.GetUtfString("u_id");
            string joinU_id = dt.GetUtfString("joinU_id");
            if (G_LevelLoadingManager.isExist())
            {
                // u_id takes priority and is reported as true; joinU_id is used, reported as
                // false, only when u_id is empty; with both empty nothing happens. The message is
                // ignored when no loading manager exists.
                if (string.IsNullOrEmpty(u_id))
                {
                    if (string.IsNullOrEmpty(joinU_id))
                    {

                    }
                    else
                    {
                        G_LevelLoadingManager.getInstance().acceptPlayerLeftBattle(false, joinU_id);
                    }
                }
                else
                {
                    G_LevelLoadingManager.getInstance().acceptPlayerLeftBattle(true, u_id);
                }
            }
        }
    }

    public void handlePlayerPkMode(ISFSObject dt)
    {

    
    }

	public void handlemissCoillderTransform(ISFSObject dt)
	{
		int user_id=dt.GetInt("userID");
		
		int currentX=dt.GetInt("currentX");
		int currentY=dt.GetInt("currentY");
		int currentZ=dt.GetInt("currentZ");

		
		long playerStatu=dt.GetLong("playerStatus");
		
		string errorType=dt.GetUtfString("errorType");


		int player_State=dt.GetInt("player_State");

		int player_flag = dt.GetInt("player_flag");

		Vector3 playerCollider=new Vector3(currentX,currentY,currentZ);

        
	}




 

    

}

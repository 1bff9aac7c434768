/*
 * Runs the client side of team, chat, arena and PvP messaging over one SmartFox connection. start
 * connects, OnConnect logs in with u_id, and FixedUpdate must then be called repeatedly so that
 * ProcessEvents hands queued server events to the registered listeners. Every outgoing request is
 * an ExtensionRequest named "ClientChatRequest" whose "RequestType" key picks the server action.
 * Every incoming extension response goes through onExtensionResponse, which matches the "cmd"
 * string and calls a handler. The handlers update the shared teamList, m_teamCurrent and m_pkZone,
 * then raise static flags on panel manager classes for the UI to pick up. dectorySmart tears the
 * connection down, after which every send method fails until start runs again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Sfs2X;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using Sfs2X.Core;

public class Z_PressureChatManager
{
    public static List<Z_PressureChatManager> chatlist = new List<Z_PressureChatManager>();
    /// <summary>
    /// Created by start and set to null by dectorySmart. Every send method dereferences it without
    /// a check, so sends are only valid between a start and the next teardown.
    /// </summary>
    public SmartFox m_sfManager;
    /// <summary>
    /// The team the local player belongs to; null means no team, which is what isInTeam reports.
    /// bulidTeam fills it before the server confirms. It is cleared on createFailed, on the
    /// player's own leave, on being kicked, or when the last member leaves.
    /// </summary>
    public Team m_teamCurrent;
    /// <summary>
    /// PK room built from TeamData when an accepted pvp reply arrives. leftBattle clears it, and
    /// the loading-progress and user-left handlers act on it only while it is non-null.
    /// </summary>
    public Team m_pkZone;

    /// <summary>
    /// Sent as the login user name and stamped on most requests. Handlers compare incoming uids
    /// against it to recognise the local player, so it must be set before start is called.
    /// </summary>
    public string u_id = string.Empty;
    /// <summary>
    /// Rebuilt wholesale by every listUpdate push. Team creation, an invite-driven creation and a
    /// received invite also append to it, and the leave handlers remove a team from it once that
    /// team is empty.
    /// </summary>
    private List<Team> teamList = new List<Team>();
    /// <summary>
    /// Seconds gathered since the last periodic world send. It only grows while startSend is true
    /// and returns to zero only when a send happens.
    /// </summary>
    private float timepass;
    /// <summary>
    /// Holds the caller's list by reference rather than a copy, so later changes the caller makes
    /// to that list appear in the next periodic send.
    /// </summary>
    private List<string> WorldMsgList1 = new List<string>();
    private bool startSend;
    /// <summary>
    /// Opponent uid from the most recent PvP tip. The three PVP_Request callbacks read it when the
    /// player answers a dialog.
    /// </summary>
    private string opponentID = string.Empty;

    public bool isInTeam()
    {
        if (m_teamCurrent == null)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public List<Team> getTeamList()
    {
        return teamList;
    }

    /// <summary>
    /// Linear search with a case-sensitive string.Equals, so the first team whose m_strTeamName
    /// matches exactly wins. Returns null when nothing matches, including when the list is empty.
    /// </summary>
    public Team getTeamByName(string teamName)
    {
        foreach (Team team in teamList)
        {
            if (team.m_strTeamName.Equals(teamName))
            {
                return team;
            }
        }
        return null;
    }

    /// <summary>
    /// Each call builds a fresh SmartFox client and registers only the connection, connection-lost,
    /// login and extension-response listeners. The connect outcome arrives later through OnConnect,
    /// not as a result of this method.
    /// </summary>
    public void start()
    {
        m_sfManager = new SmartFox(false);

        m_sfManager.AddEventListener(SFSEvent.CONNECTION, OnConnect);
        m_sfManager.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
        m_sfManager.AddEventListener(SFSEvent.LOGIN, OnLogin);
        m_sfManager.AddEventListener(SFSEvent.EXTENSION_RESPONSE, onExtensionResponse);
        Z_Tools.DebugLog("serverName:" + Z_PressureSConnectionGUI.serverName);
        Z_Tools.DebugLog("serverPort:" + Z_PressureSConnectionGUI.serverPort);
        // Host and port come from static fields on Z_PressureSConnectionGUI, so those must hold
        // valid values before start runs.
        m_sfManager.Connect(Z_PressureSConnectionGUI.serverName, Z_PressureSConnectionGUI.serverPort);
    }
    /// <summary>
    /// Pumps the SmartFox event queue. No listener fires unless this is called, and after
    /// dectorySmart the null check makes it do nothing.
    /// </summary>
    public void FixedUpdate()
    {
        if (m_sfManager != null)
        {
            m_sfManager.ProcessEvents();
            // Runs the repeating world-message timer. If each call adds 0.02, the total first
            // passes 3.0 after about 150 calls, then resets to zero and counts again.
            if (startSend)
            {
                timepass += Time.deltaTime;
                if (timepass > 3.0f)
                {
                    timepass = 0f;
                    // Resends the same stored list each time. Clearing the list rather than
                    // stopping the timer sends an empty Message array.
                    SendWorldMsg(WorldMsgList1);
                }
            }
        }
    }

    /// <summary>
    /// Releases the mouse once the link is gone: the cursor is unlocked and shown again after the
    /// client is torn down.
    /// </summary>
    void OnConnectionLost(BaseEvent evt)
    {
        this.dectorySmart();
        Screen.lockCursor = false;
        Screen.showCursor = true;
    }

    /// <summary>
    /// Removes the listeners before disconnecting, so the disconnect it starts cannot call back
    /// into OnConnectionLost through the still-registered handler.
    /// </summary>
    public void dectorySmart()
    {
        if (this.m_sfManager != null)
        {
            this.m_sfManager.RemoveAllEventListeners();
            this.m_sfManager.Disconnect();
            // If the client still reports joining, connecting or connected after Disconnect,
            // KillConnection forces the socket closed.
            if (this.m_sfManager.IsJoining || this.m_sfManager.IsConnecting || this.m_sfManager.IsConnected)
            {
                this.m_sfManager.KillConnection();
            }
            // Clearing the field stops FixedUpdate from pumping events, and it makes a second call
            // here a no-op.
            this.m_sfManager = null;
        }
    }

    /** Event handlers **/
    public void OnConnect(BaseEvent evt)
    {
        // Both params are cast directly, so a connection event missing either key throws an
        // exception here.
        bool success = (bool)evt.Params["success"];
        string error = (string)evt.Params["errorMessage"];
        if (success)
        {

            // Logs in right after connecting, using the u_id field as the user name.
            loginInUser(u_id);
        }
        else
        {

            // A failed connect tears everything down with no retry. A new attempt needs another
            // call to start.
            this.dectorySmart();
        }
    }

    public void loginInUser(string dev_id)
    {
        // Logs in with a constant password string into the zone named by
        // Z_PressureMainGUI.zoneName.
        m_sfManager.Send(new LoginRequest(dev_id, "123", Z_PressureMainGUI.zoneName));
    }

    /// <summary>
    /// Registered in start but empty, so neither a login success nor a failure changes any state
    /// here.
    /// </summary>
    public void OnLogin(BaseEvent e)
    {
    }

    public void OnJoinRoom(BaseEvent e)
    {
    }

    public void OnJoinRoomError(BaseEvent e)
    {
    }

    public void OnRoomAdded(BaseEvent e)
    {
    }

    /// <summary>
    /// Reports a failed creation through the same flag pair as the createFailed branch of
    /// handleTeamCreateSUccess, but unlike that branch it leaves m_teamCurrent untouched.
    /// </summary>
    public void OnRoomCreationError(BaseEvent e)
    {
        C_CreateTeamPanelManager.g_result = false;
        C_CreateTeamPanelManager.g_recivecreate = true;
    }

    public void OnUserExitRoom(BaseEvent e)
    {
    }

    /// <summary>
    /// Dispatches on exact, case-sensitive cmd strings. Paired commands share a handler that
    /// branches on cmd again. A cmd matching no branch falls into the empty else and is dropped.
    /// </summary>
    public void onExtensionResponse(BaseEvent e)
    {
        string cmdS = (string)e.Params["cmd"];
        // The params entry is cast to the concrete SFSObject class, not just the interface, so any
        // other ISFSObject implementation would fail the cast.
        ISFSObject dt = (SFSObject)e.Params["params"];

        if (cmdS.Equals("createSuccess") || cmdS.Equals("createFailed"))
        {
            handleTeamCreateSUccess(dt, cmdS);
        }
        else if (cmdS.Equals("playerJoinFailed") || cmdS.Equals("joinTeamFailed"))
        {
            handleJoinTeamFailed(dt, cmdS);
        }
        else if (cmdS.Equals("toJoinTeamSuccess") || cmdS.Equals("joinTeamSuccess"))
        {
            handleJoinTeamSuccess(dt, cmdS);
        }
        else if (cmdS.Equals("requesttoJoinTeam") || cmdS.Equals("requestjoinTeamSuccess"))
        {
            // Both an incoming application to the local team and confirmation of the player's own
            // application go to one handler.
            handleRequestRecived(dt, cmdS);
        }
        else if (cmdS.Equals("sendRequestSuccess"))
        {
            handlesendRequestSuccess(dt);
        }
        else if (cmdS.Equals("listUpdate"))
        {
            HandleListUpdata(dt);
        }
        else if (cmdS.Equals("beKicked") || cmdS.Equals("kickUserSuccess"))
        {
            handleKickFromTeam(dt, cmdS);
        }
        else if (cmdS.Equals("changeLeader"))
        {
            handleChangeLeader(dt, cmdS);
        }
        else if (cmdS.Equals("userLevelTeamSuccess") || cmdS.Equals("userLevelTeam"))
        {
            handleUserLevelTeam(dt, cmdS);
        }
        else if (cmdS.Equals("inviteToTeamSuccess") || cmdS.Equals("inviteUserToTeam"))
        {
            handleInvteToTeam(dt, cmdS);
        }
        else if (cmdS.Equals("enterbattle"))
        {
            HandleEnterBattle(dt);
        }
        else if (cmdS.Equals("sendWorldMessage") || cmdS.Equals("sendTeamMessage") || cmdS.Equals("sendPrivateMessage"))
        {
            // World, team and private messages all go to one decoder. It does not look at cmd to
            // tell the three apart.
            reciveMessage(dt, cmdS);
        }
        else if (cmdS.Equals("joinBattle") || cmdS.Equals("leftBattle"))
        {
            handlePlayerStateChange(dt, cmdS);
        }
        else if (cmdS.Equals("pvpSystem"))
        {
            handlePvpSystem(dt);
        }
        else if (cmdS.Equals("updataLoadingProgress"))
        {
            handleUpdataLoadingProgress(dt);
        }
        else if (cmdS.Equals("PlayerArenaSystem"))
        {
            handlePlayerArenaSystem(dt);
        }
        else
        {

        }
    }



    /// <summary>
    /// The u_id parameter hides the field, and the parameter is what gets sent. The spawn position
    /// comes from G_GameDataCentre and the visible-player count from the saved preferences.
    /// </summary>
    public void joinMainCityRoom(string u_id, int levelID, int districtID)
    {
        Vector3 bornPosition = G_GameDataCentre.getPlayerPositionAtCity();
        int maxPlayerCount = G_PlayerPrefsHandler.getInstance().getShowPlayerCountForScreen();
        ISFSObject dt = new SFSObject();
        dt.PutInt("sendMessageID", 0);
        dt.PutUtfString("u_id", u_id);
        dt.PutInt("levelID", levelID);
        dt.PutInt("districtID", districtID);
        dt.PutFloat("bornPositionX", bornPosition.x);
        dt.PutFloat("bornPositionY", bornPosition.y);
        dt.PutFloat("bornPositionZ", bornPosition.z);
        dt.PutInt("showNum", maxPlayerCount);
        dt.PutUtfString("RequestType", "joinMainCityRoom");
        m_sfManager.Send(new ExtensionRequest("ClientChatRequest", dt));
    }

    /// <summary>
    /// The short overloads fill the missing arguments with layerCount 8, index 0, empty opponent
    /// and winner strings and a null invite list. Only the seven-argument overload builds the
    /// request.
    /// </summary>
    public void playerAreanSystem(string method)
    {
        playerAreanSystem(method, string.Empty, 8, 0, string.Empty, string.Empty, null);
    }

    public void playerAreanSystem(string method, string par1)
    {
        playerAreanSystem(method, par1, 8, 0, string.Empty, string.Empty, null);
    }

    public void playerAreanSystem(string method, string par1, string opponentID, string winner)
    {
        playerAreanSystem(method, par1, 8, 0, opponentID, winner, null);
    }

    public void playerAreanSystem(string method, string par1, int layerCount, int index)
    {
        playerAreanSystem(method, par1, layerCount, index, string.Empty, string.Empty, null);
    }

    //layerCount 一个房间的人数，index上拉到第几个，
    public void playerAreanSystem(string method, string par1, int layerCount, int index, string opponentID, string winner, string[] inviteList)
    {
        // Whatever the caller passes, layerCount becomes 8 before it is written, so in paging
        // requests index is the only value the caller controls.
        layerCount = 8;
        SFSObject dt = new SFSObject();
        dt.PutUtfString("method", method);
        dt.PutUtfString("u_id", u_id);
        if (method.Equals("joinArena"))
        {
            dt.PutUtfString("ArenaName", par1);

            // Only the practice arena gets a layerCount on join. Other arena names send just the
            // name.
            if (par1.Equals("practiseArena"))
            {
                dt.PutInt("layerCount", layerCount);
            }
        }
        else if (method.Equals("leftArena"))
        {
            dt.PutUtfString("ArenaName", par1);
        }
        else if (method.Equals("getMoreArenaPlayer"))
        {
            dt.PutUtfString("ArenaName", par1);
            dt.PutInt("layerCount", layerCount);
            dt.PutInt("index", index);
        }
        else if (method.Equals("findOpponent"))
        {
            dt.PutUtfString("ArenaName", par1);
        }
        else if (method.Equals("playerGetReady"))
        {
            dt.PutUtfString("ArenaName", par1);
        }
        else if (method.Equals("playerCancelMatch"))
        {
            dt.PutUtfString("ArenaName", par1);
        }
        else if (method.Equals("endMatch"))
        {
            dt.PutUtfString("ArenaName", par1);
            dt.PutUtfString("opponentID", opponentID);
            dt.PutUtfString("winnerID", winner);
        }
        else if (method.Equals("invite"))
        {
            dt.PutUtfString("ArenaName", par1);
            // inviteList is null unless the full overload is called directly, because every
            // shorter overload passes null.
            dt.PutUtfStringArray("inviteUserList", inviteList);
        }
        else if (method.Equals("acceptInvite"))
        {
            dt.PutUtfString("ArenaName", par1);
            dt.PutUtfString("opponentID", opponentID);
        }
        else if (method.Equals("cancelInvite"))
        {
            dt.PutUtfString("ArenaName", par1);

            dt.PutUtfString("opponentID", opponentID);

        }
        else if (method.Equals("getPlayerStatus"))
        {
            dt.PutUtfString("ArenaName", par1);

            dt.PutInt("layerCount", layerCount);

            dt.PutInt("index", index);
        }
        // Written last for every method, so all arena requests reach the same extension under the
        // same RequestType.
        dt.PutUtfString("RequestType", "PlayerArenaSystem");
        m_sfManager.Send(new ExtensionRequest("ClientChatRequest", dt));
    }

    /// <summary>
    /// Handles arena replies by their method string. joinArenaSystem replaces the player's arena
    /// info, refreshArenaSystem updates only the four head counts, joinArena and getMoreArenaPlayer
    /// refill the online list, endMatch fills the settlement data, and the invite methods update
    /// the invite list or show a tip.
    /// </summary>
    public void handlePlayerArenaSystem(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");

        if (method.Equals("joinArenaSystem"))
        {
            ISFSArray arr = dt.GetSFSArray("Data");
            C_Player_ArenaInfo arenaInfo = new C_Player_ArenaInfo();
            // The arena record is read from index 0 of Data, and it replaces whatever arena info
            // the player manager held before.
            arenaInfo.getData(arr, 0);
            Z_Player_Manager.getInstants().setPlayer_ArenaInfo(arenaInfo);
            //加载人数
            Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_model1num = dt.GetInt("practiseArena");
            Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_model2num = dt.GetInt("basicArena");
            Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_model3num = dt.GetInt("intermediateArean");
            Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_model4num = dt.GetInt("professionArean");
            // Raised only after the four counts are written, so the hall sees them filled when it
            // reacts.
            Z_Hall_MonoManager.g_recivearena = true;
            Z_Tools.DebugLog("shou dao joinArenaSystem fan hui");
        }
        else
            if (method.Equals("LeftArenaSystem"))
            {
                Z_Tools.DebugLog("shou dao LeftArenaSystem fan hui");
            }
            else
                if (method.Equals("refreshArenaSystem"))
                {
                    // Before any joinArenaSystem has stored arena info, a refresh changes nothing
                    // and only logs.
                    if (Z_Player_Manager.getInstants().getPlayer_ArenaInfo() != null)
                    {
                        Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_model1num = dt.GetInt("practiseArena");
                        Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_model2num = dt.GetInt("basicArena");
                        Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_model3num = dt.GetInt("intermediateArean");
                        Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_model4num = dt.GetInt("professionArean");
                    }
                    Z_Tools.DebugLog("shou dao refreshArenaSystem fan hui");
                }
                else
                    if (method.Equals("joinArena") || method.Equals("getMoreArenaPlayer"))
                    {
                        int playerCount = dt.GetInt("playerCount");
                        // Without a Data key the online list is kept as it was, but a joinArena
                        // reply still raises its flags below.
                        if (dt.ContainsKey("Data"))
                        {
                            int index = 0;
                            ISFSArray arr = dt.GetSFSArray("Data");

                            // Data starts with a count, followed by one player record and one int
                            // position per entry. With a count of 2, the first record starts at
                            // index 1 and getData returns the index where its position int sits.
                            int layerCount = arr.GetInt(index++);

                            // The online list is cleared before refilling, so it mirrors only the
                            // latest page the server sent.
                            Z_Player_Manager.getInstants().getPlayer_ArenaInfo().ClearOnlinePerson();
                            for (int i = 0; i < layerCount; i++)
                            {
                                C_Player_showInfo topPlayer = new C_Player_showInfo();

                                index = topPlayer.getData(arr, index);

                                int position = arr.GetInt(index++);

                                // The local player's own row is skipped, so the list can end up
                                // one shorter than the count.
                                if (!topPlayer.getM_uid().Equals(u_id))
                                {
                                    Z_Player_Manager.getInstants().getPlayer_ArenaInfo().AddOnlinePerson(topPlayer, position);
                                }

                            }
                        }
                        // Only a join raises the arena panel flags. A getMoreArenaPlayer reply
                        // only refreshes the list.
                        if (method.Equals("joinArena"))
                        {
                            C_ArenaMonoManager.g_result = true;
                            C_ArenaMonoManager.g_reciveaddmodel = true;
                        }
                        Z_Tools.DebugLog("shou dao joinArena fan hui");
                    }
                    else
                        if (method.Equals("leftArena"))
                        {
                            Z_Tools.DebugLog("shou dao leftArena fan hui");
                        }
                        else
                            if (method.Equals("findOpponent"))
                            {
                                // The key is spelled exactly as the server sends it. Only
                                // "success" leads to the opponent record being read, from index 0
                                // of the opponent array.
                                string searchResult = dt.GetUtfString("searchReslut");
                                if (searchResult.Equals("success"))
                                {
                                    ISFSArray arr = dt.GetSFSArray("opponent");
                                    C_Player_showInfo opponentInfo = new C_Player_showInfo();
                                    opponentInfo.getData(arr, 0);
                                }
                                else
                                    if (searchResult.Equals("timeOut"))
                                    {
                                    }
                            }
                            else if (method.Equals("playerGetReady"))
                            {
                                // This local u_id hides the field, which is why the comparison
                                // goes through this.u_id.
                                string u_id = dt.GetUtfString("opponentID");
                                if (u_id.Equals(this.u_id))
                                {
                                }
                            }
                            else if (method.Equals("playerCancelMatch"))
                            {
                                string u_id = dt.GetUtfString("opponentID");
                                if (u_id.Equals(this.u_id))
                                {
                                }
                            }
                            else if (method.Equals("startMatch"))
                            {
                                // Answers the start of a match with an arenaPK accept toward the
                                // named opponent. The server's accept reply then builds m_pkZone
                                // in handlePvpSystem.
                                string u_id = dt.GetUtfString("opponentID");
                                pvpSystem("arenaPK", "accept", u_id);

                            }
                            else if (method.Equals("endMatch"))
                            {
                                // Both players' new arena records arrive in one message. No local
                                // u_id exists in this branch, so the comparison below uses the
                                // field.
                                string winnerID = dt.GetUtfString("winnerID");
                                string loserID = dt.GetUtfString("loserID");
                                C_Player_ArenaInfo winnerArenaInfo = new C_Player_ArenaInfo();
                                ISFSArray arr = dt.GetSFSArray("winnerInfo");
                                winnerArenaInfo.getData(arr, 0);
                                C_Player_ArenaInfo loserArenaInfo = new C_Player_ArenaInfo();
                                arr = dt.GetSFSArray("loserInfo");
                                loserArenaInfo.getData(arr, 0);
                                int pointAdd = dt.GetInt("pointAdd");
                                int pointDec = dt.GetInt("pointDec");

                                string winName = dt.GetUtfString("winnerName");
                                int winProfession = dt.GetInt("winnerProfession");
                                int winLv = dt.GetInt("winnerLv");
                                string loserName = dt.GetUtfString("loserName");
                                int loserProfession = dt.GetInt("loserProfession");
                                int loserLv = dt.GetInt("loserLv");
                                // The local arena selection is saved before the swap to the newly
                                // parsed record and written back after, so it survives the switch.
                                string selectModel = Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_selectmodel;
                                if (u_id.Equals(winnerID))
                                {
                                    Z_Player_Manager.getInstants().setPlayer_ArenaInfo(winnerArenaInfo);
                                }
                                else
                                {
                                    Z_Player_Manager.getInstants().setPlayer_ArenaInfo(loserArenaInfo);
                                }
                                Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_selectmodel = selectModel;

                                // Settlement lists are cleared and then appended in a fixed order:
                                // the winner at index 0 and the loser at index 1, with every
                                // parallel list aligned by that index.
                                C_SettleAccountData.getInstants().ClearData();

                                C_SettleAccountData.getInstants().m_uid.Add(winnerID);
                                C_SettleAccountData.getInstants().m_names.Add(winName);
                                C_SettleAccountData.getInstants().m_professions.Add(winProfession);
                                C_SettleAccountData.getInstants().m_chenghaos.Add(winLv);
                                C_SettleAccountData.getInstants().m_points.Add(pointAdd);
                                C_SettleAccountData.getInstants().m_wins.Add(true);

                                C_SettleAccountData.getInstants().m_uid.Add(loserID);
                                C_SettleAccountData.getInstants().m_names.Add(loserName);
                                C_SettleAccountData.getInstants().m_professions.Add(loserProfession);
                                C_SettleAccountData.getInstants().m_chenghaos.Add(loserLv);
                                C_SettleAccountData.getInstants().m_points.Add(pointDec);
                                C_SettleAccountData.getInstants().m_wins.Add(false);
                            }
                            else if (method.Equals("recivedInvite"))
                            {
                                string opponentid = dt.GetUtfString("opponentID");
                                C_Player_showInfo topPlayer = new C_Player_showInfo();
                                ISFSArray arr = dt.GetSFSArray("Data");
                                // The inviter's record is read from index 0 of Data and appended
                                // to the invite list. Nothing here checks for a repeat, so an
                                // earlier invite from the same player is not replaced.
                                topPlayer.getData(arr, 0);
                                Z_Player_Manager.getInstants().getPlayer_ArenaInfo().AddInvatePerson(topPlayer);

                            }
                            else if (method.Equals("inviteRespond"))
                            {
                                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("yifasong"));
                            }
                            else if (method.Equals("acceptInvite"))
                            {

                                string opponentid = dt.GetUtfString("opponentID");
                                // Accepting an invite follows the same path as startMatch: an
                                // arenaPK accept toward the named opponent.
                                pvpSystem("arenaPK", "accept", opponentid);

                            }
                            else if (method.Equals("cancelInvite"))
                            {
                                string opponentid = dt.GetUtfString("opponentID");
                                string reson = dt.GetUtfString("reson");
                            }
                            else if (method.Equals("getPlayerStatus"))
                            {
                                // Data holds a count followed by that many uid strings, which are
                                // walked with a running index.
                                ISFSArray arr = dt.GetSFSArray("Data");
                                int index = 0;
                                int userCount = arr.GetInt(index++);
                                for (int i = 0; i < userCount; i++)
                                {
                                    string uid = arr.GetUtfString(index++);
                                }
                            }
                            else if (method.Equals("acceptInviteRespond"))
                            {
                                string opponentid = dt.GetUtfString("opponentID");
                                string reslut = dt.GetUtfString("reslut");

                                if (reslut.Equals("success"))
                                {
                                }
                            }
    }

    /// <summary>
    /// Used for normalpk, arenaPK and duelpk traffic. Replies come back under the pvpSystem cmd and
    /// are handled in handlePvpSystem.
    /// </summary>
    public void pvpSystem(string method, string command, string opponent_uid)
    {
        SFSObject dt = new SFSObject();
        dt.PutUtfString("method", method);
        dt.PutUtfString("command", command);
        dt.PutUtfString("u_id", u_id);
        dt.PutUtfString("opponent_uid", opponent_uid);
        dt.PutUtfString("RequestType", "pvpSystem");
        m_sfManager.Send(new ExtensionRequest("ClientChatRequest", dt));
    }

    /// <summary>
    /// Nothing is sent while the player has no team. Lines go out as UTF strings, one array element
    /// each, and an empty list sends an empty array.
    /// </summary>
    public void sendTeamMsg(List<string> TeamMsgList)
    {
        string Msg = string.Empty;
        if (m_teamCurrent != null)
        {
            SFSObject dt = new SFSObject();
            dt.PutUtfString("Team", this.m_teamCurrent.m_strTeamName);
            dt.PutUtfString("u_id", u_id);
            SFSArray arr = new SFSArray();
            for (var i = 0; i < TeamMsgList.Count; i++)
            {
                arr.AddUtfString(TeamMsgList[i]);
            }
            dt.PutSFSArray("Message", arr);
            dt.PutUtfString("RequestType", "sendTeamMsg");
            m_sfManager.Send(new ExtensionRequest("ClientChatRequest", dt));
        }
    }

    /// <summary>
    /// Each call flips the timer. The first call starts the repeating send and the second stops it,
    /// and the list reference is stored on both calls.
    /// </summary>
    public void SendWorldMsg1(List<string> WorldMsgList)
    {
        // timepass is not reset here. If stopping left 2.5 seconds gathered, the first send after
        // a restart comes about 0.5 seconds later.
        startSend = !startSend;
        WorldMsgList1 = WorldMsgList;
        if (startSend)
            UnityEngine.Debug.Log("start SendWorldMsg1");
    }

    /// <summary>
    /// Each line is UTF-8 encoded into a ByteArray element rather than sent as a UTF string.
    /// reciveMessage decodes elements with the same encoding.
    /// </summary>
    public void SendWorldMsg(List<string> WorldMsgList)
    {
        SFSObject dt = new SFSObject();
        dt.PutUtfString("u_id", u_id);
        SFSArray arr = new SFSArray();
        for (var i = 0; i < WorldMsgList.Count; i++)
        {
            arr.AddByteArray(new ByteArray(System.Text.Encoding.UTF8.GetBytes(WorldMsgList[i])));
        }
        dt.PutSFSArray("Message", arr);
        dt.PutUtfString("RequestType", "SendWorldMsg");
        m_sfManager.Send(new ExtensionRequest("ClientChatRequest", dt));
    }

    /// <summary>
    /// The message is recorded locally in MessageManager straight after the send, without waiting
    /// for any server reply.
    /// </summary>
    public void SendPrivateMsg(string reciver, List<string> PrivateMsgList)
    {
        SFSObject dt = new SFSObject();
        dt.PutUtfString("u_id", u_id);
        dt.PutUtfString("reciver", reciver);
        SFSArray arr = new SFSArray();
        for (var i = 0; i < PrivateMsgList.Count; i++)
        {
            arr.AddUtfString(PrivateMsgList[i]);
        }
        dt.PutSFSArray("Message", arr);
        dt.PutUtfString("RequestType", "SendPrivateMsg");

        m_sfManager.Send(new ExtensionRequest("ClientChatRequest", dt));
        MessageManager.getInstants().AddMessage(PrivateMsgList);
    }

    /// <summary>
    /// Every element of Message is read as a byte array and decoded as UTF-8. Sender uid and name
    /// are read first, but nothing from this message is passed on.
    /// </summary>
    public void reciveMessage(ISFSObject dt, string cmd)
    {
        string u_id = dt.GetUtfString("u_id");
        string u_name = dt.GetUtfString("Name");
        ISFSArray arr = dt.GetSFSArray("Message");
        List<string> messageList = new List<string>();
        int length = arr.Size();
        for (var i = 0; i < length; i++)
        {
            messageList.Add(System.Text.Encoding.UTF8.GetString(arr.GetByteArray(i).Bytes));
        }
    }

    /// <summary>
    /// Fills m_teamCurrent with state 1 before the server answers. A createSuccess reply raises it
    /// to state 2, and createFailed clears it again.
    /// </summary>
    public void bulidTeam(string teamName, int type, string stageName, short maxNum, string leaderName, string showteamname)
    {
        if (m_teamCurrent == null)
        {
            m_teamCurrent = new Team();
        }

        this.m_teamCurrent.m_strTeamName = teamName;
        this.m_teamCurrent.teamType = type;
        this.m_teamCurrent.stageName = stageName;
        this.m_teamCurrent.maxNum = maxNum;
        // The leader is taken from the player manager's uid, not from the u_id field or the
        // leaderName argument.
        this.m_teamCurrent.TeamLeader = Z_Player_Manager.getInstants().getU_id();
        this.m_teamCurrent.m_showTeamName = showteamname;
        m_teamCurrent.state = 1;

        SFSObject dt = new SFSObject();
        dt.PutUtfString("RequestType", "createroom");
        dt.PutUtfString("teamName", m_teamCurrent.m_strTeamName);
        dt.PutUtfString("showTeamName", m_teamCurrent.m_showTeamName);
        dt.PutUtfString("stageName", m_teamCurrent.stageName);
        dt.PutInt("teamType", m_teamCurrent.teamType);
        dt.PutInt("maxNum", m_teamCurrent.maxNum);
        dt.PutUtfString("u_id", u_id);
        m_sfManager.Send(new ExtensionRequest("ClientChatRequest", dt));
        // The team list refresh is flagged as soon as the request is sent, before any server
        // reply.
        C_TeamUsers.g_refresh = true;
    }

    /// <summary>
    /// Requires teamName to be in teamList, since its teamType picks the request. Type 0 sends
    /// userJoinTeam, type 1 sends requestJoinTeam, and any other type sends no RequestType key at
    /// all.
    /// </summary>
    public void requestJoinTeam(string teamName, string myName)
    {
        Team t = getTeamByName(teamName);
        SFSObject dt = new SFSObject();
        if (t.teamType == 0)
        {
            dt.PutUtfString("RequestType", "userJoinTeam");
        }
        else
            if (t.teamType == 1)
            {
                dt.PutUtfString("RequestType", "requestJoinTeam");
            }
        dt.PutUtfString("teamName", teamName);
        dt.PutUtfString("u_id", u_id);
        m_sfManager.Send(new ExtensionRequest("ClientChatRequest", dt));
    }

    /// <summary>
    /// Reads m_teamCurrent without a check, so it is only valid while the player is in a team.
    /// </summary>
    public void AgreePlayerRequest(bool isAgreeToJoin, string player_uid)
    {
        SFSObject dt = new SFSObject();
        dt.PutUtfString("RequestType", "AgreePlayerRequest");
        dt.PutUtfString("teamName", this.m_teamCurrent.m_strTeamName);
        dt.PutUtfString("requestPlayer_uid", player_uid);
        dt.PutBool("agree", isAgreeToJoin);
        m_sfManager.Send(new ExtensionRequest("ClientChatRequest", dt));
    }

    public void enterbattal(int levelid, int districtid, int difficult)
    {
    }

    public void joinBattle(string u_id)
    {
    }

    /// <summary>
    /// Only PK mode sends anything. Clearing m_pkZone before sending means a second call finds it
    /// null and sends nothing.
    /// </summary>
    public void leftBattle(string u_id)
    {
        if (BattleZoneManager.getInstants().isServerMode == (int)Battle_Server_Mode.InTeam_Battle)
        {
            if (m_teamCurrent != null)
            {
            }
        }
        else if (BattleZoneManager.getInstants().isServerMode == (int)Battle_Server_Mode.PK_Battle)
        {
            if (m_pkZone != null)
            {
                m_pkZone = null;
                SFSObject dt = new SFSObject();
                dt.PutUtfString("RequestType", "leftBattle");
                dt.PutUtfString("teamName", "PKZone");
                dt.PutUtfString("u_id", u_id);
                m_sfManager.Send(new ExtensionRequest("ClientChatRequest", dt));
            }
        }
    }

    /// <summary>
    /// Updates only the local team object in team-battle mode. No message goes to the server.
    /// </summary>
    public void enterWayPoint(string u_id)
    {

        if (BattleZoneManager.getInstants().isServerMode == (int)Battle_Server_Mode.InTeam_Battle)
        {
            if (m_teamCurrent != null)
            {
                m_teamCurrent.playerEnterWayPoint(u_id);
            }
        }
    }

    /// <summary>
    /// Carries only the RequestType, without a u_id or team name.
    /// </summary>
    public void requsetToTeam()
    {
        SFSObject dt = new SFSObject();
        dt.PutUtfString("RequestType", "requestToTeamInfo");
        m_sfManager.Send(new ExtensionRequest("ClientChatRequest", dt));
    }

    /// <summary>
    /// Reads m_teamCurrent without a check, so it is only valid while the player is in a team. The
    /// server's answer is handled in handleUserLevelTeam.
    /// </summary>
    public void someoneLeave()
    {
        SFSObject dt = new SFSObject();
        dt.PutUtfString("RequestType", "leaveroom");
        dt.PutUtfString("teamName", m_teamCurrent.m_strTeamName);
        dt.PutUtfString("u_id", u_id);
        m_sfManager.Send(new ExtensionRequest("ClientChatRequest", dt));
    }

    /// <summary>
    /// Like changeLeader, this reads m_teamCurrent without a check, and the server replies under a
    /// cmd that handleKickFromTeam handles.
    /// </summary>
    public void kickfromroom(string kickUid)
    {
        SFSObject dt = new SFSObject();

        dt.PutUtfString("RequestType", "kickfromroom");
        dt.PutUtfString("teamName", m_teamCurrent.m_strTeamName);
        dt.PutUtfString("kick_uid", kickUid);
        m_sfManager.Send(new ExtensionRequest("ClientChatRequest", dt));
    }

    public void changeLeader(string newLeaderId)
    {
        SFSObject dt = new SFSObject();
        dt.PutUtfString("RequestType", "changeLeader");
        dt.PutUtfString("teamName", m_teamCurrent.m_strTeamName);
        dt.PutUtfString("newLeader", newLeaderId);
        m_sfManager.Send(new ExtensionRequest("ClientChatRequest", dt));
    }

    /// <summary>
    /// Every element must be a UTF string for GetUtfString to read it. An empty array gives an
    /// empty list.
    /// </summary>
    public List<string> changeToList(ISFSArray arr)
    {
        List<string> result = new List<string>();
        for (var i = 0; i < arr.Size(); i++)
        {
            result.Add(arr.GetUtfString(i));
        }
        return result;
    }

    /// <summary>
    /// Every element must be an int for GetInt to read it.
    /// </summary>
    public List<int> changeToIntList(ISFSArray arr)
    {
        List<int> result = new List<int>();
        for (var i = 0; i < arr.Size(); i++)
        {
            result.Add(arr.GetInt(i));
        }
        return result;
    }

    /// <summary>
    /// Without a team, the invite also carries everything needed to create a team named after the
    /// local uid. The server reply with method "create" is what then builds m_teamCurrent in
    /// handleInvteToTeam.
    /// </summary>
    public void inviteToTeam(string inviteu_id)
    {
        SFSObject dt = new SFSObject();
        dt.PutUtfString("u_id", u_id);
        dt.PutUtfString("RequestType", "inviteToTeam");
        dt.PutBool("hasTeam", true);

        if (m_teamCurrent == null)
        {
            // Putting the same key again replaces the earlier true, so hasTeam is false only on
            // this branch.
            dt.PutBool("hasTeam", false);
            string name = Z_Player_Manager.getInstants().getPlayeInfo().getName() + Z_Tools.ui_chars_get("deduiwu");
            ArrayList openLevels = Z_Player_Manager.getInstants().getLevelStateData().getAllOpenLevel();
            // Takes the first open level. The unboxing cast requires that entry to be a boxed int,
            // and an empty list would throw here.
            int layerID = (int)openLevels[0];
            string chinaName = C_Level_Status_Control.getInstance().GetLevelNameByLevelID(layerID);

            string layerName = chinaName;
            dt.PutUtfString("teamName", Z_Player_Manager.getInstants().getU_id());
            dt.PutUtfString("showTeamName", name);
            dt.PutUtfString("stageName", layerName);
            dt.PutInt("teamType", 0);
            dt.PutInt("maxNum", (int)Team_Player_Count.Max_4);
            // Replaces the u_id written at the top with the player manager's uid for the create
            // parameters.
            dt.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
        }
        else
        {
            dt.PutUtfString("teamName", m_teamCurrent.m_strTeamName);
        }

        dt.PutUtfString("inviteu_id", inviteu_id);

        m_sfManager.Send(new ExtensionRequest("ClientChatRequest", dt));
    }

    public void sendInviteResult(bool isAgree, string teamname, string inviter_uid)
    {
        SFSObject dt = new SFSObject();
        dt.PutUtfString("RequestType", "AgreeJointTeamRequest");
        dt.PutUtfString("teamName", teamname);
        dt.PutUtfString("u_id", u_id);
        dt.PutUtfString("inviter_uid", inviter_uid);
        dt.PutBool("agree", isAgree);
        m_sfManager.Send(new ExtensionRequest("ClientChatRequest", dt));
    }

    /// <summary>
    /// Sends only when the server mode is above None. PK mode names the room PKZone and adds the
    /// first listed player whose uid is not the local one. Team mode sends the team name, or "none"
    /// without a team. Any other mode sends no teamName.
    /// </summary>
    public void updataLoadingProgress(int loadProgress)
    {
        if (BattleZoneManager.getInstants().isServerMode > (int)Battle_Server_Mode.None)
        {
            SFSObject dt = new SFSObject();
            dt.PutUtfString("RequestType", "updataLoadingProgress");
            if (BattleZoneManager.getInstants().isServerMode == (int)Battle_Server_Mode.PK_Battle)
            {
                dt.PutUtfString("teamName", "PKZone");
                if (m_pkZone != null)
                {
                    foreach (C_Player_showInfo pInfo in m_pkZone.listTeamPlayer)
                    {
                        if (!pInfo.getM_uid().Equals(Z_Player_Manager.getInstants().getU_id()))
                        {
                            dt.PutUtfString("oppiner", pInfo.getM_uid());
                            break;
                        }
                    }
                }
            }
            else if (BattleZoneManager.getInstants().isServerMode == (int)Battle_Server_Mode.InTeam_Battle)
            {
                if (m_teamCurrent != null)
                {
                    dt.PutUtfString("teamName", m_teamCurrent.m_strTeamName);
                }
                else
                {
                    dt.PutUtfString("teamName", "none");
                }
            }
            dt.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
            dt.PutInt("loadProgress", loadProgress);
            m_sfManager.Send(new ExtensionRequest("ClientChatRequest", dt));
        }
    }
    #region ----- Event logic Handle (Recived) ---- //
    /// <summary>
    /// A PKZone update goes to m_pkZone. Any other team name is applied to m_teamCurrent without
    /// checking that the names match. The loading screen is told only if it exists at that moment.
    /// </summary>
    public void handleUpdataLoadingProgress(ISFSObject dt)
    {
        string uid = dt.GetUtfString("u_id");
        int loadProgress = dt.GetInt("loadProgress");
        string team_Name = dt.GetUtfString("teamName");
        if (team_Name.Equals("PKZone"))
        {
            if (m_pkZone != null)
            {
                m_pkZone.updataLoadingProgress(loadProgress, uid);
                if (G_LevelLoadingManager.isExist())
                {
                    G_LevelLoadingManager.getInstance().acceptServerResponse(uid, loadProgress);
                }

            }
        }
        else if (m_teamCurrent != null)
        {
            m_teamCurrent.updataLoadingProgress(loadProgress, uid);
            if (G_LevelLoadingManager.isExist())
            {
                G_LevelLoadingManager.getInstance().acceptServerResponse(uid, loadProgress);
            }
        }
    }


    /// <summary>
    /// Enters the battle in team mode with the level, district, difficulty and team name from the
    /// server, plus the level type stored in G_GameDataCentre.
    /// </summary>
    public void HandleEnterBattle(ISFSObject dt)
    {
        int levelid = dt.GetInt("levelid");
        int districtid = dt.GetInt("districtid");
        int difficult = dt.GetInt("difficult");
        string t_name = dt.GetUtfString("teamName");
        BattleZoneManager.getInstants().playerJoinBattle(
            (int)Battle_Server_Mode.InTeam_Battle, levelid, districtid, t_name, difficult, G_GameDataCentre.currentStatusLevelType, 0);
    }

    /// <summary>
    /// TeamData starts with a count, then one team record each. getTeamInfo returns the index where
    /// the next team starts, and the list is cleared before parsing, so it holds only this push.
    /// </summary>
    public void HandleListUpdata(ISFSObject dt)
    {
        ISFSArray arr = dt.GetSFSArray("TeamData");
        int index = 0;
        int length = arr.GetInt(index++);
        teamList.Clear();
        for (int i = 0; i < length; i++)
        {
            Team t = new Team();
            index = t.getTeamInfo(arr, index);
            teamList.Add(t);
            if (m_teamCurrent != null && m_teamCurrent.m_strTeamName == t.m_strTeamName)
            {
                t = m_teamCurrent;
            }
        }
        C_MyTeamPanelManager.g_refresh = true;
    }

    /// <summary>
    /// createFailed always clears the pending team. createSuccess with reslut 0 promotes it to
    /// state 2, adds it to teamList and seats the local player. A non-zero reslut on createSuccess,
    /// or a null m_teamCurrent, changes nothing and raises no flags.
    /// </summary>
    public void handleTeamCreateSUccess(ISFSObject dt, string cmd)
    {
        //result: 0--为成功； 1--队伍名字已存在；2--你已经有队伍了; 3--创建队伍过于频繁
        if (cmd.Equals("createFailed"))
        {
            // Every failure code raises the received flag with g_result false.
            C_CreateTeamPanelManager.g_result = false;
            C_CreateTeamPanelManager.g_recivecreate = true;
            m_teamCurrent = null;
        }
        else
        {
            int reslut = dt.GetInt("reslut");
            if (reslut == 0)
            {
                if (m_teamCurrent != null)
                {
                    m_teamCurrent.state = 2;
                    teamList.Add(m_teamCurrent);
                    this.m_teamCurrent.teamNum = 1;
                    //添加本地玩家
                    ISFSArray teamObjArr = dt.GetSFSArray("TeamData");
                    C_Player_showInfo info = new C_Player_showInfo();
                    // The local player's record is read from index 0 of TeamData and becomes the
                    // only member, matching teamNum 1.
                    info.getData(teamObjArr, 0);
                    this.m_teamCurrent.listTeamPlayer.Add(info);
                    C_CreateTeamPanelManager.g_recivecreate = true;
                    C_CreateTeamPanelManager.g_result = true;
                    C_TeamPanelManager.g_refreshmyteam = true;
                    C_MyTeamPanelManager.g_refresh = true;
                    C_MyTeamPanelManager.g_refreshmyteam = true;
                }
            }
        }
    }

    /// <summary>
    /// Results 1 to 4 map to panel flags: 1 gives type 2, both 2 and 3 give type 3, and 4 raises
    /// g_finistinvited with type 4. Any other result raises no flag at all.
    /// </summary>
    public void handleJoinTeamFailed(ISFSObject dt, string cmd)
    {
        int reslut = dt.GetInt("reslut");
        if (cmd.Equals("playerJoinFailed"))
        {
        }
        else if (cmd.Equals("joinTeamFailed"))
        {
        }
        if (reslut == 1)
        {
            //加入队伍失败因为队伍已满了
            C_TeamPanelManager.g_myapply = true;
            C_TeamPanelManager.g_type = 2;
        }
        else
            if (reslut == 2)
            {
                C_TeamPanelManager.g_myapply = true;
                C_TeamPanelManager.g_type = 3;
            }
            else if (reslut == 3)
            {
                //加入队伍失败因为不存在这个队伍了
                C_TeamPanelManager.g_myapply = true;
                C_TeamPanelManager.g_type = 3;
            }
            else if (reslut == 4)
            {
                C_TeamPanelManager.g_finistinvited = true;
                C_TeamPanelManager.g_type = 4;
            }
    }

    /// <summary>
    /// toJoinTeamSuccess adds a newcomer to m_teamCurrent, which must be non-null. joinTeamSuccess
    /// makes the listed team with that name the current team. A non-zero reslut is only logged, and
    /// both paths still raise the same success flags at the end.
    /// </summary>
    public void handleJoinTeamSuccess(ISFSObject dt, string cmd)
    {
        int reslut = dt.GetInt("reslut");
        if (reslut != 0)
        {
            Z_Tools.DebugLogError("<debug> handleJoinTeamSuccess" + reslut);
        }
        if (cmd.Equals("toJoinTeamSuccess"))
        {
            C_Player_showInfo player = new C_Player_showInfo();
            ISFSArray teamInfoArr = dt.GetSFSArray("TeamData");
            player.getData(teamInfoArr, 0);
            m_teamCurrent.listTeamPlayer.Add(player);
            m_teamCurrent.teamNum++;
            // The newcomer is also added to the temporary friend list with type 2.
            Z_Player_Manager.getInstants().getFriendManager().addTmpFriendList(player, 2);
            C_TeamPanelManager.g_addUserName = player.getM_username();
        }
        else
            if (cmd.Equals("joinTeamSuccess"))
            {
                //发送者 handleJoinTeamSuccess
                List<C_Player_showInfo> players = new List<C_Player_showInfo>();
                string teamName = dt.GetUtfString("TeamName");
                ISFSArray teamInfoArr = dt.GetSFSArray("TeamData");
                int index = 0;
                m_teamCurrent = getTeamByName(teamName);
                if (m_teamCurrent != null)
                {
                    // Team info and then the player list are read from one array. The running
                    // index carries the end of the info into the start of the players.
                    index = m_teamCurrent.getTeamInfo(teamInfoArr, index);
                    index = m_teamCurrent.getTeamPlayer(teamInfoArr, index);
                }
                else
                {
                    Z_Tools.DebugLogError("Team no isexsit!!!!");
                }


            }
        C_TeamPanelManager.g_myapply = true;
        C_TeamPanelManager.g_type = 4;
        C_TeamPanelManager.g_refreshmyteam = true;
        C_MyTeamPanelManager.g_refresh = true;
        C_MyTeamPanelManager.g_refreshmyteam = true;
    }

    /// <summary>
    /// requesttoJoinTeam loads the applicant's name and uid into the panel fields with click type
    /// 1, and adds the team names only while the player is in a team. requestjoinTeamSuccess just
    /// flags the player's own application with type 1.
    /// </summary>
    public void handleRequestRecived(ISFSObject dt, string cmd)
    {
        int reslut = dt.GetInt("reslut");
        if (cmd.Equals("requesttoJoinTeam"))
        {
            int level = dt.GetInt("Level");
            string name = dt.GetUtfString("Name");
            string uid = dt.GetUtfString("u_id");
            C_TeamPanelManager.g_reciveapply = true;
            C_TeamPanelManager.g_clicktype = 1;
            C_TeamPanelManager.g_username = name;
            C_TeamPanelManager.g_usieid = uid;
            if (m_teamCurrent != null)
            {
                C_TeamPanelManager.g_clickteamname = m_teamCurrent.m_strTeamName;
                C_TeamPanelManager.g_showteamname = m_teamCurrent.m_showTeamName;
            }
        }
        else
            if (cmd.Equals("requestjoinTeamSuccess"))
            {
                C_TeamPanelManager.g_myapply = true;
                C_TeamPanelManager.g_type = 1;
            }
    }

    /// <summary>
    /// userLevelTeam reports another player leaving, either the PK room or the local team.
    /// userLevelTeamSuccess confirms the local player's own leave, which always clears
    /// m_teamCurrent. Both paths end by raising the same exit and refresh flags.
    /// </summary>
    public void handleUserLevelTeam(ISFSObject dt, string cmd)
    {
        int reslut = dt.GetInt("reslut");
        if (reslut != 0)
        {
            Z_Tools.DebugLogError("handleUserLevelTeam!!" + reslut);
        }
        if (cmd.Equals("userLevelTeam"))
        {
            string u_id = dt.GetUtfString("leftUserID");
            bool fromPK = dt.GetBool("PKZone");
            if (fromPK)
            {
                if (m_pkZone != null)
                {
                    m_pkZone.playerLeftBattle(u_id);
                }
            }
            else
            {
                bool isTeamLeader = dt.GetBool("isTeamLeader");
                if (m_teamCurrent != null)
                {
                    C_TeamPanelManager.g_leaveUserName = m_teamCurrent.getUserNameByID(u_id);
                    m_teamCurrent.removePlayerInfo(u_id);
                    // teamNum is read after the removal. With 2 members and one leaving, 1 is
                    // left, so the team stays. When 0 is left, the team is dropped from the list
                    // and cleared.
                    if (m_teamCurrent.teamNum > 0)
                    {
                        if (isTeamLeader)
                        {
                            // When the leaver was the leader, the team info is re-read from
                            // TeamData so the new leader and settings replace the old ones.
                            ISFSArray teamInfoArr = dt.GetSFSArray("TeamData");
                            m_teamCurrent.getTeamInfo(teamInfoArr, 0);
                        }
                    }
                    else
                    {
                        teamList.Remove(m_teamCurrent);
                        m_teamCurrent = null;
                    }
                }
                if (m_pkZone != null)
                {
                    m_pkZone.removePlayerInfo(u_id);
                }
            }
        }
        else if (cmd.Equals("userLevelTeamSuccess"))
        {
            C_TeamPanelManager.g_leaveUserName = string.Empty;
            // No local u_id exists in this branch, so this removes the local player via the field.
            // It requires m_teamCurrent to be non-null.
            m_teamCurrent.removePlayerInfo(u_id);
            if (m_teamCurrent.teamNum == 0)
            {
                teamList.Remove(m_teamCurrent);
            }
            m_teamCurrent = null;
        }
        C_TeamPanelManager.g_reciveexit = true;
        C_TeamPanelManager.g_result = true;
        C_TeamPanelManager.g_refreshmyteam = true;
        C_MyTeamPanelManager.g_refresh = true;
        C_MyTeamPanelManager.g_refreshmyteam = true;

    }

    /// <summary>
    /// inviteToTeamSuccess with reslut 0 and method "create" builds a new current team from
    /// TeamData: team info first, then the local player's record at the returned index.
    /// inviteUserToTeam loads the invitation into the panel fields for the player to answer.
    /// </summary>
    public void handleInvteToTeam(ISFSObject dt, string cmd)
    {
        int reslut = dt.GetInt("reslut");
        if (cmd.Equals("inviteToTeamSuccess"))
        {
            C_TeamPanelManager.g_myapply = true;
            C_TeamPanelManager.g_type = 1;
            string method = dt.GetUtfString("method");
            if (reslut == 0 && method.Equals("create"))
            {
                m_teamCurrent = new Team();
                m_teamCurrent.state = 2;
                teamList.Add(m_teamCurrent);
                this.m_teamCurrent.teamNum = 1;
                //添加本地玩家
                ISFSArray teamObjArr = dt.GetSFSArray("TeamData");
                int index = 0;
                index = m_teamCurrent.getTeamInfo(teamObjArr, index);
                C_Player_showInfo info = new C_Player_showInfo();
                info.getData(teamObjArr, index);
                this.m_teamCurrent.listTeamPlayer.Add(info);
                C_CreateTeamPanelManager.g_recivecreate = true;
                C_CreateTeamPanelManager.g_result = true;
                C_TeamPanelManager.g_refreshmyteam = true;
                C_MyTeamPanelManager.g_refresh = true;
                C_MyTeamPanelManager.g_refreshmyteam = true;
            }
            else
            {
            }
            C_TeamPanelManager.g_finistinvited = true;
            // Overrides the type 1 set at the top of this branch and is set whatever the result
            // was.
            C_TeamPanelManager.g_type = 1;
        }
        else
            if (cmd.Equals("inviteUserToTeam"))
            {
                string teamName = dt.GetUtfString("teamName");
                string teamShowName = dt.GetUtfString("teamShowName");
                string inviterName = dt.GetUtfString("inviterName");
                int inviterLv = dt.GetInt("inviterLv");
                string inviter_uid = dt.GetUtfString("inviter_uid");

                ISFSArray teamInfo_arr = dt.GetSFSArray("TeamData");
                // The invited team is looked up on receipt of the invitation, before any answer. A team
                // not yet listed is created and added.
                Team invitedTeam = getTeamByName(teamName);
                if (invitedTeam == null)
                {
                    invitedTeam = new Team();
                    teamList.Add(invitedTeam);
                }
                // Whether the team was found or just created, its info is overwritten from index 0
                // of the incoming TeamData.
                invitedTeam.getTeamInfo(teamInfo_arr, 0);
                C_TeamPanelManager.g_reciveapply = true;
                C_TeamPanelManager.g_clicktype = (int)FriendRequestType.InviteRequest;
                C_TeamPanelManager.g_username = inviterName;
                C_TeamPanelManager.g_usieid = inviter_uid;

                C_TeamPanelManager.g_clickteamname = teamName;
                C_TeamPanelManager.g_showteamname = teamShowName;
            }
    }

    public void handlesendRequestSuccess(ISFSObject dt)
    {
        int reslut = dt.GetInt("reslut");

        // Raised whatever reslut holds.
        C_TeamPanelManager.g_reciveagree = true;
    }

    /// <summary>
    /// beKicked with reslut 0 drops the local player and clears the current team. kickUserSuccess
    /// with reslut 0 removes the uid found under kickUid. Both require m_teamCurrent, and the panel
    /// flags are raised even when reslut is non-zero.
    /// </summary>
    public void handleKickFromTeam(ISFSObject dt, string cmd)
    {
        int reslut = dt.GetInt("reslut");
        if (cmd.Equals("beKicked"))
        {
            if (reslut == 0)
            {
                m_teamCurrent.removePlayerInfo(u_id);
                //清理本地队伍
                m_teamCurrent = null;
            }
        }
        else
            if (cmd.Equals("kickUserSuccess"))
            {
                if (reslut == 0)
                {
                    string resultName = dt.GetUtfString("kickUid");
                    m_teamCurrent.removePlayerInfo(resultName);
                }
            }
        C_TeamPanelManager.g_result = true;
        C_TeamPanelManager.g_removeuser = true;
        C_TeamPanelManager.g_refreshmyteam = true;
        C_MyTeamPanelManager.g_refresh = true;
        C_MyTeamPanelManager.g_refreshmyteam = true;
    }

    public void handleChangeLeader(ISFSObject dt, string cmd)
    {
        int reslut = dt.GetInt("reslut");
        string newLeaderUid = dt.GetUtfString("newLeader");
        // The leader is only replaced when the server reports 0 and the player is in a team.
        // Otherwise the panel is still told, with g_result false.
        if (reslut == 0 && m_teamCurrent != null)
        {
            m_teamCurrent.TeamLeader = newLeaderUid;
            C_TeamPanelManager.g_result = true;
            C_TeamPanelManager.g_giveupheader = true;
            C_TeamPanelManager.g_refreshmyteam = true;
            C_MyTeamPanelManager.g_refresh = true;
            C_MyTeamPanelManager.g_refreshmyteam = true;
        }
        else
        {
            C_TeamPanelManager.g_result = false;
            C_TeamPanelManager.g_giveupheader = true;
        }
    }

    /// <summary>
    /// Pushes from the server about a teammate entering or leaving battle change only the current
    /// team's member state, and nothing happens while the player has no team.
    /// </summary>
    public void handlePlayerStateChange(ISFSObject dt, string cmd)
    {
        if (m_teamCurrent != null)
        {
            string uid = dt.GetUtfString("u_id");
            if (cmd.Equals("joinBattle"))
            {
                m_teamCurrent.playerJoinBattle(uid);
            }
            else if (cmd.Equals("leftBattle"))
            {
                m_teamCurrent.playerLeftBattle(uid);
            }
            C_TeamPanelManager.g_refreshmyteam = true;
            C_MyTeamPanelManager.g_refreshmyteam = true;
        }
    }

    /// <summary>
    /// A false reslut is ignored. For normalpk and arenaPK, request and requestSucces show a
    /// dialog, cancel hides the send dialog, and accept builds m_pkZone and enters a PK battle at
    /// the current difficulty. duelpk only shows dialogs.
    /// </summary>
    public void handlePvpSystem(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");
        string command = dt.GetUtfString("command");

        bool result = dt.GetBool("reslut");
        if (result)
        {
            if (method.Equals("normalpk") || method.Equals("arenaPK"))
            {
                if (command.Equals("request"))
                {
                    PVPSystemTip(method, command, dt);
                }
                else
                    if (command.Equals("requestSucces"))
                    {
                        PVPSystemTip(method, command, dt);
                    }
                    else
                        if (command.Equals("cancel"))
                        {
                            C_PVPQueRen.HidePVP01Send();
                        }
                        else if (command.Equals("accept"))
                        {
                            string roomName = dt.GetUtfString("roomName");
                            int levelID = dt.GetInt("levelID");
                            int districtID = dt.GetInt("districtID");
                            string opponentid = dt.GetUtfString("opponentID");

                            m_pkZone = new Team();
                            m_pkZone.m_strTeamName = roomName;
                            ISFSArray teamObjArr = dt.GetSFSArray("TeamData");
                            // Players are read from index 0 of TeamData, then the battle manager
                            // is started in PK mode with this room name.
                            m_pkZone.getTeamPlayer(teamObjArr, 0);
                            BattleZoneManager.getInstants().playerJoinBattle((int)Battle_Server_Mode.PK_Battle, levelID, districtID, roomName, G_GameDataCentre.currentDifficulty, 0, 0);


                        }
            }
            else if (method.Equals("duelpk"))
            {
                if (command.Equals("request"))
                {
                    PVPSystemTip(method, command, dt);
                }
                else
                    if (command.Equals("requestSucces"))
                    {
                        PVPSystemTip(method, command, dt);
                    }
            }
        }
        else
        {

        }

    }

    public void PVPSystemTip(string method, string command, ISFSObject dt)
    {
        string showLog = string.Empty;
        // Saved so that whichever dialog button is pressed later knows whom to answer.
        opponentID = dt.GetUtfString("opponentID");
        int opponentLV = dt.GetInt("opponentLV");
        string opponentName = dt.GetUtfString("opponentName");
        int opponentPrf = dt.GetInt("Profession");

        // Picks a text key from the opponent's profession. Any value not listed keeps the first
        // key, the same one the warrior gets.
        string jiObj = "kchikuang";
        if (opponentPrf == (int)Character_Profession_Type.W_Warrior)
        {
            jiObj = "kchikuang";
        }
        else if (opponentPrf == (int)Character_Profession_Type.M_Writer)
        {
            jiObj = "kxingshushi";
        }
        else if (opponentPrf == (int)Character_Profession_Type.Q_Swordman)
        {
            jiObj = "kwudao";
        }
        else if (opponentPrf == (int)Character_Profession_Type.H_Witch)
        {
            jiObj = "kmoxia";
        }

        if (method.Equals("normalpk"))
        {
            if (command.Equals("request"))
            {
                // A request that arrives during battle gets no dialog and no reply.
                if (BattleZoneManager.getInstants().state == (int)Battle_State_Type.Not_Inbattle)
                {
                    string msg = "[2af1f4]" + opponentName + "[-]" + "[ff0000]" + Z_Tools.ui_chars_get(jiObj) + opponentLV + Z_Tools.ui_chars_get("jik") + "[-]";
                    string msg1 = Z_Tools.ui_chars_get("yaoqingnijinyin");
                    string msg2 = "[c9b076]" + Z_Tools.ui_chars_get("qiecuobuhuigei") + "[-]";
                    // The three parts are joined with ";" for ShowPVP01Reciv. Name, profession and
                    // level sit inside bracketed markup tags around each part.
                    showLog = msg + ";" + msg1 + ";" + msg2;
                    C_PVPQueRen.ShowPVP01Reciv(showLog, PVP_RequestYES, PVP_RequestNO, 30);
                }
            }
            else if (command.Equals("requestSucces"))
            {
                string msg = Z_Tools.ui_chars_get("nixiang") + "[2af1f4]" + opponentName + "[-]" + "[ff0000]" + Z_Tools.ui_chars_get(jiObj) + opponentLV + Z_Tools.ui_chars_get("jik") + "[-]";
                string msg1 = Z_Tools.ui_chars_get("tishuleqiecuo");
                string msg2 = string.Empty;
                showLog = msg + ";" + msg1 + ";" + msg2;
                C_PVPQueRen.ShowPVP01Send(showLog, PVP_RequestSuccesNO, 30);
            }
            else if (command.Equals("cancel"))
            {
            }
            else if (command.Equals("accept"))
            {

            }
        }

        if (method.Equals("duelpk"))
        {
            // A duel request is shown only outside battle, as one text with a newline instead of
            // ";" separators.
            if (command.Equals("request") && BattleZoneManager.getInstants().state == (int)Battle_State_Type.Not_Inbattle)
            {

                showLog = "[2af1f4]" + opponentName + "[-]" + "[ff0000]" + Z_Tools.ui_chars_get(jiObj) + opponentLV + Z_Tools.ui_chars_get("jik") + "[-]" + Z_Tools.ui_chars_get("yaoqingnijinxingsidou") + "\n[c9b076]" + Z_Tools.ui_chars_get("sidoujujueyaoqiu") + "[-]";
                C_PVPQueRen.ShowPVP01Reciv(showLog, PVP_RequestYES, PVP_RequestNO, 30);
            }
            else if (command.Equals("requestSucces"))
            {
                int myLevel = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
                string gcg = string.Empty;
                // The gap is checked both ways. With opponentLV 25 and myLevel 14 the gap is 11,
                // so the first key is chosen. A gap of 9 either way leaves gcg empty.
                if (opponentLV - myLevel >= 10)
                {
                    gcg = Z_Tools.ui_chars_get("sidoulvupten");
                }
                else if (myLevel - opponentLV >= 10)
                {
                    gcg = Z_Tools.ui_chars_get("sidoulvdownten");
                }
                else
                {
                    gcg = string.Empty;
                }
                showLog = Z_Tools.ui_chars_get("nixiang") + "[2af1f4]" + opponentName + "[-]" + "[ff0000]" + Z_Tools.ui_chars_get(jiObj) + opponentLV + Z_Tools.ui_chars_get("jik") + "[-]" + Z_Tools.ui_chars_get("sidoudengdaihuiying") + "\n[c9b076]" + Z_Tools.ui_chars_get(gcg) + "[-]";

                C_PVPQueRen.ShowPVP01Send(showLog, PVP_RequestSuccesNO, 30);
            }
        }
    }

    /// <summary>
    /// Only acts when an opponent uid is stored. The reply always goes out as normalpk, including
    /// from dialogs opened for a duel.
    /// </summary>
    public void PVP_RequestYES()
    {
        if (!opponentID.Equals(string.Empty) && opponentID != null)
        {
            pvpSystem("normalpk", "accept", opponentID);
        }
    }

    /// <summary>
    /// Declines through the same normalpk cancel as PVP_RequestSuccesNO, toward the stored
    /// opponent.
    /// </summary>
    public void PVP_RequestNO()
    {
        if (!opponentID.Equals(string.Empty) && opponentID != null)
        {
            pvpSystem("normalpk", "cancel", opponentID);
        }
    }

    /// <summary>
    /// Attached to the send-side dialog, so closing it cancels the player's own outgoing request.
    /// </summary>
    public void PVP_RequestSuccesNO()
    {
        if (!opponentID.Equals(string.Empty) && opponentID != null)
        {
            pvpSystem("normalpk", "cancel", opponentID);
        }
    }
    #endregion ----- end  Event logic Handle (Recived)-- //
}

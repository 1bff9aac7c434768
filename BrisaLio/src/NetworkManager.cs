/*
 * Connects the client to a SmartFox server and sends it player requests. Awake puts the component
 * in a static slot that getInstants reads. Login runs from setStart through loginInUser to OnLogin
 * or OnLoginError, and OnLogin sets bits in SConnectionGUI.connectState. Once bit 1 of that mask
 * is set and the connection is live, Update ticks the ServerSendList queue, the main-zone
 * TimeManager, several energy timers and the throttled position sends, and about once a second it
 * merges pending InfoCount records. Most other methods build an SFSObject and pass it to
 * ServerSendList.addANewMessage; many switch to BattleZoneManager.sendMessage when
 * BattleZoneManager's state is 6, and friend requests go through ChatManager instead. The
 * PlayerShowInfo list kept here is pruned of dead entries each time it is walked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using System.Collections;
using LitJson;

/// <summary>
/// A MonoBehaviour reached through getInstants. It must be in a loaded scene so that Awake can
/// store it, and code that asks for the instance before then gets null.
/// </summary>
public class NetworkManager : MonoBehaviour {
	
	/// <summary>
	/// Raised near the end of OnLogin. By then connectState bits 4 and 1 are set and the new
	/// TimeManager has started syncing, but the Loading scene has not started loading. With no
	/// subscribers the field is null and the null check skips the call.
	/// </summary>
	public event Action onLoginFinish;
	
	public string unserName;
	/// <summary>
	/// setStart sets this to 1 right after it sends the login request, so 1 means a login was
	/// attempted, not that it succeeded.
	/// </summary>
	public int InitOver;
	
	public float AveragePing;
	public float[] AveragePingList = new float[20];
	
	[HideInInspector] public int NetWorkID;
	float fpsTimePass = 0;
	float fps = 0;
	bool notSet = false;
	
	string zone = string.Empty;
	string loginErrorMessage = string.Empty;
	
	/// <summary>
	/// Backing slot for getInstants. Each Awake overwrites it with the newest instance, and
	/// OnDestroy clears it only when the instance being destroyed is still the one stored.
	/// </summary>
	static NetworkManager Instants = null;
	
	/// <summary>
	/// Shown-player components owned by this manager. Every walk over it runs from the last index
	/// down to 0, so RemoveAt on a dead entry never shifts an entry not yet visited. Unity's
	/// overloaded null test also treats destroyed components as null, so entries destroyed
	/// elsewhere get pruned on the next walk.
	/// </summary>
	private List<PlayerShowInfo> playerShowInfoList = new List<PlayerShowInfo>();
	
	
	/// <summary>
	/// Value of sendTime at the last transform actually passed on. Starting at -1 lets the first
	/// call go out: with sendTime 0 the gap is 0 - (-1) = 1, which is not below maxTime 1, so
	/// sendPlayerTransform sends at once.
	/// </summary>
	public float preSendTime = -1;
	/// <summary>
	/// Minimum gap, in sendTime seconds, between two transform sends. Calls inside the gap are held
	/// in preCurTransform and preDesTransform until updataSendTransform flushes them.
	/// </summary>
	public float maxTime = 1f;
	/// <summary>
	/// Seconds that Update gathers toward the next merge of ServerSendList.tmp_infoCountList. It is
	/// reset to 0 rather than reduced by 1, so each period runs slightly longer than one second.
	/// </summary>
	float timedelyed = 0;
	/// <summary>
	/// Clock for transform throttling. It only advances inside updataSendTransform, and only while
	/// BattleZoneManager's state is 0, so in any other state the throttle window does not move on.
	/// </summary>
	public float sendTime = 0;
	public NetworkTransform preCurTransform;
	public NetworkTransform preDesTransform;
	/// <summary>
	/// False while a throttled transform is waiting in the two pre fields. updataSendTransform
	/// sends the held pair with isUpdate true and then sets this back to true.
	/// </summary>
	public bool hasSend = true;
	public int sendNum = 0;
    /// <summary>
    /// Update compares this with the text "PlayerInfo". Player pass time and energy refresh advance
    /// only while it holds exactly that text.
    /// </summary>
    public string getAServerMessage = string.Empty;
	
	string[] roomStrings;
	int roomSelection = -1;
	
	/// <summary>
	/// Stores this component as the shared instance. A second NetworkManager that wakes later takes
	/// the slot from the first.
	/// </summary>
	void Awake(){
		Instants = this;
	}
	
	/// <summary>
	/// The identity check stops an older instance, destroyed after a newer one has woken, from
	/// clearing the newer one's slot.
	/// </summary>
	void OnDestroy(){
		if (this == Instants) {
			Instants = null;
		}
	}
	
	/// <summary>
	/// Returns null before any Awake has run and after the stored instance is destroyed. A method
	/// call on that null result throws NullReferenceException.
	/// </summary>
	public static NetworkManager getInstants() {
		return Instants;
	}
	
	/// <summary>
	/// Returns the list itself, not a copy, so a caller that adds or removes entries changes what
	/// the other list methods walk.
	/// </summary>
	public List<PlayerShowInfo> getPlayerShowInfoList() {
		return playerShowInfoList;
	}
	
	/// <summary>
	/// Searches from the last entry back, so if two entries share a uid, the one added later is
	/// returned. On the way it removes null entries, and destroys entries whose C_Player_showInfo
	/// is null. It returns null when nothing matches, and a null u_id throws as soon as an entry
	/// with a C_Player_showInfo is compared.
	/// </summary>
	public PlayerShowInfo getPlayerShowInfoByUid(string u_id) {
		int size = playerShowInfoList.Count;
		for (int i = size - 1; i > -1; --i) {
			PlayerShowInfo curPlayerShowInfo = playerShowInfoList[i];
			// The component is gone or destroyed, so drop the entry and keep later lookups from
			// tripping on it.
			if (null == curPlayerShowInfo) {
				playerShowInfoList.RemoveAt(i);
			}else {
				C_Player_showInfo curCPlayerShowInfo = curPlayerShowInfo.getcPlayerShowInfo();
				if (curCPlayerShowInfo == null) {
					playerShowInfoList.RemoveAt(i);
					// Unity only removes a destroyed object at the end of the frame, so the
					// component is disabled first to stop it running for the rest of this frame.
					curPlayerShowInfo.enabled = false;
					UnityEngine.Object.Destroy(curPlayerShowInfo);
				}else {
					if (u_id.Equals(curCPlayerShowInfo.getM_uid())) {
						return curPlayerShowInfo;
					}
				}
				
			}
		}
		return null;
	}
	
	/// <summary>
	/// Tears down every shown player. The G_CityCreatePlayerHandler copy goes first when it exists,
	/// then each listed GameObject is hidden and destroyed, and at the end the list is cleared so
	/// later lookups start from empty.
	/// </summary>
	public void destroyPlayShowInfo() {
		if(G_CityCreatePlayerHandler.isExist()){
			G_CityCreatePlayerHandler.getInstance().destroyPlayShowInfo();
		}
		int size = playerShowInfoList.Count;
		for(int i = size-1 ; i >-1 ; --i) {
			PlayerShowInfo curPlayerShowInfo = playerShowInfoList[i];
			if (null != curPlayerShowInfo) {
				GameObject curGameObject = curPlayerShowInfo.gameObject;
				if(null != curGameObject){
					// Destroy only takes effect at frame end, so SetActive(false) hides the player
					// at once. The whole GameObject is destroyed, not just the component.
					curGameObject.SetActive(false);
					curPlayerShowInfo.enabled = false;
					UnityEngine.Object.Destroy(curGameObject);
				}else {
					curPlayerShowInfo.enabled = false;
					UnityEngine.Object.Destroy(curPlayerShowInfo);
				}
			}
		}
		playerShowInfoList.Clear();
	}
	
	/// <summary>
	/// Removes every entry whose uid matches, not just the first, because the loop carries on after
	/// a hit. Null entries and entries without a C_Player_showInfo are pruned the same way as in
	/// getPlayerShowInfoByUid. G_CityCreatePlayerHandler is told about the uid first, when it
	/// exists.
	/// </summary>
	public void destroyPlayerByUid( string uid){
		if(G_CityCreatePlayerHandler.isExist()){
			G_CityCreatePlayerHandler.getInstance().destroyPlayerByUid(uid);
		}
		int size = playerShowInfoList.Count;
		
		for (int i = size-1; i > -1; --i) {
			PlayerShowInfo curPlayerShowInfo = playerShowInfoList[i];
			
			if (null == curPlayerShowInfo) {
                playerShowInfoList.RemoveAt(i);
            } else {
				C_Player_showInfo curCPlayerShowInfo = curPlayerShowInfo.getcPlayerShowInfo();
				if (curCPlayerShowInfo == null) {
					playerShowInfoList.RemoveAt(i);
					curPlayerShowInfo.enabled = false;
					UnityEngine.Object.Destroy(curPlayerShowInfo);
				} else {
					if (uid.Equals(curCPlayerShowInfo.getM_uid()))
	                {
	                    // The entry leaves the list before its object is torn down, so the list
	                    // never holds a player that is being destroyed.
	                    playerShowInfoList.RemoveAt(i);
	                    GameObject gameObject = curPlayerShowInfo.gameObject;
						if (null == gameObject)
	                    {
	                        curPlayerShowInfo.enabled = false;
	                        UnityEngine.Object.Destroy(curPlayerShowInfo);
	                    }
	                    else
	                    {
	                        gameObject.SetActive(false);
	                        curPlayerShowInfo.enabled = false;
	                        UnityEngine.Object.Destroy(gameObject);
	                    }
	                }
				}
            }
		}
	}
	
	/// <summary>
	/// Shows or hides every listed player with SetActive(isShow). Hiding destroys nothing, so a
	/// later call with true brings the same players back. Dead entries and entries without a
	/// GameObject are pruned during the pass.
	/// </summary>
	public void changePlayerShowInfo(bool isShow) {
		int size = playerShowInfoList.Count;
		for (int i = size - 1; i > -1; i--) {
			PlayerShowInfo curPlayerShowInfo = playerShowInfoList[i];
            if (null == curPlayerShowInfo)
            {
                playerShowInfoList.RemoveAt(i);
            }
            else
            {
                GameObject curPlayerObject = curPlayerShowInfo.gameObject;
				if (null == curPlayerObject)
	            {
	                playerShowInfoList.RemoveAt(i);
	                curPlayerShowInfo.enabled = false;
	                UnityEngine.Object.Destroy(curPlayerShowInfo);
	            }
	            else
	            {
	                curPlayerShowInfo.gameObject.SetActive(isShow);
	            }
            }
        }
	}
	
    /// <summary>
    /// Does nothing until SConnectionGUI.smartFox exists. Otherwise it sends a login for the u_id
    /// held by PlayerDevID and marks InitOver.
    /// </summary>
    public void setStart(){
		if (null == SConnectionGUI.smartFox) {
			return;
		}
		loginInUser (PlayerDevID.getInstants().u_id);

		// Set straight after the send, before any reply has arrived.
		InitOver = 1;
	}
	
	// Update is called once per frame
	void Update () {
		// All per-frame work waits until bit 1 of connectState is set (OnLogin sets it after a
		// successful login) and the SmartFox connection reports it is connected. Before that,
		// Update returns at once.
		if((SConnectionGUI.connectState & 1) == 0 ){
		}else {
			if(null == SConnectionGUI.smartFox || !SConnectionGUI.smartFox.IsConnected) {
			return;
		}
			// The send queue and the main-zone TimeManager are ticked every frame while logged in.
			// TimeManager.mainZoneInstance is the object OnLogin creates.
			ServerSendList.getInstants().updata();
			TimeManager.mainZoneInstance.Update();
			// Passing time is added to the player's basic info only when base data is no longer
			// loading, a player manager with basic info exists and getAServerMessage reads
			// "PlayerInfo". The energy check runs under the same condition.
			if (!G_GameDataCentre.isLoadBaseData 
				&& null != Z_Player_Manager.Instants 
				&& null != Z_Player_Manager.Instants.getPlayeInfo()
			    && getInstants().getAServerMessage == "PlayerInfo"
				) {
				Z_Player_basicInfo player_Info = Z_Player_Manager.Instants.getPlayeInfo();
				player_Info.updataPassTime(Time.deltaTime);
				G_PulsePanelManager.CheckfreshEnergy();
			}
			Z_Jingjie_Manager.UpdateJIngjieEnergyReplyTime();
			G_PulsePanelManager.UpdateJIngMaiEnergyFixTime();

			// Sends any transform held back by sendPlayerTransform once maxTime has passed since
			// the last send.
			updataSendTransform();
			timedelyed+= Time.deltaTime;
			// About once a second the InfoCount records gathered by ServerSendList are merged into
			// the player's count info. At 60 frames a second, timedelyed passes 1 after about 61
			// frames and then starts again from 0.
			if (timedelyed > 1) {
				timedelyed = 0;
				// The list is only cleared after a merge. While there is no player manager or
				// count info, the records stay queued until a later period.
				if(null != Z_Player_Manager.getInstants() && null != Z_Player_Manager.getInstants().getPlayerinfoCount()){
					for(int i = 0 ; i < ServerSendList.getInstants().tmp_infoCountList.Count ; ++i){
						InfoCount infoCount = ServerSendList.getInstants().tmp_infoCountList[i];
						Z_Player_Manager.getInstants().getPlayerinfoCount().UpdateInfoCount(infoCount);
					}
					ServerSendList.getInstants().tmp_infoCountList.Clear();
				}
			}
			OrderCheckControl.getInstance().updataOrder();
        }
	}
	
	public void OnUserLeaveRoom(BaseEvent evt) {
	}

	/// <summary>
	/// Handles a successful login. It sets bit 4 and then bit 1 of connectState, records the zone
	/// in the history list and the saved menu position, restarts the main-zone TimeManager, frees
	/// unused assets, notifies onLoginFinish subscribers and only then starts loading the Loading
	/// scene. Setting bit 1 is what lets Update begin its per-frame work.
	/// </summary>
	public  void OnLogin(BaseEvent evt) {
		SConnectionGUI.connectState |= 4;
		C_WaiteControl.HideDialog();
        LoginZoneManager.getInstants().dectorySmart();
		ZoneControl.getInstance().updateHistroyList(PlayerDevID.getInstants().zone);
		G_PlayerPrefsHandler.getInstance().updateHistoryPositionForZoneId(PlayerDevID.getInstants().zone.getId(),MainMenuManager.getInstance().currentIndex);
		SConnectionGUI.connectState |= 1;

		// A fresh TimeManager replaces the one from any earlier login, so Update ticks only the
		// new one, and it starts syncing straight away.
		TimeManager.mainZoneInstance = new TimeManager();
		TimeManager.InstanceForMainZone.startSyn();
		// In Unity this call returns an AsyncOperation and runs in the background, so it does not
		// block the rest of the handler.
		Resources.UnloadUnusedAssets();
		
		// Subscribers run before the scene load is requested, so they still see the current scene.
		if(null != onLoginFinish){
			onLoginFinish();
		}
        Application.LoadLevelAsync("Loading");
		
	}

	/// <summary>
	/// Any login error hides the wait dialog. Only errorCode "5" also opens a confirmation box,
	/// whose OK button calls okHandler. Params are read as text, so the code is matched as a
	/// string, not a number.
	/// </summary>
	public void OnLoginError(BaseEvent evt) {
		C_WaiteControl.HideDialog();
        foreach (DictionaryEntry entry in evt.Params)
        {
            string key = entry.Key.ToString();
            string val = entry.Value.ToString();
        }
		
		// The code throws if the event has no "errorCode" entry.
		string errstring = evt.Params ["errorCode"].ToString();
		// Other error codes stop after hiding the dialog and show nothing more.
		if(errstring.Equals("5")){
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("fuwuqiyimanqingchongshi"), okHandler);
		}
	}
	
	/// <summary>
	/// Runs when the player confirms the login error box, and gives player control back through
	/// Const.setGameActorControl(true).
	/// </summary>
	private  void okHandler() {
		Const.setGameActorControl(true);
	}
	
	/// <summary>
	/// Sets bit 8 of connectState. Update only checks bit 1.
	/// </summary>
	public void OnRoomJoin(BaseEvent evt) {
		SConnectionGUI.connectState |= 8;
		}
	
	public void OnLogout(BaseEvent evt) {
	}

    void JoinRoom()
    {
    }
	
	/// <summary>
	/// Sends a SmartFox LoginRequest, with dev_id as the user name, into the zone named by
	/// G_GameDataCentre.getMainName, and keeps that name in the zone field. SConnectionGUI.smartFox
	/// must be non-null: setStart checks this, but direct callers must make sure of it themselves.
	/// </summary>
	public void loginInUser(string dev_id){
		
		zone = G_GameDataCentre.getMainName();
		// The request carries no password, so dev_id alone identifies the user to the zone.
		LoginRequest request = new LoginRequest(dev_id, string.Empty, zone);
		SConnectionGUI.smartFox.Send(request);
	}
	
	public void getUserBasicInfo(string u_id){
		return;
	}
	
	/// <summary>
	/// Asks for all of the player's data under the message name "PlayerInfo", which is also the
	/// text Update looks for in getAServerMessage. devID and zoneId are read from PlayerDevID,
	/// whose zone must already be set or getId throws.
	/// </summary>
	public void getUserInfo(string u_id , string method , int sceneID) {
    	SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("u_id", u_id);
		sfso.PutUtfString("method", method);
		sfso.PutUtfString("Key","getData.ALL");
		sfso.PutUtfString("devID", PlayerDevID.getInstants().DevID);
   		sfso.PutUtfString("zoneId", PlayerDevID.getInstants().zone.getId());
   		ServerSendList.getInstants().addANewMessage(4 , "PlayerInfo", sfso);
   }
	//restart bd infomation
	public void restartDBInfo(){
		// Sends resetMemcacheRequest for the zone MainZone. Unlike most requests here, the payload
		// carries no user id.
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "resetMemcacheRequest");
		sfso.PutUtfString("Zone", "MainZone");
		ServerSendList.getInstants().addANewMessage(4 , "resetMemcacheRequest", sfso);
	}
	
	//调用extionsion 请求时间信息
	public void TimeSyncRequest(){
		// The payload is empty, so the message name "Time" alone makes up the request.
		ServerSendList.getInstants().addANewMessage("Time", new SFSObject());
	}
	
	/// <summary>
	/// The event type, change type, condition and fujian are sent as plain ints under the
	/// WorldEvent name.
	/// </summary>
	public void upLoadWorldEventInfo(string method ,int type , int changeType , int cond , int fujian){
    	SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
   		sfso.PutUtfString("Key", "upLoadWorldEventInfo");
		sfso.PutUtfString("method", method);
		sfso.PutInt("type", type);
		sfso.PutInt("changeType", changeType);
		sfso.PutInt("cond", cond);
		sfso.PutInt("fujian", fujian);
		// Uses the ServerSendList overload that takes a leading 4 unless BattleZoneManager's state
		// is exactly 6, in which case the message goes through BattleZoneManager instead.
		if(BattleZoneManager.getInstants().state != 6) {
   			ServerSendList.getInstants().addANewMessage(4 , "WorldEvent", sfso);
		} else {
			BattleZoneManager.getInstants().sendMessage("WorldEvent", sfso);
		}
	}
	
	/// <summary>
	/// task_ids and task_states go out as two separate int arrays, so position i in one belongs
	/// with position i in the other.
	/// </summary>
	public void changeTaskState(int []task_ids , int []task_states){
		SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("Key", "checkTaskInfo");
		sfso.PutUtfString("method", "updataTaskStates");
		sfso.PutIntArray("task_ids", task_ids);
		sfso.PutIntArray("task_states", task_states);
		if(BattleZoneManager.getInstants().state == 6) {
			BattleZoneManager.getInstants().sendMessage("TaskInfo", sfso);
		}else {
			ServerSendList.getInstants().addANewMessage(4 , "TaskInfo", sfso);
		}
	}
	
	/// <summary>
	/// The extra values needed in args depend on method, and passing too few throws
	/// IndexOutOfRangeException. For example, ("PlayerAddTask", 7, 9, 42) writes task_id 7, type 9
	/// and npcID 42.
	/// </summary>
	public void checkTaskInfo(string method , int id , params int []args) {
    	SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("Key", "checkTaskInfo");
		sfso.PutUtfString("method", method);
		sfso.PutInt("task_id", id);
		if(method.Equals("SetTrack")){
			sfso.PutInt("Tracking", args[0]);						//更改 track状态
		}else if(method.Equals("FinishLogic")){
			sfso.PutInt("type", args[0]);							//参数1 事件类型
			sfso.PutInt("changeType", args[1]);						//参数2 事件发生地点确实ID
			sfso.PutInt("cond", args[2]);							//参数3 事件更改确定参数
		}else if(method.Equals("PlayerGiveUpTask")) {
			sfso.PutInt("task_State", args[0]);
		}else if (method.Equals("PlayerAddTask")){
			sfso.PutInt("type", args[0]);
			// For PlayerAddTask the first arg is the type. Type 20 stores the second arg as
			// preTaskID, 9 as npcID and 8 as sceneID; any other type sends only the type.
			if (args[0] == 20){
				sfso.PutInt("preTaskID", args[1]);
			} else if (args[0] == 9) {
				sfso.PutInt("npcID", args[1]);
			} else if (args[0] == 8) {
				sfso.PutInt("sceneID", args[1]);
			}
		} else if (method.Equals("RequestDialyTask")){
			// Writes the same method text that is already in the payload, so this branch leaves it
			// unchanged. Methods that no branch names send only u_id, Key, method and task_id.
			sfso.PutUtfString("method", "RequestDialyTask");
		} else if (method.Equals("debugTask")){
		}else if(method.Equals("updataTaskState")) {
			sfso.PutInt("taskstate", args[0]);
		} else if (method.Equals("refreshDailyTask")) {
		}
		if(BattleZoneManager.getInstants().state == 6) {
			BattleZoneManager.getInstants().sendMessage("TaskInfo", sfso);
		}else {
   			ServerSendList.getInstants().addANewMessage(4 , "TaskInfo", sfso);
		}
	}
	
	//map jingjie quyu
	public void sendJingJieInfo(string method , int count = 0 , ISFSArray sfsa = null , int buttonID = 0 , int energy = 0 , int lajiNum = 0) {
    	// Each case adds only the value it needs and sends under "playerJingJieInfo". An unknown
    	// method builds the payload but sends nothing. For example, ("lajiButtonClick", lajiNum:
    	// 3) sends method, u_id and lajiNum 3, and count, buttonID and energy are ignored.
    	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", method);
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		// composeJingYuan is the only case that sends two values: buttonID, and lajiNum under the
		// key num.
		switch(method) {
			case "innerButtonClick":
				sfso.PutInt("randCount", count);
				ServerSendList.getInstants().addANewMessage("playerJingJieInfo" , sfso);
				break;
			case "outterButtonClick":
				sfso.PutInt("buttonID", buttonID);
				ServerSendList.getInstants().addANewMessage("playerJingJieInfo" , sfso);
				break;
			case "composeJingYuan":
				sfso.PutInt("buttonID", buttonID);
				sfso.PutInt("num", lajiNum);
				ServerSendList.getInstants().addANewMessage("playerJingJieInfo" , sfso);
				break;
			case "lajiButtonClick":
				sfso.PutInt("lajiNum", lajiNum);
				ServerSendList.getInstants().addANewMessage("playerJingJieInfo" , sfso);
				break;
			case "oneButtonGenerateJingYuan":
				sfso.PutInt("randCount", count);
				ServerSendList.getInstants().addANewMessage("playerJingJieInfo" , sfso);
				break;
			case "oneButtonGetExp":
				ServerSendList.getInstants().addANewMessage("playerJingJieInfo" , sfso);
				break;
			case "freshJingJieEnergy":
				sfso.PutInt("jingJieEnergy", energy);
				ServerSendList.getInstants().addANewMessage("playerJingJieInfo" , sfso);
				break;
            case "oneKeySell":
				ServerSendList.getInstants().addANewMessage("playerJingJieInfo", sfso);
                break;
			// Unknown methods fall through to here, and nothing is sent.
			default:
				break;
		}
	}
	
	/// <summary>
	/// Uses the same playerJingJieInfo channel as sendJingJieInfo but sends no u_id.
	/// </summary>
	public void lightTombStone(int index) {
        SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "lightTombstone");
        sfso.PutInt("index", index);
        ServerSendList.getInstants().addANewMessage("playerJingJieInfo", sfso);
    }
	
	#region 玩家好友API
	/// <summary>
	/// tmpList is only read by showTmpFriendList, and tmpFriends is read by all three named cases,
	/// so a null list throws only in the cases that read it. For example, showTmpFriendList with
	/// tmpList holding users A and B and tmpFriends holding C sends data [A, B], uidList [C] and
	/// Count.
	/// </summary>
	public void sendPlayerFriendInfo(string method, List<Friend> tmpList, int count, List<Friend> tmpFriends) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", method);
		sfso.PutUtfString("Key", "playerFriendInfo");
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		switch (method) {
			case "showTmpFriendList":
				ISFSArray sfsa = new SFSArray();
				for (int i = 0; i < tmpList.Count; ++i) {
					sfsa.AddUtfString(tmpList[i].getU_id());
				}
				sfso.PutSFSArray("data", sfsa);
				sfsa = new SFSArray();
				for (int i = 0; i < tmpFriends.Count; ++i) {
					sfsa.AddUtfString(tmpFriends[i].getU_id());
				}
				sfso.PutSFSArray("uidList", sfsa);
				sfso.PutInt("Count", count);
				break;
			case "showMoreTmpFriend":
				ISFSArray sfsa2 = new SFSArray();
				for (int i = 0; i < tmpFriends.Count; ++i) {
					sfsa2.AddUtfString(tmpFriends[i].getU_id());
				}
				sfso.PutSFSArray("uidList", sfsa2);
				sfso.PutInt("Count", count);
				break;
			case "addAllTmpOnce":
				ISFSArray sfsa3 = new SFSArray();
				for (int i = 0; i < tmpFriends.Count; ++i) {
					sfsa3.AddUtfString(tmpFriends[i].getU_id());
				}
				sfso.PutSFSArray("uidList", sfsa3);
				break;
			default:
				break;
			
		}
		// Friend messages go through ChatManager, not ServerSendList, and only while its state is
		// 1. In any other state the payload is dropped without an error.
		ChatManager curChatManager = ChatManager.getInstance();
		if (curChatManager.state == 1) {
			curChatManager.sendMessage("playerFriendInfo", sfso);
		}
	}
	
	/// <summary>
	/// Joins the ids with a bar, so ("u1", "u2") becomes "u1|u2", and sends that as the single f_id
	/// of a deleteFriend request through the string overload.
	/// </summary>
	public void sendDeletePlayerFriends(params string[] uIDs) {
		getInstants().sendPlayerFriendInfo("deleteFriend", string.Join("|", uIDs));
	}
	
	/// <summary>
	/// Each method reads only its own optional parameters and ignores the rest. For example,
	/// sendFlower with uID, fName and flowerNum 5 writes f_id, f_name and flowerNum 5, while type,
	/// agree and levelID are left out. Names that no case lists send only the method, Key and u_id.
	/// </summary>
	public void sendPlayerFriendInfo(string method, string uID = "", int type = 0, bool agree = true,
		ISFSArray handleMessgeUIDs = null, int handleType = 0, string fName = "", int flowerNum = 0, int levelID = 0) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", method);
		sfso.PutUtfString("Key", "playerFriendInfo");
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		switch (method) {
			case "requesttmpUser Info":
				break;
			case "getFriendList":
				break;
			case "addFriend":
				sfso.PutUtfString("f_id", uID);
				sfso.PutUtfString("f_name", fName);
				sfso.PutBool("agree", agree);
				sfso.PutInt("type", type);
				break;
			case "deleteFriend":
				sfso.PutUtfString("f_id", uID);
				break;
			case "applyMessage":
				sfso.PutUtfString("f_id", uID);
				break;
			case "repplyMessage":
				sfso.PutUtfString("f_id", uID);
				break;
			case "addEnemy":
				break;
			case "setFriendMessageHandle":
				sfso.PutSFSArray("uIDs", handleMessgeUIDs);
				sfso.PutInt("type", handleType);
				break;
			case "addTmpFriend":
				sfso.PutUtfString("f_id", uID);
				sfso.PutUtfString("f_name", fName);
				break;
			case "addAllTmpOnce":
				break;
			case "sendFlower":
				sfso.PutUtfString("f_id", uID);
				sfso.PutUtfString("f_name", fName);
				sfso.PutInt("flowerNum", flowerNum);
				break;
			case "buyFlower":
				sfso.PutInt("flowerNum", flowerNum);
				break;
			case "verifyIfExist":
				sfso.PutUtfString("f_id", uID);
				break;
			case "findFriends":
				sfso.PutInt("levelID", levelID);
				break;
			default:
				break;
		}
		// Same gate as the list overload: nothing is sent unless ChatManager's state is 1.
		ChatManager curChatManager = ChatManager.getInstance();
		if (curChatManager.state == 1) {
			curChatManager.sendMessage("playerFriendInfo", sfso);
		}
	}
	#endregion
	
	#region 玩家Pulse API
	/// <summary>
	/// chongXue sends item_pid under the key chongXueType, together with the rank and pulse id.
	/// useItem sends only the common fields. freshEnergy is the only case that may go through
	/// BattleZoneManager. Any other method sends nothing.
	/// </summary>
	public void sendPlayerPulseInfo(string method, int pulseID = 0, int chongXueRank = 0, string item_pid = "", int chongXueEnergy = 0) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", method);
		sfso.PutUtfString("Key", "playerPulseInfo");
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		switch (method) {
			case "chongXue":
				sfso.PutInt("curXueRank", chongXueRank);
				sfso.PutInt("pulseID", pulseID);
				sfso.PutUtfString("chongXueType", item_pid);
				ServerSendList.getInstants().addANewMessage("playerPulseInfo", sfso);
				break;
			case "useItem":
				ServerSendList.getInstants().addANewMessage("playerPulseInfo", sfso);
				break;
			case "freshEnergy":
				// freshEnergy uses the leading-4 overload outside battle state 6, unlike the other
				// two cases.
				if (BattleZoneManager.getInstants().state != 6) {
					ServerSendList.getInstants().addANewMessage(4, "playerPulseInfo", sfso);
				} else {
					BattleZoneManager.getInstants().sendMessage("playerPulseInfo", sfso);
				}
				break;
			default:
				break;
		}
	}
	#endregion
	
	
	/// <summary>
	/// sfsa is passed through unchanged as soul_list.
	/// </summary>
	public void SwallSoulEaterinfo(string u_mainid , ISFSArray sfsa) {
    	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "SwallSoulEaterinfo");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("u_mainid", u_mainid);
   		sfso.PutSFSArray("soul_list", sfsa);
   		ServerSendList.getInstants().addANewMessage("SwallSoulEaterinfo" , sfso);
	}
	
	/// <summary>
	/// Uses the SwallSoulEaterinfo channel too, but with the method SoulRemove and the slot index.
	/// </summary>
	public void SwallSoulZhaiXia(string u_mainid , int index) {
    	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "SoulRemove");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("u_mainid", u_mainid);
   		sfso.PutInt("index", index);
   		ServerSendList.getInstants().addANewMessage("SwallSoulEaterinfo" , sfso);
	}
    
    /// <summary>
    /// Sends the box id, exp, level and money under keys with an m_ prefix, on the ReciveCheckinfo
    /// channel.
    /// </summary>
    public void ReciveSoulCheckinfo(string method , string box_id , int level , int exp , int money) {
    	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "ReciveCheckinfo");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("m_box_id", box_id);
   		sfso.PutInt("m_exp", exp);
   		sfso.PutInt("m_level", level);
   		sfso.PutInt("m_money", money);
   		ServerSendList.getInstants().addANewMessage("ReciveCheckinfo" , sfso);
    }
    
	//强化装备
    public void RequestEnhanceEquip(string mainid, string cailiaopid , string qianhuajiid , int num , string zhufujuanid , int zfjnum) {
    	// Sends on the setPlayerPackage channel like the other equipment requests. The three item
    	// ids go as strings and the two counts as ints.
    	SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
   		sfso.PutUtfString("method", "RequestEnhanceEquip");
		sfso.PutUtfString("c_mainid", mainid);
		sfso.PutUtfString("c_cailiaopid", cailiaopid);
		sfso.PutUtfString("c_qianhuajiid", qianhuajiid);
		sfso.PutInt("c_num", num);
		sfso.PutUtfString("zhufujuan_id", zhufujuanid);
		sfso.PutInt("zhufujuan_num", zfjnum);
   		ServerSendList.getInstants().addANewMessage("setPlayerPackage" , sfso);
    }
    
    public void AddEquipGrooveNum(string euipId){
    	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "addEquipGrooveNum");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("pid", euipId);
   		ServerSendList.getInstants().addANewMessage("setPlayerPackage" , sfso);
    }
    
    /// <summary>
    /// equipArray is forwarded as it is, under the key equipArray.
    /// </summary>
    public void DiscomposeEquip(ISFSArray equipArray){
    	SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
   		sfso.PutUtfString("method", "decomposeEquip");
		sfso.PutSFSArray("equipArray", equipArray);
   		ServerSendList.getInstants().addANewMessage("setPlayerPackage" , sfso);
    }
    
    
    /// <summary>
    /// Unlike its neighbours on setPlayerPackage, this request carries no u_id. useBaohe goes as a
    /// bool.
    /// </summary>
    public void equipChuancheng(string sourceEuipID , string destnationEquipID,bool usebaohe ){
    	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "chuancheng");
		sfso.PutUtfString("source_id",sourceEuipID);
		sfso.PutUtfString("destination_id",destnationEquipID);
        sfso.PutBool("useBaohe", usebaohe);
   		ServerSendList.getInstants().addANewMessage("setPlayerPackage" , sfso);
    }

	//获取成就
	public void getChengjiu(){
		// The achievement requests all use the leading-4 overload on the playerChengjiu channel
		// and differ only in the method and the ids they add.
		SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "getChengjiuInfo");
		
		ServerSendList.getInstants().addANewMessage(4 , "playerChengjiu", sfso);
	}

	public void getChengjiuPaiHang(){
        SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
        sfso.PutUtfString("method", "GetChengjiuRank");
   		ServerSendList.getInstants().addANewMessage(4 , "playerChengjiu", sfso);
    }

	public void getDoushi() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "getDoushiInfo");
		ServerSendList.getInstants().addANewMessage(4, "playerDoushi", sfso);
	}

	/// <summary>
	/// Reads three index fields from doushi, so a null doushi throws before anything is sent.
	/// DoushiShengji sends the same fields under a different method.
	/// </summary>
	public void DoushiJiHuo(Z_Player_DouShi doushi) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "DoushiJiHuo");
		sfso.PutInt("indexinall", doushi.index_in_all_doushi);
		sfso.PutInt("lvindex", doushi.lv_index);
		sfso.PutInt("infoindex", doushi.info_index);
		ServerSendList.getInstants().addANewMessage(4, "playerDoushi", sfso);
	}

	public void DoushiShengji(Z_Player_DouShi doushi) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "DoushiShengji");
		sfso.PutInt("indexinall", doushi.index_in_all_doushi);
		sfso.PutInt("lvindex", doushi.lv_index);
		sfso.PutInt("infoindex", doushi.info_index);
		ServerSendList.getInstants().addANewMessage(4, "playerDoushi", sfso);
	}
	
	public void getChengjiuGoods(int chengjiu_id){
		SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "GetChengjiuGoods");
		sfso.PutInt("chengjiu_id", chengjiu_id);
   		ServerSendList.getInstants().addANewMessage(4 , "playerChengjiu", sfso);
	}
    
    //获取成就奖励
    public void getChengjiuAwardGoalGoods(int chengkind , int index)
    {
        SFSObject sfso = new SFSObject();
        sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
        sfso.PutUtfString("method", "GetChengjiuAwardGoalGoods");
        sfso.PutInt("chengkind", chengkind);
        sfso.PutInt("awardindex", index);
        ServerSendList.getInstants().addANewMessage(4, "playerChengjiu", sfso);
    }
    
	//request item
	public void RequestItem(string propid , string uid){
	   	// Uses the uid passed in, not the current player's id. In battle state 6 it adds
	   	// sendMessageID 0 before handing the payload to BattleZoneManager.
	   	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", uid);
		sfso.PutUtfString("method", "RequestItem");
		sfso.PutUtfString("propid", propid);
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("setPlayerPackage", sfso);
		} else {
   			ServerSendList.getInstants().addANewMessage("setPlayerPackage" , sfso);
		}
   		
	}
	
	/// <summary>
	/// Sends only index and num, with no method or user id. cangBaoBuyTimes has the same shape on
	/// its own channel.
	/// </summary>
	public void cangBaoConsume(int index , int num) 
	{
		SFSObject sfso = new SFSObject();
   		sfso.PutInt("index", index);
   		sfso.PutInt("num", num);
   		ServerSendList.getInstants().addANewMessage("cangbaoConsume" , sfso);
	}
	
	public void cangBaoBuyTimes(int index , int num) 
	{
		SFSObject sfso = new SFSObject();
   		sfso.PutInt("index", index);
   		sfso.PutInt("num", num);
   		ServerSendList.getInstants().addANewMessage("cangbaoBuyTimes" , sfso);
	}
	
	//装备物品
	public void EquipItemFromPack(string pid , int index){
	   	// Shows the wait dialog right after queueing the request. In this class only the login
	   	// handlers hide it.
	   	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "equipItem");
		sfso.PutUtfString("pid", pid);
		sfso.PutInt("m_index", index);
   		ServerSendList.getInstants().addANewMessage("setPlayerPackage" , sfso);
   		C_WaiteControl.ShowDialog();
	}
	
	//装备物品
	public void ExchangeItemFromPackage(string TopackPID , string ToequipPID , int index){
	   	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "ExchangeItemFromPackage");
		sfso.PutUtfString("TopackPID", TopackPID);
   		sfso.PutUtfString("ToequipPID", ToequipPID);
   		sfso.PutInt("m_index", index);
   		ServerSendList.getInstants().addANewMessage("setPlayerPackage" , sfso);
   		C_WaiteControl.ShowDialog();
	}
	
	//脱下装备
	public void Unequip(string TopackPID , int index) {
		// Besides sending, sets Is_Equiped to 0 on the local Z_Equip at once, before any reply
		// arrives. Items that are not found, or are not a Z_Equip, are left unchanged.
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "Unequip");
		sfso.PutUtfString("TopackPID", TopackPID);
   		sfso.PutInt("m_index", index);
   		ServerSendList.getInstants().addANewMessage("setPlayerPackage" , sfso);
   		
			itemObject tempDataObject  ;
   			tempDataObject = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(TopackPID);
   				if (null != tempDataObject) {
					Z_Equip curEquip = tempDataObject.Item as Z_Equip;
   					if (null != curEquip) {
   					curEquip.Is_Equiped = 0;
					}
				}
   		C_WaiteControl.ShowDialog();
	}
	
	//物品购买
	public void updataShopEvent(string method , int basicID , int num){
	   	// method comes from the caller, so the same payload shape serves every kind of shop event
	   	// on the ShopEvent channel.
	   	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", method);
		sfso.PutInt("basicID", basicID);
		sfso.PutInt("num", num);
   		ServerSendList.getInstants().addANewMessage("ShopEvent" , sfso);
	}
	
	//get buy limit record inof
	public void getBuyLimitRecordNum(ISFSArray sfs){
		// sfs is forwarded as pidArray without being read.
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "getBuyLimitRecordNum");
		sfso.PutSFSArray("pidArray", sfs);
		ServerSendList.getInstants().addANewMessage("ShopEvent" , sfso);
	}
	
	/// <summary>
	/// Builds pidArray from the first int in each store entry's function string, in store order. If
	/// the parsed list is empty the ArrayList index throws ArgumentOutOfRangeException, and the
	/// cast needs that first element to be a boxed int.
	/// </summary>
	public void getBuyLimitItems(){
		ArrayList storeList = Store_Data_Control.getInstance().Store_Data_List;
		ISFSArray itemIDList = new SFSArray();
		for (int i=0 ; i<storeList.Count ; ++i){
			Store_Data tmpItem = (Store_Data)storeList[i];
			// Only element 0 of the parsed list is used; any later values are ignored.
			ArrayList tmpItemFunctionAL = Z_Tools.createIntListFromString(tmpItem.getFunction());
			int tmpItemFunction = (int)tmpItemFunctionAL[0];
			itemIDList.AddInt(tmpItemFunction);
		}
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "getBuyLimitItems");
		sfso.PutSFSArray("pidArray", itemIDList);
   		ServerSendList.getInstants().addANewMessage("ShopEvent" , sfso);
	}
	
	/// <summary>
	/// Every element of itemList is cast to string, so any other type throws InvalidCastException.
	/// In battle state 6 the payload also gets sendMessageID 0.
	/// </summary>
	public void sellGoodsShopEvent(string method , ArrayList itemList){
	   	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", method);
		ISFSArray sfsa = new SFSArray();
		for (int i = 0; i<itemList.Count; ++i){
			sfsa.AddUtfString((string)itemList[i]);
		}
		sfso.PutSFSArray("itemArray", sfsa);
		if(BattleZoneManager.getInstants().state == 6){
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("ShopEvent", sfso);
		}
		else
			ServerSendList.getInstants().addANewMessage("ShopEvent" , sfso);
	}
	
	/// <summary>
	/// Sends only the method, with no user id.
	/// </summary>
	public void getDiscountGoodsEvent() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "getDiscount");
   		ServerSendList.getInstants().addANewMessage("ShopEvent" , sfso);
	}
	
	
	public void buyPowerEvent() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "buyPower");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
   		ServerSendList.getInstants().addANewMessage("ShopEvent" , sfso);
	}
	
	public void buyHangUpEvent() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "buyHangUpTimes");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
   		ServerSendList.getInstants().addANewMessage("ShopEvent" , sfso);
	}
	
	public void buyZhenhunTimesEvent() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "buyZhenhunTimes");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
   		ServerSendList.getInstants().addANewMessage("ShopEvent" , sfso);
	}
	
	
	/// <summary>
	/// Sends just the user id under the name requestTableVersion.
	/// </summary>
	public void requestTableVersion(){
		SFSObject sfso= new SFSObject();
		sfso.PutUtfString("u_id",Z_Player_Manager.getInstants().getU_id());
		ServerSendList.getInstants().addANewMessage("requestTableVersion",sfso);
	}

	//捷径购买
	public void updataBuyDiscount(string method , int itemid ,  int basicID , int num , int item_cost_diamond){
	   	// Sends item id, basic id, count and diamond cost together, with the method chosen by the
	   	// caller.
	   	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", method);
		sfso.PutInt("basicID", basicID);
		sfso.PutInt("itemid", itemid);
		sfso.PutInt("num", num);
		sfso.PutInt("item_cost_diamond", item_cost_diamond);
   		ServerSendList.getInstants().addANewMessage("ShopEvent" , sfso);
	}
	
	//月卡购买
	public void updataBuyYueKa(string method , int yueka_id){
	   	// Shows the wait dialog after queueing, like the equipment requests.
	   	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", method);
		sfso.PutInt("yueka_id", yueka_id);
   		ServerSendList.getInstants().addANewMessage("ShopEvent" , sfso);
   		C_WaiteControl.ShowDialog();
	}

	//兑换
    public void updataExchangeEvent(int npc_id, int functionID , int basicID , int num){
	   	// Always sends the fixed method exchange, with npc, function and basic ids and a count.
	   	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "exchange");
		sfso.PutInt("npc_id", npc_id);
		sfso.PutInt("functionID", functionID);
		sfso.PutInt("basicId", basicID);
		sfso.PutInt("num", num);
   		ServerSendList.getInstants().addANewMessage("ShopEvent" , sfso);
	}

	/// <summary>
	/// The hang-up requests share the HangUp channel and the leading-4 overload, and differ only in
	/// the method and the values they add.
	/// </summary>
	public void startHangUpEvent(int levelID , int difficulty) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "startHangUp");
		sfso.PutInt("levelID", levelID);
		sfso.PutInt("difficulty", difficulty);
   		ServerSendList.getInstants().addANewMessage(4 , "HangUp" , sfso);
	}
	
	public void cancelHangUpEvent(int levelID , int difficulty) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "cancelHangUp");
		sfso.PutInt("levelID", levelID);
		sfso.PutInt("difficulty", difficulty);
   		ServerSendList.getInstants().addANewMessage(4 , "HangUp" , sfso);
	}
	
	/// <summary>
	/// needStart goes as a bool along with the level and difficulty.
	/// </summary>
	public void endHangUpEvent(bool needStart , int levelId , int difficulty) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "endHangUp");
		sfso.PutBool("needStart", needStart);
		sfso.PutInt("levelID", levelId);
		sfso.PutInt("difficulty", difficulty);
   		ServerSendList.getInstants().addANewMessage(4 , "HangUp" , sfso);
	}
	
	public void hangUpMutipleImmediatelyEnd(int num , int levelId , int difficulty) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "mutipleImmediatelyEnd");
		sfso.PutInt("num", num);
		sfso.PutInt("levelID", levelId);
		sfso.PutInt("difficulty", difficulty);
   		ServerSendList.getInstants().addANewMessage(4 , "HangUp" , sfso);
	}

	/// <summary>
	/// xuanshi defaults to 0 and is always written.
	/// </summary>
	public void huodongSaodang(int num , int levelID , int difficulty, int xuanshi = 0) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "huodongSaodang");
		sfso.PutInt("num", num);
		sfso.PutInt("levelID", levelID);
		sfso.PutInt("difficulty", difficulty);
		sfso.PutInt("xuanshi", xuanshi);
   		ServerSendList.getInstants().addANewMessage(4 , "HangUp" , sfso);
	}
	
	/// <summary>
	/// Sends no user id, only the method.
	/// </summary>
	public void buySaodangjuan() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "buySaoDangjuan");
   		ServerSendList.getInstants().addANewMessage(4 , "HangUp" , sfso);
	}
	
	#region 走场景API
	//玩家装备信息拼接成数组发送给server
	public void euipItem( string [] itemArray) {
		// Returns without sending in the teaching level or while the trailer is playing.
		if (G_GameDataCentre.IsTeachLevel() || G_GameDataCentre.Trailer_Data.IsPlaying) {
			return;
		}
		
		ISFSArray a = new SFSArray();
		// The array starts with its own length, so ["a", "b"] goes out as [2, "a", "b"].
		a.AddInt(itemArray.Length);
		foreach (string s in itemArray) {
			a.AddUtfString(s);
		}
		
		SFSObject so = new SFSObject();
		so.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		so.PutSFSArray("itemArray", a);
		
		if (BattleZoneManager.getInstants().state == 6) {
			BattleZoneManager.getInstants().sendMessage("equipItem", so);
		} else {
			ServerSendList.getInstants().addANewMessage("equipItem" ,so);
		}
		
	}
	#endregion
	
	#region 玩家邮件订阅式API
	/// <summary>
	/// The fields sent depend on method. SendMail adds toUID and MailData; removeMail and HasRead
	/// add mail_id; recieveItem adds mail_id and a recieveFlag that is always true. getPlayerMail
	/// and unknown methods send only u_id and method, and every call uses the leading-4 overload.
	/// </summary>
	public void PlayerMail(string method, string u_ID, string dest_u_id = "", 
		string mail_id = "", ISFSArray sfs = null, ISFSArray sfs_item = null , bool item_flag = false){
		SFSObject sfso= new SFSObject();
		sfso.PutUtfString("u_id",Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method",method);
		if (method.Equals("getPlayerMail")) {
			 
		}else if (method.Equals("SendMail")){
			sfso.PutUtfString("toUID", dest_u_id);
			sfso.PutSFSArray("MailData", sfs);
		}else if (method.Equals("removeMail")){
			sfso.PutUtfString("mail_id", mail_id);
		}else if (method.Equals("recieveItem")){
			sfso.PutUtfString("mail_id", mail_id);
			sfso.PutBool("recieveFlag", true);
		}else if (method.Equals("HasRead")){
			sfso.PutUtfString("mail_id", mail_id);
		}
		ServerSendList.getInstants().addANewMessage(4, "playermail", sfso);
	}
	#endregion
	

	#region 玩家场景
	/// <summary>
	/// Only ChangeScene is sent. Any other method builds the payload and returns without sending
	/// it.
	/// </summary>
	public void PlayerSceneInfo(string u_id , int sceneID , string method) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", u_id);
		if(method.Equals("ChangeScene")){
			sfso.PutUtfString("method", "ChangeScene");
			sfso.PutInt("m_sceneID", sceneID);
			ServerSendList.getInstants().addANewMessage("PlayerSceneInfo" , sfso);
		}
	}
	#endregion
	
	#region 玩家VIP奖励API
	/// <summary>
	/// PlayerVipReward and PlayerVipBuy share the playerVipReward channel and differ only in
	/// method.
	/// </summary>
	public void PlayerVipReward(int vip_num){
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "PlayerVipReward");
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutInt("vip_num", vip_num);
		ServerSendList.getInstants().addANewMessage("playerVipReward" , sfso);
	}
	public void PlayerVipBuy(int vip_num){
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "PlayerVipBuy");
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutInt("vip_num", vip_num);
		ServerSendList.getInstants().addANewMessage("playerVipReward" , sfso);
	}
	#endregion
	
	#region -----------------玩家自动恢复体力 刷新体力-------------------
	/// <summary>
	/// Carries only u_id with no method key. It routes through BattleZoneManager at state 6.
	/// </summary>
	public void PlayerRefreshPower(){
		SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		if (BattleZoneManager.getInstants().state == 6) {
			BattleZoneManager.getInstants().sendMessage("playerRefreshPower", sfso);
		} else {
			ServerSendList.getInstants().addANewMessage("playerRefreshPower" ,sfso);
		}	
	}
	#endregion
	
	#region -----------------进入boss战之前验证--------------------------
	/// <summary>
	/// Sends levelID, difficulty, a uid string and, when there are hired players, their uid list,
	/// all on the PlayerSceneInfo channel.
	/// </summary>
	public void verifyEnterBattle(int levelID , int difficulty){
		SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "verifyEnterBattle");
   		sfso.PutInt("levelID", levelID);
   		sfso.PutInt("difficulty", difficulty);
		string uidString = string.Empty;
		// In a team, each teammate that is not null adds its uid and a semicolon, and the trailing
		// semicolon is cut afterwards, so teammates u1 and u2 give "u1;u2".
		if(G_SceneManager.isTeam()){
			List<C_Player_showInfo> tempList =ChatManager.getInstance().m_teamCurrent.listTeamPlayer;
			
			int tempCount = tempList.Count;
			if(null!= tempList && tempCount>0)
			{
				for(int i = 0 ;i < tempCount ; i++)
				{
                    C_Player_showInfo teamPlayerInfo = tempList[i];
					if( null!=teamPlayerInfo){
						uidString+=teamPlayerInfo.getM_uid()+";";
					}
				}
				// If every teammate entry was null, nothing ends with a semicolon and the player's
				// own uid is used. With an empty team list the loop is skipped and no fallback
				// runs.
				if(uidString.EndsWith(";")){
					uidString = uidString.Substring(0, uidString.Length-1);
				}else{
					uidString = Z_Player_Manager.getInstants().getU_id();
				}
			}
		}else{
			uidString = Z_Player_Manager.getInstants().getU_id();
		}
		sfso.PutUtfString("uidStr", uidString);
		/*发送雇佣玩家的uid列表*/
		int employCount = G_GameDataCentre.employPlayerUidList.Count;
		// Hired uids go out with their count first. employMoneyType 1 picks the key apcs and 2
		// picks apcs2; any other value leaves the list out.
		if(employCount!=0){
			ISFSArray employList = new SFSArray();
			employList.AddInt(employCount);
			for(int i = 0; i < employCount;i++){
				employList.AddUtfString(G_GameDataCentre.employPlayerUidList[i]);
			}
			if (G_GameDataCentre.employMoneyType == 1) {
				sfso.PutSFSArray("apcs", employList); //钻石
			} else if(G_GameDataCentre.employMoneyType == 2) {
				sfso.PutSFSArray("apcs2", employList); //金币
			}
			
		}
		ServerSendList.getInstants().addANewMessage("PlayerSceneInfo" , sfso);
	}
	#endregion

	/// <summary>
	/// Called from Update every frame. Once more than maxTime has passed since the last send, it
	/// flushes the held transform. For example, with the last send at sendTime 2.0, a move at 2.4
	/// is held, and at 3.05 the gap is 1.05 &gt; 1, so it goes out.
	/// </summary>
	public void updataSendTransform(){
		// Outside state 0, sendTime stays frozen and nothing held is flushed here.
		if(BattleZoneManager.getInstants().state == 0){
			sendTime += Time.deltaTime;
			if (sendTime - preSendTime > maxTime && !hasSend) {
				sendPlayerTransform(preCurTransform , preDesTransform , 0 , 0 , true);
				hasSend = true;
			}
		}
	}
	
	/// <summary>
	/// Throttles position updates. Within maxTime of the last send, only the newest pair is kept,
	/// replacing any pair already held, and hasSend is cleared. Passing isUpdate true skips that
	/// check. Otherwise both transforms are serialized, the send time and counter are updated, and
	/// a touch message is queued.
	/// </summary>
	public void sendPlayerTransform(NetworkTransform curTransform , NetworkTransform desTransform , int type = 0 , int stickState = 0 , bool isUpdate = false)
	{
		SFSObject sfso = new SFSObject();
		
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		
		// type and stickState are not written into the payload.
		if ((sendTime - preSendTime < maxTime) && !isUpdate) {
			hasSend = false;
			preCurTransform = curTransform;
			preDesTransform = desTransform;
			return ;
		}
		SFSArray curPositon = new SFSArray();
		curTransform.toSFSArray(curPositon);
		
		SFSArray desPositon = new SFSArray();
		desTransform.toSFSArray(desPositon);
		
		sfso.PutUtfString("method", "touch");
		sfso.PutSFSArray("curTransform" , curPositon);
		sfso.PutSFSArray("desTransform" , desPositon);
		// These two are updated before the smartFox check, so a call made without a connection
		// object still restarts the throttle window and adds to sendNum.
		preSendTime = sendTime;
		sendNum += 1;

		if (null == SConnectionGUI.smartFox) {
			return;
		} 

		ServerSendList.getInstants().addANewMessage(4 ,"TransformInfo", sfso);
	}
	
	#region 服务器回调事件
	//set data for player, the call back for extension
	public void OnExtensionResponse(BaseEvent evt) {
		// Every extension reply resets lastResponesdTime on the main-zone TimeManager to 0, then
		// passes the whole event to ServerSendList.serverDidCallBack.
		TimeManager.InstanceForMainZone.lastResponesdTime = 0;
		ServerSendList.getInstants().serverDidCallBack(evt);
	}
	#endregion
	
	
	#region 房间的回调事件
	void OnJoinRoom(BaseEvent evt) {
        Room room = (Room)evt.Params["room"];
    }

    public void OnCreateRoomError(BaseEvent evt)
    {
        string reason = (string)evt.Params["error"]; 
    }

    /* called when some other user has joined a room */
    public void OnUserEnterRoom(BaseEvent evt) {
        User user = (User)evt.Params["user"];
    }
	
	public void OnRoomAdded(BaseEvent evt) {
		Room room = (Room)evt.Params["room"];
		SetupRoomList();
    }
	
	public void OnRoomDeleted(BaseEvent evt) {
		SetupRoomList();
    }
	
	void SetupRoomList() {
    }
	#endregion
	
	#region 获取排行榜数据
	/// <summary>
	/// Leaderboard requests go out as a command, type and page number.
	/// </summary>
	public void getPaiHangData(int cmd ,int type , int pageNum){
		
		ISFSObject sfso = new SFSObject();
		sfso.PutInt("commond", cmd);
		sfso.PutInt("type", type);
		sfso.PutInt("requestPage", pageNum);
		
		// Type 6 asks ChatManager for the guild ranking page instead, using the player's guild id,
		// or an empty id when there is no guild. The payload built above is then not sent. Other
		// types use the overload with a leading 1.
		if (type ==  6) {
			string s_id = string.Empty;
			Z_Player_Manager curPlayerManger = Z_Player_Manager.getInstants();
			C_Player_GuildInfo curGuild = curPlayerManger.getplayerguild();
			if(null != curGuild && curGuild.GetIsHaveGuild()){
				s_id = curGuild.GetGuild().getGuildId();
			}
			ChatManager.getInstance().getGuildRankList(pageNum, s_id);
		}else {
			ServerSendList.getInstants().addANewMessage(1, "paiHang" , sfso);
		}
	}
	#endregion
	
	#region 主城场景API
	/// <summary>
	/// Asks to join a city district with a spawn point and a visible-player count, and passes the
	/// same count to ChatManager.joinCity.
	/// </summary>
	public void joinMainCityRoom(int levelID , int districtID) {

		Vector3 bornPositonInArena;
		// In a city level the spawn point is the camera player's local position; in any other
		// level it is the saved arena position.
		if(G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY){
			bornPositonInArena = G_GameDataCentre.cameraPlayer.transform.localPosition;
		}else {
			bornPositonInArena = G_GameDataCentre.getPlayerPositionAtArena();
		}

		// Read once, so the server and ChatManager receive the same count.
		int showNum = G_PlayerPrefsHandler.getInstance().getShowPlayerCountForScreen();
		
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutInt("levelID", levelID);
		sfso.PutInt("districtID", districtID);
		sfso.PutFloat("bornPositionX", bornPositonInArena.x);
		sfso.PutFloat("bornPositionY", bornPositonInArena.y);
		sfso.PutFloat("bornPositionZ", bornPositonInArena.z);
		sfso.PutInt("showNum", showNum);
		ServerSendList.getInstants().addANewMessage(4 , "PlayerJoinCityInfoHandler", sfso);
		
		ChatManager.getInstance().joinCity(levelID, districtID, showNum);
		//发送进入城市的记录日志
		if (!Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID(100001)) {
			 // An enterCity log is sent only when task 100001 is not finished, exists, and is in
			 // neither the Guide nor the Prefinish state.
			 Z_Task curTask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskByID(100001);
			 if (null == curTask || curTask.m_TaskState == (int)TaskStateType.Guide){
			 }else {
			 	if(curTask.m_TaskState != (int)TaskStateType.Prefinish){
			 			LogSender.getInstants().sendLog("enterCity,"+G_GameDataCentre.levelName);
					}
			 }
		}
	}
	#endregion
	
	#region 离开主程场景API
	/// <summary>
	/// Destroys all shown players before sending the leave request, so the list is empty from this
	/// call on.
	/// </summary>
	public void leaveMainCityRoom(int levelID = 1000101 , bool addToQueue = true , bool toBattle = false) {
		NetworkManager.getInstants().destroyPlayShowInfo();
		SFSObject sfso = new SFSObject();
		sfso.PutInt("levelID", levelID);
		
		// addToQueue true uses the two-argument overload; false uses the overload with a leading
		// 4.
		if(addToQueue){
			ServerSendList.getInstants().addANewMessage("userLeaveRoom" ,sfso);
		}else {
			ServerSendList.getInstants().addANewMessage(4 ,"userLeaveRoom" ,sfso);
		}
    }
	#endregion
	
	#region 玩家技能信息API
	/// <summary>
	/// The caller builds the whole payload, and it is forwarded unchanged.
	/// </summary>
	public void sendPlayerSkillInfo(SFSObject so){
		ServerSendList.getInstants().addANewMessage("playerSkillInfo", so);
	}
	#endregion

	#region 订阅玩家信息API
    /// <summary>
    /// method defaults to "all". The other player's id goes as p_id next to the caller's own u_id.
    /// </summary>
    public void getTheOtherPlayerInfo(string p_id , string method = "all") {
    	SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("p_id", p_id);
		sfso.PutUtfString("method", method);
   		ServerSendList.getInstants().addANewMessage(4 , "getTheOtherPlayerInfo" , sfso);
   }
	
	// 订阅多个玩家信息
	public void getTheOthersPlayerInfo(List<string> p_ids) {
    	// Data starts with the count, so the ids x and y go out as [2, x, y], under the method
    	// alls.
    	SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
    	ISFSArray list = new SFSArray();
		list.AddInt(p_ids.Count);
		for (int i = 0; i < p_ids.Count; ++i) {
			list.AddUtfString(p_ids[i]);
		}
		sfso.PutSFSArray("Data",list);
		sfso.PutUtfString("method", "alls");
   		ServerSendList.getInstants().addANewMessage(4 , "getTheOtherPlayerInfo" , sfso);
    }
	#endregion
    
	#region 切换区API
	/// <summary>
	/// Only a switch between MainZone and BattleZone, in either direction, is sent. Naming the same
	/// zone twice, or any other pair, returns without sending.
	/// </summary>
	public void sendSwichZone(string fromZoneName , string toZoneName) {
		if(fromZoneName.Equals(toZoneName)){
			return;
		}
		if((fromZoneName.Equals("MainZone") && toZoneName.Equals("BattleZone")) 
				|| (fromZoneName.Equals("BattleZone") && toZoneName.Equals("MainZone"))){
			ISFSObject sfso = new SFSObject();
			sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
			sfso.PutUtfString("fromZoneName", fromZoneName);
			sfso.PutUtfString("toZoneName", toZoneName);
			ServerSendList.getInstants().addANewMessage(4,"SwichZone", sfso);
		}else {
			return;
		}

	}
	#endregion
	
	#region 游戏活动API
	/// <summary>
	/// The device id from PlayerDevID goes with the method and the position.
	/// </summary>
	public void loginInBouns(string method , int postion)
	{
		ISFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", method);
		sfso.PutInt("position", postion);
		sfso.PutUtfString("dev_id", PlayerDevID.getInstants().DevID);
		ServerSendList.getInstants().addANewMessage("GameBounsSystem" ,sfso);
	}

	//updataAcitivityTask
	public void updataAcitivityTask(int taskID, int state, int condValue){
		// Unlike most routed calls here, any non-zero BattleZoneManager state sends through
		// BattleZoneManager, and only state 0 uses ServerSendList.
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "updataAcitivityTask");
		sfso.PutInt("taskID", taskID);
		sfso.PutInt("taskState", state);
		sfso.PutInt("condValue", condValue);
		if(BattleZoneManager.getInstants().state != 0){
			BattleZoneManager.getInstants().sendMessage("GameBounsSystem" , sfso);
		} else {
			ServerSendList.getInstants().addANewMessage("GameBounsSystem" , sfso);
		}
	}

	/// <summary>
	/// Packs the lists as a count followed by one triple per task. For example, taskID [11, 12],
	/// state [1, 2] and condValue [5, 6] give [2, 11, 1, 5, 12, 2, 6]. state and condValue need at
	/// least taskID.Count entries, or the list index throws ArgumentOutOfRangeException.
	/// </summary>
	public void updataMulitAcitivityTask(List<int> taskID, List<int> state, List<int> condValue) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "updataMulitAcitivityTask");
		ISFSArray sfsa = new SFSArray();
		sfsa.AddInt(taskID.Count);
		for (int i = 0; i < taskID.Count; ++i) {
			sfsa.AddInt(taskID[i]);
			sfsa.AddInt(state[i]);
			sfsa.AddInt(condValue[i]);
		}
		sfso.PutSFSArray("Data", sfsa);
		if(BattleZoneManager.getInstants().state == 6) {	
			BattleZoneManager.getInstants().sendMessage("GameBounsSystem" , sfso);
		} else {
			ServerSendList.getInstants().addANewMessage("GameBounsSystem" , sfso);
		}
	}
	
	/// <summary>
	/// currentValue is sent under the key acitivity.
	/// </summary>
	public void getAcitivityBouns(int position, int currentValue) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "getAcitivityBouns");
		sfso.PutInt("acitivity", currentValue);
		sfso.PutInt("position", position);
		ServerSendList.getInstants().addANewMessage("GameBounsSystem" , sfso);
	}
	#endregion
	
	#region 微博POST API
    /// <summary>
    /// Only the method users/show.json adds a weiboInfo object, built from the table's id, name and
    /// avatar_hd, with selectIndex set to the text 1. A missing id throws on ToString, while a name
    /// or avatar_hd that is not a string becomes null.
    /// </summary>
    public void updataWeiBoInfo(string method , Hashtable table){
    	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("type", "sinaWeiBo");
		sfso.PutUtfString("method", method);
		if(method.Equals("users/show.json")){
			ISFSObject sfso_temp = new SFSObject();
			object o = table["id"];
			string uid = o.ToString();
			string name = table["name"] as string;
			string Icon = table["avatar_hd"] as string;
			sfso_temp.PutUtfString("id", uid);
			sfso_temp.PutUtfString("name", name);
			sfso_temp.PutUtfString("avatar_hd", Icon);
			sfso_temp.PutUtfString("selectIndex", "1");
			sfso.PutSFSObject("weiboInfo", sfso_temp);
		}
   		ServerSendList.getInstants().addANewMessage(4 , "uploadplayerTouXiangInfo", sfso);
    }
	
	//上传玩家选择头像
	public void updataPlayerTouXiangInfo(string method , int selectIndex){
    	// selectIndex is sent as text, so 3 goes out as "3", the same string form updataWeiBoInfo
    	// uses.
    	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("type", "changeTouXiangIndex");
		sfso.PutUtfString("method", method);
		sfso.PutUtfString("selectIndex", string.Empty + selectIndex);
		ServerSendList.getInstants().addANewMessage(4 , "uploadplayerTouXiangInfo", sfso);
    }
	#endregion
	
	#region 玩家选择相册头像ID API
	/// <summary>
	/// In battle state 6 it adds sendMessageID 0 and sends through BattleZoneManager.
	/// </summary>
	public void SaveOpenIcon(string openIcon){
		SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("openIcon", openIcon);
		if(BattleZoneManager.getInstants().state == 6){
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("playerOpenIcon" , sfso);
		}
		else
			ServerSendList.getInstants().addANewMessage("playerOpenIcon" ,sfso);
	}
	#endregion
	
	#region 玩家保存当前任务状态
	/// <summary>
	/// Copies the three lists, in order, into the finished, undo and doing arrays.
	/// </summary>
	public void SaveNewStep(List<int> finishlist , List<int> undolist , List<int> dolist){
		ISFSArray sfsa1 = new SFSArray();
		ISFSArray sfsa2 = new SFSArray();
		ISFSArray sfsa3 = new SFSArray();
		for (int i = 0; i < finishlist.Count; i++) {
			sfsa1.AddInt(finishlist[i]);
		}
		for (int i = 0; i < undolist.Count; i++) {
			sfsa2.AddInt(undolist[i]);
		}
		for (int i = 0; i < dolist.Count; i++) {
			sfsa3.AddInt(dolist[i]);
		}
		SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutSFSArray("finished", sfsa1);
		sfso.PutSFSArray("undo", sfsa2);
		sfso.PutSFSArray("doing", sfsa3);
		if(BattleZoneManager.getInstants().state == 6){
			BattleZoneManager.getInstants().sendMessage("playerSaveNewStep" , sfso);
		}
		else
			ServerSendList.getInstants().addANewMessage("playerSaveNewStep" ,sfso);
	}
   	#endregion
   	
	#region 玩家使用道具API
   	//使用道具
	public void updataUseItemInfo(string propID , int num) {
		// Sends type 0 with a prop id. It adds no sendMessageID in battle, unlike the type 1 form
		// below.
		SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("propID", propID);
		sfso.PutInt("num", num);
		sfso.PutInt("type", 0);
		if (BattleZoneManager.getInstants().state == 6) {
			BattleZoneManager.getInstants().sendMessage("playerUseItem", sfso);
		} else {
			ServerSendList.getInstants().addANewMessage("playerUseItem" ,sfso);
		}
		
	}
	
	//客户端直接扣除道具
	public void updataUseItemInfoByBasicID(int basicID , int num , string pid , int recoverNum) {
		// Sends type 1 with basicID, prop id and recoverNum, and adds sendMessageID 0 when routed
		// through BattleZoneManager.
		SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutInt("basicID", basicID);
		sfso.PutUtfString("propID", pid);
		sfso.PutInt("num", num);
		sfso.PutInt("recoverNum", recoverNum);
		sfso.PutInt("type", 1);
		if(BattleZoneManager.getInstants().state == 6){
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("playerUseItem" , sfso);
		}
		else
			ServerSendList.getInstants().addANewMessage("playerUseItem" ,sfso);
	}

	//查询玩家信息接口
	public void updataUserInfo(string method , int para1)
	{
		// Routes the server message as usual, with the leading-4 overload outside battle.
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", method);
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutInt("para1", para1);
		if(BattleZoneManager.getInstants().state == 6) {	
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("userInfoSendHandler" ,sfso);
		} else {
			ServerSendList.getInstants().addANewMessage(4 , "userInfoSendHandler" ,sfso);
		}
		// The same method and para1 reach ChatManager whichever route was taken.
		ChatManager.getInstance().updataUserInfo(method, para1);
	}
	#endregion
	
	#region 游戏运营相关API
	//充值验证通用方式
	public void verifyCommonInfo(SFSObject so, string storeID) {
		// Writes the fields that every purchase request shares into the caller's object. A later
		// Put with the same key replaces the value set here, which is how verfiyBuyIapStore
		// switches mode to DEBUG.
		so.PutUtfString("mode", "offical");
		so.PutUtfString("method", "VerifyIAP");
		so.PutUtfString("chanelID", PlayerDevID.getInstants().channelID);
		so.PutUtfString("dev_id", PlayerDevID.getInstants().DevID);
		so.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		so.PutUtfString("zone", PlayerDevID.getInstants().zone.getId());
		so.PutUtfString("name", Z_Player_Manager.getInstants().getPlayeInfo().getName(true));
		so.PutUtfString("storeID", storeID);
	}
	
	/// <summary>
	/// Every order and purchase message below goes out through this one place: BattleZoneManager at
	/// state 6, otherwise the leading-4 overload.
	/// </summary>
	public void sendVerifyBuyRequest(SFSObject so) {
		if (BattleZoneManager.getInstants().state == 6) {
			BattleZoneManager.getInstants().sendMessage("verfiyBuyIapStore", so);
		} else {
			ServerSendList.getInstants().addANewMessage(4, "verfiyBuyIapStore", so);
		}
	}
	
	/// <summary>
	/// curTime is written before the common fields and orderid after them.
	/// </summary>
	public void verfiyBuyRequestiOSChanel(string storeID, string orderid, string curtime ) {
    	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("curTime", curtime);
		verifyCommonInfo(sfso, storeID);
        sfso.PutUtfString("orderid", orderid);
		sendVerifyBuyRequest(sfso);
	}
	
	/// <summary>
	/// Sends saveOrderID with an orderInfo string built from the purchase info and the player's
	/// details.
	/// </summary>
	public void saveOrderInfo(string info) {
		
    	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "saveOrderID");
		string currentChannelID = PlayerDevID.getInstants().channelID;
		
		// For the ronghe_android channel, the channel at the end of the string is replaced by
		// sdkid, and info is also kept through LocalApi. The chanelID key still carries the
		// original channel id.
		if (currentChannelID.Equals("ronghe_android")) {
			currentChannelID = PlayerDevID.getInstants().sdkid;
			LocalApi.getInstants().setCurrentBuyInfo(info);
		}
		// Fields are joined with semicolons in a fixed order, so info "A" gives
		// "A;zoneId;zoneName;uid;name;level;devId;channel".
		string s = info + 
				";" + PlayerDevID.getInstants().zone.getId()+
				";" + PlayerDevID.getInstants().zone.getName()+
				";" + Z_Player_Manager.getInstants().getU_id()+
				";" + Z_Player_Manager.getInstants().getPlayeInfo().getName(true)+
				";" + Z_Player_Manager.getInstants().getPlayeInfo().getActorlv()+
				";" + PlayerDevID.getInstants().DevID + ";" + currentChannelID;
				
		Debug.Log ("saveOrderID:" + s);
		sfso.PutUtfString("orderInfo", s);
		sfso.PutUtfString("chanelID", PlayerDevID.getInstants().channelID);
		sendVerifyBuyRequest(sfso);
    	Debug.Log ("saveOrderID:" + info);
	}
	
	/// <summary>
	/// Passes both strings through with the channel id.
	/// </summary>
	public void requestOrderID(string orderInfo, string roleInfo) {
		SFSObject sfso = new SFSObject();
    	sfso.PutUtfString("method", "requestOrderID");
    	sfso.PutUtfString("orderInfo", orderInfo);
    	sfso.PutUtfString("roleInfo", roleInfo);
    	sfso.PutUtfString("chanelID", PlayerDevID.getInstants().channelID);
    	
		sendVerifyBuyRequest(sfso);
	}
	
	/// <summary>
	/// orderInfo is the given info followed by a semicolon and the player's u_id.
	/// </summary>
	public void cancalOrderInfo(string info) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("chanelID", PlayerDevID.getInstants().channelID);
    	sfso.PutUtfString("method", "cancelOrderID");
		sfso.PutUtfString("orderInfo", info + ";" + Z_Player_Manager.getInstants().getU_id());
    	sendVerifyBuyRequest(sfso);
	}
	
	/// <summary>
	/// For ronghe_android, reloads currentBuyInfo from saved preferences into LocalApi and adds it
	/// only when it is not null or empty.
	/// </summary>
	public void getOrderInfo() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("chanelID", PlayerDevID.getInstants().channelID);
    	sfso.PutUtfString("method", "getOrderInfo");
    	if (PlayerDevID.getInstants().channelID.Equals("ronghe_android")) {
			LocalApi.getInstants().currentBuyInfo = G_PlayerPrefsHandler.getInstance().getStringValue("currentBuyInfo");
			if(!string.IsNullOrEmpty(LocalApi.getInstants().currentBuyInfo)) {
				sfso.PutUtfString("currentBuyInfo", LocalApi.getInstants().currentBuyInfo);
			}
		}
    	sendVerifyBuyRequest(sfso);
	}
	
	/// <summary>
	/// Records the order before sending it: it is stored under its receipt, saved to PlayerPrefs,
	/// made the current order, and payRecheck is set to Requesting. A receipt of DEBUG switches
	/// mode from offical to DEBUG.
	/// </summary>
	public void verfiyBuyIapStore(string storeID , string recipt, string currentTime) {
    	SFSObject sfso = new SFSObject();
		verifyCommonInfo(sfso, storeID);
		sfso.PutUtfString("curTime", currentTime);
		if(recipt.Equals("DEBUG"))
		{
			sfso.PutUtfString("mode", "DEBUG");
		}
		sfso.PutUtfString("recipt", recipt);
		
		// The entry holds u_id, storeID, the local start time as text, and the receipt as orderId.
		JsonData keyJson = new JsonData();
		keyJson["u_id"]      = Z_Player_Manager.getInstants().getU_id();
		keyJson["storeID"]   = storeID;
		keyJson["startTimeInSeconds"] = Convert.ToString(Z_Tools.GetLocalTS());
		keyJson["orderId"]   = recipt;
		// Keyed by receipt, so a repeat receipt replaces its earlier entry.
		EventHandle.instance.oAODic[recipt] = keyJson;

		JsonData jsonData = new JsonData();
		if (EventHandle.instance.oAODic != null && EventHandle.instance.oAODic.Count > 0)
		{
			foreach (var item in EventHandle.instance.oAODic) 
			{
				jsonData.Add(item.Value);
			}
		}
		// The whole map is rewritten as one JSON array each time, so the saved orderArray holds
		// every entry in oAODic.
		PlayerPrefs.SetString("orderArray", jsonData.ToJson());

		// Set before sending, so a reply finds this receipt as the current order.
		EventHandle.instance.currntOrderList.Add(recipt);
		EventHandle.instance.currentOrderId = recipt;
		EventHandle.instance.orderData = keyJson;
		Z_Tools.payRecheck = Z_Tools.PayStatus.Requesting;
		sendVerifyBuyRequest(sfso);
	}
	#endregion
	
	#region 发送到GM的API
	/// <summary>
	/// Sends a message to the game master with the device id, u_id, zone and player name.
	/// </summary>
	public void sendMsgToGM(string type, string msg) {
    	SFSObject sfso = new SFSObject();
		sfso.PutUtfString("dev_id", PlayerDevID.getInstants().DevID);
   		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("zone", PlayerDevID.getInstants().zone.getId());
		sfso.PutUtfString("name", Z_Player_Manager.getInstants().getPlayeInfo().getName(true));
		sfso.PutUtfString("type", type);
		// The text is encoded as UTF-8 and sent as bytes, so "hi" goes out as two bytes.
		byte[] src = System.Text.Encoding.UTF8.GetBytes(msg);
		Sfs2X.Util.ByteArray byteArray = new Sfs2X.Util.ByteArray();
		byteArray.WriteBytes(src);
    	sfso.PutByteArray("message", byteArray);
   		ServerSendList.getInstants().addANewMessage(4, "sendMsgToGM", sfso);
	}
	#endregion

	#region 获取活动信息API
	public void getAcitivityInfo() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "getActivityInfo");
		ServerSendList.getInstants().addANewMessage("playerActivity" ,sfso);
	}
	
	public void rewardAcitivity(int activityId, int index) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "acceptReward");
		sfso.PutInt("activityId", activityId);
		sfso.PutInt("index", index);
		ServerSendList.getInstants().addANewMessage("playerActivity" ,sfso);
	}
	#endregion
	
	#region 符图塔玩家Api
	/// <summary>
	/// Sends the version from G_FuTuTaBaseData as a long, then shows the wait dialog.
	/// </summary>
	public void getFututa() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "getFututaInfo");
		sfso.PutLong("version", G_FuTuTaBaseData.getInstants().getVersion());
		ServerSendList.getInstants().addANewMessage("playerFututa" ,sfso);
		C_WaiteControl.ShowDialog();
	}
	
	/// <summary>
	/// The layer ids go as an int array, next to the item and diamond costs.
	/// </summary>
	public void hangUpFututa(int[] hangLayerIds , int realCostItemCount , int costDiamond) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "fututaHangUp");
		sfso.PutIntArray("hangLayerIds", hangLayerIds);
		sfso.PutInt("realCostItemCount", realCostItemCount);
		sfso.PutInt("costDiamond", costDiamond);
		ServerSendList.getInstants().addANewMessage("playerFututa" ,sfso);
		C_WaiteControl.ShowDialog();
	}
	
	/// <summary>
	/// Sends nothing. It sets difficulty to 1 and loads level 2800000 at the start district of the
	/// tower entry with this id. If the lookup returns null, reading the district throws.
	/// </summary>
	public void enterFututa(int id) {
		Fututa_OutPut_Data curFututaData = Fututa_OutPut_Data_Control.getInstance().getFututaDataById(id);
		G_GameDataCentre.currentDifficulty = 1;
		G_SceneManager.loadLevel(2800000, curFututaData.getStartDistricID(), 0);
	}
	
	public void refreshFututa() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "refreshFututa");
		ServerSendList.getInstants().addANewMessage("playerFututa" ,sfso);
		C_WaiteControl.ShowDialog();
	}
	
	/// <summary>
	/// The unlock and get requests send the same id field under different methods, and both show
	/// the wait dialog.
	/// </summary>
	public void unlockFututaBouns(int id) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "fututaunlockBouns");
		sfso.PutInt("id", id);
		ServerSendList.getInstants().addANewMessage("playerFututa" ,sfso);
		C_WaiteControl.ShowDialog();
	}
	
	public void getFututaBouns(int id) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "fututaGetBouns");
		sfso.PutInt("id", id);
		ServerSendList.getInstants().addANewMessage("playerFututa" ,sfso);
		C_WaiteControl.ShowDialog();
	}
	
	/// <summary>
	/// Only the rank request skips the wait dialog.
	/// </summary>
	public void getFututaRankForPageNum(int type, int pageNum) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutUtfString("method", "fututaRank");
		sfso.PutInt("type", type);
		sfso.PutInt("requestPage", pageNum);
		ServerSendList.getInstants().addANewMessage("playerFututa" ,sfso);
	}
	#endregion
	
	#region 战斗胜利评分领取API
	/// <summary>
	/// point is sent under the key awardIndex.
	/// </summary>
	public void getFubenEvaluateAward(int portalID , int zhang , int point) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "getJiaShangAward");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutInt("portalID", portalID);
		sfso.PutInt("awardIndex", point);
		sfso.PutInt("zhang", zhang);
		ServerSendList.getInstants().addANewMessage("playerGetAward" ,sfso);
	}
	#endregion
	
	#region 玩家礼包api
	/// <summary>
	/// Sends only u_id.
	/// </summary>
	public void getPlayerRewardGift(string devId) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		ServerSendList.getInstants().addANewMessage("playerRewardGift" ,sfso);
	}

	/// <summary>
	/// Sends an empty payload; the message name is the whole request.
	/// </summary>
	public void setFirstPayGift() {
		SFSObject sfso = new SFSObject();
		ServerSendList.getInstants().addANewMessage("firstPayGift" ,sfso);
	}
	
	//玩家下载游戏，领取奖励 type = 0 verify if reward 1 give reward
	public void setDownLoadReward(int type) {
		// The wait dialog appears before the request is built.
		C_WaiteControl.ShowDialog();
		SFSObject sfso = new SFSObject();
		sfso.PutInt("type", type);
		ServerSendList.getInstants().addANewMessage("downloadReward" ,sfso);
	}
	#endregion
	
	#region 消息发送-玩家解锁的功能
	/// <summary>
	/// Each element of newInfo is cast to JieSuo_Data and writes itself into the shared array
	/// through saveData, in list order.
	/// </summary>
	public void saveJiesuo(ArrayList newInfo) {
		ISFSArray sfsa = new SFSArray();
		for (int i = 0; i < newInfo.Count; ++i) {
			JieSuo_Data curjieSuoData = (JieSuo_Data)newInfo[i];
			curjieSuoData.saveData(sfsa);
		}
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutSFSArray("newJiesuo", sfsa);
		ServerSendList.getInstants().addANewMessage("playerJiesuo" ,sfso);
	}
	#endregion
	
	#region 玩家Pvp控制
	public void pvpSystemSidou(bool onOff) {
	}
	#endregion
	
	#region 探宝定时控制
	/// <summary>
	/// Both level requests send only u_id.
	/// </summary>
	public void sendLevelOpenCheckRequest() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		ServerSendList.getInstants().addANewMessage("levelOpenCheck" ,sfso);
	}
	
	public void sendEnterLevelNumRequest() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		ServerSendList.getInstants().addANewMessage("enterLevelNum" ,sfso);
	}
	#endregion
	
	#region 竞技场API
	//order packages
	public void OrderplayerPackage(string selectname)
	{
		// The arena and package requests below share the updataPlayerInfo channel, and add
		// sendMessageID 0 when routed through BattleZoneManager at state 6.
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "OrderplayerPackage");
		sfso.PutUtfString("selectName",selectname);
        sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("updataPlayerInfo" , sfso);
		} else {
			ServerSendList.getInstants().addANewMessage("updataPlayerInfo" ,sfso);
		}
	}
	
	//领取竞技场排行奖励
	public void ReciveArenaAwark()
	{
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "arenaGetAwark");
        sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("updataPlayerInfo" , sfso); 
		} else {
			ServerSendList.getInstants().addANewMessage("updataPlayerInfo" ,sfso);
		}
	}
	
	//购买竞技场复活次数
	public void BuyFuHuo()
	{
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "buyArenaTimes");
        sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("updataPlayerInfo" , sfso);
		} else {
			ServerSendList.getInstants().addANewMessage("updataPlayerInfo" ,sfso);
		}
	}
	
	//玩家雇佣npc
	public void PlayerEmployAPC(int npcid)
	{
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "PlayerEmployAPC");
        sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutInt("npcID", npcid);
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("updataPlayerInfo" , sfso);
		} else {
			ServerSendList.getInstants().addANewMessage("updataPlayerInfo" ,sfso);
		}
	}
	#endregion 
	
	#region 解锁背包  实时消费和时间消费方式和一类 一个Api
	
	//实时 消除消费方式
	public void unlockPacageWithDiamond(int num)
	{
		// This request and the two conversion requests further down send no u_id.
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "unlockPacageWithDiamond");
		sfso.PutInt("num", num);
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("updataPlayerInfo" , sfso);
		} else {
			ServerSendList.getInstants().addANewMessage("updataPlayerInfo" ,sfso);
		}
	}
	
	//时间增长方式增长背包格
	public void timeunlockpackage( int currentUnlockCount)
	{
		// Sends the caller's current unlocked count with u_id.
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "timeUnLockedPackage");
		sfso.PutInt("currentUnLockCount", currentUnlockCount);
        sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("updataPlayerInfo" , sfso);
		} else {
			ServerSendList.getInstants().addANewMessage("updataPlayerInfo" ,sfso);
		}
	}
	public void vipUnlockedPackage(int vip_unlocked_packageCount){
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "vipUnlockedPackage");
		sfso.PutInt("vipUnlockedPackageCount", vip_unlocked_packageCount);
        sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("updataPlayerInfo" , sfso);
		} else {
			ServerSendList.getInstants().addANewMessage("updataPlayerInfo" ,sfso);
		}
	}
	#endregion
	
	#region 转职-puppet master
	/// <summary>
	/// Sends the method only, through the same state-6 routing.
	/// </summary>
	public void playerZhuanZhi() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "playerZhuanZhi");
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("updataPlayerInfo" , sfso);
		} else {
			ServerSendList.getInstants().addANewMessage("updataPlayerInfo" ,sfso);
		}
	}
	
	public void playerZhuanZhiTiaoJianOK(int value) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "playerZhuanZhiTiaoJianOK");
		sfso.PutInt("value", value);
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("updataPlayerInfo" , sfso);
		} else {
			ServerSendList.getInstants().addANewMessage("updataPlayerInfo" ,sfso);
		}
		
	}
	#endregion
	
	#region 玩家探宝API
	/// <summary>
	/// The treasure requests send no user id, only a method and, for tanBao, an index.
	/// </summary>
	public void getPlayerTanBao() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "enterTanBao");
   		ServerSendList.getInstants().addANewMessage("playerTanBao" ,sfso);
	}
	
	public void refreshPlayerTanBao() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "refreshTanBao");
   		ServerSendList.getInstants().addANewMessage("playerTanBao" ,sfso);
	}
	
	public void tanBao(int index) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "tanBao");
		sfso.PutInt("index", index);
   		ServerSendList.getInstants().addANewMessage("playerTanBao" ,sfso);	
	}
	#endregion
	
	#region 玩家雇佣api
	/// <summary>
	/// Both hire-list requests send only a method on PlayerHireApcHandler.
	/// </summary>
	public void getEmployPlayerList() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "getEmployPlayerList");
   		ServerSendList.getInstants().addANewMessage("PlayerHireApcHandler" ,sfso);	
	}
	
	public void refreshEmployPlayerList() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "refresh");
   		ServerSendList.getInstants().addANewMessage("PlayerHireApcHandler" ,sfso);	
	}
	#endregion
	

	/// <summary>
	/// Sends value1 with u_id on updataPlayerInfo, routed like the arena requests.
	/// </summary>
	public void addFriendToUpdatePlayerCountInfo(int value1)
	{
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "addFriendUpdate");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutInt("value1", value1);
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("updataPlayerInfo" , sfso);
		} else {
			ServerSendList.getInstants().addANewMessage("updataPlayerInfo" ,sfso);
		}
	}
	
	#region 玩家礼包奖励领取API
	/// <summary>
	/// getlibao asks for award data, and linglibao sends the chosen id under the key type.
	/// </summary>
	public void getlibao() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "getAwardDataByType");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("playerGetAward" , sfso);
		} else {
			ServerSendList.getInstants().addANewMessage("playerGetAward" ,sfso);
		}
	}
	
	public void linglibao(int lingid) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "getAwardByType");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutInt("type", lingid);
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("playerGetAward" , sfso);
		} else {
			ServerSendList.getInstants().addANewMessage("playerGetAward" ,sfso);
		}
	}
	
	/// <summary>
	/// Last level sent by getLevelAttribute. It starts at 0, so a first call with level 0 sends
	/// nothing.
	/// </summary>
	int temp_lv;
	/// <summary>
	/// Sends only when level differs from the previous value, so the calls 5, 5, 6 send for 5 and
	/// for 6.
	/// </summary>
	public void getLevelAttribute(int level) {
		if (temp_lv != level) {
			temp_lv = level;
			SFSObject sfso = new SFSObject();
			sfso.PutInt("level", level);
   			ServerSendList.getInstants().addANewMessage("getLevelAttribute" ,sfso);
		}
		
	}
	#endregion

	#region 竞技场每日任务API
	/// <summary>
	/// The arena and ring daily-task requests all use everyDayTask, adding sendMessageID 0 at state
	/// 6.
	/// </summary>
	public void initArenaTaskInfo() {
		SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("method", "initArenaTaskInfo");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("everyDayTask" , sfso);
		} else {
   			ServerSendList.getInstants().addANewMessage("everyDayTask" , sfso);
		}
	}
	
	public void getArenaTaskAward() {
		SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("method", "getArenaTaskAward");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("everyDayTask" , sfso);
		} else {
   			ServerSendList.getInstants().addANewMessage("everyDayTask" , sfso);
		}
	}
	#endregion
	
	#region 环任务API
	public void initHuanTaskInfo() {
		SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("method", "initHuanTaskInfo");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("everyDayTask" , sfso);
		} else {
   			ServerSendList.getInstants().addANewMessage("everyDayTask" , sfso);
		}
	}
	
	public void getHuanAward() {
		SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("method", "getHuanAward");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("everyDayTask" , sfso);
		} else {
   			ServerSendList.getInstants().addANewMessage("everyDayTask" , sfso);
		}
	}
	
	public void getLunAward() {
		SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("method", "getLunAward");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("everyDayTask" , sfso);
		} else {
   			ServerSendList.getInstants().addANewMessage("everyDayTask" , sfso);
		}
	}
	
	/// <summary>
	/// huntype is sent under the key huanType.
	/// </summary>
	public void oneKeyComplete(int huntype) {
		SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("method", "oneKeyComplete");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		sfso.PutInt("huanType", huntype);
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("everyDayTask" , sfso);
		} else {
   			ServerSendList.getInstants().addANewMessage("everyDayTask" , sfso);
		}
	}
	
	public void refreshHuan() {
		SFSObject sfso = new SFSObject();
   		sfso.PutUtfString("method", "refreshHuan");
		sfso.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
		if(BattleZoneManager.getInstants().state == 6) {
			sfso.PutInt("sendMessageID", 0);
			BattleZoneManager.getInstants().sendMessage("everyDayTask" , sfso);
		} else {
   			ServerSendList.getInstants().addANewMessage("everyDayTask" , sfso);
		}
	}
	#endregion
	
	#region 收集特殊数据发送到server
	//玩家平均消灭怪物速度 和 平均KPI
	public void getAverageTotalScore(int level) {
		// Sends only the level under the name getLevelTotalScore.
		SFSObject sfso = new SFSObject();
		sfso.PutInt("level", level);
   		ServerSendList.getInstants().addANewMessage("getLevelTotalScore" , sfso);
	}
	#endregion
	
	#region 玩家乱都系统Api
	/// <summary>
	/// The luandou requests send no u_id; each is a method plus its own values.
	/// </summary>
	public void getLuandou() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "getLuandou");
   		ServerSendList.getInstants().addANewMessage("luandou" , sfso);
	}
	
	public void getLuandouTiaoZhanNum() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "getLuandouTiaoZhanNum");
   		ServerSendList.getInstants().addANewMessage("luandou" , sfso);
	}
	
	/// <summary>
	/// opp_uid is always written, and defaults to an empty string.
	/// </summary>
	public void refreshLuandou(int refresh_type, string opp_uid = "") {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "refreshLuandou");
		sfso.PutInt("refresh_type", refresh_type);
		sfso.PutUtfString("opp_uid", opp_uid);
   		ServerSendList.getInstants().addANewMessage("luandou" , sfso);
	}
	
	public void saveLuandou(ISFSArray sfs) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "saveLuandou");
		sfso.PutSFSArray("data", sfs);
   		ServerSendList.getInstants().addANewMessage("luandou" , sfso);
	}
	
	/// <summary>
	/// Sends the method saveFuchouRival with the defeated uid and the array.
	/// </summary>
	public void saveLuandouRival(string defeatedUid, ISFSArray sfs) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "saveFuchouRival");
		sfso.PutUtfString("defeatedUid", defeatedUid);
		sfso.PutSFSArray("fuchouArray", sfs);
   		ServerSendList.getInstants().addANewMessage("luandou" , sfso);
	}
	
	public void removeLuandouFuchou(string remove_uid) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "removeLuandouFuchou");
		sfso.PutUtfString("opp_uid", remove_uid);
   		ServerSendList.getInstants().addANewMessage("luandou" , sfso);
	}
	#endregion
	
	#region 黑市Api
	/// <summary>
	/// Black market requests send a method only, except the two buy requests, which add an id and a
	/// flag.
	/// </summary>
	public void openBlackMarketPanel() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "openPanel");
   		ServerSendList.getInstants().addANewMessage("blackmarket" ,sfso);
	}
	
	public void initBlackMarketWhenEnterMainCity() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "enterMainCity");
   		ServerSendList.getInstants().addANewMessage("blackmarket" ,sfso);
	}
	
	public void getBlackMarket() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "getBlackMarket");
   		ServerSendList.getInstants().addANewMessage("blackmarket" ,sfso);
	}
	
	public void buyBlackMarketSelf(int id, bool ifUse) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "buySelf");
		sfso.PutInt("id", id);
		sfso.PutBool("ifUse", ifUse);
   		ServerSendList.getInstants().addANewMessage("blackmarket" ,sfso);
	}
	
	public void buyBlackMarketServer(int id, bool ifUse) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "buyServer");
		sfso.PutInt("id", id);
		sfso.PutBool("ifUse", ifUse);
   		ServerSendList.getInstants().addANewMessage("blackmarket" ,sfso);
	}
	
	public void refreshBlackMarketServer() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "manualRefresh");
   		ServerSendList.getInstants().addANewMessage("blackmarket" ,sfso);
	}
	
	public void autoRefreshBlackMarketServer() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "autoRefresh");
   		ServerSendList.getInstants().addANewMessage("blackmarket" ,sfso);
	}
	#endregion
	
	#region 天机转盘API
	public void getTianjiTimeLeft() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "getTimeLeft");
   		ServerSendList.getInstants().addANewMessage("tianjiReward" ,sfso);
	}
	
	/// <summary>
	/// Sends the method choujiang with the pay and count types.
	/// </summary>
	public void tianjiReward(int payType , int numType) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "choujiang");
		sfso.PutInt("payType", payType);
		sfso.PutInt("numType", numType);
   		ServerSendList.getInstants().addANewMessage("tianjiReward" ,sfso);
	}
	#endregion
	
	#region 签到API
	/// <summary>
	/// Sends only the method getQiandaoInfo.
	/// </summary>
	public void getQiandaoInfo(int payType , int numType) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "getQiandaoInfo");
   		ServerSendList.getInstants().addANewMessage("playerQiandao" ,sfso);
	}
	
	public void saveQiandaoInfo(int position) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "saveQiandao");
		sfso.PutInt("position", position);
   		ServerSendList.getInstants().addANewMessage("playerQiandao" ,sfso);
	}
	
	public void qiandaoRewardInfo(int position) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "reward");
		sfso.PutInt("position", position);
   		ServerSendList.getInstants().addANewMessage("playerQiandao" ,sfso);
	}
	
	/// <summary>
	/// inviteCode and index are always written; index is -1 when not given.
	/// </summary>
	public void initInviteFriend(string method , string inviteCode = "" , int index = -1) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", method);
		sfso.PutUtfString("inviteCode", inviteCode);
		sfso.PutInt("index", index);
   		ServerSendList.getInstants().addANewMessage("inviteFriend" ,sfso);
	}
	#endregion
	
	#region 炼气阁API
	public void getLianqigeData() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "getLianqigeData");
   		ServerSendList.getInstants().addANewMessage("lianqige" ,sfso);
	}
	
	public void getMyRoom() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "getMyRoom");
   		ServerSendList.getInstants().addANewMessage("lianqige" ,sfso);
	}
	
	public void getLianqigeRoomList() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "getLianqiRoomList");
   		ServerSendList.getInstants().addANewMessage("lianqige" ,sfso);
	}
	
	public void refreshLianqigeRoom() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "refreshRoom");
   		ServerSendList.getInstants().addANewMessage("lianqige" ,sfso);
	}
	
	/// <summary>
	/// Only occupyRoom adds a value, the quality, to its lianqige method.
	/// </summary>
	public void occupyRoom(int quality) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "occupyRoom");
		sfso.PutInt("quality", quality);
   		ServerSendList.getInstants().addANewMessage("lianqige" ,sfso);
	}
	
	public void rewardPulseWhenFinish() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "rewardPulseWhenFinish");
   		ServerSendList.getInstants().addANewMessage("lianqige" ,sfso);
	}
	#endregion
	
	#region 炼气阁抢房间API
	public void getGrabRoom() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "getGrabRoom");
   		ServerSendList.getInstants().addANewMessage("lianqige" ,sfso);
	}
	
	public void refreshGrapRoom() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "refreshGrapRoom");
   		ServerSendList.getInstants().addANewMessage("lianqige" ,sfso);
	}
	#endregion

	#region 炼气阁查看守卫战斗结果API
	public void getGuardRecord() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "lianqigeGuardRecord");
   		ServerSendList.getInstants().addANewMessage("lianqige" ,sfso);
	}
	#endregion

	#region 对房间邀请护卫守护的好友
	/// <summary>
	/// Copies the uids in order into inviteUids.
	/// </summary>
	public void inviteGuardUids(List <string> yaolist) {
		ISFSArray sfa = new SFSArray();
		for (int i = 0; i < yaolist.Count; i++) {
			sfa.AddUtfString(yaolist[i]);
		}
		SFSObject sfso = new SFSObject();
		sfso.PutSFSArray("inviteUids", sfa);
		sfso.PutUtfString("method", "inviteGuard");
		ServerSendList.getInstants().addANewMessage("lianqige", sfso);
	}
	#endregion

	#region 对其他的房间发动Grap
	/// <summary>
	/// The grab, grab-back and reward requests each send one id with their method.
	/// </summary>
	public void startGrap(string beGrabedUid) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "startGrap");
		sfso.PutUtfString("beGrabedUid", beGrabedUid);
		ServerSendList.getInstants().addANewMessage("lianqige", sfso);
	}
	#endregion

	#region 抢东西回来
	public void grabBack(string guardId) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "grabBack");
		sfso.PutUtfString("guardId", guardId);
		ServerSendList.getInstants().addANewMessage("lianqige", sfso);
	}
	#endregion

	#region 炼气阁领取击败奖励
	public void RewardBonus(string guardId) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "guardVictoryBonus");
		sfso.PutUtfString("guardId", guardId);
		ServerSendList.getInstants().addANewMessage("lianqige", sfso);
	}
	#endregion

	#region 称号API
	/// <summary>
	/// The id goes under the key changhao_id, then the wait dialog is shown.
	/// </summary>
	public void Chenghao(string method , int chenghao_id) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", method);
		sfso.PutInt("changhao_id", chenghao_id);
		ServerSendList.getInstants().addANewMessage("chenghao" ,sfso);
		C_WaiteControl.ShowDialog();
	}
	
	/// <summary>
	/// Sends id 0 with the list of titles to remove.
	/// </summary>
	public void ChenghaoRemove(string method , ISFSArray array){
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", method);
		sfso.PutInt("changhao_id", 0);
		sfso.PutSFSArray("changhao_remove", array);
		ServerSendList.getInstants().addANewMessage("chenghao" ,sfso);
		C_WaiteControl.ShowDialog();
	}
	#endregion


	#region 锻造API
	/// <summary>
	/// The forging requests all go on the duanzao channel and each shows the wait dialog after
	/// queueing.
	/// </summary>
	public void handDuanzao(string method, int job_pro_id) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", method);
		sfso.PutInt("job_pro_id", job_pro_id);
		ServerSendList.getInstants().addANewMessage("duanzao", sfso);
		C_WaiteControl.ShowDialog();
	}

	public void handDuanzaoChuanCheng(string method, int job_pro_id, string chuancheng_equip_pid) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", method);
		sfso.PutInt("job_pro_id", job_pro_id);
		sfso.PutUtfString("chuancheng_equip_pid", chuancheng_equip_pid);
		ServerSendList.getInstants().addANewMessage("duanzao", sfso);
		C_WaiteControl.ShowDialog();
	}

	/// <summary>
	/// MoTie and AoYi send an equipment pid and an item id; TuiXiaAoYi sends only the pid.
	/// </summary>
	public void handCuiHuoMoTie(string io_pid, int motie_item_id) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "MoTie");
		sfso.PutUtfString("equip_pid", io_pid);
		sfso.PutInt("motie_item_id", motie_item_id);
		ServerSendList.getInstants().addANewMessage("duanzao", sfso);
		C_WaiteControl.ShowDialog();
	}

	public void handCuiHuoAoYi(string io_pid, int aoyi_item_id) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "AoYi");
		sfso.PutUtfString("equip_pid", io_pid);
		sfso.PutInt("aoyi_item_id", aoyi_item_id);
		ServerSendList.getInstants().addANewMessage("duanzao", sfso);
		C_WaiteControl.ShowDialog();
	}

	public void handTuiXiaAoYi(string io_pid) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "TuiXiaAoYi");
		sfso.PutUtfString("equip_pid", io_pid);
		ServerSendList.getInstants().addANewMessage("duanzao", sfso);
		C_WaiteControl.ShowDialog();
	}
	#endregion

	#region 世界BossAPI
	/// <summary>
	/// openWorldBossRoom adds the room id to its method.
	/// </summary>
	public void getWorldBoss() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "getBossInfo");
   		ServerSendList.getInstants().addANewMessage("worldBoss" ,sfso);
	}
	
	public void openWorldBossRoom(string roomId) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "openWorldBoss");
		sfso.PutUtfString("roomId", roomId);
   		ServerSendList.getInstants().addANewMessage("worldBoss" ,sfso);
	}
	#endregion

	#region 投资系统
	/// <summary>
	/// Both investment requests show the wait dialog.
	/// </summary>
	public void TouZiBuy(int lingjiang_id, int store_id) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "Buy");
		sfso.PutInt("lingjiang_id", lingjiang_id);
		sfso.PutInt("store_id", store_id);
		ServerSendList.getInstants().addANewMessage("touzi", sfso);
		C_WaiteControl.ShowDialog();
	}

	public void TouZiGet(int need_lv_index) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "Get");
		sfso.PutInt("need_lv_index", need_lv_index);
		ServerSendList.getInstants().addANewMessage("touzi", sfso);
		C_WaiteControl.ShowDialog();
	}
	#endregion
	#region 突破系统

	/// <summary>
	/// Each element of io_pid_list is cast to string and copied, in order, into the array.
	/// </summary>
	public void TupoTilian(ArrayList io_pid_list) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "Tilian");
		ISFSArray array = new SFSArray();
		for (int i = 0; i < io_pid_list.Count; ++i) {
			array.AddUtfString((string)io_pid_list[i]);
		}
		sfso.PutSFSArray("io_pid_list", array);
		ServerSendList.getInstants().addANewMessage("tupo", sfso);
		C_WaiteControl.ShowDialog();
	}

	public void TupoTupo() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "Tupo");
		ServerSendList.getInstants().addANewMessage("tupo", sfso);
		C_WaiteControl.ShowDialog();
	}
	#endregion
	#region 红点消除API
	/// <summary>
	/// Each counter defaults to 0. At state 6 it is routed without sendMessageID.
	/// </summary>
	public void PlayerInfoCountOther(int chat_biaoqing = 0, int chat_zhuangbei = 0, int chat_yuyin = 0) {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "PlayerInfoCountOther");
		sfso.PutInt("chat_biaoqing", chat_biaoqing);
		sfso.PutInt("chat_zhuangbei", chat_zhuangbei);
		sfso.PutInt("chat_yuyin", chat_yuyin);
		if(BattleZoneManager.getInstants().state == 6) {
			BattleZoneManager.getInstants().sendMessage("clientInfoCount" ,sfso);
		} else {
			ServerSendList.getInstants().addANewMessage("clientInfoCount" ,sfso);
		}
	}
	#endregion
	#region 初始化护送
	/// <summary>
	/// At state 6 it goes through BattleZoneManager, with no sendMessageID.
	/// </summary>
	public void initHusong() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "initHusong");
		if(BattleZoneManager.getInstants().state == 6) {
			BattleZoneManager.getInstants().sendMessage("husong" , sfso);
		} else {
			ServerSendList.getInstants().addANewMessage("husong" ,sfso);
		}
	}

	#region V4.5新增：首充礼包VIP礼包请求API
	/// <summary>
	/// ScVipLibao请求协议发送
	/// </summary>
	/// <param name="vip_num">服务端表格里对应的下标//代表完成了某个礼包领取状态</param>
	public void SendShouChongVipLibao(int vip_num) {
		// Sends the method GetscVipLiBao on scVipLibao and then shows the wait dialog.
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "GetscVipLiBao");
		sfso.PutInt("vip_num", vip_num);
		ServerSendList.getInstants().addANewMessage("scVipLibao", sfso);
		C_WaiteControl.ShowDialog();
	}
	#endregion

	#region vip体验卡init API
	/// <summary>
	/// 上线每天启动时候请求是否消失和是否重置
	/// </summary>
	public void resetTempVip() {
		// Sends only the method on the tempVip channel.
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "resetTempVip");
		ServerSendList.getInstants().addANewMessage("tempVip", sfso);
	}
	#region v4.6新增的体验特权vip接口
	/// <summary>
	/// add temp vip api
	/// </summary>
	/// <param name="temp_vip_num">临时vip等级</param>
	/// <param name="vip_last_time">持续时长</param>
	/// <param name="add_type">添加类型 0 新添加  1 续时长</param>
	public void AddTempVip(int temp_vip_num,int vip_last_time,int add_type) {
		// All three values go as ints, followed by the wait dialog.
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "AddTempVip");
		sfso.PutInt("temp_vip_num", temp_vip_num);
		sfso.PutInt("vip_last_time", vip_last_time);
		sfso.PutInt("add_type", add_type);
		ServerSendList.getInstants().addANewMessage("tempVip", sfso);
		C_WaiteControl.ShowDialog();
	}
	#endregion
	#endregion

	/// <summary>
	/// 上线每天启动时候请求是否消失和是否重置
	/// </summary>
	public void resetHusong() {
		// Sends resetHusong on the husong channel with no routing switch.
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "resetHusong");
		ServerSendList.getInstants().addANewMessage("husong", sfso);
	}


	#region 增加护送次数
	/// <summary>
	/// Sends the method only.
	/// </summary>
	public void addHusongTimes() {
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("method", "addHusongTimes");
		ServerSendList.getInstants().addANewMessage("husong" ,sfso);
	}
	#endregion
	#endregion
	#region 功能开启数据
	/// <summary>
	/// Sends an empty payload; the name functionData is the whole request.
	/// </summary>
	public void getFunctionData() {
		SFSObject sfso = new SFSObject();
   		ServerSendList.getInstants().addANewMessage("functionData", sfso);
	}
	#endregion
}

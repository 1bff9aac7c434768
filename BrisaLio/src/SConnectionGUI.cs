/*
 * Runs the main-zone SmartFox connection. StartConnect disposes any old client, builds a new one,
 * registers handlers and connects, then starts a timeout counter. Update dispatches the client's
 * queued events each frame and runs that counter. Connection results go to OnConnection, while
 * login, logout and extension events go to NetworkManager. dectorySmart resets the shared static
 * state and releases the client. getData fills the static zone list that getServerBaseInfo
 * searches by pid.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Logging;
using Sfs2X.Requests;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;

public class SConnectionGUI : MonoBehaviour {
		/*
		 * 连接服务器状态
		 * */
		public const int CONNECTSTATE_CONNECTSUCCESS = 1;
		/// <summary>
		/// The states are powers of two, so they can be OR'ed together as bit flags in
		/// connectState.
		/// </summary>
		public const int CONNECTSTATE_CONNECTFAILED = 2;
		public const int CONNECTSTATE_LOGININ = 4;
		public const int CONNECTSTATE_JOINROOM = 8;

		public static SConnectionGUI instance;
		public GUISkin sfsSkin;

		public static String serverName = G_GameDataCentre.getMainZoneServer();
		public static int serverPort = G_GameDataCentre.getMainZonePort();
		public static ZoneServerBaseInfo serverBaseInfo = null;
		public static ArrayList zoneList = new ArrayList();

		public static SmartFox smartFox;
		private string loginErrorMessage = string.Empty;

		public static int connectState = 0;

		public LogLevel logLevel = LogLevel.DEBUG;

		private bool isCheckTimeOut=false;//检测连接和接入服务器是否超时
		/// <summary>
		/// Limit in seconds; Update adds Time.deltaTime to waitTime until it passes this.
		/// </summary>
		private float limitTime=35;
		private float waitTime=0;

		/*
		 * 面板数据转换协议
		 * */
		public static int getData(ISFSArray sfsa, int index){
				// An empty array returns 0, not the given index, and leaves zoneList as it was.
				if (sfsa.Size() == 0) {
					return 0;
				}
				// The first int is the entry count. Each entry's getData returns the index after
				// its own fields. For example, with index 0 and a count of 2, the count is read at
				// 0 and the first zone starts at 1.
				int len = sfsa.GetInt (index++);
				zoneList.Clear();
				for (int i = 0; i < len; i++) {
					ZoneServerBaseInfo zoneServer = new ZoneServerBaseInfo ();
					index = zoneServer.getData(sfsa,index);
					zoneList.Add (zoneServer);
				}
				return index;
		}

		public static void getServerBaseInfo(string pid){
			// The first match wins; with no match, serverBaseInfo keeps its earlier value.
			foreach(ZoneServerBaseInfo item in zoneList){
				if(item.pid.Equals(pid)){
					SConnectionGUI.serverBaseInfo = item;
					break;
				}
			}
		}

		private void Awake(){
    		instance = this;
   		}

   		private void OnDestroy() {
        	// Only the registered instance clears the static, so a newer instance stays
        	// registered.
        	if (this == instance)
            instance = null;
   		}
    		
    	/*
    	 * 连接服务器
    	 * */
		public void StartConnect () {
			Dictionary<string,string> datas = new Dictionary<string, string>();
			datas.Add(Z_Tools.getTalkingdataChars("qidongjindu"),Z_Tools.getTalkingdataChars("dengluyouxifuwuqi"));
			SL_DataStatistics.SendGameDataWhenLoginIN(Z_Tools.getTalkingdataChars("qidongyouxi"),datas);
			if (smartFox!=null) {
				dectorySmart();
			}
			smartFox = new SmartFox(false);
			// Handlers are added before Connect so the CONNECTION event reaches OnConnection.
			SubscribeDelegates ();
			Debug.Log("Connect mainZone "+serverName+":"+serverPort);
			smartFox.Connect(serverName, serverPort);
			// Keeps this object alive across scene loads so Update keeps dispatching events.
			DontDestroyOnLoad (gameObject);

			//设置限时
		    isCheckTimeOut=true;
			waitTime=0f;
			LogSender.getInstants().sendLog("requestLogin");
		}
		void Update()
		{
			if (smartFox!=null) {
				// Queued SmartFox events only reach the handlers when ProcessEvents is called
				// here.
				smartFox.ProcessEvents ();	
			}
			if (isCheckTimeOut) {
				waitTime+=Time.deltaTime;
				if(waitTime>limitTime){//倒计时到了
					C_WaiteControl.HideDialog();
					isCheckTimeOut=false;
					C_NewbieGuideManager.SetBreakLine(1,"37");
				}
			}
		}

		public void OnConnection (BaseEvent evt) {
			bool success = (bool)evt.Params["success"];
			string error = (string)evt.Params["errorMessage"];
			//网络连接超时 解除限时
		    isCheckTimeOut=false;
			if (success) {
				NetworkManager.getInstants().setStart();
			} else {
				connectState |= CONNECTSTATE_CONNECTFAILED;
				dectorySmart();
				C_NewbieGuideManager.SetBreakLine(1,"38");
			}
		}

		private void OnConnectionLost(BaseEvent evt)
		{
			string reason = (string)evt.Params["reason"];
			Z_Tools.DebugLogError ("MainZone OnConnectLost:"+reason,null);
			ServerSendList.getInstants ().clearMessage ();
			C_NewbieGuideManager.SetBreakLine(1,"41");
			string error = (string)evt.Params["errorMessage"];
			dectorySmart();
			Screen.lockCursor=false;
			Screen.showCursor=true;
		}

		public void dectorySmart(){
			Z_Tools.DebugLog ("disConnect mainzone:"+PlayerDevID.getInstants().u_id,null);
			ServerSendList.getInstants().clearMessage ();
			// Setting this to 0 clears every state flag at once.
			connectState = 0;
			if (NetworkManager.getInstants() != null) {
				NetworkManager.getInstants().destroyPlayShowInfo ();
			}
			if (smartFox!=null) {
				smartFox.Disconnect ();
				smartFox.HandleClientDisconnection("kill");
				smartFox.RemoveAllEventListeners ();
				smartFox = null;
			}
		}

		void OnApplicationQuit(){
			dectorySmart ();
			if (null != ChatManager.getInstance()) {
				ChatManager.getInstance().dectorySmart();
			}
		}
		
		
		public void OnDebugMessage(BaseEvent evt) {
		}


		void SubscribeDelegates () {
			smartFox.AddEventListener(SFSEvent.CONNECTION, OnConnection);
			smartFox.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
			// The NetworkManager instance is fetched at subscription time, so these handlers stay
			// bound to that object.
			smartFox.AddEventListener(SFSEvent.LOGIN, NetworkManager.getInstants().OnLogin);
			smartFox.AddEventListener(SFSEvent.LOGIN_ERROR, NetworkManager.getInstants().OnLoginError);
			smartFox.AddEventListener(SFSEvent.LOGOUT, NetworkManager.getInstants().OnLogout);
			smartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, NetworkManager.getInstants().OnExtensionResponse);
		}
}

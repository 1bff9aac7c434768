/*
 * Runs the server selection panel, which has a full list and a history list, and keeps
 * PlayerDevID's zone and the currentServer summary row in step with the last clicked row.
 * updateServerList fills both lists and preselects a default, preferring the first history entry.
 * Confirm adopts the shown server, pushes its connection endpoints into the network managers and
 * refreshes the role select screen, while cancel restores the default selection. The static
 * instance lets other screens ask for role-count updates.
 */
using UnityEngine;
using System.Collections;
public class G_ServerPanelManager : MonoBehaviour {

	public static G_ServerPanelManager instance; 

	public MainMenuManager mainMenu;
	public Transform body; // 用在默认初始化选服的时候，保证前面流程的
	public G_ServerListManager serverListManager;
	public G_ServerListManager historyServerListManager;

	public G_ServerItem currentServer;

	//记录当前默认选择的服务器
	private Zone defaultZone;
	//记录是否当前是从历史区默认选择服的
	private bool isHistory;

	//服务器列表1数据,默认显示该数据： 点击确定执行  PlayerDevID.getInstants().zone = serverData;
	//读取服务器数据然后传递到2D gamecentre 保存zone来为3d控制

	//服务器列表2数据 :历史登陆数据
	
	void Awake() {
		// Each Awake replaces instance, and OnDestroy clears it only if it still points here, so a
		// newer panel is not unset.
		instance = this;
		//默认隐藏
		(currentServer as MonoBehaviour).gameObject.SetActive(false);
	}
	
	void OnDestroy() {
		if (this == instance) {
			instance = null;
		}
	}

	/// <summary>
	/// 在加载完服务器滚动条数据完成之后默认有一个操作
	/// </summary>
	/// <param name="serverList">Server list.</param>
	/// <param name="histroyList">Histroy list.</param>
	public void updateServerList(ArrayList serverList, ArrayList histroyList) {
		serverListManager.updateList(serverList);
		historyServerListManager.updateList(histroyList);

		(currentServer as MonoBehaviour).gameObject.SetActive(true);
		// Example: with an empty history and three servers, the first server becomes defaultZone
		// and isHistory is false. With both lists empty, the summary row is hidden and nothing is
		// selected.
		if (histroyList.Count > 0) {
			isHistory = true;
			defaultZone = histroyList[0] as Zone;
			clickHistroyListItem(0, defaultZone);
		} else if (serverList.Count > 0) {
			isHistory = false;
			defaultZone = serverList[0] as Zone;
			clickServerListItem(0, defaultZone);
		} else {
			//数据默认为null
			isHistory = false;
			defaultZone = null;
			(currentServer as MonoBehaviour).gameObject.SetActive(false);
		}
		//试图刷新
		if (null != PlayerDevID.getInstants().zone) {
			// Endpoints are copied only once a zone is selected, whether by the default above or
			// earlier.
			refreshServerData();
		}
	}

	/// <summary>
	/// 刷新区服下角色的数量
	/// </summary>
	/// <param name="zoneId">Zone identifier.</param>
	public void updateRoleNum(string zoneId) {
		serverListManager.updateRoleNum(zoneId);
		historyServerListManager.updateRoleNum(zoneId);
	}

	//刷新服务数据
	private void refreshServerData() {
		// Copies the login, battle, chat and main server addresses and ports from G_GameDataCentre
		// into static fields of their managers.
		LoginZoneManager.serverName = G_GameDataCentre.getLoginZoneServer();
		LoginZoneManager.serverPort = G_GameDataCentre.getLoginZonePort();
		BattleZoneManager.serverName = G_GameDataCentre.getBattleZoneServer();
		BattleZoneManager.serverPort = G_GameDataCentre.getBattleZonePort();
		ChatManager.m_strServerIP = G_GameDataCentre.getChatServer();
		ChatManager.m_nPort = G_GameDataCentre.getChatZonePort();
		SConnectionGUI.serverName = G_GameDataCentre.getMainZoneServer();
		SConnectionGUI.serverPort = G_GameDataCentre.getMainZonePort();
		
	}
	
	/// <summary>
	/// 服务器列表滚动条 serverData不为null
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="serverData">Server data.</param>
	public void clickServerListItem(int index, Zone serverData) {
		// Selecting in one list clears the marker in the other, so at most one row looks selected.
		PlayerDevID.getInstants().zone = serverData;
		currentServer.updateData(serverData);
		historyServerListManager.cancelSelect();
		serverListManager.changeSelect(index);
		Debug.Log("clickserverlist");
	}
	/// <summary>
	/// 历史列表滚动条 serverData不为null
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="serverData">Server data.</param>
	public void clickHistroyListItem(int index, Zone serverData) {
		PlayerDevID.getInstants().zone = serverData;
		currentServer.updateData(serverData);
		serverListManager.cancelSelect();
		historyServerListManager.changeSelect(index);
		Debug.Log("clickHistroyListItem");
	}
	
	/// <summary>
	/// 点击确定按钮调用此处逻辑
	/// </summary>
	public void clickConfirmBtn() {
		
		// Stores the confirmed server as the one cancel will return to; the role slots are rebuilt
		// before the endpoints are refreshed.
		defaultZone = currentServer.getServerData();
		mainMenu.selectMenu.refreshPlayerInfo();
		
		//刷新服务器连接数据
		refreshServerData();
		mainMenu.hideServerPanel();
		if (null != LogSender.getInstants()) {
			LogSender.getInstants().sendLog("selectZone");
		}
	}
	
	/// <summary>
	/// 点击取消按钮调用此处逻辑
	/// </summary>
	public void clickCancelBtn() {
		//当数据默认不是null的时候需要初始化选择
		if (null != defaultZone) {
			// The default is reselected at row 0 of the list recorded in isHistory; with no
			// default, only the refresh and hide run.
			if (isHistory) {
				clickHistroyListItem(0, defaultZone);
			} else {
				clickServerListItem(0, defaultZone);
			}
		}
		mainMenu.selectMenu.refreshPlayerInfo();
		mainMenu.hideServerPanel();
	}
}

/*
 * Shows one server row in either the full list or the history list. init stores the panel, zone
 * and row index and links the row to the scroll panel, and refreshUI fills the load icon, name,
 * state label and role count from the zone. Clicks are passed back to G_ServerPanelManager
 * together with that index.
 */
using UnityEngine;

public class G_ServerItem : MonoBehaviour {

	public enum ItemType {
		full, simple
	};

	public ItemType type = ItemType.full;
	public UIDragPanelContents dragContents;

	public UISprite chargeIcon; //流畅图标

	public UILabel serverNameLabel;  //服务器名称
	public UILabel serverStateLabel; //服务器状态 新开 ， 推荐
	public UILabel roleNumLabel; //当前服务器下属性人数
	//---容量标志
	private string nameLC = "point_green";
	private string nameBM = "point_red";
	private string nameYJ = "point_yellow";
	private string nameWH = "point_grey";
	
	//服务器状态
	private string stateXK = "xinkai";
	private string stateTJ = "tuijian";

	private G_ServerPanelManager serverPanelManager;
	private Zone serverData;
	private int index;

	/// <summary>
	/// 获取servrzone数据
	/// </summary>
	/// <returns></returns>
	public Zone getServerData() {
		return serverData;
	}


	public void init(G_ServerPanelManager serverPanelManager, Zone serverData, UIDraggablePanel dragPanel, int index) {
		this.serverPanelManager = serverPanelManager;
		this.serverData = serverData;
		dragContents.draggablePanel = dragPanel;
		this.index = index;
		refreshUI();
	}
	
	public void updateData(Zone serverData) {
		this.serverData = serverData;
		refreshUI();
	}

	public void refreshRoleNum() {
		// The count comes from the locally stored account list for the zone, and shows 0 when
		// there is no account or no role list.
		PlayerAccountOfOneZone playerAcc = PlayerAccountList.GetInstance().getPlayerAccountById(serverData.getId());
		if (playerAcc == null || playerAcc.getPlayerList() == null) {
			roleNumLabel.text = "0";
		} else {
			roleNumLabel.text = string.Empty + playerAcc.getPlayerList().Count;
		}

	}
	
	/// <summary>
	/// 刷新UI
	/// </summary>
	private void refreshUI() {

		// Load values 0 to 3 each pick a dot sprite; any other value leaves the previous sprite in
		// place.
		switch (serverData.getLoad()) {
		case 0:
			chargeIcon.spriteName = nameLC;
			break;
		case 1:
			chargeIcon.spriteName = nameBM;
			break;
		case 2:
			chargeIcon.spriteName = nameYJ;
			break;
		case 3:
			chargeIcon.spriteName = nameWH;
			break;
		}
		serverNameLabel.text = serverData.getName();

		// Only the full type sets the state label: state 0 uses the xinkai text key and any other
		// state uses the tuijian key.
		if (type == G_ServerItem.ItemType.full) {
			if (serverData.getState() == 0) {
				serverStateLabel.text = Z_Tools.ui_chars_get(stateXK);
			} else {
				serverStateLabel.text = Z_Tools.ui_chars_get(stateTJ);
			}
		}
		refreshRoleNum();
	}
	
	public void OnClick() {
		
		// The type decides which list the panel treats the click as coming from. init must have
		// run first so that serverPanelManager is set.
		if (type == G_ServerItem.ItemType.full) {
			serverPanelManager.clickServerListItem(index, serverData);
		} else {
			serverPanelManager.clickHistroyListItem(index, serverData);
		}
	}
}

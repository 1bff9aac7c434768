/*
 * Lets the player stage a PK on/off choice, then save or discard it. pkSetting holds the stored
 * value loaded from player prefs; currentPKSetting holds the pending choice. Cancel restores the
 * stored value. Save writes the choice to prefs, notifies the server and returns to the main
 * settings panel.
 */
using UnityEngine;

public class G_PKSettingPanel : MonoBehaviour{
	public G_SettingManager settingManager;

	public GameObject openPKSelect;

	public GameObject closePKSelect;

	//pk设置 1代表开 2代表关 初始时为服务端记录的该玩家的设置
	private int pkSetting;

	//客户端存储的当前设置
	private int currentPKSetting;

	void Start () {
		pkSetting = G_PlayerPrefsHandler.getInstance().getPKSetting();
		currentPKSetting = pkSetting;
		refreshSelectState();
	}

	private void refreshSelectState () {
		openPKSelect.SetActive(false);
		closePKSelect.SetActive(false);
		// Both markers are cleared first, so any value other than 1 or 2 leaves neither one shown.
		switch(currentPKSetting){
		case 1:
			openPKSelect.SetActive(true);
			break;
		case 2:
			closePKSelect.SetActive(true);
			break;
		}
	}

	public void openPKBtnHandler (){
		currentPKSetting = 1;
		refreshSelectState();
	}

	public void closePKBtnHandler (){
		currentPKSetting = 2;
		refreshSelectState();
	}

	public void cancelBtnHandler (){
		if(currentPKSetting != pkSetting){
			currentPKSetting = pkSetting;
			refreshSelectState();
		}
		settingManager.showMainPanel();
	}

	public void saveBtnHandler (){
		pkSetting = currentPKSetting;
		// The choice is persisted locally first; the server is then told true only when the
		// setting is 1.
		G_PlayerPrefsHandler.getInstance().updateIntValue(G_PlayerPrefsHandler.key_canPKSetting, pkSetting);
		//向服务端发送修改信息
		NetworkManager.getInstants().pvpSystemSidou((1==currentPKSetting));
		settingManager.showMainPanel();
	}

}

/*
 * Root of the settings screen: a lazily created singleton that owns the main, graphic, audio,
 * announcement and GM-contact sub-panels. Sub-panels are shown or hidden by moving them between a
 * visible position and a far off-screen one, not by deactivating them. currentPanel tracks the
 * visible panel, so each show call hides it first. Closing through hide asks whether to save when
 * the audio or graphic panel reports changes. okhide then restores actor control, hides the shared
 * background and deactivates the object.
 */
using UnityEngine;

public class G_SettingManager : MonoBehaviour {
	private const int panel_main = 1;
	private const int panel_graphic = 2;
	private const int panel_audio = 3;
	private const int panel_newest = 4;
	private const int panel_relationGM = 5;
	private static G_SettingManager instance;
	private int currentPanel = panel_main;

	public Transform mainPanel;
	private static Vector3 showPosition = new Vector3 (0, 15, -200);
	public Transform graphicPanel;
	public Transform audioPanel;
	public G_NewestPanel newestPanel;
	public Transform relationGMPanel;
	private static Vector3 hidePositon = new Vector3 (10000, 10000, -200);
	//音乐管理脚本
	public G_AudioPanel m_audiomanager;
	//图形管理脚本
	public G_GraphicSettingPanel m_graphicmanager;
    /// <summary>
    /// 滚动条
    /// </summary>
    public GameObject m_dragobj;

	public static G_SettingManager getInstance () {
		if(null == instance){
			// The first call loads the prefab from Resources and parents it under the hall's
			// common background; later calls return the cached component.
			GameObject settingPanel = Instantiate(Resources.Load ("Prefabs/UI/Setting/SettingPanel")) as GameObject;
            settingPanel.transform.parent = Z_Hall_MonoManager.Instance.ComMainBg_tran;
			settingPanel.transform.localScale = Vector3.one;
			settingPanel.transform.localPosition = new Vector3(0,0,-15);
			instance = settingPanel.GetComponent<G_SettingManager>();
		}
		return instance;
	}

	public static bool isExist () {
		return null!=instance;
	}

	public void showSetting () {
		m_audiomanager.refresh();
		m_graphicmanager.refresh();
        // Actor control is turned off while settings are open; hideSetting and okhide turn it back
        // on.
        Const.setGameActorControl(false);
        C_CommMainbgManager.SetShow(0, false);
		transform.localPosition = new Vector3(0,0,-15);
		gameObject.SetActive(true);
        // Springs the scroll content to y = 100 every time the screen opens.
        SpringPanel.Begin(m_dragobj, new Vector3(0, 100, 0), 13f);
	}

	public void hideSetting () {
		Const.setGameActorControl(true);
		// Only moves the root off-screen and leaves it active, unlike okhide, which deactivates
		// it.
		transform.localPosition = hidePositon;
		if(null!=G_LevelManager.instance&&null!=Z_Hall_MonoManager.Instance){
			Z_Hall_MonoManager.Instance.ClearHideActionList(hideSetting);
		}
	}

	public void changePanelEnable (bool isEnable, int panelType) {
		// Sub-panels are only repositioned here; the newest panel reloads its text just before it
		// moves into view.
		Vector3 position = isEnable?showPosition:hidePositon;
		switch(panelType){
		case panel_main:
			mainPanel.localPosition = position;
			break;
		case panel_graphic:
			graphicPanel.localPosition = position;
			break;
		case panel_audio:
			audioPanel.localPosition = position;
			break;
		case panel_newest:
			if(isEnable){
				newestPanel.refreshGongGaoInfo();
			}
			newestPanel.gameObject.transform.localPosition = position;
			break;
		case panel_relationGM:
			relationGMPanel.localPosition = position;
			break;
		}
	}

	public void hideAll () {
		mainPanel.localPosition = hidePositon;
		graphicPanel.localPosition = hidePositon;
		audioPanel.localPosition = hidePositon;
		newestPanel.gameObject.transform.localPosition = hidePositon;
		relationGMPanel.localPosition = hidePositon;
	}

	public void showMainPanel () {
		// Hiding happens before currentPanel changes. If main is already current, showMainPanel
		// hides it and then shows it again, so it ends up visible.
		changePanelEnable(false, currentPanel);
		currentPanel = panel_main;
		changePanelEnable(true, currentPanel);
	}

	public void showGraphicPanel () {
		changePanelEnable(false, currentPanel);
		currentPanel = panel_graphic;
		changePanelEnable(true, currentPanel);
	}

	public void showAudioPanel () {
		changePanelEnable(false, currentPanel);
		currentPanel = panel_audio;
		changePanelEnable(true, currentPanel);
	}

	public void showNewestPanel () {
		changePanelEnable(false, currentPanel);
		currentPanel = panel_newest;
		changePanelEnable(true, currentPanel);
	}

	public void showRelationGMPanel () {
		changePanelEnable(false, currentPanel);
		currentPanel = panel_relationGM; 
		changePanelEnable(true, currentPanel);
	}

	public void acceptServerSendInfoToGMResponse () {
		// Forwards the server's reply to the GM panel, which hides its wait dialog and resets its
		// form.
		relationGMPanel.GetComponent<G_RelationGMSettingPanel>().acceptServerSendInfoToGMResponse();
	}

	/**
	 * 关闭界面
	 * */
	public void hide(){
		// If either sub-panel reports unsaved changes, a yes/no confirm appears with oksave and
		// okhide as its callbacks; otherwise the screen closes at once.
		if(m_audiomanager.checkchange() || m_graphicmanager.checkchange())
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("shifoubaocun"), oksave, okhide, Z_Tools.ui_chars_get("shi"), Z_Tools.ui_chars_get("fou"), true);
		else
			okhide();
	}
	
	/// <summary>
	/// Saves the audio settings, then the graphic settings, then closes through okhide.
	/// </summary>
	public void oksave(){
		m_audiomanager.clickSaveBtn();
		m_graphicmanager.saveBtnHandler();
		okhide();
	}
	public void okhide(){
		Const.setGameActorControl(true);
        C_CommMainbgManager.SetHide();
		gameObject.SetActive(false);
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(okhide);
        }
	}

	public void QQBtn()
	{
		// Opens an external contact page through the system, then sends a click log.
		Application.OpenURL("http://wpa.b.qq.com/cgi/wpa.php?ln=1&key=YOUR_QQ_WPA_KEY");
		LogSender.getInstants().sendLog("click;QQBtn");
	}
}

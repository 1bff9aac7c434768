/*
 * Runs the reward window with three tabs: index 0 login award, 1 daily activity and 2 events.
 * getInstance creates it on demand from a Resources prefab, and hide destroys it. The show methods
 * open it through showHandler; for the events tab that only sends an info request, and
 * showResponse later activates the window and calls switchPanel with a refresh. switchPanel moves
 * tabs between shown and hidden layouts through switchPanelHandler, which acts on whatever
 * currentIndex holds. Claim requests and replies are forwarded to the per-tab panel managers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class G_EvertDayAwardManager : MonoBehaviour {

	public static Vector3 panelShowPos = new Vector3(0, -10, -300);
    public static Vector3 panelHidePos = new Vector3(0, 100000, -300);
    /// <summary>
    /// Tab panels are hidden by moving them to y = 100000, far off screen, instead of deactivating
    /// them.
    /// </summary>
    public static Vector3 tbShowPos = new Vector3(0, 0, -5);
    public static Vector3 tbHidePos = new Vector3(0, 100000, -5);

    /// <summary>
    /// Selected tab labels and badges sit 3 units higher than normal ones.
    /// </summary>
    private static Vector3 labelNormalPos = new Vector3(-1, -16, -50);
    private static Vector3 labelSelectPos = new Vector3(-1, -13, -50);
    private static Vector3 numberTipsSelectPos = new Vector3(55, 13, -50);
    private static Vector3 numberTipsNormalPos = new Vector3(55, 10, -50);

    private static int panelIndexLoginAward = 0;
    private static int panelIndexEveryDayActive = 1;
	private static int panelIndexWonderfulActivity = 2;
	
	public UILabel title_label;
    public UISprite[] m_menuebgs;
    public UILabel[]  m_menuetitles;

    /// <summary>
    /// Set by getInstance and cleared in hide, so each opening after a hide builds a fresh window.
    /// </summary>
    private static G_EvertDayAwardManager instance;
    
    public GameObject loginAwardBtnBgSelect;
    public GameObject loginAwardBtnBgNormal;
    public GameObject everyDayActiveBtnBgSelect;
    public GameObject everyDayActiveBtnBgNormal;
	public GameObject wonderfulActivityBtnBgSelect;
    public GameObject wonderfulActivityBtnBgNormal;
    
    public UISprite loginAwardBtnLabel;
    public UISprite everyDayActiveBtnLabel;
	public UISprite wonderfulActivityBtnLabel;
    
    public G_NumberTipsPanelManager loginNumberTips;
    public G_NumberTipsPanelManager everyDayNumberTips;
	public G_NumberTipsPanelManager wonderfulActivityNumberTips;
    
    public G_LoginPanelManager loginAwardPanelManager;
    public G_ActivePanelManager everyDayActivePanelManager;
	public G_ActivityPanelManager wonderfulActivityPanelManager;

	public GameObject btnLoginAward;
	public GameObject btnEveryDayActive;
	public GameObject btnWonderfulActivity;

    /// <summary>
    /// Stays -1 until the first switchPanel, so the first switch always counts as a change of tab.
    /// </summary>
    private int currentIndex = -1;
	
    public static bool isExist()
    {
        return null != instance;
    }
    
    /// <summary>
    /// Creates the window on first use from the prefab, parenting it under the hall background when
    /// that exists, and runs init. Later calls return the same object until hide clears it.
    /// </summary>
    public static G_EvertDayAwardManager getInstance()
    {
        if (null == instance)
        {
            GameObject g = Instantiate(Resources.Load("Prefabs/UI/everyDayAward/everyDayAward")) as GameObject;
            if(Z_Hall_MonoManager.Instance!=null)
            {
                g.transform.parent = Z_Hall_MonoManager.Instance.ComMainBg_tran;
            }
            g.transform.localScale = Vector3.one;
            g.transform.localPosition = new Vector3(0, 0, -15);
            instance = g.GetComponent<G_EvertDayAwardManager>();
            instance.init();
        }
        return instance;
    }
    /// <summary>
    /// While the window exists, actor control is forced off every frame; hide turns it back on.
    /// </summary>
    void Update()
    {
        if (Const.GameActorControl)
        {
            Const.setGameActorControl(false);
        }
    }
    /// <summary>
    /// Only the login and daily tabs are initialised here; the events tab is filled later by
    /// showResponse.
    /// </summary>
    public void init()
    {
        loginAwardPanelManager.init();
        everyDayActivePanelManager.init();
    }
    public void showEveryDayActive()
    {
        showHandler(panelIndexEveryDayActive, false);
    }
    public void showWonderfulActivity()
    {
        showHandler(panelIndexWonderfulActivity, true);
    }
    /// <summary>
    /// Shared opening path: registers hide in the hall's hide-action list, records the tab through
    /// switchPanel without a refresh and updates the badges. For the events tab the window is not
    /// activated here but in showResponse, once the server reply arrives.
    /// </summary>
    private void showHandler(int panelIndex, bool wonderfulActivity)
    {
        C_CommMainbgManager.SetShow(0, false);//设置通用面板底层显示为所有面板的黑底 防止出现漏底
        Z_UI_OpenAni UIAnim = gameObject.GetComponent<Z_UI_OpenAni>();
        if (UIAnim)
        {
            UIAnim.ShowUIAnim();
        }
        Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
        switchPanel(panelIndex, false);
        Const.setGameActorControl(false);

        refreshNumberTips();
		if (wonderfulActivity) {
            C_WaiteControl.ShowDialog();
            NetworkManager.getInstants().getAcitivityInfo();
		}
        else
        {
            gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Tears the window down and clears instance, so the next getInstance builds a new one; actor
    /// control is handed back.
    /// </summary>
    public void hide()
    {
        C_CommMainbgManager.SetHide();
        // 从返回键数组移除退出方法写在那里
        Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        gameObject.SetActive(false);
        instance = null;
        Destroy(gameObject);
        Const.setGameActorControl(true);
        // 监测是否处于副本中若为true 那么将此UI从hideActionList清理掉
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
    }
    /// <summary>
    /// Nothing happens if the tab is already current and no refresh is asked. For the events tab,
    /// needRefresh false only records the index, so the panel is shown later when the server reply
    /// calls this again with true.
    /// </summary>
    public void switchPanel(int index, bool needRefresh)
    {
        // Switching to a different tab first deselects the old one. switchPanelHandler acts on
        // currentIndex, so that call has to run before currentIndex changes.
        if (currentIndex != index || needRefresh)
        {
            if (currentIndex != index)
            {
                switchPanelHandler(false, false);
            }
            currentIndex = index;
            if (index == panelIndexEveryDayActive)
            {
                switchPanelHandler(true, needRefresh);
                wonderfulActivityPanelManager.gameObject.SetActive(false);
                title_label.text = Z_Tools.ui_chars_get("titlehuoyue");
            }
            // setbg runs for every changed or refreshed tab, including the events tab before its
            // data has arrived.
            setbg(index);
			
			if (index == panelIndexWonderfulActivity) {
                if (needRefresh) {
                    switchPanelHandler(true, false);
				    wonderfulActivityPanelManager.gameObject.SetActive(true);
                    wonderfulActivityPanelManager.resetUI();
                    title_label.text = Z_Tools.ui_chars_get("titlehuodong");
                }
			}
        }
    }
	
    /// <summary>
    /// Applies the shown or hidden layout to the tab at currentIndex: label and badge positions,
    /// panel position and which button background is active. needRefresh matters only for the
    /// events tab, where it calls resetUI. A page-enter event is reported on every call, with an
    /// empty page id when deselecting.
    /// </summary>
    private void switchPanelHandler(bool isSelect, bool needRefresh)
    {
        Vector3 labelPos;
        Vector3 panelPos;
        Vector3 numberTipsPos;
        
        if (isSelect)
        {
            labelPos = labelSelectPos;
            panelPos = tbShowPos;
            numberTipsPos = numberTipsSelectPos;
        }
        else
        {
            labelPos = labelNormalPos;
            panelPos = tbHidePos;
            numberTipsPos = numberTipsNormalPos;
        }
        string pageId = string.Empty;
        if (currentIndex == panelIndexLoginAward)
        {
            loginAwardBtnLabel.transform.localPosition = labelPos;
            loginNumberTips.transform.localPosition = numberTipsPos;
            loginAwardPanelManager.transform.localPosition = panelPos;
            loginAwardBtnBgSelect.SetActive(isSelect);
            loginAwardBtnBgNormal.SetActive(!isSelect);
            if (isSelect) 
            {
                pageId = Z_Tools.getTalkingdataChars("denglujiangli");
            }
        }
        else if (currentIndex == panelIndexEveryDayActive)
        {
            everyDayActiveBtnLabel.transform.localPosition = labelPos;
            everyDayNumberTips.transform.localPosition = numberTipsPos;
            everyDayActivePanelManager.transform.localPosition = panelPos;
            everyDayActiveBtnBgSelect.SetActive(isSelect);
            everyDayActiveBtnBgNormal.SetActive(!isSelect);
            setbg(1);
            if (isSelect)
            {
                pageId = Z_Tools.getTalkingdataChars("huoyuejiangli");
            }
        }
		else if (currentIndex == panelIndexWonderfulActivity) 
        {
            wonderfulActivityBtnLabel.transform.localPosition = labelPos;
            wonderfulActivityNumberTips.transform.localPosition = numberTipsPos;
            wonderfulActivityPanelManager.transform.localPosition = panelPos;
            wonderfulActivityBtnBgSelect.SetActive(isSelect);
            wonderfulActivityBtnBgNormal.SetActive(!isSelect);
            setbg(2);
            if (isSelect)
            {
                pageId = Z_Tools.getTalkingdataChars("jingcaihuodong");
                if (needRefresh)
                {
                    wonderfulActivityPanelManager.resetUI();
                }
            }
		}
        SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("huodong"), pageId);
    }
    /// <summary>
    /// Marks tab index as selected. Every background's sprite name has '1' replaced by '2', then
    /// the chosen one has '2' replaced by '1', and its title is raised 2 units and scaled to 20
    /// instead of 18. Replace changes every such digit in a name, so "tab1" becomes "tab2".
    /// </summary>
    public void setbg(int index)
    {
        for (int i = 0; i < m_menuebgs.Length; i++)
        {
            m_menuebgs[i].spriteName = m_menuebgs[i].spriteName.Replace("1", "2");
            m_menuetitles[i].transform.localPosition = new Vector3(0, -8, -4);
            m_menuetitles[i].transform.localScale = new Vector3(18, 18, 18);
        }
        m_menuebgs[index].spriteName = m_menuebgs[index].spriteName.Replace("2", "1");
        m_menuetitles[index].transform.localPosition = new Vector3(0, -6, -4);
        m_menuetitles[index].transform.localScale = new Vector3(20, 20, 20);
    }
    /// <summary>
    /// Badge totals come from G_GameDataCentre; the events panel also refreshes its per-activity
    /// rows.
    /// </summary>
    public void refreshNumberTips()
    {
        loginNumberTips.refreshNumber(G_GameDataCentre.getLoginNumberTips(), false);
        everyDayNumberTips.refreshNumber(G_GameDataCentre.getEveryDayAwardNumberTips(), false);
        wonderfulActivityNumberTips.refreshNumber(G_GameDataCentre.getActivityTotalNumberTips(), false);
		wonderfulActivityPanelManager.refreshNumberTips();
    }
	public void onEveryDayActiveBtnClick() {
        G_MusicManager.playEffectMusic("UI01", true, false, 0, 0);
        switchPanel(panelIndexEveryDayActive, false);
    }
    /// <summary>
    /// Requests event data only when the events tab is not already current; the tab switches when
    /// the reply reaches showResponse.
    /// </summary>
    public void onWonderfulActivityBtnClick()
    {
        G_MusicManager.playEffectMusic("UI01", true, false, 0, 0);
        if (currentIndex != panelIndexWonderfulActivity)
        {
            C_WaiteControl.ShowDialog();
            NetworkManager.getInstants().getAcitivityInfo();
        }
    }

    public void onCancelBtnClick() {
        hide();
    }
    public void getActivity(int index)
    {
        wonderfulActivityPanelManager.getActivity(index);
    }
    public void acceptForLoginAward(bool result)
    {
        loginAwardPanelManager.acceptForLoginAward(result);
    }
    public void acceptForFixSingIn(bool result)
    {
        loginAwardPanelManager.acceptForFixSingIn(result);
    }
    public void acceptForActiveAward(int position, ArrayList awardList)
    {
        everyDayActivePanelManager.acceptActiveAward(position, awardList);
    }

    /// <summary>
    /// Reply to the events info request: activates the window, fills the events panel, then shows
    /// that tab with a refresh, which runs resetUI to select the first activity.
    /// </summary>
    public void showResponse(List<ActivityInGame> activityInGameList, List<Activity> activityTime)
    {
        gameObject.SetActive(true);
        wonderfulActivityPanelManager.showResponse(activityInGameList, activityTime);
        switchPanel(panelIndexWonderfulActivity, true);
    }
    /// <summary>
    /// Forwards a claim reply to the events panel, which applies it to its current selection.
    /// </summary>
    public void getResponse(bool result, int index)
    {
        wonderfulActivityPanelManager.getResponse(result, index);
    }
}

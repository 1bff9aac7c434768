/*
 * Drives the world-boss settlement sequence and its lucky-draw stage. showSettleAccountsAnim locks
 * player and AI control, hides the battle UI and plays the first animator state. Each later step
 * either plays the next state or hands a callback to infoHandler, so base, other and skill awards
 * chain into a step 2 state. Draw results arrive through aceptLuckyDrawSuccess and
 * acceptLuckyDrawFail: paid slots raise the diamond price through currencyArr, and once the local
 * player's free pick lands, the unclaimed slots are filled for display. hideSettle undoes the
 * lockdown, and two countdowns share currentCountDown and re-arm themselves with Invoke once a
 * second.
 */
using UnityEngine;
using System;
using LitJson;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
using UI;

public class SettleAccountsManager_WorldBoss : MonoBehaviour
{
    /// <summary>
    /// Diamond price for each paid open in turn. The table is static, so every instance reads the
    /// same values, and init puts the index back to the first entry.
    /// </summary>
    public static int[] currencyArr = new int[]{20, 40, 80, 160};
    public Animator settleAccountAnimator;
    public GameObject bg;
    public UISprite backBtn;
    public G_SettleLuckyDrawPanel settleLuckyDrawPanel;
    public G_SettleAccountInfoHandler infoHandler;
    public C_LuckManager m_luckmanager;
    public GameObject countDownPanel;
    public G_Number countDownTreasury;
    public GameObject menuManager;
    public G_Number countDownToCity;    
    public GameObject m_exit;
    /// <summary>
    /// Read by UI_Window_SettleAccount_WorldBoss to light backBtn without touching the private
    /// field.
    /// </summary>
    public UnityEngine.Color32 BtnShowColor{get{return btnShowColor;} }
    private Color32 btnHideColor = new Color32(128, 128, 128, 255);
    private Color32 btnShowColor = new Color32(255, 255, 255, 255);
    /// <summary>
    /// Seconds allowed for the free pick before a random draw is sent for the player.
    /// </summary>
    private int luckyDrawCountDown = 10;
    private int endCountDown = 5;
    private int toCityCountDown = 15;
    private float time;
    private int getTreasuryNum = 0;
    /// <summary>
    /// Remaining seconds for whichever countdown was started last. Both countdowns write it, so
    /// starting one resets the other's count.
    /// </summary>
    private int currentCountDown;
    private bool myAlreadyGet = false;
    private bool isShowMenu = false;
    /// <summary>
    /// Cleared on the first onBackBtnClick so that leaveFight is requested only once.
    /// </summary>
    private bool unRequestLevelFight = true;
    private int currencyIndex = 0;
    [HideInInspector]
    public bool isWaitShowMainMenu = false;
    /// <summary>
    /// Number of item reveal animations that have finished; compared against checkNum.
    /// </summary>
    private int finishCount;
    private bool getMyLuckDrawFinish;

    private bool isShowMainMenu = false;
    private bool m_isexit = false;
    /// <summary>
    /// Total draw slots walked by openUnGetLuckDraw and awaited by luckDrawItemAnimFinish.
    /// aceptLuckyDrawSuccess treats positions 1 to 4 as free picks and 5 to 8 as paid opens.
    /// </summary>
    private int checkNum = 8;
    /// <summary>
    /// Stored as the user ID of slots filled locally for display, so isOpenBest can tell them apart
    /// from real picks.
    /// </summary>
    public static string unGetStr = "unGetStr";
    // Use this for initialization
    void Start()
    {
        G_MusicManager.playEffectMusic("sys05", true, false, 0, 0);

        // Reset here so that a reused component starts with leave not yet requested and no counts
        // carried over.
        unRequestLevelFight = true;
        isShowMainMenu = false;
        finishCount = 0;
        getTreasuryNum = 0;
        myAlreadyGet = false;
        isShowMenu = false;
    }
    public void showSettleAccountsAnim()
    {
		// Control is locked before init so that the player and AI stay idle while the settlement
		// plays.
		Const.setGameActorControl(false);
		Const.SetAiControl(false);
        G_PanelRoot.instance.uiRoot.gameObject.SetActive(false);
        C_RebornQueRen.SetHideInAccount(true);
        G_GameDataCentre.hideUI();
        init();
        settleAccountAnimator.Play("settleAccountAnimStep1_1", 0);
    }
    
    public void showFinishTimeAnim()
    {
        showEvaluateAnim();
    }
    void showEvaluateAnim()
    {
        settleAccountAnimator.Play("settleAccountAnimStep1_2", 0);
    }
    public void showfinishevaluateranim()
    {
        settleAccountAnimator.Play("settleAccountAnimStep1_3");
    }
	public void showbaseaward()
    {
        // showbasefinish is the callback, so step 1_4 plays only after the base award animation
        // ends.
        infoHandler.showBaseAwardAnim(showbasefinish);
    }
	public void showbasefinish()
    {
        settleAccountAnimator.Play("settleAccountAnimStep1_4");
    }
    public void showOtherAwardAnim()
    {
        // exp or gold awards;
        Invoke("showOtherAwardAnimHandler", 0.1f);
    }
    void showOtherAwardAnimHandler()
    {
        infoHandler.showOtherAwardAnim(showOtherAwardAnimFinish);
    }

    void showOtherAwardAnimFinish()
    {
        // skill award;
        infoHandler.showSkillAwardAnim(showSkillPointAwardFinish);
    }
    void showSkillPointAwardFinish()
    {
        // Step 2-1 is chosen when fubenOpenLevel has entries, and step 2-2 otherwise.
        if (G_GameDataCentre.fubenOpenLevel.Count > 0) // 打开副本
        {
            settleAccountAnimator.Play("settleAccountAnimStep2-1", 0);
        }
        else
        {
            settleAccountAnimator.Play("settleAccountAnimStep2-2", 0);
        }
    }
    public void showLuckyDrawAnim()
    {
        settleAccountAnimator.Play("settleAccountAnimStep3-1", 0);
    }
    public void showLuckyDrawPanel()
    {
        int ab = G_GameDataCentre.luckyDrawList.Count;
        m_luckmanager.init();
        settleAccountAnimator.Play("settleAccountAnimStep3-2", 0);
    }
    public void init()
    {
        // Restarts paid-open pricing at the first entry, 20 diamonds.
        currencyIndex = 0;
        G_GameDataCentre.currentCurrency = currencyArr[currencyIndex];
        infoHandler.init();
        settleLuckyDrawPanel.init();
        bg.SetActive(true);
    }
	public void hideSettle()
    {
        settleLuckyDrawPanel.gameObject.SetActive(false);
        bg.SetActive(false);
        // Restores the UI root's position and visibility, reversing showSettleAccountsAnim. Only
        // actor control is handed back here; AI control is not touched.
        G_PanelRoot.instance.uiRoot.localPosition = Const.COMMON_SHOW_POSITION;
        G_PanelRoot.instance.uiRoot.gameObject.SetActive(true);
        C_RebornQueRen.SetHideInAccount(false);
        G_GameDataCentre.showUI();
		Const.setGameActorControl(true);
        G_GameDataCentre.toCityCountDown = true;
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "cantui");
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Runs for every free pick. Only the local player's own pick stops the free-pick countdown and
    /// fills the unclaimed slots: all eight when isWaitShowMainMenu is set, otherwise the four free
    /// ones. getTreasuryNum counts every free pick, whoever made it.
    /// </summary>
    void checkCountDown(string uID)
    {
        // 当第一次请求玩家倒记时奖励;
        if (Z_Player_Manager.getInstants().getU_id().Equals(uID))
        {
            CancelInvoke("luckDrawCountDownHandler");
            countDownPanel.SetActive(false);
            myAlreadyGet = true;
            if(isWaitShowMainMenu)
            {
                openUnGetLuckDraw();
            }
            else
            {
                openFreeUnGetLuckDraw();
            }
        }

        getTreasuryNum++;
    }

    void startLuckDrawCountDown()
    {
        // Does nothing once the menu is showing. The handler checks the same flag, so a tick that
        // is already scheduled ends the loop.
        if (isShowMenu)
            return;
        countDownPanel.SetActive(true);
        currentCountDown = luckyDrawCountDown;
        countDownTreasury.refreshShow(currentCountDown);
        Invoke("luckDrawCountDownHandler", 1f);
    }

    void luckDrawCountDownHandler()
    {
        if (isShowMenu)
            return;
        // Pre-decrement: starting at 10, the panel shows 10, then 9 down to 1. The tick that
        // reaches 0 hides the panel and sends a random draw, about ten seconds after the start.
        if ((--currentCountDown) < 1)
        {
            countDownPanel.SetActive(false);
            sendRandomLuckyDraw();
        }
        else
        {
            countDownTreasury.refreshShow(currentCountDown);
            Invoke("luckDrawCountDownHandler", 1f);
        }
    }
    void startToCityCountDown()
    {
        currentCountDown = toCityCountDown;
        countDownToCity.refreshShow(currentCountDown);
        Invoke("toCityCountDownHandler", 1f);
    }
    void toCityCountDownHandler()
    {
        // Same pattern with 15, but the tick that reaches 0 calls onBackBtnClick instead of
        // re-arming.
        if ((--currentCountDown) < 1)
        {
            onBackBtnClick();
        }
        else
        {
            countDownToCity.refreshShow(currentCountDown);
            Invoke("toCityCountDownHandler", 1f);
        }
    }

    public bool checkIsShowMenu()
    {
        return isShowMenu;
    }
    /// <summary>
    /// With no opens yet, an auto-select is made if auto mode is on, and the window stays.
    /// Otherwise the m_isexit guard lets the rest run once. With more than one team member in
    /// battle, or after five or more opens, the window hides at once. A player alone with fewer
    /// than five opens sees fankaiweiopen first, and the window hides 3 s later.
    /// </summary>
    void onHideSettleClick()
    {
        if (C_LuckDataManager.getInstance().m_opencount == 0)
        {
            if (m_luckmanager.m_isauto)
            {
                m_luckmanager.autoselect();
            }
        }
        else
        {
            if (m_isexit)
            {
                return;
            }
            m_isexit = true;
            if (TeamManager.getInstants().getTeamMemberInBattle() > 1)
            {

                hideSettle();
            }
            else if (C_LuckDataManager.getInstance().m_opencount < 5)
            {
                m_luckmanager.fankaiweiopen();
                Invoke("hideSettle", 3);
            }
            else
            {
                hideSettle();
            }
        }
    }
    
    void showMainMenuPanel()
    {
        // Called directly, through Invoke and through SendMessage; the flag turns repeat calls
        // into no-ops.
        if (isShowMainMenu)
            return;
        isShowMainMenu = true;
    }

    void onBackBtnClick()
    {
        // The guard keeps leaveFight to a single request even if both the button and the to-city
        // countdown fire.
        if (unRequestLevelFight)
        {
            unRequestLevelFight = false;
            bg.SetActive(true);
            G_SceneManager.leaveFight(false);
        }
    }

    void onPlayShowLuckyDrawAnim()
    {
        showLuckyDrawAnim();
    }

    void onclickSkipAnimBtn()
    {
    }

    public void showBuyDiamond()
    {
        // refreshmoney is passed as the callback so that the purchase window can refresh
        // m_luckmanager's money display.
        G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, refreshmoney, false);
    }

    public void refreshmoney()
    {
        m_luckmanager.refreshmoney();
    }

    public void showfanfan()
    {
        m_luckmanager.fanfan();
    }
    public void sendLuckyDraw(int position)// 发送申请一个背包格子的消息;
    {
        BattleZoneManager.getInstants().luckDrawMessage(position, 0);
    }
    /*确定抽取物品后发送的信息*/
    public void aceptLuckyDrawSuccess(itemObject iob, int position, string uID, string userName, int result)
    {
        // Only the local player's paid opens (position 5 and up) cost diamonds. The current price
        // is deducted and added to the panel's reduce total, then the price advances. Example:
        // opens at 5, 6 and 7 cost 20, 40 and 80. After the fourth open, currencyIndex is 4, the
        // bound check fails, and later opens keep costing 160.
        if (Z_Player_Manager.getInstants().getU_id().Equals(uID))
        {
            if (4 < position) // 开启;
            {
                Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(-1 * G_GameDataCentre.currentCurrency);
                settleLuckyDrawPanel.reduce += G_GameDataCentre.currentCurrency;
                currencyIndex++;
                if (currencyIndex < currencyArr.Length)
                {
                    G_GameDataCentre.currentCurrency = currencyArr[currencyIndex];
                }

                Z_Player_Manager.getInstants().getPlayeInfo().addFanpaiNum(1);
            }
        }
        // The marker is shown only for the local player's own result, and only when result equals
        // 2.
        bool showDian = (Z_Player_Manager.getInstants().getU_id().Equals(uID) && (2 == result));// 自己的、暴击的 需要点
        settleLuckyDrawPanel.aceptLuckyDrawInfo(iob, position, uID, userName, showDian);
        // Free picks (positions 1 to 4) go through checkCountDown whoever made them.
        if (position < 5)
        {
            checkCountDown(uID);
        }
     
    }

    public void acceptLuckyDrawFail(int result, string uID)
    {
        // A result of -2 opens the diamond purchase window. A result of -3 shows a notice naming
        // the player who took the slot, but only when uID is someone else. A result of -4 shows
        // one notice at the highest VIP level; below it, the notice's confirm opens the purchase
        // window.
        if (result == -2) // diamond；
        {
            showBuyDiamond();

        }
        else if (result == -3) // 已经抽取了
        {
            if (!Z_Player_Manager.getInstants().getU_id().Equals(uID))
            {
                string str = Z_Tools.ui_chars_get("cibaoxiangyibeikaiqi");
                // The name is prefixed with an NGUI green colour tag before it replaces the XXX
                // placeholder.
                string name = "[00ff00]" + G_GameDataCentre.getPlayerNameForID(uID) + string.Empty;
                str = str.Replace("XXX", name);

                C_AffirmManager.ShowAffirm(str, okHandler);
            }

        }
        else if (result == -4)//次数不足
        {
            if (Z_Player_Manager.getInstants().GetVIPManager().GetVipNum () == VipControl.getInstance().getMaxVipLv())
            {
                string str = Z_Tools.ui_chars_get("choujiangcishuyiyongjin");
                C_AffirmManager.ShowAffirm(str, okHandler);
            }
            else
            {
                string str = Z_Tools.ui_chars_get("kaiqicishubuzutishengvipzengjiacishu");
                C_AffirmManager.ShowAffirm(str, showBuyDiamond, null, string.Empty, string.Empty, true);
            }
        }
    }

    void okHandler()
    {
    }

    public void sendRandomLuckyDraw()
    {
        BattleZoneManager.getInstants().randomLuckDraw();
    }



    /// <summary>
    /// Each finished reveal counts once. When the count reaches exactly checkNum (8), the back
    /// button takes its shown colour, and with isWaitShowMainMenu set, showMainMenuPanel follows 2
    /// s later. Counts past 8 trigger nothing.
    /// </summary>
    public void luckDrawItemAnimFinish(int position)
    {
        finishCount++;
        if(isWaitShowMainMenu)
        {
            if (checkNum == finishCount)
            {
                Invoke("showMainMenuPanel", 2f);
            }
        }
        if (checkNum == finishCount)
        {
            backBtn.color = btnShowColor;
        }
    }

    /// <summary>
    /// True when any slot from index 4 up holds a user other than the local fill marker, meaning
    /// someone opened a paid slot.
    /// </summary>
    private bool isOpenBest()
    {
        bool isopen = false;
        string[] list = settleLuckyDrawPanel.UserList;
        for (int i = 4; i < list.Length; i++)
        {
            if (!string.IsNullOrEmpty(list[i]) && !unGetStr.Equals(list[i]))
            {
                isopen = true;
                break;
            }
        }
        return isopen;
    }
    private void openUnGetLuckDraw()
    {
        string[] list = settleLuckyDrawPanel.UserList;
        // Picks one free slot, index 0 to 3 because the integer Range excludes 4, to get
        // getLuckDraw(false). If that slot is taken, it moves one step, wrapping 3 to 0, without
        // checking again.
        int betUnGet = UnityEngine.Random.Range(0, 4);
        if (!string.IsNullOrEmpty(list[betUnGet])) // 已经有人领取了;
        {
            betUnGet = (++betUnGet) % 4; // 最佳;
        }
        // Fills every empty slot of all eight. Free slots other than betUnGet use
        // getLuckDraw(true), while betUnGet and the paid slots use false. List index i is sent as
        // position i + 1. A null item stops the filling and marks the menu as shown.
        for (int i = 0; i < checkNum; i++)
        {
            if (string.IsNullOrEmpty(list[i]))
            {
                itemObject item;
                if (i < 4 && i != betUnGet)
                {                    
                     item = G_LuckDrawTools.getLuckDraw(true);
                }else
                {                    
                     item = G_LuckDrawTools.getLuckDraw(false);
                }
                
                if (item == null)
                {
                    showMainMenuPanel();
                    break;
                }
                settleLuckyDrawPanel.aceptLuckyDrawInfo(item, i + 1, unGetStr, Z_Tools.ui_chars_get(G_SettleAccountsManager.unGetStr), false);
            }
        }
        G_MusicManager.playEffectMusic("sys20", true, false, 0, 0);
    }
    private void openFreeUnGetLuckDraw()
    {
        string[] list = settleLuckyDrawPanel.UserList;
        int betUnGet = UnityEngine.Random.Range(0, 4);
        if (!string.IsNullOrEmpty(list[betUnGet])) // 已经有人领取了;
        {
            betUnGet = (++betUnGet) % 4; // 最佳;
        }
        // Same choice of betUnGet, but only the four free slots are filled, and a null item skips
        // that slot instead of stopping.
        for (int i = 0; i < 4; i++)
        {
            if (string.IsNullOrEmpty(list[i]))
            {
                itemObject item;
                if (i != betUnGet)
                {                   
                     item = G_LuckDrawTools.getLuckDraw(true);
                }else
                {                  
                     item = G_LuckDrawTools.getLuckDraw(false);
                }
                if (item == null)
                {
                    continue;
                }
                settleLuckyDrawPanel.aceptLuckyDrawInfo(item, i + 1, unGetStr, Z_Tools.ui_chars_get(G_SettleAccountsManager.unGetStr), false);
            }
        }
        G_MusicManager.playEffectMusic("sys20", true, false, 0, 0);
    }

	public void fankai(int index,int result)
    {
        m_exit.SetActive(true);
        m_luckmanager.fankai(index);
    }
}

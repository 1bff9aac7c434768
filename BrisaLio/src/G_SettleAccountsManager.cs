/*
 * Drives the end-of-battle settlement sequence. showSettleAccountsAnim freezes control, hides the
 * battle UI and plays the first animator state. Each later public step either plays the next state
 * or hands infoHandler a callback, so the chain continues when that award animation ends. Treasure
 * results arrive through aceptLuckyDrawSuccess and acceptLuckyDrawFail and are drawn by
 * settleLuckyDrawPanel, whose UserList is read back here to fill unopened slots. Two countdowns
 * share currentCountDown and repeat through Invoke by method name, so renaming those methods
 * breaks them silently; hideSettle undoes the freeze and deactivates this object.
 */
using System;
using UnityEngine;

/// <summary>
/// 结算动画管理器，播放结算相关的动画，控制炫光
/// </summary>
public class G_SettleAccountsManager : MonoBehaviour
{
    /// <summary>
    /// Marker stored as the uID of slots that the system fills rather than a player. It is also the
    /// text key for the name shown on them, and isOpenBest skips slots that hold it.
    /// </summary>
    public static string unGetStr = "unGetStr";

    /// <summary>
    /// Last started instance; Start sets it, and OnDestroy clears it only when it still points
    /// here.
    /// </summary>
    public static G_SettleAccountsManager instance;

    /// <summary>
    /// 动画播放控制器
    /// </summary>
    public Animator settleAccountAnimator;

    /// <summary>
    /// 全屏显示遮罩
    /// </summary>
    public GameObject bg;

    /// <summary>
    /// 跳过按钮
    /// </summary>
    public UISprite backBtn;

    /// <summary>
    /// 抽奖界面
    /// </summary>
    public G_SettleLuckyDrawPanel settleLuckyDrawPanel;

    /// <summary>
    /// 结算页面处理器
    /// </summary>
    public G_SettleAccountInfoHandler infoHandler;

    /// <summary>
    /// TModel,抽奖管理器
    /// </summary>
    public C_LuckManager m_luckmanager;
    /// <summary>
    /// 倒计时提示面板
    /// </summary>
    public GameObject countDownPanel;

    /// <summary>
    /// 倒计时时间
    /// </summary>
    public G_Number countDownTreasury;

    /// <summary>
    /// 主菜单管理器
    /// </summary>
    public GameObject menuManager;

    /// <summary>
    /// 倒计时返回城市
    /// </summary>
    public G_Number countDownToCity;

    /// <summary>
    /// Activated by fankai just before the luck manager handles the index.
    /// </summary>
    public GameObject m_exit;

    private float time;

    /// <summary>
    /// 抽奖数量检测数据
    /// </summary>
    public static int[] currencyArr = { 20, 40, 80, 160 };
    /// <summary>
    /// 灰色
    /// </summary>
    private Color32 btnHideColor = new Color32(0x80, 0x80, 0x80, 0xff);
    /// <summary>
    /// 亮色
    /// </summary>
    private Color32 btnShowColor = new Color32(0xff, 0xff, 0xff, 0xff);

    /// <summary>
    /// 通关奖励抽奖时间
    /// </summary>
    private int luckyDrawCountDown = 10;

    /// <summary>
    /// 结束界面的允许结束的最少倒计时时间
    /// </summary>
    private int endCountDown = 5;

    /// <summary>
    /// 返回城市倒计时时间
    /// </summary>
    private int toCityCountDown = 15;

    /// <summary>
    /// 已经收到选择关卡的请求, 只允许发送一次
    /// </summary>
    private bool unRequestLevelFight = true;
    
    /// <summary>
    /// 已经获取的宝箱数量
    /// </summary>
    private int getTreasuryNum = 0;

    /// <summary>
    /// 当前倒计时时间
    /// </summary>
    private int currentCountDown = 0;

    /// <summary>
    /// 已经拿到奖励
    /// </summary>
    private bool myAlreadyGet = false;

    /// <summary>
    /// 已经显示菜单
    /// </summary>
    private bool isShowMenu = false;

    /// <summary>
    /// 当前花费货币下标
    /// </summary>
    int currencyIndex = 0;

    /// <summary>
    /// 动画播放完毕, 等待自动弹出
    /// </summary>
    [HideInInspector]
    public bool isWaitShowMainMenu = false;

    /// <summary>
    /// 宝箱打开动作播放完成
    /// </summary>
    int finishCount = 0;

    /// <summary>
    /// Total slot count, four normal plus four best, matching the panel's eight positions; both the
    /// fill loop in openUnGetLuckDraw and the completion check in luckDrawItemAnimFinish use it.
    /// </summary>
    int checkNum = 8;

    bool getMyLuckDrawFinish = false;

    /// <summary>
    /// 显示主界面
    /// </summary>
    bool isShowMainMenu = false;

    /// <summary>
    /// Set by onHideSettleClick so its leave path runs only once.
    /// </summary>
    public bool m_isexit;

    // Use this for initialization
    void Start()
    {
        // Resets per-battle flags; finishCount and getTreasuryNum are reset only here, not in
        // init.
        instance = this;
        G_MusicManager.playEffectMusic("sys05");

        unRequestLevelFight = true;
        isShowMainMenu = false;
        //状态变量初始化
        finishCount = 0;
        getTreasuryNum = 0;
        myAlreadyGet = false;
        isShowMenu = false;
        // Replaces the static price table with the configured spend list. init reads its first
        // entry, so the list needs at least one value.
        currencyArr = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getSettleAccountSpendArray());
    }

    void OnDestroy()
    {
        if(this == instance)
        {
            instance = null;
        }
    }
    public void showSettleAccountsAnim()
    {
        // Player and AI control are turned off and the battle UI is hidden before init resets
        // prices and panels; the first animator state then starts the chain.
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

    private void showEvaluateAnim()
    {
        G_MusicManager.playEffectMusic("sys102");
        settleAccountAnimator.Play("settleAccountAnimStep1_2", 0);
        
    }

    public void showfinishevaluateranim()
    {
        
        settleAccountAnimator.Play("settleAccountAnimStep1_3");
    }

    public void showbaseaward()
    {
        // The animator waits here: step 1_4 is played only from showbasefinish, once infoHandler
        // reports that the base award animation is done.
        infoHandler.showBaseAwardAnim(showbasefinish);
    }
    public void showbasefinish()
    {
        settleAccountAnimator.Play("settleAccountAnimStep1_4");
    }
    public void showOtherAwardAnim()
    {
        // Delays by 0.1 s through Invoke by name; the other-award and skill-award animations then
        // run in sequence through callbacks.
        Invoke("showOtherAwardAnimHandler", 0.1f);
    }

    private void showOtherAwardAnimHandler()
    {
        infoHandler.showOtherAwardAnim(showOtherAwardAnimFinish);
    }

    private void showOtherAwardAnimFinish()
    {
        infoHandler.showSkillAwardAnim(showSkillPointAwardFinish);
    }
    private void showSkillPointAwardFinish()
    {
        
        if (G_GameDataCentre.fubenOpenLevel.Count > 0)
        {
            //认为进入该动画肯定打过boss了，所以肯定已经打开了新副本
            settleAccountAnimator.Play("settleAccountAnimStep2-1", 0);
        }
        else
        {
            settleAccountAnimator.Play("settleAccountAnimStep2-2", 0);          
        }
    }

    /// <summary>
    /// 播放宝箱动画
    /// </summary>
    public void showLuckyDrawAnim()
    {
        settleAccountAnimator.Play("settleAccountAnimStep3-1", 0);
    }

    /// <summary>
    /// 3-1结束以后执行
    /// </summary>
    public void showLuckyDrawPanel()
    {
        int nn = G_GameDataCentre.luckyDrawList.Count;
        // Without a luck manager the 3-2 state never plays, so the chain stops here.
        if (null == m_luckmanager)
        {
            return;
        }
        m_luckmanager.init();
        settleAccountAnimator.Play("settleAccountAnimStep3-2", 0);
    }

    /// <summary>
    /// 初始化，只会调用一次
    /// </summary>
    public void init()
    {
        // Restarts paid-draw pricing at the first table entry, for example 20 with the default
        // table, before both panels reset and the backdrop shows.
        currencyIndex = 0;
        G_GameDataCentre.currentCurrency = currencyArr[currencyIndex];
        infoHandler.init();
        settleLuckyDrawPanel.init();
        bg.SetActive(true);
        
    }

    /// <summary>
    /// 隐藏结算界面
    /// </summary>
    public void hideSettle()
    {
        // Restores what showSettleAccountsAnim took away: the main UI root returns to its show
        // position, hidden UI comes back and actor control resumes. This object deactivates last.
        settleLuckyDrawPanel.gameObject.SetActive(false);
        //结算隐藏菜单
        bg.SetActive(false);

        G_PanelRoot.instance.uiRoot.localPosition = Const.COMMON_SHOW_POSITION;
        G_PanelRoot.instance.uiRoot.gameObject.SetActive(true);
        C_RebornQueRen.SetHideInAccount(false);
        G_GameDataCentre.showUI();
        Const.setGameActorControl(true);
        G_GameDataCentre.toCityCountDown=true;
        Z_FightUI_EquipItem.g_hideaddxue = true;
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "cantui");
        gameObject.SetActive(false);
        
    }

    /// <summary>
    /// 检测是不是自己的宝箱物品
    /// 如果是的话检测是不是已经领取过了，如果领取过了就不再弹出超时提示界面
    /// 如果没有领取过，就先关闭倒计时提示界面，再弹出提示
    /// </summary>
    /// <param name="uID"></param>
    private void checkCountDown(string uID)
    {

        // Only a result for the local player's own normal box cancels the draw countdown and fills
        // the remaining slots; every call still counts toward getTreasuryNum.
        if (Z_Player_Manager.getInstants().getU_id().Equals(uID))
        {
            CancelInvoke("luckDrawCountDownHandler");
            countDownPanel.SetActive(false);
            myAlreadyGet = true;            
            // 抽奖菜单已准备好, 等抽奖动画完成再显示菜单
            if (isWaitShowMainMenu)
            {
                openUnGetLuckDraw();
            }else
            {
                //比如角色2自己不是MVP，那么这里就会把自己没领取的奖励随机领取了，而之后播放抽奖动画时，发送随机抽奖协议，就会把宝箱抽走而导致其他玩家看不到
                openFreeUnGetLuckDraw();
                
            }
        }
        getTreasuryNum++;
    }

    /// <summary>
    /// 开始抽奖倒计时
    /// </summary>
    private void startLuckDrawCountDown()
    {

        // Skipped once the menu is showing. The value 10 is shown at once, and the handler then
        // ticks every second.
        if (isShowMenu)
        {
            return;
        }
        countDownPanel.SetActive(true);
        currentCountDown = luckyDrawCountDown;
        countDownTreasury.refreshShow(currentCountDown);
        Invoke("luckDrawCountDownHandler", 1f);
    }
    /// <summary>
    /// 抽奖倒计时方法
    /// </summary>
    private void luckDrawCountDownHandler()
    {
        if (isShowMenu)
        {
            return;
        }
        // Decrements before testing. Starting from 10, the tenth tick brings the count to 0, hides
        // the panel and asks for a random box.
        if (--currentCountDown < 1)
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
    /// <summary>
    /// 4-1动画结束播放4-2，开始倒计时返回城市
    /// </summary>
    private void startToCityCountDown()
    {      
        // Reuses currentCountDown, so it must not overlap the draw countdown. Starting from 15,
        // the fifteenth one-second tick calls onBackBtnClick.
        currentCountDown = toCityCountDown;
        countDownToCity.refreshShow(currentCountDown);
        Invoke("toCityCountDownHandler", 1f);
    }

    private void toCityCountDownHandler()
    {
        if (--currentCountDown < 1)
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

    private void onHideSettleClick()
    {
        // Leaving is refused until at least one box is opened. In auto mode the manager picks a
        // box first, but this click still returns.
        if (C_LuckDataManager.getInstance().m_opencount == 0)
        {
            if (m_luckmanager.m_isauto)
            {
                m_luckmanager.autoselect();
            }
            return;
        }
        // m_isexit turns later clicks into no-ops once a leave is underway.
        if (m_isexit)
        {
            return;
        }
        m_isexit = true;
        //队伍人数大于1
        if (TeamManager.getInstants().getTeamMemberInBattle() > 1)
        {
            hideSettle();
        }
        else
        {
            // Solo players with fewer than 5 opened boxes see the remaining boxes revealed for 3 s
            // before hideSettle runs through Invoke.
            if (C_LuckDataManager.getInstance().m_opencount < 5)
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

    private void showMainMenuPanel()
    {

        // Guard so hideSettle and the quit log run once, even when both the 2 s timer and a null
        // draw reach here.
        if (isShowMainMenu)
        {
            return;
        }
        isShowMainMenu = true;
        hideSettle();
        //记录点击返回城市的Log
        LogSender.getInstants().sendLog("quitSelectBouns;"+G_GameDataCentre.levelName);
    }

    private void onBackBtnClick()
    {

        // Lets leaveFight be requested only once per settlement, whether from the button or from
        // the countdown reaching 0.
        if (unRequestLevelFight)
        {
            unRequestLevelFight = false;
            bg.SetActive(true);
            G_SceneManager.leaveFight(false);
        }
    }

    private void onPlayShowLuckyDrawAnim()
    {
        showLuckyDrawAnim();
    }

    private void onclickSkipAnimBtn()
    {

    }

    public void showBuyDiamond()
    {
        G_BuyDiamondComponent.getInstance()
            .show(G_PanelRoot.instance.promptRoot, refreshmoney, false);
    }
    public void refreshmoney()
    {
        m_luckmanager.refreshmoney();
    }

    public void showfanfan()
    {
        m_luckmanager.fanfan();
    }

    public void sendLuckyDraw(int position)
    {
        //改造成服务器控制
        BattleZoneManager.getInstants().luckDrawMessage(position, 0);
    }

    /// <summary>
    /// 成功获取到抽奖物品
    /// </summary>
    /// <param name="iob"></param>
    /// <param name="position"></param>
    /// <param name="uID"></param>
    /// <param name="userName"></param>
    public void aceptLuckyDrawSuccess(itemObject iob, int position, string uID,
        string userName, int result)

    {
        // Positions above 4 are the paid best boxes. For the local player, the current price is
        // deducted and added to the panel's reduce, then the price moves to the next table entry
        // and stays on the last one. With 20, 40, 80, 160, successive draws cost 20, 40, 80, 160,
        // 160.
        if (Z_Player_Manager.getInstants().getU_id().Equals(uID) && position > 4)
        {
            Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(-1 * G_GameDataCentre.currentCurrency);
            settleLuckyDrawPanel.reduce += G_GameDataCentre.currentCurrency;
            currencyIndex++;
            if(currencyIndex < currencyArr.Length)
            {
                G_GameDataCentre.currentCurrency = currencyArr[currencyIndex];
            }
            Z_Player_Manager.getInstants().getPlayeInfo().addFanpaiNum(1);
        }

        // The item is flagged for mail delivery only when it belongs to the local player and
        // result is 2.
        bool isSendMail = Z_Player_Manager.getInstants().getU_id().Equals(uID) && 2 == result;
        settleLuckyDrawPanel.aceptLuckyDrawInfo(iob, position, uID, userName, 
            isSendMail);
        if(position < 5)//玩家打开的前4个
        {
            checkCountDown(uID);
        }
    }

    /// <summary>
    /// 领取失败
    /// 1、钻石不足，弹出钻石购买界面
    /// 2、物品已被它人领取，提示：XXX手速够快
    /// </summary>
    /// <param name="result"></param>
    public void acceptLuckyDrawFail(int result, string uID = null)
    {
        // -2 means not enough diamonds, -3 means the box was already taken, and -4 means no opens
        // are left; any other code shows nothing.
        if (result == -2)
        {
            //进入钻石商店
            showBuyDiamond();
        }
        else if (result == -3)
        {
            // No notice appears when uID is the local player. Otherwise, XXX in the localized text
            // becomes the other player's name behind a color tag.
            if (!Z_Player_Manager.getInstants().getU_id().Equals(uID))
            {
                string str = Z_Tools.ui_chars_get("cibaoxiangyibeikaiqi");
                string name = "[00ff00]" + G_GameDataCentre.getPlayerNameForID(uID) + string.Empty;
                str = str.Replace("XXX", name);
                C_AffirmManager.ShowAffirm(str, okHandler);
            }
        }else if(result == -4)
        {
            //可挑战次数用尽
            if(Z_Player_Manager.getInstants().GetVIPManager().GetVipNum() == VipControl.getInstance().getMaxVipLv())
            {
                // At the top VIP level only a notice is shown; below it, the dialog leads to the
                // diamond purchase.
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

    private void okHandler()
    {
    }

    /// <summary>
    /// 隨機開寶箱
    /// </summary>
    public void sendRandomLuckyDraw()
    {
        BattleZoneManager.getInstants().randomLuckDraw();
    }

    /// <summary>
    /// 单个宝箱动画播放完毕
    /// </summary>
    public void luckDrawItemAnimFinish(int position)
    {
        // Counts finished box animations. Only the call that makes the count exactly 8 schedules
        // the menu (when isWaitShowMainMenu is set) and removes the grey from the skip button, so
        // extra calls do nothing more.
        finishCount++;
        if (isWaitShowMainMenu && checkNum == finishCount)
        {
            Invoke("showMainMenuPanel", 2f);
        }
        if(checkNum == finishCount)
        {
            backBtn.color = btnShowColor;//解除跳过抽宝按钮灰色
        }
    }
    /// <summary>
    /// 是否有开宝箱次数剩余
    /// </summary>
    /// <returns></returns>
    private bool isOpenBest()
    {
        // Looks only at the best slots, indices 4 to 7, and returns true when one of them holds a
        // real uID rather than an empty string or the unGetStr marker.
        bool isOpenBest = false;
        string[] userList = settleLuckyDrawPanel.UserList;
        for (int i = 4; i < userList.Length; i++)
        {
            if (!string.IsNullOrEmpty(userList[i]) &&
                !unGetStr.Equals(userList[i]))
            {
                isOpenBest = true;
                break;
            }
        }

        return isOpenBest;
    }

    /// <summary>
    /// 只有玩家为MVP的时候才调用
    /// </summary>
    private void openUnGetLuckDraw()
    {
        string[] userList = settleLuckyDrawPanel.UserList;
        // Picks one normal slot from 0 to 3 for the getLuckDraw(false) draw. If that slot is
        // taken, it moves one along, wrapping 3 to 0.
        int index = UnityEngine.Random.Range(0, 4);
        if (!string.IsNullOrEmpty(userList[index]))//如果马上要当成是默认为战士的位置被人打开了 错开一位
        {
            index = (index + 1) % 4;
        }
        // Fills every empty slot of all eight under the unGetStr marker. Normal slots other than
        // index use getLuckDraw(true), while the chosen slot and all best slots use
        // getLuckDraw(false). Panel positions are 1-based, hence i + 1.
        for (int i = 0; i < checkNum; i++)
        {
            if (string.IsNullOrEmpty(userList[i]))
            {
                itemObject iob = null;
                if (i < 4 && i != index)
                {
                    iob = G_LuckDrawTools.getLuckDraw(true);
                    
                }
                else
                {
                    //MVP一定会成功获取指定职业的宝箱
                    iob = G_LuckDrawTools.getLuckDraw(false);
                  
                }
                // An empty draw ends the fill and goes straight to the main menu, leaving later
                // slots empty.
                if (null == iob)
                {
                    showMainMenuPanel();
                    break;
                }
                settleLuckyDrawPanel.aceptLuckyDrawInfo(iob, i + 1,
                    unGetStr, Z_Tools.ui_chars_get(unGetStr),
                    false);
            }
        }
        G_MusicManager.playEffectMusic("sys20");
    }
    /// <summary>
    /// 非MVP的情况下执行该方法的话，MVP会领取到系统提供的免费宝箱
    /// </summary>
    private void openFreeUnGetLuckDraw()
    {
        string[] userList = settleLuckyDrawPanel.UserList;
        int index = UnityEngine.Random.Range(0, 4);
        if (!string.IsNullOrEmpty(userList[index]))//如果马上要当成是默认为战士的位置被人打开了 错开一位
        {
            index = (index + 1) % 4;
        }
        // Unlike openUnGetLuckDraw, only the four normal slots are filled, and a null draw just
        // skips that slot.
        for (int i = 0; i < 4; i++)
        {
            if (string.IsNullOrEmpty(userList[i]))
            {
                itemObject iob = null;
                if (i != index)
                {
                    iob = G_LuckDrawTools.getLuckDraw(true); //只能领取到属于自己职业的奖励
                }
                else
                {
                    //MVP一定会成功获取指定职业的宝箱
                    iob = G_LuckDrawTools.getLuckDraw(false);
                   
                }
                if (null != iob)
                {
                    settleLuckyDrawPanel.aceptLuckyDrawInfo(iob, i + 1,
                    unGetStr, Z_Tools.ui_chars_get(unGetStr),
                    false);
                }
            }
        }
        G_MusicManager.playEffectMusic("sys20");
    }

    public void fankai(int index,int result)
    {
        m_exit.SetActive(true);
        m_luckmanager.fankai(index);
    }
}

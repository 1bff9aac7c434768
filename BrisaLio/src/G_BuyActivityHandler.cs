/*
 * Shows a pop-up for buying action power with diamonds and sends the purchase request. getInstance
 * loads the panel prefab once, parents it under the prompt root and parks it off-screen. show then
 * moves it on-screen and registers hide with the hall manager. refresh reads the player's power
 * and purchase count into the labels, and buyButtonHandler uses the same cached values to choose
 * between a notice, a recharge path and a purchase confirmation. hide destroys the panel, and
 * OnDestroy clears the singleton so the next getInstance builds a fresh one.
 */
using UnityEngine;

public class G_BuyActivityHandler : MonoBehaviour
{
    /// <summary>
    /// Lazily created singleton. It is reset to null in OnDestroy, so a destroyed panel is never
    /// handed out again.
    /// </summary>
    static private G_BuyActivityHandler instance = null;
    /// <summary>
    /// The off-screen position is used instead of deactivating the panel; z matches showPos so only
    /// x and y change.
    /// </summary>
    static Vector3 hidePos = new Vector3(-10000f, -10000f, -900f);
    static Vector3 showPos = new Vector3(0, 0, -900f);
    public UILabel currentActivityValue;
    public UILabel currentBuyCountValue;
    public UILabel spendDiamondValue;
    public UILabel m_buyactivity;
    /// <summary>
    /// Cached by refresh. buyButtonHandler relies on these values, so refresh must run (show does
    /// it) before a purchase is attempted.
    /// </summary>
    private int currentActivity;
    private int currentBuyCount;
    /// <summary>
    /// Set by show. When true, hide leaves player control disabled instead of restoring it.
    /// </summary>
    private bool isInSelectBattleLevel = false;

    static public G_BuyActivityHandler getInstance()
    {
        if (null == instance)
        {
            // The panel is created hidden; it only becomes visible when show is called.
            GameObject showPanel = Instantiate(Z_Tools.LoadResourcesPrefab("UI/BuyActivity/buyActivityPanel")) as GameObject;

            showPanel.transform.parent = G_PanelRoot.instance.promptRoot;
            showPanel.transform.localScale = Vector3.one;
            showPanel.transform.localPosition = hidePos;

            instance = showPanel.GetComponent<G_BuyActivityHandler>();
        }
        return instance;
    }

    static public bool isExist()
    {
        return null != instance;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }


    public void refresh()
    {
        currentActivity = (int)Z_Player_Manager.getInstants().getPlayeInfo().getPower();
        currentBuyCount = Z_Player_Manager.getInstants().getPlayeInfo().getBuyPowerNum();

        string curActStr = string.Empty;
        // Power below the minimum spend is wrapped in NGUI red colour tags, for example
        // "[ff0000]4[-]/120".
        if (currentActivity < ClientConst.getInstants().getActivityMinSpendValue())
        {
            curActStr = "[ff0000]" + currentActivity + "[-]/" + Const.getPowerMax();
        }
        else
        {
            curActStr = currentActivity + "/" + Const.getPowerMax();
        }

        string curBuyCountStr = string.Empty;
        // Displays remaining purchases rather than purchases made. With a limit of 5 and 2 bought
        // this gives "3/5", and at the limit it gives a red "0/5".
        if (currentBuyCount == Const.getPowerBuyLimitCount())
        {
            curBuyCountStr = "[ff0000]0[-]/" + Const.getPowerBuyLimitCount();
        }
        else
        {
            curBuyCountStr = (Const.getPowerBuyLimitCount() - currentBuyCount) + "/" + Const.getPowerBuyLimitCount();
        }

        currentActivityValue.text = curActStr;
        currentBuyCountValue.text = curBuyCountStr;
        spendDiamondValue.text = ClientConst.getInstants().getActivityPrice() + "";
        m_buyactivity.text = ClientConst.getInstants().getActivityNumForBuy() + "";

        // Flags the sweep panel to refresh, since power shown there may be stale.
        C_SweepPanelManager.g_refresh = true;
    }

    public void show(bool m_isInSelectBattleLevel)
    {
        // Registering hide lets the hall manager close this panel; hide unregisters the same
        // delegate.
        Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
        this.isInSelectBattleLevel = m_isInSelectBattleLevel;
        instance.transform.localPosition = showPos;
        // Blocks player control while the pop-up is open.
        Const.setGameActorControl(false);
        refresh();
        LogSender.getInstants().sendLog("click;BuyXingDongLiButton");
    }

    public void hide()
    {
        // Opened from the battle level selection, control stays off, presumably because that
        // screen manages it.
        if (!isInSelectBattleLevel) {
            Const.setGameActorControl(true);
        }
        instance.transform.localPosition = hidePos;
        Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        // Destroying the panel triggers OnDestroy, which clears instance. Any later use must call
        // getInstance again.
        Destroy(instance.gameObject);
    }

    public void hideButtonHandler()
    {
        hide();
    }

    /// <summary>
    /// Checks run in order, and the first match wins: power already full, daily limit reached, not
    /// enough diamonds, purchase would overflow the cap, then a normal purchase.
    /// </summary>
    public void buyButtonHandler()
    {
        if (currentActivity >= Const.getPowerMax())
        {
            C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("xingdongliyiman"), okHandler);
        }
        else if (currentBuyCount == Const.getPowerBuyLimitCount())
        {
            // At maximum VIP there is nothing more to unlock, so only a notice is shown. Otherwise
            // the confirmation leads to the recharge screen.
            if (Z_Player_Manager.getInstants().GetVIPManager().GetVipNum() == VipControl.getInstance().getMaxVipLv())
            {
                C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("goumaitilicishuyidashangxian"), okHandler);
            }
            else
            {
                C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("goumaitilicishuyidashangxianqingchongvip"), executeChongZhi, null, string.Empty, string.Empty, true);                
            }
        }
        else if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < ClientConst.getInstants().getActivityPrice())
        {
            executeChongZhi();
        }
        else if (currentActivity + ClientConst.getInstants().getActivityNumForBuy() > Const.getPowerMax())
        {
            C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("goumaichaoguoshangxiangbufenhuibeiqingchu").Replace("XXX", ClientConst.getInstants().getActivityPrice() + "").Replace("MMM", (Const.getPowerMax() - currentActivity) + ""), executeBuy, null, string.Empty, string.Empty, true);
        }
        else
        {
            C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("shifouxiaohaoxianshibumanxingdongli").Replace("XXX", ClientConst.getInstants().getActivityPrice() + "").Replace("MMM", ClientConst.getInstants().getActivityNumForBuy() + ""), executeBuy, null, string.Empty, string.Empty, true);
        }
    }

    /// <summary>
    /// Confirmation callback for notices that need no follow-up.
    /// </summary>
    private void okHandler()
    {

    }

    /// <summary>
    /// Closes this panel before opening the diamond shop, so the two pop-ups do not stack.
    /// </summary>
    public void executeChongZhi() {
        this.hide();
        G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null , false);
    }

    /// <summary>
    /// Only shows the wait dialog and sends the request; it does not change the labels or cached
    /// values itself.
    /// </summary>
    public void executeBuy()
    {
        C_WaiteControl.ShowDialog();
        NetworkManager.getInstants().buyPowerEvent();
    }
}

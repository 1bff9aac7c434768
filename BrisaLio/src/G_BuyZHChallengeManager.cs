/*
 * Shows a pop-up for buying extra daily challenge attempts with diamonds. Creation, showing and
 * hiding work as a lazily built singleton panel that parks off-screen, is registered with the hall
 * manager while shown, and is destroyed on hide. OnDestroy then clears the singleton. refresh
 * computes the allowed attempts, remaining attempts, purchase limit and price, and
 * buyButtonHandler reuses those cached values to pick a notice, the recharge path or a purchase
 * confirmation.
 */
using UnityEngine;

public class G_BuyZHChallengeManager : MonoBehaviour
{
    static private G_BuyZHChallengeManager instance = null;
    /// <summary>
    /// Same off-screen parking as showPos, at z -500.
    /// </summary>
    static Vector3 hidePos = new Vector3(-10000f, -10000f, -500);
    static Vector3 showPos = new Vector3(0, 0, -500f);
    public UILabel currentActivityValue;
    public UILabel currentBuyCountValue;
    public UILabel spendDiamondValue;
    private int maxChallengeNum;
    private int canBuyCount;
    private int price;
    private int currentChallenge;
    private int currentBuyCount;

    static public G_BuyZHChallengeManager getInstance()
    {
        if (null == instance)
        {
            GameObject showPanel = Instantiate(Z_Tools.LoadResourcesPrefab("UI/BuyZhenHunChallenge/buyZhenHunChallengeNumPanel")) as GameObject;

            showPanel.transform.parent = G_PanelRoot.instance.promptRoot;
            showPanel.transform.localScale = Vector3.one;
            showPanel.transform.localPosition = hidePos;

            instance = showPanel.GetComponent<G_BuyZHChallengeManager>();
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
        // The daily attempt total is the base count plus the VIP bonus.
        maxChallengeNum = ClientConst.getInstants().getEveryDayZhenHunEnterTimes() + Z_Player_Manager.getInstants().GetVIPManager().Getzhenhun_da_num();
        canBuyCount = ClientConst.getInstants().getEveryDayCanBuyZhenhunTimes();
        price = ClientConst.getInstants().getBuyZhenHunConsumeDiamond();

        // Remaining attempts are the total minus the attempts used today. With a base of 3, a VIP
        // bonus of 2 and 2 used, this gives 3 and the label "3/5".
        currentChallenge = maxChallengeNum - Z_Player_Manager.getInstants().getPlayeInfo().getEveryDayZhenHunTimes();
        currentBuyCount = Z_Player_Manager.getInstants().getPlayeInfo().getBuyZhenHunTimes();

        string curActStr = string.Empty;
        // Zero remaining is drawn in red NGUI colour tags.
        if (currentChallenge == 0)
        {
            curActStr = "[ff0000]" + currentChallenge + "[-]/" + maxChallengeNum;
        }
        else {
            curActStr = currentChallenge + "/" + maxChallengeNum;
        }

        string curBuyCountStr = string.Empty;
        // Shows purchases left. When the count equals the limit, a red 0 is shown.
        if (currentBuyCount == canBuyCount)
        {
            curBuyCountStr = "[ff0000]0[-]/" + canBuyCount;
        }
        else
        {
            curBuyCountStr = (canBuyCount -currentBuyCount) + "/" + canBuyCount;
        }
       
        currentActivityValue.text = curActStr;
        currentBuyCountValue.text = curBuyCountStr;
        spendDiamondValue.text = price + "";
    }


    /// <summary>
    /// Unlike the power panel, this one does not touch player control.
    /// </summary>
    public void show()
    {
        Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
        instance.transform.localPosition = showPos;
        refresh();
    }

    public void hide()
    {
        instance.transform.localPosition = hidePos;
        Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        // Destroying the panel clears instance through OnDestroy.
        Destroy(instance.gameObject);
    }

    public void hideButtonHandler()
    {
        hide();
    }

    /// <summary>
    /// Checks run in order: attempts already full, purchase limit reached, not enough diamonds,
    /// then a confirmation with the price substituted for XXX.
    /// </summary>
    public void buyButtonHandler()
    {
        if (currentChallenge >= maxChallengeNum)
        {
            C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("zhenhuntiaozhancishuyiman"), okHandler);
        }
        else if (currentBuyCount == canBuyCount)
        {
            C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("zhenhunfubengoumaicishudashangxian"), okHandler);
        }
        else if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < price)
        {
            executeChongZhi();
        }
        else
        {
            C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("shigouhuafeixuanshigoumaitiaozhancishu").Replace("XXX", price + ""), executeBuy, null, string.Empty, string.Empty, true);
        }
    }

    /// <summary>
    /// Confirmation callback for notices that need no follow-up.
    /// </summary>
    private void okHandler()
    {

    }

    public void executeChongZhi()
    {
        // Closes this panel before opening the diamond shop.
        this.hide();
        G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null, false);
    }

    /// <summary>
    /// Only shows the wait dialog and sends the request. The cached counts are refreshed by calling
    /// refresh again.
    /// </summary>
    public void executeBuy()
    {
        C_WaiteControl.ShowDialog();
        NetworkManager.getInstants().buyZhenhunTimesEvent();
    }
}

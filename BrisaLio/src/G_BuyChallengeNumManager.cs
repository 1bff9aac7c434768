/*
 * Drives the panel for buying extra challenge attempts. getInstance loads the prefab once, places
 * it under the prompt root at an off-screen position, and stores it in a static field. show
 * registers hide with the hall manager, fills the labels from the daily counters and client
 * constants, and moves the panel on screen. hide moves it away, unregisters itself and destroys
 * the object. OnDestroy then clears the static field, so the next getInstance builds a new panel.
 * buyButtonHandler uses the counts from the last refresh to choose between a limit message, the
 * diamond shop, or a purchase confirmation.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class G_BuyChallengeNumManager : MonoBehaviour
{
    private static G_BuyChallengeNumManager instance;
    public UILabel currentActivityValue;
    public UILabel currentBuyCountValue;
    public UILabel activityDescribe;
    public UILabel spendDiamondValue;
    /// <summary>
    /// Hiding is done by moving the panel far away while keeping the same z as showPos, rather than
    /// by deactivating it.
    /// </summary>
    private static Vector3 hidePos = new Vector3(-10000f, -10000f, -700f);
    private int currentChallengeNum;
    private int currentBuyCount;
    private static Vector3 showPos = new Vector3(0f, 0f, -700f);

    public static G_BuyChallengeNumManager getInstance()
    {
        if (null == instance)
        {
            GameObject go = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/FuTuTa/buyChallengeNumPanel")) as GameObject;
            go.transform.parent = G_PanelRoot.instance.promptRoot;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = hidePos;
            instance = go.GetComponent<G_BuyChallengeNumManager>();
        }
        return instance;
    }

    public static bool isExist()
    {
        return null != instance;
    }

    private void OnDestroy()
    {
        // Only the registered instance clears the static field, so destroying another copy leaves
        // the live one reachable.
        if (this == instance)
        {
            instance = null;
        }
    }

    /// <summary>
    /// Example: 2 challenges left, a maximum of 5 and 1 bought gives "2/6", drawn in red when 2 is
    /// below the activity minimum. With a buy limit of 3 and 1 bought, the buy label reads "2/3";
    /// once 3 are bought it reads a red "0/3". The [ff0000]...[-] markers are NGUI colour tags.
    /// </summary>
    public void refresh()
    {
        G_FuTuTaBaseData fututaBaseData = G_FuTuTaBaseData.getInstants();
        this.currentChallengeNum = fututaBaseData.getChallengeNumForDay();
        this.currentBuyCount = fututaBaseData.getBuyChallengeNumForDay();
        string newChallengeNumValue = string.Empty;
        if (this.currentChallengeNum < ClientConst.getInstants().getActivityMinSpendValue())
        {
            newChallengeNumValue = "[ff0000]" + this.currentChallengeNum + "[-]/" + (ClientConst.getInstants().getChallengeNumMaxValue() + this.currentBuyCount);
        }
        else
        {
            newChallengeNumValue = this.currentChallengeNum + "/" + (ClientConst.getInstants().getChallengeNumMaxValue() + this.currentBuyCount);
        }
        string newBuyCountValue = string.Empty;
        if (this.currentBuyCount == Const.getChallengeNumBuyLimitCount())
        {
            newBuyCountValue = "[ff0000]0[-]/" + Const.getChallengeNumBuyLimitCount();
        }
        else
        {
            newBuyCountValue = (Const.getChallengeNumBuyLimitCount() - this.currentBuyCount) + "/" + Const.getChallengeNumBuyLimitCount();
        }
        this.currentActivityValue.text = newChallengeNumValue;
        this.currentBuyCountValue.text = newBuyCountValue;
        // Puts the price into the localized text by replacing its "XXX" placeholder.
        this.activityDescribe.text = (Z_Tools.ui_chars_get("ninkeyihuafeixuanshigoumaitiaozhanjihui").Replace("XXX", ClientConst.getInstants().getChallengeNumPrice().ToString()));
        this.spendDiamondValue.text = ClientConst.getInstants().getChallengeNumPrice().ToString();
    }

    public void show()
    {
        // Registers hide before refreshing and moving the panel, so the hall can close it.
        Z_Hall_MonoManager.Instance.AddHideActionToList(new Action(this.hide));
        this.refresh();
        instance.transform.localPosition = showPos;
    }

    public void hide()
    {
        instance.transform.localPosition = hidePos;
        Z_Hall_MonoManager.Instance.ClearHideActionList(new Action(this.hide));
        // Destroying the object means the panel is used only once; callers reach the next one
        // through getInstance.
        UnityEngine.Object.Destroy(instance.gameObject);
    }

    public void hideButtonHandler()
    {
        this.hide();
    }

    public void buyButtonHandler()
    {
        // Uses currentBuyCount as read by the last refresh, so show must have run first.
        if (this.currentBuyCount == Const.getChallengeNumBuyLimitCount())
        {
            C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("goumaicishuyidadaoshangxian"), new Action(this.okHandler));
        }
        else if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < ClientConst.getInstants().getChallengeNumPrice())
        {
            // Closes this panel before opening the diamond purchase panel in the same prompt root.
            this.hide();
            G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null, false);
        }
        else
        {
            C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("ninkeyihuafeixuanshigoumaitiaozhanjihui").Replace("XXX", ClientConst.getInstants().getChallengeNumPrice().ToString()), new Action(this.executeBuy), null, string.Empty, string.Empty, true);
        }
    }

    private void okHandler()
    {
    }

    public void executeBuy()
    {
        // Only sends the request; the labels here are not refreshed by this call.
        NetworkManager.getInstants().refreshFututa();
    }
}

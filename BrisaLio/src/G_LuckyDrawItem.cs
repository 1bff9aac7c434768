/*
 * Drives one chest slot on the settlement lucky-draw screen. init hides every part and show
 * reveals the closed chest, adding a price for slots above 4, which cost the current currency to
 * open. A click on a free slot sends a draw request to the settlement manager, while a paid slot
 * first checks the daily opening limit and the diamond balance and asks for confirmation. The
 * manager answers through setUnused, setUnEnable, refreshShow and showLuckyDraw. showLuckyDraw
 * swaps the chest for the won item and its winner's name, and two seconds later iconAnimFinish
 * reports back to the manager. isFinish blocks further clicks once the slot is used.
 */
using System;
using UnityEngine;

public class G_LuckyDrawItem : MonoBehaviour {
    public G_SettleAccountsManager settleAccountsManager;
    public GameObject treasure1;
    public GameObject bottom;
    public GameObject dingAnim;
    public Animator treasureAnim;
    public UISprite treasureIcon;
    public UISprite treasureIconRank;
    public GameObject goodsNameBg;
    public UISprite payCurrencyIcon;
    public UILabel goodsNameLabel;
    public UILabel playerNameLabel;
    public GameObject playerBg;
    public G_Number treasurePrice;
    public UILabel goodsNum;

    private Vector3 defaultPosition;
    /// <summary>
    /// Slot index given by init; values above 4 mark a paid slot.
    /// </summary>
    [HideInInspector]
    public int position;
    /// <summary>
    /// Set once this slot has been drawn or marked used; it blocks clicks and later price updates.
    /// </summary>
    private bool isFinish = false;

    private bool isSendMail = false;

    private string atlasName = "Atlas_items_1";
    private string goldIconName = "icon_gold";
    private string expIconName = "ico_jingyan";
    private string noneIconName = "none";
    /// <summary>
    /// NGUI colour tags: a name is wrapped as "[2af1f4]" + name + "[-]", where "[-]" ends the
    /// colour.
    /// </summary>
    private string myPlayerColor = "[2af1f4]";
    private string otherPlayerColor = "[d6c17e]";
    private string colorEnd = "[-]";

    /// <summary>
    /// Holds the last shown item name so that iconAnimFinish can put it into the mail tip.
    /// </summary>
    private string goldName = string.Empty;

    public void init(int position) {
        this.position = position;
        treasure1.SetActive(false);
        bottom.SetActive(false);
        dingAnim.SetActive(false);
        treasureAnim.gameObject.SetActive(false);
        goodsNameBg.SetActive(false);
        // Only paid slots have a currency icon to hide; free slots leave it untouched.
        if (position > 4) {
            payCurrencyIcon.gameObject.SetActive(false);
        }
        goodsNameLabel.gameObject.SetActive(false);
        playerNameLabel.gameObject.SetActive(false);
        playerBg.SetActive(false);
        isFinish = false;
    }

    private void OnClick() {
        // Ignores clicks while the settlement screen waits to return to the main menu, or after
        // this slot is finished, so rapid repeat taps send nothing more.
        if (G_SettleAccountsManager.instance.isWaitShowMainMenu || isFinish) {
            return;//防止过快连击
        }
        // Paid slots go through limit and balance checks first; any other slot sends the draw
        // request straight away.
        if (position > 4) {
            //用火钻点击开箱子
            int allTimes = ClientConst.getInstants().getFanpaiMax()
                + Z_Player_Manager.getInstants().GetVIPManager().getDiamond_fanpai_num(ClientConst.getInstants().getFanpaiMax());
            // allTimes is the system maximum plus the VIP bonus for that maximum. Once the
            // player's used openings reach it, the player is told either that all openings are
            // used (top VIP level) or offered the buy-diamond screen.
            if (Z_Player_Manager.getInstants().getPlayeInfo().getFanpaiNum() >= allTimes) {
                //次数已达VIP或系统最大次数
                if (Z_Player_Manager.getInstants().GetVIPManager().GetVipNum() == VipControl.getInstance().getMaxVipLv()) {
                    //VIP最高级
                    string changedCharaString = Z_Tools.ui_chars_get("choujiangcishuyiyongjin");
                    // okHandler does nothing, so this dialog only informs the player.
                    C_AffirmManager.ShowAffirm(changedCharaString, okHandler);
                } else {
                    //不是VIP最高级
                    string changedCharaString = Z_Tools.ui_chars_get("kaiqicishubuzutishengvipzengjiacishu");
                    C_AffirmManager.ShowAffirm(changedCharaString, settleAccountsManager.showBuyDiamond, null, string.Empty, string.Empty, true);
                }
            } else {
                // A balance below the current price offers the buy-diamond screen instead of
                // opening.
                if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < G_GameDataCentre.currentCurrency) {
                    //火钻不足，右弹VIP升级界面
                    string changedCharaString = Z_Tools.ui_chars_get("kaiqidangqianbaoxiangsuoxuxuanshibuzushifougoumai");
                    C_AffirmManager.ShowAffirm(changedCharaString, settleAccountsManager.showBuyDiamond, null, string.Empty, string.Empty, true);
                } else {
                    string changedCharaString = Z_Tools.ui_chars_get("kaiqidangqianbaoxiangjiangxiaohaoxuanshishifoukaiqi");
                    // "XXX" in the confirmation text is replaced by the price, for example 20
                    // gives "...20...".
                    changedCharaString = changedCharaString.Replace("XXX", G_GameDataCentre.currentCurrency.ToString());
                    // Only a confirmed dialog reaches affirmOpenTreasure, which sends the same
                    // draw request as a free slot.
                    C_AffirmManager.ShowAffirm(changedCharaString, affirmOpenTreasure, null, string.Empty, string.Empty, true);
                }
            }
        } else {
            //免费开箱子
            settleAccountsManager.sendLuckyDraw(position);
        }
    }

    private void okHandler() {
    }

    private void affirmOpenTreasure() {
        settleAccountsManager.sendLuckyDraw(position);
    }

    /// <summary>
    /// Rank frame sprites are named by suffixing the rank, so rank 3 gives "itemstate_3".
    /// </summary>
    private static string stateBase = "itemstate_";

    /// <summary>
    /// Paid slots also show their price, drawn from the shared current currency value.
    /// </summary>
    public void show() {
        treasure1.SetActive(true);
        bottom.SetActive(true);
        dingAnim.SetActive(true);
        if (position > 4) {
            payCurrencyIcon.gameObject.SetActive(true);
            playerBg.SetActive(true);
            treasurePrice.refreshShow(G_GameDataCentre.currentCurrency);
        }
    }

    /// <summary>
    /// Marks this slot as finished only if the position matches; other slots ignore the call.
    /// </summary>
    public void setUnused(int position) {
        if (!isFinish
            && position == this.position) {
            isFinish = true;
        }
    }

    /// <summary>
    /// Greys every slot except the given position and stops its idle animation, leaving only the
    /// chosen slot highlighted.
    /// </summary>
    public void setUnEnable(int position) {
        if (position != this.position) {
            treasure1.GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);
            bottom.GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);
            dingAnim.SetActive(false);
        }
    }

    /// <summary>
    /// Updates the price only on this unfinished slot. A price of exactly 10 is set at once; any
    /// other value counts up through numAddTo, which receives changeFinish. Non-matching or
    /// finished slots do nothing, and changeFinish is not passed on for them.
    /// </summary>
    public void refreshShow(int position, Action changeFinish) {
        if (!isFinish
            && position == this.position) {
            if (G_GameDataCentre.currentCurrency == 10) {
                treasurePrice.refreshShow(G_GameDataCentre.currentCurrency);
            } else {
                treasurePrice.numAddTo(G_GameDataCentre.currentCurrency, changeFinish);
            }
        }
    }

    /// <summary>
    /// Sets isFinish first, so clicks on this slot stop even while the reveal animation runs.
    /// </summary>
    public void showLuckyDraw(itemObject iob, string uID, string userName, bool isSendMail) {
        isFinish = true;
        this.isSendMail = isSendMail;
        string myId = Z_Player_Manager.getInstants().getU_id();
        // The reward sound plays only when the winner is the local player.
        if (myId.Equals(uID)) {
            G_MusicManager.playEffectMusic("sys20", true, false, 0, 0);
        }
        // For the unGetStr id the name always takes the other-player colour. Otherwise the local
        // player's name is cyan and everyone else's is gold.
        if (uID.Equals(G_SettleAccountsManager.unGetStr)) {
            //没有物品，谁抽到失败，则显示他的名字
            playerNameLabel.text = otherPlayerColor + userName + colorEnd;
        } else {
            if (Z_Player_Manager.getInstants().getU_id().Equals(uID)) {
                playerNameLabel.text = myPlayerColor + userName + colorEnd;
            } else {
                playerNameLabel.text = otherPlayerColor + userName + colorEnd;
            }
        }
        //播放物品图标闪烁动画
        playIconAnim();
        // A negative basicID means the reward is picked by type, not by item data. Each case uses
        // the shared item atlas with either a fixed icon or "none", and shows the name in rank-0
        // colour.
        if (0 > iob.basicID) {
            //金币、火砖、经验，特殊处理，basicID=-1，按类型来
            switch (iob.type) {
                case 6:
                    treasureIcon.atlas = Z_Tools.GetUIAtlasByName(atlasName);
                    treasureIcon.spriteName = noneIconName;
                    goldName = Z_Tools.ui_chars_get("wu");
                    goodsNameLabel.text = Const.item_rank_colors[0] + goldName;
                    break;
                case 8:
                    treasureIcon.atlas = Z_Tools.GetUIAtlasByName(atlasName);
                    treasureIcon.spriteName = goldIconName;
                    goldName = Z_Tools.ui_chars_get("jinbi");
                    goodsNameLabel.text = Const.item_rank_colors[0] + goldName;
                    break;
                case 7:
                    treasureIcon.atlas = Z_Tools.GetUIAtlasByName(atlasName);
                    treasureIcon.spriteName = expIconName;
                    goldName = Z_Tools.ui_chars_get("jingyan");
                    goodsNameLabel.text = Const.item_rank_colors[0] + goldName;
                    break;
                case 9:
                    Debug.LogError("XXX god basicID = -1 type = GOODS_TYPE_BONDS");
                    treasureIcon.atlas = Z_Tools.GetUIAtlasByName(atlasName);
                    treasureIcon.spriteName = noneIconName;
                    goldName = Z_Tools.ui_chars_get("wu");
                    goodsNameLabel.text = Const.item_rank_colors[0] + goldName;
                    break;
                default:
                    Debug.LogError("XXX god basicID = -1 type = default");
                    treasureIcon.atlas = Z_Tools.GetUIAtlasByName(atlasName);
                    treasureIcon.spriteName = noneIconName;
                    goldName = Z_Tools.ui_chars_get("wu");
                    goodsNameLabel.text = Const.item_rank_colors[0] + goldName;
                    break;
            }
            // These rewards always show the rank-0 frame.
            treasureIconRank.spriteName = stateBase + "0";
            treasureIconRank.gameObject.SetActive(true);
        } else {
            switch (iob.type) {
                //碎片、装备、道具是相同的处理
                case 1:
                // Types 1 to 3 take their atlas from Resource_List[0] and their sprite from
                // Resource_List[1]. Rank selects both the name colour from Const.item_rank_colors
                // and the frame suffix.
                case 2:
                case 3:
                    treasureIcon.atlas = Z_Tools.GetUIAtlasByName(iob.Resource_List[0].ToString());
                    treasureIcon.spriteName = iob.Resource_List[1].ToString();
                    goldName = iob.item_name;
                    goodsNameLabel.text = Const.item_rank_colors[iob.Rank] + goldName;
                    treasureIconRank.spriteName = stateBase + iob.Rank;
                    break;
                //还有晶心和持久卡，由于如果抽到这些会直接生效，不会出现在此处
                default:
                    // Unknown types are logged and shown as an empty "none" reward, so the slot
                    // still shows a result.
                    Debug.LogError("XXX god basicid:" + iob.basicID + " type " + iob.type);
                    treasureIcon.atlas = Z_Tools.GetUIAtlasByName(atlasName);
                    treasureIcon.spriteName = noneIconName;
                    goldName = Z_Tools.ui_chars_get("wu");
                    goodsNameLabel.text = Const.item_rank_colors[0] + goldName;
                    break;
            }
            treasureIconRank.gameObject.SetActive(true);
        }
        // Once opened, a paid slot no longer shows its price or currency icon.
        if (position > 4) {
            payCurrencyIcon.gameObject.SetActive(false);
            treasurePrice.gameObject.SetActive(false);
        }
        // Counts appear only above 1, for example 5 gives "X5"; a count of 1 or less leaves the
        // label empty.
        if (iob.num > 1) {
            goodsNum.text = "X" + iob.num;
        } else {
            goodsNum.text = string.Empty;
        }
        playerBg.SetActive(true);
        playerNameLabel.gameObject.SetActive(true);
        goodsNameBg.SetActive(true);
        goodsNameLabel.gameObject.SetActive(true);
        treasureAnim.gameObject.SetActive(true);
        // The closed chest, its base and its idle animation are hidden last, after the reward
        // parts are switched on, so the slot switches from chest to reward in one call.
        treasure1.SetActive(false);
        bottom.SetActive(false);
        dingAnim.SetActive(false);
    }

    public void playIconAnim() {
        treasureAnim.Play("luckyDrawAwardAnim");
        // 2.0 seconds is the time given to the reward icon animation before the manager is
        // notified.
        Invoke("iconAnimFinish", 2.0f);
    }

    private void iconAnimFinish() {
        // Tells the manager this slot's reveal is done; if the draw went to mail, a tip names the
        // item by putting goldName in place of "XXX".
        G_SettleAccountsManager.instance.luckDrawItemAnimFinish(position);
        if (isSendMail) {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("beibaoyimanwupiantongguoyoujianfasong").Replace("XXX", goldName), 0f, false);
        }
    }

}

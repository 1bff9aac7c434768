/*
 * Shows the eight treasure slots of the settlement, with positions 1 to 4 normal and 5 to 8 best,
 * and keeps for each slot who opened it, the displayed name and the item won. The manager calls
 * init, then show, then aceptLuckyDrawInfo for each result. That call draws the slot, greys out or
 * disables the others depending on server mode, and records the uID last. The manager reads
 * UserList back to find unopened slots and adds paid diamond costs into reduce, which changeFinish
 * clears, while a remaining-opens label tracks the player's used count.
 */
using UnityEngine;

/// <summary>
/// 结算奖励宝箱面板
/// </summary>
public class G_SettleLuckyDrawPanel : MonoBehaviour
{
    public GameObject luckyDrawBg;

    /// <summary>
    /// 最佳宝箱
    /// </summary>
    public G_LuckyDrawItem treasureBest1;
    public G_LuckyDrawItem treasureBest2;
    public G_LuckyDrawItem treasureBest3;
    public G_LuckyDrawItem treasureBest4;

    /// <summary>
    /// 普通宝箱
    /// </summary>
    public G_LuckyDrawItem treasureNormal1;
    public G_LuckyDrawItem treasureNormal2;
    public G_LuckyDrawItem treasureNormal3;
    public G_LuckyDrawItem treasureNormal4;

    public GameObject freeLuckyDraw;
    public GameObject payLuckyDrawPanel;
    public GameObject payContinuLuckyDraw;
    public GameObject payLuckyDraw;

    public GameObject currencyPanel;
    public G_Number currencyNum;
    public G_Number currencyReduce;

    /// <summary>
    /// 限时抽宝文本标题
    /// </summary>
    public GameObject label_limitCountTitle;
    /// <summary>
    /// 限时抽宝次数
    /// </summary>
    public UILabel label_limitNum;

    /// <summary>
    /// 开启字样的vip等级说明父亲节点
    /// </summary>
    public G_VipInfoPanel vipInfo;
    public Transform limitNumPanel;

    /// <summary>
    /// 宝箱面板是否显示
    /// </summary>
    [HideInInspector]
    public bool isShow;

    /// <summary>
    /// 本次花费的钻石
    /// </summary>
    [HideInInspector]
    public int reduce;

    /// <summary>
    /// 所有抽奖数量
    /// </summary>
    private int currentLimintNum;

    /// <summary>
    /// Local positions for limitNumPanel, without and with the VIP info beside it.
    /// </summary>
    private Vector3 unHaveVipPos = new Vector3(-20, -35, 0);
    private Vector3 haveVipPos = new Vector3(10, -35, 0);
    #region 获奖信息
    /// <summary>
    /// 已经拥有的奖励名单 只会包括玩家本人
    /// </summary>
    [HideInInspector]
    public string[] UserList = new string[8] { string.Empty, string.Empty,
    string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
    /// <summary>
    /// 已经拥有的奖励的玩家名称
    /// </summary>
    [HideInInspector]
    public string[] UserNameList = new string[8] { string.Empty, string.Empty,
    string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};

    /// <summary>
    /// 宝箱开启到的物品
    /// </summary>
    [HideInInspector]
    public itemObject[] itemList = new itemObject[8];
 
    public void init()
    {
        isShow = false;
        luckyDrawBg.SetActive(false);
        // Each slot object gets its 1-based position: normal 1 to 4, best 5 to 8, the same numbers
        // that aceptLuckyDrawInfo and showTips use.
        treasureNormal1.init(1);
        treasureNormal2.init(2);
        treasureNormal3.init(3);
        treasureNormal4.init(4);
        treasureBest1.init(5);
        treasureBest2.init(6);
        treasureBest3.init(7);
        treasureBest4.init(8);
        freeLuckyDraw.SetActive(false);
        payContinuLuckyDraw.SetActive(false);
        payLuckyDrawPanel.SetActive(false);
        // -1 makes the following refreshLimitNum see a changed count and write the label.
        currentLimintNum = -1;
        refreshLimitNum(false);
        label_limitCountTitle.SetActive(false);
        label_limitNum.gameObject.SetActive(false);
        vipInfo.gameObject.SetActive(false);
    }    

    //刷新限制抽奖剩余次数
    private void refreshLimitNum(bool buyDiamond)
    {
        Z_Player_Manager player_manager = Z_Player_Manager.getInstants();
        int fanpaiNum = player_manager.getPlayeInfo().getFanpaiNum();
        int VIPFreeTimes = player_manager.GetVIPManager().getDiamond_fanpai_num(ClientConst.getInstants().getFanpaiMax());

        // The label is rewritten on a forced refresh or when the used count has changed. It shows
        // remaining over total, where total is the base maximum plus VIP extras; for example, base
        // 5, VIP 3 and used 2 give 6/8, prefixed with a color tag because VIP extras exist.
        if (buyDiamond || currentLimintNum != fanpaiNum)
        {
            currentLimintNum = fanpaiNum;
            int totalFreetimes = ClientConst.getInstants().getFanpaiMax() + VIPFreeTimes;
            label_limitNum.text = (VIPFreeTimes > 0 ? "[00ff00]" : string.Empty)
            + (totalFreetimes - fanpaiNum) + "/" + totalFreetimes;
        }
        //只更新一次
        if(buyDiamond && !vipInfo.gameObject.activeInHierarchy && VIPFreeTimes > 0)
        {
            // When a diamond purchase brings VIP extras and the VIP info is not yet shown, it
            // appears and the count panel shifts to make room. vipInfo is refreshed on every call.
            vipInfo.gameObject.SetActive(true);
            limitNumPanel.localPosition = haveVipPos;
        }
        vipInfo.refreshVipInfo();
    }
    #endregion
    
    /// <summary>
    /// 显示结算详情
    /// </summary>
    public void show()
    {
        luckyDrawBg.SetActive(true);
        treasureNormal1.show();
        treasureNormal2.show();
        treasureNormal3.show();
        treasureNormal4.show();
        treasureBest1.show();
        treasureBest2.show();
        treasureBest3.show();
        treasureBest4.show();
        freeLuckyDraw.SetActive(true);
        payLuckyDrawPanel.SetActive(true);
        payLuckyDraw.SetActive(true);
        label_limitCountTitle.SetActive(true);
        label_limitNum.gameObject.SetActive(true);
        int VIPFreeTimes = Z_Player_Manager.getInstants().GetVIPManager().
            getDiamond_fanpai_num(ClientConst.getInstants().getFanpaiMax());
        // Layout follows whether the player has VIP extra opens.
        if(VIPFreeTimes > 0)
        {
            vipInfo.gameObject.SetActive(true);
            limitNumPanel.localPosition = haveVipPos;
        }
        else
        {
            limitNumPanel.localPosition = unHaveVipPos;
        }

        isShow = true;
    }
    /// <summary>
    /// 显示玩家选择到的宝箱物品信息
    /// </summary>
    /// <param name="iob"></param>
    /// <param name="position"></param>
    /// <param name="uID"></param>
    /// <param name="userName"></param>
    public void aceptLuckyDrawInfo(itemObject iob, int position, string uID, string userName, bool isSendMail)
    {
        // position is 1-based; a value outside 1 to 8 throws here before any slot changes.
        itemList[position - 1] = iob;
        switch (position)
        {
            case 1:
                treasureNormal1.showLuckyDraw(iob, uID, userName, isSendMail);
                break;
            case 2:
                treasureNormal2.showLuckyDraw(iob, uID, userName, isSendMail);
                break;
            case 3:
                treasureNormal3.showLuckyDraw(iob, uID, userName, isSendMail);
                break;
            case 4:
                treasureNormal4.showLuckyDraw(iob, uID, userName, isSendMail);
                break;
            case 5:
                treasureBest1.showLuckyDraw(iob, uID, userName, isSendMail);
                break;
            case 6:
                treasureBest2.showLuckyDraw(iob, uID, userName, isSendMail);
                break;
            case 7:
                treasureBest3.showLuckyDraw(iob, uID, userName, isSendMail);
                break;
            case 8:
                treasureBest4.showLuckyDraw(iob, uID, userName, isSendMail);
                break;
        }

        // Order matters: refreshLuckyDrawIcon records the uID only at its end.
        refreshLuckyDrawIcon(position, uID, userName);
        refreshLimitNum(false);
    }
    /// <summary>
    /// 刷新已打开的宝箱
    /// </summary>
    /// <param name="position"></param>
    /// <param name="uID"></param>
    /// <param name="userName"></param>
    private void refreshLuckyDrawIcon(int position, string uID, string userName)
    {
        Z_Player_Manager player_manager = Z_Player_Manager.getInstants();
        // In server mode 1, an opening by the local player marks each slot in that row with its
        // own position, while an opening by someone else marks all four with the opened position.
        // The local player's best-box opening also clears reduce.
        if (BattleZoneManager.Instants.isServerMode == 1)
        {
            
            if (position < 5)
            {
                //如果成功打开了公共宝箱
                if (player_manager.getU_id().Equals(uID))
                {
                    treasureNormal1.setUnused(1);
                    treasureNormal2.setUnused(2);
                    treasureNormal3.setUnused(3);
                    treasureNormal4.setUnused(4);
                }
                else
                {
                    treasureNormal1.setUnused(position);
                    treasureNormal2.setUnused(position);
                    treasureNormal3.setUnused(position);
                    treasureNormal4.setUnused(position);

                }
            }          
            else// 最佳宝箱
            {
                if (player_manager.getU_id().Equals(uID))
                {
                    treasureBest1.setUnused(5);
                    treasureBest2.setUnused(6);
                    treasureBest3.setUnused(7);
                    treasureBest4.setUnused(8);
                    changeFinish();
                }else
                {
                    treasureBest1.setUnused(position);
                    treasureBest2.setUnused(position);
                    treasureBest3.setUnused(position);
                    treasureBest4.setUnused(position);
                }
            }
        }
        else
        {
            // In the other mode, a normal opening marks each slot with its own position and then
            // disables the opened one in all four.
            if (position < 5)// 公共
            {
                //**********练习模式下**********
                treasureNormal1.setUnused(1);
                treasureNormal2.setUnused(2);
                treasureNormal3.setUnused(3);
                treasureNormal4.setUnused(4);
                //****场景中只会出现一个位置可打开的宝箱*****
                treasureNormal1.setUnEnable(position);
                treasureNormal2.setUnEnable(position);
                treasureNormal3.setUnEnable(position);
                treasureNormal4.setUnEnable(position);
                
            }           
            else//最佳
            {
                // Best openings pass changeFinish to each slot's refreshShow; a reduce of 80 or
                // more clears it at once.
                treasureBest1.setUnused(position);
                treasureBest2.setUnused(position);
                treasureBest3.setUnused(position);
                treasureBest4.setUnused(position);
                treasureBest1.refreshShow(5, changeFinish);
                treasureBest2.refreshShow(6, changeFinish);
                treasureBest3.refreshShow(7, changeFinish);
                treasureBest4.refreshShow(8, changeFinish);
                if(reduce >= 80)
                {
                    changeFinish();
                }
                //付费的情况刷新变成继续抽取的按钮
                if (checkIsNotLuckyDraw())
                {
                    // UserList is updated only after this. On the first best opening the check
                    // therefore still sees four empty slots, and the continue button replaces the
                    // pay button.
                    payContinuLuckyDraw.SetActive(true);
                    payLuckyDraw.SetActive(false);
                }
            }
        }
        // Stored last; each slot holds either a player's uID or the manager's unGetStr marker.
        UserList[position - 1] = uID;
        UserNameList[position - 1] = userName;
    }
    /// <summary>
    /// 更换完毕
    /// </summary>
    public void changeFinish()
    {
        // Clears the spent amount only once; later calls with reduce already at 0 do nothing.
        if(reduce != 0)
        {
            reduce = 0;
            refreshDiamondInfo();
        }
    }
    /// <summary>
    /// 刷新钻石
    /// </summary>
    private void refreshDiamondInfo()
    {
    }
    /// <summary>
    /// 增加了钻石
    /// </summary>
    public void changeDiamondNum()
    {
        // Called after diamonds change; passing true forces the label rewrite and may reveal the
        // VIP info.
        refreshDiamondInfo();
        refreshLimitNum(true);
    }

    /// <summary>
    /// 检测是不是没有开启宝箱
    /// </summary>
    /// <returns></returns>
    public bool checkIsNotLuckyDraw()
    {
        // Only an empty string counts as unopened, so slots filled with the unGetStr marker count
        // as opened.
        return UserList[4].Equals(string.Empty) &&
            UserList[5].Equals(string.Empty) &&
            UserList[6].Equals(string.Empty) &&
            UserList[7].Equals(string.Empty);
    }

    #region 宝箱点击方法
    /// <summary>
    /// 点击最佳宝箱
    /// </summary>
    public void onTreasureBest1Click()
    {
        // The click handlers map each slot to its 1-based position for showTips.
        showTips(5);
    }

    public void onTreasureBest2Click()
    {
        showTips(6);
    }

    public void onTreasureBest3Click()
    {
        showTips(7);
    }

    public void onTreasureBest4Click()
    {
        showTips(8);
    }
    /// <summary>
    /// 点击普通宝箱
    /// </summary>
    public void onTreasureNormal1Click()
    {
        showTips(1);
    }

    public void onTreasureNormal2Click()
    {
        showTips(2);
    }

    public void onTreasureNormal3Click()
    {
        showTips(3);
    }

    public void onTreasureNormal4Click()
    {
        showTips(4);
    }
    /// <summary>
    /// 弹出对应位置掉落的物品
    /// </summary>
    /// <param name="position">1~4普通宝箱；5~8最佳宝箱</param>
    private void showTips(int position)
    {
        // Nothing is shown for an unopened slot or for an item whose basicID is not positive.
        itemObject iob = itemList[position - 1];
        if (iob == null)
        {
            // 没有领取到物品
            return;
        }
        if (iob.basicID > 0)
        {
            // Type 1 opens the equipment tip, type 2 the item tip, and type 3 the item tip with
            // mode 5 and the item itself; other types show nothing.
            switch (iob.type)
            {

                case 1:
                    Z_Tip_Manager.getInstants().StartTipPopEquipInfo(0, iob.basicID.ToString());
                    break;
                case 2:
                    Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, iob.basicID.ToString());
                    break;
                case 3:
                    Z_Tip_Manager.getInstants().StartTipPopItemInfo(5, iob.basicID.ToString(), iob);
                    break;
            }
        }
    }   
    #endregion

}

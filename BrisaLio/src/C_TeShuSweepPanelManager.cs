/*
 * Runs the sweep panel for the two special activity stages chosen by m_type, where extra attempts
 * cost diamonds taken from a price list. getInstance builds the panel from a prefab on first use,
 * and show lays out the reward preview and then calls RefreshBtn. RefreshBtn first prices the next
 * one and five attempts in ShuaXinXiaoHao, then has JiexiSaodang and GetResult turn each limit
 * into a status code per button in m_result. The buttons read those codes through CheckClick,
 * report the daily activity event and send the request with the price. Sweep results return
 * through the static flags and counters of C_SweepPanelManager, which Update polls.
 */
using System;
using Sfs2X.Entities.Data;
using UnityEngine;

public class C_TeShuSweepPanelManager : MonoBehaviour
{
    public UILabel m_levelname;
    public UISprite m_onesweep_bg;
    public UISprite m_onesweep_label;
    public UISprite m_twosweep_bg;
    public UISprite m_twosweep_label;
    public GameObject m_dangban;
    public UILabel m_saodangjuannuj;
    public UILabel m_cishu;

    public C_Task_Jiangli[] m_jiangs;

    public UILabel m_oneSweepNum;//这个是一次扫荡需要的消耗
    public UILabel m_fiveSweepNum;//五次扫荡需要的总消耗
    public GameObject[] feiyong;//0 免费 1 需要的消耗

    private int m_iDangqianCishu;//当前的次数
    /// <summary>
    /// Diamond price of the next attempt and of the next five attempts. ShuaXinXiaoHao computes
    /// them, and the buttons send them with the request.
    /// </summary>
    private int m_iOneXiaohao = 0;
    private int m_iFiveXiaohao = 0;

    /// <summary>
    /// Tickets needed per sweep. ShuaXinXiaoHao also uses it as the number of uses below which the
    /// free marker is shown.
    /// </summary>
    private const int Saodang_Xiaohao = 2;

    /// <summary>
    /// 1 and 0 select the two activity stages; -1, the default in show, skips pricing and activity
    /// reporting.
    /// </summary>
    private int m_type;

    private static C_TeShuSweepPanelManager instance;

    int m_index = 1;

    private C_Level_Status m_levelStatus;
    private int m_difficulty;

    public Z_SweepPlayerControl player_contro;

    /// <summary>
    /// Status codes for the one sweep [0] and five sweep [1] buttons: 0 clickable, 2 diamonds
    /// short, 3 activity attempts short, 4 daily count used, 5 tickets short.
    /// </summary>
    int[] m_result = new int[2];

    /// <summary>
    /// Instantiates the prefab on first use under the hall main background at local z -1000 and
    /// caches its component. OnDestroy clears the cache, so the next call builds a new panel.
    /// </summary>
    public static C_TeShuSweepPanelManager getInstance()
    {
        if (null == instance)
        {
            GameObject obj = Instantiate(Resources.Load("Prefabs/UI/LevelInfoPanel/TeShuSweepPanel")) as GameObject;
            obj.transform.parent = Z_Hall_MonoManager.Instance.ComMainBg_tran;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = new Vector3(0, 0, -1000);
            obj.name = "TeShuSweepPanel";
            instance = obj.GetComponent<C_TeShuSweepPanelManager>();
        }
        
        return instance;
    }

    void OnDestroy()
    {
        if (this == instance)
        {
            instance = null;
        }
    }

    /// <summary>
    /// Polls the ordinary panel's static flags, so the first active sweep panel to run Update in a
    /// frame consumes them. The animation is played with m_type.
    /// </summary>
    void Update()
    {

        if (C_SweepPanelManager.g_recivesweep)
        {
            C_SweepPanelManager.g_recivesweep = false;
            C_WaiteControl.HideDialog();
            m_dangban.SetActive(true);
            m_onesweep_bg.color = Color.gray;
            m_onesweep_label.color = Color.gray;
            m_twosweep_bg.color = Color.gray;
            m_twosweep_label.color = Color.gray;

            //播放动画
            player_contro.PlayAnim(m_type, -1);
        }

        if (C_SweepPanelManager.g_refresh)
        {
            C_SweepPanelManager.g_refresh = false;
            RefreshBtn();
        }
    }

    /// <summary>
    /// 传入关卡信息并显示界面
    /// </summary>
    /// <param name="levelStatus">关卡信息</param>
    /// <param name="difficulty">选择难度</param>
    public void show(C_Level_Status levelStatus, int difficulty, int type = -1)
    {
        this.gameObject.SetActive(true);
        m_levelStatus = levelStatus;
        m_difficulty = difficulty;
        m_type = type;
        m_dangban.SetActive(false);



        int gold = m_levelStatus.getSdexpendgold();
        int exp = m_levelStatus.getSdexpendexp();

        // Reward slots are packed from index 0. Gold and experience take a slot only when nonzero,
        // item pairs follow, and the loop below hides every slot from showIndex to 4. For example,
        // zero gold, 50 experience and one item pair fill slots 0 and 1 and hide slots 2 to 4.
        int showIndex = 0;
        if (gold != 0)
        {
            m_jiangs[showIndex].show(1, gold);
            showIndex++;
        }

        if (exp != 0)
        {
            m_jiangs[showIndex].show(3, exp);
            showIndex++;
        }

        string itemString = m_levelStatus.getSdexpenditem();
        int[] itemStringRes = Z_Tools.SplitStringToIntArray(itemString);
        // A single pair with id 0, or any length other than 2, 4 or 6, adds no item slots.
        if (itemStringRes.Length == 2 && itemStringRes[0] != 0)
        {
            m_jiangs[showIndex].show(itemStringRes[0], itemStringRes[1]);
            m_jiangs[showIndex].gameObject.SetActive(true);
            showIndex++;
        }
        else if (itemStringRes.Length == 4)
        {
            m_jiangs[showIndex].show(itemStringRes[0], itemStringRes[1]);
            m_jiangs[showIndex].gameObject.SetActive(true);
            showIndex++;

            m_jiangs[showIndex].show(itemStringRes[2], itemStringRes[3]);
            m_jiangs[showIndex].gameObject.SetActive(true);
            showIndex++;
        }
        else if (itemStringRes.Length == 6)
        {
            m_jiangs[showIndex].show(itemStringRes[0], itemStringRes[1]);
            m_jiangs[showIndex].gameObject.SetActive(true);
            showIndex++;

            m_jiangs[showIndex].show(itemStringRes[2], itemStringRes[3]);
            m_jiangs[showIndex].gameObject.SetActive(true);
            showIndex++;

            m_jiangs[showIndex].show(itemStringRes[4], itemStringRes[5]);
            m_jiangs[showIndex].gameObject.SetActive(true);
            showIndex++;
        }

        for (int i = showIndex; i < 5; i++)
        {
            m_jiangs[i].gameObject.SetActive(false);
        }
        

        string diffStr = string.Empty;
        switch (difficulty)
        {
            case 1:
                diffStr = Z_Tools.ui_chars_get("nanduputong");
                break;
            case 2:
                diffStr = Z_Tools.ui_chars_get("nandukunnan");
                break;
            case 3:
                diffStr = Z_Tools.ui_chars_get("nandujingying");
                break;
            case 4:
                diffStr = Z_Tools.ui_chars_get("nandulingzhu");
                break;
        }
        m_levelname.text = m_levelStatus.getLevelName() + "(" + diffStr + ")";

        // AddPack becomes the sweep player's callback for each finished animation.
        player_contro.show(AddPack, m_levelStatus.getLevelID());

        RefreshBtn();
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    public void hide()
    {
        this.gameObject.SetActive(false);
        // Hiding the panel also asks the activity tip to refresh its buttons.
        Z_CangBao_Tip.getInstance().ShuaxinBtn();
        //区分技能scene里面的场景
        if (player_contro != null && player_contro.press_controller != null)
        {
            player_contro.press_controller.isSkillScene = false;
        }
        
    }

    /// <summary>
    /// 一键扫荡按钮响应
    /// </summary>
    public void oneSweepBtn()
    {
        // The argument is an index into m_result, not a sweep count. Activity progress is reported
        // before the request goes out with the one-attempt price.
        if (!CheckClick(0))
        {
            return;
        }
        ShuaxinHuoyue(1);
        NetworkManager.getInstants().huodongSaodang(1, m_levelStatus.getLevelID(), m_difficulty, m_iOneXiaohao);
        C_WaiteControl.ShowDialog();
    }

    /// <summary>
    /// 5扫按钮响应
    /// </summary>
    public void fiveSweepBtn()
    {
        if (!CheckClick(1))
        {
            return;
        }
        ShuaxinHuoyue(5);
        NetworkManager.getInstants().huodongSaodang(5, m_levelStatus.getLevelID(), m_difficulty, m_iFiveXiaohao);
        C_WaiteControl.ShowDialog();
    }


    /// <summary>
    /// 刷新日常的
    /// </summary>
    private void ShuaxinHuoyue( int num)
    {
        // Reports num uses to the daily activity manager under the event for the current stage;
        // type -1 reports nothing.
        if (m_type == 1)
        {
            Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_YunLingKuangDong, 0, num);
        }
        else if (m_type == 0)
        {
            Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_CangBaoDiGong, 0, num);
        }
    }

    /// <summary>
    /// Reads the status code for the chosen button and shows the matching tip; code 2 also opens
    /// the diamond purchase panel. Any other code, including 0, returns true.
    /// </summary>
    public bool CheckClick(int count)
    {
        int numAmount = m_result[count];
        if (numAmount == 2)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"));
            G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot);
        }
        else if (numAmount == 3)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("shengyutiaozhancishubuzutishengVIP"));
        }
        else if (numAmount == 4)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("saodangcishuyiyongwanmingrizaishi"));
        }
        else if (numAmount == 5)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dangqiansaodangjuanbuzu"));
        }
        else
        {
            return true;
        }
        return false;
    }

    public static void showBuyActivity()
    {
        G_BuyActivityHandler.getInstance().show(true);
    }


    /// <summary>
    /// Follows the same flow as the ordinary panel's AddPack and shares its counters and item list.
    /// It sets the flag for the next animation until the last sweep, then shows one summary with
    /// per-sweep amounts times g_num.
    /// </summary>
    public void AddPack()
    {
        C_SweepPanelManager.g_shownum++;
        if (C_SweepPanelManager.g_shownum >= C_SweepPanelManager.g_num)
        {
            m_dangban.SetActive(false);
            RefreshBtn();

            int gold = m_levelStatus.getSdexpendgold() * C_SweepPanelManager.g_num;
            int exp = m_levelStatus.getSdexpendexp() * C_SweepPanelManager.g_num;

            string itemString = m_levelStatus.getSdexpenditem();
            int[] itemStringRes = Z_Tools.SplitStringToIntArray(itemString);
            ISFSObject obj = new SFSObject();
            for (int i = 0; i < itemStringRes.Length; i += 2)
            {
                obj.PutInt(itemStringRes[i].ToString(), itemStringRes[i + 1] * C_SweepPanelManager.g_num);
            }
            Z_BaoHeTip.ShowBaoHeTip("saodang", C_SweepPanelManager.g_items, obj, gold, 0, 0, exp);
        }
        else
        {
            C_SweepPanelManager.g_recivesweep = true;
        }
    }

    /// <summary>
    /// 刷新按钮状态
    /// </summary>
    public void RefreshBtn()
    {
        // Prices must be computed before JiexiSaodang, which compares them with the diamond
        // balance.
        ShuaXinXiaoHao();
        JiexiSaodang();

        bool oneIsClick = (m_result[0] == 0) ? true : false;
        bool fiveIsClick = (m_result[1] == 0) ? true : false;

        if (oneIsClick)
        {
            m_onesweep_bg.color = Color.white;
            m_onesweep_label.color = Color.white;
        }
        else
        {
            m_onesweep_bg.color = Color.gray;
            m_onesweep_label.color = Color.gray;
        }

        if (fiveIsClick)
        {
            m_twosweep_bg.color = Color.white;
            m_twosweep_label.color = Color.white;
        }
        else
        {
            m_twosweep_bg.color = Color.gray;
            m_twosweep_label.color = Color.gray;
        }
    }

    /// <summary>
    /// 解析返回状态
    /// </summary>
    private void JiexiSaodang()
    {
        m_saodangjuannuj.text = Z_Player_Manager.getInstants().getPlayer_PackageInfo()
            .getItemNum(Const.SAO_DANG_JUAN_ID, Z_Player_Manager.getInstants()) + string.Empty;

        int maxNum = ClientConst.getInstants().getEveryDayCanHangUpTimes() + Z_Player_Manager.getInstants().GetVIPManager().Getsaodang_sao_num();
        int resNum = maxNum - Z_Player_Manager.getInstants().getPlayeInfo().getEveryDayHangUpTimes();
        string again_num = string.Empty;
        if (resNum <= 0)
        {
            again_num = "[ff0000]" + 0 + "/" + maxNum;
        }
        else
        {
            again_num = resNum + "/" + maxNum;
        }

        string countStr = Z_Tools.ui_chars_get("jinrishengyusaodangcishu").Replace("[XXX]", again_num);
        m_cishu.text = countStr;

        // Both codes are reset to 0. The checks then run in the order diamonds, activity attempts,
        // daily count, tickets, and each check stops the remaining ones as soon as the one sweep
        // fails it. The first code written to a slot is kept, because GetResult only rewrites a
        // slot that holds 0 or the same code.
        int diamond = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond();
        m_result[0] = 0;
        m_result[1] = 0;

        if (GetResult(m_iOneXiaohao, m_iFiveXiaohao, diamond, 2))
        {
            return;
        }
        if (GetResult(1, 5, m_iDangqianCishu, 3))
        {
            return;
        }
        if (GetResult(1, 5, resNum, 4))
        {
            return;
        }

        // Each sweep takes two tickets. With 7 tickets that allows 3 sweeps, so the one sweep
        // stays clickable and the five sweep gets code 5.
        int count = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(Const.SAO_DANG_JUAN_ID, Z_Player_Manager.getInstants()) / Saodang_Xiaohao;

        if (GetResult(1, 5, count, 5))
        {
            return;
        }
    }

    /// <summary>
    /// Handles each slot that is still 0 or already holds this type. It writes type when the needed
    /// amount exceeds bijiao, and 0 otherwise, and returns true only when the one sweep slot was
    /// set here. For example, 30 diamonds against costs of 10 and 60 leaves slot 0 at 0 and sets
    /// slot 1 to 2. A later attempts check then leaves slot 1 untouched, because it holds 2.
    /// </summary>
    private bool GetResult(int one, int five, int bijiao, int type)
    {
        bool isRe = false;
        
        if (m_result[0] == 0 || type == m_result[0])
        {
            if (one > bijiao)
            {
                m_result[0] = type;
                isRe = true;
            }
            else
            {
                m_result[0] = 0;
            }
        }

        if (m_result[1] == 0 || type == m_result[1])
        {
            if (five > bijiao)
            {
                m_result[1] = type;
            }
            else
            {
                m_result[1] = 0;
            }
        }

        return isRe;
    }

    /// <summary>
    /// Remaining attempts are the base limit plus the purchasable attempts plus the VIP bonus,
    /// minus today's uses. Today's uses minus the base limit then gives the index of the next
    /// purchased attempt in the price list.
    /// </summary>
    private void ShuaXinXiaoHao()
    {
        if(m_type == -1)
        {
            return;
        }
        int maxTime = 0;
        int worryTime = 0;
        if (m_type == 1)
        {
            maxTime = ClientConst.getInstants().getCangbao_game_max_times() + ClientConst.getInstants().getCangbao01_max_buy_times() + Z_Player_Manager.getInstants().GetVIPManager().Getdatie_da_num();
            worryTime = Z_Player_Manager.getInstants().getPlayeInfo().getCangbao01_times();
        }
        else if (m_type == 0)
        {
            maxTime = ClientConst.getInstants().getCangbao_game_max_times() + ClientConst.getInstants().getCangbao02_max_buy_times() + Z_Player_Manager.getInstants().GetVIPManager().Getdaxiaotou_da_num();
            worryTime = Z_Player_Manager.getInstants().getPlayeInfo().getCangbao02_times();
        }

        m_iDangqianCishu = maxTime - worryTime;

        // feiyong[0] (free) shows while fewer than two attempts have been used; otherwise
        // feiyong[1] shows.
        if (Saodang_Xiaohao > worryTime)
        {
            feiyong[0].SetActive(true);
            feiyong[1].SetActive(false);
        }
        else
        {
            feiyong[0].SetActive(false);
            feiyong[1].SetActive(true);
        }

        string[] list = Z_Tools.SplitStringToArray(ClientConst.getInstants().getLevel_cangbao_buy_diamond());

        worryTime -= ClientConst.getInstants().getCangbao_game_max_times();

        m_iOneXiaohao = GetXiaohaoNum(list, worryTime);

        m_iFiveXiaohao = 0;
        // The five sweep price sums the next five list indexes, skipping any beyond the remaining
        // attempts. For example, with prices 10, 20, 40, a base limit of 2, 3 used and 4
        // remaining, the index is 1. One attempt then costs 20, and five cost 20+40+40+40 = 140.
        for (int i = 0; i < 5; i++)
        {
            if (i >= m_iDangqianCishu)
            {
                continue;
            }
            m_iFiveXiaohao += GetXiaohaoNum(list, worryTime + i);
        }

        m_oneSweepNum.text = m_iOneXiaohao.ToString();
        m_fiveSweepNum.transform.parent.gameObject.SetActive(true);
        m_fiveSweepNum.text = m_iFiveXiaohao.ToString();
    }

    /// <summary>
    /// A negative index costs 0, and an index past the end repeats the last price in the list.
    /// </summary>
    private int GetXiaohaoNum(string[] token, int num)
    {
        if (0 > num)
        {
            return 0;
        }

        int listLength = token.Length;

        if (num < listLength)
        {
            return int.Parse(token[num]);
        }

        return int.Parse(token[listLength - 1]);
    }

    /// <summary>
    /// 点击灰色购买扫荡卷按钮控制
    /// </summary>
    public void sodangtishi()
    {
        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("saodaojinxingzhong"));
    }

    /// <summary>
    /// 点击钻石购买扫荡卷按钮控制
    /// </summary>
    public void buysaodang()
    {
        // Reads the same config string as the ordinary panel: index 1 is the diamond price and the
        // [XXX] value, and index 2 is the [XX] value.
        string diamond = ClientConst.getInstants().getSaoDaoJuanDiamond();
        int[] resData = Z_Tools.SplitStringToIntArray(diamond);
        if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < resData[1])
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"));
            return;
        }

        string str = Z_Tools.ui_chars_get("shifouhuafeixxxxuanshigoumaisaodangjuan").Replace("[XXX]", resData[1].ToString());
        str = str.Replace("[XX]", resData[2].ToString());
        C_AffirmManager.ShowAffirm(str, okbuy, null, string.Empty, string.Empty, true);

    }

    public void okbuy()
    {
        NetworkManager.getInstants().buySaodangjuan();
        C_WaiteControl.ShowDialog();
    }
}

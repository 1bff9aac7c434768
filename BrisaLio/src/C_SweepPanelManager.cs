/*
 * Runs the ordinary sweep panel. show fills in the per-sweep reward preview and the level title.
 * The one and five sweep buttons check power, daily count and tickets before sending a request and
 * opening the wait dialog. RefreshBtn greys or whitens the buttons from the same numbers. Results
 * come back through static fields that C_TeShuSweepPanelManager also reads and writes: Update
 * polls g_recivesweep and g_refresh each frame, and AddPack, registered as the animation callback,
 * counts finished sweeps in g_shownum against g_num. show must run before any button handler or
 * AddPack, because they read m_levelStatus.
 */
using System;
using System.Collections;
using Sfs2X.Entities.Data;
using UnityEngine;

public class C_SweepPanelManager : MonoBehaviour
{
    /// <summary>
    /// Starts the next sweep animation. The first Update to see it clears it, and the other sweep
    /// panel polls and clears this same flag.
    /// </summary>
    public static bool g_recivesweep = false;
    /// <summary>
    /// Item list passed to the reward summary in AddPack; both sweep panels pass this same list.
    /// </summary>
    public static ArrayList g_items = new ArrayList();
    public static int g_shownum = 0;
    public static int g_num = 0;
    /// <summary>
    /// Asks Update to run RefreshBtn on the next frame.
    /// </summary>
    public static bool g_refresh = false;
    public static bool isShowSweep = false;

    public UILabel m_levelname;
    public UISprite m_onesweep_bg;
    public UISprite m_onesweep_label;
    public UISprite m_twosweep_bg;
    public UISprite m_twosweep_label;
    public GameObject m_dangban;
    public UILabel m_saodangjuannuj;
    public UILabel m_cishu;

    public C_Task_Jiangli[] m_jiangs;

    int m_index = 1;

    private C_Level_Status m_levelStatus;
    private int m_difficulty;

    public Z_SweepPlayerControl player_contro;

    /// <summary>
    /// The number of sweeps the player can afford right now. RefreshBtn sets it to the smallest of
    /// the power, daily-count and ticket limits, while CheckClick overwrites it with the power-only
    /// value.
    /// </summary>
    private int m_cansweep_count;
    private bool m_cansweep;

    void Start()
    {
    }

    void Update()
    {
        // Each received sweep raises the blocker and greys both buttons, so nothing can be clicked
        // until AddPack has counted the last animation.
        if (g_recivesweep)
        {
            g_recivesweep = false;
            C_WaiteControl.HideDialog();
            m_dangban.SetActive(true);
            m_onesweep_bg.color = Color.gray;
            m_onesweep_label.color = Color.gray;
            m_twosweep_bg.color = Color.gray;
            m_twosweep_label.color = Color.gray;

            //播放动画
            player_contro.PlayAnim(-1, -1);
        }

        if (g_refresh)
        {
            g_refresh = false;
            RefreshBtn();
        }
    }

    /// <summary>
    /// 传入关卡信息并显示界面
    /// </summary>
    /// <param name="levelStatus">关卡信息</param>
    /// <param name="difficulty">选择难度</param>
    public void show(C_Level_Status levelStatus, int difficulty)
    {
        this.gameObject.SetActive(true);
        // Cleared here so that a pending refresh request does not repeat the RefreshBtn call made
        // at the end of show.
        g_refresh = false;
        m_levelStatus = levelStatus;
        m_difficulty = difficulty;
        m_dangban.SetActive(false);

        

        // Slot 0 shows gold with id 1 and slot 1 shows experience with id 3, each as the amount
        // for a single sweep.
        int gold = m_levelStatus.getSdexpendgold();
        int exp = m_levelStatus.getSdexpendexp();

        m_jiangs[0].show(1, gold);
        m_jiangs[1].show(3, exp);

        // The item numbers are read as id, count pairs. One, two or three pairs fill slots 2 to 4
        // and hide the rest. A single pair whose id is 0 hides all three slots, and so does any
        // other length.
        string itemString = m_levelStatus.getSdexpenditem();
        int[] itemStringRes = Z_Tools.SplitStringToIntArray(itemString);
        if (itemStringRes.Length == 2 && itemStringRes[0]!=0)
        {
            m_jiangs[2].show(itemStringRes[0], itemStringRes[1]);
            m_jiangs[2].gameObject.SetActive(true);
            m_jiangs[3].gameObject.SetActive(false);
            m_jiangs[4].gameObject.SetActive(false);
        }
        else if (itemStringRes.Length == 4)
        {
            m_jiangs[2].show(itemStringRes[0], itemStringRes[1]);
            m_jiangs[2].gameObject.SetActive(true);
            m_jiangs[3].show(itemStringRes[2], itemStringRes[3]);
            m_jiangs[3].gameObject.SetActive(true);
            m_jiangs[4].gameObject.SetActive(false);
        }
        else if (itemStringRes.Length == 6)
        {
            m_jiangs[2].show(itemStringRes[0], itemStringRes[1]);
            m_jiangs[2].gameObject.SetActive(true);
            m_jiangs[3].show(itemStringRes[2], itemStringRes[3]);
            m_jiangs[3].gameObject.SetActive(true);
            m_jiangs[4].show(itemStringRes[4], itemStringRes[5]);
            m_jiangs[4].gameObject.SetActive(true);
        }
        else
        {
            m_jiangs[2].gameObject.SetActive(false);
            m_jiangs[3].gameObject.SetActive(false);
            m_jiangs[4].gameObject.SetActive(false);
        }

        string diffStr = string.Empty;
        // Difficulties 1 to 4 pick a localised label; any other value leaves the parentheses
        // empty.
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

        isShowSweep = true;

        // AddPack is handed to the sweep player as its callback, which is how finished animations
        // return to this panel.
        player_contro.show(AddPack, m_levelStatus.getLevelID());

        

        RefreshBtn();

        
    }

    /// <summary>
    /// 取消按钮响应
    /// </summary>
    public void cancelBtnHandler()
    {
        G_LevelInfoPanelManager.getInstance().sweepToLevelPanel();
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    public void hide()
    {
        this.gameObject.SetActive(false);
        isShowSweep = false;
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
        // The argument is the number of sweeps. The wait dialog opened after the request stays up
        // until Update sees g_recivesweep.
        if (!CheckClick(1))
        {
            return;
        }

        NetworkManager.getInstants().hangUpMutipleImmediatelyEnd(1, m_levelStatus.getLevelID(), m_difficulty);
        C_WaiteControl.ShowDialog();
    }

    /// <summary>
    /// 5扫按钮响应
    /// </summary>
    public void fiveSweepBtn()
    {
        if (!CheckClick(5))
        {
            return;
        }

        NetworkManager.getInstants().hangUpMutipleImmediatelyEnd(5, m_levelStatus.getLevelID(), m_difficulty);
        C_WaiteControl.ShowDialog();
    }

    /// <summary>
    /// Checks three limits in order and stops at the first failure. Power allows power /
    /// getExpendPower sweeps, so 37 power at 6 per sweep gives 6; too few opens a confirm dialog
    /// whose accept action is showBuyActivity. The daily remainder is the base limit plus the VIP
    /// bonus minus today's uses, and it must be at least count.
    /// </summary>
    public bool CheckClick(int count)
    {
        int power = (int)Z_Player_Manager.getInstants().getPlayeInfo().getPower();
        m_cansweep_count = power / m_levelStatus.getExpendPower();
        if (m_cansweep_count < count)
        {
            C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("dangqianxingdonglibuzushifougoumai"), showBuyActivity, null, string.Empty, string.Empty, true);
            return false;
        }
        int maxNum = ClientConst.getInstants().getEveryDayCanHangUpTimes() + Z_Player_Manager.getInstants().GetVIPManager().Getsaodang_sao_num();
        int resNum = maxNum - Z_Player_Manager.getInstants().getPlayeInfo().getEveryDayHangUpTimes();
        // Once the daily count is enough, the check fails only when the player has zero tickets;
        // the ticket count is not compared with count.
        if (resNum >= count)
        {
            int num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(Const.SAO_DANG_JUAN_ID, Z_Player_Manager.getInstants());
            if (num == 0)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dangqiansaodangjuanbuzu"));
                return false;
            }
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("tiaozhancishubuzutiaozhengweishangxian"));
            return false;
        }
        return true;
    }

    public static void showBuyActivity()
    {
        G_BuyActivityHandler.getInstance().show(true);
    }

    /// <summary>
    /// Called once per finished sweep animation. Until g_shownum reaches g_num, it sets
    /// g_recivesweep so that Update starts the next animation. On the last animation it lowers the
    /// blocker, refreshes the buttons and shows one summary whose totals are the per-sweep amounts
    /// times g_num; for example, 120 gold per sweep over 5 sweeps gives 600.
    /// </summary>
    public void AddPack()
    {
        g_shownum++;
        if (g_shownum >= g_num)
        {
            m_dangban.SetActive(false);
            RefreshBtn();

            int gold = m_levelStatus.getSdexpendgold() * g_num;
            int exp = m_levelStatus.getSdexpendexp() * g_num;

            string itemString = m_levelStatus.getSdexpenditem();
            int[] itemStringRes = Z_Tools.SplitStringToIntArray(itemString);
            ISFSObject obj = new SFSObject();
            // Keys each item total by the item id as a string, stepping through the values two at
            // a time.
            for (int i = 0; i < itemStringRes.Length; i += 2)
            {
                obj.PutInt(itemStringRes[i].ToString(), itemStringRes[i + 1] * g_num);
            }
            
            Z_BaoHeTip.ShowBaoHeTip("saodang", g_items, obj, gold, 0, 0, exp);
        }
        else
        {
            g_recivesweep = true;
        }
    }

    /// <summary>
    /// 刷新按钮状态
    /// </summary>
    public void RefreshBtn()
    {
        m_saodangjuannuj.text = Z_Player_Manager.getInstants().getPlayer_PackageInfo()
            .getItemNum(Const.SAO_DANG_JUAN_ID, Z_Player_Manager.getInstants()) + string.Empty;

        // Uses the same daily-remaining sum as CheckClick. For example, a limit of 10 plus a VIP
        // bonus of 2 with 13 used gives -1, which is shown as 0/12 inside a colour tag.
        int maxNum = ClientConst.getInstants().getEveryDayCanHangUpTimes() + Z_Player_Manager.getInstants().GetVIPManager().Getsaodang_sao_num();
        int resNum = maxNum - Z_Player_Manager.getInstants().getPlayeInfo().getEveryDayHangUpTimes();
        string again_num = string.Empty;
        if (resNum <= 0)
        {
            again_num = "[ff0000]"+0 + "/" + maxNum;
        }
        else
        {
            again_num = resNum + "/" + maxNum;
        }

        string countStr = Z_Tools.ui_chars_get("jinrishengyusaodangcishu").Replace("[XXX]", again_num);
        m_cishu.text = countStr;


        int power = (int)Z_Player_Manager.getInstants().getPlayeInfo().getPower();
        m_cansweep_count = power / m_levelStatus.getExpendPower();

        // The final count is the smallest of the power count, the daily remainder and the ticket
        // count. For example, power allowing 8, with 3 left today and 10 tickets, gives 3. Any of
        // these limits at zero disables sweeping, and the daily cap is applied only while maxNum
        // is nonzero.
        if (m_cansweep_count == 0)
        {
            m_cansweep = false;
            m_cansweep_count = 0;
        }
        else if (resNum > 0)
        {
            if (maxNum != 0)
            {
                if (m_cansweep_count>resNum)
                {
                    m_cansweep_count = resNum;
                }
            }
        
            int num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(Const.SAO_DANG_JUAN_ID,Z_Player_Manager.getInstants());
            if (num == 0)
            {
                m_cansweep = false;
                m_cansweep_count = 0;
            }
            else
            {
                m_cansweep = true;
                if (m_cansweep_count > num)
                {
                    m_cansweep_count = num;
                }
            }
        }
        else
        {
            m_cansweep = false;
            m_cansweep_count = 0;
        }

        if (m_cansweep)
        {
            m_onesweep_bg.color = Color.white;
            m_onesweep_label.color = Color.white;
        }
        else
        {
            m_onesweep_bg.color = Color.gray;
            m_onesweep_label.color = Color.gray;
        }

        // The five sweep button needs a count of at least five, so a count of 4 leaves it grey
        // while the single sweep button is white.
        if (m_cansweep && m_cansweep_count >4)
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
        // The configured numbers are read by index. Index 1 is the diamond price, checked against
        // the balance and put in place of [XXX]; index 2 goes into [XX]. The string must yield at
        // least three numbers.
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

/*
 * Runs the draw panel. show builds the panel, fills the fixed preview slots and refreshes
 * balances. The two draw buttons hide the main view and hand a kind (0 or 1) to the confirmation
 * panel, and finish receives the server's draw results. finish logs and broadcasts the draw
 * through sendlog, shuffles the results and passes them to the result panel, then showresult
 * refreshes balances and reports daily-activity progress. The shared m_type carries the chosen
 * kind from the button click through logging, result display and nexttime, while Update runs a
 * per-second countdown on the free-draw labels whenever the static flag is set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class C_ChouJiangManager : MonoBehaviour
{
	/// <summary>
	/// Cached panel component; OnDestroy clears it, so getInstance rebuilds the prefab once the
	/// panel object is gone.
	/// </summary>
	private static C_ChouJiangManager instance;

	public C_ItemIco[] m_oneitems;
    public C_ItemIco[] m_twoitems;

    public UILabel m_jiyuannum;
    public UILabel m_tongqian;
    public UILabel m_xuanshi;

    public UISprite m_fuxiico;
    public UISprite m_jiyuanico;
    public UILabel m_fuxinum;

    public UISprite m_panguico;
    public UILabel m_pangunum;

    public UILabel m_cishu;

    public GameObject[] m_texiao;

    public GameObject m_mainobj;

    public C_ChouJiangqueren m_queren;

    public C_ChouJiangResult m_result;

    public int m_jiyuan;

    string firsttianji;

    /// <summary>
    /// Integers parsed from the player's first-draw string. Index 2 and index 3 are read as flags:
    /// 0 makes the m_fuxinum label or the m_pangunum label show the first-free text.
    /// </summary>
    int[] fens;

    /// <summary>
    /// Seconds built up since the last countdown step; UpdateDaoJiShi takes a step once this
    /// exceeds 1.
    /// </summary>
    float wait_time;

    /// <summary>
    /// Static countdown state. show clears both before requesting the remaining time over the
    /// network, and Update counts down only while this flag is true.
    /// </summary>
    public static bool isStartUpdateTime = false;

    public static int TianJiTimeLeft = 0;

    /// <summary>
    /// Base IDs that trigger a system chat broadcast when drawn; checkzoumadeng tests against this
    /// list.
    /// </summary>
    public static int[] teshuwupin = new int[] { 299105, 410004,910002 };

    /// <summary>
    /// Current draw kind: -1 none, 0 set by fuxibtn, 1 set by pangubtn; hide resets it to -1.
    /// </summary>
    int m_type = -1;

    float btn_mianfei_time;

    /// <summary>
    /// Instantiates the panel prefab on the first call and returns the cached component afterwards.
    /// When the hall manager exists, the panel is parented under the hall background, then reset to
    /// unit scale at z = -15 in that parent.
    /// </summary>
    public static C_ChouJiangManager getInstance()
    {
        if (null == instance)
        {
            GameObject go = Instantiate(Resources.Load("Prefabs/UI/ChouJiangPanel")) as GameObject;
            if (Z_Hall_MonoManager.Instance != null)
            {
                go.transform.parent = Z_Hall_MonoManager.Instance.ComMainBg_tran;
            }
            go.name = "ChouJiangPanel";
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(0, 0, -15);

            instance = go.GetComponent<C_ChouJiangManager>();
        }
        return instance;
    }

    void OnDestroy()
    {
        // The comparison means destroying any other copy leaves the live singleton reference
        // intact.
        if (this == instance)
        {
            instance = null;
        }
    }

	// Use this for initialization
	void Start ()
	{
	
	}

    /// <summary>
    /// 显示界面
    /// </summary>
    public void show()
    {
        // The hide callback is registered only when both managers exist, which matches the same
        // check in hide that removes it.
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
        }

        C_CommMainbgManager.SetShow(0, false);

        gameObject.SetActive(true);
        inititem();
        refreshmoney();

        settexiao(true);

        m_mainobj.SetActive(true);

        m_queren.hide();
        // The countdown is stopped and zeroed before the remaining-time request, so values from an
        // earlier opening do not keep ticking.
        TianJiTimeLeft = 0;
        isStartUpdateTime = false;
        NetworkManager.getInstants().getTianjiTimeLeft();
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("14", "tianjixuyan");
    }
    /// <summary>
    /// 初始化物品信息
    /// </summary>
    public void inititem()
    {
        // Preview slots take fixed item IDs; m_oneitems and m_twoitems each need at least three
        // entries.
        m_oneitems[0].setitem(299101);
        m_oneitems[1].setitem(610001);
        m_oneitems[2].setitem(110038);
        m_twoitems[0].setitem(299103);
        m_twoitems[1].setitem(410004);
        m_twoitems[2].setitem(910002);
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    public void hide()
    {
        m_type = -1;
        C_CommMainbgManager.SetHide();
        gameObject.SetActive(false);
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "tianjiclosed");
    }

    /// <summary>
    /// 更新玩家信息
    /// </summary>
    public void refreshmoney()
    {
        // The balance is stored in the public m_jiyuan field as well as displayed.
        m_jiyuan = Z_Player_Manager.getInstants().getPlayeInfo().getActorStone();
        m_jiyuannum.text = m_jiyuan + "";

        int jinbi = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold();

        string jinbistr = jinbi.ToString();
        // Large balances are shortened by integer division, so 1,234,567 becomes 123 followed by
        // the localized "wan" text. Values below 1,000,000 are shown in full, and xuanshi below
        // follows the same rule.
        if (jinbi >= 1000000)
        {
            jinbi = jinbi / 10000;
            jinbistr = jinbi + Z_Tools.ui_chars_get("wan");
        }

        m_tongqian.text = jinbistr;

        int xuanshi = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond();

        string xuanshistr = xuanshi.ToString();
        if (xuanshi >= 1000000)
        {
            xuanshi = xuanshi / 10000;
            xuanshistr = xuanshi + Z_Tools.ui_chars_get("wan");
        }

        m_xuanshi.text = xuanshistr;

        m_panguico.enabled = true;

        // Total allowed draws is the configured limit plus the VIP bonus, and remaining is that
        // total minus draws used. Remaining is clamped to 0 and shown in red: a limit of 10, a
        // bonus of 5 and 16 draws used give "0/15" in red.
        int cishu = ClientConst.getInstants().getTianjiRewardLimitNum() + Z_Player_Manager.getInstants().GetVIPManager().Getchoujiang_chou_num();
        int shengxia = cishu - Z_Player_Manager.getInstants().getPlayeInfo().getTianjiChoujiangNum();
        if (shengxia <= 0)
        {
            shengxia = 0;
            m_cishu.text = "[ff0000]0/" + cishu;
        }
        else
        {
            m_cishu.text = shengxia + "/" + cishu;
        }

        // The parsed string must hold at least four values; UpdateDaoJiShi also reads fens.
        firsttianji = Z_Player_Manager.getInstants().getPlayeInfo().getFirstTianjichoujiang();
        fens = Z_Tools.SplitStringToIntArray(firsttianji);
        // A zero flag hides both cost icons and shows the first-free text instead. A non-zero flag
        // only hides the label and leaves the icons as they were.
        if (fens[2] == 0)
        {
            m_fuxiico.enabled = false;
            m_jiyuanico.enabled = false;
            m_fuxinum.enabled = true;
            m_fuxinum.text = Z_Tools.ui_chars_get("shoucimianfei");
        }
        else
        {
            m_fuxinum.enabled = false;
        }

        if (fens[3] == 0)
        {
            m_panguico.enabled = false;
            m_pangunum.enabled = true;
            m_pangunum.text = Z_Tools.ui_chars_get("shoucimianfei");
        }
        else
        {
            m_pangunum.enabled = false;
        }
        // Starting at 1 makes the first countdown step run on the next frame instead of a second
        // later.
        wait_time = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (isStartUpdateTime)
        {
            UpdateDaoJiShi();
        }
    }

    /// <summary>
    /// Runs every frame while the countdown flag is set. It adds the frame time and, once more than
    /// a second has built up, takes one second off TianJiTimeLeft and rewrites both button labels.
    /// fens must already be filled by refreshmoney.
    /// </summary>
    public void UpdateDaoJiShi()
    {
        wait_time += Time.deltaTime;
        if (wait_time > 1 && fens.Length >= 4)
        {
            string str = string.Empty;
            TianJiTimeLeft--;
            // At zero the first-draw flags are read again, so the labels follow the current state,
            // and the timer is held at 0 instead of going negative.
            if (TianJiTimeLeft <= 0)
            {
                firsttianji = Z_Player_Manager.getInstants().getPlayeInfo().getFirstTianjichoujiang();
                fens = Z_Tools.SplitStringToIntArray(firsttianji);
                TianJiTimeLeft = 0;
            }

            // A non-zero flag shows the remaining time plus the "houkemianfeizhufu" suffix, and a
            // zero flag shows the first-free text. The m_pangunum label below follows the same
            // rule using fens[3].
            if (fens[2] != 0)
            {
                str = Z_Tools.GetTimeStr(TianJiTimeLeft) + Z_Tools.ui_chars_get("houkemianfeizhufu");
                m_fuxiico.enabled = false;
                m_jiyuanico.enabled = false;
                m_fuxinum.text = str;
                m_fuxinum.enabled = true;
            }
            else
            {
                m_fuxiico.enabled = false;
                m_jiyuanico.enabled = false;
                m_fuxinum.text = Z_Tools.ui_chars_get("shoucimianfei");
                m_fuxinum.enabled = true;
            }

            if (fens[3] != 0)
            {
                str = Z_Tools.GetTimeStr(TianJiTimeLeft) + Z_Tools.ui_chars_get("houkemianfeizhufu");
                m_panguico.enabled = false;
                m_pangunum.text = str;
                m_pangunum.enabled = true;
            }
            else
            {
                m_panguico.enabled = false;
                m_pangunum.text = Z_Tools.ui_chars_get("shoucimianfei");
                m_pangunum.enabled = true;
            }
            // Resetting to 0 instead of subtracting 1 drops any leftover frame time, so steps are
            // at least one second apart.
            wait_time = 0;
        }
    }

    /// <summary>
    /// 点击福禧回调
    /// </summary>
    public void fuxibtn()
    {
        // Hides the main view and opens the confirmation panel for draw kind 0; pangubtn does the
        // same for kind 1.
        m_type = 0;
        m_mainobj.SetActive(false);
        m_queren.show(m_type);
    }

    /// <summary>
    /// 点击盘古回调
    /// </summary>
    public void pangubtn()
    {
        m_type = 1;
        m_mainobj.SetActive(false);
        m_queren.show(m_type);
    }

    /// <summary>
    /// 选择确认回调
    /// </summary>
    public void querenhide()
    {
        // Returns from the confirmation panel to the main view without changing m_type.
        m_mainobj.SetActive(true);
        m_queren.hide();
    }

    /// <summary>
    /// 网络返回抽奖信息
    /// </summary>
    /// <param name="id"></param>
    /// <param name="pids"></param>
    /// <param name="nums"></param>
    public void finish(int id, List<string> pids, List<int> nums)
    {
        // Logging runs before the shuffle, so the log keeps the order the server sent.
        sendlog(id, pids, nums);
        C_WaiteControl.HideDialog();
        int index = 0;
        string pid = string.Empty;
        int num = 0;

        // Swaps each position with a random index from the whole list and applies the same swap to
        // nums, so each PID stays paired with its count.
        for (int i = 0; i < pids.Count; i++)
        {
            index = UnityEngine.Random.Range(0, pids.Count);
            pid = pids[i];
            pids[i] = pids[index];
            pids[index] = pid;

            num = nums[i];
            nums[i] = nums[index];
            nums[index] = num;
        }

        // Result data is loaded first; showresult then refreshes balances and makes the result
        // panel visible.
        m_result.show(id, pids, nums, m_type);

        showresult();
    }

    /// <summary>
    /// 发送打点log
    /// </summary>
    /// <param name="id"></param>
    /// <param name="pids"></param>
    /// <param name="nums"></param>
    public void sendlog(int id, List<string> pids, List<int> nums)
    {
        string xinxi = string.Empty;
        int count = pids.Count;

        // Kind 0 reports world event 16, and any other kind reports 17, with the number of items
        // drawn. The log starts with the matching branch name.
        if (m_type == 0)
        {
            xinxi = "fuxi";
            Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 16, count);
        }
        else
        {
            xinxi = "pangu";
            Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 17, count);
        }

        // The cost part of the log depends on the payment id. -1 is free; 0 logs the item count; 1
        // logs GetNeedfuxinum per item; anything else logs the configured diamond cost per item.
        // For example, id 1 with 10 items and a need of 3000 logs 30000.
        if (id == -1)
        {
            xinxi += ";mianfei;0";
        }
        else if (id == 0)
        {
            xinxi += ";jiyuanshi;" + count;
        }
        else if (id == 1)
        {
            xinxi += ";tongqian;" + GetNeedfuxinum() * count;
        }
        else
        {
            xinxi += ";xuanshi;" + ClientConst.getInstants().getTianjiCosumeDiamond() * count;
        }

        // Every item-backed reward is collected here for the record manager, while str gathers
        // only the special ones for the chat broadcast.
        List<int> zoumadeng = new List<int>();
        List<int> zouma_num = new List<int>();
        string str = string.Empty;
        for (int i = 0; i < count; i++)
        {
            // PIDs without an item object are read as numeric codes: 1 gold, 2 diamonds, 3
            // experience. Any other code adds nothing to the log.
            itemObject temp = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(pids[i]);
            if (temp == null)
            {
                int v = Convert.ToInt32(pids[i]);
                switch (v)
                {
                    case 3:
                        xinxi += ";jingyan;" + nums[i];
                        break;
                    case 1:
                        xinxi += ";tongqian;" + nums[i];
                        break;
                    case 2:
                        xinxi += ";xuanshi;" + nums[i];
                        break;
                }
            }
            else
            {
                string name = Z_Tools.GetGoodsNameByID(temp.basicID);
                xinxi += ";" + name + ";" + nums[i];

                zoumadeng.Add(temp.basicID);
                zouma_num.Add(nums[i]);
                // Special items are joined with the localized "dunhao" separator, so two of them
                // give "NameAx1", the separator, then "NameBx2".
                if (checkzoumadeng(temp.basicID))
                {
                    if (str.Equals(string.Empty))
                    {
                        str = name + "x" + nums[i];
                    }
                    else
                    {
                        str += Z_Tools.ui_chars_get("dunhao") + name + "x" + nums[i];
                    }
                }
            }
        }

        // The broadcast and the record update happen only when at least one special item was
        // drawn. The template's [XXX] takes the player's colored name and [X] takes the joined
        // item list.
        if (!str.Equals(string.Empty))
        {
            string chuanwen = Z_Tools.ui_chars_get("gongxixxxwanjiaxxqifuxuyuanhuode");
            chuanwen = chuanwen.Replace("[XXX]", MessageManager.GetColorSelfName());
            chuanwen = chuanwen.Replace("[X]", str);

            MessageManager.getInstants().SendWordMessage(chuanwen, MESSAGE_WORD_TYPE.CHAT_SYSTEM);
            m_queren.m_choujiangjilumanager.CheckAdd(zoumadeng, zouma_num);
        }
        LogSender.getInstants().sendLog(xinxi);
    }
    /// <summary>
    /// Linear search of teshuwupin; returns true when the base ID is listed.
    /// </summary>
    public static bool checkzoumadeng(int basid)
    {
        for (int i = 0; i < teshuwupin.Length; i++)
        {
            if (basid == teshuwupin[i])
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Daily activity counts 1 draw, or 10 when the confirmation panel's m_select is 1. Kind 0
    /// reports the gold event, and any other kind reports the diamond event.
    /// </summary>
    public void showresult()
    {
        refreshmoney();
        m_queren.refreshshow();
        m_result.setshow();
        if (m_type == 0)
        {
            int tempnum = 1;
            if (m_queren.m_select == 1)
            {
                tempnum = 10;
            }
            Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_goldQifu, 0, tempnum);
        }
        else
        {
            int tempnum = 1;
            if (m_queren.m_select == 1)
            {
                tempnum = 10;
            }
            Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_diamondQifu, 0, tempnum);
        }
    }

    /// <summary>
    /// Closes the result panel and reopens the confirmation panel for the same kind. m_type is
    /// reset, then set again by fuxibtn or pangubtn, so m_queren.nexttime runs with the restored
    /// kind.
    /// </summary>
    public void nexttime()
    {
        m_result.hide();
        if (m_type == 0)
        {
            m_type = -1;
            fuxibtn();
        }
        else
        {
            m_type = -1;
            pangubtn();
        }
        if (m_type != -1)
        {
            m_queren.nexttime();
        }
    }

    public void buygold()
    {
        // The panel is hidden before the store page opens, so its hide callback is removed first.
        hide();
        Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_REXIAO);
        Z_Hall_MonoManager.Instance.ShangCheng();
    }

    public void buydiamond()
    {
        hide();
        Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_CHONGZHI);
        Z_Hall_MonoManager.Instance.ShangCheng();
    }

    public void settexiao(bool istexiao)
    {
        for (int i = 0; i < m_texiao.Length; i++)
        {
            m_texiao[i].SetActive(istexiao);
        }
    }

    public void qianwang()
    {
        // Entry 18 of the open-function table gates this jump; when it is 0, a tip is shown and
        // the panel stays open.
        if (Z_Player_Function.getInstants().function_other_open[18] == 0)//攻能没开启
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"));
            return;
        }
        m_queren.jiyuanhide();
        hide();
        Z_Hall_MonoManager.Instance.ShowLuanDou();
    }

    /// <summary>
    /// 获取福禧需要的数量 
    /// </summary>
    /// <returns>福禧需要的数量</returns>
    public static int GetNeedfuxinum()
    {
        // Gold cost rises every ten levels: configured base times (level / 10 + 1) with integer
        // division. A base of 1000 at level 25 gives 1000 × 3 = 3000.
        return ClientConst.getInstants().getTianjiCosumeGold() * (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() / 10 + 1);
    }
}

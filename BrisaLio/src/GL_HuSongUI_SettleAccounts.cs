/*
 * Escort settlement panel. Start computes a bonus multiplier from the cart's health ratio and the
 * route completion, marks win or loss, parses the reward string into up to two currencies and two
 * items, and reports the stage finish. Update opens the "levels opened" popup once, after the data
 * centre lists any opened level. Item clicks open tips, and the hide click waits 1.5 s before
 * hiding the panel and leaving the fight. bg, settleAccountAnimator and m_isexit are inherited
 * from G_SettleAccountsManager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 护送-结算面板
/// </summary>
public class GL_HuSongUI_SettleAccounts :G_SettleAccountsManager  {

    /// <summary>
    /// 胜败
    /// </summary>
    public List<GameObject> shengFuObj;

    /// <summary>
    /// 货币
    /// </summary>
    public List<UISprite> huoBiSprite;

    /// <summary>
    /// 货币
    /// </summary>
    public List<UILabel> huoBiLabel;

    /// <summary>
    /// 加炉前
    /// </summary>
    public List<UISprite> jiaHuoBiSprite;

    /// <summary>
    /// 加炉前
    /// </summary>
    public List<UILabel> jiaHuoBiLabel;

    /// <summary>
    /// 物品
    /// </summary>
    public List<C_LuckPan> wuPinPan;

    /// <summary>
    /// 物品特效
    /// </summary>
    public List<Z_ItemRankEff> wupinTexiao;

    /// <summary>
    /// 物资
    /// </summary>
    public UILabel wuZiLabel;

    /// <summary>
    /// Index 0 shows cargo completion (the cart health ratio) and index 1 route completion; both
    /// are set in JiSuanJiaCheng.
    /// </summary>
    public List<UILabel> wanchengLabel;

    /// <summary>
    /// Index 0 shows cargo completion doubled, matching its double weight in the multiplier; index
    /// 1 copies the route label.
    /// </summary>
    public List<UILabel> wanchengduLabel;

    /// <summary>
    /// 物品ID
    /// </summary>
    private List<int> m_itemID;

    /// <summary>
    /// 物资值完成度
    /// </summary>
    private float m_fwuziwanchengdu;

    /// <summary>
    /// 完成度
    /// </summary>
    private float m_wanchengducheng;

    /// <summary>
    /// 加乘
    /// </summary>
    private float m_fjiacheng;

    //位置
    public G_Anchor cameraAnchor;

    //label文字设置
    public UILabel label_openLevelInfo1;
    //橙线位置
    public GameObject labelOpen1_1;
    //label文字设置
    public UILabel label_openLevelInfo2;
    //橙线位置
    public GameObject labelOpen2_1;
    //被开启
    private bool bOpen = false;

    //位置
    private Vector3 openLevelPosUp = new Vector3(40f,40f,-50f);
    /// <summary>
    /// Layout positions: a single opened level is centred with the line below it, while two levels
    /// use the up and centre positions.
    /// </summary>
    private Vector3 openLevelPosCenter = new Vector3(40f, 15f, -50f);
    private Vector3 openLevelPosDown = new Vector3(40f, -10f, -50f);

    //难度Label的key
    private string labelPuTongKey = "nanduputong";
    private string labelKunNanKey = "nandukunnan";
    private string labelJingYingKey = "nandujingying";
    private string labelLingZhuKey = "nandulingzhu";
    /// <summary>
    /// NGUI colour tags placed before each difficulty text; "[-]" closes the name colour before the
    /// difficulty.
    /// </summary>
    private string colorPuTong = "[e7d8cb]";
    private string colorKunNan = "[288eed]";
    private string colorJingYing = "[fff112]";
    private string colorLingZhu = "[ff0000]";
    private string colorName = "[cec2b7]";

    /// <summary>
    /// 初始化
    /// </summary>
    void Awake()
    {
        // The integer aspect value sets the background's horizontal stretch. For example, 1080 *
        // 100 / 1920 = 56 is below 57 and gives 1.4. Values 61–63 give 1.2, 71–75 give 1.0, and
        // every other value gives 1.2.
        int tmp = UnityEngine.Screen.height * 100 / UnityEngine.Screen.width;
        if (tmp < 57)
        {
            this.bg.transform.localScale = new Vector3(1.4f, 1f, 1f);
        }
        else if (tmp > 60 && tmp <= 63)
        {
            this.bg.transform.localScale = new Vector3(1.2f, 1f, 1f);
        }
        else if (tmp > 70 && tmp <= 75)
        {
            this.bg.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            this.bg.transform.localScale = new Vector3(1.2f, 1f, 1f);           
        } 
    }

    /// <summary>
    /// 开始
    /// </summary>
	void Start () 
    {
        G_MusicManager.playEffectMusic("sys05", true, false, 0, 0);

        // Only when both the activity-level and success flags are set does this mark the flag and
        // call initHusong.
        if (GL_HuSong_Manger.GetInstance().m_bActivityLevels && GL_HuSong_Manger.GetInstance().m_bChengGong)
        {
            GL_HuSong_Manger.GetInstance().m_bLhjZhuanDong = true;
            NetworkManager.getInstants().initHusong();
        }

        //开启触屏控制
        Const.setGameActorControl(false);
        Const.SetAiControl(false);

        //关闭主界面
        G_PanelRoot.instance.uiRoot.gameObject.SetActive(false);

        C_RebornQueRen.SetHideInAccount(true);

        G_GameDataCentre.hideUI();

        //计算加成
        this.JiSuanJiaCheng();

        // Created before any early return so the click handlers never see null; one id per slot,
        // 0 when that slot has no item.
        this.m_itemID = new List<int>() { 0, 0 };

        //护送成功 失败
        if (GL_HuSong_Manger.GetInstance().m_bChengGong)
        {
            // The fight-end handler is called only on success.
            G_FightManager.getInstance().fightEndHandler(true);
            this.shengFuObj[0].SetActive(true);
            this.shengFuObj[1].SetActive(false);
        }
        else
        {
            this.shengFuObj[0].SetActive(false);
            this.shengFuObj[1].SetActive(true);
        }

        //护送奖励
        if (null == GL_HuSong_Manger.GetInstance().m_strReward)
        {
            return;
        }

        // The reward is "supplies|fields", and anything other than exactly two parts stops here.
        // Fields are comma-separated and need at least 8: [0],[1] first currency type and amount,
        // [2],[3] the second currency, [4],[5] first item id and count, [6],[7] second item id and
        // count. A "0" type or id skips that slot.
        string[] tmp = GL_HuSong_Manger.GetInstance().m_strReward.Split('|');
        if (2 != tmp.Length)
        {
            return;
        }

        this.wuZiLabel.text = tmp[0];

        tmp = tmp[1].Split(',');

        if (8 > tmp.Length)
        {
            Debug.Log("护送奖励数据错误~~~");
            return;
        }

        //货币
        if ("0" != tmp[0])
        {
            // The currency type is 1-based, so type "2" takes huoBiIcon[1].
            this.huoBiSprite[0].spriteName = GL_HuSong_Manger.GetInstance().huoBiIcon[int.Parse(tmp[0]) - 1];

            // With a cargo ratio of 0 the base amount shows "0", but the bonus label below still
            // multiplies the full amount.
            if (0 != this.m_fwuziwanchengdu)
            {
                this.huoBiLabel[0].text = tmp[1];
            }
            else
            {
                this.huoBiLabel[0].text = "0";
            }

            this.jiaHuoBiSprite[0].spriteName = this.huoBiSprite[0].spriteName;

            // The amount times the multiplier is rounded by ToString("0"), for example 1000 × 1.35
            // gives "1350".
            this.jiaHuoBiLabel[0].text = int.Parse((float.Parse(tmp[1]) * this.m_fjiacheng).ToString("0")).ToString();
        }

        //货币2
        if ("0" != tmp[2])
        {
            this.huoBiSprite[1].spriteName = GL_HuSong_Manger.GetInstance().huoBiIcon[int.Parse(tmp[2]) - 1];

            if (0 != this.m_fwuziwanchengdu)
            {
                this.huoBiLabel[1].text = tmp[3];
            }
            else
            {
                this.huoBiLabel[1].text = "0";
            }

            this.jiaHuoBiSprite[1].spriteName = this.huoBiSprite[1].spriteName;

            this.jiaHuoBiLabel[1].text = int.Parse((float.Parse(tmp[3]) * this.m_fjiacheng).ToString("0")).ToString();
        }

        //奖励物品
        if ("0" != tmp[4])
        {
            int itemID = int.Parse(tmp[4]);

            //特效
            this.wupinTexiao[0].gameObject.SetActive(true);
            this.wupinTexiao[0].Init(itemID);

            //添加物品背包ID
            this.m_itemID[0] = itemID;

            //显示物品
            string[] itemRes = Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(itemID));

            this.wuPinPan[0].m_fanzheng = true;

            this.wuPinPan[0].m_ico.atlas = Z_Tools.GetUIAtlasByName(itemRes[0]);
            this.wuPinPan[0].m_ico.spriteName = itemRes[1];
            this.wuPinPan[0].m_ico_lv.spriteName = "itemstate_" + Z_Tools.GetGoodsRankByID(itemID).ToString();
            this.wuPinPan[0].m_name.text = Z_Tools.GetGoodsNameByID(itemID,true);
            this.wuPinPan[0].m_num.text = tmp[5];
        }

        // The second item is shown only on success; on failure its id stays 0 and its click does
        // nothing.
        if ("0" != tmp[6] && GL_HuSong_Manger.GetInstance().m_bChengGong)
        {
            int itemID = int.Parse(tmp[6]);

            //特效
            this.wupinTexiao[1].gameObject.SetActive(true);
            this.wupinTexiao[1].Init(itemID);

            //添加物品背包ID
            this.m_itemID[1] = itemID;
            string[] itemRes = Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(itemID));

            this.wuPinPan[1].m_fanzheng = true;

            this.wuPinPan[1].m_ico.atlas = Z_Tools.GetUIAtlasByName(itemRes[0]);
            this.wuPinPan[1].m_ico.spriteName = itemRes[1];
            this.wuPinPan[1].m_ico_lv.spriteName = "itemstate_" + Z_Tools.GetGoodsRankByID(itemID).ToString();
            this.wuPinPan[1].m_name.text = Z_Tools.GetGoodsNameByID(itemID, true);
            this.wuPinPan[1].m_num.text = tmp[7];
        }

        // Holds 1 on success and 0 otherwise. The multiplier is sent as a whole percentage, for
        // example 1.35 becomes 135.
        int nIsFail = (GL_HuSong_Manger.GetInstance().m_bChengGong) ? 1 : 0;
        //护送结束
        BattleZoneManager.getInstants().playerFinishStage(int.Parse((this.m_fjiacheng*100).ToString()), nIsFail, 0, 0, 0);
    }

    /// <summary>
    /// 刷新
    /// </summary>
	void Update () 
    {
        //处理开启面板显示
        if (G_GameDataCentre.fubenOpenLevel.Count > 0 && !bOpen)
        {
            //显示开启面板
            this.OpenLevelPanel();
            //播放弹窗动画
            settleAccountAnimator.Play("settleAccountAnimStep2-1", 0);
            // Guarantees the popup and its animation start only once per panel.
            bOpen = true;
        }	    
	}

    /// <summary>
    /// 点击屏幕隐藏按钮
    /// </summary>
    private void onHideSettleClick()
    {
        //只能点击一次
        if (this.m_isexit)
        {
            return;
        }

        this.m_isexit = true;

        // m_isexit makes later clicks return early, so hideSettle is scheduled only once.
        Invoke("hideSettle", 1.5f);
    }

    /// <summary>
    /// 打开物品信息
    /// </summary>
    private void OpenItemInfo(int goods_basicID)
    {
        // Ids 100000 to 199999 open the equipment tip; all other ids open the item tip.
        if (goods_basicID / 100000 == 1)
        {
            Z_Tip_Manager.getInstants().StartTipPopEquipInfo(TIP_TYPE.BAG_GET, goods_basicID.ToString());
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipPopItemInfo(TIP_TYPE.ADD, goods_basicID.ToString());
        }
    }

    /// <summary>
    /// 点击物品1
    /// </summary>
    public void ClickWuPin1()
    {
        // A slot with no item holds 0 and opens nothing.
        if (null == this.m_itemID || 0 == this.m_itemID[0])
        {
            return;
        }

        this.OpenItemInfo(this.m_itemID[0]);
    }

    /// <summary>
    /// 点击物品2
    /// </summary>
    public void ClickWuPin2()
    {
        // A slot with no item, e.g. on failure, holds 0 and opens nothing.
        if (null == this.m_itemID || 0 == this.m_itemID[1])
        {
            return;
        }

        this.OpenItemInfo(this.m_itemID[1]);
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void hideSettle()
    {
        this.gameObject.SetActive(false);
        // Hides the panel first and then leaves the fight scene.
        G_SceneManager.leaveFight(false);
    }

    /// <summary>
    /// 计算加成
    /// </summary>
    private void JiSuanJiaCheng()
    {
        //车的血量
        this.m_fwuziwanchengdu = float.Parse((GL_HuSong_Manger.GetInstance().m_nacMaChe.getMyHp() / GL_HuSong_Manger.GetInstance().m_nacMaChe.getMaxHp()).ToString("0.00"));

        if (0 > this.m_fwuziwanchengdu)
        {
            this.m_fwuziwanchengdu = 0;
        }

        if (1 == this.m_fwuziwanchengdu)
        {
            //专属车满血护送
            G_GameDataCentre.husong_mache_full_hp = 1;
            BattleZoneManager.getInstants().sendPlayerClientInfoCount(Z_Player_Manager.getInstants().getU_id());
        }

        // Route completion rounded to two decimals, for example 0.604 becomes 0.60.
        float nWanChengDu = float.Parse(GL_HuSong_Manger.GetInstance().m_fThan.ToString("0.00"));

        float nTime = GL_HuSong_Manger.GetInstance().m_fTotalTime;

        //物资完成度
        this.wanchengLabel[0].text = int.Parse((this.m_fwuziwanchengdu * 100).ToString()).ToString() + "%";
        //道路完成度
        this.wanchengLabel[1].text = (nWanChengDu * 100).ToString() + "%";

        // The cargo value is doubled for display, for example 0.75 shows "75%" here and "150%" in
        // this label.
        this.wanchengduLabel[0].text = (int.Parse((this.m_fwuziwanchengdu * 100).ToString()) * 2).ToString() + "%";

        this.wanchengduLabel[1].text = this.wanchengLabel[1].text;

        // Multiplier = 2 × cargo + route, for example 2 × 0.75 + 0.60 = 2.1; with both ratios
        // between 0 and 1 it lies between 0 and 3.
        this.m_fjiacheng = (this.m_fwuziwanchengdu * 2) + nWanChengDu;
    }

    /// <summary>
    /// 开启选项面板的内容，并召唤面板
    /// </summary>
    private void OpenLevelPanel()
    {
        //默认为空
        label_openLevelInfo1.text = string.Empty;
        label_openLevelInfo2.text = string.Empty;

        //遍历开启的关卡，并插入信息
        if (G_GameDataCentre.fubenOpenLevel.Count > 0)
        {
            // Fills at most two labels, in the dictionary's key order. Then one entry centres the
            // text with the line below it and hides the second line, while two entries use the
            // upper layout and show both lines.
            int num = 0;
            foreach (int key in G_GameDataCentre.fubenOpenLevel.Keys)
            {
                C_Level_Status levelStatusTemp = C_Level_Status_Control.getInstance().getLevelStatusForID(key, 1);

                // The text is the level name in the name colour followed by its coloured
                // difficulty.
                string levelInfo = colorName + levelStatusTemp.getLevelName() + "[-] " + getDifficultyStr((int)G_GameDataCentre.fubenOpenLevel[key]);
                
                if (num == 0)
                {
                    label_openLevelInfo1.text = levelInfo;
                }
                else if (num == 1)
                {
                    label_openLevelInfo2.text = levelInfo;
                }
                //判断是1次还是2次开启				
                if (++num > 1)
                    break;
            }

            //如果只开启1个，要让1个开启I两个开启时不一样
            if (num == 1)
            {
                label_openLevelInfo1.transform.localPosition = openLevelPosCenter;
                labelOpen1_1.transform.localPosition = openLevelPosDown;
                labelOpen2_1.SetActive(false);
            }
            else
            {
                label_openLevelInfo1.transform.localPosition = openLevelPosUp;
                labelOpen1_1.transform.localPosition = openLevelPosCenter;
                labelOpen2_1.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 获取难度对应的Label
    /// </summary>
    /// <param name="difficulty"></param>
    /// <returns></returns>
    private string getDifficultyStr(int difficulty)
    {
        // An unknown difficulty yields an empty string, so only the level name shows.
        string temp = string.Empty;
        if (difficulty == ((int)LEVEL_DIFFICULTY.putong))
        {
            temp = colorPuTong + "("+Z_Tools.ui_chars_get(labelPuTongKey)+")";
        }
        else if (difficulty == ((int)LEVEL_DIFFICULTY.kunnan))
        {
            temp = colorKunNan + "("+Z_Tools.ui_chars_get(labelKunNanKey)+")";
        }
        else if (difficulty == ((int)LEVEL_DIFFICULTY.jingying))
        {
            temp = colorJingYing + "("+Z_Tools.ui_chars_get(labelJingYingKey)+")";
        }
        else if (difficulty == ((int)LEVEL_DIFFICULTY.lingzhu))
        {
            temp = colorLingZhu + "("+Z_Tools.ui_chars_get(labelLingZhuKey)+")";
        }
        return temp;
    }
}

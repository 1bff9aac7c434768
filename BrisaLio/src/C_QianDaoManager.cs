/*
 * Controls a month view made of day cells in m_tianpacks and reward cells in m_jiangpacks. refresh
 * reads the day and the year and month from PlayerDailyAward, builds per-day item lists from the
 * month's QiandaoData, and counts the marked days. setshowlabel then sets the button look,
 * m_canqian and the reward cells. qiandao and buqian store a 1-based day in m_qian, and okqian
 * sends it zero-based behind the wait dialog; setqian and setling update the view afterwards.
 * Guide steps are advanced from show and setqian.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_QianDaoManager : MonoBehaviour {

    public C_TianPacks m_tianpacks;
    public Z_Store_VipNum m_myvip;
    public UILabel m_showlabel;
    public UISprite m_qiandao_bg;
    public UISprite m_qiandao_label;
    public C_QianDaoJiangPacks m_jiangpacks;
    public GameObject m_texiao;
    public UISprite m_vipsprite;

    private int m_month = 1;
    private int m_day = 1;
    /// <summary>
    /// Set only by setshowlabel from today's entry; qiandao does nothing while it is false.
    /// </summary>
    public bool m_canqian = false;
    /// <summary>
    /// 1-based day that okqian sends; qiandao sets it to today and buqian to the chosen day.
    /// </summary>
    private int m_qian = 1;

    
	void Start () {
	
	}
	void Update () {	
	}

    public void show()
    {
        gameObject.SetActive(true);
        refresh();
        // While this guide step is unfinished, an available action raises the guide event;
        // otherwise the whole TIANDAO series is marked finished.
        if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis((int)C_NewbieGuideManager.GuideStep.TIANDAO_12))
        {
            if (m_canqian)
            {
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent(C_NewbieGuideManager.EVENT_ID10, C_NewbieGuideManager.EVENT_CANQIAN);
            }
            else
            {
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries((int)C_NewbieGuideManager.GuideSeries.TIANDAO);
                C_NewbieGuideManager.g_next_is_hide_valuebg = false;
            }
        }

        m_vipsprite.transform.parent.gameObject.SetActive(true);
        // VIP 0 shows one sprite, the maximum level hides the sprite's parent, and any other level
        // shows the other sprite.
        if (Z_Player_Manager.getInstants().GetVIPManager().GetVipNum() == 0)
        {
            m_vipsprite.spriteName = "wz_chengweivip";
        }
        else if (VipControl.getInstance().getMaxVipLv() == Z_Player_Manager.getInstants().GetVIPManager().GetVipNum())
        {
            m_vipsprite.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            m_vipsprite.spriteName = "wz_shengjivip";
        }
    }

    public void refresh()
    {
        // These starting values are overwritten by gettime's out parameters.
        int year = System.DateTime.Now.Year;
        int month = System.DateTime.Now.Month;
        m_day = PlayerDailyAward.getInstants().getday();
        PlayerDailyAward.getInstants().gettime(out year, out month);
        m_month = month;

        List<int> qians = PlayerDailyAward.getInstants().getqiandaoday();
        QiandaoData qiandao = QiandaoDataControl.getInstance().getdatabymonth(m_month);

        List<int> basids = new List<int>();
        List<int> nums = new List<int>();
        List<int> vips = new List<int>();

        // Item12 is split on ':' into entries; only entries with at least three integers add an
        // id, a count and the value passed as vip.
        string mingxi = qiandao.getItem12();
        string[] mingxis = mingxi.Split(':');
        for (int i = 0; i < mingxis.Length; i++)
        {
            int[] values = Z_Tools.SplitStringToIntArray(mingxis[i]);
            if (values.Length > 2)
            {
                basids.Add(values[0]);
                nums.Add(values[1]);
                vips.Add(values[2]);
            }
        }
        
        int zongcishu=0;
        // Any positive entry counts as a marked day. m_day is 1-based, hence the m_day - 1 index
        // below.
        for (int i = 0; i < qians.Count; i++)
        {
            if (qians[i] > 0)
            {
                zongcishu++;
            }
        }

        m_tianpacks.show(year, month, m_day, qians, basids, nums, vips);
        setshowlabel(zongcishu,qians[m_day-1]);
    }

    public void setshowlabel(int qiancount,int currentqian)
    {
        string yue = string.Empty;
        // The month text is built from day keys. Below 11 it uses one key. From 11 to 19 it uses
        // day10 plus the units key, so 12 gives day10 + day02. From 20 up it uses the tens key,
        // day10, then the units key if the units digit is not zero.
        if (m_month < 11)
        {
            yue = Z_Tools.ui_chars_get("day" + m_month.ToString("d2"));
        }
        else if (m_month < 20)
        {
            int yi = m_month % 10;
            yue = Z_Tools.ui_chars_get("day10") + Z_Tools.ui_chars_get("day" + yi.ToString("d2"));
        }
        else
        {
            int yi = m_month % 10;
            int shi = m_month / 10;
            yue = Z_Tools.ui_chars_get("day" + shi.ToString("d2")) + Z_Tools.ui_chars_get("day10");
            if (yi != 0)
            {
                yue += Z_Tools.ui_chars_get("day" + yi.ToString("d2"));
            }
        }
        m_showlabel.text = Z_Tools.ui_chars_get("xxxyuefenleijiqiandaoxx").Replace("[XXX]", yue);
        m_showlabel.text = m_showlabel.text.Replace("[XX]", qiancount.ToString());
        m_myvip.Init(Z_Player_Manager.getInstants().GetVIPManager().GetVipNum());

        // A positive entry for today gives the used look, hides the effect and clears m_canqian.
        if (currentqian > 0)
        {
            m_qiandao_bg.spriteName = m_qiandao_bg.spriteName.Replace("1", "3");
            m_qiandao_label.spriteName = "wz_lj_yiqiandao";
            m_qiandao_label.transform.localScale = new Vector3(70.8f, 24f, 1f);
            m_canqian = false;
            m_texiao.SetActive(false);
        }
        else
        {
            m_qiandao_bg.spriteName = m_qiandao_bg.spriteName.Replace("3", "1");
            m_qiandao_label.spriteName = "wz_lj_qidao";
            m_qiandao_label.transform.localScale = new Vector3(52.2f, 24f, 1f);
            m_canqian  = true;
            m_texiao.SetActive(true);
        }

        // The reward cells are refilled on every call, so setqian also refreshes their states
        // using the new total.
        QiandaoData qiandao = QiandaoDataControl.getInstance().getdatabymonth(m_month);
        List<int> qiandaoaward = PlayerDailyAward.getInstants().getqiandaoaward();
        m_jiangpacks.show(qiandaoaward, qiandao,qiancount);
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void qiandao()
    {
        if (!m_canqian)
        {
            return;
        }
        m_qian = m_day;
        okqian();
    }

    /// <summary>
    /// If the player's diamonds are below the configured cost, a top-up prompt opens and m_qian is
    /// left as it was; otherwise m_qian is set and okqian runs only after confirmation.
    /// </summary>
    public void buqian(int day)
    {
        if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < ClientConst.getInstants().getBuqianCosumeDiamond())
        {
            string temp = Z_Tools.ui_chars_get("bencibuqianxuyaoxxxuanshi");
            temp = temp.Replace("[XXX]", ClientConst.getInstants().getBuqianCosumeDiamond().ToString());
            C_ChongzhiQueRen.getInstance().show(temp, okchongzhi);
        }
        else
        {
            m_qian = day;
            string temp = Z_Tools.ui_chars_get("niquedinghuafeixxxxuanshibuqian");
            temp = temp.Replace("[XXX]", ClientConst.getInstants().getBuqianCosumeDiamond().ToString());
            C_AffirmManager.ShowAffirm(temp, okqian);
        }
    }

    public void okchongzhi()
    {
        G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot);
    }

    public void okqian()
    {
        // The server receives the day zero-based.
        NetworkManager.getInstants().saveQiandaoInfo(m_qian - 1);
        C_WaiteControl.ShowDialog();
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent(C_NewbieGuideManager.EVENT_ID12,C_NewbieGuideManager.EVENT_QIANDAO);
    }

    /// <summary>
    /// Recounts the marked days from whatever PlayerDailyAward holds when called; in m_tianpacks,
    /// only the cell whose day equals tian changes.
    /// </summary>
    public void setqian(int tian)
    {
        List<int> qians = PlayerDailyAward.getInstants().getqiandaoday();
        int zongcishu = 0;
        for (int i = 0; i < qians.Count; i++)
        {
            if (qians[i] > 0)
            {
                zongcishu++;
            }
        }
        setshowlabel(zongcishu, qians[m_day - 1]);
        m_tianpacks.setqian(tian);
        C_JiangsManager.getInstance().refreshtanhao();
        // Between guide steps TIANDAO_12 and LINGJIANG_17, a usable reward cell raises the next
        // guide event; with none usable, step 17 is finished directly.
        if ((Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis((int)C_NewbieGuideManager.GuideStep.TIANDAO_12)) && 
            !(Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis((int)C_NewbieGuideManager.GuideStep.LINGJIANG_17)))
        {
            if (getcanling() > 0)
            {
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent(C_NewbieGuideManager.EVENT_ID10, C_NewbieGuideManager.EVENT_CANLINGJIANG);
            }
            else
            {
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById((int)C_NewbieGuideManager.GuideStep.LINGJIANG_17);
                C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                C_NewbieGuideManager.g_updatehide = true;
            }
        }
    }

    public void lingqu(int index)
    {
        NetworkManager.getInstants().qiandaoRewardInfo(index);
        C_WaiteControl.ShowDialog();
    }

    /// <summary>
    /// Marks the reward cell at index as used, refreshes the marker and sets C_JiangsManager's
    /// selection to 1.
    /// </summary>
    public void setling(int index)
    {
        G_MusicManager.playEffectMusic("sys10", true);
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent(C_NewbieGuideManager.EVENT_ID12, C_NewbieGuideManager.EVENT_LINGJIANGCLICK);
        m_jiangpacks.setling(index);
        C_JiangsManager.getInstance().refreshtanhao();
        C_JiangsManager.getInstance().setselect(1);
    }

    public int getcanling()
    {
        return m_jiangpacks.GetJiangCount();
    }

    public C_QianDaoJiangPack getonepack()
    {
        return m_jiangpacks.getonepack();
    }

    public void vipbtn()
    {
        C_JiangsManager.getInstance().hide();
        // 显示VIP界面
        Z_Hall_MonoManager.Instance.ShowVip(0);
    }
}

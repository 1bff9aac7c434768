/*
 * Drives a panel of six pack views from static flags that other code sets. Once per frame, Update
 * polls g_recive, g_reciveling and g_touzi_ling, redraws the packs and the marker on
 * C_JiangsManager, and clears each flag so its work runs only once. While m_isstart is set, Update
 * also shows C_LiBaoDataManager.m_refreshtime as a minutes:seconds countdown in pack 1's detail
 * label. When that time reaches zero, it requests fresh data behind the wait dialog. lingqu routes
 * a tap on pack index 0 to 5 either to a network request carrying index + 1 or to another hall
 * screen. lingfinish sets C_JiangsManager's selection to 2 when none of the checked flags remains
 * true.
 */
using System;
using UnityEngine;

public class C_LiBaomonomanager : MonoBehaviour {

    /// <summary>
    /// Polled and reset by Update; setting it true makes the next frame redraw every pack.
    /// </summary>
    public static bool g_recive = false;
    /// <summary>
    /// Polled together with g_result: when set, Update closes the wait dialog, and only a true
    /// g_result refetches data and re-runs lingfinish.
    /// </summary>
    public static bool g_reciveling = false;
    public static bool g_result = false;
    public static int g_select = 0;
    /// <summary>
    /// Update and show index this array directly at 1 and 5, so it needs at least six entries; each
    /// entry is told its own position.
    /// </summary>
    public C_LiBaoPack[] m_libaopacks;
    /// <summary>
    /// When set, Update redraws only pack 5 and re-runs lingfinish.
    /// </summary>
    public static bool g_touzi_ling=false;

    /// <summary>
    /// True while the countdown in pack 1's label should tick; set only when m_refreshtime is
    /// positive after a data refresh or at show time.
    /// </summary>
    private bool m_isstart=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (g_recive)
        {
            // The flags, including the matching C_ZhenwuInfo one, are cleared first so that one
            // signal causes one redraw.
            g_recive = false;
            C_ZhenwuInfo.g_recive = false;
            for (int i = 0; i < m_libaopacks.Length; i++)
            {
                m_libaopacks[i].show(i);
            }
            // A positive refresh time arms the per-frame countdown block below.
            if (C_LiBaoDataManager.getInstants().m_refreshtime > 0)
            {
                m_isstart = true;
            }

            C_JiangsManager.getInstance().refreshtanhao();
        }
        if (g_reciveling)
        {
            // The dialog is hidden whatever the result, and the C_ZhenwuInfo flags are cleared
            // alongside this one.
            C_WaiteControl.HideDialog();
            g_reciveling = false;
            C_ZhenwuInfo.g_result = false;
            C_ZhenwuInfo.g_reciveling = false;
            
            if (g_result)
            {
                C_JiangsManager.getInstance().refreshtanhao();
                // Only on success is the pack data requested again; lingfinish then decides
                // whether to move the selection.
                NetworkManager.getInstants().getlibao();

                lingfinish();
                G_MusicManager.playEffectMusic("sys10", true);
            }
        }

        if (m_isstart)
        {
            // -1 puts a fixed text on pack 1 and stops the countdown. The return also skips the
            // g_touzi_ling check until the next frame.
            if (C_LiBaoDataManager.getInstants().m_refreshtime == -1)
            {
                m_libaopacks[1].m_detail.text = Z_Tools.ui_chars_get("jinriyilingwan");
                m_isstart = false;
                return;
            }
            // At exactly zero, the label reads 00:00, the countdown stops and fresh data is
            // requested; a later g_recive re-arms m_isstart if a new positive time arrives.
            if (C_LiBaoDataManager.getInstants().m_refreshtime == 0)
            {
                string xiayici = Z_Tools.ui_chars_get("xxxhoukejixulingqu");
                xiayici = xiayici.Replace("[XXX]", "00");
                xiayici = xiayici.Replace("[XX]", "00");
                m_libaopacks[1].m_detail.text = xiayici;
                m_isstart = false;

                NetworkManager.getInstants().getlibao();
                C_WaiteControl.ShowDialog();
            }
            else if (C_LiBaoDataManager.getInstants().m_refreshtime > 0)
            {
                string xiayici = Z_Tools.ui_chars_get("xxxhoukejixulingqu");
                // m_refreshtime is cut to whole seconds and split into minutes and seconds; for
                // example, 125 gives f = 2 and m = 5, shown as "02" and "05". Minutes above 99
                // print with more than two digits.
                int f = ((int)C_LiBaoDataManager.getInstants().m_refreshtime) / 60;
                int m = ((int)C_LiBaoDataManager.getInstants().m_refreshtime) % 60;
                xiayici = xiayici.Replace("[XXX]", f.ToString("d2"));
                xiayici = xiayici.Replace("[XX]", m.ToString("d2"));
                m_libaopacks[1].m_detail.text = xiayici;
            }
        }
        if (g_touzi_ling)
        {
            m_libaopacks[5].show(5);
            C_JiangsManager.getInstance().refreshtanhao();
            g_touzi_ling = false;

            lingfinish();
        }
	}

    /// <summary>
    /// Checks m_canling for indexes 0 to 4 only, then the player's isTouZiCanLingQu; setselect(2)
    /// is called only when both checks find nothing.
    /// </summary>
    public void lingfinish()
    {
        bool cankeling=false;
        for (int i = 0; i < 5; i++)
        {
            if (C_LiBaoDataManager.getInstants().m_canling[i])
            {
                cankeling = true;
                break;
            }
        }
        if (!cankeling)
        {
            cankeling = Z_Player_Manager.getInstants().getPlayeInfo().isTouZiCanLingQu();
        }
        if (!cankeling)
        {
            C_JiangsManager.getInstance().setselect(2);
        }
    }

    /// <summary>
    /// Besides activating the panel, show redraws every pack and arms the countdown, but it never
    /// clears m_isstart itself; only Update stops the countdown, at zero or -1.
    /// </summary>
    public void show()
    {
        this.gameObject.SetActive(true);
        for (int i = 0; i < m_libaopacks.Length; i++)
        {
            m_libaopacks[i].show(i);
        }
        if (C_LiBaoDataManager.getInstants().m_refreshtime > 0)
        {
            m_isstart = true;
        }
    }

    public void hide()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// index matches the array position each pack was given in show. Requests send index + 1, and
    /// branches that open another screen hide C_JiangsManager first. Indexes outside 0 to 5 do
    /// nothing.
    /// </summary>
    public void lingqu(int index)
    {
        switch(index)
        {
            case 0:
            case 1:
                // For indexes 0 and 1, a false flag means the tap is ignored.
                if (C_LiBaoDataManager.getInstants().m_canling[index])
                {
                    NetworkManager.getInstants().linglibao(index + 1);
                    C_WaiteControl.ShowDialog();
                }
                break;
            // For index 2, a false flag opens ShowJingJi instead.
            case 2:
                if (C_LiBaoDataManager.getInstants().m_canling[index])
                {
                    NetworkManager.getInstants().linglibao(index + 1);
                    C_WaiteControl.ShowDialog();
                }
                else
                {
                    C_JiangsManager.getInstance().hide();
                    Z_Hall_MonoManager.Instance.ShowJingJi();
                }
                break;
            case 3:
                // A VIP number of 0 opens the VIP screen instead of sending a request. The panel
                // is hidden even when the city or hall instance is missing and nothing opens.
                if (Z_Player_Manager.getInstants().GetVIPManager().GetVipNum() == 0)
                {
                    C_JiangsManager.getInstance().hide();
                    if (G_CityManager.getInstance() != null && Z_Hall_MonoManager.Instance != null)
                    {
                        // 显示VIP界面
                        Z_Hall_MonoManager.Instance.ShowVip(0);
                    }
                }
                else
                {
                    if (C_LiBaoDataManager.getInstants().m_canling[index])
                    {
                        NetworkManager.getInstants().linglibao(index + 1);
                        C_WaiteControl.ShowDialog();
                    }
                }
                break;
            case 4:
                // For index 4, m_shengyuday == 0 is handled the same way, opening the store on its
                // YUEKA type.
                if (C_LiBaoDataManager.getInstants().m_shengyuday == 0)
                {
                    C_JiangsManager.getInstance().hide();
                    if (G_CityManager.getInstance() != null && Z_Hall_MonoManager.Instance != null)
                    {
                        Z_StoreNew_Manager.SetStoreType(Z_StoreNew_Manager.STORE_TYPE.YUEKA);
                        Z_Hall_MonoManager.Instance.ShangCheng();
                    }
                }
                else
                {
                    if (C_LiBaoDataManager.getInstants().m_canling[index])
                    {
                        NetworkManager.getInstants().linglibao(index + 1);
                        C_WaiteControl.ShowDialog();
                    }
                }
                break;
            case 5:
                // A null or empty info string opens the store's TOUZI page. Otherwise the string
                // is parsed as integers: the first picks the data row, and the rest are matched
                // against the condition list.
                string touzi1=Z_Player_Manager.getInstants().getPlayeInfo().getTouZiInfo();
                bool cantouzilingqu=false;
                if (string.IsNullOrEmpty(touzi1))
                {
                    cantouzilingqu=false;
                }else{
                    cantouzilingqu=true;
                }
                if (!cantouzilingqu)
                {
                    // 表示没有购买过投资
                    Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_CHONGZHI);
                    if (G_CityManager.getInstance() != null && Z_Hall_MonoManager.Instance != null)
                    {
                        ///打开商城界面
                        Z_Hall_MonoManager.Instance.hideAllAction();
                        Z_StoreNew_Manager.SetStoreType(Z_StoreNew_Manager.STORE_TYPE.TOUZI);
                        Z_Hall_MonoManager.Instance.ShangCheng();
                    }
                }
                else
                {
                    // 表示已经购买过投资，那么就识别出是那个投资
                    int[] values = Z_Tools.SplitStringToIntArray(touzi1);
                    int vipnum = values[0];  // 表示vip等级

                    int touzitype = vipnum;
                    LingJiangData data = LingJiangDataControl.getInstance().getLingJiangDataByID(touzitype);  // 获取投资数据

                    // nolingindex becomes the position of the first condition entry that is absent
                    // from values[1..]. For example, conditions 10,20,30 with info 3,10 give 1
                    // (entry 20); info 3,10,20,30 leaves it at -1.
                    int[] tiaojian=Z_Tools.SplitStringToIntArray(data.getTiaoJian());
                    bool allhave=false;
                    int nolingindex = -1;
                    for (int i = 0; i < tiaojian.Length; i++)
                    {
                        int vipnum1 = tiaojian[i];
                        bool cunzai = true;
                        for (int j = 1; j < values.Length; j++)
                        {
                            int vip2 = values[j];
                            if (vip2 == vipnum1)
                            {
                                cunzai = false;
                            }
                        }
                        if (cunzai)
                        {
                            nolingindex = i;
                            break;
                        }
                    }

                    // 判断等级是否满足需要的等级
                    if (nolingindex >= 0)
                    {
                        int vipnum1 = tiaojian[nolingindex];
                        // The found entry is compared with the actor level, but TouZiGet receives
                        // the position, not the level value. No wait dialog is shown on this path.
                        if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() >= vipnum1)
                        {
                            NetworkManager.getInstants().TouZiGet(nolingindex);
                        }
                        else
                        {
                            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dengjibuzuwufalingqu"), 0.0f, false);
                        }
                    }
                    else
                    {
                        // -1 means every condition entry is already listed, so only a tip is
                        // shown.
                        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("suoyoutouzilingwan"), 0.0f, false);
                    }
                }

                break;
        }
    }
}

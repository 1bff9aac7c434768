/*
 * Runs a lazily created rewards panel with five tabs, huoyue, qiandao, meiri, cdk and yaoqing,
 * numbered 0 to 4; each tab shows one child manager and hides the others. show registers hide with
 * the hall, then opens the tab in the static g_defaultselect, or lets setselect pick one when it
 * is -1. setselect and refreshtanhao both read the same static checks, CheckCanQian,
 * CheckQianDaoJiang and the m_canling flags of C_LiBaoDataManager. hide resets g_defaultselect, so
 * the next show chooses a tab again.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_JiangsManager : MonoBehaviour {

    /// <summary>
    /// Cleared in OnDestroy, so getInstance builds a fresh panel after the old one is destroyed.
    /// </summary>
    private static C_JiangsManager instance;

    public C_QianDaoManager m_qiandaomanager;
    public G_ActivePanelManager m_gactivemanager;
    public C_LiBaomonomanager m_libao;
    public C_Exchange m_exchange;
    public C_ZentarenQingWanJiaManager m_yaoqingmanager;
    public UISprite[] m_selects;
    public UIButtonMessage[] m_buttonmessagers;
    public GameObject[] m_tanhaos;
    public GameObject[] m_texiao;
    /// <summary>
    /// Tab to open on the next show; -1 lets setselect choose, and hide always sets it back to -1.
    /// </summary>
    public static int g_defaultselect = -1;
    public GameObject cdk_btn_go;


    public static C_JiangsManager getInstance()
    {
        if (null == instance)
        {
            // On first use the panel is created from a Resources prefab and parented to the hall's
            // main background at local z -15. The C_JiangsManager on the prefab root becomes the
            // singleton.
            GameObject dialog = GameObject.Instantiate(Resources.Load("Prefabs/UI/newlibao")) as GameObject;
            dialog.transform.parent = Z_Hall_MonoManager.Instance.ComMainBg_tran;
            dialog.transform.localScale = Vector3.one;
            dialog.transform.localPosition = new Vector3(0, 0, -15);

            instance = dialog.GetComponent<C_JiangsManager>();
        }
        return instance;
    }

    void OnDestroy()
    {
        // Only the registered instance clears the static, so destroying another copy leaves the
        // live panel reachable.
        if(this == instance)
        {
            instance = null;
        }
    }

	void Start () 
    {
        // On the apple_ios channel the cdk button is hidden below actor level 11. Start runs once
        // per component, so the test is not repeated on later shows.
        if (PlayerDevID.getInstants().channelID.Equals("apple_ios") && Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() < 11 )
        {
            cdk_btn_go.SetActive(false);
        }
        else
        {
            cdk_btn_go.SetActive(true);
        }
	}

    public void show()
    {
        // The hide callback is added only when both the level manager and the hall exist; hide
        // removes it under the same test.
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
        }

        gameObject.SetActive(true);

        C_CommMainbgManager.SetShow(0,false);

        if (g_defaultselect == -1)
        {
            setselect(0);
        }
        else
        {
            showindex(g_defaultselect);
        }
        m_gactivemanager.init();

        refreshtanhao();
    }

    public void hide()
    {
        gameObject.SetActive(false);
        C_CommMainbgManager.SetHide();

        Const.setGameActorControl(true);
        g_defaultselect = -1;

        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }

        m_gactivemanager.baoxiangManager.clear();
    }

    public void qiandao()
    {
        m_qiandaomanager.show();
        m_libao.hide();
        m_gactivemanager.hide();
        m_exchange.hide();
        m_yaoqingmanager.hide();
        setbtnselect(1);

    }

    /// <summary>
    /// Hides the qiandao child. When islibao is true and m_libao is not active, it requests gift
    /// data from the network and shows the wait dialog. Only meiri passes true, and it calls this
    /// just before m_libao.show.
    /// </summary>
    public void hideqiandao(bool islibao = true)
    { 
        m_qiandaomanager.hide();
        if (!m_libao.gameObject.activeSelf && islibao)
        {
            NetworkManager.getInstants().getlibao();
            C_WaiteControl.ShowDialog();
        }
    }

    public void meiri()
    {
        hideqiandao();
        m_gactivemanager.hide();
        m_libao.show();
        m_exchange.hide();
        m_yaoqingmanager.hide();
        setbtnselect(2);
    }

    public void cdk()
    {
        hideqiandao(false);
        m_libao.hide();
        m_gactivemanager.hide();
        m_exchange.show();
        m_yaoqingmanager.hide();
        setbtnselect(3);
    }


    public void yaoqing()
    {
        hideqiandao(false);
        m_libao.hide();
        m_gactivemanager.hide();
        m_exchange.hide();
        m_yaoqingmanager.show();
        setbtnselect(4);
    }

    public void huoyue()
    {
        hideqiandao(false);
        m_libao.hide();
        m_gactivemanager.show();
        m_exchange.hide();
        m_yaoqingmanager.hide();
        setbtnselect(0);
    }

    /// <summary>
    /// For index k this highlights m_selects[k] and disables m_buttonmessagers[k], so the open
    /// tab's button sends nothing; every other button is re-enabled. m_buttonmessagers needs at
    /// least as many entries as m_selects, and index must be in range.
    /// </summary>
    public void setbtnselect(int index)
    {
        for (int i = 0; i < m_selects.Length; i++)
        {
            m_selects[i].enabled = false;
            m_buttonmessagers[i].enabled = true;
        }
        m_selects[index].enabled = true;
        m_buttonmessagers[index].enabled = false;
    }


    /// <summary>
    /// The markers map to tabs: slot 0 is huoyue and slot 1 is qiandao. m_texiao[2] is the meiri
    /// tab, which glows when any of the five m_canling flags is set or, failing that, when
    /// isTouZiCanLingQu is true.
    /// </summary>
    public void refreshtanhao()
    {
        //活动领取
        if (G_GameDataCentre.getEveryDayAwardNumberTips() > 0)
        {
            m_texiao[0].SetActive(true);
        }
        else
        {
            m_texiao[0].SetActive(false);
        }

        if (G_GameDataCentre.GetEveryDayAwardState() > 0)
        {
            m_tanhaos[0].SetActive(true);
        }
        else
        {
            m_tanhaos[0].SetActive(false);
        }

        //签到
        if (CheckCanQian())
        {
            m_tanhaos[1].SetActive(true);
        }
        else
        {
            m_tanhaos[1].SetActive(false);
        }

        if (CheckQianDaoJiang())
        {
            m_texiao[1].SetActive(true);
        }
        else
        {
            m_texiao[1].SetActive(false);
        }


        //礼包
        bool hastexiao = false;
        // The bound 5 matches the length of m_canling.
        for (int i = 0; i < 5; i++)
        {
            if (C_LiBaoDataManager.getInstants().m_canling[i])
            {
                hastexiao = true;
                break;
            }
        }
        if (!hastexiao)
        {
            hastexiao = Z_Player_Manager.getInstants().getPlayeInfo().isTouZiCanLingQu();
        }
        m_texiao[2].SetActive(hastexiao);
    }

    /// <summary>
    /// Priority order: tab 0 if getEveryDayAwardNumberTips is positive; else tab 1 if signing is
    /// possible or a sign reward is pending; else tab 2 if any m_canling flag or isTouZiCanLingQu
    /// is set; else the index passed in. Example: no tips, already signed, nothing pending and
    /// m_canling[3] true gives tab 2.
    /// </summary>
    public void setselect(int index)
    {
        int defaultselect = -1;
        if (G_GameDataCentre.getEveryDayAwardNumberTips() > 0)
        {
            defaultselect = 0;
        }
        else if (CheckCanQian() || CheckQianDaoJiang())
        {
            defaultselect = 1;
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                if (C_LiBaoDataManager.getInstants().m_canling[i])
                {
                    defaultselect = 2;
                    break;
                }
            }
        }

        if (defaultselect == -1)
        {
            bool hastexiao = Z_Player_Manager.getInstants().getPlayeInfo().isTouZiCanLingQu();
            if (hastexiao)
            {
                defaultselect = 2;
            }
        }

        if (defaultselect == -1)
        {
            defaultselect = index;
        }

        showindex(defaultselect);
    }

    /// <summary>
    /// An index outside 0 to 4 matches no case and opens no tab.
    /// </summary>
    public void showindex(int index)
    {
        switch (index)
        {
            case 0:
                huoyue();
                break;
            case 1:
                qiandao();
                break;
            case 2:
                meiri();
                break;
            case 3:
                cdk();
                break;
            case 4:
                yaoqing();
                break;
        }
    }

    /// <summary>
    /// Counts the signed days, meaning entries of getqiandaoday above zero. Returns true if any
    /// threshold in the month's award_days string has been reached while the getqiandaoaward entry
    /// at the same position is still 0. Example: 5 signed days, thresholds {3, 7, 15} and awards
    /// {0, 0, 0} gives true at the first threshold.
    /// </summary>
    public static bool CheckQianDaoJiang()
    {

        // These Now values are replaced by gettime's out parameters; only month is then read, to
        // choose the QiandaoData row.
        int year = System.DateTime.Now.Year;
        int month = System.DateTime.Now.Month;
        PlayerDailyAward.getInstants().gettime(out year, out month);

        List<int> mQianList = PlayerDailyAward.getInstants().getqiandaoday();
        int cishu = 0;
        for (int i = 0; i < mQianList.Count; i++)
        {
            if (mQianList[i] > 0)
            {
                cishu++;
            }
        }

        QiandaoData curlvdata = QiandaoDataControl.getInstance().getdatabymonth(month);
        List<int> mAwardList = PlayerDailyAward.getInstants().getqiandaoaward();
        string qiandaojianglistring = curlvdata.getAward_days();
        int[] qiandaoAwardDays = Z_Tools.SplitStringToIntArray(qiandaojianglistring);

        // mAwardList needs at least as many entries as there are thresholds, in the same order.
        for (int i = 0, max = qiandaoAwardDays.Length; i < max; i++)
        {
            if (qiandaoAwardDays[i] <= cishu && mAwardList[i] == 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// getday is treated as 1-based, so day 1 reads entry 0. An out-of-range day logs the day,
    /// getdaytime and the list, then returns false. Otherwise the result is true when today's entry
    /// is still 0.
    /// </summary>
    public static bool CheckCanQian()
    {
        int lastday = PlayerDailyAward.getInstants().getday();
        List<int> mQianList = PlayerDailyAward.getInstants().getqiandaoday();
        int index = lastday - 1;
        if (index < 0 || index >= mQianList.Count)
        {
            Debug.LogError("now day = " + lastday + "   m_daytime = " + PlayerDailyAward.getInstants().getdaytime());

            string qianstr = "";
            for (int i = 0; i < mQianList.Count; i++)
            {
                qianstr += mQianList[i] + ",";
            }

            Debug.LogError("qianstr = " + qianstr);
            return false;
        }
        if (mQianList[lastday - 1] == 0)
        {
            return true;
        }
        else
            return false;
    }
}

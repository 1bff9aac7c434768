/*
 * Drives the market panel. show opens it and asks the server for data; refresh fills the
 * per-player packs, the server-wide pack and the count labels, then starts the countdown that
 * Update ticks on the shared BlackMarketSelf timer until it asks the server to refresh. A pack's
 * buy leads to goumai, which opens the C_SpecialMallGouMai popup or calls okgoumai directly
 * depending on stored prefs, and okgoumai sends the request; paid refreshes go from shuaxin to
 * okshuaxin the same way through C_SpecialMallShuaXin.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class C_SpecialMallManager : MonoBehaviour {
    private static C_SpecialMallManager instance;

    public C_SpecialPack[] m_specialpacks;
    public C_SpecialPack m_quanfupack;

    public UILabel m_dazhe;
    public UISprite m_dazheico;
    public UISprite m_dazhexian;

    public UILabel m_putongcishu;

    public UILabel m_shengyucishu;

    public UILabel m_time;

    private int m_type;
    private Action m_clostaction;

    private bool m_isstart = false;

    /// <summary>
    /// Fixed key passed to G_PlayerPrefsHandler's store-item prefs for the refresh prompt, in the
    /// same calls where goumai passes item ids.
    /// </summary>
    private int m_shuaxinid = 111111;

    public C_SpecialMallShuaXin m_shuaxin;

    public C_SpecialMallGouMai m_goumai;

    /// <summary>
    /// Pending purchase, set by goumai and read by okgoumai and setitembuy; null until the first
    /// goumai call.
    /// </summary>
    private BlackMarket_Data m_goumaidata;
    private bool m_isquanfu;


    public static C_SpecialMallManager getInstance()
    {
        if (null == instance)
        {
            GameObject tempgo = Instantiate(Resources.Load("Prefabs/UI/SpecialMall")) as GameObject;
            tempgo.transform.parent = G_PanelRoot.instance.promptRoot;
            tempgo.transform.localScale = Vector3.one;
            tempgo.transform.localPosition = new Vector3(0, 0, -30);//聊天为-30 坐骑属性为-100  穿装备剧情对话  为 -110

            instance = tempgo.GetComponent<C_SpecialMallManager>();
            
        }
        return instance;
    }
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Set by refresh, so the countdown only runs once market data has been shown.
        if (m_isstart)
        {
            // The timer lives on the BlackMarketSelf singleton, so its value is kept outside this
            // panel.
            BlackMarketSelf.getInstance().m_nextrefreshtime -= Time.deltaTime;

            // On expiry the timer is clamped to 0 and the countdown stops until the next refresh
            // call, so autoRefreshBlackMarketServer is requested once per expiry.
            if (BlackMarketSelf.getInstance().m_nextrefreshtime < 0.0f)
            {
                BlackMarketSelf.getInstance().m_nextrefreshtime = 0.0f;
                m_isstart = false;
                NetworkManager.getInstants().autoRefreshBlackMarketServer(); 
                
            }
            
            // Truncates to whole seconds and splits them, e.g. 3725 gives hour 1, min 2, Second 5,
            // shown as 01, 02, 05 by the d2 format.
            int sec = (int)BlackMarketSelf.getInstance().m_nextrefreshtime;

            int hour = sec / 3600;

            int min = (sec - hour * 3600) / 60;

            int Second = (sec - hour * 3600) % 60;

            string tempstr = Z_Tools.ui_chars_get("heishijiangzaixxxfenxxmiaohoushuaxin");
            tempstr = tempstr.Replace("[XXX]",hour.ToString("d2"));
            tempstr = tempstr.Replace("[XX]", min.ToString("d2"));
            tempstr = tempstr.Replace("[X]", Second.ToString("d2"));

            m_time.text = tempstr;


        }

        // Polls a static flag set elsewhere after a diamond purchase and clears it first, so
        // refresh runs once per purchase.
        if (G_BuyDiamondComponent.g_otherbuyenddiamond)
        {
            G_BuyDiamondComponent.g_otherbuyenddiamond = false;
            refresh();
        }
	}

    public void show(int type, Action clostaction = null)
    {
        G_MusicManager.playEffectMusic("sys33", true, false, 0, 0);
        if (G_LevelManager.instance != null && Z_Hall_MonoManager.Instance != null)
        {
            Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
        }
        m_type = type;
        m_clostaction = clostaction;
        gameObject.SetActive(true);

        switch (m_type)
        {
            case 1:
                NetworkManager.getInstants().getBlackMarket();
                break;
            case 2:
                break;
        }

        Z_Hall_SBBtns.isShowHeiShiBtn = false ;

        NetworkManager.getInstants().openBlackMarketPanel();
        C_WaiteControl.ShowDialog();
    }

    public void hide()
    {
        if (G_LevelManager.instance != null && Z_Hall_MonoManager.Instance != null)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
        gameObject.SetActive(false);
        if (m_clostaction != null)
        {
            m_clostaction();
        }
    }

    public void refresh()
    {
        List<GoodsInfo> tempinfos = BlackMarketSelf.getInstance().getGoodsInfoList();
        

        // Goods entry i goes to pack slot i, so m_specialpacks needs at least as many slots as the
        // list has entries.
        for (int i = 0; i < tempinfos.Count; i++)
        {
            BlackMarket_Data tempmarketdata = BlackMarket_Data_control.getInstance().getdatabyid(tempinfos[i].getId());
            m_specialpacks[i].show(tempmarketdata, tempinfos[i].getNum(), tempinfos[i].getHasbought(), tempinfos[i].getPrice());
        }

        BlackMarketSerLimitEntity serentity = BlackMarketSerLimitEntity.getInstance();
        BlackMarket_Data marketdata = BlackMarket_Data_control.getInstance().getdatabyid(serentity.getId());
        // canbuy is passed as the ishasbought argument: when serentity.getNum() is 0 or less it
        // stays 1, so the server-wide pack shows as bought and its buy() returns at once.
        int canbuy = 1;
        if (serentity.getNum() > 0)
        {
            canbuy = 0;
        }
        int num = serentity.getAddNum();
        m_quanfupack.show(marketdata,num,canbuy,marketdata.getPrice());
        m_quanfupack.setquanfu();

        m_shengyucishu.text = Z_Tools.ui_chars_get("quanfushengyugoumai") + serentity.getNum() + "/" + marketdata.getService_Purchase_Number();

        // The daily allowance is 10 plus the VIP bonus; e.g. bonus 5 with 12 bought shows (3/15),
        // and a result of 0 or less gets a red NGUI colour tag in front.
        int allbuy = 10 + Z_Player_Manager.getInstants().GetVIPManager().Getheishi_buy_num();
        int oldbuy = allbuy - BlackMarketSelf.getInstance().getBoughtNum();
        m_putongcishu.text = Z_Tools.ui_chars_get("shengyujiaoyicishu") + "[00ff00](" + oldbuy + "/" + allbuy + ")";
        if (oldbuy <= 0)
        {
            m_putongcishu.text = "[ff0000]" + m_putongcishu.text;
        }

        m_isstart = true;

    }

    public void shuaxin()
    {
        // Cost grows linearly with refreshes made: base plus count times increment, e.g. base 20,
        // increment 10 and 3 refreshes give 50.
        int needdiamond = ClientConst.getInstants().getBmrefre_need_diamond() + BlackMarketSelf.getInstance().getRefreshNum() * ClientConst.getInstants().getBmrefre_need_diamond_add();
        if (needdiamond > Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond())
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"),0.0f,false);
            return;
        }

        // When the pref is set the dialog asks first; otherwise the checkbox is forced on and
        // okshuaxin runs straight away, calling SetStoreItemNoUse and sending the refresh.
        if (G_PlayerPrefsHandler.getInstance().IsStoreItemUse(m_shuaxinid))
        {
            m_shuaxin.show(needdiamond, okshuaxin);
        }
        else
        {
            m_shuaxin.m_checkbox.isChecked = true;
            okshuaxin();
        }
    }


    public void okshuaxin()
    {
        if (m_shuaxin.m_checkbox.isChecked)
        {
            G_PlayerPrefsHandler.getInstance().SetStoreItemNoUse(m_shuaxinid);
        }

        NetworkManager.getInstants().refreshBlackMarketServer();

        C_WaiteControl.ShowDialog();
    }

    public void goumai(BlackMarket_Data marketdata, int num ,bool isquanfu,int moneytype ,int money )
    {
        m_goumaidata = marketdata;
        m_isquanfu = isquanfu;

        // Both branches preset the checkboxes because okgoumai reads them rather than taking
        // arguments: m_tixing is unchecked when the popup is shown and checked when it is skipped,
        // and m_shiyong is checked exactly when IsStoreItemUse is false.
        if (G_PlayerPrefsHandler.getInstance().IsStoreItemAffirm(marketdata.getItem_ID()))
        {
            m_goumai.m_tixing.isChecked = false;

            if (G_PlayerPrefsHandler.getInstance().IsStoreItemUse(marketdata.getItem_ID()))
            {
                m_goumai.m_shiyong.isChecked = false;
            }
            else
            {
                m_goumai.m_shiyong.isChecked = true;
            }

            m_goumai.show(moneytype, money, m_goumaidata, okgoumai);

        }
        else
        {
            m_goumai.m_tixing.isChecked = true;
            if (G_PlayerPrefsHandler.getInstance().IsStoreItemUse(marketdata.getItem_ID()))
            {
                m_goumai.m_shiyong.isChecked = false;
            }
            else
            {
                m_goumai.m_shiyong.isChecked = true;
            }
            okgoumai();
        }
    }

    public void okgoumai()
    {
        bool shiyongChecked = m_goumai.m_shiyong.isChecked;
        if (m_goumai.m_tixing.isChecked)
        {
            G_PlayerPrefsHandler.getInstance().SetStoreItemNoAffirm(m_goumaidata.getItem_ID());
        }
        // The m_shiyong state is written back on every purchase, setting or clearing the NoUse
        // pref, and the same value goes with the request.
        if (shiyongChecked)
        {
            G_PlayerPrefsHandler.getInstance().SetStoreItemNoUse(m_goumaidata.getItem_ID());
        }
        else
        {
            G_PlayerPrefsHandler.getInstance().ClearStoreItemNoUse(m_goumaidata.getItem_ID());
        }

        // m_isquanfu, set through the pack's setquanfu, picks the server-wide request; otherwise
        // the per-player one is sent.
        if (m_isquanfu)
        {
            NetworkManager.getInstants().buyBlackMarketServer(m_goumaidata.getID(),shiyongChecked);
        }
        else
        {
            NetworkManager.getInstants().buyBlackMarketSelf(m_goumaidata.getID(), shiyongChecked);
        }
        C_WaiteControl.ShowDialog();

    }

    public void setitembuy()
    {
        // Uses the data from the last goumai call, so goumai must have run first.
        BlackMarketSelf.getInstance().SetBuybyid(m_goumaidata.getID());
    }
}

/*
 * Drives a help screen with eight category tabs and a scrolling list of entries for the selected
 * tab. show turns off actor control, requests the average total score for the player's level and
 * selects the tab stored in g_selecttype. Update fills in the recommended score once
 * g_recivezhanli is raised. Choosing a tab swaps the tab sprites in setbg and rebuilds the list in
 * RefreshPack, which reuses pooled C_HelpPack objects. Pressing an entry's button sets g_selectid
 * and calls tofun, which closes the screen and opens the feature that matches that ID.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class C_GameHelper : MonoBehaviour
{
    public UISprite[] m_menuebgs;
    public GameObject[] m_menu_btn_gos;
    public UIDraggablePanel m_dragpanel;
    public UITable m_table;
    public UILabel m_currentzhanli;
    public UILabel m_tuijianzhanli;
    /// <summary>
    /// Tab to open on the next show. -1 selects the first tab, and hide resets this back to -1.
    /// </summary>
    public static int g_selecttype = -1;
    /// <summary>
    /// Pooled entry objects and their C_HelpPack components. The two lists grow together, so index
    /// i refers to the same entry in both.
    /// </summary>
    private List<GameObject> m_showobj = new List<GameObject>();
    private List<C_HelpPack> m_helpacks = new List<C_HelpPack>();
    /// <summary>
    /// Raised when g_pingjun holds a new average score. Update consumes the flag and clears it.
    /// </summary>
    public static bool g_recivezhanli;
    public static int g_pingjun;
    /// <summary>
    /// Index of the active tab, or -1 when none is active. It indexes m_menuebgs, and the value
    /// plus one picks the data set in RefreshPack.
    /// </summary>
    private int m_select = -1;
    public UIScrollBar m_btnscrollbar;
    public UIScrollBar m_packscrollbar;

    private GameObject m_packprefab;
    private Vector3 m_oldposition;
    private Vector4 m_oldcliprange;

    #region helper types
    /// <summary>
    /// These values equal the tab indices used by the switch in show and stored in m_select.
    /// </summary>
    public const int Helper_BianQiang = 0;
    public const int Helper_CaiLiao = 1;
    public const int Helper_ZhuangBei = 2;
    public const int Helper_JingYan = 3;
    public const int Helper_TongBi = 4;
    public const int Helper_XuanShi = 5;
    public const int Helper_ZhenQi = 6;
    public const int Helper_XingDongli = 7;
    #endregion

    void Start()
    {
        // Saved once so that shuaxin can return the list panel to this starting scroll position
        // after each refresh.
        m_oldposition = m_dragpanel.transform.localPosition;
        UIPanel paneltemp = m_dragpanel.GetComponent("UIPanel") as UIPanel;
        m_oldcliprange = paneltemp.clipRange;
    }

    void Update()
    {
        // Handles each reply once, because the flag is cleared before the labels are written. The
        // current score turns red when it is below the recommended average and green otherwise.
        // For example, an average of 5000 with a score of 4200 gives "[ff0000]4200", and equal
        // values give green.
        if (g_recivezhanli)
        {
            g_recivezhanli = false;

            m_tuijianzhanli.text = g_pingjun.ToString();
            if (g_pingjun > Z_Player_Manager.getInstants().getPlayeInfo().getTotalScore())
            {
                m_currentzhanli.text = "[ff0000]" + Z_Player_Manager.getInstants().getPlayeInfo().getTotalScore().ToString();
            }
            else
            {
                m_currentzhanli.text = "[00ff00]" + Z_Player_Manager.getInstants().getPlayeInfo().getTotalScore().ToString();
            }
        }
    }

    /// <summary>
    /// Module ID of the pressed entry. C_HelpPack.ToFun writes it just before calling tofun.
    /// </summary>
    public static int g_selectid = 0;
    public void show()
    {
        C_CommMainbgManager.SetShow(0, false);
        Const.setGameActorControl(false);
        transform.gameObject.SetActive(true);
        // This plain score is replaced by a coloured one when Update handles the requested
        // average.
        m_currentzhanli.text = Z_Player_Manager.getInstants().getPlayeInfo().getTotalScore().ToString();
        NetworkManager.getInstants().getAverageTotalScore(Z_Player_Manager.getInstants().getPlayeInfo().getActorlv());
        // Placeholder shown until Update receives the average requested above.
        m_tuijianzhanli.text = "---";
        // Clearing the selection first stops the chosen btn_ method from returning early, so the
        // list is rebuilt on every show. A g_selecttype outside -1..7 matches no case, which
        // leaves no tab selected and no list built.
        m_select = -1;
        if (g_selecttype == -1)
        {
            btn_BianQiang();
        }
        else
        {
            switch (g_selecttype)
            {
                case 0:
                    btn_BianQiang();
                    break;
                case 1:
                    btn_CaiLiao();
                    break;
                case 2:
                    btn_ZhuangBei();
                    break;
                case 3:
                    btn_JingYan();
                    break;
                case 4:
                    btn_TongBi();
                    break;
                case 5:
                    btn_XuanShi();
                    break;
                case 6:
                    btn_ZhenQi();
                    break;
                case 7:
                    btn_XingDongli();
                    break;
            }
        }
    }

    /// <summary>
    /// Moves the tab scrollbar to its far end, scroll value 1.
    /// </summary>
    public void setscrobar()
    {
        m_btnscrollbar.scrollValue = 1;
    }

    #region type button function
    /// <summary>
    /// bian qiang
    /// </summary>
    public void btn_BianQiang()
    {
        // Pressing the tab that is already active does nothing, so the list is rebuilt only when
        // the tab changes. The other btn_ methods follow the same pattern with their own index.
        if (m_select == 0)
        {
            return;
        }
        m_select = 0;
        setbg(m_select);
    }
    /// <summary>
    /// cai liao
    /// </summary>
    public void btn_CaiLiao()
    {
        if (m_select == 1)
        {
            return;
        }
        m_select = 1;
        setbg(m_select);
    }
    /// <summary>
    /// zhuang bei
    /// </summary>
    public void btn_ZhuangBei()
    {
        if (m_select == 2)
        {
            return;
        }
        m_select = 2;
        setbg(m_select);
    }
    /// <summary>
    /// jing yan
    /// </summary>
    public void btn_JingYan()
    {
        if (m_select == 3)
        {
            return;
        }
        m_select = 3;
        setbg(m_select);
    }
    /// <summary>
    /// tong bi
    /// </summary>
    public void btn_TongBi()
    {
        if (m_select == 4)
        {
            return;
        }
        m_select = 4;
        setbg(m_select);
    }
    /// <summary>
    /// xuan shi
    /// </summary>
    public void btn_XuanShi()
    {
        if (m_select == 5)
        {
            return;
        }
        m_select = 5;
        setbg(m_select);
    }
    /// <summary>
    /// zhen qi
    /// </summary>
    public void btn_ZhenQi()
    {
        if (m_select == 6)
        {
            return;
        }
        m_select = 6;
        setbg(m_select);
    }
    /// <summary>
    /// xing dong li
    /// </summary>
    public void btn_XingDongli()
    {
        if (m_select == 7)
        {
            return;
        }
        m_select = 7;
        setbg(m_select);
    }
    #endregion

    public void hide()
    {
        // Resetting both the requested and the active tab makes the next show start on the first
        // tab unless g_selecttype is set again.
        g_selecttype = -1;
        m_select = -1;
        C_CommMainbgManager.SetHide();
        transform.gameObject.SetActive(false);
        Const.setGameActorControl(true);

        // This method is removed from the hall manager's hide-action list only when both
        // singletons exist.
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
    }

    public void RefreshPack()
    {
        // Every pooled entry is hidden first, so entries beyond the new list's length stay hidden.
        for (int i = 0; i < m_showobj.Count; i++)
        {
            m_showobj[i].SetActive(false);
        }
        // Tab index 0..7 maps to data set 1..8. For example, m_select 2 requests set 3.
        List<Assistant> templist = AssistantControl.getInstance().GetDataByoutline(m_select + 1);
        for (int i = 0; i < templist.Count; i++)
        {
            // New entries are created only when the list outgrows the pool, and the prefab is
            // loaded once, on first need.
            if (i >= m_showobj.Count)
            {
                if (null == m_packprefab)
                {
                    m_packprefab = Z_Tools.LoadResourcesPrefab("UI/Hall/helppack");
                }
                GameObject temp = Instantiate(m_packprefab, Vector3.zero, Quaternion.identity) as GameObject;
                temp.name = "pack" + i;
                temp.transform.parent = m_table.transform;
                // Placed far from the visible rows until the table lays out its children.
                temp.transform.localPosition = new Vector3(289, 10000, 0);
                temp.transform.localScale = Vector3.one;
                m_showobj.Add(temp);
                C_HelpPack packtemp = temp.GetComponent<C_HelpPack>();
                m_helpacks.Add(packtemp);
            }
            m_showobj[i].SetActive(true);
            // Each visible entry receives its record, the tofun callback and its list index;
            // C_HelpPack builds the object name from that index.
            m_helpacks[i].show(templist[i], tofun, i);
        }
        // Started by name, so the coroutine method must keep the name shuaxin.
        StartCoroutine("shuaxin");
    }

    /// <summary>
    /// Asks the table to lay out its children and waits 0.2 seconds for that. It then restores the
    /// panel position and clip range saved in Start, so the list shows from its beginning.
    /// </summary>
    public IEnumerator shuaxin()
    {
        m_table.repositionNow = true;
        yield return new WaitForSeconds(0.2f);
        m_dragpanel.repositionClipping = true;
        m_dragpanel.transform.localPosition = m_oldposition;
        UIPanel paneltemp = m_dragpanel.GetComponent("UIPanel") as UIPanel;
        paneltemp.clipRange = m_oldcliprange;
    }

    public List<int> GetCurrentData()
    {
        // Returns a new empty list on each call.
        return new List<int>();
    }

    public void tofun()
    {
        // hide runs before the dispatch, so every target opens with the help screen already
        // closed. IDs 9 and 24, and any unlisted ID, only close the screen. Several IDs share a
        // target: 4 and 16 both call GoToShenQi, 11 and 18 both call GoToFuTuTa, and 31 and 32
        // both call GoToHeiShi.
        hide();
        switch (g_selectid)
        {
            case 1:
                GoToSkill();
                break;
            case 2:
                GoToQiangHua();
                break;
            case 3:
                GoToAoYi();
                break;
            case 4:
                GoToShenQi();
                break;
            case 5:
                GoToSoulEater();
                break;
            case 6:
                GoToJingJie();
                break;
            case 7:
                GoToPulse();
                break;
            case 8:
                GoToChengHao();
                break;
            case 9:
                break;
            case 10:
                GoToKuangDong();
                break;
            case 11:
                GoToFuTuTa();
                break;
            case 12:
                GoToWorldBoss();
                break;
            case 13:
                GoToXuYuan();
                break;
            case 14:
                GoToHuoYue();
                break;
            case 15:
                GoToDuiHuan();
                break;
            case 16:
                GoToShenQi();
                break;
            case 17:
                GoToZhuXianTask();
                break;
            case 18:
                GoToFuTuTa();
                break;
            case 19:
                GoToHuanTask();
                break;
            case 20:
                // Cases 20 and 23 set a different store page state before opening the store, while
                // case 30 opens it without setting one.
                Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_XIANSHI);
                GoToStore();
                break;
            case 21:
                GoToLuanDou();
                break;
            case 22:
                GoToDiGong();
                break;
            case 23:
                Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_CHONGZHI);
                GoToStore();
                break;
            case 24:
                break;
            case 25:
                GoToJingJi();
                break;
            case 26:
                GoToHuoYue();
                break;
            case 27:
                GoToZhenHun();
                break;
            case 28:
                GoToLianQiGe();
                break;
            case 29:
                GoToJingJi();
                break;
            case 30:
                GoToStore();
                break;
            case 31:
                GoToHeiShi();
                break;
            case 32:
                GoToHeiShi();
                break;
        }
    }

    void GoToHeiShi()
    {
        C_SpecialMallManager.getInstance().show(1, null);
    }

    void GoToSkill()
    {
        Z_Hall_MonoManager.Instance.Hall_Func_Btn05();
    }

    void GoToQiangHua()
    {
        Z_Hall_MonoManager.Instance.ShowQiangHua(null);
    }

    void GoToAoYi()
    {
        Z_Hall_MonoManager.Instance.showcuihuo();
    }

    void GoToShenQi()
    {
        Z_Hall_MonoManager.Instance.showduanzao(2);
    }

    void GoToSoulEater()
    {
        Z_Hall_MonoManager.Instance.Hall_Func_Btn03();
    }

    void GoToJingJie()
    {
        Z_Hall_MonoManager.Instance.Hall_Func_Btn00();
    }

    void GoToPulse()
    {
        Z_Hall_MonoManager.Instance.Hall_Func_Btn01();
    }

    void GoToChengHao()
    {
        Z_Hall_MonoManager.Instance.ShowChengHao();
    }

    void GoToKuangDong()
    {
        // GoToKuangDong and GoToDiGong differ only in the show_ui_type value they write before
        // calling ShowCangBao.
        Z_CangBao_UIManager.show_ui_type = 2;
        Z_Hall_MonoManager.Instance.ShowCangBao();
    }

    void GoToFuTuTa()
    {
        if (Z_Hall_MonoManager.Instance != null)
        {
            Z_Hall_MonoManager.Instance.ShowDiYu(0);
        }
    }

    void GoToWorldBoss()
    {
        if (Z_Hall_MonoManager.Instance != null)
        {
            Z_Hall_MonoManager.Instance.ShowWorldBoss();
        }
    }

    void GoToXuYuan()
    {
        Z_Hall_MonoManager.Instance.ShowChouJiang();
    }

    void GoToHuoYue()
    {
        Z_Hall_MonoManager.Instance.HuoYueButton();
    }

    void GoToDuiHuan()
    {
        G_ShopPanelManager.getInstance().showExchangeEquipPanel(7, 10205);
    }

    void GoToZhuXianTask()
    {
        Z_Hall_MonoManager.Instance.GoToXunLuZhuXian();
    }

    void GoToHuanTask()
    {
        Z_Hall_MonoManager.Instance.huanrenwu();
    }

    void GoToLuanDou()
    {
        Z_Hall_MonoManager.Instance.ShowLuanDou();
    }

    void GoToDiGong()
    {
        Z_CangBao_UIManager.show_ui_type = 1;
        Z_Hall_MonoManager.Instance.ShowCangBao();
    }

    void GoToStore()
    {
        Z_Hall_MonoManager.Instance.ShangCheng();
    }

    void GoToJingJi()
    {
        Z_Hall_MonoManager.Instance.ShowJingJi();
    }

    void GoToZhenHun()
    {
        // An empty check string lets the panel open. Any other string is shown as a tip instead.
        string tipstr = G_SceneManager.showZhenHunCheck();
        if (string.IsNullOrEmpty(tipstr))
        {
            hide();
            G_ZhenHunManager.getInstance().show(0);
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(tipstr, 0f, false);
        }
    }

    void GoToLianQiGe()
    {
        Z_Hall_MonoManager.Instance.ShowLianQiGe();
    }


    /// <summary>
    /// index must be a valid position in m_menuebgs.
    /// </summary>
    public void setbg(int index)
    {
        // The entry list's scrollbar goes back to its start before the new list is built.
        m_packscrollbar.scrollValue = 0;
        // Tab sprites toggle by digit. Every name has each "1" replaced by "2", then the chosen
        // tab's "2" is turned back into "1", so a name ending in 2 ends in 1 once selected.
        // Replace changes every occurrence, so the names must hold no other 1 or 2.
        for (int i = 0; i < m_menuebgs.Length; i++)
        {
            m_menuebgs[i].spriteName = m_menuebgs[i].spriteName.Replace("1", "2");
        }
        m_menuebgs[index].spriteName = m_menuebgs[index].spriteName.Replace("2", "1");
        RefreshPack();
    }
}

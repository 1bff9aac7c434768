/*
 * Runs a window with four tabs and keeps one sub-panel in view at a time. show resets the
 * selection and opens a tab by index. Each of StrengthBtn, ResolveBtn, GongFangBtn and CuiHuoBtn
 * hides the other three managers, calls TongJi and restyles the tab strip through setbg. Tab
 * switches and closing both depend on two checks: the forge manager's CheckCanQie and the
 * breakdown panel's m_enable. m_enable is false while a breakdown request awaits its reply. Update
 * consumes two static flags set elsewhere: g_breakline closes the window, and isUpdateDuanZaoNum
 * refreshes a badge once.
 */
using System;
using System.Collections;
using UnityEngine;

public class C_LianQiMonoManager : MonoBehaviour
{
    public UISprite[] m_menuebgs;
    public UILabel[] m_menuetitles;
    public UISprite[] m_menuewz_sps;
    public Vector3[] m_titlesize;
    public BoxCollider[] m_titlecoliders;
    public C_ForgeMonoManager m_forgemanager;
    public C_ResolvePanelMonomanager m_resolvemanager;
    public SL_StateDiagram_GongFangManager m_gongfanmanager;
    public Z_DuanZaoNew_Manager duanzao_manager;
    public Z_CuiHuo_Manager m_cuohuomanager;
    public GameObject m_helpbtn;
    /// <summary>
    /// Index of the open tab: 0 to 3 map to StrengthBtn, ResolveBtn, GongFangBtn and CuiHuoBtn, and
    /// -1 means none.
    /// </summary>
    private int m_selectindex = -1;
    /// <summary>
    /// When set, Update closes the window on its next frame and clears the flag first, so the close
    /// runs only once per request.
    /// </summary>
    public static bool g_breakline = false;
    public static bool isShow = false;
    public GameObject duanzao_num_go;

    public static bool isUpdateDuanZaoNum = false;

    private void Awake()
    {
        // Writes four fixed entries, so the inspector-assigned m_titlesize array needs at least
        // four elements or Awake throws.
        this.m_titlesize[0] = new Vector3(88f, 24.5f, 1f);
        this.m_titlesize[1] = new Vector3(88f, 24.5f, 1f);
        this.m_titlesize[2] = new Vector3(88f, 24.5f, 1f);
        this.m_titlesize[3] = new Vector3(88f, 24.5f, 1f);
    }

    /// <summary>
    /// The default index 3 opens GongFangBtn, 1 opens StrengthBtn and 2 opens ResolveBtn. Any other
    /// value, 0 included, falls through to CuiHuoBtn.
    /// </summary>
    public void show(int index = 3)
    {
        isUpdateDuanZaoNum = true;
        g_breakline = false;
        isShow = true;
        // Resetting to -1 lets the chosen handler pass its already-selected check even if the same
        // tab was open when the window last closed.
        this.m_selectindex = -1;
        C_CommMainbgManager.SetShow(0, true);
        if (index == 1)
        {
            this.StrengthBtn();
        }
        else if (index == 2)
        {
            this.ResolveBtn();
        }
        else if (index == 3)
        {
            this.GongFangBtn();
            // The guide event is raised only when guide 0x31 reports finished and guide 50 does
            // not.
            if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(0x31) && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(50))
            {
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("7", "49");
            }
        }
        else
        {
            this.CuiHuoBtn();
        }
        // Hide parks the window at 10000,10000. Moving it back to the origin shows it again and
        // keeps the current z.
        base.transform.localPosition = new Vector3(0f, 0f, base.transform.localPosition.z);
        LogSender.getInstants().sendLog("click;jiagong");
    }

    public void StrengthBtn()
    {
        if (this.m_selectindex != 0)
        {
            // While ResolvePanelMonomanager.ResolveBtn waits for the server, m_enable stays false.
            // Until its reply arrives, no tab can be selected and the click is simply ignored.
            if (this.m_forgemanager.CheckCanQie() && this.m_resolvemanager.m_enable)
            {
                this.TongJi(this.m_selectindex, 0);
                this.m_selectindex = 0;
                this.setbg(this.m_selectindex);
                // The help button is shown for tabs 0 and 3, but HelpBtn forwards only when tab 0
                // is open.
                this.m_helpbtn.SetActive(true);
                this.m_resolvemanager.hide();
                this.duanzao_manager.hide();
                this.m_cuohuomanager.hide();
                this.m_forgemanager.show();
            }
        }
    }

    public void ResolveBtn()
    {
        if (this.m_selectindex != 1)
        {
            if (this.m_forgemanager.CheckCanQie() && this.m_resolvemanager.m_enable)
            {
                this.TongJi(this.m_selectindex, 1);
                this.m_selectindex = 1;
                this.setbg(this.m_selectindex);
                this.m_helpbtn.SetActive(false);
                this.m_forgemanager.Hide();
                this.duanzao_manager.hide();
                this.m_cuohuomanager.hide();
                this.m_resolvemanager.show();
            }
        }
    }

    public void GongFangBtn()
    {
        if (this.m_selectindex != 2)
        {
            if (this.m_forgemanager.CheckCanQie() && this.m_resolvemanager.m_enable)
            {
                this.TongJi(this.m_selectindex, 2);
                this.m_selectindex = 2;
                this.setbg(this.m_selectindex);
                this.m_helpbtn.SetActive(false);
                this.m_forgemanager.Hide();
                this.m_resolvemanager.hide();
                this.m_cuohuomanager.hide();
                // Every tab handler hides the three managers it does not show before showing its
                // own, so only one sub-panel is visible.
                this.duanzao_manager.show();
            }
        }
    }

    public void CuiHuoBtn()
    {
        if (this.m_selectindex != 3)
        {
            // Tempering checks the strengthen panel and the breakdown lock like the other tabs.
            if (this.m_forgemanager.CheckCanQie() && this.m_resolvemanager.m_enable)
            {
                this.TongJi(this.m_selectindex, 3);
                this.m_selectindex = 3;
                this.setbg(this.m_selectindex);
                this.m_helpbtn.SetActive(true);
                this.m_forgemanager.Hide();
                this.m_resolvemanager.hide();
                this.duanzao_manager.hide();
                this.m_cuohuomanager.show();
            }
        }
    }

    /// <summary>
    /// Only next values 0, 1 and 2 record a page entry. Tab 3 and the -1 passed by Hide record
    /// nothing.
    /// </summary>
    public void TongJi(int current, int next)
    {
        if (next == 0)
        {
            SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("jiagong"), Z_Tools.getTalkingdataChars("qianghua"));
        }
        else if (next == 1)
        {
            SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("jiagong"), Z_Tools.getTalkingdataChars("fenjie"));
        }
        else if (next == 2)
        {
            SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("jiagong"), Z_Tools.getTalkingdataChars("duanzao"));
        }
    }

    public void setbg(int index)
    {
        // First every tab gets the unselected look: each '1' in its sprite name becomes '2', the
        // icon drops to y -3.5, and the title moves to y -8 at scale 18. All four arrays are read
        // with the same index, so they must be at least as long as m_menuebgs.
        for (int j = 0; j < this.m_menuebgs.Length; j++)
        {
            this.m_menuebgs[j].spriteName = this.m_menuebgs[j].spriteName.Replace("1", "2");
            this.m_menuewz_sps[j].transform.localPosition = new Vector3(0f, -3.5f, this.m_menuewz_sps[j].transform.localPosition.z);
            this.m_menuetitles[j].transform.localPosition = new Vector3(0f, -8f, -4f);
            this.m_menuetitles[j].transform.localScale = new Vector3(18f, 18f, 18f);
            this.m_titlecoliders[j].enabled = true;
        }
        // The chosen tab is then swapped back, e.g. a sprite name ending _2 becomes _1. Replace
        // changes every such digit in the name. Its collider is disabled, so clicking the open tab
        // sends nothing.
        this.m_menuebgs[index].spriteName = this.m_menuebgs[index].spriteName.Replace("2", "1");
        this.m_menuewz_sps[index].transform.localPosition = new Vector3(0f, 0f, this.m_menuewz_sps[index].transform.localPosition.z);
        this.m_menuetitles[index].transform.localPosition = new Vector3(0f, -6f, -4f);
        this.m_menuetitles[index].transform.localScale = new Vector3(20f, 20f, 20f);
        this.m_titlecoliders[index].enabled = false;
    }

    public void Hide()
    {
        // Drops this method from the hall's queued hide actions, only when both singletons exist.
        if ((null != G_LevelManager.instance) && (null != Z_Hall_MonoManager.Instance))
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(new Action(this.Hide));
        }
        isShow = false;
        // The window stays open while a breakdown request is pending or CheckCanQie refuses.
        // isShow is cleared above in either case.
        if (this.m_resolvemanager.m_enable)
        {
            C_ItemCursor.Clear();
            if (this.m_forgemanager.CheckCanQie())
            {
                C_CommMainbgManager.SetHide();
                // The window is moved off-screen rather than deactivated, so the object stays
                // active and Update keeps running to consume the static flags.
                base.transform.localPosition = new Vector3(10000f, 10000f, base.transform.localPosition.z);
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "jiagongclosed");
                this.TongJi(this.m_selectindex, -1);
                Z_Hall_MonoManager.Instance.isOpenPackage = true;
            }
        }
    }

    public void HelpBtn()
    {
        if (this.m_selectindex == 0)
        {
            this.m_forgemanager.HelpBtn();
        }
    }

    private void Update()
    {
        if (g_breakline)
        {
            g_breakline = false;
            // Each branch hands the break to the open tab before closing. Tabs 2, 3 and -1 just
            // close.
            if (this.m_selectindex == 0)
            {
                this.m_forgemanager.breakline();
                this.Hide();
            }
            else if (this.m_selectindex == 1)
            {
                // Re-enabling breakdown first lets Hide pass its m_enable check; without it a
                // pending request would keep the window open.
                this.m_resolvemanager.m_enable = true;
                this.Hide();
            }
            else
            {
                this.Hide();
            }
        }
        // show sets this flag, so on the next Update the badge refreshes and the forging manager
        // is told to refresh its function-button counts.
        if (isUpdateDuanZaoNum)
        {
            UpdateDuanZaoNum();
            Z_DuanZaoNew_Manager.isUpdateFuncBtnsNum = true;
            isUpdateDuanZaoNum = false;
        }
    }

    public void UpdateDuanZaoNum()
    {
        // The badge only reflects whether any entry exists, not how many, and an empty list hides
        // it.
        ArrayList list = SL_JobProduction_Data_Control.GetInstance().GetCanDuanZaoList();

        if (list.Count > 0)
        {
            duanzao_num_go.SetActive(true);
        }
        else
        {
            duanzao_num_go.SetActive(false);
        }
    }
}

/*
 * Runs a task window with three tabs, driven by Z_CurrentTaskManager, C_HuanTaskManager and
 * C_ShiJieManager, where one sub-panel is shown at a time. Each tab button hides the other two
 * panels, restyles the tab strip through setbg and logs a page entry. m_select holds the open tab
 * (0 none, 1 to 3), so pressing the open tab again does nothing. show resets it to 0, which makes
 * the requested tab always open.
 */
using UnityEngine;

public class Z_TaskManager : MonoBehaviour {
 
    public UISprite[] m_menuebgs;

    public UISprite[] m_menuetitles;

    public Vector3[] m_titlesize;

    public BoxCollider[] m_titlecoliders;


    public Z_CurrentTaskManager m_currenttaskmanager;

    public C_HuanTaskManager m_huantaskmanager;

    public C_ShiJieManager m_shijiemanager;

    private int m_select = 0;

    public static bool IsUpdateTask = false;

    void Awake()
    {
        // Overwrites the first three title sizes, so m_titlesize needs at least three entries.
        // setbg scales titles from these base values.
        m_titlesize[0] = new Vector3(108f, 29f, 1f);
        m_titlesize[1] = new Vector3(108f, 29f, 1f);
        m_titlesize[2] = new Vector3(108f, 29f, 1f);
    }

    public void show(int index=1)
    {
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("14", "renwushow");
        // The second tab's container is visible only when CheckHuanOpen is true.
        if (CheckHuanOpen())
        {
            m_menuebgs[1].transform.parent.gameObject.SetActive(true);
        }
        else
        {
            m_menuebgs[1].transform.parent.gameObject.SetActive(false);
        }

        C_CommMainbgManager.SetShow(0, true);

        gameObject.SetActive(true);

        m_select = 0;

        // Index 1 opens current tasks, 2 opens the Huan tab, and any other value opens the ShiJie
        // tab.
        if (index == 1)
        {
            CurrentButton();
        }
        else if (index == 2)
        {
            HuanButton();
        }
        else
        {
            ShiJieButton();
        }
    }

    public void hide()
    {
        C_CommMainbgManager.SetHide();

        gameObject.SetActive(false);

		//打开任务界面的时候Hall_MonoManager有可能已经销毁
		if(G_LevelManager.instance!=null&&Z_Hall_MonoManager.Instance!=null)
		Z_Hall_MonoManager.Instance.ClearHideActionList(hide);

    }

    public void BackButton()
    {
        hide();
    }

  
    public void CurrentButton()
    {
        if (m_select == 1)
        {
            return;
        }

        m_select = 1;

        m_currenttaskmanager.show(BackButton);

        m_huantaskmanager.hide();

        m_shijiemanager.hide();

        setbg(0);

        SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("renwu"));
    }

    public void HuanButton()
    {
        if (m_select == 2)
        {
            return;
        }

        m_select = 2;

        // Calls NetworkManager.initHuanTaskInfo before showing the panel. ShiJieButton makes the
        // same call.
        NetworkManager.getInstants().initHuanTaskInfo();

        m_currenttaskmanager.hide();

        m_huantaskmanager.show(BackButton);

        m_shijiemanager.hide();

        setbg(1);

        SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("renwu"));

        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "huanqie");
    }

    public void ShiJieButton()
    {
        if (m_select == 3)
        {
            return;
        }

        m_select = 3;

        NetworkManager.getInstants().initHuanTaskInfo();

        m_currenttaskmanager.hide();

        m_huantaskmanager.hide();

        m_shijiemanager.show(BackButton);

        setbg(2);

        SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("renwu"));

        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "huanqie");
    }

    public void setbg(int index)
    {
        // First sets every tab to unselected: each "1" in its sprite name becomes "2", the title
        // drops to y -2 and is scaled by Const.btn_noselect_suo, and the collider is enabled. The
        // chosen tab then gets the reverse, with its collider disabled. For example, "bg_1"
        // becomes "bg_2" and then back to "bg_1" if selected.
        for (int i = 0; i < m_menuebgs.Length; i++)
        {
            m_menuebgs[i].spriteName = m_menuebgs[i].spriteName.Replace("1", "2");

            m_menuetitles[i].transform.localPosition = new Vector3(0f, -2f, -4f);
            m_menuetitles[i].transform.localScale = new Vector3(m_titlesize[i].x * Const.btn_noselect_suo, m_titlesize[i].y * Const.btn_noselect_suo, m_titlesize[i].z);
            m_titlecoliders[i].enabled = true;
        }
        m_menuebgs[index].spriteName = m_menuebgs[index].spriteName.Replace("2", "1");

        m_menuetitles[index].transform.localPosition = new Vector3(0f, 0f, -4f);
        m_menuetitles[index].transform.localScale = new Vector3(m_titlesize[index].x * Const.btn_select_suo, m_titlesize[index].y * Const.btn_select_suo, m_titlesize[index].z);
        m_titlecoliders[index].enabled = false;

    }

    public static bool CheckHuanOpen()
    {
        // True when entry 20 of function_other_open is positive. The array needs at least 21
        // entries.
        if (Z_Player_Function.getInstants().function_other_open[20] > 0)
        {
            return true;
        }

        return false;

    }
}

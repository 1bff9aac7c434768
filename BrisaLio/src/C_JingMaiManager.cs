/*
 * Owns a two-tab panel that switches between the G_PulsePanelManager view and the
 * C_LianQiGeManager view, and is created once from a prefab under the hall background. getInstance
 * also publishes the child C_LianQiGeManager as that class's static instance, and OnDestroy clears
 * both together. m_select holds the open tab: -1 for none, 0 for pulse, 1 for lianqige. The tab
 * methods return early when their tab is already open. Switching to lianqige and hiding are
 * refused while m_pulsemanager.m_isauto or IsClickChongXueBtn is true. show and showlianqige reset
 * m_select to -1 first, so the chosen tab is not skipped as already open.
 */
using System;
using UnityEngine;

public class C_JingMaiManager : MonoBehaviour
{

    private static C_JingMaiManager instance;

    public static C_JingMaiManager getInstance()
    {
        if (null == instance)
        {
            GameObject gameObj = Instantiate(Resources.Load("Prefabs/UI/JingMaiPanel")) as GameObject;
            gameObj.name = "JingMaiPanel";
            gameObj.transform.parent = Z_Hall_MonoManager.Instance.ComMainBg_tran;
            gameObj.transform.localScale = Vector3.one;
            gameObj.transform.localPosition = new Vector3(0, 0, -15);
            instance = gameObj.GetComponent<C_JingMaiManager>();
            C_LianQiGeManager.instance = instance.m_lianqigemanager;
        }
        return instance;
    }

    void OnDestroy()
    {
        if (this == instance)
        {
            instance = null;
            C_LianQiGeManager.instance = null;
        }
    }
    #region ui
    public UISprite[] m_menuebgs;
    public UISprite[] m_menuetitles;
    public BoxCollider[] m_titlecoliders;
    public Vector3[] m_titlesize;

    public C_LianQiGeManager m_lianqigemanager;

    public G_PulsePanelManager m_pulsemanager;

    public G_NumberTipsPanelManager m_nummanager;
    #endregion
    #region var
    private int m_select = -1;
    #endregion
    #region public
    public void show()
    {
        // Flag 24 of function_other_open decides whether the second menu entry's parent is shown.
        // The number badge is refreshed only when that entry is visible.
        if (Z_Player_Function.getInstants().function_other_open[24] > 0)
        {
            m_menuebgs[1].transform.parent.gameObject.SetActive(true);
            refreshnum();
        }
        else
        {
            m_menuebgs[1].transform.parent.gameObject.SetActive(false);
        }

        C_CommMainbgManager.SetShow(0);

        gameObject.SetActive(true);

        // Actor control stays off while the panel is open and is turned back on in hide.
        Const.setGameActorControl(false);

        m_select = -1;

        jingmai();
    }

    public void refreshnum()
    {
        // The badge shows 1 when getIsfinish returns 2 and 0 for any other value.
        if (Lianqige.getInstance().getIsfinish() == 2)
        {
            m_nummanager.refreshNumber(1, false);
        }
        else
        {
            m_nummanager.refreshNumber(0, false);
        }
    }

    public void showlianqige()
    {
        // Unlike show, this path refuses to open at all when flag 24 is zero and shows a tip
        // instead.
        if (Z_Player_Function.getInstants().function_other_open[24] == 0)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0.0f);
            return;
        }

        C_CommMainbgManager.SetShow(0, false);

        gameObject.SetActive(true);

        Const.setGameActorControl(false);

        m_select = -1;

        lianqige();
    }

    public void jingmai()
    {
        if (m_select == 0)
        {
            return;
        }

        m_select = 0;

        setbg(m_select);
        m_pulsemanager.show();
        m_lianqigemanager.hide();
    }

    public void lianqige()
    {
        if (m_select == 1)
        {
            return;
        }

        // While the pulse manager is busy, the tab stays on pulse and m_select is not changed.
        if(m_pulsemanager.m_isauto|| m_pulsemanager.IsClickChongXueBtn)
        {
            return;
        }

        m_select = 1;

        setbg(m_select);
        m_pulsemanager.hide();
        m_lianqigemanager.show();

        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "lianqigeqie");
    }

    public void hide()
    {
        if (m_pulsemanager.m_isauto || m_pulsemanager.IsClickChongXueBtn)
        {
            return;
        }

        // Only the currently open tab is hidden. With m_select at -1, neither child is touched.
        if (m_select == 0)
        {
            m_pulsemanager.hide();
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "jingmaiclosed");
        }
        else if (m_select == 1)
        {
            m_lianqigemanager.hide();
        }
        m_select = -1;

        gameObject.SetActive(false);

        C_CommMainbgManager.SetHide();

        Const.setGameActorControl(true);

        // Hide actions are cleared from the hall manager only when both the level manager and the
        // hall instance exist. The cast to UnityEngine.Object makes the null check use Unity's
        // destroyed-object comparison.
        if (null != G_LevelManager.instance && null != (UnityEngine.Object)Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
    }
    #endregion
    #region 方法
    /// <summary>
    /// First gives every tab the unselected look: each "1" in the sprite name becomes "2", the
    /// title is lowered and scaled by Const.btn_noselect_suo, and the collider is enabled. Then the
    /// tab at index gets the selected look, and its collider is disabled so it cannot be clicked
    /// again. m_titlesize, m_menuetitles and m_titlecoliders must be at least as long as
    /// m_menuebgs. Example: index 1 leaves tab 0 clickable and raises tab 1 to y 0.
    /// </summary>
    public void setbg(int index)
    {
        for (int i = 0; i < m_menuebgs.Length; i++)
        {
            m_menuebgs[i].spriteName = m_menuebgs[i].spriteName.Replace("1", "2");
            m_menuetitles[i].transform.localPosition = new Vector3(0, -2, -4);
            m_menuetitles[i].transform.localScale = new Vector3(m_titlesize[i].x * Const.btn_noselect_suo, m_titlesize[i].y * Const.btn_noselect_suo, m_titlesize[i].z);
            m_titlecoliders[i].enabled = true;
        }
        m_menuebgs[index].spriteName = m_menuebgs[index].spriteName.Replace("2", "1");
        m_menuetitles[index].transform.localPosition = new Vector3(0, 0, -4);
        m_menuetitles[index].transform.localScale = new Vector3(m_titlesize[index].x * Const.btn_select_suo, m_titlesize[index].y * Const.btn_select_suo, m_titlesize[index].z);
        m_titlecoliders[index].enabled = false;
    }
    #endregion
}

/*
 * Drives one skill slot that shows a skill icon and lets the player press, drag vertically and
 * hold it to pick the skill up. OnPress records the press and restarts a timer, and OnDrag sets
 * m_isyidong once a vertical drag step goes past 3. After more than 0.2 seconds of holding with
 * movement, Update copies the skill, atlas and sprite name into static fields of
 * C_SkilMonolManager and fires the press callback. Release clears m_isyidong and fires the release
 * callback only if that static skill field is set. When m_isenable is false, both input handlers
 * ignore everything.
 */
using UnityEngine;
using System;

/// <summary>
/// 技能管理组件
/// </summary>
public class C_CenterSkillManager : MonoBehaviour {
    public GameObject m_centerobj;
    public UISprite m_icobg;
    public UISprite m_ico;
    public UISprite m_xuanzhuan;
    public Z_Skill_Main m_skilldata;

    /// <summary>
    /// 是否是可用
    /// </summary>
    private bool m_iskaiqi;
    private bool m_isenable;
    private bool m_isdown;
    private bool m_isyidong;
    private float m_processtime;

    private Action m_mousedown;
    private Action m_mouseup;

    /// <summary>
    /// 显示技能界面
    /// </summary>
	private void Start () {
        // The slot starts empty: with null data the icon and rotating sprite are hidden and input
        // stays off until show is called with a skill.
        show(null, null, null);
	}
    /// <summary>
    /// 显示技能
    /// </summary>
    /// <param name="skilldata">技能数据</param>
    /// <param name="mousedown">槽位按下事件</param>
    /// <param name="mouseup">槽位松开事件</param>
    public void show(Z_Skill_Main skilldata, Action mousedown, Action mouseup)
    {
        m_skilldata = skilldata;
        m_mousedown = mousedown;
        m_mouseup = mouseup;
        if (skilldata == null)
        {
            m_ico.gameObject.SetActive(false);//技能ico
            m_isenable = false;
            m_xuanzhuan.gameObject.SetActive(false);//旋转上边
        }
        else
        {
            m_ico.gameObject.SetActive(true);//技能ico
            m_ico.spriteName = m_skilldata.data.getSkillicon();//技能ico
            m_xuanzhuan.gameObject.SetActive(true);//旋转上边
            // A level 0 skill still shows its icon and rotating sprite, but input stays off, so it
            // can't be dragged.
            if (m_skilldata.GetCurrentLV() == 0)
            {//没开启
                m_isenable = false;
            }
            else
            {
                m_isenable = true;
            }
        }
    }
    private void Update()
    {
        if (m_isdown && m_skilldata != null)
        {
            if (m_processtime > 0.2)
            {
                // Setting g_clickdata here means the callback fires only once per hold while that
                // field stays non-null. The timer keeps growing afterwards.
                if (C_SkilMonolManager.g_clickdata == null && m_isyidong && m_mousedown != null)
                {
                    C_SkilMonolManager.g_clickdata = m_skilldata;
                    C_SkilMonolManager.g_clickatlas = m_ico.atlas;
                    C_SkilMonolManager.g_spritname = m_ico.spriteName;
                    m_mousedown();
                }
                m_processtime += Time.deltaTime;
            }
            else
            {
                m_processtime += Time.deltaTime;
            }
        }
    }
    /// <summary>
    /// 拖动事件
    /// </summary>
    /// <param name="delta">拖动</param>
    private void OnDrag(Vector2 delta)
    {
        if (!m_isenable)
        {
            return;
        }
        // Only the vertical delta counts, so a purely horizontal drag never sets m_isyidong.
        if (m_isdown && delta.y < -3 || m_isdown && delta.y > 3)
        {
            m_isyidong = true;
        }
    }
    public void SetEnable(bool isenabled)
    {
        m_isenable = isenabled;
        // Disabling hides the rotating sprite, but enabling again does not show it; only show
        // does.
        if (m_isenable == false)
        {
            m_xuanzhuan.gameObject.SetActive(false);
        }
    }
    public void SetVisible(bool isvisible)
    {
        m_centerobj.SetActive(isvisible);
    }
    /// <summary>
    /// 按下事件
    /// </summary>
    /// <param name="pressed">按下</param>
    void OnPress(bool pressed)
    {
        if (!m_isenable)
        {
            return;
        }
        m_isdown = pressed;
        // Both press and release reset the timer, so each new press must be held past 0.2 seconds
        // again.
        m_processtime = 0;
        if (!pressed)
        {
            m_isyidong = false;
            if (C_SkilMonolManager.g_clickdata != null)
            {
                if (m_mouseup != null)
                {
                    m_mouseup();
                }
            }
        }
    }
}

/*
 * Drives one entry of a skill list. show sorts the entry into locked, learnable or learned from
 * the skill's level, its unlock state, the player's level and C_SkilMonolManager.g_skillpoint, and
 * sets the name, icon, lock and upgrade arrow to match. A press selects the entry through OnClick,
 * which stores it in static selection fields and fires the select callback. A downward drag of
 * more than 30 on a learned, enabled entry stops the list from scrolling, and after 0.2 seconds of
 * holding Update hands the skill to static drag fields. Release restores scrolling and fires the
 * release callback if a skill is being dragged.
 */
using System;
using UnityEngine;

public class C_OneSkillPack : MonoBehaviour {
    /// <summary>
    /// 技能ico
    /// </summary>
    public UISprite m_ico;
    /// <summary>
    /// 技能背景ico
    /// </summary>
    public UISprite m_icobg;
    /// <summary>
    /// 技能锁
    /// </summary>
    public UISprite m_icosuo;

    /// <summary>
    /// 技能名称
    /// </summary>
    public UILabel m_skillname;

    /// <summary>
    /// 提升箭头
    /// </summary>
    public UISprite m_jiantou;

    /// <summary>
    /// 技能等级
    /// </summary>
    public GameObject m_lvobj;
    /// <summary>
    /// 技能等级
    /// </summary>
    public UILabel m_lvvalue;
    public UISprite m_lvsuo;

    /// <summary>
    /// 学习技能特效
    /// </summary>
    public GameObject m_uptexiao;

    /// <summary>
    /// 选中
    /// </summary>
    public GameObject m_selectobj;
    private UISprite m_selectsprite;

    /// <summary>
    /// 龙贴菜单
    /// </summary>
    public UIDragPanelContents m_dragpanelcontent;

    public C_AutoAlpha m_autoalpha;

    /// <summary>
    /// 是否是可用
    /// </summary>
    private bool m_iskaiqi;
    /// <summary>
    /// 是否是可学习状态
    /// </summary>
    private bool m_isxuexi;
    private bool m_isenable;
    private bool m_isdown;
    private bool m_isyidong;
    private float m_processtime;
    public Z_Skill_Main m_skilldata;

    private Action m_mousedown;
    private Action m_mouseup;
    private Action m_selectclick;

    private void Awake()
    {
        m_uptexiao.gameObject.SetActive(false);
        // Caches the sprite of the child named "select". show writes its colour, so Awake must
        // have run first and that child must exist.
        m_selectsprite = m_selectobj.transform.FindChild("select").GetComponent<UISprite>();
    }

    /// <summary>
    /// 技能槽显示
    /// </summary>
    /// <param name="skilldata">技能数据</param>
    /// <param name="mousedown">槽位按下事件</param>
    /// <param name="mouseup">槽位松开事件</param>
    /// <param name="selectclick">选中事件</param>
    public void show(Z_Skill_Main skilldata,Action mousedown,Action mouseup,Action selectclick)
    {
        m_skilldata = skilldata;
        m_mousedown = mousedown;
        m_mouseup = mouseup;
        m_selectclick = selectclick;
        // Colours and icon alpha are reset first because show is run again by RefreshCanShengji,
        // and the branches below only set what differs from the default.
        m_selectsprite.color = Color.white;
        m_skillname.text = m_skilldata.data.getSkillname();
        m_ico.spriteName = m_skilldata.data.getSkillicon();

        m_lvvalue.text = m_skilldata.GetCurrentLV() + "";
        if (skilldata.GetCurrentLV() == 0)
        {//没开启
            m_lvvalue.enabled = false;
            m_lvsuo.enabled = true;
        }
        else
        {
            m_lvvalue.enabled = true;
            m_lvsuo.enabled = false;
        }
        m_ico.enabled = true;
        m_icosuo.enabled = false;
        if (null != m_autoalpha)
        {
            m_autoalpha.enabled = false;
        }

        // Type values 1, 2, 98 and 99 all leave m_isenable false, which makes OnPress and OnDrag
        // ignore the entry. Any other type enables it.
        int funid = Z_Skill_Manager.GetTypeByID(m_skilldata.GetID());
        if (funid == 1)
        {
            m_isenable = false;
        }
        else if (funid == 2)
        {
            m_isenable = false;
        }
        else if (funid == 98)
        {
            m_isenable = false;
        }
        else if (funid == 99)
        {
            m_isenable = false;
        }
        else
        {
            m_isenable = true;
        }

        // nextid starts as the data row ID. Only the learned branch advances it by one, to look at
        // the next row.
        int nextid = m_skilldata.data.getID();
        m_isxuexi = true;
        m_ico.color = new Color(1, 1, 1, 1);
        // Three cases follow: level 0 with CheckJieSuo false (locked), level 0 but unlocked, and a
        // level above 0 (learned).
        if (m_skilldata.GetCurrentLV() == 0 && !Z_Skill_Manager.CheckJieSuo(m_skilldata.GetID()))
        {//没开启,并且没解锁
            m_iskaiqi = false;
            m_lvobj.SetActive(false);
            m_isxuexi = false;
            m_jiantou.enabled = false;

            // A locked entry is red with its icon hidden when the player's level is below the
            // requirement. When the level is met it is green, with a half-transparent icon under
            // the lock and m_autoalpha running.
            if (m_skilldata.data.getSkill() > Z_Player_Manager.getInstants().getPlayeInfo().getActorlv())
            {//等级不满足                
                m_ico.enabled = false;
                m_icosuo.enabled = true;
                m_selectsprite.color = Color.red;
                m_skillname.color = Color.red;
            }
            else
            {
                m_ico.enabled = true;
                m_icosuo.enabled = true;
                m_ico.color = new Color(1, 1, 1, 0.5f);
                if (null != m_autoalpha)
                {
                    m_autoalpha.enabled = true;
                }
                m_selectsprite.color = Color.green;
                m_skillname.color = Color.green;
            }

            int[] zhuanzhirenwu = Z_Tools.SplitStringToIntArray(m_skilldata.data.getRidneed1());

            // The name text is replaced by a requirement message. The zhuanzhi check wins, and the
            // task message appears only when element 0 of getRidneed1 is non-zero and the task at
            // element 1 is unfinished.
            if (Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_num() < m_skilldata.data.getZhuanzhi())
            {
                m_skillname.text = Z_Tools.ui_chars_get("tupo")
                    + m_skilldata.data.getZhuanzhi() + Z_Tools.ui_chars_get("kexuexi");
            }
            else if (zhuanzhirenwu[0] != 0)
            {
                if (!Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID(zhuanzhirenwu[1]))
                {
                    m_skillname.text = Z_Tools.ui_chars_get("renwujiesuo");
                }
            }
        }
        else if (m_skilldata.GetCurrentLV() == 0)
        {//未开启
            m_iskaiqi = false;
            // GetLearnableData returns null when the row is missing, is of kind 99 or needs a
            // higher level than the player has. In that case the entry is drawn locked, even
            // though it passed CheckJieSuo.
            if (GetLearnableData(nextid) != null)
            {
                m_skillname.color = Color.white;
                // The arrow shows only if the player's skill points cover getLvupcost2. For
                // example, a cost of 3 with 5 points shows it, but a cost of 6 does not.
                if (m_skilldata.data.getLvupcost2() <= C_SkilMonolManager.g_skillpoint)
                {
                    m_jiantou.enabled = true;
                }
                else
                {
                    m_jiantou.enabled = false;
                }
            }
            else
            {
                m_iskaiqi = false;
                m_lvobj.SetActive(false);
                m_isxuexi = false;
                m_skillname.color = Color.red;
                m_jiantou.enabled = false;
                m_ico.enabled = false;
                m_icosuo.enabled = true;
            }
        }
        else
        {//已经开启
            m_iskaiqi = true;
            nextid = nextid + 1;
            m_lvobj.SetActive(true);
            m_jiantou.enabled = false;
            m_skillname.color = Color.white;
            // For a learned skill with row ID 1005 the arrow depends on row 1006, which must
            // exist, be learnable at the player's level and cost no more than g_skillpoint.
            if (CheckShowAdd(nextid))
            {
                m_jiantou.enabled = true;
            }
            else
            {
                m_jiantou.enabled = false;
            }
            RefreshIsEquip();
        }
    }
    private void Update()
    {
        if (m_isdown && m_skilldata != null)
        {
            if (m_processtime > 0.2)
            {
                // The callback needs m_isyidong from a downward drag and an empty g_clickdata.
                // Filling g_clickdata here limits it to one call per hold while that field stays
                // set.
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
    public void RefreshIsEquip()
    {
        if (C_SkilMonolManager.CheckISEquip(m_skilldata.data.getID()))
        {//是已装技能
        }
        else
        {//未装技能
        }
    }
    public void RefreshCanShengji()
    {
        // Re-runs show with the stored data and callbacks, so every colour, lock and arrow is
        // recomputed from current values such as g_skillpoint.
        show(m_skilldata, m_mousedown, m_mouseup, m_selectclick);
    }

    public void SetBg(int type)
    {
        if (type == 1)
        {
            m_selectobj.SetActive(true);
        }
        else
        {
            m_selectobj.SetActive(false);
        }
    }
    private void OnDrag(Vector2 delta)
    {
        if (!m_iskaiqi)
        {
            return;
        }
        if (!m_isenable)
        {
            return;
        }
        // Only a downward drag of more than 30 counts. Disabling the panel contents stops the list
        // from scrolling during the drag, and the release branch of OnPress enables it again.
        if (m_isdown && delta.y < -30)
        {
            m_dragpanelcontent.enabled = false;
            m_isyidong = true;
        }
    }
    private void OnClick()
    {
        if (C_SkilMonolManager.g_isup == true)
        {
            return;
        }
        if (m_skilldata != null && m_selectclick != null)
        {
            // The check compares by GetID, so a second click on the selected skill does not fire
            // the select callback again. This includes the click event that follows the press,
            // which has already selected it.
            if (C_SkilMonolManager.g_selectdata != null
                && m_skilldata.GetID() == C_SkilMonolManager.g_selectdata.GetID())
            {
                return;
            }
            C_SkilMonolManager.g_selectpack = this;
            C_SkilMonolManager.g_selectdata = m_skilldata;
            m_selectclick();
        }
    }
    void OnPress(bool pressed)
    {
        if (!m_isenable)
        {
            return;
        }
        m_isdown = pressed;
        m_processtime = 0;
        // Selection happens on press rather than on release, so the entry is selected before any
        // drag starts.
        if (pressed)
        {
            OnClick();
        }
        else
        {
            m_isyidong = false;
            m_dragpanelcontent.enabled = true;
            if (C_SkilMonolManager.g_clickdata != null)
            {
                if (m_mouseup != null)
                {
                    m_mouseup();
                }
            }
        }
    }

    /// <summary>
    /// 检测右边的下个技能是否满足开发条件
    /// </summary>
    /// <param name="nextid"></param>
    /// <returns></returns>
    public static bool CheckShowAdd(int nextid)
    {
        // A missing or unlearnable row yields false, so the arrow stays hidden.
        Z_Skill_main_data_Info ndata = GetLearnableData(nextid);
        return ndata != null && ndata.getLvupcost2() <= C_SkilMonolManager.g_skillpoint;
    }

    /// <summary>
    /// The skill's row when the player's level allows learning it, else null.
    /// </summary>
    private static Z_Skill_main_data_Info GetLearnableData(int id)
    {
        Z_Skill_main_data_Info ndata = Z_Skill_main_data_control.getInstants().GetDataByID(id);
        if (ndata == null || ndata.getSkillkind() == 99 || ndata.getSkill() > Z_Player_Manager.getInstants().getPlayeInfo().getActorlv())
        {
            return null;
        }
        return ndata;
    }
}

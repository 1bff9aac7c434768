/*
 * Drives the skill screen: Init copies the player's learned skills into m_showlist, and the
 * equipped ids and skills into the working arrays m_tempuseids and m_tempusekillmanilist. Every
 * equip, unequip and level-up edits only those copies. Drag state passes between this class and
 * the slot and pack components through the static g_ fields. Leaving with changes sends a save
 * through OkSave, and RefreshRecive polls the static reply flags before writing the copies back
 * into the player data. show must run before the edit methods, because it calls WuXueBtn, which
 * calls Init to build the arrays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using MELNOTRO.actor;
public class C_SkilMonolManager : MonoBehaviour
{
    /// <summary>
    /// Set by dropother so that the waitsecond coroutine started from packup knows the drop already
    /// used the click data, and only clears this flag.
    /// </summary>
    private bool m_dropother = false;
    /// <summary>
    /// True while the preview animation started by DongHuaBtn runs; Update counts m_donghuatime
    /// down and restores the panels when it ends.
    /// </summary>
    private bool m_isdonghua = false;
    /// <summary>
    /// Set from outside to make Update reopen the screen through show on the next frame; it and
    /// g_isup are cleared first.
    /// </summary>
    public static bool g_breakline = false;
    /// <summary>
    /// Reply flags polled by RefreshRecive: g_recivesave answers a save, g_recivereset answers a
    /// reset, and g_result tells whether that reply succeeded. Each one is cleared once handled.
    /// </summary>
    public static bool g_recivesave = false;
    public static bool g_recivereset = false;
    public static bool g_result = false;
    /// <summary>
    /// Skill being dragged or about to be equipped; dropother places it in slot g_dropindex and
    /// then clears it together with g_clickatlas and g_spritname.
    /// </summary>
    public static Z_Skill_Main g_clickdata;
    /// <summary>
    /// Target index in the working arrays for the next dropother or skillpackdrop, or -1 for none;
    /// both methods return at once on -1 and reset it after use.
    /// </summary>
    public static int g_dropindex = -1;
    public static string g_spritname = string.Empty;
    /// <summary>
    /// Slot index staged for OnDrop, which copies it into g_dropindex to unequip that slot and then
    /// sets it back to -1.
    /// </summary>
    public static int g_droptempindex = -1;
    public static UIAtlas g_clickatlas;
    /// <summary>
    /// True while a level-up from AddBtn is playing; AddBtn and ExitBtn do nothing while it is set,
    /// and SetSelect uses it to refresh the description with addshow instead of show.
    /// </summary>
    public static bool g_isup = false;
    public static C_OneSkillPack g_selectpack;
    /// <summary>
    /// Skill currently selected in the list; null means no selection, which SetSelect lays out
    /// separately. updonghua may replace it with a new object for the next level.
    /// </summary>
    public static Z_Skill_Main g_selectdata;
    public static int g_defaultskillid = 0;
    /// <summary>
    /// Local copy of the player's skill points, lowered by each level-up and sent with OkSave.
    /// </summary>
    public static int g_skillpoint = 0;


    public UISprite[] m_menuebgs;
    public UILabel[] m_menuetitles;
    public C_OneSkillPack[] m_jichuskillpacks;
    public GameObject m_enable;
    public C_SkillDrop m_basepas;
    public C_SkillDrop[] m_drops;
    public C_SkillPacks m_showpacks;
    public C_SkillDrop m_dazhao;
    public C_SkillDrop m_houtiao;
    public GameObject m_jichupanel;

    public UILabel m_shengdian;
    public Transform m_shengdianico;

    public UISprite[] m_jichushow;
    public UISprite[] m_jichuico;
    private Z_Skill_Main m_jichu1;
    private Z_Skill_Main m_jichu2;
    public GameObject m_jichubangzhu01;
    public GameObject m_jichubangzhu02;
    public GameObject m_combangzhu03;
    public GameObject m_miaoshubangzhu;

    public UILabel m_jinengdian;

    public BoxCollider m_donghuacolider;
    public UISprite m_moveico;
    public GameObject m_detailobj;
    public C_Skill_Miaoshu m_skillmiaoshu;
    public C_JieSuoDetail m_jiesuodetail;

    public C_CenterSkillManager m_centerskillmanager;

    public C_UseSkillMonoManager m_useskillmanager;

    public Z_Skill_PlayerShow m_skillmanager;
    public GameObject m_uptexiao;
    //  ICON移动相关
    public C_MoveManager m_movemanager;
    //  更换技能位置的动画
    public GameObject skills_01_go;
    public GameObject skills_02_go;
    public Camera player_camera;

    public GameObject m_skillhelp;
    /// <summary>
    /// Fresh copies of the learned skills, built by Init; level-ups change these and leave the
    /// player's list untouched until a save succeeds.
    /// </summary>
    private List<Z_Skill_Main> m_showlist = new List<Z_Skill_Main>();
    private List<GameObject> m_skillsobj = new List<GameObject>();
    private int m_selecttype = 1;
    public GameObject m_detailall;
    public GameObject m_userbtns;

    /// <summary>
    /// Animation countdown from 1 to below 0; at m_speed, which is 1/1.5 per second, it lasts about
    /// 1.5 seconds.
    /// </summary>
    float m_donghuatime = 1;

    Vector3[] positions = new Vector3[]
    {
        new Vector3(0, 131.25f, 0),
        new Vector3(0, 130, 0),
        new Vector3(-200, 100, 0),
        new Vector3(-180, 185, 0),
        new Vector3(-130, 255, 0),
        new Vector3(-45, 295, 0),
        new Vector3(45, 295, 0),
        new Vector3(130, 255, 0),
        new Vector3(180, 185, 0),
        new Vector3(200, 100, 0)
    };
    /// <summary>
    /// Chooses which of the two skill groups Update keeps at the origin; the other group is parked
    /// at (10000, 10000).
    /// </summary>
    bool skills_show_01 = true;

	void OnDestroy()
	{
        // Static fields outlive this component, so its references to scene objects are dropped
        // here.
        g_selectpack = null;
        g_clickatlas = null;
	}

	void Start () {
        // Looks up the scene object named Camera, hands it to every anchor, and leaves each anchor
        // disabled.
        Camera cam = GameObject.Find("Camera").camera;
        for (int i = 0; i < m_anchors.Length; i++)
        {
            m_anchors[i].uiCamera = cam;
            m_anchors[i].enabled = false;
        }
    }

    public void ShowPlayerCamera()
    {
        if (player_camera != null)
        {
            player_camera.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Runs three independent checks each frame: a pending g_breakline reopen, the preview
    /// animation countdown, and keeping the visible skill group at the origin.
    /// </summary>
    void Update()
    {
        if (g_breakline)
        {
            g_breakline = false;
            g_isup = false;
            show();
        }
        if (m_isdonghua)
        {
            // Example: at 60 frames per second each frame removes about 0.011, so the countdown
            // ends after roughly 90 frames.
            m_donghuatime -= Time.deltaTime * m_speed;
            if (m_donghuatime < 0)
            {
                m_isdonghua = false;
                m_donghuatime = 1;
                m_donghuacolider.enabled = true;
                // Slides both panels back from where DongHuaBtn moved them; setcancontrol hides
                // the input blocker m_enable once the 0.5 second tweens end.
                Z_Tools.playPositionAnim(m_detailall, 0.5f, m_detailall.transform.localPosition, new Vector3(0f, m_detailall.transform.localPosition.y, m_detailall.transform.localPosition.z), UITweener.Method.Linear);
                Z_Tools.playPositionAnim(m_userbtns, 0.5f, m_userbtns.transform.localPosition, new Vector3(11f, m_userbtns.transform.localPosition.y, m_userbtns.transform.localPosition.z), UITweener.Method.Linear);
                Invoke("setcancontrol", 0.5f);

            }
        }

        if (skills_show_01)
        {
            // Positions are only rewritten when the group that should be visible has been moved,
            // so they are not reassigned every frame.
            if (skills_01_go.transform.localPosition.x != 0)
            {
                skills_01_go.transform.localPosition = Vector3.zero;
                skills_02_go.transform.localPosition = new Vector3(10000, 10000, 0);
            }
        }
        else
        {
            if (skills_02_go.transform.localPosition.x != 0)
            {
                skills_01_go.transform.localPosition = new Vector3(10000, 10000, 0);
                skills_02_go.transform.localPosition = Vector3.zero;
            }
        }
    }

    public void setcancontrol()
    {
        m_enable.SetActive(false);
    }
    /// <summary>
    /// Must run before any slot edit: it sizes the working arrays to the player's equipped id array
    /// and copies ids and skill objects by index, so later edits never touch the player data
    /// directly.
    /// </summary>
    public void Init()
    {
        g_skillpoint = Z_Player_Manager.getInstants().getSkillManager().m_currentpoint;

        m_tempuseids = new int[Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids.Length];
        m_tempusekillmanilist = new Z_Skill_Main[Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids.Length];
        for (int i = 0; i < Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids.Length; i++)
        {
            m_tempuseids[i] = Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[i];
            m_tempusekillmanilist[i] = Z_Player_Manager.getInstants().getUseSkill().use_skill_list[i];
        }
        m_tempuserskilllist = Z_Player_Manager.getInstants().getSkillManager().skill_main_list;
        m_showlist.Clear();
        if (m_tempuserskilllist == null || m_tempuserskilllist.Count == 0)
        {
            m_showpacks.shownull();
        }
        else
        {
            for (int i = 0; i < m_tempuserskilllist.Count; i++)
            {
                // Each entry is rebuilt from its data and level so the list can be changed freely;
                // with no learned skills the pack shows its empty state and m_showlist stays
                // empty.
                Z_Skill_Main datamiandata = m_tempuserskilllist[i] as Z_Skill_Main;
                Z_Skill_Main showdata = new Z_Skill_Main();
                showdata.Init(datamiandata.data);
                showdata.SetCurrentLv(datamiandata.GetCurrentLV());
                m_showlist.Add(showdata);
            }
            m_skillsobj = m_showpacks.show(m_showlist, packdown, packup, SetSelect);
        }
		
        for (int i = 0; i < m_drops.Length; i++)
        {
            // General slots get the equip and unequip callbacks; the two special slots, numbered
            // 10 and 11, are set up without callbacks.
            m_drops[i].Init(i, skillpackdrop, dropother, packdown, packup);
        }
        m_dazhao.Init(10, null, null, null, null);
        m_houtiao.Init(11, null, null, null, null);
        ResetSuo();
        // Slots beyond the equipped array are shown empty instead of reading past its end.
        for (int i = 0; i < m_drops.Length; i++)
        {
            if (i >= m_tempusekillmanilist.Length)
            {
                m_drops[i].SetData(null);
            }
            else
            {
                m_drops[i].SetData(m_tempusekillmanilist[i]);
            }
        }
        // The last two working entries belong to the m_dazhao and m_houtiao slots.
        m_dazhao.SetData(m_tempusekillmanilist[m_tempusekillmanilist.Length - 2]);
        m_houtiao.SetData(m_tempusekillmanilist[m_tempusekillmanilist.Length - 1]);

        skills_show_01 = true;
    }

    /// <summary>
    /// Unlocks as many general slots as GetOpenCount reports, starting at slot 2, and locks the
    /// rest. Example: a count of 3 opens slots 2, 3 and 4 and locks slot 5 onward.
    /// </summary>
    public void ResetSuo()
    {
        int opencount = GetOpenCount();
        for (int i = 2; i < opencount + 2; i++)
        {
            m_drops[i].SetOpen(true);
        }
        for (int i = opencount + 2; i < m_drops.Length; i++)
        {
            m_drops[i].SetOpen(false);
        }
        // Each special slot opens only when its working entry exists and has a level above 0.
        if (m_tempusekillmanilist[m_tempusekillmanilist.Length - 2] == null || m_tempusekillmanilist[m_tempusekillmanilist.Length - 2].GetCurrentLV() == 0)
        {
            m_dazhao.SetOpen(false);
        }
        else
        {
            m_dazhao.SetOpen(true);
        }

        if (m_tempusekillmanilist[m_tempusekillmanilist.Length - 1] == null || m_tempusekillmanilist[m_tempusekillmanilist.Length - 1].GetCurrentLV() == 0)
        {
            m_houtiao.SetOpen(false);
        }
        else
        {
            m_houtiao.SetOpen(true);
        }
        m_changebtn.SetActive(true);
    }

    /// <summary>
    /// Counts learned skills (level above 0) in m_showlist, skipping the first two and the last two
    /// entries; with four or fewer entries the loop does not run and the count is 0.
    /// </summary>
    public int GetOpenCount()
    {
        int usecount = 0;
        for (int i = 2; i < m_showlist.Count - 2; i++)
        {
            Z_Skill_Main mdata = m_showlist[i];
            if (mdata.GetCurrentLV() > 0)
            {
                usecount++;
            }
        }
        return usecount;
    }
    /// <summary>
    /// Entry point for opening the screen: it clears the pending flags, rebuilds all data through
    /// WuXueBtn and Init, and schedules SetSelect 0.4 seconds later.
    /// </summary>
    public void show()
    {
        g_breakline = false;
        g_isup = false;

        C_CommMainbgManager.SetShow(1);

        gameObject.SetActive(true);
        SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("jineng"), "");
        m_enable.SetActive(false);

        Player_JieSuoInfo.getInstants().CloseSkill();

        //  停止更新大厅界面
        Const.setUpdateHallUpInfo(true, Const.HallUpdateType.HUT_LEFT_DOWN_BOTTOM);
        
       	WuXueBtn();
        m_skillmanager.show();
		isShowSkill = true;
        //  设置UI焦点区重新开始检测碰撞
        m_skillmanager.press_controller.isSkillScene = true;

        // Makes the first SetSelect use addshow and makes DongHuaBtn ignore its next call;
        // SetSelect clears the flag only when a skill is selected.
        m_isfirst = true;

        Invoke("SetSelect", 0.4f);

        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("14", "jineng");
        m_uplv = 0;
    }

    /// <summary>
    /// Clears g_defaultskillid and the scene flag set by show; the hide action is removed from the
    /// hall's list only when both the level manager and the hall manager exist.
    /// </summary>
    public void hide()
    {
        C_CommMainbgManager.SetHide();
        gameObject.SetActive(false);
		isShowSkill = false;
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
        m_skillmanager.ClearBullet();
        m_skillmanager.hidePlayer();
        m_skillmanager.press_controller.isSkillScene = false;
        g_defaultskillid = 0;
    }
    /// <summary>
    /// Rebuilds the data with Init, resets the panels to the no-selection state and updates the
    /// point label.
    /// </summary>
    public void WuXueBtn()
    {
        Init();
        m_selecttype = 1;
        m_skillmiaoshu.hide();
        m_centerskillmanager.show(null, null, null);
        m_useskillmanager.show();

        m_shengdian.text = g_skillpoint.ToString();
        // Shifts the point icon 5 units per extra digit: 7 points leave it at 0, 57 move it to 5,
        // 570 to 10, and 1000 or more to 15.
        if (g_skillpoint < 10)
        {
            m_shengdianico.localPosition = new Vector3(0, 0, 0);
        }
        else if (g_skillpoint < 100)
        {
            m_shengdianico.localPosition = new Vector3(5, 0, 0);
        }
        else if (g_skillpoint < 1000)
        {
            m_shengdianico.localPosition = new Vector3(10, 0, 0);
        }
        else
        {
            m_shengdianico.localPosition = new Vector3(15, 0, 0);
        }
    }
    public void BianJiBtn()
    {
        m_useskillmanager.show();
    }

    /// <summary>
    /// Marks one tab as selected: every background first has its "1" characters swapped for "2" and
    /// gets the plain label style, then the chosen index swaps "2" back to "1" and gets the
    /// selected style. index must be valid for both arrays.
    /// </summary>
    public void setbg(int index)
    {
        for (int i = 0; i < m_menuebgs.Length; i++)
        {
            m_menuebgs[i].spriteName = m_menuebgs[i].spriteName.Replace("1", "2");
            m_menuetitles[i].color = Const.btn_white_label_color;
            m_menuetitles[i].transform.localPosition = Const.btn_hui_label_position;
            m_menuetitles[i].transform.localScale = Const.btn_hui_label_scal;
        }
        m_menuebgs[index].spriteName = m_menuebgs[index].spriteName.Replace("2", "1");
        m_menuetitles[index].color = Const.btn_yellow_label_color;
        m_menuetitles[index].transform.localPosition = Const.btn_select_label_position;
        m_menuetitles[index].transform.localScale = Const.btn_select_label_scal;
    }

    /// <summary>
    /// Called when a drag starts; the cursor shows the dragged icon from g_clickatlas and
    /// g_spritname at scale 100.
    /// </summary>
    public void packdown()
    {
        m_showpacks.EnableSpringPanel();
        Vector3 showscal = new Vector3(100, 100, 100);
        C_UICursor.Set(g_clickatlas, g_spritname, showscal);
    }
    /// <summary>
    /// Called when a drag ends; clearing the click data is delayed 0.2 seconds so that a dropother
    /// fired by the same release can run first.
    /// </summary>
    public void packup()
    {
        C_UICursor.Clear(1);
        StartCoroutine("waitsecond");
    }
    IEnumerator waitsecond()
    {
        yield return new WaitForSeconds(0.2f);
        // If a drop happened within that window, the data was already used and only the flag is
        // reset; otherwise the drag was abandoned and the click data is dropped.
        if (m_dropother)
        {
            m_dropother = false;
        }
        else
        {
            g_clickdata = null;
            g_clickatlas = null;
            g_spritname = string.Empty;
        }
    }
	//	装备技能操作
    public void dropother()
    {
        // Equips g_clickdata into slot g_dropindex. Skills are compared by id / 100, so 1203 and
        // 1207 count as the same skill. If that skill already sits in another slot, that slot
        // receives whatever the target slot held, so the two swap. Example: slot 3 holds skill 12
        // and slot 5 holds skill 15; dragging 12 onto slot 5 leaves 15 in slot 3 and 12 in slot 5.
        if (g_dropindex == -1)
        {
            return;
        }
        m_dropother = true;
        int olddropweizhi = -1;
        for (int i = 0; i < m_tempusekillmanilist.Length; i++)
        {
            if (m_tempusekillmanilist[i] == null)
            {
                continue;
            }
            if ((m_tempusekillmanilist[i].data.getID() / 100) == (g_clickdata.data.getID() / 100))
            {
                olddropweizhi = i;
                break;
            }
        }
        if (olddropweizhi != -1)
        {
            m_tempusekillmanilist[olddropweizhi] = m_tempusekillmanilist[g_dropindex];
            m_tempuseids[olddropweizhi] = m_tempuseids[g_dropindex];
        }

        m_tempusekillmanilist[g_dropindex] = g_clickdata;
        m_tempuseids[g_dropindex] = g_clickdata.data.getID();

        // All drag state is reset before SetDrop redraws the slots from the working arrays.
        g_dropindex = -1;

        g_clickdata = null;
        g_clickatlas = null;
        g_spritname = string.Empty;

        SetDrop();
    }
	//	技能包中的技能卸下操作
    public void skillpackdrop()
    {
        // Empties slot g_dropindex in both working arrays (id 0 marks an empty slot), refreshes
        // the selected skill's description and redraws the slots.
        if (g_dropindex == -1)
        {
            return;
        }
        m_tempusekillmanilist[g_dropindex] = null;
        m_tempuseids[g_dropindex] = 0;
        g_dropindex = -1;

        if (g_selectdata != null)
        {
            m_skillmiaoshu.addshow(g_selectdata);
        }

        SetDrop();
    }
    /// <summary>
    /// Writes the first two working ids into the player's equipped ids, then each general slot's
    /// displayed skill, with slot i going to entry i + 2; an empty slot writes 0.
    /// </summary>
    public void SetSkill()
    {
		Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[0] = m_tempuseids[0];
		Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[1] = m_tempuseids[1];
        for (int i = 0; i < m_drops.Length; i++)
        {
            if (m_drops[i].m_skilldata == null)
            {
				Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[i + 2] = 0;
            }
            else
            {
				Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[i + 2] = m_drops[i].m_skilldata.data.getID();
            }
        }
    }
    /// <summary>
    /// Lays out the slots for g_selectdata: which of the base passive and slots 0 and 1 are
    /// visible, whether the general slots get SetApl(true), and which description panel shows. It
    /// also runs 0.4 seconds after show and 1 second into a level-up.
    /// </summary>
    public void SetSelect()
    {
        m_jichubangzhu01.SetActive(true);
        m_jichubangzhu02.SetActive(true);
        m_dazhao.SetApl(true);
        m_houtiao.SetApl(true);
        if (g_selectdata == null)
        {
            m_donghuacolider.gameObject.SetActive(false);
            m_basepas.gameObject.SetActive(true);
            m_basepas.SetApl(true);
            m_drops[0].gameObject.SetActive(false);
            m_drops[1].gameObject.SetActive(false);
            for (int i = 2; i < m_drops.Length; i++)
            {
                m_drops[i].gameObject.SetActive(true);
                m_drops[i].SetApl(false);
            }
            m_skillmiaoshu.hide();
            m_centerskillmanager.show(null, null, null);
            m_miaoshubangzhu.SetActive(false);

            return;
        }
        m_miaoshubangzhu.SetActive(true);
        m_moveico.spriteName = g_selectdata.data.getSkillicon();
        m_donghuacolider.gameObject.SetActive(true);
        // A skill still at level 0 that Z_Skill_Manager.CheckJieSuo rejects shows the unlock
        // details instead of the description; the two branches differ only in using addshow or
        // show.
        if (g_isup||m_isfirst)
        {
            m_isfirst = false;
            if (g_selectdata.GetCurrentLV() == 0 && Z_Skill_Manager.CheckJieSuo(g_selectdata.GetID()) == false)
            {
                m_skillmiaoshu.gameObject.SetActive(false);
                m_jiesuodetail.show(g_selectdata);
            }
            else
            {
                m_skillmiaoshu.gameObject.SetActive(true);
                m_skillmiaoshu.addshow(g_selectdata);
                m_jiesuodetail.hide();
            }
        }
        else
        {
            if (g_selectdata.GetCurrentLV() == 0 && Z_Skill_Manager.CheckJieSuo(g_selectdata.GetID()) == false)
            {
                m_skillmiaoshu.gameObject.SetActive(false);
                m_jiesuodetail.show(g_selectdata);
            }
            else
            {
                m_skillmiaoshu.gameObject.SetActive(true);
                m_skillmiaoshu.show(g_selectdata);
                m_jiesuodetail.hide();
            }
        }
        
        m_centerskillmanager.show(g_selectdata, packdown, packup);
        m_centerskillmanager.m_icobg.enabled = false;
        // Types 1 and 2 use slots 0 and 1, while types 99 and 98 use m_dazhao and m_houtiao, which
        // preview the selection; any other type is a general skill.
        int typeid = Z_Skill_Manager.GetTypeByID(g_selectdata.data.getID());
        if (typeid == 1)
        {
            m_basepas.gameObject.SetActive(false);
            m_drops[0].gameObject.SetActive(true);
            m_drops[1].gameObject.SetActive(false);
            m_combangzhu03.SetActive(true);
            for (int i = 2; i < m_drops.Length; i++)
            {
                m_drops[i].gameObject.SetActive(true);
                m_drops[i].SetApl(true);
            }
            m_centerskillmanager.SetVisible(false);
            m_centerskillmanager.SetEnable(false);

            //  通知引导脚本继续引导
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "baseskill");
        }
        else if (typeid == 2)
        {
            m_basepas.gameObject.SetActive(false);
            m_drops[0].gameObject.SetActive(false);
            m_drops[1].gameObject.SetActive(true);
            m_combangzhu03.SetActive(true);
            for (int i = 2; i < m_drops.Length; i++)
            {
                m_drops[i].gameObject.SetActive(true);
                m_drops[i].SetApl(true);
            }
            m_centerskillmanager.SetVisible(false);
            m_centerskillmanager.SetEnable(false);
        }
        else if (typeid == 99)
        {
            m_dazhao.SetApl(false);
            m_dazhao.SetData(g_selectdata);
            m_basepas.gameObject.SetActive(true);
            m_drops[0].gameObject.SetActive(false);
            m_drops[1].gameObject.SetActive(false);

            m_jichubangzhu01.SetActive(false);
            m_jichubangzhu02.SetActive(false);
            m_combangzhu03.SetActive(false);
            for (int i = 2; i < m_drops.Length; i++)
            {
                m_drops[i].gameObject.SetActive(true);
                m_drops[i].SetApl(true);
            }
            m_centerskillmanager.SetVisible(false);
            m_centerskillmanager.m_icobg.enabled = true;
            m_centerskillmanager.SetEnable(false);
        }
        else if (typeid == 98)
        {
            m_houtiao.SetApl(false);
            m_houtiao.SetData(g_selectdata);
            m_basepas.gameObject.SetActive(true);
            m_drops[0].gameObject.SetActive(false);
            m_drops[1].gameObject.SetActive(false);
            m_jichubangzhu01.SetActive(false);
            m_jichubangzhu02.SetActive(false);
            m_combangzhu03.SetActive(false);
            for (int i = 2; i < m_drops.Length; i++)
            {
                m_drops[i].gameObject.SetActive(true);
                m_drops[i].SetApl(true);
            }
            m_centerskillmanager.SetVisible(false);
            m_centerskillmanager.m_icobg.enabled = true;
            m_centerskillmanager.SetEnable(false);
        }
        else
        {
            // General skill: the base passive is shown and the general slots get SetApl(false), as
            // with no selection.
            m_basepas.gameObject.SetActive(true);
            m_basepas.SetApl(true);
            m_drops[0].gameObject.SetActive(false);
            m_drops[1].gameObject.SetActive(false);
            m_combangzhu03.SetActive(true);
            for (int i = 2; i < m_drops.Length; i++)
            {
                m_drops[i].gameObject.SetActive(true);
                m_drops[i].SetApl(false);
            }
            m_centerskillmanager.SetVisible(false);
        }
        // Finds the selection's position in m_showlist by exact id; if several entries match the
        // last one wins, and if none match, index 0 is highlighted.
        int selectindex = 0;
        for (int i = 0; i < m_showlist.Count; i++)
        {
            if (m_showlist[i].data.getID() == g_selectdata.data.getID())
            {
                selectindex = i;
            }
        }
        m_showpacks.SetSelect(selectindex);
    }
    /// <summary>
    /// Redraws every general slot from the working list by matching index, then the two special
    /// slots from its last two entries, and updates the centre panel. Every slot index must exist
    /// in m_tempusekillmanilist.
    /// </summary>
    public void SetDrop()
    {
        for (int i = 0; i < m_drops.Length; i++)
        {
            m_drops[i].SetData(m_tempusekillmanilist[i]);

        }
        m_dazhao.SetData(m_tempusekillmanilist[m_tempusekillmanilist.Length - 2]);
        m_houtiao.SetData(m_tempusekillmanilist[m_tempusekillmanilist.Length - 1]);

        m_centerskillmanager.show(g_selectdata, packdown, packup);

    }
    
	public void RefreshIsEquip()
	{
		m_showpacks.RefreshIsEquip();
		m_skillmiaoshu.RefreshIsEquip();
	}

	/// <summary>
	/// Starts a level-up for the selection unless one is already running. A level-0 skill is
	/// checked by its own id and must pass CheckJieSuo; a learned skill is checked by the next id,
	/// so 1203 checks 1204. C_OneSkillPack.CheckShowAdd must approve before g_isup is set and
	/// updonghua starts.
	/// </summary>
	public void AddBtn()
    {
        if (g_selectdata != null&&g_isup==false)
        {
            int loadid = g_selectdata.GetID();
            if (g_selectdata.GetCurrentLV() == 0)
            {
                if (Z_Skill_Manager.CheckJieSuo(loadid) == false)
                {
                    return;
                }
            }
            else
            {
                loadid++;
            }
            if (C_OneSkillPack.CheckShowAdd(loadid))
            {
                m_skillmiaoshu.SetBoxColider();
                g_isup = true;
                StartCoroutine("updonghua");
                
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "xuexiskill");
            }
            else
            {
                return;
            }
        }
    }
    /// <summary>
    /// Applies the level-up to the working copies at once, plays the effects for 1 second, then
    /// refreshes the layout and clears g_isup.
    /// </summary>
    IEnumerator updonghua()
    {
        int currentlv = g_selectdata.GetCurrentLV();
        int selectindex = -1;
        for (int i = 0; i < m_showlist.Count; i++)
        {
            if (m_showlist[i].data.getID() == g_selectdata.data.getID())
            {
                selectindex = i;
                break;
            }
        }
        // Learning a skill sets level 1 on the same object; any later level replaces g_selectdata
        // with a new object built from the data of id + 1.
        if (currentlv == 0)
        {
            g_selectdata.SetCurrentLv(1);
            G_MusicManager.playEffectMusic("sys08",true,false,0);
        }
        else
        {
            G_MusicManager.playEffectMusic("sys07", true, false, 0);
            int skillid = g_selectdata.data.getID();
            Z_Skill_main_data_Info adddata = Z_Skill_main_data_control.getInstants().GetDataByID(skillid + 1);
            if (adddata != null)
            {
                g_selectdata = new Z_Skill_Main();
                g_selectdata.Init(adddata);
            }
        }
        m_showlist[selectindex] = g_selectdata;
        // The cost deducted is the one stored on the resulting level's data.
        g_skillpoint -= g_selectdata.data.getLvupcost2();
        LogSender.getInstants().sendLog("skill;" + g_selectdata.data.getSkillname() + ";skilllv;" + g_selectdata.GetCurrentLV() + 
                                        ";skillcost;" + g_selectdata.data.getLvupcost2());
        m_shengdian.text = g_skillpoint.ToString();
        // Typed skills are written straight into their fixed slots: 0 and 1 for types 1 and 2, 10
        // for type 99 and 11 for type 98. These last two are the m_dazhao and m_houtiao entries
        // when the arrays hold 12 entries.
        int typeid = Z_Skill_Manager.GetTypeByID(g_selectdata.data.getID());
        if (typeid == 1)
        {
            m_tempuseids[0] = g_selectdata.GetID();
            m_tempusekillmanilist[0] = g_selectdata;
        }
        else if (typeid == 2)
        {
            m_tempuseids[1] = g_selectdata.GetID();
            m_tempusekillmanilist[1] = g_selectdata;
        }
        else if (typeid == 98)
        {
            m_tempuseids[11] = g_selectdata.GetID();
            m_tempusekillmanilist[11] = g_selectdata;
        }
        else if (typeid == 99)
        {
            m_tempuseids[10] = g_selectdata.GetID();
            m_tempusekillmanilist[10] = g_selectdata;
        }
        m_showpacks.Refreshdata(selectindex, g_selectdata, packdown,packup,SetSelect);
        m_showpacks.RefreshCanShengji ();
        // RefreshUseSkill rebinds every equipped slot to the new level object before SetDrop
        // redraws the slots.
        RefreshUseSkill();
        SetDrop();
        g_selectpack.m_uptexiao.SetActive(true);
        m_uptexiao.SetActive(true);
        yield return new WaitForSeconds(1f);
        SetSelect();
        m_uptexiao.SetActive(false);
        g_selectpack.m_uptexiao.SetActive(false);
        g_isup = false;
        // A newly learned general skill opens one more slot and is equipped into the first empty
        // one. Example: if GetOpenCount now returns 3, slot 4 opens, the last of slots 2 to 4. The
        // change button shows only when more than 4 slots are open.
        if (g_selectdata.GetCurrentLV() == 1)
        {
            string showlabel = Z_Tools.ui_chars_get("gongxinihuodexinjinengxxx").Replace("[XXX]", g_selectdata.data.getSkillname());
            Z_Tip_Manager.getInstants().StartTipLabel(showlabel, 0, false);
            if (typeid == 1 || typeid == 2)
            {

            }
            else if (typeid == 98 || typeid == 99)
            {
                
            }
            else
            {
                int opencount = GetOpenCount();
                m_drops[opencount + 1].SetOpen(true);
                ZhuangBei();
                this.m_changebtn.SetActive(opencount > 4);
            }
        }
        else
        {
            string showlabel = Z_Tools.ui_chars_get("xxxjinengyijingshengdaoxxji").Replace("[XXX]", g_selectdata.data.getSkillname());
            showlabel = showlabel.Replace("[XX]", g_selectdata.GetCurrentLV().ToString());
            Z_Tip_Manager.getInstants().StartTipLabel(showlabel, 0, false);
        }

        m_uplv++;
    }

    /// <summary>
    /// Asks for confirmation; hide_time is raised while the dialog is open, and both answers set it
    /// back to 0.
    /// </summary>
    public void ResetBtn()
    {
        C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("quedingchongzhijineng"), OkReset, ExitReset);
        m_skillmanager.hide_time = 100000;
    }

    public void ExitReset()
    {
        m_skillmanager.hide_time = 0;
    }
    /// <summary>
    /// Sends the reset request, shows the wait dialog and polls for the reply in RefreshRecive.
    /// </summary>
    public void OkReset()
    {
        Z_Player_Manager.getInstants().getSkillManager().sendResetWuXue();
        C_WaiteControl.ShowDialog();
        m_waitetime = 0;
        m_iswaite = true;
        StartCoroutine("RefreshRecive");
        m_skillmanager.hide_time = 0;
    }

    /// <summary>
    /// Polls every 0.02 seconds while m_iswaite is set; the loop ends only when a save or reset
    /// reply flag arrives.
    /// </summary>
    IEnumerator RefreshRecive()
    {
        while (m_iswaite)
        {
            if (g_recivesave)
            {
                C_WaiteControl.HideDialog();
                m_iswaite = false;
                m_waitetime = 0;
                g_recivesave = false;
                if (g_result)
                {
                    g_result = false;
                    // A successful save writes each working skill into the player's list at the
                    // entry that CheckIDEquil matches, then copies the working equipped ids and
                    // looks up the matching player skill objects for them.
                    for (int i = 0; i < m_showlist.Count; i++)
                    {
                        for (int j = 0; j < Z_Player_Manager.getInstants ().getSkillManager().skill_main_list.Count; j++)
                        {
                            if (Z_Skill_Manager.CheckIDEquil((Z_Player_Manager.getInstants().getSkillManager().skill_main_list[j] as Z_Skill_Main).GetID(), m_showlist[i].GetID()))
                            {
                                Z_Player_Manager.getInstants().getSkillManager().skill_main_list[j] = m_showlist[i];
                                break;
                            }
                        }
                    }
                    for (int i = 0; i < m_tempuseids.Length; i++)
                    {
                        Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[i] = m_tempuseids[i];
                        Z_Player_Manager.getInstants().getUseSkill().use_skill_list[i] = Z_Player_Manager.getInstants().getSkillManager().GetSkillMainByID(m_tempuseids[i]);
                    }
                    Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_levelUpSkill, 0, 1);
                    OkExit();
                    Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants());
                }
				else
				{
					// On a failed save the screen stays open and the working copies are kept; only
					// the guide is notified.
					C_NewbieGuideManager.SetBreakLine(2, "19");
				}
            }
            if (g_recivereset)
            {
                C_WaiteControl.HideDialog();
                m_iswaite = false;
                m_waitetime = 0;
                g_recivereset = false;
                if (g_result)
                {
                    g_result = false;
                    // A successful reset rebuilds the screen from the player's reset data, and
                    // WuXueBtn runs Init again itself. isSkillNeedCal is set only around the
                    // battle value calculation.
                    Z_Player_Manager.getInstants().getSkillManager().ResetWuXueSkill();
                    Init();
                    WuXueBtn();
                    Z_Player_Manager.getInstants().getPlayer_fight_battleValue().isSkillNeedCal = true;
                    Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants());
                    Z_Player_Manager.getInstants().getPlayer_fight_battleValue().isSkillNeedCal = false;
                }
            }
            yield return new WaitForSeconds(0.02f);
        }
    }

    /// <summary>
    /// Rebinds each working slot to the learned skill in m_showlist with the same id / 100 group,
    /// taking that skill's current id; a slot whose skill is not learned there becomes 0 and null.
    /// Example: slot id 1203 with 1204 learned in the list becomes 1204.
    /// </summary>
    public void RefreshUseSkill()
    {
        for (int i = 0; i < m_tempuseids.Length; i++)
        {
            Z_Skill_Main temp = GetUseSkillByid(m_tempuseids[i]);
            if (temp == null)
            {
                m_tempuseids[i] = 0;
                m_tempusekillmanilist[i] = null;
            }
            else
            {

                m_tempuseids[i] = temp.GetID();
                m_tempusekillmanilist[i] = temp;
            }
        }
    }

    /// <summary>
    /// Returns the first m_showlist entry above level 0 whose id / 100 equals skillid / 100, or
    /// null if there is none.
    /// </summary>
    public Z_Skill_Main GetUseSkillByid(int skillid)
    {
        for (int i = 0; i < m_showlist.Count; i++)
        {
            if (m_showlist[i].GetCurrentLV() <= 0)
            {
                continue;
            }
            if ((skillid / 100) == (m_showlist[i].GetID() / 100))
            {
                return m_showlist[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Ignored during a level-up. With changes it saves, and the screen then closes only after a
    /// successful save reply; otherwise it closes at once.
    /// </summary>
    public void ExitBtn()
    {
        if (g_isup)
        {
            return;
        }
        if (CheckChange())
        {
            OkSave();
        }
        else
        {
            OkExit();
        }
    }
    public void OkExit()
    {
        m_uplv = 0;
        hide();
    }
    /// <summary>
    /// Sends every working skill's id and level, the working equipped ids and the local point
    /// count, then waits for the reply in RefreshRecive.
    /// </summary>
    public void OkSave()
    {
        int[] ids = new int[m_showlist.Count];
        int[] lvs = new int[m_showlist.Count];
        for (int i = 0; i < m_showlist.Count; i++)
        {
            ids[i] = m_showlist[i].GetID();
            lvs[i] = m_showlist[i].GetCurrentLV();
        }
        Z_Player_Manager.getInstants().getSkillManager().sendSaveWuXueSkill(ids, lvs, m_tempuseids, g_skillpoint);
        C_WaiteControl.ShowDialog();
        m_waitetime = 0;
        m_iswaite = true;
        StartCoroutine("RefreshRecive");
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "oksaveskill");
    }

    /// <summary>
    /// Compares m_showlist with the player's list entry by entry, by index, id and level, then
    /// compares the working equipped ids with the player's; the first difference returns true.
    /// </summary>
    public bool CheckChange()
    {
        for (int i = 0; i < m_showlist.Count; i++)
        {
            Z_Skill_Main datamiandata = Z_Player_Manager.getInstants().getSkillManager().skill_main_list[i] as Z_Skill_Main;
            if (m_showlist[i].GetID() == datamiandata.GetID())
            {
                if (m_showlist[i].GetCurrentLV() != datamiandata.GetCurrentLV())
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        for (int i = 0; i < m_tempuseids.Length; i++)
        {
            if (m_tempuseids[i] != Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[i])
            {
                return true;
            }
        }
        return false;
    }
    bool m_isfirst = false;
    int m_uplv = 0;

    /// <summary>
    /// Speed of the preview countdown: 1 unit per 1.5 seconds.
    /// </summary>
    float m_speed = (1 / 1.5f);
    /// <summary>
    /// Plays the selected skill's preview: the panels slide off to x -500 and 500, the preview
    /// collider is disabled, and m_enable blocks input until Update ends the countdown. While
    /// m_isfirst is still set, the call only clears it.
    /// </summary>
    public void DongHuaBtn()
    {
        if (m_isfirst)
        {
            m_isfirst = false;
            return;
        }
        m_skillmanager.PlayAnim(g_selectdata);
        m_isdonghua = true;
        m_donghuatime = 1f;
        m_donghuacolider.enabled = false;
        m_enable.SetActive(true);
        Z_Tools.playPositionAnim(m_detailall, 0.5f, m_detailall.transform.localPosition, new Vector3(-500f, m_detailall.transform.localPosition.y, m_detailall.transform.localPosition.z), UITweener.Method.Linear);
        Z_Tools.playPositionAnim(m_userbtns, 0.5f, m_userbtns.transform.localPosition, new Vector3(500f, m_userbtns.transform.localPosition.y, m_userbtns.transform.localPosition.z), UITweener.Method.Linear);
    }

    /// <summary>
    /// Unequips the selection by exact id. g_dropindex must be set before skillpackdrop, which
    /// reads it and then resets it. Nothing happens if the id is not equipped.
    /// </summary>
    public void XieXia()
    {
        int index = -1;
        for (int i = 0; i < m_tempuseids.Length; i++)
        {
            if (g_selectdata.GetID() == m_tempuseids[i])
            {
                index = i;
                break;
            }
        }
        if (index != -1)
        {
            m_enable.SetActive(true);
            g_dropindex = index;			
            XieMoveEnd();
            skillpackdrop();
        }
    }

    public void XieMoveEnd()
    {
        m_skillmiaoshu.m_zhuangbeibtn.SetActive(true);
        m_skillmiaoshu.m_xiexiabtn.SetActive(false);
        m_enable.SetActive(false);
    }
    /// <summary>
    /// Runs dropother with the staged g_dropindex and g_clickdata, then swaps the description
    /// buttons to offer unequipping.
    /// </summary>
    public void ZhuangMoveEnd()
    {
        dropother();
        m_skillmiaoshu.m_zhuangbeibtn.SetActive(false);
        m_skillmiaoshu.m_xiexiabtn.SetActive(true);
        m_enable.SetActive(false);
    }
    
    /// <summary>
    /// Equips the selection into the first working slot from index 2 whose id is 0; slots 0 and 1
    /// are never chosen, and with no empty slot nothing happens.
    /// </summary>
    public void ZhuangBei()
    {
        int index = -1;
        for (int i = 2; i < m_tempuseids.Length; i++)
        {
            if (m_tempuseids[i] == 0)
            {
                index = i;
                break;
            }
        }
        if (index != -1)
        {
            m_enable.SetActive(true);
            g_dropindex = index;
            g_clickdata = g_selectdata;
            ZhuangMoveEnd();
        }
    }
	//	更换技能位置按钮
    public void ChangeSkillButton()
    {
        // Update picks up this toggle on the next frame and swaps which skill group sits at the
        // origin.
        skills_show_01 = !skills_show_01;
    }
    
    public GameObject reset_btn_go;
	public UIAnchor[] m_anchors;
	public GameObject m_changebtn;
    bool m_iswaite = false;
    float m_waitetime = 0;
    /// <summary>
    /// Static so that CheckISEquip can read it; it is null until Init first runs, and then has the
    /// same length as the player's equipped id array.
    /// </summary>
    public static int[] m_tempuseids = null;
    private Z_Skill_Main[] m_tempusekillmanilist = null;
    ArrayList m_tempuserskilllist = new ArrayList();

    public static bool isShowSkill = false;

    /// <summary>
    /// Shows the label for 3 seconds; a call while it is visible does nothing, so the hide timer is
    /// not restarted.
    /// </summary>
    public void jinengdian()
    {
        if (m_jinengdian.gameObject.activeSelf)
        {
            
        }
        else
        {
            m_jinengdian.gameObject.SetActive(true);
            Invoke("yincangjinengdian", 3);
        }
    }
    public void yincangjinengdian()
    {
        m_jinengdian.gameObject.SetActive(false);
    }
    /// <summary>
    /// Toggles the help panel; hide_time is raised while the panel is open and set to 0 when it
    /// closes, as in ResetBtn.
    /// </summary>
    public void HelpBtn()
    {
        if (m_skillhelp.activeSelf)
        {
            m_skillhelp.SetActive(false);
            m_skillmanager.hide_time = 0;
        }
        else
        {
            m_skillhelp.SetActive(true);
            m_skillmanager.hide_time = 100000;
        }
    }

    /// <summary>
    /// Handles a drop on this object: with a drag in progress and a staged slot, that slot is
    /// unequipped through skillpackdrop.
    /// </summary>
    private void OnDrop(GameObject drag)
    {
        if (g_clickdata != null && g_droptempindex != -1)
        {
            g_dropindex = g_droptempindex;
            skillpackdrop();
            g_droptempindex = -1;
        }
    }

    /// <summary>
    /// True when any working equipped id shares checkid's id / 100 group, so any level of an
    /// equipped skill counts.
    /// </summary>
    public static bool CheckISEquip(int checkid)
    {
		foreach (int id in m_tempuseids)
        {
            if ((id / 100) == (checkid / 100))
            {
                return true;
            }
        }
        return false;
    }

    public void gouchentianshu()
    {
        C_GoldAndExpManager.Showdetailmiaoshu(5);
    }

    /// <summary>
    /// Checks the selection's requirements in order and acts on the first unmet one. A missing
    /// actor level shows a tip. A missing transfer count opens the transfer screen if entry 22 of
    /// function_other_open is above 0, and shows a tip otherwise. A required quest opens the quest
    /// screen. Before navigating away, changes are saved or the screen is hidden.
    /// </summary>
    public void chakan()
    {
        Z_Skill_main_data_Info newinfo = g_selectdata.data;
        // The requirement string is split into integers; a nonzero first value means a quest is
        // required, and the second value is the quest id checked.
        int[] needrenwus = Z_Tools.SplitStringToIntArray(newinfo.getRidneed1());
        if (newinfo.getSkill() > Z_Player_Manager.getInstants().getPlayeInfo().getActorlv())
        {
            string canshu = Z_Tools.ui_chars_get("xxjikejieshougairenwu").Replace("[XXX]", newinfo.getSkill().ToString());
            Z_Tip_Manager.getInstants().StartTipLabel(canshu, 0, false);
            return;
        }
        else if (newinfo.getZhuanzhi() > Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_num())
        {
            //	如果专职系统已开启
            if (Z_Player_Function.getInstants().function_other_open[22] > 0)
            {
                if (CheckChange())
                {
                    OkSave();
                }
                else
                {
                    hide();
                }
                Z_Hall_MonoManager.Instance.ShowZhuanZhi();
            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0, false);
                return;
            }
            return;
        }
        else if (needrenwus[0] != 0 && (Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID(needrenwus[1]) != true))
        {
            if (CheckChange())
            {
                OkSave();
            }
            else
            {
                hide();
            }
            Z_Hall_MonoManager.Instance.shijierenwu();
            return;
        }
    }
}

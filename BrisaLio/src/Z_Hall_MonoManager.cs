/*
 * Runs the lobby screen. Start picks a layout from the screen's aspect ratio, resets many global
 * counters and flags, shows the side buttons that match open function slots, and sends the lobby's
 * server requests. After that, Update polls static flags raised by other code each frame. It
 * slides the two function-button tables, animates the exp bar, refreshes currency, ping and
 * badges, and opens queued popups once loading ends. Function buttons are built from
 * Z_Player_Function.function_open, and each click is routed back here by method name. Most open
 * methods check Const.GameActorControl, then reuse or instantiate a named panel and show it. They
 * register the panel through AddUIToList and AddHideActionToList, so hideAllAction can close all
 * of them together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Controller for the lobby screen. Many static flags are set elsewhere and consumed here, once per
/// frame, in Update. Each is cleared after it is handled, so setting one twice before the next
/// frame still triggers a single refresh.
/// </summary>
public class Z_Hall_MonoManager : MonoBehaviour
{
    /// <summary>
    /// Static, so it survives scene reloads. It is true only until the first Start that sees arena
    /// function 25 open; after that the new-player arena request is not sent again during this
    /// process.
    /// </summary>
    public static bool g_first = true;
    /// <summary>
    /// Icon path for the first tracked task, always prefixed with "Picture/". It is rewritten,
    /// together with g_changexunlu, whenever Update or UpdateLeftPanelRight refreshes the task
    /// list.
    /// </summary>
    public static string g_xunluname = string.Empty;
    /// <summary>
    /// Function slot that the next g_showguide request points at. Update formats it with two digits
    /// to find the matching base-table button, so it must be set before g_showguide is raised.
    /// </summary>
    public static int g_showid = -1;
    /// <summary>
    /// Slot whose guide marker the next g_hideguide request removes. Nothing happens unless it
    /// equals m_guidid at that moment.
    /// </summary>
    public static int g_hideid = -1;
    /// <summary>
    /// One-shot requests read in Update. g_leftshow sets the left panel's slide target to x 388,
    /// and g_lefthide sets it back to 0. If both are raised in the same frame, g_lefthide is
    /// handled second and wins.
    /// </summary>
    public static bool g_leftshow = false;
    public static bool g_lefthide = false;
    /// <summary>
    /// When raised, Update starts the OpenFunction unlock sequence on the next frame. That sequence
    /// reads C_NewbieGuideManager.g_finishguidefunction, so the guide must be set before this flag
    /// is raised.
    /// </summary>
    public static bool g_functionshow = false;
    public static bool g_changexunlu = false;
    public static bool g_showguide = false;
    /// <summary>
    /// Requests the enlarged guide marker pushed to z -200. Whichever sees it first clears it:
    /// ShowGuideFunction when it creates a new marker, or the g_showguide block in Update when a
    /// marker already exists.
    /// </summary>
    public static bool g_strength = false;
    public static bool g_hideguide = false;
    /// <summary>
    /// When raised, Update plays the one-second reveal on the side button that matches the finished
    /// guide's function id, then re-lays out the top buttons.
    /// </summary>
    public static bool g_updatefunction = false;
    /// <summary>
    /// Queues the tower panel. Update opens it with ShowDiYu(1) once loading has ended, then clears
    /// the flag.
    /// </summary>
    public static bool isShowDiYu = false;
    public static int ShowDiYuCengNum = 0;
    public static bool isShowNewZhang = false;
    public static int ShowNewZhang_num = 0;
    /// <summary>
    /// Parent of most panels opened here. Panels are first looked up among its children by name, so
    /// reopening one reuses the existing object instead of instantiating another.
    /// </summary>
    public Transform ComMainBg_tran;
    /// <summary>
    /// Shown while the jiange end time is positive, which UpdateUpInfo checks every frame.
    /// SetFengShengHuo also sets it directly.
    /// </summary>
    public GameObject JingJiEff_go;
    /// <summary>
    /// Set to true each time the role panel opens through Hall_Func_Btn08 or ShowMyRole. Nothing in
    /// this class sets it back to false.
    /// </summary>
    public bool isOpenPackage = false;
    public UISprite vip_buff_sp;
    public GameObject vip_buff_go;
    public UISprite vip_buff_jihuo_wz_sp;
    public GameObject UpTableGo;
    /// <summary>
    /// Target local position for the up table, of which UpdateFunctionButtons compares only y. When
    /// retracted it is 0 or 85 (see SetUPTableEndPosZero); when open it is 15 plus 70 for each up
    /// button.
    /// </summary>
    Vector3 UpTableEndPos;
    public GameObject BaseTableGo;
    /// <summary>
    /// Target local position for the base table: 0 when retracted, and minus 70 for each base
    /// button when open. BaseBtn_Right and BaseBtn_Left read the table's current x, zero or not, to
    /// decide whether to open or close.
    /// </summary>
    public Vector3 BaseTableEndPos = Vector3.zero;
    /// <summary>
    /// Target rotation for the arrow hall_func_btn03_go: 0 when the tables are retracted, 180 on z
    /// when they are open.
    /// </summary>
    Vector3 BaseTableEndAngle = Vector3.zero;
    float back_table_time = 1;
    float UpTableSpeed = 1600;
    /// <summary>
    /// Speed in units per second for both tables and for the arrow's rotation.
    /// UpdateFunctionButtons and OpenFunction both use it.
    /// </summary>
    float BaseTableSpeed = 1600;
    GameObject Func_Btn_Go;
    /// <summary>
    /// Guide marker prefab. It is loaded on the first ShowGuideFunction call and kept for every
    /// later marker.
    /// </summary>
    GameObject m_functionmonoshowprefab;
    public GameObject hall_func_btn03_go;
    /// <summary>
    /// Base and up button counts, rebuilt from function_open by UpdateFunctionButtons,
    /// UpdateFunctionCount and OpenFunction. SetBaseUpTablePos turns them into table targets, so
    /// stale counts give wrong slide distances.
    /// </summary>
    int countFuncDownBtnNum = 0;// 统计总数量
    int countFuncUpBtnNum = 0;
    /// <summary>
    /// Spacing between buttons on both tables, and the unit of every table offset.
    /// </summary>
    float func_width = 70;//每个功能的宽度
    public GameObject LeftPanelGo;
    Transform left_panel_right_go;
    UIPanel left_subpanel;
    UIDraggablePanel left_sub_dragpanel;
    /// <summary>
    /// Slide target for the left panel: zero when closed, x 388 when open.
    /// </summary>
    Vector3 LeftPanelRightEndPos = Vector3.zero;
    float left_panel_right_speed = 1600f;

    /// <summary>
    /// Tracked tasks from the last left-panel refresh. The whole list is replaced on every refresh.
    /// </summary>
    ArrayList tracking_task_list = new ArrayList();

    /// <summary>
    /// Row prefab for the left task list. It is loaded on the first missing row and reused for
    /// every later instance.
    /// </summary>
    GameObject left_rw_info_go;
    Vector3 First_Rw_Pos;
    float rw_info_height;
    /// <summary>
    /// Slot id of the current guide marker, or -1 when there is none. It is kept in step with
    /// m_guidobj wherever the marker is created or destroyed.
    /// </summary>
    int m_guidid = -1;
    GameObject m_guidobj;

    /// <summary>
    /// Panel objects opened from the lobby, oldest first. AddUIToList appends to it and destroys
    /// the oldest entry beyond max_ui_count. HideAllUI destroys every entry.
    /// </summary>
    ArrayList ui_list = new ArrayList();
    /// <summary>
    /// Hide callbacks for the open panels. hideAllAction runs them and then empties the list.
    /// </summary>
    ArrayList ui_hide_action = new ArrayList();
    int max_ui_count = 10;


    public GameObject jingji_xianshi_go;
    public GameObject Chat_Go;

    /// <summary>
    /// Chat anchor. It is disabled whenever the tables open and re-enabled when they close, and
    /// Update reads its enabled state as the sign that the tables are open.
    /// </summary>
    public UIAnchor m_chatanchor;


    public UILabel m_lvExplabel;

    public UISprite m_lv_one_one;
    public UISprite m_lv_one;
    public UISprite m_lv_ten;
    public UISprite m_lvsprite;
    public UILabel gold_num_label;
    public UILabel diamond_num_label;
    public UILabel xingdongli_num_label;
    public UISprite xingdongli_num_sp;
    /// <summary>
    /// Start sets its relative width once from the aspect ratio, to 0.375, 0.334 or 0.3.
    /// </summary>
    public UIStretch exp_bar_stretch;

    public C_MessageListManager m_messagelistmanager;

    public Transform left_panel_43_32;
    public Transform left_panel_169;

    /// <summary>
    /// Main task block. It is re-initialised from the first main task whenever the left task flag
    /// is raised.
    /// </summary>
    public C_HallTask m_zhutask;
    /// <summary>
    /// Second task block. Update steps it through qierenwu after the main block refresh.
    /// </summary>
    public C_HallTask m_zhitask;

    /// <summary>
    /// Seconds spent waiting while m_iswaite is set. Once it passes 35, Update resets it to 0 along
    /// with the flag.
    /// </summary>
    float m_waitetime = 0;
    bool m_iswaite = false;


    int max_lv = 0;

    /// <summary>
    /// Ping indicator sprites. UpdatePing gives all of them the same sprite name.
    /// </summary>
    public UISprite[] ping_sps;
    public UISprite[] ping_num_sps;
    public Transform ping_num_tran;

    /// <summary>
    /// Side buttons by position. Indices 0 to 4, 6 and 7 each follow one function slot and one
    /// guide id in Start and Update. m_othertexiaos holds the reveal effect for the same index.
    /// </summary>
    public GameObject[] m_others;
    public GameObject[] m_othertexiaos;

    public GameObject duihuan_btn_go;

    /// <summary>
    /// Index into m_others whose reveal effect is currently playing, or -1 when none is.
    /// </summary>
    int m_selectohter = -1;


    public Z_MyRole_ZhanDouli zhandouli;
    public static string luandou_pk_win_player_uid = string.Empty;

    /// <summary>
    /// Read every frame in Update, where true hides up_info_label. SetBaseUpTablePos sets it when
    /// the tables open. Start, the close branch of BaseBtn_Right, and HideLingDonghua clear it.
    /// </summary>
    public static bool isHideMiddleTip = false;

    public Z_Hall_UpInfoLabel up_info_label;

    public GameObject chengjiu_num_go;
    public UISprite chengjiu_wancheng_num;
    public UISprite chengjiu_wancheng_jia;

    /// <summary>
    /// Emblem that UpdateUpInfo turns every frame.
    /// </summary>
    public Transform taiji_zhuan_tran;

    /// <summary>
    /// Badge panels updated through refreshNumber. Most of them also restart their swing together
    /// in UpdateNumberTipsTanHao.
    /// </summary>
    public G_NumberTipsPanelManager activityNumberTips;
    public G_NumberTipsPanelManager baokuNumberTips;
    public G_NumberTipsPanelManager cangbaoNumberTips;
    public G_NumberTipsPanelManager tanbaoNumberTips;
    public G_NumberTipsPanelManager chengjiuNumberTips;
    public G_NumberTipsPanelManager qiandaoNumberTips;
    public G_NumberTipsPanelManager huodongNumberTips;
    public G_NumberTipsPanelManager libaoNumberTips;
    public G_NumberTipsPanelManager shouChongNumberTips;
    public G_NumberTipsPanelManager shangChengNumberTips;
    public G_NumberTipsPanelManager jianianhuaNumberTips;
    public GameObject vip_tuiguang_tip_go;
    public GameObject xuemeng_tip;

    public GameObject huoDongButton;
    public GameObject shouChongButton;
    public GameObject shouChongEff_go;
    public UISprite shouchong_icon_bg_sp;
    public UISprite shouchong_wz_sp;
    /// <summary>
    /// Whether the first-charge badge and effect are shown. It is recomputed only when
    /// isUpdateShouChongBtn is raised, but Update applies it every frame.
    /// </summary>
    public bool isNeedShowShouChong = false;
    public static bool isUpdateShouChongBtn = false;

    /// <summary>
    /// Set in Start and cleared in OnDestroy. It is null before the first Start and after the lobby
    /// is destroyed, so static callers must expect null.
    /// </summary>
    public static Z_Hall_MonoManager Instance;

    /// <summary>
    /// Queues the helper popup. After loading, Update chooses first charge, VIP promotion or the
    /// strength helper. The fengsheng and brawl paths clear it first, so only one popup opens.
    /// </summary>
    public static bool isShowGameHelper = false;

    public GameObject vip_tuiguang_go;
    public GameObject jianianhua_btn_go;
    public GameObject fengsheng_open_eff;

    public Z_Hall_SBBtns sb_btns;

    /// <summary>
    /// Queues the brawl panel, which Update opens once loading has ended.
    /// </summary>
    public static bool isShowLuanDou = false;

    public static bool g_recivearena = false;

    /// <summary>
    /// Only queues the chapter popup. Update shows it on the first frame that is not loading, then
    /// clears the flag.
    /// </summary>
    public static void SetShowNewZhang(int zhang_num)
    {
        isShowNewZhang = true;
        ShowNewZhang_num = zhang_num;
    }

	void Start()
    {
        // Assigned first, so that code reached during the rest of Start can already see this
        // instance through the static field.
        Instance = this;

        isHideMiddleTip = false;

        // These three flags make their updaters run on the first frame: the score baseline, the
        // VIP promotion button and the event button.
        isUpdateUpScore = true;
        isUpdateVipTuiGuang = true;
        isUpdateJiaNianHua = true;
        // Starts at the one-second threshold. After the first frame's deltaTime is added,
        // UpdateJiaNianHua checks the event badge right away instead of after a full second.
        update_btn_num_time = 1f;
        // The exchange button is hidden for these channels and shown for every other one.
        if (PlayerDevID.getInstants().IsNorrenorChannel() || PlayerDevID.getInstants().channelID == "melremex_ios")
        {
            duihuan_btn_go.SetActive(false);
        }
        else
        {
            duihuan_btn_go.SetActive(true);
        }
        // Clears the stored previous level ids whenever the lobby starts, so nothing later reads a
        // stale level from the scene that was left.
        G_GameDataCentre.prveLevelID = 0;
        G_GameDataCentre.prveLevelDistrictID = 0;
        G_GameDataCentre.prveLevelPortalID = 0;

        // First of the server requests sent on every lobby entry. The rest follow SetExpLv further
        // down.
        NetworkManager.getInstants().getWorldBoss();

        // Both tables start retracted: the base table at zero and the up table at its resting
        // offset.
        SetBaseTableEndPosZero();
        SetUPTableEndPosZero();
        BaseTableEndAngle = Vector3.zero;
        LeftPanelRightEndPos = Vector3.zero;
        // Baseline for the battle-score gain popup in Update. Without it the first frame would
        // treat the whole score as a gain.
        temp_total_sorce = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().total_score;
        max_lv = Z_Actorlv_data_Control.getInstants().getMaxLv();

        // Makes Update rebuild the task blocks and the pathing icon on the first frame.
        Const.HALL_LEFT_RW_UPDATE = true;
        // Makes Update evaluate the first-charge button on the first frame.
        isUpdateShouChongBtn = true;
        // Layout for the left task rows: the first row sits at (-187, 90) and each next row 40
        // units lower.
        First_Rw_Pos = new Vector3(-187f, 90f, 0);
        rw_info_height = 40f;
        left_pabel_right = true;
        LeftPanelRightEndPos = Vector3.zero;

        // Queues the function-button rebuild and the badge count for the first Update.
        StartUpdateUI();

        // Height as a percentage of width, in integer math. For example, 1024x768 gives 75 and
        // takes the first branch, 960x640 gives 66 and takes the second, and 1136x640 gives 56 and
        // falls to the wide-screen layout.
        int a = Screen.height*100/Screen.width;

        if (a > 70 && a <= 75)
        {
            exp_bar_stretch.relativeSize.x = 0.375f;
            left_panel_43_32.gameObject.SetActive(true);
            left_panel_169.gameObject.SetActive(false);
        }
        else if(a > 58 && a <= 66)
        {
            exp_bar_stretch.relativeSize.x = 0.334f;
            left_panel_43_32.gameObject.SetActive(true);
            left_panel_169.gameObject.SetActive(false);
        }
        else
        {
            // Wide screens use the other left panel, a smaller exp bar, and a task block scaled to
            // 0.8 and moved lower.
            exp_bar_stretch.relativeSize.x = 0.3f;
            left_panel_43_32.gameObject.SetActive(false);
            left_panel_169.gameObject.SetActive(true);
            m_zhutask.SetFen16();
            m_zhitask.SetFen16();
            m_zhutask.transform.parent.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            m_zhutask.transform.localPosition = new Vector3(m_zhutask.transform.localPosition.x, -260f, m_zhutask.transform.localPosition.z);
            m_zhitask.transform.localPosition = new Vector3(m_zhitask.transform.localPosition.x, -345f, m_zhitask.transform.localPosition.z);
        }

        // Forces the exp, money, stamina, cultivation and achievement displays to redraw on the
        // first frames after entering the lobby.
        Const.ChangeEpxToHall = true;
        Const.ChangeMoneyHall = true;
        Const.ChangeXingdongliHall = true;
        Const.ChangeXiuweiHall = true;
        Const.ChangeZhenqiHall = true;
        Const.ChangeChengjiuHall = true;
        
        // Team panel and role flags are reset, so team state from the previous scene does not
        // carry into the lobby.
        C_MyTeamPanelManager.isShowTeam = false;
        C_TeamPanelManager.MyRole_no_ActorControl = false;
        
        Const.update_hall_head_num = true;
        Const.isUpdateHallFuncBtnNum = true;
        
        Z_Hall_XinShouLiBaoBtn.isUpdate = true;
        
        Const.SetPauseGameWorld(0);
        Const.SetAiControl(false);
        
        // The static fight-UI switches return to their lobby defaults: nothing hidden, chat shown.
        Z_FightUI_Manager.isGuideHideUI = false;
        Z_FightUI_Manager.isHideNormalJoy = false;
        Z_FightUI_Manager.isHideMoveJoy = false;
        Z_FightUI_Manager.isHideAllSkillBtns = false;
        Z_FightUI_Manager.isShowChat = true;
        Z_FightUI_Manager.skills_show_01 = true;
        
        SL_MyRoleManager.isShowMyRole = false;
        
        C_RebornQueRen.SetHideInAccount(false);
        
        // Per-level counters are zeroed on every lobby entry, so counts from the previous level do
        // not carry into the next one.
        Z_Tip_DropItemRoll.index_ceng = 0;
        G_GameDataCentre.kill_boss_by_du = 0;
        G_GameDataCentre.kill_boss_by_guyong = 0;
        G_GameDataCentre.player_reborn_num = 0;
        G_GameDataCentre.player_du_ceng_num = 0;
        G_GameDataCentre.player_hunluan = 0;
        G_GameDataCentre.husong_mache_full_hp = 0;
        G_GameDataCentre.paoku_eat_all_gold = 0;
        G_GameDataCentre.kuangdong_zhuzi_num = 0;
        G_GameDataCentre.player_no_equip = 0;
        G_GameDataCentre.longxue_hitted_num = 0;
        G_GameDataCentre.longxue_gold_num = 0;
        
        // Hidden until the first UpdateMeiriNum pass decides. That pass runs on the first frame
        // because its timer starts at 0.
        xuemeng_tip.SetActive(false);

        // The sign-in badge adds two counts. For example, 1 login reward and 2 daily awards give a
        // badge of 3.
        qiandaoNumberTips.refreshNumber(G_GameDataCentre.getLoginNumberTips() + G_GameDataCentre.getEveryDayAwardNumberTips(),true);
        huodongNumberTips.refreshNumber(G_GameDataCentre.getActivityTotalNumberTips(),true);
        // Each side button is shown only if its function slot is open and its guide id has not
        // been marked as shown. The button and its parent are toggled together. m_others[5] is
        // never touched here.
        if (Z_Player_Function.getInstants().function_other_open[17] > 0 && !Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().CheckIsShow(986))
        {
            m_others[0].transform.parent.gameObject.SetActive(true);
            m_others[0].SetActive(true);
        }
        else
        {
            m_others[0].transform.parent.gameObject.SetActive(false);
            m_others[0].SetActive(false);
        }

        if (Z_Player_Function.getInstants().function_other_open[0] > 0 && !Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().CheckIsShow(988))
        {
            m_others[1].transform.parent.gameObject.SetActive(true);
            m_others[1].SetActive(true);
        }
        else
        {
            m_others[1].transform.parent.gameObject.SetActive(false);
            m_others[1].SetActive(false);
        }

        if (Z_Player_Function.getInstants().function_other_open[9] > 0 && !Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().CheckIsShow(987))
        {
            m_others[2].transform.parent.gameObject.SetActive(true);
            m_others[2].SetActive(true);
        }
        else
        {
            m_others[2].transform.parent.gameObject.SetActive(false);
            m_others[2].SetActive(false);
        }
		
        if (Z_Player_Function.getInstants().function_other_open[16] > 0 && !Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().CheckIsShow(989))
        {
            m_others[3].transform.parent.gameObject.SetActive(true);
            m_others[3].SetActive(true);
        }
        else
        {
            m_others[3].transform.parent.gameObject.SetActive(false);
            m_others[3].SetActive(false);
        }

        if (Z_Player_Function.getInstants().function_other_open[15] > 0 && !Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().CheckIsShow(990))
        {
            m_others[4].transform.parent.gameObject.SetActive(true);
            m_others[4].SetActive(true);
        }
        else
        {
            m_others[4].transform.parent.gameObject.SetActive(false);
            m_others[4].SetActive(false);
        }
		
        if (Z_Player_Function.getInstants().function_other_open[27] > 0 && !Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().CheckIsShow(978))//temp vip
        {
            m_others[6].transform.parent.gameObject.SetActive(true);
            m_others[6].SetActive(true);
        }
        else
        {
            m_others[6].transform.parent.gameObject.SetActive(false);
            m_others[6].SetActive(false);
        }
		
        if (Z_Player_Function.getInstants().function_other_open[25] > 0 && !Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().CheckIsShow(20))//arena
        {
            m_others[7].transform.parent.gameObject.SetActive(true);
            m_others[7].SetActive(true);
        }
        else
        {
            m_others[7].transform.parent.gameObject.SetActive(false);
            m_others[7].SetActive(false);
        }

        // Only hides the button. When the flag is set, the button keeps its scene state, and
        // changeHuoDongButtonState handles later changes.
        if (!G_GameDataCentre.isShowActivityButton)
        {
            huoDongButton.SetActive(false);
        }
        // Buttons above may have changed visibility, so the top button row is laid out again.
        Z_Hall_UpBtns.isUpdateUpBtnspos = true;

        // The profession is formatted to two digits, so profession 3 gives "icon_03".
        icon_sp.spriteName = "icon_" + Z_Player_Manager.getInstants().getPlayeInfo().getProfession().ToString("d2");

        // Draws the exp bar at the real level and exp, with no catch-up animation.
        SetExpLv();

        NetworkManager.getInstants().getlibao();
        NetworkManager.getInstants().getFunctionData();
        NetworkManager.getInstants().initBlackMarketWhenEnterMainCity();
        ChatManager.getInstance().fengshengArena(262155);
        ChatManager.getInstance().getServerEvent();
        // The brawl challenge count is requested only once other-function slot 18 is open.
        if (Z_Player_Function.getInstants().function_other_open[18] > 0)
        {
            NetworkManager.getInstants().getLuandouTiaoZhanNum();
        }
        // The temporary VIP has run out but a number is still recorded, so the promotion screen is
        // flagged. It opens right away only for VIP level 2 or below.
        if (Z_Player_Manager.getInstants().getPlayeInfo().temp_vip_last_time <= 0f)
        {
            if (Z_Player_Manager.getInstants().getPlayeInfo().temp_vip_num != 0)
            {
                isTempVipEnd = true;
                if (Z_Player_Manager.getInstants().GetVIPManager().GetVipNum() <= 2)
                {
                    Z_VIPTiYanTuiGuang.getInstance().show();
                }
            }
        }
        Z_Player_Manager.getInstants().GetChengHaoManager().UpdateChengHaoTime();
        LuandouInfo.getInstance().SendOppPlayerFuchou();
        ChatManager.getInstance().playerAreanSystem("getPlayerArenaData");

        C_VoiceBtn.g_closevoice = false;

        Z_FightUI_RWTipInfo.g_isfirst = false;

        // The result flag is cleared before the panel opens, so the result is shown once.
        if (C_LianQiGeManager.g_showresult)
        {
            C_LianQiGeManager.g_showresult = false;
            // ShowLianQiGe closes the other registered panels first through hideAllAction.
            ShowLianQiGe();
        }

        // Runs once per process, and only after arena function 25 is open.
        if (g_first && Z_Player_Function.getInstants().function_other_open[25] > 0)
        {
            // The flag is cleared before the request is sent, so any later Start in the same
            // process skips this block whatever the reply.
            g_first = false;
            ChatManager.getInstance().newplayerarena(65537);
        }
    }
    #region 除卸载时的操作
    void OnDestroy()
    {
        // Cleared so static callers see null instead of a destroyed instance.
        Instance = null;
    }
    #endregion

    /// <summary>
    /// Resets the base table target and the arrow angle. The up table is handled separately by
    /// SetUPTableEndPosZero.
    /// </summary>
    public void SetBaseTableEndPosZero()
    {
        BaseTableEndPos = Vector3.zero;
        BaseTableEndAngle = Vector3.zero;
    }

    public void SetUPTableEndPosZero()
    {
        // When function 12 is open, the retracted up table rests one button plus 15 units higher
        // (70 + 15 = 85), which keeps one slot in view. Otherwise it rests at zero.
        if (Z_Player_Function.getInstants().function_open[12] == 1)
        {
            UpTableEndPos = new Vector3(0f, func_width + 15f, 0f);
        }
        else
        {
            UpTableEndPos = Vector3.zero;
        }
        // Also resets the arrow, so either reset method on its own returns it to 0.
        BaseTableEndAngle = Vector3.zero;
    }

    /// <summary>
    /// Both flags are consumed in UpdateFunctionButtons on the next frame: one rebuilds the buttons
    /// and the other recounts their badges.
    /// </summary>
    public void StartUpdateUI()
    {
        isUpdateFuntBtns = true;
        Const.isUpdateHallFuncBtnNum = true;
    }

    /// <summary>
    /// Maps each finished guide's function id to the hall slot it unlocks. This uses the same table
    /// as GetOpenFunctionIndex for ids 1, 2, 4, 5 and 6. Id 3 opens other-function slot 3 instead.
    /// </summary>
    public void CheckOpenFunction()
    {

        // Overwritten for each entry. Its value after the loop is not used.
        int index = 0;
        // Guides finished so far. Each entry is cast to C_Guide_Function, and its m_guide_data is
        // read.
        ArrayList openarr = Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().m_finish_functions;
        for (int i = 0; i < openarr.Count; i++)
        {
            C_Guide_Function arr = openarr[i] as C_Guide_Function;

            // Function ids other than 1 to 6 fall through every branch and open nothing. For
            // example, id 6 opens slot 4, and id 3 opens other-function slot 3.
            index = arr.m_guide_data.getFunc();

            if (index == 1)
            {
                Z_Player_Function.getInstants().OpenFunction(5);
            }
            else if (index == 6)
            {
                Z_Player_Function.getInstants().OpenFunction(4);
            }
            else if (index == 2)
            {
                Z_Player_Function.getInstants().OpenFunction(3);
            }
            else if (index == 3)
            {
                Z_Player_Function.getInstants().OpenFunctionOther(3);
            }
            else if (index == 5)
            {
                Z_Player_Function.getInstants().OpenFunction(1);
            }
            else if (index == 4)
            {
                Z_Player_Function.getInstants().OpenFunction(0);
            }

        }
    }

    /// <summary>
    /// Last total battle score that Update has accounted for. The difference from the current score
    /// is the gain shown in the popup.
    /// </summary>
    public int temp_total_sorce;
    public static bool isUpdateUpScore = true;//首次需要开
    public static bool isNeedShowUpScore = true;
    /// <summary>
    /// Set by SetDownScore to queue a score-drop popup. down_score_num holds the amount passed on.
    /// </summary>
    public static bool isUpdateDownScore = false;
    public static int down_score_num = 0;
    public Z_Hall_NewUpScore new_up_score;
    /// <summary>
    /// Queues a score-drop popup. Update plays it with a ratio of 0 and clears the flag.
    /// </summary>
    public static void SetDownScore(int num)
    {

        isUpdateDownScore = true;
        down_score_num = num;

    }

    void Update()
    {
        // Deferred through a static flag so CloseFunc can be called from static code that holds no
        // instance.
        if (isCloseFuncBtns)
        {
            CloseFuncBtns();
            isCloseFuncBtns = false;
        }

        // Runs every frame. It rebuilds the buttons if flagged, then slides both tables and the
        // arrow toward their targets.
        UpdateFunctionButtons();

        // UpdateExpLv animates the exp bar while Const.ChangeEpxToHall is set. UpdateUpInfo
        // redraws currency, VIP, stamina and the emblem.
        UpdateExpLv();
        UpdateUpInfo();//上面的信息
        sb_btns.UpdateBtns();

        // One-shot request to expand the main task block. It is skipped when the block is already
        // expanded.
        if (Const.hall_zhankai_zhu)
        {
            Const.hall_zhankai_zhu = false;
            if (!Const.hall_task_zhu_zhankai)
            {
                m_zhutask.zhizhankai();
            }
        }

        // Runs on the first frame (isUpdateUpScore starts true) or whenever the total score
        // differs from the last value seen.
        if (isUpdateUpScore||temp_total_sorce != Z_Player_Manager.getInstants().getPlayer_fight_battleValue().total_score)
        {
            // During loading or right after a reconnect, the baseline jumps to the current score
            // first. newnum then becomes 0 and no gain popup plays for a score that only arrived
            // with the data.
            if (G_LevelLoadingManager.isLoading || C_NewbieGuideManager.isReConnection_score)
            {
                temp_total_sorce = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().total_score;
                C_NewbieGuideManager.isReConnection_score = false;
            }
            // Gain since the score was last seen. A drop gives a negative value, which plays
            // nothing here.
            int newnum = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().total_score - temp_total_sorce;
            // Gain as a fraction of the old score. For example, going from 1000 to 1100 gives
            // newnum 100 and wid 0.1.
            float wid = (float)newnum / (float)temp_total_sorce;
            
            // Only increases animate here. Decreases go through SetDownScore.
            if (newnum > 0)
            {
                // Passes both the absolute gain and the ratio. With an old score of 0 the float
                // division yields infinity rather than throwing.
                new_up_score.StartUpdateScore(newnum, wid);
            }
            // The baseline always moves to the current score, so each change animates only once.
            temp_total_sorce = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().total_score;
            isUpdateUpScore = false;
            // The battle-score display is redrawn with the new total on every pass through this
            // block.
            zhandouli.Init(Z_Player_Manager.getInstants().getPlayer_fight_battleValue().total_score.ToString());
        }
        if (isUpdateDownScore)
        {

            // A drop plays through the same popup, with a ratio of 0.
            new_up_score.StartUpdateScore(down_score_num, 0f);
            isUpdateDownScore = false;
        }


        if (Const.HALL_LEFT_RW_UPDATE)
        {
            // Rebuilds the unfinished task list before it is read for the pathing icon and the
            // task blocks.
            Z_Player_Manager.getInstants().getPlayer_QuestInfo().RefreshWeijieRW();

            string name = string.Empty;
            // GetFirstTaskIco also returns a name through its out parameter. Only the icon path is
            // kept.
            g_xunluname = "Picture/" + C_AutoFindPath.GetFirstTaskIco(out name);
            g_changexunlu = true;
            Const.HALL_LEFT_RW_UPDATE = false;
            
            Z_Task temp_z_task = null;
            // Shows the first main task, falls back to the first unfinished main task, and passes
            // null when both lists are empty.
            if (Z_Player_Manager.getInstants().getPlayer_QuestInfo().Main_Task.Count > 0)
            {
                temp_z_task = Z_Player_Manager.getInstants().getPlayer_QuestInfo().Main_Task[0] as Z_Task;
            }
            else if (Z_Player_Manager.getInstants().getPlayer_QuestInfo().Weijie_MainTask.Count > 0)
            {
                temp_z_task = Z_Player_Manager.getInstants().getPlayer_QuestInfo().Weijie_MainTask[0] as Z_Task;
            }
            m_zhutask.InitData(temp_z_task);
            // Once task 100008 is finished, the guide hint on the main task block is hidden for
            // good.
            if (Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID(100008))
            {
                m_zhutask.m_yindao.transform.parent.gameObject.SetActive(false);
            }
            // The index is stepped back before qierenwu, which presumably advances it, so the same
            // side task stays selected after a refresh.
            C_HallTask.g_showindex--;
            m_zhitask.qierenwu();

        }
        if (g_leftshow)
        {
            g_leftshow = false;
            left_pabel_right = true;
            // 388 is the same open target that LeftPabelright uses.
            LeftPanelRightEndPos = new Vector3(388f, 0f, 0f);
        }
        if (g_lefthide)
        {
            g_lefthide = false;
            left_pabel_right = true;
            LeftPanelRightEndPos = Vector3.zero;
        }
        if (g_functionshow)
        {
            g_functionshow = false;
            // Started by its string name, so the coroutine method must keep the name OpenFunction.
            StartCoroutine("OpenFunction");
        }
        if (g_showguide)
        {
            g_showguide = false;
            
            // Buttons are named with a two-digit index, so id 5 looks for "Hall_Func_Btn05". If
            // the button does not exist yet, nothing opens.
            Transform trans = BaseTableGo.transform.FindChild("Hall_Func_Btn" + g_showid.ToString("d2"));
            if (null != trans)
            {
                // Counts are refreshed before SetBaseUpTablePos turns them into slide targets.
                UpdateFunctionCount();
                SetBaseUpTablePos();
                m_chatanchor.enabled = false;
                // The chat block is parked 10000 units off screen while the tables are out, and
                // its anchor is disabled so it does not snap back.
                Chat_Go.transform.localPosition = new Vector3(0f - 10000f, 0f - 10000f, 0);
                // The button transform becomes the marker's parent, so the marker slides with its
                // table.
                ShowGuideFunction(g_showid, trans.gameObject.transform);
            }

            // Strength guides push the marker forward to z -200 so it draws above nearby widgets.
            if (null != m_guidobj && g_strength)
            {
                g_strength = false;
                // The component is found by its type name as a string. If the marker object lacks
                // C_FunctionMonoShow, the "as" cast yields null.
                C_FunctionMonoShow temp2 = m_guidobj.GetComponent("C_FunctionMonoShow") as C_FunctionMonoShow;
                temp2.m_kongtex.showTex(70, 70);
                temp2.transform.localPosition = new Vector3(temp2.transform.localPosition.x, temp2.transform.localPosition.y, -200f);
            }

        }
        if (g_hideguide)
        {
            g_hideguide = false;
            // Only the marker for the id being hidden is removed. A marker for a different id
            // stays.
            if (g_hideid == m_guidid && null != m_guidobj)
            {
                Destroy(m_guidobj);
                m_guidid = -1;
                m_guidobj = null;
            }
        }

        if (m_iswaite)
        {
            // After 35 seconds of waiting, the waiting dialog is dropped and a network error tip
            // is shown instead.
            if (m_waitetime > 35f)
            {
                // The waiting dialog is hidden before the error tip appears, so the two never show
                // together.
                C_WaiteControl.HideDialog();
                m_iswaite = false;
                m_waitetime = 0;
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"), 0f, false);
            }
            else
            {
                // Accumulates real frame time, so the 35-second limit holds at any frame rate.
                m_waitetime += Time.deltaTime;
            }
        }

        // While auto-pathing with the tables out (chat anchor off), the base table is nudged to x
        // -1. BaseBtn_Right then sees a nonzero x and takes its close branch.
        if (G_GameDataCentre.g_isautofindpath && !m_chatanchor.enabled)
        {
            BaseTableGo.transform.localPosition = new Vector3(-1f, 0f, 0f);
            BaseBtn_Right();
        }

        // UpdatePing samples on its own 5-second timer and does nothing on other frames.
        UpdatePing();
        if (g_updatefunction)
        {

            g_updatefunction = false;
            // A finished guide plays the reveal effect on its matching side button for one second.
            // Any effect still running is ended first, so only one plays at a time.
            if (C_NewbieGuideManager.g_finishguidefunction == null)
            {
            }
            else if (C_NewbieGuideManager.g_finishguidefunction.m_guide_data.getFunc() == 986)
            {
                if (m_selectohter != -1)
                {
                    HideLingDonghua();
                }
                m_selectohter = 0;
                // While the effect plays, the parent is forced visible and the button itself is
                // hidden. HideLingDonghua reverses that one second later through Invoke.
                m_others[m_selectohter].transform.parent.gameObject.SetActive(true);
                m_others[m_selectohter].SetActive(false);
                m_othertexiaos[m_selectohter].SetActive(true);
                Invoke("HideLingDonghua", 1f);
            }
            else if (C_NewbieGuideManager.g_finishguidefunction.m_guide_data.getFunc() == 988)
            {
                if (m_selectohter != -1)
                {
                    HideLingDonghua();
                }
                m_selectohter = 1;
                m_others[m_selectohter].transform.parent.gameObject.SetActive(true);
                m_others[m_selectohter].SetActive(false);
                m_othertexiaos[m_selectohter].SetActive(true);
                Invoke("HideLingDonghua", 1f);
            }
            else if (C_NewbieGuideManager.g_finishguidefunction.m_guide_data.getFunc() == 987)
            {
                if (m_selectohter != -1)
                {
                    HideLingDonghua();
                }
                m_selectohter = 2;
                m_others[m_selectohter].transform.parent.gameObject.SetActive(true);
                m_others[m_selectohter].SetActive(false);
                m_othertexiaos[m_selectohter].SetActive(true);
                Invoke("HideLingDonghua", 1f);
            }
            else if (C_NewbieGuideManager.g_finishguidefunction.m_guide_data.getFunc() == 989)
            {
                if (m_selectohter != -1)
                {
                    HideLingDonghua();
                }
                m_selectohter = 3;
                m_others[m_selectohter].transform.parent.gameObject.SetActive(true);
                m_others[m_selectohter].SetActive(false);
                m_othertexiaos[m_selectohter].SetActive(true);
                Invoke("HideLingDonghua", 1f);
            }
            else if (C_NewbieGuideManager.g_finishguidefunction.m_guide_data.getFunc() == 990)
            {
                if (m_selectohter != -1)
                {
                    HideLingDonghua();
                }
                m_selectohter = 4;
                m_others[m_selectohter].transform.parent.gameObject.SetActive(true);
                m_others[m_selectohter].SetActive(false);
                m_othertexiaos[m_selectohter].SetActive(true);
                Invoke("HideLingDonghua", 1f);
            }
            else if (C_NewbieGuideManager.g_finishguidefunction.m_guide_data.getFunc() == 978)
            {
                if (m_selectohter != -1)
                {
                    HideLingDonghua();
                }
                m_selectohter = 6;
                m_others[m_selectohter].transform.parent.gameObject.SetActive(true);
                m_others[m_selectohter].SetActive(false);
                m_othertexiaos[m_selectohter].SetActive(true);
                Invoke("HideLingDonghua", 1f);
            }
            else if (C_NewbieGuideManager.g_finishguidefunction.m_guide_data.getFunc() == 20)
            {
                //arena
                if (m_selectohter != -1)
                {
                    HideLingDonghua();
                }
                m_selectohter = 7;
                m_others[m_selectohter].transform.parent.gameObject.SetActive(true);
                m_others[m_selectohter].SetActive(false);
                m_othertexiaos[m_selectohter].SetActive(true);
                Invoke("HideLingDonghua", 1f);
            }
            // Raised on every pass through this block, even when no effect plays.
            Z_Hall_UpBtns.isUpdateUpBtnspos = true;
        }
        // -1 means no gift countdown is running. Otherwise the countdown ticks each frame, and
        // when it passes zero, gift slot 1 becomes claimable and the timer rests at 0.
        if (C_LiBaoDataManager.getInstants().m_refreshtime == -1)
        {
        }
        else
        {
            // Counts down by real frame time.
            C_LiBaoDataManager.getInstants().m_refreshtime -= Time.deltaTime;
            if (C_LiBaoDataManager.getInstants().m_refreshtime < 0)
            {
                // Only slot 1 is handled by this timer. The other slots are not touched here.
                C_LiBaoDataManager.getInstants().m_canling[1] = true;
                C_LiBaoDataManager.getInstants().m_refreshtime = 0;
            }
        }
        // The gift badge counts every claimable slot, plus one when the daily award state is above
        // zero.
        int num = 0;
        // For example, two claimable slots plus a positive daily award state give a badge of 3.
        for (int i = 0; i < C_LiBaoDataManager.getInstants().m_canling.Length; i++)
        {
            if (C_LiBaoDataManager.getInstants().m_canling[i])
            {
                num++;
            }
        }
        if (0 < G_GameDataCentre.GetEveryDayAwardState())
        {
            num++;
        }

        libaoNumberTips.refreshNumber(num,true);
        
        // Applied every frame, so a change to isHideMiddleTip shows on the next Update without any
        // other call.
        if (isHideMiddleTip)
        {
            up_info_label.gameObject.SetActive(false);
        }
        else
        {
            up_info_label.gameObject.SetActive(true);
        }
        

        if (isUpdateShouChongBtn)
        {
            // A player who has claimed every first-charge reward loses the button and its effect.
            // Otherwise the button stays, with the base sprite at index 0 and the numbered sprite
            // (for example "sp_shouchong02") after that.
            bool isshouchong = Z_Player_Manager.getInstants().getPlayeInfo().isAllSCGot();
            int recharge = Z_Player_Manager.getInstants().getPlayeInfo().getTotalChargeRMB();
            if (recharge >= 6)
            {
                isNeedShowShouChong = true;
            }
            if (isshouchong)
            {
                isNeedShowShouChong = false;
                Z_Hall_UpBtns.isUpdateUpBtnspos = true;
                shouChongButton.SetActive(false);
                shouChongEff_go.SetActive(false);
            }
            else
            {
                isNeedShowShouChong = true;
                // Index of the first-charge tier the button shows.
                int temp_index = Z_Player_Manager.getInstants().getPlayeInfo().SCBtnIndex();
                if (temp_index == 0)
                {
                    shouchong_icon_bg_sp.spriteName = "sp_shouchong";
                    shouchong_wz_sp.spriteName = "wz_shouchong";
                }
                else
                {
                    // Any nonzero index also switches the text sprite to "wz_zunxiang".
                    shouchong_icon_bg_sp.spriteName = "sp_shouchong" + temp_index.ToString("d2");
                    shouchong_wz_sp.spriteName = "wz_zunxiang";
                }
            }
            isUpdateShouChongBtn = false;
        }
        // Applied every frame from the cached flag, so the badge stays at 1 until a later refresh
        // clears isNeedShowShouChong.
        if (isNeedShowShouChong)
        {
            shouChongNumberTips.refreshNumber(1,true);
            shouChongEff_go.SetActive(true);
        }
        else
        {
            shouChongNumberTips.refreshNumber(0, false);
            shouChongEff_go.SetActive(false);
        }

        // Per-frame helpers. Each has its own timer or flag and does little on frames where
        // neither is due.
        UpdateHeadNum();
        UpdateMeiriNum();
        UpdateTupoTaskAcceptEff();
        UpdateNumberTipsTanHao();
        UpdateVipTuiGuang();
        UpdateJiaNianHua();


        if (!G_LevelLoadingManager.isLoading)
        {
            // Popups queued from elsewhere wait until loading ends, so they are not lost behind
            // the loading screen.
            if (isShowDiYu)
            {
                // Step 1 opens the panel directly instead of asking the server first.
                ShowDiYu(1);
                isShowDiYu = false;
            }
            if (isShowNewZhang)
            {
                // The queued chapter number is passed on unchanged.
                Z_NewZhang_UIManager.ShowNewZhang(ShowNewZhang_num);
                isShowNewZhang = false;
            }
        }
        // Asks whether to keep queuing for the arena. Confirming calls baoming.
        if (C_ArenaMonoManager.g_showisjixu&&!G_LevelLoadingManager.isLoading)
        {
            // Cleared before the dialog opens, so the question is asked once per request.
            C_ArenaMonoManager.g_showisjixu = false;
            C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("nishifoujixubaomingjingjichang"), baoming, null, Z_Tools.ui_chars_get("jixubaoming"), Z_Tools.ui_chars_get("tuichu"), false);
        }
        
        if (C_FengShengPanelManager.g_isfengsheng&&!G_LevelLoadingManager.isLoading)//放置杂物区最下方，放此isshow之前 避免弹窗冲突
        {
            C_FengShengPanelManager.g_isfengsheng = false;
            isShowGameHelper = false;//封神会清除变强显示，以免弹窗冲突
            // Sends the fengsheng request and shows the waiting dialog.
            fengsheng();
        }
        // Opening the brawl panel cancels any pending helper popup, so the two never stack.
        if (isShowLuanDou&&!G_LevelLoadingManager.isLoading)
        {
            ShowLuanDou();
            isShowLuanDou = false;
            isShowGameHelper = false;
        }
        // Helper popup priority: a player who has never paid sees first charge; otherwise VIP
        // promotion if promotion data exists; otherwise the strength helper.
        if (isShowGameHelper&&!G_LevelLoadingManager.isLoading)
        {
            int tempshow = 0;
            // A pay count of 0 picks the first-charge screen whether or not promotion data exists.
            if (Z_Player_Manager.getInstants().getPlayeInfo().getPayTimes() == 0)
            {
                tempshow = 1;
            }
            if (tempshow == 0)
            {
                Vip temp_vip = Z_VIPTuiGuangUI_Manager.getVipTuiGuangData();
                if (temp_vip != null)
                {
                    tempshow = 2;
                }
            }

            if (tempshow == 0)
            {

                bianqiang();
            }
            else if (tempshow == 1)
            {
                ShowShouChong();
            }
            else if (tempshow == 2)
            {
                ShowVipTuiGuang();
            }
            // Cleared whichever screen was chosen, even if that screen's own control check refused
            // to open it.
            isShowGameHelper = false;
        }

        UpdateJingJiXianShiGo();
    }

    #region 竞技场显示
    /// <summary>
    /// Raised from outside. UpdateJingJiXianShiGo then recomputes the marker once and clears it.
    /// </summary>
    public static bool isUpdateJingJiXianShiGo = false;
    /// <summary>
    /// Shows the arena marker only when server event 4 is on and other-function slot 8 is open.
    /// </summary>
    public void UpdateJingJiXianShiGo()
    {
        if (isUpdateJingJiXianShiGo)
        {
            if (RENLETEC_WorldManager.getInstance().getSeverEventOnOff(4))
            {
                if (Z_Player_Function.getInstants().function_other_open[8] == 0)
                {
                    jingji_xianshi_go.SetActive(false);
                }
                else
                {
                    jingji_xianshi_go.SetActive(true);
                }
            }
            else
            {
                jingji_xianshi_go.SetActive(false);
            }
            isUpdateJingJiXianShiGo = false;
        }
    }
    #endregion
    /// <summary>
    /// Shows the description of activity template 103 in a tip with only an OK button. A missing
    /// template shows nothing.
    /// </summary>
    public void XianShi_JingjiTip()
    {
        ActivityTemplate temp_act = ActivityTemplateControl.getInstants().GetDataByID(103);
        if (temp_act != null)
        {
            string temp_desc = temp_act.getDesc();
            Z_XianShiTip01.ShowBaseTipOnlyOKBtn(null, temp_desc, null);
        }
    }
    #region 全年化活动按钮
    public static bool isUpdateJiaNianHua = false;
    /// <summary>
    /// Seconds since the event badge was last checked.
    /// </summary>
    float update_btn_num_time;
    /// <summary>
    /// The flag-driven part runs once per request. Any change to the button's visibility must also
    /// trigger a re-layout of the top buttons.
    /// </summary>
    public void UpdateJiaNianHua()
    {
        if (isUpdateJiaNianHua)
        {
            // Event states 3 and 4 hide the event button.
            if (Z_Player_Manager.getInstants().GetOpenAwardManager().getState() == 4 || Z_Player_Manager.getInstants().GetOpenAwardManager().getState() == 3)
            {
                jianianhua_btn_go.SetActive(false);
            }
            else
            {
                jianianhua_btn_go.SetActive(true);
            }
            // Raised on every pass, even when visibility did not change.
            Z_Hall_UpBtns.isUpdateUpBtnspos = true;
            isUpdateJiaNianHua = false;
        }
        update_btn_num_time += Time.deltaTime;
        // The badge is re-checked about once per second. It shows when any item is complete or the
        // state is 3.
        if (update_btn_num_time > 1f)
        {
            // Number of completed event items reported by the open-award manager.
            int completenum = Z_Player_Manager.getInstants().GetOpenAwardManager().getTotalCompleteNum();
            if (completenum > 0 || Z_Player_Manager.getInstants().GetOpenAwardManager().getState() == 3)
            {
                jianianhuaNumberTips.gameObject.SetActive(true);
            }
            else
            {
                jianianhuaNumberTips.gameObject.SetActive(false);
            }
            // Reset to 0 instead of reduced by 1, so long frames never cause back-to-back checks.
            update_btn_num_time = 0f;
        }
    }
    #endregion
    #region vip推广按钮
    public static bool isUpdateVipTuiGuang = false;
    public void UpdateVipTuiGuang()
    {
        // The promotion button exists only while promotion data is available. Its visibility
        // changes the top button layout, hence the re-layout flag.
        if (isUpdateVipTuiGuang)
        {
            // Null means there is no promotion data, and the button is hidden.
            Vip temp_vip = Z_VIPTuiGuangUI_Manager.getVipTuiGuangData();
            if (temp_vip != null)
            {
                vip_tuiguang_go.SetActive(true);
            }
            else
            {
                vip_tuiguang_go.SetActive(false);
            }
            Z_Hall_UpBtns.isUpdateUpBtnspos = true;
            isUpdateVipTuiGuang = false;
        }
    }
    #endregion

    /// <summary>
    /// Toggles arena queuing: it asks for an opponent when not already queuing, and cancels the
    /// sign-up when queuing.
    /// </summary>
    public void baoming()
    {
        // The same call signs up or cancels, depending on whether the player is already queuing.
        if (!C_Player_ArenaInfo.GetXuning())
        {
            ChatManager.getInstance().playerAreanSystem("findOpponent", string.Empty);
        }
        else
        {
            ChatManager.getInstance().playerAreanSystem("playerCancelBaoMing", string.Empty);
        }
        // The guide event is reported after either branch.
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "jingjibaoming");
    }
    #region 每日数量现实
    public Z_Hall_LiBaoTime libao_time;
    /// <summary>
    /// Counts down by frame time and is reset to 2 after each refresh.
    /// </summary>
    float meiri_num_wait_time = 0f;
    public void UpdateMeiriNum()
    {
        // Daily counts, the shop badge, the guild badge and the VIP promo tip refresh every 2
        // seconds, starting on the first frame.
        meiri_num_wait_time -= Time.deltaTime;
        if (meiri_num_wait_time <= 0)
        {
            meiri_num_wait_time = 2f;
            // The daily total becomes the badge number directly.
            baokuNumberTips.refreshNumber(Z_Player_Manager.getInstants().getPlayeInfo().getMeiRiTotalNum(), true);
            // The shop badge adds two store tip counts. For example, 1 and 2 give a badge of 3.
            int second_num = Z_StoreNew_YueKa.getYuekaTipNum() + Z_StoreNew_TouZi.getTouziTipNum();
            shangChengNumberTips.refreshNumber(second_num, true);
            // Without a guild, the guild badge is hidden.
            if (Z_Player_Manager.getInstants().getplayerguild().GetIsHaveGuild())
            {
                // The guild badge needs both approval rights for the player's position and at
                // least one pending request.
                if (Gonghui_Quanxian_Data_Control.getInstance().CheckShenPi(Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getPosition())
                    && Z_Player_Manager.getInstants().getplayerguild().GetGuild().getRequests().Count > 0)
                {
                    xuemeng_tip.SetActive(true);
                }
                else
                {
                    xuemeng_tip.SetActive(false);
                }
            }
            else
            {
                xuemeng_tip.SetActive(false);
            }

            // The VIP promo tip shows only while the second temporary VIP is unused and the VIP
            // level is 1 or below.
            if (Z_Player_Manager.getInstants().getPlayeInfo().temp_vip_2_isuse == 0)
            {
                int vipnum = Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();
                if (vipnum <= 1)
                {
                    vip_tuiguang_tip_go.SetActive(true);
                }
                else
                {
                    vip_tuiguang_tip_go.SetActive(false);
                }

            }
            else
            {
                vip_tuiguang_tip_go.SetActive(false);
            }
        }
    }
    #endregion
    #region 图标提示符号摆动
    public int numberTips_tanhao_ani_index = 0;
    float numberTips_tanhao_wait_time = 0f;
    public void UpdateNumberTipsTanHao()
    {
        numberTips_tanhao_wait_time += Time.deltaTime;
        // All exclamation badges restart their swing together every 5 seconds.
        if (numberTips_tanhao_wait_time > 5f)
        {
            numberTips_tanhao_wait_time = 0f;
            activityNumberTips.StartTanHaoAni();
            baokuNumberTips.StartTanHaoAni();
            chengjiuNumberTips.StartTanHaoAni();
            qiandaoNumberTips.StartTanHaoAni();
            huodongNumberTips.StartTanHaoAni();
            libaoNumberTips.StartTanHaoAni();
            shangChengNumberTips.StartTanHaoAni();
            shouChongNumberTips.StartTanHaoAni();
            jianianhuaNumberTips.StartTanHaoAni();

        }
    }
    #endregion

    #region 突破任务点击效果
    public GameObject tupo_task_eff_go;
    public GameObject doushi_up_ani;
    public float tupo_wait_refresh_time = 2.0f;
    
    public void UpdateTupoTaskAcceptEff()
    {
        // Checked only once other-function slot 22 is open. The timer starts at 2, so the first
        // check runs on the first frame.
        if (Z_Player_Function.getInstants().function_other_open[22] > 0)
        {
            tupo_wait_refresh_time += Time.deltaTime;
            if (tupo_wait_refresh_time > 2.0f)
            {
                // The effect is lit while the task is reported as accepted and turned off
                // otherwise.
                if (Z_Player_Manager.getInstants().getPlayeInfo().isTupoTaskAccept())
                {
                    tupo_task_eff_go.SetActive(true);
                }
                else
                {
                    tupo_task_eff_go.SetActive(false);
                }
                tupo_wait_refresh_time = 0f;
            }
        }
    }
    #endregion

    #region 在线天数和返回
    public void UpdateHeadNum()
    {
        // The flag set in Start is only consumed here.
        if (Const.update_hall_head_num)
        {
            Const.update_hall_head_num = false;
        }
    }
    #endregion

    #region 在线翻牌
    /// <summary>
    /// Countdown for UpdateTenScend. It starts at a full 10 seconds.
    /// </summary>
    float updateTenTime = 10f;

    /// <summary>
    /// Every 10 seconds this forces exp, money and stamina to redraw.
    /// </summary>
    public void UpdateTenScend()
    {
        updateTenTime -= Time.deltaTime;
        if (updateTenTime <= 0)
        {
            // Reset to 10 instead of increased by 10, so a long frame cannot cause refreshes on
            // consecutive frames.
            updateTenTime = 10;
            Const.ChangeEpxToHall = true;
            Const.ChangeMoneyHall = true;
            Const.ChangeXingdongliHall = true;
        }
    }

    #endregion

    /// <summary>
    /// Safe to call twice, for example from the Invoke timer after a manual call, because -1 makes
    /// it return early.
    /// </summary>
    public void HideLingDonghua()
    {
        if (m_selectohter == -1)
        {
            return;
        }
        // The effect goes off and the button comes back, undoing the reveal step in Update.
        m_othertexiaos[m_selectohter].SetActive(false);
        m_others[m_selectohter].SetActive(true);
        isHideMiddleTip = false;
        m_selectohter = -1;
    }

    /// <summary>
    /// Last average ping read by UpdatePing.
    /// </summary>
    public double ping;
    float update_ping_time = 1f;
    private void UpdatePing()
    {
        update_ping_time -= Time.deltaTime;
        // The first sample comes after 1 second, then every 5 seconds. An average ping of 100 or
        // less uses the first sprite, 300 or less the second, and anything higher the third.
        if (update_ping_time <= 0)
        {
            update_ping_time = 5f;
            // For example, an average of 180 falls between 100 and 300 and selects
            // "hall_ping_qiu_02".
            ping = TimeManager.mainZoneInstance.AveragePing;
            string pingstrqiu = string.Empty;
            if (ping <= 100)
            {
                pingstrqiu = "hall_ping_qiu_01";
            }
            else if (ping <= 300)
            {
                pingstrqiu = "hall_ping_qiu_02";
            }
            else
            {
                pingstrqiu = "hall_ping_qiu_03";
            }
            for (int i = 0; i < ping_sps.Length; i++)
            {
                ping_sps[i].spriteName = pingstrqiu;
            }
        }
    }

    public bool ishideChengjiunum;
    public Z_Hall_UPVipNum vip_num;
    public Transform vip_num_pos_tran;
    public GameObject temp_vip_go;
    /// <summary>
    /// Cached values of the displayed gold, diamonds, stamina and stamina cap.
    /// </summary>
    int gold_num = -1;
    int diamond_num = -1;
    int power = -1;
    int max_power = -1;

    void UpdateUpInfo()
    {
        // The flag stays set while the achievement manager is null, so the badge is tried again
        // every frame until the manager exists.
        if (Const.ChangeChengjiuHall && Z_Player_Manager.getInstants().getPlayerChengJiuManager() != null)
        {
            int wancheng_num = Z_Player_Manager.getInstants().getPlayerChengJiuManager().GetChengjiuWanchengNum();
            chengjiuNumberTips.refreshNumber(wancheng_num, true);
            Const.ChangeChengjiuHall = false;
        }
        // Cached values start at -1, so the first frame always draws. After that a label is
        // rewritten only when the value changes.
        if (gold_num != Z_Player_Manager.getInstants().getPlayeInfo().getActorgold())
        {
            gold_num = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold();
            string wenzistr = gold_num.ToString();
            // From one million up, the value is shown in units of ten thousand, truncated. For
            // example, 1,234,567 becomes "123" plus the unit text.
            if (gold_num >= 1000000)
            {
                int temp_num = gold_num / 10000;
                string temp_str = temp_num.ToString();
                wenzistr = temp_str + Z_Tools.ui_chars_get("wan");
            }

            gold_num_label.text = wenzistr;
        }

        if (diamond_num != Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond())
        {
            diamond_num = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond();
            
            string wenzistr = diamond_num.ToString();
            // Diamonds follow the same one-million rule as gold.
            if (diamond_num >= 1000000)
            {
                int temp_num = diamond_num / 10000;
                string temp_str = temp_num.ToString();
                wenzistr = temp_str + Z_Tools.ui_chars_get("wan");
            }

            diamond_num_label.text = wenzistr;
            // A diamond change is the cue to recheck the VIP level and buff icon.
            isUpdateVipNum = true;
        }
            
        if(isUpdateVipNum)
        {
            // Redraws the VIP level, then looks up that level's data to choose the buff icon.
            vip_num.UpdateVipNum(Z_Player_Manager.getInstants().GetVIPManager().GetVipNum());
            Vip temp_vip = VipControl.getInstance().getVipByVipNum(Z_Player_Manager.getInstants().GetVIPManager().GetVipNum());
            if (temp_vip != null)
            {
                // getMingxing is split into integers, and only the first one is used here.
                int[] buff_data = Z_Tools.SplitStringToIntArray(temp_vip.getMingxing());
                // The first number in the VIP string selects the buff icon. For example, 3 uses
                // "vip_buff_03" and "vip_buff_wz03". Zero or less hides the icon.
                if (buff_data[0] > 0)
                {
                    vip_buff_sp.spriteName = "vip_buff_" + buff_data[0].ToString("d2");
                    vip_buff_sp.enabled = true;
                    // vip_buff_go is hidden in every branch of this block.
                    vip_buff_go.SetActive(false);

                    vip_buff_jihuo_wz_sp.spriteName = "vip_buff_wz" + buff_data[0].ToString("d2");
                    vip_buff_jihuo_wz_sp.enabled = true;
                    
                    
                }
                else 
                {
                    vip_buff_sp.enabled = false;
                    vip_buff_go.SetActive(false);
                    vip_buff_jihuo_wz_sp.enabled = false;
                }
            }
            else
            {
                vip_buff_sp.enabled = false;
                vip_buff_go.SetActive(false);
                vip_buff_jihuo_wz_sp.enabled = false;
            }
            // Cleared after one pass, so this block runs again only after a diamond change or
            // another request.
            isUpdateVipNum = false;
        }
        // The local countdown runs only above 600 seconds. On the frame it crosses 600 it asks the
        // server to resync, and from then on the timer display stays hidden.
        if (Z_Player_Manager.getInstants().getPlayeInfo().temp_vip_last_time > 600f)
        {
            // The countdown and the timer display apply only while the VIP manager reports a
            // temporary VIP.
            if (Z_Player_Manager.getInstants().GetVIPManager().isTempVipNum)
            {
                Z_Player_Manager.getInstants().getPlayeInfo().temp_vip_last_time -= Time.deltaTime;
                if (Z_Player_Manager.getInstants().getPlayeInfo().temp_vip_last_time <= 600f)
                {
                    NetworkManager.getInstants().resetTempVip();//重置不足600时本地对服务器的延时
                }
                // The label is rewritten every frame from the remaining seconds.
                temp_vip_time_label.text = Z_Tools.GetTimeStrMin(Z_Player_Manager.getInstants().getPlayeInfo().temp_vip_last_time);
                // Checking activeSelf first skips SetActive calls on frames where nothing changes.
                if (!temp_vip_go.activeSelf)
                {
                    temp_vip_go.SetActive(true);
                }
            }
            else
            {
                if (temp_vip_go.activeSelf)
                {
                    temp_vip_go.SetActive(false);
                }
            }
        }
        else
        {
            if (temp_vip_go.activeSelf)
            {
                temp_vip_go.SetActive(false);
            }
        }

        // Stamina is redrawn only while the battle zone is Ready, and only when stamina or its cap
        // changes.
        if (BattleZoneManager.getInstants() != null && BattleZoneManager.getInstants().state == BattleZoneManager.ZoneState.Ready)
        {
            // Compared against the cached values, so the label and the bar are rewritten only on a
            // change.
            if (power != Z_Player_Manager.getInstants().getPlayeInfo().getPower() || max_power != Const.getPowerMax())
            {
                // Stamina is truncated to an int before it is displayed and used in the fill
                // fraction.
                power = (int)Z_Player_Manager.getInstants().getPlayeInfo().getPower();
                max_power = Const.getPowerMax();
                string temp_str = power + "/" + max_power;
                // Fill fraction of the stamina bar. For example, 60 of 120 gives 0.5.
                float temp_wid = (float)power / (float)max_power;
                xingdongli_num_sp.fillAmount = temp_wid;
                xingdongli_num_label.text = power.ToString();
            }
        }

        // Evaluated every frame, so a JingJiEff_go state set by SetFengShengHuo is overwritten by
        // this check on the next Update.
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_endtime > 0f)
        {
            if (!JingJiEff_go.activeSelf)
            {
                JingJiEff_go.SetActive(true);
            }
        }
        else
        {
            if (JingJiEff_go.activeSelf)
            {
                JingJiEff_go.SetActive(false);
            }
        }
        // The emblem turns 5 degrees per frame, so its speed follows the frame rate.
        angle_taiji_z -= 5f;
        taiji_zhuan_tran.localEulerAngles = new Vector3(0, 0, angle_taiji_z);


    }

    public void SetFengShengHuo(bool isshow)
    {
        // The jiange effect and the opening effect both follow isshow.
        JingJiEff_go.SetActive(isshow);
        if (isshow)
        {
            fengsheng_open_eff.SetActive(true);
        }
        else
        {
            fengsheng_open_eff.SetActive(false);
        }
    }

    public UILabel temp_vip_time_label;

    public UISprite icon_sp;
    public static bool isUpdateVipNum = false;
    /// <summary>
    /// Current emblem angle in degrees. It decreases by 5 every frame.
    /// </summary>
    private float angle_taiji_z = 0f;

    public UILabel lv_label;
    public UILabel down_lv_label;
    public UISprite exp_sp;
    public UISprite exp_x_sp;

    /// <summary>
    /// Level shown on the bar during the catch-up animation. SetExpLv sets it from real data, and
    /// each finished fill raises it by one.
    /// </summary>
    int actor_current_lv = 0;
    float actor_current_exp = 0;

    float need_exp;               // 当前等级到下一级所需总经验
    float last_need_exp;        // 当前等级经验上限

    int exp_wait_frame = 0;
    /// <summary>
    /// Time since the fill sound last played.
    /// </summary>
    float exp_wait_time_music = 0.0f;
    float move_exp = -1f;
    float exp_up_speed = 100f;

    public GameObject xinshoulibao_btn_go;
    public GameObject xinshoulibao_eff_go;
    public GameObject xinshoulibao_tip_go;
    public static bool isUpdateXinshoulibao = false;

    /// <summary>
    /// Resets the pending level-up count, so the bar starts at the real level with no catch-up
    /// animation.
    /// </summary>
    void SetExpLv()
    {
        actor_current_lv = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
        actor_current_exp = Z_Player_Manager.getInstants().getPlayeInfo().getActorexp();
        Const.ChangeEpxToHall_UpLvNum = 0;
        SetExpLvUI(actor_current_lv, actor_current_exp);
    }

    private void SetExpLvUI(int lv, float exp)
    {
        // Exp needed to finish the given level. The bar width is exp divided by this value, times
        // 535.
        float uplvexp = Z_Actorlv_data_Control.getInstants().getUpLvExp(lv);
        lv_label.text = lv.ToString();
        down_lv_label.text = "LV." + lv.ToString();

        // The exp bar is 535 units wide at a full level. For example, 300 of 1200 exp gives a
        // width of 133.75.
        float wid = 535 * exp / uplvexp;
        exp_sp.transform.localScale = new Vector3(wid, exp_sp.transform.localScale.y, exp_sp.transform.localScale.z);
    }

    private void UpdateExpLv()
    {
        if (Const.ChangeEpxToHall)
        {
            
            // Each pending level-up fills the bar at 535 units per second, which takes about one
            // second. It then wraps to 0, consumes one level and bumps the shown level.
            if (Const.ChangeEpxToHall_UpLvNum > 0)
            {
                // Grows at 535 units per second, for example about 8.9 units per frame at 60
                // frames per second.
                float width = exp_sp.transform.localScale.x;
                width += 535f * Time.deltaTime;
                if (width >= 535f)
                {
                    // Any overshoot is dropped. The bar restarts at 0 for the next level instead
                    // of carrying the extra width.
                    width = 0;
                    Const.ChangeEpxToHall_UpLvNum--;
                    actor_current_lv++;
                    lv_label.text = actor_current_lv.ToString();
                    down_lv_label.text = "LV." + actor_current_lv.ToString();
                }
                exp_sp.transform.localScale = new Vector3(width, exp_sp.transform.localScale.y, exp_sp.transform.localScale.z);
            }
            else
            {
                // With no level-ups left, the bar grows toward the real fraction, stops exactly on
                // it, and clears the flag that drives this animation.
                int actor_lv = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
                float temp_exp = Z_Player_Manager.getInstants().getPlayeInfo().getActorexp();
                float nowme = Z_Actorlv_data_Control.getInstants().getUpLvExp(actor_lv);
                // Fraction of the current level. For example, 300 of 1200 gives 0.25 and a target
                // width of 133.75.
                float nowme2 = (temp_exp) / (nowme);
                float width = exp_sp.transform.localScale.x;
                width += 535f * Time.deltaTime;
                // A bar already wider than the target snaps to it on the first frame. The bar
                // never shrinks gradually.
                if (width >= nowme2 * 535f)
                {
                    width = nowme2 * 535f;
                    // Clearing this flag ends the animation. The labels move to the real level in
                    // case the catch-up lagged behind.
                    Const.ChangeEpxToHall = false;
                    lv_label.text = actor_lv.ToString();
                    down_lv_label.text = "LV." + actor_lv.ToString();
                }
                exp_sp.transform.localScale = new Vector3(width, exp_sp.transform.localScale.y, exp_sp.transform.localScale.z);
            }

            // The fill sound plays every half second while the bar is animating.
            exp_wait_time_music += Time.deltaTime;
            if (exp_wait_time_music > 0.5f)
            {
                exp_wait_time_music = 0;
                //音效
                G_MusicManager.playEffectMusic("sys111", true, false, 0, 0);
            }
            // Any exp change also rechecks the newbie gift, whose unlock depends on level.
            isUpdateXinshoulibao = true;
        }
        if (isUpdateXinshoulibao)
        {
            // Stays null when none of the five ids is held, which hides the button.
            itemObject temp_itemobj = null;
            // Takes the first item found among basic ids 220012 through 220016.
            for (int h = 0; h < 5; h++)
            {
                int temp_basic_id = 220012 + h;
                temp_itemobj = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(temp_basic_id);
                if (temp_itemobj != null)
                {
                    break;
                }
            }
            if (temp_itemobj != null)
            {
                xinshoulibao_btn_go.SetActive(true);
                // The item's data is cast to read its level, which gates the glow and the tip.
                Z_Item_data temp_data = temp_itemobj.Data as Z_Item_data;
                int item_lv = temp_data.getLevel();
                // The button appears when the item is held. Its glow and tip light only once the
                // player's level reaches the item's level.
                if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() >= item_lv)
                {
                    xinshoulibao_eff_go.SetActive(true);
                    xinshoulibao_tip_go.SetActive(true);
                }
                else
                {
                    xinshoulibao_eff_go.SetActive(false);
                    xinshoulibao_tip_go.SetActive(false);
                }
            }
            else
            {
                xinshoulibao_btn_go.SetActive(false);
            }
            // Raised on every pass, since the button may have appeared or vanished.
            Z_Hall_UpBtns.isUpdateUpBtnspos = true;
            isUpdateXinshoulibao = false;
        }
    }

    #region 显示剧情任务
    private void UpdateLeftPanelRight()//左上
    {
        // The slide runs only while left_pabel_right is set, and clears itself on arrival.
        if (left_pabel_right)
        {
            // The sliding panel's clip width follows its x position, so content is revealed as it
            // slides. The width never drops below 1.
            left_panel_right_go.transform.localPosition = Vector3.MoveTowards(left_panel_right_go.transform.localPosition, LeftPanelRightEndPos, left_panel_right_speed * Time.deltaTime);

            // For example, a panel at x 200 clips to a width of 200. At x 0 the width is held at
            // 1.
            left_subpanel.clipRange = new Vector4(left_subpanel.clipRange.x, left_subpanel.clipRange.y, left_panel_right_go.transform.localPosition.x, left_subpanel.clipRange.w);
            if (left_subpanel.clipRange.z <= 1f)
            {
                left_subpanel.clipRange = new Vector4(left_subpanel.clipRange.x, left_subpanel.clipRange.y, 1f, left_subpanel.clipRange.w);
            }

            left_sub_dragpanel.repositionClipping = true;
            // The drag panel is pinned at y -20 on every slide step.
            left_sub_dragpanel.transform.localPosition = new Vector3(left_sub_dragpanel.transform.localPosition.x, -20f, left_sub_dragpanel.transform.localPosition.z);
            // MoveTowards lands exactly on the target, so the equality check ends the slide.
            if (left_panel_right_go.transform.localPosition.Equals(LeftPanelRightEndPos))
            {
                left_pabel_right = false;
            }
        }
        // Uses the same Const.HALL_LEFT_RW_UPDATE flag that Update consumes in its task refresh.
        if (Const.HALL_LEFT_RW_UPDATE)
        {
            Z_Player_Manager.getInstants().getPlayer_QuestInfo().RefreshWeijieRW();

            left_sub_dragpanel.repositionClipping = true;
            tracking_task_list = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTrackingTasks();
            string name = string.Empty;
            g_xunluname = "Picture/" + C_AutoFindPath.GetFirstTaskIco(out name);
            g_changexunlu = true;
            int countnum = 0;

            // All rows are hidden first. The loops below reactivate only the rows still needed, so
            // any leftovers stay hidden.
            for (int i = 0; i < left_subpanel.transform.childCount; i++)
            {
                left_subpanel.transform.GetChild(i).gameObject.SetActive(false);
            }
            // Task rows are matched by slot name ("task_0", "task_1", and so on) but renamed to
            // "task_" plus the task id after use. Instances whose slot lookup fails are created
            // fresh.
            foreach (Z_Task temptask in tracking_task_list)
            {
                Transform temp_tran = left_subpanel.transform.FindChild("task_" + countnum);
                GameObject temp_go = null;
                if (temp_tran == null)
                {
                    if (left_rw_info_go == null)
                    {
                        left_rw_info_go = Z_Tools.LoadResourcesPrefab("UI/Hall/left_rw_info");
                    }
                    temp_go = Instantiate(left_rw_info_go) as GameObject;
                }
                else
                {
                    temp_go = temp_tran.gameObject;
                }
                temp_go.SetActive(true);

                temp_go.transform.name = "task_" + temptask.task_data.ID;
                // Reparented on each pass, so a freshly instantiated row joins the panel here.
                temp_go.transform.parent = left_subpanel.transform;
                // Rows stack downward 40 units apart from the first position. For example, the
                // third row sits at y 90 - 2 * 40 = 10.
                temp_go.transform.localPosition = new Vector3(First_Rw_Pos.x, First_Rw_Pos.y - countnum * rw_info_height, First_Rw_Pos.z);
                temp_go.transform.localScale = Vector3.one;
                C_HallTaskPack temp_pack = temp_go.GetComponent("C_HallTaskPack") as C_HallTaskPack;
                // Each row receives LeftPabelright as its callback, which toggles the panel's
                // slide.
                temp_pack.InitData(temptask, LeftPabelright);
                countnum++;
            }

            // Unfinished tasks continue the numbering after the tracked ones. For example, two
            // tracked tasks put the first unfinished row at y 90 - 2 * 40 = 10.
            ArrayList temp_list = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetWeijieTaskList();
            foreach(Z_Task temptask in temp_list)
            {
                Transform temp_tran = left_subpanel.transform.FindChild("task_" + countnum);
                GameObject temp_go = null;
                if (temp_tran == null)
                {
                    if (left_rw_info_go == null)
                    {
                        left_rw_info_go = Z_Tools.LoadResourcesPrefab("UI/Hall/left_rw_info");
                    }
                    temp_go = Instantiate(left_rw_info_go) as GameObject;
                }
                else
                {
                    temp_go = temp_tran.gameObject;
                }
                temp_go.SetActive(true);

                temp_go.transform.name = "task_" + temptask.task_data.ID;
                temp_go.transform.parent = left_subpanel.transform;
                temp_go.transform.localPosition = new Vector3(First_Rw_Pos.x, First_Rw_Pos.y - countnum * rw_info_height, First_Rw_Pos.z);
                temp_go.transform.localScale = Vector3.one;
                C_HallTaskPack temp_pack = temp_go.GetComponent("C_HallTaskPack") as C_HallTaskPack;
                temp_pack.InitData(temptask, LeftPabelright);
                countnum++;
            }
            Const.HALL_LEFT_RW_UPDATE = false;
        }
    }
    #endregion

    /// <summary>
    /// Set by StartUpdateUI and consumed by the next UpdateFunctionButtons.
    /// </summary>
    bool isUpdateFuntBtns = false;
    bool isHideHallBtn = false;
    /// <summary>
    /// Marker shown when any function button reports a badge.
    /// </summary>
    public GameObject Right_func_go;
    /// <summary>
    /// Buttons from the last rebuild, in index order. The badge count walks this list.
    /// </summary>
    ArrayList hall_btn_list = new ArrayList();

    /// <summary>
    /// Rebuilds every open function button in index order. Counts restart at 0, so positions are
    /// packed with no gaps for closed slots.
    /// </summary>
    public void UpdateFunctionButtons()
    {
        if (isUpdateFuntBtns)
        {
            countFuncDownBtnNum = 0;
            countFuncUpBtnNum = 0;
            // Cleared first, so buttons for slots that have closed since the last rebuild drop out
            // of the badge count.
            hall_btn_list.Clear();

            int upbtnnum = 0;
            for (int i = 9; i < Z_Player_Function.getInstants().function_open.Length; i++)
            {
                if (Z_Player_Function.getInstants().function_open[i] > 0)
                {
                    upbtnnum++;
                }
            }

            // Each open slot index yields one button named with the index in two digits. For
            // example, slot 7 is "Hall_Func_Btn07".
            for (int i = 0; i < Z_Player_Function.getInstants().function_open.Length; i++)
            {
                bool isInBase = true;
                // An index listed in hall_up_btn_indexs belongs to the vertical up table. Every
                // other index goes to the horizontal base table.
                for (int j = 0; j < Z_Player_Function.getInstants().hall_up_btn_indexs.Length; j++)
                {
                    if (i == Z_Player_Function.getInstants().hall_up_btn_indexs[j])
                    {
                        isInBase = false;
                    }
                }
                if (Z_Player_Function.getInstants().function_open[i] > 0)
                {
                    if (isInBase)
                    {
                        // An existing button is reused by name; otherwise a new one is
                        // instantiated from the prefab.
                        Transform child_btn = BaseTableGo.transform.FindChild("Hall_Func_Btn" + i.ToString("d2"));
                        if (child_btn == null)
                        {
                            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Hall/Hall_Func_Btn")) as GameObject;
                            child_btn = temp_go.transform;
                        }
                        Z_Hall_FuncBtn func_btn = child_btn.GetComponent<Z_Hall_FuncBtn>();
                        // Init is told which table the button sits on.
                        func_btn.Init(isInBase);

                        hall_btn_list.Add(child_btn.gameObject);

                        child_btn.name = "Hall_Func_Btn" + i.ToString("d2");
                        child_btn.parent = BaseTableGo.transform;
                        child_btn.localScale = Vector3.one;
                        // Base buttons run left to right, 70 units apart. For example, the third
                        // one sits at x -2 + 2 * 70 = 138.
                        child_btn.localPosition = new Vector3(-2f + countFuncDownBtnNum * func_width, -40f, -1f);

                        countFuncDownBtnNum++;

                        UIButtonMessage button_message = child_btn.GetComponent<UIButtonMessage>();
                        button_message.target = this.gameObject;
                        // Clicking sends a message named after the button, so "Hall_Func_Btn05"
                        // calls Hall_Func_Btn05 on this object. Renaming either side breaks the
                        // click.
                        button_message.functionName = child_btn.name;

                        // The button is expected to contain the child paths scale/wz_func,
                        // scale/sp_func and scale/donghuaparent/donghua.
                        UISprite wz_sprite = child_btn.FindChild("scale/wz_func").GetComponent<UISprite>();
                        // One resource name feeds both sprites. A name X gives "wz_X" for the text
                        // and "sp_X" for the icon.
                        wz_sprite.spriteName = "wz_" + Z_Player_Function.getInstants().function_wz_resname[i];

                        UISprite sp_sprite = child_btn.FindChild("scale/sp_func").GetComponent<UISprite>();
                        sp_sprite.spriteName = "sp_" + Z_Player_Function.getInstants().function_wz_resname[i];

                        GameObject donghua = child_btn.FindChild("scale/donghuaparent/donghua").gameObject;
                        // The unlock animation is off on rebuilt buttons. OpenFunction turns on
                        // its parent for the one-second reveal.
                        donghua.SetActive(false);
                        // The package button is where item icons fly to.
                        if (i == 7)//背包
                        {
                            G_IconFlyToManager.packageBtn = child_btn;
                        }
                    }
                    else
                    {
                        // Up buttons are looked up only among UpTableGo's children.
                        Transform child_btn = UpTableGo.transform.FindChild("Hall_Func_Btn" + i.ToString("d2"));

                        if (child_btn == null)
                        {
                            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Hall/Hall_Func_Btn")) as GameObject;
                            child_btn = temp_go.transform;
                        }
                        Z_Hall_FuncBtn func_btn = child_btn.GetComponent<Z_Hall_FuncBtn>();
                        func_btn.Init(isInBase);

                        hall_btn_list.Add(child_btn.gameObject);
                        
                        child_btn.name = "Hall_Func_Btn" + i.ToString("d2");
                        child_btn.parent = UpTableGo.transform;
                        child_btn.localScale = Vector3.one;
                        // Up buttons run downward, 70 units apart. For example, the second one
                        // sits at y -40 - 70 = -110.
                        child_btn.localPosition = new Vector3(18f, -40f - countFuncUpBtnNum * func_width, -1f);
                        countFuncUpBtnNum++;

                        UIButtonMessage button_message = child_btn.GetComponent<UIButtonMessage>();
                        button_message.target = this.gameObject;
                        button_message.functionName = child_btn.name;

                        UISprite wz_sprite = child_btn.FindChild("scale/wz_func").GetComponent<UISprite>();
                        wz_sprite.spriteName = "wz_" + Z_Player_Function.getInstants().function_wz_resname[i];

                        UISprite sp_sprite = child_btn.FindChild("scale/sp_func").GetComponent<UISprite>();
                        sp_sprite.spriteName = "sp_" + Z_Player_Function.getInstants().function_wz_resname[i];

                        GameObject donghua = child_btn.FindChild("scale/donghuaparent/donghua").gameObject;
                        donghua.SetActive(false);
                        if (i == 7)
                        {
                            G_IconFlyToManager.packageBtn = child_btn;
                        }
                    }
                }
            }
            
            isUpdateFuntBtns = false;
        }
        // Each table slides toward its target along one axis only: x for the base table and y for
        // the up table.
        if (BaseTableGo.transform.localPosition.x != BaseTableEndPos.x)
        {
            // For example, opening with 5 base buttons moves the table from 0 to -350, which takes
            // about 0.22 seconds at 1600 units per second.
            BaseTableGo.transform.localPosition = Vector3.MoveTowards(BaseTableGo.transform.localPosition, BaseTableEndPos, BaseTableSpeed * Time.deltaTime);
        }

        if (UpTableGo.transform.localPosition.y != UpTableEndPos.y)
        {
            // For 3 up buttons the table rises to 225, about 0.14 seconds. Both tables use
            // BaseTableSpeed.
            UpTableGo.transform.localPosition = Vector3.MoveTowards(UpTableGo.transform.localPosition, UpTableEndPos, BaseTableSpeed * Time.deltaTime);
        }

        // The arrow turns 180 degrees when the tables open, at the same 1600-per-second rate.
        if (hall_func_btn03_go.transform.localEulerAngles.z != BaseTableEndAngle.z)
        {
            // A 180-degree half turn at this rate takes about 0.11 seconds.
            hall_func_btn03_go.transform.localEulerAngles = Vector3.MoveTowards(hall_func_btn03_go.transform.localEulerAngles, BaseTableEndAngle, BaseTableSpeed * Time.deltaTime);

        }
        if (Const.isUpdateHallFuncBtnNum)
        {
            // The side marker shows when any button reports a badge.
            int isshow_tips = 0;
            for (int i = 0; i < hall_btn_list.Count; i++)
            {
                GameObject temp_obj = hall_btn_list[i] as GameObject;
                Z_Hall_FuncBtn temp_func = temp_obj.GetComponent<Z_Hall_FuncBtn>();
                if (temp_func != null)
                {
                    // For example, three buttons reporting 1, 0 and 1 give 2, which shows the
                    // marker.
                    isshow_tips += temp_func.UpdateTipGo();
                }

            }
            if (isshow_tips > 0)
            {
                Right_func_go.SetActive(true);
            }
            else
            {
                Right_func_go.SetActive(false);
            }
            Const.isUpdateHallFuncBtnNum = false;
        }
    }

    /// <summary>
    /// Acts as a toggle: a base table sitting at x 0 opens, and any other position closes.
    /// </summary>
    void BaseBtn_Right()
    {

        // The click sound plays before the open or close decision.
        G_MusicManager.playEffectMusic("sys29", true, false, 0, 0);
        // Refreshes the counts only if a function change is pending, so the open targets use
        // current numbers.
        UpdateFunctionCount();
        if (BaseTableGo.transform.localPosition.x == 0)
        {
            // The guide marker is shown while the tables are open, and guide_hall_is_show is
            // cleared.
            if (null != m_guidobj)
            {
                m_guidobj.SetActive(true);
                Const.guide_hall_is_show = false;
            }
            m_chatanchor.enabled = false;
            Chat_Go.transform.localPosition = new Vector3(0f - 10000f, 0f - 10000f, 0);
            // Only sets the open targets. UpdateFunctionButtons then slides the tables over the
            // next frames.
            SetBaseUpTablePos();
        }
        else
        {
            // Closing also re-enables the chat anchor and returns the chat to y -300.
            CloseFuncBtns();
            isHideMiddleTip = false;
        }
    }

    public static bool isCloseFuncBtns = false;

    /// <summary>
    /// Only raises isCloseFuncBtns. The close itself happens in the next Update of the live
    /// instance.
    /// </summary>
    public static void CloseFunc()
    {
        isCloseFuncBtns = true;
    }

    public void CloseFuncBtns()
    {
        // The guide marker is hidden while the tables are closed, and guide_hall_is_show is raised
        // instead.
        if (null != m_guidobj)
        {
            m_guidobj.SetActive(false);
            Const.guide_hall_is_show = true;
        }
        m_chatanchor.enabled = true;
        Chat_Go.transform.localPosition = new Vector3(0f, 0f - 300, 0);
        SetBaseTableEndPosZero();
        SetUPTableEndPosZero();
    }

    public void UpdateFunctionCount()
    {
        // Recounts open buttons only when a function change is flagged. If the base table holds
        // fewer children than there are open buttons, a full rebuild is queued.
        if (Const.updata_function)
        {
            Const.updata_function = false;
            countFuncDownBtnNum = 0;
            countFuncUpBtnNum = 0;
            for (int i = 0; i < Z_Player_Function.getInstants().function_open.Length; i++)
            {
                bool isInBase = true;
                for (int j = 0; j < Z_Player_Function.getInstants().hall_up_btn_indexs.Length; j++)
                {
                    if (i == Z_Player_Function.getInstants().hall_up_btn_indexs[j])
                    {
                        isInBase = false;
                    }
                }
                if (Z_Player_Function.getInstants().function_open[i] > 0)
                {
                    if (isInBase)
                    {
                        countFuncDownBtnNum++;
                    }
                    else
                    {
                        countFuncUpBtnNum++;
                    }
                }
            }
            // Only the base table's children are compared against both totals. For example, 6 base
            // and 3 up buttons need 9, so a base table holding 6 children queues a rebuild.
            int childnum = BaseTableGo.transform.childCount;
            if (childnum < countFuncUpBtnNum + countFuncDownBtnNum)
            {
                StartUpdateUI();

            }
        }

    }

    /// <summary>
    /// Ignored while the player has no control. Otherwise it does the same open/close toggle as
    /// BaseBtn_Right.
    /// </summary>
    void BaseBtn_Left()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        Z_Tip_InfoMonoManager.HideTipInfo = true;
        // Uses a different click sound from BaseBtn_Right.
        G_MusicManager.playEffectMusic("UI03", true, false, 0, 0);
        UpdateFunctionCount();
        if (BaseTableGo.transform.localPosition.x == 0)
        {
            if (null != m_guidobj)
            {
                m_guidobj.SetActive(true);
                Const.guide_hall_is_show = false;
            }
            m_chatanchor.enabled = false;
            Chat_Go.transform.localPosition = new Vector3(0f - 10000f, 0f - 10000f, 0);
            SetBaseUpTablePos();
        }
        else
        {
            // Unlike the close branch of BaseBtn_Right, this close leaves isHideMiddleTip
            // unchanged.
            if (null != m_guidobj)
            {
                m_guidobj.SetActive(false);
                Const.guide_hall_is_show = true;
            }
            m_chatanchor.enabled = true;
            Chat_Go.transform.localPosition = new Vector3(0f, 0f-300, 0);
            SetBaseTableEndPosZero();
            SetUPTableEndPosZero();
        }
    }

    public void CheckFunctionGuide(int openid)
    {
        // The guide marker is removed only when the opened function matches the one it points at.
        if (openid == m_guidid && null != m_guidobj)
        {
            Destroy(m_guidobj);
            m_guidid = -1;
            m_guidobj = null;
        }
    }

    /// <summary>
    /// Keeps at most 10 opened panels. Adding an eleventh destroys the oldest. A panel already in
    /// the list is not added twice.
    /// </summary>
    public void AddUIToList(GameObject ui_go)
    {
        if (ui_list.Contains(ui_go))
        {
            return;
        }
        ui_list.Add(ui_go);
        if (ui_list.Count > max_ui_count)
        {
            GameObject temp = (GameObject)ui_list[0];
            // Destroyed before it is removed. The list then holds the remaining ten panels.
            Destroy(temp);
            ui_list.Remove(temp);
        }
    }
    /// <summary>
    /// Delegate equality compares target and method, so the same panel's hide method registered
    /// twice is kept only once.
    /// </summary>
    public void AddHideActionToList(System.Action action)
    {
        if (ui_hide_action.Contains(action))
        {
            return;
        }
        ui_hide_action.Add(action);
    }

    /// <summary>
    /// hideAllAction sets this to false while it runs, so hide callbacks that report back through
    /// ClearHideActionList do not remove entries from the list being iterated. The list is cleared
    /// afterwards.
    /// </summary>
    bool isNeedClear = true;
    public void ClearHideActionList(System.Action action)
    {
        if (isNeedClear)
        {
            ui_hide_action.Remove(action);
        }

        // Every report also queues a badge recount for the function buttons, even while removal is
        // suppressed.
        Const.isUpdateHallFuncBtnNum = true;
    }

    public void hideAllAction()
    {
        isNeedClear = false;
        for (int i = 0; i < ui_hide_action.Count; i++)
        {
            System.Action temp_action = (System.Action)ui_hide_action[i];
            // Actions with no target object are skipped.
            if (temp_action.Target != null)
            {
                // Delegates to static methods have a null Target and so are never called by this
                // loop.
                temp_action();
            }
        }
        // Skipped entries are dropped too, since the whole list is cleared.
        ui_hide_action.Clear();
        // After the loop, removal through ClearHideActionList works again.
        isNeedClear = true;
    }

    public void Hall_Func_Btn00()//境界
    {
        // The guide step for this button may open it even while player control is off.
        if (!Const.GameActorControl && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.HALL_JINGJIE))
        {
            return;
        }
        // A closed slot opens nothing, even during the guide step.
        if (Z_Player_Function.getInstants().function_open[0] == 0)
        {
            return;
        }
        
        // Later open requests return early while control is off.
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;
        // Reuses the panel if it is already under the background root.
        Transform temp_tran = ComMainBg_tran.FindChild("JingjiePanel");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/JingjiePanel")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.parent = ComMainBg_tran;
        temp_tran.name = "JingjiePanel";
        temp_tran.localScale = Vector3.one;
        // Placed far outside the view.
        temp_tran.localPosition = new Vector3(100000, 100000, -15);
        Z_Jingjie_MonoManager jingji_manager = temp_tran.GetComponent<Z_Jingjie_MonoManager>();
        jingji_manager.show();
        // Removes the guide marker only if it points at slot 0.
        CheckFunctionGuide(0);
        // Registered so that hideAllAction and the panel cap can close it later.
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(jingji_manager.hide);
    }
    public void Hall_Func_Btn01()//经脉
    {
        // Either of two guide steps lets this open while control is off.
        if (!Const.GameActorControl && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.HALL_JINGMAI) && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.OPEN_LIANQIGE))
        {
            return;
        }
        if (Z_Player_Function.getInstants().function_open[1] == 0)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;
        
        // Uses the singleton manager instead of a child of the background root.
        C_JingMaiManager.getInstance().show();
        CheckFunctionGuide(1);

        AddUIToList(C_JingMaiManager.getInstance().gameObject);
        AddHideActionToList(C_JingMaiManager.getInstance().hide);
    }
    public void Hall_Func_Btn02()//宫仿
    {
        // Unlike the other slot buttons, there is no function_open check and no guide override.
        if (!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;
        // Looked up and parented under this object's parent, not under ComMainBg_tran.
        Transform temp_tran = this.transform.parent.FindChild("GongFang");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/GongFang")) as GameObject;
            temp_tran = temp_go.transform;
        }
        SL_StateDiagram_GongFangManager gongfang_manager = temp_tran.GetComponent<SL_StateDiagram_GongFangManager>();
        temp_tran.name = "GongFang";
        temp_tran.parent = this.transform.parent;
        // InitUI runs before ShowWindow on every open, whether the panel was reused or just
        // created.
        gongfang_manager.InitUI();
        gongfang_manager.ShowWindow();
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(gongfang_manager.CloseWindow);
    }
    public void Hall_Func_Btn03()//摄魂
    {
        if (!Const.GameActorControl && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.BAOKU))
        {
            return;
        }
        if (Z_Player_Function.getInstants().function_open[3] == 0)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;
        
        // Opens page 1. No hide action is registered here, so hideAllAction does not reach this
        // panel.
        C_ShiHunPanelManager.getInstance().show(1);
        CheckFunctionGuide(3);
        AddUIToList(C_ShiHunPanelManager.getInstance().gameObject);
    }
    public void Hall_Func_Btn04()//炼器
    {
        if (!Const.GameActorControl && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.TANBAO)&&!Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.LIANQI_SPECIAL))
        {
            return;
        }
        if (Z_Player_Function.getInstants().function_open[4] == 0)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("ForgePanel");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/ForgePanel")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "ForgePanel";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        C_LianQiMonoManager lianqi_manager = temp_tran.GetComponent<C_LianQiMonoManager>();
        // Page 3 of the forge panel. showcuihuo opens page 4 and showFenJie page 2, all on the
        // same reused "ForgePanel" object.
        lianqi_manager.show(3);
        // Reports the forge guide event with the keys shown.
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("14", "jiagong");
        CheckFunctionGuide(4);
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(lianqi_manager.Hide);
    }
    /// <summary>
    /// Opens the forge panel at page 3 after choosing its mode from index. Only control and slot 4
    /// gate it, with no guide override.
    /// </summary>
    public void showduanzao(int index = 0)
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        if (Z_Player_Function.getInstants().function_open[4] == 0)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("ForgePanel");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/ForgePanel")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "ForgePanel";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        C_LianQiMonoManager lianqi_manager = temp_tran.GetComponent<C_LianQiMonoManager>();
        // Indexes 0, 1 and 2 select NONE, AO_YI and SHEN_QI. Any other index leaves the reused
        // panel in its previous mode.
        if (index == 0)
        {
            lianqi_manager.duanzao_manager.dz_type = Z_DuanZaoNew_Manager.DUANZAO_TYPE.NONE;
        }
        else if (index == 1)
        {
            lianqi_manager.duanzao_manager.dz_type = Z_DuanZaoNew_Manager.DUANZAO_TYPE.AO_YI;
        }
        else if (index == 2)
        {
            lianqi_manager.duanzao_manager.dz_type = Z_DuanZaoNew_Manager.DUANZAO_TYPE.SHEN_QI;
        }
        lianqi_manager.show(3);
        CheckFunctionGuide(4);
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(lianqi_manager.Hide);
    }
    public void showcuihuo()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        if (Z_Player_Function.getInstants().function_open[4] == 0)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("ForgePanel");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/ForgePanel")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "ForgePanel";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        C_LianQiMonoManager lianqi_manager = temp_tran.GetComponent<C_LianQiMonoManager>();
        lianqi_manager.show(4);
        CheckFunctionGuide(4);
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(lianqi_manager.Hide);
    }
    public void showFenJie()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        if (Z_Player_Function.getInstants().function_open[4] == 0)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("ForgePanel");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/ForgePanel")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "ForgePanel";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        C_LianQiMonoManager lianqi_manager = temp_tran.GetComponent<C_LianQiMonoManager>();
        lianqi_manager.show(2);
        CheckFunctionGuide(4);
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(lianqi_manager.Hide);
    }

    public void Hall_Func_Btn05()//技能
    {
        if (!Const.GameActorControl && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.HALL_SKILL))
        {
            return;
        }

        if (Z_Player_Function.getInstants().function_open[5] == 0)
        {
            return;
        }
        // The skill panel closes every other registered panel first.
        hideAllAction();
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("SkillPanel");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/SkillPanel")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "SkillPanel";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        C_SkilMonolManager skill_manager = temp_tran.GetComponent<C_SkilMonolManager>();
        skill_manager.show();
        CheckFunctionGuide(5);
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(skill_manager.hide);
    }
    public void Hall_Func_Btn06()
    {
        // There is no function_open check here. Only control or the task guide step gates it.
        if (!Const.GameActorControl && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.HALL_TASK))
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("Task");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Task")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "Task";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        Z_TaskManager task_manager = temp_tran.GetComponent<Z_TaskManager>();
        // The task panel opens at tab 1. huanrenwu opens tab 2 and shijierenwu tab 3, on the same
        // "Task" object.
        task_manager.show(1);
        CheckFunctionGuide(6);
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(task_manager.hide);
    }

    public void huanrenwu()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("Task");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Task")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "Task";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        Z_TaskManager task_manager = temp_tran.GetComponent<Z_TaskManager>();
        task_manager.show(2);
        CheckFunctionGuide(6);
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(task_manager.hide);
    }

    public void shijierenwu()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("Task");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Task")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "Task";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        Z_TaskManager task_manager = temp_tran.GetComponent<Z_TaskManager>();
        task_manager.show(3);
        CheckFunctionGuide(6);
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(task_manager.hide);
    }

    public void ShowMail()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        // Mail, team and the slot-17 social button all share "SocialPanel" and differ only in the
        // show method they call.
        Transform temp_tran = ComMainBg_tran.FindChild("SocialPanel");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/SocialPanel")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "SocialPanel";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        C_SocialMonoManager social_manager = temp_tran.GetComponent<C_SocialMonoManager>();
        // The panel receives the team panel's button panel and is wired to the team panel object
        // as its target.
        social_manager.showmail(team_panel_manager.showbtnpanel);
        social_manager.SetTarg(team_panel_manager.gameObject);
        CheckFunctionGuide(17);
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(social_manager.hide);
    }

    public void ShowTeam()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("SocialPanel");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/SocialPanel")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "SocialPanel";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        C_SocialMonoManager social_manager = temp_tran.GetComponent<C_SocialMonoManager>();
        social_manager.showteam(team_panel_manager.showbtnpanel);
        social_manager.SetTarg(team_panel_manager.gameObject);
        CheckFunctionGuide(17);
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(social_manager.hide);
    }


    public void Hall_Func_Btn07()//战魂
    {
        // Both slot 7 and slot 8 open the role panel.
        Hall_Func_Btn08();

    }
    public void Hall_Func_Btn08()//人物
    {
        if (!Const.GameActorControl && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.HALL_MYROLE)&&!Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.MYROLE))
        {
            return;
        }
        // Marks the package as opened and lets the top label react to it.
        isOpenPackage = true;
        up_info_label.UpdatePackageOpen();
        Const.setGameActorControl(false);
        C_TeamPanelManager.MyRole_no_ActorControl = false;
        Z_Tip_InfoMonoManager.HideTipInfo = true;
        
        Transform temp_tran = this.transform.parent.FindChild("MyRole");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/MyRole")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "MyRole";
        temp_tran.parent = this.transform.parent;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        SL_MyRoleManager myrole_manager = temp_tran.GetComponent<SL_MyRoleManager>();

        // A nonzero scroll value is passed once from ShowPackageUnLockByScrollV. The default 0
        // leaves the package's own scroll position alone.
        if (package_scroll_v != 0)
        {
            myrole_manager.packageManager.scroll_open_v = package_scroll_v;
        }

        myrole_manager.show(Z_Player_Manager.getInstants());
        CheckFunctionGuide(7);
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(myrole_manager.close);
        // Logs the click through LogSender with a fixed key.
        LogSender.getInstants().sendLog("click;clickSelfInfo");
        // 统计角色被点击。
    }

    float package_scroll_v = 0;
    public void ShowPackageUnLockByScrollV()
    {
        int lockedPackageCount = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getlockedPackageCount();
        // More than 20 locked slots opens the package scrolled to 0.67, otherwise to 1. The value
        // is reset right after, so later opens are unaffected.
        if (lockedPackageCount > 20)
        {
            package_scroll_v = 0.67f;
        }
        else
        {
            package_scroll_v = 1;
        }
        Hall_Func_Btn08();
        package_scroll_v = 0;
    }

    public void ShowMyRole()
    {
        if (!Const.GameActorControl && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.HALL_MYROLE) && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.MYROLE))
        {
            return;
        }
        isOpenPackage = true;
        up_info_label.UpdatePackageOpen();
        Const.setGameActorControl(false);
        C_TeamPanelManager.MyRole_no_ActorControl = false;
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = this.transform.parent.FindChild("MyRole");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/MyRole")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "MyRole";
        temp_tran.parent = this.transform.parent;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        SL_MyRoleManager myrole_manager = temp_tran.GetComponent<SL_MyRoleManager>();
        myrole_manager.show(Z_Player_Manager.getInstants());
        CheckFunctionGuide(7);
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(myrole_manager.close);
        LogSender.getInstants().sendLog("click;clickSelfInfo");
        // 统计角色被点击。
    }

    /// <summary>
    /// Shows any player's data in the same "MyRole" panel. There is no control check, no guide
    /// check and no guide-marker removal.
    /// </summary>
    public void showuser(Z_Player_Manager showplayer)
    {
        Const.setGameActorControl(false);

        Transform temp_tran = this.transform.parent.FindChild("MyRole");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/MyRole")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "MyRole";
        temp_tran.parent = this.transform.parent;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        SL_MyRoleManager myrole_manager = temp_tran.GetComponent<SL_MyRoleManager>();
        myrole_manager.show(showplayer);
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(myrole_manager.close);
        LogSender.getInstants().sendLog("click;clickSelfInfo");
        // 统计角色被点击。
    }

    /// <summary>
    /// Only the settings hide action is registered. The settings panel is not added to ui_list.
    /// </summary>
    public void Hall_Func_Btn14()//设置
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        G_SettingManager.getInstance().showSetting();
        AddHideActionToList(G_SettingManager.getInstance().okhide);
    }

    public void ShowHuSong()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("husong");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/HuSong/HuSong_DialogPanel")) as GameObject;
            temp_tran = temp_go.transform;
        }
        GL_HuSongUI_Dialog husong_ui = temp_tran.GetComponent<GL_HuSongUI_Dialog>();
        temp_tran.name = "husong";
        temp_tran.parent = ComMainBg_tran;
        // Placed at z -200, further forward than the -15 that most panels use.
        temp_tran.localPosition = new Vector3(0, 0, -200f);
        temp_tran.localScale = Vector3.one;
        husong_ui.show();
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(husong_ui.hide);
    }

    public void ShowChengJiu()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("Chengjiu");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Chengjiu")) as GameObject;
            temp_tran = temp_go.transform;
        }
        Z_ChengJiu_UIManager chengjiu_ui = temp_tran.GetComponent<Z_ChengJiu_UIManager>();
        temp_tran.name = "Chengjiu";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localPosition = new Vector3(0, 0, -200);
        temp_tran.localScale = Vector3.one;
        chengjiu_ui.show();
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(chengjiu_ui.hide);
    }

    public void ShowChouJiang()
    {
        // The draw guide step may open this panel while control is off.
        if (!Const.GameActorControl && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.CHOUJIANG))
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        C_ChouJiangManager.getInstance().show();
        AddUIToList(C_ChouJiangManager.getInstance().gameObject);
        AddHideActionToList(C_ChouJiangManager.getInstance().hide);

    }

    public void ShowShouChong()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("ShouChong");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/ShouChong")) as GameObject;
            temp_tran = temp_go.transform;
        }
        Z_ShouChongUIManager shouchong_ui = temp_tran.GetComponent<Z_ShouChongUIManager>();
        temp_tran.name = "ShouChong";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localPosition = new Vector3(0, 0, -200);
        temp_tran.localScale = Vector3.one;
        shouchong_ui.show();
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(shouchong_ui.hide);
    }

    public void ShowGongGao()
    {
        if(!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("GongGaoPanel");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/GongGaoPanel")) as GameObject;
            temp_tran = temp_go.transform;
        }
        Z_GongGao_UIManager gonggao_manager = temp_tran.GetComponent<Z_GongGao_UIManager>();
        temp_tran.name = "GongGaoPanel";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        temp_tran.localScale = Vector3.one;
        gonggao_manager.show();
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(gonggao_manager.hide);
    }

    public void Hall_Func_Btn13()//交易
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        // HideTipInfo is set both before and after the trade requests.
        Z_Tip_InfoMonoManager.HideTipInfo = true;
        Const.setGameActorControl(false);
        // Requests trade listings and the player's own listings before the window opens.
        Z_Player_Manager.getInstants().getPlayerTradeInfoManager().FindTradeInfo(null, 0, 0, 10);
        Z_Player_Manager.getInstants().getPlayerTradeInfoManager().FindOwnTradeInfo();
        Z_Tip_InfoMonoManager.HideTipInfo = true;
        Transform temp_tan = ComMainBg_tran.FindChild("TradeLine");
        if (temp_tan == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/TradeLine/TradeLine")) as GameObject;
            temp_tan = temp_go.transform;
        }
        temp_tan.name = "TradeLine";
        temp_tan.parent = ComMainBg_tran;
        SL_UITradeLineManager tradeline_manager = temp_tan.GetComponent<SL_UITradeLineManager>();
        tradeline_manager.ShowWindow();
        AddUIToList(temp_tan.gameObject);
        AddHideActionToList(tradeline_manager.CloseWindow);

        // Removes the marker child named showfunction from the up-table button for slot 13, if
        // present, without changing m_guidid.
        Transform btn_guide = UpTableGo.transform.FindChild("Hall_Func_Btn13");
        if (btn_guide != null)
        {
            Transform showfunction = btn_guide.FindChild("showfunction");
            if (null != showfunction)
            {
                Destroy(showfunction.gameObject);
            }
        }
        // Logs the click with the fixed key shown.
        LogSender.getInstants().sendLog("click;PaiHangButton");
    }
    public void Hall_Func_Btn12()
    {
        // Opens the strength helper through bianqiang, which does its own control check.
        bianqiang();
    }
    public void Hall_Func_Btn15()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        // Control is turned off before the rank list opens. PaiHangBang itself checks nothing.
        PaiHangBang();
    }

    public C_TeamPanelManager team_panel_manager;

    public void Hall_Func_Btn16()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        // Turns control off, then opens the team main page. That page is not added to ui_list or
        // the hide list.
        Const.setGameActorControl(false);
        //显示组队页面
        team_panel_manager.showteammain();
    }
    public void Hall_Func_Btn17()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("SocialPanel");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/SocialPanel")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "SocialPanel";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        C_SocialMonoManager social_manager = temp_tran.GetComponent<C_SocialMonoManager>();
        social_manager.show(team_panel_manager.showbtnpanel);
        social_manager.SetTarg(team_panel_manager.gameObject);
        CheckFunctionGuide(17);
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(social_manager.hide);
    }
    /// <summary>
    /// True while the left panel slide runs. It starts true, so the first slide step runs without a
    /// request.
    /// </summary>
    bool left_pabel_right = true;

    void LeftPabelright()
    {
        left_pabel_right = true;
        G_MusicManager.playEffectMusic("UI03", true, false, 0, 0);
        // Acts as a toggle: a panel at x 0 slides out to 388, and any other position slides back
        // to 0.
        if (left_panel_right_go.transform.localPosition.x == 0)
        {
            LeftPanelRightEndPos = new Vector3(388f, 0f, 0f);
        }
        else
        {
            LeftPanelRightEndPos = Vector3.zero;
        }
    }

    public void ShowTanBao()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        // Other-function slot 5 must be open.
        if (Z_Player_Function.getInstants().function_other_open[5] == 0)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("TanBao");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/TanBao")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "TanBao";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        Z_TanBan_UIManager tanban_manager = temp_tran.GetComponent<Z_TanBan_UIManager>();
        tanban_manager.show();
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(tanban_manager.hide);
    }

    /// <summary>
    /// Current open state of the button pair animated by CangBaoBtnAnimator.
    /// </summary>
    bool isShowCBTBBtns = false;


    public Animator CangBaoBtnAnimator;
    public void ShowCangBaoTanBaoBtns()
    {
        
        // Each call flips the buttons between open and closed.
        isShowCBTBBtns = !isShowCBTBBtns;
        if (isShowCBTBBtns)
        {
            CangBaoBtnAnimator.Play("OpenBtn");
        }
        else
        {
            CangBaoBtnAnimator.Play("CloseBtn");
        }
    }
    public void ShowCangBao()
    {
        // Any one of these guide steps may open the panel while control is off.
        if (!Const.GameActorControl && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.CANGBAO) && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.HALL_KUANGDONG) && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.DIGONGGORY) && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.TUNSHICANGBAO) && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.CANGBAO_106) && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.CANGBAO_YUANSU))
        {
            return;
        }
        
        Const.setGameActorControl(false);
        // Other panels are closed only after control has been turned off.
        hideAllAction();
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = this.transform.parent.FindChild("CangBao");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/CangBao")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "CangBao";
        temp_tran.parent = this.transform.parent;
        temp_tran.localScale = Vector3.one;
        // Placed at z -100, in front of panels at -15.
        temp_tran.localPosition = new Vector3(0f, 0f, -100f);
        Z_CangBao_UIManager cangbao_manager = temp_tran.GetComponent<Z_CangBao_UIManager>();
        cangbao_manager.show();
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(cangbao_manager.hide);
    }



    public void ShowCangBaoTip(Z_CangBao_Game cangbao_game)
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        hideAllAction();
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("CangBaoTip");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/CangBaoTip")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "CangBaoTip";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        // The tip sits at z -150, in front of the panel at -100.
        temp_tran.localPosition = new Vector3(0f, 0f, -150f);
        Z_CangBao_Tip cangbao_tip = temp_tran.GetComponent<Z_CangBao_Tip>();
        cangbao_tip.show(cangbao_game);
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(cangbao_tip.hide);
    }

    public void ShowJingJi()
    {
        // The level tip is shown before the control check, so it appears even while control is
        // off.
        if (Z_Player_Function.getInstants().function_other_open[8] == 0)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("tishengdaoershijikejinrujingjichang"), 0f, false);
            return;
        }
        if (!Const.GameActorControl && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow((int)C_GuideEventManager.SHOW_STEPTYPE.HALL_JINGJICHANG))
        {
            return;
        }

        // While the player is in the fengsheng battle with a result of 1 to 3, entry is refused.
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_isjoin != 0)
        {
            if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result == 1
                || Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result == 2
                || Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result == 3)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("nizhengzaifengshengzhizhanwufajinruzhenwu"), 0f, false);
                return;
            }
        }
        // Confirming calls okjinruzhenwu. The cancel callback is null.
        C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("quedingjinruzhenwujingjichang"), okjinruzhenwu, null, string.Empty, string.Empty, true);
    }

    public void okjinruzhenwu()
    {
        // Finishes guide 83 before leaving for the arena scene.
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(83);
        G_SceneManager.toArena();
    }

    public void ShowLuanDou()
    {
        // Other panels close even when the control check then stops the open.
        hideAllAction();
        if (!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("LuanDou");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/LuanDou")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "LuanDou";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        Z_LuanDouUIManager luandou_manager = temp_tran.GetComponent<Z_LuanDouUIManager>();
        luandou_manager.show();
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(luandou_manager.hide);

        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("14", "luandoushow");
    }
    

    public void XunLuButton()
    {
        Z_Tip_InfoMonoManager.HideTipInfo = true;
        // Hides the tip info, then hands off to the first-task pathing check.
        C_AutoFindPath.CheckFirstTask();
    }

    public void HideAllUI()
    {
        // Walks backward so removing entries does not skip any.
        for (int i = ui_list.Count - 1; i >= 0; i--)
        {
            GameObject temp = (GameObject)ui_list[i];
            Destroy(temp);
            ui_list.Remove(temp);
        }
    }

    /// <summary>
    /// Maps an hour to a clock sprite, two hours per sprite: 1 and 2 give "wz_time_2", 21 and 22
    /// give "wz_time_12". Hours 23, 24 and anything outside 1 to 24 give "wz_time_0".
    /// </summary>
    public string GetZhongTime(int hour)
    {
        switch (hour)
        {
            case 1:
                {
                    return "wz_time_2";
                }
            case 2:
                {
                    return "wz_time_2";
                }
            case 3:
                {
                    return "wz_time_3";
                }
            case 4:
                {
                    return "wz_time_3";
                }
            case 5:
                {
                    return "wz_time_4";
                }
            case 6:
                {
                    return "wz_time_4";
                }
            case 7:
                {
                    return "wz_time_5";
                }
            case 8:
                {
                    return "wz_time_5";
                }
            case 9:
                {
                    return "wz_time_6";
                }
            case 10:
                {
                    return "wz_time_6";
                }
            case 11:
                {
                    return "wz_time_7";
                }
            case 12:
                {
                    return "wz_time_7";
                }
            case 13:
                {
                    return "wz_time_8";
                }
            case 14:
                {
                    return "wz_time_8";
                }
            case 15:
                {
                    return "wz_time_9";
                }
            case 16:
                {
                    return "wz_time_9";
                }
            case 17:
                {
                    return "wz_time_10";
                }
            case 18:
                {
                    return "wz_time_10";
                }
            case 19:
                {
                    return "wz_time_11";
                }
            case 20:
                {
                    return "wz_time_11";
                }
            case 21:
                {
                    return "wz_time_12";
                }
            case 22:
                {
                    return "wz_time_12";
                }
            case 23:
                {
                    return "wz_time_0";
                }
            case 24:
                {
                    return "wz_time_0";
                }
            default:
                {
                    return "wz_time_0";
                }
        }
    }

    /// <summary>
    /// Plays the unlock sequence for the finished guide: slide the tables out, create the button if
    /// needed with it hidden until the tables settle, play the reveal for 1 second, then attach the
    /// guide marker.
    /// </summary>
    IEnumerator OpenFunction()
    {
        // Chat is parked off screen for the whole sequence.
        m_chatanchor.enabled = false;
        Chat_Go.transform.localPosition = new Vector3(0f - 10000f, 0f - 10000f, 0);
        SetBaseUpTablePos();
        // Each step moves by 1600 times the frame's deltaTime and then waits 0.02 seconds.
        // UpdateFunctionButtons slides the same table every frame as well, so it may arrive
        // sooner.
        while (BaseTableGo.transform.localPosition != BaseTableEndPos)
        {
            BaseTableGo.transform.localPosition = Vector3.MoveTowards(BaseTableGo.transform.localPosition, BaseTableEndPos, BaseTableSpeed * Time.deltaTime);
            yield return new WaitForSeconds(0.02f);
        }

        // The up table starts only after the base table has arrived.
        while (UpTableGo.transform.localPosition != UpTableEndPos)
        {
            UpTableGo.transform.localPosition = Vector3.MoveTowards(UpTableGo.transform.localPosition, UpTableEndPos, BaseTableSpeed * Time.deltaTime);
            yield return new WaitForSeconds(0.02f);
        }
        Transform child_btn = null;


        int index = 0;
        // Guide ids that map to no hall slot stop the sequence here, with the tables already open.
        index = GetOpenFunctionIndex(C_NewbieGuideManager.g_finishguidefunction.m_guide_data.getFunc());
        if (index == -1)
        {
            yield break;
        }
        // Only the base table is searched, so a slot that lives on the up table always takes the
        // rebuild branch.
        child_btn = BaseTableGo.transform.FindChild("Hall_Func_Btn" + index.ToString("d2"));
        if (child_btn == null)
        {
            countFuncDownBtnNum = 0;
            countFuncUpBtnNum = 0;
            // The slot is marked open first, so the rebuild below includes it.
            Z_Player_Function.getInstants().OpenFunction(index);


            Transform tempbtn = null;
            // The rebuild follows UpdateFunctionButtons with three differences: the new slot's
            // button is hidden, the donghua child is not reset, and only the up-table branch sets
            // the package button.
            hall_btn_list.Clear();

            int upbtnnum = 0;
            for (int i = 9; i < Z_Player_Function.getInstants().function_open.Length; i++)
            {
                if (Z_Player_Function.getInstants().function_open[i] > 0)
                {
                    upbtnnum++;
                }
            }
            for (int i = 0; i < Z_Player_Function.getInstants().function_open.Length; i++)
            {
                bool isInBase = true;
                for (int j = 0; j < Z_Player_Function.getInstants().hall_up_btn_indexs.Length; j++)
                {
                    if (i == Z_Player_Function.getInstants().hall_up_btn_indexs[j])
                    {
                        isInBase = false;
                    }
                }
                if (Z_Player_Function.getInstants().function_open[i] > 0)
                {
                    if (isInBase)
                    {
                        child_btn = BaseTableGo.transform.FindChild("Hall_Func_Btn" + i.ToString("d2"));
                        if (child_btn == null)
                        {
                            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Hall/Hall_Func_Btn")) as GameObject;
                            child_btn = temp_go.transform;
                        }
                        
                        Z_Hall_FuncBtn func_btn = child_btn.GetComponent<Z_Hall_FuncBtn>();
                        func_btn.Init(isInBase);

                        hall_btn_list.Add(child_btn.gameObject);

                        child_btn.name = "Hall_Func_Btn" + i.ToString("d2");
                        child_btn.parent = BaseTableGo.transform;
                        child_btn.localScale = Vector3.one;
                        // The newly unlocked button stays hidden while the layout shifts and
                        // appears only after both tables arrive.
                        if (i == index)
                        {
                            tempbtn = child_btn;
                            child_btn.gameObject.SetActive(false);
                        }
                        child_btn.localPosition = new Vector3(-2f + countFuncDownBtnNum * func_width, -40f, -1f);
                        countFuncDownBtnNum++;

                        UIButtonMessage button_message = child_btn.GetComponent<UIButtonMessage>();
                        button_message.target = this.gameObject;
                        button_message.functionName = child_btn.name;

                        UISprite wz_sprite = child_btn.FindChild("scale/wz_func").GetComponent<UISprite>();
                        wz_sprite.spriteName = "wz_" + Z_Player_Function.getInstants().function_wz_resname[i];

                        UISprite sp_sprite = child_btn.FindChild("scale/sp_func").GetComponent<UISprite>();
                        sp_sprite.spriteName = "sp_" + Z_Player_Function.getInstants().function_wz_resname[i];
                    }
                    else
                    {
                        child_btn = UpTableGo.transform.FindChild("Hall_Func_Btn" + i.ToString("d2"));

                        if (child_btn == null)
                        {
                            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Hall/Hall_Func_Btn")) as GameObject;
                            child_btn = temp_go.transform;
                        }
                        
                        Z_Hall_FuncBtn func_btn = child_btn.GetComponent<Z_Hall_FuncBtn>();
                        func_btn.Init(isInBase);

                        hall_btn_list.Add(child_btn.gameObject);

                        child_btn.name = "Hall_Func_Btn" + i.ToString("d2");
                        child_btn.parent = UpTableGo.transform;
                        child_btn.localScale = Vector3.one;
                        if (i == index)
                        {
                            tempbtn = child_btn;
                            child_btn.gameObject.SetActive(false);
                        }
                        child_btn.localPosition = new Vector3(18f, -40f - countFuncUpBtnNum * func_width, -1f);
                        countFuncUpBtnNum++;

                        UIButtonMessage button_message = child_btn.GetComponent<UIButtonMessage>();
                        button_message.target = this.gameObject;
                        button_message.functionName = child_btn.name;

                        UISprite wz_sprite = child_btn.FindChild("scale/wz_func").GetComponent<UISprite>();
                        wz_sprite.spriteName = "wz_" + Z_Player_Function.getInstants().function_wz_resname[i];

                        UISprite sp_sprite = child_btn.FindChild("scale/sp_func").GetComponent<UISprite>();
                        sp_sprite.spriteName = "sp_" + Z_Player_Function.getInstants().function_wz_resname[i];

                        if (i == 7)
                        {
                            G_IconFlyToManager.packageBtn = child_btn;
                        }
                    }
                }
            }
            // Targets are recomputed from the new counts. For example, going from 4 base buttons
            // to 5 moves the target from -280 to -350.
            SetBaseUpTablePos();

            while (BaseTableGo.transform.localPosition != BaseTableEndPos)
            {
                BaseTableGo.transform.localPosition = Vector3.MoveTowards(BaseTableGo.transform.localPosition, BaseTableEndPos, BaseTableSpeed * Time.deltaTime);
                yield return new WaitForSeconds(0.02f);
            }

            while (UpTableGo.transform.localPosition != UpTableEndPos)
            {
                UpTableGo.transform.localPosition = Vector3.MoveTowards(UpTableGo.transform.localPosition, UpTableEndPos, BaseTableSpeed * Time.deltaTime);
                yield return new WaitForSeconds(0.02f);

            }
            child_btn = tempbtn;
            // Shown only now that both tables have settled.
            child_btn.gameObject.SetActive(true);
        }

        else
        {
            // The button already exists, so only the counts and targets are refreshed.
            UpdateFunctionCount();
            SetBaseUpTablePos();
        }
        // Rewired in both branches, so the revealed button calls the method that matches its name.
        UIButtonMessage button_message1 = child_btn.GetComponent<UIButtonMessage>();
        button_message1.target = this.gameObject;
        button_message1.functionName = child_btn.name;

        UISprite wz_sprite1 = child_btn.FindChild("scale/wz_func").GetComponent<UISprite>();
        // The resource name is looked up by the unlocked slot index, not by any loop index.
        wz_sprite1.spriteName = "wz_" + Z_Player_Function.getInstants().function_wz_resname[index];

        UISprite sp_sprite1 = child_btn.FindChild("scale/sp_func").GetComponent<UISprite>();
        sp_sprite1.spriteName = "sp_" + Z_Player_Function.getInstants().function_wz_resname[index];

        // The icon and text are hidden for the one-second reveal animation, then restored.
        wz_sprite1.gameObject.SetActive(false);
        sp_sprite1.gameObject.SetActive(false);

        Transform donghua = child_btn.FindChild("scale/donghuaparent");
        // The animation parent is turned on for the reveal and off again after one second.
        donghua.gameObject.SetActive(true);

        yield return new WaitForSeconds(1.0f);

        wz_sprite1.gameObject.SetActive(true);
        sp_sprite1.gameObject.SetActive(true);
        donghua.gameObject.SetActive(false);
        G_MusicManager.playEffectMusic("sys09", true, false, 0, 0);
        // Attaches the guide marker to the revealed button as the last step.
        ShowGuideFunction(index, child_btn);
    }

    public void SetBaseUpTablePos()
    {
        isHideMiddleTip = true;
        // Targets are derived from the button counts. For example, 5 base buttons slide to x -350,
        // and 3 up buttons rise to y 15 + 210 = 225. Callers must refresh the counts first.
        BaseTableEndPos = new Vector3(-countFuncDownBtnNum * func_width, 0, 0);
        UpTableEndPos = new Vector3(0, 15 + countFuncUpBtnNum * func_width, 0);
        BaseTableEndAngle = new Vector3(0, 0, 180f);
    }

    public void ShowGuideFunction(int openid, Transform parentform)
    {
        // Only one guide marker exists at a time: a new one destroys the previous one. A button
        // that already has a marker is left as is.
        Transform showfunction = parentform.FindChild("showfunction");
        if (null == showfunction)
        {
            if (m_functionmonoshowprefab == null)
            {
                m_functionmonoshowprefab = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FunctionGuide");
            }
            GameObject temp_go = Instantiate(m_functionmonoshowprefab, Vector3.zero, Quaternion.identity) as GameObject;
            temp_go.transform.name = "showfunction";
            temp_go.transform.parent = parentform;
            // The marker sits 12 units above the button's origin and 10 units in front of it.
            temp_go.transform.localPosition = new Vector3(0f, 12f, -10f);
            temp_go.transform.localScale = Vector3.one;

            if (null != m_guidobj)
            {
                Destroy(m_guidobj);
                m_guidobj = null;
            }
            m_guidobj = temp_go;
            C_FunctionMonoShow temp = temp_go.GetComponent("C_FunctionMonoShow") as C_FunctionMonoShow;
            temp.show(openid);
            // Clicking the marker calls the same method as the button it sits on.
            temp.m_clickbtn.target = this.gameObject;
            // When called from this class, parentform.name is a Hall_Func_BtnNN name, so clicking
            // the marker calls that slot's method.
            temp.m_clickbtn.functionName = parentform.name;
            if (g_strength)
            {
                g_strength = false;
                temp.m_kongtex.showTex(70, 70);
                temp.transform.localPosition = new Vector3(temp.transform.localPosition.x, temp.transform.localPosition.y, -200f);
            }
            // Records the slot so that CheckFunctionGuide and g_hideguide can remove the marker
            // later.
            m_guidid = openid;
        }
        // Set whether or not a new marker was created.
        Const.guide_hall_is_show = false;
    }

    /// <summary>
    /// Guide function id to hall slot. Ids not listed return -1, and callers treat that as "no
    /// button".
    /// </summary>
    public static int GetOpenFunctionIndex(int openid)
    {
        if (openid == 1)
        {
            return 5;
        }
        else if (openid == 2)
        {
            return 3;
        }
        else if (openid == 6)
        {
            return 4;
        }
        else if (openid == 5)
        {
            return 1;
        }
        else if (openid == 4)
        {
            return 0;
        }
        else if (openid == 11)
        {
            return 17;
        }
        else if (openid == 13)
        {
            return 13;
        }
        else if (openid == 983)
        {
            return 15;
        }
        return -1;
    }

    public void PaiHangBang()
    {
        // Opens the default rank list with no control check.
        G_RankListPanelManager.getInstance().showDefault();
    }

    public void ShangCheng()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("StoreNewPanel");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/StoreNewPanel")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "StoreNewPanel";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        Z_StoreNew_Manager my_store = temp_tran.GetComponent<Z_StoreNew_Manager>();
        my_store.show();
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(my_store.hide);
        LogSender.getInstants().sendLog("click;HallShangCheng");
    }

    public C_ChatManager chat_manager;

    public void ShowChat()
    {
        // Closes everything first, then opens chat with no control check.
        hideAllAction();
        chat_manager.show();
    }

    public void ShowVip(int temp_vip_num = 0)
    {
        hideAllAction();//关闭之前界面
        if (!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("VIPPanel");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/VIPPanel")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "VIPPanel";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        Z_StoreNew_VipManager newvip_manager = temp_tran.GetComponent<Z_StoreNew_VipManager>();
        // A nonzero temp_vip_num is handed to the panel. 0 keeps the panel's current value.
        if (temp_vip_num != 0)
        {
            newvip_manager.temp_vip_num = temp_vip_num;
        }
        newvip_manager.show();
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(newvip_manager.hide);
        LogSender.getInstants().sendLog("click;HallHead");
    }

    public bool isTempVipEnd = false;

    /// <summary>
    /// With no promotion data it opens the strength helper instead.
    /// </summary>
    public void ShowVipTuiGuang()
    {
        hideAllAction();//关闭之前界面
        Vip temp_vip = Z_VIPTuiGuangUI_Manager.getVipTuiGuangData();
        if (temp_vip == null)
        {
            bianqiang();
            return;
        }
        if (!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("VIPTuiGuangPanel");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/VIPTuiGuangPanel")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "VIPTuiGuangPanel";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        Z_VIPTuiGuangUI_Manager newvip_manager = temp_tran.GetComponent<Z_VIPTuiGuangUI_Manager>();
        // The expiry notice is handed to the panel once and then cleared.
        newvip_manager.isShowTempVipEnd = isTempVipEnd;
        isTempVipEnd = false;
        newvip_manager.show();
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(newvip_manager.hide);
    }

    public void ShowXinShouLiBao()
    {
        hideAllAction();//关闭之前界面

        if (!Const.GameActorControl)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        // Placed under the prompt root instead of ComMainBg_tran.
        Transform temp_tran = G_PanelRoot.instance.promptRoot.FindChild("XinShouLiBao");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/XinShouLiBao")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "XinShouLiBao";
        temp_tran.parent = G_PanelRoot.instance.promptRoot;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        Z_XinShouLiBao_UIManager managerui = temp_tran.GetComponent<Z_XinShouLiBao_UIManager>();
        managerui.show();
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(managerui.hide);
    }

    public void ShowZhuanZhi()
    {
        // There is no control check; this always turns control off and opens the panel.
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;
        Transform temp_tran = ComMainBg_tran.FindChild("ZhuanZhiPanel");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/ZhuanZhiPanel")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "ZhuanZhiPanel";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        Z_ZhuanZhiUI_Manager ui = temp_tran.GetComponent<Z_ZhuanZhiUI_Manager>();
        ui.show();
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(ui.hide);
    }

    public void ShowWorldBoss()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        hideAllAction();//关闭之前界面
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;
        
        Transform temp_tran = null;

        // The world boss list is a singleton created on demand, not found among children.
        temp_tran = UI_Lobby_DayActive_WordBoss_BriefInfoList.GetOrCreateInstance.transform;
        UI_Lobby_DayActive_WordBoss_BriefInfoList.GetOrCreateInstance.show();
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(UI_Lobby_DayActive_WordBoss_BriefInfoList.GetOrCreateInstance.hide);
    }

    public void ShowChengHao()
    {
        // There is no control check, as in ShowZhuanZhi.
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("ChengHao");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/ChengHao")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "ChengHao";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        Z_ChengHao_UIManager chenghaoui = temp_tran.GetComponent<Z_ChengHao_UIManager>();
        chenghaoui.show();
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(chenghaoui.hide);
        // Reports the guide hide event after the panel is shown.
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("14", "chenghao");
    }

    public void ShowJiaNianHua()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        hideAllAction();//关闭之前界面
        Const.setGameActorControl(false);
        Transform temp_tran = this.transform.parent.FindChild("JiaNianHua");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/JiaNianHua")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "JiaNianHua";
        temp_tran.parent = this.transform.parent;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -200f);
        Z_JiaNianHua_UIManager jianianhuaui = temp_tran.GetComponent<Z_JiaNianHua_UIManager>();
        jianianhuaui.show();
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(jianianhuaui.hide);
    }

    public void ShowLianQiGe()
    {
        // There is no control check. Start uses this to show a pending result.
        hideAllAction();
        C_JingMaiManager.getInstance().showlianqige();
        CheckFunctionGuide(1);

        AddUIToList(C_JingMaiManager.getInstance().gameObject);
        AddHideActionToList(C_JingMaiManager.getInstance().hide);
    }

    public void HuoDongButton()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        hideAllAction();//关闭之前界面
        Const.setGameActorControl(false);

        Transform temp_tran = ComMainBg_tran.FindChild("NewwonderfulActivityPanel");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/NewwonderfulActivityPanel")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "NewwonderfulActivityPanel";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -200f);
        Z_NewActivityManager huodongui = temp_tran.GetComponent<Z_NewActivityManager>();
        huodongui.show();
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(huodongui.hide);
        LogSender.getInstants().sendLog("click;HuoDongButton");
    }
    public void changeHuoDongButtonState(bool isShow)
    {
        // Acts only on a real change, and then re-lays out the top buttons.
        if (G_GameDataCentre.isShowActivityButton!=isShow)
        {
            G_GameDataCentre.isShowActivityButton = isShow;
            huoDongButton.SetActive(isShow);
            Z_Hall_UpBtns.isUpdateUpBtnspos = true;
        }   
    }
    public void QianDaoButton()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        hideAllAction();//关闭之前界面

        Z_Tip_InfoMonoManager.HideTipInfo = true;
        Const.setGameActorControl(false);
        G_EvertDayAwardManager.getInstance().showEveryDayActive();

    }

    public void HuoYueButton()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        hideAllAction();//关闭之前界面
        Const.setGameActorControl(false);

        Z_Tip_InfoMonoManager.HideTipInfo = true;
        // Selects tab 0 before opening. HuoYueLingJiangButton opens the same manager on tab 2.
        C_JiangsManager.g_defaultselect = 0;
        C_JiangsManager.getInstance().show();
    }

    public void HuoYueLingJiangButton()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        hideAllAction();//关闭之前界面
        Const.setGameActorControl(false);

        Z_Tip_InfoMonoManager.HideTipInfo = true;
        C_JiangsManager.g_defaultselect = 2;
        C_JiangsManager.getInstance().show();
    }

    public void ZaiXian()
    {
        // ZaiXian and QiFu only show the not-open message through gongneng.
        gongneng();
    }

    public void QiFu()
    {
        gongneng();
    }

    public void MoJin()
    {

    }

    public void libao()
    {
        // Sends the sign-in info request with arguments 1 and 1, then shows the waiting dialog.
        NetworkManager.getInstants().getQiandaoInfo(1, 1);
        C_WaiteControl.ShowDialog();
    }
    public void fengsheng()
    {
        // Sends the newplayerarena request with its own code, then shows the waiting dialog.
        ChatManager.getInstance().newplayerarena(65538);
        C_WaiteControl.ShowDialog();
    }

    public void bianqiang()
    {
        // Passes when control is on, or when C_GameHelper.g_selecttype holds anything other than
        // -1.
        if (!Const.GameActorControl && C_GameHelper.g_selecttype == -1)
        {
            return;
        }
        hideAllAction();
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Transform temp_tran = ComMainBg_tran.FindChild("GameHelperPanel");
        if (temp_tran == null)
        {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/GameHelperPanel")) as GameObject;
            temp_tran = temp_go.transform;
        }
        temp_tran.name = "GameHelperPanel";
        temp_tran.parent = ComMainBg_tran;
        temp_tran.localScale = Vector3.one;
        temp_tran.localPosition = new Vector3(0f, 0f, -15f);
        C_GameHelper gamehelper = temp_tran.GetComponent<C_GameHelper>();
        gamehelper.show();
        // Removes the guide marker for slot 4, the same slot that the forge openers clear.
        CheckFunctionGuide(4);
        AddUIToList(temp_tran.gameObject);
        AddHideActionToList(gamehelper.hide);
        LogSender.getInstants().sendLog("click;HallBianQiang");
    }

    public void ShowXueMeng()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        hideAllAction();
        // Requests guild panel info and shows the waiting dialog. The panel itself is not opened
        // here.
        GuildMessageSender.Instance().guildPanelInfo(1);

        C_WaiteControl.ShowDialog();
    }
    public void gongneng()
    {
        C_SelectNumberMonoManager.showlabel(Z_Tools.ui_chars_get("cigongnengzanweikaitong"));
    }



    /// 各种主界面显示
    public void hall_left_bar()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        // Whether slot 1 is open decides which view opens. hall_right_bar does the same with slot
        // 0 and codes 2 and 3.
        if (Z_Player_Function.getInstants().function_open[1] > 0)
        {
            C_XiuweiAndZhenqi.ShowXiuWeiAndZhenqi(1);
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipPopGoldAndExp(4);
        }
    }

    public void hall_right_bar()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        if (Z_Player_Function.getInstants().function_open[0] > 0)
        {
            C_XiuweiAndZhenqi.ShowXiuWeiAndZhenqi(2);
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipPopGoldAndExp(3);
        }
    }

    public void clickSettingBtn()
    {
        // The guide's function is rewritten to 7, which has no slot in GetOpenFunctionIndex. The
        // sequence therefore only slides the tables out.
        C_NewbieGuideManager.g_finishguidefunction = Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().GetGuideFunction(1);
        C_NewbieGuideManager.g_finishguidefunction.m_guide_data.setFunc(7);
        StartCoroutine("OpenFunction");
    }

    public void ButXingDongliButton()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        Const.setGameActorControl(false);
        // Opens the purchase view with false and leaves control off.
        G_BuyActivityHandler.getInstance().show(false);
    }

    #region 第十个按钮显示界面
    ArrayList m_allrecivelist = new ArrayList();

    public void ShowAddFriendBtn()
    {
        //添加好友提示
        m_allrecivelist = Z_Player_Manager.getInstants().getFriendManager().getNoHandleMessage();
        List<FriendApplyMessage> show_act_list = new List<FriendApplyMessage>();
        for (int i = 0; i < m_allrecivelist.Count; i++)
        {
            FriendApplyMessage temp_apply = m_allrecivelist[i] as FriendApplyMessage;
            show_act_list.Add(temp_apply);
        }

        m_messagelistmanager.show(show_act_list);
    }

    #endregion

    #region 第十二个按钮显示界面
    public void ShowQiangHua(itemObject io = null)
    {
        // Only other-function slot 3 gates this. There is no control check.
        if (Z_Player_Function.getInstants().function_other_open[3] == 0)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;

        hideAllAction();
        C_StrengthenPanlManager.getInstance().show(io);
        AddUIToList(C_StrengthenPanlManager.getInstance().gameObject);
        AddHideActionToList(C_StrengthenPanlManager.getInstance().hide);
    }
    #endregion
    #region 第三个按钮地宫显示界面
    /// <summary>
    /// Step 0 only requests tower data from the server. Any other step opens the panel directly,
    /// unless control is off, the function is closed, or the player is in a team.
    /// </summary>
    public void ShowDiYu(int step_type = 0)//进入时自动开启副本
    {
        if (step_type == 0)
        {
            // Step 0, used by GoToFuTuTa, only sends the server request.
            NetworkManager.getInstants().getFututa();
        }
        else
        {
            if (!Const.GameActorControl)
            {
                return;
            }

            if (Z_Player_Function.getInstants().function_other_open[2] == 0)
            {
                return;
            }
            Const.setGameActorControl(false);
            Z_Tip_InfoMonoManager.HideTipInfo = true;
            hideAllAction();
            // Team membership blocks entry to the tower.
            if (G_SceneManager.isTeam())
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("zuduizhuangtaixiabunengjinrufututa"), 0f, false);
                // Opening was refused, so control is handed back here.
                Const.setGameActorControl(true);
            }
            else
            {
                Z_DiYu_NewUIManager.getInstance().show();
                AddUIToList(Z_DiYu_NewUIManager.getInstance().gameObject);
                AddHideActionToList(Z_DiYu_NewUIManager.getInstance().hide);
            }
        }
    }
    #endregion
    #region 第七个按钮震魂显示界面

    public void ShowZhenHun()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        if (Z_Player_Function.getInstants().function_other_open[2] == 0)
        {
            return;
        }
        Const.setGameActorControl(false);
        Z_Tip_InfoMonoManager.HideTipInfo = true;
        hideAllAction();
        // An empty check string means entry is allowed. Any other string is the reason shown in
        // the tip.
        string stepcheck = G_SceneManager.showZhenHunCheck();

        if (string.IsNullOrEmpty(stepcheck))
        {
            G_ZhenHunManager.getInstance().show(0);
            AddUIToList(G_ZhenHunManager.getInstance().gameObject);
            AddHideActionToList(G_ZhenHunManager.getInstance().hide);
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(stepcheck, 0f, false);
        }
    }

    #endregion

    #region 去其他界面接口

    public void GoToXunLuZhuXian()
    {
        hideAllAction();
        // Closes panels, then starts pathing for the main task block.
        m_zhutask.xunlu();
    }

    public int goto_level_id;
    public int goto_level_difficulty;
    public void GoToGuanQia()
    {
        // The difficulty and the guanka flag are set before pathing starts toward goto_level_id.
        G_GameDataCentre.g_difficulty = goto_level_difficulty;
        
        G_GameDataCentre.g_isguanka = true;
        C_AutoFindPath.CheckPosition((int)C_AutoFindPath.AUTOFINDTYPE.AUTOFINDLEVEL, goto_level_id);
    }

    /// <summary>
    /// Closes every panel first, then routes a target id to its screen. Ids with an empty case only
    /// close panels.
    /// </summary>
    public void GoToUI(int index)
    {
        // Cases that open a panel may call hideAllAction again inside, which then finds an empty
        // list.
        hideAllAction();
        switch (index)
        {
            case 1:
                GoToJingJie();
                break;
            case 2:
                GoToPulse();
                break;
            case 3:
                GoToJingJie();
                break;
            case 4:
                break;
            case 5:
                break;
            case 6:
                GoToQiangHua();
                break;
            case 7:
                break;
            case 8:
                // Ids 8 and 9 both open the role panel, and 15 and 17 both open the social panel.
                Hall_Func_Btn08();
                break;
            case 9:
                Hall_Func_Btn08();
                break;
            case 10:
                shijierenwu();
                break;
            case 11:
                break;
            case 12:
                break;
            case 13:
                break;
            case 14:
                huanrenwu();
                break;
            case 15:
                Hall_Func_Btn17();
                break;
            case 16:
                GoToStore();
                break;
            case 17:
                Hall_Func_Btn17();
                break;
            case 18:
                GoToStore();
                break;
            case 19:
                Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_CHONGZHI);
                // Goes through Instance, which is this object while the lobby is alive.
                Instance.ShangCheng();
                break;
            case 20:
                huanrenwu();
                break;
            case 21:
                GoToKuangDong();
                break;
            case 22:
                GoToDiGong();
                break;
            case 23:
                break;
            case 24:
                GoToJingJi();
                break;
            case 25:
                GoToJingJi();
                break;
            case 30:
                // Ids 30 and 33 open the forge in mode NONE, and 50 uses AO_YI.
                showduanzao(0);
                break;
            case 31:
                Hall_Func_Btn05();
                break;
            case 32:
                GoToLuanDou();
                break;
            case 33:
                showduanzao(0);
                break;
            case 35:
                GoToWorldBoss();
                break;
            case 36:
                GoToFuTuTa();
                break;
            case 37:
                GoToZhenHun();
                break;
            case 38:
                GoToLianQiGe();
                break;
            case 39:
                GoToXuYuan();
                break;
            case 40:
                GoToXunLuZhuXian();
                break;
            case 41:
                GoToGuanQia();
                break;
            case 42:
                bianqiang();
                break;
            case 43:
                ShowZhuanZhi();
                break;
            case 44:
                fengsheng();
                break;
            case 45:
                Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_SHIZHUANG);
                ShangCheng();
                break;
            case 46:
                ShowTeam();
                break;
            case 47:
                GoToDuiHuan();
                break;
            case 48:
                GoToHeiShi();
                break;
            case 49:
                ShowXueMeng();
                break;
            case 50:
                showduanzao(1);
                break;
            case 51:
                showFenJie();
                break;
            case 52:
                Hall_Func_Btn03();
                break;
            case 53:
                GoToSoulEater();
                break;
            case 54:
                GoToShenQi();
                break;
            case 55:
                ShowChat();
                break;
            default:
                break;
        }
    }

    private void GoToHeiShi()
    {
        // Opens page 1 of the special mall with no extra data.
        C_SpecialMallManager.getInstance().show(1, null);
    }

    private void GoToSkill()
    {
        Hall_Func_Btn05();
    }

    private void GoToQiangHua()
    {
        ShowQiangHua();
    }

    private void GoToAoYi()
    {
        showcuihuo();
    }

    private void GoToShenQi()
    {
        showduanzao(2);
    }

    private void GoToSoulEater()
    {
        Hall_Func_Btn03();
    }

    private void GoToJingJie()
    {
        Hall_Func_Btn00();
    }

    private void GoToPulse()
    {
        Hall_Func_Btn01();
    }

    private void GoToChengHao()
    {
        ShowChengHao();
    }

    private void GoToKuangDong()
    {
        // Tells the cangbao panel which view to show before ShowCangBao opens it. GoToDiGong uses
        // 1.
        Z_CangBao_UIManager.show_ui_type = 2;
        ShowCangBao();
    }

    private void GoToFuTuTa()
    {
        // Uses the default step 0, so this only requests tower data.
        ShowDiYu();
    }

    private void GoToWorldBoss()
    {
        ShowWorldBoss();
    }

    private void GoToXuYuan()
    {
        ShowChouJiang();
    }


    private void GoToHuoYue()
    {
        HuoYueButton();
    }

    private void GoToDuiHuan()
    {
        // Opens the exchange panel with the fixed arguments 7 and 10205.
        G_ShopPanelManager.getInstance().showExchangeEquipPanel(7, 10205);
    }

    private void GoToZhuXianTask()
    {
        GoToXunLuZhuXian();
    }

    private void GoToHuanTask()
    {
        huanrenwu();
    }

    private void GoToLuanDou()
    {
        ShowLuanDou();
    }

    private void GoToDiGong()
    {
        Z_CangBao_UIManager.show_ui_type = 1;
        ShowCangBao();
    }


    private void GoToStore()
    {
        ShangCheng();
    }


    private void GoToJingJi()
    {
        ShowJingJi();
    }

    private void GoToZhenHun()
    {
        // Same gate as ShowZhenHun, but panels are not closed, control is not changed and the
        // panel is not registered.
        string stepcheck = G_SceneManager.showZhenHunCheck();

        if (string.IsNullOrEmpty(stepcheck))
        {
            G_ZhenHunManager.getInstance().show(0);
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(stepcheck, 0f, false);
        }

    }
    private void GoToLianQiGe()
    {
        ShowLianQiGe();
    }
    #endregion


}
